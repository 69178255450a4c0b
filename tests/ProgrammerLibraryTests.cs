/*
 * Drives ProgrammerOperations through whole jobs on simulated chips. Open chooses the chip through
 * SimulatedTarget.SETTING, plugs a probe, opens it on a PSoCProgrammerCOM_ObjectClass, and hands
 * that object and the log and code handlers to a new ProgrammerOperations; Dispose closes the port
 * and pulls the probe. WriteHex turns address-to-bytes regions into Intel HEX, and DeviceHex adds
 * the checksum, protection, metadata and chip protection regions a device hex carries.
 * RunEveryFlashJob runs the shared program, read, checksum, read-to-hex, verify, erase and patch
 * sequence, while the other tests target one job or family detail. Success is a return code of 0,
 * checked together with the collected log lines, codes and memory read back.
 */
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
    /// <summary>PP_SIMULATED_TARGET is the process's, so these tests run alone.</summary>
    [CollectionDefinition("ProgrammerLibrary", DisableParallelization = true)]
    public class ProgrammerLibraryCollection { }

    /// <summary>
    /// The jobs of ProgrammerOperations as its callers run them (new, SetPPCOM, setters, one job),
    /// on the COM stand-in's simulated chips (PP_SIMULATED_TARGET) and on hex files made here.
    /// </summary>
    [Collection("ProgrammerLibrary")]
    public class ProgrammerLibraryTests : IDisposable
    {
        /// <summary>
        /// Plugged by Open and pulled by Dispose in each test; TT_BRIDGE is used only by the Gen4
        /// back-to-back test.
        /// </summary>
        const string PORT = "MiniProg3/PL0004";
        const string TT_BRIDGE = "TrueTouch Bridge/PL0004";
        const string PSOC4 = "CY8C4245AXI-483";
        /// <summary>
        /// DeviceHex puts these bytes into the metadata region, and GetSiliconId must return the
        /// same bytes for the PSOC4 chip.
        /// </summary>
        static readonly byte[] PSOC4_ID = { 0x04, 0xC1, 0x11, 0x9A };

        /// <summary>
        /// One COM object per test. ProgrammerOperations gets it through SetPPCOM, and tests also
        /// call it directly to read the probe and memory.
        /// </summary>
        readonly PSoCProgrammerCOM_ObjectClass m_pp = new PSoCProgrammerCOM_ObjectClass();
        /// <summary>
        /// Filled by the handlers Open attaches: the result text of each log line and each
        /// Event_IGenProg code.
        /// </summary>
        readonly List<string> m_Log = new List<string>();
        readonly List<int> m_Codes = new List<int>();

        /// <summary>
        /// The port this test plugged, so Dispose pulls the right one.
        /// </summary>
        string m_Port;

        /// <summary>The test's probe is plugged for the test only.</summary>
        public void Dispose()
        {
            string err;
            // The close result and its error text are ignored, and the pull still runs.
            m_pp.ClosePort(out err);
            SimulatedProbe.Pull(m_Port);
        }

        ProgrammerOperations Open(string device, enumInterfaces protocol, string port = PORT)
        {
            string err;
            // The chip is chosen before the probe is plugged and opened, and it stays set for the
            // process until the next Open.
            Environment.SetEnvironmentVariable(SimulatedTarget.SETTING, device);
            SimulatedProbe.Plug(m_Port = port);
            // OpenPort returns 0 on success.
            Assert.Equal(0, m_pp.OpenPort(port, out err));
            ProgrammerOperations ops = new ProgrammerOperations();
            ops.SetPPCOM(m_pp);
            ops.Event_AppendTextWithStyleToLog += (action, result, time, type) => m_Log.Add(result);
            ops.Event_IGenProg += (code, text) => m_Codes.Add(code);
            // Protocol, device and verification are set before any job; the tests change
            // everything else through the other setters.
            ops.SetProtocol(protocol);
            ops.SetDevice(device);
            ops.SetVerification(true);
            ops.SetCreatorMode(false); // static: another caller may have left it on
            return ops;
        }

        /// <summary>
        /// The same record writer as in PortManagerTests: count, low 16 address bits, type, data,
        /// and a checksum that brings the record's bytes to zero modulo 256.
        /// </summary>
        static void Record(StringBuilder text, int offset, byte type, byte[] data)
        {
            byte sum = (byte)(data.Length + (offset >> 8) + offset + type + data.Sum(b => b));
            text.AppendFormat(":{0:X2}{1:X4}{2:X2}{3}{4:X2}\n", data.Length, offset & 0xFFFF, type,
                string.Concat(data.Select(b => b.ToString("X2"))), (byte)-sum);
        }

        /// <summary>An Intel-HEX file with the given regions (address, bytes).</summary>
        static string WriteHex(Dictionary<uint, byte[]> regions)
        {
            // A region with no bytes writes no records, which is how DeviceHex leaves out an empty
            // user NVL or a protection size of 0. Each chunk of up to 16 bytes gets a type 4
            // record with the upper address half, for example :0200000490303A for 0x90300000,
            // followed by its data record.
            StringBuilder text = new StringBuilder();
            foreach (var region in regions)
                for (int i = 0; i < region.Value.Length; i += 16)
                {
                    uint addr = region.Key + (uint)i;
                    Record(text, 0, 4, new[] { (byte)(addr >> 24), (byte)(addr >> 16) });
                    // The cast turns addresses above 0x7FFFFFFF into negative ints; Record still
                    // uses only their low 16 bits.
                    Record(text, (int)addr, 0, region.Value.Skip(i).Take(16).ToArray());
                }
            Record(text, 0, 1, new byte[0]);
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text.ToString());
            return file;
        }

        static byte[] Pattern(int size, int seed)
        {
            // Pattern(4, 1) is 1, 8, 15, 22; the byte cast wraps larger values, so i = 40 with
            // seed 1 gives 281 - 256 = 25.
            return Enumerable.Range(0, size).Select(i => (byte)(i * 7 + seed)).ToArray();
        }

        /// <summary>A programmer hex: flash, user NVL, checksum, protection, metadata with the ID, chip protection.</summary>
        static string DeviceHex(byte[] flash, byte[] id, int protectionSize, uint flashAddr = 0, byte[] userNvl = null)
        {
            // The checksum region is the 16-bit flash sum, high byte first; the byte casts drop
            // higher bits, so 0x3FC01 is written as 0xFC, 0x01.
            int sum = flash.Sum(b => b);
            // User NVL defaults to an empty region that WriteHex skips. Metadata is 12 bytes: 0,
            // 1, the four ID bytes and six zeros.
            return WriteHex(new Dictionary<uint, byte[]>
            {
                { 0x90000000, userNvl ?? new byte[0] },
                { flashAddr, flash },
                { 0x90300000, new[] { (byte)(sum >> 8), (byte)sum } },
                { 0x90400000, new byte[protectionSize] },
                { 0x90500000, new byte[] { 0, 1 }.Concat(id).Concat(new byte[6]).ToArray() },
                { 0x90600000, new byte[] { 1 } },
            });
        }

        static string PSoC4Hex(byte[] flash)
        {
            // Protection size 0x8000 / 128 / 8 = 32 bytes for the 0x8000-byte PSoC 4 flash.
            return DeviceHex(flash, PSOC4_ID, 0x8000 / 128 / 8);
        }

        // ---- PSoC 4 ----

        /// <summary>Every flash job on a PSoC 4 hex; Patch rewrites only the erased row.</summary>
        [Fact]
        public void PSoC4_EveryJobRunsOnItsHex()
        {
            ProgrammerOperations ops = Open(PSOC4, enumInterfaces.SWD);
            byte[] flash = Pattern(0x8000, 1);
            RunEveryFlashJob(ops, PSoC4Hex(flash), flash);
            // Code 7 must be among the raised codes. The log's one distinct block is what Patch
            // rewrote after RunEveryFlashJob erased block 1.
            Assert.Contains(7, m_Codes);
            Assert.Contains(m_Log, line => line.Contains("Distinct  Blocks:    1"));
        }

        /// <summary>The mode 012 uses: Creator mode, no acquire, the ID read through the debug port.</summary>
        [Fact]
        public void PSoC4_ProgramDebuggerProgramsAndVerifies()
        {
            ProgrammerOperations ops = Open(PSOC4, enumInterfaces.SWD);
            string hex = PSoC4Hex(Pattern(0x8000, 2));
            ops.SetHexFile(hex);
            ops.SetAutoChipDetection(true);
            ops.SetPartialProgram(true);
            ops.SetChipLock(false);
            // Creator mode is static, so the finally turns it off even when the assert throws.
            // Open also clears it for later tests.
            ops.SetCreatorMode(true);
            try
            {
                Assert.Equal(0, ops.PSoC3_Program_Debugger());
            }
            finally
            {
                ops.SetCreatorMode(false);
            }
            // Verify runs after Creator mode is off again.
            Assert.Equal(0, ops.Verify());
        }

        [Fact]
        public void PSoC4_CheckSumAndCustomChecksumMatchTheHex()
        {
            ProgrammerOperations ops = Open(PSOC4, enumInterfaces.SWD);
            byte[] flash = Pattern(0x8000, 5);
            ops.SetHexFile(PSoC4Hex(flash));
            Assert.Equal(0, ops.Program());
            // After Program, CheckSum stores the device sum in m_usChecksum, which must equal the
            // flash sum cut to 16 bits.
            Assert.Equal(0, ops.CheckSum());
            Assert.Equal(flash.Sum(b => b) & 0xFFFF, ops.m_usChecksum);

            // The range is inclusive: 0x100 to 0x2FF covers 0x200 bytes, matched by
            // Skip(0x100).Take(0x200) below.
            ops.SetCustomChecksumAddressRanges(new List<uint[]> { new uint[] { 0x100, 0x2FF } });
            Assert.Equal(0, ops.CustomChecksum());
            List<uint[]> ranges;
            uint[] total;
            Assert.Equal(0, ops.GetCustomChecksumResults(out ranges, out total));
            // The range's first entry must equal that byte sum, and its second entry must equal
            // the first.
            Assert.Equal((uint)flash.Skip(0x100).Take(0x200).Sum(b => b), ranges[0][0]);
            Assert.Equal(ranges[0][0], ranges[0][1]);
        }

        [Fact]
        public void PSoC4_EraseAllAndEraseBlockClearFlash()
        {
            ProgrammerOperations ops = Open(PSOC4, enumInterfaces.SWD);
            byte[] flash = Pattern(0x8000, 7);
            ops.SetHexFile(PSoC4Hex(flash));
            Assert.Equal(0, ops.Program());
            // With 128-byte blocks, block 3 is bytes 384 to 511. They read back as zero, while
            // everything from byte 512 on keeps the programmed pattern.
            Assert.Equal(0, ops.EraseBlock(3, 0));
            Assert.Equal(0, ops.Read());
            Assert.Equal(new byte[128], ops.m_baFlashImage.Skip(3 * 128).Take(128));
            Assert.Equal(flash.Skip(4 * 128), ops.m_baFlashImage.Skip(4 * 128));
            // 0x8000 / 128 gives 256 blocks numbered 0 to 255, so block 256 is out of range and
            // fails.
            Assert.NotEqual(0, ops.EraseBlock(256, 0));
            Assert.Equal(0, ops.EraseAll());
            Assert.Equal(0, ops.Read());
            // After EraseAll every byte read back is zero.
            Assert.All(ops.m_baFlashImage, b => Assert.Equal(0, b));
        }

        [Fact]
        public void PSoC4_SocketChipSiliconIdAndMemoryLists()
        {
            ProgrammerOperations ops = Open(PSOC4, enumInterfaces.SWD);
            string family, device;
            int flashSize, revision;
            byte[] id;
            // Detection reports the name set in Open, a flash size of 0x8000, and PSOC4_ID.
            Assert.Equal(0, ops.GetSocketChip(out family, out device, out flashSize));
            Assert.Equal(PSOC4, device);
            Assert.Equal(0x8000, flashSize);
            Assert.Equal(0, ops.GetSiliconId(out id, out revision));
            Assert.Equal(PSOC4_ID, id);

            List<ProgrammerLibrary.MemDescriptors.CyMemBase> list;
            ops.SetHexFile(PSoC4Hex(Pattern(0x8000, 9)));
            // The list scanned from the hex and the one scanned from the device each hold exactly
            // one 0x8000-byte entry.
            Assert.Equal(0, ops.ScanMemListFromHex(out list));
            Assert.Equal(0x8000, list.Single().Size);
            Assert.Equal(0, ops.ScanMemListFromDevice(out list));
            Assert.Equal(0x8000, list.Single().Size);
        }

        /// <summary>A hex built for another chip stops programming before the erase.</summary>
        [Fact]
        public void PSoC4_HexForAnotherChipIsRefused()
        {
            ProgrammerOperations ops = Open(PSOC4, enumInterfaces.SWD);
            byte[] flash = Pattern(0x8000, 10);
            ops.SetHexFile(PSoC4Hex(flash));
            // A first Program with the matching hex sets the baseline that the refused hex must
            // leave untouched.
            Assert.Equal(0, ops.Program());
            // Different ID bytes with the same 32-byte protection size.
            ops.SetHexFile(DeviceHex(Pattern(0x8000, 11), new byte[] { 0x11, 0xA5, 0x11, 0x9A }, 32));
            // The refusal comes with code 100 and a "does not match" log line. The read-back still
            // equals the first image, so nothing was erased or rewritten.
            Assert.NotEqual(0, ops.Program());
            Assert.Contains(100, m_Codes);
            Assert.Contains(m_Log, line => line.Contains("does not match"));
            Assert.Equal(0, ops.Read());
            Assert.Equal(flash, ops.m_baFlashImage);
        }

        [Fact]
        public void UpgradeFirmwareRunsEveryStepAndTheProbeRunsTheNewFirmware()
        {
            ProgrammerOperations ops = Open(PSOC4, enumInterfaces.SWD);
            Assert.Equal(0, ops.UpgradeFirmware());
            string version, err;
            // After the upgrade, the COM object reports the newer firmware string.
            m_pp.GetProgrammerVersion(out version, out err);
            Assert.Equal("MiniProg3 Firmware 2.9", version);
        }

        /// <summary>PSoC 6 eFuse is written only where the caller selected it in the memory list.</summary>
        [Fact]
        public void PSoC6_SelectedEfuseCustomDataIsProgrammedAndVerified()
        {
            ProgrammerOperations ops = Open("CY8C6136BZI-F14", enumInterfaces.SWD);
            byte[] flash = Pattern(0x1000, 16);
            int sum = flash.Sum(b => b);
            // 0x1000 bytes of flash at 0x10000000, no protection region, and the eFuse data at
            // 0x90700200.
            ops.SetHexFile(WriteHex(new Dictionary<uint, byte[]>
            {
                { 0x10000000, flash },
                { 0x90300000, new[] { (byte)(sum >> 8), (byte)sum } },
                { 0x90500000, new byte[] { 0, 1, 0xE2, 0x06, 0x21, 0x00, 0, 0, 0, 0, 0, 0 } },
                { 0x90700200, EfuseCustomBits },
            }));
            List<ProgrammerLibrary.MemDescriptors.CyMemBase> list;
            Assert.Equal(0, ops.ScanMemListFromHex(out list));
            var efuse = list.Single(m => m.MemoryType == ProgrammerLibrary.MemDescriptors.CyMemType.eFuseBlock);
            // The scan leaves eFuse unselected. The test selects the block and its first sector,
            // then hands the list back through SetMemList.
            Assert.False(efuse.Selected);
            efuse.Selected = efuse.SectorsList[0].Selected = true;
            ops.SetMemList(list, true);
            // Program and Verify now cover the selected eFuse as well.
            Assert.Equal(0, ops.Program());
            Assert.Equal(0, ops.Verify());
        }

        /// <summary>The eFuse customer data both PSoC 6 tests program (eFuse bits only ever set).</summary>
        static readonly byte[] EfuseCustomBits = Enumerable.Range(0, 0x200).Select(i => (byte)(i % 3 == 0 ? 1 : 0)).ToArray();

        static byte[] Words(params uint[] words)
        {
            // BitConverter uses the machine's byte order, little-endian on x86 and x64, so
            // Words(0x10000900) gives 00 09 00 10.
            return words.SelectMany(w => BitConverter.GetBytes(w)).ToArray();
        }

        /// <summary>
        /// PSoC 6 external (SMIF) memory: the hex's TOC2 points at the SMIF configuration in flash
        /// (block, one memory-mapped slave at 0x18000000, its device); the data goes in through the
        /// flash loader of FlashLoaders/AlgoList.xml.
        /// </summary>
        [Fact]
        public void PSoC6_SmifDataIsProgrammedThroughTheFlashLoader()
        {
            ProgrammerOperations ops = Open("CY8C6136BZI-F14", enumInterfaces.SWD);
            byte[] flash = Pattern(0x1000, 17);
            // Each structure sits at the flash offset the previous one points to through base
            // 0x10000000: 0x800 holds 0x10000900, 0x900 holds 0x10000A00, 0xA00 holds 0x10000B00,
            // 0xB00 holds the slave with 0x18000000 and 0x10000C00, and 0xC00 holds the device
            // words.
            Array.Copy(Words(0x10000900), 0, flash, 0x800, 4);
            Array.Copy(Words(1, 0x10000A00, 1, 0), 0, flash, 0x900, 16);
            Array.Copy(Words(0x10000B00), 0, flash, 0xA00, 4);
            Array.Copy(Words(0, 2 /* memory mapped */, 0, 0x18000000, 0x10000, 0, 0x10000C00), 0, flash, 0xB00, 28);
            Array.Copy(Words(3, 0x10000, 3, 6, 0, 0, 0x1000, 0, 0, 0x100, 0, 0, 0, 0, 0, 0, 100, 1000, 10), 0, flash, 0xC00, 76);
            // TOC2 is 0x200 bytes with only offset 0xC set, pointing at flash offset 0x800, where
            // the chain starts.
            byte[] toc2 = new byte[0x200];
            Array.Copy(Words(0x10000800), 0, toc2, 0xC, 4);
            byte[] smif = Pattern(0x2000, 18);
            // The sum is taken after the copies, so the checksum covers the patched flash.
            int sum = flash.Sum(b => b);
            // A local function, so the mismatch hex below differs from the first only in its SMIF
            // data.
            string SmifHex(byte[] smifData) => WriteHex(new Dictionary<uint, byte[]>
            {
                { 0x10000000, flash },
                { 0x16007C00, toc2 },
                { 0x18000000, smifData },
                { 0x90300000, new[] { (byte)(sum >> 8), (byte)sum } },
                { 0x90500000, new byte[] { 0, 1, 0xE2, 0x06, 0x21, 0x00, 0, 0, 0, 0, 0, 0 } },
                { 0x90700200, EfuseCustomBits },
            });
            ops.SetHexFile(SmifHex(smif));
            List<ProgrammerLibrary.MemDescriptors.CyMemBase> list;
            Assert.Equal(0, ops.ScanMemListFromHex(out list));
            // The scan selects the SMIF block itself, while the eFuse block still needs selecting.
            Assert.Contains(list, m => m.MemoryType == ProgrammerLibrary.MemDescriptors.CyMemType.SmifBlock && m.Selected);
            var efuse = list.Single(m => m.MemoryType == ProgrammerLibrary.MemDescriptors.CyMemType.eFuseBlock);
            efuse.Selected = efuse.SectorsList[0].Selected = true;
            Assert.Equal(0, ops.Program());
            object data;
            string err;
            // Reads the 0x18000000 window directly through the COM object to confirm the SMIF
            // bytes landed, independently of Verify.
            m_pp.DAP_ReadIOBytes(0x18000000, smif.Length, 0, out data, out err);
            Assert.Equal(smif, data);
            Assert.Equal(0, ops.Verify());
            // CheckSum also reports on the SMIF devices, in the log line checked next.
            Assert.Equal(0, ops.CheckSum());
            Assert.Contains(m_Log, line => line.Contains("Checksum of SMIF devices matches HEX file"));

            // A SMIF mismatch fails Verify, also when the selected eFuse matches.
            ops.SetHexFile(SmifHex(Pattern(0x2000, 19)));
            Assert.NotEqual(0, ops.Verify());
        }

        /// <summary>
        /// Gen4 back-to-back: both dies, through the TrueTouch Bridge its two-die path needs. With
        /// partial programming, the slave's first row has data where the master's is empty; with
        /// chip lock, a hex asking for KILL on the slave is refused.
        /// </summary>
        [Fact]
        public void Gen4B2B_EveryJobCoversBothDies()
        {
            // Opened on the TrueTouch Bridge port instead of MiniProg3.
            ProgrammerOperations ops = Open("CY8C4014B2B-TEST", enumInterfaces.SWD, TT_BRIDGE);
            byte[] flash = Pattern(0x8000, 15);
            // Zeroing the first 128 bytes gives the master the empty first row that partial
            // programming is tested against.
            Array.Clear(flash, 0, 128);
            int sum = flash.Sum(b => b);
            // Metadata holds two four-byte IDs, one for each die. Chip protection has one byte per
            // die, with the second taken from the argument.
            string B2BHex(byte slaveChipProtection) => WriteHex(new Dictionary<uint, byte[]>
            {
                { 0, flash },
                { 0x90300000, new[] { (byte)(sum >> 8), (byte)sum } },
                { 0x90400000, new byte[32] },
                { 0x90500000, new byte[] { 0, 1, 0x03, 0x4A, 0x11, 0x90, 0x03, 0x4B, 0x11, 0x90, 0, 0 } },
                { 0x90600000, new byte[] { 1, slaveChipProtection } },
            });
            ops.SetPartialProgram(true);
            // Runs with partial programming on; the flash comparison inside uses this same zeroed
            // image.
            RunEveryFlashJob(ops, B2BHex(1), flash);

            ops.SetHexFile(B2BHex(4));
            // With chip lock on, the slave's value 4 must make Program fail with an "is not
            // allowed" log line.
            ops.SetChipLock(true);
            Assert.NotEqual(0, ops.Program());
            Assert.Contains(m_Log, line => line.Contains("is not allowed"));
        }

        // ---- Detection of the other families ----

        /// <summary>The other families' detection is checked with their jobs below.</summary>
        [Fact]
        public void GetSocketChipDetectsGen4B2B()
        {
            // Detection is checked on the default MiniProg3 port, not the bridge.
            ProgrammerOperations ops = Open("CY8C4014B2B-TEST", enumInterfaces.SWD);
            string family, detected;
            int flashSize;
            Assert.Equal(0, ops.GetSocketChip(out family, out detected, out flashSize));
            Assert.Equal("CY8C4014B2B-TEST", detected);
        }

        // ---- The other families: PSoC 6, PSoC 5LP (PSoC5ops), PSoC 5 ES2, PSoC 3 (PSoC3Ops) and ES3 over JTAG, PSoC 1 (ISSP), FM0+ ----

        [Theory]
        [InlineData("CY8C6136BZI-F14", enumInterfaces.SWD, new byte[] { 0xE2, 0x06, 0x21, 0x00 }, 0x10000000u, 0)]
        [InlineData("CY8C5888LTI-LP097", enumInterfaces.SWD, new byte[] { 0x0E, 0x12, 0x60, 0x69 }, 0u, 256)]
        [InlineData("CY8C3866AXI-040", enumInterfaces.JTAG, new byte[] { 0x0E, 0x00, 0x30, 0x69 }, 0u, 64)]
        [InlineData("CY8C3246PVI-ES3", enumInterfaces.JTAG, new byte[] { 0x1E, 0x00, 0x50, 0x69 }, 0u, 64)]
        [InlineData("CY8C5568AXI-ES2", enumInterfaces.SWD, new byte[] { 0x2E, 0x12, 0x50, 0x69 }, 0u, 256)]
        [InlineData("CY8C27443-24PXI", enumInterfaces.ISSP, new byte[] { 0x00, 0x11, 0x10, 0x52 }, 0u, 64)]
        [InlineData("S6E1A11C0AGV2", enumInterfaces.SWD, new byte[] { 0xE1, 0x20, 0x00, 0x11 }, 0u, 0)]
        public void Family_EveryJobRunsOnItsHex(string device, enumInterfaces protocol, byte[] id, uint flashAddr, int protectionSize)
        {
            ProgrammerOperations ops = Open(device, protocol);
            // 0x2000 bytes of flash seeded with the second ID byte, plus a 4-byte user NVL. A
            // protection size of 0 writes no protection records, and the PSoC 6 row places flash
            // at 0x10000000.
            byte[] flash = Pattern(0x2000, id[1]);
            RunEveryFlashJob(ops, DeviceHex(flash, id, protectionSize, flashAddr, new byte[] { 1, 2, 3, 4 }), flash);

            string family, detected;
            int flashSize;
            List<ProgrammerLibrary.MemDescriptors.CyMemBase> list;
            // Detection must name the device from the data row, and the first entry of the
            // device's memory list must have the detected flash size.
            Assert.Equal(0, ops.GetSocketChip(out family, out detected, out flashSize));
            Assert.Equal(device, detected);
            Assert.Equal(0, ops.ScanMemListFromDevice(out list));
            Assert.Equal(flashSize, list[0].Size);
        }

        /// <summary>
        /// FM0+: an image that ends inside a row programs that row too; Patch mends a row past the
        /// first of its sector and then the next sector's first row; a row that fails fails Program.
        /// </summary>
        [Fact]
        public void Fm0_PartialLastRow_PatchAcrossSectors_AndAFailedRow()
        {
            byte[] id = { 0xE1, 0x20, 0x00, 0x11 };
            ProgrammerOperations ops = Open("S6E1A11C0AGV2", enumInterfaces.SWD);
            // Program must succeed on a 0x4100-byte image.
            ops.SetHexFile(DeviceHex(Pattern(0x4100, 3), id, 0));
            Assert.Equal(0, ops.Program());
            // Blocks 1 and 16 are erased; Patch must restore both and Verify must then pass.
            Assert.Equal(0, ops.EraseBlock(1, 0));
            Assert.Equal(0, ops.EraseBlock(16, 0));
            Assert.Equal(0, ops.Patch());
            Assert.Equal(0, ops.Verify());

            // The loader is gone after the first row, so the second (blank) row fails.
            string err;
            // Partial programming off. 512 pattern bytes and 512 bytes of 0xFF make 1024 bytes,
            // reported as two blocks.
            ops.SetPartialProgram(false);
            ops.SetHexFile(DeviceHex(Pattern(512, 3).Concat(Enumerable.Repeat((byte)0xFF, 512)).ToArray(), id, 0));
            // Added after Open's handlers, so the codes are still recorded. Uninitialising the
            // loader at the first block's progress text makes Program return nonzero.
            ops.Event_IGenProg += (code, text) => { if (text == "  1 of 2 blocks") m_pp.FL_UnInit(out err); };
            Assert.NotEqual(0, ops.Program());
        }

        /// <summary>
        /// Program; read back and checksum; read to a hex file that verifies; erase a block, which
        /// Verify sees and Patch mends; erase all.
        /// </summary>
        static void RunEveryFlashJob(ProgrammerOperations ops, string hex, byte[] flash)
        {
            // Read fills m_baFlashImage for some families and m_arraysFlash for others. The first
            // flash.Length bytes of whichever is set must equal the image.
            ops.SetHexFile(hex);
            Assert.Equal(0, ops.Program());
            Assert.Equal(0, ops.Read());
            Assert.Equal(flash, (ops.m_baFlashImage ?? ops.m_arraysFlash[0].userFlash).Take(flash.Length));
            Assert.Equal(0, ops.CheckSum());

            // The device is read into a new hex file, which then becomes the hex that Verify and
            // CheckSum use.
            string readBack = Path.GetTempFileName();
            ops.SetReadHexFile(readBack);
            ops.SetReadHexFileType(HexReadType.GaldeniaCompatible);
            Assert.Equal(0, ops.ReadToHex());
            ops.SetHexFile(readBack);
            Assert.Equal(0, ops.Verify());
            Assert.Equal(0, ops.CheckSum());

            // The original hex is set back before erasing, so Verify and Patch compare against it
            // and not the read-back file.
            ops.SetHexFile(hex);
            // Verify must notice the erased block 1, Patch must mend it, and after EraseAll Verify
            // must fail again.
            Assert.Equal(0, ops.EraseBlock(1, 0));
            Assert.NotEqual(0, ops.Verify());
            Assert.Equal(0, ops.Patch());
            Assert.Equal(0, ops.Verify());
            Assert.Equal(0, ops.EraseAll());
            Assert.NotEqual(0, ops.Verify());
        }
    }
}
