using System;
using PP_Accessor;


namespace PP_PC_Wrapper
{
#region File Comment

//-----------------------------------------------------------------------------
// Project: PSoC Programmer (PC Version)
//
// File Name: CyPortsFX2LP.cs
// Version: 3.27
//
// Description:
//    FX2LP-specific port names
//-----------------------------------------------------------------------------
#endregion


    /// <summary>
    /// FX2LP-specific port names
    /// </summary>
    class CyPortsFX2LP
    {
        /// <summary>
        /// Port names compared as strings elsewhere; changing their text changes which ports match.
        /// </summary>
        public const string FTK3 = "FirstTouch3";
        public const string FTK5 = "FirstTouch5";
        public const string DVK3 = "DVKProg";
        public const string DVK5 = "DVKProg5";
        public const string GFX2LP = "Gen-FX2LP";
    }
}
