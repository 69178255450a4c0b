// Stand-in for a plain register device on the target's I2C bus (EEPROM-like): a write sets the
// register pointer from its first byte and stores the bytes after it in the registers that follow;
// a read returns the registers from the pointer on. The pointer moves on after every byte and wraps.
namespace PP_COM_Wrapper
{
    public class RegisterSlave : I2CSlave
    {
        private readonly byte[] m_Registers;
        private int m_Pointer;

        public RegisterSlave(int address, int size) : base(address)
        {
            m_Registers = new byte[size];
        }

        public override bool Write(byte[] data)
        {
            if (data.Length == 0)
                return true;
            m_Pointer = data[0] % m_Registers.Length;
            for (int i = 1; i < data.Length; i++)
            {
                m_Registers[m_Pointer] = data[i];
                m_Pointer = (m_Pointer + 1) % m_Registers.Length;
            }
            return true;
        }

        public override byte[] Read(int count)
        {
            byte[] data = new byte[count];
            for (int i = 0; i < count; i++)
            {
                data[i] = m_Registers[m_Pointer];
                m_Pointer = (m_Pointer + 1) % m_Registers.Length;
            }
            return data;
        }
    }
}
