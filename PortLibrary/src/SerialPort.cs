namespace PortLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Threading;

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

        private System.IO.Ports.SerialPort m_port;
        /// <summary>
        /// A pseudo-terminal (e.g. one end of a socat pair) has no modem lines, so Mono's serial
        /// port cannot open it. It is read as a file instead, by a thread that queues what arrives.
        /// </summary>
        private FileStream m_pty;
        private readonly List<byte> m_ptyReceived = new List<byte>();
        private string m_portName;

        private string m_LastError;
        private ComPortChangeEvents m_msgRS232;

        /// <summary>
        /// Construcor
        /// </summary>
        public SerialPort()
        {
            m_port = null;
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
            // Runs on the finalizer thread. It stops the watcher but does not close the port.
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

            // One port per instance, so an existing one is closed before a new open.
            if (IsOpen())
            {
                ClosePort();
            }

            // System.IO.Ports reads synchronously, so overlapped changes nothing. The port is
            // opened exclusively: a port held by another process gives UnauthorizedAccessException.
            try
            {
                m_port = new System.IO.Ports.SerialPort(portName);
                m_port.Open();
            }
            catch (UnauthorizedAccessException)
            {
                m_port = null;
                strError = "Access Denied. It can be used by another application.";
                return false;
            }
            catch (IOException) when (portName.StartsWith("/") && File.Exists(portName))
            {
                m_port = null;
                OpenPseudoTerminal(portName);
            }
            catch (Exception ex)
            {
                m_port = null;
                strError = "Port is Unavailable Or Invalid. " + ex.Message;
                return false;
            }

            // The name is stored only on success. IsOpen checks that this device still exists.
            m_portName = portName;
            return true;
        }

        private void OpenPseudoTerminal(string portName)
        {
            FileStream pty = new FileStream(portName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            m_pty = pty;
            Thread reader = new Thread(() =>
            {
                byte[] buf = new byte[256];
                try
                {
                    for (int n; (n = pty.Read(buf, 0, buf.Length)) > 0 && m_pty == pty; )
                    {
                        lock (m_ptyReceived)
                            for (int i = 0; i < n; i++)
                                m_ptyReceived.Add(buf[i]);
                    }
                }
                catch
                {
                    // the port was closed or the device went away
                }
            });
            reader.IsBackground = true;
            reader.Start();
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
            nRead = 0;

            try
            {
                if (m_port != null && nToRead > 0)
                {
                    nRead = (uint)m_port.Read(buf, 0, (int)nToRead);
                }
                else if (m_pty != null)
                {
                    lock (m_ptyReceived)
                    {
                        m_ptyReceived.CopyTo(0, buf, 0, (int)nToRead);
                        m_ptyReceived.RemoveRange(0, (int)nToRead);
                    }
                    nRead = nToRead;
                }
            }
            catch (Exception ex)
            {
                m_LastError = "Failed to read data from COM port. " + ex.Message;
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
            numToRead = 0;

            try
            {
                if (m_port != null)
                {
                    numToRead = (uint)m_port.BytesToRead;
                }
                else
                {
                    lock (m_ptyReceived)
                        numToRead = (uint)m_ptyReceived.Count;
                }
            }
            catch
            {
                m_LastError = "Cannot get number of bytes to read for COM port.";
                return E_FAIL;
            }

            // BytesToRead counts bytes the driver has received but not yet handed out. 0 is a valid
            // result.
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
            // so current port state should be checked: a device path that is gone counts as closed.
            if ((m_port != null && m_port.IsOpen) || m_pty != null)
            {
                opened = !m_portName.StartsWith("/") || File.Exists(m_portName);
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

            // The timeout in milliseconds bounds a read that waits for data. Read asks only for the
            // bytes already queued, so it does not wait; a pseudo-terminal has no timeout to set.
            try
            {
                if (m_port != null)
                    m_port.ReadTimeout = (int)timeout;
            }
            catch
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

            // A pseudo-terminal has no line, so there is nothing to apply.
            if (m_port == null)
            {
                return S_OK;
            }

            // A value the driver rejects throws here. The Parity values equal System.IO.Ports'.
            try
            {
                m_port.BaudRate = (int)serSettings.baud;
                m_port.DataBits = (int)serSettings.dataBits;

                m_port.StopBits = serSettings.stopBit == StopBits.Two ? System.IO.Ports.StopBits.Two :
                    serSettings.stopBit == StopBits.OneAndHalf ? System.IO.Ports.StopBits.OnePointFive : System.IO.Ports.StopBits.One;
                m_port.Parity = (System.IO.Ports.Parity)serSettings.parity;
            }
            catch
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
            // m_LastError is the out argument, so a successful open clears it to an empty string.
            if (!Open(portName, false, out m_LastError))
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
            return System.IO.Ports.SerialPort.GetPortNames();
        }

        /// <summary>
        /// Closes COM port
        /// </summary>
        /// <returns> Success or fail </returns>
        public int ClosePort()
        {
            // Closing with no port open fails. If the close throws, m_portName and the port keep
            // their values.
            if (m_port == null && m_pty == null)
            {
                m_LastError = "Failed to close port.";
                return E_FAIL;
            }
            try
            {
                if (m_port != null)
                    m_port.Close();
                if (m_pty != null)
                    m_pty.Dispose();
            }
            catch
            {
                m_LastError = "Failed to close port.";
                return E_FAIL;
            }

            m_portName = "";
            m_port = null;
            m_pty = null;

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

            // Both the input and the output buffer are discarded.
            try
            {
                if (m_port != null)
                {
                    m_port.DiscardInBuffer();
                    m_port.DiscardOutBuffer();
                }
                lock (m_ptyReceived)
                    m_ptyReceived.Clear();
            }
            catch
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
            // Asks for exactly the number of bytes already queued, so the synchronous read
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
            Baud_460800 = 460800,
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
            /// Values equal the Win32 ONESTOPBIT, ONE5STOPBITS and TWOSTOPBITS codes, so they must
            /// not be renumbered.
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
            /// Values equal the Win32 parity codes, so they must not be renumbered.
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
            /// Mirrors the native DCB layout: the fields keep the native DCB order and sizes.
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
