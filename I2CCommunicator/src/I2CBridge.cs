/*
 * Wraps one COM programmer object behind a single shared instance and turns its integer results
 * into CommunicationErrorCodes. A port is opened only after the programmer is found in the
 * attached list. From then on m_openPort gates every power, bus and data call, and each returns
 * PortNotConnected while it is null. Every COM call runs under m_sync, and the disconnect event
 * clears m_openPort under the same lock, so later calls on a removed programmer return
 * PortNotConnected. Device power is kept in m_devicePower rather than read back from the hardware.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CustomLogger;
using PP_COM_Wrapper;

namespace I2CCommunicator
{
    /// <summary>
    /// The one bridge to the programmer COM server. The COM object is created by the static
    /// initialiser, so a missing server surfaces as a TypeInitializationException whose inner
    /// exception is the COMException. Calls are serialised: the live views poll from timers.
    /// </summary>
    public class I2CBridge
    {
        /// <summary>
        /// COM results at or above zero count as success, below zero as failure.
        /// </summary>
        private const int S_OK = 0;
        private static readonly ILogger m_logger = MyLogFactory.GetInstance(LoggerType.MyLogger).GetLogger(Assembly.GetExecutingAssembly(), typeof(I2CBridge));
        /// <summary>
        /// Static initialisers run in textual order, so the logger exists before this instance is
        /// constructed.
        /// </summary>
        private static readonly I2CBridge m_instance = new I2CBridge();

        private readonly object m_sync = new object();
        private PSoCProgrammerCOM_ObjectClass m_ppcom;
        private string m_openPort = null;
        /// <summary>
        /// The last power state that was set successfully; reset to ExtVTGOff when the port is
        /// closed.
        /// </summary>
        private DevicePower m_devicePower = DevicePower.ExtVTGOff;

        /// <summary>Raised from the COM server's thread when a programmer is plugged in or pulled out.</summary>
        public event delegateProgrammerConnection ProgrammerConnectionEvent;

        private I2CBridge()
        {
            m_ppcom = new PSoCProgrammerCOM_ObjectClass();
            // The handlers are attached once for the life of the instance and removed in DeInit.
            m_ppcom.Connected += new _IPSoCProgrammerCOM_ObjectEvents_ConnectedEventHandler(m_ppcom_Connected);
            m_ppcom.Disconnected += new _IPSoCProgrammerCOM_ObjectEvents_DisconnectedEventHandler(m_ppcom_Disconnected);
        }

        public static I2CBridge GetInstance()
        {
            return m_instance;
        }

        private void m_ppcom_Connected(string deviceName)
        {
            // Passed on without taking the lock; true marks a programmer being plugged in.
            if (ProgrammerConnectionEvent != null) ProgrammerConnectionEvent(deviceName, true);
        }

        private void m_ppcom_Disconnected(string deviceName)
        {
            lock (m_sync)
            {
                // Only the open programmer clears the port; any other device leaving does not
                // touch it. The event is raised after the lock is released, so a handler can call
                // back into the bridge without blocking.
                if (deviceName == m_openPort) m_openPort = null;
            }
            if (ProgrammerConnectionEvent != null) ProgrammerConnectionEvent(deviceName, false);
        }

        private CommunicationErrorCodes pvt_Result(int hr, string strError)
        {
            // Any non-negative result is Success; a negative one logs the error text and gives
            // Fail, so callers get no finer code from here.
            if (hr >= S_OK) return CommunicationErrorCodes.Success;
            m_logger.Error(strError);
            return CommunicationErrorCodes.Fail;
        }

        /// <summary>PortNotConnected when no programmer is attached.</summary>
        public CommunicationErrorCodes GetProgrammerList(out List<Programmer> programmers)
        {
            programmers = new List<Programmer>();
            object ports;
            string strError;
            lock (m_sync)
            {
                // Only the COM call is locked, and the returned array is read after the lock is
                // released. On failure the out list stays empty and Fail is returned.
                if (m_ppcom.GetPorts(out ports, out strError) < S_OK) return pvt_Result(-1, strError);
            }
            foreach (object port in (Array)ports)
            {
                Programmer programmer = new Programmer(port.ToString());
                // A name starting with "Bridge", in any letter case, is a bridge; every other name
                // is a probe.
                programmer.Type = programmer.ProgrammerName.StartsWith("Bridge", StringComparison.CurrentCultureIgnoreCase) ? ProgrammerType.Bridge : ProgrammerType.Probe;
                programmers.Add(programmer);
            }
            return programmers.Count > 0 ? CommunicationErrorCodes.Success : CommunicationErrorCodes.PortNotConnected;
        }

        /// <summary>PortNotConnected for a programmer that is not attached, PortInUse when it cannot be opened.</summary>
        public CommunicationErrorCodes OpenPort(string name)
        {
            List<Programmer> programmers;
            // The list is fetched under its own lock and the port is opened under a second one, so
            // the two steps are not atomic. A failed list stays empty, which reads here as
            // PortNotConnected.
            GetProgrammerList(out programmers);
            if (!programmers.Exists(p => p.ProgrammerName == name)) return CommunicationErrorCodes.PortNotConnected;
            string strError;
            lock (m_sync)
            {
                if (m_ppcom.OpenPort(name, out strError) < S_OK)
                {
                    m_logger.Error(name, strError);
                    return CommunicationErrorCodes.PortInUse;
                }
                // Set only after the COM open succeeds.
                m_openPort = name;
            }
            return CommunicationErrorCodes.Success;
        }

        public CommunicationErrorCodes ClosePort()
        {
            string strError;
            lock (m_sync)
            {
                // Closing with no open port returns Success without calling the COM object.
                if (m_openPort == null) return CommunicationErrorCodes.Success;
                // State is cleared before the COM close, so even when the close fails the bridge
                // treats the port as closed and power as off.
                m_openPort = null;
                m_devicePower = DevicePower.ExtVTGOff;
                return pvt_Result(m_ppcom.ClosePort(out strError), strError);
            }
        }

        /// <summary>voltage is "1.8", "2.5", "3.3" or "5.0".</summary>
        public CommunicationErrorCodes SetProgrammerPowerVoltage(string voltage)
        {
            string strError;
            lock (m_sync)
            {
                if (m_openPort == null) return CommunicationErrorCodes.PortNotConnected;
                return pvt_Result(m_ppcom.SetPowerVoltage(voltage, out strError), strError);
            }
        }

        public CommunicationErrorCodes GetProgrammerPowerVoltage(out string voltage)
        {
            string strError;
            lock (m_sync)
            {
                voltage = null;
                if (m_openPort == null) return CommunicationErrorCodes.PortNotConnected;
                return pvt_Result(m_ppcom.GetPowerVoltage(out voltage, out strError), strError);
            }
        }

        /// <summary>ExtVTGOff switches the programmer's supply off; the other two switch it on.</summary>
        public CommunicationErrorCodes SetDevicePowerStatus(DevicePower power)
        {
            string strError;
            lock (m_sync)
            {
                if (m_openPort == null) return CommunicationErrorCodes.PortNotConnected;
                int hr = power == DevicePower.ExtVTGOff ? m_ppcom.PowerOff(out strError) : m_ppcom.PowerOn(out strError);
                // PowerOnIICOn also selects the I2C protocol after power-on. If either step fails,
                // m_devicePower keeps its old value.
                if (hr >= S_OK && power == DevicePower.PowerOnIICOn) hr = m_ppcom.SetProtocol(enumInterfaces.I2C, out strError);
                if (hr >= S_OK) m_devicePower = power;
                return pvt_Result(hr, strError);
            }
        }

        public CommunicationErrorCodes GetDevicePowerStatus(out DevicePower power)
        {
            lock (m_sync)
            {
                // The cached value is returned even when no port is open, together with
                // PortNotConnected.
                power = m_devicePower;
                return m_openPort == null ? CommunicationErrorCodes.PortNotConnected : CommunicationErrorCodes.Success;
            }
        }

        /// <summary>
        /// The programmer itself runs from USB: switching it on leaves the target supply as
        /// SetDevicePowerStatus set it (off for an external supply); switching it off cuts it.
        /// </summary>
        public CommunicationErrorCodes PowerOnoffProgrammer(bool on)
        {
            // Switching on only checks that a port is open and sends nothing to the COM object.
            // Switching off goes through SetDevicePowerStatus, so it also needs an open port.
            if (on) lock (m_sync) return m_openPort == null ? CommunicationErrorCodes.PortNotConnected : CommunicationErrorCodes.Success;
            return SetDevicePowerStatus(DevicePower.ExtVTGOff);
        }

        /// <summary>The controllers run the bus at 100 kHz.</summary>
        public CommunicationErrorCodes SetProgrammerFrequency()
        {
            string strError;
            lock (m_sync)
            {
                if (m_openPort == null) return CommunicationErrorCodes.PortNotConnected;
                // Takes no argument: the speed is fixed, and like the other bus calls it needs an
                // open port.
                return pvt_Result(m_ppcom.I2C_SetSpeed(enumI2Cspeed.CLK_100K, out strError), strError);
            }
        }

        public CommunicationErrorCodes SetI2CProtocol()
        {
            string strError;
            lock (m_sync)
            {
                if (m_openPort == null) return CommunicationErrorCodes.PortNotConnected;
                return pvt_Result(m_ppcom.SetProtocol(enumInterfaces.I2C, out strError), strError);
            }
        }

        public CommunicationErrorCodes ResetI2CBus()
        {
            string strError;
            lock (m_sync)
            {
                if (m_openPort == null) return CommunicationErrorCodes.PortNotConnected;
                return pvt_Result(m_ppcom.I2C_ResetBus(out strError), strError);
            }
        }

        /// <summary>The devices that answer on the bus, one per 7-bit address.</summary>
        public CommunicationErrorCodes GetI2CDeviceList(out List<I2CDevice> devices)
        {
            devices = new List<I2CDevice>();
            object list;
            string strError;
            lock (m_sync)
            {
                if (m_openPort == null) return CommunicationErrorCodes.PortNotConnected;
                // On failure the out list stays empty and Fail is returned.
                if (m_ppcom.I2C_GetDeviceList(out list, out strError) < S_OK) return pvt_Result(-1, strError);
            }
            // Each element of the returned array becomes one byte address; the conversion runs
            // after the lock is released.
            foreach (object address in (Array)list) devices.Add(new I2CDevice(Convert.ToByte(address)));
            return CommunicationErrorCodes.Success;
        }

        public CommunicationErrorCodes I2CWriteData(byte slaveAddress, byte[] data)
        {
            string strError;
            lock (m_sync)
            {
                if (m_openPort == null) return CommunicationErrorCodes.PortNotConnected;
                // The whole array goes to the slave address in one COM call.
                return pvt_Result(m_ppcom.I2C_SendData(slaveAddress, data, out strError), strError);
            }
        }

        public CommunicationErrorCodes I2CReadData(byte slaveAddress, int count, out byte[] data)
        {
            object read;
            string strError;
            // On any failure data stays an empty array, never null; on success it is the COM
            // object's array cast to byte[].
            data = new byte[0];
            lock (m_sync)
            {
                if (m_openPort == null) return CommunicationErrorCodes.PortNotConnected;
                if (m_ppcom.I2C_ReadData(slaveAddress, count, out read, out strError) < S_OK) return pvt_Result(-1, strError);
            }
            data = (byte[])read;
            return CommunicationErrorCodes.Success;
        }

        /// <summary>Closes the port and stops the connection events, at program exit.</summary>
        public void DeInit()
        {
            // Closing first resets the open port and the power state.
            ClosePort();
            // A new delegate over the same target and method compares equal to the one added, so
            // this removes the handlers attached in the constructor.
            m_ppcom.Connected -= new _IPSoCProgrammerCOM_ObjectEvents_ConnectedEventHandler(m_ppcom_Connected);
            m_ppcom.Disconnected -= new _IPSoCProgrammerCOM_ObjectEvents_DisconnectedEventHandler(m_ppcom_Disconnected);
        }
    }
}
