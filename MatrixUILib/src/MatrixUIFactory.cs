using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BaseProjectUiLib;
using BaseProjectUiLib.Exceptions;
using BaseProjectUiLib.Model;
using CustomLogger;
using I2CCommunicator;
using MatrixUILib.Model;

namespace MatrixUILib
{
    /// <summary>
    /// Singleton that owns the Matrix tab page and its control and the current project's
    /// MatrixDevice. The configuration tool calls it as its IBaseProjectUI for MATRIX projects.
    /// </summary>
    public class MatrixUIFactory : IBaseProjectUI
    {
        #region Constructor and variables

        private static readonly ILogger m_logger = MyLogFactory.GetInstance(LoggerType.MyLogger).GetLogger(Assembly.GetExecutingAssembly(), typeof(MatrixUIFactory));
        private static readonly MatrixUIFactory m_MatrixUI = new MatrixUIFactory();
        private MatrixDevice m_Device = null;
        MatrixCapSenseConfigControl m_capsenseConfigControl = null;
        TabControl m_tabControl = null;
        TabPage m_pageDeviceConfig = null;

        public static MatrixUIFactory GetInstance()
        {
            return m_MatrixUI;
        }

        #endregion

        #region Interface Methods

        /// <summary>Builds the "Device config" page; must run before the members that use it.</summary>
        public enuResponseCode LoadUI(TabControl tabControl)
        {
            try
            {
                m_tabControl = tabControl;
                m_capsenseConfigControl = new MatrixCapSenseConfigControl();
                m_pageDeviceConfig = new TabPage("Device config");
                m_pageDeviceConfig.Controls.Add(m_capsenseConfigControl);
                m_pageDeviceConfig.BackColor = Model.Constants.BackColor;
                m_capsenseConfigControl.Dock = DockStyle.Fill;
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                return enuResponseCode.Fail;
            }
        }

        /// <summary>Closes the preview window; nothing else is held, so LoadUI need not have run.</summary>
        public enuResponseCode UnloadUI()
        {
            try
            {
                if (Model.Constants.preview != null) Model.Constants.preview.Dispose();
                Model.Constants.preview = null;
                Model.Constants.isPreviewFormOpen = false;
                return enuResponseCode.Success;
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                return enuResponseCode.Fail;
            }
        }

        public enuResponseCode AddTabs(bool deviceConnected, byte connectedSlaveID, TabControl tabControl)
        {
            try
            {
                if (!tabControl.TabPages.Contains(m_pageDeviceConfig)) tabControl.TabPages.Add(m_pageDeviceConfig);
                DeviceConnectionChanged(deviceConnected, connectedSlaveID);
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                return enuResponseCode.Fail;
            }
        }

        public enuResponseCode RemoveTabs(TabControl tabControl)
        {
            try
            {
                // Mono's TabControl fails to remove the selected last page while a control on it has the focus.
                if (tabControl.SelectedTab == m_pageDeviceConfig) tabControl.SelectedIndex = 0;
                tabControl.TabPages.Remove(m_pageDeviceConfig);
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                throw;
            }
        }

        /// <summary>Resets and rebinds the control on the selected tab.</summary>
        public enuResponseCode Reset()
        {
            try
            {
                m_Device.TrackingOn = false;
                if (m_tabControl.SelectedTab.Controls.Count > 0 && m_tabControl.SelectedTab.Controls[0] is IMatrixControl)
                {
                    ((IMatrixControl)m_tabControl.SelectedTab.Controls[0]).ResetData(m_Device);
                    ((IMatrixControl)m_tabControl.SelectedTab.Controls[0]).BindData(m_Device);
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

        /// <summary>Resets every control (the device config one) and marks the device as changed.</summary>
        public enuResponseCode ResetAll()
        {
            try
            {
                m_Device.TrackingOn = false;
                m_capsenseConfigControl.ResetData(m_Device);
                m_capsenseConfigControl.BindData(m_Device);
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

        /// <summary>
        /// The control's edits are saved first so that they count toward IsChanged. A failed save
        /// is raised as ErrorConfigException. With no device loaded the result is false.
        /// </summary>
        public bool IsOldProjectTobeSaved()
        {
            if (m_Device == null) return false;
            if (pvt_SaveData(false) == enuSaveResponse.Failed) throw new ErrorConfigException("");
            return m_Device.IsChanged;
        }

        public enuResponseCode NewConfiguration()
        {
            try
            {
                m_Device = new MatrixDevice();
                m_capsenseConfigControl.LoadDefaultValue();
                m_capsenseConfigControl.BindData(m_Device);
                m_Device.IsChanged = false;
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
        /// Reads CSCTPrj/Configurations when CPSolution is "MATRIX"; any other project binds the
        /// defaults. A file that cannot be read is logged, shown as a load error and gives Fail.
        /// </summary>
        public enuResponseCode LoadConfiguration(string filePath)
        {
            try
            {
                m_Device = new MatrixDevice();
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(filePath);
                string fileFormatVersion = xmldoc.SelectSingleNode("CSCTPrj/fileFormatVersion").InnerText;
                if (xmldoc.SelectSingleNode("CSCTPrj/CPSolution").InnerText == "MATRIX")
                    m_Device.FillObjectFromXml(xmldoc.SelectSingleNode("CSCTPrj/Configurations"), fileFormatVersion);
                m_capsenseConfigControl.LoadDefaultValue();
                m_capsenseConfigControl.BindData(m_Device);
                m_Device.IsChanged = false;
                m_Device.TrackingOn = true;
                return enuResponseCode.Success;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                MessageBox.Show(ResourceManager.GetString("Msg_ErrLoadProject"), "Touch Solution", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return enuResponseCode.Fail;
        }

        /// <summary>Saves the control's settings and writes the project file with CPSolution "MATRIX".</summary>
        public enuSaveResponse SaveAllConfiguration(string filePath)
        {
            try
            {
                enuSaveResponse resStatus = pvt_SaveData(true);
                if (resStatus == enuSaveResponse.Failed) return resStatus;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlElement root = xmldoc.CreateElement("CSCTPrj");
                xmldoc.AppendChild(root);
                XmlElement nodeFile = xmldoc.CreateElement("fileFormatVersion");
                nodeFile.InnerText = Model.Constants.CONFIGURATION_VERSION;
                root.AppendChild(nodeFile);
                nodeFile = xmldoc.CreateElement("CPSolution");
                nodeFile.InnerText = "MATRIX";
                root.AppendChild(nodeFile);
                root.AppendChild(m_Device.GetXml(xmldoc));
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
                {
                    xmldoc.Save(fs);
                }
                m_Device.IsChanged = false;
                return resStatus;
            }
            catch (IOException exp)
            {
                m_logger.Error(filePath, exp);
                MessageBox.Show(ResourceManager.GetString("Msg_ErrSaveProject"), "Save Project", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return enuSaveResponse.Failed;
            }
            catch (Exception exp)
            {
                m_logger.Error(filePath, exp);
                return enuSaveResponse.Failed;
            }
        }

        /// <summary>A setting the model cannot take (a debounce off its step of 3) gives Failed.</summary>
        private enuSaveResponse pvt_SaveData(bool showError)
        {
            try
            {
                return m_capsenseConfigControl.SaveData(m_Device, showError);
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                return enuSaveResponse.Failed;
            }
        }

        public enuResponseCode DevieVoltageChanged(string voltage)
        {
            return enuResponseCode.Success;
        }

        public WriteFlasIICResponse GenerateFlashIICFile(byte slaveID, string filePath, string hexpath, out List<byte[]> RegisterList, BaseProjectUiLib.Model.Device device)
        {
            RegisterList = null;
            if (device is MatrixDevice)
                return FlashIICGenerator.GenerateFlashIIC(slaveID, filePath, hexpath, (MatrixDevice)device, out RegisterList);
            m_logger.Error("Invalid Device type. Can not cast from ", device.GetType());
            return WriteFlasIICResponse.Failed;
        }

        public WriteFlasIICResponse GenerateFlashIICFile(byte slaveID, string filePath, string hexpath)
        {
            List<byte[]> RegisterList;
            return GenerateFlashIICFile(slaveID, filePath, hexpath, out RegisterList, m_Device);
        }

        /// <summary>
        /// Writes the generated configuration over I2C (the loaded project, or a new device's
        /// defaults with setDefault) and checks it: after the checksum packet the 0x01 command must
        /// set ChecksumCorrect in status byte 0, after the last packet FactoryDefaultCorrect must be
        /// clear in status byte 2. Up to MaxWriteRetry passes; returns 1 on success, ChecksumMismatch
        /// or FactoryDefaultSettingEnabled (10) when a check fails, else the failed bus call's code.
        /// The device keeps its address, which comes back in newSlaveId.
        /// </summary>
        public int WriteConfigurationToDevice(string iicFilePath, string hexPath, byte slaveID, string voltage, bool setDefault, out byte newSlaveId)
        {
            int resp = 0;
            newSlaveId = slaveID;
            try
            {
                I2CBridge.GetInstance().SetProgrammerPowerVoltage(voltage);
                MatrixDevice device = setDefault ? new MatrixDevice() : m_Device;
                List<byte[]> pPacketList;
                if (GenerateFlashIICFile(slaveID, iicFilePath, hexPath, out pPacketList, device) != WriteFlasIICResponse.Sucessful)
                    return resp;
                for (int retry = 0; retry < Model.Constants.MaxWriteRetry; retry++)
                {
                    if (retry > 0) Thread.Sleep(Model.Constants.WriteConfigDeleay);
                    resp = pvt_WritePackets(slaveID, pPacketList);
                    if (resp == (int)CommunicationErrorCodes.Success) return resp;
                }
                return resp;
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
                throw;
            }
        }

        private int pvt_WritePackets(byte slaveID, List<byte[]> pPacketList)
        {
            for (int packetnumber = 0; packetnumber < pPacketList.Count; packetnumber++)
            {
                // The first byte of each packet is the slave address, which is not sent.
                byte[] sentMessage = new byte[pPacketList[packetnumber].Length - 1];
                Array.Copy(pPacketList[packetnumber], 1, sentMessage, 0, sentMessage.Length);
                int resp = (int)I2CBridge.GetInstance().I2CWriteData(slaveID, sentMessage);
                if (resp != (int)CommunicationErrorCodes.Success) return resp;
                Thread.Sleep(Model.Constants.InterInstrDeleay);
                if (packetnumber == FlashIICGenerator.ChecksumPacketIndex)
                {
                    resp = (int)I2CBridge.GetInstance().I2CWriteData(slaveID, new byte[] { 0x01 });
                    if (resp != (int)CommunicationErrorCodes.Success) return resp;
                }
                if (packetnumber == FlashIICGenerator.ChecksumPacketIndex || packetnumber == pPacketList.Count - 1)
                {
                    byte[] register;
                    resp = (int)I2CBridge.GetInstance().I2CReadData(slaveID, Model.Constants.RegisterCount, out register);
                    if (resp != (int)CommunicationErrorCodes.Success) return resp;
                    m_logger.Debug("READ=", BitConverter.ToString(register));
                    if (packetnumber == FlashIICGenerator.ChecksumPacketIndex && (register[0] & Model.Constants.ChecksumCorrect) == 0)
                    {
                        m_logger.Error("Checksum Incorrect");
                        return Model.Constants.ChecksumMismatch;
                    }
                    if (packetnumber == pPacketList.Count - 1 && (register[2] & Model.Constants.FactoryDefaultCorrect) != 0)
                    {
                        m_logger.Warn("Factory default not set");
                        return Model.Constants.FactoryDefaultSettingEnabled;
                    }
                }
            }
            return (int)CommunicationErrorCodes.Success;
        }

        /// <summary>The Matrix page has no live view, so a connection change leaves it as it is.</summary>
        public void DeviceConnectionChanged(bool connected, byte connectedSlaveID)
        {
        }

        #endregion
    }
}
