// Stand-in for the CY8CMBR2110 CapSense button controller on the target's I2C bus (default address
// 0x37), as 016 SpiritUILib writes its configuration and reads its live output. A write's first
// byte is the register; register 0 is the host mode. In device configuration mode (0x02) registers
// 1-66 take the configuration image (64 bytes) and its 16-bit checksum; the one-byte command 0x01
// checks the checksum; mode 0x1A stores a checked image in flash; mode 0x00 (normal operation)
// then runs on it, answering at the slave address it holds. A read returns 32 status bytes:
// [0] bit 4 checksum correct, [1] host mode, [2] bit 6 running on factory defaults, [3] buttons,
// [4-5] touched buttons; in normal operation [7..] each button's signal (2 bytes), in production
// line testing (0x03) [6-7] sensor faults (none) and [15..] SNRs, 4 bits each.
using System;

namespace PP_COM_Wrapper
{
    public class CY8CMBR2110 : I2CSlave
    {
        private const int IMAGE_SIZE = 64;
        private static readonly byte[] m_Buffer = new byte[IMAGE_SIZE + 2];
        private static byte[] m_Flash = null;
        private static byte m_HostMode = 0;
        private static bool m_ChecksumCorrect = false;
        private static int m_Touched = 0;

        public CY8CMBR2110(int address) : base(address)
        {
        }

        /// <summary>The configuration image stored in flash, or null while the chip runs on factory defaults.</summary>
        public static byte[] Flash
        {
            get { return m_Flash == null ? null : (byte[])m_Flash.Clone(); }
        }

        /// <summary>A finger on (or off) a button, for tests and examples.</summary>
        public static void Touch(int button, bool touched)
        {
            m_Touched = touched ? m_Touched | (1 << button) : m_Touched & ~(1 << button);
        }

        public override bool Write(byte[] data)
        {
            if (data.Length == 0)
                return true;
            if (data.Length == 1)
            {
                if (data[0] == 0x01)
                    m_ChecksumCorrect = (SimulatedTarget.Sum(m_Buffer, 0, IMAGE_SIZE) & 0xFFFF) == (m_Buffer[IMAGE_SIZE] << 8 | m_Buffer[IMAGE_SIZE + 1]);
                return true;
            }
            if (data[0] == 0)
                return SetHostMode(data[1]);
            if (m_HostMode != 0x02 || data[0] + data.Length - 1 > m_Buffer.Length + 1)
                return false;
            Array.Copy(data, 1, m_Buffer, data[0] - 1, data.Length - 1);
            return true;
        }

        private bool SetHostMode(byte mode)
        {
            if (mode == 0x1A)
            {
                if (m_HostMode != 0x02 || !m_ChecksumCorrect)
                    return false;
                m_Flash = (byte[])m_Buffer.Clone();
                return true;
            }
            m_HostMode = mode;
            if (mode == 0x02)
                m_ChecksumCorrect = false;
            int address = m_Flash == null ? 0x37 : m_Flash[1];
            if (mode == 0 && address != m_Address)
            {
                lock (SimulatedBus.m_I2CSlaves)
                    SimulatedBus.m_I2CSlaves[SimulatedBus.m_I2CSlaves.IndexOf(this)] = new CY8CMBR2110(address);
            }
            return true;
        }

        public override byte[] Read(int count)
        {
            byte[] status = new byte[Math.Max(count, 32)];
            int buttons = m_Flash == null ? 10 : m_Flash[0];
            int touched = m_Touched & ((1 << buttons) - 1);
            status[0] = (byte)(m_ChecksumCorrect ? 0x10 : 0);
            status[1] = m_HostMode;
            status[2] = (byte)(m_Flash == null ? 0x40 : 0);
            status[3] = (byte)buttons;
            status[4] = (byte)touched;
            status[5] = (byte)(touched >> 8);
            for (int button = 0; button < buttons; button++)
            {
                // The finger threshold of the button (low nibble of its CSx byte) sets how far a
                // touch lifts the signal above the baseline, and so its SNR.
                int threshold = m_Flash == null ? 0 : m_Flash[6 + button] & 0x0F;
                if (m_HostMode == 0x03)
                    status[15 + button / 2] |= (byte)(Math.Min(15, 5 + threshold) << (4 * (button % 2)));
                else if (m_HostMode == 0)
                {
                    int signal = 0x100 + ((touched & (1 << button)) != 0 ? 50 + 13 * threshold : 0);
                    status[7 + 2 * button] = (byte)(signal >> 8);
                    status[8 + 2 * button] = (byte)signal;
                }
            }
            Array.Resize(ref status, count);
            return status;
        }
    }
}
