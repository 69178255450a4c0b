// Example of the port library (010): a probe with target power, I2C and SPI, and an RX8 read from a
// serial device. Usage: PortLibraryExample.exe [serial port] [serial device's other end]
// (the README shows how socat makes that pair); without them the RX8 part is left out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using PortLibrary;

namespace PortLibraryExample
{
    class Program
    {
        /// <summary>
        /// A negative result counts as failure: the step and its error text are printed and the
        /// process exits with code 1. Otherwise the result is passed back unchanged.
        /// </summary>
        static int Check(int hr, string what, string strError)
        {
            Console.WriteLine(what + ": " + (hr >= 0 ? "OK" : "failed, " + strError));
            if (hr < 0)
                Environment.Exit(1);
            return hr;
        }

        static int Main(string[] args)
        {
            string err;
            object data;
            // Initialize comes before any other port call, and Finalize at the end balances it.
            Check(Port.Initialize(out err), "Initialize", err);
            Check(Port.GetPorts(out data, out err), "GetPorts", err);
            string[] ports = (string[])data;
            Console.WriteLine("  " + string.Join(", ", ports));

            // The first probe that offers both I2C and SPI.
            string probe = Array.Find(ports, name => Port.GetProgrammerCapsByName(name, out data, out err) >= 0
                && (((byte[])data)[4] & (int)(enum_Interfaces.I2C | enum_Interfaces.SPI)) == (int)(enum_Interfaces.I2C | enum_Interfaces.SPI));
            IPort port;
            bool fwUpgrade;
            // Array.Find returns null when no port offers both interfaces.
            Check(Port.OpenPort(probe, out port, out fwUpgrade, out err), "OpenPort " + probe, err);
            // The voltage is set before PowerOn switches the target supply on.
            Check(port.SetPowerVoltage("3.3", out err), "SetPowerVoltage 3.3", err);
            Check(port.PowerOn(out err), "PowerOn", err);
            int power, mV1, mV2;
            Check(port.GetPower2(out power, out mV1, out mV2, out err), "GetPower2", err);
            Console.WriteLine("  power " + power + ", " + mV1 + " mV, " + mV2 + " mV");

            Check(port.SetProtocol(enum_Interfaces.I2C, out err), "SetProtocol I2C", err);
            Check(port.I2C_SetSpeed(enum_I2CSpeed.CLK_400K, out err), "I2C_SetSpeed 400k", err);
            Check(port.I2C_GetDeviceList(out data, out err), "I2C_GetDeviceList", err);
            byte[] devices = (byte[])data;
            Console.WriteLine("  devices: " + BitConverter.ToString(devices));
            // The stand-in's plain register device answers at 0x50.
            byte slave = 0x50;
            byte[] sent = { 0x10, 0xCA, 0xFE, 0x42 };
            // The first byte written, 0x10, is the register address, followed by the three data
            // bytes.
            Check(port.I2C_DataTransfer(slave, 0, 0, sent, out data, out err), "I2C write to 0x" + slave.ToString("X2") + ": " + BitConverter.ToString(sent), err);
            // Writing only the address moves the register pointer back to 0x10, so the following
            // 3-byte read should return CA-FE-42 from the device at 0x50.
            Check(port.I2C_DataTransfer(slave, 0, 0, new byte[] { 0x10 }, out data, out err), "I2C write register pointer 0x10", err);
            // Going by the labels on these calls, a second argument of 1 with a count and null
            // data reads that many bytes, while 0 with a byte array writes those bytes.
            Check(port.I2C_DataTransfer(slave, 1, 3, null, out data, out err), "I2C read 3 bytes", err);
            Console.WriteLine("  read back: " + BitConverter.ToString((byte[])data));

            Check(port.SetProtocol(enum_Interfaces.SPI, out err), "SetProtocol SPI", err);
            Check(port.SPI_GetSupportedFreq(out data, out err), "SPI_GetSupportedFreq", err);
            // The bus is configured at the first frequency in the returned list.
            int freq = ((int[])data)[0];
            Check(port.SPI_ConfigureBus(enum_SpiBitOrder.MSB, enum_SpiMode.Mode_00, freq, null, out err), "SPI_ConfigureBus " + freq, err);
            foreach (byte[] mosi in new[] { new byte[] { 1, 2, 3, 4 }, new byte[] { 5, 6, 7, 8 } })
            {
                // Each transfer sends four bytes and prints what came back during that transfer.
                Check(port.SPI_DataTransfer(0, mosi, out data, out err), "SPI transfer " + BitConverter.ToString(mosi), err);
                Console.WriteLine("  received: " + BitConverter.ToString((byte[])data));
            }
            // Target power is switched off before the port is closed.
            Check(port.PowerOff(out err), "PowerOff", err);
            Check(Port.ClosePort(ref port, out err), "ClosePort", err);

            // The serial part runs only with exactly two arguments: the port to read and the other
            // end to write to.
            if (args.Length == 2)
            {
                Check(Port.OpenPort(args[0], out port, out fwUpgrade, out err), "OpenPort " + args[0], err);
                Check(port.SetProtocol(enum_Interfaces.RX8, out err), "SetProtocol RX8", err);
                Dictionary<string, object> param = new Dictionary<string, object>
                {
                    { RX8_Settings.key_BITS_PER_SEC, 115200 }, { RX8_Settings.key_DATA_BITS, 8 },
                    { RX8_Settings.key_STOP_BITS, 0 }, { RX8_Settings.key_PARITY, 0 },
                };
                Check(port.RX8_SetParams(param, out err), "RX8_SetParams 115200 8N1", err);
                byte[] line = System.Text.Encoding.ASCII.GetBytes("RX8 hello");
                // The bytes are written to the other end of the serial pair, so they arrive at the
                // port opened in RX8 mode.
                using (FileStream device = new FileStream(args[1], FileMode.Open, FileAccess.Write))
                    device.Write(line, 0, line.Length);
                Console.WriteLine("device sent: " + BitConverter.ToString(line));
                List<byte> received = new List<byte>();
                // The loop polls at most 20 times, 100 ms apart, which is about 2 s. It stops
                // early once all 9 bytes of "RX8 hello" have been received.
                for (int i = 0; i < 20 && received.Count < line.Length; i++)
                {
                    Thread.Sleep(100);
                    Check(port.RX8_ReadData(out data, out err), "RX8_ReadData", err);
                    received.AddRange((byte[])data);
                }
                Console.WriteLine("  received: " + BitConverter.ToString(received.ToArray()));
                Check(Port.ClosePort(ref port, out err), "ClosePort", err);
            }
            // Finalize runs only after every opened port has been closed.
            Check(Port.Finalize(out err), "Finalize", err);
            // The process reaches 0 only when every step succeeded, because a failure has already
            // exited with 1.
            return 0;
        }
    }
}
