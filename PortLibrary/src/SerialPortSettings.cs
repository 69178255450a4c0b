/*
 * Carries the baud rate, data bits, stop bits and parity used to configure the serial transport.
 */
namespace PortLibrary
{
    public class SerialPortSettings
    {
        public SerialPort.LineSpeed baud = SerialPort.LineSpeed.Baud_115200;
        public SerialPort.ByteSize dataBits = SerialPort.ByteSize.Eight;
        /// <summary>
        /// Stop bits and parity get their enums' zero values unless the caller sets them.
        /// </summary>
        public SerialPort.StopBits stopBit;
        public SerialPort.Parity parity;
    }
}
