/*
 * Wraps a PSoC Programmer COM server object and exposes chip operations to a UI: program, verify,
 * read, erase, checksum, firmware upgrade and device queries. Each public operation follows the
 * same order. It sets the probe LEDs, acquires the chip over the selected protocol and picks one
 * of nine prebuilt family handlers from the returned ID. It then copies this object's cached
 * settings into that handler, runs the operation there, copies results and errors back, releases
 * the chip and resets the LEDs. The handlers' log, progress, power, chip-name and memory-list
 * events are re-raised through this object's own events. Setters either only cache a value for the
 * next handler setup or also push it to the COM server at once.
 */
using System;
using System.Collections.Generic;
using PP_COM_Wrapper;
using System.Windows.Forms;
using ProgrammerLibrary.MemDescriptors;

namespace ProgrammerLibrary
{    
    public class ProgrammerOperations :ILibrary, IPSoCxOperations, IParameters
    {
        #region Return value Common Definition
        public const int S_OK = 0;
        public const int E_FAIL = -1;
        /// <summary>
        /// Both values are negative as 32-bit ints, so SUCCEEDED treats them as failures like
        /// E_FAIL.
        /// </summary>
        public const int E_PORT_RECONNECT_REQUIRED = -2147483643; //0x80000005;
        public const int E_SWITCH_FROM_CMSIS_TO_PROPPRI = -2147483642; //0x80000006;



        /// <summary>
        /// Event_IGenProg codes beside the CyProgrammingStatus ones.
        /// </summary>
        public enum ExitCodes
        {
            Warning = 200,
            WrongTarget = 201
        }

        #endregion
        const int LEOPARD_ID = 0xE0;
        const int PANTHER_ID = 0xE1;

        /// <summary>
        /// True when m_memTypesList came from scanning the hex file rather than from the device;
        /// pushed to the handler with the list and reset by ScanMemListFromDevice.
        /// </summary>
        bool m_isMemTypesFromHex = false;

        #region Return value Definition
        /// <summary>
        /// Follows the HRESULT convention: zero and positive codes are success, negative codes are
        /// failure. For example, E_FAIL (-1) fails and S_OK (0) succeeds.
        /// </summary>
        static internal bool SUCCEEDED(long hr)
        {
            return hr >= 0;
        }
        #endregion
        #region UI/PP Control


        /// <summary>
        /// Per-array flash read result filled in by the PSoC3 handler and copied into m_arraysFlash
        /// by SetReadResult.
        /// </summary>
        public struct FlashArrayData
        {
            public byte arrayID;
            public int rowSize, rowsPerArray, eccPresence;
            public byte[] userFlash, configFlash, protectionFlash;
        };

        /// <summary>
        /// Per-array NVL read result, copied from the PSoC3 handler into m_arraysNVL by
        /// SetReadResult.
        /// </summary>
        public struct NvlArrayData
        {
            public byte arrayID;
            public byte[] data;
        };

        #endregion

        #region Member variables
        /// <summary>
        /// Every COM call goes through this object, so SetPPCOM must run before any setter or
        /// operation that touches pp.
        /// </summary>
        PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass pp = null;          // Interface of PSoC Programmer COM Server                

        /// <summary>
        /// In creator mode PropagateParameters reloads the erase flag from ProgrammerSettings, and
        /// Program keeps the LED result after the port closes.
        /// </summary>
        bool m_bCreatorMode = false;
        string m_sHexFile;                      // Hex file name
        ProgrammerLibrary.ActiveDevice m_ActiveDevice; // Current selected device information
        string m_sAcquireMode;                  // Current acquire mode
        bool m_bVerification = false;           // Verify data after program
        bool m_bAutoChipDetection = false;
        enumInterfaces m_protocol;              // Current selected protocol
        enumFrequencies m_clock;                // Current selected clock frequency
        int m_iConnector = 0;                   // Current selected connector for protocol
        /// <summary>
        /// Cached only; the value reaches the device through the handler in PropagateParameters,
        /// not through the COM server directly.
        /// </summary>
        int m_iStrict = 1;                      // Enable strict flash boundary check
        int m_iAutoReset = 0;                   // Enables or disables automatic reset during program/verify cycles
        bool m_bPartialProgram = true;          // Enable to sync DAP flash with HEX file
        bool m_bEraseFlash = true;              // Enable erase all during program

        bool m_bClearEEPROM = false;            // Enable to clear P3/P5 (CMO) EEPROM data
        bool m_bChipLockEnabled = false;

        ProgrammerLibrary.JtagChain m_jtagChain;    // Jtag chain configuration data

        /// <summary>
        /// When true, OnClosePort leaves the LEDs alone; it is set after Program or
        /// PSoC3_Program_Debugger in creator mode and nothing in this class clears it.
        /// </summary>
        bool m_preserveLedStatus;

        string m_sReadToHexFile;
        HexReadType m_eHexReadType;

        /// <summary>
        /// Input to CustomChecksum; passed by reference to the handler together with the
        /// include/exclude flag and mask.
        /// </summary>
        List<uint[]>    m_CustomChecksumAddressRanges = null;
        bool            m_CustomChecksumIsIncludeRanges = true;
        uint            m_CustomChecksumMask = 0xFFFF;

        /// <summary>
        /// Output of the last CustomChecksum run, copied by reference from the handler;
        /// GetCustomChecksumResults reports E_FAIL while these are null or empty.
        /// </summary>
        List<uint[]>    m_CustomChecksumResultRanges = null;
        uint[]          m_CustomChecksumResultTotal = null;

        /// <summary>
        /// Filled by AcquireChip from the COM server; GetOperationsByJtagID may overwrite its first
        /// four bytes with a silicon ID before it is pushed to the handler.
        /// </summary>
        byte[] m_ChipID = null; // Silicon Id
        string m_sLastError;  // Last Error Message
        /// <summary>
        /// Memory types to operate on; when empty, the operations scan the hex file to fill it
        /// before running.
        /// </summary>
        List<MemDescriptors.CyMemBase> m_memTypesList = new List<MemDescriptors.CyMemBase>();

        /// <summary>
        /// One handler per family, created once in the constructor and reused; AcquireChip picks
        /// one per call and reconfigures it each time.
        /// </summary>
        PSoCxOps m_PSoC1Ops = null;
        PSoCxOps m_PSoC3Ops = null;
        PSoCxOps m_PSoC4Ops = null;
        PSoCxOps m_PSoC3ES3Ops = null;
        PSoCxOps m_PSoC5Ops = null;
        PSoCxOps m_PSoC5ES2Ops = null;
        PSoCxOps m_Gen4B2BOps = null;
        PSoCxOps m_FM0pOps= null;
        PSoCxOps m_PSoC6BLE2Ops = null;

        /// <summary>
        /// Copied from the handler after every CheckSum call, whether or not the checksum
        /// succeeded.
        /// </summary>
        public ushort m_usChecksum=0;

        #region Flash, NVL, EEPROM
        /// <summary>
        /// Read results: SetReadResult assigns the handler's arrays and lists here by reference, so
        /// later handler reads can change what these fields show.
        /// </summary>
        public List<NvlArrayData> m_arraysNVL = new List<NvlArrayData>();
        public List<FlashArrayData> m_arraysFlash = new List<FlashArrayData>();
        public byte[] m_baFlashImage=null;                 // Image of internal flash
        public byte[] m_baFlashProtection=null;
        public byte[] m_baChipLevelProtection=null;
        #endregion

        #endregion

        /// <summary>
        /// Called when the port closes; skips the reset so a creator-mode success or fail LED stays
        /// visible.
        /// </summary>
        public void OnClosePort()
        {
            if (!m_preserveLedStatus) SetProgrammingLedStatus(ProbeLedsStatus.Off);
        }

        #region constructor/destructor
        /// <summary>
        /// Builds every family handler up front and wires its events through InitPSoCxOps, so the
        /// UI subscribes once here and hears from whichever handler runs.
        /// </summary>
        public ProgrammerOperations()
        {
            m_PSoC1Ops = new PSoC1Ops();
            InitPSoCxOps(m_PSoC1Ops);

            m_PSoC3Ops = new PSoC3Ops();
            InitPSoCxOps(m_PSoC3Ops);

            m_PSoC3ES3Ops = new PSoC3ES3ops();
            InitPSoCxOps(m_PSoC3ES3Ops);

            m_PSoC5Ops = new PSoC5ops();
            InitPSoCxOps(m_PSoC5Ops);

            m_PSoC4Ops = new PSoC4Ops();
            InitPSoCxOps(m_PSoC4Ops);
	    
            m_PSoC5ES2Ops = new PSoC5ES2ops();
            InitPSoCxOps(m_PSoC5ES2Ops);

            m_Gen4B2BOps = new Gen4B2BOps();
            InitPSoCxOps(m_Gen4B2BOps);

            m_FM0pOps = new Fm0POps();
            InitPSoCxOps(m_FM0pOps);

            m_PSoC6BLE2Ops = new PSoC6ops();
            InitPSoCxOps(m_PSoC6BLE2Ops);
        }
        private void InitPSoCxOps(PSoCxOps psoCxOps)
        {
            // Each handler event is routed to a forwarding method below that re-raises this
            // object's event of the same kind.
            psoCxOps.Event_AppendRangeToLog += AppendRangeToLog;
            psoCxOps.Event_AppendTextWithStyleToLog += AppendTextWithStyleToLog;
            psoCxOps.Event_AppendTextToLog += AppendTextToLog;
            psoCxOps.Event_UpdateChipName += UpdateChipName;
            psoCxOps.Event_UpdateAutoChipDetection += UpdateAutoChipDetection;
            psoCxOps.Event_UpdatePowerStatus += UpdatePowerStatus;
            psoCxOps.Event_UpdateProgressBar += UpdateProgressBar;
            psoCxOps.Event_IGenProg += UpdateIGenProg;
            psoCxOps.Event_UpdateMemList += UpdateMemList;                                                                                                                      
        }
        private void FinalizePSoCxOps(PSoCxOps psoCxOps)
        {
            // Detaches exactly the handlers InitPSoCxOps attaches.
            psoCxOps.Event_AppendRangeToLog -= AppendRangeToLog;
            psoCxOps.Event_AppendTextToLog -= AppendTextToLog;
            psoCxOps.Event_AppendTextWithStyleToLog -= AppendTextWithStyleToLog;
            psoCxOps.Event_UpdateChipName -= UpdateChipName;
            psoCxOps.Event_UpdateAutoChipDetection -= UpdateAutoChipDetection;
            psoCxOps.Event_UpdatePowerStatus -= UpdatePowerStatus;
            psoCxOps.Event_UpdateProgressBar -= UpdateProgressBar;
            psoCxOps.Event_IGenProg -= UpdateIGenProg;
            psoCxOps.Event_UpdateMemList -= UpdateMemList;   
        }

        ~ProgrammerOperations()
        {
        }

        #endregion

        #region UI Event
        public delegate void SetLogDelegate(string Actions, string Results, bool showTime);
        protected void AppendTextToLog(string actions, string results, bool showTime)
        {
            // The null check lets operations log even when no UI has subscribed.
            if (Event_AppendTextToLog != null) Event_AppendTextToLog(actions, results, showTime);
        }

        public delegate void SetLogWithStyleDelegate(string Actions, string Results, bool showTime, LogRowType logRowType = LogRowType.Regular);
        protected void AppendTextWithStyleToLog(string actions, string results, bool showTime, LogRowType logRowType = LogRowType.Regular)
        {
            // A null result is dropped entirely; an empty or all-newline result splits to no
            // lines, so nothing is raised, not even the action text.
            if (results == null) return;

            // With RemoveEmptyEntries, CR, LF and CRLF breaks all yield one line each. For example
            // "A\r\nB" splits at CR and at LF, the empty piece between them is discarded, and the
            // result is ["A","B"].
            string[] results_splitted = results.Split(new string[] { "\r", "\n", "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);

            if (Event_AppendTextWithStyleToLog != null)
            {
                // Lines are raised from last to first, and only the first line (raised last)
                // carries the action text. For ["A","B"] the calls are ("", "B") then (actions,
                // "A").
                for (int i = results_splitted.Length - 1; i >= 0; --i)
                    Event_AppendTextWithStyleToLog((i == 0) ? actions : string.Empty, results_splitted[i], showTime, logRowType);
            }

            // The same lines also go to the plain log event, so a subscriber of only that event
            // still sees styled messages without their style.
            if (Event_AppendTextToLog != null)
            {
                for (int i = results_splitted.Length - 1; i >= 0; --i)
                    Event_AppendTextToLog((i == 0) ? actions : string.Empty, results_splitted[i], showTime);
            }
        }

        public delegate void SetLogRangeDelegate(string [][] rows);
        /// <summary>
        /// Forwarders below re-raise handler events on this object, each skipping the raise when
        /// nothing is subscribed.
        /// </summary>
        private void AppendRangeToLog(String [][] rows)
        {
            if (Event_AppendRangeToLog != null) Event_AppendRangeToLog(rows);
        }

        public delegate void SetProgressBarDelegate(int Value, int Max);
        void UpdateProgressBar(int value, int max)
        {
            if (Event_UpdateProgressBar != null) Event_UpdateProgressBar(value, max);
        }

        public delegate void SetPowerStatus(int power);
        void UpdatePowerStatus(int power)
        {
            if (Event_UpdatePowerStatus != null) Event_UpdatePowerStatus(power);
        }

        public delegate void SetDetectedChipName(string familyName, string deviceName);
        void UpdateChipName(string familyName, string deviceName)
        {
            if (Event_UpdateChipName != null) Event_UpdateChipName(familyName, deviceName);
        }

        public delegate void SetAutoChipDetectionDelegate(bool state);
        void UpdateAutoChipDetection(bool state)
        {
            if (Event_UpdateAutoChipDetection != null) Event_UpdateAutoChipDetection(state);
        }

        public delegate void SetPSoC3ProgStatus(int code, string parameters);
        void UpdateIGenProg(int code, string parameters)
        {
            if (Event_IGenProg != null) Event_IGenProg(code, parameters);
        }

        public delegate void SetMemListDelegate(List<MemDescriptors.CyMemBase> memTypesList, bool isScannedFromHex, bool selectDefaults);
        void UpdateMemList(List<MemDescriptors.CyMemBase> memTypesList, bool isScannedFromHex, bool selectDefaults)
        {
            if (Event_UpdateMemList != null) Event_UpdateMemList(memTypesList, isScannedFromHex, selectDefaults);
        }

        public event ProgrammerOperations.SetLogDelegate Event_AppendTextToLog;
        public event ProgrammerOperations.SetLogWithStyleDelegate Event_AppendTextWithStyleToLog;
        public event ProgrammerOperations.SetLogRangeDelegate Event_AppendRangeToLog;
        public event ProgrammerOperations.SetProgressBarDelegate Event_UpdateProgressBar;
        public event ProgrammerOperations.SetPowerStatus Event_UpdatePowerStatus;
        public event ProgrammerOperations.SetDetectedChipName Event_UpdateChipName;
        public event ProgrammerOperations.SetAutoChipDetectionDelegate Event_UpdateAutoChipDetection;
        public event ProgrammerOperations.SetPSoC3ProgStatus Event_IGenProg;
        public event ProgrammerOperations.SetMemListDelegate Event_UpdateMemList;

        private int GetGenerationByJtagID(byte[] JtagID)
        {
            // Joins the low nibble of byte 0 with the high nibble of byte 1. For example bytes
            // 0x2E,0x1F give (0xE<<4)|0x1 = 0xE1, which equals PANTHER_ID; 0x2E,0x0F give 0xE0,
            // LEOPARD_ID.
            int iGeneration = ((JtagID[0] & 0xF) << 4) | (JtagID[1] >> 4);
            return iGeneration;
        }
        /// <summary>
        /// udentify PSoC3ES2/ES3(Panther/CY8C53L1x silicons) 
        /// </summary>
        /// <returns></returns>
        private bool IsPSoC3ES3(byte[] jtagID)
        {
            // True when the high nibble of the first ID byte is at least 1, for example 0x1E gives
            // 1 and true, 0x0E gives 0 and false.
            if (jtagID[0] >> 4 >= 1) return true;
            else return false;
        }
        #endregion

        #region IPSoCxOperations Members
        string FormatErrorMsg()
        {            
            // GetLastError returns m_sLastError as is, so a null message appends nothing and only
            // an exactly empty one gets the generic hint.
            string ret = "FAILED! ";
            try
            {
                string sError = GetLastError();
                if (sError == "")
                {
                    sError = "Please check target device, device connection and parameter setting";
                }
                ret += sError;
            }
            catch
            {
                ret += "Operatation Aborted";
            }
            return ret;
        }



        private void PropagateParameters(PSoCxOps psocOps)
        {
            // In creator mode the stored setting wins over whatever SetEraseFlash was given; when
            // the setting cannot be read, 1 is used, so erase stays on.
            if (m_bCreatorMode)
            {
                
                bool res = ProgrammerSettings.GetEraseFlash(out int i);
                if (!res)
                    i = 1;
                SetEraseFlash(i == 1);
            }

            // Connector, clock, auto reset and JTAG chain are not pushed here; their setters send
            // them to the COM server directly.
            psocOps.SetEraseFlash(m_bEraseFlash);
            psocOps.SetPPCOM(pp);
            psocOps.SetChipID(m_ChipID);
            psocOps.SetHexFile(m_sHexFile);
            psocOps.SetActiveDevice(m_ActiveDevice);            
            psocOps.SetVerification(m_bVerification);
            psocOps.SetAutoChipDetection(m_bAutoChipDetection);
            psocOps.SetStrict(m_iStrict);
            psocOps.SetPartialProgram(m_bPartialProgram);
            psocOps.SetClearEEPROM(m_bClearEEPROM);
            psocOps.SetChipLock(m_bChipLockEnabled);
            // The list reference is shared with the handler, so operations that rescan the hex
            // must push the new list again after this call.
            psocOps.SetMemTypesList(m_memTypesList);
            psocOps.SetIsMemTypesFromHex(m_isMemTypesFromHex);
            psocOps.SetReadHexFile(m_sReadToHexFile);
            psocOps.SetReadHexFileType(m_eHexReadType);

            psocOps.SetCustomChecksumIsIncludeRanges(m_CustomChecksumIsIncludeRanges);
            psocOps.SetCustomChecksumMask(m_CustomChecksumMask);
            psocOps.SetCustomChecksumAddressRanges(m_CustomChecksumAddressRanges);

			// Protocol is pushed last, after all other settings are in place.
			psocOps.SetProtocol(m_protocol);
        }

        /// <summary>
        /// finds the connector TT-Bridge is connected to and sets it
        /// </summary>
        /// <returns>error code</returns>
        int SetTTBridgeConnector()
        {
            string verString = "";
            // The version query writes m_sLastError; only when the version string starts with the
            // bridge name is connector 1 selected. Any other programmer returns the version
            // query's own success code. AcquireChip ignores this return value.
            int iResult = pp.GetProgrammerVersion(out verString, out m_sLastError);
            if (!SUCCEEDED(iResult)) return E_FAIL;

            if (verString.StartsWith("TrueTouch Bridge"))
            {
                iResult = pp.SetProtocolConnector(1, out m_sLastError);

            }

            return iResult;

        }



        /// <summary>
        /// Set the status of programming leds.
        /// Status can be set only for KitProg devices. It will be ignored for other devices.
        /// </summary>
        /// <param name="status">New led status</param>
        private void SetProgrammingLedStatus(ProbeLedsStatus status)
        {
            // Errors from the version query and every LED call are discarded, so LED handling
            // never fails an operation. Version strings that match none of the three tags change
            // nothing.
            string sVersion, sError;
            int retVal = pp.GetProgrammerVersion(out sVersion, out sError);
            if (SUCCEEDED(retVal))
            {
                if (!string.IsNullOrEmpty(sVersion))
                {
                    // This tag drives two LEDs by index (0 and 2) with separate colour codes, so
                    // each state sets both of them.
                    if (sVersion.Contains("KitProg2"))
                    {                       
                        switch (status)
                        {
                            case ProgrammerLibrary.ProbeLedsStatus.Success:
                                pp.ProgrammerLedState(2 /*Prog*/, 0 /*Off*/, out sError);
                                pp.ProgrammerLedState(0 /*Power*/, 3 /*Green*/, out sError);
                                break;
                            case ProgrammerLibrary.ProbeLedsStatus.Fail:
                                pp.ProgrammerLedState(0 /*Power*/, 0 /*Off*/, out sError);
                                pp.ProgrammerLedState(2 /*Prog*/, 3 /*Red*/, out sError);
                                break;
                            case ProgrammerLibrary.ProbeLedsStatus.Progress:
                                pp.ProgrammerLedState(2 /*Prog*/, 0 /*Off*/, out sError);
                                pp.ProgrammerLedState(0 /*Power*/, 1 /*Blue*/, out sError);
                                break;
                            case ProgrammerLibrary.ProbeLedsStatus.Off:
                            default:
                                pp.ProgrammerLedState(0 /*Power*/, 0 /*Off*/, out sError);
                                pp.ProgrammerLedState(2 /*Prog*/, 0 /*Off*/, out sError);
                                break;
                        }
                    }
                    else if (sVersion.Contains("KitProg3") || sVersion.Contains("MiniProg4"))
                    {
                        switch (status)
                        {
                            case ProgrammerLibrary.ProbeLedsStatus.Success:
                                pp.SetProgrammerStatus(0x02 /*Green*/, out sError);
                                break;
                            case ProgrammerLibrary.ProbeLedsStatus.Fail:
                                pp.SetProgrammerStatus(0x03 /*Red*/, out sError);
                                break;
                            case ProgrammerLibrary.ProbeLedsStatus.Progress:
                                pp.SetProgrammerStatus(0x01 /*Blue*/, out sError);
                                break;
                            case ProgrammerLibrary.ProbeLedsStatus.Off:
                            default:
                                pp.SetProgrammerStatus(0x00 /*Off*/, out sError);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies result of read operation to corresponding properties of ProgOps class
        /// </summary>
        private void SetReadResult(PSoCxOps PSoCxOps)
        {
            // Types are tested in order and the first match wins; a handler that matches no branch
            // leaves the previous read results in place.
            if (PSoCxOps == null)
                return;

            if (PSoCxOps is PSoC1Ops)
            {
                // These are reference assignments; the arrays are shared with the handler rather
                // than copied.
                m_baFlashImage = (PSoCxOps as PSoC1Ops).m_baFlashImage;
                m_baFlashProtection = (PSoCxOps as PSoC1Ops).m_baFlashProtection;
            }
            else if (PSoCxOps is PSoC3Ops)
            {
                {
                    m_arraysFlash = (PSoCxOps as PSoC3Ops).m_arraysFlash;
                    m_arraysNVL = (PSoCxOps as PSoC3Ops).m_arraysNVL;

                }



            }
            else if (PSoCxOps is PSoC4Ops)
            {
                {
                    m_baFlashImage = (PSoCxOps as PSoC4Ops).m_baFlashImage;
                    m_baFlashProtection = (PSoCxOps as PSoC4Ops).m_baFlashProtection;
                    m_baChipLevelProtection = (PSoCxOps as PSoC4Ops).m_baChipLevelProtection;
                }
            }
            else if (PSoCxOps is Fm0POps)
            {
                m_baFlashImage = (PSoCxOps as Fm0POps).m_UserFlash;
            }
            else if (PSoCxOps is PSoC6ops)
            {
                {
                    m_baFlashImage = (PSoCxOps as PSoC6ops).m_baMainFlashData;
                    m_baFlashProtection = (PSoCxOps as PSoC6ops).m_baFlashProtection;
                    m_baChipLevelProtection = (PSoCxOps as PSoC6ops).m_baChipLevelProtection;
                }
            }
        }

        /// <summary>
        /// Upgrade firmware in programmer
        /// </summary>
        /// <returns></returns>
        public int UpgradeFirmware()
        {
            // Runs the COM upgrade in four phases: INITIALIZE returns the block count, then count
            // UPGRADE_BLOCK calls, count VERIFY_BLOCK calls and FINALIZE. A count of 0 skips both
            // loops.
            int iResult;
            string msg;
            
            try
            {
                AppendTextWithStyleToLog("", "Initializing...", false, LogRowType.Regular);

                int count;
                // Initialize
                iResult = pp.UpdateProgrammer1((int)enumUpgradeFirmware.INITIALIZE, "", out count, out m_sLastError);
                // The thrown exceptions carry no text; the catch builds the message from
                // m_sLastError, which the failing COM call has just set.
                if (!SUCCEEDED(iResult)) throw new Exception();

                AppendTextWithStyleToLog("", "Upgrading...", false, LogRowType.Regular);

                int phase;
                for (int i = 0; i < count; i++)
                {
                    // Program
                    iResult = pp.UpdateProgrammer1((int)enumUpgradeFirmware.UPGRADE_BLOCK, "", out phase, out m_sLastError);
                    if (!SUCCEEDED(iResult))
                    {
                        string dummy;
                        // On a failed block FINALIZE still runs, but its error goes to a throwaway
                        // string so m_sLastError keeps the block failure for FormatErrorMsg.
                        pp.UpdateProgrammer1((int)enumUpgradeFirmware.FINALIZE, "", out phase, out dummy);
                        throw new Exception();
                    }

                    // Upgrade reports i before each block is done and verify reports i + 1, so
                    // with count 4 the bar goes 0..3 then 1..4 and ends full.
                    UpdateProgressBar(i, count);
                }

                AppendTextWithStyleToLog("", "Verifying...", false, LogRowType.Regular);
                for (int i = 0; i < count; i++)
                {
                    // Verify
                    iResult = pp.UpdateProgrammer1((int)enumUpgradeFirmware.VERIFY_BLOCK, "", out phase, out m_sLastError);
                    if (!SUCCEEDED(iResult))
                    {
                        string dummy;
                        pp.UpdateProgrammer1((int)enumUpgradeFirmware.FINALIZE, "", out phase, out dummy);
                        throw new Exception();
                    }
                    UpdateProgressBar(i + 1, count);
                }

                // Free
                iResult = pp.UpdateProgrammer1((int)enumUpgradeFirmware.FINALIZE, "", out phase, out m_sLastError);

                AppendTextWithStyleToLog("", "Succeeded", false, LogRowType.Regular);
                // The method returns FINALIZE's code, after "Succeeded" has already been logged.
                return iResult;
            }
            catch
            {
                msg = FormatErrorMsg();
                iResult = E_FAIL;
            }

            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return iResult;
        }

   
        /// <summary>
        /// Selects and Initializes the proper PSoCxOps based on JTAG IDCODE
        /// </summary>
        /// <param name="chipId">JTAG IDcode</param>
        /// <returns>Reference to PSoCxOps for selected generation</returns>
        private PSoCxOps GetOperationsByJtagID(ref byte[] chipId)
        {
            // The first two ID patterns take the PSoC6 path, the next two the PSoC4 path, and
            // everything else is classified by JTAG ID nibbles. chipId is updated in place, and
            // callers pass m_ChipID, so the silicon ID replaces the JTAG ID for the rest of the
            // operation.
            if ((chipId[0] == 0x6B && chipId[1] == 0xA0 && chipId[2] == 0x24 && chipId[3] == 0x77) ||
                    (chipId[0] == 0x6B && chipId[1] == 0xA0 && chipId[2] == 0x04 && chipId[3] == 0x77))
            {
                object oSiliconId;
                int iFamily, iRevisionID, iFlashSize, iEEPROMSize;
                int iSFlashSize, iSFlashRegions, iLFlashSize, iLFlashRegions, iLFlashProtSectors, iLSPCSectors;
                int cy_result = pp.PSoC6_GetSiliconID(out oSiliconId, out iFamily, out iRevisionID, out iFlashSize, out iEEPROMSize,
                    out iSFlashSize, out iSFlashRegions, out iLFlashSize, out iLFlashRegions, out iLFlashProtSectors, out iLSPCSectors, out m_sLastError);
                // If the silicon ID query fails, chipId keeps the JTAG ID and control falls
                // through to the PSoC3 default at the end.
                if (SUCCEEDED(cy_result))
                {
                    // If the COM call returns something other than a byte array, id is null and
                    // the next line throws; only AcquireChip catches that and returns E_FAIL
                    // (PSoC3_Program_Debugger has no try/catch).
                    byte[] id = oSiliconId as byte[];

                    chipId[0] = id[0];
                    chipId[1] = id[1];
                    chipId[2] = id[2];
                    chipId[3] = id[3];

                    // A PSoC6-path ID that does not match this test also falls through to the
                    // PSoC3 default rather than returning a PSoC6 handler.
                    if (id[0] == 0xe2 && id[3] == 0x00)
                    {
                        return m_PSoC6BLE2Ops;
                    }
                                        
                }

            }
            else
            {
                if ((chipId[0] == 0x0B && chipId[1] == 0xB1 && chipId[2] == 0x14 && chipId[3] == 0x77) ||
                    (chipId[0] == 0x0B && chipId[1] == 0xC1 && chipId[2] == 0x14 && chipId[3] == 0x77))
                {
                    object oSiliconId;
                    // Any failure or unmatched silicon ID on this path ends at the PSoC4 handler
                    // below, never at the final default.
                    int iResult = pp.PSoC4_GetSiliconID(out oSiliconId, out m_sLastError);
                    if (SUCCEEDED(iResult))
                    {
                        byte[] si = oSiliconId as byte[];

                        chipId[0] = si[0];
                        chipId[1] = si[1];
                        chipId[2] = si[2];
                        chipId[3] = si[3];

                        // The first silicon ID byte is compared against PANTHER_ID here, reusing
                        // the constant that the JTAG branch applies to the generation value.
                        if (si[0] == 0x03 && si[3] == 0x90)
                        {
                            return m_Gen4B2BOps;
                        }
                        else if (si[0] == PANTHER_ID)
                        {
                            // Only these five values of the last silicon ID byte select the FM0P
                            // handler; other values in this family fall back to PSoC4.
                            if ((si[3] == 0x11) || /* CY8C24x94 */
                            (si[3] == 0x23) || /* CY8C24x94B/CY8C24x23AXI */
                            (si[3] == 0x28) || /* CY8C24x23_CY8C24333_CY8C24793 */
                            (si[3] == 0xC3) || /* PSoC4 256K Line */
                            (si[3] == 0xC1) /* PSoC4 256K Line */)
                            {
                                return m_FM0pOps;
                            }
                        }
                    }
                    return m_PSoC4Ops;
                }
                else
                {

                    // This branch reads m_ChipID rather than the chipId parameter; the result is
                    // right only because every caller passes m_ChipID by ref.
                    int iFamily = ((m_ChipID[0] >> 4) & 0xf);

                    // For example m_ChipID starting 0x2E,0x1F gives iFamily 2 and generation 0xE1,
                    // which selects the PSoC5 ES2 handler.
                    int generation = GetGenerationByJtagID(m_ChipID);

                    // A LEOPARD generation is split only by IsPSoC3ES3; iFamily is not used for
                    // it.
                    if (generation == LEOPARD_ID)
                    {
                        // Select PSoC3 ES3 if it needs
                        if (IsPSoC3ES3(m_ChipID))
                            return m_PSoC3ES3Ops;
                        else
                            return m_PSoC3Ops;
                    }
                    else if (iFamily < 2 && generation == PANTHER_ID)
                    {
                        return m_PSoC5Ops;
                    }
                    else if (iFamily >= 2 && generation == PANTHER_ID)
                    {
                        // An unmatched generation, such as a Panther value with a failed test or
                        // any other value, ends at the PSoC3 handler below.
                        return m_PSoC5ES2Ops;
                    }
                }
            }

            // unknown generation, assume Leopard
            return m_PSoC3Ops;
        }

        int AcquireChip(out PSoCxOps PSoCOps, bool updateLedStatus = true)
        {
            // Steps run in a fixed order: optional LED reset, programmer capability check,
            // protocol-specific acquire and ID read, handler choice, PropagateParameters, and a
            // power query. Any failure is logged once in the catch and returns E_FAIL. The out
            // handler can still be non-null on failure, so callers test the code, not the handler.
            PSoCOps = null;
            int iResult;

            try
            {
                // Operations that set the progress LED pass false so this does not turn it back
                // off.
                if (updateLedStatus) SetProgrammingLedStatus(ProbeLedsStatus.Off);

                // Also sends the family code to the COM server through SetChipType, which must
                // happen before acquiring.
                iResult = CheckProgrammerCompatibility();
                if (!SUCCEEDED(iResult)) throw new Exception();

                object siliconID;
                switch (m_protocol)
                {
                    case enumInterfaces.eSWD:
                        iResult = pp.Acquire(out m_sLastError);
                        // ApplicationException marks a failed acquire, which the catch extends
                        // with a connection checklist; plain Exception is used for failures after
                        // acquire.
                        if (!SUCCEEDED(iResult)) throw new ApplicationException();
                        iResult = pp.GetSiliconId(out siliconID, out m_sLastError);
                        if (!SUCCEEDED(iResult)) throw new Exception();
                        m_ChipID = siliconID as byte[];

                        // This protocol always maps to the PSoC1 handler; the silicon ID is stored
                        // but not used for the choice.
                        PSoCOps = m_PSoC1Ops;
                        break;

                    case enumInterfaces.ePROPRIETARY_I2C: //TrueTouch Bridge case
                        // Connector selection's result is ignored; acquiring proceeds even if the
                        // version query failed.
                        SetTTBridgeConnector();
                        iResult = pp.DAP_Acquire(out m_sLastError);
                        if (!SUCCEEDED(iResult)) throw new ApplicationException();
                        iResult = pp.DAP_GetJtagID(out siliconID, out m_sLastError);
                        if (!SUCCEEDED(iResult)) throw new Exception();
                        m_ChipID = siliconID as byte[];
                        PSoCOps = GetOperationsByJtagID(ref m_ChipID);
                        break;

                    case enumInterfaces.SWD:
                    case enumInterfaces.eJTAG:
                        iResult = pp.DAP_Acquire(out m_sLastError);
                        if (!SUCCEEDED(iResult)) throw new ApplicationException();
                        iResult = pp.DAP_GetJtagID(out siliconID, out m_sLastError);
                        if (!SUCCEEDED(iResult)) throw new Exception();

                        // An all-zero four-byte ID triggers exactly one more acquire and ID read;
                        // a second all-zero ID is passed on to GetOperationsByJtagID, which ends
                        // at the PSoC3 default.
                        m_ChipID = siliconID as byte[];
                        //Could not get id by Acquire
                        if (m_ChipID != null && m_ChipID.Length >= 4 && m_ChipID[0] == 0x00 && m_ChipID[1] == 0x00 && m_ChipID[2] == 0x00 && m_ChipID[3] == 0x00)
                        {
                            //Try again
                            iResult = pp.DAP_Acquire(out m_sLastError);
                            if (!SUCCEEDED(iResult)) throw new ApplicationException();
                            iResult = pp.DAP_GetJtagID(out siliconID, out m_sLastError);
                            if (!SUCCEEDED(iResult)) throw new Exception();
                            m_ChipID = siliconID as byte[];

                        }

                        PSoCOps = GetOperationsByJtagID(ref m_ChipID);
                        break;

                    case enumInterfaces.eI2C:
                        m_sLastError = "I2C protocol isn't supported by ProgrammerLibrary";
                        iResult = E_FAIL;
                        throw new Exception();

                    default:
                        m_sLastError = "Selected protocol isn't supported by ProgrammerLibrary";
                        iResult = E_FAIL;
                        throw new Exception();
                }

                // Runs only after a handler is chosen, so every operation works on freshly copied
                // settings and the current m_ChipID.
                PropagateParameters(PSoCOps);

                int iPower;
                // The returned code is the power query's result; a success updates the UI, and a
                // failure is not logged.
                iResult = pp.GetPower(out iPower, out m_sLastError);
                if (SUCCEEDED(iResult))
                {
                    UpdatePowerStatus(iPower);
                }
            }
            catch (Exception e)
            {
                string msg = FormatErrorMsg();
                // Only acquire failures get the checklist; all other failures log just the
                // FormatErrorMsg text.
                ApplicationException appE = e as ApplicationException;

                if(appE != null)
                {
                    msg += "\r\nPlease, check the following items: " +
                    "\n - the connection between the programmer and the PSoC; " +
                    "\n - the correct programming protocol is selected; " +
                    "\n - the correct connector option is selected.";
                }

                AppendTextWithStyleToLog("", msg, false, LogRowType.Error);

                iResult = E_FAIL;
            }

            return iResult;
        }

        private int ReleaseChip()
        {
            // The error text is collected in a local and written to m_sLastError only on failure,
            // so a successful release keeps the operation's message. A failed release does replace
            // it, and no caller checks the returned code.
            int iResult;
            string errorMessage="";
            try
            {
                switch (m_protocol)
                {
                    case enumInterfaces.eSWD:
                        iResult = pp.ReleaseChip(out errorMessage);
                        if (!SUCCEEDED(iResult)) throw new Exception();
                        break;

                    // This protocol and the two DAP protocols share the same release call.
                    case enumInterfaces.ePROPRIETARY_I2C: 
                        iResult = pp.DAP_ReleaseChip(out errorMessage);
                        if (!SUCCEEDED(iResult)) throw new Exception();
                        break;

                    case enumInterfaces.SWD:
                    case enumInterfaces.eJTAG:
                        iResult = pp.DAP_ReleaseChip(out errorMessage);
                        if (!SUCCEEDED(iResult)) throw new Exception();
                        break;

                    case enumInterfaces.eI2C:
                        errorMessage = "'ReleaseChip' not implemented for I2C protocol";
                        iResult = E_FAIL;
                        throw new Exception();

                    default:
                        errorMessage = "'ReleaseChip' not implemented for selected protocol";
                        iResult = E_FAIL;
                        throw new Exception();
                }
            }
            catch
            {
                m_sLastError = errorMessage;
                iResult = E_FAIL;
            }

            return iResult;
        }

        private int CheckProgrammerCompatibility()
        {
            int iResult = 0;

            // Byte 3 of the capability array carries the support flags: bit 0 is tested for family
            // code 0 and bit 1 for family code 4.
            object capabilities;
            iResult = pp.GetProgrammerCapabilities (out capabilities, out m_sLastError);
            if (!SUCCEEDED (iResult)) return iResult;

            byte[] dataBytes = capabilities as byte[];

            // Family codes 1 to 3, and any code outside 0 to 4, pass without a firmware check.
            if (m_ActiveDevice.familyCode == 0) //PSoC1
            {
                if ((dataBytes [3] & 0x01) == 0) iResult = E_FAIL; //no PSoC1 support in firmware
            }
            else if ((m_ActiveDevice.familyCode == 1) ||
                (m_ActiveDevice.familyCode == 2) ||
                (m_ActiveDevice.familyCode == 3)) //PSoC 3/4/5
            {
                
            }
            else if (m_ActiveDevice.familyCode == 4) //AA_USBProbe
            {
                if ((dataBytes [3] & 0x02) == 0) iResult = E_FAIL; //no USB Probe support in firmware
            }

            // A failed capability query returns early above with the COM error; only a failed bit
            // test gets the unsupported-device message.
            if (!SUCCEEDED (iResult))
            {
                string errorMsg = "Selected device " + m_ActiveDevice.deviceName + " is not supported by this programmer";
                m_sLastError = errorMsg;
            }
            else
            {
                // On success the result of SetChipType becomes the return value.
                iResult = pp.SetChipType (m_ActiveDevice.familyCode, out m_sLastError);
            }

            return iResult;
        }

        private void UpdateJtagChain()
        {
            // Enumerates the JTAG chain and configures it only when exactly one device is found;
            // other counts, or a failed enumeration, leave the chain unchanged.
            object deviceList;
            string errMsg;

            int iResult = pp.JTAG_EnumerateDevices (out deviceList, out errMsg);

            if (SUCCEEDED (iResult))
            {
                string [] devices = deviceList as string [];
                if (devices.Length == 1)
                {
                    ushort [][] IrDr = new ushort [1][];
                    ushort [] dataIRDR = new ushort [2];
                    // Packed by SetJtagChainConfig into one word, 35<<16 + 4 = 0x00230004.
                    dataIRDR [0] = 35;
                    dataIRDR [1] = 4;

                    IrDr [0] = dataIRDR;

                    SetJtagChainConfig (0, IrDr);
                }
            }
        }
        #endregion

        #region IProgrammerParameters Members
        public void SetPPCOM(PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass pp)
        {
            // Replaces the COM object used by every later call; the handlers receive it again in
            // PropagateParameters.
            this.pp = pp;
        }

        public void SetHexFile(string hexFile)
        {
            m_sHexFile = hexFile;
        }

        public void SetFamily(string family)
        {
            m_ActiveDevice.familyName = family;
        }

        public void SetDevice(string device)
        {
            // familyName is an out argument of the device lookup, so this call replaces what
            // SetFamily stored; familyCode, pins, flash size and acquire modes come from the same
            // lookup.
            m_ActiveDevice.deviceName = device;

            object sids;
            long iOpResult = pp.GetDeviceInfo(m_ActiveDevice.deviceName, out m_ActiveDevice.familyName, out m_ActiveDevice.familyCode, out m_ActiveDevice.pins, out m_ActiveDevice.flashSize, out m_ActiveDevice.acquireModes, out sids, out m_sLastError);
            // On failure sIDs becomes an empty array rather than null, so callers can iterate it
            // safely.
            if (SUCCEEDED(iOpResult)) m_ActiveDevice.sIDs = sids as string[];
            else m_ActiveDevice.sIDs = new string[0];
        }

        public void SetAcquireMode(string mode)
        {
            // Cached and sent to the COM server at once; the COM result is dropped and only its
            // error text is kept in m_sLastError.
            m_sAcquireMode = mode;
            pp.SetAcquireMode(m_sAcquireMode, out m_sLastError);
        }

        public void SetVerification(bool verification)
        {
            m_bVerification = verification;
        }

        public void SetAutoChipDetection(bool state)
        {
            m_bAutoChipDetection = state;
        }

        public void SetProtocol(PP_COM_Wrapper.enumInterfaces protocol)
        {
            // Stored for AcquireChip and ReleaseChip, which branch on it, and pushed to the COM
            // server now; handlers get it again in PropagateParameters.
            m_protocol = protocol;
            pp.SetProtocol(protocol, out m_sLastError);
        }

        public void SetPortType(string portType)
        {
            // A static setter, so the value applies to all family handlers at once.
            PSoCxOps.SetPortType(portType);
        }

        public void SetProtocolClock(PP_COM_Wrapper.enumFrequencies clock)
        {
            // Updates three places: the local cache read by GetProtocolClock, the COM server, and
            // the static handler setting.
            m_clock = clock;
            pp.SetProtocolClock(clock, out m_sLastError);
            PSoCxOps.SetProtocolClock(clock);
        }

        public enumFrequencies GetProtocolClock()
        {
            return m_clock;
        }

        public void SetProtocolConnector(int connector)
        {
            // Only the cached value and COM server are updated; PropagateParameters does not pass
            // the connector to handlers.
            m_iConnector = connector;
            pp.SetProtocolConnector(m_iConnector, out m_sLastError);
        }

        public void SetStrict(int strict)
        {
            m_iStrict = strict;
        }

        public void SetAutoReset(int mode)
        {
            m_iAutoReset = mode;
            pp.SetAutoReset(mode, out m_sLastError);
        }

        public void SetPartialProgram(bool partialProgram)
        {
            m_bPartialProgram = partialProgram;
        }

        public void SetEraseFlash(bool eraseFlash)
        {
            this.m_bEraseFlash = eraseFlash;
        }

        public void SetClearEEPROM(bool clearEEPROM)
        {
            m_bClearEEPROM = clearEEPROM;
        }

        public void SetChipLock(bool chipLock)
        {
            m_bChipLockEnabled = chipLock;
        }

        public void SetJtagChainConfig(int selectedDevice, ushort [][] IrDr)
        {
            m_jtagChain.selectedDevice = selectedDevice;
            m_jtagChain.IrDr = IrDr;

            // Each device's two values are packed into one 32-bit word, the first in the high half
            // and the second in the low half. For example {35, 4} gives 0x00230004.
            int deviceCount = IrDr.GetLength (0);
            uint [] IrDrData = new uint [deviceCount];
            for (int i = 0; i < deviceCount; i++)
            {
                IrDrData [i] = ((uint) IrDr [i] [0] << 16) + IrDr [i] [1];
            }
            // The device index is cast to byte, so indexes above 255 wrap.
            pp.PSoC3_SetJtagChainConfig ((byte) selectedDevice, IrDrData, out m_sLastError);
        }

        public void SetReadHexFile(string fileName)
        {
            m_sReadToHexFile = fileName;
        }

        public void SetReadHexFileType(HexReadType fileType)
        {
            m_eHexReadType = fileType;
        }

        public void SetCreatorMode(bool isCreatorMode)
        {
            // Stored locally for PropagateParameters and the LED logic, and also set statically
            // for all handlers; GetCreatorMode reads the static copy.
            m_bCreatorMode = isCreatorMode;
            PSoCxOps.SetCreatorMode(isCreatorMode);
        }

        public void SetMemList(List<MemDescriptors.CyMemBase> memTypesList, bool isScannedFromHex)
        {
            // Stores the reference without copying, so later edits by the caller are visible here
            // and in the next handler.
            m_memTypesList = memTypesList;
            m_isMemTypesFromHex = isScannedFromHex;
        }

        public void GetMemList(out List<MemDescriptors.CyMemBase> memTypesList
            , out bool isScannedFromHex)
        {
            memTypesList = m_memTypesList;
            isScannedFromHex = m_isMemTypesFromHex;
        }

        public bool GetCustomChecksumIsIncludeRanges()
        {
            return m_CustomChecksumIsIncludeRanges;
        }

        public int SetCustomChecksumIsIncludeRanges(bool isIncludeRanges)
        {
            m_CustomChecksumIsIncludeRanges = isIncludeRanges;
            return S_OK;
        }

        public UInt32 GetCustomChecksumMask()
        {
            return m_CustomChecksumMask;
        }

        public int SetCustomChecksumMask(UInt32 mask)
        {
            m_CustomChecksumMask = mask;
            return S_OK;
        }

        public List<UInt32[]> GetCustomChecksumAddressRanges()
        {
            return m_CustomChecksumAddressRanges;
        }

        public int SetCustomChecksumAddressRanges(List<UInt32[]> addressRanges)
        {
            m_CustomChecksumAddressRanges = addressRanges;
            return S_OK;
        }

        public int GetCustomChecksumResults(out List<UInt32[]> checksumRanges, out UInt32[] checksumTotal)
        {
            // Returns the stored references; the caller sees the lists from the last
            // CustomChecksum run, and they are set even when that run failed.
            checksumRanges = m_CustomChecksumResultRanges;
            checksumTotal = m_CustomChecksumResultTotal;

            bool isOk = (checksumRanges != null) && (checksumRanges.Count > 0) && (checksumTotal != null) && (checksumTotal.Length > 0);
            if (!isOk)
            {
                return E_FAIL;
            }
            return S_OK;
        }

        public int GetOpenedPort(out string port)
        {
            // Always returns a success code: a missing COM object or a failed query is turned into
            // S_OK with an empty port, so callers check the port string instead.
            int iResult = E_FAIL;
            port = string.Empty;
            if (pp != null)
            {
                iResult = pp.GetOpenedPort(out port, out this.m_sLastError);
            }
            if (!SUCCEEDED(iResult))
            {
                port = string.Empty;
                iResult = S_OK;
            }
            return iResult;

        }
        #endregion

        #region Operations
        public int CheckSum()
        {
            // The progress LED is set before acquiring, which is why AcquireChip is told not to
            // reset the LEDs.
            SetProgrammingLedStatus(ProbeLedsStatus.Progress);
            
            PSoCxOps PSoCOps;

            int iResult = AcquireChip(out PSoCOps, false);
            if (SUCCEEDED(iResult))
            {
                List<MemDescriptors.CyMemBase> tl;
                bool ish;
                GetMemList(out tl, out ish);
                // With no memory list, the hex file is scanned and the UI is told to select
                // defaults. The new list is pushed to the handler directly because
                // PropagateParameters already gave it the old, empty one.
                if ((tl == null) || (tl.Count == 0))
                {
                    ScanMemListFromHex(out tl);
                    UpdateMemList(tl, true, true);
                    PSoCOps.SetMemTypesList(tl);
                    PSoCOps.SetIsMemTypesFromHex(true);
                }

                iResult = PSoCOps.CheckSum();
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }

                // Copied whether or not the checksum succeeded.
                m_usChecksum = PSoCOps.m_usChecksum;
            }

            // Release runs even when acquire failed, and a failing release replaces m_sLastError.
            ReleaseChip();
            
            SetProgrammingLedStatus(ProbeLedsStatus.Off);
            
            return iResult;
        }

        public int Read()
        {
            SetProgrammingLedStatus(ProbeLedsStatus.Progress);

            PSoCxOps PSoCOps;
            int iResult = AcquireChip(out PSoCOps, false);

            if (SUCCEEDED(iResult))
            {
                iResult = PSoCOps.Read();
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }

                // Runs after a failed read too, so the read fields reflect whatever the handler
                // holds.
                SetReadResult(PSoCOps);
            }

            // Always runs, so the chip is released on every path through the method.
            ReleaseChip();
            
            SetProgrammingLedStatus(ProbeLedsStatus.Off);
            
            return iResult;
        }

        public int ReadToHex()
        {
            SetProgrammingLedStatus(ProbeLedsStatus.Progress);

            PSoCxOps PSoCOps;
            int iResult = AcquireChip(out PSoCOps, false);

            if (SUCCEEDED(iResult))
            {
                iResult = PSoCOps.ReadToHex();
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }
                else
                {
                    // Shown only after a successful read in the raw format, as a warning rather
                    // than an error.
                    if (m_eHexReadType == HexReadType.RawIntel)
                    {
                        AppendTextWithStyleToLog("", "PSoC Programmer only supports programming devices using Vendor Compatible Intel Hex file format", false, LogRowType.Warning);
                    }

                }

                SetReadResult(PSoCOps);
            }

            ReleaseChip();
            
            SetProgrammingLedStatus(ProbeLedsStatus.Off);
            
            return iResult;
        }

        public int ScanMemListFromHex(out List<MemDescriptors.CyMemBase> memTypesList)
        {
            // Parses m_sHexFile with the same COM object; creator mode is passed to the parser as
            // well.
            MemDescriptors.CyMemParser cyMemParser = new MemDescriptors.CyMemParser(pp);
            int iResult = cyMemParser.GetMemTypesListFromHex(m_sHexFile, m_bCreatorMode, out memTypesList, out m_sLastError);
            if (SUCCEEDED(iResult))
            {
                // On success the scanned list becomes the shared list and is marked as coming from
                // the hex; on failure the stored list is unchanged but the out list is still
                // returned.
                m_memTypesList = memTypesList;
                m_isMemTypesFromHex = true;
            }
            else
            {
                // Falls back to "Failed" when the parser left no message.
                string sError = (string.IsNullOrEmpty(m_sLastError) ? "Failed" : m_sLastError);
                AppendTextWithStyleToLog("", sError, false, LogRowType.Error);
            }
            return iResult;
        }

        public int Verify()
        {
            // Same sequence as CheckSum: progress LED, acquire, scan the hex if the list is empty,
            // run, release, LEDs off.
            SetProgrammingLedStatus(ProbeLedsStatus.Progress);
            
            PSoCxOps PSoCOps;
            
            int iResult = AcquireChip(out PSoCOps, false);
            if (SUCCEEDED(iResult))
            {
                List<MemDescriptors.CyMemBase> tl;
                bool ish;
                GetMemList(out tl, out ish);
                if ((tl == null) || (tl.Count == 0))
                {
                    ScanMemListFromHex(out tl);
                    UpdateMemList(tl, true, true);
                    PSoCOps.SetMemTypesList(tl);
                    PSoCOps.SetIsMemTypesFromHex(true);
                }                
                
                iResult = PSoCOps.Verify();
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }
            }

            ReleaseChip();
            
            SetProgrammingLedStatus(ProbeLedsStatus.Off);
            
            return iResult;
        }

        public int PSoC3_Program_Debugger()
        {
            // This path does not use AcquireChip, so the LEDs are reset here and the capability
            // check and ReleaseChip are skipped.
            SetProgrammingLedStatus(ProbeLedsStatus.Off);
            SetProgrammingLedStatus(ProbeLedsStatus.Progress);

            object siliconID;
            // Reads the ID from a chip the caller has already acquired; no acquire is done here.
            int iResult = pp.DAP_GetJtagID(out siliconID, out m_sLastError);
            if (!SUCCEEDED(iResult))
            {
                // Failure is reported through the IGenProg event with code 100 and the COM error
                // text, as well as through the return value.
                UpdateIGenProg(100, m_sLastError);
                SetProgrammingLedStatus(ProbeLedsStatus.Off);
                return iResult;
            }
            m_ChipID = siliconID as byte[];

            // Passes m_ChipID by reference, so a PSoC4 or PSoC6 silicon ID replaces the JTAG ID
            // before it is propagated.
            PSoCxOps PSoCOps = GetOperationsByJtagID(ref m_ChipID);

            PropagateParameters(PSoCOps);

            List<MemDescriptors.CyMemBase> pl;
            bool ish;
            GetMemList(out pl, out ish);
            if ((pl == null) || (pl.Count == 0))
            {
                ScanMemListFromHex(out pl);
                UpdateMemList(pl, true, true);
                PSoCOps.SetMemTypesList(pl);
                PSoCOps.SetIsMemTypesFromHex(true);
            }

            iResult = PSoCOps.PSoC3_Program_Debugger();

            // Unlike the read and erase operations, this ends with a success or fail LED.
            SetProgrammingLedStatus(SUCCEEDED(iResult) ? ProbeLedsStatus.Success : ProbeLedsStatus.Fail);

            // Keeps that LED from being cleared by OnClosePort.
            if (m_bCreatorMode)
            {
                m_preserveLedStatus = true;
            }

            return iResult;
        }

        public int Program()
        {
            // Same acquire and memory-list preparation as Verify, but the final LED shows success
            // or failure instead of going off.
            SetProgrammingLedStatus(ProbeLedsStatus.Progress);

            PSoCxOps PSoCOps;
            int iResult = AcquireChip(out PSoCOps, false);
            if (SUCCEEDED(iResult))
            {
                List<MemDescriptors.CyMemBase> pl;
                bool ish;
                GetMemList(out pl, out ish);
                if ((pl == null) || (pl.Count == 0))
                {
                    ScanMemListFromHex(out pl);
                    UpdateMemList(pl, true, true);
                    PSoCOps.SetMemTypesList(pl);
                    PSoCOps.SetIsMemTypesFromHex(true);
                }                                

                // Memory Types Scan Device info        
                AppendTextWithStyleToLog("Memory Types Scan Device Finished", "", true, LogRowType.Regular);

                iResult = PSoCOps.Program();
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }
            }

            ReleaseChip();

            // Shows the status of the program step; a failed acquire also lands here as Fail.
            SetProgrammingLedStatus(SUCCEEDED(iResult) ? ProbeLedsStatus.Success : ProbeLedsStatus.Fail);

            if (m_bCreatorMode)
            {
                m_preserveLedStatus = true;
            }

            return iResult;
        }

        public int ScanMemListFromDevice(out List<MemDescriptors.CyMemBase> memTypesList)
        {
            // Starts with an empty list, so a failed acquire still gives the caller a non-null
            // list.
            memTypesList = new List<MemDescriptors.CyMemBase>();
            PSoCxOps PSoCOps;
            // Uses the default LED reset, so the LEDs go off and no progress status is shown for
            // this query.
            int iResult = AcquireChip(out PSoCOps);
            if (SUCCEEDED(iResult))
            {
                iResult = PSoCOps.ScanMemListFromDevice(out memTypesList);
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }
                
                // The scanned list replaces the shared list even when the scan failed, and it is
                // marked as not from the hex.
                m_isMemTypesFromHex = false;
                m_memTypesList = memTypesList;
            }

            ReleaseChip();
            
            return iResult;
        }

        public int EraseAll()
        {
            // Erase does not need the memory list, so no hex scan happens here.
            SetProgrammingLedStatus(ProbeLedsStatus.Progress);

            PSoCxOps PSoCOps;
            int iResult = AcquireChip(out PSoCOps, false);
            if (SUCCEEDED(iResult))
            {
                iResult = PSoCOps.EraseAll();
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }
            }

            ReleaseChip();
            
            SetProgrammingLedStatus(ProbeLedsStatus.Off);
            
            return iResult;
        }

        public int EraseBlock(int blockId, int bankId)
        {
            SetProgrammingLedStatus(ProbeLedsStatus.Progress);

            PSoCxOps PSoCOps;
            int iResult = AcquireChip(out PSoCOps, false);
            if (SUCCEEDED(iResult))
            {
                // Block and bank IDs are passed through unchecked; the handler decides what is
                // valid.
                iResult = PSoCOps.EraseBlock(blockId, bankId);
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }
            }

            ReleaseChip();
            
            SetProgrammingLedStatus(ProbeLedsStatus.Off);
            
            return iResult;
        }

        public int CustomChecksum()
        {
            SetProgrammingLedStatus(ProbeLedsStatus.Progress);

            PSoCxOps PSoCOps;
            int iResult = AcquireChip(out PSoCOps, false);
            if (SUCCEEDED(iResult))
            {
                iResult = PSoCOps.CustomChecksum();
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }
                // Results are copied even when the checksum failed, so GetCustomChecksumResults
                // can report E_FAIL for an empty result.
                m_CustomChecksumResultRanges = PSoCOps.m_CustomChecksumResultRanges;
                m_CustomChecksumResultTotal = PSoCOps.m_CustomChecksumResultTotal;
            }

            ReleaseChip();
            
            SetProgrammingLedStatus(ProbeLedsStatus.Off);
            
            return iResult;
        }

        public int Patch()
        {
            // Same flow as Verify but calls the handler's Patch and ends with the LEDs off.
            SetProgrammingLedStatus(ProbeLedsStatus.Progress);

            PSoCxOps PSoCOps;
            int iResult = AcquireChip(out PSoCOps, false);
            if (SUCCEEDED(iResult))
            {
                List<MemDescriptors.CyMemBase> pl;
                bool ish;
                GetMemList(out pl, out ish);
                if ((pl == null) || (pl.Count == 0))
                {
                    ScanMemListFromHex(out pl);
                    UpdateMemList(pl, true, true);
                    PSoCOps.SetMemTypesList(pl);
                    PSoCOps.SetIsMemTypesFromHex(true);
                }
               
                iResult = PSoCOps.Patch();
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }
            }

            ReleaseChip();
            
            SetProgrammingLedStatus(ProbeLedsStatus.Off);        

            return iResult;
        }

        public int GetSocketChip(out string familyName, out string deviceName, out int flashSize)
        {
            // Outputs start as empty values so they stay defined when acquiring fails.
            familyName = "";
            deviceName = "";
            flashSize = 0;
            PSoCxOps PSoCOps;
            // Like the other queries, this uses the default LED reset and ends with no LED change.
            int iResult = AcquireChip(out PSoCOps);
            if (SUCCEEDED(iResult))
            {
                iResult = PSoCOps.GetSocketChip(out familyName, out deviceName, out flashSize);
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }
            }

            ReleaseChip();
            return iResult;
        }

        public int GetSiliconId(out byte[] siliconId, out int revisionId)
        {
            // siliconId stays null and revisionId 0 unless the handler call succeeds in filling
            // them.
            siliconId = null;           
            revisionId = 0;
            PSoCxOps PSoCOps;
            int iResult = AcquireChip(out PSoCOps);
            if (SUCCEEDED(iResult))
            {
                iResult = PSoCOps.GetSiliconId(out siliconId, out revisionId);
                if (!SUCCEEDED(iResult))
                {
                    m_sLastError = PSoCOps.GetLastError();
                }
            }

            ReleaseChip();
            return iResult;
        }

        #endregion

        #region Other
        public string GetLastError()
        {
            // Holds the last message from any COM call, handler or release; a later step can
            // overwrite an earlier error.
            return m_sLastError;
        }
        public bool GetCreatorMode()
        {
            // Returns the static handler setting made by SetCreatorMode, not the local
            // m_bCreatorMode field.
            return PSoCxOps.GetCreatorMode();
        }
        #endregion
    }    
}
