using System.Windows.Forms;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Reflection;

namespace PP_Accessor
{
/// <summary>
/// Flag values, so protocols can be combined as a bit mask, e.g. JTAG | SWD is 0x05.
/// </summary>
[Flags]
public enum CyTransferProtocol
{
	NOT_SET = 0x00, ///< Communication protocol is not set
	JTAG = 0x01, ///< JTAG protocol
	I2C = 0x02, ///< I2C protocol
	SWD = 0x04, /// <summary> SWD (Serial Wire Debug) protocol </summary>
	SWV = 0x08, /// <summary> SWV (Serial Wire Viewer, i.e trace) </summary>
	ISSP = 0x10, ///< ISSP (In-System Serial Programming) used in PSoC1
	SPI = 0x20,
	ACQUIRE_ONLY = 0x40 ///< Acquire the target only, no transfer protocol
}

/// <summary>
/// Flag values; one status can carry several bits at once.
/// </summary>
[Flags]
public enum CyVersionStatus
{
	CAN_USE = 1,
	BROKEN = 2,
	OBSOLETE = 4,
	UPDATE_AVAILABLE = 8
}

/// <summary>
/// Status of programming
/// </summary>
public enum CyProgrammingStatus
{
	CONNECT, ///< Connect to target device
	ACQUIRE, ///< Acquire target device for programming
	ID_CHECK, ///< Target device identification check
	ERASE, ///< Erase target device
	PROGRAM_NVL, ///< Program Non Volatile Latch
	PROGRAM, ///< Program target device
	VERIFY, ///< Verify programming result
	FINISHED, ///< Programming is finished
	/// <summary>
	/// Old failure codes keep their fixed numbers so existing stored or compared values still
	/// match.
	/// </summary>
	FAILED_ID_CHECK_OLD = 11, ///< Depricated. RemovedAfter 4.3
	FAILED_ERASE_OLD = 13, ///< Depricated. RemovedAfter 4.3
	FAILED_PROGRAM_OLD = 14, ///< Depricated. RemovedAfter 4.3
	FAILED_CHECKSUM_OLD = 16, ///< Depricated. RemovedAfter 4.3
	ERROR_UNKNOWN = 100, ///< Failed with unknown error
	FAILED_ID_CHECK = 101, ///< ID check failed
	FAILED_ERASE = 102, ///< Erase step failed
	FAILED_PROGRAM = 103, ///< Program step failed
	FAILED_CHECKSUM = 104, ///< Verify step failed
}

/// <summary>
/// Port acquire target
/// </summary>
public enum CyAcquireTarget
{
	PSoC3_TEST, ///< PSoC3 TEST mode
	PSoC3_DEBUG, ///< PSoC3 debug mode
	M0S8, ///< M0S8 test mode
	PSoC5_ES2,
	/// <summary>
	/// 255 sits apart from the ordered targets above, which take 0 to 3.
	/// </summary>
	ALL = 255 ///< Acquire any target
}

/// <summary>
/// Main interface of PP
/// </summary>
public interface IPortManager_v1
{
	/// <summary>
	/// Get port types
	/// </summary>
	/// <param name="protocols">Supported protocols</param>
	/// <param name="portTypes">List of supported port types</param>
	/// <returns>'0' - if OK, <0 fail</returns>
	CyErrorCode GetPortTypes(CyTransferProtocol protocols, out string[] portTypes);

	/// <summary>
	/// Get supported protocols
	/// </summary>
	/// <param name="portType">Port type for which will be gotten supported protocols</param>
	/// <param name="protocols">Output list of supported protocols</param>
	/// <returns>'0' - if OK, <0 fail</returns>
	CyErrorCode GetProtocols(string portType, out CyTransferProtocol protocols);

	/// <summary>
	/// Get list of port names. Port name can be used for opening a port.
	/// </summary>
	/// <param name="protocols">Optional parameter. Filter by protocol.</param>
	/// <param name="ports">Out list of available port names.</param>
	/// <returns>'0' - if OK, <0 fail</returns>
	CyErrorCode GetPorts(CyTransferProtocol protocols, out string[] ports);

	/// <summary>
	/// Open a port for communication.
	/// </summary>
	/// <param name="portName">Name of the port to open.</param>
	/// <param name="port">Out open port</param>
	/// <returns>'0' - if OK, <0 fail</returns>
	CyErrorCode OpenPort(string portName, out IPort_v1 port);

	/// <summary>
	/// Close the port.
	/// </summary>
	/// <param name="port">Port to close.</param>
	/// <returns>'0' - if OK, <0 fail</returns>
	CyErrorCode ClosePort(IPort_v1 port);

	/// <summary>
	/// Get communication protocol settings
	/// </summary>
	/// <param name="portType">Port type</param>
	/// <param name="protocol">Protocol which settings will be gotten</param>
	/// <param name="control">Out UI control to apply settings</param>
	/// <returns>'0' - if OK, <0 fail</returns>
	CyErrorCode GetSettings(string portType, CyTransferProtocol protocol, out Control control);

	/// <summary>
	/// Restores/loadss settings from a file with given name.
	/// </summary>
	///
	/// <param name="fileName">File name  of a settings file to load.</param>
	/// <returns>'0' - if OK, <0 fail</returns>
	CyErrorCode RestoreSettings(string fileName);

	/// <summary>
	/// Saves settings to a file with given name.
	/// </summary>
	///
	/// <param name="fileName">File name to save settings.</param>
	/// <returns>'0' - if OK, <0 fail</returns>
	CyErrorCode SaveSettings(string fileName);

	/// <summary>
	/// Event notifies if port list is changed - adde/removed a port.
	/// </summary>
	/// <param name="msg">Message with description of changing</param>
	/// <param name="added">true - if a port adde. false - if port was removed.</param>
	event DelegatePortChanged OnPortListChanged;

	/// <summary>
	/// Raised with the port type and protocol whose settings control changed.
	/// </summary>
	event DelegateControlChanged OnControlChanged;
}

/// <summary>
/// Notification about port adde/removed
/// </summary>
public delegate void DelegatePortChanged(string msg, bool added);

public delegate void DelegateControlChanged(string portTypes, CyTransferProtocol protocol);


public class CyPortTypes
{
	public const string MP3 = "MiniProg3";
	public const string FX2LP_SWD = "FX2LP-SWD";
	public const string CY3240 = "Bridge";
	public const string TTBRIDGE = "TrueTouchBridge";
	public const string DVKPROG1 = "DVKProg1";
	public const string KITPROG = "KitProg";
	public const string KITPROG2 = "KitProg2";
	public const string MINIPROG4 = "MiniProg4";
	public const string CMSIS_DAP = "CMSIS-DAP";
}
public class CyPortStatusKeys
{
	public const string key_POWER = "POWER";
	public const string key_VOLTAGE = "VOLTAGE";
	public const string key_FREQUENCY = "FREQUENCY";
	public const string key_PROTOCOL = "PROTOCOL";
	public const string key_VOLTAGE_ADC = "VOLTAGE_ADC";
	public const string key_CONNECTOR = "CONNECTOR";
	public const string key_ACQUIRE_MODE = "ACQUIRE_MODE";
	public const string key_PINS = "PINS";
	public const string key_SHIFT_DIR = "SHIFT_DIR";
	public const string key_MODE = "MODE";

	public const string key_func_IDENTIFY = "VISUAL_IDENTIFY";
	public const string key_ACQUIRE_PROTOCOL = "ACQUIRE_PROTOCOL";
	public const string key_JTAG_CHAIN_CONFIG = "JTAG_CHAIN_CONFIG";
	public const string key_SILICON_ID_CHECK = "SILICON_ID_CHECK";
}

/// <summary>
/// Communication port
/// </summary>
public interface IPort_v1
{
	string GetPortName();

	CyErrorCode IsOpen(out bool portStatus);

	CyErrorCode GetPortInfo(out string portVersion);

	string GetPortType();

	CyErrorCode GetPortStatus(out Dictionary<string, object> portStatus);

	CyErrorCode GetPortUpgradeStatus(out CyVersionStatus status, out string msg);

	CyErrorCode ApplySettings(CyTransferProtocol protocol);

	CyErrorCode EnumerateDevices(out string[] devices);

	CyErrorCode SendJtagPacket(byte[] tdi_tms, out byte[] result);

	CyErrorCode SendSwdPacket(byte[] data, out byte[] result);

	CyErrorCode SendI2CPacket(byte[] data, int restartLocation, out byte[] result);

	CyErrorCode SendSpiPacket(byte mode, byte[] data, out byte[] result);

	CyErrorCode RequestSwvPackets(out byte[] result);

	CyErrorCode ToggleReset(bool active, int duration);

	CyErrorCode PortAcquire(CyAcquireTarget mode);

	CyErrorCode Program(string file, int idx, int[] chain);

	/// <summary>
	/// Notifies if programming proccess is executing.
	/// </summary>
	/// <remarks>
	/// Function should not break the programming. It does wait for 2 seconds.
	/// </remarks>
	/// <returns>
	/// True - if the port is programming. False otherwise.
	/// </returns>
	bool IsProgramming();

	/// <summary>
	/// Aborts executing proccess of programming target.
	/// </summary>
	/// <remarks>
	/// Function should not break the programming. It does wait  for 1 seconds. 
	/// </remarks>
	CyErrorCode AbortProgramming();

	
	CyErrorCode SetParameter(Dictionary<string, object> param);

	event DelegateProgrammingStatusChanged OnProgrammingStatusChanged;
}

/// <summary>
/// Notification about programming status change.
/// </summary>
public delegate void DelegateProgrammingStatusChanged(CyProgrammingStatus status, string msg);

public class PP_Accessor
{
	const int S_OK = 0;
	const int E_FAIL = -1;
	const string STR_PP_PC = "PP_PC_Wrapper.dll";
	const string STR_PP_COM = "PP_COM_Wrapper.dll";
	const string STR_PP_PC_DEF_XML = "PP_PC_Wrapper.xml";
	const string STR_NoAnyPP_Installed = "No installed PSoC Programmer found";
	const string STR_NoPP_Connected = "PSoC Programmer is not connected!";
	static string m_sLastError;

	static MethodInfo mi_Create;
	static MethodInfo mi_Destroy;

	public static CyErrorCode ConnectToLatest(out IPortManager_v1 portManager)
	{
		portManager = null;

		PP_Info[] pps;
		int hr = GetPPInstalled(out pps);
		if (!SUCCEEDED(hr)) {
			return new CyErrorCode(hr, m_sLastError);
		}
		int foundIdx = 0;
		// Picks the highest GUI version; the comparison is strict, so on a tie the earlier
		// registry entry wins. pps is never empty here because GetPPInstalled fails on an empty
		// list.
		for (int i = 1; i < pps.Length; ++i) {
			if (IsFirstVersionGreater(pps[i], pps[foundIdx])) {
				foundIdx = i;
			}
		}
		string path = pps[foundIdx].path;

		return ConnectToSpecified(path, out portManager);
	}

	public static CyErrorCode EnableAllDevices(IPortManager_v1 portManager)
	{
		return CyErrorCode.OK;
	}

	public static CyErrorCode ConnectToSpecified(string path, out IPortManager_v1 portManager)
	{
		portManager = null;
		int hr = LoadWrapper(path);
		if (!SUCCEEDED(hr)) {
			return new CyErrorCode(hr, m_sLastError);
		}

		CyErrorCode err = Create(out portManager);
		if (err.IsNotOk) {
			return err;
		}
		// The result of loading the default settings file is ignored, so a missing or broken file
		// still leaves the connection successful.
		portManager.RestoreSettings(path + "\\" + STR_PP_PC_DEF_XML);
		return err;
	}

	public static CyErrorCode Disconnect(IPortManager_v1 portManager)
	{
		CyErrorCode err = Destroy(portManager);
		// Forces a full collection after Destroy so objects from the loaded wrapper are collected
		// before this returns.
		GC.GetTotalMemory(true);
		return err;
	}





	//--------------------------------------
	//-------- Internal ---------
	//--------------------------------------
	static bool SUCCEEDED(int hr)
	{
		return (hr >= 0);
	}

	string GetLastError()
	{
		return m_sLastError;
	}

	/// <summary>
	/// Registry path of the programmer's COM type library; each registered version is a subkey
	/// under it.
	/// </summary>
	const string 
	StrComKey = "{97FF1B53-6477-4BD1-8A29-ADDB58E862E5}",
	StrKeyBase = @"SOFTWARE\Classes\TypeLib\",
	strKeyVersion = StrKeyBase + StrComKey;
	struct PP_Info{
		public int guiMajor;
		public int guiMinor;
		public int guiPatch;
		public int guiBuild;
		public byte comMajor;
		public byte comMinor;
		public string path;
	}
	static int GetPPInstalled(out PP_Info[] pps)
	{
		pps = null;
		try {
			RegistryKey regMachine = Registry.LocalMachine;
			RegistryKey key = regMachine.OpenSubKey(strKeyVersion);
			string[] verList = key.GetSubKeyNames();
			List<PP_Info> ppList = new List<PP_Info>();
			for (int i = 0; i < verList.Length; ++i) {
				byte major, minor;
				int hr = GetVersionBySubkey(verList[i], out major, out minor);
				if (SUCCEEDED(hr)) {
					// Each TypeLib version subkey keeps its registered file path under "0\Win32";
					// only entries whose file and both wrapper DLLs exist are listed.
					RegistryKey sk = key.OpenSubKey(verList[i] + "\\0\\Win32");
					if (sk != null) {
						string path = (string)sk.GetValue("");
						if (File.Exists(path)) {
							string dir = Path.GetDirectoryName(path);
							string ppPath = dir + "\\" + STR_PP_PC;
							if (File.Exists(ppPath)) {
								Version ver;
								// The version used for ordering comes from the COM wrapper
								// assembly, not from the TypeLib subkey name. Loading it with
								// LoadFrom keeps it loaded in the current domain.
								hr = GetAssemblyVersion(dir + "\\" + STR_PP_COM, out ver);
								if (SUCCEEDED(hr)) {
									PP_Info pp;
									pp.guiMajor = ver.Major;
									pp.guiMinor = ver.Minor;
									// System.Version names its third part Build and its fourth
									// Revision, which map to patch and build here.
									pp.guiPatch = ver.Build;
									pp.guiBuild = ver.Revision;
									pp.comMajor = major;
									pp.comMinor = minor;
									pp.path = dir;
									ppList.Add(pp);
								}
							}
						}
					}
				}
			}
			pps = new PP_Info[ppList.Count];
			for (int i = 0; i < pps.Length; ++i) {
				pps[i] = ppList[i];
			}
		} catch {
			pps = new PP_Info[0];
		}
		if (pps.Length == 0) {
			m_sLastError = STR_NoAnyPP_Installed;
			return E_FAIL;
		}
		return S_OK;
	}

	static int GetVersionBySubkey(string subKey, out byte Major, out byte Minor)
	{
		int rc = S_OK;
		try {
			// Subkey names are expected as "major.minor" in hexadecimal, e.g. "a.1" gives major 10
			// and minor 1. Parts above ff do not fit in a byte and make the entry fail.
			string[] versions = subKey.Split('.');
			if (versions.Length != 2) {
				throw new Exception();
			}
			Major = Convert.ToByte(versions[0], 16);
			Minor = Convert.ToByte(versions[1], 16);
		} catch {
			Minor = Major = 0;
			rc = E_FAIL;
		}
		return rc;
	}
	/// <summary>
	/// Compares only the GUI version fields, most significant first; the COM major and minor never
	/// take part. Equal versions return false.
	/// </summary>
	static bool IsFirstVersionGreater(PP_Info pp1, PP_Info pp2)
	{
		if (pp1.guiMajor != pp2.guiMajor) {
			return pp1.guiMajor > pp2.guiMajor;
		}
		if (pp1.guiMinor != pp2.guiMinor) {
			return pp1.guiMinor > pp2.guiMinor;
		}
		if (pp1.guiPatch != pp2.guiPatch) {
			return pp1.guiPatch > pp2.guiPatch;
		}
		if (pp1.guiBuild != pp2.guiBuild) {
			return pp1.guiBuild > pp2.guiBuild;
		}
		return false;
	}

	static int GetAssemblyVersion(string asmPath, out Version version)
	{
		int rc = S_OK;
		try {
			Assembly asm = Assembly.LoadFrom(asmPath);
			version = asm.GetName().Version;
		} catch (Exception) {
			version = new Version();
			rc = E_FAIL;
		}
		return rc;
	}

	static int LoadWrapper(string path)
	{
		int rc = S_OK;
		try {
			// Loading the wrapper sets the static method handles used by Create and Destroy, so a
			// later load replaces them for every caller.
			Assembly asm = Assembly.LoadFrom(path + "\\" + STR_PP_PC);
			if (asm == null) {
				m_sLastError = "Can not load PP_PC_Wrapper.dll assembly";
				return E_FAIL;
			}
			// GetType returns null when the type is absent; GetMethodInfo then throws, and the
			// catch reports the exception message.
			Type t = asm.GetType("PP_PC_Wrapper.CyPortManager");
			bool bRes = GetMethodInfo(t);
			if (!bRes) {
				m_sLastError = "Cann't load methods info";
				return E_FAIL;
			}
		} catch (Exception ex) {
			m_sLastError = ex.Message;
			rc = E_FAIL;
		}
		return rc;
	}

	/// <summary>
	/// Both lookups always run, so each handle is set or cleared even when the first one is
	/// missing.
	/// </summary>
	static bool GetMethodInfo(Type ppPcType)
	{
		bool bRes = true;
		mi_Create = ppPcType.GetMethod("Create");
		if (mi_Create == null) {
			bRes = false;
		}
		mi_Destroy = ppPcType.GetMethod("Destroy");
		if (mi_Destroy == null) {
			bRes = false;
		}
		return bRes;
	}

	static CyErrorCode Create(out IPortManager_v1 portManager)
	{
		try {
			// Create fills its out parameter through the argument array, so the port manager is
			// read back from methodArgs[0] after Invoke. A result that is not an IPortManager_v1
			// becomes null.
			Object[] methodArgs = { null };
			object ret = mi_Create.Invoke(null, methodArgs);
			// Throws, and so reports "not connected", if the wrapper returns something other than
			// a CyErrorCode. The same happens if LoadWrapper never succeeded and mi_Create is
			// null.
			CyErrorCode cy_ret = (CyErrorCode)ret;
			portManager = methodArgs[0] as IPortManager_v1;
			return cy_ret;
		} catch (Exception) {
			portManager = null;
			return new CyErrorCode(STR_NoPP_Connected);
		}
	}

	static CyErrorCode Destroy(IPortManager_v1 portManager)
	{
		try {
			Object[] methodArgs = { portManager };
			object ret = mi_Destroy.Invoke(null, methodArgs);
			return (CyErrorCode)ret;
		} catch {
			return new CyErrorCode(STR_NoPP_Connected);
		}
	}
}

public class CyErrorCode
{
	public readonly int Error;
	public readonly string Message;

	public CyErrorCode(int error, string msg)
	{
		Error = error;
		Message = msg;
	}

	public CyErrorCode(string msg) {
		// Negative, so IsOk is false for every message-only error.
		Error = -1; // Error for PsocProgrammer
		Message = msg;
	}

	/// <summary>
	/// Any non-negative code counts as success, in line with SUCCEEDED.
	/// </summary>
	public bool IsOk {
		get
		{
			return Error >= 0;
		}
	}

	public bool IsNotOk {
		get
		{
			return !IsOk;
		}
	}

	public static readonly CyErrorCode OK = new CyErrorCode(0, "Success");
	public static readonly CyErrorCode FAIL = new CyErrorCode(-1, "Failed");
}
}
