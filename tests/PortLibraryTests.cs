/*
 * Exercises the static Port API against simulated probes: opening and closing, power, I2C, SPI, a
 * serial RX8 port on a socat pseudo-terminal pair, and attach and remove events. The static
 * constructor initializes Port and plugs one probe before any test runs. Open and Close wrap the
 * out-parameter calls, and Open asserts success, so a test fails at once if its port cannot be
 * opened.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using PortLibrary;
using PP_COM_Wrapper;
using Xunit;

namespace Tests
{
    // Port keeps one static state, so these tests run one after another in this class.
    public class PortLibraryTests
    {
        const string Probe = "MiniProg4/PORTLIBTEST";

        static PortLibraryTests()
        {
            string err;
            // Port is initialized before the probe is plugged; its error string is not checked.
            Port.Initialize(out err);
            SimulatedProbe.Plug(Probe);
        }

        static IPort Open(string name)
        {
            IPort port;
            bool fwUpgrade;
            string err;
            Assert.Equal(0, Port.OpenPort(name, out port, out fwUpgrade, out err));
            return port;
        }

        static void Close(IPort port)
        {
            string err;
            // The close result is not checked here; tests check closure through IsPortOpen and
            // IsOpen.
            Port.ClosePort(ref port, out err);
        }

        [Fact]
        public void GetPorts_ListsTheProbes()
        {
            object ports;
            string err;
            Assert.Equal(0, Port.GetPorts(out ports, out err));
            Assert.Contains(Probe, (string[])ports);
            Assert.Contains("Bridge/0001", (string[])ports);
        }

        [Fact]
        public void OpenPort_ThenClosePort()
        {
            IPort port = Open(Probe);
            Assert.True(Port.IsPortOpen());
            // Opening a port that is already open returns the same IPort object.
            Assert.Same(port, Open(Probe));
            Close(port);
            Assert.False(Port.IsPortOpen());
            // After closing, both the library and the port object report closed.
            Assert.False(port.IsOpen());
        }

        [Fact]
        public void OpenPort_UnknownPortFails()
        {
            IPort port;
            bool fwUpgrade;
            string err;
            Assert.NotEqual(0, Port.OpenPort("MiniProg3/NOTPLUGGED", out port, out fwUpgrade, out err));
            // A failed open leaves port null, a non-empty error and no open port.
            Assert.Null(port);
            Assert.NotEqual("", err);
            Assert.False(Port.IsPortOpen());
        }

        [Fact]
        public void Power_FollowsVoltageAndSwitch()
        {
            IPort port = Open(Probe);
            string err;
            int power, mV1, mV2;
            Assert.Equal(0, port.SetPowerVoltage("1.8", out err));
            Assert.Equal(0, port.PowerOn(out err));
            port.GetPower2(out power, out mV1, out mV2, out err);
            // Bit 0 of power is the on flag, and mV1 reads 1800 after asking for 1.8.
            Assert.Equal(new[] { 1, 1800 }, new[] { power & 1, mV1 });
            Assert.NotEqual(0, port.SetPowerVoltage("4.2", out err));
            Assert.Equal(0, port.PowerOff(out err));
            port.GetPower(out power, out err);
            Assert.Equal(0, power & 1);
            Close(port);
        }

        [Fact]
        public void I2C_ScanWriteAndReadBack()
        {
            IPort port = Open(Probe);
            string err;
            object data;
            Assert.Equal(0, port.SetProtocol(enum_Interfaces.I2C, out err));
            Assert.Equal(0, port.I2C_GetDeviceList(out data, out err));
            Assert.Contains((byte)0x50, (byte[])data);
            // The first written byte acts as the device's pointer: writing 1, 2, 3 from 0x20 and
            // then pointing at 0x21 makes the two-byte read return 2, 3.
            Assert.Equal(0, port.I2C_DataTransfer(0x50, 0, 0, new byte[] { 0x20, 1, 2, 3 }, out data, out err));
            Assert.Equal(0, port.I2C_DataTransfer(0x50, 0, 0, new byte[] { 0x21 }, out data, out err));
            Assert.Equal(0, port.I2C_DataTransfer(0x50, 1, 2, null, out data, out err));
            Assert.Equal(new byte[] { 2, 3 }, (byte[])data);
            // Address 0x51 is not on the bus, so the transfer returns non-zero.
            Assert.NotEqual(0, port.I2C_DataTransfer(0x51, 1, 1, null, out data, out err));
            Close(port);
        }

        [Fact]
        public void SPI_TransferShiftsThroughTheDevice()
        {
            IPort port = Open(Probe);
            string err;
            object data;
            Assert.Equal(0, port.SetProtocol(enum_Interfaces.SPI, out err));
            Assert.Equal(0, port.SPI_ConfigureBus(enum_SpiBitOrder.MSB, enum_SpiMode.Mode_00, 1500, null, out err));
            // This first transfer's reply is not checked; it only shifts 9, 8, 7, 6 into the
            // device.
            port.SPI_DataTransfer(0, new byte[] { 9, 8, 7, 6 }, out data, out err);
            // Sending zeros shifts out what the device held from the previous transfer, so the
            // same bytes come back in order.
            Assert.Equal(0, port.SPI_DataTransfer(0, new byte[] { 0, 0, 0, 0 }, out data, out err));
            Assert.Equal(new byte[] { 9, 8, 7, 6 }, (byte[])data);
            Close(port);
        }

        [Fact]
        public void RX8_ReadsWhatTheSerialDeviceSent()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string portName = Path.Combine(dir, "port"), device = Path.Combine(dir, "device");
            // socat links two pseudo-terminals: the library opens one end by path, and the test
            // writes to the other end as the serial device.
            Process socat = Process.Start("socat", "pty,raw,echo=0,link=" + portName + " pty,raw,echo=0,link=" + device);
            try
            {
                // Waits up to five seconds for socat to create both links.
                for (int i = 0; i < 50 && !(File.Exists(portName) && File.Exists(device)); i++)
                    Thread.Sleep(100);
                IPort port = Open(portName);
                string err;
                object data;
                Assert.Equal(0, port.SetProtocol(enum_Interfaces.RX8, out err));
                Dictionary<string, object> param = new Dictionary<string, object>
                {
                    { RX8_Settings.key_BITS_PER_SEC, 9600 }, { RX8_Settings.key_DATA_BITS, 8 },
                    { RX8_Settings.key_STOP_BITS, 0 }, { RX8_Settings.key_PARITY, 0 },
                };
                Assert.Equal(0, port.RX8_SetParams(param, out err));
                File.WriteAllBytes(device, new byte[] { 0x55, 0xAA, 0x0D });
                List<byte> received = new List<byte>();
                // Bytes can arrive over several reads, so results are accumulated over up to 50
                // polls of 100 ms until three bytes are in.
                for (int i = 0; i < 50 && received.Count < 3; i++)
                {
                    Thread.Sleep(100);
                    Assert.Equal(0, port.RX8_ReadData(out data, out err));
                    received.AddRange((byte[])data);
                }
                Assert.Equal(new byte[] { 0x55, 0xAA, 0x0D }, received.ToArray());
                Close(port);
            }
            finally
            {
                // Killing socat removes the terminal pair even when an assertion failed.
                socat.Kill();
            }
        }

        [Fact]
        public void DeviceEvents_RemovalClosesTheOpenPort()
        {
            List<string> attached = new List<string>(), removed = new List<string>();
            // Each handler records the name and whether a port was open when it ran. Contains
            // compares whole items, so finding the plain name in removed shows the port was
            // already closed when DeviceRemoved fired.
            DeviceChangedHandler onAttached = name => attached.Add(name + (Port.IsPortOpen() ? " open" : ""));
            DeviceChangedHandler onRemoved = name => removed.Add(name + (Port.IsPortOpen() ? " open" : ""));
            Port.DeviceAttached += onAttached;
            Port.DeviceRemoved += onRemoved;
            try
            {
                SimulatedProbe.Plug("KitProg2/EVENTS");
                Open("KitProg2/EVENTS");
                SimulatedProbe.Pull("KitProg2/EVENTS");
            }
            finally
            {
                // The handlers are removed in finally because the events are static and would
                // otherwise keep firing during later tests.
                Port.DeviceAttached -= onAttached;
                Port.DeviceRemoved -= onRemoved;
            }
            Assert.Contains("KitProg2/EVENTS", attached);
            Assert.Contains("KitProg2/EVENTS", removed);
            Assert.False(Port.IsPortOpen());
        }
    }
}
