// Stand-in for the programmer COM server's Intel-HEX engine (behind ReadHexFile and the HEX_*
// members): reads and writes Intel-HEX files (data, extended linear/segment address and EOF
// records) into a sparse 32-bit address space. The regions are the ones ProgrammerLibrary names:
// flash from 0 (PSoC 6: 0x10000000...), config 0x80000000, user NVL 0x90000000, write-once NVL
// 0x90100000, EEPROM 0x90200000, checksum 0x90300000 (2 bytes, big-endian), flash protection
// 0x90400000, metadata 0x90500000 (bytes 2-5 the silicon/JTAG ID, 6-9 a second die's ID), chip
// protection 0x90600000 and PSoC 6 eFuse 0x90700000.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PP_COM_Wrapper
{
    public class HexImage
    {
        public const uint CONFIG = 0x80000000, NVL_USER = 0x90000000, NVL_WO = 0x90100000, EEPROM = 0x90200000,
            CHECKSUM = 0x90300000, PROTECTION = 0x90400000, METADATA = 0x90500000, CHIP_PROTECTION = 0x90600000;
        public const uint REGION_SIZE = 0x100000;

        readonly Dictionary<uint, byte> m_Data = new Dictionary<uint, byte>();
        /// <summary>The addresses held, in order; rebuilt after a change.</summary>
        List<uint> m_Sorted;

        List<uint> Sorted()
        {
            if (m_Sorted == null)
            {
                m_Sorted = new List<uint>(m_Data.Keys);
                m_Sorted.Sort();
            }
            return m_Sorted;
        }

        public int Count { get { return m_Data.Count; } }

        public static HexImage Load(string fileName, out string strError)
        {
            strError = "";
            HexImage image = new HexImage();
            try
            {
                uint upper = 0;
                foreach (string fileLine in File.ReadAllLines(fileName))
                {
                    string line = fileLine.Trim();
                    if (line.Length == 0)
                        continue;
                    if (line[0] != ':' || line.Length < 11 || line.Length % 2 == 0)
                        throw new FormatException("not an Intel-HEX record: " + line);
                    byte[] rec = new byte[(line.Length - 1) / 2];
                    for (int i = 0; i < rec.Length; i++)
                        rec[i] = byte.Parse(line.Substring(1 + 2 * i, 2), NumberStyles.HexNumber);
                    if (rec.Length != rec[0] + 5)
                        throw new FormatException("wrong record length: " + line);
                    byte sum = 0;
                    foreach (byte b in rec)
                        sum += b;
                    if (sum != 0)
                        throw new FormatException("wrong record checksum: " + line);
                    int offset = (rec[1] << 8) | rec[2];
                    switch (rec[3])
                    {
                        case 0x00:
                            byte[] data = new byte[rec[0]];
                            Array.Copy(rec, 4, data, 0, data.Length);
                            image.Write(upper + (uint)offset, data);
                            break;
                        case 0x01:
                            return image;
                        case 0x02:
                            upper = (uint)((rec[4] << 8) | rec[5]) << 4;
                            break;
                        case 0x04:
                            upper = (uint)((rec[4] << 8) | rec[5]) << 16;
                            break;
                    }
                }
                return image;
            }
            catch (Exception e)
            {
                strError = "Failed to read the hex file '" + fileName + "': " + e.Message;
                return null;
            }
        }

        public void Save(string fileName)
        {
            StringBuilder text = new StringBuilder();
            uint upper = 0xFFFFFFFF;
            List<byte> record = new List<byte>();
            uint recordAddr = 0;
            foreach (uint addr in Sorted())
            {
                KeyValuePair<uint, byte> b = new KeyValuePair<uint, byte>(addr, m_Data[addr]);
                if (record.Count > 0 && (record.Count == 16 || b.Key != recordAddr + record.Count || (b.Key & 0xFFFF) == 0))
                {
                    AppendRecord(text, (int)(recordAddr & 0xFFFF), 0x00, record.ToArray());
                    record.Clear();
                }
                if ((b.Key >> 16) != upper)
                {
                    upper = b.Key >> 16;
                    AppendRecord(text, 0, 0x04, new byte[] { (byte)(upper >> 8), (byte)upper });
                }
                if (record.Count == 0)
                    recordAddr = b.Key;
                record.Add(b.Value);
            }
            if (record.Count > 0)
                AppendRecord(text, (int)(recordAddr & 0xFFFF), 0x00, record.ToArray());
            AppendRecord(text, 0, 0x01, new byte[0]);
            File.WriteAllText(fileName, text.ToString());
        }

        static void AppendRecord(StringBuilder text, int offset, byte type, byte[] data)
        {
            byte sum = (byte)(data.Length + (offset >> 8) + offset + type);
            text.AppendFormat(":{0:X2}{1:X4}{2:X2}", data.Length, offset, type);
            foreach (byte b in data)
            {
                text.AppendFormat("{0:X2}", b);
                sum += b;
            }
            text.AppendFormat("{0:X2}\r\n", (byte)-sum);
        }

        public bool Has(uint addr)
        {
            return m_Data.ContainsKey(addr);
        }

        /// <summary>size bytes from addr; bytes the image does not hold read as 0.</summary>
        public byte[] Read(uint addr, int size)
        {
            byte[] data = new byte[Math.Max(size, 0)];
            for (int i = 0; i < data.Length; i++)
                m_Data.TryGetValue(addr + (uint)i, out data[i]);
            return data;
        }

        public void Write(uint addr, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
                m_Data[addr + (uint)i] = data[i];
            m_Sorted = null;
        }

        public List<uint> InRange(uint start, uint end)
        {
            List<uint> sorted = Sorted();
            int first = sorted.BinarySearch(start), last = sorted.BinarySearch(end);
            first = first < 0 ? ~first : first;
            last = last < 0 ? ~last - 1 : last;
            return last < first ? new List<uint>() : sorted.GetRange(first, last - first + 1);
        }

        /// <summary>The bytes of a region the image holds, from its start to its last byte.</summary>
        public byte[] Region(uint start)
        {
            List<uint> keys = InRange(start, start + REGION_SIZE - 1);
            return keys.Count == 0 ? null : Read(start, (int)(keys[keys.Count - 1] - start + 1));
        }

        /// <summary>
        /// Flash image size: the end of the data below 0x10000000, else (PSoC 6) the number of flash
        /// bytes below the config region.
        /// </summary>
        public int FlashSize()
        {
            List<uint> low = InRange(0, 0x0FFFFFFF);
            return low.Count > 0 ? (int)low[low.Count - 1] + 1 : InRange(0x10000000, CONFIG - 1).Count;
        }

        /// <summary>Sum of the (main) flash bytes: below 0x14000000, where PSoC 6 work flash starts.</summary>
        public int FlashChecksum()
        {
            int sum = 0;
            foreach (uint addr in InRange(0, 0x13FFFFFF))
                sum += m_Data[addr];
            return sum;
        }

        public ushort Checksum()
        {
            byte[] cs = Read(CHECKSUM, 2);
            return (ushort)((cs[0] << 8) | cs[1]);
        }

        /// <summary>The ID in the metadata (4 bytes), or with a second die's ID 8 bytes; null without metadata.</summary>
        public byte[] Id()
        {
            if (!Has(METADATA + 2))
                return null;
            byte[] ids = Read(METADATA + 2, 8);
            return (ids[4] | ids[5] | ids[6] | ids[7]) != 0 ? ids : Read(METADATA + 2, 4);
        }
    }
}
