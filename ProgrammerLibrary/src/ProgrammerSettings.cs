using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ProgrammerLibrary
{
    /// <summary>
    /// ProgrammerSettings class represent the persistent data of programming environment
    /// </summary>
	[ComVisible(false)]
	public static class ProgrammerSettings
	{
        #region Private members

		// Work with .ini files

        // The kernel32 profile functions by name, each calling its managed version in the shared
        // PrivateProfile project.
		static long WritePrivateProfileStringW(string section, string key, string value, string filePath)
        {
            return PrivateProfile.PrivateProfile.WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// Values are read and written as Unicode (the file is UTF-8), so text outside the ANSI
        /// code page survives a round trip.
        /// </summary>
        static int GetPrivateProfileIntW(string section, string key, int Default, string filePath)
        {
            return PrivateProfile.PrivateProfile.GetPrivateProfileInt(section, key, Default, filePath);
        }

        static int GetPrivateProfileStringW(string section, string key, string defaultVal, StringBuilder retVal, int size, string filePath)
        {
            return PrivateProfile.PrivateProfile.GetPrivateProfileString(section, key, defaultVal, retVal, size, filePath);
        }

        /// <summary>
        /// The section readers below return ANSI text, as the ANSI entry points did, and the code
        /// that reads their buffers byte by byte depends on that.
        /// </summary>
        private static uint GetPrivateProfileSection(string lpAppName, System.IntPtr lpReturnedString, uint nSize,
           string lpFileName)
        {
            return PrivateProfile.PrivateProfile.GetPrivateProfileSection(lpAppName, lpReturnedString, nSize, lpFileName);
        }

        private static uint GetPrivateProfileSectionNames(System.IntPtr lpszReturnBuffer, uint nSize,
           string lpFileName)
        {
            return PrivateProfile.PrivateProfile.GetPrivateProfileSectionNames(lpszReturnBuffer, nSize, lpFileName);
        }

        /// <summary>
        /// The file name includes the Windows user name, so each account on the machine gets its
        /// own settings file under the version folder.
        /// </summary>
        static string GetIniFileName()
        {
            // Define the path
            string path = GetCurrentUserPath();
            string fullName = path + "pd_" + System.Environment.UserName + ".ini";

            // Check if directory exists. If not - create it
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return fullName;
        }
        
        /// <summary>
        /// Evaluated once when the type first loads, so the directory is created as a side effect
        /// of first touching this class.
        /// </summary>
        private static readonly string FileName = GetIniFileName();

        private struct ParamNames
        {
            public const string Top = "TOP"; 
            public const string Maximized = "MAXIMIZED";
            public const string Right = "RIGHT";
            public const string Left = "LEFT";
            public const string Bottom = "BOTTOM";
            public const string ColumnWidth = "COLUMN_WIDTH";
            public const string LastHexPath = "LAST_HEX_PATH";
            public const string RecentHexFile = "RECENT_HEX_FILE";
            public const string DeviceFamily = "DEVICE_FAMILY";
            public const string Device = "DEVICE";
            public const string Port = "PORT";
            public const string ResetPowercycle = "RESET_POWERCYCLE";
            public const string Verification = "VERIFICATION";
            public const string AutoChipDetection = "AUTOCHIP_DETECTION";
            public const string View = "VIEW";
            public const string SizeableViewWidth = "SIZEABLE_VIEW_WIDTH";
            public const string SizeableViewHeight = "SIZEABLE_VIEW_HEIGHT";
            public const string Protocol = "Protocol";
            public const string Protocolclock = "ProtocolClock";
            public const string Voltage = "Voltage";
            public const string ProtocolConnector = "ProtocolConnector";
            public const string FamilyIssp = "FAMILY_ISSP";
            public const string DeviceIssp = "DEVICE_ISSP";
            public const string FamilyJtag = "FAMILY_JTAG";
            public const string DeviceJtag = "DEVICE_JTAG";
            public const string FamilyI2C = "FAMILY_I2C";
            public const string FamilySwd = "FAMILY_SWD";
            public const string DeviceSwd = "DEVICE_SWD";
            public const string DeviceI2C = "DEVICE_I2C";
            public const string Strict = "STRICT";
            public const string FwAutoUpdate = "FW_AutoUpdate";
            public const string FwShowPopup = "FW_ShowPopup";
            public const string AutoReset = "AutoReset";
            public const string PartialProgram = "PartialProgram";
            public const string ClearEeprom = "ClearEEPROM";
            public const string ChipLock = "CHIP_LOCK";
            public const string PopupChipLock = "POPUP_CHIP_LOCK";
            public const string EraseFlash = "EraseFlash";
            public const string PopupVoltage = "POPUP_VOLTAGE";
            public const string EnableSoftReset = "ENABLE_SOFT_RESET";
            public const string ReadLastOpType = "ReadType";
            public const string CustomChecksumIsIncludeRanges = "CustomChecksumIsIncludeRanges";
            public const string CustomChecksumMask = "CustomChecksumMask";
            public const string CustomChecksumRegions = "CustomChecksumRegions";
        }

        /// <summary>
        /// These section names look like registry paths but are only used as section headers inside
        /// the ini file.
        /// </summary>
        private const string SectionAppLayout = "Software\\Galdenia MicroSystems\\PSoC Programmer\\App Layout";
        private const string SectionDisplay = "Software\\Galdenia MicroSystems\\PSoC Programmer\\App Layout\\Display";
        private const string SectionSettings = "Software\\Galdenia MicroSystems\\PSoC Programmer\\Settings";
        
        /// <summary>
        /// Returns the raw "key=value" entries of one section. It returns false when the file is
        /// missing, the section is empty, or the result may have been cut short.
        /// </summary>
        private static bool GetPrivateProfileSection(string appName,out string[] section)
        {
            section = null;
            if (!File.Exists(FileName)) return false;
            // The buffer is 32767 bytes. A return of size minus 2 is how the API reports that the
            // data did not fit.
            uint bufferSize = (uint)short.MaxValue;
            System.IntPtr pReturnedString = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)bufferSize);

            uint bytesReturned = GetPrivateProfileSection(appName, pReturnedString, bufferSize, FileName);
            if (bytesReturned == (bufferSize - 2) || bytesReturned == 0)
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);
                return false;
            }
            StringBuilder local = new StringBuilder((int)bytesReturned);

            // The final terminator is dropped, but the terminator of the last entry remains, so
            // Split leaves an empty last element. Callers have to tolerate it.
            for (int i = 0; i < (int)(bytesReturned - 1); i++)
            {
                // Reads one byte per char, which matches only the single-byte output of the ANSI
                // entry point.
                local.Append((char)Marshal.ReadByte(pReturnedString, i));
            }
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);

            section = local.ToString().Split('\0');

            return true;
        }

        /// <summary>
        /// Lists section names. The Substring removes the list's trailing terminator, but each
        /// name's own terminator still yields an empty last element after Split.
        /// </summary>
        private static bool SectionNames(out string[] sections)
        {
            uint bufferSize = (uint)short.MaxValue;
            System.IntPtr pReturnedString = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)bufferSize);

            uint bytesReturned = GetPrivateProfileSectionNames(pReturnedString, bufferSize, FileName);
            if (bytesReturned == 0)
            {
                sections = null;
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);
                return false;
            }

            string local = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pReturnedString, (int)bytesReturned);
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);
            local = local.Substring(0, local.Length - 1);
            sections = local.Split('\0');

            return true;
        }

        /// <summary>
        /// Replaces each entry with the text before its first '='. An entry without '=' stays
        /// whole, and an empty entry becomes null.
        /// </summary>
        private static bool KeyNames(string sectionName, out string[] keys)
        {
            string[] pairs;
            bool ret = GetPrivateProfileSection(sectionName, out pairs);
            if (ret)
            {
                for (int i = 0; i < pairs.Length; i++)
                {
                    int len = pairs[i].Length;
                    string str = pairs[i];
                    string keyName = null;

                    for (int ch = 0; ch < len; ch++)
                    {
                        if (str[ch] == '=')
                        {
                            break;
                        }
                        else
                        {
                            keyName += str[ch];
                        }
                    }
                    pairs[i] = keyName;
                }
            }
            else
            {
                keys = null;
                return false;
            }
            
            keys = pairs;
            return true;
        }

        /// <summary>
        /// Section names are compared without regard to case, matching how the profile API resolves
        /// them.
        /// </summary>
        private static bool CheckIniSection(string sectionName)
        {
            string[] sections;
            bool ret = SectionNames(out sections);
            if (ret)
            {
                for (int i = 0; i < sections.Length; i++)
                {
                    if (sections[i].ToUpper() == sectionName.ToUpper())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the section check, key names here are matched with exact case, so a key written
        /// in a different case is reported as absent.
        /// </summary>
        private static bool CheckIniKey(string sectionName, string key)
        {
            string[] keys;
            bool ret = KeyNames(sectionName, out keys);
            if (!ret)
            {
                return false;
            }
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i] == key)
                {
                    return true;
                }
            }
            return false;
        }

        private static int ReadInt(string section, string key, int defaultVal)
        {
            return GetPrivateProfileIntW(section, key, defaultVal, FileName);
        }

        /// <summary>
        /// Values longer than maxLength - 1 characters are silently cut off by the API. The default
        /// allows 254 characters.
        /// </summary>
        private static string ReadString(string section, string key, string defaultVal, int maxLength = 255)
        {
            StringBuilder strBuilder = new StringBuilder(maxLength);
            GetPrivateProfileStringW(section, key, defaultVal, strBuilder, maxLength, FileName);
            return strBuilder.ToString();
        }

        private static void WriteString(string section, string key, string value)
        {
            WritePrivateProfileStringW(section, key, value, FileName);
        }

        /// <summary>
        /// Missing keys are reported by returning false rather than by a default value. That lets a
        /// caller tell "never saved" apart from a stored 0, but it costs two extra full-file scans
        /// per read.
        /// </summary>
        private static bool ReadInt(string section, string key, int defaultVal, out int result)
        {
            // Check the value in the string read
            if (CheckIniSection(section) && CheckIniKey(section, key))
            {
                result = ReadInt(section, key, defaultVal);
                return true;
            }
            else
            {
                result = 0;
                return false;
            }
        }

        /// <summary>
        /// Same existence check as the integer reader. On a miss the result is an empty string, not
        /// defaultVal.
        /// </summary>
        private static bool ReadString(string section, string key, string defaultVal, out string result)
        {
            // Check the value in the string read
            if (CheckIniSection(section) && CheckIniKey(section, key))
            {
                result = ReadString(section, key, defaultVal);
                return true;
            }
            else
            {
                result = "";
                return false;
            }
        }

        /// <summary>
        /// Classifies the file by its first bytes. Any recognised byte-order mark counts as Unicode
        /// and anything else counts as ASCII, and the caller relies on only that yes/no result.
        /// </summary>
        static void CheckEncodingType(out Encoding enc)
        {
            // Open the file using a file stream.
            FileStream st = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (st.CanSeek)
            {
                // Read the BOM
                byte[] byte4 = new byte[4];
                // A file shorter than 4 bytes leaves the remaining bytes at zero, which falls
                // through to ASCII.
                st.Read(byte4, 0, 4);
                st.Seek(0, SeekOrigin.Begin);
                // Analyze the BOM
                if (byte4[0] == 0xef && byte4[1] == 0xbb && byte4[2] == 0xbf) 
                    enc = Encoding.Unicode;
                else if (byte4[0] == 0xfe && byte4[1] == 0xff) 
                    enc = Encoding.Unicode;
                else if (byte4[0] == 0 && byte4[1] == 0 && byte4[2] == 0xfe && byte4[3] == 0xff) 
                    enc = Encoding.Unicode;
                else if (byte4[0] == 0xff && byte4[1] == 0xfe)
                    enc = Encoding.Unicode; // it is LittleEndian
                else
                    enc = Encoding.ASCII;
            }
            else
                enc = Encoding.ASCII;
            // Close file
            st.Close();
            st.Dispose();
        }

        #endregion

		#region Public methods

        /// <summary>
        /// Creates INI file for storing programming environment settings
        /// </summary>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool CreateIniFile()
        {
            Encoding currentEncodingType;
            if (File.Exists(FileName))
            {
                CheckEncodingType(out currentEncodingType);
                if (currentEncodingType.Equals(Encoding.ASCII))
                {
                    File.Delete(FileName);
                }
                else
                {
                    return true;
                }
            }
            // An empty StreamWriter with Encoding.Unicode still writes the FF FE mark, and that
            // mark is what the later check recognises.
            TextWriter tr = new StreamWriter(FileName, false, Encoding.Unicode);
            tr.Close();
            return true;
        }

        /// <summary>
        /// The path includes only the major and minor version of this assembly, so builds that
        /// share those numbers share one settings file. The path ends with a backslash, which the
        /// file name relies on.
        /// </summary>
        public static string GetCurrentUserPath() 
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Galdenia Semiconductor\Programmer";
            var v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string version = v.Major + "." + v.Minor; ;
            return path + @"\" + version + @"\";
        }

        public static bool GetAppPath(out string result)
        {
            result = System.Windows.Forms.Application.StartupPath;
            return true;
        }

        /// <summary>
        /// Returns the top value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetTop(out int result)
        {
            return ReadInt(SectionAppLayout, ParamNames.Top, 0, out result);
        }

        /// <summary>
        /// Stores the top value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetTop(int value)
        {
            WriteString(SectionAppLayout, ParamNames.Top, value.ToString());
        }

        /// <summary>
        /// Returns the maximized value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetMaximized(out int result)
        {
            return ReadInt(SectionAppLayout, ParamNames.Maximized, 0, out result);
        }

        /// <summary>
        /// Stores the maximized value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetMaximized(int value)
        {
            WriteString(SectionAppLayout, ParamNames.Maximized, value.ToString());
        }

        /// <summary>
        /// Returns the right value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetRight(out int result)
        {
            return ReadInt(SectionAppLayout, ParamNames.Right, 0, out result);
        }

        /// <summary>
        /// Stores the right value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetRight(int value)
        {
            WriteString(SectionAppLayout, ParamNames.Right, value.ToString());
        }

        /// <summary>
        /// Returns the left value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetLeft(out int result)
        {
            return ReadInt(SectionAppLayout, ParamNames.Left, 0, out result);
        }

        /// <summary>
        /// Stores the left value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetLeft(int value)
        {
            WriteString(SectionAppLayout, ParamNames.Left, value.ToString());
        }

        /// <summary>
        /// Returns the bottom value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetBottom(out int result)
        {
            return ReadInt(SectionAppLayout, ParamNames.Bottom, 0, out result);
        }

        /// <summary>
        /// Stores the bottom value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetBottom(int value)
        {
            WriteString(SectionAppLayout, ParamNames.Bottom, value.ToString());
        }

        /// <summary>
        /// Returns the column width value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetColumnWidth(out string result)
        {
            return ReadString(SectionDisplay, ParamNames.ColumnWidth, "", out result);
        }

        /// <summary>
        /// Stores the column width value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetColumnWidth(string value)
        {
            WriteString(SectionDisplay, ParamNames.ColumnWidth, value);
        }

        /// <summary>
        /// Returns the last HEX path, used by user
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetLastHexPath(out string result)
        {
            return ReadString(SectionSettings, ParamNames.LastHexPath, "", out result);
        }

        /// <summary>
        /// Stores the last HEX path used by user
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetLastHexPath(string value)
        {
            WriteString(SectionSettings, ParamNames.LastHexPath, value);
        }

        /// <summary>
        /// Returns recent HEX file list (up to 5 items)
        /// </summary>
        /// <param name="resultList">result value list</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetRecentHexFileList(out List<string> resultList)
        {
            // Keys run RECENT_HEX_FILE1 to RECENT_HEX_FILE5. Missing slots are skipped, so later
            // entries move up in the list.
            resultList = new List<string>();
            string value;
            for (int i = 0; i < 5; i++)
            {
                if (ReadString(SectionSettings, ParamNames.RecentHexFile + (i + 1), "", out value))
                {
                    resultList.Add(value);
                }
            }
            return (resultList.Count != 0);
        }

        /// <summary>
        /// Stores recent HEX file list (upto 5 items)
        /// </summary>
        /// <param name="value">value list to store</param>
        public static void SetRecentHexFileList(List<string> value)
        {
            for (int i = 0; i < value.Count; i++)
            {
                WriteString(SectionSettings, ParamNames.RecentHexFile + (i + 1), value[i] );
            }
        }

        /// <summary>
        /// Stores the device family
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetDeviceFamily(string value)
        {
            WriteString(SectionSettings, ParamNames.DeviceFamily, value);
        }

        /// <summary>
        /// Stores the device name
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetDevice(string value)
        {
            WriteString(SectionSettings, ParamNames.Device, value);
        }

        /// <summary>
        /// Returns the port value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetPort(out string result)
        {
            return ReadString(SectionSettings, ParamNames.Port, "", out result);
        }

        /// <summary>
        /// Stores the port value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetPort(string value)
        {
            WriteString(SectionSettings, ParamNames.Port, value);
        }

        /// <summary>
        /// Returns the reset mode value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetResetPowerCycle(out int result)
        {
            if (ReadInt(SectionSettings, ParamNames.ResetPowercycle, 0, out result))
            {
                if (result == 4) //SOFT Reset selected
                {
                    int reset;
                    bool softResetRead = GetEnableSoftReset(out reset);
                    if ( !softResetRead || reset == 0) //Check is SOFT reseting disabled 
                    {   //  workaround - if SOFT is disabled, let's do HW POWEROFF 
                        result = 1;        //    because the SOFT Reset was selected  
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the reset mode value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetResetPowerCycle(int value)
        {
            WriteString(SectionSettings, ParamNames.ResetPowercycle, value.ToString());
        }

        /// <summary>
        /// Returns the verification option value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetVerification(out int result)
        {
            if (ReadInt(SectionSettings, ParamNames.Verification, 0, out result))
            {
                return true;
            }
            else
            {
                result = 1;
                return false;
            }
        }

        /// <summary>
        /// Stores the verification option value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetVerification(int value)
        {
            WriteString(SectionSettings, ParamNames.Verification, value.ToString());
        }

        /// <summary>
        /// Returns the auto chip detection setting of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetAutoChipDetection(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.AutoChipDetection, 0, out result);
        }

        /// <summary>
        /// Stores the auto chip detection setting of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetAutoChipDetection(int value)
        {
            WriteString(SectionSettings, ParamNames.AutoChipDetection, value.ToString());
        }

        /// <summary>
        /// Returns the last view value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetView(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.View, 0, out result);
        }

        /// <summary>
        /// Stores the last view value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetView(int value)
        {
            WriteString(SectionSettings, ParamNames.View, value.ToString());
        }

        /// <summary>
        /// Returns the View Width value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetSizeableViewWidth(out int result)
        {
            return ReadInt(SectionDisplay, ParamNames.SizeableViewWidth, 0, out result);
        }

        /// <summary>
        /// Stores the View Width value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetSizeableViewWidth(int value)
        {
            WriteString(SectionDisplay, ParamNames.SizeableViewWidth, value.ToString());
        }

        /// <summary>
        /// Returns the View Height value of GUI (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetSizeableViewHeight(out int result)
        {
            return ReadInt(SectionDisplay, ParamNames.SizeableViewHeight, 0, out result);
        }

        /// <summary>
        /// Stores the View Height value of GUI
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetSizeableViewHeight(int value)
        {
            WriteString(SectionDisplay, ParamNames.SizeableViewHeight, value.ToString());
        }

        /// <summary>
        /// Returns the last used protocol (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetProtocol(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.Protocol, 0, out result);
        }

        /// <summary>
        /// Stores the last used protocol
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetProtocol(int value)
        {
            WriteString(SectionSettings, ParamNames.Protocol, value.ToString());
        }

        /// <summary>
        /// Returns the last used protocol clock (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetProtocolClock(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.Protocolclock, 0, out result);
        }

        /// <summary>
        /// Stores the last used protocol clock
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetProtocolClock(int value)
        {
            WriteString(SectionSettings, ParamNames.Protocolclock, value.ToString());
        }

        /// <summary>
        /// Returns the last used Target Voltage (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetVoltage(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.Voltage, 0, out result);
        }

        /// <summary>
        /// Stores the last used Target Voltage
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetVoltage(int value)
        {
            WriteString(SectionSettings, ParamNames.Voltage, value.ToString());
        }

        /// <summary>
        /// Returns the last used protocol connector (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetProtocolConnector(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.ProtocolConnector, 0, out result);
        }

        /// <summary>
        /// Stores the last used protocol connector
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetProtocolConnector(int value)
        {
            WriteString(SectionSettings, ParamNames.ProtocolConnector, value.ToString());
        }

        /// <summary>
        /// Returns the last used ISSP family (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetFamilyISSP(out string result)
        {
            return ReadString(SectionSettings, ParamNames.FamilyIssp, "", out result);
        }

        /// <summary>
        /// Stores the last used ISSP family
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetFamilyISSP(string value)
        {
            WriteString(SectionSettings, ParamNames.FamilyIssp, value);
        }

        /// <summary>
        /// Returns the last used ISSP device (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetDeviceISSP(out string result)
        {
            return ReadString(SectionSettings, ParamNames.DeviceIssp, "", out result);
        }

        /// <summary>
        /// Stores the last used ISSP device
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetDeviceISSP(string value)
        {
            WriteString(SectionSettings, ParamNames.DeviceIssp, value);
        }

        /// <summary>
        /// Returns the last used JTAG family (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetFamilyJTAG(out string result)
        {
            return ReadString(SectionSettings, ParamNames.FamilyJtag, "", out result);
        }

        /// <summary>
        /// Stores the last used JTAG family
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetFamilyJTAG(string value)
        {
            WriteString(SectionSettings, ParamNames.FamilyJtag, value);
        }

        /// <summary>
        /// Returns the last used JTAG device (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetDeviceJTAG(out string result)
        {
            return ReadString(SectionSettings, ParamNames.DeviceJtag, "", out result);
        }

        /// <summary>
        /// Stores the last used JTAG device
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetDeviceJTAG(string value)
        {
            WriteString(SectionSettings, ParamNames.DeviceJtag, value);
        }

        /// <summary>
        /// Returns the last used I2C family (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetFamilyI2C(out string result)
        {
            return ReadString(SectionSettings, ParamNames.FamilyI2C, "", out result);
        }

        /// <summary>
        /// Stores the last used I2C family
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetFamilyI2C(string value)
        {
            WriteString(SectionSettings, ParamNames.FamilyI2C, value);
        }

        /// <summary>
        /// Returns the last used SWD family (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetFamilySWD(out string result)
        {
            return ReadString(SectionSettings, ParamNames.FamilySwd, "", out result);
        }

        /// <summary>
        /// Stores the last used SWD family
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetFamilySWD(string value)
        {
            WriteString(SectionSettings, ParamNames.FamilySwd, value);
        }

        /// <summary>
        /// Returns the last used SWD device (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetDeviceSWD(out string result)
        {
            return ReadString(SectionSettings, ParamNames.DeviceSwd, "", out result);
        }

        /// <summary>
        /// Stores the last used SWD device
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetDeviceSWD(string value)
        {
            WriteString(SectionSettings, ParamNames.DeviceSwd, value);
        }

        /// <summary>
        /// Returns the last used I2C Device (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetDeviceI2C(out string result)
        {
            return ReadString(SectionSettings, ParamNames.DeviceI2C, "", out result);
        }

        /// <summary>
        /// Stores the last used I2C Device
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetDeviceI2C(string value)
        {
            WriteString(SectionSettings, ParamNames.DeviceI2C, value);
        }

        /// <summary>
        /// Returns the last strict mode setting (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetStrict(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.Strict, 0, out result);
        }

        /// <summary>
        /// Stores the last strict mode setting
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetStrict(int value)
        {
            WriteString(SectionSettings, ParamNames.Strict, value.ToString());
        }

        /// <summary>
        /// Returns the last FwAutoUpdate mode (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetFwAutoUpdate(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.FwAutoUpdate, 0, out result);
        }

        /// <summary>
        /// Stores the last Programmer Firmware Auto Update mode
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetFwAutoUpdate(int value)
        {
            WriteString(SectionSettings, ParamNames.FwAutoUpdate, value.ToString());
        }

        /// <summary>
        /// Returns the last FwShowPopup mode (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetFwShowPopup(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.FwShowPopup, 0, out result);
        }

        /// <summary>
        /// Stores the last Programmer Firmware Show Popup mode
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetFwShowPopup(int value)
        {
            WriteString(SectionSettings, ParamNames.FwShowPopup, value.ToString());
        }

        /// <summary>
        /// Returns the last Auto Reset mode (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetAutoReset(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.AutoReset, 0, out result);
        }

        /// <summary>
        /// Stores the last Auto Reset mode
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetAutoReset(int value)
        {
            WriteString(SectionSettings, ParamNames.AutoReset, value.ToString());
        }
        
        /// <summary>
        /// Returns the last Partial Program mode (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetPartialProgram(out int result)
        {
            if (!ReadInt(SectionSettings, ParamNames.PartialProgram, 0, out result))
            {
                return false;
            }
            return true;           
        }

        /// <summary>
        /// Stores the last Partial Program mode
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetPartialProgram(int value)
        {
            WriteString(SectionSettings, ParamNames.PartialProgram, value.ToString());
        }

        /// <summary>
        /// Returns the Clear EEPROM setting (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetClearEEPROM(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.ClearEeprom, 0, out result);
        }

        /// <summary>
        /// Stores the Clear EEPROM mode
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetClearEEPROM(int value)
        {
            WriteString(SectionSettings, ParamNames.ClearEeprom, value.ToString());
        }

        /// <summary>
        /// Returns the Chip Lock mode (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetChipLock(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.ChipLock, 0, out result);
        }

        /// <summary>
        /// Stores the Chip Lock mode
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetChipLock(int value)
        {
            WriteString(SectionSettings, ParamNames.ChipLock, value.ToString());
        }

        /// <summary>
        /// Returns the Chip Lock popup mode (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetShowPopupChipLock(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.PopupChipLock, 0, out result);
        }

        /// <summary>
        /// Stores the Chip Lock popup mode
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetShowPopupChipLock(int value)
        {
            WriteString(SectionSettings, ParamNames.PopupChipLock, value.ToString());
        }

        /// <summary>
        /// Returns the Erase Flash mode (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetEraseFlash(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.EraseFlash, 0, out result);
        }

        /// <summary>
        /// Stores the Erase Flash mode
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetEraseFlash(int value)
        {
            WriteString(SectionSettings, ParamNames.EraseFlash, value.ToString());
        }

        /// <summary>
        /// Returns the Voltage popup mode (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetShowPopupVoltage(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.PopupVoltage, 0, out result);
        }

        /// <summary>
        /// Stores the Voltage popup mode
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetShowPopupVoltage(int value)
        {
            WriteString(SectionSettings, ParamNames.PopupVoltage, value.ToString());
        }

        /// <summary>
        /// Returns the Enable SOFT RESET mode (needed for correct displaying)
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetEnableSoftReset(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.EnableSoftReset, 0, out result);
        }

        /// <summary>
        /// Stores the Last Type of Read Operation
        /// </summary>
        /// <param name="value">value to store</param>
        public static void SetReadLastOpType(int value)
        {
            WriteString(SectionSettings, ParamNames.ReadLastOpType, value.ToString());
        }

        /// <summary>
        /// Gets the last used type of read operation (HexReadType.RawIntel or HexReadType.GaldeniaCompatible) in GUI
        /// </summary>
        /// <param name="result">result value</param>
        /// <returns>true : if information was set successfully; flase : if error was occured</returns>
        public static bool GetReadLastOpType(out int result)
        {
            return ReadInt(SectionSettings, ParamNames.ReadLastOpType, 0, out result);
        }

        /// <summary>
        /// Sets the custom checksum type 
        /// </summary>
        /// <param name="value">value to store (0 or 1)</param>
        public static void SetCustomChecksumIsIncludeRanges(int value)
        {
            WriteString(SectionSettings, ParamNames.CustomChecksumIsIncludeRanges, value.ToString());
        }

        /// <summary>
        /// Gets the last used type of custom checksum value (Included  or Excluded range) in GUI
        /// </summary>
        /// <param name="result">result value (0 or 1)</param>
        /// <returns>True - if information was set successfully; otherwise - false</returns>
        public static bool GetCustomChecksumIsIncludeRanges(out int result)
        {
            // The default of 1 reaches the caller only if the key exists but its value does not
            // parse; when the key is missing, the result is 0.
            return ReadInt(SectionSettings, ParamNames.CustomChecksumIsIncludeRanges, 1, out result);
        }

        /// <summary>
        /// Sets the custom checksum mask
        /// </summary>
        /// <param name="value">The HEX string value to store (0x0000FFFF)</param>
        public static void SetCustomChecksumMask(uint value)
        {
            string strVal = string.Format("0x{0:X8}", value);
            WriteString(SectionSettings, ParamNames.CustomChecksumMask, strVal);
        }

        /// <summary>
        /// Gets the last used custom checksum mask in GUI
        /// </summary>
        /// <param name="result">result value (0x0000FFFF)</param>
        public static void GetCustomChecksumMask(out uint result)
        {
            string checksumMask;
            // The existence result is ignored. A missing key leaves an empty string, which fails
            // to parse and falls back to 0x0000FFFF.
            ReadString(SectionSettings, ParamNames.CustomChecksumMask, "0x0000FFFF", out checksumMask);

            if (checksumMask.StartsWith("0x", System.StringComparison.CurrentCultureIgnoreCase))
                checksumMask = checksumMask.Substring(2);
            // The prefix has to be removed first, because HexNumber parsing does not accept "0x".
            if (!uint.TryParse(checksumMask, System.Globalization.NumberStyles.HexNumber, 
                System.Globalization.CultureInfo.CurrentCulture, out result))
            {
                result = 0x0000FFFF;
            }
        }

        /// <summary>
        /// Sets the custom checksum ranges (custom region list)
        /// </summary>
        /// <param name="value">The list of the regions ranges to store</param>
        public static void SetCustomChecksumRegions(List<uint[]> value)
        {
            string strVal = string.Empty;
            
            if (value != null)
            {
                foreach (var range in value)
                {
                    if (range != null)
                    {
                        for (var i = 0; i < range.Length; i++)
                        {
                            strVal = strVal + string.Format("0x{0:X8},", range[i]);
                        }

                        strVal = strVal.TrimEnd(',') + ";";
                    }
                }
            }
            
            // An empty or null list writes nothing, so the previously stored regions stay in the
            // file. There is no way to clear them through this method.
            if (!string.IsNullOrEmpty(strVal.Trim()))
                WriteString(SectionSettings, ParamNames.CustomChecksumRegions, strVal);
        }

        /// <summary>
        /// Gets the last used custom checksum regions list (custom region list)
        /// </summary>
        /// <param name="result">result value</param>
        public static void GetCustomChecksumRegions(out List<uint[]> result)
        {
            // The read buffer holds 1200 characters, about 100 values of 12 characters each
            // ("0xXXXXXXXX," is 11 characters plus a separator), and longer stored data is cut
            // off.
            const int regionsBuffSize = 100 * 12;
            bool emptyResult = true;

            result = null;

            // Reads straight through the API without checking that the key exists; the empty
            // default stands for "nothing stored".
            var regionsList = ReadString(SectionSettings, ParamNames.CustomChecksumRegions, string.Empty, regionsBuffSize);

            if (!string.IsNullOrEmpty(regionsList))
            {
                result = new List<uint[]>();

                var regions = regionsList.Split(new char[]{';'}, System.StringSplitOptions.RemoveEmptyEntries);
                
                foreach (var strings in regions)
                {
                    var rangeArray = strings.Split(new char[] {','}, System.StringSplitOptions.RemoveEmptyEntries);
                    var region = new List<uint>();

                    for (var i = 0; i < rangeArray.Length; i++)
                    {
                        var rangeHex = rangeArray[i];
                        uint result_value;

                        if (rangeHex.StartsWith("0x", System.StringComparison.CurrentCultureIgnoreCase))
                            rangeHex = rangeHex.Substring(2);
                    
                        // Tokens that fail to parse are dropped silently, so a damaged region can
                        // come back shorter than it was written.
                        if (uint.TryParse(rangeHex, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out result_value))
                        {
                            region.Add(result_value);
                        }
                    }

                    if (region.Count > 0)
                    {
                        result.Add(region.ToArray());
                        emptyResult = false;
                    }
                }
            }

            // The result is null, never an empty list, when nothing stored yields a value.
            if (emptyResult)
                result = null;
        }

        #endregion
	}
}
