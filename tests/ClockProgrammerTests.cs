/*
 * Tests ClockProgrammerLibrary's ClockProgrammerOperations directly against simulated clock parts:
 * a kit slave at bus address 0 for CY22050KF and CY25400ZXC, the parts at 0x69 to 0x6B used by the
 * Atlas tests, and the CY29411 at 0x6E. One PSoCProgrammerCOM_ObjectClass is opened for I2C by the
 * first Open and kept for the rest of the class, while each test builds fresh operations objects
 * that log into its own list. Most tests connect, run load, program, verify, checksum, read and
 * save through ProgramAndReadBack, and check failures by return code, GetLastError or a logged
 * message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ClockProgrammerLibrary;
using PP_COM_Wrapper;
using Xunit;

namespace Tests
{
    public class ClockProgrammerTests
    {
        const int S_OK = ClockProgrammerOperations.S_OK;
        const int E_FAIL = ClockProgrammerOperations.E_FAIL;
        const string Probe = "MiniProg3/C10C7E575";
        static readonly string DataDir = Path.Combine(Path.GetDirectoryName(typeof(ClockProgrammerTests).Assembly.Location), "ClockProgrammer");
        /// <summary>
        /// Created, opened on the probe and switched to I2C by the first Open, then reused with the
        /// port left open.
        /// </summary>
        static PSoCProgrammerCOM_ObjectClass s_pp;

        /// <summary>
        /// Fresh for every test, since xUnit makes a new instance per test; entries read
        /// "actions|results".
        /// </summary>
        readonly List<string> m_Log = new List<string>();

        static string Jed(string name)
        {
            return Path.Combine(DataDir, name);
        }

        /// <summary>The library as 005's Document drives it: the probe's port open for I2C, the device and address set.</summary>
        ClockProgrammerOperations Open(string device, int i2cAddr)
        {
            if (s_pp == null)
            {
                SimulatedProbe.Plug(Probe);
                s_pp = new PSoCProgrammerCOM_ObjectClass();
                string error;
                Assert.Equal(S_OK, s_pp.OpenPort(Probe, out error));
                Assert.Equal(S_OK, s_pp.SetProtocol(enumInterfaces.I2C, out error));
            }
            ClockProgrammerOperations ops = new ClockProgrammerOperations();
            // The handler is attached before SetPPCOM and SetDevice so anything they log lands in
            // m_Log; SetDevice must succeed before the address is set.
            ops.Event_AppendTextToLog += (actions, results, showTime) => m_Log.Add(actions + "|" + results);
            ops.SetPPCOM(s_pp);
            Assert.Equal(S_OK, ops.SetDevice(device));
            ops.SetI2CAddr(i2cAddr);
            return ops;
        }

        bool Logged(string text)
        {
            // Substring match against any logged line, action or result part.
            return m_Log.Exists(line => line.Contains(text));
        }

        /// <summary>Load, program, verify, checksum, read, save and load the saved file back.</summary>
        void ProgramAndReadBack(ClockProgrammerOperations ops, string jedec)
        {
            Assert.Equal(S_OK, ops.Load(Jed(jedec)));
            // Data and checksum are captured before programming and compared after the device is
            // read, saved and the saved file reloaded, so the read-back must reproduce the file;
            // the temporary file is deleted only if every assert passed.
            string data = ops.m_ActiveJedec.JedecData;
            string checksum = ops.m_ActiveJedec.JedecUnivChecksum;
            Assert.Equal(S_OK, ops.Program());
            Assert.Equal(S_OK, ops.Verify());
            Assert.Equal(S_OK, ops.CheckSum());
            Assert.True(Logged("The device matches the JEDEC file."));
            Assert.Equal(S_OK, ops.Read());
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jed");
            Assert.Equal(S_OK, ops.Save(saved));
            Assert.Equal(S_OK, ops.Load(saved));
            Assert.Equal(data, ops.m_ActiveJedec.JedecData);
            Assert.Equal(checksum, ops.m_ActiveJedec.JedecUnivChecksum);
            Assert.Equal(S_OK, ops.CheckSum());
            File.Delete(saved);
        }

        [Fact]
        public void DeviceList_HoldsEachBackEndWithItsInfo()
        {
            ClockProgrammerOperations ops = new ClockProgrammerOperations();
            string[] devs;
            ops.GetDeviceList(out devs);
            Assert.Contains("CY22050KF", devs);
            Assert.Contains("CY27410", devs);
            Assert.Contains("CY29411", devs);

            ClockProgrammerOperations.CDeviceInfo info;
            // CY27420 reports the ATLAS family code and four silicon ID bytes; an unknown name
            // returns E_FAIL.
            Assert.Equal(S_OK, ops.GetDeviceInfo("CY27420", out info));
            Assert.Equal((int)ClockProgrammerOperations.devicefamilyInfo.ATLAS, info.iFamilyCode);
            Assert.Equal(new byte[] { 0x20, 0x01, 0x00, 0x27 }, info.siliconIDs);
            Assert.Equal(E_FAIL, ops.GetDeviceInfo("CY99999", out info));
        }

        [Fact]
        public void SetDevice_UnknownDeviceFailsWithError()
        {
            ClockProgrammerOperations ops = new ClockProgrammerOperations();
            Assert.Equal(E_FAIL, ops.SetDevice("XY1234"));
            Assert.Contains("XY1234", ops.GetLastError());
        }

        [Fact]
        public void Load_ReadsDeviceChecksumAndFrequencyInformation_RejectsNonJedec()
        {
            ClockProgrammerOperations ops = Open("CY29411", 0x6E);
            Assert.Equal(S_OK, ops.Load(Jed("CY29411_A.jed")));
            Assert.Equal("CY29411", ops.m_ActiveJedec.deviceName);
            // For CY29411_A.jed this gives 70 characters of JedecData and a four-digit uppercase
            // hex checksum, with the frequency logged as its own action.
            Assert.Equal(70, ops.m_ActiveJedec.JedecData.Length);
            Assert.Matches("^[0-9A-F]{4}$", ops.m_ActiveJedec.JedecUnivChecksum);
            Assert.Contains("Frequency Information|OUT = 156.250 MHz", m_Log);

            string notJedec = Path.GetTempFileName();
            File.WriteAllText(notJedec, "no fuses here");
            Assert.Equal(E_FAIL, ops.Load(notJedec));
            Assert.True(Logged("The JEDEC file is Not valid."));
            // Neither the invalid file nor a missing one replaces the JEDEC loaded earlier.
            Assert.Equal(E_FAIL, ops.Load(notJedec + ".missing"));
            Assert.Equal("CY29411", ops.m_ActiveJedec.deviceName);
            File.Delete(notJedec);
        }

        [Fact]
        public void Kit_ProgramsVerifiesChecksumsReadsAndSavesEachFile()
        {
            // The kit slave keeps its state between tests, so each kit test inserts the kit it
            // needs.
            ClockKitSlave kit = (ClockKitSlave)SimulatedBus.FindSlave(0);
            ClockProgrammerOperations ops = Open("CY22050KF", 0);
            foreach (string jedec in new[] { "CY22050KF_A.jed", "CY22050KF_B.jed" })
            {
                // A fresh CY3672A goes in before each file, because a programmed part fails the
                // blank check, as the closing lines show.
                kit.Insert("CY3672A", 2);
                Assert.Equal(S_OK, ops.Connect());
                Assert.True(Logged("The CY3672A kit is detected, firmware version 1.2."));
                ProgramAndReadBack(ops, jedec);
                Assert.Equal(S_OK, ops.Disconnect());
            }

            // OTP: a programmed part fails the blank check, and verifies only against its own file.
            Assert.Equal(S_OK, ops.Connect());
            // After the loop the part holds CY22050KF_B, so file A loaded below fails both checks.
            Assert.Equal(E_FAIL, ops.Program());
            Assert.True(Logged("Fail: the device is not blank."));
            Assert.Equal(S_OK, ops.Load(Jed("CY22050KF_A.jed")));
            Assert.Equal(E_FAIL, ops.Verify());
            Assert.Equal(E_FAIL, ops.CheckSum());
        }

        [Fact]
        public void Kit_CY3675ReprogramsItsMtpPart()
        {
            ClockKitSlave kit = (ClockKitSlave)SimulatedBus.FindSlave(0);
            kit.Insert("CY3675", 4);
            ClockProgrammerOperations ops = Open("CY25400ZXC", 0);
            Assert.Equal(S_OK, ops.Connect());
            Assert.True(Logged("The CY3675 kit is detected."));
            ProgramAndReadBack(ops, "CY25400ZXC.jed");
            Assert.Equal(S_OK, ops.Disconnect());
            // Puts back the CY3672A kit the other kit tests expect.
            kit.Insert("CY3672A", 2);
        }

        [Fact]
        public void Kit_ConnectFailsOnTheWrongKitOrBoard()
        {
            ClockKitSlave kit = (ClockKitSlave)SimulatedBus.FindSlave(0);
            kit.Insert("CY3672A", 2);
            ClockProgrammerOperations ops = Open("CY25400ZXC", 0);
            // With the CY3672A inserted, a CY25400ZXC connection fails and logs which firmware to
            // load.
            Assert.Equal(E_FAIL, ops.Connect());
            Assert.True(Logged("Program the board with the CY3675 firmware hex file."));

            // Changing the second argument from 2 to 3 makes a CY22050KF connection report the
            // wrong daughter board; it is set back to 2 afterwards.
            kit.Insert("CY3672A", 3);
            ops = Open("CY22050KF", 0);
            Assert.Equal(E_FAIL, ops.Connect());
            Assert.True(Logged("Fail: the wrong daughter board is connected."));
            kit.Insert("CY3672A", 2);
        }

        [Fact]
        public void Atlas_ProgramsVerifiesChecksumsReadsAndSavesEachFile()
        {
            ClockProgrammerOperations ops = Open("CY27410", 0x69);
            Assert.Equal(S_OK, ops.Connect());
            Assert.True(Logged("FW Verion: 2.0"));
            ProgramAndReadBack(ops, "CY27410_A.jed");
            // Programming B over A must read back as B, and reloading A then fails verify and
            // checksum.
            ProgramAndReadBack(ops, "CY27410_B.jed");
            Assert.Equal(S_OK, ops.Load(Jed("CY27410_A.jed")));
            Assert.Equal(E_FAIL, ops.Verify());
            Assert.Equal(E_FAIL, ops.CheckSum());
            Assert.Equal(S_OK, ops.Disconnect());
        }

        [Fact]
        public void Atlas_ReadProtectedPartVerifiesByChecksumsAndRefusesRead()
        {
            ClockProgrammerOperations ops = Open("CY27420", 0x6A);
            Assert.Equal(S_OK, ops.Connect());
            Assert.Equal(S_OK, ops.Load(Jed("CY27420_ReadProtected.jed")));
            Assert.Equal(S_OK, ops.Program());
            Assert.Equal(S_OK, ops.Verify());
            // Verify logs nine profile checksum lines; Read is refused with a read-protected
            // message, and Save and CheckSum fail after it.
            Assert.Equal(9, m_Log.FindAll(line => line.Contains("The checksum of profile")).Count);
            Assert.Equal(E_FAIL, ops.Read());
            Assert.Contains("read protected", ops.GetLastError());
            Assert.Equal(E_FAIL, ops.Save(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jed")));
            Assert.Equal(E_FAIL, ops.CheckSum());
        }

        [Fact]
        public void Atlas_WriteProtectedPartSavesItsProtectionAndRefusesProgram()
        {
            ClockProgrammerOperations ops = Open("CY27410", 0x6B);
            Assert.Equal(S_OK, ops.Connect());
            // The write-protected file programs and reads back normally with its protection
            // logged, and a second Program on the same part is refused.
            ProgramAndReadBack(ops, "CY27410_WriteProtected.jed");
            Assert.True(Logged("Protection: Write"));
            Assert.Equal(E_FAIL, ops.Program());
            Assert.True(Logged("write protected"));
        }

        [Fact]
        public void Atlas_RefusesJedecMadeForAnotherDevice()
        {
            ClockProgrammerOperations ops = Open("CY27410", 0x69);
            Assert.Equal(S_OK, ops.Connect());
            // A CY29411 file loads under CY27410; the mismatch is caught only at Program.
            Assert.Equal(S_OK, ops.Load(Jed("CY29411_A.jed")));
            Assert.Equal(E_FAIL, ops.Program());
            Assert.True(Logged("The JEDEC file does not match the selected device."));
        }

        [Fact]
        public void Hercules_ProgramsVerifiesChecksumsReadsAndSavesEachFile()
        {
            ClockProgrammerOperations ops = Open("CY29411", 0x6E);
            Assert.Equal(S_OK, ops.Connect());
            ProgramAndReadBack(ops, "CY29411_A.jed");
            ProgramAndReadBack(ops, "CY29411_B.jed");
            Assert.Equal(S_OK, ops.Load(Jed("CY29411_A.jed")));
            Assert.Equal(E_FAIL, ops.Verify());
            Assert.Equal(E_FAIL, ops.CheckSum());
            Assert.Equal(S_OK, ops.Disconnect());

            // No part answers at 0x6F, so Connect fails with the address hint.
            ops.SetI2CAddr(0x6F);
            Assert.Equal(E_FAIL, ops.Connect());
            Assert.True(Logged("The I2C device was not detected. Check the I2C Address."));
        }

        [Fact]
        public void Hercules_AlternativeProgramBurnsTheEFuseOnce()
        {
            ClockProgrammerOperations ops = Open("CY29411", 0x6E);
            // AlternativeProgram rejects CY29411_A.jed with the logged message; the volatile file
            // is refused by Program but accepted by AlternativeProgram and then verifies.
            Assert.Equal(S_OK, ops.Load(Jed("CY29411_A.jed")));
            Assert.Equal(E_FAIL, ops.AlternativeProgram());
            Assert.True(Logged("The JEDEC file is generated to program volatile memory."));

            Assert.Equal(S_OK, ops.Load(Jed("CY29411_Volatile_A.jed")));
            Assert.Equal(E_FAIL, ops.Program());
            Assert.Equal(S_OK, ops.AlternativeProgram());
            Assert.Equal(S_OK, ops.Verify());

            Assert.Equal(S_OK, ops.Load(Jed("CY29411_Volatile_B.jed")));
            // A second volatile file fails because the first burn locked the part.
            Assert.Equal(E_FAIL, ops.AlternativeProgram());
            Assert.True(Logged("The device is locked."));

            // A CY27410 rejects alternative programming outright.
            ops = Open("CY27410", 0x69);
            Assert.Equal(E_FAIL, ops.AlternativeProgram());
            Assert.True(Logged("This device does not support alternative mode programming."));
        }
    }
}
