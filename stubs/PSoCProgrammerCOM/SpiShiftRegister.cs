// Stand-in for the device on the target's SPI bus: a chain of shift registers. Every byte clocked
// in on MOSI pushes the oldest byte of the chain out on MISO, so a transfer returns what the
// earlier transfers shifted in (zeros after power-up).
using System.Collections.Generic;

namespace PP_COM_Wrapper
{
    public class SpiShiftRegister
    {
        private readonly Queue<byte> m_Chain = new Queue<byte>();

        public SpiShiftRegister(int length)
        {
            for (int i = 0; i < length; i++)
                m_Chain.Enqueue(0);
        }

        public byte[] Transfer(byte[] mosi)
        {
            byte[] miso = new byte[mosi.Length];
            for (int i = 0; i < mosi.Length; i++)
            {
                miso[i] = m_Chain.Dequeue();
                m_Chain.Enqueue(mosi[i]);
            }
            return miso;
        }
    }
}
