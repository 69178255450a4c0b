/*
 * Hosts the Spirit device editor inside a host TabControl. LoadUI builds four user controls on
 * four tab pages and hooks their events, AddTabs and RemoveTabs show or hide the pages, and the
 * tab-change handler saves the control being left and binds the one being entered to the shared
 * m_Device. NewConfiguration and LoadConfiguration replace m_Device, and SaveAllConfiguration
 * validates the device config and visual feedback controls before writing the project XML.
 * WriteConfigurationToDevice turns a device into I2C packets and sends them with retries while
 * holding WriteSyncObject. LoadUI must run before any method that touches the controls or pages.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using BaseProjectUiLib;
using BaseProjectUiLib.Exceptions;
using BaseProjectUiLib.Model;
using CustomLogger;
using I2CCommunicator;
using SpiritUILib.Model;
using System.IO;
using System.Xml;
using System.Threading;
using Device = SpiritUILib.Model.SpiritDevice;

namespace SpiritUILib
{
    /// <summary>
    /// Implements IBaseProjectUI for the Spirit solution. GetInstance returns the instance made by
    /// the static constructor, but the public constructor lets further instances exist; each has
    /// its own controls and device while sharing the static slave ID, logger, write lock and hover
    /// event.
    /// </summary>
    public class SpiritUIFactory : IBaseProjectUI
    {
        #region Constructor, Destructor and variables

        /// <summary>
        /// One logger shared by every instance, created for this assembly and type; the catch
        /// blocks in the class report through it.
        /// </summary>
        private static readonly ILogger m_logger = MyLogFactory.GetInstance(LoggerType.MyLogger).GetLogger(Assembly.GetExecutingAssembly(), typeof(SpiritUIFactory));
        /// <summary>
        /// The configuration being edited. It is null until NewConfiguration or LoadConfiguration
        /// runs, and each of them replaces it with a fresh object, so the controls must be rebound
        /// afterwards, which both methods do.
        /// </summary>
        private Device m_Device = null;

        /// <summary>
        /// The four page controls and the host TabControl are set by LoadUI and are null before it
        /// runs; most public methods dereference them without a null check.
        /// </summary>
        CapSenseConfigControl m_capsenseConfigControl = null;
        VisualFeedbackControl m_visualFeedbackControl = null;
        CapSenseOutputControl m_capsenseOutputControl = null;
        ProductionTestingControl m_productionTestingControl = null;
        TabControl m_tabControl = null;

        TabPage m_pageDeviceConfig = null;
        TabPage m_pageVisualFeedback = null;
        TabPage m_pageCapsenseOutput = null;
        TabPage m_pageProductinoTesting = null;
        /// <summary>
        /// Control on the tab entered last, or null when that tab's first child is not an
        /// ISpiritControl; the tab-change handler saves it, and suspends some of them, before
        /// switching.
        /// </summary>
        ISpiritControl m_currentSpiritControl = null;
        private static SpiritUIFactory m_SpiritUI = null;

        /// <summary>
        /// Connection state stored by DeviceConnectionChanged; Reset, ResetAll and the tab-change
        /// handler read it to enable or disable the output and production-test controls.
        /// </summary>
        private bool m_connected = false;
        /// <summary>
        /// True only while SaveAllConfiguration runs, so that the tab switches it makes do not move
        /// focus to the button-count combo box.
        /// </summary>
        bool m_isSaving = false;

        /// <summary>
        /// Static lock held for the whole packet transfer in WriteConfigurationToDevice, so writes
        /// from every instance that takes it run one at a time.
        /// </summary>
        public static readonly object WriteSyncObject = new object();

        public SpiritUIFactory()
        {
        }


        static SpiritUIFactory()
        {
            m_SpiritUI = new SpiritUIFactory();
            // ConnectedSlaveID starts at the same value that DeviceConnectionChanged assigns on
            // disconnect.
            ConnectedSlaveID = 0x80; }

        /// <summary>
        /// Unsubscribes the handlers added in LoadUI. If LoadUI never ran, the fields are null and
        /// the resulting exception is caught and logged.
        /// </summary>
        ~SpiritUIFactory()
        {
            try
            {
                m_capsenseConfigControl.CapsenseButtonsEnteredEvent -= new delegateCapsenseButtonsEntered(capsenseConfigControl_CapsenseButtonsEnteredEvent);
                m_capsenseConfigControl.BuzzerEnableChangedEvent -= new delegateBuzzerEnableChanged(capsenseConfigControl_BuzzerEnableChangedEvent);
                m_visualFeedbackControl.LedeffectEnableChangedevent -= new delegateLedeffectEnableChanged(visualFeedbackControl_ButtonControlLedeffectEnableChangedevent);
                m_tabControl.SelectedIndexChanged -= new EventHandler(tabControl_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }

        }

        public static SpiritUIFactory GetInstance()
        {
            return m_SpiritUI;
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Builds the four controls and their pages and wires the events, but adds no page to
        /// tabControl; AddTabs does that. The tab control is kept for Reset, SaveConfiguration and
        /// SaveAllConfiguration. Any exception is logged and reported as Fail, and fields assigned
        /// before the failure stay set.
        /// </summary>
        public enuResponseCode LoadUI(TabControl tabControl)
        {
            try
            {
                m_tabControl = tabControl;
                m_capsenseConfigControl = new CapSenseConfigControl();
                m_visualFeedbackControl = new VisualFeedbackControl();
                m_capsenseOutputControl = new CapSenseOutputControl();
                m_productionTestingControl = new ProductionTestingControl();

                m_pageDeviceConfig = new TabPage("Device config");
                m_pageDeviceConfig.Controls.Add(m_capsenseConfigControl);
                m_pageDeviceConfig.BackColor = Model.Constants.BackColor;
                m_capsenseConfigControl.Dock = DockStyle.Fill;

                m_pageVisualFeedback = new TabPage("Visual config");
                m_pageVisualFeedback.Controls.Add(m_visualFeedbackControl);
                m_pageVisualFeedback.BackColor = Model.Constants.BackColor;
                m_visualFeedbackControl.Dock = DockStyle.Fill;

                m_pageCapsenseOutput = new TabPage("CapSense output");
                m_pageCapsenseOutput.Controls.Add(m_capsenseOutputControl);
                m_pageCapsenseOutput.BackColor = Model.Constants.BackColor;
                m_capsenseOutputControl.Dock = DockStyle.Fill;

                m_pageProductinoTesting = new TabPage("Production line testing");
                m_pageProductinoTesting.Controls.Add(m_productionTestingControl);
                m_pageProductinoTesting.BackColor = Model.Constants.BackColor;
                m_productionTestingControl.Dock = DockStyle.Fill;


                // Handlers are attached only after all pages and controls exist, because the
                // tab-change handler compares against these controls.
                m_capsenseConfigControl.CapsenseButtonsEnteredEvent += new delegateCapsenseButtonsEntered(capsenseConfigControl_CapsenseButtonsEnteredEvent);
                m_capsenseConfigControl.BuzzerEnableChangedEvent += new delegateBuzzerEnableChanged(capsenseConfigControl_BuzzerEnableChangedEvent);
                m_visualFeedbackControl.LedeffectEnableChangedevent += new delegateLedeffectEnableChanged(visualFeedbackControl_ButtonControlLedeffectEnableChangedevent);
                m_tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);

                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                return enuResponseCode.Fail;
            }
        }

        /// <summary>
        /// Calls Unload on three of the controls and skips any that are null, so it can run before
        /// LoadUI; the visual feedback control gets no Unload call here.
        /// </summary>
        public enuResponseCode UnloadUI()
        {
            try
            {
                if (m_capsenseOutputControl != null)
                {
                    m_capsenseOutputControl.Unload();
                }
                if (m_productionTestingControl != null)
                {
                    m_productionTestingControl.Unload();
                }
                if (m_capsenseConfigControl != null)
                {
                    m_capsenseConfigControl.Unload();
                }
                return enuResponseCode.Success;
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                return enuResponseCode.Fail;
            }
        }

        /// <summary>
        /// Adds each page only when the tab control does not already hold it, so repeated calls do
        /// not duplicate pages, then applies the connection state. Pages are appended after any
        /// pages the host already has, in the order built by LoadUI.
        /// </summary>
        public enuResponseCode AddTabs(bool deviceConnected,byte connectedSlaveID, TabControl tabControl)
        {
            try
            {
                // Set here and again by DeviceConnectionChanged, which replaces it on disconnect.
                ConnectedSlaveID = connectedSlaveID;
                if (!tabControl.TabPages.Contains(m_pageDeviceConfig)) tabControl.TabPages.Add(m_pageDeviceConfig);
                if (!tabControl.TabPages.Contains(m_pageVisualFeedback)) tabControl.TabPages.Add(m_pageVisualFeedback);
                if (!tabControl.TabPages.Contains(m_pageCapsenseOutput)) tabControl.TabPages.Add(m_pageCapsenseOutput);
                if (!tabControl.TabPages.Contains(m_pageProductinoTesting)) tabControl.TabPages.Add(m_pageProductinoTesting);
                DeviceConnectionChanged(deviceConnected, connectedSlaveID);
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                return enuResponseCode.Fail;
            }
        }


        /// <summary>
        /// Hides all four pages and suspends the output and production-test controls; the config
        /// control is not suspended. Unlike the other interface methods, a failure is logged and
        /// rethrown instead of being returned as Fail.
        /// </summary>
        public enuResponseCode RemoveTabs(TabControl tabControl)
        {
            try
            {
                tabControl.TabPages.Remove(m_pageDeviceConfig);
                tabControl.TabPages.Remove(m_pageVisualFeedback);
                tabControl.TabPages.Remove(m_pageCapsenseOutput);
                tabControl.TabPages.Remove(m_pageProductinoTesting);
                m_capsenseOutputControl.Suspend();
                m_productionTestingControl.Suspend();
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                throw;
            }
        }

        
        /// <summary>
        /// Resets and rebinds only the control on the selected tab, then enables the output or
        /// production-test control according to the connection. IsChanged is left as it was, unlike
        /// ResetAll. If a step throws, Fail is returned with TrackingOn still false.
        /// </summary>
        public enuResponseCode Reset()
        {
            try
            {
                m_Device.TrackingOn = false;
                // Only the first child of the selected page is considered; each page built by
                // LoadUI holds a single control.
                if (m_tabControl.SelectedTab.Controls.Count > 0 && m_tabControl.SelectedTab.Controls[0] is ISpiritControl)
                {
                    ((ISpiritControl)m_tabControl.SelectedTab.Controls[0]).ResetData(m_Device);
                    ((ISpiritControl)m_tabControl.SelectedTab.Controls[0]).BindData(m_Device);
                    if (((ISpiritControl)m_tabControl.SelectedTab.Controls[0]) == m_capsenseOutputControl || ((ISpiritControl)m_tabControl.SelectedTab.Controls[0]) == m_productionTestingControl)
                    {
                        m_tabControl.SelectedTab.Controls[0].Enabled = m_connected;
                    }
                }
                m_Device.TrackingOn = true;
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                return enuResponseCode.Fail;
            }
        }


        /// <summary>
        /// Resets and rebinds all four controls with tracking off, then turns tracking on and sets
        /// IsChanged, so the reset counts as an unsaved change. The visual feedback control uses
        /// ResetAllData instead of ResetData.
        /// </summary>
        public enuResponseCode ResetAll()
        {
            try
            {
                m_Device.TrackingOn = false;
                m_capsenseConfigControl.ResetData(m_Device);
                m_capsenseConfigControl.BindData(m_Device);
                m_visualFeedbackControl.ResetAllData(m_Device);
                m_visualFeedbackControl.BindData(m_Device);
                m_productionTestingControl.ResetData(m_Device);
                m_productionTestingControl.BindData(m_Device);
                m_capsenseOutputControl.ResetData(m_Device);
                m_capsenseOutputControl.BindData(m_Device);
                // The output and production-test controls stay disabled after the reset while no
                // device is connected.
                m_capsenseOutputControl.Enabled = m_connected;
                m_productionTestingControl.Enabled = m_connected;

                m_Device.TrackingOn = true;
                m_Device.IsChanged = true;
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                return enuResponseCode.Fail;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on every tab change, including the ones SaveAllConfiguration makes. The control
        /// being left saves into m_Device with false as the second argument, and the config, output
        /// or production-test control is suspended. The control on the new page is then bound and
        /// becomes current. Entering the config page starts that control, and entering the output
        /// or production-test page enables it only while connected.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_currentSpiritControl != null)
                {
                    // The save result is ignored, so leaving a tab never stops the switch.
                    m_currentSpiritControl.SaveData(m_Device, false);
                    if (m_currentSpiritControl == m_capsenseConfigControl)
                    {
                        m_capsenseConfigControl.Suspend();
                    }
                    // A separate if, so the output and production-test checks still run after the
                    // config check; the visual feedback control is saved but never suspended here.
                    if (m_currentSpiritControl == m_capsenseOutputControl)
                    {
                        m_capsenseOutputControl.Suspend();
                    }
                    else if (m_currentSpiritControl == m_productionTestingControl)
                    {
                        m_productionTestingControl.Suspend();
                    }
                }

                TabControl tb = (TabControl)sender;
                if (tb.SelectedTab.Controls.Count > 0 && tb.SelectedTab.Controls[0] is ISpiritControl)
                {
                    ISpiritControl spiritControl = ((ISpiritControl)tb.SelectedTab.Controls[0]);
                    spiritControl.BindData(m_Device);

                    m_currentSpiritControl = spiritControl;
                    if (m_currentSpiritControl == m_capsenseConfigControl)
                    {
                        if (!m_isSaving) m_capsenseConfigControl.comboNoButtons.Focus();
                        m_capsenseConfigControl.Start();
                    }
                    if (m_currentSpiritControl is CapSenseOutputControl || m_currentSpiritControl is ProductionTestingControl)
                    {
                        if (!m_connected)
                        {
                            ((Control)m_currentSpiritControl).Enabled = false;
                        }
                        else
                        {
                            ((Control)m_currentSpiritControl).Enabled = true;
                        }
                    }
                }
                else
                {
                    // A page without an ISpiritControl clears the current control, so the next tab
                    // change saves nothing.
                    m_currentSpiritControl = null;
                }
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }
        /// <summary>
        /// Asks the config control to update its scan rate and builds a message naming the updated
        /// fields. Example: UpdateScanRate returns true and no other flag is set, so the text is
        /// the scan-rate name, then " in Device config tab ", then "has" because one flag counts,
        /// then " been updated.".
        /// </summary>
        private enuResponseCode pvt_UpdateFields()
        {
            try
            {
                bool isOutput = false;
                bool isBuzzerDuration = false;
                bool isScanRate = false;
                String message = "";
                if (m_capsenseConfigControl.UpdateScanRate())
                {
                    isScanRate = true;
                }

                if (isScanRate || (isBuzzerDuration && m_capsenseConfigControl.checkBuzzer.Checked))
                {
                    if (isOutput) message += "and ";
                    if (isScanRate) message += ResourceManager.GetString("name_ScanRate");
                    if (isBuzzerDuration)
                    {
                        if (isScanRate) message += " and ";
                        message += ResourceManager.GetString("name_OutputDuration");
                    }
                    message += " in Device config tab ";
                }

                // Counts the true flags: exactly one picks "has", any other count picks "have".
                if ((isOutput ? 1 : 0) + (isScanRate ? 1 : 0) + (isBuzzerDuration ? 1 : 0) == 1)
                {
                    message += "has";
                
                }
                else
                {
                    message += "have";
                }
                // No message box appears unless a flag is set and TrackingOn is true; otherwise
                // the built text is discarded and Success is still returned.
                if ((isOutput || isScanRate || isBuzzerDuration) && m_Device.TrackingOn)
                {
                    message += " been updated.";
                    MessageBox.Show(message, ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                return enuResponseCode.Fail;
            }
        }
        /// <summary>
        /// Reports whether the current project has unsaved changes. It first saves the selected
        /// tab's control into m_Device, so edits still held in that control count. A Failed save
        /// throws ErrorConfigException for the caller to handle. With no device it returns false
        /// without saving.
        /// </summary>
        public bool IsOldProjectTobeSaved()
        {
            if (m_Device == null) return false;
            //Save data from current form
            enuSaveResponse response = SaveConfiguration();
            if (response == enuSaveResponse.Failed) throw new ErrorConfigException("");
            if (m_Device != null)
            {
                return m_Device.IsChanged;
            }
            return false;
        }
        /// <summary>
        /// Starts a fresh project: a new Device, visual feedback enabled from its button count,
        /// default values loaded, and both editable controls bound. IsChanged is cleared and
        /// tracking turned on before the config control's ResetData, which therefore runs with
        /// tracking already on.
        /// </summary>
        public enuResponseCode NewConfiguration()
        {
            try
            {
                m_Device = new Device();
         
                capsenseConfigControl_CapsenseButtonsEnteredEvent(m_Device.CapSenseConfig.NumberOfButtons);
                m_capsenseConfigControl.LoadDefaultValue();
                m_capsenseConfigControl.BindData(m_Device);
                m_visualFeedbackControl.BindData(m_Device);
                m_Device.IsChanged = false;
                m_Device.TrackingOn = true;
                m_capsenseConfigControl.ResetData(m_Device);
               
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                return enuResponseCode.Fail;
            }
        }

        /// <summary>
        /// Replaces m_Device before parsing, so a failed load leaves a fresh Device whose
        /// TrackingOn is not set here. The file must hold CSCTPrj/fileFormatVersion and
        /// CSCTPrj/CPSolution; if either is missing, SelectSingleNode returns null, reading
        /// InnerText throws, and the catch shows an error and returns Fail.
        /// </summary>
        public enuResponseCode LoadConfiguration(string filePath)
        {
            try
            {
                m_Device = new Device();

                XmlDataDocument xmldoc;
                XmlNode xmlnode;
                XmlNode xmlnodeConfiguration;
                xmldoc = new XmlDataDocument();
                // With a null XmlResolver the document does not fetch external resources, such as
                // a DTD, while loading.
                xmldoc.XmlResolver = null;
                xmldoc.Load(filePath);
                // Read the file format version.
                xmlnode = xmldoc.SelectSingleNode("CSCTPrj/fileFormatVersion");
                String fileFormatVersion = xmlnode.InnerText;

                XmlNode cpSolution = xmldoc.SelectSingleNode("CSCTPrj/CPSolution");
                string CPSolution = cpSolution.InnerText;

                // Only a CPSolution of exactly SPIRIT fills the device from the Configurations
                // node, with the version string passed to FillObjectFromXml. Any other value still
                // returns Success with a default device, and the visual feedback enable state is
                // not refreshed.
                if(CPSolution=="SPIRIT")
                {
                    // Now fill the device details in the this device
                    xmlnodeConfiguration = xmldoc.SelectSingleNode("CSCTPrj/Configurations");
                    m_Device.FillObjectFromXml(xmlnodeConfiguration, fileFormatVersion);
                    capsenseConfigControl_CapsenseButtonsEnteredEvent(m_Device.CapSenseConfig.NumberOfButtons);
                }
                // Same order as NewConfiguration: defaults loaded, both controls bound, then
                // IsChanged cleared and tracking turned on.
                m_capsenseConfigControl.LoadDefaultValue();
                m_capsenseConfigControl.BindData(m_Device);
                m_visualFeedbackControl.BindData(m_Device);

                m_Device.IsChanged = false;
                m_Device.TrackingOn = true;
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                System.Windows.Forms.MessageBox.Show(ResourceManager.GetString("Msg_ErrLoadProject"), "Touch Solution", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return enuResponseCode.Fail;
        }
        /// <summary>
        /// Saves only the selected tab's control into m_Device, with false as the second argument;
        /// a page without an ISpiritControl counts as Saved. Exceptions are logged and rethrown.
        /// </summary>
        public enuSaveResponse SaveConfiguration()
        {
            try
            {
                if (m_tabControl.SelectedTab.Controls.Count > 0 && m_tabControl.SelectedTab.Controls[0] is ISpiritControl)
                {
                    return((ISpiritControl)m_tabControl.SelectedTab.Controls[0]).SaveData(m_Device, false);
                   
                }
                return enuSaveResponse.Saved;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                throw;
            }
        }

        /// <summary>
        /// Save all the configuration to file for all the tabs in the suite
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public enuSaveResponse SaveAllConfiguration(string filePath)
        {
            // Stays true until the finally block, covering the tab switches below that raise the
            // tab-change handler.
            m_isSaving = true;
            enuSaveResponse resStatus = enuSaveResponse.Failed;
            try
            {
                //---Save all the page data from all controls.---
                // First save data in device config control
                resStatus = m_capsenseConfigControl.SaveData(m_Device, true);
                // The config control is validated with true as the second argument. AutoCorrect
                // shows that page, validates again and becomes Saved. Cancel shows that page,
                // saves once more with false and returns Cancel without writing the file.
                if (resStatus != enuSaveResponse.Failed)
                {
                    // Selecting the page raises the tab-change handler, which saves the previously
                    // selected control and binds the config control before the second SaveData
                    // call.
                    if (resStatus == enuSaveResponse.AutoCorrect)
                    {
                        // Go to the Device config tab
                        m_tabControl.SelectedTab = m_pageDeviceConfig;
                        // Perform validation again to update all controls
                        m_capsenseConfigControl.SaveData(m_Device, true);
                        resStatus = enuSaveResponse.Saved;
                    }
                    if (resStatus == enuSaveResponse.Cancel)
                    {
                        // Go to the Device config tab
                        m_tabControl.SelectedTab = m_pageDeviceConfig;
                        // Perform validation again to update all controls
                        m_capsenseConfigControl.SaveData(m_Device, false);
                        return enuSaveResponse.Cancel;
                    }
                    // Now save data in visual feedback control
                    if (m_visualFeedbackControl.SaveData(m_Device, true) != enuSaveResponse.Failed)
                    {
                        //Create a new Xml Document
                        XmlDocument xmldoc = new XmlDocument();
                        //Create a new Xml Declaration
                        XmlDeclaration dec = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                        xmldoc.AppendChild(dec);
                        // Create root node
                        XmlElement root = xmldoc.CreateElement("CSCTPrj");
                        xmldoc.AppendChild(root);
                        //Create file format version node
                        XmlElement nodeFile = xmldoc.CreateElement("fileFormatVersion");
                        // The root layout written here matches the paths LoadConfiguration reads:
                        // CSCTPrj/fileFormatVersion, then CSCTPrj/CPSolution set to SPIRIT, then
                        // the element returned by GetXml.
                        nodeFile.InnerText = Model.Constants.CONFIGURATION_VERSION;
                        root.AppendChild(nodeFile);
                        // Create Implementation format node
                        nodeFile = xmldoc.CreateElement("CPSolution");
                        nodeFile.InnerText = "SPIRIT";
                        root.AppendChild(nodeFile);
                        //Get all device details in XML format device tag.
                        root.AppendChild(m_Device.GetXml(xmldoc));
                        //Write it to the file.
                        // FileMode.Create truncates an existing file, and the using block closes
                        // it even if Save throws.
                        using (System.IO.FileStream fs =
                            new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                        {
                            xmldoc.Save(fs);
                        }
                        //Everything saved!!
                        //Database is modified ...reset the flag.
                        m_Device.IsChanged = false;
                        // Returns the config control's result, with AutoCorrect already turned
                        // into Saved. IsChanged is cleared only after the file has been written.
                        return resStatus;
                    }
                }
                // Reached when either control reports Failed, and no file is written. Any visual
                // feedback result other than Failed, Cancel included, lets the write go ahead.
                return enuSaveResponse.Failed;
            }
            catch (IOException exp)
            {
                // File errors are logged with the path and shown to the user; any other exception
                // is only logged and returns Failed.
                m_logger.Error(filePath, exp);
                System.Windows.Forms.MessageBox.Show(ResourceManager.GetString("Msg_ErrSaveProject"), "Save Project", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return enuSaveResponse.Failed;
            }
            catch (Exception exp)
            {
                m_logger.Error(filePath, exp);
                return enuSaveResponse.Failed;
            }
            finally
            {
                m_isSaving = false;
            }
        }

        #region New Methods to ge IIC File


        /// <summary>
        /// Generates packets for m_Device or, when setDefault is true, for a new default Device,
        /// then writes them to slaveID over I2C. newSlaveId is that device's SlaveAddress. The
        /// return is the last response code: a CommunicationErrorCodes value, ChecksumMismatch or
        /// FactoryDefaultSettingEnabled. The output and production-test controls are asked to
        /// reinitialise on every exit that does not throw; exceptions are logged and rethrown.
        /// </summary>
        public int WriteConfigurationToDevice(string iicFilePath,string hexPath, byte slaveID, string voltage, bool setDefault, out byte newSlaveId)
        {
            int resp = 0;
            string txt = "";
            byte[] register = new byte[32];
            try
            {                
                Thread.Sleep(55);

                //It changes the device supply voltage.
                I2CBridge.GetInstance().SetProgrammerPowerVoltage(voltage);
                I2CBridge.GetInstance().GetProgrammerPowerVoltage(out voltage);

                List<byte[]> pPacketList = new List<byte[]>();
                Device device = new Device();
                // A default write uses a brand-new Device, so the current project plays no part;
                // newSlaveId and the final read address both come from this device.
                if (!setDefault) device = this.m_Device;
                newSlaveId =  device.CapSenseConfig.SlaveAddress;
                // Generation fails on a placeholder button or on input that is not a SpiritDevice;
                // then no packet is sent and resp keeps its initial 0.
                if (GetInstance().GenerateFlashIICFile(slaveID,iicFilePath, hexPath, out pPacketList, device) == WriteFlasIICResponse.Sucessful)
                {
                    lock (WriteSyncObject)
                    {
                        // Each pass of the while loop sends the whole packet list from the first
                        // packet, for up to MaxWriteRetry passes, with an extra WriteConfigDeleay
                        // pause before every pass after the first. A pass ends early when a write
                        // or read fails a fifth time, or on a checksum mismatch, and the next pass
                        // starts over.
                        int retry = Model.Constants.MaxWriteRetry;
                        int innerretry = 0;
                        while (retry > 0)
                        {
                            if (retry != Model.Constants.MaxWriteRetry)
                            {
                                Thread.Sleep(Model.Constants.WriteConfigDeleay);
                            }
                            Thread.Sleep(55);
                            retry--;
                            innerretry = 0;
                            // innerretry counts attempts at the current packet. A failed write or
                            // read decrements packetnumber, so the loop's increment repeats the
                            // same packet, and the fifth failed attempt breaks out of the for
                            // loop. The counter is reset only after a packet completes.
                            for (int packetnumber = 0; packetnumber < pPacketList.Count; packetnumber++)
                            {
                                innerretry++;
                                // The first byte of each generated packet is dropped and the rest
                                // is written; for example, a 5-byte packet sends its bytes at
                                // indexes 1 to 4.
                                byte[] sentMessage = new byte[pPacketList[packetnumber].Length - 1];
                                Array.Copy(pPacketList[packetnumber], 1, sentMessage, 0, sentMessage.Length);
                                resp =(int) I2CBridge.GetInstance().I2CWriteData(slaveID, sentMessage);
                                Thread.Sleep(55);
                                if (resp == (int)CommunicationErrorCodes.Success)//Sucessful on write
                                {
                                    txt = "";
                                    for (int i = 0; i < sentMessage.Length; i++)
                                    {
                                        // Logs each byte as two uppercase hex digits followed by a
                                        // space; for example, 10 becomes "0A ".
                                        txt += sentMessage[i].ToString("X").PadLeft(2, '0') + " ";
                                    }
                                    m_logger.Debug("WRITE=", slaveID, txt);
                                }
                                else
                                {
                                    if (innerretry < 5)
                                    {
                                        Thread.Sleep(55);
                                        packetnumber--;
                                        continue;
                                    }
                                    break;
                                }


                                //Start READING after the last packet and at the 4th packet
                                if (packetnumber == pPacketList.Count - 1 || packetnumber == 3)
                                {
                                    if (packetnumber == 3) //STOP_CMD (Get ready for another two I2C packets and green light to move to flash phase after Issue the Write Data Command (0x01))
                                    {
                                        resp = (int)I2CBridge.GetInstance().I2CWriteData(slaveID, new byte[] { 0x01 });
                                    }
                                    Thread.Sleep(55);
                                    // The 33-byte array only sets the request size at 32 bytes;
                                    // the out parameter of I2CReadData replaces it.
                                    register = new byte[33];
                                    // From the final read onward, slaveID holds the slave address
                                    // from the written configuration. It keeps that value for any
                                    // later pass, so retried packets also go to that address.
                                    if (packetnumber == pPacketList.Count - 1) slaveID = device.CapSenseConfig.SlaveAddress; //New slave ID if requested to set default
                                    resp =(int) I2CBridge.GetInstance().I2CReadData(slaveID, (register.Length - 1), out register);
                                    if (resp == (int)CommunicationErrorCodes.Success)//Data availbale
                                    {
                                        txt = "";
                                        for (int i = 0; i < register.Length; i++)
                                        {
                                            txt += register[i].ToString("X").PadLeft(2, '0') + " ";
                                        }

                                        m_logger.Debug("READ=", txt);
                                    }
                                    else
                                    {
                                        if (innerretry < 5)
                                        {
                                            packetnumber--;
                                            Thread.Sleep(55);
                                            continue;
                                        }
                                        break;
                                    }

                                    if (packetnumber == 3)  //Checking STOP COMMAND PACKET in STOP MODE
                                    {
                                        // Only the ChecksumCorrect bits of the first read byte are
                                        // tested. If any of them is clear, resp becomes
                                        // ChecksumMismatch and the pass ends, so the next pass
                                        // rewrites from the first packet; after the last pass the
                                        // method returns that code.
                                        if (((register[0] & Model.Constants.ChecksumCorrect) == Model.Constants.ChecksumCorrect) == false)
                                        {
                                            m_logger.Error("Checksum Incorrect");
                                            resp = Model.Constants.ChecksumMismatch;
                                            break;

                                        }
                                    }

                                    Thread.Sleep(55);

                                    if (packetnumber == pPacketList.Count - 1)
                                    {
                                        m_logger.Debug("-----------------WRITE Config Completed------------------");
                                        // After the last packet the third read byte is tested. If
                                        // all FactoryDefaultCorrect bits are set, resp becomes
                                        // FactoryDefaultSettingEnabled and, since nothing returns
                                        // here, the while loop starts another full pass if any
                                        // remain.
                                        if ((register[2] & Model.Constants.FactoryDefaultCorrect) == Model.Constants.FactoryDefaultCorrect) //Default startup mode enables i2c/regmap
                                        {
                                            m_logger.Warn("Factory default not set");
                                            resp = Model.Constants.FactoryDefaultSettingEnabled;
                                        }
                                        else
                                        {
                                            // On success the shared ConnectedSlaveID follows the
                                            // written device's SlaveAddress. The live-output and
                                            // production-test controls are told to reinitialise
                                            // before 1 is returned.
                                            ConnectedSlaveID = device.CapSenseConfig.SlaveAddress;
                                            if (m_capsenseOutputControl != null) m_capsenseOutputControl.ReInitRequest();
                                            if (m_productionTestingControl != null) m_productionTestingControl.ReInitRequest();
                                            return resp;
                                        }
                                    }
                                }
                                // Reached only after a packet completes, so the next packet gets
                                // its own five attempts.
                                innerretry = 0;
                            }
                        }
                    
                    
                    }
                }
                // Reached when generation fails or every pass is used up; resp holds the last code
                // that was set.
                if (m_capsenseOutputControl != null) m_capsenseOutputControl.ReInitRequest();
                if (m_productionTestingControl != null) m_productionTestingControl.ReInitRequest();
                return resp;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                throw;
            }

        }
        /// <summary>
        /// Any value other than the exact string Off asks the output and production-test controls
        /// to reinitialise; Off changes nothing. Success is returned in both cases.
        /// </summary>
        public enuResponseCode DevieVoltageChanged(string voltage)
        {
            if(voltage=="Off")
            {
            }
            else
            {
                if (m_capsenseOutputControl != null) m_capsenseOutputControl.ReInitRequest();
                if (m_productionTestingControl != null) m_productionTestingControl.ReInitRequest();
            }
            return enuResponseCode.Success;
        }
        /// <summary>
        /// Rejects a device in which any item's CapSenseButton is at or above BLANK_BUTTON_INDEX,
        /// warning the user and returning Duplicate with RegisterList null. An input that is not a
        /// SpiritDevice is logged and returns Failed. Otherwise FlashIICGenerator fills
        /// RegisterList with the packets that WriteConfigurationToDevice sends.
        /// </summary>
        public WriteFlasIICResponse GenerateFlashIICFile(byte slaveID, string filePath,string hexpath, out List<byte[]> RegisterList, BaseProjectUiLib.Model.Device device)
        {
            RegisterList = null;
            if (device is Device)
            {
                for (int row = 0; row < ((Device)device).CapSenseConfig.SpiritCapSenseConfigItems.Count; row++)
                {
                    if (((Device)device).CapSenseConfig.SpiritCapSenseConfigItems[row].CapSenseButton >= Model.Constants.BLANK_BUTTON_INDEX)
                    {
                        RegisterList = null;
                        System.Windows.Forms.MessageBox.Show(ResourceManager.GetString("Msg_Selectcsx"), "Generate configuration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return WriteFlasIICResponse.Duplicate;
                    }
                }
                RegisterList = new List<byte[]>();
                return FlashIICGenerator.GenerateFlashIIC(slaveID,filePath,hexpath, device as Device, out RegisterList);
            }
            else
            {
                m_logger.Error("Invalid Device type. Can not cast from ", device.GetType());
                return WriteFlasIICResponse.Failed;
            }

        }
        /// <summary>
        /// Runs the same placeholder-button check on m_Device, then calls the generator overload
        /// that takes no packet list; m_Device must not be null.
        /// </summary>
        public WriteFlasIICResponse GenerateFlashIICFile(byte slaveID, string filePath,string hexpath)
        {
            List<byte[]> RegisterList = new List<byte[]>();
            for (int row = 0; row < this.m_Device.CapSenseConfig.SpiritCapSenseConfigItems.Count; row++)
            {
                if (m_Device.CapSenseConfig.SpiritCapSenseConfigItems[row].CapSenseButton >= Model.Constants.BLANK_BUTTON_INDEX)
                {
                    RegisterList = null;
                    System.Windows.Forms.MessageBox.Show(ResourceManager.GetString("Msg_Selectcsx"), "Generate configuration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return WriteFlasIICResponse.Duplicate;
                }
            }
            return FlashIICGenerator.GenerateFlashIIC(slaveID, filePath, hexpath, this.m_Device);
        }



        #region Events for each widget in user control

        /// <summary>
        /// This event enables the visual feedback page only when buttons are configured
        /// </summary>
        /// <param name="numberOfButtons"></param>
        private void capsenseConfigControl_CapsenseButtonsEnteredEvent(int numberOfButtons)
        {
            try
            {
                // Zero buttons disables the whole visual feedback control, and any other count, a
                // negative one included, enables it. NewConfiguration and LoadConfiguration also
                // call this directly with the device's button count.
                if (numberOfButtons == 0)
                {
                    m_visualFeedbackControl.Enabled = false;
                }
                else
                {
                    m_visualFeedbackControl.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        /// <summary>
        /// This event will be called when checkbox of led effects is changed;
        /// </summary>
        /// <param name="buttonControlenabled"></param>
        private void visualFeedbackControl_ButtonControlLedeffectEnableChangedevent(bool buttonControlenabled)
        {
            try
            {
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        /// <summary>
        /// This event will be called when checkbox of Buzzer effect is changed;
        /// </summary>
        /// <param name="enabled"></param>
        private void capsenseConfigControl_BuzzerEnableChangedEvent(bool enabled)
        {
            try
            {
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        /// <summary>
        /// Static, so handlers receive hovers raised through any instance. The raise helper does
        /// nothing when no handler is attached and logs exceptions thrown by handlers.
        /// </summary>
        public static event delegateTextFocusHover TextFocusHoverEvent;
        private static void pvt_FireTextFocusHoverEvent(System.Windows.Forms.Control control, object info)
        {
            try
            {
                if (TextFocusHoverEvent != null)
                    TextFocusHoverEvent(control, info);
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }
        #endregion

        /// <summary>
        /// Shared by all instances; WriteConfigurationToDevice moves it to the written SlaveAddress
        /// when a write succeeds.
        /// </summary>
        public static byte ConnectedSlaveID { get; set; }

        /// <summary>
        /// Stores the connection state and slave ID. On disconnect, the output and production-test
        /// pages get the not-connected tooltip, both controls are disabled, and ConnectedSlaveID
        /// returns to the static constructor's value whatever was passed. On connect, the tooltips
        /// are cleared, the controls enabled and production testing stopped. Called before LoadUI,
        /// the page access throws and the exception is logged.
        /// </summary>
        public void DeviceConnectionChanged(bool connected, byte connectedSlaveID)
        {
            try
            {
                ConnectedSlaveID = connectedSlaveID;
                m_connected = connected;
            if (!connected)
            {
                m_pageCapsenseOutput.ToolTipText = ResourceManager.GetString("tooltip_deviceNotConnected");
                m_pageProductinoTesting.ToolTipText = ResourceManager.GetString("tooltip_deviceNotConnected");
                m_capsenseOutputControl.Enabled = false;
                m_productionTestingControl.Enabled = false;
                ConnectedSlaveID = 0x80;
            }
            else
            {
                        m_pageCapsenseOutput.ToolTipText = string.Empty;
                        m_pageProductinoTesting.ToolTipText = string.Empty;
                        m_capsenseOutputControl.Enabled = true;
                        m_productionTestingControl.Enabled = true;
                        m_productionTestingControl.Stop();
                        ConnectedSlaveID = connectedSlaveID;
                    }
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        internal bool DeviceConnected { get { return m_connected; } }


        /// <summary>
        /// Zeroes both outputs, then FlashIICGenerator fills them by ref. Its inputs are the
        /// power-on LED, button control and buzzer check boxes, whether the button-off brightness
        /// index is above 0, and the selected button-count index.
        /// </summary>
        internal void GetLEDMultiplierRange(out int multiplier, out int maxperiod)
        {
            maxperiod = 0;
            multiplier = 0;
            FlashIICGenerator.GetLEDMultiplier(m_visualFeedbackControl.checkPowerOnLed.Checked, m_visualFeedbackControl.checkButtonControl.Checked, m_capsenseConfigControl.checkBuzzer.Checked, m_visualFeedbackControl.comboButtonOffLEDBrightness.SelectedIndex > 0, m_capsenseConfigControl.comboNoButtons.SelectedIndex, ref maxperiod, ref multiplier);
        }
        /// <summary>
        /// Clamps the control's number to the range 0 to maxValue and rounds it to a multiple of
        /// PERIOD_MULTIPLIER, writing the result back to the control. Non-numeric text becomes 0.
        /// Only rounding shows the optional message, with its OLD, NEW and [FIELD] placeholders
        /// replaced. When the control is a NumericUpDown, maxValue is its Maximum.
        /// </summary>
        internal int CheckLEDPeriod(Control control, bool showError, string fieldName, string windowname)
        {
            int inputValue = 0;
            int validatedValue = 0;
            int maxValue = Model.Constants.MAX_LED_PERIOD;
            if (control is NumericUpDown) maxValue = (int)((NumericUpDown)control).Maximum;
            int multiplier = Model.Constants.PERIOD_MULTIPLIER;
            if (!int.TryParse(control.Text, out inputValue))
            {
                control.Text = validatedValue.ToString();
                return validatedValue;
            }

            if (inputValue < 0)
            {
                validatedValue = 0;
                control.Text = validatedValue.ToString();
            }
            else if (inputValue > maxValue)
            {
                validatedValue = maxValue;
                control.Text = validatedValue.ToString();
            }
            else if (inputValue % multiplier != 0)
            {
                // Rounds to the nearest multiple, with exact halves going down: for a multiplier
                // of 10, 37 gives 30 plus 10, which is 40, because 7 > 5, while 35 stays at 30
                // because 5 is not > 5.
                validatedValue = (inputValue / multiplier) * multiplier;
                if (inputValue % multiplier > multiplier / 2) validatedValue += multiplier;
                control.Text = validatedValue.ToString();
                if(showError)MessageBox.Show(ResourceManager.GetString("Msg_PeriodRounded").Replace("OLD", inputValue.ToString()).Replace("NEW", validatedValue.ToString()).Replace("[FIELD]", fieldName), windowname, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else return inputValue;
            control.Text = validatedValue.ToString();
            return validatedValue;
        }


        /// <summary>
        /// Same clamping and rounding as CheckLEDPeriod, but the caller supplies the multiplier,
        /// which must be nonzero, and the upper limit is MAX_OUTPUT_DURATION_STEPS times it. For
        /// example, with a multiplier of 4, an input of 7 becomes 8 because the remainder 3 is &gt;
        /// 2, and 6 becomes 4.
        /// </summary>
        internal int CheckOutputDuration(Control control, bool showError, string fieldName, string windowname,int multiplier)
        {
            int inputValue = 0;
            int validatedValue = 0;
            int maxValue = Model.Constants.MAX_OUTPUT_DURATION_STEPS * multiplier;
            if (!int.TryParse(control.Text, out inputValue))
            {
                control.Text = validatedValue.ToString();
                return validatedValue;
            }

            if (inputValue < 0)
            {
                validatedValue = 0;
                control.Text = validatedValue.ToString();
            }
            else if (inputValue > maxValue)
            {
                validatedValue = maxValue;
                control.Text = validatedValue.ToString();
            }
            else if (inputValue % multiplier != 0)
            {
                validatedValue = (inputValue / multiplier) * multiplier;
                if (inputValue % multiplier > multiplier / 2) validatedValue += multiplier;
                control.Text = validatedValue.ToString();
                if (showError) MessageBox.Show(ResourceManager.GetString("Msg_PeriodRounded").Replace("OLD", inputValue.ToString()).Replace("NEW", validatedValue.ToString()).Replace("[FIELD]", fieldName), windowname, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else return inputValue;
            if(control.Text!=validatedValue.ToString())control.Text = validatedValue.ToString();
            return validatedValue;
        }

        #endregion

        #endregion
    }
}
