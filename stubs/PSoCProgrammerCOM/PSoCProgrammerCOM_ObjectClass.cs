// Stand-in for the programmer's COM server (the coclass PSoCProgrammerCOM_ObjectClass), which Mono
// cannot activate. The 003 project compiles this folder in place of src/PSoCProgrammerCOM_ObjectClass.cs
// when ComStandIn is true (the default off Windows). It simulates the probes (SimulatedProbe.cs),
// the target's power and the devices on the target's buses (SimulatedBus.cs); that state is static,
// so every object of this class sees one set of probes and one bus.
//
// How to extend it:
// - To implement a member, delete its "not supported" line at the end of this file and write the
//   member in your own partial file in this folder, e.g. PSoCProgrammerCOM_ObjectClass.Programming.cs.
// - A simulated I2C device is a class in its own file deriving from I2CSlave (see RegisterSlave.cs);
//   add one line for it in SimulatedBus.m_I2CSlaves.
// - Tests and examples plug and pull probes with SimulatedProbe.Plug/Pull (raising Connected and
//   Disconnected), and feed the SWV line with SimulatedProbe.SwvTransmit.
// - Every file in this folder starts with a comment saying what it stands in for.
using System;
using System.Collections.Generic;

namespace PP_COM_Wrapper
{
    public partial class PSoCProgrammerCOM_ObjectClass : IPSoCProgrammerCOM_Object, PSoCProgrammerCOM_Object, _IPSoCProgrammerCOM_ObjectEvents_Event
    {
        private const int S_OK = 0;
        private const int E_FAIL = -1;

        /// <summary>The probe this object has open, or null.</summary>
        private SimulatedProbe m_Probe;

        public event _IPSoCProgrammerCOM_ObjectEvents_ConnectedEventHandler Connected;
        public event _IPSoCProgrammerCOM_ObjectEvents_DisconnectedEventHandler Disconnected;

        public PSoCProgrammerCOM_ObjectClass()
        {
            SimulatedProbe.AddServer(this);
        }

        internal void RaiseConnected(string deviceName)
        {
            _IPSoCProgrammerCOM_ObjectEvents_ConnectedEventHandler handler = Connected;
            if (handler != null)
                handler(deviceName);
        }

        internal void RaiseDisconnected(string deviceName)
        {
            _IPSoCProgrammerCOM_ObjectEvents_DisconnectedEventHandler handler = Disconnected;
            if (handler != null)
                handler(deviceName);
        }

        internal void Release(SimulatedProbe probe)
        {
            if (m_Probe == probe)
                m_Probe = null;
            if (probe.m_Owner == this)
                probe.m_Owner = null;
        }

        /// <summary>
        /// Gets the open probe; with a protocol, the probe must also support it. On failure strError
        /// says why.
        /// </summary>
        protected bool GetOpenedProbe(int protocol, out SimulatedProbe probe, out string strError)
        {
            probe = m_Probe;
            strError = "";
            if (probe == null)
            {
                strError = "No port is open.";
                return false;
            }
            if (protocol != 0 && (probe.m_Caps[4] & protocol) == 0)
            {
                strError = "'" + (enumInterfaces)protocol + "' is not supported by " + probe.m_Name + ".";
                return false;
            }
            return true;
        }

        /// <summary>The bytes inside a VARIANT argument (byte[] or another array of numbers), or null.</summary>
        protected static byte[] ToBytes(object data)
        {
            if (data is byte[])
                return (byte[])data;
            Array array = data as Array;
            if (array == null)
                return null;
            byte[] bytes = new byte[array.Length];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(array.GetValue(i));
            return bytes;
        }

        // ---- Probes and ports ----

        public int GetPorts(out object ports, out string strError)
        {
            strError = "";
            ports = Array.ConvertAll(SimulatedProbe.Plugged, p => p.m_Name);
            return S_OK;
        }

        public int OpenPort(string port, out string strError)
        {
            SimulatedProbe probe = SimulatedProbe.Find(port);
            strError = "";
            if (probe == null)
            {
                strError = "Port '" + port + "' is not found.";
                return E_FAIL;
            }
            if (probe.m_Owner != null && probe.m_Owner != this)
            {
                strError = "Port '" + port + "' is busy: another client has it open.";
                return E_FAIL;
            }
            if (m_Probe != null && m_Probe != probe)
                Release(m_Probe);
            m_Probe = probe;
            probe.m_Owner = this;
            return S_OK;
        }

        public int ClosePort(out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            Release(probe);
            return S_OK;
        }

        public int IsPortOpen(out int isOpen, out string strError)
        {
            strError = "";
            isOpen = m_Probe != null && SimulatedProbe.Find(m_Probe.m_Name) == m_Probe ? 1 : 0;
            return S_OK;
        }

        public int GetOpenedPort(out string port, out string strError)
        {
            SimulatedProbe probe;
            port = "";
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            port = probe.m_Name;
            return S_OK;
        }

        /// <summary>"&lt;type&gt; Firmware &lt;major.minor&gt;": callers read the third word.</summary>
        public int GetProgrammerVersion(out string versionString, out string strError)
        {
            SimulatedProbe probe;
            versionString = "";
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            versionString = probe.m_Version;
            return S_OK;
        }

        public int GetProgrammerRevID(out int revID, out string strError)
        {
            SimulatedProbe probe;
            revID = 0;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            revID = probe.m_RevID;
            return S_OK;
        }

        public int GetProgrammerCapabilities(out object caps, out string strError)
        {
            SimulatedProbe probe;
            caps = null;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            caps = probe.m_Caps.Clone();
            return S_OK;
        }

        public int GetProgrammerCapsByName(string portName, out object caps, out string strError)
        {
            SimulatedProbe probe = SimulatedProbe.Find(portName);
            strError = "";
            caps = null;
            if (probe == null)
            {
                strError = "Port '" + portName + "' is not found.";
                return E_FAIL;
            }
            caps = probe.m_Caps.Clone();
            return S_OK;
        }

        public int ProgrammerLedState(int ledNo, int ledState, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            probe.m_Leds[ledNo] = ledState;
            return S_OK;
        }

        public int ToggleReset(int polarity, int duration, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            // This stub only counts the call and ignores polarity and duration, unlike the real
            // server, which drives the target's reset line with that polarity for that duration.
            probe.m_ResetCount++;
            return S_OK;
        }

        // ---- Target power ----

        public int PowerOn(out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            if ((probe.m_Caps[0] & (int)enumCanPowerDevice.CAN_POWER_DEVICE) == 0)
            {
                strError = probe.m_Name + " cannot power the target.";
                return E_FAIL;
            }
            probe.m_PowerOn = true;
            return S_OK;
        }

        public int PowerOff(out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            probe.m_PowerOn = false;
            return S_OK;
        }

        public int SetPowerVoltage(string voltage, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            if (probe.VoltageToMillivolts(voltage) == 0)
            {
                strError = "Voltage '" + voltage + "' is not supported by " + probe.m_Name + ".";
                return E_FAIL;
            }
            probe.m_Voltage = voltage;
            return S_OK;
        }

        public int GetPowerVoltage(out string voltage, out string strError)
        {
            SimulatedProbe probe;
            voltage = "";
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            voltage = probe.m_Voltage;
            return S_OK;
        }

        /// <summary>power: bit 0 set while the probe powers the target.</summary>
        public int GetPower(out int power, out string strError)
        {
            int voltage;
            return GetPower1(out power, out voltage, out strError);
        }

        /// <summary>voltage: the target supply the probe measures, in mV.</summary>
        public int GetPower1(out int power, out int voltage, out string strError)
        {
            SimulatedProbe probe;
            power = voltage = 0;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            power = probe.m_PowerOn ? 1 : 0;
            voltage = probe.MeasuredMillivolts();
            return S_OK;
        }

        /// <summary>Both measured rails (target VDD and the I/O rail) follow the one supply.</summary>
        public int GetPower2(out int power, out int voltage1, out int voltage2, out string strError)
        {
            int result = GetPower1(out power, out voltage1, out strError);
            voltage2 = voltage1;
            return result;
        }

        // ---- Link and probe settings ----

        public int SetProtocol(enumInterfaces protocol, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe((int)protocol, out probe, out strError))
                return E_FAIL;
            probe.m_Protocol = protocol;
            return S_OK;
        }

        public int SetProtocolClock(enumFrequencies clock, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            if (!Enum.IsDefined(typeof(enumFrequencies), clock))
            {
                strError = "Unknown clock " + (int)clock + ".";
                return E_FAIL;
            }
            // This stub accepts a defined clock but stores it nowhere, so simulated transfers
            // behave the same at every clock, unlike the real server, which sets the probe's
            // protocol clock.
            return S_OK;
        }

        /// <summary>connector: 0 for the 5-pin, 1 for the 10-pin header.</summary>
        public int SetProtocolConnector(int connector, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            if (connector != 0 && connector != 1)
            {
                strError = "Unknown connector " + connector + ".";
                return E_FAIL;
            }
            probe.m_Connector = connector;
            return S_OK;
        }

        public int SetAcquireMode(string mode, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            if (mode != "Reset" && mode != "Power" && mode != "SoftReset" && mode != "PowerDetect")
            {
                strError = "Unknown acquire mode '" + mode + "'.";
                return E_FAIL;
            }
            probe.m_AcquireMode = mode;
            return S_OK;
        }

        public int GetAcquireMode(out string mode, out string strError)
        {
            SimulatedProbe probe;
            mode = "";
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            mode = probe.m_AcquireMode;
            return S_OK;
        }

        public int SetAutoReset(int mode, out string strError)
        {
            SimulatedProbe probe;
            return GetOpenedProbe(0, out probe, out strError) ? S_OK : E_FAIL;
        }

        // ---- I2C ----

        /// <summary>deviceList: byte[] of the 7-bit addresses that acknowledge.</summary>
        public int I2C_GetDeviceList(out object deviceList, out string strError)
        {
            SimulatedProbe probe;
            deviceList = new byte[0];
            if (!GetOpenedProbe((int)enumInterfaces.I2C, out probe, out strError))
                return E_FAIL;
            List<byte> addresses = new List<byte>();
            lock (SimulatedBus.m_I2CSlaves)
                foreach (I2CSlave slave in SimulatedBus.m_I2CSlaves)
                    addresses.Add((byte)slave.m_Address);
            addresses.Sort();
            deviceList = addresses.ToArray();
            return S_OK;
        }

        public int I2C_SetSpeed(enumI2Cspeed speed, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe((int)enumInterfaces.I2C, out probe, out strError))
                return E_FAIL;
            if (!Enum.IsDefined(typeof(enumI2Cspeed), speed))
            {
                strError = "Unknown I2C speed " + (int)speed + ".";
                return E_FAIL;
            }
            probe.m_I2CSpeed = speed;
            return S_OK;
        }

        public int I2C_ResetBus(out string strError)
        {
            SimulatedProbe probe;
            return GetOpenedProbe((int)enumInterfaces.I2C, out probe, out strError) ? S_OK : E_FAIL;
        }

        public int I2C_SendData(int deviceAddress, object data, out string strError)
        {
            object dataOUT;
            return Transfer(deviceAddress, 0, 0, data, out dataOUT, out strError);
        }

        public int I2C_ReadData(int deviceAddress, int readSize, out object data, out string strError)
        {
            return Transfer(deviceAddress, 1, readSize, null, out data, out strError);
        }

        /// <summary>
        /// As Transfer, but a read whose mode has more bits than the read bit (11, as 001 and 014
        /// send) hands back the probe's transfer status first (bit 0 set: the slave acknowledged),
        /// then the readLen bytes.
        /// </summary>
        public int I2C_DataTransfer(int deviceAddr, int mode, int readLen, object dataIN, out object dataOUT, out string strError)
        {
            int result = Transfer(deviceAddr, mode, readLen, dataIN, out dataOUT, out strError);
            if (result == S_OK && (mode & 1) != 0 && mode != 1)
            {
                byte[] read = (byte[])dataOUT;
                byte[] withStatus = new byte[read.Length + 1];
                withStatus[0] = 0x01;
                read.CopyTo(withStatus, 1);
                dataOUT = withStatus;
            }
            return result;
        }

        /// <summary>
        /// One transaction with a slave: bit 0 of mode set reads readLen bytes into dataOUT (dataIN
        /// is not sent), clear writes dataIN. The other mode bits (start/stop) change nothing here.
        /// </summary>
        private int Transfer(int deviceAddr, int mode, int readLen, object dataIN, out object dataOUT, out string strError)
        {
            SimulatedProbe probe;
            dataOUT = new byte[0];
            if (!GetOpenedProbe((int)enumInterfaces.I2C, out probe, out strError))
                return E_FAIL;
            I2CSlave slave = SimulatedBus.FindSlave(deviceAddr);
            if (slave == null)
            {
                strError = "No acknowledge from address 0x" + deviceAddr.ToString("X2") + ".";
                return E_FAIL;
            }
            lock (slave)
            {
                if ((mode & 1) != 0)
                {
                    dataOUT = slave.Read(readLen);
                    return S_OK;
                }
                byte[] bytes = ToBytes(dataIN);
                if (bytes == null || !slave.Write(bytes))
                {
                    strError = "Data not acknowledged by address 0x" + deviceAddr.ToString("X2") + ".";
                    return E_FAIL;
                }
            }
            return S_OK;
        }

        /// <summary>
        /// A raw I2C packet followed by one byte, the restart location. The packet holds one or two
        /// segments (the second starts at the restart location, 0 means none); each segment starts
        /// with the address byte (7-bit address, then bit 0 set for read). A write segment sends the
        /// bytes after its address byte; a read segment reads as many bytes as follow it. dataOUT
        /// holds the bytes read.
        /// </summary>
        public int USB2IIC_DataTransfer(object dataIN, out object dataOUT, out string strError)
        {
            SimulatedProbe probe;
            dataOUT = new byte[0];
            if (!GetOpenedProbe((int)enumInterfaces.I2C, out probe, out strError))
                return E_FAIL;
            byte[] packet = ToBytes(dataIN);
            if (packet == null || packet.Length < 2)
            {
                strError = "Incorrect dataIN size length";
                return E_FAIL;
            }
            int length = packet.Length - 1;
            int restart = packet[length];
            if (restart <= 0 || restart >= length)
                restart = length;
            List<byte> read = new List<byte>();
            for (int start = 0, end = restart; start < length; start = end, end = length)
            {
                byte[] segment = new byte[end - start - 1];
                Array.Copy(packet, start + 1, segment, 0, segment.Length);
                object segmentOut;
                int result = Transfer(packet[start] >> 1, packet[start] & 1, segment.Length, segment, out segmentOut, out strError);
                if (result != S_OK)
                {
                    dataOUT = read.ToArray();
                    return result;
                }
                read.AddRange((byte[])segmentOut);
            }
            dataOUT = read.ToArray();
            return S_OK;
        }

        // ---- SPI ----

        public int SPI_ConfigureBus(enumSpiBitOrder bitOrder, enumSpiMode mode, int freq, object extra, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe((int)enumInterfaces.SPI, out probe, out strError))
                return E_FAIL;
            if (!Enum.IsDefined(typeof(enumSpiBitOrder), bitOrder) || !Enum.IsDefined(typeof(enumSpiMode), mode) || freq <= 0)
            {
                strError = "Incorrect SPI configuration.";
                return E_FAIL;
            }
            probe.m_SpiBitOrder = bitOrder;
            probe.m_SpiMode = mode;
            probe.m_SpiFreq = freq;
            return S_OK;
        }

        /// <summary>Full duplex: dataOUT holds the bytes the SPI device shifted out for dataIN.</summary>
        public int SPI_DataTransfer(int mode, object dataIN, out object dataOUT, out string strError)
        {
            SimulatedProbe probe;
            dataOUT = null;
            if (!GetOpenedProbe((int)enumInterfaces.SPI, out probe, out strError))
                return E_FAIL;
            byte[] bytes = ToBytes(dataIN);
            if (bytes == null || probe.m_SpiFreq == 0)
            {
                strError = bytes == null ? "Incorrect dataIN." : "SPI bus is not configured.";
                return E_FAIL;
            }
            lock (SimulatedBus.m_SpiDevice)
                dataOUT = SimulatedBus.m_SpiDevice.Transfer(bytes);
            return S_OK;
        }

        /// <summary>freq: int[] of the SPI clocks the probe offers, in kHz, fastest first.</summary>
        public int SPI_GetSupportedFreq(out object freq, out string strError)
        {
            SimulatedProbe probe;
            freq = new int[0];
            if (!GetOpenedProbe((int)enumInterfaces.SPI, out probe, out strError))
                return E_FAIL;
            freq = new int[] { 6000, 3000, 1500, 750, 375, 187, 93 };
            return S_OK;
        }

        // ---- SWV (the target's UART line, read by the probe) ----

        public int SWV_Setup(enumSWVMode mode, int targetFreq, object extra, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe((int)enumInterfaces.SWD_SWV, out probe, out strError))
                return E_FAIL;
            if (!Enum.IsDefined(typeof(enumSWVMode), mode) || targetFreq <= 0)
            {
                strError = "Incorrect SWV configuration.";
                return E_FAIL;
            }
            probe.m_SwvSetup = true;
            return S_OK;
        }

        /// <summary>dataOUT: the bytes received since the last read; none gives "Timeout".</summary>
        public int SWV_ReadData(out object dataOUT, out string strError)
        {
            SimulatedProbe probe;
            dataOUT = new byte[0];
            if (!GetOpenedProbe((int)enumInterfaces.SWD_SWV, out probe, out strError))
                return E_FAIL;
            if (!probe.m_SwvSetup)
            {
                strError = "SWV is not set up.";
                return E_FAIL;
            }
            lock (probe.m_SwvReceived)
            {
                dataOUT = probe.m_SwvReceived.ToArray();
                probe.m_SwvReceived.Clear();
            }
            if (((byte[])dataOUT).Length == 0)
            {
                strError = "Timeout: no SWV data received.";
                return E_FAIL;
            }
            return S_OK;
        }

        // ---- Members no caller uses yet: one line each. To implement one, delete its line here and
        // write it in your own partial file. ----
        public int AcquireChip(out string strError) { strError = "not supported"; return E_FAIL; }
        public int AcquireChipWithDelay(int delay, out string strError) { strError = "not supported"; return E_FAIL; }
        public int _StartSelfTerminator(int clientProcessID) { return E_FAIL; }
        public int ReadHexProtection(int addr, int size, out object data, out string strError) { data = default(object); strError = "not supported"; return E_FAIL; }
        public int Calibrate(int calibrateIndex, out string strError) { strError = "not supported"; return E_FAIL; }
        public int Protect(int bankID, out string strError) { strError = "not supported"; return E_FAIL; }
        public int CheckSum1(int blockID, int bank, out ushort checksum, out string strError) { checksum = default(ushort); strError = "not supported"; return E_FAIL; }
        public int EraseBlock1(int blockID, int bank, out int sscResult, out string strError) { sscResult = default(int); strError = "not supported"; return E_FAIL; }
        public int ReadBlock1(int bank, int blockID, out object data, out int sscResult, out string strError) { data = default(object); sscResult = default(int); strError = "not supported"; return E_FAIL; }
        public int WriteBlock1(int bank, int blockID, object block, out int sscResult, out string strError) { sscResult = default(int); strError = "not supported"; return E_FAIL; }
        public int WriteBlockFromHex(int hexBlockID, int flashBlockID, out int sscResult, out string strError) { sscResult = default(int); strError = "not supported"; return E_FAIL; }
        public int WriteBlockFromHex1(int hexBlockID, int bank, int flashBlockID, out int sscResult, out string strError) { sscResult = default(int); strError = "not supported"; return E_FAIL; }
        public int TableRead(int tableID, out int XA, out object table, out int sscResult, out string strError) { XA = default(int); table = default(object); sscResult = default(int); strError = "not supported"; return E_FAIL; }
        public int VerifyBlock1(int bank, int blockID, object block, out int verResult, out string strError) { verResult = default(int); strError = "not supported"; return E_FAIL; }
        public int VerifyBlockFromHex(int hexBlockID, out int verResult, out string strError) { verResult = default(int); strError = "not supported"; return E_FAIL; }
        public int ReadIO(int addr, int size, out object data, out string strError) { data = default(object); strError = "not supported"; return E_FAIL; }
        public int WriteIO(int addr, object data, out string strError) { strError = "not supported"; return E_FAIL; }
        public int ReadRAM(int addr, int size, out object data, out string strError) { data = default(object); strError = "not supported"; return E_FAIL; }
        public int WriteRAM(int addr, object data, out string strError) { strError = "not supported"; return E_FAIL; }
        public int TestClock(int number, out string strError) { strError = "not supported"; return E_FAIL; }
        public int UpdateProgrammer(string arguments, out string strError) { strError = "not supported"; return E_FAIL; }
        public int RunFile(string scriptFile, string reportFile, out string strError) { strError = "not supported"; return E_FAIL; }
        public int RunConsole(string cmd, out string strError) { strError = "not supported"; return E_FAIL; }
        public int WriteHexFile(string filename, out string strError) { strError = "not supported"; return E_FAIL; }
        public int WriteHexData(int address, object block, out string strError) { strError = "not supported"; return E_FAIL; }
        public int WriteHexProtection(int address, object block, out string strError) { strError = "not supported"; return E_FAIL; }
        public int GetFamilyInfo(string familyName, out CFamilyInfo familyInfo, out string strError) { familyInfo = default(CFamilyInfo); strError = "not supported"; return E_FAIL; }
        public int GetDeviceInfo1(string devNameDisp, out CDeviceInfo deviceInfo, out string strError) { deviceInfo = default(CDeviceInfo); strError = "not supported"; return E_FAIL; }
        public int JTAG_EnumerateDevices(out object devices, out string strError) { devices = default(object); strError = "not supported"; return E_FAIL; }
        public int CheckSum_(int blockID, out short checksum, out string strError) { checksum = default(short); strError = "not supported"; return E_FAIL; }
        public int CheckSum1_(int blockID, int bank, out short checksum, out string strError) { checksum = default(short); strError = "not supported"; return E_FAIL; }
        public int ReadHexChecksum_(out short checksum, out string strError) { checksum = default(short); strError = "not supported"; return E_FAIL; }
        public int JTAG_SetIR(int Ir, out string strError) { strError = "not supported"; return E_FAIL; }
        public int JTAG_ShiftDR(int drSize, object drIn, out object drOut, out string strError) { drOut = default(object); strError = "not supported"; return E_FAIL; }
        public int JTAG_ShiftIR(int irSize, object irIn, out object irOut, out string strError) { irOut = default(object); strError = "not supported"; return E_FAIL; }
        public int PSoC3_SetProtocolClock(enumFrequencies clock, out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC3_PollIO(int baseAddr, int expectedData, int timeOut, out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC3_PollIO1(int baseAddr, int expectedMask, int timeOut, out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC3_GetJtagID(out object jtagID, out string strError) { jtagID = default(object); strError = "not supported"; return E_FAIL; }
        public int PSoC3_ReadHexImageSizes(out int flashSize, out int configSize, out int eepromSize, out int nvlUserSize, out int nvlWoSize, out string strError) { flashSize = default(int); configSize = default(int); eepromSize = default(int); nvlUserSize = default(int); nvlWoSize = default(int); strError = "not supported"; return E_FAIL; }
        public int PSoC3_ReadHexJtagID(out object jtagID, out string strError) { jtagID = default(object); strError = "not supported"; return E_FAIL; }
        public int PSoC3_ReadHexNvlCustom(int addr, int size, out object data, out string strError) { data = default(object); strError = "not supported"; return E_FAIL; }
        public int PSoC3_ReadHexNvlWo(int address, int size, out object data, out string strError) { data = default(object); strError = "not supported"; return E_FAIL; }
        public int PSoC3_ReadHexEEPROM(int addr, int size, out object data, out string strError) { data = default(object); strError = "not supported"; return E_FAIL; }
        public int PSoC3_ReadHexConfig(int addr, int size, out object data, out string strError) { data = default(object); strError = "not supported"; return E_FAIL; }
        public int PSoC3_ProgramRow(int arrayID, int rowID, object data, out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC3_ProtectArray(int arrayID, object data, out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC3_ProgramRowFromHex(int arrayID, int rowID, int eccOption, out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC3_AcquireChip(out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC3_ReleaseChip(out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC3_Acquire(out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC3_ReadHexExtra(out object extra, out string strError) { extra = default(object); strError = "not supported"; return E_FAIL; }
        public int PSoC3_InitChip(out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC3_CheckSum_(int arrayID, int startRowID, int noOfRows, out int checksum, out string strError) { checksum = default(int); strError = "not supported"; return E_FAIL; }
        public int PSoC3_EraseSector(int arrayID, int sectorID, out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC4_WriteNvl(object data, out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC4_ReadNvl(out object data, out string strError) { data = default(object); strError = "not supported"; return E_FAIL; }
        public int I2C_GetSpeed(out enumI2Cspeed speed, out string strError) { speed = default(enumI2Cspeed); strError = "not supported"; return E_FAIL; }
        public int I2C_SetTimeout(int timeOut, out string strError) { strError = "not supported"; return E_FAIL; }
        public int I2C_GetTimeout(out int timeOut, out string strError) { timeOut = default(int); strError = "not supported"; return E_FAIL; }
        public int I2C_ReadDataFromReg(int deviceAddr, object regAddr, int readSize, out object data, out string strError) { data = default(object); strError = "not supported"; return E_FAIL; }
        public int USB2IIC_SendData(object dataIN, out string strError) { strError = "not supported"; return E_FAIL; }
        public int USB2IIC_AsyncMode(int fMode, out string strError) { strError = "not supported"; return E_FAIL; }
        public int USB2IIC_AsyncMode1(int fMode, object extra, out string strError) { strError = "not supported"; return E_FAIL; }
        public int jtagior(int address, out int data) { data = default(int); return E_FAIL; }
        public int jtagiow(int address, int data) { return E_FAIL; }
        public int swdior(int address, out int data) { data = default(int); return E_FAIL; }
        public int swdiow(int address, int data) { return E_FAIL; }
        public int swdior_raw(object input, out object output) { output = default(object); return E_FAIL; }
        public int swdiow_raw(object input, out object output) { output = default(object); return E_FAIL; }
        public int SetMp3Handle(int mp3Handle) { return E_FAIL; }
        public int SetMp3OwnerPID(int mp3OwnerPID) { return E_FAIL; }
        public int SWD_LineReset(out string strError) { strError = "not supported"; return E_FAIL; }
        public int HEX_WriteData(int address, object block, out string strError) { strError = "not supported"; return E_FAIL; }
        public int HEX_WriteProtection(int address, object block, out string strError) { strError = "not supported"; return E_FAIL; }
        public int HEX_WriteFile(string filename, out string strError) { strError = "not supported"; return E_FAIL; }
        public int HEX_WriteBlock(uint addr, object data, out string strError) { strError = "not supported"; return E_FAIL; }
        public int HEX_WriteEEPROM(int address, object block, out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_AcquireChip(out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_PollIO(int baseAddr, int expectedData, int timeOut, out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_PollIO1(int baseAddr, int expectedMask, int timeOut, out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_WriteRaw(byte address, int data, out byte status, out string strError) { status = default(byte); strError = "not supported"; return E_FAIL; }
        public int DAP_ReadRaw(byte address, out int data, out byte status, out string strError) { data = default(int); status = default(byte); strError = "not supported"; return E_FAIL; }
        public int DAP_JTAGtoSWD(out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_SWDtoJTAG(out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_JTAGtoDS(out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_SWDtoDS(out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_DStoSWD(out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_DStoJTAG(out string strError) { strError = "not supported"; return E_FAIL; }
        public int GetRowsPerArrayInFlash(out int rowsPerArray, out string strError) { rowsPerArray = default(int); strError = "not supported"; return E_FAIL; }
        public int FL_ProgramPage(int pageID, object data, out string strError) { strError = "not supported"; return E_FAIL; }
        public int FM0_ProgramRow(int rowID, object data, out string strError) { strError = "not supported"; return E_FAIL; }
        public int FM0_ProgramRowFromHex(int rowID, out string strError) { strError = "not supported"; return E_FAIL; }
        public int FM0_VerifyRowFromHex(int rowID, out int verResult, out string strError) { verResult = default(int); strError = "not supported"; return E_FAIL; }
        public int FM0_GetSiliconID(out object siliconID, out string strError) { siliconID = default(object); strError = "not supported"; return E_FAIL; }
        public int PSoC6_ProgramRow(int rowID, object data, out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC6_WriteProtection(byte lifeCycle, object secureRestrict, object deadRestrict, bool voltageVerification, out string strError) { strError = "not supported"; return E_FAIL; }
        public int PSoC6_ReadLifeCycle(out byte chipLifeCycle, out string strError) { chipLifeCycle = default(byte); strError = "not supported"; return E_FAIL; }
        public int FL_ExecCmsisApiBlankCheck(int adr, int sz, int pat, int timeOut, out int apiResult, out string strError) { apiResult = default(int); strError = "not supported"; return E_FAIL; }
        public int FL_ExecCmsisApiEraseChip(int timeOut, out int apiResult, out string strError) { apiResult = default(int); strError = "not supported"; return E_FAIL; }
        public int DAP_WriteIOBytes(int address, int endian, object dataArray, out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_WriteIOWords(int address, object dataArray, out string strError) { strError = "not supported"; return E_FAIL; }
        public int DAP_ReadIOWords(int address, int size, out object dataArray, out string strError) { dataArray = default(object); strError = "not supported"; return E_FAIL; }
        public int PSoC6_WriteCustomData(object customerData, bool voltageVerification, out string strError) { strError = "not supported"; return E_FAIL; }
        public int HEX_RemoveData(uint address, out string strError) { strError = "not supported"; return E_FAIL; }
        public int HEX_GetDataBlocksInRange(uint startAddr, uint endAddr, out object blockAddr, out object blockData, out string strError) { blockAddr = default(object); blockData = default(object); strError = "not supported"; return E_FAIL; }
        public int CMSIS_ConfigureProtocol(byte idleCycles, uint retryCount, uint matchRetry, byte turnaround, bool dataPhase, out string strError) { strError = "not supported"; return E_FAIL; }
    }
}
