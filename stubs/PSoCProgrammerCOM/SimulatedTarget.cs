// Stand-in for the chip on the probe that the programming members act on: its identity from the
// device table, and its flash, protection, NVL, EEPROM and eFuse held in memory. Which chip sits
// on the probe is chosen by the environment variable PP_SIMULATED_TARGET (a device name of
// DeviceTable.cs; default CY8C4245AXI-483, a PSoC 4). Each chip keeps its memory for the whole
// process, so a read returns what earlier writes made.
using System;
using System.Collections.Generic;

namespace PP_COM_Wrapper
{
    public class SimulatedTarget
    {
        public const string SETTING = "PP_SIMULATED_TARGET";
        public const string DEFAULT_DEVICE = "CY8C4245AXI-483";

        static readonly Dictionary<string, SimulatedTarget> m_Targets = new Dictionary<string, SimulatedTarget>();

        public readonly SimulatedDevice m_Device;
        public readonly byte[] m_Flash;
        /// <summary>One protection entry per row (PSoC 4/6: 0 or 1; PSoC 1/3/5: the 2-bit code).</summary>
        public readonly byte[] m_RowProtection;
        /// <summary>PSoC 4: 0 VIRGIN, 1 OPEN, 2 PROTECTED, 4 KILL. PSoC 6: the protection state minus 1 (0 VIRGIN, 1 NORMAL, 2 SECURE, 3 DEAD).</summary>
        public byte m_ChipProtection = 1;
        public readonly byte[] m_Config, m_NvlUser = new byte[4], m_NvlWo = new byte[4], m_Eeprom = new byte[2048];
        public readonly byte[] m_Efuse = new byte[0x400];
        /// <summary>Work and supervisory flash and the I/O words of the PSoC 6 address map.</summary>
        public readonly Dictionary<uint, byte> m_OtherMemory = new Dictionary<uint, byte>();
        public bool m_Acquired;

        /// <summary>Gen4 back-to-back: the slave die, reached through connector 1.</summary>
        public SimulatedTarget m_Slave;

        SimulatedTarget(SimulatedDevice device, bool slave)
        {
            m_Device = device;
            m_Flash = new byte[device.m_FlashSize];
            m_RowProtection = new byte[device.m_FlashSize / device.m_RowSize];
            m_Config = new byte[device.m_FlashSize / 8];
            if (device.m_FamilyCode == SimulatedDevice.FM0_FAMILY_CODE)
                for (int i = 0; i < m_Flash.Length; i++)
                    m_Flash[i] = 0xFF; // FM0+ flash erases to 0xFF
            if (device.m_SlaveSiliconId != null && !slave)
                m_Slave = new SimulatedTarget(device, true);
        }

        public bool IsSlave { get; private set; }

        /// <summary>The chip PP_SIMULATED_TARGET names (the default when unset); null if the table has no such device.</summary>
        public static SimulatedTarget Current
        {
            get
            {
                string name = Environment.GetEnvironmentVariable(SETTING);
                if (string.IsNullOrEmpty(name))
                    name = DEFAULT_DEVICE;
                lock (m_Targets)
                {
                    SimulatedTarget target;
                    if (!m_Targets.TryGetValue(name, out target))
                    {
                        SimulatedDevice device = SimulatedDevice.Find(name);
                        if (device == null)
                            return null;
                        target = new SimulatedTarget(device, false);
                        if (target.m_Slave != null)
                            target.m_Slave.IsSlave = true;
                        m_Targets[name] = target;
                    }
                    return target;
                }
            }
        }

        public byte[] SiliconId
        {
            get { return (byte[])(IsSlave ? m_Device.m_SlaveSiliconId : m_Device.m_SiliconId).Clone(); }
        }

        public int RowSize { get { return m_Device.m_RowSize; } }
        public int Rows { get { return m_RowProtection.Length; } }

        public byte[] ReadRow(int row)
        {
            byte[] data = new byte[RowSize];
            Array.Copy(m_Flash, row * RowSize, data, 0, RowSize);
            return data;
        }

        public void WriteRow(int row, byte[] data)
        {
            Array.Copy(data, 0, m_Flash, row * RowSize, Math.Min(data.Length, RowSize));
        }

        public bool ValidRow(int row)
        {
            return row >= 0 && row < Rows;
        }

        public void EraseAll()
        {
            Array.Clear(m_Flash, 0, m_Flash.Length);
            Array.Clear(m_RowProtection, 0, m_RowProtection.Length);
            Array.Clear(m_Config, 0, m_Config.Length);
        }

        public static int Sum(byte[] data, int start, int length)
        {
            int sum = 0;
            for (int i = start; i < start + length; i++)
                sum += data[i];
            return sum;
        }

        /// <summary>Protection as bits, one per row, LSB first (PSoC 4/6).</summary>
        public byte[] ProtectionBits()
        {
            byte[] bits = new byte[(Rows + 7) / 8];
            for (int row = 0; row < Rows; row++)
                if (m_RowProtection[row] != 0)
                    bits[row / 8] |= (byte)(1 << (row % 8));
            return bits;
        }

        /// <summary>Protection as 2-bit codes, four rows per byte, lowest bits first (PSoC 1/3/5).</summary>
        public byte[] ProtectionCodes(int firstRow, int rows)
        {
            byte[] codes = new byte[(rows + 3) / 4];
            for (int row = 0; row < rows && firstRow + row < Rows; row++)
                codes[row / 4] |= (byte)((m_RowProtection[firstRow + row] & 3) << (2 * (row % 4)));
            return codes;
        }
    }
}
