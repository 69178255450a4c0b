namespace I2CCommunicator
{
    /// <summary>
    /// Results of the bridge calls. Success is 1 and ChecksumFail 10, the values a device
    /// library returns from a configuration write.
    /// </summary>
    public enum CommunicationErrorCodes
    {
        Fail = 0,
        Success = 1,
        ComponentNotInstalled = 2,
        PortNotConnected = 3,
        PortInUse = 4,
        Alreadysuccess = 5,
        ChecksumFail = 10
    }

    /// <summary>
    /// ExtVTGOn: the programmer supplies the target. ExtVTGOff: its supply is off (the target is
    /// powered externally or not at all). PowerOnIICOn: supply on with the I2C bus enabled.
    /// </summary>
    public enum DevicePower
    {
        ExtVTGOn,
        ExtVTGOff,
        PowerOnIICOn
    }

    /// <summary>Programmers whose name starts with "Bridge" are USB-I2C bridges.</summary>
    public enum ProgrammerType
    {
        Probe,
        Bridge
    }

    public delegate void delegateProgrammerConnection(string programmer, bool connected);

    /// <summary>A device that answered on the I2C bus.</summary>
    public class I2CDevice
    {
        public I2CDevice(byte slaveAddress)
        {
            SlaveAddress = slaveAddress;
        }

        public byte SlaveAddress { get; set; }

        /// <summary>The address byte sent on the wire for a write to the 7-bit slave address.</summary>
        public static byte GetDeviceCode(byte slaveAddress)
        {
            return (byte)(slaveAddress << 1);
        }
    }
}
