/*
 * Saves the GUI's settings and window layout to a per-user, per-version ini file, and falls back
 * to reading values kept in the current user's registry. The getters for stored settings go
 * through ReadString or ReadInt. These first check that the section and key exist in the ini file,
 * by listing section names and then key names, and read the value there. Otherwise they look for a
 * registry subkey named by the same section path and read the value from it. Every Set method
 * writes through WriteString to the ini file alone. So once a key has been written, its registry
 * copy is no longer consulted.
 */
using Microsoft.Win32;

using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;


namespace PRoC_UI_Programmer
{
    /// <summary>
    /// Purely static, with no instance state; ComVisible(false) keeps the type hidden from COM
    /// clients.
    /// </summary>
    [ComVisible(false)]
    static public class PersistantData
    {
        #region Instance variables.

        /// <summary>
        /// fileName is computed during type initialization, so the first use of any member runs
        /// GetIniFileName and may create the settings folder. The two section strings serve both as
        /// ini section names and as registry subkey paths under HKEY_CURRENT_USER for the fallback
        /// reads.
        /// </summary>
        private static string
            fileName = GetIniFileName(),
            strSection_AppLayout = @"Software\Galdenia MicroSystems\PRoC-UI GUI\App Layout",
            strSection_Settings = @"Software\Galdenia MicroSystems\PRoC-UI GUI\Settings";

        #endregion

        #region Library imports

        // The kernel32 profile functions by name, each calling its managed version in the shared
        // PrivateProfile project.

        private static long WritePrivateProfileString(string Section, string Key, string Value, string FilePath)
        {
            // The returned value is discarded by WriteString, so a failed write is not reported to
            // any Set method.
            return PrivateProfile.PrivateProfile.WritePrivateProfileString(Section, Key, Value, FilePath);
        }

        private static int GetPrivateProfileInt(string Section, string Key, int Default, string FilePath)
        {
            return PrivateProfile.PrivateProfile.GetPrivateProfileInt(Section, Key, Default, FilePath);
        }

        private static int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder retVal, int Size, string FilePath)
        {
            return PrivateProfile.PrivateProfile.GetPrivateProfileString(Section, Key, Default, retVal, Size, FilePath);
        }

        /// <summary>
        /// Returns a count of characters placed in the unmanaged buffer; the callers use it to
        /// bound their decoding and treat zero as no data.
        /// </summary>
        private static uint GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, uint nSize, string lpFileName)
        {
            return PrivateProfile.PrivateProfile.GetPrivateProfileSection(lpAppName, lpReturnedString, nSize, lpFileName);
        }

        private static uint GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer, uint nSize, string lpFileName)
        {
            return PrivateProfile.PrivateProfile.GetPrivateProfileSectionNames(lpszReturnBuffer, nSize, lpFileName);
        }

        #endregion

        #region Helper Functions

        //*************************************************************************************

        private static string GetIniFileName()
        {
            // GetCurrentUserPath ends in a backslash, so the name is appended directly, giving
            // pd_<UserName>.ini inside that folder.
            string path = GetCurrentUserPath();
            string ret;

            ret = path + "pd_" + Environment.UserName + ".ini";
            // Creating the folder here, before any profile write, gives later writes a directory
            // to hold the file.
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            return ret;
        } //-- GetIniFileName

        //*************************************************************************************

        public static string GetCurrentUserPath()
        {

            // Rooted in the local, non-roaming application data folder of the current user.
            String path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Galdenia Semiconductor\PRoC-UI GUI";
            Version MyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            string sMyVersion = MyVersion.Major + "." + MyVersion.Minor;
            path += @"\" + sMyVersion + @"\";
            return path;

        } //-- GetCurrentUserPath

        //*************************************************************************************

        static public bool GetAppPath(out string Result)
        {
            // Always returns true; the result is the folder of the running executable, not the
            // settings folder.
            Result = Application.StartupPath;
            return true;

        } //-- GetAppPath

        //*************************************************************************************

        /// <summary>
        /// read persistant section names
        /// </summary>
        /// <param name="sections"></param>
        private static bool SectionNames(out string[] sections)
        {
            // The same 32767-byte size is used for the section read in GetPrivateProfileSection.
            uint MAX_BUFFER = 32767;   // Max buffer.

            IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MAX_BUFFER);

            uint bytesReturned = GetPrivateProfileSectionNames(pReturnedString, MAX_BUFFER, fileName);

            // Zero is treated as no sections, so CheckIniSection then reports every section as
            // absent and the readers move on to the registry.
            if (bytesReturned == 0)
            {
                sections = null;
                return false;
            }

            // The buffer holds the section names as ANSI text separated by '\0', read up to the
            // returned count.
            string local = Marshal.PtrToStringAnsi(pReturnedString, (int)bytesReturned);

            Marshal.FreeCoTaskMem(pReturnedString);

            // Dropping the last character removes the trailing separator, so "A\0B\0" splits into
            // ["A","B"] rather than ending with an empty entry.
            local = (local.Substring(0, local.Length - 1));


            sections = local.Split(new char[] { '\0' });

            return true;
        } //-- SectionNames

        //*************************************************************************************

        static int ReadInt(string Section, string Key, int Default)
        {
            return GetPrivateProfileInt(Section, Key, Default, fileName);

        } //-- ReadInt

        //*************************************************************************************

        static private bool ReadInt(string Section, string Key, int Default, out int Result)
        {
            // The ini file wins whenever it has the key; the registry is read only for keys that
            // were never written to the ini file.
            if ((CheckIniSection(Section) == true) && (CheckIniKey(Section, Key) == true))
            {
                Result = ReadInt(Section, Key, Default);
            }
            else if ((CheckRegistryKey(Section) == true) && (CheckRegistryValue(Section, Key) == true)) //backward compatible
            {
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(Section);
                // The registry value is converted through its string form, so a DWORD or a numeric
                // string both work. Text that is not a whole number makes Convert.ToInt32 throw
                // FormatException.
                Result = Convert.ToInt32(registryKey.GetValue(Key).ToString());
                registryKey.Close();
            }
            else
            {

                // When neither store has the key, Result is zero and false is returned, whatever
                // Default was passed.
                Result = 0;
                return false;
            }

            return true;

        } //-- ReadInt

        //*************************************************************************************

        /// <summary>
        /// Read ini section
        /// </summary>
        private static bool GetPrivateProfileSection(string appName, out string[] section)
        {
            // section stays null on every false return.
            section = null;

            // With no file there is nothing to list, and the callers go on to the registry
            // fallback.
            if (File.Exists(fileName) == false)
            {
                return false;
            }

            uint MAX_BUFFER = 32767;    // Allocate a large buffer to hold the returned information.
            IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MAX_BUFFER);
            uint bytesReturned = GetPrivateProfileSection(appName, pReturnedString, MAX_BUFFER, fileName);

            // A count of MAX_BUFFER - 2 follows the Win32 convention for a section too large for
            // the buffer. That case is reported as failure, just like an empty section, instead of
            // returning a cut list.
            if ((bytesReturned == (MAX_BUFFER - 2)) || (bytesReturned == 0))
            {
                Marshal.FreeCoTaskMem(pReturnedString);
                return false;
            }

            // Convert the information to something we can use.
            StringBuilder local = new StringBuilder((int)bytesReturned);

            // Bytes are copied one at a time and each is widened to a char, so the text is taken
            // as single-byte characters. The last returned byte is left out, which drops the final
            // separator before the split on '\0'.
            for (int i = 0; i < (bytesReturned - 1); i++)
            {

                local.Append((char)Marshal.ReadByte(pReturnedString, i));

            }

            Marshal.FreeCoTaskMem(pReturnedString);

            // Return the result.
            section = local.ToString().Split(new char[] { '\0' });
            return true;
        } //-- GetPrivateProfileSection

        //*************************************************************************************

        /// <summary>
        /// Read the ini file key names in section
        /// </summary>
        private static bool KeyNames(string sectionName, out string[] keys)
        {
            string[] entries = null;
            // Each entry of the section read has the form key=value. Only the part before the
            // first '=' is kept, so "PORT_SELECTED=COM3" becomes "PORT_SELECTED".
            if (GetPrivateProfileSection(sectionName, out entries) == true)
            {
                for (int i = 0; i < entries.Length; i++)
                {
                    int count = entries[i].Length;
                    string oldStr = entries[i];
                    // newStr starts as null, so an empty entry becomes null, and an entry with no
                    // '=' is kept whole.
                    string newStr = null;

                    for (int j = 0; j < count; j++)
                    {
                        if (oldStr[j] == '=')
                        {
                            break;
                        }
                        else
                        {
                            newStr += oldStr[j];
                        }

                    }

                    entries[i] = newStr;
                }
            }
            else
            {
                keys = null;
                return false;
            }


            // keys is the same array as entries, overwritten in place with the names.
            keys = entries;
            return true;
        } //-- KeyNames

        //*************************************************************************************

        /// <summary>
        /// Check the ini file if secion is exsit
        /// </summary>
        private static bool CheckIniSection(string sectionName)
        {

            // Returns false both when the name is not found and when no section names could be
            // read at all.
            string[] sectionNames = null;
            if (SectionNames(out sectionNames) == true)
            {
                for (int i = 0; i < sectionNames.Length; i++)
                {
                    // Section names compare case-insensitively, unlike key names in CheckIniKey,
                    // which must match exactly.
                    if (sectionNames[i].ToUpper() == sectionName.ToUpper())
                    {
                        return true;
                    }

                }
            }

            return false;
        } //-- CheckIniSection

        //*************************************************************************************

        private static bool CheckIniKey(string sectionName, string key)
        {

            string[] keys = null;
            if (KeyNames(sectionName, out keys) == false)
            {
                return false;
            }

            for (int i = 0; i < keys.Length; i++)
            {
                // Exact, case-sensitive match; a null name left by KeyNames for an empty entry
                // never equals key.
                if (keys[i] == key)
                {
                    return true;
                }

            }

            return false;
        } //-- CheckIniKey

        //*************************************************************************************

        /// <summary>
        /// Check if the Registry key is exist
        /// </summary>
        private static bool CheckRegistryKey(string RegistryPath)
        {


            // OpenSubKey(string) opens read-only under HKEY_CURRENT_USER; the key is opened only
            // to test existence and closed at once.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath);
            if (key == null)
            {
                return false;
            }
            else
            {
                key.Close();
            }

            return true;
        } //-- CheckRegistryKey

        //*************************************************************************************

        private static bool CheckRegistryValue(string RegistryPath, string ValueName)
        {

            // The readers reach this only after CheckRegistryKey succeeded, through the
            // short-circuit &&, so the subkey is expected to exist here.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath);
            // Only a null from GetValue means missing, so a value that exists but is empty still
            // counts as present.
            if (key.GetValue(ValueName) == null)
            {
                return false;
            }
            else
            {
                key.Close();
            }

            return true;
        } //-- CheckRegistryValue

        //*************************************************************************************

        static private bool ReadString(string Section, string Key, string Default, out string Result)
        {
            // Same lookup order as the integer reader: the ini file first, then the registry
            // subkey with the same path, otherwise an empty string and false.
            if ((CheckIniSection(Section) == true) && (CheckIniKey(Section, Key) == true))
            {
                Result = ReadString(Section, Key, Default);
            }
            else if ((CheckRegistryKey(Section) == true) && (CheckRegistryValue(Section, Key) == true)) //backward compatible
            {
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(Section);
                // Any registry value type is turned into text with ToString.
                Result = registryKey.GetValue(Key).ToString();
                registryKey.Close();
            }
            else
            {
                Result = "";
                return false;
            }

            return true;

        } //-- ReadString

        //*************************************************************************************

        static string ReadString(string Section, string Key, string Default)
        {
            // The profile call is given a capacity of 255, which bounds the length of the value
            // read back; only the buffer content is used, not the call's return count.
            StringBuilder retVal = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, Default, retVal, 255, fileName);
            return retVal.ToString();

        } //--ReadString

        //*************************************************************************************

        static void WriteString(string Section, string Key, string Value)
        {
            // Writes to the ini file only; nothing in this class writes to the registry.
            WritePrivateProfileString(Section, Key, Value, fileName);
        } //-- WriteString

        //*************************************************************************************

        #endregion Helper Functions

        #region Misc access Get/Set

        //*************************************************************************************
        //*************************************************************************************

        static public bool GetSelectedPort(out string Result)
        {
            // The preset empty string is replaced through the out parameter of ReadString on every
            // path, including failure.
            Result = "";

            // False means the key is in neither the ini file nor the registry; Result is then the
            // empty string.
            if (ReadString(strSection_Settings, "PORT_SELECTED", "", out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetSelectedPort

        //*************************************************************************************

        static public void SetSelectedPort(string Value)
        {
            // Stored as plain text under PORT_SELECTED, which GetSelectedPort then finds in the
            // ini file first.
            WriteString(strSection_Settings, "PORT_SELECTED", Value);

        } //-- SetSelectedPort

        //*************************************************************************************

        static public bool GetActivePort(out string Result)
        {
            Result = "";

            // Same pattern as the selected port, under the key PORT_ACTIVE.
            if (ReadString(strSection_Settings, "PORT_ACTIVE", "", out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetActivePort

        //*************************************************************************************

        static public void SetActivePort(string Value)
        {
            WriteString(strSection_Settings, "PORT_ACTIVE", Value);

        } //-- SetActivePort

        //*************************************************************************************

        static public bool GetTop(out int Result)
        {
            Result = 0;

            // Layout values live in the App Layout section, the rest in the Settings section. All
            // are stored as text and parsed back as integers.
            if (ReadInt(strSection_AppLayout, "TOP", 0, out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetTop

        //*************************************************************************************

        static public void SetTop(int Value)
        {
            // Written as decimal text, which ReadInt parses back.
            WriteString(strSection_AppLayout, "TOP", Value.ToString());
        } //-- SetTop

        //*************************************************************************************

        static public bool GetMaximized(out int Result)
        {
            Result = 0;

            // A missing key and a stored 0 both leave Result at 0, so only the bool return tells
            // them apart.
            if (ReadInt(strSection_AppLayout, "MAXIMIZED", 0, out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetMaximized

        //*************************************************************************************

        static public void SetMaximized(int Value)
        {
            WriteString(strSection_AppLayout, "MAXIMIZED", Value.ToString());
        } //-- SetMaximized

        //*************************************************************************************

        static public bool GetRight(out int Result)
        {
            // Result is not preset here, unlike the other getters; ReadInt assigns it on every
            // path, so the outcome is the same.
            if (ReadInt(strSection_AppLayout, "RIGHT", 0, out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetRight

        //*************************************************************************************

        static public void SetRight(int Value)
        {
            WriteString(strSection_AppLayout, "RIGHT", Value.ToString());
        } //-- SetRight

        //*************************************************************************************

        static public bool GetLeft(out int Result)
        {
            Result = 0;

            if (ReadInt(strSection_AppLayout, "LEFT", 0, out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetLeft

        //*************************************************************************************

        static public void SetLeft(int Value)
        {
            WriteString(strSection_AppLayout, "LEFT", Value.ToString());
        } //-- SetLeft

        //*************************************************************************************

        static public bool GetBottom(out int Result)
        {
            Result = 0;

            if (ReadInt(strSection_AppLayout, "BOTTOM", 0, out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetBottom

        //*************************************************************************************

        static public void SetBottom(int Value)
        {
            WriteString(strSection_AppLayout, "BOTTOM", Value.ToString());
        } //-- SetBottom

        //*************************************************************************************

        static public bool GetOpenHexFilePath(out string Result)
        {
            Result = "";

            // A stored folder or file path, returned as the exact text written by
            // SetOpenHexFilePath.
            if (ReadString(strSection_Settings, "OPEN_HEX_FILE_PATH", "", out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetOpenHexFilePath

        //*************************************************************************************

        static public void SetOpenHexFilePath(string Value)
        {
            WriteString(strSection_Settings, "OPEN_HEX_FILE_PATH", Value);

        } //-- SetOpenHexFilePath

        //*************************************************************************************

        static public void SetVoltageSource(int Value)
        {
            // SetVoltageSource and SetVoltage both write the VOLTAGE key, so each overwrites the
            // other and GetVoltageSource and GetVoltage return the same number.
            WriteString(strSection_Settings, "VOLTAGE", Value.ToString());

        } //-- SetVoltageSource

        //*************************************************************************************

        static public bool GetVoltageSource(out int Result)
        {
            Result = 0;

            if (ReadInt(strSection_Settings, "VOLTAGE", 0, out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetVoltageSource

        //*************************************************************************************

        static public bool GetAcquireMode(out string Result)
        {
            Result = "";

            // Free text, stored as given; no check is made on its content.
            if (ReadString(strSection_Settings, "ACQUIRE_MODE", "", out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetAcquireMode

        //*************************************************************************************

        static public void SetAcquireMode(string Value)
        {
            WriteString(strSection_Settings, "ACQUIRE_MODE", Value);

        } //-- SetAcquireMode

        //*************************************************************************************

        static public void SetVerification(int Value)
        {
            // The integer is written as text under VERIFICATION and read back with ReadInt.
            WriteString(strSection_Settings, "VERIFICATION", Value.ToString());
        } //-- SetVerification

        //*************************************************************************************

        static public bool GetVerification(out int Result)
        {
            Result = 0;

            if (ReadInt(strSection_Settings, "VERIFICATION", 0, out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetVerification

        //*************************************************************************************

        static public void SetVoltage(int Value)
        {
            // Same key as SetVoltageSource.
            WriteString(strSection_Settings, "VOLTAGE", Value.ToString());
        } //-- SetVoltage

        //*************************************************************************************

        static public bool GetVoltage(out int Result)
        {
            Result = 0;

            if (ReadInt(strSection_Settings, "VOLTAGE", 0, out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetVoltage

        //*************************************************************************************

        static public bool GetFamilyName(out string Result)
        {
            Result = "";

            if (ReadString(strSection_Settings, "FAMILY_NAME", "", out Result) == false)
            {
                return false;
            }

            return true;


        } //-- GetFamilyName

        //*************************************************************************************

        static public void SetFamilyName(string Value)
        {
            WriteString(strSection_Settings, "FAMILY_NAME", Value);

        } //-- SetFamilyName

        //*************************************************************************************

        static public bool GetDeviceName(out string Result)
        {
            Result = "";

            // DEVICE_NAME sits beside FAMILY_NAME in the Settings section; each is read and
            // written on its own.
            if (ReadString(strSection_Settings, "DEVICE_NAME", "", out Result) == false)
            {
                return false;
            }

            return true;


        } //-- GetDeviceName

        //*************************************************************************************

        static public void SetDeviceName(string Value)
        {
            WriteString(strSection_Settings, "DEVICE_NAME", Value);

        } //-- SetDeviceName

        //*************************************************************************************

        static public bool GetHexFileName(out string Result)
        {
            Result = "";
            // HEX_FILE_NAME is a separate key from OPEN_HEX_FILE_PATH and from the recent-file
            // slots.
            if (ReadString(strSection_Settings, "HEX_FILE_NAME", "", out Result) == false)
            {
                return false;
            }

            return true;

        } //-- GetHeXFileName

        //*************************************************************************************

        static public void SetHexFileName(string Value)
        {
            WriteString(strSection_Settings, "HEX_FILE_NAME", Value);

        } //-- SetHexFileName

        //*************************************************************************************

        /// <summary>
        /// Get recent visited hex files
        /// </summary>
        /// <param name="ResultList">Result from ini file</param>
        static public bool GetRecentHexFileList(out List<string> ResultList)
        {
            // Reads slots RECENT_HEX_FILE1 to RECENT_HEX_FILE5 in order. A slot found in neither
            // store is skipped, so the list closes up and can hold fewer than five entries.
            string Result = "";
            ResultList = new List<string>();
            for (int i = 0; i < 5; i++)
            {
                if (ReadString(strSection_Settings, "RECENT_HEX_FILE" + (i + 1).ToString(), "", out Result) == true)
                {
                    ResultList.Add(Result);
                }
            }

            // An empty list means no slot was found at all.
            if (ResultList.Count == 0)
            {
                return false;
            }

            return true;

        } //-- GetRecentHexFileListt

        //*************************************************************************************

        static public void SetRecentHexFileList(List<string> Value)
        {
            // Writes slot i + 1 for each list element, with no upper limit, while the reader stops
            // at five. Slots numbered above Value.Count keep whatever they held before and are
            // read back by the next GetRecentHexFileList.
            for (int i = 0; i < Value.Count; i++)
            {
                WriteString(strSection_Settings, "RECENT_HEX_FILE" + (i + 1).ToString(), Value[i]);
            }
        } //-- SetRecentHexFileList

        //*************************************************************************************


        #endregion Misc Get/Set
    } //-- PersistantData

} //-- PRoC_UI_Programmer
