using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using PP_COM_Wrapper;


namespace PP_PC_Wrapper
{
#region File Comment

//-----------------------------------------------------------------------------
// Project: PSoC Programmer (PC Version)
//
// File Name: CyPPCOM_Pool.cs
// Version: 3.27
//
// Description:
//    Functions to manipulate instances of PSoCProgrammerCOM object
//-----------------------------------------------------------------------------

#endregion


/// <summary>
/// Routines which work with COM object
/// </summary>
    static class CyPPCOM_Pool
    {
        /// <summary>
        /// Pool entry: pp is the shared COM object, and IsBusy is true while a caller holds it.
        /// </summary>
        class CyComStatus
        {
            public CyComStatus()
            {
                IsBusy = false;
                pp = null;
            }

            // PSoCProgrammerCOM_ObjectClass object associated with the board
            public bool IsBusy;
            public PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass pp;
        }

        /// <summary>
        /// PSoCProgrammerCOM_Wrapper object associated with the board
        /// </summary>
        static List<CyComStatus> m_ComList;

        /// <summary>
        /// Number of managers that initialized the pool and have not finalized it yet
        /// </summary>
        static int m_Users = 0;

        /// <summary>
        /// Initialize COM objects pool
        /// </summary>
        /// <param name="number">
        /// number of COM objects have to be created
        /// </param>
        /// <returns>
        /// Indicates if the function succeeded
        /// </returns>
        public static bool Initialize(int number)
        {
            try
            {
                // A pool that a live manager still holds is kept as it is.
                if (m_ComList != null)
                {
                    m_Users++;
                    return true;
                }
                m_ComList = new List<CyComStatus>();
                for (int i = 0; i < number; i++)
                {
                    CyComStatus comControl = new CyComStatus();
                    comControl.IsBusy = false;
                    comControl.pp = new PSoCProgrammerCOM_ObjectClass();
                    m_ComList.Add(comControl);
                }
                m_Users = 1;
            }
            catch
            {
                // If creation fails partway, the objects already built stay in m_ComList, and the
                // caller gets false.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Request COM objects pool
        /// </summary>
        /// <param name="pp">
        /// pointer at reference to PSoCProgrammerCOM object
        /// </param>
        /// <returns>
        /// Indicates if the function succeeded
        /// </returns>
        public static bool RequestCOM(ref PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass pp)
        {
            bool result = false;
            // Requires Initialize first, because m_ComList is null before it and after Finalize.
            for (int i = 0; i < m_ComList.Count; i++)
            {
                if (!m_ComList[i].IsBusy)
                {
                    pp = m_ComList[i].pp;
                    m_ComList[i].IsBusy = true;
                    result = true;
                    break;
                }
            }

            // When every entry is busy, the pool grows by a new busy entry instead of failing, so
            // this method always returns true.
            if (!result)
            {
                pp = new PSoCProgrammerCOM_ObjectClass();
                CyComStatus comControl = new CyComStatus();
                comControl.IsBusy = true;
                comControl.pp = pp;
                m_ComList.Add(comControl);
            }
            return true;
        }

        /// <summary>
        /// Release COM objects pool
        /// </summary>
        /// <param name="pp">
        /// reference to PSoCProgrammerCOM object
        /// </param>
        /// <returns>
        /// Indicates if the function succeeded
        /// </returns>
        public static bool ReleaseCOM(PSoCProgrammerCOM_ObjectClass pp)
        {
            for (int i = 0; i < m_ComList.Count; i++)
            {
                // Matching is by reference, and releasing an object that is not in the pool or
                // already free returns false.
                if (pp == m_ComList[i].pp && m_ComList[i].IsBusy)
                {
                    m_ComList[i].IsBusy = false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finalize COM objects pool
        /// </summary>
        /// <returns>
        /// Indicates if the function succeeded
        /// </returns>
        public static bool Finalize()
        {
            // The objects stay while another manager still uses the pool.
            if (--m_Users > 0)
            {
                return true;
            }
            for (int i = 0; i < m_ComList.Count; i++)
            {
                // Busy objects are released too, so callers still holding one must not use it
                // after Finalize.
                if (Marshal.IsComObject(m_ComList[i].pp))
                {
                    Marshal.ReleaseComObject(m_ComList[i].pp);
                }
                m_ComList[i].pp = null;
            }
            m_ComList = null;
            // Forces a full collection so the released COM wrappers are reclaimed now.
            GC.GetTotalMemory(true);
           
            return true;
        }
    }
}
