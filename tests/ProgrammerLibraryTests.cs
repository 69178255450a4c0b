using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PP_COM_Wrapper;
using ProgrammerLibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs of ProgrammerOperations as its callers run them (new, SetPPCOM, setters, one job),
    /// on the COM stand-in's simulated chips (PP_SIMULATED_TARGET) and on hex files made here.
    /// </summary>
    public class ProgrammerLibraryTests : IDisposable
    {
        const string PORT = "MiniProg3/PL0004";
        const string PSOC4 = "CY8C4245AXI-483";
        static readonly byte[] PSOC4_ID = { 0x04, 0xC1, 0x11, 0x9A };

        static ProgrammerLibraryTests()
        {
            SimulatedProbe.Plug(PORT);
        }

        readonly PSoCProgrammerCOM_ObjectClass m_pp = new PSoCProgrammerCOM_ObjectClass();
        readonly List<string> m_Log = new List<string>();
        readonly List<int> m_Codes = new List<int>();

        public void Dispose()
        {
            string err;
            m_pp.ClosePort(out err);
        }

        ProgrammerOperations Open(string device, enumInterfaces protocol)
        {
            string err;
            Environment.SetEnvironmentVariable("PP_SIMULATED_TARGET", device);
            Assert.Equal(0, m_pp.OpenPort(PORT, out err));
            ProgrammerOperations ops = new ProgrammerOperations();
            ops.SetPPCOM(m_pp);
            ops.Event_AppendTextWithStyleToLog += (action, result, time, type) => m_Log.Add(result);
            ops.Event_IGenProg += (code, text) => m_Codes.Add(code);
            ops.SetProtocol(protocol);
            ops.SetDevice(device);
            ops.SetVerification(true);
            return ops;
        }

        static void Record(StringBuilder text, int offset, byte type, byte[] data)
        {
            byte sum = (byte)(data.Length + (offset >> 8) + offset + type + data.Sum(b => b));
            text.AppendFormat(":{0:X2}{1:X4}{2:X2}{3}{4:X2}\n", data.Length, offset & 0xFFFF, type,
                string.Concat(data.Select(b => b.ToString("X2"))), (byte)-sum);
        }

        /// <summary>An Intel-HEX file with the given regions (address, bytes).</summary>
        static string WriteHex(Dictionary<uint, byte[]> regions)
        {
            StringBuilder text = new StringBuilder();
            foreach (var region in regions)
                for (int i = 0; i < region.Value.Length; i += 16)
                {
                    uint addr = region.Key + (uint)i;
                    Record(text, 0, 4, new[] { (byte)(addr >> 24), (byte)(addr >> 16) });
                    Record(text, (int)addr, 0, region.Value.Skip(i).Take(16).ToArray());
                }
            Record(text, 0, 1, new byte[0]);
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text.ToString());
            return file;
        }

        static byte[] Pattern(int size, int seed)
        {
            return Enumerable.Range(0, size).Select(i => (byte)(i * 7 + seed)).ToArray();
        }

        /// <summary>A programmer hex: flash, checksum, protection, metadata with the ID, chip protection.</summary>
        static string DeviceHex(byte[] flash, byte[] id, int protectionSize, uint flashAddr = 0)
        {
            int sum = flash.Sum(b => b);
            return WriteHex(new Dictionary<uint, byte[]>
            {
                { flashAddr, flash },
                { 0x90300000, new[] { (byte)(sum >> 8), (byte)sum } },
                { 0x90400000, new byte[protectionSize] },
                { 0x90500000, new byte[] { 0, 1 }.Concat(id).Concat(new byte[6]).ToArray() },
                { 0x90600000, new byte[] { 1 } },
            });
        }

        static string PSoC4Hex(byte[] flash)
        {
            return DeviceHex(flash, PSOC4_ID, 0x8000 / 128 / 8);
        }

        // ---- PSoC 4 ----

        [Fact]
        public void PSoC4_ProgramWritesTheHexAndReadReturnsIt()
        {
            ProgrammerOperations ops = Open(PSOC4, enumInterfaces.SWD);
            byte[] flash = Pattern(0x8000, 1);
            ops.SetHexFile(PSoC4Hex(flash));
            Assert.Equal(0, ops.Program());
            Assert.Contains(7, m_Codes);
            Assert.Equal(0, ops.Read());
            Assert.Equal(flash, ops.m_baFlashImage);
        }
    }
}
