// Stand-in for the programmer probes on the USB bus (MiniProg3/4, KitProg/KitProg2, CMSIS-DAP
// kits, the USB-I2C bridge) as the programmer's COM server sees them: their names, identity,
// capabilities, target power and link settings. One static set of probes for the whole process,
// so every PSoCProgrammerCOM_ObjectClass (and the PP_ComLib_Wrapper stand-in) sees the same ones.
// Tests and examples plug and pull probes with Plug/Pull, which raise Connected/Disconnected.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PP_COM_Wrapper
{
    public class SimulatedProbe
    {
        // Caps bytes: [0] enumCanPowerDevice, [1] enumValidAcquireModes, [3] enumCanProgram
        // (bit 0 PSoC1, bit 1 USB probe), [4] enumInterfaces, [5] enumVoltages.
        private static readonly Dictionary<string, byte[]> m_CapsByType = new Dictionary<string, byte[]>
        {
            { "MiniProg3", new byte[] { 0x0F, 0x0F, 0, 0x03, 0x2F, 0x0F } },
            { "MiniProg4", new byte[] { 0x0F, 0x0B, 0, 0x00, 0x3D, 0x0F } },
            { "KitProg2",  new byte[] { 0x03, 0x09, 0, 0x00, 0x1C, 0x02 } },
            { "KitProg",   new byte[] { 0x03, 0x09, 0, 0x00, 0x0C, 0x02 } },
            { "CMSIS-DAP", new byte[] { 0x00, 0x01, 0, 0x00, 0x08, 0x00 } },
            { "Bridge",    new byte[] { 0x03, 0x00, 0, 0x00, 0x34, 0x03 } },
        };

        // ---- The probes plugged in when the process starts: one line each. ----
        private static readonly List<SimulatedProbe> m_Plugged = new List<SimulatedProbe>
        {
            new SimulatedProbe("MiniProg3/1A2B3C4D5E6F"),
            new SimulatedProbe("MiniProg4/0F1E2D3C4B5A"),
            new SimulatedProbe("KitProg2/11223344556677"),
            new SimulatedProbe("KitProg/AABBCCDDEEFF01"),
            new SimulatedProbe("CMSIS-DAP-(CY8CKIT-042)"),
            new SimulatedProbe("Bridge/0001"),
        };
        private static readonly List<WeakReference> m_Servers = new List<WeakReference>();

        public readonly string m_Name;
        public readonly string m_Type;
        public readonly byte[] m_Caps;
        public string m_Version;
        public int m_RevID = 7;
        /// <summary>The COM object that has the probe open, or null.</summary>
        public PSoCProgrammerCOM_ObjectClass m_Owner;

        public bool m_PowerOn;
        public string m_Voltage = "3.3";
        public enumInterfaces m_Protocol;
        public int m_Connector;
        public string m_AcquireMode = "Reset";
        public int m_ResetCount;
        public readonly Dictionary<int, int> m_Leds = new Dictionary<int, int>();
        public enumI2Cspeed m_I2CSpeed = enumI2Cspeed.CLK_100K;
        public enumSpiBitOrder m_SpiBitOrder;
        public enumSpiMode m_SpiMode;
        public int m_SpiFreq;
        public bool m_SwvSetup;
        /// <summary>Bytes the target sent on the SWV line and the probe has not handed on yet.</summary>
        public readonly Queue<byte> m_SwvReceived = new Queue<byte>();

        public SimulatedProbe(string name)
        {
            m_Name = name;
            m_Type = name.StartsWith("CMSIS-DAP") ? "CMSIS-DAP" : name.Split('/')[0];
            if (!m_CapsByType.TryGetValue(m_Type, out m_Caps))
                m_Caps = m_CapsByType["MiniProg4"];
            m_Version = m_Type + " Firmware 2.8";
        }

        /// <summary>The simulated probes plugged in now, in plug order.</summary>
        public static SimulatedProbe[] Plugged
        {
            get { lock (m_Plugged) return m_Plugged.ToArray(); }
        }

        public static SimulatedProbe Find(string name)
        {
            lock (m_Plugged)
                return m_Plugged.Find(p => p.m_Name == name);
        }

        /// <summary>Plugs a simulated probe in and raises Connected on every COM object.</summary>
        public static SimulatedProbe Plug(string name)
        {
            SimulatedProbe probe = new SimulatedProbe(name);
            lock (m_Plugged)
                m_Plugged.Add(probe);
            foreach (PSoCProgrammerCOM_ObjectClass server in Servers())
                server.RaiseConnected(name);
            return probe;
        }

        /// <summary>
        /// Pulls a simulated probe and raises Disconnected on every COM object. While its handlers
        /// run, IsPortOpen already answers 0 for it and the owner can still close it; afterwards it
        /// is closed.
        /// </summary>
        public static bool Pull(string name)
        {
            SimulatedProbe probe = Find(name);
            if (probe == null)
                return false;
            lock (m_Plugged)
                m_Plugged.Remove(probe);
            foreach (PSoCProgrammerCOM_ObjectClass server in Servers())
                server.RaiseDisconnected(name);
            if (probe.m_Owner != null)
                probe.m_Owner.Release(probe);
            return true;
        }

        internal static void AddServer(PSoCProgrammerCOM_ObjectClass server)
        {
            lock (m_Servers)
                m_Servers.Add(new WeakReference(server));
        }

        private static List<PSoCProgrammerCOM_ObjectClass> Servers()
        {
            List<PSoCProgrammerCOM_ObjectClass> list = new List<PSoCProgrammerCOM_ObjectClass>();
            lock (m_Servers)
            {
                m_Servers.RemoveAll(w => !w.IsAlive);
                foreach (WeakReference w in m_Servers)
                {
                    PSoCProgrammerCOM_ObjectClass server = w.Target as PSoCProgrammerCOM_ObjectClass;
                    if (server != null)
                        list.Add(server);
                }
            }
            return list;
        }

        /// <summary>Millivolts for a voltage string the probe supports ("5.0", "3.3", "2.5", "1.8"), else 0.</summary>
        public int VoltageToMillivolts(string voltage)
        {
            double volts;
            if (voltage == null || !double.TryParse(voltage, NumberStyles.Float, CultureInfo.InvariantCulture, out volts))
                return 0;
            int mV = (int)Math.Round(volts * 1000);
            int mask = mV == 5000 ? 0x01 : mV == 3300 ? 0x02 : mV == 2500 ? 0x04 : mV == 1800 ? 0x08 : 0;
            return (m_Caps[5] & mask) != 0 ? mV : 0;
        }

        /// <summary>Target supply in millivolts as the probe measures it: 0 while the power is off.</summary>
        public int MeasuredMillivolts()
        {
            return m_PowerOn ? VoltageToMillivolts(m_Voltage) : 0;
        }

        /// <summary>The target sends bytes on its SWV/UART line; SWV_ReadData hands them on.</summary>
        public void SwvTransmit(byte[] data)
        {
            lock (m_SwvReceived)
                foreach (byte b in data)
                    m_SwvReceived.Enqueue(b);
        }
    }
}
