// Stand-in for the programmer COM server's raw debug members that the port manager (012) calls:
// SWD packets, JTAG clocks and chain setup, and the acquire of the target's ARM core over SWD or
// JTAG. They act on the simulated debug port of SimulatedDebugPort.cs, whose memory reads reach the
// chip of SimulatedTarget.cs.
namespace PP_COM_Wrapper
{
    public partial class PSoCProgrammerCOM_ObjectClass
    {
        /// <summary>dataIN: one SWD request (see SimulatedDebugPort.SwdTransfer); dataOUT: ACK and read data.</summary>
        public int SWD_SendPacket(object dataIN, out object dataOUT, out string strError)
        {
            SimulatedProbe probe;
            dataOUT = null;
            if (!GetOpenedProbe((int)enumInterfaces.SWD, out probe, out strError))
                return E_FAIL;
            byte[] request = ToBytes(dataIN);
            if (request == null || request.Length == 0)
            {
                strError = "Incorrect dataIN.";
                return E_FAIL;
            }
            SimulatedTarget target = SimulatedTarget.Current;
            dataOUT = SimulatedDebugPort.SwdTransfer(request, addr => target == null ? (byte)0 : ReadMemory(target, addr));
            return S_OK;
        }

        /// <summary>
        /// tdi_tms: one byte per clock, bit 0 TDI and bit 1 TMS. With read set, tdo holds one byte per
        /// clock with TDO in bit 0.
        /// </summary>
        public int jtagio(byte read, object tdi_tms, out object tdo)
        {
            SimulatedProbe probe;
            string strError;
            byte[] clocks = ToBytes(tdi_tms);
            tdo = null;
            if (!GetOpenedProbe((int)enumInterfaces.JTAG, out probe, out strError) || clocks == null)
                return E_FAIL;
            byte[] bits = new byte[clocks.Length];
            for (int i = 0; i < clocks.Length; i++)
                bits[i] = (byte)SimulatedDebugPort.JtagClock((clocks[i] >> 1) & 1, clocks[i] & 1);
            tdo = read != 0 ? bits : new byte[0];
            return S_OK;
        }

        /// <summary>Ir: byte[] of the chain data; selectedDevice: bits ahead of the device (the prefix).</summary>
        public int JTAG_SetChainConfig(byte selectedDevice, object Ir, out string strError)
        {
            SimulatedProbe probe;
            byte[] data = ToBytes(Ir);
            if (!GetOpenedProbe((int)enumInterfaces.JTAG, out probe, out strError))
                return E_FAIL;
            if (data == null)
            {
                strError = "Incorrect chain configuration.";
                return E_FAIL;
            }
            return S_OK;
        }

        /// <summary>Acquires the target over SWD; mode: byte[] { CyAcquireTarget }.</summary>
        public int DAP_AcquireChip1(object mode, out string strError)
        {
            return AcquireDebugPort(enumInterfaces.SWD, mode, out strError);
        }

        /// <summary>Acquires the target over JTAG; mode: byte[] { CyAcquireTarget }.</summary>
        public int DAP_AcquireChip2(object mode, out string strError)
        {
            return AcquireDebugPort(enumInterfaces.JTAG, mode, out strError);
        }

        /// <summary>
        /// The probe must talk the protocol, and a probe that can power the target must power it; then
        /// the chip is acquired as DAP_Acquire does.
        /// </summary>
        private int AcquireDebugPort(enumInterfaces protocol, object mode, out string strError)
        {
            SimulatedProbe probe;
            byte[] bytes = ToBytes(mode);
            if (!GetOpenedProbe((int)protocol, out probe, out strError))
                return E_FAIL;
            if (probe.m_Protocol != protocol || bytes == null || bytes.Length == 0)
            {
                strError = "Acquire over " + protocol + " needs the " + protocol + " protocol and a mode.";
                return E_FAIL;
            }
            if ((probe.m_Caps[0] & (int)enumCanPowerDevice.CAN_POWER_DEVICE) != 0 && probe.MeasuredMillivolts() == 0)
            {
                strError = "The target is not powered.";
                return E_FAIL;
            }
            if (AcquireTarget(false, out strError) != S_OK)
                return E_FAIL;
            SimulatedDebugPort.m_AcquiredMode = bytes[0];
            return S_OK;
        }
    }
}
