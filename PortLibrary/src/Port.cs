using System;
using System.Collections.Generic;
using System.IO.Ports;
using PP_COM_Wrapper;

namespace PortLibrary
{
    /// <summary>
    /// Delegate to notify about port event.
    /// </summary>
    /// <param name="portName"></param>
    public delegate void DeviceChangedHandler(string portName);
    /// <summary>
    /// Class describes RX8 parameters.
    /// </summary>
    public class RX8_Settings
    {
        /// <summary>
        /// The constant describes baud rate
        /// </summary>
        public const string key_BITS_PER_SEC = "BITS_PER_SEC";
        /// <summary>
        /// The constant describes count of data bits
        /// </summary>
        public const string key_DATA_BITS = "DATA_BITS";
        /// <summary>
        /// The constant describes count of stop bits
        /// </summary>
        public const string key_STOP_BITS = "STOP_BITS";
        /// <summary>
        /// The constant describes parity
        /// </summary>
        public const string key_PARITY = "PARITY";
    }
    /// <summary>
    /// Abstract class describes the port functionality
    /// </summary>
    public abstract class Port : IPort
    {
        // common definitions
        protected const int S_OK = 0;
        protected const int E_FAIL = -1;

        /// <summary>
        /// Static state shared by every caller: one PP_COM object, one serial transport and the
        /// single currently open port. Only one port can be open at a time across the process.
        /// </summary>
        private static PSoCProgrammerCOM_ObjectClass m_ppcom = null;
        private static SerialPort m_rs232 = null;
        /// <summary>
        /// Set only by a successful OpenPort and cleared by ClosePort, so it tracks the one port
        /// this library considers open.
        /// </summary>
        private static IPort m_port = null;

        protected static void ClearErrorMsg(out string errMsg)
        {
            errMsg = "";
        }

        /// <summary>
        /// Notify if device attached 
        /// </summary>
        public static event DeviceChangedHandler DeviceAttached = null;
        /// <summary>
        /// Notify if device removed 
        /// </summary>
        public static event DeviceChangedHandler DeviceRemoved = null;
        /// <summary>
        /// Call DeviceAttached if there are any registered handlers.
        /// </summary>
        /// <param name="portName">Name of the port</param>
        private static void NotifyDeviceAttached(string portName)
        {
            if (DeviceAttached != null)
            {
                DeviceAttached(portName);
            }
        }
        /// <summary>
        /// Call DevicedRemoved if there are any registered handlers.
        /// </summary>
        /// <param name="portName">Name of the port</param>
        private static void NotifyDeviceRemoved(string portName)
        {
            if (DeviceRemoved != null)
            {
                DeviceRemoved(portName);
            }
        }
        //Ordinary handler for the 'Connected' event raised by PP_COM
        private static void m_ppcom_Connected(string deviceName)
        {
            NotifyDeviceAttached(deviceName);
        }
        //Ordinary handler for the 'Disconnected' event raised by PP_COM
        private static void m_ppcom_Disconnected(string deviceName)
        {
            // Close first, then notify, so removal handlers already see IsPortOpen() false when
            // the removed device was the open one.
            if (IsPortOpen() && m_port.GetPortName() == deviceName)
            {
                string moreInfo;
                // ClosePort ignores its argument and always closes m_port; any error text from the
                // close is dropped here.
                ClosePort(ref m_port, out moreInfo);
            }
            // Raised for every removed device, open or not, so subscribers see all removals.
            NotifyDeviceRemoved(deviceName);
        }
        private static void msgRS232_DeviceArrived(string portName)
        {
            NotifyDeviceAttached(portName);            
        }
        private static void msgRS232_DeviceRemoved(string portName)
        {
            // Same order as the PP_COM path: close the matching open port before raising
            // DeviceRemoved.
            if (IsPortOpen() && m_port.GetPortName() == portName)
            {
                string moreInfo;
                ClosePort(ref m_port, out moreInfo);
            }
            NotifyDeviceRemoved(portName);
        }

        /// <summary>
        /// The method determins whether the result of last
        /// operation is specified value.
        /// </summary>
        /// <param name="hr">Result of last operation</param>
        protected static bool         SUCCEEDED(int hr)
        {
            // Any non-negative code counts as success, following the HRESULT convention, so
            // positive warning codes pass as well as S_OK.
            return (hr >= S_OK) ? true : false;
        }
        /// <summary>
        /// The static method checks the port connection type.
        /// </summary>
        /// <param name="portName">The name of port to check</param>
        /// <returns>TRUE - if port is serial port, FALSE - if the port is other port</returns>
        public static bool IsCOMPort(string portName)
        {
            // Routing rests only on the name: any name starting with "COM", or a device path such as
            // "/dev/ttyUSB0", goes to the serial transport and every other name goes to PP_COM.
            // The check is case-sensitive, and a null name throws.
            if (portName.StartsWith("COM") || portName.StartsWith("/"))
                return true;
            return false;
        }
        /// <summary>
        /// The static method to initialize the PP_COM library and the serial transport
        /// </summary>
        /// <remarks>
        /// The method must be called before any using of dynamic library.
        /// </remarks>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public static int Initialize(out string strError)
        {
            ClearErrorMsg(out strError);
            try
            {
                m_ppcom = new PSoCProgrammerCOM_ObjectClass();
                m_ppcom.Connected += m_ppcom_Connected;
                m_ppcom.Disconnected += m_ppcom_Disconnected;
            }
            catch
            {
                m_ppcom = null;
                strError = "Cannot initialize PP COM!";
                return E_FAIL;
            }
            try
            {
                m_rs232 = new SerialPort();
                m_rs232.DeviceArrived += msgRS232_DeviceArrived;
                m_rs232.DeviceRemoved += msgRS232_DeviceRemoved;
            }
            catch
            {
                m_rs232 = null;
                strError = "Cannot initialize COM port!";
                return E_FAIL;
            }
            return S_OK;
        }
        /// <summary>
        /// The static method to finalize the PP_COM library
        /// </summary>
        /// <remarks>
        /// The method must be called after any using of dynamic library.
        /// </remarks>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public static int Finalize(out string strError)
        {
            ClearErrorMsg(out strError);
            try
            {
                // The PP_COM object is released first. If that throws, the method returns before
                // the serial transport is touched, so m_rs232 stays as it was.
                // The COM server's managed stand-in is no COM object, and has nothing to release.
                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ppcom))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ppcom);
                m_ppcom = null;
                // Forces a full collection so the released COM wrapper is collected now and not at
                // some later GC.
                System.GC.GetTotalMemory(true);
            }
            catch
            {
                m_ppcom = null;
                strError = "Cannot finalize PP COM!";
                return E_FAIL;
            }
            try
            {
                // The serial transport is closed even if no serial port is open. A null m_rs232
                // throws here and lands in the catch, which reports failure.
                m_rs232.ClosePort();
                m_rs232 = null;
                System.GC.GetTotalMemory(true);
            }
            catch
            {
                m_rs232 = null;
                strError = "Cannot finalize COM port!";
                return E_FAIL;
            }
            return S_OK;
        }
        /// <summary>
        /// The static method to open the port
        /// </summary>
        /// <param name="portName">The name of port to open</param>
        /// <param name="port">The object of port has been opened: use it to perform any operation with the port</param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public static int OpenPort(string portName, out IPort port, out bool fw_upgrade_required, out string strError)
        {
            int hr = E_FAIL;
            port = null;
            fw_upgrade_required = false;
            
            ClearErrorMsg(out strError);

            // Reopening the port that is already open returns the existing object, so a second
            // OpenPort on the same name costs nothing. A different open port is closed first
            // because only one port is tracked.
            if (IsPortOpen())
            {
                if (m_port.GetPortName() == portName)
                {
                    port = m_port;
                    return S_OK;
                }
                else
                    ClosePort(ref m_port, out strError);
            }

            if (IsCOMPort(portName))
            {
                try
                {
                    // m_rs232 is used as is. If it is null the call throws and the catch below
                    // reports it as an uninitialized RS232 transport.
                    hr = m_rs232.OpenPort(portName);
                    if (!SUCCEEDED(hr))
                    {
                        strError = m_rs232.GetLastError();
                        return hr;
                    }
                    port = new Port_RS232(m_rs232, portName);
                }
                catch
                {
                    strError = "Could not open the COM port! Most likely its transport layers (RS232) is not initilaized!";
                    return E_FAIL;
                }
            }
            else
            {
                try
                {
                    hr = m_ppcom.OpenPort(portName, out strError);
                    if (!SUCCEEDED(hr))
                    {
						// Open LIC failed!
                        int isOpen;
                        string moreInfo;
                        // A failed OpenPort may still leave the port open, for example when the
                        // programmer's firmware is older than the COM layer expects. If the port
                        // is open anyway, the port object is still returned together with
                        // fw_upgrade_required = true and S_OK, and strError keeps the open error.
                        int res_gpi = m_ppcom.IsPortOpen(out isOpen, out moreInfo);
                        if (!SUCCEEDED(res_gpi) || isOpen == 0)
                            return hr;

                        // The caller should treat this flag as a warning on a usable port and not
                        // as a failed open.
                        fw_upgrade_required = true; 
						
                    }
                    port = new Port_PPCOM(m_ppcom, portName);
                }
                catch
                {
                    strError = "Could not open the Contoso Port! Most likely its transport layers (PPCOM) is not initilaized!";
                    return E_FAIL;
                }
            }
            // Reached only when an open succeeded or was tolerated, so m_port never holds a port
            // that failed outright.
            m_port = port;
            return S_OK;
        }
	    /// <summary>
        /// The static method to close the port
        /// </summary>
        /// <param name="port">The object of port to close: use it to perform any operation with the port</param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public static int ClosePort(ref IPort port, out string strError)
        {
            int hr = S_OK;
            ClearErrorMsg(out strError);
            // The argument is not used to choose what to close: the tracked m_port is closed and
            // both references are cleared, even when the transport reports a close failure.
            if (m_port != null)
            {
			    if (IsCOMPort(m_port.GetPortName()))
                {
                    hr = m_rs232.ClosePort();
                    if (!SUCCEEDED(hr))
                    {
                        strError = m_rs232.GetLastError();
                    }
                }
                else
                {
                    // PP_COM closes whatever port it has open, so no port name is passed here.
                    hr = m_ppcom.ClosePort(out strError);
                }
                m_port = null;
                port = null;
            }
            else 
            {
                // Closing when nothing is open is reported as failure, and the caller's reference
                // is left untouched.
                hr = E_FAIL;
                strError = "Failed to Close Port. No any port is open now.";
            }
            return hr;
        }
        /// <summary>
        /// The static method to get available ports list
        /// </summary>
        /// <param name="ports">The object to get ports list</param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public static int GetPorts(out Object ports, out string strError)
        {
            // Listing requires PP_COM even for serial ports, so without PP_COM no COM ports are
            // listed either.
            if (m_ppcom == null)
            {
                ports = null;
                strError = "Cannot get ports since PP COM is not initialized!";
                return E_FAIL;
            }

            int hr = m_ppcom.GetPorts(out ports, out strError);	

            if (!SUCCEEDED(hr))
            {
                return hr;
            }	

            // If PP_COM returns something other than a string array, the cast gives null and the
            // Length access below throws.
            String[] PCPortNames = ports as String[];
            String[] ComPortNames = SerialPort.GetPorts();
			
		   // concatenate the 2 ports arrays(PP_COM and RS232) into a single joint array 
            String[] MergedPorts = new String[PCPortNames.Length + ComPortNames.Length];
            // Programmer ports come first and serial ports follow in the merged list. For example,
            // 2 programmer ports and 3 COM ports give 5 entries, with COM names at indices 2 to 4.
            // Names are not deduplicated.
            for (int i = 0; i < MergedPorts.Length; i++)
            {
                if (i < PCPortNames.Length)
                    MergedPorts[i] = PCPortNames[i];
                else
                    MergedPorts[i] = ComPortNames[i - PCPortNames.Length];
            }
            ports = MergedPorts;
            return S_OK;
        }
         /// <summary>
        /// The static method determines whether any port is open now
        /// </summary>
        /// <returns>true if any port is open</returns>
        public static bool IsPortOpen()
        {
            if (m_port == null)
                return false;
            // Asks the transport for its live state, so a port still referenced in m_port but
            // closed underneath is reported as not open.
            if (m_port.IsOpen())
                return true;
            return false;
        }
        /// <summary>
        /// The static method to get programmer capabilities 
        /// </summary>
        /// <param name="portName">The name of port to perform the operation</param>
        /// <param name="caps">The object to point to programmer capabilities</param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public static int GetProgrammerCapsByName(string portName, out Object caps, out string strError)
        {
            int result = E_FAIL;
            caps = null;
            ClearErrorMsg(out strError);
            
            // COM ports get a fixed capability array without asking any device. The array matches
            // the one from Port_RS232.GetProgrammerCapabilities, so lookup by name and by instance
            // agree.
            if (IsCOMPort(portName))
            {
		       // to return flag if COM is supported
                byte[] cap = new byte[6] {0,0,0,0,32,0};
                caps = cap;
                return S_OK;
            }

            // Checked only after the COM branch, so COM capability queries work even without
            // PP_COM.
            if (m_ppcom == null)
            {
                strError = "PP COM object is not created! Call Port.Initialize() before.";
                return E_FAIL;
            }
            result = m_ppcom.GetProgrammerCapsByName(portName, out caps, out strError);
            if (!SUCCEEDED(result))
            {
                return result;
            }
            return result;
        }

	    // virtual methods which should be implemented in an each class 
        // contains port specific code 
        /* ==========================================================================
        * Common methods
        * ========================================================================== */
        public virtual bool IsOpen()
        {
            // The base defaults below report "not supported" with E_FAIL, so each subclass
            // overrides only what its transport can do.
            return false;
        }
        public virtual string GetPortName()
        {
            return "";
        }     

        /* ==========================================================================
        * Specific methods
        * ========================================================================== */

        /* ==========================================================================
        * Specific methods RX8 Protocol*/
        /// <summary>
        /// The virtual method to set RX8 parameters
        /// </summary>
        /// <param name="param">Dictionary of parameter key to value</param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public virtual int RX8_SetParams(Dictionary<string, object> param, out string strError)
        {
            strError = "RX8_SetParams() method is not supported!";
            // Callers tell an unsupported feature from a transport failure only by the strError
            // text, because both return E_FAIL.
            return E_FAIL;
        }
        /// <summary>
        /// The virtual method to clean up all the internal data in PP device used for RX8 protocol. 
        /// I.e. buffers of PP device.
        /// </summary>
        /// <remarks>Overridden by PSoCProgrammer and by RS232, which drains pending data with one read</remarks>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public virtual int RX8_CleanUp(out string strError)
        {
            strError = "RX8_CleanUp() method is not supported!";
            return E_FAIL;
        }
        /* ==========================================================================
        * Common methods */
        /// <summary>
        /// The virtual method to set bridge's port connection type
        /// </summary>
        /// <param name="protocol">IIC or SPI</param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public virtual int SetProtocol(enum_Interfaces protocol, out string strError)
        {
            strError = "SetProtocol() method is not supported!";
            return E_FAIL;
        }        
        /// <summary>
        /// The virtual method to set bridge voltage
        /// </summary>
        /// <remarks>PSoCProgrammer only feature</remarks>
        /// <param name="voltage">5.0 or 1.8</param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public virtual int SetPowerVoltage(string voltage, out string strError)
        {
            strError = "SetPowerVoltage() method is not supported!";
            return E_FAIL;
        }
        /// <summary>
        /// The virtual method to set the active connector of the port.
        /// </summary>
        /// <remarks>PSoCProgrammer only feature</remarks>
        /// <param name="connector">Number of the port</param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public virtual int SetProtocolConnector(int connector, out string strError)
        {
            strError = "SetProtocolConnector() method is not supported!";
            return E_FAIL;
        }
        /// <summary>
        /// The virtual method to get bridge version
        /// </summary>
        /// <param name="version">The object to get bridge version</param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public virtual int GetProgrammerVersion(out string version, out string strError)
        {
            version = "";
            strError = "GetProgrammerVersion() method is not supported!";
            return E_FAIL;
        }
        /// <summary>
        /// The virtual method to get Revision ID
        /// </summary>
        /// <param name="revID">The object to get revision ID value</param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public virtual int GetProgrammerRevID(out int revID, out string strError)
        {
            revID = 0;
            strError = "GetProgrammerRevID() method is not supported!";
            return E_FAIL;
        }
        /// <summary>
        /// The virtual method to get programmer capabilities
        /// </summary>
        /// <param name="caps">The object to point to programmer capabilities:
        ///     I2C:FALSE
        ///     SPI:FALSE
        ///     RX8:TRUE
        ///     RS232:TRUE
        ///     P1/P2:None     
        /// </param>
        /// <param name="strError">The description of error occurred</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public virtual int GetProgrammerCapabilities(out object caps, out string strError)
        {
            caps = null;
            strError = "GetProgrammerCapabilities() method is not supported!";
            return E_FAIL;
        }
        /// <summary>
        /// The virtual method to get supported baud rates for RX8 port
        /// </summary>
        /// <param name="baudRate">The array of supported values</param>
        /// <returns>The value could be HRESULT in hexadecimal format or 0 if it succeeded</returns>
        public virtual int RX8_GetBaudRate(out int[] baudRate)
        {
            baudRate = null;
            return E_FAIL;
        }
		/// <summary>
		/// The default read returns null data with E_FAIL. Port_PPCOM turns read timeouts into
		/// success, so its null data does not always mean an error.
		/// </summary>
		public virtual int RX8_ReadData(out Object dataOUT, out string strError)
        {
            dataOUT = null;
            strError = "RX8_ReadData() method is not supported!";
            return E_FAIL;
        }
        public virtual int PowerOn(out string strError)
        {
            strError = "PowerOn() method is not supported!";
            return E_FAIL;
        }
        public virtual int PowerOff(out string strError)
        {
            strError = "PowerOff() method is not supported!";
            return E_FAIL;
        }
        public virtual int GetPower(out int power, out string strError)
        {
            power = 0;
            strError = "GetPower() method is not supported!";
            return E_FAIL;
        }
        public virtual int GetPower2(out int power, out int Voltage1, out int Voltage2, out string strError)
        {
            power = 0;
            Voltage1 = 0;
            Voltage2 = 0;
            strError = "GetPower2() method is not supported!";
            return E_FAIL;
        }
        public virtual int I2C_GetDeviceList(out Object deviceList, out string strError)
        {
            strError = "";
            deviceList = null;
            strError = "I2C_GetDeviceList() method is not supported!";
            return E_FAIL;
        }
        public virtual int I2C_ResetBus(out string strError)
        {
            strError = "I2C_ResetBus() method is not supported!";
            return E_FAIL;
        }
        public virtual int I2C_DataTransfer(int deviceAddr, int mode, int readLen, Object dataIN, out Object dataOUT, out string strError)
        {
            strError = "";
            dataOUT = null;
            strError = "I2C_DataTransfer() method is not supported!";
            return E_FAIL;
        }
        public virtual int I2C_SetSpeed(enum_I2CSpeed speed, out string strError)
        {
            strError = "I2C_SetSpeed() method is not supported!";
            return E_FAIL;
        }
        public virtual int SPI_ConfigureBus(enum_SpiBitOrder BitOrder, enum_SpiMode mode, int freq, byte[] extra, out string strError)
        {
            strError = "SPI_ConfigureBus() method is not supported!";
            return E_FAIL;
        }
        public virtual int SPI_DataTransfer(int mode, Object dataIN, out Object dataOUT, out string strError)
        {
            dataOUT = null;
            strError = "SPI_DataTransfer() method is not supported!";
            return E_FAIL;
        }
        public virtual int SPI_GetSupportedFreq(out Object freq, out string strError)
        {
            // Returns an empty array, not null, so callers can read Length without a null check
            // even on failure.
            freq = new int[0];
            strError = "SPI_GetSupportedFreq() method is not supported!";
            return E_FAIL;
        }
        public virtual int USB2IIC_DataTransfer(Object dataIN, out Object dataOUT, out string strError)
        {
            dataOUT = null;
            strError = "USB2IIC_DataTransfer() method is not supported!";
            return E_FAIL;
        }
    }
    /// <summary>
    /// Class to handle RS232 port
    /// </summary>
    public class Port_RS232 : Port
    {    
        private SerialPort m_rs232 = null;
        private string portName = "";

        public Port_RS232(SerialPort sPort, string portName)
        {
            m_rs232 = sPort;
            this.portName = portName;
        }
        // overriding Port's virtual methods
        //COMMON
        public override bool IsOpen()
        {
            return m_rs232.IsOpen();
        }
        public override string GetPortName()
        {
            return portName;
        }

        public override int RX8_SetParams(Dictionary<string, object> param, out string strError)
        {
            SerialPort.LineSpeed baudRate = 0;//default
            SerialPort.ByteSize dataBits = SerialPort.ByteSize.Eight;
            SerialPort.StopBits stopBits = SerialPort.StopBits.One;
            SerialPort.Parity parity = SerialPort.Parity.None;

            ClearErrorMsg(out strError);
            try
            {
                // Exactly the four RX8_Settings keys must be present. An extra key is rejected
                // even when all four required keys exist.
                if (param.Count != 4)
                {
                    strError = "Incorrect structure of 'param' value found!";
                    return E_FAIL;
                }
                object val;
                bool res = param.TryGetValue(RX8_Settings.key_BITS_PER_SEC, out val);// "BITS_PER_SEC"
                if(!res)
                {
                    strError = "Incorrect 'param' structure found!";
                    return E_FAIL;
                }
                // Convert accepts boxed numbers or numeric strings. A value that cannot be
                // converted throws and is caught below as a bad structure. The casts to the enums
                // do not check range, so an undefined enum value passes here.
                baudRate = (SerialPort.LineSpeed)Convert.ToInt32(val);

                res = param.TryGetValue(RX8_Settings.key_DATA_BITS, out val);// "DATA_BITS"
                if(!res)
                {
                    strError = "Incorrect 'param' structure found!";
                    return E_FAIL;
                }
                dataBits = (SerialPort.ByteSize)Convert.ToByte(val);
                
                res = param.TryGetValue(RX8_Settings.key_STOP_BITS, out val);// "STOP_BITS"
                if(!res)
                {
                    strError = "Incorrect 'param' structure found!";
                    return E_FAIL;
                }
                stopBits = (SerialPort.StopBits)Convert.ToByte(val);
                
                res = param.TryGetValue(RX8_Settings.key_PARITY, out val);// "PARITY"
                if(!res)
                {
                    strError = "Incorrect 'param' structure found!";
                    return E_FAIL;
                }
                parity = (SerialPort.Parity)Convert.ToByte(val);
            }
            catch
            {
                strError = "Incorrect 'param' structure found!";
                return E_FAIL;
            }
            // Create RS232 configure structure
            SerialPortSettings confPort = new SerialPortSettings();
            // Settings
            confPort.baud = baudRate;
            confPort.dataBits = dataBits;
            confPort.stopBit = stopBits;
            confPort.parity = parity;

            // The 500 ms read timeout is set before the settings are applied, and stays set even
            // if applying the settings fails.
            m_rs232.SetReadTimeout(500);

            int res_status = m_rs232.SetSerialPortSerrings(confPort);   
            if (!SUCCEEDED(res_status))
            {
                strError = m_rs232.GetLastError();
                return E_FAIL;
            }

            return S_OK;
        }
        public override int RX8_CleanUp(out string strError)
        {
            Object dataOUT = null;
            // The serial path has no separate buffer reset. One read drains what is pending, and
            // its result, including failure, is passed back to the caller.
            return RX8_ReadData(out dataOUT, out strError);
        }
        public override int SetProtocol(enum_Interfaces protocol, out string strError)
        {
            ClearErrorMsg(out strError);
            // Only RX8 is supported on a COM port, where it means raw serial reads. The
            // SetProtocol calls for I2C and SPI fail.
            if(protocol == enum_Interfaces.RX8)
            return S_OK;
            strError = "'" + protocol + "' protocol is not supported by COM-port!";
            return E_FAIL;                
        }            
        public override int RX8_ReadData(out Object dataOUT, out string strError)
        {
            ClearErrorMsg(out strError);
            dataOUT = null;
            byte[] pDataIN;
            int hr = m_rs232.Read(out pDataIN);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }
            dataOUT = pDataIN;
            return hr;
        }
        public override int GetProgrammerVersion(out string version, out string strError)
        {
            ClearErrorMsg(out strError);
            // There is no device to query. The version is made up from the port name, for example
            // "COM3 Serial Port".
            version = GetPortName() + " Serial Port";
            return S_OK;
        }
        public override int GetProgrammerCapabilities(out object caps, out string strError)
        {
            ClearErrorMsg(out strError);
            // I2C: false, SPI:false, RX8: true;
            byte[] cap = new byte[6] {0,0,0,0,32,0};
            caps = cap;
            return S_OK;
        }
        public override int RX8_GetBaudRate(out int[] baudRate)
        {
            // A fixed list of standard UART rates offered for the serial path. Whether the driver
            // accepts each one is decided only when the settings are applied.
            baudRate = new int[] {110, 300, 1200 , 2400 , 4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600};                               
            return S_OK;
        }
    };
    /// <summary>
    /// Class to handle PP_COM port
    /// </summary>
    public class Port_PPCOM : Port
    {    
        private PSoCProgrammerCOM_ObjectClass m_ppcom = null;
        private string portName = "";

        public Port_PPCOM(PSoCProgrammerCOM_ObjectClass ppcom, string portName)
        {
            m_ppcom = ppcom;
            this.portName = portName;
        }
        // overriding Port's virtual methods
        //COMMON
        public override bool    IsOpen()
        {
            string moreInfo;
            int isOpen = 0;
            // The result code is ignored. If the query fails, isOpen stays 0 and the port is
            // reported as closed.
            m_ppcom.IsPortOpen(out isOpen, out moreInfo);
            if(isOpen != 0)
                return true;
            return false;
        }
        public override string 	GetPortName()
        { 
            return portName;
        }
        public override int RX8_SetParams(Dictionary<string, object> param, out string strError)
        {
            enumSWVMode mode = enumSWVMode.TX8;
            int baud = 0;
            Object extra = null;
            ClearErrorMsg(out strError);
            try
            {
                // The programmer path takes only the baud rate. Data bits, stop bits and parity
                // are fixed by the 8N1 mode, so any other key makes the call fail.
                if (param.Count != 1)
                {
                    strError = "Incorrect structure of 'param' value found!";
                    return E_FAIL;
                }
                object val;
                bool res = param.TryGetValue(RX8_Settings.key_BITS_PER_SEC, out val);//"BITS_PER_SEC"
                if(!res)
                {
                    strError = "Incorrect 'param' structure found!";
                    return E_FAIL;
                }
                // A direct unboxing cast: the value must be a boxed int. A long, a string or a
                // different numeric type throws and is reported as a bad structure.
                baud = (int)val;
                // The protocol clock is set to 24 MHz before SWV_Setup, and a failure here stops
                // the setup.
                int res_clk = m_ppcom.SetProtocolClock(enumFrequencies.FREQ_24_0, out strError);
                if (!SUCCEEDED(res_clk))
                {
                    strError = "Failed to initialize Port's connector! " + strError;
                    return res_clk;
                }
                int res_Setup = m_ppcom.SWV_Setup(mode, baud, extra, out strError);

                if (!SUCCEEDED(res_Setup))
                {
                    return res_Setup;
                }
            }
            catch
            {
                strError = "Incorrect 'param' structure found!";  
                return E_FAIL;
            }
            return S_OK;
        }
        public override int SetProtocol(enum_Interfaces protocol, out string strError)
        {
            return m_ppcom.SetProtocol((enumInterfaces)protocol, out strError);
        }
        public override int SetPowerVoltage(string voltage, out string strError)
        {
            return m_ppcom.SetPowerVoltage(voltage, out strError);
        }
        public override int SetProtocolConnector(int connector, out string strError)
        {
            return m_ppcom.SetProtocolConnector(connector, out strError);
        }
        public override int RX8_ReadData(out Object dataOUT, out string strError)
        {
            int res = m_ppcom.SWV_ReadData(out dataOUT, out strError);
            // A read timeout is turned into success with the data left as PP_COM returned it.
            // Polling callers therefore see "no data yet" and not an error. This depends on the
            // error text starting with "Timeout".
            if(!SUCCEEDED(res) && strError.StartsWith("Timeout"))
                return 0;
            return res;
        }
        public override int RX8_CleanUp(out string strError)
        {
            Object dataOUT;
            // Up to two reads drain the programmer's buffered RX8 data. The second read runs only
            // if the first one succeeded. S_OK is always returned, whatever the reads report.
            int res = m_ppcom.SWV_ReadData(out dataOUT, out strError);
            if(SUCCEEDED(res))
                res = m_ppcom.SWV_ReadData(out dataOUT, out strError);
            return S_OK;
        }
        public override int GetPower(out int power, out string strError)
        {
            return m_ppcom.GetPower(out power, out strError);
        }
        public override int GetPower2(out int power, out int Voltage1, out int Voltage2, out string strError)
        {
            return m_ppcom.GetPower2(out power, out Voltage1, out Voltage2, out strError);
        }
        public override int GetProgrammerVersion(out string version, out string strError)
        {
            return m_ppcom.GetProgrammerVersion(out version, out strError);
        }
        public override int GetProgrammerRevID(out int revID, out string strError)
        {
            return m_ppcom.GetProgrammerRevID(out revID, out strError);
        }
        public override int GetProgrammerCapabilities(out object caps, out string strError)
        {
            return m_ppcom.GetProgrammerCapabilities(out caps, out strError);
        }
        public override int RX8_GetBaudRate(out int[] baudRate)
        {
            // The baud rates are 48 MHz divided by every divider from 2 to 255, giving 254
            // entries, highest first. For example, i=2 gives 24000000, i=3 gives 16000000 and
            // i=255 gives 188235. Integer division truncates each rate.
            baudRate = new int[254];
            for(int i = 2; i < 256; i++)
			{
				baudRate[i - 2] = 48000000 / i;
            }                         
            return S_OK;
        }
        public override int PowerOn(out string strError)
        {
            return m_ppcom.PowerOn(out strError);
        }
        public override int PowerOff(out string strError)
        {
            return m_ppcom.PowerOff(out strError);
        }
        public override int I2C_GetDeviceList(out Object deviceList, out string strError)
        {
            return m_ppcom.I2C_GetDeviceList(out deviceList, out strError);
        }
        public override int I2C_ResetBus(out string strError)
        {
            return m_ppcom.I2C_ResetBus(out strError);
        }
        public override int I2C_DataTransfer(int deviceAddr, int mode, int readLen, Object dataIN, out Object dataOUT, out string strError)
        {
            return m_ppcom.I2C_DataTransfer(deviceAddr, mode, readLen, dataIN, out dataOUT, out strError);
        }
        public override int I2C_SetSpeed(enum_I2CSpeed speed, out string strError)
        {
            return m_ppcom.I2C_SetSpeed((enumI2Cspeed)speed, out strError);
        }
        public override int SPI_ConfigureBus(enum_SpiBitOrder BitOrder, enum_SpiMode mode, int freq, byte[] extra, out string strError)
        {
            return m_ppcom.SPI_ConfigureBus((enumSpiBitOrder)BitOrder, (enumSpiMode)mode, freq, extra, out strError);
        }
        public override int SPI_DataTransfer(int mode, Object dataIN, out Object dataOUT, out string strError)
        {
            return m_ppcom.SPI_DataTransfer(mode, dataIN, out dataOUT, out strError);
        }
        public override int SPI_GetSupportedFreq(out Object freq, out string strError)
        {
            return m_ppcom.SPI_GetSupportedFreq(out freq, out strError);
        }
        public override int USB2IIC_DataTransfer(Object dataIN, out Object dataOUT, out string strError)
        {
            return m_ppcom.USB2IIC_DataTransfer(dataIN, out dataOUT, out strError);
        }
    };    
}
