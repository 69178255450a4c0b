/*
 * Main window of a configuration tool for I2C devices. It opens and creates .cprj projects, talks
 * to a programmer through the I2CBridge singleton, and hosts configuration tabs supplied by one of
 * two UI libraries behind IBaseProjectUI. On load it lists the attached programmers and subscribes
 * to their hot-plug events. Choosing a device type in comboDevices makes one library the active
 * m_BaseProjectUILib and adds its tabs; Connect opens the port, sets power and fills
 * listViewDevices from a bus scan. Save, generate and apply all go through the active library,
 * using m_currentProjectFilePath and the derived .iic and .hex paths. Program.BridgeDevices holds
 * one entry per device row in the same order, and a named mutex per project file is held while
 * that project is open.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Security.AccessControl;

using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using CustomLogger;
using System.Net.Sockets;
using System.Diagnostics;
using I2CCommunicator;
using System.Security.Cryptography;
using MatrixUILib;
using SpiritUILib;
using BaseProjectUiLib;
using System.Security.Permissions; 

namespace EvtaLin
{
    /// <summary>
    /// Class Name: FrmGaldeniaConfiguration
    /// Parent Class: Form
    /// Purpose: 1) Creates Galdenia EZ-Click form
    /// 2) Start page, Writing configuration for supported devices
    /// </summary>
    public class FrmGaldeniaConfiguration : Form
    {
        #region private Member

        /// <summary>
        /// Holds the named mutex for the open project; it is replaced whenever a project is opened,
        /// created or saved under a new name.
        /// </summary>
        private System.Threading.Mutex m_fileMutex = null;
        /// <summary>
        /// Set once the Spirit library has built its tabs into tabControlConfiguration. Nothing
        /// resets it, so both pvt_LoadProject and the device combo handler call LoadUI for that
        /// library at most once per session.
        /// </summary>
        private bool m_isSpirittabLoaded = false;
        /// <summary>
        /// Same role as the flag above, for the Matrix library.
        /// </summary>
        private bool m_isMatrixtabLoaded = false;
        /// <summary>
        /// Becomes true when the main console tab is added back after the constructor removed it.
        /// pvt_LoadProject and the new-project handler check it so the page is not added a second
        /// time.
        /// </summary>
        private bool m_isMainConsoleLoaded = false;
        /// <summary>
        /// Full path of the open .cprj file. Every SaveAllConfiguration call receives it, and the
        /// recent-list handler compares against it to reselect the current entry. It stays empty
        /// until a project is loaded or created.
        /// </summary>
        private string m_currentProjectFilePath = string.Empty;
        /// <summary>
        /// Project file name without its last extension. It feeds the window title and the
        /// recent-project entries.
        /// </summary>
        private string m_projectName = string.Empty;
        /// <summary>
        /// Most recent first, at most 10 entries, saved to settings on close.
        /// </summary>
        private List<RecentProjects> m_recentProjects = new List<RecentProjects>();
        /// <summary>
        /// Path of the .iic output next to the project file. Load, new project and Save As set it,
        /// and generate and apply pass it to the active library.
        /// </summary>
        private string m_IICFileName = string.Empty;
        /// <summary>
        /// Path of the .hex output, derived and used together with the .iic path above.
        /// </summary>
        private string m_HexFileName = string.Empty;
        /// <summary>
        /// Active configuration library, or null until a device type is chosen or a project is
        /// loaded. The reset, generate and apply handlers call it without a null check. They are
        /// reachable only through items that pvt_EnableMenuItem or the connection code enables
        /// after a library is set.
        /// </summary>
        private IBaseProjectUI m_BaseProjectUILib = null;
        /// <summary>
        /// Empty while no device type has been chosen for the current project.
        /// </summary>
        private string m_LastProjectType = "";
        /// <summary>
        /// Holds the text of the last power combo item, e.g. "Off" or "3.3V".
        /// </summary>
        private string m_lastVoltage = "Off";
        /// <summary>
        /// Public and static, so other forms can read it. pvt_CreateDefaultProjectFolder sets it.
        /// It serves as the start folder of the file dialogs and as the folder for the temporary
        /// print images.
        /// </summary>
        public static string m_defaultProjectFolderPath = null;
        /// <summary>
        /// Starts at today's midnight, so the first recent-project click normally passes the 700 ms
        /// check.
        /// </summary>
        private DateTime lastRecentProj = DateTime.Today;
        /// <summary>
        /// A single logger shared by every instance of this form, created when the type is first
        /// used.
        /// </summary>
        private static CustomLogger.ILogger m_logger = CustomLogger.MyLogFactory.GetInstance(LoggerType.Default).GetLogger(Assembly.GetExecutingAssembly(), typeof(FrmGaldeniaConfiguration)); 
        /// <summary>
        /// Designer container that holds toolTip1; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

                
        #endregion

        #region Constructor
        /// <summary>
        /// FrmGaldeniaConfiguration
        /// </summary>
        public FrmGaldeniaConfiguration()
        {
            // Any failure while building the form is only logged, so the window can still appear
            // with the steps after the failing one left undone.
            try
            {
                
                // Writes the executing assembly's version at debug level.
                m_logger.Debug("Version=", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
                // Must run first: it creates every control the lines below touch.
                InitializeComponent();
          
                // The window title starts as the resource application name; loading or creating a
                // project later appends " - " and the project name.
                this.Text = ResourceManager.GetString("ApplicationName");
                labelApplicationName.Text = ResourceManager.GetString("ApplicationName");

                // Controls that have ShowHelp set on this provider open topics from help.chm in
                // the application folder when F1 is pressed.
                GaldeniaDeviceConfigHelp.HelpNamespace = Application.StartupPath+@"\help.chm"; 
                
                //load getstarted page
                linkLabelBrowse.LinkClicked +=new LinkLabelLinkClickedEventHandler(linkLabelBrowse_LinkClicked);
                // The start-page link runs the same handler as the New Project menu item.
                linkLabelNewProject.LinkClicked+=new LinkLabelLinkClickedEventHandler(linkLabelNewProject_LinkClicked);
                // Selecting a recent project opens it. The lastRecentProj timestamp guards this
                // handler against re-entry.
                listViewRecentProject.SelectedIndexChanged+=new EventHandler(listViewRecentProject_SelectedIndexChanged);
                // Keeps Connect enabled exactly while a programmer is selected.
                listBoxProgrammers.SelectedIndexChanged += new EventHandler(listBoxProgrammers_SelectedIndexChanged);
                // Keeps the reset items in step with the selected tab.
                tabControlConfiguration.SelectedIndexChanged += new EventHandler(tabControlConfiguration_SelectedIndexChanged);
                
                // Debug marker written before the initial view state is set.
                m_logger.Debug("Loading"); 
                // The programmer list and the device list have the same bounds in the designer.
                // Only one is shown at a time; connect and disconnect swap them.
                listViewDevices.Visible = false;
                listBoxProgrammers.Visible = true;
                listBoxProgrammers.BringToFront();
                
                // Runs before Load, so the file dialogs and the print captures already have a
                // folder.
                pvt_CreateDefaultProjectFolder();
                toolTip1.ShowAlways = true;
                
                // The main console tab is hidden until a project exists.
                tabControlConfiguration.TabPages.Remove(tabPageMainConsole);
                // Sets the initial column widths of the device list.
                listViewDevices_Resize(listViewDevices,null);
                // Called after InitializeComponent, so every designer control exists. Tabs added
                // later by the UI libraries are not included.
                pvt_SetDoubleBuffered(Controls);
                // The read-config item also starts hidden in the designer; the device combo
                // handler changes only its Enabled state.
                readConfigToolStripMenuItem.Enabled = false;
                listViewDevices.SelectedIndexChanged+=new EventHandler(listViewDevices_SelectedIndexChanged);
                // Wired here rather than in the designer, so the SelectedIndex = 0 set during Load
                // already runs this handler.
                toolStripComboPower.SelectedIndexChanged += new EventHandler(toolStripComboPower_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                // Constructor failures are only logged.
                m_logger.Error(ex) ;
            }
        }

        #endregion

        #region Privatemethods
        /// <summary>
        /// Applies a power combo change to the programmer while a device connection is up;
        /// otherwise it only records the choice. It runs for user changes and for programmatic ones
        /// made by connect, by apply and by its own revert.
        /// </summary>
        private void toolStripComboPower_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This form uses btnDisconnect.Enabled as its "connected" flag throughout.
                if (btnDisconnect.Enabled )
                {
                    // Power combo items run "Off", "1.8V", "2.5V", "3.3V", "5.0V", "External".
                    // Indexes strictly between the first and last item are fixed programmer
                    // voltages. Off and External fall through to the else branch.
                    if (toolStripComboPower.SelectedIndex > 0  &&
                     toolStripComboPower.SelectedIndex < toolStripComboPower.Items.Count - 1)
                    {
                        // Reselecting the level already in force returns before anything is sent,
                        // and m_lastVoltage stays as it is.
                        if (m_lastVoltage == toolStripComboPower.SelectedItem.ToString()) return;
                        // Programmers whose name starts with "Bridge" may not use the two lowest
                        // voltages (index 1 or 2 inside this branch).
                        if (listBoxProgrammers.SelectedItem.ToString().StartsWith("Bridge", StringComparison.CurrentCultureIgnoreCase) &&
                            toolStripComboPower.SelectedIndex <= 2)
                        {
                            // Setting SelectedItem back to m_lastVoltage re-enters this handler.
                            // If the last value was a fixed level, the re-entry stops at the
                            // equality check above. If it was Off, the re-entry takes the else
                            // branch and turns the supply off again.
                            MessageBox.Show(ResourceManager.GetString("Msg_VoltageError"),ResourceManager.GetString("ApplicationName"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
                            toolStripComboPower.SelectedItem = m_lastVoltage;
                            return;
                        }

                        // Only a change from Off switches the external supply on and notifies the
                        // library. Example: Off to 3.3V sends ExtVTGOn, voltage "3.3" and
                        // DevieVoltageChanged("3.3V"), then reports the device connection.
                        if (m_lastVoltage == toolStripComboPower.Items[0].ToString())
                        {
                            I2CBridge.GetInstance().SetDevicePowerStatus(DevicePower.ExtVTGOn);
                            // Trim('V') removes only the trailing unit, so "2.5V" becomes "2.5".
                            I2CBridge.GetInstance().SetProgrammerPowerVoltage(toolStripComboPower.SelectedItem.ToString().Trim('V'));
                            if (m_BaseProjectUILib != null) m_BaseProjectUILib.DevieVoltageChanged(toolStripComboPower.SelectedItem.ToString());

                            // The device counts as connected only while the device list has rows.
                            pvt_DeviceConnectionChanged(listViewDevices.Items.Count > 0) ;
                            
                        }
                        // Runs for every fixed level. A change from one fixed level to another
                        // therefore only updates the programmer voltage, without telling the
                        // library.
                        I2CBridge.GetInstance().SetProgrammerPowerVoltage(toolStripComboPower.SelectedItem.ToString().Trim('V'));                        
                    }
                    else
                    {
                        // Both Off and External cut the programmer's supply. Only Off also reports
                        // the device as disconnected; with External the device counts as connected
                        // while devices are listed.
                        I2CBridge.GetInstance().SetDevicePowerStatus(DevicePower.ExtVTGOff);
                        // The library receives the combo text itself, "Off" or "External".
                        if (m_BaseProjectUILib != null) m_BaseProjectUILib.DevieVoltageChanged(toolStripComboPower.SelectedItem.ToString());
                        if (toolStripComboPower.SelectedIndex == 0)
                            pvt_DeviceConnectionChanged(false);
                        else pvt_DeviceConnectionChanged(listViewDevices.Items.Count > 0); ;
                        
                    }
                }
                // Recorded even while disconnected, so a voltage chosen before connecting is
                // remembered and compared on the next change.
                m_lastVoltage = toolStripComboPower.SelectedItem.ToString();
            }
            catch (Exception ex)
            {
                // Failures while switching power are only logged; m_lastVoltage then keeps its
                // previous value.
                m_logger.Error(ex);
            }
        }
        /// <summary>
        /// FrmGaldeniaConfiguration_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmGaldeniaConfiguration_Load(object sender, EventArgs e)
        {
            // The first block asks the bridge for programmers and fills the list. The second block
            // finishes the window: closing handler, power, splash, placement, recent projects,
            // colors, start page, any command-line project and the status timer.
            try
            {
                // Filled through the out parameter of GetProgrammerList.
                List<Programmer> prolist =null;
                // The return code is checked before the list is used; port errors still let the
                // list be filled.
                CommunicationErrorCodes retcode = I2CBridge.GetInstance().GetProgrammerList(out prolist);
                // Without the programmer COM component the application exits before subscribing to
                // connection events.
                if (retcode == CommunicationErrorCodes.ComponentNotInstalled)
                {
                    MessageBox.Show("PSoCProgrammerCOM component not installed. Please install PSoC Programmer", ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // The return that follows leaves Load before the second block, so no closing
                    // handler, recent list or start page is set up while the application exits.
                    Application.Exit();
                    return;
                }
                else I2CBridge.GetInstance().ProgrammerConnectionEvent+=new I2CCommunicator.delegateProgrammerConnection(pvt_ProgrammerConnectionEvent);
                // The connection event is already subscribed at this point, so programmers plugged
                // in after this message are still reported.
                if (retcode == CommunicationErrorCodes.PortNotConnected)
                {
                    // A port message only informs; Load goes on to list whatever programmers were
                    // returned.
                    MessageBox.Show(ResourceManager.GetString("Msg_PortNotConnected"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (retcode == CommunicationErrorCodes.PortInUse)
                {
                    MessageBox.Show(ResourceManager.GetString("Msg_portinuse"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Programmers are listed by name in the order the bridge returned them.
                for (int i = 0; i < prolist.Count; i++)
                {
                    listBoxProgrammers.Items.Add(prolist[i].ProgrammerName);
                }
                // Selecting the first programmer also runs
                // listBoxProgrammers_SelectedIndexChanged, which enables Connect as well.
                if (prolist.Count > 0)
                {
                    btnConnect.Enabled = true;
                    listBoxProgrammers.SelectedIndex = 0;
                }
             
               

            }
            catch (Exception ex)
            {
                // Any other exception is only logged, and Load continues into the second block.
                m_logger.Error(ex);
                // A COM component that is missing or of the wrong bitness surfaces as an inner
                // COMException or BadImageFormatException. Both are treated as "not installed" and
                // end the application.
                if (ex.InnerException != null && (ex.InnerException is COMException || ex.InnerException is BadImageFormatException))
                {
                    MessageBox.Show("PSoCProgrammerCOM component not installed. Please install PSoC Programmer",ResourceManager.GetString("ApplicationName"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
                    Application.Exit();
                    return;
                }
            }
            // An exception here ends the remaining start-up steps at that point; the catch below
            // neither logs nor reports it.
            try
            {
                // FormClosing is subscribed only here, so the close prompt, the settings save and
                // the bridge shutdown depend on Load reaching this line.
                FormClosing += new FormClosingEventHandler(FrmGaldeniaConfiguration_FormClosing);
                // Index 0 fires the power handler while disconnected, which only records "Off" as
                // the last voltage.
                toolStripComboPower.SelectedIndex = 0;
                FrmSplashScreen splash = new FrmSplashScreen();
                // ShowDialog blocks Load until the splash form closes, so placement and the recent
                // list happen after it.
                splash.ShowDialog();
                // Screens smaller than 800 x 686 start maximized; the saved location is applied
                // either way.
                if (Screen.PrimaryScreen.Bounds.Width < Constants.PrimaryScreenBoundsWidth || Screen.PrimaryScreen.Bounds.Height < Constants.PrimaryScreenBoundsHeight) this.WindowState = FormWindowState.Maximized;
                // Manual placement replaces the designer's CenterScreen so the saved location can
                // take effect. The saved point is applied as stored, without checking that it lies
                // on a screen.
                this.StartPosition = FormStartPosition.Manual;
                // Read from user settings; FormClosing writes it back.
                this.Location = Properties.Settings.Default.WindowLocation;
                // Parses the settings string into m_recentProjects. It must run before the next
                // call, which only displays that list.
                pvt_ReadRecentProject();
                // Builds the start-page list and the Recent Projects submenu from
                // m_recentProjects.
                pvt_LoadRecentProject();
                // Subscribed after LoadControlColors, so tab pages added later by the UI libraries
                // also get their colors recorded and high contrast applied.
                tabControlConfiguration.ControlAdded += new ControlEventHandler(tabControlConfiguration_ControlAdded);
                // Records every control's original colors in Tag. It must run before any
                // ContrastColor call, which restores from those records.
                LoadControlColors(Controls);
                // A handler on a static system event. Every preference change, of any category,
                // reapplies ContrastColor to the whole form.
                SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
                if (SystemInformation.HighContrast)
                {
                    // When Windows already runs in high contrast at start-up, contrast colors are
                    // applied at once.
                    ContrastColor(Controls);
                }
                // The start page is a local HTML file in the application folder; it replaces the
                // Url set in the designer.
                webBrowserStartPage.Url = new Uri(System.Windows.Forms.Application.StartupPath + @"\startpage.htm");
                // Only a last argument ending in cprj is treated as a project to open, quoted or
                // not. Example: EvtaLin.exe "C:\p\pad.cprj" opens C:\p\pad.cprj.
                string[] filepath = Environment.GetCommandLineArgs();
                // The extension test is case-insensitive through ToLower.
                if (filepath.Length > 1 && filepath[filepath.Length - 1].ToLower().EndsWith("cprj"))
                {
                        // On failure pvt_LoadProject has already shown its own message, so nothing
                        // more is done here.
                        if (pvt_LoadProject(filepath[filepath.Length - 1]))
                        {
                            // On success the main console becomes the visible tab.
                            tabControlConfiguration.SelectedTab = tabPageMainConsole;
                        }
                }
                // The status bar returns to "Ready" two seconds after start-up.
                pvt_ShowReadyStatus(Constants.StatusDisplayDurationSeconds); 
                
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// SetDoubleBuffered
        /// </summary>
        /// <param name="controls"></param>
        private static void pvt_SetDoubleBuffered(Control.ControlCollection controls)
        {
            // Walks the whole control tree recursively. A failure ends the walk at that control
            // and is only logged.
            try
            {
                // In a remote desktop session, controls are left without double buffering.
                if (SystemInformation.TerminalServerSession) return;

                // DoubleBuffered is protected on Control, so it is set through reflection with
                // non-public instance binding on every nested control.
                System.Reflection.PropertyInfo aProp =
                      typeof(Control).GetProperty(
                            "DoubleBuffered",
                            System.Reflection.BindingFlags.NonPublic |
                            System.Reflection.BindingFlags.Instance);

                // Index-based loop over the live collection, descending into each control's
                // children before going on to the next sibling.
                for (int i = 0; i < controls.Count; i++)
                {
                    // The null index argument is needed because DoubleBuffered is not an indexed
                    // property.
                    aProp.SetValue(controls[i], true, null);                    
                    //set to all child control
                    if (controls[i].Controls.Count > 0)
                    {
                        // Recursion depth equals the nesting depth of the control tree.
                        pvt_SetDoubleBuffered(controls[i].Controls);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reflection failures are logged; controls not yet visited keep their default
                // buffering.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Public, and called at load, on system preference changes and for every tab page added to
        /// the tab control. Each level of the tree is walked recursively.
        /// </summary>
        public void ContrastColor(Control.ControlCollection controlList)
        {
            try
            {
                // Each control is handled in its own try, so a bad Tag on one control does not
                // stop its siblings.
                for (int i = 0; i < controlList.Count; i++)
                {
                    try
                    {
                        // In high contrast mode, every control gets system window colors.
                        // Otherwise the colors saved in Tag by LoadControlColors are restored, so
                        // LoadControlColors must have run first or nothing is restored.
                        if (SystemInformation.HighContrast)
                        {
                            // Window and WindowText follow the current high contrast theme.
                            controlList[i].BackColor = System.Drawing.SystemColors.Window;
                            controlList[i].ForeColor = System.Drawing.SystemColors.WindowText;
                        }
                        else
                        {
                            if (controlList[i].Tag != null && controlList[i].Tag is BaseProjectUiLib.Model.TagObject)
                            {
                                // The cast cannot fail here because the type check above already
                                // passed.
                                BaseProjectUiLib.Model.Colors colors = ((BaseProjectUiLib.Model.TagObject)controlList[i].Tag).ControlColors;
                                controlList[i].BackColor = colors.BackColor;
                                controlList[i].ForeColor = colors.ForeColor;
                            }
                        }
                        // Children are recolored whichever branch ran, so nested controls follow
                        // their parent.
                        if (controlList[i].Controls.Count > 0)
                        {
                            ContrastColor(controlList[i].Controls);
                        }
                    }
                    catch (InvalidCastException ex)
                    {
                        // A cast failure is logged and the loop moves on to the next sibling.
                        m_logger.Error(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception ends the whole pass.
                m_logger.Error(ex);
            }
        }
        /// <summary>
        /// Public; called once for the whole form at Load and for each added tab page. It stores
        /// the colors inside a TagObject in the control's Tag.
        /// </summary>
        public void LoadControlColors(Control.ControlCollection controlList)
        {
            try
            {
                // Walks the control tree depth first.
                for (int i = 0; i < controlList.Count; i++)
                {
                    // Only controls without a Tag get a color snapshot, so calling this again
                    // never overwrites the recorded colors. A snapshot taken after high contrast
                    // was applied would record the contrast colors.
                    if (controlList[i].Tag == null)
                    {
                        // A control whose Tag already holds other data is skipped. ContrastColor
                        // then never restores that control, because its Tag is not a TagObject.
                        BaseProjectUiLib.Model.TagObject colors = new BaseProjectUiLib.Model.TagObject();
                        colors.ControlColors = new BaseProjectUiLib.Model.Colors (controlList[i].BackColor ,controlList[i].ForeColor);
                        // Tag becomes the only record of the control's original colors.
                        controlList[i].Tag = colors;
                    }
                    // Children are visited even when the parent already had a Tag.
                    if (controlList[i].Controls.Count > 0)
                    {
                        // Recursion mirrors ContrastColor, so both walks visit the same controls.
                        LoadControlColors(controlList[i].Controls);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the controls not yet visited without a color record.
                m_logger.Error(ex);
            }
        }
        /// <summary>
        /// Create project folder at 'system.defaultProjectFolderPath' location
        /// </summary>
        private void pvt_CreateDefaultProjectFolder()
        {
            // Failures are only logged. The static path is assigned before the folder is created,
            // so it stays set even when creation fails.
            try
            {
                // Projects default to a folder under the user's Documents folder, shared through
                // the static field.
                m_defaultProjectFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Constants.DefaultDirectoryName);
                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(m_defaultProjectFolderPath))
                {
                    Directory.CreateDirectory(m_defaultProjectFolderPath);
                }
            }
            catch (Exception ex)
            {
                // Callers that use m_defaultProjectFolderPath afterwards do not check that the
                // folder exists.
                m_logger.Error(ex);
            }
        }
        /// <summary>
        /// RegisterMouseHover
        /// </summary>
        /// <param name="controlList"></param>
        private void pvt_RegisterFocusEvent(System.Collections.IList controlList)
        {
            // Attaches hover and focus handlers to every control in the list and, recursively, to
            // their children. Menu strips are skipped along with everything inside them.
            try
            {
                // Reused for each entry of the loop.
                Control control = null;

                for (int i = 0; i < controlList.Count; i++)
                {
                    // The list is a plain IList, so each entry is cast to Control here.
                    control = (Control)controlList[i];
                    if (control is MenuStrip || controlList[i] is ToolStripMenuItem)
                    {
                        continue;
                    }
                    // Each call adds another subscription, so running this twice on the same
                    // controls doubles the handlers.
                    control.MouseHover += new EventHandler(Control_MouseHover);
                    control.GotFocus += new EventHandler(Control_GotFocus);
                    if (control.Controls.Count > 0)
                    {
                        // Child collections are ControlCollections, which satisfy the IList
                        // parameter.
                        pvt_RegisterFocusEvent(control.Controls);
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure stops the registration at the failing control.
                m_logger.Error(ex);
            }
        }
        #region eventhandler
        /// <summary>
        /// The bridge's connection event is marshalled to the UI thread, and Invoke blocks until
        /// the handler has run.
        /// </summary>
        private void pvt_ProgrammerConnectionEvent(string programmer,bool connected)
        {
            // Uses the nested delegate declared near the end of this class. It has the same
            // signature as the bridge's own delegate and wraps the UI-thread handler.
            delegateProgrammerConnection d = new delegateProgrammerConnection(pvt_HandlePogrammerConnection);
            // The arguments go in parameter order: programmer name, then connected flag.
            this.Invoke(d, new object[]{ programmer,connected});
        }
        /// <summary>
        /// Keeps the programmer list and the connect buttons in step with programmers being plugged
        /// in and removed.
        /// </summary>
        private void pvt_HandlePogrammerConnection(string programmer, bool connected)
        {
            // Both branches finish by moving focus on the main console.
            try
            {
                // connected is true for an attached programmer and false for a removed one.
                if (connected)
                {
                    // A programmer already listed is not added twice.
                    if (listBoxProgrammers.Items.Contains(programmer)) return;
                    // New programmers go to the end of the list.
                    listBoxProgrammers.Items.Add(programmer);
                    // While a programmer is connected, a newly attached one is only listed; the
                    // connect buttons keep their state.
                    if (btnDisconnect.Enabled) return;
                    // Reached only while disconnected: Connect becomes available.
                    btnConnect.Enabled = true;
                    btnDisconnect.Enabled = false;
                    // The first programmer is selected only when nothing is selected yet.
                    if (listBoxProgrammers.SelectedIndex < 0) listBoxProgrammers.SelectedIndex = 0;
                }
                else 
                {
                    // Removing a programmer always unlocks the programmer list, which
                    // btnConnect_Click locks while connected.
                    listBoxProgrammers.Enabled = true;
                    // The device view is torn down only when the removed programmer is the last
                    // one listed or the selected one.
                    if (listBoxProgrammers.Items.Count == 1 || listBoxProgrammers.SelectedItem.ToString() == programmer)
                    {
                        // The library is notified before the device rows are cleared.
                        pvt_DeviceConnectionChanged(false);
                        btnDisconnect.Enabled = false;
                        // Swaps back to the programmer list, as btnDisconnect_Click does.
                        listViewDevices.Visible = false;
                        listViewDevices.Items.Clear();
                        listBoxProgrammers.Visible = true;
                        // Restores the label text used while disconnected.
                        lblPort.Text = "Port selection:";
                        if (listBoxProgrammers.Items.Count > 1)
                        {
                            if (listBoxProgrammers.Items[0].ToString() == programmer)
                                listBoxProgrammers.SelectedItem = listBoxProgrammers.Items[0];
                            else listBoxProgrammers.SelectedItem = listBoxProgrammers.Items[1];
                        }
                    }
                    // Removing a name that is not listed does nothing.
                    listBoxProgrammers.Items.Remove(programmer);
                    // Connect stays available only while some programmer remains listed.
                    if (listBoxProgrammers.Items.Count > 0)
                    {
                        btnConnect.Enabled = true;
                    }
                    else
                    {
                        btnConnect.Enabled = false;

                    }
                    // The apply items follow whether device rows are still listed after the
                    // removal.
                    pvt_EnableConfigMenuItem(listViewDevices.Items.Count > 0);
                }
                // Focus moves after every connection event, whichever branch ran.
                SetMainConsoleControlFocus();
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }
      
     
        /// <summary>
        /// Enables the reset menu items and buttons depending on the selected tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlConfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All four reset controls share the same condition, so menu and toolbar never
            // disagree. This handler does not check whether a project is loaded;
            // pvt_EnableMenuItem adds that condition.
            try
            {
                // Reset is available only on the configuration tabs added by a UI library, never
                // on the start page or main console.
                resetToolStripMenuItem.Enabled = (tabControlConfiguration.SelectedTab != tabPageMainConsole && tabControlConfiguration.SelectedTab != tabPageStart);
                // Toolbar twin of the menu item above.
                toolButtonReset.Enabled = (tabControlConfiguration.SelectedTab != tabPageMainConsole && tabControlConfiguration.SelectedTab != tabPageStart);
                resetAllToolStripMenuItem.Enabled = (tabControlConfiguration.SelectedTab != tabPageMainConsole && tabControlConfiguration.SelectedTab != tabPageStart);
                // Toolbar twin of Reset All.
                toolButtonResetAll.Enabled = (tabControlConfiguration.SelectedTab != tabPageMainConsole && tabControlConfiguration.SelectedTab != tabPageStart);
            }
            catch (Exception ex)
            {
                // Failures leave the reset controls in their previous state.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// SetFocus to device selection combo list item
        /// </summary>
        private void SetMainConsoleControlFocus()
        {
            // With a device type chosen, focus goes to the enabled connection button, Connect
            // first. Otherwise it goes to the device combo so a type is picked first.
            if (comboDevices.SelectedIndex >= 0)
            {
                if (btnConnect.Enabled) btnConnect.Focus();
                else if (btnDisconnect.Enabled) btnDisconnect.Focus();
                else comboDevices.Focus();
            }
            else
            {
                comboDevices.Focus();
            }
        }
     
 
        /// <summary>
        /// tabControlConfiguration_ControlAdded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlConfiguration_ControlAdded(object sender,ControlEventArgs e)
        {
            // e.Control is the new tab page. Only its children are recorded and recolored, not the
            // page itself.
            try
            {
                // Records colors before recoloring, the same order Load uses.
                LoadControlColors(e.Control.Controls);
                ContrastColor(e.Control.Controls);
            }
            catch (Exception ex)
            {
                // A failure here leaves the new page's children in their library colors.
                m_logger.Error(ex);
            }
        }
        #endregion
        /// <summary>
        /// LoadProject
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool pvt_LoadProject(string filePath)
        {
            // Returns true when the project is open in the form. Every exit path restores the
            // cursor through the finally block.
            Cursor = Cursors.WaitCursor;
            // projectUI stays the active library if the project type matches neither case.
            IBaseProjectUI projectUI = m_BaseProjectUILib;
            // Steps run in order: existence check, file lock, title, main console tab, type
            // detection, device combo reset, library load, recent list, menus and derived output
            // paths.
            try
            {

                // A missing file returns before any state of the current project changes.
                if (!File.Exists(filePath))
                {
                    System.Windows.Forms.MessageBox.Show(ResourceManager.GetString("Msg_ErrorFileNotExist"), ResourceManager.GetString("ApplicationName"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }
                //Mutex class for loking of a .cprj file.
                if (m_fileMutex != null) m_fileMutex.Close();
                // A named system mutex keyed on the project path stops a second instance from
                // opening the same file. Backslashes are replaced because Windows reserves '\' in
                // kernel object names for namespace prefixes.
                m_fileMutex = new Mutex(false, filePath.Replace('\\', '/'));
                // Zero timeout: this returns false at once if another instance holds the mutex,
                // rather than waiting for it.
                if (!m_fileMutex.WaitOne(0,false))
                {
                    System.Windows.Forms.MessageBox.Show(ResourceManager.GetString("Msg_ErrorFileAlreadyOpen"), ResourceManager.GetString("ApplicationName"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }
                // tempString is the file name with extension. Example: "C:\p\my.board.cprj" gives
                // tempString "my.board.cprj" and fileName "my.board". Only the last dot-separated
                // part is dropped, and a name without a dot is kept whole.
                string tempString = filePath.Remove(0, filePath.LastIndexOfAny(new char[] { '\\', Path.DirectorySeparatorChar }) + 1);

                // Split on every dot; the loop below rebuilds all parts except the last.
                string[] arr = tempString.Split('.');
                string fileName = arr[0];
                for (int i = 1; i < arr.Length - 1; i++)  //project should be .cprj
                    fileName += "." + arr[i];

                // Example: "C:\p\pad.cprj" gives the title "<application name> - pad".
                this.Text = ResourceManager.GetString("ApplicationName") + " - " + fileName;
                // The main console tab is removed in the constructor and added once, when the
                // first project is loaded or created.
                if (!m_isMainConsoleLoaded)
                {
                    m_isMainConsoleLoaded = true;
                    // The page is added at the end of the tab collection.
                    tabControlConfiguration.TabPages.Add(tabPageMainConsole);
                }

                // ProjectTypeChecker decides from the file which of the two libraries handles it.
                BaseProjectUiLib.Model.enuDeviceType type = ProjectTypeChecker.GetProjectType(filePath);
                // Set here, before the library loads, and set again after the load succeeds.
                m_currentProjectFilePath = filePath;
                m_projectName = fileName;
                // Clearing the selection runs comboDevices_SelectedIndexChanged, which removes the
                // current library's tabs and empties m_LastProjectType. That way the selection
                // made below does not raise the overwrite warning.
                comboDevices.SelectedIndex = -1;
                //Based on project type we will select the procject 
                switch (type)
                {
                    // Spirit case: the library is made active before the combo is set, unlike the
                    // Matrix case below.
                    case BaseProjectUiLib.Model.enuDeviceType.CY8CMBR2110:
                        {
                            // Each library's tabs are built once per session; later loads only
                            // read the configuration.
                            projectUI = SpiritUIFactory.GetInstance();
                            if (!m_isSpirittabLoaded)
                            {
                                // Layout is suspended so the tab control lays out once after all
                                // pages have been added.
                                this.SuspendLayout();
                                projectUI.LoadUI(tabControlConfiguration);
                                m_isSpirittabLoaded = true;
                                this.ResumeLayout();
                            }
                            // A failed LoadConfiguration returns false from inside try. The
                            // finally still restores the cursor, but the error box at the end of
                            // the method is shown only after an exception.
                            if (projectUI.LoadConfiguration (filePath) != BaseProjectUiLib.Model.enuResponseCode.OK)  return false;
                            // Setting SelectedItem runs comboDevices_SelectedIndexChanged, which
                            // adds the library's tabs for the selected device. The library is made
                            // active first, so the handler does not start a new configuration
                            // over the one just loaded.
                            m_BaseProjectUILib = projectUI;
                            comboDevices.SelectedItem = BaseProjectUiLib.Model.enuDeviceType.CY8CMBR2110.ToString();
                            break;
                        }
                    case BaseProjectUiLib.Model.enuDeviceType.CY8CMBR2116:
                        {
                            // Matrix case: setting the combo first runs the device combo handler
                            // with the previous library still active. That handler makes Matrix
                            // active, builds its tabs if needed, adds them and starts a new
                            // configuration; the file is loaded over it below.
                            projectUI = MatrixUIFactory.GetInstance();
                            comboDevices.SelectedItem = BaseProjectUiLib.Model.enuDeviceType.CY8CMBR2116.ToString();
                            // Normally already true by now, because the combo handler above has
                            // built the tabs.
                            if (!m_isMatrixtabLoaded)
                            {
                                this.SuspendLayout();
                                projectUI.LoadUI(tabControlConfiguration);
                                m_isMatrixtabLoaded = true;
                                this.ResumeLayout();
                            }
                            // A failed load returns false without the error box; the combo already
                            // shows this device type.
                            if (projectUI.LoadConfiguration(filePath) != BaseProjectUiLib.Model.enuResponseCode.OK)  return false;
                            // Assigning the same item again does not change the index, so the
                            // combo handler does not run a second time.
                            comboDevices.SelectedItem = BaseProjectUiLib.Model.enuDeviceType.CY8CMBR2116.ToString();
                            break;
                        }
                }
                // Runs only when the active library differs from the one this method loaded.
                if (projectUI != null && m_BaseProjectUILib != projectUI) 
                {
                    projectUI.ResetAll();
                }

                // pvt_LoadRecentProject rethrows, so a failure while rebuilding the recent list
                // reaches the catch below and shows the load error.
                pvt_AddToRecentProjects(new RecentProjects(fileName, filePath,DateTime.Now.ToString()));
                tabControlConfiguration.Refresh();
                // Enables save, Save As and, on configuration tabs, the reset items.
                pvt_EnableMenuItem(true);

                m_projectName = fileName;
                m_currentProjectFilePath = filePath;
                // The .iic and .hex outputs sit next to the project file with the same base name.
                // Example: "C:\p\pad\pad.cprj" gives "C:\p\pad\pad.iic" and "C:\p\pad\pad.hex".
                m_IICFileName = m_currentProjectFilePath.Replace(tempString, fileName + ".iic");
                m_HexFileName = m_currentProjectFilePath.Replace(tempString, fileName + ".hex");
                // Clear status strip label message
                toolStripStatusLabelMsg.Text = "Ready";
                // The combo was disabled in the designer; it stays enabled from the first project
                // onward.
                comboDevices.Enabled = true;
                tabControlConfiguration.SelectedTab = tabPageMainConsole;
                SetMainConsoleControlFocus();
                // Only the success path reaches this return.
                return true;
            }
           
            catch (Exception ex)
            {
                // On an exception the device combo goes back to the last project type.
                comboDevices.SelectedItem = m_LastProjectType;
                // The exception is logged before the error box below.
                m_logger.Error(ex);
              
            }
            finally
            {
                // The cursor is restored on every return path, including the early returns inside
                // try.
                Cursor = Cursors.Default;
            }
            // Reached only after an exception; all other failures returned earlier.
            System.Windows.Forms.MessageBox.Show(ResourceManager.GetString("Msg_ErrorLoadProject"), ResourceManager.GetString("ApplicationName"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            return false;
        }
        /// <summary>
        /// LoadRecentProject
        /// </summary>
        private void pvt_LoadRecentProject()
        {
            // The list view and the menu keep the order of m_recentProjects, so row i always
            // stands for entry i. listViewRecentProject_SelectedIndexChanged relies on that when
            // it indexes m_recentProjects by row.
            try
            {
                // Both lists are built completely and then swapped in with one AddRange each.
                ListViewItem[] recProjectLstViewItemList = new ListViewItem[m_recentProjects.Count];
                // The arrays are sized to the list, so an empty list clears both views.
                ToolStripMenuItem[] recProjectMenuItemList = new ToolStripMenuItem[m_recentProjects.Count];

                for (int i = 0; i < m_recentProjects.Count; i++)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    // Example: the first entry for "C:\p\pad.cprj" reads "1 C:\p\pad.cprj".
                    item.Text = (i + 1).ToString() + " " + m_recentProjects[i].ProjectPath ;
                    // Info holds the RecentProjects entry that RecentProjectMenuItem_Click reads
                    // back.
                    if (item.Tag == null) item.Tag = new BaseProjectUiLib.Model.TagObject();
                    ((BaseProjectUiLib.Model.TagObject)item.Tag).Info = m_recentProjects[i];
                    // Each menu item gets its own handler subscription; the old items are dropped
                    // by the Clear below.
                    item.Click += new EventHandler(RecentProjectMenuItem_Click);
                    // The menu tooltip shows when the project was last opened.
                    item.ToolTipText = m_recentProjects[i].LastOpenedTime;

                    // The start-page list shows only the project name; its tooltip carries the
                    // full path.
                    ListViewItem listitem = new ListViewItem(m_recentProjects[i].ProjectName);
                    listitem.ToolTipText = m_recentProjects[i].ProjectPath;
                    recProjectLstViewItemList[i] = listitem;
                    recProjectMenuItemList[i] = item;
                }
                // Clearing the list view may raise its selection handler, which ignores an empty
                // selection.
                listViewRecentProject.Items.Clear();
                listViewRecentProject.Items.AddRange(recProjectLstViewItemList);

                recentProjectsToolStripMenuItem.DropDownItems.Clear();
                // The new items replace the old submenu contents.
                recentProjectsToolStripMenuItem.DropDownItems.AddRange(recProjectMenuItemList);

            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown.
                m_logger.Error(ex);
                // Rethrown, so callers such as pvt_AddToRecentProjects see the failure.
                throw;
            }
        }
        /// <summary>
        /// Has no try of its own, so a failure while rebuilding the views propagates to the caller.
        /// </summary>
        private void pvt_AddToRecentProjects(RecentProjects project)
        {
            //To remove last updated item
            for (int i = 0; i < m_recentProjects.Count; i++)
            {
                // Paths are compared with == after making both separators alike, so the same file
                // with different letter case counts as two entries.
                if (m_recentProjects[i].ProjectPath.Replace('\\', '/') == project.ProjectPath.Replace('\\', '/'))
                {
                    // Only the first match is removed, which suffices because the list is kept
                    // free of duplicate paths.
                    m_recentProjects.RemoveAt(i);
                    break;
                }
            }
            // Most recent first, at most 10 entries. Example: reopening the 4th entry moves it to
            // the front, and an 11th new entry pushes out the oldest.
            m_recentProjects.Insert(0, project);
            if (m_recentProjects.Count > Constants.MaxRecentProject)
            {
                // One removal is enough because each call adds only one entry.
                m_recentProjects.RemoveAt(m_recentProjects.Count - 1);
            }
            // The views are rebuilt after every change.
            pvt_LoadRecentProject();
        }
        /// <summary>
        /// ReadRecentProject
        /// </summary>
        private void pvt_ReadRecentProject()
        {
            // Fills m_recentProjects from user settings; called once during Load.
            try
            {
                string[] temp = null;
                // Cleared first, so a second call does not duplicate entries.
                m_recentProjects.Clear();
                // An empty string produces no entries.
                if (Properties.Settings.Default.RecentProject != null)
                {
                    // Stored format is name:#path:#time:# repeated. Example:
                    // "pad:#C:\p\pad.cprj:#t1:#" splits into ["pad", "C:\p\pad.cprj", "t1"]. The
                    // ':' in "C:\" does not split because it is followed by '\', not '#'.
                    // RemoveEmptyEntries drops the empty piece after the final ":#".
                    temp = Properties.Settings.Default.RecentProject.Split(new string[] { ":#" }, StringSplitOptions.RemoveEmptyEntries);
                    // Entries are read in triples. If the last triple is incomplete, the index
                    // runs past the array and throws; the catch logs it and the entries read so
                    // far stay.
                    for (int i = 0; i < temp.Length; i+=3)
                    {
                        // The fields are read as name, path and last-opened time, the same order
                        // the save method writes.
                        RecentProjects recentproject = new RecentProjects(temp[i], temp[i + 1],temp[i+2]);
                        m_recentProjects.Add(recentproject);
                    }
                }
            }
            catch (Exception ex)
            {
                // Entries parsed before a failure stay in the list.
                m_logger.Error(ex);
            }
        }
        /// <summary>
        /// pvt_SaveRecentProjects
        /// </summary>
        private void pvt_SaveRecentProjects()
        {
            // Writes every entry as name, path and time, each followed by ":#".
            StringBuilder temp = new StringBuilder();
            for (int i = 0; i < m_recentProjects.Count; i++)
            {
                // The fields are written as they are; the reader splits on the same ":#" token.
                temp.Append(m_recentProjects[i].ProjectName + ":#" + m_recentProjects[i].ProjectPath + ":#" +m_recentProjects[i].LastOpenedTime+":#");
            }
            // The string ends in '#', so trimming ':' leaves the trailing ":#" in place. The
            // reader's RemoveEmptyEntries absorbs it.
            Properties.Settings.Default.RecentProject = temp.ToString().Trim(new char[]{':'});
            // Save persists all user settings, including the window location.
            Properties.Settings.Default.Save();
        }

        #endregion

        #region Events

        #region file menu

        /// <summary>
        /// Open Create new project dialog 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Offers to save the open project, then asks for a name and location until one is
            // usable. It then locks the new .cprj path, sets the paths and shows the main console
            // with no device chosen. This handler writes no project file itself.
            try
            {
                
                // Folder of the new project, built below from the dialog's location and name.
                string filepath = null;
                // Base name of the new project, taken from the dialog.
                string filename = null;

                // The library active before the new project is captured here and reset at the end.
                IBaseProjectUI previousProjectUI = m_BaseProjectUILib;
                try
                {
                    // IsOldProjectTobeSaved reports whether the active library holds unsaved
                    // changes.
                    if (m_BaseProjectUILib != null && m_BaseProjectUILib.IsOldProjectTobeSaved()) { 
 
                        DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_SaveWarning"), ResourceManager.GetString("ApplicationName"),
                              MessageBoxButtons.YesNo,
                              MessageBoxIcon.Question);

                        // Answering No skips the save, but the old project is still added to the
                        // recent list below.
                        if (result == DialogResult.Yes)
                        {
                            // If the user chose to save and the save fails, the new project is
                            // abandoned.
                            if (m_BaseProjectUILib.SaveAllConfiguration(m_currentProjectFilePath) != BaseProjectUiLib.Model.enuSaveResponse.OK)  return;
                        }
                        // The previous project moves to the front of the recent list whether or
                        // not it was saved.
                        pvt_AddToRecentProjects(new RecentProjects(m_projectName, m_currentProjectFilePath, DateTime.Now.ToString()));
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the save prompt are logged before asking whether to continue.
                    m_logger.Error(ex);
                    DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_ErrorWarning"), ResourceManager.GetString("ApplicationName"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    // After an error in the save prompt, only Yes continues to the new project.
                    if (result != DialogResult.Yes) return;
                }



                // The same dialog object is shown on each pass of the loop.
                frmCreateProject _frmOptions = new frmCreateProject();
                // The dialog is shown again until a usable location is given or the user cancels.
                do
                {

                    // The same dialog class serves Save As, so the title is set on each pass.
                    _frmOptions.Text = "New project";

                    // Cancelling ends the command before any state of the current project changes.
                    if (_frmOptions.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // The project gets its own folder named after it. Example: location "C:\Proj"
                    // and name "pad" give folder "C:\Proj\pad" and file "C:\Proj\pad\pad.cprj".
                    filepath = _frmOptions.ProjectLocation+@"\"+ _frmOptions.ProjectName;
                    // The name becomes the folder name as well as the file name.
                    filename = _frmOptions.ProjectName;

                    //new project check the path length
                    String fileNameCheck = filepath + @"\" + filename + ".cprj";
                    // The full .cprj path may be at most 268 characters and the folder at most
                    // 248; longer input shows a message and the dialog is shown again.
                    if (fileNameCheck.Length > Constants.MaxFileNameLength || filepath.Length > Constants.MaxDirectoryNameLength)
                    {
                        MessageBox.Show(ResourceManager.GetString("Msg_ErrorDirNameLen"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        try
                        {

                            // CreateDirectory also creates missing parent folders.
                            if (!Directory.Exists(filepath))
                                Directory.CreateDirectory(filepath);
                        }
                        catch (IOException io)
                        {
                            // Only IOException is handled here; other failures reach the outer
                            // catch.
                            m_logger.Error(io);
                            MessageBox.Show(ResourceManager.GetString("Msg_ErrSaveProject"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // A folder that cannot be created brings the dialog back.
                            continue;
                        }
                        // The previous project's lock is released before taking the new one.
                        if (m_fileMutex != null) m_fileMutex.Close();
                        // The lock is taken on the .cprj path before checking whether that file
                        // exists.
                        m_fileMutex = new Mutex(false ,fileNameCheck.Replace('\\','/'));
                        if (!m_fileMutex.WaitOne(0,false) )
                        {
                            MessageBox.Show(ResourceManager.GetString("Msg_ErrorFileAlreadyOpen"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // A project already open in another instance ends the command.
                            return;
                        }
                        //Check for a file is exist
                        if (File.Exists(fileNameCheck))
                        {
                            // The resource text's [FILENAME] placeholder is replaced by the full
                            // .cprj path.
                            string wanringMsg = ResourceManager.GetString("Msg_WarningFolderExist").Replace("[FILENAME]", fileNameCheck);
                            if (MessageBox.Show(wanringMsg, ResourceManager.GetString("ApplicationName"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                try
                                {
                                    // Deleting the old file lets the new project start empty at
                                    // that path.
                                    File.Delete(fileNameCheck);
                                }
                                catch (Exception ex)
                                {
                                    // A failed delete is logged and reported, and the new project
                                    // still takes this path.
                                    m_logger.Error(ex);
                                    MessageBox.Show(ResourceManager.GetString("Msg_FileInUse"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                                }
                              
                            }
                            else
                            {
                                // Refusing to replace an existing file brings the dialog back.
                                continue;                                
                            }
                        }
                            // From here on, save and generate use the new paths.
                            m_currentProjectFilePath = fileNameCheck;
                            m_projectName = filename;
                            this.Text = ResourceManager.GetString("ApplicationName") + " - " + filename;
                            // The output paths sit beside the new .cprj with the same base name.
                            m_IICFileName = filepath + @"\" + filename + ".iic";
                            m_HexFileName = filepath + @"\" + filename + ".hex";

                         
                            // Leaves the retry loop once every path is set.
                            break;
                        
                    }
                } while (true);

                // The main console is added the first time any project exists.
                if (!m_isMainConsoleLoaded)
                {
                    m_isMainConsoleLoaded = true;
                    tabControlConfiguration.TabPages.Add(tabPageMainConsole);
                }
                // Clearing the device selection removes the old tabs, so the user picks a device
                // for the new project.
                comboDevices.SelectedIndex = -1;
                // The status text is set directly, with no timer.
                toolStripStatusLabelMsg.Text = "Ready";
                comboDevices.Enabled = true;
                tabControlConfiguration.SelectedTab = tabPageMainConsole;
                // Gives keyboard focus to the tab control before focusing a main console control.
                tabControlConfiguration.Select();
                SetMainConsoleControlFocus();
                if (previousProjectUI != null)
                {
                    // The library that held the previous project is reset.
                    previousProjectUI.ResetAll();
                }
                // Normal end of the command.
                return;

            }
            catch (Exception ex)
            {
                // Any other failure is logged and reported as a creation error.
                m_logger.Error(ex);
                MessageBox.Show(ResourceManager.GetString("Msg_ErrorCreateProject"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.YesNo, MessageBoxIcon.Error);

            }

        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewRecentProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes within 700 ms of the last handled one are ignored. The handler
            // itself clears, rebuilds and reselects the list, and it stamps lastRecentProj just
            // before reselecting, so those programmatic changes do not open a project a second
            // time.
            TimeSpan timeSpan = System.DateTime.Now - lastRecentProj;
            // Example: a reselection stamped 300 ms earlier is ignored; a click two seconds later
            // is handled.
            if (timeSpan.TotalMilliseconds < 700)
            { 
            }
            else
            {
                // SelectedIndexChanged also fires on deselection, which is ignored here.
                if (listViewRecentProject.SelectedIndices.Count == 0) return;
                // The index is taken before any rebuild of the list below.
                int i = listViewRecentProject.SelectedIndices[0];
                try
                {
                    try
                    {
                        // The save prompt appears only when the active library reports unsaved
                        // changes.
                        if (m_BaseProjectUILib != null && m_BaseProjectUILib.IsOldProjectTobeSaved())
                        {

                            DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_SaveWarning"), ResourceManager.GetString("ApplicationName"),
                                  MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question);

                            if (result == DialogResult.Yes)
                            {
                                // A failed save keeps the current project open and leaves the
                                // recent project unopened.
                                if (m_BaseProjectUILib.SaveAllConfiguration(m_currentProjectFilePath) != BaseProjectUiLib.Model.enuSaveResponse.OK)
                                {
                                    // When saving the old project fails, the list is rebuilt and
                                    // the current project is reselected with a fresh timestamp, so
                                    // that reselection is ignored by the 700 ms check.
                                    listViewRecentProject.SelectedIndices.Clear();
                                    // Rebuilding clears the list view, raising this handler again
                                    // inside the 700 ms window or with nothing selected.
                                    pvt_LoadRecentProject();
                                    for (int j = 0; j < listViewRecentProject.Items.Count; j++)
                                    {
                                        // Rows are matched by position in m_recentProjects, which
                                        // has the same order as the list view.
                                        if (m_recentProjects[j].ProjectPath == m_currentProjectFilePath)
                                        {
                                            lastRecentProj = System.DateTime.Now;
                                            listViewRecentProject.Items[j].Selected = true;
                                            break;
                                        }
                                        else listViewRecentProject.Items[j].Selected = false;
                                    }
                                    // The recent project is not opened.
                                    return;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged before the user is asked about it.
                        m_logger.Error(ex);
                        DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_ErrorWarning"), ResourceManager.GetString("ApplicationName"),
                               MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question);
                        listViewRecentProject.SelectedIndices.Clear();
                        // As in the failed-save path, the list is rebuilt, the current project
                        // reselected, and the clicked project not opened.
                        pvt_LoadRecentProject();
                        for (int j = 0; j < listViewRecentProject.Items.Count; j++)
                        {
                            if (m_recentProjects[j].ProjectPath == m_currentProjectFilePath)
                            {
                                lastRecentProj = System.DateTime.Now;
                                listViewRecentProject.Items[j].Selected = true;
                                break;
                            }
                            else listViewRecentProject.Items[j].Selected = false;
                        }
                        // Leaves without updating the timestamp below; the reselect above has
                        // already stamped it.
                        return;
                    }


                    // An entry that fails to load is dropped from the recent list.
                    if (!pvt_LoadProject(m_recentProjects[i].ProjectPath))
                    {
                        // Removed by reference; the view is rebuilt so the rows match the list
                        // again.
                        m_recentProjects.Remove(m_recentProjects[i]);
                        pvt_LoadRecentProject();
                        // Clearing the selection raises this handler again, which returns at once
                        // because nothing is selected.
                        listViewRecentProject.SelectedItems.Clear();
                    }
                    else
                    {
                        // On success the main console is shown.
                        tabControlConfiguration.SelectedTab = tabPageMainConsole;

                    }
                }
                catch (Exception ex)
                {
                    // Unexpected failures while opening are only logged.
                    m_logger.Error(ex);
                }
                // Stamped after handling, so selection changes raised by the load itself fall
                // inside the 700 ms window.
                lastRecentProj = System.DateTime.Now;
            }
        
        }

        

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelNewProject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both arguments are null; the menu handler does not read them.
            newProjectToolStripMenuItem_Click(null, null);
        }

        //Project changed then alert to save
        private void loadSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Assigned either by the save prompt or by the error prompt.
            DialogResult result ;
            try
            { 
            {
                // Unlike Save As and the recent-project menu, any save result other than OK
                // cancels the load.
                if (m_BaseProjectUILib != null && m_BaseProjectUILib.IsOldProjectTobeSaved()) {
                    result = MessageBox.Show(ResourceManager.GetString("Msg_SaveWarning"), ResourceManager.GetString("ApplicationName"),
                          MessageBoxButtons.YesNo,
                          MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        // A failed save ends the command before the file dialog opens.
                        if (m_BaseProjectUILib.SaveAllConfiguration(m_currentProjectFilePath) != BaseProjectUiLib.Model.enuSaveResponse.OK) return;
                    }
                    // The old project moves to the front of the recent list whether or not it was
                    // saved.
                    pvt_AddToRecentProjects(new RecentProjects(m_projectName, m_currentProjectFilePath, DateTime.Now.ToString()));
                }
            }

            }
            catch (Exception ex)
            {
                // Errors in the save prompt are logged, then the user decides whether to continue.
                m_logger.Error(ex);
                result = MessageBox.Show(ResourceManager.GetString("Msg_ErrorWarning"), ResourceManager.GetString("ApplicationName"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                        
                // Only Yes goes on to the file dialog.
                if(result != DialogResult.Yes) return ;
            }
            try
            {

                // The dialog starts in the default project folder on every use.
                openFileDialog.InitialDirectory = m_defaultProjectFolderPath;
                // Clears any name left from the previous use of the dialog.
                openFileDialog.FileName = null;
                // The dialog's filter shows only .cprj files.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The result is not checked here; pvt_LoadProject shows its own messages.
                    pvt_LoadProject(openFileDialog.FileName);

                }
            }
            catch (Exception ex)
            {
                // Dialog or load failures are only logged.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves the open project through the active library; SaveProjectAs calls this handler
            // at its end with null arguments.
            try
            {

                
                // With no active library, nothing is saved and nothing is reported.
                if(m_BaseProjectUILib != null)
                {
                    // Only PathNotFound leads to Save As; other failures are not reported by this
                    // handler.
                    BaseProjectUiLib.Model.enuSaveResponse rCode = m_BaseProjectUILib.SaveAllConfiguration(m_currentProjectFilePath);
                    if (rCode == BaseProjectUiLib.Model.enuSaveResponse.OK)
                    {
                        // The save message stays until the status timer sets "Ready".
                        toolStripStatusLabelMsg.Text = ResourceManager.GetString("Msg_SaveProject");
                        pvt_ShowReadyStatus(Constants.StatusDisplayDurationSeconds);
                        // Saving also moves the project to the front of the recent list with a new
                        // time.
                        pvt_AddToRecentProjects(new RecentProjects(m_projectName, m_currentProjectFilePath, DateTime.Now.ToString()));
                    }
                    else if (rCode == BaseProjectUiLib.Model.enuSaveResponse.PathNotFound)
                    {
                        // A project without a usable location is saved through the Save As dialog.
                        SaveProjectAs();
                    }
                    
                }
             
            }
            catch (Exception ex)
            {
                // The error is logged before the message is shown.
                m_logger.Error(ex);
                // Exceptions, unlike error return codes, are reported to the user.
                MessageBox.Show(ResourceManager.GetString("Msg_ErrSaveProject"), "Save Project", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveAsSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Assigned either by the save prompt or by the error prompt.
            DialogResult result ;
            try
            {
                // The menu item is enabled only by pvt_EnableMenuItem(true), which runs after a
                // library has been chosen.
                try
                {
                    // Asks about unsaved changes in the current project before choosing a new
                    // location.
                    if (m_BaseProjectUILib.IsOldProjectTobeSaved())
                    {
                        result = MessageBox.Show(ResourceManager.GetString("Msg_SaveWarning"), ResourceManager.GetString("ApplicationName"),
                              MessageBoxButtons.YesNo,
                              MessageBoxIcon.Question);

                        if (result == DialogResult.Yes)
                        {
                            // Only PathNotFound stops Save As; other save results continue.
                            if (m_BaseProjectUILib.SaveAllConfiguration(m_currentProjectFilePath) == BaseProjectUiLib.Model.enuSaveResponse.PathNotFound) return;
                        }
                        // The old project moves to the front of the recent list whether or not it
                        // was saved.
                        pvt_AddToRecentProjects(new RecentProjects(m_projectName, m_currentProjectFilePath, DateTime.Now.ToString()));
                    }
                }
                catch (Exception ex)
                {
                    // Errors in the save prompt are logged, then the user decides whether to
                    // continue.
                    m_logger.Error(ex);
                    result = MessageBox.Show(ResourceManager.GetString("Msg_ErrorWarning"), ResourceManager.GetString("ApplicationName"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    // Only Yes goes on to the Save As dialog.
                    if (result != DialogResult.Yes) return ;
                }
                
                // SaveProjectAs has no catch of its own, so its folder creation errors arrive
                // here.
                SaveProjectAs();

                
            }
            catch (IOException io)
            {
                // IOException, for example from creating the folder, is reported as a save
                // failure.
                MessageBox.Show(ResourceManager.GetString("Msg_ErrSaveProject"), "Save Project", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_logger.Error(io);
            }
            catch (Exception ex)
            {
                // Other failures are only logged.
                m_logger.Error(ex);
            }

        }

        /// <summary>
        /// SaveProjectAs
        /// </summary>
        private void SaveProjectAs()
        {
            // Folder of the new location, built below from the dialog's location and name.
            string filepath = null;
            // New base name from the dialog.
            string filename = null;
            saveFileDialog.InitialDirectory = m_defaultProjectFolderPath;
            saveFileDialog.FileName = null;
            // The project dialog, not saveFileDialog, supplies the new location.
            frmCreateProject _frmOptions = new frmCreateProject();
            do
            {

                // Same dialog class as New Project, with its own title.
                _frmOptions.Text = "Save As Project";
                // Cancelling ends Save As before any path changes.
                if (_frmOptions.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The folder is location\name, as for a new project.
                filepath = _frmOptions.ProjectLocation +@"\"+ _frmOptions.ProjectName;
                // The name becomes the folder and file name.
                filename = _frmOptions.ProjectName;
                //Save As Project
                string projectFilePath = filepath + @"\" + filename + ".cprj";
                // The previous lock is given up before the new path is locked.
                if (m_fileMutex != null) m_fileMutex.Close();

                // The lock is keyed on the project file, as for load and new project.
                m_fileMutex = new Mutex(false ,projectFilePath.Replace('\\','/'));
                // Here the lock is taken before the length check, the reverse of the new-project
                // order.
                if (!m_fileMutex.WaitOne(0,false) )
                {
                    MessageBox.Show(ResourceManager.GetString("Msg_ErrorFileAlreadyOpen"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // A path open in another instance ends Save As with nothing saved.
                    return;
                }
                // Same path length limits as for a new project.
                if (projectFilePath.Length > Constants.MaxFileNameLength || filepath.Length > Constants.MaxDirectoryNameLength)
                {
                    // An over-long path shows a message and the dialog is shown again.
                    MessageBox.Show(ResourceManager.GetString("Msg_ErrorDirNameLen"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Not guarded here; an IOException propagates to the Save As handler.
                    if (!Directory.Exists(filepath))
                        Directory.CreateDirectory(filepath);

                    //Check for a file is exist
                    if (File.Exists(projectFilePath))
                    {
                        // The resource text's [FILENAME] placeholder is replaced by the full path.
                        string wanringMsg = ResourceManager.GetString("Msg_WarningFolderExist").Replace("[FILENAME]", projectFilePath);
                        if (MessageBox.Show(wanringMsg, ResourceManager.GetString("ApplicationName"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            try
                            {
                                // Deleting the existing file lets the save below write a fresh
                                // one.
                                File.Delete(projectFilePath);
                            }
                            catch (Exception)
                            {
                                // A failed delete is reported, and Save As still proceeds to this
                                // path.
                                MessageBox.Show(ResourceManager.GetString("Msg_FileInUse"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                            }
                        }
                        else
                        {
                            // Refusing to replace the existing file brings the dialog back.
                            continue;
                        }
                    }

                    // The current path switches to the new location before the save below writes
                    // to it.
                    m_currentProjectFilePath = projectFilePath;
                    // The title and output paths follow the new name.
                    m_projectName = filename;
                    this.Text = ResourceManager.GetString("ApplicationName") + " - " + filename;
                    m_IICFileName = filepath + @"\" + filename + ".iic";
                    m_HexFileName = filepath + @"\" + filename + ".hex";

                    // Leaves the retry loop once the paths are set.
                    break;
                }
            } while (true);

            // Recorded before the save runs, so the entry appears even if saving fails.
            pvt_AddToRecentProjects(new RecentProjects(filename, m_currentProjectFilePath, DateTime.Now.ToString()));
            // The save handler below may replace this status text.
            toolStripStatusLabelMsg.Text = "Ready";
            // The save handler writes the configuration to the new path.
            saveSettingsToolStripMenuItem_Click(null, null);
        }

        #endregion

        #region TOOLBAR EVENTS

        /// <summary>
        /// tool button save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolButtonSave_Click(object sender, EventArgs e)
        {
            // Same flow as the Save menu item, except that other failure codes are reported as
            // well.
            try
            {

                // With no active library the button does nothing.
                if (m_BaseProjectUILib != null)
                {
                    // Saves to the current project path.
                    BaseProjectUiLib.Model.enuSaveResponse rCode = m_BaseProjectUILib.SaveAllConfiguration(m_currentProjectFilePath);
                    // On success the status shows the save message, then "Ready" after the timer.
                    if (rCode == BaseProjectUiLib.Model.enuSaveResponse.OK)
                    {
                        toolStripStatusLabelMsg.Text = ResourceManager.GetString("Msg_SaveProject");
                        pvt_ShowReadyStatus(Constants.StatusDisplayDurationSeconds);
                        // A successful save refreshes the project's recent-list entry and time.
                        pvt_AddToRecentProjects(new RecentProjects(m_projectName, m_currentProjectFilePath, DateTime.Now.ToString()));
                    }
                    else if (rCode == BaseProjectUiLib.Model.enuSaveResponse.PathNotFound)
                    {
                        // Unlike the menu Save, the toolbar reports any other failure.
                        SaveProjectAs();
                    }
                    else
                    {
                        // Every result other than OK and PathNotFound is shown as a save error.
                        MessageBox.Show(ResourceManager.GetString("Msg_ErrorSaveConfig"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported with the same message.
                m_logger.Error(ex);
                MessageBox.Show(ResourceManager.GetString("Msg_ErrorSaveConfig"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
    #endregion

        /// <summary>
        /// Device selection change event shold be handled for 
        /// creating device config screens
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
         private void comboDevices_SelectedIndexChanged(object sender, EventArgs e)
         {
             // Switches the active library to match the chosen device type and rebuilds the
             // configuration tabs. It also runs for programmatic selections from project load, new
             // project and its own revert.
             try
             { 
                 // The finally below restores the cursor on every path, including the early
                 // returns.
                 try
                 {
                     // The wait cursor covers tab removal and library loading.
                     Cursor = Cursors.WaitCursor;
                 // Index -1 is set by project load and new project. The handler removes the tabs,
                 // disables project menu items and forgets the type, so the next choice is not
                 // treated as a switch.
                 if (comboDevices.SelectedIndex < 0)
                 {
                     // The old library's tabs leave the tab control, while the library itself
                     // stays in m_BaseProjectUILib.
                     if (m_BaseProjectUILib != null) m_BaseProjectUILib.RemoveTabs(tabControlConfiguration);
                     // Save, Save As and reset are disabled until a device type is chosen.
                     pvt_EnableMenuItem(false);
                     m_LastProjectType = "";
                     return;
                 }
                 // Switching to another device type after one was chosen needs confirmation.
                 // Answering No restores the old item, which re-enters this handler with
                 // m_LastProjectType equal to the selection, so no second prompt appears.
                 if (m_LastProjectType != null && m_LastProjectType.Length>0 && m_LastProjectType != comboDevices.SelectedItem.ToString())
                 {

                     // The warning text says the current configuration would be overwritten.
                     if (MessageBox.Show(ResourceManager.GetString("Msg_WarningProjectOverwriten"), "Select device", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                     {
                        // The revert runs this handler again; it returns before the assignment
                        // below.
                        comboDevices.SelectedItem = m_LastProjectType;
                        return;
                     }
                 }
                 // Recorded before the library switch, so the revert and the next change compare
                 // against it.
                 m_LastProjectType = comboDevices.SelectedItem.ToString();
                 // Captured before the switch for the new-configuration check at the end.
                 IBaseProjectUI  previousProjectUI = m_BaseProjectUILib; ;
                 // Generating becomes available for any chosen device type.
                 toolButtonGenerate.Enabled = true;
                 generateConfigFilesToolStripMenuItem.Enabled = true;
                 if (comboDevices.SelectedIndex < 0)
                 {
                     if (m_BaseProjectUILib != null) m_BaseProjectUILib.RemoveTabs(tabControlConfiguration);
                     generateConfigFilesToolStripMenuItem.Enabled = false;
                     toolButtonGenerate.Enabled = false;
                     readConfigToolStripMenuItem.Enabled = false;
                     return;
                 }

                 // The combo items are compared with the enum names as strings, so the item texts
                 // must match them exactly.
                 if (comboDevices.SelectedItem.ToString() == BaseProjectUiLib.Model.enuDeviceType.CY8CMBR2110.ToString())
                 {
                       // Changing device type disconnects from the programmer whenever a device
                       // scan found devices. The non-null sender makes btnDisconnect_Click close
                       // the port as well.
                       if (Program.BridgeDevices != null && Program.BridgeDevices.Count > 0)
                        {
                       
                            btnDisconnect_Click(btnDisconnect, null);
                      
                        }
                       // The label and the help text describe the chosen device type.
                       lblDeviceName.Text = BaseProjectUiLib.Model.enuDeviceType.CY8CMBR2110.ToString() + ":";
                       lblToolTip.Text = ResourceManager.GetString("tooltip_spirit"); 
                       // The old library's tabs are removed even when the same library is chosen
                       // again; AddTabs below puts them back.
                       if (m_BaseProjectUILib != null) m_BaseProjectUILib.RemoveTabs(tabControlConfiguration);
                     // Libraries come from singleton factories, so switching back reuses the same
                     // instance and its state.
                     m_BaseProjectUILib = SpiritUIFactory.GetInstance();
                     // Each library builds its tabs and starts a new configuration only the first
                     // time it is chosen in a session; the flag records that.
                     if (!m_isSpirittabLoaded)
                     { this.SuspendLayout();
                     // LoadUI builds the library's pages; NewConfiguration then gives them a fresh
                     // configuration.
                     m_BaseProjectUILib.LoadUI(tabControlConfiguration);
                     m_BaseProjectUILib.NewConfiguration();
                        m_isSpirittabLoaded = true;
                        this.ResumeLayout();
                     }
                    // With no device selected, the tabs are added for a disconnected state and
                    // address 0.
                    byte slaveAddress = 0x00;
                     // Program.BridgeDevices is indexed by device row, in the order
                     // btnConnect_Click added them.
                     if(listViewDevices.SelectedIndices != null  && listViewDevices.SelectedIndices.Count > 0)
                     {
                         slaveAddress = Program.BridgeDevices[listViewDevices.SelectedIndices[0]].SlaveAddress;                        
                     }
                      // After the disconnect above the device list is empty, so whenever a scan
                      // had found devices AddTabs receives false and address 0.
                      m_BaseProjectUILib.AddTabs((listViewDevices.SelectedIndices.Count > 0), slaveAddress, tabControlConfiguration);
                     // A chosen device type enables save, Save As and, on configuration tabs, the
                     // reset items.
                     pvt_EnableMenuItem(true); 
                     // Read config stays disabled for this device type.
                     readConfigToolStripMenuItem.Enabled = false;
                 }
                        

                 else if (comboDevices.SelectedItem.ToString() == BaseProjectUiLib.Model.enuDeviceType.CY8CMBR2116.ToString()){
                     
                        // Same disconnect rule as for the Spirit type.
                        if (Program.BridgeDevices != null && Program.BridgeDevices.Count > 0)
                        {

                            btnDisconnect_Click(btnDisconnect, null);

                        }
                       // The label and the help text describe the chosen device type.
                       lblDeviceName.Text = BaseProjectUiLib.Model.enuDeviceType.CY8CMBR2116.ToString() + ":";
                       lblToolTip.Text = ResourceManager.GetString("tooltip_Matrix"); 
                       // Tabs of the old library leave before Matrix becomes active.
                       if (m_BaseProjectUILib != null) m_BaseProjectUILib.RemoveTabs(tabControlConfiguration);
                     // The same singleton instance is reused across switches.
                     m_BaseProjectUILib = MatrixUIFactory.GetInstance();
                     if (!m_isMatrixtabLoaded)
                     {
                         // Layout is suspended while the library builds its pages.
                         this.SuspendLayout();
                         m_BaseProjectUILib.LoadUI(tabControlConfiguration);
                         m_BaseProjectUILib.NewConfiguration();
                         m_isMatrixtabLoaded = true;
                         this.ResumeLayout();
                     }
                     // Address 0 stands for no device selected.
                     byte slaveAddress = 0x00;
                     // Program.BridgeDevices is indexed by device row, as in the Spirit case.
                     if (listViewDevices.SelectedIndices != null && listViewDevices.SelectedIndices.Count > 0)
                     {
                         slaveAddress = Program.BridgeDevices[listViewDevices.SelectedIndices[0]].SlaveAddress;
                     }
                      // As above, connected only when a device row is selected.
                      m_BaseProjectUILib.AddTabs((listViewDevices.SelectedIndices.Count > 0), slaveAddress, tabControlConfiguration);
                     // Project menu items become available for this device type.
                     pvt_EnableMenuItem(true);
                     // Read config is enabled for this device type; the designer keeps the item
                     // hidden.
                     readConfigToolStripMenuItem.Enabled = true;
                 }
                 // Focus moves to the connection buttons once a type is chosen.
                 SetMainConsoleControlFocus();
                 // When the active library changes, the newly active one starts a new
                 // configuration.
                 if (previousProjectUI != null && previousProjectUI != m_BaseProjectUILib)
                 {
                     // Example: switching from Spirit to Matrix starts a new Matrix configuration
                     // even when its tabs were built earlier.
                     m_BaseProjectUILib.NewConfiguration();
                 }
                 }
                 catch (Exception ex)
                 {
                     // A failure leaves whichever library and tabs were set before the failing
                     // step.
                     m_logger.Error(ex);
                 }
             }
             finally
             {
                 // Restored on every path, including the early returns above.
                 Cursor = Cursors.Default;
             }
        }
        #region Component designer

        /// <summary>
        /// Parameterless delegate used for two jobs: BeginInvoke on a thread-pool thread for the
        /// print waits, and Control.BeginInvoke to return to the UI thread.
        /// </summary>
        private delegate void delayedinvoke();

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds toolTip1; child controls are disposed by the base
            // Form.
            if (disposing && (components != null))
            {
                // Disposes the designer-created components.
                components.Dispose();
            }
            // The base Form disposes the child controls.
            base.Dispose(disposing);
        }
       
        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGaldeniaConfiguration));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuitemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.newProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.recentProjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateConfigFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyCurrentConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyDefaultConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.documentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.systemReferenceGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonReset = new System.Windows.Forms.ToolStripButton();
            this.toolButtonResetAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonGenerate = new System.Windows.Forms.ToolStripButton();
            this.toolButtonApplyConfig = new System.Windows.Forms.ToolStripButton();
            this.toolButtonApplyDefaultConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboPower = new System.Windows.Forms.ToolStripComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tabControlConfiguration = new System.Windows.Forms.TabControl();
            this.tabPageStart = new System.Windows.Forms.TabPage();
            this.panelWebBrowser = new System.Windows.Forms.Panel();
            this.webBrowserStartPage = new System.Windows.Forms.WebBrowser();
            this.panelRecentandshorcut = new System.Windows.Forms.Panel();
            this.panelStripLinks = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panelStriplabelRecent = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.linkLabelBrowse = new System.Windows.Forms.LinkLabel();
            this.linkLabelNewProject = new System.Windows.Forms.LinkLabel();
            this.listViewRecentProject = new System.Windows.Forms.ListView();
            this.RecentProject = new System.Windows.Forms.ColumnHeader();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelApplicationName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPageMainConsole = new System.Windows.Forms.TabPage();
            this.panelMainConsole = new System.Windows.Forms.Panel();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.lblToolTip = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.comboDevices = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewDevices = new System.Windows.Forms.ListView();
            this.columnProgrammer = new System.Windows.Forms.ColumnHeader();
            this.columnSr = new System.Windows.Forms.ColumnHeader();
            this.columnSlave = new System.Windows.Forms.ColumnHeader();
            this.listBoxProgrammers = new System.Windows.Forms.ListBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.openFileDialogDocumentation = new System.Windows.Forms.OpenFileDialog();
            this.GaldeniaDeviceConfigHelp = new System.Windows.Forms.HelpProvider();
            this.menuMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tabControlConfiguration.SuspendLayout();
            this.tabPageStart.SuspendLayout();
            this.panelWebBrowser.SuspendLayout();
            this.panelRecentandshorcut.SuspendLayout();
            this.panelStripLinks.SuspendLayout();
            this.panelStriplabelRecent.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPageMainConsole.SuspendLayout();
            this.panelMainConsole.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.BackColor = System.Drawing.SystemColors.Control;
            this.GaldeniaDeviceConfigHelp.SetHelpKeyword(this.menuMain, "1000");
            this.GaldeniaDeviceConfigHelp.SetHelpNavigator(this.menuMain, System.Windows.Forms.HelpNavigator.Topic);
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemFile,
            this.configurationToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.menuMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.GaldeniaDeviceConfigHelp.SetShowHelp(this.menuMain, true);
            this.menuMain.ShowItemToolTips = true;
            this.menuMain.Size = new System.Drawing.Size(734, 24);
            this.menuMain.TabIndex = 14;
            this.menuMain.Text = "menuStrip1";
            // 
            // menuitemFile
            // 
            this.menuitemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjectToolStripMenuItem,
            this.loadSettingsToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveSettingsToolStripMenuItem,
            this.saveAsSettingsToolStripMenuItem,
            this.toolStripSeparator3,
            this.resetToolStripMenuItem,
            this.resetAllToolStripMenuItem,
            this.toolStripSeparator4,
            this.printToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.toolStripSeparator5,
            this.recentProjectsToolStripMenuItem,
            this.toolStripSeparator6,
            this.exitToolStripMenuItem});
            this.menuitemFile.Name = "menuitemFile";
            this.menuitemFile.Padding = new System.Windows.Forms.Padding(0);
            this.menuitemFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Alt)));
            this.menuitemFile.ShowShortcutKeys = false;
            this.menuitemFile.Size = new System.Drawing.Size(29, 22);
            this.menuitemFile.Text = "&File";
            // 
            // newProjectToolStripMenuItem
            // 
            this.newProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newProjectToolStripMenuItem.Image")));
            this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
            this.newProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.newProjectToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.newProjectToolStripMenuItem.Text = "New &Project...";
            this.newProjectToolStripMenuItem.Click += new System.EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // loadSettingsToolStripMenuItem
            // 
            this.loadSettingsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("loadSettingsToolStripMenuItem.Image")));
            this.loadSettingsToolStripMenuItem.Name = "loadSettingsToolStripMenuItem";
            this.loadSettingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.loadSettingsToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.loadSettingsToolStripMenuItem.Text = "L&oad Project...";
            this.loadSettingsToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(221, 6);
            // 
            // saveSettingsToolStripMenuItem
            // 
            this.saveSettingsToolStripMenuItem.Enabled = false;
            this.saveSettingsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveSettingsToolStripMenuItem.Image")));
            this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
            this.saveSettingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.saveSettingsToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.saveSettingsToolStripMenuItem.Text = "&Save Project";
            this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            // 
            // saveAsSettingsToolStripMenuItem
            // 
            this.saveAsSettingsToolStripMenuItem.Enabled = false;
            this.saveAsSettingsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveAsSettingsToolStripMenuItem.Image")));
            this.saveAsSettingsToolStripMenuItem.Name = "saveAsSettingsToolStripMenuItem";
            this.saveAsSettingsToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.saveAsSettingsToolStripMenuItem.Text = "Save Project As...";
            this.saveAsSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveAsSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(221, 6);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Enabled = false;
            this.resetToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("resetToolStripMenuItem.Image")));
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.resetToolStripMenuItem.Text = "&Reset Tab";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // resetAllToolStripMenuItem
            // 
            this.resetAllToolStripMenuItem.Enabled = false;
            this.resetAllToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("resetAllToolStripMenuItem.Image")));
            this.resetAllToolStripMenuItem.Name = "resetAllToolStripMenuItem";
            this.resetAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.resetAllToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.resetAllToolStripMenuItem.Text = "Reset All Tabs";
            this.resetAllToolStripMenuItem.Click += new System.EventHandler(this.resetAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(221, 6);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.Image")));
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.printToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.printToolStripMenuItem.Text = "&Print...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printPreviewToolStripMenuItem.Image")));
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Preview";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(221, 6);
            // 
            // recentProjectsToolStripMenuItem
            // 
            this.recentProjectsToolStripMenuItem.Name = "recentProjectsToolStripMenuItem";
            this.recentProjectsToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.recentProjectsToolStripMenuItem.Text = "Recent Projects";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(221, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generateConfigFilesToolStripMenuItem,
            this.applyCurrentConfigToolStripMenuItem,
            this.applyDefaultConfigToolStripMenuItem,
            this.readConfigToolStripMenuItem});
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.configurationToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.configurationToolStripMenuItem.Text = "&Configuration";
            // 
            // generateConfigFilesToolStripMenuItem
            // 
            this.generateConfigFilesToolStripMenuItem.Enabled = false;
            this.generateConfigFilesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("generateConfigFilesToolStripMenuItem.Image")));
            this.generateConfigFilesToolStripMenuItem.Name = "generateConfigFilesToolStripMenuItem";
            this.generateConfigFilesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.generateConfigFilesToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.generateConfigFilesToolStripMenuItem.Text = "&Generate Config File";
            this.generateConfigFilesToolStripMenuItem.Click += new System.EventHandler(this.generateConfigFilesToolStripMenuItem_Click);
            // 
            // applyCurrentConfigToolStripMenuItem
            // 
            this.applyCurrentConfigToolStripMenuItem.Enabled = false;
            this.applyCurrentConfigToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("applyCurrentConfigToolStripMenuItem.Image")));
            this.applyCurrentConfigToolStripMenuItem.Name = "applyCurrentConfigToolStripMenuItem";
            this.applyCurrentConfigToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.applyCurrentConfigToolStripMenuItem.Text = "&Apply Current Config";
            this.applyCurrentConfigToolStripMenuItem.Click += new System.EventHandler(this.applyCurrentConfigToolStripMenuItem_Click);
            // 
            // applyDefaultConfigToolStripMenuItem
            // 
            this.applyDefaultConfigToolStripMenuItem.Enabled = false;
            this.applyDefaultConfigToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("applyDefaultConfigToolStripMenuItem.Image")));
            this.applyDefaultConfigToolStripMenuItem.Name = "applyDefaultConfigToolStripMenuItem";
            this.applyDefaultConfigToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.applyDefaultConfigToolStripMenuItem.Text = "Apply &Default Config";
            this.applyDefaultConfigToolStripMenuItem.Click += new System.EventHandler(this.applyDefaultConfigToolStripMenuItem_Click);
            // 
            // readConfigToolStripMenuItem
            // 
            this.readConfigToolStripMenuItem.Name = "readConfigToolStripMenuItem";
            this.readConfigToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.readConfigToolStripMenuItem.Text = "&Read Config";
            this.readConfigToolStripMenuItem.Visible = false;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.documentationToolStripMenuItem,
            this.toolStripSeparator10,
            this.menuItemAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(36, 22);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripMenuItem1.Image")));
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.helpToolStripMenuItem1.Text = "&Help Topics";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // documentationToolStripMenuItem
            // 
            this.documentationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.releaseNotesToolStripMenuItem,
            this.toolStripSeparator9,
            this.systemReferenceGuideToolStripMenuItem});
            this.documentationToolStripMenuItem.Name = "documentationToolStripMenuItem";
            this.documentationToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.documentationToolStripMenuItem.Text = "&Documentation";
            // 
            // releaseNotesToolStripMenuItem
            // 
            this.releaseNotesToolStripMenuItem.Name = "releaseNotesToolStripMenuItem";
            this.releaseNotesToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.releaseNotesToolStripMenuItem.Text = "&Release Notes";
            this.releaseNotesToolStripMenuItem.Click += new System.EventHandler(this.releaseNotesToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(144, 6);
            // 
            // systemReferenceGuideToolStripMenuItem
            // 
            this.systemReferenceGuideToolStripMenuItem.Name = "systemReferenceGuideToolStripMenuItem";
            this.systemReferenceGuideToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.systemReferenceGuideToolStripMenuItem.Text = "User Guide";
            this.systemReferenceGuideToolStripMenuItem.Click += new System.EventHandler(this.systemReferenceGuideToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(154, 6);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.Size = new System.Drawing.Size(157, 22);
            this.menuItemAbout.Text = "&About";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.GaldeniaDeviceConfigHelp.SetHelpKeyword(this.toolStrip1, "1000");
            this.GaldeniaDeviceConfigHelp.SetHelpNavigator(this.toolStrip1, System.Windows.Forms.HelpNavigator.TopicId);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonSave,
            this.toolStripSeparator7,
            this.toolButtonReset,
            this.toolButtonResetAll,
            this.toolStripSeparator8,
            this.toolButtonGenerate,
            this.toolButtonApplyConfig,
            this.toolButtonApplyDefaultConfig,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.toolStripComboPower});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.GaldeniaDeviceConfigHelp.SetShowHelp(this.toolStrip1, true);
            this.toolStrip1.Size = new System.Drawing.Size(734, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolButtonSave
            // 
            this.toolButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonSave.Enabled = false;
            this.toolButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonSave.Image")));
            this.toolButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSave.Name = "toolButtonSave";
            this.toolButtonSave.Size = new System.Drawing.Size(23, 22);
            this.toolButtonSave.Text = "Save Project (Ctrl+S)";
            this.toolButtonSave.Click += new System.EventHandler(this.toolButtonSave_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonReset
            // 
            this.toolButtonReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonReset.Enabled = false;
            this.toolButtonReset.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonReset.Image")));
            this.toolButtonReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonReset.Name = "toolButtonReset";
            this.toolButtonReset.Size = new System.Drawing.Size(23, 22);
            this.toolButtonReset.Text = "Reset Tab  (Ctrl+R)";
            this.toolButtonReset.Click += new System.EventHandler(this.toolButtonReset_Click);
            // 
            // toolButtonResetAll
            // 
            this.toolButtonResetAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonResetAll.Enabled = false;
            this.toolButtonResetAll.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonResetAll.Image")));
            this.toolButtonResetAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonResetAll.Name = "toolButtonResetAll";
            this.toolButtonResetAll.Size = new System.Drawing.Size(23, 22);
            this.toolButtonResetAll.Text = "Reset All Tabs (Ctrl+Shift+R)";
            this.toolButtonResetAll.Click += new System.EventHandler(this.toolButtonResetAll_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonGenerate
            // 
            this.toolButtonGenerate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonGenerate.Enabled = false;
            this.toolButtonGenerate.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonGenerate.Image")));
            this.toolButtonGenerate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonGenerate.Name = "toolButtonGenerate";
            this.toolButtonGenerate.Size = new System.Drawing.Size(23, 22);
            this.toolButtonGenerate.Text = "Generate Config File";
            this.toolButtonGenerate.ToolTipText = "Generate Config File (Ctrl+G)";
            this.toolButtonGenerate.Click += new System.EventHandler(this.toolButtonGenerate_Click);
            // 
            // toolButtonApplyConfig
            // 
            this.toolButtonApplyConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonApplyConfig.Enabled = false;
            this.toolButtonApplyConfig.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonApplyConfig.Image")));
            this.toolButtonApplyConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonApplyConfig.Name = "toolButtonApplyConfig";
            this.toolButtonApplyConfig.Size = new System.Drawing.Size(23, 22);
            this.toolButtonApplyConfig.Text = "Apply Current Configuration";
            this.toolButtonApplyConfig.Click += new System.EventHandler(this.toolButtonApplyConfig_Click);
            // 
            // toolButtonApplyDefaultConfig
            // 
            this.toolButtonApplyDefaultConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonApplyDefaultConfig.Enabled = false;
            this.toolButtonApplyDefaultConfig.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonApplyDefaultConfig.Image")));
            this.toolButtonApplyDefaultConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonApplyDefaultConfig.Name = "toolButtonApplyDefaultConfig";
            this.toolButtonApplyDefaultConfig.Size = new System.Drawing.Size(23, 22);
            this.toolButtonApplyDefaultConfig.Text = "Apply Default Configuration";
            this.toolButtonApplyDefaultConfig.Click += new System.EventHandler(this.toolButtonApplyDefaultConfig_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(43, 22);
            this.toolStripLabel1.Text = "Power:";
            // 
            // toolStripComboPower
            // 
            this.toolStripComboPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboPower.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.toolStripComboPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripComboPower.Items.AddRange(new object[] {
            "Off",
            "1.8V",
            "2.5V",
            "3.3V",
            "5.0V",
            "External"});
            this.toolStripComboPower.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripComboPower.Name = "toolStripComboPower";
            this.toolStripComboPower.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripComboPower.Size = new System.Drawing.Size(120, 25);
            this.toolStripComboPower.ToolTipText = "Select programmer voltage";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelMain);
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 49);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panel1.Size = new System.Drawing.Size(734, 489);
            this.panel1.TabIndex = 2;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tabControlConfiguration);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 5);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(734, 462);
            this.panelMain.TabIndex = 2;
            // 
            // tabControlConfiguration
            // 
            this.tabControlConfiguration.AllowDrop = true;
            this.tabControlConfiguration.Controls.Add(this.tabPageStart);
            this.tabControlConfiguration.Controls.Add(this.tabPageMainConsole);
            this.tabControlConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GaldeniaDeviceConfigHelp.SetHelpKeyword(this.tabControlConfiguration, "1000");
            this.GaldeniaDeviceConfigHelp.SetHelpNavigator(this.tabControlConfiguration, System.Windows.Forms.HelpNavigator.TopicId);
            this.tabControlConfiguration.Location = new System.Drawing.Point(0, 0);
            this.tabControlConfiguration.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlConfiguration.Name = "tabControlConfiguration";
            this.tabControlConfiguration.SelectedIndex = 0;
            this.GaldeniaDeviceConfigHelp.SetShowHelp(this.tabControlConfiguration, true);
            this.tabControlConfiguration.ShowToolTips = true;
            this.tabControlConfiguration.Size = new System.Drawing.Size(734, 462);
            this.tabControlConfiguration.TabIndex = 12;
            // 
            // tabPageStart
            // 
            this.tabPageStart.AutoScroll = true;
            this.tabPageStart.AutoScrollMinSize = new System.Drawing.Size(560, 415);
            this.tabPageStart.BackColor = System.Drawing.Color.White;
            this.tabPageStart.Controls.Add(this.panelWebBrowser);
            this.tabPageStart.Controls.Add(this.panelRecentandshorcut);
            this.tabPageStart.Controls.Add(this.pictureBox2);
            this.tabPageStart.Controls.Add(this.labelApplicationName);
            this.tabPageStart.Controls.Add(this.pictureBox1);
            this.tabPageStart.Location = new System.Drawing.Point(4, 22);
            this.tabPageStart.Name = "tabPageStart";
            this.tabPageStart.Size = new System.Drawing.Size(726, 436);
            this.tabPageStart.TabIndex = 1;
            this.tabPageStart.Text = "Start page";
            // 
            // panelWebBrowser
            // 
            this.panelWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panelWebBrowser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWebBrowser.Controls.Add(this.webBrowserStartPage);
            this.panelWebBrowser.Location = new System.Drawing.Point(190, 84);
            this.panelWebBrowser.Name = "panelWebBrowser";
            this.panelWebBrowser.Size = new System.Drawing.Size(533, 349);
            this.panelWebBrowser.TabIndex = 16;
            // 
            // webBrowserStartPage
            // 
            this.webBrowserStartPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserStartPage.Location = new System.Drawing.Point(0, 0);
            this.webBrowserStartPage.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserStartPage.Name = "webBrowserStartPage";
            this.webBrowserStartPage.Size = new System.Drawing.Size(531, 347);
            this.webBrowserStartPage.TabIndex = 6;
            this.webBrowserStartPage.Url = new System.Uri("http://s", System.UriKind.Absolute);
            // 
            // panelRecentandshorcut
            // 
            this.panelRecentandshorcut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelRecentandshorcut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRecentandshorcut.Controls.Add(this.panelStripLinks);
            this.panelRecentandshorcut.Controls.Add(this.panelStriplabelRecent);
            this.panelRecentandshorcut.Controls.Add(this.panel3);
            this.panelRecentandshorcut.Controls.Add(this.panel4);
            this.panelRecentandshorcut.Location = new System.Drawing.Point(4, 84);
            this.panelRecentandshorcut.Name = "panelRecentandshorcut";
            this.panelRecentandshorcut.Size = new System.Drawing.Size(179, 349);
            this.panelRecentandshorcut.TabIndex = 14;
            // 
            // panelStripLinks
            // 
            this.panelStripLinks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelStripLinks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelStripLinks.BackgroundImage")));
            this.panelStripLinks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelStripLinks.Controls.Add(this.label4);
            this.panelStripLinks.Location = new System.Drawing.Point(0, 203);
            this.panelStripLinks.Margin = new System.Windows.Forms.Padding(0);
            this.panelStripLinks.Name = "panelStripLinks";
            this.panelStripLinks.Size = new System.Drawing.Size(179, 19);
            this.panelStripLinks.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(179, 19);
            this.label4.TabIndex = 8;
            this.label4.Text = "Shortcuts";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelStriplabelRecent
            // 
            this.panelStriplabelRecent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelStriplabelRecent.BackgroundImage")));
            this.panelStriplabelRecent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelStriplabelRecent.Controls.Add(this.label2);
            this.panelStriplabelRecent.Location = new System.Drawing.Point(0, -1);
            this.panelStriplabelRecent.Margin = new System.Windows.Forms.Padding(0);
            this.panelStriplabelRecent.Name = "panelStriplabelRecent";
            this.panelStriplabelRecent.Size = new System.Drawing.Size(179, 19);
            this.panelStriplabelRecent.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(179, 19);
            this.label2.TabIndex = 8;
            this.label2.Text = " Recent Projects";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panel3.Location = new System.Drawing.Point(-1, 221);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(180, 123);
            this.panel3.TabIndex = 14;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panel4.Controls.Add(this.linkLabelBrowse);
            this.panel4.Controls.Add(this.linkLabelNewProject);
            this.panel4.Controls.Add(this.listViewRecentProject);
            this.panel4.Location = new System.Drawing.Point(-1, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(180, 177);
            this.panel4.TabIndex = 12;
            // 
            // linkLabelBrowse
            // 
            this.linkLabelBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelBrowse.AutoSize = true;
            this.linkLabelBrowse.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBrowse.Location = new System.Drawing.Point(118, 159);
            this.linkLabelBrowse.Name = "linkLabelBrowse";
            this.linkLabelBrowse.Size = new System.Drawing.Size(56, 13);
            this.linkLabelBrowse.TabIndex = 1;
            this.linkLabelBrowse.TabStop = true;
            this.linkLabelBrowse.Text = "| Browse...";
            // 
            // linkLabelNewProject
            // 
            this.linkLabelNewProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelNewProject.AutoSize = true;
            this.linkLabelNewProject.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelNewProject.Location = new System.Drawing.Point(46, 159);
            this.linkLabelNewProject.Name = "linkLabelNewProject";
            this.linkLabelNewProject.Size = new System.Drawing.Size(74, 13);
            this.linkLabelNewProject.TabIndex = 15;
            this.linkLabelNewProject.TabStop = true;
            this.linkLabelNewProject.Text = "New Project...";
            // 
            // listViewRecentProject
            // 
            this.listViewRecentProject.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewRecentProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listViewRecentProject.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewRecentProject.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.RecentProject});
            this.listViewRecentProject.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.listViewRecentProject.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewRecentProject.Location = new System.Drawing.Point(3, 3);
            this.listViewRecentProject.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.listViewRecentProject.MultiSelect = false;
            this.listViewRecentProject.Name = "listViewRecentProject";
            this.listViewRecentProject.ShowItemToolTips = true;
            this.listViewRecentProject.Size = new System.Drawing.Size(171, 144);
            this.listViewRecentProject.TabIndex = 2;
            this.listViewRecentProject.UseCompatibleStateImageBehavior = false;
            this.listViewRecentProject.View = System.Windows.Forms.View.Details;
            // 
            // RecentProject
            // 
            this.RecentProject.Width = 140;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(541, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(181, 77);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            // 
            // labelApplicationName
            // 
            this.labelApplicationName.AutoSize = true;
            this.labelApplicationName.BackColor = System.Drawing.Color.White;
            this.labelApplicationName.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelApplicationName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            this.labelApplicationName.Location = new System.Drawing.Point(-2, 25);
            this.labelApplicationName.Margin = new System.Windows.Forms.Padding(0);
            this.labelApplicationName.Name = "labelApplicationName";
            this.labelApplicationName.Size = new System.Drawing.Size(108, 29);
            this.labelApplicationName.TabIndex = 1;
            this.labelApplicationName.Text = "EZ-Click";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(726, 80);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // tabPageMainConsole
            // 
            this.tabPageMainConsole.AutoScroll = true;
            this.tabPageMainConsole.AutoScrollMinSize = new System.Drawing.Size(100, 230);
            this.tabPageMainConsole.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tabPageMainConsole.Controls.Add(this.panelMainConsole);
            this.tabPageMainConsole.Location = new System.Drawing.Point(4, 22);
            this.tabPageMainConsole.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMainConsole.Name = "tabPageMainConsole";
            this.tabPageMainConsole.Size = new System.Drawing.Size(726, 436);
            this.tabPageMainConsole.TabIndex = 17;
            this.tabPageMainConsole.Text = "Main console";
            this.tabPageMainConsole.UseVisualStyleBackColor = true;
            // 
            // panelMainConsole
            // 
            this.panelMainConsole.BackColor = System.Drawing.SystemColors.Control;
            this.panelMainConsole.Controls.Add(this.lblDeviceName);
            this.panelMainConsole.Controls.Add(this.lblToolTip);
            this.panelMainConsole.Controls.Add(this.lblPort);
            this.panelMainConsole.Controls.Add(this.btnDisconnect);
            this.panelMainConsole.Controls.Add(this.btnConnect);
            this.panelMainConsole.Controls.Add(this.comboDevices);
            this.panelMainConsole.Controls.Add(this.label1);
            this.panelMainConsole.Controls.Add(this.listViewDevices);
            this.panelMainConsole.Controls.Add(this.listBoxProgrammers);
            this.panelMainConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainConsole.Location = new System.Drawing.Point(0, 0);
            this.panelMainConsole.MinimumSize = new System.Drawing.Size(346, 211);
            this.panelMainConsole.Name = "panelMainConsole";
            this.panelMainConsole.Size = new System.Drawing.Size(726, 436);
            this.panelMainConsole.TabIndex = 10;
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDeviceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceName.Location = new System.Drawing.Point(7, 359);
            this.lblDeviceName.MinimumSize = new System.Drawing.Size(564, 20);
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.Size = new System.Drawing.Size(709, 20);
            this.lblDeviceName.TabIndex = 23;
            // 
            // lblToolTip
            // 
            this.lblToolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblToolTip.Location = new System.Drawing.Point(7, 379);
            this.lblToolTip.MinimumSize = new System.Drawing.Size(564, 50);
            this.lblToolTip.Name = "lblToolTip";
            this.lblToolTip.Size = new System.Drawing.Size(709, 50);
            this.lblToolTip.TabIndex = 22;
            // 
            // lblPort
            // 
            this.lblPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(7, 38);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(74, 13);
            this.lblPort.TabIndex = 18;
            this.lblPort.Text = "Port selection:";
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisconnect.Enabled = false;
            this.GaldeniaDeviceConfigHelp.SetHelpKeyword(this.btnDisconnect, "1016");
            this.GaldeniaDeviceConfigHelp.SetHelpNavigator(this.btnDisconnect, System.Windows.Forms.HelpNavigator.TopicId);
            this.btnDisconnect.Location = new System.Drawing.Point(642, 330);
            this.btnDisconnect.Name = "btnDisconnect";
            this.GaldeniaDeviceConfigHelp.SetShowHelp(this.btnDisconnect, true);
            this.btnDisconnect.Size = new System.Drawing.Size(75, 23);
            this.btnDisconnect.TabIndex = 16;
            this.btnDisconnect.Text = "&Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnect.Enabled = false;
            this.GaldeniaDeviceConfigHelp.SetHelpKeyword(this.btnConnect, "1015");
            this.GaldeniaDeviceConfigHelp.SetHelpNavigator(this.btnConnect, System.Windows.Forms.HelpNavigator.TopicId);
            this.btnConnect.Location = new System.Drawing.Point(562, 330);
            this.btnConnect.Name = "btnConnect";
            this.GaldeniaDeviceConfigHelp.SetShowHelp(this.btnConnect, true);
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 15;
            this.btnConnect.Text = "C&onnect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // comboDevices
            // 
            this.comboDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDevices.Enabled = false;
            this.comboDevices.FormattingEnabled = true;
            this.GaldeniaDeviceConfigHelp.SetHelpKeyword(this.comboDevices, "1017");
            this.GaldeniaDeviceConfigHelp.SetHelpNavigator(this.comboDevices, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboDevices.Items.AddRange(new object[] {
            "CY8CMBR2110",
            "CY8CMBR2116"});
            this.comboDevices.Location = new System.Drawing.Point(92, 9);
            this.comboDevices.Name = "comboDevices";
            this.GaldeniaDeviceConfigHelp.SetShowHelp(this.comboDevices, true);
            this.comboDevices.Size = new System.Drawing.Size(108, 21);
            this.comboDevices.TabIndex = 0;
            this.comboDevices.SelectedIndexChanged += new System.EventHandler(this.comboDevices_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Galdenia device:";
            // 
            // listViewDevices
            // 
            this.listViewDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnProgrammer,
            this.columnSr,
            this.columnSlave});
            this.listViewDevices.FullRowSelect = true;
            this.listViewDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.GaldeniaDeviceConfigHelp.SetHelpKeyword(this.listViewDevices, "1015");
            this.GaldeniaDeviceConfigHelp.SetHelpNavigator(this.listViewDevices, System.Windows.Forms.HelpNavigator.TopicId);
            this.listViewDevices.Location = new System.Drawing.Point(10, 56);
            this.listViewDevices.MultiSelect = false;
            this.listViewDevices.Name = "listViewDevices";
            this.listViewDevices.Scrollable = false;
            this.GaldeniaDeviceConfigHelp.SetShowHelp(this.listViewDevices, true);
            this.listViewDevices.Size = new System.Drawing.Size(706, 264);
            this.listViewDevices.TabIndex = 14;
            this.listViewDevices.TabStop = false;
            this.listViewDevices.UseCompatibleStateImageBehavior = false;
            this.listViewDevices.View = System.Windows.Forms.View.Details;
            // 
            // columnProgrammer
            // 
            this.columnProgrammer.Text = "Programmer";
            this.columnProgrammer.Width = 231;
            // 
            // columnSr
            // 
            this.columnSr.Text = "Sr.";
            this.columnSr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnSr.Width = 76;
            // 
            // columnSlave
            // 
            this.columnSlave.Text = "Slave id";
            this.columnSlave.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnSlave.Width = 50;
            // 
            // listBoxProgrammers
            // 
            this.listBoxProgrammers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxProgrammers.FormattingEnabled = true;
            this.GaldeniaDeviceConfigHelp.SetHelpKeyword(this.listBoxProgrammers, "1015");
            this.GaldeniaDeviceConfigHelp.SetHelpNavigator(this.listBoxProgrammers, System.Windows.Forms.HelpNavigator.TopicId);
            this.listBoxProgrammers.Location = new System.Drawing.Point(10, 56);
            this.listBoxProgrammers.Name = "listBoxProgrammers";
            this.GaldeniaDeviceConfigHelp.SetShowHelp(this.listBoxProgrammers, true);
            this.listBoxProgrammers.Size = new System.Drawing.Size(706, 264);
            this.listBoxProgrammers.TabIndex = 17;
            // 
            // statusStrip1
            // 
            this.statusStrip1.AllowMerge = false;
            this.statusStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMsg});
            this.statusStrip1.Location = new System.Drawing.Point(0, 467);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(2, 0, 14, 0);
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(734, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelMsg
            // 
            this.toolStripStatusLabelMsg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelMsg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripStatusLabelMsg.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripStatusLabelMsg.Name = "toolStripStatusLabelMsg";
            this.toolStripStatusLabelMsg.Size = new System.Drawing.Size(118, 22);
            this.toolStripStatusLabelMsg.Text = "Welcome to EZ-Click";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 20000;
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.ReshowDelay = 400;
            this.toolTip1.ShowAlways = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "cprj";
            this.openFileDialog.Filter = "Galdenia Solution Project File|*.cprj";
            this.openFileDialog.Title = "Open Project-Select Project Location";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "cprj";
            this.saveFileDialog.Filter = "Galdenia Solution Project File|*.cprj";
            this.saveFileDialog.OverwritePrompt = false;
            this.saveFileDialog.Title = "Select Project Location";
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(368, 258);
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.UseAntiAlias = true;
            this.printPreviewDialog.Visible = false;
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // openFileDialogDocumentation
            // 
            this.openFileDialogDocumentation.FileName = "openFileDialog1";
            this.openFileDialogDocumentation.Filter = "|*.pdf||*.txt|XML Files|*.xml";
            this.openFileDialogDocumentation.Title = "Open";
            // 
            // FrmGaldeniaConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(734, 538);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuMain);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuMain;
            this.MinimumSize = new System.Drawing.Size(750, 576);
            this.Name = "FrmGaldeniaConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EZ-Click";
            this.Load += new System.EventHandler(this.FrmGaldeniaConfiguration_Load);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.tabControlConfiguration.ResumeLayout(false);
            this.tabPageStart.ResumeLayout(false);
            this.tabPageStart.PerformLayout();
            this.panelWebBrowser.ResumeLayout(false);
            this.panelRecentandshorcut.ResumeLayout(false);
            this.panelStripLinks.ResumeLayout(false);
            this.panelStriplabelRecent.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPageMainConsole.ResumeLayout(false);
            this.panelMainConsole.ResumeLayout(false);
            this.panelMainConsole.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        

        #endregion

        #region Handle recent Projects
        /// <summary>
        /// RecentProjectMenuItem_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecentProjectMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the recent project behind a File menu entry. Unlike the start-page list, only
            // a PathNotFound save result cancels, and the old project is not added to the recent
            // list.
            try
            {
                // Errors inside the save prompt are caught here so the user can choose to
                // continue.
                try
                {
                    // The prompt appears only when the active library reports unsaved changes.
                    if (m_BaseProjectUILib != null && m_BaseProjectUILib.IsOldProjectTobeSaved()) {
                        DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_SaveWarning"), ResourceManager.GetString("ApplicationName"),
                             MessageBoxButtons.YesNo,
                             MessageBoxIcon.Question);

                        // Answering No skips saving and opens the recent project anyway.
                        if (result == DialogResult.Yes)
                        {
                            // Only PathNotFound cancels opening the recent project.
                            if (m_BaseProjectUILib.SaveAllConfiguration(m_currentProjectFilePath) == BaseProjectUiLib.Model.enuSaveResponse.PathNotFound) return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged before the user is asked about it.
                    m_logger.Error(ex);
                    DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_ErrorWarning"), ResourceManager.GetString("ApplicationName"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    // Only Yes goes on to open the recent project.
                    if (result != DialogResult.Yes) return;
                }
                // The sender is a recent-project menu item built by pvt_LoadRecentProject.
                ToolStripItem item = (ToolStripItem)sender;
                // Tag.Info holds the RecentProjects object that is also stored in
                // m_recentProjects.
                RecentProjects project = (RecentProjects)((BaseProjectUiLib.Model.TagObject)item.Tag).Info;

                // An entry that fails to load is removed from the recent list.
                if (!pvt_LoadProject(project.ProjectPath))
                {
                    // Remove finds the entry by reference, because the Tag holds the same object
                    // as the list.
                    m_recentProjects.Remove(project);
                    // Rebuilding replaces the menu item that was just clicked.
                    pvt_LoadRecentProject();
                }
            }

            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }

        #endregion

        #region Reset Events
        /// <summary>
        /// Need to call base reset configuration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item is enabled only on configuration tabs and only after a library was
            // chosen, so m_BaseProjectUILib is set when this runs.
            try
            {
                // Asks before resetting.
                DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_ResetWarning"), "Reset Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // The active library carries out the reset.
                if (result == DialogResult.Yes) m_BaseProjectUILib.Reset();
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Same guard and flow as Reset, but calls ResetAll.
        /// </summary>
        private void resetAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation uses its own warning text.
                DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_ResetAllWarning"), "Reset Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    // The active library resets every tab.
                    m_BaseProjectUILib.ResetAll();                    
                }
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }
       

        #endregion

        #region Help Events
        /// <summary>
        /// Close raises FormClosing, which may cancel the exit.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing the main form ends the application.
                this.Close();
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Forwards the menu click to the help provider as a simulated F1 press.
        /// </summary>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // A simulated F1 key press lets the help provider handle the request as if the user
            // had pressed F1.
            SendKeys.Send("{F1}");
        }     

        /// <summary>
        /// Shows the About form modally.
        /// </summary>
        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            try
            {
                
                // A new About form is created on each click.
                AboutForm frmgaldeniaAbout = new AboutForm();
                frmgaldeniaAbout.ShowDialog();
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }
        #endregion

        #region Configuration Events
        /// <summary>
        /// The sender is passed through; the generate handler ignores it.
        /// </summary>
        private void generateConfigFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Shares the toolbar's save-then-generate flow.
                toolButtonGenerate_Click(sender, null);
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }
        /// <summary>
        /// Writes the configuration to the selected device and restores the power selection
        /// afterwards. The apply-default path arrives with toolButtonApplyDefaultConfig as sender
        /// and skips the save.
        /// </summary>
        private void toolButtonApplyConfig_Click(object sender, EventArgs e)
        {
            // The voltage in effect before applying is restored at the end, because the write may
            // force the combo to 3.3V.
            int old_voltage_index = toolStripComboPower.SelectedIndex;
            try
            {
                // The finally below restores the cursor.
                Cursor = Cursors.WaitCursor;
                // Starts at OK so the default path, which skips saving, reaches the write.
                BaseProjectUiLib.Model.enuSaveResponse rCode = BaseProjectUiLib.Model.enuSaveResponse.OK    ;
                // Only the apply-default path passes toolButtonApplyDefaultConfig as sender. It
                // skips saving and sets the default flag in the write below. Every other sender
                // saves first and continues only on OK.
                if (sender != toolButtonApplyDefaultConfig) rCode = m_BaseProjectUILib.SaveAllConfiguration(m_currentProjectFilePath);
                // Any other save result skips the write and the voltage restore.
                if (rCode == BaseProjectUiLib.Model.enuSaveResponse.OK )
                {
                    // The apply items are enabled only while device rows exist, but a row must
                    // also be selected.
                    if (listViewDevices.SelectedIndices != null && listViewDevices.SelectedIndices.Count > 0)
                    {
                        // Requires a device selected in the device list; otherwise the else branch
                        // reports the failure.
                        byte deviceAddress = Program.BridgeDevices[listViewDevices.SelectedIndices[0]].SlaveAddress;

                        // Derives a device code from the address through I2CDevice.
                        byte devcode = I2CDevice.GetDeviceCode(deviceAddress);
                        try
                        {

                            
                            // Overwritten by GetDevicePowerStatus below.
                            DevicePower currentpower = DevicePower.ExtVTGOff;
                            // Off is switched to 3.3V before writing. With a device connected,
                            // this selection runs the power handler, which turns the external
                            // supply on at that level.
                            if (toolStripComboPower.SelectedIndex == 0) toolStripComboPower.SelectedItem ="3.3V";
                            // Reads the current supply state into currentpower.
                            I2CBridge.GetInstance().GetDevicePowerStatus(out currentpower);
                            // For External, the programmer's own supply is turned off; otherwise a
                            // supply that is off is turned on with I2C enabled. Each change is
                            // followed by a short wait before the write.
                            if (toolStripComboPower.SelectedIndex == toolStripComboPower.Items.Count - 1)
                            {
                                // Each power change is followed by a wait before the write.
                                I2CBridge.GetInstance().SetDevicePowerStatus(DevicePower.ExtVTGOff);
                                System.Threading.Thread.Sleep(55);
                            }
                            else if (currentpower == DevicePower.ExtVTGOff)
                            {
                                // A supply that was off is turned on with I2C enabled.
                                I2CBridge.GetInstance().SetDevicePowerStatus(DevicePower.PowerOnIICOn);
                                System.Threading.Thread.Sleep(55);
                            }
                            

                            byte ackdata = 0;
                            // The status text stays until pvt_ShowReadyStatus below.
                            toolStripStatusLabelMsg.Text = "Applying configuratiion..";
                            // The voltage goes to the library as a bare number, e.g. "3.3V"
                            // becomes "3.3". ackdata receives the address the device answers on
                            // after the write.
                            int retcode = m_BaseProjectUILib.WriteConfigurationToDevice(m_IICFileName,m_HexFileName,deviceAddress,toolStripComboPower.SelectedItem.ToString().Trim('V'),sender == toolButtonApplyDefaultConfig, out ackdata);
                            // Success updates the stored address and power-cycles the device.
                            if (retcode == (int)CommunicationErrorCodes.Success)
                            {
                                try
                                {
                                    // After a successful write, the device's stored address and
                                    // the list's address column take the value returned in
                                    // ackdata.
                                    Program.BridgeDevices[listViewDevices.SelectedIndices[0]].SlaveAddress = ackdata;
                                    listViewDevices.Items[listViewDevices.SelectedIndices[0]].SubItems[2].Text = ackdata.ToString();
                                }
                                catch (Exception ex)
                                {
                                    // A failed address update is logged and the power cycle still
                                    // runs.
                                    m_logger.Error(ex);
                                }
                                //Reset device - power off; on an External supply the programmer's stays off
                                
                                I2CBridge.GetInstance().SetDevicePowerStatus(DevicePower.ExtVTGOff);
                                // The device stays unpowered for one second before power returns.
                                System.Threading.Thread.Sleep(1000);
                                // On External the programmer's own supply stays off after the
                                // reset.
                                if (toolStripComboPower.SelectedIndex != toolStripComboPower.Items.Count - 1)
                                    I2CBridge.GetInstance().SetDevicePowerStatus(DevicePower.PowerOnIICOn);
                                // A short wait after power returns, before the success message.
                                System.Threading.Thread.Sleep(55);
                                
                                // Shown after the power cycle has finished.
                                MessageBox.Show(ResourceManager.GetString("Msg_DeviceConfigWriteSuccess"),
                                    "Load Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (retcode == (int)CommunicationErrorCodes.PortNotConnected)
                            {
                                // The port was not connected, so nothing was written.
                                MessageBox.Show(ResourceManager.GetString("Msg_DeviceWriteFaildevicenotconneted"),
                                  "Load Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (retcode == (int)CommunicationErrorCodes.PortInUse)
                            {
                                // Another program holds the port, so nothing was written.
                                MessageBox.Show(ResourceManager.GetString("Msg_DeviceWriteFailportinuse"),
                                 "Load Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (retcode == (int)CommunicationErrorCodes.Alreadysuccess)
                            {
                                // Alreadysuccess shows the success text but skips the address
                                // update and power cycle.
                                MessageBox.Show(ResourceManager.GetString("Msg_DeviceConfigWriteSuccess"),
                               "Load Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (retcode == (int)CommunicationErrorCodes.ChecksumFail)
                            {
                                // A checksum failure is shown as its own error; other codes show
                                // no message.
                                MessageBox.Show(ResourceManager.GetString("Msg_DeviceWriteFailCheckSum"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            


                            
                        }
                        catch (Exception ex)
                        {
                            // Any exception during the write shows the "device not selected" text.
                            MessageBox.Show(ResourceManager.GetString("Msg_DeviceNotSelected"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            m_logger.Error(ex);
                        }
                    }
                    else
                    {
                        // With no device row selected, nothing is written.
                        MessageBox.Show(ResourceManager.GetString("Msg_DeviceWriteFail"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Status resets to "Ready" immediately after an apply.
                    pvt_ShowReadyStatus(0);
                  
                    // Restoring the index runs the power handler again; the voltage is then sent
                    // to the programmer explicitly.
                    toolStripComboPower.SelectedIndex = old_voltage_index;
                    // Only the OK branch restores the voltage. The index restore above may already
                    // have sent it; this line sends it again.
                    I2CBridge.GetInstance().SetProgrammerPowerVoltage(toolStripComboPower.SelectedItem.ToString().Trim('V'));
                }
                else if (rCode == BaseProjectUiLib.Model.enuSaveResponse.InvalidPath)
                {
                    // An invalid project path is reported; other save results end silently.
                    MessageBox.Show(ResourceManager.GetString("Msg_Selectcsx"), "Apply config",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
               
            }
            catch (Exception ex)
            {
                // The exception is logged before the message.
                m_logger.Error(ex);
                // Any exception outside the write block is reported as a write failure.
                MessageBox.Show(ResourceManager.GetString("Msg_DeviceWriteFail"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restored on every path.
                Cursor = Cursors.Default;
            }
        }
        private void applyCurrentConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the menu item as sender, so the save runs first.
            toolButtonApplyConfig_Click(applyCurrentConfigToolStripMenuItem, null);
        }
        private void applyDefaultConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Goes through the confirmation, which passes toolButtonApplyDefaultConfig as the
            // sender.
            toolButtonApplyDefaultConfig_Click(applyDefaultConfigToolStripMenuItem, null);
        }
        #endregion

        #region Private helpers

        /// <summary>
        /// Enable menu items
        /// </summary>
        /// <param name="isEnabled"></param>
        private void pvt_EnableMenuItem(bool isEnabled)
        {
            // Reset items also require a configuration tab to be active, as in
            // tabControlConfiguration_SelectedIndexChanged.
            saveSettingsToolStripMenuItem.Enabled = isEnabled;
            // Save As follows the same flag as Save.
            saveAsSettingsToolStripMenuItem.Enabled = isEnabled;
            // The same tab condition as in tabControlConfiguration_SelectedIndexChanged, combined
            // with the flag.
            resetToolStripMenuItem.Enabled = isEnabled && (tabControlConfiguration.SelectedTab != tabPageMainConsole && tabControlConfiguration.SelectedTab != tabPageStart);
            resetAllToolStripMenuItem.Enabled = isEnabled && (tabControlConfiguration.SelectedTab != tabPageMainConsole && tabControlConfiguration.SelectedTab != tabPageStart);
            toolButtonReset.Enabled = isEnabled && (tabControlConfiguration.SelectedTab != tabPageMainConsole && tabControlConfiguration.SelectedTab != tabPageStart);
            toolButtonResetAll.Enabled = isEnabled && (tabControlConfiguration.SelectedTab != tabPageMainConsole && tabControlConfiguration.SelectedTab != tabPageStart);
            
            // The toolbar save button follows the Save menu item.
            toolButtonSave.Enabled = isEnabled;
        }

        /// <summary>
        /// Enable config file generate menu items
        /// </summary>
        /// <param name="enable"></param>
        private void pvt_EnableConfigMenuItem(bool enable)
        {
            // Sets the apply items for the current configuration and for the default; the callers
            // pass true only while device rows exist.
            try
            {
                // The menu and toolbar apply items change together.
                applyCurrentConfigToolStripMenuItem.Enabled = enable;
                applyDefaultConfigToolStripMenuItem.Enabled = enable;
                // The toolbar twins follow the same flag.
                toolButtonApplyConfig.Enabled = enable;
                toolButtonApplyDefaultConfig.Enabled = enable;
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Starts a timer that resets the status text to "Ready" after delaySeconds; the call
        /// returns at once. Delegate BeginInvoke is a .NET Framework feature.
        /// </summary>
        private void pvt_ShowReadyStatus(int delaySeconds)
        {
            try
            {
                // The delegate's BeginInvoke runs the wait on a thread-pool thread. A timer still
                // pending from earlier overwrites any newer status text when it fires.
                new delegateReadyStatus(pvt_ShowReadyStatusHadnler).BeginInvoke(delaySeconds, null, null);
            }
            catch (Exception ex)
            {
                // Logged at debug level only.
                m_logger.Debug(ex);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread: it sleeps, then switches to the UI thread.
        /// </summary>
        private void pvt_ShowReadyStatusHadnler(int delaySeconds)
        {
            try
            {
                // A delay of zero switches to the UI thread at once.
                Thread.Sleep(delaySeconds * 1000);
                // The same delegate type is reused for the UI-thread step.
                delegateReadyStatus d = new delegateReadyStatus(pvt_SetReadyStatus);
                // The label is changed on the UI thread.
                this.Invoke(d, delaySeconds);
            }
            catch (Exception ex)
            {
                // Invoke fails if the form has been closed in the meantime; that error is only
                // logged.
                m_logger.Error(ex);
            }
        }
        /// <summary>
        /// The parameter only matches delegateReadyStatus; the text is always "Ready".
        /// </summary>
        private void pvt_SetReadyStatus(int delaySeconds)
        {
            toolStripStatusLabelMsg.Text = "Ready";
        }
        

        #endregion

        /// <summary>
        /// Reapplies contrast or the recorded colors to the whole form on every system preference
        /// change.
        /// </summary>
        private void SystemEvents_UserPreferenceChanged(object sender,UserPreferenceChangedEventArgs e)
        {
            ContrastColor(Controls);
        }
        /// <summary>
        /// Called from the constructor to set the initial column widths.
        /// </summary>
        private void listViewDevices_Resize(object sender, EventArgs e)
        {
            // Columns split the list width 50/25/25. Example: width 706 gives 353, 176 and 176.
            listViewDevices.Columns[0].Width = (int)(listViewDevices.Width * 0.5);
            listViewDevices.Columns[1].Width = (int)(listViewDevices.Width * 0.25);
            listViewDevices.Columns[2].Width = (int)(listViewDevices.Width * 0.25);
        }
        /// <summary>
        /// Opens the release notes PDF with its associated program; when the file is missing,
        /// nothing happens.
        /// </summary>
        private void releaseNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                // The PDF lives in the Documentation folder under the application folder.
                if (System.IO.File.Exists(Application.StartupPath + @"\Documentation\Release notes.pdf"))
                {
                    // Process.Start hands the file to the shell's associated viewer.
                    Process.Start(Application.StartupPath + @"\Documentation\Release notes.pdf");
                }
            }
            catch (Exception ex)
            {
                // Failures to start a viewer are only logged.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Same pattern as the release notes, for the user guide PDF.
        /// </summary>
        private void systemReferenceGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                // Nothing happens when the file is missing.
                if (System.IO.File.Exists(Application.StartupPath + @"\Documentation\EZ-Click User Guide.pdf"))
                {
                    Process.Start(Application.StartupPath + @"\Documentation\EZ-Click User Guide.pdf");
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// The screen is captured 500 ms after the click, on the UI thread, rather than inside the
        /// menu click handler.
        /// </summary>
        private void pvt_PrintPreviewToolStripMenuItemcallback()
        {
            // Runs on a thread-pool thread started by printPreviewToolStripMenuItem_Click.
            try
            {
                // Waits on the pool thread, not the UI thread, so the form stays responsive
                // meanwhile.
                Thread.Sleep(Constants.PrintSleepTime);
                // BeginInvoke queues the capture on the UI thread and returns at once.
                this.BeginInvoke(new delayedinvoke (pvt_PrintPreviewcallback)) ;
                 
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }
        /// <summary>
        /// Captures the window to a temporary bitmap, previews it and then deletes the file.
        /// </summary>
        private void pvt_PrintPreviewcallback()
        {
            try
            {
                // A tick-based file name in the default project folder keeps captures apart; the
                // file is deleted once the preview closes.
                string path = Path.Combine(m_defaultProjectFolderPath, DateTime.Now.Ticks.ToString() + Constants.PrintFile);
                // Bounds gives the window's outer size in screen pixels.
                Rectangle bounds = this.Bounds;
                using (Bitmap bitMap = new Bitmap(bounds.Width, bounds.Height))
                {
                    using (Graphics gr = Graphics.FromImage(bitMap))
                    {
                        // Copies the screen area at the window's location, including anything
                        // drawn over it.
                        gr.CopyFromScreen(this.Location, Point.Empty, bounds.Size);
                    }
                    // Saved as BMP for the preview form, which receives the path.
                    bitMap.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                FrmPrintPreview prPreview = new FrmPrintPreview(path);
                prPreview.ShowDialog();
                // Disposed before the temporary file is deleted.
                prPreview.Dispose();
                // Deleted once the preview has been closed.
                File.Delete(path);
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread and has no try; the print work itself happens in
        /// pvt_Printcallback.
        /// </summary>
        private void pvt_PrintToolStripMenuItemcallback()
        {
            // Waits the same print delay as the preview.
            Thread.Sleep(Constants.PrintSleepTime);
            // The capture and the print dialog run on the UI thread.
            this.BeginInvoke(new delayedinvoke(pvt_Printcallback));
        }
        /// <summary>
        /// Captures the window to a temporary JPEG and prints it after the print dialog.
        /// </summary>
        private void pvt_Printcallback()
        {
            try
            {
                // Tick-based temporary name in the default project folder, as for the preview.
                string path = Path.Combine(m_defaultProjectFolderPath, DateTime.Now.Ticks.ToString() + Constants.PrintFile);
                Rectangle bounds = this.Bounds;
                using (Bitmap bitMap = new Bitmap(bounds.Width, bounds.Height))
                {
                    using (Graphics gr = Graphics.FromImage(bitMap))
                    {
                        // Copies from bounds.Location, the same point the preview uses through
                        // this.Location.
                        gr.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                    }
                    // Saved as JPEG for the print path.
                    bitMap.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                // A new PrintDocument is used for each print.
                PrintDocument prDocument = new PrintDocument();
                prDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
                // DocumentName carries the temporary image path to printDocument_PrintPage, which
                // deletes the file after drawing.
                prDocument.DocumentName = path;
                // The shared print dialog is bound to this document.
                printDialog.Document = prDocument;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // Print raises PrintPage, which draws and deletes the image.
                    prDocument.Print();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The click returns at once; the capture runs after the print delay.
            delayedinvoke pviewcallback = new delayedinvoke(pvt_PrintPreviewToolStripMenuItemcallback);
            // The delegate's BeginInvoke runs the callback on a thread-pool thread.
            pviewcallback.BeginInvoke(null, null);
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the preview, for printing.
            delayedinvoke printcallback = new delayedinvoke(pvt_PrintToolStripMenuItemcallback);
            printcallback.BeginInvoke(null, null);
        }

        /// <summary>
        /// Draws the captured image on the page and then deletes the file.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // The image path arrives through DocumentName.
                string path = ((PrintDocument)sender).DocumentName;

                // Replaced by one of the four branches below.
                RectangleF bounds = new RectangleF(0,0,0,0);
                // The image is drawn at form size, clipped to the page in each direction that
                // exceeds it. Example: a 750 x 576 form on a 850 x 1100 page draws 750 x 576. When
                // a dimension equals the page size, the else branch takes the full page.
                if (Width < e.PageSettings.Bounds.Width && Height < e.PageSettings.Bounds.Height)
                {
                    bounds = new RectangleF(0, 0, Width, Height);
                }
                else if (Width > e.PageSettings.Bounds.Width && Height < e.PageSettings.Bounds.Height)
                {
                    bounds = new RectangleF(0, 0, e.PageSettings.Bounds.Width, Height);
                }
                else if (Width < e.PageSettings.Bounds.Width && Height > e.PageSettings.Bounds.Height)
                {
                    bounds = new RectangleF(0, 0, Width, e.PageSettings.Bounds.Height);
                }
                else
                {
                    bounds = new RectangleF(0, 0, e.PageSettings.Bounds.Width, e.PageSettings.Bounds.Height);
                }

                // The using block releases the file before it is deleted below.
                using (Bitmap bitMap = new Bitmap(path))
                {
                    // The source rectangle is the form size in pixels, so the whole capture is
                    // scaled into the target bounds.
                    e.Graphics.DrawImage(bitMap, bounds, new RectangleF(0, 0, Width, Height), GraphicsUnit.Pixel);
                }
                // The temporary image is deleted after drawing.
                File.Delete(path);
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }

    
        /// <summary>
        /// Connect is available exactly while a programmer is selected.
        /// </summary>
        private void listBoxProgrammers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is selected.
                if (listBoxProgrammers.SelectedIndex >= 0)
                {
                    btnConnect.Enabled = true;
                }
                else btnConnect.Enabled = false;
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }

        #region applicationClosing

        /// <summary>
        /// Saves the window position, asks about unsaved changes, then saves the recent list,
        /// unloads both libraries and shuts down the bridge.
        /// </summary>
        private void FrmGaldeniaConfiguration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Assigned either by the close warning or by the error prompt.
            DialogResult result;
            try
            {
                // A maximized or minimized window saves its restore position, so the next start
                // opens at the normal location.
                if (this.WindowState == FormWindowState.Normal)
                {
                    Properties.Settings.Default.WindowLocation = Location;
                }
                else
                {
                    Properties.Settings.Default.WindowLocation = RestoreBounds.Location;
                }
                // Settings are saved before the unsaved-changes prompt, so the position is kept
                // even if closing is cancelled.
                Properties.Settings.Default.Save();
                

                // The warning appears only when the active library reports unsaved changes.
                if (m_BaseProjectUILib != null && m_BaseProjectUILib.IsOldProjectTobeSaved())
                {
                   
                    // Answering Yes closes without saving.
                    result= MessageBox.Show(ResourceManager.GetString("Msg_CloseWarning"), ResourceManager.GetString("ApplicationName")+"-Closing",
                         MessageBoxButtons.YesNo,
                         MessageBoxIcon.Warning);
                    if (result != DialogResult.Yes) 
                    {
                        // Answering No to the unsaved-changes warning keeps the form open.
                        e.Cancel = true;
                        return;
                    }
                }
                // Recent projects are saved only when closing goes ahead.
                pvt_SaveRecentProjects();
                // Only the active library's tabs are removed.
                if (m_BaseProjectUILib != null) m_BaseProjectUILib.RemoveTabs(tabControlConfiguration);
                // Both libraries are unloaded, whether or not they were ever loaded.
                SpiritUIFactory.GetInstance().UnloadUI();
                MatrixUIFactory.GetInstance().UnloadUI();
            }
            catch (Exception ex)
            {
                // The error is logged before the user is asked about it.
                m_logger.Error(ex);
                result = MessageBox.Show(ResourceManager.GetString("Msg_ErrorWarning"), ResourceManager.GetString("ApplicationName"),
                       MessageBoxButtons.YesNo,
                       MessageBoxIcon.Question);

                // After an error, only Yes lets the form close.
                if (result != DialogResult.Yes) 
                {
                    // Cancelling keeps the form open; the bridge stays initialised.
                    e.Cancel = true;
                    return;
                }
            }
            try
            {
                // The bridge is shut down whenever closing goes ahead, even after an error above.
                I2CBridge.GetInstance().DeInit();
            }
            catch (Exception ex)
            {
                // A failing bridge shutdown is only logged and the form still closes.
                m_logger.Error(ex);
            }
        }
        #endregion
        #region Programmer connection

        /// <summary>
        /// Opens the selected programmer, sets power and the bus, then scans for devices and lists
        /// them. Success swaps the view to the device list and marks the form as connected.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Starts at Success so the null-sender path goes straight to the scan.
            CommunicationErrorCodes retcode = CommunicationErrorCodes.Success;
            try
            {
                // The finally below restores the cursor.
                Cursor = Cursors.WaitCursor;
                // A new list object on each connect; the scan below replaces it again through the
                // out parameter.
                Program.BridgeDevices = new List<I2CDevice>();
               
              // A null sender skips closing and reopening the port and the power and bus setup;
              // only the device scan below runs.
              if (sender != null) 
                {
                    // Closes any port still open before opening the selected programmer.
                    I2CBridge.GetInstance().ClosePort();
                    // The selected programmer's name identifies the port to open.
                    retcode = I2CBridge.GetInstance().OpenPort(listBoxProgrammers.SelectedItem.ToString());
                }
                // A failed open shows no message and leaves the form disconnected.
                if (retcode == CommunicationErrorCodes.Success)
                {
                    if (sender != null)
                    {
                        // Off is never kept on connect. Bridge programmers set to Off, 1.8V or
                        // 2.5V are also raised to 3.3V. btnDisconnect is still disabled here, so
                        // the power handler only records the new value.
                        if (
                        (listBoxProgrammers.SelectedItem.ToString().StartsWith("Bridge", StringComparison.CurrentCultureIgnoreCase)
                        && toolStripComboPower.SelectedIndex <= 2) || toolStripComboPower.SelectedIndex == 0)
                        {
                            // With btnDisconnect still disabled, the power handler only records
                            // the new value.
                            toolStripComboPower.SelectedItem = Constants.ProgrammerConnnectVoltage;
                            
                        }
                        // Fixed levels set the voltage and turn the external supply on.
                        if (toolStripComboPower.SelectedIndex > 0 && toolStripComboPower.SelectedIndex < toolStripComboPower.Items.Count - 1)
                        {
                            I2CBridge.GetInstance().SetProgrammerPowerVoltage(toolStripComboPower.SelectedItem.ToString().Trim('V'));
                            // External supply on, after the voltage has been set.
                            I2CBridge.GetInstance().SetDevicePowerStatus(DevicePower.ExtVTGOn);
                        }
                        else
                        {
                            // Off and External leave the programmer's supply off.
                            I2CBridge.GetInstance().SetDevicePowerStatus(DevicePower.ExtVTGOff);
                        }

                        // The programmer is powered, its frequency and I2C protocol are set, and
                        // the bus is reset before the scan that follows.
                        I2CBridge.GetInstance().PowerOnoffProgrammer(true);
                        // Frequency and protocol are set after the programmer has been powered.
                        I2CBridge.GetInstance().SetProgrammerFrequency();
                        I2CBridge.GetInstance().SetI2CProtocol();

                        // The bus is reset before the scan.
                        I2CBridge.GetInstance().ResetI2CBus();
         
                    }
                    Program.BridgeDevices.Clear();
                    // Old rows are cleared before the new scan.
                    listViewDevices.Items.Clear();
                    // The out parameter writes the static Program.BridgeDevices directly.
                    retcode = I2CBridge.GetInstance().GetI2CDeviceList(out Program.BridgeDevices);
                    if (retcode == CommunicationErrorCodes.Success)
                    {
                        if (Program.BridgeDevices.Count > 0)
                        {
                            for (int i = 0; i < Program.BridgeDevices.Count; i++)
                            {
                                
                                // One row per device: programmer name, " Device" numbered from 1,
                                // and the address as at least two hex digits. Example: address 10
                                // shows as "  0x0A".
                                ListViewItem item = new ListViewItem(new string[]{listBoxProgrammers.SelectedItem.ToString(),
                            " Device" + (i +1),"  0x" + Program.BridgeDevices[i].SlaveAddress.ToString("X").PadLeft(2,'0')}, 0);
                                // Row order matches Program.BridgeDevices, which other handlers
                                // index by row.
                                listViewDevices.Items.Add(item);
                            }
                        }
                        else
                        {
                            // A scan with no devices is reported; the disconnect further below
                            // then resets the form.
                            MessageBox.Show(ResourceManager.GetString("Msg_NoDevice"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // The first device is selected automatically. That runs
                        // listViewDevices_SelectedIndexChanged, which reports the device as
                        // connected to the UI library, and the device list replaces the programmer
                        // list.
                        if (listViewDevices.Items.Count > 0)
                        {
                            listViewDevices.Items[0].Selected = true;
                            // The device list replaces the programmer list.
                            listBoxProgrammers.Visible = false;
                            listBoxProgrammers.SendToBack();
                            listViewDevices.Visible = true;
                            listViewDevices.BringToFront();
                            // The label switches to the connected text.
                            lblPort.Text = "Device connected:";
                            // The programmer list is locked while connected.
                            listBoxProgrammers.Enabled = false;
                            // btnDisconnect.Enabled is the connected flag read elsewhere in this
                            // form.
                            btnDisconnect.Enabled = true;
                            btnConnect.Enabled = false;
                        }
                    }
                    else if(retcode == CommunicationErrorCodes.PortNotConnected)
                    {
                        // Scan errors are reported by kind; anything else gets the general
                        // message.
                        MessageBox.Show(ResourceManager.GetString("Msg_PortNotConnected"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (retcode == CommunicationErrorCodes.PortInUse)
                    {
                        MessageBox.Show(ResourceManager.GetString("Msg_portinuse"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(ResourceManager.GetString("Msg_ProgrammerConnectionFail"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }



                    // The apply items are enabled only when devices were listed.
                    pvt_EnableConfigMenuItem(listViewDevices.Items.Count > 0);
                    // Focus moves to the enabled connection button.
                    SetMainConsoleControlFocus();
                    // A scan that found nothing leaves the form in the disconnected state. The
                    // null sender skips the first port close in btnDisconnect_Click, but its later
                    // close still runs while programmers are listed.
                    if (listViewDevices.Items.Count <= 0)
                    {
                        // Resets the view with a null sender.
                        btnDisconnect_Click(null, null); 
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged before the message.
                m_logger.Error(ex);
                MessageBox.Show(ResourceManager.GetString("Msg_ProgrammerConnectionFail"), "Connect Programmer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The finally still restores the cursor after this return.
                return;
            }
            finally
            {
                // Restored on every path.
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Called with a real sender by the button and the device combo handler, and with null by
        /// btnConnect_Click after an empty scan.
        /// </summary>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Notified before the list is cleared, so the selected device's address can still
                // be read.
                pvt_DeviceConnectionChanged(false);
                // The programmer list comes back in front.
                listBoxProgrammers.Visible = true;
                listViewDevices.Visible = false;
                // Program.BridgeDevices is not cleared here; only the rows go.
                listViewDevices.Items.Clear();
                // The label returns to the disconnected text.
                lblPort.Text = "Port selection:";
                try
                {
                    // Closed only for a real click; the close below runs whenever any programmer
                    // is listed.
                    if(sender != null)
                    I2CBridge.GetInstance().ClosePort();
                }
                catch (Exception ex)
                {
                    // A failed close is logged and the reset continues.
                    m_logger.Error(ex);
                }
                // Clears the connected flag.
                btnDisconnect.Enabled = false;
                // The programmer list is unlocked.
                listBoxProgrammers.Enabled = true;
                if (listBoxProgrammers.Items.Count > 0)
                {
                    // This close runs for any sender while a programmer is listed.
                    I2CBridge.GetInstance().ClosePort();
                    // Connect is available again.
                    btnConnect.Enabled = true;
                    listViewDevices.Items.Clear();
                }
                else
                {
                    // With no programmer listed, Connect stays disabled.
                    btnConnect.Enabled = false;

                }
              
                // The apply items are disabled without devices.
                pvt_EnableConfigMenuItem(false);
                // Focus moves to Connect or the device combo.
                SetMainConsoleControlFocus();
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }

        #endregion

        #region mouseHover

        /// <summary>
        /// Looks up the resource text for the focused control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Control_GotFocus(object sender, EventArgs e)
        {
            // Uses the control's Name as the resource key.
            string tipString = ResourceManager.GetString(((Control)sender).Name);
        }
        /// <summary>
        /// Looks up the resource text for the hovered control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Control_MouseHover(object sender, EventArgs e)
        {
            // Uses the control's Name as the resource key.
            string tipString = ResourceManager.GetString(((Control)sender).Name);
        }
        #endregion

        #region Base UI library

        /// <summary>
        /// Reports the connection state and the selected device's address to the active library;
        /// with no library nothing happens.
        /// </summary>
        private void pvt_DeviceConnectionChanged(bool connected)
        {

            if (m_BaseProjectUILib != null)
            {
                // Address 0 when no device row is selected.
                byte slaveAddress = 0x00;
                // With no device selected, the library is always told "disconnected" with address
                // 0, whatever the caller passed.
                if (listViewDevices.SelectedIndices != null && listViewDevices.SelectedIndices.Count > 0)
                {
                    // The row index selects the matching entry in Program.BridgeDevices.
                    slaveAddress = Program.BridgeDevices[listViewDevices.SelectedIndices[0]].SlaveAddress;
                }
                else connected = false;
                // The library gets the final flag and address.
                m_BaseProjectUILib.DeviceConnectionChanged(connected, slaveAddress);
            }
        }
        #endregion

        /// <summary>
        /// Nested delegate used to marshal the bridge's connection event to the UI thread.
        /// </summary>
        private delegate void delegateProgrammerConnection(string programmer, bool connected);
        /// <summary>
        /// The int carries the delay in seconds through both the pool thread and the UI-thread
        /// step.
        /// </summary>
        private delegate void delegateReadyStatus(int delay);
        /// <summary>
        /// The Browse link runs the Load Project flow, including its save prompt.
        /// </summary>
        private void linkLabelBrowse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both arguments are null; the menu handler does not read them.
            loadSettingsToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Asks for confirmation, then runs the shared apply flow in default mode.
        /// </summary>
        private void toolButtonApplyDefaultConfig_Click(object sender, EventArgs e)
        {
            // Failures are only logged.
            try
            {


                // Confirmation comes first; the apply is then told, through the sender, to skip
                // saving and write the defaults.
                DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_ApplyDefaultWarning"), "Reset Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Only Yes starts the apply.
                if (result == DialogResult.Yes)
                {
                    toolButtonApplyConfig_Click(toolButtonApplyDefaultConfig, null);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Saves the project, then asks the active library to generate the .iic and .hex files.
        /// </summary>
        private void toolButtonGenerate_Click(object sender, EventArgs e)
        {
            try
            {

                // Generating always saves the project first; only an OK save goes on.
                BaseProjectUiLib.Model.enuSaveResponse rCode = m_BaseProjectUILib.SaveAllConfiguration(m_currentProjectFilePath);
                // Any other save result skips generation.
                if (rCode == BaseProjectUiLib.Model.enuSaveResponse.OK)
                {
                    // The status shows the .iic path while generating.
                    toolStripStatusLabelMsg.Text = "Generating " + m_IICFileName;
                    // Invalidate marks the label for repainting.
                    toolStripStatusLabelMsg.Invalidate();
                    // This fixed address is used when no device is selected in the list.
                    byte dev_slaveAddress = 0X37;
                    if (listViewDevices.SelectedIndices != null && listViewDevices.SelectedIndices.Count > 0)
                    {
                        // The selected device's address replaces the fixed one.
                        dev_slaveAddress = Program.BridgeDevices[listViewDevices.SelectedIndices[0]].SlaveAddress;
                    }
                    // Status returns to "Ready" immediately on failure and after two seconds on
                    // success.
                    if (m_BaseProjectUILib.GenerateFlashIICFile(dev_slaveAddress, m_IICFileName, m_HexFileName) !=  BaseProjectUiLib.Model.WriteFlasIICResponse.OK) pvt_ShowReadyStatus(0);
                    else pvt_ShowReadyStatus(Constants.StatusDisplayDurationSeconds);
                }
                else if (rCode == BaseProjectUiLib.Model.enuSaveResponse.InvalidPath)
                {
                    // An invalid path is reported; other save failures end silently.
                    MessageBox.Show(ResourceManager.GetString("Msg_Selectcsx"), "Generate config",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported as generation errors.
                MessageBox.Show(ResourceManager.GetString("Msg_ErrorGenerateConfig"), "Generate config",
                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The exception is logged after the message closes.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Toolbar twin of the Reset menu item.
        /// </summary>
        private void toolButtonReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks before resetting.
                DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_ResetWarning"), "Reset Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    // The active library carries out the reset.
                    m_BaseProjectUILib.Reset();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Toolbar twin of Reset All.
        /// </summary>
        private void toolButtonResetAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks before resetting every tab.
                DialogResult result = MessageBox.Show(ResourceManager.GetString("Msg_ResetAllWarning"), "Reset Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    // The active library resets every tab.
                    m_BaseProjectUILib.ResetAll();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        }


        /// <summary>
        /// Keeps the main console tab's tooltip and the library's connection state in step with the
        /// device row selection.
        /// </summary>
        private void listViewDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Deselection only changes the tooltip; the library is not told that the device is
                // gone.
                if (listViewDevices.SelectedIndices.Count > 0)
                {
                    // toolTip1 covers the page body; ToolTipText shows on the tab header because
                    // ShowToolTips is set.
                    toolTip1.SetToolTip(tabPageMainConsole, "Dev Connected");
                    tabPageMainConsole.ToolTipText = "Dev Connected";
                    // The library is told the selected device's address.
                    pvt_DeviceConnectionChanged(true);
                }
                else 
                { 
                    // The tooltip texts change on deselection.
                    toolTip1.SetToolTip(tabPageMainConsole, "Dev Not Connected"); 
                    tabPageMainConsole.ToolTipText="Dev Not Connected";
                }

            }
            catch (Exception ex)
            {
                // Failures are only logged.
                m_logger.Error(ex);
            }
        } 

        #region constsClassVar

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuitemFile;
        private System.Windows.Forms.ToolStrip toolStrip1;

        private System.Windows.Forms.ToolStripMenuItem newProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recentProjectsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateConfigFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applyCurrentConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applyDefaultConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem documentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemAbout;

        private System.Windows.Forms.ToolStripButton toolButtonSave;
        private System.Windows.Forms.ToolStripButton toolButtonReset;
        private System.Windows.Forms.ToolStripButton toolButtonResetAll;
        private System.Windows.Forms.ToolStripButton toolButtonGenerate;
        private System.Windows.Forms.ToolStripButton toolButtonApplyConfig;
        private System.Windows.Forms.ToolStripButton toolButtonApplyDefaultConfig;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMsg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.TabControl tabControlConfiguration;
        /// <summary>
        /// Removed in the constructor and added back once by the first project load or creation.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageMainConsole;

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Items run Off, four fixed levels, External; the power handler treats the first and last
        /// indexes specially.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox toolStripComboPower;
        private System.Windows.Forms.Panel panelMainConsole;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Item texts must equal the device enum names, because the handler compares them as
        /// strings.
        /// </summary>
        private System.Windows.Forms.ComboBox comboDevices;
        private System.Windows.Forms.TabPage tabPageStart;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelApplicationName;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        
        private OpenFileDialog openFileDialogDocumentation;
        private PictureBox pictureBox2;
        private Panel panelRecentandshorcut;
        private Panel panelStripLinks;
        private Label label4;
        private Panel panelStriplabelRecent;
        private Label label2;
        private Panel panel3;
        private Panel panel4;
        private LinkLabel linkLabelBrowse;
        private LinkLabel linkLabelNewProject;
        /// <summary>
        /// Single selection; each row index matches an entry of m_recentProjects.
        /// </summary>
        private ListView listViewRecentProject;
        private ColumnHeader RecentProject;
        private Panel panelWebBrowser;
        /// <summary>
        /// Shows startpage.htm from the application folder, set during Load.
        /// </summary>
        private WebBrowser webBrowserStartPage;
        private ToolStripMenuItem releaseNotesToolStripMenuItem;
        private ToolStripMenuItem systemReferenceGuideToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private Label lblPort;
        /// <summary>
        /// Its Enabled state serves as the form's "connected" flag.
        /// </summary>
        private Button btnDisconnect;
        private Button btnConnect;
        /// <summary>
        /// Shares its bounds with listViewDevices; only one of the two is visible at a time.
        /// </summary>
        private ListBox listBoxProgrammers;
        /// <summary>
        /// Each row matches Program.BridgeDevices at the same index.
        /// </summary>
        private ListView listViewDevices;
        private ColumnHeader columnProgrammer;
        private ColumnHeader columnSr;
        private ColumnHeader columnSlave;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem readConfigToolStripMenuItem;
        private Label lblToolTip;
        private Label lblDeviceName;
        /// <summary>
        /// Help file path set in the constructor; controls with ShowHelp use it on F1.
        /// </summary>
        private HelpProvider GaldeniaDeviceConfigHelp;

        #endregion

    }
}
