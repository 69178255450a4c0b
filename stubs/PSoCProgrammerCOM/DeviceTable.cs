// Stand-in for the programmer's device database (behind GetFamilyList, GetDeviceList,
// GetDeviceInfo, GetDeviceListBySiliconID, GetDeviceMatchedList): a few devices per family, with
// IDs chosen to fit ProgrammerLibrary's detection rules (SW-DP IDs 0x0BB11477 and 0x6BA02477, Gen4
// back-to-back silicon IDs 03..90, FM0+ IDs E1..11/23/28/C1/C3, PSoC 3/5 JTAG generations E0/E1).
using System;
using System.Collections.Generic;

namespace PP_COM_Wrapper
{
    public class SimulatedDevice
    {
        public string m_Name, m_Family;
        public int m_FamilyCode, m_Pins, m_FlashSize, m_RowSize;
        /// <summary>The ID the database lists: the silicon ID, or for PSoC 3/5 the JTAG ID.</summary>
        public byte[] m_SiliconId;
        /// <summary>What DAP_GetJtagID reads (the SW-DP/JTAG IDCODE); null on ISSP-only parts.</summary>
        public byte[] m_JtagId;
        /// <summary>Gen4 back-to-back: the silicon ID of the second (slave) die.</summary>
        public byte[] m_SlaveSiliconId;

        public const int ACQUIRE_MODES = 0x0B; // reset, power cycle, soft reset
        public const int FM0_FAMILY_CODE = 5;

        SimulatedDevice(string name, string family, int familyCode, int pins, int flashSize, int rowSize, string siliconId, string jtagId)
        {
            m_Name = name;
            m_Family = family;
            m_FamilyCode = familyCode;
            m_Pins = pins;
            m_FlashSize = flashSize;
            m_RowSize = rowSize;
            m_SiliconId = Parse(siliconId);
            m_JtagId = Parse(jtagId);
        }

        public static byte[] Parse(string id)
        {
            return id == null ? null : Array.ConvertAll(id.Split(' '), s => Convert.ToByte(s, 16));
        }

        public static string Format(byte[] id)
        {
            return string.Format("{0:X2} {1:X2} {2:X2} {3:X2}", id[0], id[1], id[2], id[3]);
        }

        public bool IsPSoC1 { get { return m_FamilyCode == 0; } }
        public bool IsPSoC35 { get { return m_FamilyCode == 1 || m_FamilyCode == 3; } }
        public bool IsPSoC6 { get { return m_FamilyCode == 12; } }

        /// <summary>The database: one line per device.</summary>
        public static readonly List<SimulatedDevice> All = new List<SimulatedDevice>
        {
            new SimulatedDevice("CY8C27443-24PXI", "27xxx", 0, 28, 0x4000, 64, "00 11 10 52", null),
            new SimulatedDevice("CY8C29466-24PXI", "29xxx", 0, 28, 0x8000, 64, "00 2A 10 52", null),
            new SimulatedDevice("CY8C3866AXI-040", "PSoC 3", 1, 100, 0x10000, 256, "0E 00 30 69", "0E 00 30 69"),
            new SimulatedDevice("CY8C3246PVI-ES3", "PSoC 3", 1, 48, 0x10000, 256, "1E 00 50 69", "1E 00 50 69"),
            new SimulatedDevice("CY8C5568AXI-ES2", "PSoC 5", 3, 100, 0x40000, 256, "2E 12 50 69", "2E 12 50 69"),
            new SimulatedDevice("CY8C5888LTI-LP097", "PSoC 5LP", 3, 68, 0x40000, 256, "0E 12 60 69", "0E 12 60 69"),
            new SimulatedDevice("CY8C5868AXI-LP035", "PSoC 5LP", 3, 100, 0x40000, 256, "0E 12 70 69", "0E 12 70 69"),
            new SimulatedDevice("CY8C4245AXI-483", "PSoC 4200", 2, 44, 0x8000, 128, "04 C1 11 9A", "0B B1 14 77"),
            new SimulatedDevice("CY8C4247AZI-M485", "PSoC 4200M", 2, 64, 0x20000, 128, "11 A5 11 9A", "0B B1 14 77"),
            new SimulatedDevice("CY8C4014B2B-TEST", "PSoC 4 B2B", 2, 48, 0x4000, 128, "03 4A 11 90", "0B C1 14 77")
                { m_SlaveSiliconId = Parse("03 4B 11 90") },
            new SimulatedDevice("S6E1A12C0AGV2", "S6E1Axx", 5, 48, 0x16000, 512, "E1 20 00 11", "0B B1 14 77"),
            new SimulatedDevice("S6E1A11C0AGV2", "S6E1Axx", 5, 48, 0xE000, 512, "E1 20 00 11", "0B B1 14 77"),
            new SimulatedDevice("CY8C6247BZI-D54", "PSoC 6", 12, 124, 0x100000, 512, "E2 07 21 00", "6B A0 24 77"),
            new SimulatedDevice("CY8C6136BZI-F14", "PSoC 6", 12, 124, 0x80000, 512, "E2 06 21 00", "6B A0 24 77"),
        };

        public static SimulatedDevice Find(string name)
        {
            return All.Find(d => d.m_Name == name);
        }

        /// <summary>The IDs the database lists for the device, as "XX XX XX XX" strings.</summary>
        public string[] SiliconIds()
        {
            return m_SlaveSiliconId == null ? new[] { Format(m_SiliconId) } : new[] { Format(m_SiliconId), Format(m_SlaveSiliconId) };
        }

        /// <summary>Silicon IDs match on all bytes but the revision (byte 2).</summary>
        public bool Matches(byte[] id)
        {
            foreach (string sid in SiliconIds())
            {
                byte[] own = Parse(sid);
                if (id != null && id.Length >= 4 && own[0] == id[0] && own[1] == id[1] && own[3] == id[3])
                    return true;
            }
            return false;
        }
    }
}
