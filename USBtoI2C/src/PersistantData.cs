/*
 * Saves the GUI's settings as key/value pairs in a per-user INI file and reads them back. Each
 * getter goes through ReadInt or ReadString. Those first confirm that the section and key exist in
 * the INI, using SectionNames, GetPrivateProfileSection and KeyNames. If not, they look for a
 * same-named value under HKEY_CURRENT_USER. Each setter goes through WriteString, which writes
 * only to the INI. GetProtocolConfig and SaveProtocolConfig move a whole ProtConfig through the
 * per-field accessors and supply a default for each field that is not found.
 */
using System;
using System.Data;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;		// for registery
using ScriptEngine;
using PortLibrary;

namespace USBtoI2C
{
	[ComVisible(false)]
	public static class PersistantData
	{
		// The kernel32 profile functions by name, each calling its managed version in the shared
		// PrivateProfile project.
		private static long WritePrivateProfileString(string section, string key, string value, string filePath)
		{
			return PrivateProfile.PrivateProfile.WritePrivateProfileString(section, key, value, filePath);
		}
		private static int GetPrivateProfileInt(string section, string key, int def, string filePath)
		{
			return PrivateProfile.PrivateProfile.GetPrivateProfileInt(section, key, def, filePath);
		}
		private static int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath)
		{
			return PrivateProfile.PrivateProfile.GetPrivateProfileString(section, key, def, retVal, size, filePath);
		}
		private static UInt32 GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, UInt32 nSize, string lpFileName)
		{
			return PrivateProfile.PrivateProfile.GetPrivateProfileSection(lpAppName, lpReturnedString, nSize, lpFileName);
		}
		private static UInt32 GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer, UInt32 nSize, string lpFileName)
		{
			return PrivateProfile.PrivateProfile.GetPrivateProfileSectionNames(lpszReturnBuffer, nSize, lpFileName);
		}

		/// <summary>
		/// get ini file path - filename include userID
		/// </summary>
		/// <returns></returns>
		private static string GetIniFileName()
		{
			// The path is the folder from GetCurrentUserPath plus "pd_" and the Windows user name,
			// for example ...\2.5\pd_jdoe.ini. The folder is created here, so the file can be
			// created inside it on the first write.
			string folderPath = GetCurrentUserPath();
			string pathFileName = folderPath + "pd_" + System.Environment.UserName + ".ini";
			if (!System.IO.Directory.Exists(folderPath)) System.IO.Directory.CreateDirectory(folderPath);
			return pathFileName;
		}

		public static string GetCurrentUserPath()
		{
			string folderPath = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\" + "Galdenia Semiconductor" + "\\" + "USB2IIC GUI";
			System.Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			string temp = v.Major + "." + v.Minor;
			folderPath = folderPath + "\\" + temp + "\\";
			return folderPath;
		}

		/// <summary>
		/// Each of these strings is used both as an INI section name and as a subkey path under
		/// HKEY_CURRENT_USER for the registry fallback. Changing one moves where values are written
		/// and also where older values are looked up.
		/// </summary>
		private static string strSection_AppLayout = "Software\\Galdenia MicroSystems\\USB2IIC GUI\\App Layout";
		private static string strSection_Settings = "Software\\Galdenia MicroSystems\\USB2IIC GUI\\Settings";

		#region Parameter Name
		/// <summary>
		/// Key names shared by the INI file and the registry fallback. Existing stored values are
		/// found only while these strings stay the same, and CheckIniKey matches them
		/// case-sensitively.
		/// </summary>
		public const string PORT = "PORT";
		public const string PROTOCOL = "Protocol";

		public const string TOP = "TOP";
		public const string MAXIMIZED = "MAXIMIZED";
		public const string RIGHT = "RIGHT";
		public const string LEFT = "LEFT";
		public const string BOTTOM = "BOTTOM";
		public const string SPLITTER_DISTANCE = "SPLITTER_DISTANCE";
		public const string OPEN_SCRIPT_FILE_PATH = "OPEN_SCRIPT_FILE_PATH";
		public const string OPEN_BL_SCRIPT_FILE_PATH = "OPEN_BL_SCRIPT_FILE_PATH";
		public const string SAVE_SCRIPT_FILE_AS = "SAVE_SCRIPT_FILE_AS";
		public const string SAVE_RECEIVE_SCRIPT_FILE_AS = "SAVE_RECEIVE_SCRIPT_FILE_AS";
		public const string OPEN_VAR_SETTINGS_PATH = "OPEN_VAR_SETTINGS_PATH";
		public const string SAVE_VAR_SETTINGS_PATH = "SAVE_VAR_SETTINGS_PATH";
		public const string BUST_FILE_NAME_PATH = "BUST_FILE_NAME_PATH";
		public const string CHART_QUALITY = "CHART_QUALITY";
		public const string CHART_SCALE = "CHART_SCALE";
		public const string CHART_MODE = "CHART_MODE";

		public const string VOLTAGE = "VOLTAGE";

		public const string SPI_BIT_ORDER = "SPI_BIT_ORDER";
		public const string SPI_MODE = "SPI_MODE";
		public const string SPI_FREQ = "SPI_FREQ";
		
		public const string I2C_SPEED = "I2C_SPEED";
		public const string INTERFACE_VERSION = "INTERFACE_VERSION";
		public const string SLAVE_SELECT = "SLAVE_SELECT";
		public const string TTBRIDGE_I2C_PINS = "TTBRIDGE_I2C_PINS";
		public const string DVKPROG1_I2C_PINS = "DVKPROG1_I2C_PINS";

		public const string MP3_RX8_BITS_PER_SEC = "MP3_RX8_BITS_PER_SEC";
		public const string MP3_RX8_DATA_BITS = "MP3_RX8_DATA_BITS";
        public const string MP3_RX8_PARITY_TYPE = "MP3_RX8_PARITY_TYPE";
        public const string MP3_RX8_STOP_BIT = "MP3_RX8_STOP_BIT";
        public const string MP3_RX8_FLOW_CONTROL = "MP3_RX8_FLOW_CONTROL";
		public const string MP3_CONNECTOR = "MP3_CONNECTOR";

		public const string COMPORT_BITS_PER_SEC = "COMPORT_BITS_PER_SEC";
		public const string COMPORT_DATA_BITS = "COMPORT_DATA_BITS";
        public const string COMPORT_PARITY_TYPE = "COMPORT_PARITY_TYPE";
        public const string COMPORT_STOP_BIT = "COMPORT_STOP_BIT";
		public const string COMPORT_FLOW_CONTROL = "COMPORT_FLOW_CONTROL";
		
		#endregion

		

		/// <summary>
		/// Resolved once, when the class is first touched. That first use also creates the settings
		/// folder.
		/// </summary>
		private static string fileName = GetIniFileName();

		/// <summary>
		/// Lists the INI file's section names into a 32767-byte unmanaged buffer, which is read
		/// back as ANSI text. A return of 0, for a missing or empty file, gives false and null.
		/// </summary>
		private static bool SectionNames(out string[] sections)
		{
			UInt32 size = (UInt32)(short.MaxValue);
			IntPtr sectionPointer = Marshal.AllocCoTaskMem((int)size);
			UInt32 bytesReturned = GetPrivateProfileSectionNames(sectionPointer, size, fileName);
			if (bytesReturned == 0)
			{
				sections = null;
				return false;
			}
			string data = Marshal.PtrToStringAnsi(sectionPointer, (int)bytesReturned);

			Marshal.FreeCoTaskMem(sectionPointer);

			// new Char() is '\0'. The count covers every name and its separator but not the final
			// extra NUL, so dropping the last character avoids an empty trailing entry. For
			// example, sections A and Bc return "A\0Bc\0" (5), which is trimmed to "A\0Bc" and
			// split into [A, Bc].
			sections = data.Substring(0, data.Length - 1).Split(new Char());
			return true;
		}

		/// <summary>
		/// Returns the stored integer, or def when the key is absent. It skips the existence checks
		/// done by the out overload.
		/// </summary>
		private static int ReadInt(string section, string key, int def)
		{
			return GetPrivateProfileInt(section, key, def, fileName);
		}

		/// <summary>
		/// Checks the INI first and only then HKEY_CURRENT_USER\section. A value saved by any
		/// setter therefore hides an older registry value. When neither place has the key, it
		/// returns false with result 0, and callers choose their own default.
		/// </summary>
		private static bool ReadInt(string section, string key, int def, out int result)
		{
			if (CheckIniSection(section) && CheckIniKey(section, key))
			{
				result = ReadInt(section, key, def);
				return true;
			}
			if (CheckRegistryKey(section) && CheckRegistryValue(section, key))
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(section);
				// Registry values are converted through their string form, so a DWORD and a
				// numeric string value both work. Non-numeric text makes Convert.ToInt32 throw a
				// FormatException.
				result = Convert.ToInt32(registryKey.GetValue(key).ToString());
				registryKey.Close();
				return true;
			}
			result = 0;
			return false;
		}

		/// <summary>
		/// get keys under the section
		/// </summary>
		/// <param name="appName"></param>
		/// <param name="section"></param>
		/// <returns></returns>
		private static bool GetPrivateProfileSection(string appName, out string[] section)
		{
			section = null;
			// Returns false with section null when the INI file does not exist yet, before any
			// unmanaged memory is allocated.
			if (!System.IO.File.Exists(fileName)) return false;

			UInt32 size = (UInt32)(short.MaxValue);
			IntPtr sectionPointer = Marshal.AllocCoTaskMem((int)size);
			// A result of size − 2 is the profile API's signal that the entries did not fit the
			// buffer. A result of 0 means the section is missing or empty. Both cases count as not
			// found.
			UInt32 bufferSize = GetPrivateProfileSection(appName, sectionPointer, size, fileName);
			if (bufferSize == size - 2 || bufferSize == 0)
			{
				Marshal.FreeCoTaskMem(sectionPointer);
				return false;
			}
			// Copies bufferSize − 1 bytes, which drops the NUL after the last entry, one byte per
			// char, then splits on '\0'. For example, entries a=1 and bb=22 return "a=1\0bb=22\0"
			// (10); nine copied bytes give "a=1\0bb=22", which splits into [a=1, bb=22]. Bytes
			// above 127 become the char with the same number rather than being decoded.
			StringBuilder sectionText = new StringBuilder((int)bufferSize);
			for (int i = 0; i < bufferSize - 1; i++)
				sectionText.Append((char)(Marshal.ReadByte(IntPtr.Add(sectionPointer, i))));
			Marshal.FreeCoTaskMem(sectionPointer);
			section = sectionText.ToString().Split(new Char());
			return true;
		}

		/// <summary>
		/// Reduces each key=value entry to its key by cutting at the first '='; for example,
		/// "PORT=COM3" becomes "PORT". An entry with no '=' is kept whole, and an empty entry
		/// becomes null. Returns false with keys null when the section cannot be read.
		/// </summary>
		private static bool KeyNames(string sectionName, out string[] keys)
		{
			string[] tempKeys = null;
			if (GetPrivateProfileSection(sectionName, out tempKeys))
			{
				for (int i = 0; i < tempKeys.Length; i++)
				{
					int tlength = tempKeys[i].Length;
					char[] tChar = tempKeys[i].ToCharArray();
					string tempStr = null;
					for (int j = 0; j < tlength; j++)
					{
						if (tChar[j] == '=')
							break;
						tempStr += tChar[j];
					}
					tempKeys[i] = tempStr;
				}
			}
			else
			{
				keys = null;
				return false;
			}
			keys = tempKeys;
			return true;
		}

		/// <summary>
		/// Compares against each section name after ToUpper on both sides, so "settings" matches
		/// "Settings". Returns false when the file has no sections or cannot be read.
		/// </summary>
		private static bool CheckIniSection(string sectionName)
		{
			string[] iniSections = null;
			bool result = SectionNames(out iniSections);
			if (result)
			{
				for (int i = 0; i < iniSections.Length; i++)
				{
					if (iniSections[i].ToUpper() == sectionName.ToUpper())
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Exact, case-sensitive match, unlike the section check above. A key stored as "port"
		/// would not satisfy PORT, and the read would fall through to the registry.
		/// </summary>
		private static bool CheckIniKey(string sectionName, string key)
		{
			string[] tempKeys = null;
			if (!KeyNames(sectionName, out tempKeys)) return false;

			for (int i = 0; i < tempKeys.Length; i++)
			{
				if (tempKeys[i] == key) return true;
			}
			return false;
		}

		/// <summary>
		/// Only tests whether the subkey opens for reading. The handle is closed at once, and the
		/// caller opens it again to read.
		/// </summary>
		private static bool CheckRegistryKey(string registryPath)
		{
			RegistryKey subKey = Registry.CurrentUser.OpenSubKey(registryPath);
			if (subKey == null)
			{
				return false;
			}
			subKey.Close();
			return true;
		}

		/// <summary>
		/// Callers run CheckRegistryKey first, so registryPath is expected to open. Returns true
		/// when a value with this name is present.
		/// </summary>
		private static bool CheckRegistryValue(string registryPath, string valueName)
		{
			RegistryKey subKey = Registry.CurrentUser.OpenSubKey(registryPath);
			if (subKey.GetValue(valueName) == null)
			{
				return false;
			}
			subKey.Close();
			return true;
		}

		/// <summary>
		/// Uses the same INI-then-registry order as the int overload. When neither place holds the
		/// key, result is "", and only the returned bool tells this apart from a stored empty
		/// string.
		/// </summary>
		private static bool ReadString(string section, string key, string def, out string result)
		{
			if (CheckIniSection(section) && CheckIniKey(section, key))
			{
				result = ReadString(section, key, def);
				return true;
			}
			if (CheckRegistryKey(section) && CheckRegistryValue(section, key))
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(section);
				// Any registry value kind is turned into text through ToString.
				result = registryKey.GetValue(key).ToString();
				registryKey.Close();
				return true;
			}
			result = "";
			return false;
		}

		private static string ReadString(string section, string key, string def)
		{
			// Values longer than the 255-character buffer are cut short. def comes back only when
			// the key is missing.
			StringBuilder stringBuilder = new StringBuilder(255);
			GetPrivateProfileString(section, key, def, stringBuilder, 255, fileName);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Writes only to the INI file; the registry is only ever read, as a fallback.
		/// </summary>
		private static void WriteString(string section, string key, string value)
		{
			WritePrivateProfileString(section, key, value, fileName);
		}

		#region Program Layout Setting
		/// <summary>
		/// Each getter returns true only when the key was found in the INI or the registry, and
		/// leaves defaults to the caller. Integer setters store the number as decimal text, which
		/// ReadInt parses back.
		/// </summary>
		public static bool GetPort(out string result)
		{
			return ReadString(strSection_Settings, PORT, "", out result);
		}

		public static void SetPort(string value)
		{
			WriteString(strSection_Settings, PORT, value);
		}

		public static bool GetProtocol(out int result)
		{
			return ReadInt(strSection_Settings, PROTOCOL, 0, out result);
		}

		public static void SetProtocol(int value)
		{
			WriteString(strSection_Settings, PROTOCOL, value.ToString());
		}


		/// <summary>
		/// Window position and size use the layout section, not the general settings section.
		/// </summary>
		public static bool GetTop(out int result)
		{
			return ReadInt(strSection_AppLayout, TOP, 0, out result);
		}

		public static void SetTop(int value)
		{
			WriteString(strSection_AppLayout, TOP, value.ToString());
		}

		/// <summary>
		/// Kept as an int rather than a bool; the getter reports 0 when the key is not found.
		/// </summary>
		public static bool GetMaximized(out int result)
		{
			return ReadInt(strSection_AppLayout, MAXIMIZED, 0, out result);
		}

		public static void SetMaximized(int value)
		{
			WriteString(strSection_AppLayout, MAXIMIZED, value.ToString());
		}

		public static bool GetRight(out int result)
		{
			return ReadInt(strSection_AppLayout, RIGHT, 0, out result);
		}

		public static void SetRight(int value)
		{
			WriteString(strSection_AppLayout, RIGHT, value.ToString());
		}

		public static bool GetLeft(out int result)
		{
			return ReadInt(strSection_AppLayout, LEFT, 0, out result);
		}

		public static void SetLeft(int value)
		{
			WriteString(strSection_AppLayout, LEFT, value.ToString());
		}

		public static bool GetBottom(out int result)
		{
			return ReadInt(strSection_AppLayout, BOTTOM, 0, out result);
		}

		public static void SetBottom(int value)
		{
			WriteString(strSection_AppLayout, BOTTOM, value.ToString());
		}

		public static bool GetSplitterDistance(out int result)
		{
			return ReadInt(strSection_AppLayout, SPLITTER_DISTANCE, 0, out result);
		}

		public static void SetSplitterDistance(int value)
		{
			WriteString(strSection_AppLayout, SPLITTER_DISTANCE, value.ToString());
		}

		#endregion

		public static bool GetOpenScriptFilePath(out string result)
		{
			return ReadString(strSection_Settings, OPEN_SCRIPT_FILE_PATH, "", out result);
		}

		public static void SetOpenScriptFilePath(string value)
		{
			WriteString(strSection_Settings, OPEN_SCRIPT_FILE_PATH, value);
		}

		public static bool GetOpenBLScriptFilePath(out string result)
		{
			return ReadString(strSection_Settings, OPEN_BL_SCRIPT_FILE_PATH, "", out result);
		}

		public static void SetOpenBLScriptFilePath(string value)
		{
			WriteString(strSection_Settings, OPEN_BL_SCRIPT_FILE_PATH, value);
		}

		public static bool GetSaveScriptFileAsPath(out string result)
		{
			return ReadString(strSection_Settings, SAVE_SCRIPT_FILE_AS, "", out result);
		}

		public static void SetSaveScriptFileAsPath(string value)
		{
			WriteString(strSection_Settings, SAVE_SCRIPT_FILE_AS, value);
		}
		
		public static bool GetSaveReceiveScriptFileAsPath(out string result)
		{
			return ReadString(strSection_Settings, SAVE_RECEIVE_SCRIPT_FILE_AS, "", out result);
		}

		public static void SetSaveReceiveScriptFileAsPath(string value)
		{
			WriteString(strSection_Settings, SAVE_RECEIVE_SCRIPT_FILE_AS, value);
		}

		public static bool GetOpenVarSettingsPath(out string result)
		{
			return ReadString(strSection_Settings, OPEN_VAR_SETTINGS_PATH, "", out result);
		}

		public static void SetOpenVarSettingsPath(string value)
		{
			WriteString(strSection_Settings, OPEN_VAR_SETTINGS_PATH, value);
		}

		public static bool GetSaveVarSettingsPath(out string result)
		{
			return ReadString(strSection_Settings, SAVE_VAR_SETTINGS_PATH, "", out result);
		}

		public static void SetSaveVarSettingsPath(string value)
		{
			WriteString(strSection_Settings, SAVE_VAR_SETTINGS_PATH, value);
		}

		public static bool GetSaveBustFileNamePath(out string result)
		{
			return ReadString(strSection_Settings, BUST_FILE_NAME_PATH, "", out result);
		}

		public static void SetSaveBustFileNamePath(string value)
		{
			WriteString(strSection_Settings, BUST_FILE_NAME_PATH, value);
		}

		/// <summary>
		/// Chart quality is kept as text, while chart scale and chart mode below are stored as
		/// ints.
		/// </summary>
		public static bool GetChartQuality(out string result)
		{
			return ReadString(strSection_Settings, CHART_QUALITY, "", out result);
		}

		public static void SetChartQuality(string value)
		{
			WriteString(strSection_Settings, CHART_QUALITY, value);
		}

		public static void SetChartScale(int value)
		{
			WriteString(strSection_Settings, CHART_SCALE, value.ToString());
		}

		public static bool GetChartScale(out int result)
		{
			return ReadInt(strSection_Settings, CHART_SCALE, 0, out result);
		}

		public static void SetChartMode(int value)
		{
			WriteString(strSection_Settings, CHART_MODE, value.ToString());
		}

		public static bool GetChartMode(out int result)
		{
			return ReadInt(strSection_Settings, CHART_MODE, 0, out result);
		}

		public static void SetVoltageSource(int value)
		{
			WriteString(strSection_Settings, VOLTAGE, value.ToString());
		}

		public static bool GetVoltageSource(out int result)
		{
			return ReadInt(strSection_Settings, VOLTAGE, 0, out result);
		}

		#region Protocol Setting
		// SPI
		private static void SetSPIBitOrder(int value)
		{
			WriteString(strSection_Settings, SPI_BIT_ORDER, value.ToString());
		}

		private static bool GetSPIBitOrder(out int result)
		{
			return ReadInt(strSection_Settings, SPI_BIT_ORDER, 0, out result);
		}

		private static void SetSPIMode(int value)
		{
			WriteString(strSection_Settings, SPI_MODE, value.ToString());
		}

		private static bool GetSPIMode(out int result)
		{
			return ReadInt(strSection_Settings, SPI_MODE, 0, out result);
		}

		private static void SetSPIFreq(int value)
		{
			WriteString(strSection_Settings, SPI_FREQ, value.ToString());
		}

		private static bool GetSPIFreq(out int result)
		{
			return ReadInt(strSection_Settings, SPI_FREQ, 0, out result);
		}

		private static void SetI2CSpeed(int value)
		{
			WriteString(strSection_Settings, I2C_SPEED, value.ToString());
		}

		private static bool GetI2CSpeed(out int result)
		{
			return ReadInt(strSection_Settings, I2C_SPEED, 0, out result);
		}

		private static void SetInterfaceVersion(int value)
		{
			WriteString(strSection_Settings, INTERFACE_VERSION, value.ToString());
		}

		private static void SetSlaveSelect(int value)
		{
			WriteString(strSection_Settings, SLAVE_SELECT, value.ToString());
		}

		private static bool GetInterfaceVersion(out int result)
		{
			return ReadInt(strSection_Settings, INTERFACE_VERSION, 0, out result);
		}

		private static bool GetSlaveSelect(out int result)
		{
			return ReadInt(strSection_Settings, SLAVE_SELECT, 0, out result);
		}

		private static void SetTTBridgeI2CPins(int value)
		{
			WriteString(strSection_Settings, TTBRIDGE_I2C_PINS, value.ToString());
		}

		private static bool GetTTBridgeI2CPins(out int result)
		{
			return ReadInt(strSection_Settings, TTBRIDGE_I2C_PINS, 0, out result);
		}

		private static void SetDVKProg1I2CPins(int value)
		{
			WriteString(strSection_Settings, DVKPROG1_I2C_PINS, value.ToString());
		}

		private static bool GetDVKProg1I2CPins(out int result)
		{
			return ReadInt(strSection_Settings, DVKPROG1_I2C_PINS, 0, out result);
		}

		// MP3/RX8
		private static bool MP3_RX8_GetBitsPerSec(out int result)
		{
			return ReadInt(strSection_Settings, MP3_RX8_BITS_PER_SEC, 0, out result);
		}

		private static void MP3_RX8_SetBitsPerSec(int value)
		{
			WriteString(strSection_Settings, MP3_RX8_BITS_PER_SEC, value.ToString());
		}

		private static bool MP3_RX8_GetDataBits(out int result)
		{
			return ReadInt(strSection_Settings, MP3_RX8_DATA_BITS, 0, out result);
		}

		private static void MP3_RX8_SetDataBits(int value)
		{
			WriteString(strSection_Settings, MP3_RX8_DATA_BITS, value.ToString());
		}

		/// <summary>
		/// Public and stored as text. The COM port parity further down is stored as an int, so the
		/// two values are not interchangeable.
		/// </summary>
		public static bool MP3_RX8_GetParityType(out string result)
		{
			return ReadString(strSection_Settings, MP3_RX8_PARITY_TYPE, "", out result);
		}

		public static void MP3_RX8_SetParityType(string value)
		{
			WriteString(strSection_Settings, MP3_RX8_PARITY_TYPE, value);
		}

        private static bool MP3_RX8_GetStopBit(out int result)
        {
            return ReadInt(strSection_Settings, MP3_RX8_STOP_BIT, 0, out result);
        }

        private static void MP3_RX8_SetStopBit(int value)
        {
            WriteString(strSection_Settings, MP3_RX8_STOP_BIT, value.ToString());
        }

        /// <summary>
        /// Flow control is kept as text for both the MP3/RX8 link and the COM port.
        /// </summary>
        public static bool MP3_RX8_GetFlowControl(out string result)
        {
            return ReadString(strSection_Settings, MP3_RX8_FLOW_CONTROL, "", out result);
        }

        public static void MP3_RX8_SetFlowControl(string value)
        {
            WriteString(strSection_Settings, MP3_RX8_FLOW_CONTROL, value);
        }

		/// <summary>
		/// Stored under the MP3_CONNECTOR key and loaded into ProtConfig.mp3Pins.
		/// </summary>
		private static bool MP3_RX8_GetMP3Connector(out string result)
		{
			return ReadString(strSection_Settings, MP3_CONNECTOR, "", out result);
		}

		private static void MP3_RX8_SetMP3Connector(string value)
		{
			WriteString(strSection_Settings, MP3_CONNECTOR, value);
		}

		// ComPort
		private static bool COMPORT_GetBitsPerSec(out int result)
		{
			return ReadInt(strSection_Settings, COMPORT_BITS_PER_SEC, 0, out result);
		}

		private static void COMPORT_SetBitsPerSec(int value)
		{
			WriteString(strSection_Settings, COMPORT_BITS_PER_SEC, value.ToString());
		}

		private static bool COMPORT_GetDataBits(out int result)
		{
			return ReadInt(strSection_Settings, COMPORT_DATA_BITS, 0, out result);
		}
		private static void COMPORT_SetDataBits(int value)
		{
			WriteString(strSection_Settings, COMPORT_DATA_BITS, value.ToString());
		}

        /// <summary>
        /// Stored as an int, unlike the MP3/RX8 parity above.
        /// </summary>
        public static bool COMPORT_GetParityType(out int result)
        {
            return ReadInt(strSection_Settings, COMPORT_PARITY_TYPE, 0, out result);
        }

        public static void COMPORT_SetParityType(int value)
        {
            WriteString(strSection_Settings, COMPORT_PARITY_TYPE, value.ToString());
        }

		private static bool COMPORT_GetStopBit(out int result)
		{
			return ReadInt(strSection_Settings, COMPORT_STOP_BIT, 0, out result);
		}

		private static void COMPORT_SetStopBit(int value)
		{
			WriteString(strSection_Settings, COMPORT_STOP_BIT, value.ToString());
		}

		public static bool COMPORT_GetFlowControl(out string result)
		{
			return ReadString(strSection_Settings, COMPORT_FLOW_CONTROL, "", out result);
		}

		public static void COMPORT_SetFlowControl(string value)
		{
			WriteString(strSection_Settings, COMPORT_FLOW_CONTROL, value);
		}
		#endregion

		/// <summary>
		/// Assigns every ProtConfig field in each branch, so no earlier value in varStruct
		/// survives. Stored ints are cast straight to the enum and byte types. In the default
		/// unchecked context, a byte field keeps only the low 8 bits, so 300 becomes 44.
		/// </summary>
		public static void GetProtocolConfig(ref ProtConfig varStruct)
		{
			int result = -1;

			// SPI
			if (GetSPIBitOrder(out result)) varStruct.bitOrder = (enum_SpiBitOrder)result; else varStruct.bitOrder = enum_SpiBitOrder.MSB;
			// On a first run with no INI file and no registry values, every getter fails and each
			// field takes its fallback. SPI gets MSB, Mode_00 and 1000000. I2C gets CLK_100K and
			// zero bytes. MP3/RX8 gets 230769, 8, "None", 0, "None" and "5 pin". The COM port gets
			// 115200, 8, 0, 0 and "None".
			if (GetSPIMode(out result)) varStruct.mode = (enum_SpiMode)result; else varStruct.mode = enum_SpiMode.Mode_00;
			if (GetSPIFreq(out result)) varStruct.freq = result; else varStruct.freq = 1000000;

			// I2C
			if (GetI2CSpeed(out result)) varStruct.speed = (enum_I2CSpeed)result; else varStruct.speed = enum_I2CSpeed.CLK_100K;
			if (GetInterfaceVersion(out result)) varStruct.interfaceVersion = (byte)result; else varStruct.interfaceVersion = 0;
			if (GetSlaveSelect(out result)) varStruct.slaveSelect = (byte)result; else varStruct.slaveSelect = 0;
			if (GetTTBridgeI2CPins(out result)) varStruct.ttBridgeI2CPins = (byte)result; else varStruct.ttBridgeI2CPins = 0;
			if (GetDVKProg1I2CPins(out result)) varStruct.dvkProg1I2CPins = (byte)result; else varStruct.dvkProg1I2CPins = 0;

			// MP3/RX8
			if (MP3_RX8_GetBitsPerSec(out result)) varStruct.mp3BitsPerSec = result; else varStruct.mp3BitsPerSec = 230769;
			if (MP3_RX8_GetDataBits(out result)) varStruct.mp3DataBits = result; else varStruct.mp3DataBits = 8;
            string parity = "";
            // A stored empty string still counts as found and stays "" instead of becoming "None".
            if (MP3_RX8_GetParityType(out parity)) varStruct.mp3ParityType = parity; else varStruct.mp3ParityType = "None";
            if (MP3_RX8_GetStopBit(out result)) varStruct.mp3StopBit = result; else varStruct.mp3StopBit = 0;
            string flow = "";
            if (MP3_RX8_GetFlowControl(out flow)) varStruct.mp3FlowControl = flow; else varStruct.mp3FlowControl = "None";
			string connector = "";
			if (MP3_RX8_GetMP3Connector(out connector)) varStruct.mp3Pins = connector; else varStruct.mp3Pins = "5 pin";

			// ComPort
			if (COMPORT_GetBitsPerSec(out result)) varStruct.comportBitsPerSec = result; else varStruct.comportBitsPerSec = 115200;
			if (COMPORT_GetDataBits(out result)) varStruct.comportDataBits = result; else varStruct.comportDataBits = 8;
            parity = "";
            result = 0;
            if (COMPORT_GetParityType(out result)) varStruct.comportParityType = result; else varStruct.comportParityType = 0;
            if (COMPORT_GetStopBit(out result)) varStruct.comportStopBit = result; else varStruct.comportStopBit = 0;
            if (COMPORT_GetFlowControl(out flow)) varStruct.comportFlowControl = flow; else varStruct.comportFlowControl = "None";

        }

		/// <summary>
		/// Writes each field with the same key and type that GetProtocolConfig reads back, with
		/// enums and bytes widened to int, so a save followed by a load returns the same values.
		/// </summary>
		public static void SaveProtocolConfig(ProtConfig varStruct)
		{
			// SPI
			SetSPIBitOrder((int)varStruct.bitOrder);
			SetSPIMode((int)varStruct.mode);
			SetSPIFreq(varStruct.freq);

			// I2C
			SetI2CSpeed((int)varStruct.speed);
			SetInterfaceVersion(varStruct.interfaceVersion);
			SetSlaveSelect(varStruct.slaveSelect);
			SetTTBridgeI2CPins(varStruct.ttBridgeI2CPins);
			SetDVKProg1I2CPins(varStruct.dvkProg1I2CPins);

			// MP3/RX8
			MP3_RX8_SetBitsPerSec(varStruct.mp3BitsPerSec);
			MP3_RX8_SetDataBits(varStruct.mp3DataBits);
            MP3_RX8_SetParityType(varStruct.mp3ParityType);
            MP3_RX8_SetStopBit(varStruct.mp3StopBit);
            MP3_RX8_SetFlowControl(varStruct.mp3FlowControl);
			MP3_RX8_SetMP3Connector(varStruct.mp3Pins);
			
			// ComPort
			COMPORT_SetBitsPerSec(varStruct.comportBitsPerSec);
			COMPORT_SetDataBits(varStruct.comportDataBits);
			COMPORT_SetParityType(varStruct.comportParityType);
			COMPORT_SetStopBit(varStruct.comportStopBit);
			COMPORT_SetFlowControl(varStruct.comportFlowControl);
		}
	}
}
