using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ClockProgrammerLibrary
{
    /// <summary>
    /// JEDEC (JESD3) fuse file. The design specification runs up to the first '*' and names the
    /// device on a "# s device" line; L fields hold fuses as 0/1 text, eight to a byte, least
    /// significant bit first; C holds the fuse checksum; N notes hold the frequency information.
    /// </summary>
    public class Jedec
    {
        private const char STX = '\x02';
        private const char ETX = '\x03';

        // Field order of a written file; a section the caller leaves out is skipped.
        private static readonly string[] m_sectionOrder = { "Config", "Comments", "QP", "QF", "F", "G", "LConfig" };

        private static readonly Regex m_deviceLine = new Regex(@"^[ \t]*#[ \t]*s[ \t]+(\S+)", RegexOptions.Multiline);
        private static readonly Regex m_checksumLine = new Regex(@"^[ \t]*#[ \t]*<[ \t]*Checksum:[ \t]*(\S*)", RegexOptions.Multiline);
        private static readonly Regex m_fuseField = new Regex(@"^L(\d+)\s+([01\s]*)$");

        string m_device;
        string m_checksum;
        string m_galdeniaChecksum;
        string m_data;
        string m_extra;

        /// <summary>
        /// Reads a JEDEC file. Returns false, keeping the file read before, when the text has no
        /// device line or no L field, or an L field is not fuse text.
        /// </summary>
        public bool AnalyzeJedec(string path)
        {
            string text = File.ReadAllText(path);
            int start = text.IndexOf(STX);
            int end = text.IndexOf(ETX);
            if (end < 0)
                end = text.Length;
            text = text.Substring(start + 1, end - start - 1);

            string[] fields = text.Split('*');
            Match device = m_deviceLine.Match(fields[0]);
            if (!device.Success)
                return false;
            Match galdenia = m_checksumLine.Match(fields[0]);

            string checksum = null;
            StringBuilder data = new StringBuilder();
            List<string> notes = new List<string>();
            for (int i = 1; i < fields.Length; i++)
            {
                string field = fields[i].Trim();
                if (field.Length == 0)
                    continue;
                switch (field[0])
                {
                    case 'L':
                        Match fuses = m_fuseField.Match(field);
                        if (!fuses.Success)
                            return false;
                        string bits = Regex.Replace(fuses.Groups[2].Value, @"\s", string.Empty);
                        bool[] fuseBits = new bool[bits.Length];
                        for (int j = 0; j < bits.Length; j++)
                            fuseBits[j] = bits[j] == '1';
                        data.Append(BitsToHex(fuseBits));
                        break;
                    case 'C':
                        checksum = field.Substring(1).Trim().ToUpper();
                        break;
                    case 'N':
                        notes.Add(field.Substring(1).Trim());
                        break;
                }
            }
            if (data.Length == 0)
                return false;

            m_device = device.Groups[1].Value;
            m_galdeniaChecksum = galdenia.Success ? galdenia.Groups[1].Value : null;
            m_checksum = checksum;
            m_data = data.ToString();
            m_extra = notes.Count > 0 ? string.Join(Environment.NewLine, notes.ToArray()) : null;
            return true;
        }

        public string getDevice()
        {
            return m_device;
        }

        public string getChecksum()
        {
            return m_checksum;
        }

        public string getGaldeniaChecksum()
        {
            return m_galdeniaChecksum;
        }

        /// <summary>
        /// The bytes of every L field in file order, as uppercase hex with no separators.
        /// </summary>
        public string getData()
        {
            return m_data;
        }

        public string getExtra()
        {
            return m_extra;
        }

        public byte[] StringToBytes(string hex)
        {
            if (hex == null)
                return new byte[0];
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return bytes;
        }

        public bool[] BytesToBits(byte[] bytes)
        {
            return BytesToBits(bytes, 0);
        }

        /// <summary>
        /// Fuses of the bytes from start on, eight a byte, least significant bit first.
        /// </summary>
        public bool[] BytesToBits(byte[] bytes, int start)
        {
            bool[] bits = new bool[(bytes.Length - start) * 8];
            for (int i = 0; i < bits.Length; i++)
                bits[i] = ((bytes[start + i / 8] >> (i % 8)) & 0x01) != 0;
            return bits;
        }

        public string BitsToString(bool[] bits)
        {
            StringBuilder text = new StringBuilder(bits.Length);
            foreach (bool bit in bits)
                text.Append(bit ? '1' : '0');
            return text.ToString();
        }

        public string BytesToString(byte[] bytes, int start)
        {
            return BitsToString(BytesToBits(bytes, start));
        }

        private static string BitsToHex(bool[] bits)
        {
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < bits.Length; i += 8)
            {
                int value = 0;
                for (int j = 0; j < 8 && i + j < bits.Length; j++)
                    if (bits[i + j])
                        value |= 1 << j;
                hex.Append(value.ToString("X2"));
            }
            return hex.ToString();
        }

        /// <summary>
        /// Writes a file: STX, the sections in field order, the fuse checksum of bits as C, ETX
        /// and the transmission checksum (sum of the characters from STX to ETX).
        /// </summary>
        public static void AssembleJedecInHash(string bits, ref string jedec, Hashtable sections)
        {
            StringBuilder text = new StringBuilder();
            text.Append(STX);
            foreach (string section in m_sectionOrder)
            {
                if (sections.ContainsKey(section))
                    text.Append(sections[section]);
            }
            text.Append("C" + JedCRC(bits) + "*\r\n");
            text.Append(ETX);

            int sum = 0;
            foreach (char c in text.ToString())
                sum += c;
            jedec = text.ToString() + (sum & 0xFFFF).ToString("X4") + "\r\n";
        }

        /// <summary>
        /// The JEDEC fuse checksum: the 16-bit sum of the fuses taken as 8-bit words, fuse 0 the
        /// least significant bit of the first word. Four uppercase hex digits.
        /// </summary>
        public static string JedCRC(string bits)
        {
            int sum = 0;
            for (int i = 0; i < bits.Length; i++)
            {
                if (bits[i] == '1')
                    sum += 1 << (i % 8);
            }
            return (sum & 0xFFFF).ToString("X4");
        }
    }
}
