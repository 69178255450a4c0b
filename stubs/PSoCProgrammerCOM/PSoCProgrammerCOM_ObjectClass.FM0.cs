// Stand-in for the programmer COM server's FM0+ members (FM0_* and the flash-loader calls FL_Init,
// FL_UnInit, FL_ProgramSector), on the simulated chip of SimulatedTarget.cs: flash in rows that
// erase to 0xFF, byte-sum row checksums, and programming only while a flash loader is loaded
// (its image is taken as it is: the stand-in runs no loader code).
using System;

namespace PP_COM_Wrapper
{
    public partial class PSoCProgrammerCOM_ObjectClass
    {
        private bool m_FlashLoaderLoaded;

        /// <summary>The FM0+ chip, with the row checked when one is given (-1: none).</summary>
        private bool GetFM0(int row, bool loader, out SimulatedTarget target, out string strError)
        {
            if (!GetDapTarget(out target, out strError))
                return false;
            if (target.m_Device.m_FamilyCode != SimulatedDevice.FM0_FAMILY_CODE)
            {
                strError = "The target is not an FM0+.";
                return false;
            }
            if (loader && !m_FlashLoaderLoaded)
            {
                strError = "No flash loader is loaded.";
                return false;
            }
            if (row != -1 && !target.ValidRow(row))
            {
                strError = "Row " + row + " is out of range.";
                return false;
            }
            return true;
        }

        private static void FillRow(SimulatedTarget target, int row, byte value)
        {
            for (int i = row * target.RowSize; i < (row + 1) * target.RowSize; i++)
                target.m_Flash[i] = value;
        }

        public int FL_Init(object data, out string strError)
        {
            SimulatedTarget target;
            if (!GetFM0(-1, false, out target, out strError) || ToBytes(data) == null)
                return E_FAIL;
            m_FlashLoaderLoaded = true;
            return S_OK;
        }

        public int FL_UnInit(out string strError)
        {
            strError = "";
            m_FlashLoaderLoaded = false;
            return S_OK;
        }

        public int FL_ProgramSector(int address, object data, out string strError)
        {
            SimulatedTarget target;
            if (!GetFM0(-1, true, out target, out strError))
                return E_FAIL;
            byte[] bytes = ToBytes(data);
            if (bytes == null || address < 0 || address + bytes.Length > target.m_Flash.Length)
            {
                strError = "The sector is out of the flash.";
                return E_FAIL;
            }
            Array.Copy(bytes, 0, target.m_Flash, address, bytes.Length);
            return S_OK;
        }

        public int FM0_GetFlashInfo(out int rowsPerFlash, out int rowSize, out string strError)
        {
            SimulatedTarget target;
            rowsPerFlash = rowSize = 0;
            if (!GetFM0(-1, false, out target, out strError))
                return E_FAIL;
            rowsPerFlash = target.Rows;
            rowSize = target.RowSize;
            return S_OK;
        }

        public int FM0_EraseAll(out string strError)
        {
            SimulatedTarget target;
            if (!GetFM0(-1, false, out target, out strError))
                return E_FAIL;
            for (int row = 0; row < target.Rows; row++)
                FillRow(target, row, 0xFF);
            return S_OK;
        }

        public int FM0_EraseSector(int rowID, out string strError)
        {
            SimulatedTarget target;
            if (!GetFM0(rowID, false, out target, out strError))
                return E_FAIL;
            FillRow(target, rowID, 0xFF);
            return S_OK;
        }

        public int FM0_ReadRow(int rowID, out object data, out string strError)
        {
            SimulatedTarget target;
            data = null;
            if (!GetFM0(rowID, false, out target, out strError))
                return E_FAIL;
            data = target.ReadRow(rowID);
            return S_OK;
        }

        /// <summary>Writes size bytes of the hex from the row's address through the flash loader.</summary>
        public int FM0_FL_ProgramRowFromHex(int pageID, int size, out string strError)
        {
            SimulatedTarget target;
            if (!GetFM0(-1, true, out target, out strError))
                return E_FAIL;
            if (!target.ValidRow(pageID) || size < 0 || size > target.RowSize)
            {
                strError = "Row " + pageID + " is out of range.";
                return E_FAIL;
            }
            Array.Copy(m_Hex.Read((uint)(pageID * target.RowSize), size), 0, target.m_Flash, pageID * target.RowSize, size);
            return S_OK;
        }

        /// <summary>verResult 1 when the first size bytes of chipData (a row read earlier) equal the hex's row.</summary>
        public int FM0_VerifyRowFromHexOneRead(int rowID, int size, object chipData, out byte verResult, out string strError)
        {
            SimulatedTarget target;
            verResult = 0;
            if (!GetFM0(-1, false, out target, out strError))
                return E_FAIL;
            byte[] chip = ToBytes(chipData);
            if (chip == null || size > chip.Length)
            {
                strError = "Incorrect chip data.";
                return E_FAIL;
            }
            byte[] part = new byte[size];
            Array.Copy(chip, part, size);
            verResult = (byte)(SameBytes(part, m_Hex.Read((uint)(rowID * target.RowSize), size)) ? 1 : 0);
            return S_OK;
        }

        public int FM0_CheckSum(int rowID, out int checksum, out string strError)
        {
            SimulatedTarget target;
            checksum = 0;
            if (!GetFM0(rowID, false, out target, out strError))
                return E_FAIL;
            checksum = SimulatedTarget.Sum(target.m_Flash, rowID * target.RowSize, target.RowSize);
            return S_OK;
        }
    }
}
