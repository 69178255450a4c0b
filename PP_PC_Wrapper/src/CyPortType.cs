using System;
using System.Collections.Generic;
using PP_Accessor;

namespace PP_PC_Wrapper
{
#region File Comment

//-----------------------------------------------------------------------------
// Project: PSoC Programmer (PC Version)
//
// File Name: CyPortType.cs
// Version: 3.27
//
// Description:
//    Represents a type of programmer port
//-----------------------------------------------------------------------------

#endregion

    struct CyPortType
    {
        public readonly string TYPE;            // Type of Port, one of the CyPortTypes values:
                                                // "MiniProg3", "MiniProg4", "FX2LP-SWD", "Bridge",
                                                // "TrueTouchBridge", "DVKProg1", "KitProg",
                                                // "KitProg2", "CMSIS-DAP"
                                                // It's like an interface ID

        public readonly CyTransferProtocol PROTOCOLS;  // supported protocols

        /// <summary>
        /// The list is shared with whoever passed it in; readonly fixes the reference only, not the
        /// list contents.
        /// </summary>
        public readonly List<IControlAdapter> CONTROLS; // represented by certain type of port


        // Ctor
        public CyPortType(string type, CyTransferProtocol protocols, List<IControlAdapter> controls)
        {
            this.TYPE = type;
            this.PROTOCOLS = protocols;
            this.CONTROLS = controls;
        }

    }
}
