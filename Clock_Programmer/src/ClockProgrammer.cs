/*
 * Reads the locally installed programmer version from an XML file and declares the contracts of
 * the document/view model the GUI is built on. WebUpdate finds where cp_version.xml lives and
 * parses its five version numbers into integers, reporting failure through negative codes rather
 * than exceptions. IDocument combines IActions and IDocumentData, so a document both carries
 * commands and caches settings. IView also extends IActions, so views accept the same command set
 * as the document. enumViews and enumStatusBar are the shared vocabulary for choosing a view and
 * querying status.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Reflection;



namespace Clock_Programmer
{
    #region WebUpdate
    [ComVisible(false)]
    internal static class WebUpdate
    {
        /// <summary>
        /// Bit flags written by InternetGetConnectedState; several can be set at once, so test each
        /// one with a bitwise AND rather than with equality.
        /// </summary>
        [Flags()]
        private enum InternetConnectionState : int
        {
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }

        /// <summary>
        /// Win32 wininet call that reports whether the machine has an internet connection and
        /// writes the connection kind into lpdwFlags; dwReserved must be zero.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        private static extern bool InternetGetConnectedState(
            ref InternetConnectionState lpdwFlags,
            int dwReserved);


        /// <summary>
        /// Builds the full path of cp_version.xml from the directory given by GetAppPath when that
        /// call returns true, and otherwise from the directory holding the entry executable.
        /// </summary>
        public static string GetLocalVersionPath()
        {
            string AppPath;
            if (PPRegistry.RegistryData.GetAppPath(out AppPath))
            {
                return AppPath + @"\cp_version.xml";
            }
            // Fallback: Assembly.Location is the full path of the running executable, and
            // GetDirectoryName strips the file name from it.
            Assembly assembly = Assembly.GetEntryAssembly();
            AppPath = System.IO.Path.GetDirectoryName(assembly.Location);
            return AppPath + @"\cp_version.xml";
        }
        
        //Returns 0 if success, -3 if the file cannot be loaded, -4 if an element is missing, -5 if a value is not a number
        public static int GetPPversionLocal(string fileName,
                   out int Major, out int Minor, out int Patch, out int Build,out int Critical)
        {
            string xpMajor = "/ClockProgrammer/Version/Major";
            string xpMinor = "/ClockProgrammer/Version/Minor";
            string xpPatch = "/ClockProgrammer/Version/Patch";
            string xpBuild = "/ClockProgrammer/Version/Build";
            string xpCritical = "/ClockProgrammer/Version/Critical";
            // All outputs are zeroed first so every early return leaves defined values; on -3 and
            // -4 all five stay 0.
            Major = Minor = Patch = Build = Critical = 0;

            //XML - ELEMENT                    
            string elMajor, elMinor, elPatch, elBuild, elCritical;
            XmlDocument XmlDoc = new XmlDocument();
            try
            {
                // Any load failure, whether the file is missing or the XML is malformed, is folded
                // into -3.
                XmlDoc.Load(fileName);
            }
            catch (Exception)
            {
                return -3;
            }
            try
            {
                // SelectSingleNode returns null when a path has no match, so reading InnerText
                // throws and the catch turns any missing element into -4. All five elements are
                // read before any conversion starts.
                XmlNode node = XmlDoc.SelectSingleNode(xpMajor);
                elMajor = node.InnerText;
                node = XmlDoc.SelectSingleNode(xpMinor);
                elMinor = node.InnerText;
                node = XmlDoc.SelectSingleNode(xpPatch);
                elPatch = node.InnerText;
                node = XmlDoc.SelectSingleNode(xpBuild);
                elBuild = node.InnerText;
                node = XmlDoc.SelectSingleNode(xpCritical);
                elCritical = node.InnerText;
            }
            catch (Exception)
            {
                return -4;
            }
            try
            {
                // Conversion stops at the first bad value, and outputs converted before it keep
                // their numbers: Major "2" with Minor "x" returns -5 with Major 2 and the other
                // four still 0.
                Major = Convert.ToInt32(elMajor);
                Minor = Convert.ToInt32(elMinor);
                Patch = Convert.ToInt32(elPatch);
                Build = Convert.ToInt32(elBuild);
                Critical = Convert.ToInt32(elCritical);
            }
            catch (Exception)
            {
                return -5;
            }
            return 0;
        }
    }
    #endregion

#region ComVisibleInterfaces

    /// <summary>
    /// Document - Part of the MFC document/view model applied
    /// </summary>
    [ComVisible(false)]
    public interface IDocument : IActions, IDocumentData
    {
        void AddView(IView view);
        void SetActiveView(enumViews whatView);
        enumViews GetActiveViewName();
        IView GetActiveView();
        void SetMainForm(FormMain formMain);
        FormMain GetMainForm();
        void ShowGUI(bool state);
        bool IsDocActive();
       
    }


    /// <summary>
    /// IDocumentData - Part of the MFC document/view model applied
    /// </summary>
    [ComVisible(false)]
    public interface IDocumentData
    {
        /// <summary>
        /// Each Get has a matching Cache setter for the same setting, pairing the value the GUI
        /// reads with where it is stored.
        /// </summary>
        string GetPortName();
        void CachePortName(string name);

        string GetJedFile();
        void CacheJedFile(string jedFile);

        string GetDeviceName();
        void CacheDeviceName(string name);
        
        byte GetI2CAddr();
        void CacheI2CAddr(byte addr);
        

        string GetLogFile();
        void CacheLogFile(string logFile);
        

        int GetColumnWidth(int column);
        void CacheColumnWidth(int column, int width);

        bool GetToolBarVisibility();
        void CacheToolBarVisibility(bool state);

        bool GetStatusBarVisibility();
        void CacheStatusBarVisibility(bool state);

        enumViews GetView();
        void CacheView(enumViews view);

        int GetSizeableViewWidth();
        void CacheSizeableViewWidth(int width);

        int GetSizeableViewHeight();
        void CacheSizeableViewHeight(int height);

        /// <summary>
        /// These last members are read-only. RemoteTester returns GetLastOpResult as the outcome of
        /// an action once the document is no longer busy, and hands GetLastError to remote callers
        /// as text.
        /// </summary>
        bool GetStatus(enumStatusBar whatStatus);

        int GetLastOpResult();

        string GetLastError();
    }


    /// <summary>
    /// IActions - Part of the MFC document/view model applied
    /// </summary>
    [ComVisible(false)]
    public interface IActions
    {
        /// <summary>
        /// The command set shared by the document and every view. actSetActivePort,
        /// actDisconnectPort, actJedecLoad and actJedecSave return their int result directly. For
        /// void actions such as actConnect, actProgram, actRead and actVerify, RemoteTester reads
        /// the outcome from GetLastOpResult afterwards.
        /// </summary>
        void actLoadDeviceList(string[] deviceNames, string[] groupNames);
        void actSetActiveDevice(string device);
        int actSetActivePort(string port);
        int actDisconnectPort();
        void actSetLogData(string Actions, string Results,bool ShowTime);
        void actSetLogData1(string Actions, string Results, Color color, bool ShowTime);
        void actSetLogRange(string[][] rows);
        void actSetlabel1(string data);
        void actSetlabel2(string data);
        void actSetlabel4(string data);
        void actSetlabel6(string data);
        void actSetlabel7(string data);
        void actSetlabel8(string data);
        void actDisconnect();
        void actFileLoad();
        void actFileSave();
        void actChecksum();
        void actRead();
        void actProgram();
        void actVerify();
        void actConnect();
        int actJedecLoad(string path);
        int actJedecSave(string path);
        void actCheckForUpdate();
        void actHelp();
        void actAboutBox();
        void actExit();
        void actToolBarShow(bool state);
        void actStatusBarShow(bool state);
        void actSetView(enumViews view);
        void actShowExecutionTime(int time);
        void actShowPowerStatus(string status);
        void actSetLogColumnWidth(int column, int width);
        void actLogGridSetSelection(int[] rows);
        void actLogGridClear();
        void actLogGridCopy(string str);
        void actLogGridSave(string str);
        void actLogGridSaveAs(string str);
        void actEnableSave(bool state);
        void actEnableProgram(bool state);
        void actEnableRead(bool state);
        void actEnableChecksum(bool state);
        void actEnableVerify(bool state);
        void actEnableFileLoad(bool state);
        void actEnableConnect(bool state);
        void actEnableDisconnect(bool state);
        void actEnableDeviceList(bool state);
        void actEnableI2CAddress(bool state);
        void actSetI2CDeviceList(byte[] devList);
        void actSetI2CAddr(byte addr);
    }
    
    #region ComVisibleEnums
        /// <summary>
        /// enumViews - Indicates different views for the application
        /// </summary>
        [ComVisible(false)]
        public enum enumViews
        {
            CLASSIC,
            MODERN,
            SIMPLE,
            NONE
        }


        /// <summary>
        /// enumStatusBar - Indictes all the different status that will show up in the status bar
        /// </summary>
        [ComVisible(false)]
        public enum enumStatusBar
        {
            /// <summary>
            /// Power, connection and result states sit in one enum; GetStatus takes one of these
            /// members and answers with a bool.
            /// </summary>
            POWERED,
            NOT_POWERED,
            POWER_DISABLED,
            CONNECTED,
            NOT_CONNECTED,
            PASS,
            FAIL,
            BUSY,
            STATUS_DISABLED
        }
    #endregion

    /// <summary>
    /// IView - Part of the MFC document/view model applied
    /// </summary>
    [ComVisible(false)]
    public interface IView : IActions
    {
        /// <summary>
        /// SetDoc gives a view its document, and ConnectViewToForm places the view in a host form.
        /// </summary>
        void SetDoc(IDocument doc);
        bool IsViewActive();
        enumViews GetViewName();
        void ConnectViewToForm(Form container);
        Form GetNativeForm();
        bool IsSizeable();
        Size GetMinSize();
        void RepaintStatusBar();
    }
#endregion

}
