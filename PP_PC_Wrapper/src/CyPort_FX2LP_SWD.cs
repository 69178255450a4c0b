/*
 * Ties the FX2LP port class to a single static port type, "FX2LP-SWD", whose controls come from a
 * shared settings form. GetControls and GetPortType expose that descriptor.
 */
using System.Collections.Generic;
using PP_Accessor;

namespace PP_PC_Wrapper
{
    internal class CyPort_FX2LP_SWD : CyPort_FX2LP
    {
        public CyPort_FX2LP_SWD()
        {
        }

        /// <summary>
        /// Static initializers run in textual order, so form must be declared before portType,
        /// which reads its controls.
        /// </summary>
        private static Settings_FX2LP form = new Settings_FX2LP();
        public static CyPortType portType = new CyPortType("FX2LP-SWD", CyTransferProtocol.SWD, form.GetAllControls("FX2LP-SWD"));

        protected override List<IControlAdapter> GetControls()
        {
            return portType.CONTROLS;
        }

        public override string GetPortType()
        {
            return portType.TYPE;
        }

    }
}
