using System;
using System.Collections.Generic;
using System.IO;
using ClockProgrammerLibrary;
using Xunit;

namespace Tests
{
    public class ClockProgrammerTests
    {
        static readonly string DataDir = Path.Combine(Path.GetDirectoryName(typeof(ClockProgrammerTests).Assembly.Location), "ClockProgrammer");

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
            Assert.Equal(ClockProgrammerOperations.S_OK, ops.GetDeviceInfo("CY27420", out info));
            Assert.Equal((int)ClockProgrammerOperations.devicefamilyInfo.ATLAS, info.iFamilyCode);
            Assert.Equal(new byte[] { 0x20, 0x01, 0x00, 0x27 }, info.siliconIDs);
            Assert.Equal(ClockProgrammerOperations.E_FAIL, ops.GetDeviceInfo("CY99999", out info));
        }

        [Fact]
        public void SetDevice_UnknownDeviceFailsWithError()
        {
            ClockProgrammerOperations ops = new ClockProgrammerOperations();
            Assert.Equal(ClockProgrammerOperations.E_FAIL, ops.SetDevice("XY1234"));
            Assert.Contains("XY1234", ops.GetLastError());
        }
    }
}
