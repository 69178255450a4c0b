/*
 * Exercises the Matrix configuration library the way a host tool uses it. The constructor loads
 * the factory singleton's UI into a TabControl on a shown Form, adds its tabs with 0x38 and starts
 * a new configuration. Tests then change controls found by name and check the rules the library's
 * handlers apply, the project file it saves and loads back, and its reset, preview and
 * unsaved-changes behaviour. They also check the IIC and HEX flash files it writes and a write to
 * a simulated chip behind a simulated I2C bridge. Because the factory is one shared instance, each
 * test relies on its constructor's calls on that same object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BaseProjectUiLib.Exceptions;
using BaseProjectUiLib.Model;
using I2CCommunicator;
using MatrixUILib;
using PP_COM_Wrapper;
using Xunit;

namespace Tests
{
    /// <summary>
    /// These tests run one at a time because they share the factory singleton and the simulated
    /// hardware.
    /// </summary>
    [CollectionDefinition("MatrixUILib", DisableParallelization = true)]
    public class MatrixUILibCollection { }

    /// <summary>The Matrix library as the configuration tool drives it: its tab in a shown window, the factory singleton.</summary>
    [Collection("MatrixUILib")]
    public class MatrixUILibTests : IDisposable
    {
        readonly Form m_form = new Form();
        readonly TabControl m_tabs = new TabControl();
        /// <summary>
        /// GetInstance returns the one shared factory, so each test's constructor loads the UI into
        /// its own new TabControl on that same object.
        /// </summary>
        readonly MatrixUIFactory m_ui = MatrixUIFactory.GetInstance();

        public MatrixUILibTests()
        {
            m_tabs.Dock = DockStyle.Fill;
            m_form.Size = new System.Drawing.Size(900, 760);
            m_form.Controls.Add(m_tabs);
            // Each setup call is asserted so that a failure stops the test here rather than in a
            // later control lookup.
            Assert.Equal(enuResponseCode.OK, m_ui.LoadUI(m_tabs));
            Assert.Equal(enuResponseCode.OK, m_ui.AddTabs(false, 0x38, m_tabs));
            m_form.Show();
            Application.DoEvents();
            Assert.Equal(enuResponseCode.OK, m_ui.NewConfiguration());
        }

        public void Dispose()
        {
            // Disposing the Form also disposes the TabControl and the pages added to it.
            m_form.Dispose();
        }

        static string TempFile(string extension)
        {
            // A new GUID name on each call keeps saved projects and flash files from colliding
            // between tests.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

        T Find<T>(string name) where T : Control
        {
            // Searches every nested control on the first tab page; Single throws if the name is
            // missing or used more than once.
            return (T)m_tabs.TabPages[0].Controls.Find(name, true).Single();
        }

        /// <summary>The button table's cell: row 1 is CS0; column 1 sensitivity, 2 delay off, 3 toggle, 4 GPO.</summary>
        T Cell<T>(int column, int row) where T : Control
        {
            // GetControlFromPosition returns null for an empty cell, and the cast then passes the
            // null on.
            return (T)Find<TableLayoutPanel>("tableCapsenseButtons").GetControlFromPosition(column, row);
        }

        [Fact]
        public void NewConfiguration_ShowsTheDefaultsOfAllSixteenButtons()
        {
            // Exactly one page, titled Device config, is added.
            Assert.Equal(new[] { "Device config" }, m_tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal("16", Find<ComboBox>("comboNoButtons").SelectedItem);
            Assert.Equal("I2C only", Find<ComboBox>("comboOutputInterfaceSelection").SelectedItem);
            Assert.Equal("Normal", Find<ComboBox>("comboEMCImmunity").SelectedItem);
            // Row 4 is CS3 and row 5 is CS4: GPO starts on for CS3 but off for CS4, and row 13,
            // CS12, holds a label reading NA in place of a GPO check box.
            Assert.True(Cell<CheckBox>(4, 4).Checked);
            Assert.False(Cell<CheckBox>(4, 5).Checked);
            Assert.Equal("NA", Cell<Label>(4, 13).Text);
            // A fresh configuration starts with no unsaved changes.
            Assert.False(m_ui.IsOldProjectTobeSaved());
        }

        [Fact]
        public void SaveAllConfiguration_WritesAMatrixProjectThatLoadsBack()
        {
            Find<ComboBox>("comboNoButtons").SelectedItem = "6";
            // Changing a control marks the project as having unsaved changes, and saving clears
            // that mark.
            Assert.True(m_ui.IsOldProjectTobeSaved());
            string project = TempFile(".cprj");
            Assert.Equal(enuSaveResponse.OK, m_ui.SaveAllConfiguration(project));
            Assert.False(m_ui.IsOldProjectTobeSaved());
            // The shared project-type checker recognises the saved file as a CY8CMBR2116 project.
            Assert.Equal(enuDeviceType.CY8CMBR2116, BaseProjectUiLib.ProjectTypeChecker.GetProjectType(project));

            // NewConfiguration brings back the 16-button default, so the later value of 6 can only
            // come from loading the file.
            m_ui.NewConfiguration();
            Assert.Equal("16", Find<ComboBox>("comboNoButtons").SelectedItem);
            Assert.Equal(enuResponseCode.OK, m_ui.LoadConfiguration(project));
            Assert.Equal("6", Find<ComboBox>("comboNoButtons").SelectedItem);
            Assert.False(m_ui.IsOldProjectTobeSaved());
        }

        [Fact]
        public void EverySetting_IsSavedAndBoundBack()
        {
            Find<ComboBox>("comboOutputInterfaceSelection").SelectedItem = "Truth table";
            Find<ComboBox>("comboScanRate").SelectedItem = "Slow";
            Find<ComboBox>("comboAutoReset").SelectedItem = "5 sec";
            Find<ComboBox>("comboEMCImmunity").SelectedItem = "High";
            Find<ComboBox>("comboBoxSpecialGPOMode").SelectedItem = "Buzzer";
            Find<ComboBox>("comboBoxI2CGpoMode").SelectedItem = "Host controlled GPO";
            Find<CheckBox>("checkMultiTouch").Checked = true;
            Find<NumericUpDown>("numericDelayOffValue").Value = 240;
            Find<NumericUpDown>("numericDebounceCS0").Value = 6;
            Find<NumericUpDown>("numericDebounceCS4to15").Value = 9;
            Find<RadioButton>("radioLow5").Checked = true;
            Cell<ComboBox>(1, 16).SelectedItem = "High";
            Cell<CheckBox>(3, 2).Checked = true;
            string project = TempFile(".cprj");
            Assert.Equal(enuSaveResponse.OK, m_ui.SaveAllConfiguration(project));

            string saved = File.ReadAllText(project);
            // Values are written with spaces turned into underscores and a leading underscore
            // before a digit, so "5 sec" becomes _5_sec and 9 becomes _9.
            foreach (string element in new[] { "<Interface>Truth_table</Interface>", "<ScanRate>Slow</ScanRate>", "<AutoReset>_5_sec</AutoReset>",
                "<EMCImmunityLevel>High</EMCImmunityLevel>", "<SpecialGPOMode>Buzzer</SpecialGPOMode>", "<I2CGPOMode>_Host_controlled_GPO</I2CGPOMode>",
                "<MultiTouch>ENABLE</MultiTouch>", "<DelayOffPeriod>240</DelayOffPeriod>", "<DebounceCS4_15>_9</DebounceCS4_15>" })
                Assert.Contains(element, saved);
            // Loading after a new configuration shows that each value was bound back from the file
            // rather than left on the controls.
            m_ui.NewConfiguration();
            m_ui.LoadConfiguration(project);
            Assert.Equal("High", Find<ComboBox>("comboEMCImmunity").SelectedItem);
            Assert.Equal("Host controlled GPO", Find<ComboBox>("comboBoxI2CGpoMode").SelectedItem);
            Assert.True(Find<RadioButton>("radioLow5").Checked);
            Assert.Equal("High", Cell<ComboBox>(1, 16).SelectedItem);
            Assert.True(Cell<CheckBox>(3, 2).Checked);
            Assert.Equal(9, Find<NumericUpDown>("numericDebounceCS4to15").Value);
            // What was opened is saved again as it was shown.
            Assert.Equal(enuSaveResponse.OK, m_ui.SaveAllConfiguration(project));
            // CS0's debounce of 6 was set before the first save and never checked after loading,
            // so finding it in the second file shows the load restored it too.
            Assert.Contains("<DebounceCS0>_6</DebounceCS0>", File.ReadAllText(project));
        }

        [Fact]
        public void GPOAndToggle_ReachTwelveButtonsOnlyOverI2COnlyWithoutHostGPO()
        {
            ComboBox output = Find<ComboBox>("comboOutputInterfaceSelection"), mode = Find<ComboBox>("comboBoxI2CGpoMode");
            // 1:1 GPO is chosen first so that only the interface choice decides what is enabled
            // next.
            mode.SelectedItem = "1:1 GPO";
            output.SelectedItem = "Keypad scan";
            // Keypad scan disables GPO for CS4 and the whole I2C-only group.
            Assert.False(Cell<CheckBox>(4, 5).Enabled);
            Assert.False(Find<GroupBox>("groupI2COnly").Enabled);
            output.SelectedItem = "I2C only";
            // Row 12 is CS11, the last button that may use GPO and toggle under I2C only with 1:1
            // GPO.
            Assert.True(Cell<CheckBox>(4, 12).Enabled);
            Assert.True(Cell<CheckBox>(3, 12).Enabled);
            // The host GPO value panel is enabled only in Host controlled GPO mode, and that mode
            // in turn disables per-button GPO.
            Assert.False(Find<Panel>("panelHostGpoValue").Enabled);
            mode.SelectedItem = "Host controlled GPO";
            Assert.False(Cell<CheckBox>(4, 5).Enabled);
            Assert.True(Find<Panel>("panelHostGpoValue").Enabled);
        }

        [Fact]
        public void DelayOff_NeedsGPOOnAndToggleOff()
        {
            CheckBox delay = Cell<CheckBox>(2, 1), toggle = Cell<CheckBox>(3, 1), gpo = Cell<CheckBox>(4, 1);
            toggle.Checked = false;
            gpo.Checked = true;
            // Delay off becomes available once GPO is on and toggle is off.
            Assert.True(delay.Enabled);
            delay.Checked = true;
            toggle.Checked = true;
            // Turning toggle on both clears and disables delay off, so a checked delay cannot be
            // left behind.
            Assert.False(delay.Checked);
            Assert.False(delay.Enabled);
            toggle.Checked = false;
            gpo.Checked = false;
            // With GPO off, delay off stays disabled even though toggle is off.
            Assert.False(delay.Enabled);
            // The interface handlers turn GPO back on for the buttons that may use it, and the rule follows.
            Find<ComboBox>("comboOutputInterfaceSelection").SelectedItem = "Encoded GPIO";
            Assert.True(gpo.Checked);
            Assert.True(delay.Enabled);
            // Row 5 is CS4, whose delay off stays disabled under Encoded GPIO.
            Assert.False(Cell<CheckBox>(2, 5).Enabled);
        }

        [Fact]
        public void GlobalSettings_CopyRowCS0ToEveryButton()
        {
            Find<CheckBox>("checkboxGlobalSettings").Checked = true;
            // In global mode only row 1, CS0, stays editable, and the other rows follow it.
            Assert.False(Cell<ComboBox>(1, 2).Enabled);
            Cell<ComboBox>(1, 1).SelectedItem = "Medium";
            // Row 16 is CS15, the last button, so the copy reaches every row.
            Assert.Equal("Medium", Cell<ComboBox>(1, 16).SelectedItem);
            Cell<CheckBox>(4, 1).Checked = false;
            // Check boxes follow row 1 as well: clearing CS0's GPO clears CS2's.
            Assert.False(Cell<CheckBox>(4, 3).Checked);
        }

        [Fact]
        public void ResetAndResetAll_BindTheDefaultsAgain()
        {
            // Reset is called with the Device config tab selected.
            m_tabs.SelectedIndex = 0;
            Find<ComboBox>("comboNoButtons").SelectedItem = "3";
            Find<ComboBox>("comboEMCImmunity").SelectedItem = "High";
            Assert.Equal(enuResponseCode.OK, m_ui.Reset());
            Assert.Equal("16", Find<ComboBox>("comboNoButtons").SelectedItem);
            // Reset restores both the button count and the EMC immunity level.
            Assert.Equal("Normal", Find<ComboBox>("comboEMCImmunity").SelectedItem);

            Find<ComboBox>("comboNoButtons").SelectedItem = "3";
            Assert.Equal(enuResponseCode.OK, m_ui.ResetAll());
            Assert.Equal("16", Find<ComboBox>("comboNoButtons").SelectedItem);
            // Unlike the state right after NewConfiguration, ResetAll leaves the project marked as
            // changed.
            Assert.True(m_ui.IsOldProjectTobeSaved());
        }

        [Fact]
        public void Preview_ShowsTheInterfaceWiring_AndOpensAgainAfterClosing()
        {
            Find<ComboBox>("comboNoButtons").SelectedItem = "5";
            Find<ComboBox>("comboOutputInterfaceSelection").SelectedItem = "Keypad scan";
            Button show = Find<Button>("btnShowImage");
            show.PerformClick();
            // The preview is looked up among the application's open forms by name, so exactly one
            // such form must be open.
            Form preview = Application.OpenForms.Cast<Form>().Single(f => f.Name == "Preview");
            Assert.True(preview.Visible);
            // The label names the interface and the buttons in use: five buttons are CS0 to CS4.
            Assert.Equal("Keypad scan wiring, 5 buttons (CS0-CS4)", preview.Controls.Find("lblWiring", false).Single().Text);
            Assert.NotNull(((PictureBox)preview.Controls.Find("pictureWiring", false).Single()).Image);

            preview.Close();
            // Closing hides the preview rather than disposing it, so the next click shows the same
            // form again.
            Assert.False(preview.Visible);
            show.PerformClick();
            Assert.True(preview.Visible);
            Assert.Equal(enuResponseCode.OK, m_ui.UnloadUI());
            // UnloadUI disposes the preview window too.
            Assert.True(preview.IsDisposed);
        }

        [Fact]
        public void UnloadUI_CopesWithALoadUIThatNeverRan()
        {
            // A factory made with new, not the singleton, has never loaded a UI, and UnloadUI
            // still reports OK.
            Assert.Equal(enuResponseCode.OK, new MatrixUIFactory().UnloadUI());
        }

        [Fact]
        public void GenerateFlashIICFile_WritesTheIicScriptAndTheHexImage()
        {
            Find<ComboBox>("comboNoButtons").SelectedItem = "12";
            // The project is saved with 12 buttons before generating, and 0x0C, which is 12, then
            // appears in both generated files.
            m_ui.SaveAllConfiguration(TempFile(".cprj"));
            string iic = TempFile(".iic"), hex = TempFile(".hex");
            Assert.Equal(WriteFlasIICResponse.OK, m_ui.GenerateFlashIICFile(0x38, iic, hex));
            string[] lines = File.ReadAllLines(iic);
            Assert.Equal(5, lines.Length);
            Assert.Equal("w 38 00 02 p", lines[0]);
            // The second IIC line writes to address 38, and its data begins with 0C, the button
            // count; the first HEX data record starts with the same bytes at address 0.
            Assert.StartsWith("w 38 01 0C 03 00 00 FF 03", lines[1]);
            Assert.Equal("w 38 00 1A p", lines[3]);
            string[] records = File.ReadAllLines(hex);
            Assert.Equal(4, records.Length);
            Assert.StartsWith(":100000000C0300", records[0]);
            // The image ends with the standard Intel HEX end-of-file record.
            Assert.Equal(":00000001FF", records.Last());
        }

        [Fact]
        public void WriteConfigurationToDevice_StoresTheProjectOrTheDefaultsInTheChip()
        {
            // Registers a simulated probe under this name so OpenPort can find it without
            // hardware.
            SimulatedProbe.Plug("Bridge/MATRIXTEST");
            I2CBridge bridge = I2CBridge.GetInstance();
            Assert.Equal(CommunicationErrorCodes.Success, bridge.OpenPort("Bridge/MATRIXTEST"));
            // Power is switched on before the scan so the simulated chip can answer at 0x38.
            bridge.SetDevicePowerStatus(DevicePower.ExtVTGOn);
            bridge.PowerOnoffProgrammer(true);
            List<I2CDevice> devices;
            bridge.GetI2CDeviceList(out devices);
            Assert.Contains(devices, d => d.SlaveAddress == 0x38);
            // The simulated slave at 0x38 is fetched so its flash can be read directly.
            CY8CMBR2116 chip = (CY8CMBR2116)SimulatedBus.FindSlave(0x38);

            Find<ComboBox>("comboNoButtons").SelectedItem = "8";
            Assert.Equal(enuSaveResponse.OK, m_ui.SaveAllConfiguration(TempFile(".cprj")));
            byte slave;
            // With the last argument false, the saved 8-button project is written, so Flash[0]
            // reads 8 and the reported slave is 0x38.
            Assert.Equal((int)CommunicationErrorCodes.Success, m_ui.WriteConfigurationToDevice(TempFile(".iic"), TempFile(".hex"), 0x38, "3.3", false, out slave));
            Assert.Equal(0x38, slave);
            Assert.Equal(8, chip.Flash[0]);
            // With the last argument true, the defaults are written instead, so Flash[0] becomes
            // 16.
            Assert.Equal((int)CommunicationErrorCodes.Success, m_ui.WriteConfigurationToDevice(TempFile(".iic"), TempFile(".hex"), 0x38, "3.3", true, out slave));
            Assert.Equal(16, chip.Flash[0]);

            // A write addressed to 0x39 is expected to fail.
            Assert.NotEqual((int)CommunicationErrorCodes.Success, m_ui.WriteConfigurationToDevice(TempFile(".iic"), TempFile(".hex"), 0x39, "3.3", false, out slave));
        }

        [Fact]
        public void ADebounceOffItsStepOfThree_FailsTheSaveUntilTheBoxRoundsIt()
        {
            NumericUpDown debounce = Find<NumericUpDown>("numericDebounceCS1");
            // 7 is off the box's step of three.
            debounce.Value = 7;
            // While the value is off-step, saving fails and the unsaved-changes check throws
            // ErrorConfigException instead of answering.
            Assert.Equal(enuSaveResponse.Failed, m_ui.SaveAllConfiguration(TempFile(".cprj")));
            Assert.Throws<ErrorConfigException>(() => m_ui.IsOldProjectTobeSaved());

            // Moving focus away and pumping messages lets the box validate its value; 7 then
            // rounds down to 6 and the save succeeds.
            debounce.Focus();
            Find<ComboBox>("comboNoButtons").Focus();
            Application.DoEvents();
            Assert.Equal(6, debounce.Value);
            Assert.Equal(enuSaveResponse.OK, m_ui.SaveAllConfiguration(TempFile(".cprj")));
        }
    }
}
