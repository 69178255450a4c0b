/*
 * Drives identify, erase, program, verify, patch, read, read-to-hex and checksum operations on FM0
 * parts through the pp wrapper. Every operation that touches flash first runs IdentifyChip, which
 * sets m_ActiveDevice from the chip's silicon ID and the device database; operations that compare
 * against an image also load it, which sets hexImageSize. FM0p_GetTotalFlashRowsCount turns a byte
 * count into rows from that size and the family, and sets flagOfCrane, which the program and
 * verify loops read to shorten the last row by 16 bytes. Row writes and sector patches need the
 * RAM flash loader started before them and released with FL_UnInit after. Read fills m_UserFlash
 * for PrintReadFlash_Del, which ReadToHex swaps to save a hex file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Xml.Schema;
using System.IO;
using System.Threading;
using System.Reflection;
using ProgrammerLibrary.MemDescriptors;

namespace ProgrammerLibrary
{
    /// <summary>
    /// Most public operations wrap their steps in a try block. The pp calls return int codes that
    /// are tested with SUCCEEDED, and failures become ApplicationException or Exception. The catch
    /// blocks map both to CYRET_ERR_GENERAL and log either a fixed text or FormatErrorMsg().
    /// </summary>
    class Fm0POps : PSoCxOps
    {
        #region Supported devices
        /// <summary>
        /// GetSiliconId reports this value as the revision on success and on failure alike, so
        /// callers get no revision data from this class.
        /// </summary>
        private const byte IGNORE_REVISION_ID = 0;
        #endregion Supported devices

        #region Internal Constants

        /// <summary>
        /// Passed as the second argument of every GetDeviceListBySiliconID call in this class.
        /// </summary>
        private const byte SEARCH_ALL_DEVICES = 0;
        /// <summary>
        /// Local aliases of the base-class result codes, so SUCCEEDED and the callers treat them as
        /// S_OK and E_FAIL.
        /// </summary>
        private const int SUCCESS = S_OK;
        private const int CYRET_ERR_GENERAL = E_FAIL;

        /// <summary>
        /// Family names as returned by GetDeviceInfo into m_ActiveDevice. GetFlashBank matches them
        /// exactly, while the program, verify, erase and patch paths only test
        /// familyName.Contains(CRANE_FAMILY_NAME).
        /// </summary>
        private const string VOLANS_FAMILY_NAME = "S6E1Axx";
        private const string BERRYPECKER_FAMILY_NAME = "S6E1Bxx";
        private const string CRANE_FAMILY_NAME = "S6E1Cxx";
        /// <summary>
        /// Sector bounds for the VOLANS_FAMILY_NAME family: three 8192-byte sectors, then
        /// 32768-byte ones. GetFlashBank ends each table at the part's flash size, so 57344
        /// (0xE000) or 90112 (0x16000) also closes the last sector.
        /// </summary>
        private const int  FLASH_SECTOR_SA0_VO = 0;
        private const int  FLASH_SECTOR_SA1_VO = 8192;
        private const int  FLASH_SECTOR_SA2_VO = 16384;
        private const int  FLASH_SECTOR_SA3_VO = 24576;
        private const int  FLASH_SECTOR_SA4_VO = 57344;
        private const int  FLASH_SECTOR_SA5_VO = 90112;
        
        /// <summary>
        /// Sector bounds for the CRANE_FAMILY_NAME family. Each bound past zero sits 16 bytes below
        /// the matching power-of-two offset, for example 8176 = 8192 - 16 and 32752 = 32768 - 16.
        /// Sector 0 is therefore 8176 bytes and the others are 8192 or 32768 bytes, and the last
        /// bound (65520 or 131056) is the flash size GetFlashBank checks.
        /// </summary>
        private const int  FLASH_SECTOR_SA0_CR = 0;
        private const int  FLASH_SECTOR_SA1_CR = 8176;
        private const int  FLASH_SECTOR_SA2_CR = 16368;
        private const int  FLASH_SECTOR_SA3_CR = 24560;
        private const int  FLASH_SECTOR_SA4_CR = 32752;
        private const int  FLASH_SECTOR_SA5_CR = 65520;
        private const int  FLASH_SECTOR_SA6_CR = 98288;
        private const int  FLASH_SECTOR_SA7_CR = 131056;
        
        /// <summary>
        /// Sector bounds for the BERRYPECKER_FAMILY_NAME family: six 8192-byte sectors up to 49152,
        /// then 65536-byte sectors. 311296 is 0x4C000 and 573440 is 0x8C000, the two flash sizes
        /// GetFlashBank accepts for this family.
        /// </summary>
        private const int  FLASH_SECTOR_SA0_BP = 0;
        private const int  FLASH_SECTOR_SA1_BP = 8192;
        private const int  FLASH_SECTOR_SA2_BP = 16384;
        private const int  FLASH_SECTOR_SA3_BP = 24576;
        private const int  FLASH_SECTOR_SA4_BP = 32768;
        private const int  FLASH_SECTOR_SA5_BP = 40960;
        private const int  FLASH_SECTOR_SA6_BP = 49152;
        private const int  FLASH_SECTOR_SA7_BP = 114688;
        private const int  FLASH_SECTOR_SA8_BP = 180224;
        private const int  FLASH_SECTOR_SA9_BP = 245760;
        private const int  FLASH_SECTOR_SA10_BP = 311296;
        private const int  FLASH_SECTOR_SA11_BP = 376832;
        private const int  FLASH_SECTOR_SA12_BP = 442368;
        private const int  FLASH_SECTOR_SA13_BP = 507904;
        private const int  FLASH_SECTOR_SA14_BP = 573440;
     
        #region Flash loaders
        /// <summary>
        /// Loader image file names, one per seven-character device prefix. GetFlashLoaderFileName
        /// picks one, and it is read from the FlashLoaders folder beside the assembly.
        /// </summary>
        private const string FL_S6E1A11X0A = "S6E1A11X0A.bin";
        private const string FL_S6E1A12X0A = "S6E1A12X0A.bin";
        private const string FL_S6E1B34XHA = "S6E1B34XHA.bin";
        private const string FL_S6E1B36XHA = "S6E1B36XHA.bin";
        private const string FL_S6E1B84XHA = "S6E1B84XHA.bin";
        private const string FL_S6E1B86XHA = "S6E1B86XHA.bin";
        private const string FL_S6E1C11X0  = "S6E1C11X0.bin";
        private const string FL_S6E1C12X0  = "S6E1C12X0.bin";
        private const string FL_S6E1C31X0  = "S6E1C31X0.bin";
        private const string FL_S6E1C32X0  = "S6E1C32X0.bin";
        #endregion Flash loaders

        #endregion Internal Constants

        #region Private Variables

        /// <summary>
        /// Flash contents read by ReadFlashArrays, sized to the requested byte count;
        /// PrintReadArrays or HexDumpReadFlash consume it after Read.
        /// </summary>
        internal byte[] m_UserFlash;
        /// <summary>
        /// Set only by FM0p_GetTotalFlashRowsCount, when its row count includes a 16-byte-short
        /// last row. The program and verify loops in Program shrink that last row only when this is
        /// true.
        /// </summary>
        bool flagOfCrane = false;
        /// <summary>
        /// Byte size of the hex image, written by the ReadHexFile and HEX_ReadFile calls in
        /// Program, Verify, Patch and CheckSum. FM0p_GetTotalFlashRowsCount compares it with the
        /// device flash size, so the image must be loaded before rows are counted.
        /// </summary>
        int hexImageSize = 0;
        /// <summary>
        /// Action Read runs once the flash has been read: PrintReadArrays by default, and
        /// HexDumpReadFlash while ReadToHex is running.
        /// </summary>
        protected DelegateNoParam PrintReadFlash_Del;

        #endregion Private Variables

        /// <summary>
        /// Milliseconds since system start from Environment.TickCount. The int wraps to negative
        /// after about 24.9 days of uptime, so differences between two readings stay usable but
        /// absolute values may not.
        /// </summary>
        public static int GetTickCount() { return Environment.TickCount; }

        #region Constructor
        /// <summary>
        /// The default post-read action logs the read flash as a hex dump.
        /// </summary>
        public Fm0POps()
        {
            PrintReadFlash_Del = new DelegateNoParam(PrintReadArrays);
        }
        #endregion Constructor
        #region Annotated Methods From IProgrammer
        protected override int GetSiliconIdMsg(out string idMsg, out string errMsg, bool doShortMsg = false)
        {
            byte[] sIDBytes = GetChipID();
         
            // The ID bytes are read as: bytes 0–1 give the silicon ID, byte 3 the family, and byte
            // 2 holds the major and minor revision in its high and low nibbles.
            idMsg = string.Format("Silicon: {0:X4}, Family: {1:X2}, Major Rev: @{2}, Minor Rev: @{3}", (ushort)(sIDBytes[0] << 8 | sIDBytes[1]),
                                                     sIDBytes[3], (sIDBytes[2] >> 4) & (0x0F), (sIDBytes[2]) & (0x0F));
            // An empty errMsg means CheckDeviceCompatibilityBySiliconID logs no error line for
            // this call.
            errMsg = string.Empty;
            
            return SUCCESS;
        }

        /// <summary>
        /// Get socket chip info
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="deviceName"></param>
        /// <param name="flashSize"></param>
        /// <returns></returns>
        public override int GetSocketChip(out string familyName, out string deviceName, out int flashSize)
        {
            int returnValue;
            // Each call re-reads the chip ID and queries the device database again.
            // FM0p_GetTotalFlashRowsCount, GetFlashBank and the program, verify, erase and patch
            // setups call this repeatedly, and each call redoes detection.
            try
            {
                // The detection result is stored in m_ActiveDevice, so each call may change the
                // active device.
                returnValue = AutoChipDetectionBySiliconID(out m_ActiveDevice);
                if (!SUCCEEDED(returnValue))
                {
                    // Any failure, thrown or returned, reports "Not Detected" with size 0.
                    throw new Exception();
                }
                // The names and size come from the database entry picked for the chip, not from
                // the chip itself.
                familyName = m_ActiveDevice.familyName;
                deviceName = m_ActiveDevice.deviceName;
                flashSize = m_ActiveDevice.flashSize;
            }
            catch
            {
                familyName = "Not Detected";
                deviceName = "Not Detected";
                flashSize = 0;
                returnValue = CYRET_ERR_GENERAL;
            }
            return returnValue;
        }

        /// <summary>
        /// Get the silicon id to host
        /// </summary>
        /// <param name="siliconId"></param>
        /// <param name="revisionId"></param>
        /// <returns></returns>
        public override int GetSiliconId(out byte[] siliconId, out int revisionId)
        {
            // The raw ID bytes from GetChipID are returned unchanged; on any exception siliconId
            // is null and the code is CYRET_ERR_GENERAL.
            int returnValue = SUCCESS;
            try
            {
                siliconId = GetChipID();
                revisionId = IGNORE_REVISION_ID;
            }
            catch
            {
                siliconId = null;
                revisionId = IGNORE_REVISION_ID;
                returnValue = CYRET_ERR_GENERAL;
            }
            return returnValue;
        }
        #endregion Annotated Methods From IProgrammer

        #region Protected Methods
        /// <summary>
        /// Runs before every flash operation. With auto detection on, m_ActiveDevice is replaced by
        /// the device found for the chip's silicon ID, and flashSize is that device's size. With it
        /// off, the user-selected m_ActiveDevice must match the chip, and flashSize comes from
        /// GetFlashSize_via_SiliconID. Hard failures throw for the caller's catch, while a
        /// non-array or ambiguous device list returns CYRET_ERR_GENERAL without throwing.
        /// </summary>
        protected int IdentifyChip(ID_TYPE idType, out int flashSize)
        {
            int returnValue = SUCCESS;
            if (m_bAutoChipDetection)
            {
                //Automatic device detection
                if (idType == ID_TYPE.SILICON_ID)
                {
                    returnValue = AutoChipDetectionBySiliconID(out  m_ActiveDevice);

                    if (!SUCCEEDED(returnValue))
                    {
                        throw new ApplicationException();
                    }
                }
                else
                {
                    // Only ID_TYPE.SILICON_ID is handled; any other type is refused in both modes
                    // after its message goes to the progress display.
                    UpdateIGenProg(11, "Cannot check the device ID Cortex-M0/M0+ devices in JTAG mode.");
                    throw new ApplicationException();
                }

                // flashSize is taken before the candidate list is checked, so the out value is set
                // even on the error returns below.
                flashSize = m_ActiveDevice.flashSize;

                byte[] sIDBytes = GetChipID();
                object rawList;

                // The list is fetched again only to count how many devices share this silicon ID;
                // AutoChipDetectionBySiliconID has already picked one of them.
                returnValue = pp.GetDeviceListBySiliconID(sIDBytes, SEARCH_ALL_DEVICES, out rawList, out m_lastError);

                if (!SUCCEEDED(returnValue))
                {
                    throw new ApplicationException();
                }
                string[] devList = rawList as string[];

                // A result that is not a string array ends identification with an error and no log
                // line.
                if (devList == null)
                    return CYRET_ERR_GENERAL;

                // Several candidate devices are accepted only in creator mode. Otherwise
                // identification fails, because auto detection can't pick one.
                if (devList.Length == 1 || PSoCxOps.GetCreatorMode())
                {
                     // The chosen device is logged and passed to UpdateChipName only when
                     // identification is accepted.
                     AppendTextWithStyleToLog(string.Empty, String.Format("Automatically Detected Device: {0}", m_ActiveDevice.deviceName), false, LogRowType.Regular);
                     UpdateChipName(m_ActiveDevice.familyName, m_ActiveDevice.deviceName);
                }
                else
                {
                    return CYRET_ERR_GENERAL;
                }
            }
            else
            {
                // Manual mode: the chosen device is kept and only checked against the chip.
                if (idType == ID_TYPE.SILICON_ID)
                {
                    returnValue = CheckDeviceCompatibilityBySiliconID();
                    if (!SUCCEEDED(returnValue))
                    {
                        UpdateIGenProg(11, ERR_FAILED_CHECK_DEVICE_ID);
                        throw new ApplicationException();
                    }

                    bool podFlashSizeTweak = false;

                    // Here the flash size comes from the silicon ID lookup, not from
                    // m_ActiveDevice.
                    returnValue = GetFlashSize_via_SiliconID(out flashSize,out podFlashSizeTweak);
                    if (!SUCCEEDED(returnValue))
                    {
                        throw new Exception();
                    }
                }
                else
                {
                    UpdateIGenProg(11, "Cannot check the device ID Cortex-M0/M0+ devices in JTAG mode.");
                    throw new ApplicationException();
                }
            }
            return returnValue;
        }

        // Auto-detect device based on Silicon ID
        protected int AutoChipDetectionBySiliconID(out ActiveDevice detectedDevice)
        {
            // The caller passes m_ActiveDevice itself as detectedDevice, so the chosen name is
            // kept before detectedDevice is cleared.
            string activeDeviceName = m_ActiveDevice.deviceName;
            detectedDevice = new ActiveDevice();
            detectedDevice.flashSize = 0;

            byte[] sIDBytes = GetChipID();

            //Get device list
            object rawList;
            // A failed lookup means the ID has no database entry. It is logged as an error, and
            // the failure code is returned with detectedDevice still empty.
            int returnValue = pp.GetDeviceListBySiliconID(sIDBytes, SEARCH_ALL_DEVICES, out rawList, out m_lastError);

            if (!SUCCEEDED(returnValue))
            {
                AppendTextWithStyleToLog(string.Empty, String.Format("Detected SiliconID: {0} is not in database", ConvertSiliconID_2_String(sIDBytes)), false, LogRowType.Error);
                return returnValue;
            }

            string[] devList = rawList as string[];
            object sIDs;
            if (devList != null)
            {
                // The warning lines are logged in reverse, with the heading last, so they may read
                // correctly in a log that shows newest entries on top.
                if (devList.Length > 1 && !PSoCxOps.GetCreatorMode() && m_bAutoChipDetection)
                {
                    AppendTextWithStyleToLog(string.Empty, "Disable Auto Detection and select the correct device manually. Ensure that the flash size of the selected device and hex file match.", false, LogRowType.Warning);
                    for (int devCnt = devList.GetLowerBound(0); devCnt <= devList.GetUpperBound(0); devCnt++)
                    {
                        AppendTextWithStyleToLog(string.Empty, devList[devCnt], false, LogRowType.Warning);
                    }
                    AppendTextWithStyleToLog("WARNING!", "PSoC Programmer has detected that the connected device is from the next list, but cannot recognize which exactly:", false, LogRowType.Warning);
                }

                for (int devCnt = devList.GetLowerBound(0); devCnt <= devList.GetUpperBound(0); devCnt++)
                {
                    // Both callers pass m_ActiveDevice as detectedDevice, so a failure here
                    // returns with m_ActiveDevice holding only what was copied from earlier
                    // candidates.
                    int familyCode, pins, flashSize, acquireModes;
                    string familyName;
                    returnValue = pp.GetDeviceInfo(devList[devCnt], out familyName, out familyCode, out pins, out flashSize, out acquireModes, out sIDs, out m_lastError);
                    
                    if (!SUCCEEDED(returnValue))
                    {
                        return returnValue;
                    }
                    
                    // The candidate with the largest flash is preferred, unless the previously
                    // active device is in the list; in that case it is picked and the search
                    // stops.
                    if (flashSize > detectedDevice.flashSize)
                    {
                        detectedDevice.acquireModes = acquireModes;
                        detectedDevice.deviceName = devList[devCnt];
                        detectedDevice.familyCode = familyCode;
                        detectedDevice.familyName = familyName;
                        detectedDevice.flashSize = flashSize;
                        detectedDevice.pins = pins;
                        detectedDevice.sIDs = sIDs as string[];
                    }
                    
                    //If previously active device is in devList, stop search and mark it as active
                    if (devList[devCnt] == activeDeviceName)
                    {
                        detectedDevice.acquireModes = acquireModes;
                        detectedDevice.deviceName = devList[devCnt];
                        detectedDevice.familyCode = familyCode;
                        detectedDevice.familyName = familyName;
                        detectedDevice.flashSize = flashSize;
                        detectedDevice.pins = pins;
                        detectedDevice.sIDs = sIDs as string[];
                        break;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Check Is acquired Device compatible with desired one(m_ActiveDevice) by sID
        /// </summary>
        private int CheckDeviceCompatibilityBySiliconID() 
        {
            // Confirms that the user-selected m_ActiveDevice fits the chip: each silicon ID string
            // stored for that device is parsed and compared byte for byte with GetChipID. A match
            // logs the chip's ID text. No match logs the database devices that do carry the chip's
            // ID, then the mismatch, and returns CYRET_ERR_GENERAL with m_lastError set.
            object sIDs; string strfamllyName; int familiCode; int pins; int flashSize; int acquireModes; string errMsg_ss;
            int returnValue = pp.GetDeviceInfo(m_ActiveDevice.deviceName, out strfamllyName, out familiCode, out pins, out flashSize, out acquireModes, out sIDs, out m_lastError);

            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }

            //Parce device silicon id
            bool res = false;
            string[] SIDs = sIDs as string[];
            byte[] chipSiliconID = GetChipID();
            if (SIDs != null)
            {
                // The first stored ID that matches ends the search.
                for (int sidCnt = SIDs.GetLowerBound(0); sidCnt <= SIDs.GetUpperBound(0); sidCnt++)
                {
                    byte[] fromDbSiliconID = ConvertSiliconID_2_ByteArray(SIDs[sidCnt]);
                    if (Is_SiliconIDs_Compatible(fromDbSiliconID, chipSiliconID))
                    {
                        res = true;
                        break;
                    }
                }
            }
           
            if (res)
            {
                string idMsg;
                returnValue = GetSiliconIdMsg(out idMsg, out errMsg_ss);
                if (!string.IsNullOrEmpty(errMsg_ss))
                {
                    AppendTextWithStyleToLog(string.Empty, errMsg_ss, false, LogRowType.Error);
                }
                if (!string.IsNullOrEmpty(idMsg))
                {
                    AppendTextWithStyleToLog(string.Empty, idMsg, false, LogRowType.Regular);
                }
                if (!SUCCEEDED(returnValue))
                {
                    m_lastError = string.IsNullOrEmpty(errMsg_ss) ? ERR_FAILED_CHECK_DEVICE_ID : errMsg_ss;
                    UpdateIGenProg(11, m_lastError);
                }
            }
            else
            {
                object rawList;
                returnValue = pp.GetDeviceListBySiliconID(chipSiliconID, SEARCH_ALL_DEVICES, out rawList, out m_lastError);
                if (SUCCEEDED(returnValue))
                {
                    string[] devList = rawList as string[];
                    if (devList != null)
                    {
                        // Candidates are logged first and the "Matching Devices:" heading after
                        // them, the same reverse order used in AutoChipDetectionBySiliconID.
                        for (int i = devList.GetLowerBound(0); i < devList.GetLength(0); i++)
                        {
                            AppendTextWithStyleToLog(string.Empty, devList[i], false, LogRowType.Regular);
                        }
                        AppendTextWithStyleToLog(string.Empty, "Matching Devices: ", false, LogRowType.Regular);
                    }
                    else
                    {
                        AppendTextWithStyleToLog("WARNING!", "Is not in database", false, LogRowType.Warning);
                    }
                }
                else
                {
                    AppendTextWithStyleToLog("WARNING!", "Is not in database", false, LogRowType.Warning);
                }

                string shortIdMsg = GetSiliconIdMsg(true);

                // m_lastError carries the mismatch text, which Program's ApplicationException
                // catch shows in the progress display.
                m_lastError = string.Format("Acquired Device \"{0}\" does not match chosen Device", shortIdMsg);
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                AppendTextWithStyleToLog(string.Empty, "Check Device/Family Setting or Programming Mode", false, LogRowType.Error);

                returnValue = CYRET_ERR_GENERAL;
            }
            return returnValue;
        }
      
        /// <summary>
        /// Both arrays must hold at least four bytes; bytes past the fourth are ignored.
        /// </summary>
        private bool Is_SiliconIDs_Compatible(byte[] dbID, byte[] sID)
        {
            return ((dbID[0] == sID[0]) && (dbID[1] == sID[1]) && (dbID[2] == sID[2]) && (dbID[3] == sID[3]));
        }

        /// <summary>
        /// Parses an ID such as "12 34 56 78" into {0x12, 0x34, 0x56, 0x78}. A token that is not
        /// hex or exceeds 0xFF stops parsing but keeps the bytes already converted, so "12 34 ZZ
        /// 78" gives {0x12, 0x34, 0, 0}. Repeated spaces produce empty tokens, so the count check
        /// rejects such strings.
        /// </summary>
        private byte[] ConvertSiliconID_2_ByteArray(string strSiliconID)
        {
            byte[] result = new byte[4];

            string[] sids = strSiliconID.Split(new char[] { ' ' });
            // A malformed ID string gives all-zero bytes, and those are then compared as an
            // ordinary ID.
            if (sids.Length != 4)
                return result;

            try
            {
                for (byte i = 0; i < 4; i++)
                {
                    result[i] = Convert.ToByte(sids[i], 16);
                }
            }
            catch { return result; }

            return result;
        }
        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Returns the sector bound table for the detected family and flash size, or null when
        /// detection fails or the pair is not listed. Each table starts at 0 and ends at the flash
        /// size, so entries i and i + 1 bracket sector i; EraseBlock and FM0_PatchInternal search
        /// it that way. Calling GetSocketChip here also refreshes m_ActiveDevice.
        /// </summary>
        private int[] GetFlashBank()
        {
            string startFamilyName, deviceName;
            int flashSize;

            int returnValue = GetSocketChip(out startFamilyName, out deviceName, out flashSize);
            if (returnValue != SUCCESS)
                return null;

            if (string.IsNullOrEmpty(startFamilyName) || flashSize <= 0)
                return null; 
            // Exact match on the family name, unlike the Contains tests used elsewhere.
            switch (startFamilyName)
            {
                case VOLANS_FAMILY_NAME:
                    switch (flashSize)
                    {
                        // 0xE000 is 57344, the fifth bound, so this size has four sectors.
                        case 0xE000:
                            return new int[] { FLASH_SECTOR_SA0_VO, FLASH_SECTOR_SA1_VO, FLASH_SECTOR_SA2_VO, 
                                               FLASH_SECTOR_SA3_VO, FLASH_SECTOR_SA4_VO };
                        // 0x16000 is 90112: six bounds, five sectors.
                        case 0x16000:
                            return new int[] { FLASH_SECTOR_SA0_VO, FLASH_SECTOR_SA1_VO, FLASH_SECTOR_SA2_VO, 
                                               FLASH_SECTOR_SA3_VO, FLASH_SECTOR_SA4_VO, FLASH_SECTOR_SA5_VO };
                        default:
                            return null;
                    }
                case BERRYPECKER_FAMILY_NAME:
                    switch (flashSize)
                    {
                        // 0x4C000 is 311296: eleven bounds, ten sectors.
                        case 0x4C000:
                            return new int[] { FLASH_SECTOR_SA0_BP, FLASH_SECTOR_SA1_BP, FLASH_SECTOR_SA2_BP, 
                                               FLASH_SECTOR_SA3_BP, FLASH_SECTOR_SA4_BP, FLASH_SECTOR_SA5_BP,
                                               FLASH_SECTOR_SA6_BP, FLASH_SECTOR_SA7_BP, FLASH_SECTOR_SA8_BP,
                                               FLASH_SECTOR_SA9_BP, FLASH_SECTOR_SA10_BP};
                        // 0x8C000 is 573440: fifteen bounds, fourteen sectors.
                        case 0x8C000:
                            return new int[] { FLASH_SECTOR_SA0_BP, FLASH_SECTOR_SA1_BP, FLASH_SECTOR_SA2_BP, 
                                               FLASH_SECTOR_SA3_BP, FLASH_SECTOR_SA4_BP, FLASH_SECTOR_SA5_BP,
                                               FLASH_SECTOR_SA6_BP, FLASH_SECTOR_SA7_BP, FLASH_SECTOR_SA8_BP,
                                               FLASH_SECTOR_SA9_BP, FLASH_SECTOR_SA10_BP, FLASH_SECTOR_SA11_BP,
                                               FLASH_SECTOR_SA12_BP, FLASH_SECTOR_SA13_BP, FLASH_SECTOR_SA14_BP};
                        default:
                            return null;
                    }
                case CRANE_FAMILY_NAME:
                    switch (flashSize)
                    {
                        // Both Crane sizes are in decimal and are 16 bytes short of 64K and 128K,
                        // matching the last bound of their tables.
                        case 65520:
                            return new int[] { FLASH_SECTOR_SA0_CR, FLASH_SECTOR_SA1_CR, FLASH_SECTOR_SA2_CR,
                                               FLASH_SECTOR_SA3_CR, FLASH_SECTOR_SA4_CR, FLASH_SECTOR_SA5_CR};
                        case 131056:
                            return new int[] { FLASH_SECTOR_SA0_CR, FLASH_SECTOR_SA1_CR, FLASH_SECTOR_SA2_CR,
                                               FLASH_SECTOR_SA3_CR, FLASH_SECTOR_SA4_CR, FLASH_SECTOR_SA5_CR,
                                               FLASH_SECTOR_SA6_CR, FLASH_SECTOR_SA7_CR};
                        default:
                            return null;
                    }
                default:
                    return null;
                  
            }
        }
        #endregion Privat

        #region Annotated Methods from PSoCx_Ops
        /// <summary>
        /// Full program cycle: identify the chip, load the hex image into the wrapper and check it
        /// against the chip. Then erase the whole flash, write rows through the flash loader and,
        /// if enabled, read every row back to verify it. It ends by comparing a 16-bit checksum
        /// with the one in the hex file. An ApplicationException ends with m_lastError in the
        /// progress display; any other exception uses FormatErrorMsg().
        /// </summary>
        public override int Program()
        {
            int returnValue;
            string errorText;
            try
            {
                // Check device id
                UpdateIGenProg(2, MSG_DEVICE_ID_CHECK);
                int flashSize;
                returnValue = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);

                // IdentifyChip's non-throwing failures, a non-array device list or several
                // candidates outside creator mode, end here before any erase.
                if (!SUCCEEDED(returnValue))
                {
                    errorText = "Failed to identify silicon";
                    UpdateIGenProg(13, errorText);
                    return CYRET_ERR_GENERAL;
                }

                //Load hex
                errorText = "Failed to read hex image";
                // Loading the image sets hexImageSize, which the row counts below depend on.
                returnValue = pp.ReadHexFile(m_sHexFile, out hexImageSize,out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    UpdateIGenProg(13, errorText);
                    throw new Exception();
                }

                bool hexMetadataCheckResult;
                // A wrapper failure throws Exception. A clean mismatch returns result false and
                // throws ApplicationException, so the check's m_lastError text is what gets shown.
                returnValue = CheckHexAndDeviceCompatibility(out hexMetadataCheckResult);
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }

                if (!hexMetadataCheckResult)
                {
                    throw new ApplicationException();
                }

                AppendTextWithStyleToLog(string.Empty, "Erasing...", false, LogRowType.Regular);
                UpdateIGenProg(3, "Erasing...");
              
                // The whole flash is erased before any row is written.
                returnValue = pp.FM0_EraseAll(out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    errorText = "Failed to erase the flash";
                    UpdateIGenProg(13, errorText);
                    throw new Exception();
                }

                AppendTextWithStyleToLog(string.Empty, "Erase Succeeded", false, LogRowType.Regular);
                AppendTextWithStyleToLog(string.Empty, "Programming of Flash Starting...", false, LogRowType.Regular);

                // Only as much flash as the image holds is programmed, for example min(0x16000,
                // 0xE000) = 0xE000.
                flashSize = Math.Min(flashSize, hexImageSize);


                string transferRateStr;
                // Row count and the Crane last-row handling are derived inside from this clamped
                // flashSize.
                returnValue = FM0_ProgramFlash(flashSize, out transferRateStr);

                if (!SUCCEEDED(returnValue))
                {
                    // The loader is uninitialised here as well, because FM0_ProgramFlash returns
                    // early on some failures before reaching its own FL_UnInit.
                    pp.FL_UnInit(out m_lastError);
                    UpdateIGenProg(14, "Failed to program the chip!");
                    throw new Exception();
                }

                if (!string.IsNullOrEmpty(transferRateStr))
                {
                    AppendTextWithStyleToLog(string.Empty, "> " + transferRateStr, false, LogRowType.Minor);
                }

                AppendTextWithStyleToLog(string.Empty, "Programming of Flash Succeeded", false, LogRowType.Regular);

                // A short pause before the flash is read back for verification.
                System.Threading.Thread.Sleep(5);

                int rowCount,maxRowSize;

                if (m_bVerification)
                {
                    // Verify flash
                    int rowID = 0;
                    int maxRowsCount, deviceFlashSize;

                    // The verify row count is recomputed from the same flashSize, so it and
                    // flagOfCrane match the program pass.
                    returnValue = FM0p_GetTotalFlashRowsCount(flashSize, out rowCount);
                    if (!SUCCEEDED(returnValue))
                    {
                        return returnValue;
                    }
                    // maxRowSize is the row length passed to each verify call.
                    returnValue = pp.FM0_GetFlashInfo(out maxRowsCount, out maxRowSize, out m_lastError);
                    if (!SUCCEEDED(returnValue))
                    {
                        return returnValue;
                    }
                   

                    string familyName; string deviceName;
                    // Refreshes familyName for the Crane test in the loop; this also repeats chip
                    // detection.
                    returnValue = GetSocketChip(out familyName,out deviceName,out deviceFlashSize);
                    if (!SUCCEEDED(returnValue))
                    {
                        return returnValue;
                    }

                    AppendTextWithStyleToLog(string.Empty, "Flash verification starting...", false, LogRowType.Regular);

                    uint checksum = 0;

                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        object flashBuf;
                        // Each row is read once, and the buffer serves both the checksum and the
                        // comparison.
                        returnValue = pp.FM0_ReadRow(rowIndex, out flashBuf, out m_lastError);
                        if (!SUCCEEDED(returnValue))
                        {
                            return returnValue;
                        }
                        else
                        {
                            // The checksum is accumulated from the same read buffer used for
                            // verification, so the flash is not read a second time. It is passed
                            // to DoingChecksum in place of a device checksum.
                            checksum = CheckSumOneRead(flashBuf) + checksum;

                            // The short Crane last row is verified with 16 fewer bytes, in step
                            // with how it was programmed.
                            if (!string.IsNullOrEmpty(familyName) && familyName.Contains(CRANE_FAMILY_NAME) &&  rowIndex == rowCount - 1 && flagOfCrane)
                            {
                                maxRowSize -= 16;
                            }

                            // Compares the read row with the image row of the same index. A
                            // mismatch returns CYRET_ERR_GENERAL with the row in m_lastError.
                            returnValue = FM0_VerifyFlash(rowIndex, maxRowSize, flashBuf);							
							
                            if (!SUCCEEDED(returnValue))
                            {
                                var errMsg = string.Format("Verification failed on {0}  row.",rowIndex);
                                AppendTextWithStyleToLog("ERROR! -->", errMsg, false, LogRowType.Error);
                                UpdateIGenProg(14, errMsg);
                                throw new ApplicationException();
                            }
                        }

                        // rowID counts finished rows from 1 for the progress display.
                        ++rowID;
                        UpdateProgressBar(rowID, rowCount);
                        UpdateIGenProg(5, string.Format(" {0} of {1} blocks",(rowID).ToString() , rowCount.ToString()));
                    }

                    AppendTextWithStyleToLog("", "Flash verification succeeded.", false, LogRowType.Regular);

                   
                    // DoingChecksum throws ApplicationException on a mismatch, which the catch
                    // below reports with the message DoingChecksum left in m_lastError.
                    returnValue = DoingChecksum(flashSize, checksum);
                    if (!SUCCEEDED(returnValue))
                    {
                        return returnValue;
                    }
                }
                else
                {
                    // With no read-back sum, 0 makes DoingChecksum compute the sum on the device.
                    returnValue = DoingChecksum(flashSize, 0);
                    if (!SUCCEEDED(returnValue))
                    {
                        return returnValue;
                    }
                }

                UpdateIGenProg(7, "Succeeded!");
                errorText = "Programming Succeeded";
                AppendTextWithStyleToLog(string.Empty, errorText, false, LogRowType.Regular);
                return returnValue;
            }
            catch (ApplicationException)
            {
                // Reached by failures whose message is already in m_lastError, such as a hex/chip
                // mismatch, a failed row verification or a checksum failure.
                errorText = "Programming Terminated";
                UpdateIGenProg(100, m_lastError);
                returnValue = CYRET_ERR_GENERAL;
            }
            catch (Exception)
            {
                // Other failures, including the plain Exception throws above, take their text from
                // FormatErrorMsg().
                errorText = FormatErrorMsg();
                UpdateIGenProg(100, errorText);
                returnValue = CYRET_ERR_GENERAL;
            }

            AppendTextWithStyleToLog(string.Empty, errorText, false, LogRowType.Error);
            return returnValue;
        }
        /// <summary>
        /// Decides whether the loaded hex image suits the chip. With m_iStrict at 0 the check
        /// passes without reading anything. Otherwise the ID stored in the image goes first to
        /// HEX_CompatibleWithSupersetPart, then is compared with the active device's database IDs.
        /// Only wrapper failures return a failure code; a mismatch returns SUCCESS with result
        /// false and m_lastError set.
        /// </summary>
        protected virtual int CheckHexAndDeviceCompatibility(out bool result)
        {
            result = false;
            // skip metadata check if strickmode == 0
            if (m_iStrict == 0)
            {
                result = true;
                return SUCCESS;
            }

            //read metadata from hex

            object jtagId;
            // The chip's ID is read before the image ID, so both are ready for the superset test.
            byte[] deviceSiliconID = GetChipID();

            int returnValue = pp.HEX_ReadJtagID(out jtagId, out m_lastError);

            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }

            // A non-array value from HEX_ReadJtagID leaves hexImageSilicon null, which the
            // fallback loop checks before indexing.
            byte[] hexImageSilicon = jtagId as byte[];

            returnValue = pp.HEX_CompatibleWithSupersetPart(PP_COM_Wrapper.enumChipIDType.SILICON_ID, hexImageSilicon, deviceSiliconID, out result, out m_lastError);

            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }

            if (!result)
            {
                // Falls back to the device's database IDs as two-digit uppercase hex strings. Any
                // one exact match is enough.
                for (int i = 0; i < m_ActiveDevice.sIDs.Length; i++)
                {
                    string fromDevice = m_ActiveDevice.sIDs[i];
                    string[] hexIdArr = fromDevice.Split(new char[] { ' ' });

                    // Example: image bytes {0x0A, 0x1B, 0x2C, 0x3D} format as "0A", "1B", "2C",
                    // "3D" and match a stored "0A 1B 2C 3D".
                    if (hexImageSilicon != null
                       && hexImageSilicon[0].ToString("X2") == hexIdArr[0]
                       && hexImageSilicon[1].ToString("X2") == hexIdArr[1]
                       && hexImageSilicon[2].ToString("X2") == hexIdArr[2]
                       && hexImageSilicon[3].ToString("X2") == hexIdArr[3]
                       )
                    {
                        result = true;
                    }
                }
                // A mismatch still returns SUCCESS, and the caller stops because result is false.
                if (!result)
                {
                    m_lastError = "The hex file does not match with the acquired device, please check the device";
                    AppendTextWithStyleToLog("ERROR! --->", m_lastError, false, LogRowType.Error);
                    return SUCCESS;
                }
            }
            return SUCCESS;
        }
        #endregion PSoCx_Ops

        #region FM0 Program Methods
        /// <summary>
        /// Debugger path: DAP_InitChip prepares the chip over the debug access port, and only after
        /// it succeeds does the normal Program sequence run.
        /// </summary>
        public override int PSoC3_Program_Debugger()
        {
            int returnValue = pp.DAP_InitChip(out m_lastError);
            if (!SUCCEEDED(returnValue))
            {
                UpdateIGenProg(100, m_lastError);
                return returnValue;
            }

            return Program();
        }

        /// <summary>
        /// Writes rowCount rows from the loaded hex image through the RAM flash loader and times
        /// the pass. The row count comes from FM0p_GetTotalFlashRowsCount and the row size from
        /// FM0_GetFlashInfo. Skipped blank rows advance progress but not programmedRows. Once the
        /// loader has started, FL_UnInit runs whatever code the loop ends with.
        /// </summary>
        private int FM0_ProgramFlash(int flashSize, out string transferRateStr)
        {
            transferRateStr = string.Empty;
            int returnValue;
            string familyName; string deviceName; int tmpFlashSize;
            int rowCount = 0, flashProgramRowSize = 0, transferiedRows = 0, programmedRows = 0;
            int rowTotal;

            // This call also clears or sets flagOfCrane, which the loop reads.
            returnValue = FM0p_GetTotalFlashRowsCount(flashSize, out rowCount);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }
            returnValue = pp.FM0_GetFlashInfo(out rowTotal, out flashProgramRowSize, out m_lastError);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }
            returnValue = GetSocketChip(out familyName, out deviceName, out tmpFlashSize);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }

            // The loader must be running before FM0_FL_ProgramRowFromHex can write; a load failure
            // returns before the stopwatch starts.
            returnValue = LoadFlashLoaderInRAMAndExecuteInit();

            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }

            // m_transferRateSw is a static stopwatch shared through PSoCxOps, restarted for this
            // pass.
            PSoCxOps.m_transferRateSw.Reset();
            PSoCxOps.m_transferRateSw.Start();

            for (int rowID = 0; rowID < rowCount; rowID++)
            {       
                // With partial programming on, rows whose image bytes are all 0xFF are skipped,
                // since the full erase has already left them at that value.
                if (IsNeededToProgramRow(rowID*flashProgramRowSize, flashProgramRowSize))
                {
                    // The shrink applies once, on the last row, and only when
                    // FM0p_GetTotalFlashRowsCount set flagOfCrane.
                    if (!string.IsNullOrEmpty(familyName) && familyName.Contains(CRANE_FAMILY_NAME) && rowID == rowCount - 1 && flagOfCrane)
                    {
                        flashProgramRowSize -= 16;
                    }
                    // The wrapper writes row rowID from the loaded image; a failure keeps its code
                    // and leaves the loop.
                    returnValue = pp.FM0_FL_ProgramRowFromHex(rowID, flashProgramRowSize, out m_lastError);
                    if (!SUCCEEDED(returnValue))
                    {
                        break;
                    }
                    ++programmedRows;
                }

                // Counted for every row, written or skipped, so progress reaches rowCount.
                ++transferiedRows;
                UpdateProgressBar(transferiedRows, rowCount);
                UpdateIGenProg(5, string.Format("  {0} of {1} blocks", transferiedRows, rowCount));
                // All rows have been passed, so success is forced. After a failed row the loop
                // breaks with that row's error code instead.
                if (transferiedRows >= rowCount)
                {
                    returnValue = SUCCESS;
                    break;
                }
            }
            PSoCxOps.m_transferRateSw.Stop();
            if (SUCCEEDED(returnValue))
            {
                // Only written rows count: 10 rows with 4 blank ones skipped report the time for 6
                // rows of flashProgramRowSize bytes.
                transferRateStr = FormatTransferRateMsg(PSoCxOps.m_transferRateSw.ElapsedMilliseconds, programmedRows, flashProgramRowSize);
            }

            // The loader is always uninitialised after the loop; a failed row keeps its own result.
            int unInitResult = pp.FL_UnInit(out m_lastError);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }

            return unInitResult;
        }

        /// <summary>
        /// Returns whether a row must be written. With partial programming off, every row is.
        /// Otherwise the image bytes at address are read, and any byte other than 0xFF makes the
        /// row needed; a row of all 0xFF, or an empty read, is skipped. Example: a row whose only
        /// non-0xFF byte is a single 0x00 is still written.
        /// </summary>
        private bool IsNeededToProgramRow(int address, int rowSize)
        {
            bool result = false;
            if (!m_bPartialProgram)
            {
                result = true;
            }
            else
            {
                object rawData;
                // This reads image data, not flash: a blank row here means the hex file holds 0xFF
                // for the whole row.
                int returnValue = pp.HEX_ReadData(address, rowSize, out rawData, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    // If the image data can't be read, the row is programmed anyway rather than
                    // risk skipping it.
                    return true;
                }
                byte[] bytes = rawData as byte[];
                foreach (byte b in bytes)
                {
                    if (b != 0xFF)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Turns a byte count into the number of rows to program, verify or checksum. It uses the
        /// FM0_GetFlashInfo row size, the detected family and hexImageSize. With 8192-byte rows, a
        /// Crane image equal to a 131056-byte device gives 15 full rows plus one, the last holding
        /// 8176 bytes, and sets flagOfCrane. A 20000-byte image on a larger device gives (20000 +
        /// 8191) / 8192 = 3. Otherwise the count is flashSize / row size, capped at the device's
        /// row count.
        /// </summary>
        private int FM0p_GetTotalFlashRowsCount(int flashSize, out int totalRows)
        {
            // flagOfCrane is cleared on every call, so it only ever describes the latest count.
            totalRows = 0; flagOfCrane = false;
            int maxRowCount,flashProgramRowSize;
            string deviceName,familyName;
            int deviceFlashSize;
           
            int returnValue = pp.FM0_GetFlashInfo(out maxRowCount, out flashProgramRowSize, out m_lastError);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }
            // deviceFlashSize is the detected device's size, compared below with hexImageSize
            // rather than with the flashSize argument.
            returnValue =  GetSocketChip(out familyName,out deviceName, out deviceFlashSize);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }

            // Rows that fit fully in flashSize, rounded down. Below, one row is added for Crane
            // parts so that the partial last row, which is 16 bytes short, still gets handled.
            int tmpNum = flashSize / flashProgramRowSize;

            // flagOfCrane tells the program and verify loops that the last row is 16 bytes short
            // and must be shrunk before use.
            if (hexImageSize == deviceFlashSize && !string.IsNullOrEmpty(familyName) && familyName.Contains(CRANE_FAMILY_NAME))
            {
                totalRows = tmpNum + 1;
                flagOfCrane = true;
                return returnValue;
            }
            
            // For an image smaller than the device, the count follows the image, with no cap
            // against maxRowCount.
            if (hexImageSize < deviceFlashSize)
            {
                // An image exactly FLASH_SECTOR_SA4_CR bytes long (32752) counts as a full Crane
                // part of that size and gets the extra row. A non-Crane image of that same size
                // falls through to the general clamp below.
                if (hexImageSize == FLASH_SECTOR_SA4_CR)
                {
                    if (!string.IsNullOrEmpty(familyName) && familyName.Contains(CRANE_FAMILY_NAME))
                    {
                        totalRows = tmpNum + 1;
                        flagOfCrane = true;

                        return returnValue;
                    }
                }
                else
                {
                    // An image that ends inside a row takes that row as well.
                    totalRows = (flashSize + flashProgramRowSize - 1) / flashProgramRowSize;
                    return returnValue;
                }
            }

            // This product is the total flash bytes. A 16-byte shortfall on Crane matches the
            // reserved tail and adds the partial last row.
            if (maxRowCount*flashProgramRowSize > flashSize)
            {
                // Example: a Crane part with 16 rows of 8192 bytes and flashSize 131056 gives
                // delta 16, so 15 becomes 16 rows.
                int delta = maxRowCount*flashProgramRowSize - flashSize;
                if (!string.IsNullOrEmpty(familyName) && familyName.Contains(CRANE_FAMILY_NAME) && delta == 16)
                {
                     tmpNum++; flagOfCrane = true; 
                }

            }

            // The result is clamped so the loops never address a row past the device's row count.
            totalRows = tmpNum < maxRowCount ? tmpNum : maxRowCount;
            return returnValue;
        }
        #endregion FM0 Program Methods

        #region FM0 Erase Methods
        /// <summary>
        /// Identifies the chip and erases the whole flash in one wrapper call; the flash is not
        /// read back afterwards.
        /// </summary>
        public override int EraseAll()
        {
            int returnValue;
            string errorText = "EraseAll Failed";
            try
            {
                //Check device id
                int flashSize;
                returnValue = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
            
                if (!SUCCEEDED(returnValue))
                {
                    return CYRET_ERR_GENERAL;
                }
                returnValue = pp.FM0_EraseAll(out m_lastError);

                if (!SUCCEEDED(returnValue))
	            {
                    throw new ApplicationException();
	            }
                AppendTextWithStyleToLog(string.Empty, "EraseAll Succeeded", false, LogRowType.Regular);
                return returnValue;
            }
            catch (ApplicationException ex)
            {
                // Identification failures that throw, and a failed erase call, both arrive here
                // and log the fixed text.
                errorText = "EraseAll Failed";
                returnValue = CYRET_ERR_GENERAL;
            }
            catch (Exception ex)
            {
                errorText = FormatErrorMsg();
                returnValue = CYRET_ERR_GENERAL;
            }

            AppendTextWithStyleToLog(string.Empty, errorText, false, LogRowType.Error);

            return returnValue;
        }

        /// <summary>
        /// Erases the flash sector selected by blockId and checks that it reads back as 0xFF.
        /// bankId must be 0 and blockId must be below the count from FM0_GetFlashInfo. On Crane
        /// parts the read-back covers the whole sector holding the row's start, found through
        /// GetFlashBank. Other parts pass the index to ReadEraseDataFromFlash with a length of one.
        /// </summary>
        public override int EraseBlock(int blockId, int bankId)
        {
            int returnValue;
            string errorText;
            try
            {
                int flashSize; //not used 
                returnValue = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);

                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }
                AppendTextWithStyleToLog(string.Empty, string.Format("Erasing Row: rowID = {0}", blockId), false, LogRowType.Regular);
                // Only bank 0 exists on these parts.
                if (bankId != 0)
                {
                    AppendTextWithStyleToLog("ERROR! --->", " BankID is out of range. This device has only one Bank", false, LogRowType.Error);
                    throw new ApplicationException();
                }
                int sectorCount, sectorSize;
                // The count bounds blockId; the size is the row length used to place blockId in
                // the Crane sector table.
                returnValue = pp.FM0_GetFlashInfo(out sectorCount, out sectorSize, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }
                string familyName, deviceName; int tmpFSize;
                returnValue = GetSocketChip(out familyName, out deviceName, out tmpFSize);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }

                // blockId is checked against the device's sector count from FM0_GetFlashInfo.
                if (blockId >= sectorCount)
                {
                    // Example: with 16 rows reported, blockId 16 logs the range [0..15] and fails
                    // with "EraseRow Failed".
                    AppendTextWithStyleToLog(string.Empty, String.Format(" RowID range for acquired device: [0..{0}]", sectorCount - 1), false, LogRowType.Regular);
                    AppendTextWithStyleToLog(string.Empty, " RowID is out of range", false, LogRowType.Regular);
                    throw new ApplicationException();
                }

                // The erase is issued by index, and the read-back below decides whether the
                // command succeeded.
                returnValue = pp.FM0_EraseSector(blockId, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }

                // read flash data
                byte[] readedBlock; int nonErasedBytes = 0;


                if (!string.IsNullOrEmpty(familyName) && familyName.Contains(CRANE_FAMILY_NAME))
                {
                    // This re-runs GetSocketChip, and the returned table ends at the Crane flash
                    // size.
                    int[] flashBank = GetFlashBank();

                    // Crane sector bounds are offset by 16 bytes (8176 rather than 8192), so the
                    // "+ 1" places the row's start address strictly inside its sector, where the
                    // strict comparisons below can match it.
                    int address = blockId * sectorSize + 1; // cause reserve 16 byte and 1-st block has 8k size.

                    int start = 0;
                    int lenght = 0;
                    // Example with 8192-byte rows: blockId 5 gives address 40961, inside
                    // 32752..65520, so i = 4, start = 4 and lenght = 5. An address past the last
                    // bound matches nothing and leaves start and lenght at 0.
                    for (int i = 0; i < flashBank.Length - 1; i++)
                    {
                        if (address > flashBank[i] && address < flashBank[i + 1])
                        {
                            // Rows past the fifth sector start are mapped to a read-row index that
                            // grows by four per sector. For example, i = 6 gives start = 6 + 2 * 3
                            // = 12.
                            if (i > 4)
                            {
                                start = i + (i-4) * 3;
                            }
                            else
                            {
                                start = i;
                            }
                          
                            // The first four sectors are read as two rows and the later, larger
                            // sectors as five, and ReadEraseDataFromFlash then trims these reads
                            // back to the sector.
                            lenght = i <= 3 ? 2 : 5;
                            break;
                        }
                    }
                    returnValue = ReadEraseDataFromFlash(start, lenght, true, out readedBlock);
                    if (!SUCCEEDED(returnValue))
                    {
                        throw new Exception();
                    }
                }
                else
                {
                    // Non-Crane parts pass blockId as the start row with a length of one.
                    returnValue = ReadEraseDataFromFlash(blockId, 1, false, out readedBlock);
                    if (!SUCCEEDED(returnValue))
                    {
                        throw new Exception();
                    }
                }

                // Counts every byte of the read-back data that is not 0xFF.
                for (int i = readedBlock.GetLowerBound(0); i <= readedBlock.GetUpperBound(0); i++)
                {
                    if (readedBlock[i] != 0xFF)
                    {
                        nonErasedBytes++;
                    }
                }

                // Every byte of an erased sector must read back as 0xFF.
                if (nonErasedBytes != 0) 
                {
                    // The message picks singular or plural wording from the count.
                    AppendTextWithStyleToLog("ERROR! -->", string.Format(((nonErasedBytes > 1) ? "EraseRow test is failed. {0} bytes are not 0xFF" : "EraseRow test is failed. {0} byte is not 0xFF"), nonErasedBytes), false, LogRowType.Error);
                    throw new ApplicationException();
                }
                AppendTextWithStyleToLog(string.Empty, "EraseRow Succeeded", false, LogRowType.Regular);
                return returnValue;
            }
            catch (ApplicationException ex)
            {
                errorText = "EraseRow Failed";
                returnValue = CYRET_ERR_GENERAL;
            }
            catch (Exception ex)
            {
                errorText = FormatErrorMsg();
                returnValue = CYRET_ERR_GENERAL;
            }

            AppendTextWithStyleToLog(string.Empty, errorText, false, LogRowType.Error);
            return returnValue;
        }

        /// <summary>
        /// Reads lenght rows from start and, on Crane parts, trims them to one sector. With
        /// 8192-byte rows, sector 4 arrives as start 4 and lenght 5. Rows 3 to 7 give 40960 bytes
        /// from 24576, and dropping 8176 leading and 16 trailing bytes leaves 32752..65520. Sector
        /// 0 arrives as start 0 and lenght 2: one row is read, leaving 8176 bytes. A failed read
        /// throws Exception.
        /// </summary>
        private int ReadEraseDataFromFlash(int start, int lenght, bool isCrane,out byte[] array)
        {
            List<byte> tmpList = new List<byte>();
            int returnValue = 0; 
           bool startedOneRowEarly = false;
            // For a Crane sector other than the first, reading starts one row earlier, and the
            // leading bytes from that extra row are trimmed off further down.
            if (start != 0 && isCrane)
            {
                start--;
                startedOneRowEarly = true;
            }

            // When reading begins at row 0 without the extra leading row, one row fewer is read.
            if (!startedOneRowEarly && start == 0)
            {
                lenght--;
            }

            // Rows start to start + lenght - 1 are read in order; a row that is not a byte array
            // adds nothing.
            for (int i = 0 + start; i < start + lenght; i++)
            {
                object rawReadedBlock;
                returnValue = pp.FM0_ReadRow(i, out rawReadedBlock, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }
                byte[] tmpArray = rawReadedBlock as byte[];
                if (tmpArray != null)
                {
                   tmpList.AddRange(tmpArray);
                }
            }

            if (isCrane)
            {
                if (startedOneRowEarly)
                {
                    // On Crane parts the read started one row early to take in the first 8176-byte
                    // sector, so that many leading bytes are dropped to keep only the erased
                    // sector's data; on every Crane read the last 16 bytes are also dropped.
                    tmpList.RemoveRange(0, FLASH_SECTOR_SA1_CR);
                }
                tmpList.RemoveRange(tmpList.Count - 16, 16);
            }
            array = tmpList.ToArray();
            return returnValue;
        }

        #endregion FM0 Erase Methods

        #region FM0 Verify Methods
        /// <summary>
        /// Compares flash with the hex image row by row and counts matching and differing rows;
        /// protectedBlocks stays 0. rowID advances with rowIndex, so firstFailedBlock is the first
        /// differing row's index. With 8192-byte Crane rows and flashSize 131056, sectorCounter is
        /// 16, row 15 is checked as 8176 bytes, and the running total reaches 131056 and ends the
        /// loop.
        /// </summary>
        private int FM0_VerifyInternal(int flashSize, out int protectedBlocks, out int verifiedBlocks, out int failedBlocks, out int firstFailedBlock)
        {
            protectedBlocks = 0;
            verifiedBlocks = 0;
            failedBlocks = 0;
            firstFailedBlock = 0;

            int returnValue;
            string deviceName;
            string familyName;
            int sectorCounter;
            int maxRowsCount;
            int sectorSize;
            int deviceFlashSize;

            returnValue = FM0p_GetTotalFlashRowsCount(flashSize, out sectorCounter);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }

            returnValue = pp.FM0_GetFlashInfo(out maxRowsCount, out sectorSize, out m_lastError);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }
            returnValue = GetSocketChip(out familyName, out deviceName, out deviceFlashSize);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }

            int rowID = 0;
            int totalBytes = 0;


            // The Crane short-row adjustment uses sectorCounter from the image-sized row count,
            // while the loop bound is the device row count. The loop exits early once flashSize
            // bytes are covered.
            for (int rowIndex = 0; rowIndex < maxRowsCount; rowIndex++)
            {
                // Unlike the loops in Program, this test does not read flagOfCrane, and the
                // reduced size stays in sectorSize for any row after it.
                if (!string.IsNullOrEmpty(familyName) && familyName.Contains(CRANE_FAMILY_NAME) && rowIndex == sectorCounter - 1)
                {
                    sectorSize -= 16;
                }

                byte result;

                object flashBuf;
                returnValue = pp.FM0_ReadRow(rowIndex, out flashBuf, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }

                returnValue = pp.FM0_VerifyRowFromHexOneRead(rowIndex, sectorSize, flashBuf, out result, out m_lastError);

                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }

                // A zero result from the wrapper means the row differs from the image.
                if (result == 0)
                {
                    failedBlocks++;
                    if (failedBlocks == 1)
                    {
                        firstFailedBlock = rowID;
                    }
                }
                else
                {
                    verifiedBlocks++;
                }
                rowID++;
                // totalBytes grows by the row size, shortened or not, so the loop stops once
                // flashSize bytes have been compared.
                totalBytes += sectorSize;
                UpdateProgressBar((totalBytes > flashSize) ? flashSize : totalBytes, flashSize);
                if (totalBytes >= flashSize)
                {
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Loads the image, identifies the chip, checks image/chip compatibility and compares flash
        /// with the image up to the smaller of the two sizes. The block counts are logged in every
        /// case where the compare finished, and success needs zero failed rows.
        /// </summary>
        public override int Verify()
        {
            int returnValue;
            string errorText;
            try
            {

                // Loading the image first sets hexImageSize before IdentifyChip and the row count
                // run.
                returnValue = pp.HEX_ReadFile(m_sHexFile, out hexImageSize, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }

                // Check device id
                int flashSize;
                returnValue = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);

                if (!SUCCEEDED(returnValue))
                {
                    return CYRET_ERR_GENERAL;
                }

                
                bool hexMetadataCheckResult;
                returnValue = CheckHexAndDeviceCompatibility(out hexMetadataCheckResult);
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }

                if (!hexMetadataCheckResult)
                {
                    throw new ApplicationException();
                }

                // The logged figure is the device size; the compare below covers only min(device,
                // image) bytes.
                AppendTextWithStyleToLog(string.Empty, String.Format("Verifying {0} bytes of FLASH", flashSize), false, LogRowType.Regular);
                
                flashSize = Math.Min(flashSize, hexImageSize);
                int protectedBlocks, verifiedBlocks, failedBlocks, firstFailedBlock;
                returnValue = FM0_VerifyInternal(flashSize, out protectedBlocks, out verifiedBlocks, out failedBlocks, out firstFailedBlock);

                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }

                // protectedBlocks is always 0, so the total is verified plus failed rows.
                int totalBlocks = protectedBlocks + verifiedBlocks + failedBlocks;
                AppendTextWithStyleToLog(string.Empty, String.Format(" Total           : {0}", FormatNumber(totalBlocks, 4)), false, LogRowType.Regular);
                AppendTextWithStyleToLog(string.Empty, m_LogHeaderSeparatorSmall, false, LogRowType.Regular);
                string tmpStr = (failedBlocks > 0) ? String.Format(" Failed Blocks:    {0}     First Failed Block: {1}", FormatNumber(failedBlocks, 4), firstFailedBlock)
                                                   : String.Format(" Failed Blocks:    {0}", FormatNumber(failedBlocks, 4));
                AppendTextWithStyleToLog(string.Empty, tmpStr, false, LogRowType.Regular);
                AppendTextWithStyleToLog(string.Empty, String.Format(" Verified  Blocks: {0}", FormatNumber(verifiedBlocks, 4)), false, LogRowType.Regular);
                if ( failedBlocks == 0 && SUCCEEDED(returnValue) )
                {
                    AppendTextWithStyleToLog(string.Empty, "Succeeded", false, LogRowType.Regular);
                    return returnValue;
                }
                // Differing rows end here: the counts are already logged and the result is a
                // general error.
                errorText = "Failed";
                returnValue = CYRET_ERR_GENERAL;
            }
            catch (ApplicationException ex)
            {
                errorText = "Verify Failed";
                returnValue = CYRET_ERR_GENERAL;
            }
            catch
            {
                errorText = FormatErrorMsg();
                returnValue = CYRET_ERR_GENERAL;
            }

            AppendTextWithStyleToLog(String.Empty, errorText, false, LogRowType.Error);
            return returnValue;
        }

        /// <summary>
        /// Checks one already-read row against the image. A mismatch returns CYRET_ERR_GENERAL with
        /// the row number in m_lastError, and a wrapper failure returns the wrapper's own code.
        /// </summary>
        private int FM0_VerifyFlash(int rowId, int size, object readData)
        {
            byte isVerified;

            // Comparing the hex and data on flash
            int returnValue = pp.FM0_VerifyRowFromHexOneRead(rowId, size, readData, out isVerified, out m_lastError);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }
            if (isVerified == 0)
            {
                m_lastError = string.Format("Verification failed on {0} row.", rowId);
                return CYRET_ERR_GENERAL;
            }

            return returnValue;
        }

        #endregion  FM0 Verify Methods

        #region FM0 Patch Methods

        /// <summary>
        /// Rewrites only the flash sectors whose contents differ from the image. Each row is read
        /// and compared. At the first differing row in a sector, PatchData erases that whole
        /// sector, found in the GetFlashBank table, and reprograms it from the image; the rest of
        /// that sector's rows are then skipped. The flash loader starts before the loop and is
        /// released after it on the normal path. protectedBlocks stays 0.
        /// </summary>
        private int FM0_PatchInternal(int flashSize, out int protectedBlocks, out int matchedBlocks, out int distinctBlocks)
        {
            protectedBlocks = 0;
            matchedBlocks = 0;
            var returnValue = SUCCESS;
            int rowCount = 0;

            try
            {
                int[] flashBank = GetFlashBank();

                // The helper loader must be in RAM before the sector erase and program calls in
                // PatchData.
                returnValue = LoadFlashLoaderInRAMAndExecuteInit();
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }

                int sectorSize;
                // rowCount is the device's row count, so every device row is compared, not only
                // those the image covers.
                returnValue = pp.FM0_GetFlashInfo(out rowCount, out sectorSize, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }
                string familyName, deviceName;
                int tmpFlSize;
                returnValue = GetSocketChip(out familyName, out deviceName, out tmpFlSize);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }

                int totalRowsCount;

                returnValue = FM0p_GetTotalFlashRowsCount(flashSize, out totalRowsCount);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }

                for (int rowID = 0; rowID < rowCount; rowID++)
                {
                    // rowDataSize is the chunk length written per PatchData step, tmpStart the
                    // row's flash address, and dataSectorSize the byte count compared.
                    int rowDataSize = sectorSize;
                    int tmpStart = rowID * sectorSize;
                    int dataSectorSize = sectorSize;
                    if (!string.IsNullOrEmpty(familyName) && familyName.Contains(CRANE_FAMILY_NAME))
                    {
                        // On Crane, row 0 carries 16 fewer data bytes and every later row starts
                        // 16 bytes lower, which matches the 8176-based sector table.
                        if (rowID == 0)
                        {
                            rowDataSize = sectorSize - 16;
                        }
                        else
                        {
                            tmpStart = tmpStart - 16;
                            // The last Crane row is compared over 16 fewer bytes, since that
                            // part's flash ends 16 bytes short of a full row.
                            if (rowID == rowCount - 1)
                            {
                                dataSectorSize = sectorSize - 16;
                            }
                        }
                    }
                    
                    byte isVerified;
                    object flashBuf;
                    returnValue = pp.FM0_ReadRow(rowID, out flashBuf, out m_lastError);
                    if (!SUCCEEDED(returnValue))
                    {
                        return returnValue;
                    }

                    returnValue = pp.FM0_VerifyRowFromHexOneRead(rowID, dataSectorSize, flashBuf, out isVerified, out m_lastError);

                    if (!SUCCEEDED(returnValue))
                    {
                        return returnValue;
                    }

                    if (isVerified == 0)
                    {
                        int progSectorSize = 0;
                        int secor_adress = 0;

                        // Finds the sector that holds the row's start address. progSectorSize is
                        // how many rowDataSize-sized chunks make up that sector. For example, 8192 /
                        // 8192 = 1, and 65536 / 8192 = 8.
                        for (int i = 0; i < flashBank.Length-1; i++)
                        {
                            if (tmpStart >= flashBank[i]&& tmpStart < flashBank[i + 1])
                            {
                                 secor_adress = flashBank[i];
                                progSectorSize = (flashBank[i + 1] - flashBank[i]) / rowDataSize;
                                break;
                            }
                        }

                        // Example with 8192-byte rows on a VOLANS_FAMILY_NAME part: row 4 at 32768
                        // lies in 24576..57344, so secor_adress is 24576 and progSectorSize is 4.
                        // PatchData then writes four 8192-byte chunks from 24576. If no bound pair
                        // holds tmpStart, progSectorSize stays 0 and PatchData writes nothing.
                        returnValue = PatchData(secor_adress, rowDataSize, progSectorSize, rowID);

                        if (!SUCCEEDED(returnValue))
                        {
                            return returnValue;
                        }

                        // PatchData rewrote the whole sector, so its rows after this one are
                        // skipped. The for-loop adds the remaining 1.
                        if (progSectorSize > 1) 
                        {
                            // Continuing the example: 4 - 1 - (32768 - 24576) / 8192 = 2, so rowID
                            // becomes 6. The loop then moves on to row 7, the first row of the
                            // next sector at 57344.
                            rowID += progSectorSize - 1 - (tmpStart - secor_adress) / rowDataSize;
                        }
                    }
                    else
                    {
                        ++matchedBlocks;
                    }

                    // Progress uses row indexes and is clamped to rowCount, because a skip can
                    // move rowID to the end.
                    UpdateProgressBar((rowID < rowCount) ? rowID : rowCount, rowCount);
                }

                // Progress is forced to full once every row has been handled.
                UpdateProgressBar(flashSize, flashSize);

                returnValue = pp.FL_UnInit(out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }
                
            }
            catch (Exception ex)
            {
                return CYRET_ERR_GENERAL;
            }
            finally
            {
                // This runs on every exit, including early returns and the catch, so
                // distinctBlocks is always assigned. Rows skipped after a sector patch are counted
                // as distinct.
                distinctBlocks = rowCount - matchedBlocks;
            }

            return returnValue;

        }
        /// <summary>
        /// Reprograms one sector. iter chunks of len bytes from start are read from the image and
        /// written with FL_ProgramSector. FM0_EraseSector, given the differing row's index, runs
        /// before the first write. For start 24576, len 8192 and iter 4, the chunks begin at 24576,
        /// 32768, 40960 and 49152. An iter of 0 does nothing and returns 0.
        /// </summary>
        private int PatchData(int start, int len, int iter, int rowID)
        {
            int returnValue = 0;

            for (int i = 0; i < iter; i++)
            {
                object hexData;
                int localStartAdr = start + i * len;

                returnValue = pp.HEX_ReadData(localStartAdr, len, out hexData,out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }

                // The sector is erased only once, before its first chunk is written. The hex read
                // comes first so that a failed read leaves the sector unerased.
                if (i == 0)
                {
                    returnValue = pp.FM0_EraseSector(rowID, out m_lastError);
                    if (!SUCCEEDED(returnValue))
                    {
                        return returnValue;
                    }
                }

                returnValue = pp.FL_ProgramSector(localStartAdr, hexData, out m_lastError);

                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }
            }

            return returnValue;
        }
        /// <summary>
        /// Loads the image, identifies the chip, checks compatibility, rewrites differing sectors
        /// through FM0_PatchInternal, logs the row counts and finishes with a checksum computed on
        /// the device. Here flashSize is the identified device size, not clamped to the image size
        /// as in Program and Verify.
        /// </summary>
        public override int Patch()
        {
            int returnValue;
            string errorText;
            try
            {
                returnValue = pp.HEX_ReadFile(m_sHexFile, out hexImageSize, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }

                // Check device id
                int flashSize;
                returnValue = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);

                if (!SUCCEEDED(returnValue))
                {
                    return CYRET_ERR_GENERAL;
                }

                bool hexMetadataCheckResult;
                returnValue = CheckHexAndDeviceCompatibility(out hexMetadataCheckResult);
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }

                if (!hexMetadataCheckResult)
                {
                    throw new ApplicationException();
                }
                AppendTextWithStyleToLog(string.Empty, "Patching Starting...", false, LogRowType.Regular);
                // pacthing started
                int protectedBlocks, matchedBlocks, distinctBlocks;
                // Any failure inside, including an exception caught there, returns as a code and
                // becomes Exception here.
                returnValue = FM0_PatchInternal(flashSize, out protectedBlocks, out matchedBlocks, out distinctBlocks);
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }
                AppendTextWithStyleToLog(string.Empty, "Patching Succeeded", false, LogRowType.Regular);
                int totalRowsCount = protectedBlocks + matchedBlocks + distinctBlocks;
                AppendTextWithStyleToLog(string.Empty,String.Format(" Total           : {0}", FormatNumber(totalRowsCount, 4)), false, LogRowType.Regular);
                AppendTextWithStyleToLog(string.Empty, m_LogHeaderSeparatorSmall, false, LogRowType.Regular);
                AppendTextWithStyleToLog(string.Empty, String.Format(" Distinct  Blocks: {0}", FormatNumber(distinctBlocks, 4)), false, LogRowType.Regular);
                AppendTextWithStyleToLog(string.Empty, String.Format(" Matched   Blocks: {0}", FormatNumber(matchedBlocks, 4)), false, LogRowType.Regular);

                // DoingChecksum throws ApplicationException on a mismatch, which ends as "Patch
                // Failed".
                returnValue = DoingChecksum(flashSize, 0);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }

                errorText = "Patch Succeeded";

                AppendTextWithStyleToLog("", errorText, false, LogRowType.Regular);
                return returnValue;
            }
            catch (ApplicationException ex)
            {
                errorText = "Patch Failed";
                returnValue = CYRET_ERR_GENERAL;
            }
            catch (Exception ex)
            {
                errorText = FormatErrorMsg();
                returnValue = CYRET_ERR_GENERAL;
            }

            AppendTextWithStyleToLog(string.Empty, errorText, false, LogRowType.Error);
            return returnValue;

        }

        #endregion FM0 Patch Methods

        #region FM0 Read Methods
        /// <summary>
        /// Reads rows from row 0 into a new m_UserFlash of flashSize bytes, placing row ri at ri *
        /// sectorSize. Reading stops once flashSize bytes are covered or every device row has been
        /// read, and on the last device row only the bytes that fit are copied. With 8192-byte rows
        /// and flashSize 24576, rows 0 to 2 fill the buffer and the loop stops as summaryBytes
        /// reaches 24576.
        /// </summary>
        private int ReadFlashArrays(int flashSize, out string transferRateStr)
        {
            transferRateStr = string.Empty;
            m_UserFlash = new byte[flashSize];
            
            int sectorCounter, sectorSize, returnValue;
            int summaryBytes = 0; int  rowsRead = 0;

            returnValue = pp.FM0_GetFlashInfo(out sectorCounter, out sectorSize, out m_lastError);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }
            // The timing covers only the row reads and copies.
            PSoCxOps.m_transferRateSw.Reset();
            PSoCxOps.m_transferRateSw.Start();
            for (int ri = 0; ri < sectorCounter; ri++)
            {
                object rowBuf;
                returnValue = pp.FM0_ReadRow(ri, out rowBuf, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }
                byte[] tmpArray = rowBuf as byte[];
                int adres = sectorSize * ri;
                for (int rbi = 0; rbi < tmpArray.Length; rbi++)
                {
                    if (m_UserFlash != null)
                    {
                        // The last row may run past flashSize, so it is copied only up to the end
                        // of m_UserFlash.
                        if (ri != sectorCounter - 1)
                        {
                            m_UserFlash[adres + rbi] = tmpArray[rbi];
                        }
                        else
                        {
                            int flashIndex = adres + rbi;
                            if(flashIndex >=  m_UserFlash.Length)
                            {
                            break;
                            }
                            m_UserFlash[flashIndex] = tmpArray[rbi];
                        }
                    }
                }
                ++rowsRead;
                summaryBytes += sectorSize;
                UpdateProgressBar((summaryBytes > flashSize) ? flashSize : summaryBytes, flashSize);
                // The loop stops once flashSize bytes have been covered, even if the device has
                // more rows.
                if (summaryBytes >= flashSize)
                {
                    break;
                }
            }

            PSoCxOps.m_transferRateSw.Stop();

            if (SUCCEEDED(returnValue))
            {
                // The rate counts rowsRead full rows of sectorSize bytes.
                transferRateStr = FormatTransferRateMsg(PSoCxOps.m_transferRateSw.ElapsedMilliseconds, rowsRead, sectorSize);
            }

            return returnValue;
        }

        /// <summary>
        /// Formats the buffer as hex-dump lines of 16 bytes, each prefixed by its offset in at
        /// least four hex digits. For example, bytes 12 34 at offset 0 start the line "0000: 12  34
        /// ". Each entry is a two-column row with an empty first column, the shape passed to
        /// AppendRangeToLog.
        /// </summary>
        private void PrintFlashInBuf(byte[] flashImage, int rowSize, out string[][] rows)
        {
            // Whole 16-byte lines only. A trailing remainder of under 16 bytes is not printed. The
            // rowSize argument is not used.
            int rowsCount = flashImage.GetLength(0) / 16;
            rows = new string[rowsCount][];

            for (int ri = 0; ri < rowsCount; ri++)
            {
                int address = 16 * ri;
                string tmpStr = string.Format("{0:X4}:", address);
                for (int i = 0; i < 16; i++)
                {
                    tmpStr = string.Format("{0} {1:X2} ", tmpStr, flashImage[address + i]);

                }
                rows[ri] = new string[2];
                rows[ri][0] = "";
                rows[ri][1] = tmpStr;
            }
        }
        /// <summary>
        /// Appends all of m_UserFlash to the wrapper's hex image at address 0. A failure throws
        /// Exception, which Read's general catch reports.
        /// </summary>
        private void HexDumpReadFlash()
        {
            int returnValue = pp.HEX_AppendData(0, m_UserFlash, out m_lastError);
            if (!SUCCEEDED(returnValue))
            {
                throw new Exception();
            }
        }
        /// <summary>
        /// Logs m_UserFlash as a hex dump. FM0_GetFlashInfo is called only for a row size; if it
        /// fails, nothing is logged and no error is raised. The heading is added after the dump
        /// lines.
        /// </summary>
        private void PrintReadArrays()
        {
            string[][] rows;
            int rowsCount, rowSize;
            int returnValue = pp.FM0_GetFlashInfo(out rowsCount, out rowSize, out m_lastError);
            if (!SUCCEEDED(returnValue))
            {
                return;
            }
            PrintFlashInBuf(m_UserFlash, rowSize, out rows);
            AppendRangeToLog(rows);
            AppendTextWithStyleToLog(string.Empty, "", false, LogRowType.Regular);
            AppendTextWithStyleToLog(string.Empty, "    --- User's Flash Area ---", false, LogRowType.Regular);
            AppendTextWithStyleToLog(string.Empty, "", false, LogRowType.Regular);
        }
 
        /// <summary>
        /// Reads the identified device's full flash size into m_UserFlash, with no hex image
        /// involved, then runs PrintReadFlash_Del. An exception from that action, such as a failed
        /// HexDumpReadFlash, lands in the general catch below.
        /// </summary>
        public override int Read()
        {
            int returnValue;
            string errorText;
            try
            {
                // Check device id
                int flashSize;
                returnValue = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);

                if (!SUCCEEDED(returnValue))
                {
                    return CYRET_ERR_GENERAL;
                }
                AppendTextWithStyleToLog(string.Empty, String.Format("Reading {0} bytes of FLASH", flashSize), false, LogRowType.Regular);
                string transferRateStr;
                // Get flash data
                returnValue = ReadFlashArrays(flashSize, out transferRateStr);

                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }

                if (!string.IsNullOrEmpty(transferRateStr))
                {
                    AppendTextWithStyleToLog("", "> " + transferRateStr, false, LogRowType.Minor);
                }
                //Show read result after success reading
                PrintReadFlash_Del();
                return returnValue;
            }
            catch (ApplicationException ex)
            {
                errorText = "Read Failed"; 
                returnValue = CYRET_ERR_GENERAL;
            }
            catch
            {
                errorText = FormatErrorMsg();
                returnValue = CYRET_ERR_GENERAL;
            }

            AppendTextWithStyleToLog(string.Empty, errorText, false, LogRowType.Error);
            return returnValue;
        }

        /// <summary>
        /// Reads the flash into a hex file. The post-read action becomes HexDumpReadFlash, Read
        /// fills the wrapper's image, GenerateChecksumAndMetadata may add checksum and metadata,
        /// and HEX_WriteNewFile saves the result to m_sReadToHexFile. The wrapper's image is
        /// cleared again on every path.
        /// </summary>
        public override int ReadToHex()
        {
            int returnValue = SUCCESS;
            string errorText;
            try
            {
                // The post-read action is switched so that Read() writes the flash into the hex
                // buffer instead of logging it. The finally block restores the log printer even
                // when a step fails.
                PrintReadFlash_Del = new DelegateNoParam(HexDumpReadFlash);

                // The hex buffer is cleared first, so that HexDumpReadFlash starts writing at
                // address 0 into an empty image.
                pp.HEX_RemoveAll(out m_lastError);

                returnValue = Read();
                if (!SUCCEEDED(returnValue))
                {
                    throw new ApplicationException();
                }

                // Extra checksum and metadata are added only for this read type.
                if (m_eHexReadType == HexReadType.GaldeniaCompatible)
                {
                    //generate and update checksum and metadata 
                    returnValue = GenerateChecksumAndMetadata();
                    if (!SUCCEEDED(returnValue))
                    {
                        throw new Exception();
                    }
                }

                returnValue = pp.HEX_WriteNewFile(m_sReadToHexFile, out m_lastError) ;
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }
            }
            catch (ApplicationException ex)
            {
                // This path logs nothing further of its own, unlike the general catch below.
                returnValue = CYRET_ERR_GENERAL;
            }
            catch
            {
                errorText = FormatErrorMsg();
                returnValue = CYRET_ERR_GENERAL;
                AppendTextWithStyleToLog(String.Empty, errorText, false, LogRowType.Error);
            }
            finally
            {
                PrintReadFlash_Del = new DelegateNoParam(PrintReadArrays);
            }

            // remove all hex files from memeory 
            pp.HEX_RemoveAll(out m_lastError);
            return returnValue;
        }
        #endregion FM0 Read Methods

        #region FM0 CheckSum Methods
        /// <summary>
        /// Adds the device's per-row checksums for the rows FM0p_GetTotalFlashRowsCount gives for
        /// flashSize. The sum wraps modulo 2^32, and callers keep only its low 16 bits. Example:
        /// row sums 0x1000 and 0x2345 give 0x3345.
        /// </summary>
        private int FM0_CheckSum_Internal(int flashSize, out uint cs)
        {
            cs = 0;
            int returnValue;           
            int sectorCounter;

            returnValue = FM0p_GetTotalFlashRowsCount(flashSize, out sectorCounter);
            if (!SUCCEEDED(returnValue))
            {
                return returnValue;
            }

            for (int currSector = 0; currSector < sectorCounter; currSector++)
            {
                int currCS;
                returnValue = pp.FM0_CheckSum(currSector, out currCS, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    return returnValue;
                }
                // A negative row result casts to a large uint, which still adds correctly in the
                // low 16 bits.
                cs += (uint)currCS;
            }
           
            return returnValue;
        }

        /// <summary>
        /// Compares the flash checksum with the one stored in the hex file. The image is loaded,
        /// the chip identified, and row checksums summed over min(device, image) bytes and cut to
        /// 16 bits. The image is then loaded again and its checksum read. If that second load
        /// fails, the flash checksum is logged and the load's failure code is returned.
        /// </summary>
        public override int CheckSum()
        {
            int returnValue;
            string errorText;
            try
            {
                returnValue = pp.HEX_ReadFile(m_sHexFile, out hexImageSize, out m_lastError);
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }

                //Check device id
                int flashSize;

                returnValue = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);

                if (!SUCCEEDED(returnValue))
                {
                    return CYRET_ERR_GENERAL;
                }
                AppendTextWithStyleToLog(string.Empty, String.Format("Attempt Checksum for {0} bytes device", flashSize), false, LogRowType.Regular);

                // Checksum flash
                flashSize = Math.Min(flashSize, hexImageSize);
                uint cs;
                returnValue = FM0_CheckSum_Internal(flashSize, out cs);

                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }

                // Only the low 16 bits are compared, because the hex file stores a 16-bit
                // checksum.
                cs = (cs & 0xFFFF);

                // Keeps the 16-bit flash checksum in the base-class field.
                m_usChecksum = (UInt16)cs;

                short hex_CS;
                int hexSize;
                // The hex file is loaded again before its checksum is read.
                returnValue = pp.HEX_ReadFile(m_sHexFile, out hexSize, out m_lastError);
                if (SUCCEEDED(returnValue))
                {
                    pp.HEX_ReadChecksum(out hex_CS, out m_lastError);
                    // The signed value from the wrapper is reinterpreted as unsigned, so -21555
                    // becomes 0xABCD.
                    UInt16 hexCS = (UInt16)hex_CS;

                    AppendTextWithStyleToLog(string.Empty, String.Format("Checksum of HEX File is 0x{0:X4}", hexCS), false, LogRowType.Regular);
                    AppendTextWithStyleToLog(string.Empty, String.Format("Checksum of FM0 Flash is 0x{0:X4}", cs), false, LogRowType.Regular);
                   
                    if (cs == hexCS)
                    {
                        errorText = "Matches HEX file";
                        AppendTextWithStyleToLog(string.Empty, errorText, false, LogRowType.Regular);
                        return returnValue;
                    }
                    else
                    {
                        errorText = "Mismatches with HEX file";
                        returnValue = CYRET_ERR_GENERAL;
                        AppendTextWithStyleToLog("ERROR! -->", errorText, false, LogRowType.Error);
                        return returnValue;
                    }
                }
                else
                {
                    errorText = string.Format("Hex file not loaded! Checksum of FM0 Flash is 0x{0:X4}", cs);
                    AppendTextWithStyleToLog(string.Empty, errorText, false, LogRowType.Regular);
                    return returnValue;
                }
            }
            catch (ApplicationException ex)
            {
                errorText = "Checksum Failed";
                returnValue = CYRET_ERR_GENERAL;
            }
            catch
            {
                errorText = FormatErrorMsg();
                returnValue = CYRET_ERR_GENERAL;
            }

            AppendTextWithStyleToLog("ERROR! --->", errorText, false, LogRowType.Error);
            return returnValue;
        }
        /// <summary>
        /// Compares a 16-bit flash checksum with the one in the loaded hex image. On a mismatch it
        /// logs both values, sets m_lastError and throws ApplicationException. A non-zero
        /// checkSumValue is used as given, and only its low 16 bits count, so 0x0012ABCD matches a
        /// hex checksum of 0xABCD. Wrapper failures throw Exception.
        /// </summary>
        public int DoingChecksum(int flashSize, uint checkSumValue)
        {
            AppendTextWithStyleToLog(String.Empty, "Doing Checksum", false, LogRowType.Regular);
            int returnValue;
            uint cs;
            // Zero means "no checksum given", so the flash is summed on the device. A real row sum
            // that happens to equal 0 is also recomputed this way.
            if (checkSumValue == 0)
            {
                returnValue = FM0_CheckSum_Internal(flashSize, out cs);
                if (!SUCCEEDED(returnValue))
                {
                    throw new Exception();
                }
            }
            else
            {
                cs = checkSumValue;
            }

            short hex_CS;
            returnValue = pp.HEX_ReadChecksum(out hex_CS, out m_lastError);
            if (!SUCCEEDED(returnValue))
            {
                throw new Exception();
            }
            ushort hexCS = (UInt16)hex_CS;

            cs = (cs & 0xFFFF);

            if (cs != hexCS)
            {
                string suggestionMsg = "Please ensure the selected device corresponds to connected silicon. Please also ensure you are using programming options, suitable for connected silicon.";
                string strTmp = String.Format("{0}: {1}", "Checksum failed", suggestionMsg);
                string errMsg;

                AppendTextWithStyleToLog("ERROR! -->", HighlightFailure(strTmp), false, LogRowType.Error);

                errMsg = "Failed at checksum (Expected: " + hexCS.ToString("X4") + " Actual: " + cs.ToString("X4") + ")";

                AppendTextWithStyleToLog(string.Empty, errMsg, false, LogRowType.Error);

                // This combined text is what Program's ApplicationException catch shows in the
                // progress display.
                m_lastError = string.Format("{0}. {1}", errMsg, suggestionMsg);
                throw new ApplicationException();
            }

            return returnValue;
        }

        /// <summary>
        /// Byte sum of one read row: {0xFF, 0x01, 0x10} gives 0x110. data must be a byte array, or
        /// the cast throws InvalidCastException.
        /// </summary>
        public uint CheckSumOneRead(Object data)
        {
            uint cs = 0; 
            byte[] tmpArray = (byte[])data;
            foreach (byte item in tmpArray)
            {
                cs += item;
            }

            // The top four bits are masked off here, but callers compare only the low 16 bits
            // anyway.
            cs =  cs & 0x0FFFFFFF;
            return cs;
        }
        #endregion FM0 CheckSum Methods

        /// <summary>
        /// Identifies the chip first and then hands over to the base checksum. If identification
        /// returns a failure code, FormatErrorMsg() is logged and m_lastError cleared. A thrown
        /// failure logs m_lastError, or FormatErrorMsg() when it is empty, and returns
        /// CYRET_ERR_GENERAL.
        /// </summary>
        public override int CustomChecksum()
        {
            int returnValue;
            try
            {
                int flashSize;
                returnValue = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
                if (SUCCEEDED(returnValue))
                {
                    // The chip is identified first, so that the base checksum runs against the
                    // detected device.
                    return base.CustomChecksum();
                }
                else
                {
                    AppendTextWithStyleToLog(string.Empty, FormatErrorMsg(), false, LogRowType.Error);
                    m_lastError = string.Empty;
                }
            }
            catch
            {
                m_lastError = string.IsNullOrEmpty(m_lastError) ? FormatErrorMsg() : m_lastError;
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                return CYRET_ERR_GENERAL;
            }
            return returnValue;
        }

        /// <summary>
        /// Scan all memory types on Device 
        /// </summary>
        public override int ScanMemListFromDevice(out List<CyMemBase> memTypesList)
        {
            // Reports one flash region from 0 of the identified size. On failure the list stays
            // empty and CYRET_ERR_GENERAL is returned.
            int result = SUCCESS;
            memTypesList = new List<CyMemBase>();
            try
            {
                int flashSize;
                result = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);

                if (!SUCCEEDED(result))
                {
                    return CYRET_ERR_GENERAL;
                }

                // Flash is reported as one region that starts at 0 with the identified size.
                memTypesList.Add(new CyMemFlash(0, flashSize));
            }
            catch
            {
                result = CYRET_ERR_GENERAL;
                string errMsg = FormatErrorMsg();
                AppendTextWithStyleToLog(string.Empty, errMsg, false, LogRowType.Error);
                return result;
            }
            
            return result;
        }

        /// <summary>
        /// Builds the loader image and starts it in the chip's RAM with FL_Init. The file is chosen
        /// by device name and read from FlashLoaders beside this assembly, then rebuilt in 256-byte
        /// blocks. Trailing all-zero blocks are left out, and a partial last block is zero-padded,
        /// so a 600-byte file with a non-zero byte in its last 88 bytes yields 768 bytes. Any
        /// exception becomes CYRET_ERR_GENERAL with its text in m_lastError.
        /// </summary>
        private int LoadFlashLoaderInRAMAndExecuteInit()
        {
            try
            {
                string FL_fileName = GetFlashLoaderFileName();

                if (string.IsNullOrEmpty(FL_fileName))
                {
                    m_lastError = string.Format("Not foud flash loader.");
                    return CYRET_ERR_GENERAL;
                }

                string startFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Loaders are looked up in a FlashLoaders folder next to this assembly.
                string loaderPath = Path.Combine(startFolder, string.Format(@"FlashLoaders\{0}", FL_fileName));
                if (!File.Exists(loaderPath))
                {
                    m_lastError = string.Format("Not foud {0} flash loader.", loaderPath);
                    return CYRET_ERR_GENERAL;
                }

                byte[] sourceArray = File.ReadAllBytes(loaderPath);

                byte[] tmpArray = new byte[] { };
        
                //Data is normalized to a multiple of 256
                for (int i = 0; i < sourceArray.Length; i+= 256 - 1, i++)
			    {
                    int countAlignedByZeros = 0;
				    for (int j = i; j < i + 256; j++)
                    {
                        // Reading went past the end of the file. If every byte read in the block
                        // was zero, the block is treated as all-zero and dropped.
                        if (j > sourceArray.Length - 1)
                        {
                            if (j - i != countAlignedByZeros)
                            {
                                break;
                            }
                            else
                            {
                                countAlignedByZeros = 256;
                                break;
                            }
                        }

                        if (sourceArray[j] == 0)
                        {
                            ++countAlignedByZeros;
                        }
                    }

                    // Example: if the blocks at 0 and 512 are kept and the block at 256 is all
                    // zero, the result is a 768-byte array whose middle block is zeros.
                    if (countAlignedByZeros != 256)
                    {
                        // Resizing to 256 + i also zero-fills any skipped all-zero blocks in
                        // front, so each kept block stays at its own offset.
                        Array.Resize<byte>(ref tmpArray, 256 + i);
                        // Copying stops at the end of the file, so the rest of a short final block
                        // keeps the zeros from Array.Resize.
                        for (int j = i; j < i + 256 && j < sourceArray.Length; j++)
                        {
                            tmpArray.SetValue(sourceArray[j], j);
                        }
                    }
			    }

                // FL_Init receives the rebuilt image; an empty file gives it an empty array.
                return pp.FL_Init(tmpArray, out m_lastError);
            }
            catch(Exception ex)
            {
                m_lastError = string.Format("Not foud {0} flash loader.",ex);
                return CYRET_ERR_GENERAL;
            }
        }

        /// <summary>
        /// Maps the active device name to its loader file by its first seven characters,
        /// upper-cased, so every variant sharing a prefix uses one loader. For example, any name
        /// starting with S6E1C32, in any letter case, maps to FL_S6E1C32X0. An unknown prefix
        /// returns an empty string, which LoadFlashLoaderInRAMAndExecuteInit reports as not found.
        /// </summary>
        private string GetFlashLoaderFileName()
        {
            // Remove(7) keeps the first seven characters, for example "S6E1C32". It throws when
            // the name is shorter than 7 characters, and the caller's catch turns that into a
            // general error.
            switch (m_ActiveDevice.deviceName.ToUpper().Remove(7))
            {
                case "S6E1A11":
                    return FL_S6E1A11X0A;
            
                case "S6E1A12":
                    return FL_S6E1A12X0A;
                
                case "S6E1B34":
                    return FL_S6E1B34XHA;

                case "S6E1B36":
                    return FL_S6E1B36XHA;

                case "S6E1B84":
                    return FL_S6E1B84XHA;

                case "S6E1B86":
                    return FL_S6E1B86XHA;

                case "S6E1C11":
                    return FL_S6E1C11X0;

                case "S6E1C12":
                    return FL_S6E1C12X0;

                case "S6E1C31":
                    return FL_S6E1C31X0;

                case "S6E1C32":
                    return FL_S6E1C32X0;
                
                
                default:
                    return string.Empty;
            }
        }

    }
}
