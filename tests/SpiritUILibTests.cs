/*
 * Drives the Spirit configuration UI through the SpiritUIFactory singleton on a fresh TabControl
 * per test, finding controls by name. It checks saved projects, generated IIC and hex files, and
 * writes to a simulated CY8CMBR2110 reached through the I2CBridge singleton. Both singletons
 * outlive a test, so each test starts with LoadTabs, whose NewConfiguration resets the settings,
 * and tests that need the bus call Connect. Timer-driven tabs are checked with PumpUntil, which
 * keeps the message loop running.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using BaseProjectUiLib.Exceptions;
using BaseProjectUiLib.Model;
using I2CCommunicator;
using PP_COM_Wrapper;
using SpiritUILib;
using Xunit;

namespace Tests
{
    /// <summary>The Spirit library as the configuration tool drives it: one tab control, the factory singleton.</summary>
    public class SpiritUILibTests
    {
        static string TempFile(string extension)
        {
            // Returns a unique path in the temp folder without creating the file.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

        /// <summary>
        /// LoadUI, AddTabs and NewConfiguration run in this order on the shared factory, and each
        /// must return OK.
        /// </summary>
        static TabControl LoadTabs(bool connected, byte slave)
        {
            TabControl tabs = new TabControl();
            SpiritUIFactory ui = SpiritUIFactory.GetInstance();
            Assert.Equal(enuResponseCode.OK, ui.LoadUI(tabs));
            Assert.Equal(enuResponseCode.OK, ui.AddTabs(connected, slave, tabs));
            Assert.Equal(enuResponseCode.OK, ui.NewConfiguration());
            return tabs;
        }

        static T Find<T>(TabControl tabs, int page, string name) where T : Control
        {
            // Searches the page recursively; Single throws if the name is missing or found more
            // than once.
            return (T)tabs.TabPages[page].Controls.Find(name, true).Single();
        }

        const string Probe = "Bridge/SPIRITTEST";

        /// <summary>Connects as the tool's Connect button does and returns the addresses found on the bus.</summary>
        static List<byte> Connect()
        {
            // Returns the slave address of each device the scan finds, after opening, powering and
            // setting up the bridge for I2C.
            SimulatedProbe.Plug(Probe);
            I2CBridge bridge = I2CBridge.GetInstance();
            Assert.Equal(CommunicationErrorCodes.Success, bridge.OpenPort(Probe));
            bridge.SetProgrammerPowerVoltage("3.3");
            bridge.SetDevicePowerStatus(DevicePower.ExtVTGOn);
            bridge.PowerOnoffProgrammer(true);
            bridge.SetProgrammerFrequency();
            bridge.SetI2CProtocol();
            bridge.ResetI2CBus();
            List<I2CDevice> devices;
            Assert.Equal(CommunicationErrorCodes.Success, bridge.GetI2CDeviceList(out devices));
            return devices.ConvertAll(d => d.SlaveAddress);
        }

        /// <summary>Runs the window's message loop until the condition holds (the live tabs poll on timers).</summary>
        static bool PumpUntil(Func<bool> condition)
        {
            // Waits at most five seconds; it returns the condition's last value so the caller can
            // assert on it.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return condition();
        }

        [Fact]
        public void NewConfiguration_BuildsTheFourTabs_AndSavesAProjectThatLoadsBack()
        {
            TabControl tabs = LoadTabs(false, 0);
            Assert.Equal(new[] { "Device config", "Visual config", "CapSense output", "Production line testing" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            // Changing the button count marks the project as needing a save, and a successful save
            // clears that mark.
            Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex = 4;
            Assert.True(SpiritUIFactory.GetInstance().IsOldProjectTobeSaved());

            string project = TempFile(".cprj");
            Assert.Equal(enuSaveResponse.OK, SpiritUIFactory.GetInstance().SaveAllConfiguration(project));
            Assert.False(SpiritUIFactory.GetInstance().IsOldProjectTobeSaved());
            // The project type is read back from the saved file itself.
            Assert.Equal(enuDeviceType.CY8CMBR2110, BaseProjectUiLib.ProjectTypeChecker.GetProjectType(project));

            SpiritUIFactory.GetInstance().NewConfiguration();
            // NewConfiguration puts the button count back to index 10, and loading the project
            // restores 4.
            Assert.Equal(10, Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex);
            Assert.Equal(enuResponseCode.OK, SpiritUIFactory.GetInstance().LoadConfiguration(project));
            Assert.Equal(4, Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex);
        }
    
        [Fact]
        public void VisualConfigEdits_AreSavedFromTheTab_AndAPeriodOverItsLimitIsClamped()
        {
            TabControl tabs = LoadTabs(false, 0);
            tabs.SelectedIndex = 1;
            Find<CheckBox>(tabs, 1, "checkPowerOnLed").Checked = true;
            // The box is set through Text, not Value; the saved project holds 2000 for this 2500.
            Find<NumericUpDown>(tabs, 1, "numericUpDownPeriod2").Text = "2500";
            Find<ComboBox>(tabs, 1, "comboHighBrightness0Power").SelectedItem = "65%";
            // The edits are made with the Visual config tab selected, and the selection moves back
            // to tab 0 before saving.
            tabs.SelectedIndex = 0;

            string project = TempFile(".cprj");
            Assert.Equal(enuSaveResponse.OK, SpiritUIFactory.GetInstance().SaveAllConfiguration(project));
            string saved = File.ReadAllText(project);
            Assert.Contains("<GlobalPeriod2>2000</GlobalPeriod2>", saved);
            Assert.Contains("<EnablePowerOnEffects>ENABLE</EnablePowerOnEffects>", saved);
            // The 65% choice is saved as _65 and loads back as 65%.
            Assert.Contains("<HighBrightness0>_65</HighBrightness0>", saved);

            SpiritUIFactory.GetInstance().NewConfiguration();
            Assert.False(Find<CheckBox>(tabs, 1, "checkPowerOnLed").Checked);
            SpiritUIFactory.GetInstance().LoadConfiguration(project);
            Assert.True(Find<CheckBox>(tabs, 1, "checkPowerOnLed").Checked);
            Assert.Equal("65%", Find<ComboBox>(tabs, 1, "comboHighBrightness0Power").SelectedItem);
        }

        [Fact]
        public void ResetAndResetAll_PutTheTabsBackToTheDefaults()
        {
            TabControl tabs = LoadTabs(false, 0);
            tabs.SelectedIndex = 0;
            Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex = 3;
            // Reset returns the selected tab's button count to its default index 10.
            Assert.Equal(enuResponseCode.OK, SpiritUIFactory.GetInstance().Reset());
            Assert.Equal(10, Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex);

            tabs.SelectedIndex = 1;
            Find<CheckBox>(tabs, 1, "checkButtonControl").Checked = true;
            tabs.SelectedIndex = 0;
            Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex = 3;
            // ResetAll also clears the check box on the Visual config tab and leaves the project
            // marked as needing a save.
            Assert.Equal(enuResponseCode.OK, SpiritUIFactory.GetInstance().ResetAll());
            Assert.Equal(10, Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex);
            Assert.False(Find<CheckBox>(tabs, 1, "checkButtonControl").Checked);
            Assert.True(SpiritUIFactory.GetInstance().IsOldProjectTobeSaved());
        }

        [Fact]
        public void TwoButtonsOnOneCSx_FailTheSave()
        {
            TabControl tabs = LoadTabs(false, 0);
            tabs.SelectedIndex = 0;
            // The button table sits inside the page's first control; GetControlFromPosition takes
            // the column first, then the row.
            TableLayoutPanel table = tabs.TabPages[0].Controls[0].Controls.OfType<TableLayoutPanel>().Single();
            // Button 1 (row 2) takes CS0 (column 1), which button 0 already has.
            ((ComboBox)table.GetControlFromPosition(1, 2)).SelectedIndex = 0;
            // The clash is reported when the project is checked for unsaved changes, as an
            // ErrorConfigException.
            Assert.Throws<ErrorConfigException>(() => SpiritUIFactory.GetInstance().IsOldProjectTobeSaved());
        }

        [Fact]
        public void GenerateFlashIICFile_WritesTheIicScriptAndTheHexImage()
        {
            LoadTabs(false, 0);
            string iic = TempFile(".iic"), hex = TempFile(".hex");
            // 0x37 is the slave address written into both files.
            Assert.Equal(WriteFlasIICResponse.OK, SpiritUIFactory.GetInstance().GenerateFlashIICFile(0x37, iic, hex));
            string[] lines = File.ReadAllLines(iic);
            // The script has six lines; the test fixes only the first, the start of the second and
            // the last.
            Assert.Equal(6, lines.Length);
            Assert.Equal("w 37 00 02 p", lines[0]);
            Assert.StartsWith("w 37 01 0A 37 01 00", lines[1]);
            Assert.Equal("w 37 00 00 p", lines[5]);
            string[] records = File.ReadAllLines(hex);
            // The image closes with the end-of-file record.
            Assert.Equal(":00000001FF", records.Last());
            // This record holds the single byte 0x37 at offset 0x9050; its checksum is 0x01 + 0x90
            // + 0x50 + 0x00 + 0x37 = 0x118, low byte 0x18, negated 0xE8.
            Assert.Contains(":0190500037E8", records);
        }

        [Fact]
        public void WriteConfigurationToDevice_WritesAndVerifies_ThenFactoryDefaultsRestoreTheAddress()
        {
            TabControl tabs = LoadTabs(false, 0);
            // The device answers at 0x37 before the write.
            Assert.Contains((byte)0x37, Connect());
            Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex = 6;
            Find<NumericUpDown>(tabs, 0, "numericUpDownSlaveId").Value = 0x40;
            // The configuration with 6 buttons and slave 0x40 is saved before it is written to the
            // device.
            Assert.Equal(enuSaveResponse.OK, SpiritUIFactory.GetInstance().SaveAllConfiguration(TempFile(".cprj")));

            byte newSlave;
            // Writes at 0x37 with programmer voltage 5.0 and false for the last flag; newSlave
            // reports the configured address, 0x40.
            Assert.Equal((int)CommunicationErrorCodes.Success, SpiritUIFactory.GetInstance().WriteConfigurationToDevice(TempFile(".iic"), TempFile(".hex"), 0x37, "5.0", false, out newSlave));
            Assert.Equal(0x40, newSlave);
            // Flash[0] matches the chosen button index: 6 here and 10 after the second write
            // below.
            Assert.Equal(6, CY8CMBR2110.Flash[0]);
            Assert.Equal(0x40, SpiritUIFactory.ConnectedSlaveID);
            string voltage;
            I2CBridge.GetInstance().GetProgrammerPowerVoltage(out voltage);
            Assert.Equal("5.0", voltage);
            // A new scan finds the device at 0x40.
            Assert.Contains((byte)0x40, Connect());

            // The second write starts at 0x40 with true for the last flag and brings the device
            // back to 0x37.
            Assert.Equal((int)CommunicationErrorCodes.Success, SpiritUIFactory.GetInstance().WriteConfigurationToDevice(TempFile(".iic"), TempFile(".hex"), 0x40, "3.3", true, out newSlave));
            Assert.Equal(0x37, newSlave);
            Assert.Equal(0x37, SpiritUIFactory.ConnectedSlaveID);
            Assert.Equal(10, CY8CMBR2110.Flash[0]);
            Assert.Contains((byte)0x37, Connect());
        }

        [Fact]
        public void LiveTabs_ReadTheChip_AndFollowConnectionChanges()
        {
            TabControl tabs = LoadTabs(false, 0);
            Connect();
            // The tabs are hosted in a shown form so their timers run while PumpUntil pumps
            // messages.
            using (Form form = new Form())
            {
                form.Controls.Add(tabs);
                form.Show();
                Control output = tabs.TabPages[2].Controls[0], production = tabs.TabPages[3].Controls[0];
                // The output tab stays disabled until the factory is told that a device is
                // connected.
                Assert.False(output.Enabled);
                SpiritUIFactory.GetInstance().DeviceConnectionChanged(true, 0x37);
                Assert.True(output.Enabled);

                ListView outputList = output.Controls.OfType<ListView>().Single();
                tabs.SelectedIndex = 2;
                // Touch(1, true) on the simulated chip turns row 1 ON at a later poll, while row 0
                // stays OFF.
                CY8CMBR2110.Touch(1, true);
                Assert.True(PumpUntil(() => outputList.Items[1].SubItems[1].Text == "ON"));
                Assert.Equal("OFF", outputList.Items[0].SubItems[1].Text);
                CY8CMBR2110.Touch(1, false);
                // DevieVoltageChanged is called while the tab is live and must return OK, and the
                // release must still show as OFF afterwards.
                Assert.Equal(enuResponseCode.OK, SpiritUIFactory.GetInstance().DevieVoltageChanged("3.3"));
                Assert.True(PumpUntil(() => outputList.Items[1].SubItems[1].Text == "OFF"));

                ListView testList = production.Controls.OfType<ListView>().Single();
                // With the production tab selected, clicking btnEnter runs its test until row 9
                // reads PASS in column 3.
                tabs.SelectedIndex = 3;
                ((Button)production.Controls.Find("btnEnter", true).Single()).PerformClick();
                Assert.True(PumpUntil(() => testList.Items[9].SubItems[3].Text == "PASS"));

                // Reporting a disconnect disables the production tab and sets ConnectedSlaveID to
                // 0x80.
                SpiritUIFactory.GetInstance().DeviceConnectionChanged(false, 0x37);
                Assert.False(production.Enabled);
                Assert.Equal(0x80, SpiritUIFactory.ConnectedSlaveID);
            }
        }

        [Fact]
        public void Bridge_RefusesAProgrammerThatIsNotAttached_AndTransfersWithoutAnOpenPort()
        {
            I2CBridge bridge = I2CBridge.GetInstance();
            Assert.Equal(CommunicationErrorCodes.PortNotConnected, bridge.OpenPort("Bridge/NOTPLUGGED"));
            // ClosePort makes sure no port is left open on the shared bridge by an earlier test.
            bridge.ClosePort();
            byte[] data;
            // With no open port, both writes and reads return PortNotConnected.
            Assert.Equal(CommunicationErrorCodes.PortNotConnected, bridge.I2CWriteData(0x37, new byte[] { 0, 0 }));
            Assert.Equal(CommunicationErrorCodes.PortNotConnected, bridge.I2CReadData(0x37, 32, out data));
            Connect();
            // After connecting, a write to 0x11 still fails.
            Assert.NotEqual(CommunicationErrorCodes.Success, bridge.I2CWriteData(0x11, new byte[] { 0, 0 }));
        }
    }
}
