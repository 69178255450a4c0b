using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using IniParser;
using IniParser.Model;

namespace PrivateProfile
{
    /// <summary>
    /// The kernel32 profile functions in managed code, under the same names, for the programs'
    /// settings classes; ini-parser reads and writes the file (UTF-8, with its byte-order mark).
    /// Section and key names match without regard to case.
    /// </summary>
    public static class PrivateProfile
    {
        private static IniData ReadIniFile(string FilePath)
        {
            if (!File.Exists(FilePath))
                return new IniData();
            FileIniDataParser parser = new FileIniDataParser();
            parser.Parser.Configuration.CaseInsensitive = true;
            return parser.ReadFile(FilePath, Encoding.UTF8);
        }

        /// <summary>
        /// Returns null when the section or the key is absent.
        /// </summary>
        private static string ReadIniValue(string Section, string Key, string FilePath)
        {
            IniData data = ReadIniFile(FilePath);
            if (!data.Sections.ContainsSection(Section) || !data[Section].ContainsKey(Key))
                return null;
            return data[Section][Key];
        }

        /// <summary>
        /// Copies the null-separated block in the ANSI code page (Encoding.Default), with its
        /// closing null, and returns its length without that null; a block that does not fit
        /// returns the buffer size minus 2.
        /// </summary>
        private static uint CopyBlock(string block, IntPtr buffer, uint nSize)
        {
            byte[] bytes = Encoding.Default.GetBytes(block + "\0");
            if (bytes.Length > nSize)
                return nSize - 2;
            Marshal.Copy(bytes, 0, buffer, bytes.Length);
            return (uint)bytes.Length - 1;
        }

        /// <summary>
        /// Creates the file and the section if they are absent. The value replaces any earlier
        /// value for the key.
        /// </summary>
        public static long WritePrivateProfileString(string Section, string Key, string Value, string FilePath)
        {
            IniData data = ReadIniFile(FilePath);
            data.Sections.AddSection(Section);
            data[Section][Key] = Value;
            new FileIniDataParser().WriteFile(FilePath, data, Encoding.UTF8);
            return 1;
        }

        /// <summary>
        /// Keeps the leading integer digits of the value, so "12.5" gives 12; a missing key, or a
        /// value without them, gives Default.
        /// </summary>
        public static int GetPrivateProfileInt(string Section, string Key, int Default, string FilePath)
        {
            int result;
            Match number = Regex.Match(ReadIniValue(Section, Key, FilePath) ?? "", @"^[-+]?\d+");
            return number.Success && int.TryParse(number.Value, out result) ? result : Default;
        }

        /// <summary>
        /// Puts the value (Default when the section or the key is absent) into retVal, cut to
        /// Size - 1 characters, and returns its length.
        /// </summary>
        public static int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder retVal, int Size, string FilePath)
        {
            string value = ReadIniValue(Section, Key, FilePath) ?? Default ?? "";
            if (value.Length > Size - 1)
                value = value.Substring(0, Size - 1);
            retVal.Length = 0;
            retVal.Append(value);
            return value.Length;
        }

        /// <summary>
        /// Fills the buffer with the section's "key=value" lines, each ended by a null, and one
        /// more null.
        /// </summary>
        public static uint GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, uint nSize, string lpFileName)
        {
            IniData data = ReadIniFile(lpFileName);
            StringBuilder block = new StringBuilder();
            if (data.Sections.ContainsSection(lpAppName))
            {
                foreach (KeyData key in data[lpAppName])
                    block.Append(key.KeyName + "=" + key.Value + "\0");
            }
            return CopyBlock(block.ToString(), lpReturnedString, nSize);
        }

        /// <summary>
        /// Fills the buffer with the section names, each ended by a null, and one more null.
        /// </summary>
        public static uint GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer, uint nSize, string lpFileName)
        {
            StringBuilder block = new StringBuilder();
            foreach (SectionData section in ReadIniFile(lpFileName).Sections)
                block.Append(section.SectionName + "\0");
            return CopyBlock(block.ToString(), lpszReturnBuffer, nSize);
        }
    }
}
