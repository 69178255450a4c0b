using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BaseProjectUiLib.Model;
using SpiritUILib;
using Xunit;

namespace Tests
{
    /// <summary>The Spirit library as the configuration tool drives it: one tab control, the factory singleton.</summary>
    public class SpiritUILibTests
    {
        static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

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
            return (T)tabs.TabPages[page].Controls.Find(name, true).Single();
        }

        [Fact]
        public void NewConfiguration_BuildsTheFourTabs_AndSavesAProjectThatLoadsBack()
        {
            TabControl tabs = LoadTabs(false, 0);
            Assert.Equal(new[] { "Device config", "Visual config", "CapSense output", "Production line testing" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex = 4;
            Assert.True(SpiritUIFactory.GetInstance().IsOldProjectTobeSaved());

            string project = TempFile(".cprj");
            Assert.Equal(enuSaveResponse.OK, SpiritUIFactory.GetInstance().SaveAllConfiguration(project));
            Assert.False(SpiritUIFactory.GetInstance().IsOldProjectTobeSaved());
            Assert.Equal(enuDeviceType.CY8CMBR2110, BaseProjectUiLib.ProjectTypeChecker.GetProjectType(project));

            SpiritUIFactory.GetInstance().NewConfiguration();
            Assert.Equal(10, Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex);
            Assert.Equal(enuResponseCode.OK, SpiritUIFactory.GetInstance().LoadConfiguration(project));
            Assert.Equal(4, Find<ComboBox>(tabs, 0, "comboNoButtons").SelectedIndex);
        }
    }
}
