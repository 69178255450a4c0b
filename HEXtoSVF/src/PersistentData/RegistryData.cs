/*
 * Keeps the converter's settings (HEX and SVF file paths, the HIR/TIR/HDR/TDR chain counts, a
 * frequency index, a temperature and an auto-set flag) as text in a per-user INI file. The file
 * name is computed once, when the class is first used, and that step also creates its folder. Each
 * public getter goes through a ReadString or ReadInt overload that first lists the file's section
 * names and the section's key=value entries, and returns false unless both the section and the key
 * exist. Setters write their value as text without that check. CreateIniFile makes sure the file
 * exists and starts with a Unicode byte order mark.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Reflection;

namespace PersistentData
{
    /// <summary>
    /// Static holder for every settings read and write. The section string has the shape of a
    /// registry path but is used as an INI section name.
    /// </summary>
    [ComVisible(false)]
    public static class RegistryData
    {
        #region INI functions

        // The kernel32 profile functions by name, each calling its managed version in the shared
        // PrivateProfile project.

        static long WritePrivateProfileStringW(string Section, string Key, string Value, string FilePath)
        {
            return PrivateProfile.PrivateProfile.WritePrivateProfileString(Section, Key, Value, FilePath);
        }

        static int GetPrivateProfileIntW(string Section, string Key, int Default, string FilePath)
        {
            return PrivateProfile.PrivateProfile.GetPrivateProfileInt(Section, Key, Default, FilePath);
        }

        static int GetPrivateProfileStringW(string Section, string Key, string Default, StringBuilder retVal, int Size, string FilePath)
        {
            return PrivateProfile.PrivateProfile.GetPrivateProfileString(Section, Key, Default, retVal, Size, FilePath);
        }

        /// <summary>
        /// These two wrappers take a raw unmanaged buffer, so each caller allocates it, passes its
        /// size and frees it.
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

        #region Constants

        // Section
        private static string strSection_Settings = "Software\\Galdenia MicroSystems\\HEXtoSVF\\Settings";

        #endregion

        #region Variables

        /// <summary>
        /// Static field initializers run when the class is first used, so the per-user folder is
        /// created at that point, before any profile call sees fileName.
        /// </summary>
        private static string fileName = GetIniFileName();

        #endregion

        #region Functions

        private static string GetIniFileName()
        {
            string curUserIniPath = GetCurrentUserPath();
            // GetCurrentUserPath ends in a backslash, so with version 2.3 this gives
            // ...\HEXtoSVF\2.3\pd_<user name>.ini.
            string iniFilePath = curUserIniPath + "pd_" + Environment.UserName + ".ini";

            if (false == Directory.Exists(curUserIniPath))
            {
                // if it doesn't exist, create
                Directory.CreateDirectory(curUserIniPath);
            }

            return iniFilePath;
        }

        // If area of values as result, use.
        // Else if area of values as parameter, use other functions.
        private static bool GetPrivateProfileSection(string appName, out string[] section)
        {
            section = null;
            if (!File.Exists(fileName))
            {
                return false;
            }

            uint MAX_BUFFER = 32767;
            IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MAX_BUFFER);
            // A return of MAX_BUFFER - 2 is how the kernel32 function signals a buffer too small
            // for the whole section. 0 means the section is missing or empty. Both give false, and
            // the buffer must still be freed on that path.
            uint bytesReturned = GetPrivateProfileSection(appName, pReturnedString, MAX_BUFFER, fileName);
            if ((bytesReturned == MAX_BUFFER - 2) || (bytesReturned == 0))
            {
                Marshal.FreeCoTaskMem(pReturnedString);
                return false;
            }

            StringBuilder myBuilder = new StringBuilder((int)bytesReturned);

            // The loop stops one byte short of bytesReturned. Under the kernel32 convention that
            // byte is the null ending the last entry, so "a=1\0b=2\0" (8) becomes "a=1\0b=2" and
            // Split yields two entries with no empty one at the end.
            for (int i = 0; i < bytesReturned - 1; i++)
            {
                // Each byte becomes one char, matching the ANSI (Encoding.Default) block that
                // PrivateProfile writes into the buffer.
                myBuilder.Append((char)Marshal.ReadByte(pReturnedString, i));
            }

            Marshal.FreeCoTaskMem(pReturnedString);

            string strTemp = myBuilder.ToString();
            char[] separators = { '\0' };
            section = strTemp.Split(separators);

            return true;
        }

        /// <summary>
        /// Unlike GetPrivateProfileSection, there is no File.Exists check here, so a missing file
        /// reaches the profile call and is handled only by a 0 return.
        /// </summary>
        private static bool SectionNames(out String[] sections)
        {
            uint MAX_BUFFER = 32767;

            IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MAX_BUFFER);

            uint bytesReturned = GetPrivateProfileSectionNames(pReturnedString, MAX_BUFFER, fileName);
            if (bytesReturned == 0)
            {
                Marshal.FreeCoTaskMem(pReturnedString);
                sections = null;
                return false;
            }

            String local = Marshal.PtrToStringAnsi(pReturnedString, (int)bytesReturned);
            Marshal.FreeCoTaskMem(pReturnedString);

            // Drops the last null counted in bytesReturned, so Split gives no trailing empty name.
            String strTemp = local.Substring(0, local.Length - 1);
            char[] separators = { '\0' };
            sections = strTemp.Split(separators);

            return true;
        }

        // If area of values as result, use.
        // Else if area of values as parameter, use other functions.
        private static bool KeyNames(string sectionName, out string[] keys)
        {
            string[] result = null;
            if (GetPrivateProfileSection(sectionName, out result))
            {
                for (int i = 0; i < result.Length; i++)
                {
                    int length = result[i].Length;
                    string entry = result[i];
                    string key = null;

                    // The key is everything before the first '=', spaces included. An entry with
                    // no '=' becomes a key in full, and an empty entry leaves key null.
                    for (int j = 0; j < length; j++)
                    {
                        if (entry[j] == '=')
                            break;
                        key += entry[j];
                    }

                    // Each entry is overwritten in place, so the array returned from
                    // GetPrivateProfileSection becomes the key list.
                    result[i] = key;
                }
            }
            else
            {
                keys = null;
                return false;
            }

            keys = result;
            return true;
        }

        private static bool CheckIniSection(string sectionName)
        {
            string[] sections = null;
            if (SectionNames(out sections))
            {
                for (int i = 0; i < sections.Length; i++)
                {
                    // Section names match without regard to case, while CheckIniKey compares keys
                    // exactly, so "hex_file_path" would not find "HEX_FILE_PATH".
                    if (sections[i].ToUpper() == sectionName.ToUpper())
                        return true;
                }
            }

            return false;
        }

        private static bool CheckIniKey(string sectionName, string key)
        {
            string[] keys = null;
            if (false == KeyNames(sectionName, out keys))
                return false;

            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i] == key)
                    return true;
            }

            return false;
        }

        private static int ReadInt(string Section, string Key, int Default)
        {
            return GetPrivateProfileIntW(Section, Key, Default, fileName);
        }

        private static string ReadString(string Section, string Key, string Default)
        {
            // The same 255 is the Size passed to the profile call, which limits how long a stored
            // path can be when read.
            StringBuilder builder = new StringBuilder(255);

            GetPrivateProfileStringW(Section, Key, Default, builder, 255, fileName);
            return builder.ToString();
        }

        private static void WriteString(string Section, string Key, string Value)
        {
            WritePrivateProfileStringW(Section, Key, Value, fileName);
        }

        private static bool CheckRegistryKey(string RegistryPath)
        {
            // Looks under HKEY_CURRENT_USER only. OpenSubKey returns null for a missing key, and
            // the key it opens is closed again.
            RegistryKey rkTemp = Registry.CurrentUser.OpenSubKey(RegistryPath);
            if (rkTemp == null)
                return false;
            else
                rkTemp.Close();

            return true;
        }

        /// <summary>
        /// Returns true only when the named value exists under the HKEY_CURRENT_USER path.
        /// </summary>
        private static bool CheckRegistryValue(string RegistryPath, string ValueName)
        {
            RegistryKey rkTemp = Registry.CurrentUser.OpenSubKey(RegistryPath);
            if (rkTemp.GetValue(ValueName) == null)
                return false;
            else
                rkTemp.Close();

            return true;
        }

        private static bool ReadInt(string Section, string Key, int Default, out int Result)
        {
            Result = 0;
            // The existence checks come first, so Default reaches the profile call only for a key
            // that is present. For a missing key Result is 0 whatever Default is: GetTemperature
            // gives 0, not 25, and GetAutoSetSvfPath gives 0, not 1.
            if (CheckIniSection(Section) && CheckIniKey(Section, Key))
            {
                Result = ReadInt(Section, Key, Default);
                return true;
            }
            else
            {
                Result = 0;
                return false;
            }
        }

        /// <summary>
        /// Same pattern as the int overload: a missing section or key yields "" and false, and
        /// Default is used only once the key is known to exist.
        /// </summary>
        private static bool ReadString(string Section, string Key, string Default, out string Result)
        {
            Result = "";
            if (CheckIniSection(Section) && CheckIniKey(Section, Key))
            {
                Result = ReadString(Section, Key, Default);
                return true;
            }
            else
            {
                Result = "";
                return false;
            }
        }

        /// <summary>
        /// FileMode.Open needs the file to exist, so callers check File.Exists first. The file is
        /// opened with shared read access and closed before returning.
        /// </summary>
        private static void CheckEncodingType(out System.Text.Encoding enc)
        {
            enc = null;

            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (fs.CanSeek)
            {
                byte[] bom = new byte[4];
                fs.Read(bom, 0, 4);
                // Any of the listed marks maps to Encoding.Unicode. Anything else, including a
                // file shorter than four bytes, maps to ASCII.
                if (((bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF) ||  // UTF-8
                    (bom[0] == 0xFF && bom[1] == 0xFE) ||                   // UTF-16LE
                    (bom[0] == 0xFE && bom[1] == 0xFF) ||                   // UTF-16BE
                    (bom[0] == 0x00 && bom[1] == 0x00 && bom[2] == 0xFE && bom[3] == 0xFF)))  // UTF-32BE
                {
                    enc = System.Text.Encoding.Unicode;
                }
                else
                {
                    enc = System.Text.Encoding.ASCII;
                }
                fs.Seek(0, SeekOrigin.Begin);
            }
            else
            {
                // A stream that cannot seek is treated as having no mark.
                enc = System.Text.Encoding.ASCII;
            }
            fs.Close();
            fs.Dispose();
        }

        public static bool CreateIniFile()
        {
            if (File.Exists(fileName))
            {
                System.Text.Encoding enc; CheckEncodingType(out enc);
                // The comparison is against the Encoding.Unicode instance that CheckEncodingType
                // set.
                if (enc == System.Text.Encoding.Unicode)
                    return true;

                // if it exists, but isn't Unicode, delete and recreate as Unicode
                File.Delete(fileName);
            }

            // A StreamWriter with Encoding.Unicode writes the FF FE preamble when it is closed, so
            // the new empty file already carries a mark that CheckEncodingType recognises. Any
            // settings in a deleted file are lost.
            TextWriter tw = new StreamWriter(fileName, false, Encoding.Unicode);
            tw.Close();

            return true;
        }

        public static string GetCurrentUserPath()
        {
            string curUserIniPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Galdenia Semiconductor\\HEXtoSVF";
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            string verstring = ver.Major + "." + ver.Minor;

            curUserIniPath += "\\" + verstring + "\\";

            return curUserIniPath;
        }

        private static bool GetAppPath(out string Result)
        {
            // Always succeeds. The out value is the folder of the running executable.
            Result = Application.StartupPath;
            return true;
        }

        public static bool GetHexFilePath(out string Result)
        {
            Result = "";
            // Result comes from the ReadString overload. It is "" with false when the section or
            // key is missing.
            if (false == ReadString(strSection_Settings, "HEX_FILE_PATH", string.Empty, out Result))
            {
                return false;
            }
            else
                return true;
        }

        public static bool GetSvfFilePath(out string Result)
        {
            Result = "";
            if (false == ReadString(strSection_Settings, "SVF_FILE_PATH", string.Empty, out Result))
            {
                return false;
            }
            else
                return true;
        }

        public static bool GetHIR(out int Result)
        {
            Result = 0;
            // The 0 Default only matters once the key exists. When it is missing, false is
            // returned and Result is 0.
            if (false == ReadInt(strSection_Settings, "CHAIN_CONF_HIR", 0, out Result))
            {
                return false;
            }
            else
                return true;
        }

        public static bool GetTIR(out int Result)
        {
            Result = 0;
            if (false == ReadInt(strSection_Settings, "CHAIN_CONF_TIR", 0, out Result))
            {
                return false;
            }
            else
                return true;
        }

        public static bool GetHDR(out int Result)
        {
            Result = 0;
            if (false == ReadInt(strSection_Settings, "CHAIN_CONF_HDR", 0, out Result))
            {
                return false;
            }
            else
                return true;
        }

        public static bool GetTDR(out int Result)
        {
            Result = 0;
            if (false == ReadInt(strSection_Settings, "CHAIN_CONF_TDR", 0, out Result))
            {
                return false;
            }
            else
                return true;
        }

        public static bool GetFrequencyIndex(out int Result)
        {
            Result = 0;
            if (false == ReadInt(strSection_Settings, "FREQUENCY", 0, out Result))
            {
                return false;
            }
            else
                return true;
        }

        public static bool GetTemperature(out int Result)
        {
            Result = 0;
            if (false == ReadInt(strSection_Settings, "TEMPERATURE", 25, out Result))
            {
                return false;
            }
            else
                return true;
        }

        public static bool GetAutoSetSvfPath(out int Result)
        {
            Result = 0;
            // The default of 1 does not apply to a missing key, because the existence check
            // returns 0 and false first.
            if (false == ReadInt(strSection_Settings, "AUTOSET_SVF_PATH", 1, out Result))
            {
                return false;
            }
            else
                return true;
        }

        public static void SetHexFilePath(string Value)
        {
            WriteString(strSection_Settings, "HEX_FILE_PATH", Value);
        }

        public static void SetSvfFilePath(string Value)
        {
            WriteString(strSection_Settings, "SVF_FILE_PATH", Value);
        }

        /// <summary>
        /// The decimal is written as Value.ToString() text, and GetHIR reads it back as an int
        /// through the profile call. The same holds for the other decimal setters.
        /// </summary>
        public static void SetHIR(decimal Value)
        {
            WriteString(strSection_Settings, "CHAIN_CONF_HIR", Value.ToString());
        }

        public static void SetTIR(decimal Value)
        {
            WriteString(strSection_Settings, "CHAIN_CONF_TIR", Value.ToString());
        }

        public static void SetHDR(decimal Value)
        {
            WriteString(strSection_Settings, "CHAIN_CONF_HDR", Value.ToString());
        }

        public static void SetTDR(decimal Value)
        {
            WriteString(strSection_Settings, "CHAIN_CONF_TDR", Value.ToString());
        }

        /// <summary>
        /// The index is written as plain int text, which matches how GetFrequencyIndex reads it
        /// back.
        /// </summary>
        public static void SetFrequencyIndex(int Value)
        {
            WriteString(strSection_Settings, "FREQUENCY", Value.ToString());
        }

        public static void SetTemperature(decimal Value)
        {
            WriteString(strSection_Settings, "TEMPERATURE", Value.ToString());
        }

        /// <summary>
        /// Stored as int text and read back by GetAutoSetSvfPath, which returns 0 with false while
        /// the key has never been written.
        /// </summary>
        public static void SetAutoSetSvfPath(int Value)
        {
            WriteString(strSection_Settings, "AUTOSET_SVF_PATH", Value.ToString());
        }

        #endregion
    }
}
