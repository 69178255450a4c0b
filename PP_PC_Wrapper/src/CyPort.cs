/*
 * Opens and drives a hardware programming probe through a COM object. A port name is mapped to a
 * type, and the matching subclass is created. InitializePort takes a COM object from a shared
 * pool, opens the probe on it and binds a programming library to it. FinalizePort stops any
 * programming, unhooks the library, closes the probe and returns the object to the pool.
 * ApplySettings takes the settings of the adapter that matches a protocol from GetControls and
 * passes them to that protocol's Apply_ method. On success it records the protocol, which Program
 * later turns into the library's interface. Program runs ExecuteDownloading on a background
 * thread, and status reaches OnProgrammingStatusChanged through the library event and
 * Fire_OnProgrammingStatusChanged.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using PP_COM_Wrapper;
using PP_Accessor;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Firmware state of the opened probe, read by the ports' upgrade check.
    /// </summary>
    internal class CyFWStatus
    {
        /// <summary>
        /// By default the firmware counts as current, with an empty message.
        /// </summary>
        public bool m_fOutdatedFW = false;
        public string m_sFWupdateMsg = "";
    }

    /// <summary>
    /// Base of every programmer port. The static members open and close ports by name; an
    /// instance holds the probe's COM object from the pool and the programming library bound to
    /// it. Apply_* methods of the subclasses push one protocol's settings to the probe.
    /// </summary>
    internal abstract class CyPort : IPort_v1
    {
        /// <summary>
        /// Null until InitializePort; members that call it expect the port to have been opened
        /// through OpenPort.
        /// </summary>
        protected PSoCProgrammerCOM_ObjectClass ppCom = null;
        protected ProgrammerLibrary.ProgrammerOperations ppLibrary = null;
        protected CyTransferProtocol m_AcquireProtocol = CyTransferProtocol.SWD;
        /// <summary>
        /// 1 keeps the target ID check on; SetParameter can change it, and 0 turns it off.
        /// </summary>
        protected int m_SiliconID_Check = 1;
        protected string m_sPortName = "";
        protected CyFWStatus m_FWstatus = new CyFWStatus();
        /// <summary>
        /// The status reported last by the running or last programming; failures are 11 and up.
        /// </summary>
        protected CyProgrammingStatus m_LastStatus = CyProgrammingStatus.CONNECT;

        /// <summary>
        /// Set only by a successful ApplySettings; Program maps it to the library's interface.
        /// </summary>
        private CyTransferProtocol m_Protocol = CyTransferProtocol.NOT_SET;
        /// <summary>
        /// True between a successful InitializePort and FinalizePort; IsOpen reads it before asking
        /// the probe.
        /// </summary>
        private bool m_IsOpen = false;
        /// <summary>
        /// The thread from the last Program call; it stays set after the thread ends.
        /// </summary>
        private Thread m_ProgThread = null;

        public event DelegateProgrammingStatusChanged OnProgrammingStatusChanged;

        #region Static
        public static bool SUCCEEDED(int hr)
        {
            return COM.SUCCEEDED(hr);
        }

        /// <summary>
        /// The type is the part of the name before '/', e.g. "MiniProg3/1234" is "MiniProg3";
        /// the FX2LP probes share the "FX2LP-SWD" type and "CMSIS-DAP-(kit)" names are "CMSIS-DAP".
        /// </summary>
        public static CyErrorCode GetPortTypeByName(string portName, out string portType)
        {
            portType = "";
            // The CMSIS-DAP prefix is tested before any split, so any name that starts with it
            // maps to that type, with or without a '/'.
            if (portName.StartsWith(CyPortTypes.CMSIS_DAP))
            {
                portType = CyPortTypes.CMSIS_DAP;
                return CyErrorCode.OK;
            }

            // A name without '/' is used whole, so "KitProg2" and "KitProg2/ABC" have the same
            // type.
            switch (portName.Split('/')[0])
            {
                case CyPortsFX2LP.FTK3:
                case CyPortsFX2LP.FTK5:
                case CyPortsFX2LP.DVK3:
                case CyPortsFX2LP.DVK5:
                case CyPortsFX2LP.GFX2LP:
                    portType = CyPortTypes.FX2LP_SWD;
                    break;
                case CyPortTypes.MP3:
                case CyPortTypes.CY3240:
                case CyPortTypes.TTBRIDGE:
                case CyPortTypes.DVKPROG1:
                case CyPortTypes.KITPROG:
                case CyPortTypes.KITPROG2:
                case CyPortTypes.MINIPROG4:
                    // For these probes the type is the first segment of the name itself.
                    portType = portName.Split('/')[0];
                    break;
                default:
                    // An unknown type returns an error and leaves portType as "".
                    return new CyErrorCode("Port '" + portName + "' has unknown type");
            }
            return CyErrorCode.OK;
        }

        public static CyErrorCode OpenPort(string portName, out IPort_v1 port)
        {
            port = null;
            string portType;
            CyErrorCode err = GetPortTypeByName(portName, out portType);
            if (err.IsNotOk)
                return err;

            CyPort p;
            switch (portType)
            {
                case CyPortTypes.MP3: p = new CyPort_MP3(); break;
                case CyPortTypes.FX2LP_SWD: p = new CyPort_FX2LP_SWD(); break;
                case CyPortTypes.CY3240: p = new CyPort_CY3240(); break;
                case CyPortTypes.TTBRIDGE: p = new CyPort_TTBridge(); break;
                case CyPortTypes.DVKPROG1: p = new CyPort_DVKProg1(); break;
                case CyPortTypes.KITPROG: p = new CyPort_KitProg(); break;
                case CyPortTypes.KITPROG2: p = new CyPort_KitProg2(); break;
                case CyPortTypes.MINIPROG4: p = new CyPort_MiniProg4(); break;
                // Every type that GetPortTypeByName can return on success except CMSIS-DAP has a
                // case above, so only CMSIS-DAP names reach this default.
                default: p = new CyPort_CmsisDap(); break;
            }

            err = p.InitializePort(portName);
            // The port is handed out only when initialization succeeds; on failure port stays null
            // and the new object is dropped.
            if (err.IsOk)
                port = p;
            return err;
        }

        public static CyErrorCode ClosePort(IPort_v1 port)
        {
            // A null port or another IPort_v1 implementation fails the cast and gets the error
            // below.
            CyPort p = port as CyPort;
            if (p == null)
                return new CyErrorCode("Given port is not a programmer port");
            return p.FinalizePort();
        }
        #endregion

        #region Protected
        /// <summary>
        /// Takes a COM object from the pool, opens the probe on it and binds the programming
        /// library to it.
        /// </summary>
        protected virtual CyErrorCode InitializePort(string portName)
        {
            string strError;
            m_sPortName = portName;
            // The pool fills ppCom through the ref parameter.
            CyPPCOM_Pool.RequestCOM(ref ppCom);
            int rc = ppCom.OpenPort(portName, out strError);
            if (!SUCCEEDED(rc))
            {
                // On failure the COM object goes straight back to the pool, ppLibrary stays null
                // and m_IsOpen stays false.
                CyPPCOM_Pool.ReleaseCOM(ppCom);
                return new CyErrorCode(rc, strError);
            }

            ppLibrary = new ProgrammerLibrary.ProgrammerOperations();
            ppLibrary.SetPPCOM(ppCom);
            // The handler maps library progress codes to status events; FinalizePort removes it.
            ppLibrary.Event_IGenProg += new ProgrammerLibrary.ProgrammerOperations.SetPSoC3ProgStatus(ppLibrary_Event_IGenProg);
            m_IsOpen = true;
            return CyErrorCode.OK;
        }

        protected virtual CyErrorCode FinalizePort()
        {
            string strError;
            // Programming is aborted first, so the programming thread does not use the COM object
            // after it is closed and returned to the pool.
            AbortProgramming();
            // A new delegate for the same instance and method compares equal to the one added, so
            // this removes the subscription made in InitializePort.
            ppLibrary.Event_IGenProg -= new ProgrammerLibrary.ProgrammerOperations.SetPSoC3ProgStatus(ppLibrary_Event_IGenProg);
            ppLibrary.OnClosePort();
            int rc = ppCom.ClosePort(out strError);
            // The object goes back to the pool and the port counts as closed even when ClosePort
            // fails; that failure is still returned.
            CyPPCOM_Pool.ReleaseCOM(ppCom);
            m_IsOpen = false;
            if (!SUCCEEDED(rc))
                return new CyErrorCode(rc, strError);
            return CyErrorCode.OK;
        }

        /// <summary>
        /// Runs on the programming thread; parameters is a DownloadParams.
        /// </summary>
        protected virtual void ExecuteDownloading(object parameters)
        {
            // This runs on the programming thread, so handlers are called on that thread rather
            // than the caller's.
            Fire_OnProgrammingStatusChanged(CyProgrammingStatus.ERROR_UNKNOWN, "Programming isn't supported by '" + GetPortType() + "' port");
        }

        protected virtual List<IControlAdapter> GetControls()
        {
            return new List<IControlAdapter>();
        }

        protected virtual CyErrorCode Apply_SWD(XmlDocument xmlSettings)
        {
            return new CyErrorCode("SWD isn't supported by '" + GetPortType() + "' port");
        }

        protected virtual CyErrorCode Apply_I2C(XmlDocument xmlSettings)
        {
            return new CyErrorCode("I2C isn't supported by '" + GetPortType() + "' port");
        }

        protected virtual CyErrorCode Apply_SPI(XmlDocument xmlSettings)
        {
            return new CyErrorCode("SPI isn't supported by '" + GetPortType() + "' port");
        }

        protected virtual CyErrorCode Apply_JTAG(XmlDocument xmlSettings)
        {
            return new CyErrorCode("JTAG isn't supported by '" + GetPortType() + "' port");
        }

        protected virtual CyErrorCode Apply_SWV(XmlDocument xmlSettings)
        {
            return new CyErrorCode("SWV isn't supported by '" + GetPortType() + "' port");
        }

        /// <summary>
        /// The protocol applied last; NOT_SET until ApplySettings succeeds.
        /// </summary>
        protected CyTransferProtocol GetProtocol()
        {
            return m_Protocol;
        }

        /// <summary>
        /// Current settings of the first adapter of the given protocol.
        /// </summary>
        protected CyErrorCode GetSettingsByProtocol(List<IControlAdapter> controls, CyTransferProtocol protocol, out XmlDocument xml)
        {
            string type;
            CyTransferProtocol p;
            xml = null;
            // The first adapter with a matching protocol wins; later ones are ignored.
            foreach (IControlAdapter c in controls)
            {
                c.GetID(out type, out p);
                if (p == protocol)
                {
                    xml = c.GetData();
                    return CyErrorCode.OK;
                }
            }
            // Reached also when controls is empty, as it is with the base GetControls.
            return new CyErrorCode("'" + protocol.ToString() + "' protocol isn't supported by '" + GetPortType() + "' port");
        }

        /// <summary>
        /// Addresses of the devices that answer on the I2C bus, as "0x08".
        /// </summary>
        protected CyErrorCode EnumerateI2CDevices(out string[] devices)
        {
            devices = new string[0];
            object list;
            string strError;
            int rc = ppCom.I2C_GetDeviceList(out list, out strError);
            if (!SUCCEEDED(rc))
                return new CyErrorCode(rc, strError);

            // The probe is expected to return the addresses as a byte array; for example, address
            // 8 becomes "0x08".
            byte[] addresses = list as byte[];
            devices = new string[addresses.Length];
            for (int i = 0; i < addresses.Length; i++)
                devices[i] = "0x" + addresses[i].ToString("X2");
            return CyErrorCode.OK;
        }

        /// <summary>
        /// Acquires the target over the debug port and lists its ID as hex text, e.g. "0E341193".
        /// </summary>
        protected CyErrorCode EnumerateSWDDevices(out string[] devices)
        {
            devices = new string[0];
            object id;
            string strError;
            // The target must be acquired before its ID is read; if acquiring fails, the acquire
            // error is returned and no ID is read.
            int rc = ppCom.DAP_Acquire(out strError);
            if (SUCCEEDED(rc))
                rc = ppCom.DAP_GetJtagID(out id, out strError);
            else
                id = null;
            if (!SUCCEEDED(rc))
                return new CyErrorCode(rc, strError);

            // BitConverter joins the bytes with dashes, for example {0x0E,0x34,0x11,0x93} gives
            // "0E-34-11-93", which becomes "0E341193".
            devices = new string[] { BitConverter.ToString((byte[])id).Replace("-", "") };
            return CyErrorCode.OK;
        }

        protected void Fire_OnProgrammingStatusChanged(CyProgrammingStatus status, string msg)
        {
            // The status is stored even when no handler is attached.
            m_LastStatus = status;
            if (OnProgrammingStatusChanged != null)
            {
                OnProgrammingStatusChanged(status, msg);
            }
        }
        #endregion

        /// <summary>
        /// The library's IGenProg codes are CyProgrammingStatus values.
        /// </summary>
        private void ppLibrary_Event_IGenProg(int code, string parameters)
        {
            // The code is cast without a range check, so an unnamed value passes through as a bare
            // number.
            Fire_OnProgrammingStatusChanged((CyProgrammingStatus)code, parameters);
        }

        private static enumInterfaces GetInterface(CyTransferProtocol protocol)
        {
            switch (protocol)
            {
                case CyTransferProtocol.JTAG: return enumInterfaces.JTAG;
                case CyTransferProtocol.I2C: return enumInterfaces.I2C;
                case CyTransferProtocol.SWV: return enumInterfaces.SWD_SWV;
                case CyTransferProtocol.ISSP: return enumInterfaces.ISSP;
                case CyTransferProtocol.SPI: return enumInterfaces.SPI;
                // NOT_SET falls here too, so Program before any successful ApplySettings programs
                // over SWD.
                default: return enumInterfaces.SWD;
            }
        }

        #region IPort_v1
        public string GetPortName()
        {
            return m_sPortName;
        }

        public CyErrorCode IsOpen(out bool portStatus)
        {
            portStatus = false;
            // A port that is not open reports false without asking the probe.
            if (!m_IsOpen)
                return CyErrorCode.OK;

            int isOpen;
            string strError;
            int rc = ppCom.IsPortOpen(out isOpen, out strError);
            if (!SUCCEEDED(rc))
                return new CyErrorCode(rc, strError);
            portStatus = (isOpen != 0);
            return CyErrorCode.OK;
        }

        public CyErrorCode GetPortInfo(out string portVersion)
        {
            string strError;
            int rc = ppCom.GetProgrammerVersion(out portVersion, out strError);
            if (!SUCCEEDED(rc))
                return new CyErrorCode(rc, strError);
            return CyErrorCode.OK;
        }

        public virtual string GetPortType()
        {
            string portType;
            // The error from the lookup is ignored; an unknown name gives "".
            GetPortTypeByName(m_sPortName, out portType);
            return portType;
        }

        public virtual CyErrorCode GetPortStatus(out Dictionary<string, object> portStatus)
        {
            portStatus = null;
            return new CyErrorCode("Port status isn't supported by '" + GetPortType() + "' port");
        }

        /// <summary>
        /// Ports without a firmware check can always be used.
        /// </summary>
        public virtual CyErrorCode GetPortUpgradeStatus(out CyVersionStatus status, out string msg)
        {
            // Subclasses that check firmware override this.
            status = CyVersionStatus.CAN_USE;
            msg = "";
            return CyErrorCode.OK;
        }

        /// <summary>
        /// Pushes the current settings of the protocol's adapter to the probe; on success the
        /// protocol becomes the port's protocol.
        /// </summary>
        public CyErrorCode ApplySettings(CyTransferProtocol protocol)
        {
            XmlDocument xml;
            // With the base GetControls, which returns an empty list, every protocol ends with the
            // "isn't supported" error here.
            CyErrorCode err = GetSettingsByProtocol(GetControls(), protocol, out xml);
            if (err.IsNotOk)
                return err;

            switch (protocol)
            {
                case CyTransferProtocol.SWD: err = Apply_SWD(xml); break;
                case CyTransferProtocol.I2C: err = Apply_I2C(xml); break;
                case CyTransferProtocol.SPI: err = Apply_SPI(xml); break;
                case CyTransferProtocol.JTAG: err = Apply_JTAG(xml); break;
                case CyTransferProtocol.SWV: err = Apply_SWV(xml); break;
                default: err = new CyErrorCode("'" + protocol.ToString() + "' protocol has no settings"); break;
            }

            // On failure the earlier protocol stays in force.
            if (err.IsOk)
                m_Protocol = protocol;
            return err;
        }

        public virtual CyErrorCode EnumerateDevices(out string[] devices)
        {
            devices = new string[0];
            return new CyErrorCode("Can't enumerate devices on '" + GetPortType() + "' port");
        }

        public virtual CyErrorCode SendJtagPacket(byte[] tdi_tms, out byte[] result)
        {
            result = null;
            return new CyErrorCode("JTAG packets aren't supported by '" + GetPortType() + "' port");
        }

        public virtual CyErrorCode SendSwdPacket(byte[] data, out byte[] result)
        {
            result = null;
            return new CyErrorCode("SWD packets aren't supported by '" + GetPortType() + "' port");
        }

        /// <summary>
        /// The probe takes the payload followed by one byte holding the restart location.
        /// </summary>
        public virtual CyErrorCode SendI2CPacket(byte[] data, int restartLocation, out byte[] result)
        {
            result = null;
            // An empty payload is refused before anything is sent.
            if (data.Length <= 0)
                return new CyErrorCode("Incorrect dataIN size length");

            byte[] dataToSend = new byte[data.Length + 1];
            Array.Copy(data, dataToSend, data.Length);
            // For example, data {0x10,0x20} with restartLocation 1 is sent as {0x10,0x20,0x01}.
            // Only the low byte is kept, so 300 is sent as 44.
            dataToSend[data.Length] = (byte)restartLocation;

            object outData;
            string strError;
            int rc = ppCom.USB2IIC_DataTransfer(dataToSend, out outData, out strError);
            // result is set before the status check, so a failed transfer can still return data;
            // it is null when the output is not a byte array.
            result = outData as byte[];
            if (!SUCCEEDED(rc))
                return new CyErrorCode(rc, strError);
            return CyErrorCode.OK;
        }

        public virtual CyErrorCode SendSpiPacket(byte mode, byte[] data, out byte[] result)
        {
            result = null;
            return new CyErrorCode("SPI packets aren't supported by '" + GetPortType() + "' port");
        }

        public virtual CyErrorCode RequestSwvPackets(out byte[] result)
        {
            result = null;
            return new CyErrorCode("SWV isn't supported by '" + GetPortType() + "' port");
        }

        public CyErrorCode ToggleReset(bool active, int duration)
        {
            string strError;
            // The probe takes the flag as 1 or 0, and duration is passed unchanged.
            int rc = ppCom.ToggleReset(active ? 1 : 0, duration, out strError);
            if (!SUCCEEDED(rc))
                return new CyErrorCode(rc, strError);
            return CyErrorCode.OK;
        }

        public virtual CyErrorCode PortAcquire(CyAcquireTarget mode)
        {
            return new CyErrorCode("Acquire isn't supported by '" + GetPortType() + "' port");
        }

        /// <summary>
        /// Starts programming the hex file on its own thread and returns at once; progress and
        /// result come through OnProgrammingStatusChanged. chain holds the IR length of each
        /// device of a JTAG chain (each in bypass, so a DR length of 1) and idx the device to
        /// program.
        /// </summary>
        public CyErrorCode Program(string file, int idx, int[] chain)
        {
            DownloadParams p = new DownloadParams();
            p.hexFile = file;
            p.protocol = GetInterface(GetProtocol());
            p.activeDevice = idx;
            // The status is reset before the thread starts, so it does not keep the result of an
            // earlier run.
            m_LastStatus = CyProgrammingStatus.CONNECT;
            // A null chain gives no entries. For example, chain {4,8} gives IrDr {{4,1},{8,1}},
            // where each pair is an IR length and a bypass DR length of 1.
            p.IrDr = new ushort[chain == null ? 0 : chain.Length][];
            for (int i = 0; i < p.IrDr.Length; i++)
                p.IrDr[i] = new ushort[] { (ushort)chain[i], 1 };

            m_ProgThread = new Thread(new ParameterizedThreadStart(ExecuteDownloading));
            // As a background thread, it does not keep the process alive at exit.
            m_ProgThread.IsBackground = true;
            m_ProgThread.Start(p);
            // OK means only that the thread was started; the programming result comes later as a
            // status event.
            return CyErrorCode.OK;
        }

        public bool IsProgramming()
        {
            // Join blocks the caller for up to 2 seconds; the result is true only if the thread is
            // still running after that wait, and false if Program was never called.
            return (m_ProgThread != null) && !m_ProgThread.Join(2000);
        }

        public CyErrorCode AbortProgramming()
        {
            if ((m_ProgThread != null) && m_ProgThread.IsAlive)
            {
                m_ProgThread.Abort();
                // The wait is capped at 1 second, so the thread may still be running when this
                // returns; OK is returned in every case.
                m_ProgThread.Join(1000);
            }
            return CyErrorCode.OK;
        }

        /// <summary>
        /// Handles SILICON_ID_CHECK (0 turns the check of the target's ID off).
        /// </summary>
        public virtual CyErrorCode SetParameter(Dictionary<string, object> param)
        {
            // When the key is present, other keys in the dictionary are ignored.
            if (param.ContainsKey(CyPortStatusKeys.key_SILICON_ID_CHECK))
            {
                try
                {
                    // Convert.ToInt32 accepts numbers and numeric strings; any value it cannot
                    // convert, including null, which it converts to 0, leads to the error below or
                    // a 0 that turns the check off.
                    m_SiliconID_Check = Convert.ToInt32(param[CyPortStatusKeys.key_SILICON_ID_CHECK]);
                }
                catch
                {
                    return new CyErrorCode("Incorrect key value found");
                }
                return CyErrorCode.OK;
            }
            // Any dictionary without the silicon ID key is rejected, whatever else it holds.
            return new CyErrorCode("Unknown parameter");
        }
        #endregion
    }
}
