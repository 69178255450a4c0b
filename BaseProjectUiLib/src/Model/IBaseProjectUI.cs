/*
 * Enums of result codes with alias names, plus the interface a project UI library fills in for tab
 * handling, configuration load, save and reset, and flash file or device writes, and the interface
 * for configuration items that round-trip through XML.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using BaseProjectUiLib.Model;


namespace BaseProjectUiLib.Model
{
    public enum enuDeviceType
    {
        INVALID,
        CY8CMBR2110,
        CY8CMBR2116,
    }
    public enum enuSaveResponse
    {
        ERROR,
        SUCCESS,
        WARN_CSX_UNASSIGNED,
        WARN_CSX_DUPLICATE,
        AutoCorrect,
        Cancel,
        PathNotFound,
        InvalidPath,
        // The names the libraries and the form spell the same two results with.
        Saved = SUCCESS,
        SAVED = SUCCESS,
        Success = SUCCESS,
        OK = SUCCESS,
        Failed = ERROR,
        /// <summary>
        /// IO_ERROR is 0, the same value as ERROR and Failed, so it cannot be told apart from them,
        /// and a switch cannot list it in a separate case from ERROR.
        /// </summary>
        IO_ERROR = 0
    }
    public enum WriteFlasIICResponse
    {
        ERROR,
        SUCCESS,
        WARN_CSX_UNASSIGNED,
        /// <summary>
        /// Here IO_ERROR gets its own value 3, unlike the IO_ERROR alias in enuSaveResponse.
        /// </summary>
        IO_ERROR,
        // Sucessful and OK are the same result; Duplicate is what the library returns for a
        // button row with no CSx assigned.
        Sucessful = SUCCESS,
        OK = SUCCESS,
        Duplicate = WARN_CSX_UNASSIGNED,
        Failed = ERROR
    }
    /// <summary>
    /// ERROR is 0 and SUCCESS is 1; Success and OK equal SUCCESS, Fail equals ERROR.
    /// </summary>
    public enum enuResponseCode { ERROR, SUCCESS, Success = SUCCESS, OK = SUCCESS, Fail = ERROR };
}

namespace BaseProjectUiLib
{
    public interface IBaseProjectUI
    {
        enuResponseCode LoadUI(TabControl tabControl);
        enuResponseCode AddTabs(bool deviceConnected, byte connectedSlaveID, TabControl tabControl);
        enuResponseCode RemoveTabs(TabControl tabControl);
        enuResponseCode NewConfiguration();
        bool IsOldProjectTobeSaved();
        enuResponseCode LoadConfiguration(string filePath);
        enuResponseCode Reset();
        enuResponseCode ResetAll();
        enuResponseCode DevieVoltageChanged(string voltage);
        enuSaveResponse SaveAllConfiguration(string filePath);
        /// <summary>
        /// This overload also hands back the register data through RegisterList and takes the
        /// Device in use.
        /// </summary>
        WriteFlasIICResponse GenerateFlashIICFile(byte slaveID, string filePath, string hexpath, out List<byte[]> RegisterList, BaseProjectUiLib.Model.Device device);
        WriteFlasIICResponse GenerateFlashIICFile(byte slaveID, string filePath,string hexpath);
        int WriteConfigurationToDevice(string iicFilePath, string hexPath, byte slaveID, string voltage, bool setDefault, out byte newSlaveId);
        enuResponseCode UnloadUI();
        void DeviceConnectionChanged(bool connected, byte connectedSlaveID);
    }
    public interface IConfigItem
    {


        XmlElement GetXml(XmlDocument doc);
        bool IsChanged
        {
            get;
            set;
        }
        enuResponseCode FillObjectFromXml(XmlNode configNode,string version);
    }
}
