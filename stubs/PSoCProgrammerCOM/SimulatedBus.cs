// Stand-in for the target board's buses behind the programmer probe: the devices on its I2C bus
// and on its SPI bus. One bus for the whole process, whichever probe or COM object reaches it.
using System.Collections.Generic;

namespace PP_COM_Wrapper
{
    public static class SimulatedBus
    {
        // ==== THE place where the simulated I2C devices are registered: one line per device. ====
        public static readonly List<I2CSlave> m_I2CSlaves = new List<I2CSlave>
        {
            new RegisterSlave(0x50, 256),
            new BootloaderSlave(0x08),
            new CY8CMBR2110(0x37),
            new CY8CMBR2116(0x38),
            new ClockKitSlave(0x00),
            new AtlasSlave(0x69, 0x10),
            new AtlasSlave(0x6A, 0x20),
            new AtlasSlave(0x6B, 0x10),
            new HerculesSlave(0x6E, 0xA1),
        };

        public static readonly SpiShiftRegister m_SpiDevice = new SpiShiftRegister(4);

        /// <summary>The slave that acknowledges the 7-bit address, or null.</summary>
        public static I2CSlave FindSlave(int address)
        {
            lock (m_I2CSlaves)
                return m_I2CSlaves.Find(s => s.m_Address == address);
        }
    }
}
