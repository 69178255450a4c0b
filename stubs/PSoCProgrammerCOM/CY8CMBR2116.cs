// Stand-in for the CY8CMBR2116 16-button CapSense matrix controller on the target's I2C bus
// (address 0x38 here, so that it sits beside the simulated CY8CMBR2110 at 0x37), as 009
// MatrixUILib writes its configuration. A write's first byte is the register; register 0 is the
// host mode. In device configuration mode (0x02) registers 1-34 take the configuration image
// (32 bytes) and its 16-bit checksum; the one-byte command 0x01 checks the checksum; mode 0x1A
// stores a checked image in flash; mode 0x00 (normal operation) then runs on it. A read returns
// 32 status bytes: [0] bit 4 checksum correct, [1] host mode, [2] bit 6 running on factory
// defaults, [3] buttons.
using System;

namespace PP_COM_Wrapper
{
    public class CY8CMBR2116 : I2CSlave
    {
        private const int IMAGE_SIZE = 32;
        private readonly byte[] m_Buffer = new byte[IMAGE_SIZE + 2];
        private byte[] m_Flash = null;
        private byte m_HostMode = 0;
        private bool m_ChecksumCorrect = false;

        public CY8CMBR2116(int address) : base(address)
        {
        }

        /// <summary>The configuration image stored in flash, or null while the chip runs on factory defaults.</summary>
        public byte[] Flash
        {
            get { return m_Flash == null ? null : (byte[])m_Flash.Clone(); }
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
            {
                if (data[1] != 0x1A)
                {
                    m_HostMode = data[1];
                    if (m_HostMode == 0x02)
                        m_ChecksumCorrect = false;
                    return true;
                }
                if (m_HostMode != 0x02 || !m_ChecksumCorrect)
                    return false;
                m_Flash = (byte[])m_Buffer.Clone();
                return true;
            }
            if (m_HostMode != 0x02 || data[0] + data.Length - 1 > m_Buffer.Length + 1)
                return false;
            Array.Copy(data, 1, m_Buffer, data[0] - 1, data.Length - 1);
            return true;
        }

        public override byte[] Read(int count)
        {
            byte[] status = new byte[Math.Max(count, 32)];
            status[0] = (byte)(m_ChecksumCorrect ? 0x10 : 0);
            status[1] = m_HostMode;
            status[2] = (byte)(m_Flash == null ? 0x40 : 0);
            status[3] = (byte)(m_Flash == null ? 16 : m_Flash[0]);
            Array.Resize(ref status, count);
            return status;
        }
    }
}
