// Stand-in for a device on the target's I2C bus, as the programmer probe reaches it through the
// COM server's I2C_* and USB2IIC_* members. Each simulated device derives from this class, lives in
// its own file in this folder and is registered in SimulatedBus.cs.
namespace PP_COM_Wrapper
{
    public abstract class I2CSlave
    {
        /// <summary>7-bit bus address the slave acknowledges (a device may be told to move).</summary>
        public int m_Address;

        protected I2CSlave(int address)
        {
            m_Address = address;
        }

        /// <summary>
        /// The master addressed the slave for writing and sent these bytes (start, address+W, data,
        /// stop). Return false to not acknowledge them.
        /// </summary>
        public abstract bool Write(byte[] data);

        /// <summary>The master addressed the slave for reading and clocks in count bytes.</summary>
        public abstract byte[] Read(int count);
    }
}
