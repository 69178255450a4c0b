using System;
using System.Collections.Generic;

namespace PortLibrary
{
    /// <summary>
    /// Different types of interfaces control PortProgrammer for work with modules.
    /// </summary>
    public enum enum_Interfaces
    {
        /// <summary>
        /// Each interface value is a separate bit.
        /// </summary>
        I2C     = 0x04,
        SPI     = 0x10,
        RX8     = 0x20
    }

    /// <summary>
    /// All availible voltages for module
    /// </summary>
    public enum enum_Voltages
    {
        /// <summary>
        /// Each voltage is a separate bit, so one value can be checked against a mask.
        /// </summary>
        VOLT_50V = 0x01,
        VOLT_33V = 0x02,
        VOLT_25V = 0x04,
        VOLT_18V = 0x08
    }

    /// <summary>
    /// All available clock speeds for I2C module
    /// </summary>
    public enum enum_I2CSpeed
    {
        /// <summary>
        /// CLK_1000K is 0x05, which equals CLK_100K | CLK_50K. Speeds must therefore be compared as
        /// whole values and never tested bit by bit. Values are codes, not frequencies, and are not
        /// in speed order.
        /// </summary>
        CLK_100K = 0x01,
        CLK_400K = 0x02,
        CLK_50K = 0x04,
        CLK_1000K = 0x05,
    }

    /// <summary>
    /// Power capabilities of the programmer.
    /// </summary>
    public enum enum_CanPowerDevice
    {
        /// <summary>
        /// Each capability is a separate bit, so a single capability value can report several at
        /// once and is tested with a mask.
        /// </summary>
        CAN_POWER_DEVICE = 0x01,
        CAN_READ_POWER = 0x02,
        CAN_MEASURE_POWER = 0x04,
        CAN_MEASURE_POWER_2 = 0x08,
    }

    public enum enum_SpiBitOrder
    {
        /// <summary>
        /// Selects which end of each byte goes out first on the bus.
        /// </summary>
        MSB = 0x00,
        LSB = 0x01,
    }

    public enum enum_SpiMode
    {
        /// <summary>
        /// Each value equals the SPI mode number 0 to 3.
        /// </summary>
        Mode_00 = 0x00,
        Mode_01 = 0x01,
        Mode_02 = 0x02,
        Mode_03 = 0x03,
    }

    /// <summary>
    /// Since more than one interface can be used for one connector the IPort abstraction has been introduced.
    /// This interface describes methods that must be implemented in each IPort.
    /// </summary>
    public interface IPort
    {
        /// <summary>
        /// Check whether port is already opened by IPort implementation or not.
        /// </summary>
        /// <returns> 'true' if is already opened, 'false' otherwise </returns>
        bool IsOpen();

        /// <summary>
        /// Get how is this port called in the system.
        /// </summary>
        /// <returns></returns>
        string GetPortName();

        /// <summary>
        /// Applies RX8 params
        /// </summary>
        /// <param name="param"> Parameters dictionary</param>
        /// <param name="strError"> Erroe string</param>
        /// <returns></returns>
        int RX8_SetParams(Dictionary<String, Object> param, out String strError);

        /// <summary>
        /// Selects the interface used by the programmer.
        /// </summary>
        int SetProtocol(enum_Interfaces protocol, out String strError);

        /// <summary>
        /// Selects the connector used for the protocol.
        /// </summary>
        int SetProtocolConnector(int connector, out String strError);

        /// <summary>
        /// Return list of all baudrates for PPX8 (now programmer suppose this).
        /// </summary>
        /// <param name="baudRate">Result will be here</param>
        /// <returns></returns>
        int RX8_GetBaudRate(out int[] baudRate);

        /// <summary>
        /// Reads data from module
        /// </summary>
        /// <param name="dataOUT"> Data buffer </param>
        /// <returns></returns>
        int RX8_ReadData(out object dataOUT, out String strError);

        /// <summary>
        /// Flush buffers
        /// </summary>
        /// <param name="strError"></param>
        /// <returns></returns>
        int RX8_CleanUp(out String strError);

        /// <summary>
        /// Switches the connector to desired voltage (50V, 33V, 18V, 25V)
        /// </summary>
        /// <param name="voltage">Voltage, must be value from voltages array. </param>
        /// <param name="strError">Contains error after function returns</param>
        /// <returns>Result from HardwareControllerLib function</returns>
        int SetPowerVoltage(String voltage, out String strError);

        /// <summary>
        /// Returns programmer version
        /// </summary>
        /// <param name="version">Version</param>
        /// <param name="strError"></param>
        /// <returns></returns>
        int GetProgrammerVersion(out string version, out String strError);

        /// <summary>
        /// Returns programmer revision ID
        /// </summary>
        int GetProgrammerRevID(out int revID, out String strError);

        /// <summary>
        /// Returns programmer capabilities
        /// </summary>
        int GetProgrammerCapabilities(out object caps, out String strError);

        /// <summary>
        /// Turns power on
        /// </summary>
        int PowerOn(out String strError);

        /// <summary>
        /// Turns power off
        /// </summary>
        int PowerOff(out String strError);

        /// <summary>
        /// Reads power state
        /// </summary>
        int GetPower(out int power, out String strError);

        /// <summary>
        /// Reads power state and measured voltages
        /// </summary>
        int GetPower2(out int power, out int Voltage1, out int Voltage2, out String strError);

        /// <summary>
        /// Returns list of devices on the I2C bus
        /// </summary>
        int I2C_GetDeviceList(out object deviceList, out String strError);

        /// <summary>
        /// Resets the I2C bus
        /// </summary>
        int I2C_ResetBus(out String strError);

        /// <summary>
        /// Transfers data over the I2C bus
        /// </summary>
        int I2C_DataTransfer(int deviceAddr, int mode, int readLen, object dataIN, out object dataOUT, out String strError);

        /// <summary>
        /// Sets the I2C bus speed
        /// </summary>
        int I2C_SetSpeed(enum_I2CSpeed speed, out String strError);

        /// <summary>
        /// Configures the SPI bus
        /// </summary>
        int SPI_ConfigureBus(enum_SpiBitOrder BitOrder, enum_SpiMode mode, int freq, byte[] extra, out String strError);

        /// <summary>
        /// Transfers data over the SPI bus
        /// </summary>
        int SPI_DataTransfer(int mode, object dataIN, out object dataOUT, out String strError);

        /// <summary>
        /// Returns supported SPI frequencies
        /// </summary>
        int SPI_GetSupportedFreq(out object freq, out String strError);

        /// <summary>
        /// Transfers data through the USB to I2C bridge
        /// </summary>
        int USB2IIC_DataTransfer(object dataIN, out object dataOUT, out String strError);
    }
}
