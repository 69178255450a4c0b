// Stand-in for the outside PSoC 5LP SVF generator (SVF_Generator_PSoC5LP) that 007 HEXtoSVF creates.
// It reads and checks an Intel-HEX file and writes an SVF file whose header follows the settings and
// whose body carries the hex's data rows as SDR scans, each followed by a RUNTEST wait. It writes no
// device programming sequence: the chip's programming algorithm is not part of this repository.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ScriptGenerator;

namespace SVF_Generator_PSoC5LP
{
    public class SVF_Generator_PSoC5LP : IScriptGenerator
    {
        private const int S_OK = 0;
        private const int E_FAIL = -1;

        private const int MIN_FREQUENCY = 50000;
        private const int MAX_FREQUENCY = 30000000;
        private const int MAX_CHAIN_BITS = 100;
        private const uint MAX_TEMPERATURE = 100;
        /// <summary>
        /// The wait after each row scan, turned into TCK cycles at the set frequency.
        /// </summary>
        private const int ROW_WAIT_US = 20000;

        /// <summary>
        /// One data record of the hex file, at its absolute address.
        /// </summary>
        private class HexRow
        {
            public uint Address;
            public byte[] Data;
        }

        private List<HexRow> m_rows = new List<HexRow>();
        private string m_strLastError = string.Empty;
        private int m_frequency = 1000000;
        private int m_hir, m_tir, m_hdr, m_tdr;
        private bool m_isNegative;
        private uint m_absTemperature = 25;

        public static int CreateInstance(out IScriptGenerator generator, out string errorDescription)
        {
            generator = new SVF_Generator_PSoC5LP();
            errorDescription = string.Empty;
            return S_OK;
        }

        private int Fail(string strError)
        {
            m_strLastError = strError;
            return E_FAIL;
        }

        public string GetLastError()
        {
            return m_strLastError;
        }

        public int SetFrequency(int frequency)
        {
            if ((frequency < MIN_FREQUENCY) || (frequency > MAX_FREQUENCY))
            {
                return Fail("Frequency " + frequency + " Hz is out of range " + MIN_FREQUENCY + ".." + MAX_FREQUENCY + " Hz.");
            }
            m_frequency = frequency;
            return S_OK;
        }

        public int SetChainConfiguration(int hir, int tir, int hdr, int tdr)
        {
            foreach (int bits in new int[] { hir, tir, hdr, tdr })
            {
                if ((bits < 0) || (bits > MAX_CHAIN_BITS))
                {
                    return Fail("Chain register length " + bits + " is out of range 0.." + MAX_CHAIN_BITS + ".");
                }
            }
            m_hir = hir;
            m_tir = tir;
            m_hdr = hdr;
            m_tdr = tdr;
            return S_OK;
        }

        public int SetTemperature(uint isNegative, uint absTemperature)
        {
            if ((isNegative > 1) || (absTemperature > MAX_TEMPERATURE))
            {
                return Fail("Temperature is out of range -" + MAX_TEMPERATURE + ".." + MAX_TEMPERATURE + " C.");
            }
            m_isNegative = (isNegative == 1);
            m_absTemperature = absTemperature;
            return S_OK;
        }

        /// <summary>
        /// Reads record types 00 (data), 01 (end of file), 02 and 04 (segment and linear base
        /// address); 03 and 05 (start address) are skipped. The rows loaded before stay if the file
        /// fails.
        /// </summary>
        public int LoadHexFile(string hexFilePath)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(hexFilePath);
            }
            catch (Exception ex)
            {
                return Fail("Cannot read " + hexFilePath + ": " + ex.Message);
            }

            List<HexRow> rows = new List<HexRow>();
            uint baseAddress = 0;
            bool endOfFile = false;
            for (int i = 0; (i < lines.Length) && !endOfFile; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                byte[] record;
                if (!line.StartsWith(":") || (line.Length < 11) || (line.Length % 2 == 0) || !TryParseHex(line.Substring(1), out record))
                {
                    return Fail("Line " + (i + 1) + " is not an Intel-HEX record.");
                }
                if (record.Length != record[0] + 5)
                {
                    return Fail("Line " + (i + 1) + ": the byte count does not match the record.");
                }
                byte sum = 0;
                foreach (byte b in record)
                {
                    sum += b;
                }
                if (sum != 0)
                {
                    return Fail("Line " + (i + 1) + ": checksum error.");
                }

                uint offset = (uint)((record[1] << 8) | record[2]);
                byte[] data = new byte[record[0]];
                Array.Copy(record, 4, data, 0, data.Length);
                switch (record[3])
                {
                    case 0x00:
                        if (data.Length > 0)
                        {
                            rows.Add(new HexRow { Address = baseAddress + offset, Data = data });
                        }
                        break;
                    case 0x01:
                        endOfFile = true;
                        break;
                    case 0x02:
                    case 0x04:
                        if (data.Length != 2)
                        {
                            return Fail("Line " + (i + 1) + ": an address record needs two data bytes.");
                        }
                        uint value = (uint)((data[0] << 8) | data[1]);
                        baseAddress = (record[3] == 0x02) ? (value << 4) : (value << 16);
                        break;
                    case 0x03:
                    case 0x05:
                        break;
                    default:
                        return Fail("Line " + (i + 1) + ": unknown record type " + record[3].ToString("X2") + ".");
                }
            }
            if (!endOfFile)
            {
                return Fail("The hex file has no end-of-file record.");
            }
            if (rows.Count == 0)
            {
                return Fail("The hex file holds no data.");
            }

            m_rows = rows;
            m_strLastError = string.Empty;
            return S_OK;
        }

        private static bool TryParseHex(string text, out byte[] bytes)
        {
            bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(text.Substring(2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Loads hexFilePath again, so the script follows the file as it is now.
        /// </summary>
        public int DoHexConvertion(string hexFilePath, string scriptFilePath)
        {
            int hr = LoadHexFile(hexFilePath);
            if (hr < S_OK)
            {
                return hr;
            }

            long waitCycles = (long)m_frequency * ROW_WAIT_US / 1000000;
            StringBuilder svf = new StringBuilder();
            svf.AppendLine("! Written from " + Path.GetFileName(hexFilePath) + " by the SVF generator stand-in.");
            svf.AppendLine("! It carries the hex data rows only, no device programming sequence.");
            svf.AppendLine("! TEMPERATURE " + (m_isNegative ? "-" : "") + m_absTemperature + " C");
            svf.AppendLine("FREQUENCY " + ((double)m_frequency).ToString("0.00E+00", CultureInfo.InvariantCulture) + " HZ;");
            svf.AppendLine("HIR " + m_hir + ";");
            svf.AppendLine("TIR " + m_tir + ";");
            svf.AppendLine("HDR " + m_hdr + ";");
            svf.AppendLine("TDR " + m_tdr + ";");
            svf.AppendLine("ENDIR IDLE;");
            svf.AppendLine("ENDDR IDLE;");
            svf.AppendLine("STATE RESET;");
            svf.AppendLine("STATE IDLE;");
            foreach (HexRow row in m_rows)
            {
                // SVF hex data is written most significant bit first, so the row's first byte,
                // shifted first, stands last.
                StringBuilder tdi = new StringBuilder();
                for (int i = row.Data.Length - 1; i >= 0; i--)
                {
                    tdi.Append(row.Data[i].ToString("X2"));
                }
                svf.AppendLine("! 0x" + row.Address.ToString("X8"));
                svf.AppendLine("SDR " + (row.Data.Length * 8) + " TDI (" + tdi + ");");
                svf.AppendLine("RUNTEST " + waitCycles + " TCK;");
            }

            try
            {
                File.WriteAllText(scriptFilePath, svf.ToString());
            }
            catch (Exception ex)
            {
                return Fail("Cannot write " + scriptFilePath + ": " + ex.Message);
            }
            return S_OK;
        }

        public void Dispose()
        {
            m_rows.Clear();
        }
    }
}
