// Stand-in for the CY3672A / CY3675 clock programming kit at I2C address 0, with a daughter board
// and the part in its socket, written from what 001's kit back-end sends. A write sets the buffer
// offset from its first byte and stores the rest there; a read returns the buffer from the last
// offset written. Offset 0 is the command register ((family << 4) | operation), 1 its status
// (0 busy, 0x0F done, 0xF0 failed), 2 the host's current status, 3 the daughter board ID, and data
// starts at 7. A write-data command waits until the host reports MASTER_WRITE_DONE (4) at offset 2,
// then takes the data shifted in; the program pulse puts it into the part, the margin load checks
// the part against it. Only the CY3672A answers the version command. The setting PP_CLOCK_KIT
// ("kit/daughter board ID", default "CY3672A/2") picks the kit and its board at start.
using System;
using System.Linq;

namespace PP_COM_Wrapper
{
    public class ClockKitSlave : I2CSlave
    {
        private const byte F_OK = 0x0F;
        private const byte F_FAIL = 0xF0;
        private const int DATA_OFFSET = 7;

        public string m_Kit;
        public int m_Board;
        /// <summary>The memory of the part in the daughter board's socket; blank reads all 0.</summary>
        public byte[] m_Part = new byte[256];

        private readonly byte[] m_Buffer = new byte[DATA_OFFSET + 256];
        private int m_Offset;
        private bool m_WaitingForData;
        private byte[] m_Shifted;

        public ClockKitSlave(int address) : base(address)
        {
            string[] setting = (Environment.GetEnvironmentVariable("PP_CLOCK_KIT") ?? "CY3672A/2").Split('/');
            Insert(setting[0], setting.Length > 1 ? Convert.ToInt32(setting[1]) : 0);
        }

        /// <summary>Puts the kit on the bus with the daughter board (0: none) and a blank part.</summary>
        public void Insert(string kit, int board)
        {
            m_Kit = kit;
            m_Board = board;
            m_Part = new byte[256];
            m_Shifted = null;
        }

        public override bool Write(byte[] data)
        {
            if (data.Length == 0)
                return true;
            m_Offset = data[0];
            for (int i = 1; i < data.Length && m_Offset + i - 1 < m_Buffer.Length; i++)
                m_Buffer[m_Offset + i - 1] = data[i];
            if (data.Length > 1 && m_Offset == 0)
                Execute(data[1]);
            else if (data.Length > 1 && m_Offset == 2 && data[1] == 4 && m_WaitingForData)
            {
                m_Shifted = new byte[m_Part.Length];
                Array.Copy(m_Buffer, DATA_OFFSET, m_Shifted, 0, m_Shifted.Length);
                m_WaitingForData = false;
                m_Buffer[1] = F_OK;
            }
            return true;
        }

        private void Execute(byte command)
        {
            bool ok = true;
            m_WaitingForData = false;
            switch (command & 0x0F)
            {
                case 0x01:
                    break;
                case 0x03:
                    Array.Copy(m_Part, 0, m_Buffer, DATA_OFFSET, m_Part.Length);
                    break;
                case 0x04:
                    m_WaitingForData = true;
                    m_Buffer[1] = 0;
                    return;
                case 0x05:
                    ok = Array.TrueForAll(m_Part, b => b == 0);
                    break;
                case 0x06:
                    ok = m_Shifted != null;
                    if (ok)
                        m_Part = (byte[])m_Shifted.Clone();
                    break;
                case 0x07:
                    ok = m_Shifted != null && m_Part.SequenceEqual(m_Shifted);
                    break;
                case 0x08:
                    ok = m_Board != 0;
                    m_Buffer[3] = (byte)m_Board;
                    break;
                case 0x09:
                case 0x0A:
                case 0x0B:
                case 0x0C:
                case 0x0D:
                    break;
                case 0x0E:
                    ok = m_Kit == "CY3672A";
                    m_Buffer[DATA_OFFSET] = 2;
                    m_Buffer[DATA_OFFSET + 1] = 1;
                    break;
                default:
                    ok = false;
                    break;
            }
            m_Buffer[1] = ok ? F_OK : F_FAIL;
        }

        public override byte[] Read(int count)
        {
            byte[] data = new byte[count];
            Array.Copy(m_Buffer, m_Offset, data, 0, Math.Max(0, Math.Min(count, m_Buffer.Length - m_Offset)));
            return data;
        }
    }
}
