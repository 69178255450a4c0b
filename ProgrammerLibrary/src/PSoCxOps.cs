/*
 * Shared base for the per-family device operation classes: subclasses implement the abstract
 * program, read, verify, erase and checksum operations, and this class supplies the common helpers
 * they use. The public setters load the COM programmer object, chip ID, chosen device, hex paths
 * and option flags into fields before an operation runs; the clock, port type and creator mode are
 * static and shared by every instance. Chip identification goes through IdentifyChip. In
 * auto-detection mode it replaces m_ActiveDevice with the best database match for m_ChipID;
 * otherwise it checks the chosen device against m_ChipID and looks up its flash size. The
 * remaining helpers format flash and protection images for the log or a hex file, raise the log,
 * progress and status events, and compare range checksums of device memory against a hex file.
 * Failures are recorded in m_lastError and read back through GetLastError and FormatErrorMsg.
 */
using System;
using System.Windows.Forms;
using PP_COM_Wrapper;
using ProgrammerLibrary.MemDescriptors;

using System.Collections.Generic;

using System.Diagnostics;

namespace ProgrammerLibrary
{
    /// <summary>
    /// Implements both the operations interface, through the abstract members, and the parameters
    /// interface, through the Set methods. pp stays null until SetPPCOM is called, so every helper
    /// that talks to the COM object needs that call first.
    /// </summary>
    internal abstract class PSoCxOps : IPSoCxOperations, IPSoCxParameters
    {
        /// <summary>
        /// Return codes produced by helpers such as GenerateChecksumAndMetadata. COM results are
        /// tested through SUCCEEDED rather than by comparing them with S_OK.
        /// </summary>
        protected const int S_OK = 0;
        protected const int E_FAIL = -1;
        protected const int FL_CMSIS_FNC_CODE_ERASE = 1;
        protected const int FL_CMSIS_FNC_CODE_PROGRAM = 2;
        protected const int FL_CMSIS_FNC_CODE_VERIFY = 3;
        protected const int FL_DEF_API_TIMEOUT = 5000;
        protected const int FL_REG_IGNORE = -1;
        protected const string FL_CYERASESECTOR_API_NAME = "CyEraseSector";
        protected const string FL_CYCHECKSUM_API_NAME = "CyChecksum";
        protected const uint PSOC_DEFAULT_FLASH_ADDR = 0;
        /// <summary>
        /// Fixed hex-file addresses where GenerateChecksumAndMetadata appends the generated
        /// checksum record and the metadata record.
        /// </summary>
        protected const uint GALDENIA_HEX_CHECKSUM_ADDR = 0x90300000;
        protected const uint GALDENIA_HEX_METADATA_ADDR = 0x90500000;
        /// <summary>
        /// Largest byte count CustomChecksum asks for in one DAP_ReadIOBytes call; each range is
        /// read in chunks of this size.
        /// </summary>
        protected const int CUST_CHECKSUM_READ_CHUNK = 32768;

        protected const string ERR_CUST_CHECKSUM_NOT_SUPPORTED_FOR_TARGET = "Custom Checksum is not supported for selected device.";

        protected const string ERR_FAILED_CHECK_DEVICE_ID = "Failed to check the device ID";


        protected const string MSG_UNCHECKED_SECTION_SKIPPED_FOR = "Unchecked sections will be skipped for {0} operation";
        protected const string MSG_DEVICE_ID_CHECK = "Device ID Check";
        protected const int PROGRESS_100 = 100;
        protected const int PROGRESS_0 = 0;
        /// <summary>
        /// Bytes shown per row by PrintFlashInBuffer; a trailing remainder shorter than one row is
        /// not printed.
        /// </summary>
        protected const int m_PrintBytesPerRow = 16;
        protected const string m_LogHeaderSeparatorSmall = " ----------------------";


        /// <summary>
        /// Returns the ID text in idMsg and any device information or warning text in errMsg.
        /// IdentifyChip and both compatibility checks log a non-empty errMsg as an error row and
        /// treat a failed result as a wrong target.
        /// </summary>
        protected abstract int GetSiliconIdMsg(out string idMsg, out string errMsg, bool doShortMsg = false);
        public abstract int CheckSum();
        public abstract int Read();
        public abstract int ReadToHex();
        public abstract int Verify();
        public abstract int PSoC3_Program_Debugger();
        public abstract int Program();
        public abstract int EraseAll();
        public abstract int ScanMemListFromDevice(out List<CyMemBase> memTypesList);
        public abstract int EraseBlock(int blockId, int bankId);
        public abstract int Patch();
        public abstract int GetSocketChip(out string familyName, out string deviceName, out int flashSize);
        public abstract int GetSiliconId(out byte[] siliconId, out int revisionId);

        protected delegate int DelegateIntNoParam();
        protected delegate void DelegateNoParam();
        /// <summary>
        /// Tells IdentifyChip how to treat m_ChipID. SILICON_ID matches database IDs on bytes 0, 1
        /// and 3 only, while JTAG_ID needs an exact match of the four-byte string.
        /// </summary>
        protected enum ID_TYPE
        {
            SILICON_ID,
            JTAG_ID
        };
        /// <summary>
        /// Replaced by reference in SetMemTypesList; m_isMemDescrFromHex records whether the list
        /// was built from a hex file.
        /// </summary>
        protected List<CyMemBase> m_memDescrList = new List<CyMemBase>();
        protected bool m_isMemDescrFromHex = false;
        protected bool m_CustomChecksumIsIncludeRanges = true;
        /// <summary>
        /// CustomChecksum applies this mask to each range result and to both totals; the default
        /// keeps the low 16 bits.
        /// </summary>
        protected uint m_CustomChecksumMask = 0xFFFF;
        public ushort m_usChecksum = 0;
        /// <summary>
        /// Filled by CustomChecksum with one {memory, hex} pair per range, where an unread range is
        /// stored as 0. It is reset to null at the start of each run, so it stays null when no
        /// ranges are set or the run throws.
        /// </summary>
        public List<uint[]> m_CustomChecksumResultRanges;   // Custom Checksum Result Per Range
        public uint[] m_CustomChecksumResultTotal;           // Custom Checksum Result Totals

        protected enumInterfaces m_protocol = enumInterfaces.I2C;

        /// <summary>
        /// COM programmer object used for every device, database and hex-file call in this class.
        /// </summary>
        protected PSoCProgrammerCOM_ObjectClass pp;

        /// <summary>
        /// Raw ID read from the target, set through SetChipID. The formatting, matching and flash
        /// size helpers index bytes 0 to 3, so at least four bytes are needed.
        /// </summary>
        protected byte[] m_ChipID;
        protected string m_sHexFile;
        protected string m_sReadToHexFile;
        protected HexReadType m_eHexReadType;
        protected bool m_bReadToHexOperation;

        /// <summary>
        /// The chosen device. In auto-detection mode IdentifyChip overwrites it with the detected
        /// database entry. Its deviceName, familyName and flashSize drive the flash size lookup in
        /// manual mode.
        /// </summary>
        protected ActiveDevice m_ActiveDevice;

        protected bool m_bVerification;
        protected bool m_bAutoChipDetection;
        protected int m_iStrict;
        protected bool m_bPartialProgram;
        protected bool m_bEraseFlash;
        protected bool m_bClearEEPROM;
        protected bool m_bChipLockEnabled;
        /// <summary>
        /// Static, so creator mode, the protocol clock and the port type are shared by every
        /// instance and subclass and are set through the static setters.
        /// </summary>
        protected static bool m_bCreatorMode;
        static PP_COM_Wrapper.enumFrequencies m_clock;
        static string m_portType;
        /// <summary>
        /// Inclusive [start, end] pairs read by CustomChecksum, which removes invalid pairs from
        /// this same list object.
        /// </summary>
        protected List<uint[]> m_CustomChecksumAddressRanges = null;   // Custom Checksum Address Ranges
        /// <summary>
        /// Many COM calls write their error text straight into this field through out parameters,
        /// so it holds the text left by the latest such call or by the helper that set it last.
        /// </summary>
        protected string m_lastError;
        internal PSoCxOps()
        {
        }

        #region Common helpers
        /// <summary>
        /// Passes the result to ProgrammerOperations.SUCCEEDED so that every helper judges COM
        /// result codes by the same rule.
        /// </summary>
        protected bool SUCCEEDED(long hr)
        {
            return ProgrammerOperations.SUCCEEDED(hr);
        }

        protected byte[] GetChipID()
        {
            return m_ChipID;
        }
        /// <summary>
        /// Convenience overload that drops the result code and the error text and returns only the
        /// ID text. The mismatch paths call it with doShortMsg set to get a one-line ID.
        /// </summary>
        protected string GetSiliconIdMsg(bool doShortMsg = false)
        {
            string idMsg;
            string errMsg;

            GetSiliconIdMsg(out idMsg, out errMsg, doShortMsg);

            return idMsg;
        }

        /// <summary>
        /// Each protection byte holds four blocks, two bits per block, with the lowest bits first.
        /// For blockIndex 6, byteOffset is 1 and the shift is 4, so bits 4 and 5 of byte 1 are
        /// tested. Any nonzero pair counts as protected; only 00, which PrintProtectionInBuffer
        /// shows as 'U', is unprotected. An index past the data throws.
        /// </summary>
        protected bool IsBlockProtected(byte[] protectionData, int blockIndex)
        {
            int byteOffset = blockIndex / 4;
            int shiftCount = blockIndex % 4;

            int protectionValue = (protectionData[byteOffset] >> (shiftCount * 2));
            return ((protectionValue & 3) == 0) ? false : true;
        }

        /// <summary>
        /// Builds the user-facing failure text from m_lastError. An empty string is replaced by
        /// generic advice, and a null value adds nothing after "FAILED! ". Any exception while
        /// building the text yields "Operation Aborted" instead.
        /// </summary>
        protected string FormatErrorMsg()
        {
            string retMsg = "FAILED! ";
            try
            {
                string lastError = GetLastError();
                if (lastError == "")
                {
                    lastError = "Please check target device, device connection and parameter setting";
                }

                retMsg += lastError;
            }
            catch
            {
                retMsg += "Operation Aborted";
            }

            return retMsg;
        }

        /// <summary>
        /// The rate is bytes / 1024 divided by seconds; for example, 2048 bytes in 1000 ms gives 2
        /// / 1 = 2.00 KB/sec. A zero duration gives an infinite or NaN rate in double arithmetic
        /// rather than an exception.
        /// </summary>
        protected string FormatTransferRateMsg(double durationMs, int processedBytes)
        {
            double transferRate = processedBytes /*bytes*/ / 1024.0 /*kb*/ / (durationMs / 1000 /*sec*/);
            string msg = string.Format("Transfer rate: {0:F2} KB/sec. {1} bytes transferred in {2} ms", transferRate, processedBytes, durationMs);
            return msg;
        }

        /// <summary>
        /// Same rate, but the byte count is rows times row size: 128 rows of 64 bytes is 8192
        /// bytes, and in 500 ms that is 8 / 0.5 = 16.00 KB/sec.
        /// </summary>
        protected string FormatTransferRateMsg(double durationMs, int processedRows, int rowSize)
        {
            double processedBytes = processedRows * rowSize;
            double transferRate = processedBytes / 1024 /*kb*/ / (durationMs / 1000 /*sec*/);
            string msg = string.Format( "Transfer rate: {0:F2} KB/sec. {1} bytes transferred ({2} blocks x {3} bytes) in {4} ms", transferRate, processedBytes, processedRows, rowSize, durationMs);
            return msg;
        }


        /// <summary>
        /// Prefixes a log line with an arrow marker so that a failure stands out among regular
        /// rows.
        /// </summary>
        protected string HighlightFailure(string msg)
        {
            return "===> " + msg;
        }
        /// <summary>
        /// Left-pads with spaces up to totalPositions: 42 with 5 positions gives "   42". A number
        /// already at least that wide comes back unchanged.
        /// </summary>
        protected string FormatNumber(int number, int totalPositions)
        {
            string padded = number.ToString();

            for (int i = totalPositions - padded.Length; i > 0; i--)
            {
                padded = string.Format(" {0}", padded);
            }
            return padded;
        }

        /// <summary>
        /// Formats the first four bytes as two-digit uppercase hex separated by spaces, for example
        /// {0x12, 0xAB, 0x03, 0x4C} gives "12 AB 03 4C". This is the form the database ID strings
        /// are compared against.
        /// </summary>
        protected string ConvertSiliconID_2_String(byte[] sID)
        {
            string retVal = string.Format("{0:X2}{4}{1:X2}{4}{2:X2}{4}{3:X2}", sID[0], sID[1], sID[2], sID[3], " ");
            return retVal;
        }
        /// <summary>
        /// Inverse of ConvertSiliconID_2_String. Text that does not split into exactly four parts
        /// on single spaces gives all zeros. If a part is not valid hex or exceeds one byte, the
        /// bytes parsed before it are kept and the rest stay zero.
        /// </summary>
        private byte[] ConvertSiliconID_2_ByteArray(string strSiliconID)
        {
            byte[] retVal = new byte[4] { 0, 0, 0, 0 };
            char delimiter = ' ';

            string[] subStr = strSiliconID.Split(delimiter);

            if (subStr.Length != 4)
            {
                return retVal;
            }

            try
            {
                for (byte i = 0; i < 4; ++i)
                    retVal[i] = Convert.ToByte(subStr[i],16);
            }
            catch
            {
                return retVal;
            }

            return retVal;
        }
        /// <summary>
        /// Byte 2 is ignored, so "12 AB 03 4C" and "12 AB 07 4C" count as compatible; both arrays
        /// need at least four bytes.
        /// </summary>
        private bool Is_SiliconIDs_Compatible(byte[] dbID, byte[] sID)
        {
            return (dbID[0] == sID[0] && dbID[1] == sID[1] && dbID[3] == sID[3]);
        }

        /// <summary>
        /// Renders the protection image as one row per four bytes, that is 16 blocks. Each block is
        /// shown as U, F, R or W for its two-bit value 0 to 3. Bytes past the last full group of
        /// four are not printed.
        /// </summary>
        protected void PrintProtectionInBuffer(byte[] protectionImage, int BlockSize, out string[][] rows)
        {
            string strImageDataLine;

            int rowsCnt = protectionImage.GetLength(0) / 4;
            rows = new string[rowsCnt][];

            for (int i = 0; i < rowsCnt; i++)
            {
                int offsB = i * 4;
                // The label is the flash offset of the row's first block: row 1 with 64-byte
                // blocks gives 4 * 4 * 64 = 1024, printed as "0400:".
                strImageDataLine = (offsB * 4 * BlockSize).ToString("x4") + ":";

                for (int j = 0; j < 4; j++)
                {
                    byte dt = protectionImage[offsB + j];
                    // Reads the lowest two bits first and then shifts, which matches the bit order
                    // IsBlockProtected uses for block indexes.
                    for (int k = 0; k < 4; k++)
                    {
                        byte pv = (byte)(dt & 3);
                        switch (pv)
                        {
                            case 0:
                                strImageDataLine = strImageDataLine + " " + 'U';
                                break;
                            case 1:
                                strImageDataLine = strImageDataLine + " " + 'F';
                                break;
                            case 2:
                                strImageDataLine = strImageDataLine + " " + 'R';
                                break;
                            case 3:
                                strImageDataLine = strImageDataLine + " " + 'W';
                                break;
                            default:
                                strImageDataLine = strImageDataLine + " " + '?';
                                break;
                        }
                        dt >>= 2;
                    }
                }

                // Rows use the same two-column shape as PrintFlashInBuffer, with an empty first
                // column, for AppendRangeToLog.
                rows[i] = new string[2];
                rows[i][0] = "";
                rows[i][1] = strImageDataLine;
            }
        }

        /// <summary>
        /// Appends each unprotected block to the hex image currently open in pp at startAddr + i *
        /// blockSize. Protected blocks are skipped entirely, which leaves gaps in the hex file, and
        /// a trailing partial block is ignored.
        /// </summary>
        protected void HexDumpFlashInBuffer(UInt32 startAddr, byte[] flashImage, byte[] protectionData, int blockSize)
        {
            int blockCount = flashImage.Length / blockSize;
            for (int i = 0; i < blockCount; i++)
            {
                if (IsBlockProtected(protectionData, i))
                    continue;

                byte[] blockData = new byte[blockSize];

                Array.Copy(flashImage, i * blockSize, blockData, 0, blockSize);

                // The COM error text lands in m_lastError before the throw, so a catch that uses
                // FormatErrorMsg reports it.
                if (false == SUCCEEDED(pp.HEX_AppendData((UInt32)(startAddr + (i * blockSize)), blockData, out m_lastError)))
                    throw new Exception();
            }
        }

        /// <summary>
        /// Same append-or-throw step as in HexDumpFlashInBuffer, but the error text goes to the
        /// caller's variable rather than m_lastError.
        /// </summary>
        protected void HexAppedDataAndThrow(UInt32 address, byte[] data, out string strError)
        {
            int hr = pp.HEX_AppendData(address, data, out strError);
            if (SUCCEEDED(hr) == false)
                throw new Exception();
        }

        /// <summary>
        /// Both records are generated before anything is appended. The || short-circuits, so if
        /// checksum generation fails no metadata is generated, and m_lastError holds the text of
        /// whichever call failed.
        /// </summary>
        protected int GenerateChecksumAndMetadata()
        {
            object checksum = null;
            object metadata = null;
            if (!SUCCEEDED(pp.HEX_GenerateChecksum(out checksum, out m_lastError)) ||
                !SUCCEEDED(pp.HEX_GenerateMetadata(out metadata, out m_lastError)))
            {
                return E_FAIL;
            }

            if (!SUCCEEDED(pp.HEX_AppendData(GALDENIA_HEX_CHECKSUM_ADDR, checksum, out m_lastError)) ||
                !SUCCEEDED(pp.HEX_AppendData(GALDENIA_HEX_METADATA_ADDR, metadata, out m_lastError)))
            {
                return E_FAIL;
            }

            return S_OK;
        }

        /// <summary>
        /// Prints 16 bytes per row as hex, and every byte of a row whose block is protected is
        /// masked as "xx". The protection bit of the row's first byte decides for the whole row.
        /// </summary>
        protected void PrintFlashInBuffer(byte[] flashImage, byte[] protectionData, int BlockSize, out string[][] rows)
        {
            string strImageDataLine;

            int rowsCnt = flashImage.GetLength(0) / m_PrintBytesPerRow;
            rows = new string[rowsCnt][];

            for (int i = 0; i < rowsCnt; i++)
            {
                int offsB = m_PrintBytesPerRow * i;
                strImageDataLine = offsB.ToString("x4") + ":";

                // With 64-byte blocks, row 5 starts at offset 80, which is block 1.
                int currBlockIndex = offsB / BlockSize;
                bool isBlockProtected = IsBlockProtected(protectionData, currBlockIndex);

                for (int j = 0; j < m_PrintBytesPerRow; j++)
                {
                    if (isBlockProtected)
                        strImageDataLine = strImageDataLine + " xx";
                    else
                        strImageDataLine = strImageDataLine + " " + flashImage[offsB + j].ToString("x2");
                }

                rows[i] = new string[2];
                rows[i][0] = "";
                rows[i][1] = strImageDataLine;
            }
        }

        /// <summary>
        /// Identifies the target and returns its flash size, throwing instead of returning on
        /// failure. ApplicationException is thrown after a detection or compatibility failure, and
        /// plain Exception when the flash size lookup fails. The returned hr is the result of the
        /// last lookup step.
        /// </summary>
        protected int IdentifyChip(ID_TYPE id_type, out int flashSize)
        {
            int hr = 0;

            // Auto mode: the database entry found for m_ChipID replaces m_ActiveDevice, and its
            // flash size is returned.
            if (m_bAutoChipDetection == true)
            {
                if (id_type == ID_TYPE.SILICON_ID)
                {
                    hr = AutoChipDetection_by_SiliconID(out m_ActiveDevice);
                    if (SUCCEEDED(hr) == false)
                        throw new ApplicationException();
                }
                else
                {
                    hr = AutoChipDetection_by_JtagID(out m_ActiveDevice);
                    if (SUCCEEDED(hr) == false)
                        throw new ApplicationException();
                    // Only the JTAG path shows the clock speed warning, both here and in the
                    // manual branch.
                    ShowInformationAboutSpeedLimits();
                }

                string strSiliconIdOut;
                string deviceInfo;

                hr = GetSiliconIdMsg(out strSiliconIdOut, out deviceInfo, doShortMsg: false);
                if (SUCCEEDED(hr) && string.IsNullOrEmpty(deviceInfo) == false)
                {
                    AppendTextWithStyleToLog(string.Empty, deviceInfo, false, LogRowType.Error);
                    // The base versions of both message getters return an empty string, which
                    // never equals a non-empty deviceInfo, so this warning only fires when a
                    // subclass overrides them.
                    if (deviceInfo == GetOutDatedDeviceMsgForCreator() || deviceInfo == GetPreProductionDeviceMsgForCreator())
                    {
                        UpdateIGenProg((int)ProgrammerOperations.ExitCodes.Warning, "Warning: " + deviceInfo);
                    }
                }
                if (string.IsNullOrEmpty(strSiliconIdOut) == false)
                    AppendTextWithStyleToLog("", strSiliconIdOut, false, LogRowType.Regular);

                AppendTextWithStyleToLog("", "Automatically Detected Device: " + m_ActiveDevice.deviceName, false, LogRowType.Regular);
                // hr now comes from GetSiliconIdMsg, not from detection, so a failure of the ID
                // message alone is treated as a wrong target.
                if (SUCCEEDED(hr))
                {
                    UpdateChipName(m_ActiveDevice.familyName, m_ActiveDevice.deviceName);
                    flashSize = m_ActiveDevice.flashSize;
                }
                else
                {
                    m_lastError = string.IsNullOrEmpty(deviceInfo) ? ERR_FAILED_CHECK_DEVICE_ID : deviceInfo;
                    UpdateIGenProg((int)ProgrammerOperations.ExitCodes.WrongTarget, m_lastError);
                    throw new ApplicationException();
                }
            }
            else
            {
                // Manual mode: m_ActiveDevice stays as chosen. It must be compatible with
                // m_ChipID, and the flash size comes from the ID lookup.
                if (id_type == ID_TYPE.SILICON_ID)
                {
                    hr = CheckDeviceCompatibility_by_SiliconID();
                    if (SUCCEEDED(hr) == false)
                    {
                        UpdateIGenProg((int)ProgrammerOperations.ExitCodes.WrongTarget, ERR_FAILED_CHECK_DEVICE_ID);
                        throw new ApplicationException();
                    }
                    // The flag returned with the flash size is not used here.
                    bool bPodFlashSizeTweek;

                    hr = GetFlashSize_via_SiliconID(out flashSize, out bPodFlashSizeTweek);
                    if (SUCCEEDED(hr) == false)
                        throw new Exception();
                }
                else
                {
                    hr = CheckDeviceCompatibility_by_JtagID();
                    if (SUCCEEDED(hr) == false)
                    {
                        UpdateIGenProg((int)ProgrammerOperations.ExitCodes.WrongTarget, ERR_FAILED_CHECK_DEVICE_ID);
                        throw new ApplicationException();
                    }
                    hr = GetFlashSize_via_JtagID(out flashSize);
                    if (SUCCEEDED(hr) == false)
                        throw new Exception();
                    ShowInformationAboutSpeedLimits();
                }
            }

            return hr;
        }

        /// <summary>
        /// Looks up every database device that has this silicon ID and keeps the one with the
        /// largest flash. A device whose name equals the previously chosen device wins and ends the
        /// scan. For example, with [A 16K, B 32K, C 8K] and C chosen, C is returned; with none of
        /// them chosen, B is returned.
        /// </summary>
        protected int AutoChipDetection_by_SiliconID(out ActiveDevice detectedDevice)
        {
            // Callers pass m_ActiveDevice itself as detectedDevice, so the chosen name is kept
            // before detectedDevice is cleared.
            string activeDeviceName = m_ActiveDevice.deviceName;
            detectedDevice = new ActiveDevice();
            detectedDevice.flashSize = 0;

            byte[] mySiliconID = GetChipID();

            object foundDeviceList;
            int hr = pp.GetDeviceListBySiliconID(mySiliconID, 1, out foundDeviceList, out m_lastError);
            if (SUCCEEDED(hr) == false)
            {
                string message = "Detected SiliconID: \"" + ConvertSiliconID_2_String(mySiliconID) + "\" is not in database";
                AppendTextWithStyleToLog("", message, false, LogRowType.Error);
                return hr;
            }

            // When the list is not a string array, hr stays successful and detectedDevice keeps
            // flashSize 0 and no name.
            string[] dl = foundDeviceList as string[];
            if (dl != null)
                for (int deviceIdx = dl.GetLowerBound(0); deviceIdx <= dl.GetUpperBound(0); ++deviceIdx)
                {
                    {
                        string strTmpFamilyName;
                        int familyCode;
                        int pins;
                        int flashSize;
                        int acquireModes;
                        object SIDs;

                        hr = pp.GetDeviceInfo(dl[deviceIdx], out strTmpFamilyName, out familyCode, out pins,
                                              out flashSize, out acquireModes, out SIDs, out m_lastError);
                        if (SUCCEEDED(hr) == false)
                            return hr;

                        // The strict > means that among equal flash sizes the earliest listed
                        // device is kept.
                        if (flashSize > detectedDevice.flashSize || dl[deviceIdx]==activeDeviceName)
                        {
                            detectedDevice.acquireModes = acquireModes;
                            detectedDevice.deviceName = dl[deviceIdx];
                            detectedDevice.familyCode = familyCode;
                            detectedDevice.familyName = strTmpFamilyName;
                            detectedDevice.flashSize = flashSize;
                            detectedDevice.pins = pins;
                            detectedDevice.sIDs = SIDs as string[];
                        }

                        if (dl[deviceIdx].ToString() == activeDeviceName)
                            break;
                    }
                }
            return hr;

        }

        /// <summary>
        /// Same selection as AutoChipDetection_by_SiliconID (largest flash, with the chosen name
        /// winning and stopping the scan), but the candidates come from the JTAG-ID matched list.
        /// </summary>
        protected int AutoChipDetection_by_JtagID(out ActiveDevice detectedDevice)
        {
            string activeDeviceName = m_ActiveDevice.deviceName;
            detectedDevice = new ActiveDevice();
            detectedDevice.flashSize = 0;

            byte[] mySiliconID = GetChipID();

            object foundDeviceList;
            int hr = pp.GetDeviceMatchedList(mySiliconID, out foundDeviceList, out m_lastError);
            if (SUCCEEDED(hr) == false)
            {
                string message = "Detected JTAG ID: \"" + ConvertSiliconID_2_String(mySiliconID) + "\" is not in database";
                AppendTextWithStyleToLog("", message, false, LogRowType.Error);
                return hr;
            }

            string[] dl = foundDeviceList as string[];
            if (dl != null)
                for (int deviceIdx = dl.GetLowerBound(0); deviceIdx <= dl.GetUpperBound(0); ++deviceIdx)
                {
                    {
                        string strTmpFamilyName;
                        int familyCode;
                        int pins;
                        int flashSize;
                        int acquireModes;
                        object SIDs;

                        hr = pp.GetDeviceInfo(dl[deviceIdx], out strTmpFamilyName, out familyCode, out pins,
                                              out flashSize, out acquireModes, out SIDs, out m_lastError);
                        if (SUCCEEDED(hr) == false)
                            return hr;

                        if (flashSize > detectedDevice.flashSize)
                        {
                            detectedDevice.acquireModes = acquireModes;
                            detectedDevice.deviceName = dl[deviceIdx];
                            detectedDevice.familyCode = familyCode;
                            detectedDevice.familyName = strTmpFamilyName;
                            detectedDevice.flashSize = flashSize;
                            detectedDevice.pins = pins;
                            detectedDevice.sIDs = SIDs as string[];
                        }
                        if (dl[deviceIdx].ToString() == activeDeviceName)
                        {
                            detectedDevice.acquireModes = acquireModes;
                            detectedDevice.deviceName = dl[deviceIdx];
                            detectedDevice.familyCode = familyCode;
                            detectedDevice.familyName = strTmpFamilyName;
                            detectedDevice.flashSize = flashSize;
                            detectedDevice.pins = pins;
                            detectedDevice.sIDs = SIDs as string[];
                            break;
                        }
                    }
                }
            return hr;
        }

        /// <summary>
        /// Succeeds when any database silicon ID of the chosen device matches m_ChipID on bytes 0,
        /// 1 and 3. It then logs the ID message; on a mismatch it logs the devices that do match
        /// this ID and returns -1.
        /// </summary>
        private int CheckDeviceCompatibility_by_SiliconID()
        {
            int hr = 0;

            byte[] mySiliconID = GetChipID();

            object SIDs;
            string strTmpFamilyName;
            int familyCode;
            int pins;
            int flashSize;
            int acquireModes;

            hr = pp.GetDeviceInfo(m_ActiveDevice.deviceName, out strTmpFamilyName, out familyCode, out pins,
                                  out flashSize, out acquireModes, out SIDs, out m_lastError);
            if (SUCCEEDED(hr) == false)
                return hr;

            bool bSiliconIDMatched = false;
            string[] SIDArray = SIDs as string[];
            // A database entry that fails to parse becomes all zeros, which only matches a chip ID
            // that has zeros in bytes 0, 1 and 3.
            if (SIDArray != null)
            {
                for (int i = SIDArray.GetLowerBound(0); i <= SIDArray.GetUpperBound(0); ++i)
                {
                    byte[] dbSiliconID = ConvertSiliconID_2_ByteArray(SIDArray[i]);
                    if (Is_SiliconIDs_Compatible(dbSiliconID, mySiliconID))
                    {
                        bSiliconIDMatched = true;
                        break;
                    }
                }
            }

            if (bSiliconIDMatched == true)
            {
                string strSiliconIdOut;
                string deviceInfo;

                hr = GetSiliconIdMsg(out strSiliconIdOut, out deviceInfo, doShortMsg: false);
                if (SUCCEEDED(hr) && string.IsNullOrEmpty(deviceInfo) == false)
                {
                    AppendTextWithStyleToLog(string.Empty, deviceInfo, false, LogRowType.Error);
                }
                if (string.IsNullOrEmpty(strSiliconIdOut) == false)
                    AppendTextWithStyleToLog("", strSiliconIdOut, false, LogRowType.Regular);
                // Even after an ID match, a failing GetSiliconIdMsg is reported as a wrong target,
                // and its info text is preferred as the error.
                if (!SUCCEEDED(hr))
                {
                    m_lastError = string.IsNullOrEmpty(deviceInfo) ? ERR_FAILED_CHECK_DEVICE_ID : deviceInfo;
                    UpdateIGenProg((int)ProgrammerOperations.ExitCodes.WrongTarget, m_lastError);
                }
            }
            else
            {
                // Output in this class is emitted bottom-up: the matching devices are logged
                // before their "Matching Devices:" heading, just as AppendTextWithStyleToLog sends
                // split lines last-first.
                object foundDeviceList;
                hr = pp.GetDeviceListBySiliconID(mySiliconID, 1, out foundDeviceList, out m_lastError);
                string[] dl;
                if (SUCCEEDED(hr) == true)
                {
                    dl = foundDeviceList as string[];
                    for (int deviceIdx = dl.GetLowerBound(0); deviceIdx < dl.GetLength(0); ++deviceIdx)
                    {
                        AppendTextWithStyleToLog("", dl[deviceIdx], false, LogRowType.Regular);
                    }
                    AppendTextWithStyleToLog("", "Matching Devices: ", false, LogRowType.Regular);
                }
                else
                {
                    AppendTextWithStyleToLog("", "Is not in database", false, LogRowType.Regular);
                }
                string strSIDLine1 = GetSiliconIdMsg(doShortMsg: true);
                string strSIDLine2 = string.Format("Acquired Device \"{0}\" does not match chosen Device", strSIDLine1);
                AppendTextWithStyleToLog("", strSIDLine2, false, LogRowType.Error);
                strSIDLine2 = "Check Device/Family Setting or Programming Mode";
                AppendTextWithStyleToLog("", strSIDLine2, false, LogRowType.Error);

                m_lastError = "Acquired device does not match the requested device.";
                hr = -1;
            }

            return hr;
        }

        /// <summary>
        /// JTAG counterpart of CheckDeviceCompatibility_by_SiliconID. The chosen device's ID list
        /// is compared against m_ChipID as an exact four-byte "XX XX XX XX" string.
        /// </summary>
        private int CheckDeviceCompatibility_by_JtagID()
        {
            int hr = 0;

            byte[] myJtagID = GetChipID();

            object foundDeviceJIDList;
            string strTmpFamilyName;
            int familyCode;
            int pins;
            int flashSize;
            int acquireModes;

            hr = pp.GetDeviceInfo(m_ActiveDevice.deviceName, out strTmpFamilyName, out familyCode, out pins,
                                  out flashSize, out acquireModes, out foundDeviceJIDList, out m_lastError);
            if (SUCCEEDED(hr) == false)
                return hr;

            bool bJTAGIDMatched = false;
            string[] dl = foundDeviceJIDList as string[];
            string strMyJtag = ConvertSiliconID_2_String(myJtagID);
            if (dl != null)
            {
                for (int deviceIdx = dl.GetLowerBound(0); deviceIdx <= dl.GetUpperBound(0); ++deviceIdx)
                {
                    if (dl[deviceIdx] == strMyJtag)
                    {
                        bJTAGIDMatched = true;
                        break;
                    }
                }
            }

            if (bJTAGIDMatched == true)
            {
                string strSiliconIdOut;
                string deviceInfo;

                hr = GetSiliconIdMsg(out strSiliconIdOut, out deviceInfo, doShortMsg: false);
                if (SUCCEEDED(hr) && string.IsNullOrEmpty(deviceInfo) == false)
                {
                    AppendTextWithStyleToLog(string.Empty, deviceInfo, false, LogRowType.Error);
                }
                if (string.IsNullOrEmpty(strSiliconIdOut) == false)
                    AppendTextWithStyleToLog("", strSiliconIdOut, false, LogRowType.Regular);
                if (!SUCCEEDED(hr))
                {
                    m_lastError = string.IsNullOrEmpty(deviceInfo) ? ERR_FAILED_CHECK_DEVICE_ID : deviceInfo;
                    UpdateIGenProg((int)ProgrammerOperations.ExitCodes.WrongTarget, m_lastError);
                }
            }
            else
            {
                object foundDeviceList;
                hr = pp.GetDeviceMatchedList(myJtagID, out foundDeviceList, out m_lastError);
                string[] matchedList;
                if (SUCCEEDED(hr) == true)
                {
                    matchedList = foundDeviceList as string[];
                    for (int deviceIdx = matchedList.GetLowerBound(0); deviceIdx < matchedList.GetLength(0); ++deviceIdx)
                    {
                        AppendTextWithStyleToLog("", matchedList[deviceIdx], false, LogRowType.Regular);
                    }
                    AppendTextWithStyleToLog("", "Matching Devices: ", false, LogRowType.Regular);
                }
                else
                {
                    AppendTextWithStyleToLog("", "Is not in database", false, LogRowType.Regular);
                }
                string strSIDLine1 = GetSiliconIdMsg(doShortMsg: true);
                string strSIDLine2 = string.Format("Acquired Device \"{0}\" does not match chosen Device", strSIDLine1);
                AppendTextWithStyleToLog("", strSIDLine2, false, LogRowType.Error);
                strSIDLine2 = "Check Device/Family Setting or Programming Mode";
                AppendTextWithStyleToLog("", strSIDLine2, false, LogRowType.Error);

                hr = -1;
            }

            return hr;
        }

        /// <summary>
        /// Returns the flash size for m_ChipID. For several listed ID patterns shared by more than
        /// one device, the chosen device's own flash size is used, but only when its name or family
        /// matches the expected group; otherwise a specific error is set. All other IDs are
        /// searched across the whole database, and the first compatible device supplies the size.
        /// On failure flashSize is 0 and -1 is returned.
        /// </summary>
        protected int GetFlashSize_via_SiliconID(out int flashSize, out bool bPodFlashSizeTweek)
        {
            int retVal = 0;
            bool bFoundMatch = false;
            bool bFoundSIDMatchButAmbiguousFlashSize = false;
            bPodFlashSizeTweek = false;

            flashSize = 0;
            string ErrMsg = "Succeeded!";

            byte[] mySiliconID = GetChipID();
            string currentSiliconID = ConvertSiliconID_2_String(mySiliconID);
            // These checks compare the whole string or bytes 0, 1 and 3 as fixed patterns; the
            // order of the branches decides which message a chip ID gets.
            if (currentSiliconID == "00 08 14 00")
            {
                if (m_ActiveDevice.deviceName.StartsWith("CY8C25") || m_ActiveDevice.deviceName.StartsWith("CY8C26"))
                {
                    flashSize = m_ActiveDevice.flashSize;
                    // The tweak flag is raised only in this branch and in the 22x45/21x45 branch.
                    bPodFlashSizeTweek = true;
                    bFoundMatch = true;
                }
                else
                {
                    bFoundSIDMatchButAmbiguousFlashSize = true;
                    ErrMsg = "CY8C25/26xxx Pod found, set Device/Family to one of these devices to resolve FLASH size ambiquity";
                }
            }
            else if ((mySiliconID[0] == 0x00 && mySiliconID[1] == 0xA6 && mySiliconID[3] == 0x52) ||
                      (mySiliconID[0] == 0x00 && mySiliconID[1] == 0xAB && mySiliconID[3] == 0x52) ||
                      (mySiliconID[0] == 0x00 && mySiliconID[1] == 0xF9 && mySiliconID[3] == 0x52))
            {
                // A chosen device outside these name prefixes cannot settle the size, so the
                // ambiguity message is kept for the failure path below.
                if (m_ActiveDevice.deviceName.StartsWith("CY7C643") ||
                    m_ActiveDevice.deviceName.StartsWith("CY7C604") ||
                    m_ActiveDevice.deviceName.StartsWith("CY8C24"))
                {
                    flashSize = m_ActiveDevice.flashSize;
                    bFoundMatch = true;
                }
                else
                {
                    bFoundSIDMatchButAmbiguousFlashSize = true;
                    ErrMsg = "CY8C643xx/CY7C604xx/CY8C24x93 Pod found, set Device/Family to one of these devices to resolve FLASH size ambiquity";
                }
            }
            else if ((mySiliconID[0] == 0x00 && mySiliconID[1] == 0x9A && mySiliconID[3] == 0x52) ||
                      (mySiliconID[0] == 0x00 && mySiliconID[1] == 0x9B && mySiliconID[3] == 0x52))
            {
                if (m_ActiveDevice.familyName == "20xx6x" || m_ActiveDevice.familyName == "20x96" || m_ActiveDevice.familyName == "20x36")
                {
                    flashSize = m_ActiveDevice.flashSize;
                    bFoundMatch = true;
                }
                else
                {
                    bFoundSIDMatchButAmbiguousFlashSize = true;
                    ErrMsg = "CY8C20xx6 Pod found, set Device/Family to one of these devices to resolve FLASH size ambiquity";
                }
            }
            else if (currentSiliconID == "00 D0 11 54")
            {
                if (m_ActiveDevice.familyName=="22x45" || m_ActiveDevice.familyName=="21x45")
                {
                    flashSize = m_ActiveDevice.flashSize;
                    bPodFlashSizeTweek = true;
                    bFoundMatch = true;
                }
                else
                {
                    bFoundSIDMatchButAmbiguousFlashSize = true;
                    ErrMsg = "CY8C22x45/21x45 Pod found, set Device/Family to one of these devices to resolve FLASH size ambiquity";
                }
            }
            else if (currentSiliconID == "00 43 11 30")
            {
                if (m_ActiveDevice.deviceName.StartsWith("CY7C633") ||
                    m_ActiveDevice.deviceName.StartsWith("CY7C638") ||
                    m_ActiveDevice.deviceName.StartsWith("CY7C639") ||
                    m_ActiveDevice.deviceName.StartsWith("CY7C601") ||
                    m_ActiveDevice.deviceName.StartsWith("CY7C602") ||
                    m_ActiveDevice.deviceName.StartsWith("CYRF69")
                    )
                {
                    flashSize = m_ActiveDevice.flashSize;
                    bFoundMatch = true;
                }
                else
                {
                    bFoundSIDMatchButAmbiguousFlashSize = true;
                    ErrMsg = "CY7C638xx/601xx/602xx Pod found, set Device/Family to one of these devices to resolve FLASH size ambiquity";
                }
            }
            else if ((mySiliconID[0] == 0xe1 && mySiliconID[1] == 0x20 && mySiliconID[3] == 0x11) ||
                      (mySiliconID[0] == 0xe1 && mySiliconID[1] == 0x20 && mySiliconID[3] == 0xc3) ||
                      (mySiliconID[0] == 0xe1 && mySiliconID[1] == 0x60 && mySiliconID[3] == 0x28) ||
                      (mySiliconID[0] == 0xe1 && mySiliconID[1] == 0x61 && mySiliconID[3] == 0x28))
            {   // S6E1Axxxx/S6E1Bxxxx/S6E1Cxxxx family PODs
                if (m_ActiveDevice.deviceName.StartsWith("S6E1C") || m_ActiveDevice.deviceName.StartsWith("S6E1B") || m_ActiveDevice.deviceName.StartsWith("S6E1A"))
                {
                    flashSize = m_ActiveDevice.flashSize;
                    bFoundMatch = true;
                }
                else
                {
                    bFoundSIDMatchButAmbiguousFlashSize = true;
                    ErrMsg = "S6E1Axxxx/S6E1Bxxxx/S6E1Cxxxx Pod found, set Device/Family to one of these devices to resolve FLASH size ambiquity";
                }
            }
            else
            {   // Other devices (except above)
                // Full database scan: families, then their devices, then each device's silicon
                // IDs, stopping at the first one compatible on bytes 0, 1 and 3.
                object foundFamilyList;
                pp.GetFamilyList(out foundFamilyList, out m_lastError);

                System.Array sa = foundFamilyList as System.Array;

                // The family and device lists come back as two-dimensional arrays, and only row 0
                // is copied into a flat string array.
                string[] FamilyArray = new string[sa.GetLength(1)];
                for (int properIdx = sa.GetLowerBound(1); properIdx < sa.GetLength(1); ++properIdx)
                {
                    FamilyArray[properIdx] = sa.GetValue(0, properIdx).ToString();
                }

                for (int familyIdx = FamilyArray.GetLowerBound(0); familyIdx <= FamilyArray.GetUpperBound(0); ++familyIdx)
                {
                    object foundDeviceList;
                    int hr = pp.GetDeviceList(FamilyArray[familyIdx], out foundDeviceList, out m_lastError);
                    if (SUCCEEDED(hr))
                    {
                        System.Array sa2 = foundDeviceList as System.Array;
                        string[] DeviceArray = new string[sa2.GetLength(1)];
                        for (int properIdx = sa2.GetLowerBound(1); properIdx < sa2.GetLength(1); ++properIdx)
                        {
                            DeviceArray[properIdx] = sa2.GetValue(0, properIdx).ToString();
                        }

                        for (int deviceIdx = DeviceArray.GetLowerBound(0); deviceIdx <= DeviceArray.GetUpperBound(0); ++deviceIdx)
                        {
                            string strTmpFamilyName;
                            int familyCode;
                            int pins;
                            int tmpFlashSize;
                            int acquireModes;
                            object SIDs;

                            hr = pp.GetDeviceInfo(DeviceArray[deviceIdx], out strTmpFamilyName, out familyCode, out pins,
                                                  out tmpFlashSize, out acquireModes, out SIDs, out m_lastError);
                            if (SUCCEEDED(hr))
                            {
                                string[] tmpSIDArray = SIDs as string[];
                                // The break only leaves this ID loop; the checks of bFoundMatch
                                // below end the device and family loops as well.
                                for (int i = tmpSIDArray.GetLowerBound(0); i <= tmpSIDArray.GetUpperBound(0); ++i)
                                {
                                    byte[] dbSiliconID = ConvertSiliconID_2_ByteArray(tmpSIDArray[i]);
                                    if (Is_SiliconIDs_Compatible(dbSiliconID, mySiliconID) == true)
                                    {
                                        flashSize = tmpFlashSize;
                                        bFoundMatch = true;
                                        break;
                                    }
                                }
                            }

                            if (bFoundMatch == true)
                                break;
                        }
                        if (bFoundMatch == true)
                            break;
                    }
                }
            }            
            
            // An ambiguity message set above is kept; otherwise the "not in database" text names
            // the ID that was searched for.
            if (bFoundMatch == false)
            {
                if (bFoundSIDMatchButAmbiguousFlashSize == false)
                {
                    ErrMsg = "Device silicon ID \"";
                    ErrMsg += currentSiliconID;
                    ErrMsg += "\" is not in database, check Programming Mode";
                }
                m_lastError = ErrMsg;
                flashSize = 0;
                retVal = -1;
            }
            return retVal;
        }

        /// <summary>
        /// Scans the whole database for the first device listing the exact JTAG string of m_ChipID
        /// and returns its flash size, or sets an error, returns 0 in flashSize and returns -1.
        /// </summary>
        private int GetFlashSize_via_JtagID(out int flashSize)
        {
            int retVal = 0;
            bool bFoundMatch = false;

            flashSize = 0;
            byte[] myJtagID = GetChipID();
            string strMyJtag = ConvertSiliconID_2_String(myJtagID);

            object foundFamilyList;
            pp.GetFamilyList(out foundFamilyList, out m_lastError);

            System.Array sa = foundFamilyList as System.Array;

            string[] FamilyArray = new string[sa.GetLength(1)];
            for (int properIdx = sa.GetLowerBound(1); properIdx < sa.GetLength(1); ++properIdx)
            {
                FamilyArray[properIdx] = sa.GetValue(0, properIdx).ToString();
            }

            for (int familyIdx = FamilyArray.GetLowerBound(0); familyIdx <= FamilyArray.GetUpperBound(0); ++familyIdx)
            {
                object foundDeviceList;
                int hr = pp.GetDeviceList(FamilyArray[familyIdx], out foundDeviceList, out m_lastError);
                if (SUCCEEDED(hr))
                {
                    System.Array sa2 = foundDeviceList as System.Array;
                    string[] DeviceArray = new string[sa2.GetLength(1)];
                    for (int properIdx = sa2.GetLowerBound(1); properIdx < sa2.GetLength(1); ++properIdx)
                    {
                        DeviceArray[properIdx] = sa2.GetValue(0, properIdx).ToString();
                    }

                    for (int deviceIdx = DeviceArray.GetLowerBound(0); deviceIdx <= DeviceArray.GetUpperBound(0); ++deviceIdx)
                    {
                        string strTmpFamilyName;
                        int familyCode;
                        int pins;
                        int tmpFlashSize;
                        int acquireModes;
                        object SIDs;

                        hr = pp.GetDeviceInfo(DeviceArray[deviceIdx], out strTmpFamilyName, out familyCode, out pins,
                                              out tmpFlashSize, out acquireModes, out SIDs, out m_lastError);
                        if (SUCCEEDED(hr))
                        {
                            string[] tmpSIDArray = SIDs as string[];
                            for (int i = tmpSIDArray.GetLowerBound(0); i <= tmpSIDArray.GetUpperBound(0); ++i)
                            {
                                if (strMyJtag == tmpSIDArray[i])
                                {
                                    flashSize = tmpFlashSize;
                                    bFoundMatch = true;
                                    break;
                                }
                            }
                        }

                        if (bFoundMatch == true)
                            break;
                    }
                    if (bFoundMatch == true)
                        break;
                }
            }
            if (bFoundMatch == false)
            {
                m_lastError = "Device JTAG ID \"";
                m_lastError += strMyJtag;
                m_lastError += "\" is not in database, check Programming Mode";
                flashSize = 0;
                retVal = -1;
            }
            return retVal;
        }
        /// <summary>
        /// Hooks for subclasses; IdentifyChip compares the device info text against these values to
        /// decide whether to send a warning status.
        /// </summary>
        protected virtual string GetOutDatedDeviceMsgForCreator()
        {
            return string.Empty;
        }
        protected virtual string GetPreProductionDeviceMsgForCreator()
        {
            return string.Empty;
        }
        #endregion

        #region Data reflection functions
        /// <summary>
        /// Each helper below raises its event only when a handler is subscribed, so an operation
        /// runs without any UI attached.
        /// </summary>
        public event ProgrammerOperations.SetLogDelegate Event_AppendTextToLog;
        public event ProgrammerOperations.SetLogWithStyleDelegate Event_AppendTextWithStyleToLog;
        public event ProgrammerOperations.SetLogRangeDelegate Event_AppendRangeToLog;
        public event ProgrammerOperations.SetProgressBarDelegate Event_UpdateProgressBar;
        public event ProgrammerOperations.SetPowerStatus Event_UpdatePowerStatus;
        public event ProgrammerOperations.SetDetectedChipName Event_UpdateChipName;
        public event ProgrammerOperations.SetAutoChipDetectionDelegate Event_UpdateAutoChipDetection;
        public event ProgrammerOperations.SetPSoC3ProgStatus Event_IGenProg;
        public event ProgrammerOperations.SetMemListDelegate Event_UpdateMemList;

        #region Append text to output window

        /// <summary>
        /// Splits results on CR and LF and drops empty pieces, so a CRLF pair or a blank line
        /// produces no empty row. Lines are raised last-first and the actions text goes only with
        /// the first line, which is raised last: "A\nB" with actions "Read" raises ("", "B") and
        /// then ("Read", "A"). Empty results raise nothing.
        /// </summary>
        protected void AppendTextWithStyleToLog(string actions, string results, bool showTime = false, LogRowType logRowType = LogRowType.Regular)
        {
            if (Event_AppendTextWithStyleToLog != null)
            {
                string[] separator = new string[] { "\r", "\n", "\r\n" };
                string[] splitByNewLine = results.Split(separator, StringSplitOptions.RemoveEmptyEntries);

                for (int paragraphIdx = splitByNewLine.Length - 1; paragraphIdx >= 0; --paragraphIdx)
                {
                    Event_AppendTextWithStyleToLog(paragraphIdx == 0 ? actions : string.Empty, splitByNewLine[paragraphIdx], showTime, logRowType);
                }
            }
        }

        protected void AppendTextToLog(string actions, string results, bool showTime)
        {
            if (Event_AppendTextToLog != null)
                Event_AppendTextToLog(actions, results, showTime);
        }

        protected void AppendRangeToLog(string[][] rows)
        {
            if (Event_AppendRangeToLog != null)
                Event_AppendRangeToLog(rows);
        }

        protected void UpdateProgressBar(int value, int max)
        {
            if (Event_UpdateProgressBar != null)
                Event_UpdateProgressBar(value, max);
        }


        protected void UpdatePowerStatus(int power)
        {
            if (Event_UpdatePowerStatus != null)
                Event_UpdatePowerStatus(power);
        }

        protected void UpdateChipName(string familyName, string deviceName)
        {
            if (Event_UpdateChipName != null)
                Event_UpdateChipName(familyName, deviceName);
        }
        protected void UpdateAutoChipDetection(bool state)
        {
            if (Event_UpdateAutoChipDetection != null)
                Event_UpdateAutoChipDetection(state);
        }
        protected void UpdateIGenProg(int code, string parameters)
        {
            if (Event_IGenProg != null)
                Event_IGenProg(code, parameters);
        }
        protected void UpdateMemList(List<CyMemBase> memTypesList, bool isScannedFromHex, bool selectDefaults)
        {
            if (Event_UpdateMemList != null)
                Event_UpdateMemList(memTypesList, isScannedFromHex, selectDefaults);
        }

        #endregion
        #endregion

        #region Parameters setting

        /// <summary>
        /// Stores a reference to the COM object; every later database, hex and device call goes
        /// through it.
        /// </summary>
        public void SetPPCOM(PSoCProgrammerCOM_ObjectClass pp)
        {
            this.pp = pp;
        }
        /// <summary>
        /// The array is stored as given, not copied.
        /// </summary>
        public void SetChipID(byte[] chipID)
        {
            m_ChipID = chipID;
        }

        public void SetHexFile(string hexFile)
        {
            m_sHexFile = hexFile;
        }

        public void SetActiveDevice(ActiveDevice activeDevice)
        {
            m_ActiveDevice = activeDevice;
        }
        public void SetVerification(bool verification)
        {
            m_bVerification = verification;
        }
        public void SetAutoChipDetection(bool state)
        {
            m_bAutoChipDetection = state;
        }
        public void SetStrict(int strict)
        {
            m_iStrict = strict;
        }

        public void SetPartialProgram(bool PartialProgram)
        {
            m_bPartialProgram = PartialProgram;
        }
        public void SetEraseFlash(bool eraseFlash)
        {
            m_bEraseFlash = eraseFlash;
        }
        public void SetClearEEPROM(bool ClearEEPROM)
        {
            m_bClearEEPROM = ClearEEPROM;
        }
        public void SetChipLock(bool chipLock)
        {
            m_bChipLockEnabled = chipLock;
        }
        public void SetReadHexFile(string hexFile)
        {
            m_sReadToHexFile = hexFile;
        }

        public void SetReadHexFileType(HexReadType hexFileType)
        {
            m_eHexReadType = hexFileType;
        }

        /// <summary>
        /// Static: changes creator mode for every instance.
        /// </summary>
        public static void SetCreatorMode(bool isCreatorMode)
        {
            m_bCreatorMode = isCreatorMode;
        }

        public static bool GetCreatorMode()
        {
            return m_bCreatorMode;
        }

        public static void SetProtocolClock(PP_COM_Wrapper.enumFrequencies clock)
        {
            m_clock = clock;
        }

        public static void SetPortType(string portType)
        {
            m_portType = portType;
        }

        /// <summary>
        /// Warns only when the clock is none of the seven listed frequencies and the static port
        /// type contains the checked name. The warning goes both to the log and to the status event
        /// as Warning.
        /// </summary>
        public void ShowInformationAboutSpeedLimits()
        {
            if ((m_clock != PP_COM_Wrapper.enumFrequencies.MHz_Half) &&
                (m_clock != PP_COM_Wrapper.enumFrequencies.MHz_One) &&
                (m_clock != PP_COM_Wrapper.enumFrequencies.MHz_3_Quarters) &&
                (m_clock != PP_COM_Wrapper.enumFrequencies.MHz_1_5) &&
                (m_clock != PP_COM_Wrapper.enumFrequencies.MHz_3) &&
                (m_clock != PP_COM_Wrapper.enumFrequencies.MHz_6) &&
                (m_clock != PP_COM_Wrapper.enumFrequencies.Khz_750))
            {
                // A port type that was never set skips the warning.
                if (m_portType == null || m_portType.Contains("MiniProg3") == false)
                    return;

                string infoMsg = "WARNING! JTAG/SWD communication for PSoC 3/5 is not stable with the clock above 3.2 MHz! Please select lower clock option in case of failures.";
                AppendTextWithStyleToLog("", infoMsg, false, LogRowType.Warning);
                this.UpdateIGenProg((int)ProgrammerOperations.ExitCodes.Warning, infoMsg);
            }
        }

        public void SetMemTypesList(List<CyMemBase> memTypesList)
        {
            m_memDescrList = memTypesList;
        }

        public void SetIsMemTypesFromHex(bool isMemTypesFromHex)
        {
            m_isMemDescrFromHex = isMemTypesFromHex;
        }

        /// <summary>
        /// These custom checksum setters always return 0; they only store the value for the next
        /// CustomChecksum run.
        /// </summary>
        public int SetCustomChecksumIsIncludeRanges(bool isIncludeRanges)
        {
            m_CustomChecksumIsIncludeRanges = isIncludeRanges;
            return 0;
        }

        public int SetCustomChecksumMask(uint mask)
        {
            m_CustomChecksumMask = mask;
            return 0;
        }

        public int SetCustomChecksumAddressRanges(List<uint[]> addressRanges)
        {
            m_CustomChecksumAddressRanges = addressRanges;
            return 0;
        }

        public int SetProtocol(enumInterfaces protocol)
        {
            m_protocol = protocol;
            return 0;
        }

        public string GetLastError()
        {
            return m_lastError;
        }

        /// <summary>
        /// Static, so a single stopwatch is shared by all instances and subclasses.
        /// </summary>
        protected static Stopwatch m_transferRateSw = new Stopwatch();

        /// <summary>
        /// Reads each address range from the device and from the hex file m_sHexFile, masks both
        /// checksums and logs a per-range table. It returns 0 when the masked totals match and -1
        /// otherwise. Results are saved in m_CustomChecksumResultRanges and
        /// m_CustomChecksumResultTotal. With no ranges set, nothing is read and the run reports a
        /// mismatch.
        /// </summary>
        public virtual int CustomChecksum()
        {
            object rangeDataObj = null;
            string readError = null;
            int hr;

            string strOut;
            bool resultCustomChecksum = false;

            // Cleared first so that a run which throws or has no ranges leaves no results from an
            // earlier run.
            m_CustomChecksumResultRanges = null;
            m_CustomChecksumResultTotal = null;

            long[] arrCpsMemory = null;
            long[] arrCpsFile = null;
            long iSumFile = 0;
            long iSumMemory = 0;

            try
            {
                UpdateProgressBar(PROGRESS_0, PROGRESS_100);

                long iTotalChecksumLength = 0, iTotalChecksumPos = 0;
                if (m_CustomChecksumAddressRanges != null)
                {
                    // Iterates a copy because invalid ranges (null, fewer than two values, or end
                    // not above start) are removed from the caller's own list, and removing items
                    // from a list while enumerating it directly would throw.
                    foreach (uint[] addrRange in m_CustomChecksumAddressRanges.ToArray())
                    {
                        if (addrRange == null || addrRange.Length < 2 || addrRange[1] <= addrRange[0])
                        {
                            m_CustomChecksumAddressRanges.Remove(addrRange);
                            continue;
                        }
                        // Ranges are inclusive: [0x0000, 0x7FFF] counts 0x8000 = 32768 bytes. The
                        // long arithmetic avoids uint overflow for a range ending at 0xFFFFFFFF.
                        iTotalChecksumLength += (long)addrRange[1] - (long)addrRange[0] + 1;
                    }

                    // -1 marks a range whose device read failed; the table shows it as "N/A" and
                    // it adds nothing to the memory total.
                    arrCpsMemory = new long[m_CustomChecksumAddressRanges.Count];
                    for (int i = 0; i < m_CustomChecksumAddressRanges.Count; i++)
                    {
                        arrCpsMemory[i] = -1;
                    }

                    for (int i = 0; i < m_CustomChecksumAddressRanges.Count; i++)
                    {
                        uint startAddr = m_CustomChecksumAddressRanges[i][0];
                        uint endAddr = m_CustomChecksumAddressRanges[i][1];
                        long cpsLength = (long)endAddr - (long)startAddr + 1;
                        long pos = 0;
                        long cps = 0;
                        // A 0x20000-byte range is read in four chunks of 32768, and each chunk's
                        // checksum is added to the range sum.
                        while (pos < cpsLength)
                        {
                            long len = Math.Min(CUST_CHECKSUM_READ_CHUNK, cpsLength - pos);

                            hr = pp.DAP_ReadIOBytes((int)startAddr + (int)pos, (int)len, 0, out rangeDataObj, out readError);

                            if (SUCCEEDED(hr))
                            {
                                byte[] CDataInRange = rangeDataObj as byte[];
                                if (CDataInRange != null && CDataInRange.Length > 0)
                                {
                                    cps += LibraryCommon.CalcChecksum(CDataInRange, -1);
                                }
                            }
                            else
                            {
                                // On a failed read the range is marked unread. On the last range
                                // the loop just stops. Otherwise the target is re-acquired and, if
                                // that works, reading moves on to the next range; if the
                                // re-acquire fails, the run ends through the ApplicationException
                                // handler.
                                cps = -1;
                                if (i == m_CustomChecksumAddressRanges.Count - 1)
                                    break;
                                // reset Acquire, to be able to move again after failed read from that address
                                hr = pp.DAP_Acquire(out readError);
                                if (SUCCEEDED(hr))
                                    break;
                                m_lastError = "Cannot reaqcuire target after failed read attempt.";
                                throw new ApplicationException();
                            }

                            pos += len;
                            iTotalChecksumPos += len;

                            // Progress is the share of bytes done across all ranges: 16384 of
                            // 65536 gives 25.
                            UpdateProgressBar((int)((double)iTotalChecksumPos / iTotalChecksumLength * PROGRESS_100), PROGRESS_100);
                        }

                        if (cps >= 0)
                        {
                            // The mask is applied to each range before summing and again to the
                            // total: ranges 0xFFF0 and 0x0020 sum to 0x10010, which gives 0x0010
                            // with mask 0xFFFF.
                            arrCpsMemory[i] = cps &= m_CustomChecksumMask;
                            iSumMemory += cps;
                        }
                    }
                    iSumMemory &= m_CustomChecksumMask;


                    // File checksums start at 0 rather than -1, so a range with no hex data shows
                    // 0x0000 and matches nothing but a zero memory sum.
                    arrCpsFile = new long[m_CustomChecksumAddressRanges.Count];
                    for (int i = 0; i < m_CustomChecksumAddressRanges.Count; i++)
                    {
                        arrCpsFile[i] = 0;
                    }


                    int iResult;
                    // If the hex file cannot be read, the file loop is skipped and every file
                    // checksum, including the total, stays 0.
                    hr = pp.HEX_ReadFile(m_sHexFile, out iResult, out m_lastError);
                        
                    if (SUCCEEDED(hr))
                    {
                        iTotalChecksumPos = 0;

                        UpdateProgressBar(PROGRESS_0, PROGRESS_100);

                        for (int i = 0; i < m_CustomChecksumAddressRanges.Count; i++)
                        {
                            uint startAddr = m_CustomChecksumAddressRanges[i][0];
                            uint endAddr = m_CustomChecksumAddressRanges[i][1];
                            long cpsLength = (long)endAddr - (long)startAddr + 1;

                            hr = pp.HEX_GetDataInRange(startAddr, endAddr, out rangeDataObj, out readError);

                            if (SUCCEEDED(hr))
                            {
                                byte[] CDataInRange = rangeDataObj as byte[];
                                if (CDataInRange != null && CDataInRange.Length > 0)
                                {
                                    // The mask is handed to CalcChecksum here, whereas the memory
                                    // path passes -1 and masks afterwards.
                                    long cps = LibraryCommon.CalcChecksum(CDataInRange, m_CustomChecksumMask);
                                    arrCpsFile[i] = cps;
                                    iSumFile += cps;
                                }
                            }
                            // The full range length is counted even when the range has no hex
                            // data, so the second pass also ends at 100.
                            iTotalChecksumPos += cpsLength;
                            UpdateProgressBar((int)((double)iTotalChecksumPos / iTotalChecksumLength * PROGRESS_100), PROGRESS_100);
                        }
                    }
                    iSumFile &= m_CustomChecksumMask;
                    // The overall result compares only the masked totals; the per-range Match
                    // column is computed separately and can show NO while the totals agree.
                    resultCustomChecksum = iSumMemory == iSumFile;

                    /*
                       Range             | Memory | Hex file |  Match
                       ------------------|--------|----------|-------
                       0x00000000:0x00007FFF | 0xDA17 | 0xDA17   |  YES
                       ------------------|--------|----------|-------
                             Sum & 0x0000FFFF | 0xDA17 | 0xDA17   |  YES

                     */
                    string strLogTable = "   Range                 | Memory | Hex file |  Match" + Environment.NewLine + 
                                         "   ----------------------|--------|----------|---------" + Environment.NewLine;
                    
                    for (int i = 0; i < m_CustomChecksumAddressRanges.Count; i++)
                    {
                        // Casting to int keeps the X8 digits, because a negative int formats as
                        // its eight-digit two's-complement hex.
                        int startAddr = (int)m_CustomChecksumAddressRanges[i][0];
                        int endAddr = (int)m_CustomChecksumAddressRanges[i][1];
                        string strChecksCps = arrCpsMemory[i] >= 0 ? string.Format("0x{0:X4}", arrCpsMemory[i]) : "N/A   ";
                        string strChecksCpsFile = string.Format("0x{0:X4}", arrCpsFile[i]);
                        string strMatch = arrCpsMemory[i] == arrCpsFile[i] ? "YES" : "NO";

                        strLogTable += string.Format("   0x{0:X8}:0x{1:X8} | {2} | {3}   |  {4}", startAddr, endAddr, strChecksCps, strChecksCpsFile, strMatch) + Environment.NewLine;
                    }
                    strLogTable += "   ----------------------|--------|----------|---------";
                    string strMatchAll = resultCustomChecksum ? "YES" : "NO" ;
                    string strLogFoot = string.Format("        Sum & 0x{0:X8} | 0x{1:X4} | 0x{2:X4}   |  {3}", m_CustomChecksumMask, iSumMemory, iSumFile, strMatchAll);

                    // The footer is logged before the table, matching the bottom-up order in which
                    // this class emits log rows.
                    AppendTextWithStyleToLog(
                        string.Empty,
                        strLogFoot,
                        false, 
                        resultCustomChecksum ? LogRowType.Regular : LogRowType.Error);

                    AppendTextWithStyleToLog(
                        string.Empty, 
                        strLogTable,
                        false, 
                        LogRowType.Regular);
                }

                // Only the range path creates arrCpsMemory, and it creates arrCpsFile alongside
                // it, so both arrays exist here; an unread range (-1) is saved as 0.
                if (arrCpsMemory != null && arrCpsMemory.Length > 0 && arrCpsFile.Length > 0)
                {   // save checksum result
                    m_CustomChecksumResultRanges = new List<uint[]>(arrCpsMemory.Length);
                    for (int i = 0; i < arrCpsMemory.Length && i < arrCpsFile.Length; i++)
                    {
                        uint MemoryChecksCps = arrCpsMemory[i] >= 0 ? (uint)arrCpsMemory[i] : 0;
                        uint HexChecksCps = arrCpsFile[i] >= 0 ? (uint)arrCpsFile[i] : 0;
                        m_CustomChecksumResultRanges.Add(new uint[2] { MemoryChecksCps, HexChecksCps });
                    }
                    m_CustomChecksumResultTotal = new uint[2] { (uint)iSumMemory, (uint)iSumFile };
                }

                if (resultCustomChecksum == true)
                {
                    strOut = "Checksum of selected regions in Memory matches HEX file:";
                    AppendTextWithStyleToLog(string.Empty, strOut, false, LogRowType.Regular);
                    hr = 0;
                }
                else
                {
                    // Also reached when no ranges were set, since the result flag then stays
                    // false.
                    m_lastError = "Checksum of selected regions in Memory mismatches with HEX file";
                    AppendTextWithStyleToLog(string.Empty, m_lastError + ":", false, LogRowType.Error);
                    hr = -1;
                }


                UpdateProgressBar(PROGRESS_100, PROGRESS_100);

                return hr;
            }
            catch (ApplicationException)
            {
                // Reached only when the target cannot be re-acquired; m_lastError already holds
                // the reason.
                strOut = "Custom Checksum Failed";
                if (string.IsNullOrEmpty(m_lastError) == false)
                    strOut += ". " + m_lastError;
                hr = -1;
            }
            catch (Exception)
            {
                // Any other exception, such as a failed COM call that throws, is reported through
                // FormatErrorMsg.
                strOut = FormatErrorMsg();
                hr = -1;
            }

            // Both failure paths log the error, fill the progress bar and return -1.
            AppendTextWithStyleToLog(string.Empty, strOut, false, LogRowType.Error);
            UpdateProgressBar(PROGRESS_100, PROGRESS_100);
            return hr;
        }
        #endregion
    };
};
