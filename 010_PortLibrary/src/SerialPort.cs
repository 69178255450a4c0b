namespace PortLibrary
{
    using System;
    using System.Collections.Specialized;
    using System.Runtime.InteropServices;

    public delegate void DeviceChangedHandler(string portName);

    public class SerialPort
    {
        #region Variables, constructor and destructor

        protected const int S_OK = 0;
        protected const int E_FAIL = -1;

        internal const uint ERROR_FILE_NOT_FOUND = (2);
        internal const uint ERROR_ACCESS_DENIED = (5);
        internal const uint ERROR_IO_PENDING = 997;

        /// <summary>
        /// -1 cast to IntPtr matches the handle value CreateFile returns on failure in both 32-bit
        /// and 64-bit processes.
        /// </summary>
        internal const int INVALID_HANDLE_VALUE = -1;
        /// <summary>
        /// Has the same value, 0x40000000, as GENERIC_WRITE. The two go in different CreateFile
        /// arguments and must not be swapped.
        /// </summary>
        internal const uint FILE_FLAG_OVERLAPPED = 0x40000000;

        internal const uint CREATE_ALWAYS = 2;
        internal const uint OPEN_EXISTING = 3;

        internal const uint GENERIC_READ = 0x80000000;
        internal const uint GENERIC_WRITE = 0x40000000;
        internal const uint READ_WRITE = GENERIC_READ | GENERIC_WRITE;

        internal const uint PURGE_TXABORT = 0x0001;  // Kill the pending/current writes to the comm port.
        internal const uint PURGE_RXABORT = 0x0002;  // Kill the pending/current reads to the comm port.
        internal const uint PURGE_TXCLEAR = 0x0004;  // Kill the transmit queue if there.
        internal const uint PURGE_RXCLEAR = 0x0008;  // Kill the typeahead buffer if there.

        private IntPtr m_portHandle;
        private string m_portName;

        private string m_LastError;
        private ComPortChangeEvents m_msgRS232;

        /// <summary>
        /// Construcor
        /// </summary>
        public SerialPort()
        {
            m_portHandle = System.IntPtr.Zero;
            m_portName = "";
            m_LastError = "";

            // The watcher starts in the constructor, so every instance forwards arrivals and
            // removals even before a port is opened.
            m_msgRS232 = new ComPortChangeEvents();
            m_msgRS232.DeviceArrived += this.m_msgRS232_DeviceArrived;
            m_msgRS232.DeviceRemoved += this.m_msgRS232_DeviceRemoved;
            m_msgRS232.Start();
        }

        /// <summary>
        /// Destructor for serial port
        /// </summary>
        ~SerialPort()
        {
            // Runs on the finalizer thread. It stops the watcher but does not close m_portHandle.
            m_msgRS232.Stop();
            m_msgRS232 = null;
        }

        /// <summary>
        ///     Convert input HRESULT to BOOLEAN
        /// </summary>
        /// <param name="hr"> Input HRESULT </param>
        /// <returns> TRUE if hr >= S_OK, FALSE otherwise. </returns>
        private bool SUCCEEDED(int hr)
        {
            // Any non-negative code counts as success, not only S_OK.
            return (hr >= S_OK);
        }
        #endregion //Variables, constructor and destructor

        #region Public functions for SerialPort class

        #region Declarations

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateFile(
            string lpFileName,
            uint dwDesiredAccess,
            uint dwShareMode,
            IntPtr lpSecurityAttributes,
            uint dwCreationDisposition,
            uint dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ReadFile(
            IntPtr hFile,
            [Out] byte[] lpBuffer,
            uint nNumberOfBytesToRead,
            out uint nNumberOfBytesRead,
            IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool WriteFile(
            IntPtr fFile,
            byte[] lpBuffer,
            uint nNumberOfBytesToWrite,
            out uint lpNumberOfBytesWritten,
            IntPtr lpOverlapped);

        [DllImport("kernel32.dll")]
        private static extern bool CancelIo(IntPtr hFile);

        [DllImport("kernel32.dll")]
        private static extern bool PurgeComm(
            IntPtr hFile,
            uint flags);

        [DllImport("kernel32.dll")]
        private static extern bool GetCommState(
            IntPtr hFile,
            [In, Out] ref DCB lpDCB);

        [DllImport("kernel32.dll")]
        private static extern bool SetCommState(
            IntPtr hFile,
            [In] ref DCB lpDCB);

        [DllImport("kernel32.dll")]
        private static extern bool BuildCommDCB(
            string lpDef,
            ref DCB lpDCB);

        [DllImport("kernel32.dll")]
        private static extern bool SetCommTimeouts(
            IntPtr hFile,
            [In] ref COMMTIMEOUTS lpCommTimeouts);

        [DllImport("kernel32.dll")]
        private static extern bool GetCommTimeouts(
            IntPtr hFile,
            [In, Out] ref COMMTIMEOUTS lpCommTimeouts);

        [DllImport("kernel32.dll")]
        private static extern bool ClearCommError(
            IntPtr hFile,
            out uint lpErrors,
            out COMMSTAT cs);

        #endregion // Declarations

        #region Private functions for SerialPort class

        /// <summary>
        /// Open COM port
        /// </summary>
        /// <param name="portName">Name of selected port</param>
        /// <param name="overlapped">Overlapped mode</param>
        /// <param name="strError">Error message</param>
        /// <returns></returns>
        private bool Open(string portName, bool overlapped, out string strError)
        {
            strError = "";

            // One handle per instance, so an existing one is closed before a new open.
            if (IsOpen())
            {
                ClosePort();
            }

            if (overlapped)
            {
                // Share mode 0 opens the port exclusively, and if another process holds it,
                // CreateFile fails with ERROR_ACCESS_DENIED. OpenPort passes false, so ReadFile
                // gets a null OVERLAPPED pointer.
                m_portHandle = CreateFile(portName, READ_WRITE, 0, System.IntPtr.Zero, OPEN_EXISTING, FILE_FLAG_OVERLAPPED, IntPtr.Zero);
            }
            else
            {
                m_portHandle = CreateFile(portName, READ_WRITE, 0, System.IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
            }

            if (m_portHandle == (IntPtr)INVALID_HANDLE_VALUE)
            {
                int lastError = Marshal.GetLastWin32Error();
                if (lastError == ERROR_ACCESS_DENIED)
                {
                    strError = "Access Denied. It can be used by another application.";
                    return false;
                }
                else if (lastError == ERROR_FILE_NOT_FOUND)
                {
                    strError = "Port is Unavailable Or Invalid.";
                    return false;
                }

                strError = "CreateFile() for COM port failed. " + lastError;
                return false;
            }

            // The name is stored only on success. IsOpen reopens this exact name to probe the
            // device.
            m_portName = portName;
            return true;
        }

        /// <summary>
        /// Reads requested number of bytes from COM port.
        /// </summary>
        /// <param name="buf">Read data</param>
        /// <param name="nToRead">Number of requested bytes</param>
        /// <param name="nRead">Actually read bytes</param>
        /// <param name="olMem">Memory pointer</param>
        /// <returns>OK ot Fail</returns>
        private int Read(out byte[] buf, uint nToRead, out uint nRead, IntPtr olMem)
        {
            // The buffer is sized to the request even if fewer bytes come back, so callers must
            // rely on nRead, not buf.Length.
            buf = new byte[nToRead];

            bool bOK = ReadFile(m_portHandle, buf, nToRead, out nRead, olMem);
            if (!bOK)
            {
                string sWinErr = Marshal.GetLastWin32Error().ToString();
                m_LastError = "Failed to read data from COM port. Win Error code = " + sWinErr;
                return E_FAIL;
            }

            return S_OK;
        }

        /// <summary>
        /// Gets number of bytes to read
        /// </summary>
        /// <param name="numToRead">Number of bytes</param>
        /// <returns>Success or not</returns>
        private int GetNumOfBytesToRead(out uint numToRead)
        {
            COMMSTAT cs;
            uint errorMask = 0;
            numToRead = 0;

            // ClearCommError also resets the port's error flags. errorMask is not inspected, so
            // line errors are dropped here.
            bool ok = ClearCommError(m_portHandle, out errorMask, out cs);
            if (!ok)
            {
                m_LastError = "Cannot get number of bytes to read for COM port.";
                return E_FAIL;
            }

            // cbInQue counts bytes the driver has received but not yet handed out. 0 is a valid
            // result.
            numToRead = cs.cbInQue;
            return S_OK;
        }

        #endregion // Private functions for SerialPort class

        #region Public events for SerialPort class

        /// <summary>
        /// Event should be occured when new device is arrived
        /// </summary>
        public event DeviceChangedHandler DeviceArrived;

        /// <summary>
        /// Event should be occured when new device is removed
        /// </summary>
        public event DeviceChangedHandler DeviceRemoved;

        /// <summary>
        /// Copy event from ComPortChangeEvents class
        /// </summary>
        /// <param name="portName"> Port name </param>
        private void m_msgRS232_DeviceArrived(string portName)
        {
            // With no subscriber the notification is dropped. The port name is passed on
            // unchanged.
            if (DeviceArrived != null)
            {
                DeviceArrived(portName);
            }
        }

        /// <summary>
        /// Copy event from ComPortChangeEvents class
        /// </summary>
        /// <param name="portName"> Port name </param>
        private void m_msgRS232_DeviceRemoved(string portName)
        {
            if (DeviceRemoved != null)
            {
                DeviceRemoved(portName);
            }
        }

        #endregion // Public events for SerialPort class

        #region Public functions for SerialPort class

        /// <summary>
        /// Returns last occured error
        /// </summary>
        /// <returns>String with last occured error</returns>
        public string GetLastError()
        {
            return m_LastError;
        }

        /// <summary>
        /// Checks whether COM port currently opened or not
        /// </summary>
        /// <returns> 'true' if opened and 'false' otherwise </returns>
        public bool IsOpen()
        {
            bool opened = false;

            // Port is opened but there can be situation when port was removed and then inserted again,
            // so current port state should be checked.
            if (m_portHandle != System.IntPtr.Zero)
            {
                // Share mode 0 asks for exclusive access. While this instance still holds a live
                // handle, the probe fails with ERROR_ACCESS_DENIED and the port counts as open.
                // ERROR_FILE_NOT_FOUND means the device is gone. A successful probe, or any other
                // error, leaves opened false.
                IntPtr portHandle = CreateFile(m_portName, READ_WRITE, 0, System.IntPtr.Zero, OPEN_EXISTING, 0, System.IntPtr.Zero);
                if (portHandle == (IntPtr)INVALID_HANDLE_VALUE)
                {
                    int lastError = Marshal.GetLastWin32Error();
                    if (lastError == ERROR_FILE_NOT_FOUND)
                    {
                        opened = false;
                    }
                    else if (lastError == ERROR_ACCESS_DENIED)
                    {
                        opened = true;
                    }
                }

                // Releases the probe handle so the check does not itself keep the port busy.
                CloseHandle(portHandle);
            }

            return opened;
        }

        /// <summary>
        /// Sets new read timeout for COM port
        /// </summary>
        /// <param name="timeout"> Timeout value </param>
        /// <returns> OK or Fail </returns>
        public int SetReadTimeout(uint timeout)
        {
            if (IsOpen() == false)
            {
                m_LastError = "Failed to set timeout. Port is not opened.";
                return E_FAIL;
            }

            COMMTIMEOUTS timeouts = new COMMTIMEOUTS();
            // Only the interval timeout is set, which is the longest gap in milliseconds allowed
            // between two received bytes. With both total timeouts 0 there is no overall limit, so
            // with timeout 50 a read returns once more than 50 ms pass after a byte without
            // another arriving. With timeout 0 every field is 0 and a read waits until all
            // requested bytes arrive.
            timeouts.readIntervalTimeout = timeout;
            timeouts.readTotalTimeoutMultiplier = timeouts.readTotalTimeoutConstant = 0;
            // Zero write timeouts mean writes are not timed out. Every field is written, so
            // earlier timeout settings are replaced, not merged.
            timeouts.writeTotalTimeoutMultiplier = timeouts.writeTotalTimeoutConstant = 0;

            if (!SetCommTimeouts(m_portHandle, ref timeouts))
            {
                m_LastError = "Failed to set timeout.";
                return E_FAIL;
            }

            return S_OK;
        }

        /// <summary>
        /// Changes(applies) serial settings of COM port.
        /// </summary>
        /// <param name="serSettings"> Serial settings </param>
        /// <returns> OK or Fail </returns>
        public int SetSerialPortSerrings(SerialPortSettings serSettings)
        {
            if (IsOpen() == false)
            {
                m_LastError = "Failed to apply settings to port. Port is not opened.";
                return E_FAIL;
            }

            DCB dcb = new DCB();
            // Win32 requires DCBLength to equal the structure size before the DCB is used.
            dcb.DCBLength = (uint)(Marshal.SizeOf(dcb));

            // BuildCommDCB fills the line and flow-control fields from this string. Only baud,
            // byte size, stop bits and parity are overridden below, so the 1200 baud never reaches
            // the port.
            string parameters = "baud=1200 parity=N data=8 stop=1"; // some default values
            bool ok = BuildCommDCB(parameters, ref dcb);
            if (!ok)
            {
                m_LastError = "Can not build DCB settings for current port. Please, check COM port settings.";
                return E_FAIL;
            }

            // A value the driver rejects shows up as a SetCommState failure below, not here.
            dcb.BaudRate = (uint)serSettings.baud;
            dcb.ByteSize = (byte)serSettings.dataBits;

            dcb.StopBits = serSettings.stopBit;
            dcb.Parity = serSettings.parity;

            ok = SetCommState(m_portHandle, ref dcb);
            if (!ok)
            {
                m_LastError = "Can not apply settings for current port. Please, check COM port settings.";
                return E_FAIL;
            }

            return S_OK;
        }


        /// <summary>
        /// Opens COM port
        /// </summary>
        /// <param name="portName">Port name</param>
        /// <returns>Success or failed</returns>
        public int OpenPort(string portName)
        {
            // The \\.\ device-namespace prefix lets CreateFile open ports such as COM10 and above,
            // which the plain name does not reach.
            string prefix = @"\\.\";
            // m_LastError is the out argument, so a successful open clears it to an empty string.
            if (!Open(prefix + portName, false, out m_LastError))
            {
                return E_FAIL;
            }
            return S_OK;
        }

        /// <summary>
        /// Get list of available COM ports
        /// </summary>
        /// <para>
        /// If currently there is no ports, empty list will be returned.
        /// </para>
        /// <returns> Array of port names </returns>
        public static String[] GetPorts()
        {
            return ComPortChangeEvents.GetPortNames();
        }

        /// <summary>
        /// Closes COM port
        /// </summary>
        /// <returns> Success or fail </returns>
        public int ClosePort()
        {
            uint errorMask = 0;
            COMMSTAT cs;
            // Clears any pending comm error before cancelling. The result is ignored so the close
            // goes on regardless.
            ClearCommError(m_portHandle, out errorMask, out cs);

            // Pending I/O is cancelled before the handle is closed. If either call fails,
            // m_portName and m_portHandle keep their values.
            if (!CancelIo(m_portHandle))
            {
                m_LastError = "Failed to close port.";
                return E_FAIL;
            }

            if (!CloseHandle(m_portHandle))
            {
                m_LastError = "Failed to close port.";
                return E_FAIL;
            }

            m_portName = "";
            m_portHandle = IntPtr.Zero;

            return S_OK;
        }

        /// <summary>
        /// This function discards all bytes in the COM port input and output buffers.
        /// </summary>
        /// <returns> Success or fail </returns>
        public int Flush()
        {
            if (IsOpen() == false)
            {
                m_LastError = "Can not discard COM port I/O buffers. Port is not opened.";
                return E_FAIL;
            }

            // The abort flags end pending reads and writes, and the clear flags discard both
            // driver queues.
            if (!PurgeComm(m_portHandle, (PURGE_TXABORT | PURGE_TXCLEAR | PURGE_RXCLEAR | PURGE_RXABORT)))
            {
                m_LastError = "Can not discard COM port I/O buffers.";
                return E_FAIL;
            }

            return S_OK;
        }

        /// <summary>
        /// This function reads all available bytes at present
        /// </summary>
        /// <param name="buffer"> Byte buffer </param>
        /// <returns> Success or fail </returns>
        public int Read(out byte[] buffer)
        {
            // Asks for exactly the number of bytes already queued, so the synchronous ReadFile
            // does not have to wait for more. With nothing queued, buffer becomes a zero-length
            // array and the result is S_OK.
            uint numToRead = 0, numRead = 0;
            int retVal = S_OK;
            buffer = null;

            try
            {
                // check whether port is opened or not 
                if (!IsOpen())
                {
                    m_LastError = "COM-port is not available! Please check connection.";
                    return E_FAIL;
                }

                // get number of NumToRead
                retVal = GetNumOfBytesToRead(out numToRead);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }

                // Read data
                retVal = Read(out buffer, numToRead, out numRead, IntPtr.Zero);
                if (!SUCCEEDED(retVal))
                {
                    return E_FAIL;
                }
            }
            catch
            {
                // Any exception becomes E_FAIL with a generic message, and buffer may then still
                // be null.
                m_LastError = "Communication failed!";
                return E_FAIL;
            }

            return retVal;
        }

        #endregion // Public functions for SerialPort class

        #endregion // Public functions for SerialPort class

        #region Private enums and structs

        /// <summary>
        /// RX8 params
        /// </summary>
        public enum LineSpeed
        {
            Baud_110 = 110,
            Baud_300 = 300,
            Baud_1200 = 1200,
            Baud_2400 = 2400,
            Baud_4800 = 4800,
            Baud_9600 = 9600,
            Baud_19200 = 19200,
            Baud_38400 = 38400,
            Baud_57600 = 57600,
            Baud_115200 = 115200,
            Baud_230400 = 230400,
            Baud_256000 = 460800,
            Baud_921600 = 921600,
        }

        /// <summary>
        /// RX8 params
        /// </summary>
        public enum ByteSize : byte
        {
            Five = 5,
            Six = 6,
            Seven = 7,
            Eight = 8,
            Nine = 9,
        };

        /// <summary>
        /// RX8 params
        /// </summary>
        public enum StopBits : byte
        {
            /// <summary>
            /// Values equal the Win32 ONESTOPBIT, ONE5STOPBITS and TWOSTOPBITS codes, and the field
            /// is copied straight into the DCB, so they must not be renumbered.
            /// </summary>
            One = 0, //ONESTOPBIT,
            OneAndHalf = 1, // ONE5STOPBITS
            Two = 2, //TWOSTOPBITS
        };

        /// <summary>
        /// RX8 params
        /// </summary>
        public enum Parity : byte
        {
            /// <summary>
            /// Values equal the Win32 parity codes and the field is copied straight into the DCB,
            /// so they must not be renumbered.
            /// </summary>
            None = 0, //NOPARITY,
            Odd = 1, //ODDPARITY,
            Even = 2, // EVENPARITY 
            Mark = 3, // MARKPARITY Sets the parity bit to 1.
            Space = 4, // SPACEPARITY Sets the parity bit to 0.
        }

        /// <summary>
        /// RX8 params
        /// </summary>
        private enum DtrControl
        {
            /// <summary>
            /// Stored in the 2-bit fDtrControl section, where 0 to 2 all fit.
            /// </summary>
            Disable = 0,
            Enable = 1,
            Handshake = 2
        }

        /// <summary>
        /// RX8 params
        /// http://msdn.microsoft.com/en-us/library/system.web.ui.webcontrols.bitvector32.applyto%28v=vs.85%29.aspx
        /// </summary>
        private enum RtsControl
        {
            /// <summary>
            /// Stored in the 2-bit fRtsControl section, where 3 is the largest value it can hold.
            /// </summary>
            Disable = 0,
            Enable = 1,
            Handshake = 2,
            Toggle = 3
        }

        /// <summary>
        /// RX8 params structure 
        /// </summary>
        private struct COMMTIMEOUTS
        {
            /// <summary>
            /// Field order matches the native COMMTIMEOUTS. All values are in milliseconds.
            /// </summary>
            internal uint readIntervalTimeout;
            internal uint readTotalTimeoutMultiplier;
            internal uint readTotalTimeoutConstant;
            internal uint writeTotalTimeoutMultiplier;
            internal uint writeTotalTimeoutConstant;
        }

        /// <summary>
        /// RX8 params structure   
        /// </summary>
        private struct COMMSTAT
        {
            /// <summary>
            /// Field order matches the native COMMSTAT, and bitfield holds its flag bits as one
            /// word.
            /// </summary>
            internal uint bitfield;
            internal uint cbInQue;
            internal uint cbOutQue;
        }

        /// <summary>
        /// RX8 params structure
        /// http://suacommunity.com/dcb.aspx
        /// </summary>
        private struct DCB
        {
            /// <summary>
            /// Passed by ref to kernel32, so the fields must keep the native DCB order and sizes.
            /// Adding, removing or reordering a field breaks GetCommState, SetCommState and
            /// BuildCommDCB.
            /// </summary>
            internal uint DCBLength;
            internal uint BaudRate;
            /// <summary>
            /// BitVector32 wraps a single 32-bit integer and stands in for the native bitfield
            /// word.
            /// </summary>
            BitVector32 Flags;
            ushort wReserved;
            internal ushort XonLim;
            internal ushort XoffLim;
            internal byte ByteSize;
            internal Parity Parity;
            internal StopBits StopBits;
            internal sbyte XonChar;
            internal sbyte XoffChar;
            internal sbyte ErrorChar;
            internal sbyte EofChar;
            internal sbyte EvtChar;
            ushort wReserved1;

            /// <summary>
            /// CreateMask with no argument gives bit 0. Each following mask is the next bit up, so
            /// fParity is bit 1, fOutxCtsFlow bit 2 and fOutxDsrFlow bit 3.
            /// </summary>
            static readonly int fBinary = BitVector32.CreateMask();
            static readonly int fParity = BitVector32.CreateMask(fBinary);
            static readonly int fOutxCtsFlow = BitVector32.CreateMask(fParity);
            static readonly int fOutxDsrFlow = BitVector32.CreateMask(fOutxCtsFlow);
            /// <summary>
            /// Four 1-bit sections cover bits 0 to 3, the four flags above. A section with maximum
            /// 2 needs two bits, so DTR control sits at bits 4 and 5. Changing this chain shifts
            /// every field after it.
            /// </summary>
            static readonly BitVector32.Section fDtrControl =
                BitVector32.CreateSection(2, BitVector32.CreateSection(1,
                BitVector32.CreateSection(1, BitVector32.CreateSection(1,
                    BitVector32.CreateSection(1)))));
            /// <summary>
            /// Chained three times from fOutxDsrFlow (bit 3) to step over bits 4 and 5, which
            /// fDtrControl uses, so this lands on bit 6 as in the native DCB.
            /// </summary>
            static readonly int fDsrSensitivity = BitVector32.CreateMask(BitVector32.CreateMask(BitVector32.CreateMask(fOutxDsrFlow)));
            static readonly int fTXContinueOnXoff = BitVector32.CreateMask(fDsrSensitivity);
            static readonly int fOutX = BitVector32.CreateMask(fTXContinueOnXoff);
            static readonly int fInX = BitVector32.CreateMask(fOutX);
            static readonly int fErrorChar = BitVector32.CreateMask(fInX);
            static readonly int fNull = BitVector32.CreateMask(fErrorChar);
            /// <summary>
            /// Six 1-bit sections after fDtrControl cover bits 6 to 11. A section with maximum 3
            /// then takes bits 12 and 13.
            /// </summary>
            static readonly BitVector32.Section fRtsControl =
                BitVector32.CreateSection(3, BitVector32.CreateSection(1,
                BitVector32.CreateSection(1, BitVector32.CreateSection(1, BitVector32.CreateSection(1,
                BitVector32.CreateSection(1, BitVector32.CreateSection(1, fDtrControl)))))));
            /// <summary>
            /// Three masks past fNull (bit 11) step over bits 12 and 13 used by fRtsControl, so
            /// this is bit 14.
            /// </summary>
            static readonly int fAbortOnError = BitVector32.CreateMask(BitVector32.CreateMask(BitVector32.CreateMask(fNull)));

            public bool Binary
            {
                get { return Flags[fBinary]; }
                set { Flags[fBinary] = value; }
            }

            public bool CheckParity
            {
                get { return Flags[fParity]; }
                set { Flags[fParity] = value; }
            }

            public bool OutxCtsFlow
            {
                get { return Flags[fOutxCtsFlow]; }
                set { Flags[fOutxCtsFlow] = value; }
            }

            public bool OutxDsrFlow
            {
                get { return Flags[fOutxDsrFlow]; }
                set { Flags[fOutxDsrFlow] = value; }
            }

            public DtrControl DtrControl
            {
                get { return (DtrControl)Flags[fDtrControl]; }
                set { Flags[fDtrControl] = (int)value; }
            }

            public bool DsrSensitivity
            {
                get { return Flags[fDsrSensitivity]; }
                set { Flags[fDsrSensitivity] = value; }
            }

            public bool TxContinueOnXoff
            {
                get { return Flags[fTXContinueOnXoff]; }
                set { Flags[fTXContinueOnXoff] = value; }
            }

            public bool OutX
            {
                get { return Flags[fOutX]; }
                set { Flags[fOutX] = value; }
            }

            public bool InX
            {
                get { return Flags[fInX]; }
                set { Flags[fInX] = value; }
            }

            public bool ReplaceErrorChar
            {
                get { return Flags[fErrorChar]; }
                set { Flags[fErrorChar] = value; }
            }

            public bool Null
            {
                get { return Flags[fNull]; }
                set { Flags[fNull] = value; }
            }

            public RtsControl RtsControl
            {
                get { return (RtsControl)Flags[fRtsControl]; }
                set { Flags[fRtsControl] = (int)value; }
            }

            public bool AbortOnError
            {
                get { return Flags[fAbortOnError]; }
                set { Flags[fAbortOnError] = value; }
            }
        }
        #endregion // Private enums and structs
    }
}
