/*
 * Runs the chip-level operations of a device programmer: read, read to hex, verify, program,
 * patch, erase and checksum. It calls the pp wrapper for chip and hex-file access and logs each
 * outcome. Most public operations first identify the chip, which yields the flash size that bounds
 * the per-row loops. They then walk the user flash arrays the wrapper lists, querying each array's
 * row size, row count, ECC presence and protection bytes. Read fills the shared NVL, flash and
 * EEPROM fields and ends through PrintReadFlash_Del, which logs them normally but which ReadToHex
 * switches so the data becomes hex records instead. Status travels as HRESULT-style codes, which
 * the public methods turn into exceptions and catch so that one report line is logged.
 */
using System;
using System.Collections.Generic;
using PP_COM_Wrapper;

namespace ProgrammerLibrary
{
    /// <summary>
    /// Holds the results of the last Read in public fields, which PrintReadArrays and
    /// HexDumpReadArrays consume. Chip and hex-file access goes through the inherited pp object,
    /// and most operations overwrite m_lastError with the wrapper's error text as they go.
    /// </summary>
    class PSoC3Ops : PSoCxOps
    {

        #region Memory Map Definitions
        /// <summary>
        /// Hex-file base addresses for the areas outside user flash. HexDumpReadArrays places ECC
        /// bytes at the config address, protection bytes at the protection address, and EEPROM,
        /// user NVL and write-once NVL data at the other three. User flash itself starts at address
        /// 0.
        /// </summary>
        public const uint PSOC3_5_FLASH_PROT_ADDR       = 0x90400000;
        public const uint PSOC3_5_CONFIG_ADDR           = 0x80000000;
        public const uint PSOC3_5_CUSTOMER_NVL_ADDR     = 0x90000000;
        public const uint PSOC3_5_EEPROM_ADDR           = 0x90200000;
        public const uint PSOC3_5_WRITE_ONCE_NVL_ADDR   = 0x90100000;
        #endregion Memory Map Definitions

        /// <summary>
        /// Aliases for the inherited status codes. FALSE is compared with the int results of
        /// wrapper verify calls, where 0 means the row or area did not match.
        /// </summary>
        protected const int CY_SUCCESS = S_OK;
        protected const int CY_ERROR = E_FAIL;
        protected const int FALSE = 0;

        /// <summary>
        /// Milliseconds from Environment.TickCount, used by PSoC3_PollSpcStatusReg to measure its
        /// timeout as a difference of two readings.
        /// </summary>
        public static int GetTickCount() { return Environment.TickCount; }

        /// <summary>
        /// Filled by ReadNVLs during Read: user NVL arrays go here and write-once ones into
        /// m_arraysWONVL, each entry pairing an array ID with its bytes in the order the wrapper
        /// listed them.
        /// </summary>
        public List<ProgrammerOperations.NvlArrayData> m_arraysNVL = new List<ProgrammerOperations.NvlArrayData>();
        public List<ProgrammerOperations.NvlArrayData> m_arraysWONVL = new List<ProgrammerOperations.NvlArrayData>();
        /// <summary>
        /// One entry per user flash array read by ReadFlashArrays, carrying its data buffer, ECC
        /// buffer (empty when ECC is off), protection bytes, row size, row count and ECC presence
        /// flag.
        /// </summary>
        public List<ProgrammerOperations.FlashArrayData> m_arraysFlash = new List<ProgrammerOperations.FlashArrayData>();
        /// <summary>
        /// Whole EEPROM contents, allocated anew by each successful ReadEEPROM run and read by
        /// PrintEEPROMData and HexDumpReadArrays.
        /// </summary>
        public byte[] m_eepromData;

        /// <summary>
        /// Final step of Read. It is PrintReadArrays by default and is pointed at HexDumpReadArrays
        /// only while ReadToHex runs, so the same Read either logs or dumps the collected data.
        /// </summary>
        protected DelegateIntNoParam PrintReadFlash_Del;

        public PSoC3Ops()
        {
            PrintReadFlash_Del = PrintReadArrays;
        }
        #region Virtual Overriden


        /// <summary>
        /// See base class
        /// </summary>
        protected override int GetSiliconIdMsg(out string idMsg, out string errMsg, bool doShortMsg = false)
        {
            // Builds the message from GetChipID alone, prefixed with "JtagID: ". The error message
            // is empty and the result is CY_SUCCESS unless GetChipID throws.
            byte[] siliconId = GetChipID();
            idMsg = "JtagID: " + ConvertSiliconID_2_String(siliconId);
            errMsg = string.Empty;
            return CY_SUCCESS;
        }



        /// <summary>
        /// Read the silicon revision ID from the chip
        /// </summary>
        protected virtual int GetRevisionID(out int revIDfromChip)
        {
            int retVal = CY_SUCCESS;
            try
            {
                // Only the low byte of the I/O read is kept, so a read of 0x1234 yields 0x34. If
                // the wrapper call throws, the ID becomes 0 and the method still returns
                // CY_SUCCESS, because retVal was never reassigned.
                retVal = pp.DAP_ReadIO(0x46EC, out revIDfromChip, out m_lastError);
                revIDfromChip = revIDfromChip & 0xff;
            }
            catch
            {
                revIDfromChip = 0;
            }
            return retVal;
        }


        /// <summary>
        /// Queries each user flash array the wrapper lists and returns the first failing status. On
        /// success, totalRows ends as flashSize divided by the row size reported for the last array
        /// queried, which replaces the running sum built in the loop. For example, a 65536-byte
        /// flash with 256-byte rows gives 256 rows. With no arrays listed, the initial 0x100 row
        /// size is used.
        /// </summary>
        private int GetTotalFlashRowsCount(int flashSize, out int totalRows)
        {
            totalRows = 0;
            object objectRet;
            int retVal;
            retVal = pp.PSoC3_GetSonosArrays(enumSonosArrays.PP_SA_USER, out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            Array arrayInfos = objectRet as Array;
            int rowSize = 0x100;

            // The wrapper returns a two-dimensional array in which column j describes one array.
            // Row 0 holds its ID and row 1 its size in bytes, and the loop walks the second
            // dimension between its actual bounds.
            for (int j = arrayInfos.GetLowerBound(1); j <= arrayInfos.GetUpperBound(1); ++j)
            {
                int nArrayID = (int)arrayInfos.GetValue(0, j);
                int nRowsPerArray;
                int nEccPresence;

                retVal = pp.PSoC3_GetFlashArrayInfo(nArrayID, out rowSize, out nRowsPerArray, out nEccPresence, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                totalRows += nRowsPerArray;
            }
            totalRows = flashSize / rowSize;
            return CY_SUCCESS;
        }


        /// <summary>
        /// Read extra info from hex
        /// </summary>
        private void ReadHex_ExtraInfo(out int revID, out int debugEnable)
        {
            // HEX_ReadExtra's status is ignored. A 2-byte block gives the revision and debug flag
            // from bytes 0 and 1, and a 12-byte block gives them from bytes 6 and 7. Any other
            // length, or a result that is not a byte array, gives 0 for both.
            object extraObj;
            pp.HEX_ReadExtra(out extraObj, out m_lastError);
            byte[] extraArr = extraObj as byte[];

            if (extraArr == null)
            {
                revID = 0;
                debugEnable = 0;
            }
            else if (extraArr.Length == 2)
            {
                revID = extraArr[0];
                debugEnable = extraArr[1];
            }
            else if (extraArr.Length == 12)
            {
                revID = extraArr[6];
                debugEnable = extraArr[7];
            }
            else
            {
                revID = 0;
                debugEnable = 0;
            }
        }


        protected virtual int CheckHexAndDeviceCompatibility(out bool result)
        {

            int retVal = CY_SUCCESS;
            int revIDdetected = 0;
            int debugIsON = 0;
            result = false;

            // A zero m_iStrict turns the check off: the method reports compatible without reading
            // the hex file's ID or extra data.
            if (m_iStrict == 0)
            {
                result = true;
                return retVal;
            }

            object objectRet;

            byte[] hexID;
            byte[] chipID = GetChipID();

            retVal = pp.HEX_ReadJtagID(out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }
            hexID = objectRet as byte[];

            result = true;
            // Only the first four bytes of the hex file's JTAG ID and the chip ID take part in the
            // comparison. The first unequal byte marks the pair as incompatible.
            for (byte i = 0; i < 4; ++i)
            {
                if (hexID[i] != chipID[i])
                {
                    result = false;
                    break;
                }
            }

            // A mismatch still returns CY_SUCCESS, with result false and the message in
            // m_lastError. Verify, Program and Patch therefore see success, test the flag and
            // abort through ApplicationException.
            if (!result)
            {
                m_lastError = "The hex file does not match with the acquired device, please check the device";
                AppendTextWithStyleToLog("ERROR! -->", m_lastError, false, LogRowType.Error);
                return CY_SUCCESS;
            }


            // Only the debug flag of the extra data is acted on. A nonzero value adds a warning to
            // the log but does not make the hex incompatible.
            ReadHex_ExtraInfo(out revIDdetected, out debugIsON);

            if (debugIsON > 0)
                AppendTextWithStyleToLog("WARNING!", "Debug mode enabled, this should be turned off from PSoC Creator before production.", false, LogRowType.Warning);

            return CY_SUCCESS;
        }

        /// <summary>
        /// Returns 1 when the array reports ECC bytes and the chip's ECC status reads 0, otherwise
        /// 0. For example, presence 1 with status 0 gives 1, and status 1 gives 0. Callers pass the
        /// value as the ECC flag to row reads, verifies and fast programming, and use it to decide
        /// whether ECC buffers exist.
        /// </summary>
        private int GetEccOption(int arrayID)
        {
            int rowSize;
            int nRowsPerArray;
            int nEccPresence;
            int retVal;
            retVal = pp.PSoC3_GetFlashArrayInfo(arrayID, out rowSize, out nRowsPerArray, out nEccPresence, out m_lastError);

            int nEccOn;
            retVal = pp.PSoC3_GetEccStatus(out nEccOn, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }
            int eccOption = (nEccPresence == 0 || nEccOn != 0) ? 0 : 1;

            return eccOption;
        }

        /// <summary>
        /// Adds the wrapper's per-array checksums over only the rows that fit within flashSize.
        /// Each array is checked from row 0, and the walk stops once the row budget from
        /// GetTotalFlashRowsCount is used up.
        /// </summary>
        private int PSoC3_CheckSum_Internal(int flashSize, out uint cs)
        {
            int retVal;
            uint checkSumArray;
            int totalRows;

            cs = 0;

            object objectRet;
            retVal = pp.PSoC3_GetSonosArrays(enumSonosArrays.PP_SA_USER, out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            GetTotalFlashRowsCount(flashSize, out totalRows);

            Array arrayInfos = objectRet as Array;
            for (int j = arrayInfos.GetLowerBound(1); j <= arrayInfos.GetUpperBound(1); ++j)
            {
                int nArrayId = (int)arrayInfos.GetValue(0, j);
                int nArraySize = (int)arrayInfos.GetValue(1, j);
                int nRowSize;
                int nRowsPerArray;
                int nEccPresence;

                retVal = pp.PSoC3_GetFlashArrayInfo(nArrayId, out nRowSize, out nRowsPerArray, out nEccPresence, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                // Clamps the last array to the rows still owed. For example, a budget of 384 rows
                // over 256-row arrays checks 256 rows of the first array and 128 of the second,
                // then breaks.
                if ((totalRows - nRowsPerArray) < 0)
                {
                    nRowsPerArray = totalRows;
                }
                retVal = pp.PSoC3_CheckSum(nArrayId, 0, nRowsPerArray, out checkSumArray, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                // cs is a uint, so the running sum wraps modulo 2^32. CheckSum, Program and Patch
                // compare only its low 16 bits, while EraseAll tests the whole value against 0.
                cs = cs + checkSumArray;
                totalRows -= nRowsPerArray;

                if (totalRows <= 0)
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override int CheckSum()
        {
            // Identifies the chip to get its flash size, sums the device checksum over that size,
            // and compares it with the checksum stored in the hex file. A match returns early
            // after logging. A mismatch or any failure falls through to the error log line at the
            // end.
            int retVal = CY_ERROR;
            string strReport = "";

            try
            {
                uint checkSum;
                ushort hexCheckSum;
                int flashSize;
               
                retVal = IdentifyChip(ID_TYPE.JTAG_ID, out flashSize);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                AppendTextWithStyleToLog("", "Attempt Checksum for " + flashSize + " bytes device", false, LogRowType.Regular);


                retVal = PSoC3_CheckSum_Internal(flashSize, out checkSum);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                // The device sum is cut to 16 bits before being stored in m_usChecksum. For
                // example, 0x00031234 becomes 0x1234. The stored value stays set even if the hex
                // file then fails to load or mismatches.
                checkSum &= 0xffff;
                m_usChecksum = (ushort)checkSum;

                int nTemp;
                if (SUCCEEDED(retVal = pp.HEX_ReadFile(m_sHexFile, out nTemp, out m_lastError)))
                {
                    // HEX CheckSum
                    short s16CheckSum;
                    pp.HEX_ReadChecksum(out s16CheckSum, out m_lastError);
                    // HEX_ReadChecksum yields a signed short, and the cast to ushort keeps the bit
                    // pattern, so -2 becomes 0xFFFE. That pattern is what gets compared with the
                    // masked device sum.
                    hexCheckSum = (ushort)s16CheckSum;
                    strReport = "Checksum of HEX File is 0x" + hexCheckSum.ToString("X04");
                    AppendTextWithStyleToLog("", strReport, false, LogRowType.Regular);

                    // Device CheckSum
                    strReport = "Checksum of PSoC Flash is 0x" + checkSum.ToString("X04");
                    AppendTextWithStyleToLog("", strReport, false, LogRowType.Regular);

                    if (checkSum == hexCheckSum)
                    {
                        strReport = "Matches HEX file";
                        AppendTextWithStyleToLog("", strReport, false, LogRowType.Regular);
                        return retVal;
                    }
                    // Mismatch
                    else
                    {
                        strReport = "Mismatches with HEX file";
                        retVal = CY_ERROR;
                    }

                }
                else
                {
                    AppendTextWithStyleToLog("", string.Format("Hex file not loaded! Checksum of PSoC Flash is 0x{0:X4}", checkSum), false, LogRowType.Error);
                }
            }
            catch
            {
                strReport = FormatErrorMsg();
                retVal = CY_ERROR;
            }

            AppendTextWithStyleToLog("", strReport, false, LogRowType.Error);
            return retVal;
        }


        public override int CustomChecksum()
        {
            int retVal;

            try
            {
                // Runs the base class custom checksum only when identification succeeds and the
                // active device passes the family test below. Otherwise the formatted error is
                // logged and CY_ERROR returned. Identification failure clears m_lastError first,
                // so the logged text comes from FormatErrorMsg alone.
                m_lastError = string.Empty;

                int size;
                retVal = IdentifyChip(ID_TYPE.JTAG_ID, out size);
                if (!SUCCEEDED(retVal))
                {
                    retVal = CY_ERROR;
                    m_lastError = string.Empty;
                }
                else if (m_ActiveDevice.familyCode < 6 || m_ActiveDevice.familyName.StartsWith("CY8C3"))
                {
                    retVal = CY_ERROR;
                    m_lastError = ERR_CUST_CHECKSUM_NOT_SUPPORTED_FOR_TARGET;
                }

                if (SUCCEEDED(retVal))
                {
                    retVal = base.CustomChecksum();
                }
                else
                {
                    AppendTextWithStyleToLog(string.Empty, FormatErrorMsg(), false, LogRowType.Error);
                }
            }
            catch
            {
                m_lastError = (string.IsNullOrEmpty(m_lastError)) ? FormatErrorMsg() : m_lastError;
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                return CY_ERROR;
            }
            return retVal;
        }

        /// <summary>
        /// Read-modify-write of I/O address 0x500A, run first by the NVL, erase-row and patch
        /// routines. The statuses of both wrapper calls are ignored, so it returns CY_SUCCESS
        /// unless a call throws.
        /// </summary>
        protected virtual int Fix48PinPackage()
        {
            int retVal = CY_SUCCESS;
            int nData;
            pp.DAP_ReadIO(0x500A, out nData, out m_lastError);

            // Keeps bits 4 to 7 of the value read and sets the low four bits to 0x5, dropping
            // anything above bit 7. For example, a read of 0x1A3 is written back as 0xA5.
            nData = (nData & 0xf0) | 0x05;

            pp.DAP_WriteIO(0x500A, nData, out m_lastError);

            return retVal;
        }

        /// <summary>
        /// Reads one I/O address through PSoC3_ReadIO and keeps only its low byte. The method is
        /// virtual, so a derived class can fetch EEPROM bytes differently while ReadEEPROM keeps
        /// its loop.
        /// </summary>
        protected virtual int ReadEEPROMByte(int address, out byte data)
        {
            int value;
            int retVal = pp.PSoC3_ReadIO(address, out value, out m_lastError);
            data = (byte)value;
            return retVal;
        }

        private int ReadEEPROM()
        {
            // Fills m_eepromData with the whole EEPROM. The block size comes from the wrapper's
            // info for array 64 (0x40, the ID the other EEPROM routines use), and the total size
            // from PSoC3_GetEEPROMSize. InitEEPROM must succeed before any byte is read.
            int arrayID = 64;
            int totalDataBlocks;
            int totalSizeData;
            int dataBlockSize;
            int i, j;
            int retVal;

            if (!SUCCEEDED(retVal = pp.PSoC3_GetEepromArrayInfo(arrayID, out dataBlockSize, out totalDataBlocks, out m_lastError)))
            {
                return retVal;
            }
            if (!SUCCEEDED(retVal = PSoC3_GetEEPROMSize(out totalSizeData)))
            {
                return retVal;
            }
            // The block count from the wrapper is replaced by total size divided by block size.
            // For example, 2048 bytes with 16-byte blocks gives 128 blocks. Bytes past the last
            // full block keep their zero value in the new buffer.
            totalDataBlocks = totalSizeData / dataBlockSize;
            if (!SUCCEEDED(retVal = InitEEPROM()))
            {
                return retVal;
            }

            m_eepromData = new byte[totalSizeData];

            for (i = 0; i < totalDataBlocks; i++)
            {
                int k = i * dataBlockSize;

                for (j = 0; j < dataBlockSize; j++)
                {
                    // Byte k+j is read from CUST_CHECKSUM_READ_CHUNK plus its offset, so the
                    // blocks map onto consecutive I/O addresses. A failed read returns at once,
                    // leaving the bytes not yet read at zero in the buffer already assigned.
                    int eepromAddr = CUST_CHECKSUM_READ_CHUNK + k + j;

                    if (!SUCCEEDED(retVal = ReadEEPROMByte(eepromAddr, out m_eepromData[k + j])))
                    {
                        return retVal;
                    }
                }
            }

            return retVal;
        }


        /// <summary>
        /// Reads every NVL array of the given type into the list, after Fix48PinPackage. If listing
        /// the arrays fails, the list is returned untouched. Otherwise it is cleared first, so
        /// repeated reads never accumulate entries.
        /// </summary>
        private int ReadNVLs(ref List<ProgrammerOperations.NvlArrayData> arraysNVL, enumSonosArrays arrayType)
        {
            int retVal = CY_SUCCESS;

            Array arrayInfos;

            Fix48PinPackage();
            object objectRet;
            retVal = pp.PSoC3_GetSonosArrays(arrayType, out objectRet, out m_lastError);  // read parameters of nvl arrays
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            arrayInfos = objectRet as Array;
            arraysNVL.Clear();
            for (int j = arrayInfos.GetLowerBound(1); j <= arrayInfos.GetUpperBound(1); ++j)
            {
                int nArrayId = (int)arrayInfos.GetValue(0, j);

                object objectBuffer;
                retVal = pp.PSoC3_ReadNvlArray(nArrayId, out objectBuffer, out m_lastError);   // read value of nvl arrays
                if (!SUCCEEDED(retVal))
                {
                    // A failed array read ends the loop and returns that status. The entries
                    // already added stay in the list.
                    break;
                }
                ProgrammerOperations.NvlArrayData nvlArrData = new ProgrammerOperations.NvlArrayData();
                nvlArrData.arrayID = (byte)nArrayId;
                nvlArrData.data = (objectBuffer as byte[]);

                arraysNVL.Add(nvlArrData);
            }
            return retVal;
        }


        /// <summary>
        /// Reads each user flash array row by row into a fresh FlashArrayData, up to flashSize
        /// bytes in total, replacing m_arraysFlash. Protection bytes are read before the rows so
        /// protected rows can be skipped. The transfer-rate text is produced only when the whole
        /// walk succeeds.
        /// </summary>
        private int ReadFlashArrays(int flashSize, out string transferRateStr)
        {
            transferRateStr = string.Empty;

            int retVal = CY_SUCCESS;
            object objectRet;   // Outputs a safe-array
            int totalBytes = 0;
            int totalRows = 0;
            int totalBlocksRead = 0;
            bool IsReadingCompleted = false;

            retVal = pp.PSoC3_GetSonosArrays(enumSonosArrays.PP_SA_USER, out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            Array arrInfo;
            arrInfo = objectRet as Array;

            retVal = GetTotalFlashRowsCount(flashSize, out totalRows);

            m_arraysFlash.Clear();

            m_transferRateSw.Reset();
            int rowSizeFromChip = 0;
            int numOfOperations = 0;

            for (int j = arrInfo.GetLowerBound(1); j <= arrInfo.GetUpperBound(1); ++j)
            {
                int nArrayId = (int)arrInfo.GetValue(0, j);
                int nArraySize = (int)arrInfo.GetValue(1, j);
                int nRowsPerArray;
                int nEccPresence;

                retVal = pp.PSoC3_GetFlashArrayInfo(nArrayId, out rowSizeFromChip, out nRowsPerArray, out nEccPresence, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }

                ProgrammerOperations.FlashArrayData arData = new ProgrammerOperations.FlashArrayData();
                arData.arrayID = (byte)nArrayId;
                arData.rowSize = rowSizeFromChip;
                arData.rowsPerArray = nRowsPerArray;
                arData.eccPresence = nEccPresence;

                retVal = pp.PSoC3_ReadProtection(nArrayId, out objectRet, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                arData.protectionFlash = objectRet as byte[]; 


                int eccOption = GetEccOption(nArrayId);


                byte[] newRowData = new byte[nArraySize];

                // ECC bytes are one eighth of the data, so a 65536-byte array gets an 8192-byte
                // ECC buffer. When eccOption is 0 the buffer is empty, and that empty length later
                // tells HexDumpReadArrays and PrintReadArrays to skip the config area.
                byte[] newRowDataEcc = (eccOption == 0) ? new byte[0] : new byte[nArraySize/8];

                // row read
                m_transferRateSw.Start();

                for (int blocks = 0; blocks < nRowsPerArray; ++blocks)
                {
                    // Protected rows are not read from the chip. A zero-filled row of rowSize
                    // bytes takes their place here, and a zero row of rowSize/8 bytes takes their
                    // place in the ECC buffer below.
                    if (IsBlockProtected(arData.protectionFlash, blocks))
                    {
                        objectRet = new byte[arData.rowSize];   // u columns
                    }
                    else
                    {
                        retVal = pp.PSoC3_ReadRow(nArrayId, blocks, 0, out objectRet, out m_lastError);   // u columns
                        if (!SUCCEEDED(retVal))
                        {
                            m_transferRateSw.Stop();
                            return retVal;
                        }
                    }
                    byte[] outArrayData = objectRet as byte[];  
                    // Row data lands at row size times row index: row 3 of 256-byte rows goes to
                    // offset 768. Each byte copied from the chip overwrites the zeros the buffer
                    // was created with.
                    int rowOffset = rowSizeFromChip * blocks;
                    for (int k = 0; k < outArrayData.Length; ++k)
                    {
                        newRowData[rowOffset + k] = outArrayData[k];    // u columns
                    }

                    if (eccOption != 0) 
                    {
                        if (IsBlockProtected(arData.protectionFlash, blocks))
                        {
                            objectRet = new byte[arData.rowSize / 8]; 
                        }
                        else
                        {
                            retVal = pp.PSoC3_ReadRow(nArrayId, blocks, 1, out objectRet, out m_lastError);   // 1 (omitted) row for ecc
                            if (!SUCCEEDED(retVal))
                            {
                                m_transferRateSw.Stop();
                                return retVal;
                            }
                        }
                        
                        outArrayData = objectRet as byte[];  
                        // ECC bytes use one eighth of the row size per row, so the same row 3 with
                        // 256-byte rows lands at ECC offset 96. The second PSoC3_ReadRow argument
                        // of 1 selects that ECC part.
                        rowOffset = rowSizeFromChip/8 * blocks;
                        for (int k = 0; k < outArrayData.Length; ++k)
                        {
                            newRowDataEcc[rowOffset + k]   = outArrayData[k];
                        }
                    }
                    // Counters advance for every row, protected or not. With a 32768-byte flash
                    // and 256-byte rows the loop stops after 128 rows even if the array holds
                    // more, leaving the rest of newRowData zero; the partly filled array is still
                    // added.
                    ++totalBlocksRead;
                    totalBytes += rowSizeFromChip;
                    ++numOfOperations;
                    UpdateProgressBar(totalBytes, flashSize);
                    if (totalBytes >= flashSize)
                    {
                        // If it gets in here, it means the given flash size causes us to read a block
                        // that does not even exist in the device
                        IsReadingCompleted = true;
                        break;
                    }
                }
                // The stopwatch runs only around each array's row reads and is reset once before
                // the loop, so ElapsedMilliseconds sums all arrays. The rate message combines that
                // time with the total rows read and the last array's row size.
                m_transferRateSw.Stop();
                arData.userFlash = newRowData;
                arData.configFlash = newRowDataEcc;
                m_arraysFlash.Add(arData);

                if (IsReadingCompleted) 
                {
                    break;
                }
            }   

            m_transferRateSw.Stop();
            if (SUCCEEDED(retVal))
            {
                transferRateStr = FormatTransferRateMsg(m_transferRateSw.ElapsedMilliseconds, totalBlocksRead, rowSizeFromChip);
            }


            return retVal;
        }



        /// <summary>
        /// Appends the data gathered by Read to the wrapper's hex buffer, with user flash from
        /// address 0 and each other area at its fixed base address. Any failed append throws, and
        /// ReadToHex catches it. The method relies on Read having just filled m_arraysFlash,
        /// m_eepromData and both NVL lists.
        /// </summary>
        private int HexDumpReadArrays()
        {
            uint arrayHexAddr = 0;

            uint configAddr = PSOC3_5_CONFIG_ADDR;
            uint flashProtAddr = PSOC3_5_FLASH_PROT_ADDR;
            for (int i = 0; i < m_arraysFlash.Count; ++i) 
            {
                ProgrammerOperations.FlashArrayData flashArrayData = m_arraysFlash[i];

                HexDumpFlashInBuffer(arrayHexAddr, flashArrayData.userFlash, flashArrayData.protectionFlash, flashArrayData.rowSize);
                // User flash addresses advance by each array's buffer length, so two 32768-byte
                // arrays start at 0 and 0x8000. ECC and protection bytes advance the same way from
                // their own base addresses.
                arrayHexAddr += (uint)flashArrayData.userFlash.Length;

                if (flashArrayData.configFlash.Length != 0)
                {
                    // The ECC dump is given one eighth of the row size as its row length, so its
                    // per-row protection lookup lines up with the user rows.
                    HexDumpFlashInBuffer(configAddr, flashArrayData.configFlash, flashArrayData.protectionFlash, flashArrayData.rowSize / 8);
                    configAddr += (uint)flashArrayData.configFlash.Length;
                }

                if (!SUCCEEDED(pp.HEX_AppendData(flashProtAddr, flashArrayData.protectionFlash, out m_lastError)))
                {
                    throw new Exception();
                }
                flashProtAddr += (uint)flashArrayData.protectionFlash.Length;
            }

            if (!SUCCEEDED(pp.HEX_AppendData(PSOC3_5_EEPROM_ADDR, m_eepromData, out m_lastError)))
            {
                throw new Exception();
            }

            // User NVL arrays are joined in list order into one record at the customer NVL
            // address. The write-once arrays below get the same treatment at their own address,
            // and an empty list yields an empty record.
            List<byte> allArrays = new List<byte>();
            for (int i = 0; i < m_arraysNVL.Count; ++i)
            {
                for (int j = 0; j < m_arraysNVL[i].data.Length; ++j)
                {
                    allArrays.Add(m_arraysNVL[i].data[j]);
                }
            }
            if (!SUCCEEDED(pp.HEX_AppendData(PSOC3_5_CUSTOMER_NVL_ADDR, allArrays.ToArray(), out m_lastError)))
            {
                throw new Exception();
            }

            List<byte> woArrays = new List<byte>();
            for (int i = 0; i < m_arraysWONVL.Count; ++i)
            {
                for (int j = 0; j < m_arraysWONVL[i].data.Length; ++j)
                {
                    woArrays.Add(m_arraysWONVL[i].data[j]);
                }
            }
            if (!SUCCEEDED(pp.HEX_AppendData(PSOC3_5_WRITE_ONCE_NVL_ADDR, woArrays.ToArray(), out m_lastError)))
            {
                throw new Exception();
            }

            return CY_SUCCESS;
        }


        private string[][] PrintEEPROMData()
        {
            string[][] retVal;
            string str;
            int eepromSize = m_eepromData.Length;
            // Produces one line per 16 bytes: a four-digit hex offset, a colon and sixteen
            // two-digit bytes, so the second line starts "0010:". Integer division drops a
            // trailing partial line, so 20 bytes yield one line. Each entry is a two-cell array
            // with an empty first cell, the shape passed to AppendRangeToLog.
            int rows = eepromSize / 16;
            retVal = new string[rows][];

            for (int i = 0; i < rows; i++)
            {
                int nMem = 16 * i;

                str = nMem.ToString("x4") + ":";

                for (int j = 0; j < 16; j++)
                {
                    int y = m_eepromData[nMem + j];

                    str += " " + y.ToString("x2");
                }                

                retVal[i] = new string[2];

                retVal[i][0] = "";
                retVal[i][1] = str;
            }
            return retVal;
        }



        /// <summary>
        /// Logs the data Read collected. It writes the EEPROM dump first, then each flash array's
        /// protection bytes, ECC area when present, user area and ID, then the write-once and user
        /// NVL bytes. After the opening EEPROM heading, each heading or ID line follows the block
        /// it names.
        /// </summary>
        private int PrintReadArrays()
        {
            int retVal = CY_SUCCESS;

            string str;
            AppendTextWithStyleToLog("", "", false, LogRowType.Regular);  // Newline
            AppendTextWithStyleToLog("", "------> EEPROM Arrays <---------------------------", false, LogRowType.Regular);

            string[][] vData = PrintEEPROMData();
            AppendRangeToLog(vData);

            AppendTextWithStyleToLog("", "    --- EEPROM Data ---", false, LogRowType.Regular);

            string[][] records;
            for (int i = 0; i < m_arraysFlash.Count; ++i)
            {
                ProgrammerOperations.FlashArrayData flashArrayData = m_arraysFlash[i];

                // PrintProtectionInBuffer receives the row size so its output can relate
                // protection bytes to rows. The ECC area is printed with one eighth of that row
                // size, as in the hex dump.
                PrintProtectionInBuffer(flashArrayData.protectionFlash, flashArrayData.rowSize, out records);
                AppendRangeToLog(records);
                AppendTextWithStyleToLog("", "    --- Flash Security Data ---", false, LogRowType.Regular);

                if (flashArrayData.configFlash.Length != 0)
                {
                    PrintFlashInBuffer(flashArrayData.configFlash, flashArrayData.protectionFlash, flashArrayData.rowSize/8, out records);
                    AppendRangeToLog(records);
                    AppendTextWithStyleToLog("", "    --- Config Flash Area ---", false, LogRowType.Regular);
                }

                PrintFlashInBuffer(flashArrayData.userFlash, flashArrayData.protectionFlash, flashArrayData.rowSize, out records);
                AppendRangeToLog(records);
                AppendTextWithStyleToLog("", "    --- User's Flash Area ---", false, LogRowType.Regular);
                AppendTextWithStyleToLog("", "ArrayID: " + (m_arraysFlash[i].arrayID).ToString("X2"), false, LogRowType.Regular);
            }

            AppendTextWithStyleToLog("", "------> Flash Arrays <---------------------------", false, LogRowType.Regular);

            for (int i = 0; i < m_arraysWONVL.Count; ++i)
            {
                str = "   Data: ";
                for (int j = 0; j < m_arraysWONVL[i].data.Length; ++j)
                {
                    str += m_arraysWONVL[i].data[j].ToString("X2") + " ";
                }
                AppendTextWithStyleToLog("", str, false, LogRowType.Regular);
                
                AppendTextWithStyleToLog("", "ArrayID: " + (m_arraysWONVL[i].arrayID).ToString("X2"), false, LogRowType.Regular);
            }
            AppendTextWithStyleToLog("", "------> WO NVL Arrays <------------------------", false, LogRowType.Regular);

            for (int i = 0; i < m_arraysNVL.Count; ++i)
            {
                str = "   Data: ";
                for (int j = 0; j < m_arraysNVL[i].data.Length; ++j)
                {
                    str += m_arraysNVL[i].data[j].ToString("X2") + " ";
                }
                AppendTextWithStyleToLog("", str, false, LogRowType.Regular);

                AppendTextWithStyleToLog("", "ArrayID: " + (m_arraysNVL[i].arrayID).ToString("X2"), false, LogRowType.Regular);
            }
            AppendTextWithStyleToLog("", "------> User NVL Arrays <------------------------", false, LogRowType.Regular);

            return retVal;
        }

        /// <summary>
        /// Sets flashProtected on the first row that IsBlockProtected marks, in any user flash
        /// array, and returns straight away. Each array's full row count is checked, whatever the
        /// flash size. A wrapper failure returns its status with the flag still false.
        /// </summary>
        private int IsFlashProtected(out bool flashProtected)
        {
            flashProtected = false;
            int retVal;

            object objectRet;
            retVal = pp.PSoC3_GetSonosArrays(enumSonosArrays.PP_SA_USER, out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            Array arrayInfos = objectRet as Array;
            for (int j = arrayInfos.GetLowerBound(1); j <= arrayInfos.GetUpperBound(1); ++j)
            {
                int nArrayId = (int)arrayInfos.GetValue(0, j);
                int nArraySize = (int)arrayInfos.GetValue(1, j);

                int nRowSize;
                int nRowsPerArray;
                int nEccPresence;

                retVal = pp.PSoC3_GetFlashArrayInfo(nArrayId, out nRowSize, out nRowsPerArray, out nEccPresence, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                ProgrammerOperations.FlashArrayData arData = new ProgrammerOperations.FlashArrayData();
                arData.protectionFlash = null;

                retVal = pp.PSoC3_ReadProtection(nArrayId, out objectRet, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                arData.protectionFlash = objectRet as byte[];
                // row read
                for (int blocks = 0; blocks < nRowsPerArray; ++blocks)
                {
                    if (IsBlockProtected(arData.protectionFlash, blocks))   
                    {
                        flashProtected = true;
                        return retVal;
                    }
                }
            } // for all arrays

            return retVal;
        }
        /// <summary>
        /// See base class
        /// </summary>
        public override int Read()
        {
            // Identification gives the flash size that bounds the flash read. Failures in
            // identification, user NVL reading or flash reading throw and end up in the logged
            // report. The statuses of the write-once NVL and EEPROM reads are not checked, so
            // those fields may hold partial or earlier data.
            int retVal = CY_ERROR;
            string strReport = "";

            try
            {
                int size;
                retVal = IdentifyChip(ID_TYPE.JTAG_ID, out size);
                if (!SUCCEEDED(retVal))
                {
                    throw new ApplicationException();
                }


                AppendTextWithStyleToLog("", "Reading 'User NVL' arrays...", false, LogRowType.Regular);
                retVal = ReadNVLs(ref m_arraysNVL, enumSonosArrays.PP_SA_USERNVL);
                if (!SUCCEEDED(retVal))
                {
                    throw new ApplicationException();
                }
                ReadNVLs(ref m_arraysWONVL, enumSonosArrays.PP_SA_WONVL);

                AppendTextWithStyleToLog("", "Reading 'EEPROM' arrays...", false, LogRowType.Regular);
                ReadEEPROM();

                AppendTextWithStyleToLog("", "Reading 'Flash' arrays...", false, LogRowType.Regular);
                string transferRateStr;
                retVal = ReadFlashArrays(size, out transferRateStr);
                if (!SUCCEEDED(retVal))
                {
                    throw new ApplicationException();
                }
                if (!string.IsNullOrEmpty(transferRateStr))
                {
                    AppendTextWithStyleToLog("", "> " + transferRateStr, false, LogRowType.Minor);
                }

                // The last step goes through PrintReadFlash_Del, which logs the arrays or, during
                // ReadToHex, appends them to the hex buffer. An exception thrown there is caught
                // below and logged like any other failure.
                PrintReadFlash_Del();
                return retVal;
            }
            catch
            {
                strReport = FormatErrorMsg();
                retVal = CY_ERROR;
            }

            AppendTextWithStyleToLog("", strReport, false, LogRowType.Error);

            return retVal;
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override int ReadToHex()
        {
            string errStr;
            int retVal = CY_ERROR;
            
            try
            {
                bool flashProtected;
                // Protection is checked before anything is read, so the GaldeniaCompatible type
                // can refuse the read early with a clear message.
                retVal = IsFlashProtected(out flashProtected);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                if (flashProtected)
                {
                    // With the GaldeniaCompatible read type, any protected row aborts the dump.
                    // Otherwise a warning is logged and protected rows go into the file as the
                    // zero rows ReadFlashArrays substitutes for them.
                    if (m_eHexReadType == HexReadType.GaldeniaCompatible)
                    {
                        m_lastError = "Device cannot be read. Some of flash rows are protected from being read.";
                        throw new Exception();
                    }
                    else
                    {
                        AppendTextWithStyleToLog("", "Some of Flash rows are protected. Protected data will not be included into generated hex file.", false, LogRowType.Warning);
                    }
                }

                // Swapping the delegate makes Read end by appending its data to the hex buffer
                // instead of logging it. The finally block restores the logging target whatever
                // the outcome, so a later plain Read logs again.
                PrintReadFlash_Del = this.HexDumpReadArrays;

                // Clears any records left in the wrapper's hex buffer so the new file holds only
                // this read. The buffer is cleared again after the method finishes, whether it
                // succeeded or not.
                pp.HEX_RemoveAll(out m_lastError);

                if (!SUCCEEDED(retVal = Read()))
                {
                    retVal = CY_ERROR;

                    throw new ApplicationException();
                }


                // GenerateChecksumAndMetadata runs only for the GaldeniaCompatible type. It runs
                // after all data is in the buffer and before the file is written.
                if ((m_eHexReadType == HexReadType.GaldeniaCompatible) && (!SUCCEEDED(retVal = GenerateChecksumAndMetadata())))
                {
                    throw new Exception();
                }

                // And finally write to file
                if (!SUCCEEDED(retVal = pp.HEX_WriteNewFile(m_sReadToHexFile, out m_lastError)))
                {
                    throw new Exception();
                }
            }
            catch (ApplicationException)
            {
                // ApplicationException here comes only from a failed Read, which has already
                // logged its own error, so nothing more is logged.
                retVal = CY_ERROR;
            }
            catch
            {
                errStr = FormatErrorMsg();
                retVal = CY_ERROR;
                AppendTextWithStyleToLog("", errStr, false, LogRowType.Error);
            }

            finally
            {
                PrintReadFlash_Del = this.PrintReadArrays;
            }
            pp.HEX_RemoveAll(out m_lastError);

            return retVal;
        }


        /// <summary>
        /// Leaves verResult at 1 when every user NVL array on the chip equals its hex counterpart,
        /// and sets it to 0 at the first array that differs, skipping the rest. A length mismatch
        /// or wrapper failure returns an error status instead.
        /// </summary>
        private int PSoC3_VerifyUserNVL(out int verResult)
        {
            int retVal = CY_SUCCESS;
            verResult = 1;

            Fix48PinPackage();

            
            object objectRet;
            int nArraySize;

            retVal = pp.PSoC3_GetSonosArrays(enumSonosArrays.PP_SA_USERNVL, out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }
            Array arrayInfos = objectRet as Array;
            

            int nArrayNvlOffset = 0;
            for (int j = arrayInfos.GetLowerBound(1); j <= arrayInfos.GetUpperBound(1); ++j)

            {
                int nArrayId = (int)arrayInfos.GetValue(0, j);
                nArraySize = (int)arrayInfos.GetValue(1, j);

                object hexData;

                // Hex user NVL data is stored back to back, so each array's hex offset is the sum
                // of the earlier array sizes. For example, sizes 4 and 16 read the second array
                // from offset 4.
                retVal = pp.HEX_ReadNvlCustom(nArrayNvlOffset, nArraySize, out hexData, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                byte[] hexNvlArray = hexData as byte[];
                nArrayNvlOffset += nArraySize;

                retVal = pp.PSoC3_ReadNvlArray(nArrayId, out objectRet, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }

                byte[] deviceNvlArray = objectRet as byte[];
                // Unequal lengths return CY_ERROR with a message, which Verify treats as a failure
                // of the whole run rather than as a mismatch.
                if (deviceNvlArray.Length != hexNvlArray.Length)
                {
                    m_lastError = "Hex file's NVL array differs from corresponding device's one!";
                    return CY_ERROR; // verification fails as these are not same devices.
                }

                bool allBytesAreEquail = true;
                for (int k = 0; k < nArraySize; ++k)
                {
                    if (deviceNvlArray[k] != hexNvlArray[k])
                    {
                        allBytesAreEquail = false;  // something differs, break completely
                        break;
                    }
                }
                if (allBytesAreEquail == false)
                {
                    verResult = 0; // differs
                    break; // no need to continue with other arrays
                }
            }

            return retVal;
        }


        /// <summary>
        /// Verifies each unprotected user flash row against the hex through the wrapper, up to
        /// flashSize bytes. It counts protected, verified and failed rows and records the first
        /// failing row. A wrapper error returns at once with the counts gathered so far.
        /// </summary>
        private int PSoC3_VerifyInternal(int flashSize, out int protectedBlocks, out int verifiedBlocks, out int failedBlocks, out int firstFailedBlock)
        {
            int retVal = CY_SUCCESS;

            protectedBlocks = verifiedBlocks = failedBlocks = firstFailedBlock = 0;
            int rowIndex = 0;

            int amountOfVerifiedBytes = 0;
            bool IsReadingCompleted = false;


            object objectRet;

            retVal = pp.PSoC3_GetSonosArrays(enumSonosArrays.PP_SA_USER, out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            Array objInfo = objectRet as Array;

            ProgrammerOperations.FlashArrayData arData = new ProgrammerOperations.FlashArrayData();

            int rowSize;
            int nArraySize;
            int nRowsPerArray;
            int nEccPresence;

            for (int j = objInfo.GetLowerBound(1); j <= objInfo.GetUpperBound(1); ++j)
            {
                int nArrayId = (int)objInfo.GetValue(0, j);
                nArraySize = (int)objInfo.GetValue(1, j);

                retVal = pp.PSoC3_GetFlashArrayInfo(nArrayId, out rowSize, out nRowsPerArray, out nEccPresence, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }

                int eccOption = GetEccOption(nArrayId);

                retVal = pp.PSoC3_ReadProtection(nArrayId, out objectRet, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                arData.protectionFlash = objectRet as byte[];

                // row read
                for (int blocks = 0; blocks < nRowsPerArray; ++blocks)
                {
                    if (!IsBlockProtected(arData.protectionFlash, blocks))   // If a block is even partially protected, no checksum
                    {
                        int verifyResult;
                        retVal = pp.PSoC3_VerifyRowFromHex(nArrayId, blocks, eccOption, out verifyResult, out m_lastError);
                        if (!SUCCEEDED(retVal))
                        {
                            return retVal;
                        }
                        if (verifyResult == FALSE)
                        {
                            ++failedBlocks;
                            if (failedBlocks == 1)
                            {
                                // rowIndex counts rows across all arrays, not within one. With
                                // 256-row arrays, a first failure at row 3 of the second array
                                // reports 259.
                                firstFailedBlock = rowIndex;
                            }
                        }
                        else
                        {
                            ++verifiedBlocks;
                        }
                    }
                    else
                    {
                        ++protectedBlocks;
                    }
                    ++rowIndex;

                    // Protected rows count toward the byte total too. The walk stops once row size
                    // times rows reaches flashSize, for example after 128 rows for 32768 bytes
                    // with 256-byte rows.
                    amountOfVerifiedBytes += rowSize;
                    UpdateProgressBar(amountOfVerifiedBytes, flashSize);
                    if (amountOfVerifiedBytes >= flashSize)
                    {
                        IsReadingCompleted = true;
                        break;
                    }
                }

                if (IsReadingCompleted)
                {
                    break;
                }
            }
            return retVal;
        }


        /// <summary>
        /// See base class
        /// </summary>
        public override int Verify()
        {
            // Loads the hex file, identifies the chip and checks compatibility. It then verifies
            // user NVL, flash rows and protection in that order, logs the counts, and reports
            // success only when all three pass.
            int retVal = CY_ERROR;
            string strReport = "";

            try
            {
                int tmpResult;
                retVal = pp.HEX_ReadFile(m_sHexFile, out tmpResult, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }



                int flashSize;
                retVal = IdentifyChip(ID_TYPE.JTAG_ID, out flashSize);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }


                bool isCompatible;
                retVal = CheckHexAndDeviceCompatibility(out isCompatible);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                if (!isCompatible)
                {
                    // Incompatibility was already logged by CheckHexAndDeviceCompatibility.
                    // ApplicationException lands in the same catch as other exceptions, so the
                    // formatted error line is logged as well.
                    throw new ApplicationException();
                }


                int verifyResult = 0;
                retVal = PSoC3_VerifyUserNVL(out verifyResult);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                if (verifyResult != FALSE)
                {
                    AppendTextWithStyleToLog("", "Verifying of 'User NVL' area Succeeded", false, LogRowType.Regular);
                }
                else
                {
                    AppendTextWithStyleToLog("", "'User NVL' area is not Verified!", false, LogRowType.Regular);
                }

                AppendTextWithStyleToLog("", "Verifying " + flashSize + " bytes of FLASH", false, LogRowType.Regular);

                int protectedBlocks ;
                int verifiedBlocks ;
                int failedBlocks ;
                int firstFailedBlock ;
                retVal = PSoC3_VerifyInternal(flashSize, out protectedBlocks, out verifiedBlocks, out failedBlocks, out firstFailedBlock);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                int totalBlocks = protectedBlocks + verifiedBlocks + failedBlocks;
                // retVal now holds the protection verify status. It decides the protection message
                // and, together with the NVL result and the failed-row count, the final verdict.
                retVal = pp.PSoC3_VerifyProtect(out m_lastError);

                AppendTextWithStyleToLog("", " Total           : " + FormatNumber(totalBlocks, 4), false, LogRowType.Regular);
                AppendTextWithStyleToLog("", m_LogHeaderSeparatorSmall, false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Protected Blocks: " + FormatNumber(protectedBlocks, 4), false, LogRowType.Regular);
                string tmpStr = " Failed Blocks:    " + FormatNumber(failedBlocks, 4);
                if (failedBlocks > 0)
                {
                    tmpStr += "     First Failed Block: " + firstFailedBlock;
                }
                AppendTextWithStyleToLog("", tmpStr, false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Verified  Blocks: " + FormatNumber(verifiedBlocks, 4), false, LogRowType.Regular);

                if (!SUCCEEDED(retVal))
                {
                    AppendTextWithStyleToLog("", "Protection Area is not Verified", false, LogRowType.Regular);
                }

                if ((verifyResult != FALSE) && (failedBlocks == 0) && SUCCEEDED(retVal))
                {
                    strReport = "Succeeded";
                    AppendTextWithStyleToLog("", strReport, false, LogRowType.Regular);
                    return retVal;
                }

                strReport = "Failed";
                retVal = CY_ERROR;
            }
            catch
            {
                strReport = FormatErrorMsg();
                retVal = CY_ERROR;
            }
            AppendTextWithStyleToLog("", strReport, false, LogRowType.Error);
            return retVal;
        }

        public override int PSoC3_Program_Debugger()
        {
            // Initialises the chip through DAP_InitChip and, on success, runs the full Program
            // sequence. An init failure goes to UpdateIGenProg with code 100 and m_lastError, and
            // nothing is logged here.
            int retVal = pp.DAP_InitChip(out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                UpdateIGenProg(100, m_lastError);
                return retVal;
            }
            retVal = Program();
            return retVal;
        }


        /// <summary>
        /// Reads the array from the chip and sets fIdentical only when every byte equals hexData. A
        /// length mismatch is an error. A content difference returns the read status with
        /// fIdentical false.
        /// </summary>
        protected int CompareNVLvsHEX(int arrayID, byte[] hexData, out bool fIdentical)
        {
            fIdentical = false;
            int retVal;
            object objectRet;
            retVal = pp.PSoC3_ReadNvlArray(arrayID, out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            byte[] deviceData = objectRet as byte[];
            if (deviceData.Length != hexData.Length)
            {
                m_lastError = "Hex file's NVL array differs from corresponding device's one!";
                return CY_ERROR;
            }

            for (int j = 0; j < hexData.Length; ++j)
            {
                if (deviceData[j] != hexData[j])
                {
                    //File wasn't identical
                    fIdentical = false;
                    return retVal;
                }
            }

            //The entire j array was identical
            fIdentical = true;
            return retVal;
        }

        /// <summary>
        /// Programs NVL arrays of the given type from the hex file. It writes only arrays whose
        /// chip contents differ and re-reads each written array to confirm it. f_NvlProgrammed
        /// becomes true as soon as any write is attempted, which Program uses to decide whether to
        /// log a success line.
        /// </summary>
        protected virtual int ProgramNvlArrays(enumSonosArrays nvlArrayType, out bool f_NvlProgrammed)
        {
            f_NvlProgrammed = false;

            Fix48PinPackage();

            object objectRet;

            int retVal = pp.PSoC3_GetSonosArrays(nvlArrayType, out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            Array arrayInfos = objectRet as Array;

            int hexOffset = 0;
            for (int j = arrayInfos.GetLowerBound(1); j <= arrayInfos.GetUpperBound(1); ++j)
            {
                int arrayId = (int)arrayInfos.GetValue(0, j);
                int arraySize = (int)arrayInfos.GetValue(1, j);

                // User NVL and write-once NVL data come from separate hex areas. In each area the
                // arrays lie back to back, so hexOffset grows by each array's size.
                if (nvlArrayType == enumSonosArrays.PP_SA_USERNVL)
                {
                    retVal = pp.HEX_ReadNvlCustom(hexOffset, arraySize, out objectRet, out m_lastError);
                }
                else
                {
                    retVal = pp.HEX_ReadNvlWo(hexOffset, arraySize, out objectRet, out m_lastError);
                }

                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }

                byte[] hexNvlArray = objectRet as byte[];

                hexOffset += arraySize;
                bool fIdentical;

                if (!SUCCEEDED(retVal = CompareNVLvsHEX(arrayId, hexNvlArray, out fIdentical)))
                {
                    return retVal;
                }
                if (fIdentical != true)
                {
                    f_NvlProgrammed = true;
                    if (!SUCCEEDED(retVal = pp.PSoC3_WriteNvlArray(arrayId, hexNvlArray, out m_lastError)))
                    {
                        return retVal;
                    }

                    if (!SUCCEEDED(retVal = CompareNVLvsHEX(arrayId, hexNvlArray, out fIdentical)))
                    {
                        return retVal;   // chip error?
                    }
                    // A readback that still differs after writing sets an error naming the NVL
                    // kind and stops, leaving later arrays unvisited.
                    if (fIdentical != true)
                    {
                        m_lastError = "Failed to program " + ((nvlArrayType == enumSonosArrays.PP_SA_USERNVL) ? "User NVLs" : "WO NVLs");
                        retVal = CY_ERROR;
                        break;
                    }
                }
            }

            return retVal;
        }



        /// <summary>
        /// Polls the low byte of I/O register 0x4722 until it equals expectedData. A failed read
        /// returns that read's status at once. A timeout returns CY_ERROR with the last status byte
        /// in the message.
        /// </summary>
        protected virtual long PSoC3_PollSpcStatusReg(int expectedData, int timeOut)
        {
            long result = CY_SUCCESS;
            bool timeOutReached = false;
            int regAddr = 0x4722;
            int status = 0;
            int tcurr = 0;
            int tprev = 0;

            tprev = GetTickCount();

            do
            {
                // The timeout is tested at the top of the next pass, so a read taken after the
                // limit still counts. If that read matches, the loop ends in success before the
                // timeout is checked.
                if (timeOutReached)
                {
                    string errStr = "Timeout of SPC polling. Lost communication with chip (Status = 0x" + status.ToString("X2") + ")";
                    m_lastError = errStr;
                    return CY_ERROR;
                }

                result = pp.DAP_ReadIO(regAddr, out status, out m_lastError);
                if (!SUCCEEDED(result))
                {
                    return result;
                }
                tcurr = GetTickCount();
                timeOutReached = (tcurr - tprev) >= timeOut;

                status &= 0xFF;

            } while (status != expectedData);

            return result;
        }

        /// <summary>
        /// Programs user flash two rows per PSoC3_ProgramRowFast call, up to flashSize bytes,
        /// skipping pairs IsNeededToProgramRow rejects. Debug port config is set to 4 before the
        /// loop and back to 0 after it, on both success and failure paths that reach the end.
        /// </summary>
        private int ProgramFlashArrays(int flashSize, out string transferRateStr)
        {
            transferRateStr = string.Empty;
            object objectRet;

            int retVal = pp.PSoC3_GetSonosArrays(enumSonosArrays.PP_SA_USER, out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            int totalRows = 0;
            int ActualBlocks = 0;
            int totalBytes = 0;
            int actualRows = 0;
            bool IsProgrammingCompleted = false;

            retVal = GetTotalFlashRowsCount(flashSize, out totalRows);

            pp.PSoC3_DebugPortConfig(4, out m_lastError);

            // The ECC option read for array 0 is used for every array in the loop below.
            int eccOption = GetEccOption(0);

            Array arrayInfos = objectRet as Array;
            int rowSize = 0;
            int iArrayID;

            m_transferRateSw.Reset();
            m_transferRateSw.Start();

            for (iArrayID = arrayInfos.GetLowerBound(1); iArrayID <= arrayInfos.GetUpperBound(1); ++iArrayID)
            {
                int nArrayId = (int)arrayInfos.GetValue(0, iArrayID);
                int nRowsPerArray;
                int nEccPresence;
                retVal = pp.PSoC3_GetFlashArrayInfo(nArrayId, out rowSize, out nRowsPerArray, out nEccPresence, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                // blocks steps by 2, and each step counts 2 rows and twice the row size in bytes,
                // whether or not the pair is programmed. For example, 256-byte rows and 65536
                // bytes finish after 128 steps covering 256 rows.
                for (int blocks = 0; blocks < nRowsPerArray; blocks += 2)
                {
                    if (IsNeededToProgramRow(totalBytes, rowSize, eccOption)) 
                    {
                        // A failed program call ends both loops with its error status. The rate
                        // message is skipped, but the port config is still reset.
                        if (!SUCCEEDED(retVal = pp.PSoC3_ProgramRowFast(nArrayId, blocks, eccOption, out m_lastError)))
                        {
                            IsProgrammingCompleted = true;
                            break;
                        }
                        ActualBlocks += 2;
                    }
                    actualRows += 2;
                    totalBytes += (rowSize*2); 
                    UpdateProgressBar(totalBytes, flashSize);
                    UpdateIGenProg(5, " " + actualRows + " of " + totalRows + " blocks");

                    if (totalBytes >= flashSize)
                    {
                        // If it gets in here, it means the given flash size causes us to read a block
                        // that does not even exist in the device
                        PSoC3_PollSpcStatusReg(2, 2000);
                        retVal = CY_SUCCESS;
                        IsProgrammingCompleted = true;
                        break;
                    }
                }

                if (IsProgrammingCompleted)
                {
                    break;
                }
            }
            m_transferRateSw.Stop();
            if (SUCCEEDED(retVal))
            {
                // ActualBlocks counts only programmed rows, so the rate reflects real writes,
                // timed with the last array's row size.
                transferRateStr = FormatTransferRateMsg(m_transferRateSw.ElapsedMilliseconds, ActualBlocks, rowSize);
            }

            string err;
            pp.PSoC3_DebugPortConfig(0, out err);
            return retVal;
        }


        /// <summary>
        /// With partial programming on, a row pair is programmed only if its hex data, or its hex
        /// config bytes when ECC is on, holds a nonzero byte. Any hex read failure means the pair
        /// is programmed. Without partial programming, every pair is programmed.
        /// </summary>
        private bool IsNeededToProgramRow(int address, int rowSize, int eccEnabled)
        {
            bool rowToBeProgrammed = false;

            int apiResult = -1;
            
            if (m_bPartialProgram)
            {
                object objectRet;
                if (eccEnabled != 0)
                {
                    // address is the pair's byte offset in user flash, and ECC bytes are one
                    // eighth of that. So a pair at 0x200 with 256-byte rows reads 64 config bytes
                    // from 0x40.
                    apiResult = pp.HEX_ReadConfig(address / 8, 2 * (rowSize / 8), out objectRet, out m_lastError);
                    if (!SUCCEEDED(apiResult))
                    {
                        return true;
                    }
                    byte[] hexConfigData = objectRet as byte[];
                    foreach (byte hexConfigByte in hexConfigData)
                    {
                        if (hexConfigByte != 0)
                        {
                            return true;
                        }
                    }
                }

                // Next, twice the row size of data bytes are read from the same offset. An
                // all-zero pair is left as the preceding erase left it.
                apiResult = pp.HEX_ReadData(address, 2 * rowSize, out objectRet, out m_lastError);
                if (!SUCCEEDED(apiResult))
                {
                    return true;
                }
                byte[] hexData = objectRet as byte[];
                foreach (byte hexByte in hexData)
                {
                    if (hexByte != 0)
                    {
                        rowToBeProgrammed = true;
                        break;
                    }
                }
            }
            else
            {
                rowToBeProgrammed = true;
            }

            return rowToBeProgrammed;
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override int Program()
        {
            // Runs the full programming sequence: identify, load the hex, check compatibility,
            // erase, optionally clear EEPROM, then write user NVL, flash, EEPROM and write-once
            // NVL. It finishes by protecting and, optionally, checksumming. Each step must succeed
            // before the next starts, and UpdateIGenProg gets a step code as progress moves on.
            int retVal = CY_SUCCESS;
            string strReport = "";

            try
            {
                UpdateIGenProg(2, MSG_DEVICE_ID_CHECK);
                int flashSize;
                retVal = IdentifyChip(ID_TYPE.JTAG_ID, out flashSize);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }

                int hexFlashSize;
                retVal = pp.HEX_ReadFile(m_sHexFile, out hexFlashSize, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }


                bool isCompatible;
                retVal = CheckHexAndDeviceCompatibility(out isCompatible);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                if (isCompatible == false)
                {
                    throw new ApplicationException();
                }


                UpdateIGenProg(3, "Erasing...");
                // Erase runs before any write. A failure reports code 13 to UpdateIGenProg and
                // then goes through the generic catch.
                if (!SUCCEEDED(retVal = pp.PSoC3_EraseAll(out m_lastError)))
                {
                    UpdateIGenProg(13, "Failed to erase the flash");
                    throw new Exception();
                }

                AppendTextWithStyleToLog("", "Erase Succeeded", false, LogRowType.Regular);


                //Erase EEPROM
                if (m_bClearEEPROM)
                {
                    retVal = PSoC3_ClearEEPROM();
                    if (!SUCCEEDED(retVal))
                    {
                        UpdateIGenProg(13, "Failed to clear EEPROM");
                        throw new Exception();
                    }

                    AppendTextWithStyleToLog("", "Erase EEPROM Succeeded", false, LogRowType.Regular);

                }


                bool nvlProgrammed = false;

                retVal = ProgramNvlArrays(enumSonosArrays.PP_SA_USERNVL, out nvlProgrammed);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                if (nvlProgrammed)
                {
                    strReport = "Programming of User NVL Succeeded";
                    AppendTextWithStyleToLog("", strReport, false, LogRowType.Regular);
                    UpdateIGenProg(4, strReport);
                }

                AppendTextWithStyleToLog("", "Programming of Flash Starting...", false, LogRowType.Regular);

                // Flash is programmed up to the smaller of the hex flash size and the device size.
                // For example, 32768 bytes of hex on a 65536-byte part programs 32768 bytes, and
                // the checksum below covers the same amount.
                int flashAmountToProgram = hexFlashSize;
                if (flashAmountToProgram > flashSize)
                    flashAmountToProgram = flashSize;

                string transferRateStr;
                retVal = ProgramFlashArrays(flashAmountToProgram, out transferRateStr);
                if (!SUCCEEDED(retVal))
                {
                    UpdateIGenProg(14, "Failed to program the chip!");
                    throw new Exception();
                }
                if (!string.IsNullOrEmpty(transferRateStr))
                {
                    AppendTextWithStyleToLog("", "> " + transferRateStr, false, LogRowType.Minor);
                }

                AppendTextWithStyleToLog("", "Programming of Flash Succeeded", false, LogRowType.Regular);
                System.Threading.Thread.Sleep(5);
                

                int imageFlashSize;
                int hexConfigSize;
                int hexEepromSize;
                int hexNvlUserSize;
                int hexNvlWoSize;
                // HEX_ReadImageSizes supplies the hex EEPROM size. Its failure status is returned
                // directly, not through the catch blocks below.
                retVal = pp.HEX_ReadImageSizes(out imageFlashSize, out hexConfigSize, out hexEepromSize, out hexNvlUserSize, out hexNvlWoSize, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                // EEPROM is written only when the hex holds EEPROM data. ProgramEEPROM rejects
                // data larger than the device's EEPROM.
                if (hexEepromSize > 0)
                {
                    AppendTextWithStyleToLog("", "Programming of EEPROM Starting...", false, LogRowType.Regular);
                    retVal = ProgramEEPROM(hexEepromSize);
                    if (!SUCCEEDED(retVal))
                    {
                        UpdateIGenProg(14, "Failed to program EEPROM memory!");
                        throw new Exception();
                    }

                    AppendTextWithStyleToLog("", "Programming of EEPROM Succeeded", false, LogRowType.Regular);
                }



                // Write-once NVLs are programmed only when chip lock is enabled. They go after
                // flash and EEPROM and before PSoC3_ProtectAll.
                if (m_bChipLockEnabled)
                {
                    retVal = ProgramNvlArrays(enumSonosArrays.PP_SA_WONVL, out nvlProgrammed);
                    if (!SUCCEEDED(retVal))
                    {
                        throw new Exception();
                    }
                    if (nvlProgrammed)
                    {
                        strReport = "Programming of WO NVL Succeeded";
                        AppendTextWithStyleToLog("", strReport, false, LogRowType.Regular);
                    }
                }
                AppendTextWithStyleToLog("", "Doing Protect", false, LogRowType.Regular);
                retVal = pp.PSoC3_ProtectAll(out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }

                // Verification Checksum
                if (m_bVerification)
                {
                    AppendTextWithStyleToLog("", "Doing Checksum", false, LogRowType.Regular);
                    uint checksum;

                    ushort hexCheckSum;
                    retVal = PSoC3_CheckSum_Internal(flashAmountToProgram, out checksum);
                    if (!SUCCEEDED(retVal))
                    {
                        throw new Exception();
                    }

                    short s16CheckSum;
                    retVal = pp.HEX_ReadChecksum(out s16CheckSum, out m_lastError);
                    if (!SUCCEEDED(retVal))
                    {
                        throw new Exception();
                    }
                    hexCheckSum = (ushort)s16CheckSum;

                    // Only the low 16 bits of the device sum are compared with the hex checksum,
                    // the same masking CheckSum uses. A mismatch reports code 16 with both values
                    // in four hex digits.
                    checksum &= 0xffff;
                    if (checksum != hexCheckSum)
                    {
                        AppendTextWithStyleToLog("", HighlightFailure("Checksum Failed"), false, LogRowType.Error);
                        UpdateIGenProg(16, "Failed at checksum (Expected: " + hexCheckSum.ToString("X4") + " Actual: " + checksum.ToString("X4"));

                        throw new ApplicationException();
                    }
                }

                UpdateIGenProg(7, "Succeeded!");
                strReport = "Programming Succeeded";
                AppendTextWithStyleToLog("", strReport, false, LogRowType.Regular);
                return retVal;
            }
            catch (ApplicationException)
            {
                // ApplicationException marks incompatibility or a checksum mismatch, and
                // UpdateIGenProg then gets m_lastError. Other exceptions pass the formatted error
                // instead.
                strReport = "Programming Terminated";
                UpdateIGenProg(100, m_lastError);
                retVal = CY_ERROR;
            }
            catch (Exception)
            {
                strReport = FormatErrorMsg();
                UpdateIGenProg(100, strReport);
                retVal = CY_ERROR;
            }
            AppendTextWithStyleToLog("", strReport, false, LogRowType.Error);
            return retVal;
        }
        protected virtual int InitEEPROM()
        {
            int retVal;

            // Writes 0x11 to I/O address 0x43AC. ReadEEPROM, PSoC3_ClearEEPROM and ProgramEEPROM
            // call it before touching EEPROM and stop if it fails.
            int addr = 0x43AC;
            int nData = 0x11;
            retVal = pp.PSoC3_WriteIO(addr, nData, out m_lastError);

            return retVal;
        }
        protected virtual int PSoC3_GetEEPROMSize(out int size)
        {
            int retVal = 0;
            int bTmp = 0;
            int[] array = { 0x800, 0x800, 0x2000, 0x1000, 0x800, 0x400, 0x200, 0x100 };
            size = 0;


            // The low three bits of the register index the size table, so a raw value of 0x0A
            // masks to 2 and gives 0x2000 bytes. Indexes 0 and 1 both give 0x800. A failed read
            // returns its status with size left at 0.
            if ((SUCCEEDED(retVal = pp.DAP_ReadIO(0x46E1, out bTmp, out m_lastError))))
            {
                bTmp &= 0x07;
                if (bTmp < array.Length)
                {
                    size = array[bTmp];
                }
                else
                {
                    size = array[0];
                }
            }
            else
            {
                return retVal;
            }
            return CY_SUCCESS;
        }
        /// <summary>
        /// Overwrites each full EEPROM block with zeros. The block count is total size divided by
        /// block size, as in ReadEEPROM. The first failed write stops the loop, and its status is
        /// returned.
        /// </summary>
        private int PSoC3_ClearEEPROM()
        {
            int retVal = CY_SUCCESS;
            int arrayID = 0x40;
            int totalDataBlocks;
            int dataBlockSize;

            retVal = pp.PSoC3_GetEepromArrayInfo(arrayID, out dataBlockSize, out totalDataBlocks, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            int totalSizeData;
            retVal = PSoC3_GetEEPROMSize(out totalSizeData);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            totalDataBlocks = totalSizeData / dataBlockSize;
            retVal = InitEEPROM();
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            byte[] arrayData = new byte[dataBlockSize];
            for (int i = 0; i < arrayData.Length; ++i)
            {
                arrayData[i] = 0;
            }

            for (int i = 0; i < totalDataBlocks; ++i)
            {
                if (!SUCCEEDED(retVal = pp.PSoC3_WriteRow(arrayID, i, arrayData, out m_lastError)))
                {
                    break;
                }

            }

            return retVal;
        }

        /// <summary>
        /// Rejects hex EEPROM data larger than the device's EEPROM. It then copies the data block
        /// by block, reading hex offset i times block size and writing it into EEPROM row i.
        /// </summary>
        private int ProgramEEPROM(int hexEepromSize)
        {
            object outputData ;
            byte[] pByteArray;
            int retVal;

            int arrayId = 0x40;
            int nBlkSize;
            int nBlkCount;
            int eepromSize;

            retVal = PSoC3_GetEEPROMSize(out eepromSize);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            if (hexEepromSize > eepromSize)
            {
                m_lastError = "The EEPROM size in Hex file is greater than EEPROM size of target device.";
                return CY_ERROR;
            }

            retVal = InitEEPROM();
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            retVal = pp.PSoC3_GetEepromArrayInfo(arrayId, out nBlkSize, out nBlkCount, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }
            // Only whole blocks are written: 100 bytes with 16-byte blocks writes 6 blocks, or 96
            // bytes.
            nBlkCount = hexEepromSize / nBlkSize;

            for (int i = 0; i < nBlkCount; ++i)
            {
                retVal = pp.HEX_ReadEEPROM(i * nBlkSize, nBlkSize, out outputData, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                pByteArray = outputData as byte[];
                retVal = pp.PSoC3_WriteRow(arrayId, i, pByteArray, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
            }

            return CY_SUCCESS;
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override int EraseAll()
        {
            int retVal = CY_ERROR;
            string strReport = "";

            try
            {
                // Erases first, then identifies the chip and requires the summed checksum over its
                // whole flash to be 0. Here the full 32-bit sum is tested, not only its low 16
                // bits.
                retVal = pp.PSoC3_EraseAll(out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                uint checkSum;

                int size;
                retVal = IdentifyChip(ID_TYPE.JTAG_ID, out size);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                retVal = PSoC3_CheckSum_Internal(size, out checkSum);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                if ((checkSum) != 0)
                {
                    AppendTextWithStyleToLog("", "Checksum test is not 0x0000. It is 0x" + checkSum.ToString("X04"), false, LogRowType.Error);
                    throw new ApplicationException();
                }

                strReport = "EraseAll Succeeded";
                AppendTextWithStyleToLog("", strReport, false, LogRowType.Regular);
                return retVal;
            }
            catch (ApplicationException)
            {
                strReport = "EraseAll Failed";
                retVal = CY_ERROR;
            }
            catch
            {
                strReport = FormatErrorMsg();
                retVal = CY_ERROR;
            }
            AppendTextWithStyleToLog("", strReport, false, LogRowType.Error);
            return retVal;
        }


        /// <summary>
        /// See base class
        /// </summary>
        public override int EraseBlock(int blockId, int bankId)
        {
            int retVal = CY_ERROR;
            string strReport = "";

            try
            {
                int flashSize;
                // bankId selects the flash array and blockId the row within it. The row is
                // overwritten with zeros and read back, and every nonzero byte is counted as an
                // error.
                retVal = IdentifyChip(ID_TYPE.JTAG_ID, out flashSize);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }

                AppendTextWithStyleToLog("", "Erasing Row: ArrayID = " + bankId + ", rowID = " + blockId, false, LogRowType.Regular);

                Fix48PinPackage();
                int flashRowSize;
                int numberOfRowsInArray;
                int eccFlag;
                retVal = pp.PSoC3_GetFlashArrayInfo(bankId, out flashRowSize, out numberOfRowsInArray, out eccFlag, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                // Valid rows run from 0 to the row count minus one. For example, 256 rows accept 0
                // to 255 and reject 256, after logging the valid range.
                if (blockId >= numberOfRowsInArray)
                {
                    AppendTextWithStyleToLog("", " RowID range for acquired device: [0.." + (numberOfRowsInArray - 1) + "]", false, LogRowType.Error);
                    AppendTextWithStyleToLog("", " RowID is out of range", false, LogRowType.Error);
                    throw new ApplicationException();
                }


                int isECCon;
                retVal = pp.PSoC3_GetEccStatus(out isECCon, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }

                // ECC bytes are treated as part of the row only when the array has them and the
                // ECC status reads 0, the same rule GetEccOption applies.
                bool isECCAvailable = ((eccFlag != FALSE) && (isECCon == FALSE));


                // In that case the written row carries one eighth more bytes, for example 256 + 32
                // = 288 zeros. The ECC part is then read back separately below.
                int  rowDataSize = (isECCAvailable) ?  ( flashRowSize + flashRowSize/8) : flashRowSize;
                byte[] rowData = new byte[rowDataSize];
                for (int i = 0; i < rowData.Length; ++i)
                {
                    rowData[i] = 0;
                }
                retVal = pp.PSoC3_WriteRow(bankId, blockId, rowData, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }

                object objectRet;
                byte [] arrFlash;

                retVal = pp.PSoC3_ReadRow(bankId, blockId, 0, out objectRet, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                arrFlash = objectRet as byte[];
                int nErrors = 0;
                for (int j = arrFlash.GetLowerBound(0); j <= arrFlash.GetUpperBound(0); ++j)
                {
                    if (arrFlash[j] != 0)
                    {
                        ++nErrors;
                    }
                }

                if (isECCAvailable)
                {
                    retVal = pp.PSoC3_ReadRow(bankId, blockId, 1, out objectRet, out m_lastError);
                    if (!SUCCEEDED(retVal))
                    {
                        throw new Exception();
                    }
                    arrFlash = objectRet as byte[];
                    for (int j = arrFlash.GetLowerBound(0); j <= arrFlash.GetUpperBound(0); ++j)
                    {
                        if (arrFlash[j] != 0)
                        {
                            ++nErrors;
                        }
                    }
                }

                // The message counts nonzero bytes across the data and ECC parts together, with
                // singular or plural wording.
                if (nErrors != 0)
                {
                    strReport = " EraseRow test is failed. " + nErrors.ToString();
                    if (nErrors > 1) strReport += " bytes are not 0x00";
                    else strReport += " byte is not 0x00";
                    AppendTextWithStyleToLog("", strReport, false, LogRowType.Error);
                    throw new ApplicationException();
                }

                strReport = "EraseRow Succeeded";
                AppendTextWithStyleToLog("", strReport, false, LogRowType.Regular);
                return retVal;

            }
            catch (ApplicationException)
            {
                strReport = "EraseRow Failed";
                retVal = CY_ERROR;
            }
            catch
            {
                strReport = FormatErrorMsg();
                retVal = CY_ERROR;
            }
            AppendTextWithStyleToLog("", strReport, false, LogRowType.Error);
            return retVal;
        }


        /// <summary>
        /// Rewrites unprotected user flash rows that PSoC3_VerifyRowFromHex reports as different,
        /// up to flashSize bytes. It counts protected, matched and rewritten rows. A wrapper error
        /// returns at once with the counts so far.
        /// </summary>
        private int PSoC3_PatchInternal(int flashSize, out int protectedBlocks, out int matchedBlocks, out int distinctBlocks)
        {
            int retVal = CY_SUCCESS;
            protectedBlocks = matchedBlocks = distinctBlocks = 0;
            Fix48PinPackage();

            object objectRet;

            retVal = pp.PSoC3_GetSonosArrays(enumSonosArrays.PP_SA_USER, out objectRet, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            int totalRows = 0;

            retVal = GetTotalFlashRowsCount(flashSize, out totalRows);

            bool IsReadingCompleted = false;
            int totalBytes = 0;


            Array arrInfo = objectRet as Array;

            ProgrammerOperations.FlashArrayData arData = new ProgrammerOperations.FlashArrayData();

            int rowSize;
            int nArraySize;
            int nRowsPerArray;
            int nEccPresence;

            int flashAddress = 0;

            for (int j = arrInfo.GetLowerBound(1); j <= arrInfo.GetUpperBound(1); ++j)
            {
                int nArrayId = (int)arrInfo.GetValue(0, j);
                nArraySize = (int)arrInfo.GetValue(1, j);

                retVal = pp.PSoC3_GetFlashArrayInfo(nArrayId, out rowSize, out nRowsPerArray, out nEccPresence, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }

                int eccOption = GetEccOption(nArrayId);

                retVal = pp.PSoC3_ReadProtection(nArrayId, out objectRet, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    return retVal;
                }
                arData.protectionFlash = objectRet as byte[];

                // row read
                for (int blocks = 0; blocks < nRowsPerArray; ++blocks)
                {
                    if (!IsBlockProtected(arData.protectionFlash, blocks))   // If a block is even partially protected, no checksum
                    {
                        int verifyResult;
                        retVal = pp.PSoC3_VerifyRowFromHex(nArrayId, blocks, eccOption, out verifyResult, out m_lastError);
                        if (!SUCCEEDED(retVal))
                        {
                            return retVal;
                        }

                        if (verifyResult == FALSE)
                        {
                            ++distinctBlocks;
                            object hexRowObj;
                            
                            // flashAddress is the row's byte offset in user flash and advances for
                            // protected and matched rows too, so it keeps pace with the walk
                            // across arrays. With 256-byte rows, row 0 of the second of two
                            // 256-row arrays reads hex offset 65536.
                            retVal = pp.HEX_ReadData(flashAddress, rowSize, out hexRowObj, out m_lastError);// Addr of hexfile where located flash row
                            byte[] hexRow = hexRowObj as byte[];    // Converted pointer

                            if (!SUCCEEDED(retVal))   
                            {
                                return retVal;
                            }
                            
                            byte[] eccData;
                            if (eccOption != 0)
                            {
                                int hexNvlUserSize;
                                int hexFlashSize;
                                int hexConfigSize;
                                int hexEepromSize;
                                int hexNvlWoSize;
                                pp.HEX_ReadImageSizes(out hexFlashSize, out hexConfigSize, out hexEepromSize, out hexNvlUserSize, out hexNvlWoSize, out m_lastError);
                                
                                // ECC bytes are taken from the hex only when its config (ECC) area
                                // is one eighth of its flash, i.e. covers the whole flash;
                                // otherwise zeros are written in their place.
                                if (hexConfigSize == hexFlashSize / 8)
                                {
                                    
                                    retVal = pp.HEX_ReadConfig(flashAddress/8, rowSize / 8, out objectRet, out m_lastError);
                                    if (!SUCCEEDED(retVal))   
                                    {
                                        return retVal;
                                    }
                                }
                                else
                                {
                                    objectRet = new byte[rowSize / 8];
                                }
                                eccData = objectRet as byte[];    // Converted pointer
                                // The written row is the hex data followed by one eighth as many
                                // ECC bytes, for example 256 + 32 bytes.
                                byte[] hexWithEcc = new byte[rowSize + rowSize / 8];

                                for (int k = 0; k < rowSize; ++k)
                                {
                                    hexWithEcc[k] = hexRow[k];
                                }
                                for (int k = 0; k < rowSize / 8; ++k)
                                {
                                    hexWithEcc[rowSize + k] = eccData[k];
                                }
                                hexRow = hexWithEcc;
                            }




                            retVal = pp.PSoC3_WriteRow(nArrayId, blocks, hexRow, out m_lastError);   // Puts hexfile into flash
                            if (!SUCCEEDED(retVal))   
                            {
                                return retVal;
                            }
                        }
                        else
                        {
                            ++matchedBlocks;
                        }
                    }
                    else
                    {
                        ++protectedBlocks;
                    }

                    // Progress and the stop test use the same byte count as VerifyInternal, so
                    // both walks cover the same rows for a given flashSize.
                    flashAddress += rowSize;

                    totalBytes += rowSize;
                    UpdateProgressBar(totalBytes, flashSize);

                    if (totalBytes >= flashSize) // completed
                    {
                        IsReadingCompleted = true;
                        break;
                    }
                }

                if (IsReadingCompleted)
                {
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override int Patch()
        {
            int retVal = CY_ERROR;
            string strReport = "";

            try
            {
                // Check for non-existent Hex file
                int tmpVal;
                // Runs the same preliminary checks as Verify, then PSoC3_PatchInternal. It logs
                // the row counts and requires the low 16 bits of the chip checksum to equal the
                // hex checksum.
                retVal = pp.HEX_ReadFile(m_sHexFile, out tmpVal, out m_lastError);
                if (!SUCCEEDED(retVal))
                    throw new Exception();

                
                int flashSize;
                retVal = IdentifyChip(ID_TYPE.JTAG_ID, out flashSize);
                if (!SUCCEEDED(retVal))
                    throw new Exception();



                bool isCompatible;
                retVal = CheckHexAndDeviceCompatibility(out isCompatible);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                if (isCompatible == false)  // CheckHexAndDeviceCompatibility failed conditions
                {
                    throw new ApplicationException();
                }


                AppendTextWithStyleToLog("", "Patching Starting...", false, LogRowType.Regular);
                int protectedBlocks;
                int matchedBlocks;
                int distinctBlocks;
                retVal = PSoC3_PatchInternal(flashSize, out protectedBlocks, out matchedBlocks, out distinctBlocks);

                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }
                
                
                AppendTextWithStyleToLog("", "Patching Succeeded", false, LogRowType.Regular);
                int totalBlocks = protectedBlocks + matchedBlocks + distinctBlocks;

                AppendTextWithStyleToLog("", " Total           : " + FormatNumber(totalBlocks, 4), false, LogRowType.Regular);
                AppendTextWithStyleToLog("", m_LogHeaderSeparatorSmall, false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Protected Blocks: " + FormatNumber(protectedBlocks, 4), false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Distinct  Blocks: " + FormatNumber(distinctBlocks, 4), false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Matched   Blocks: " + FormatNumber(matchedBlocks, 4), false, LogRowType.Regular);

                AppendTextWithStyleToLog("", "Doing Checksum", false, LogRowType.Regular);

                // Check Checksum
                uint checkSum;
                short s16CheckSum;
                ushort hexCheckSum;
                // The checksum covers the whole device flash size, whereas Program checksums only
                // the amount it programmed.
                retVal = PSoC3_CheckSum_Internal(flashSize, out checkSum);
                checkSum &= 0xffff;
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }

                //Get HEX CheckSum
                retVal = pp.HEX_ReadChecksum(out s16CheckSum, out m_lastError);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }

                hexCheckSum = (ushort)s16CheckSum;
                if (checkSum != hexCheckSum)
                {
                    AppendTextWithStyleToLog("", "Checksum Failed", false, LogRowType.Error);
                    throw new ApplicationException();
                }
                strReport = "Patch Succeeded";
                AppendTextWithStyleToLog("", strReport, false, LogRowType.Regular);
                return retVal;
            }
            catch (ApplicationException)
            {
                strReport = "Patch Failed";
                retVal = CY_ERROR;
            }
            catch
            {
                strReport = FormatErrorMsg();
                retVal = CY_ERROR;
            }
            AppendTextWithStyleToLog("", strReport, false, LogRowType.Error);
            return retVal;
        }
        #endregion Virtual Overriden

        public override int ScanMemListFromDevice(out List<MemDescriptors.CyMemBase> memTypesList)
        {
            // Reports a single flash region starting at 0 with the identified size. If
            // identification fails, CY_ERROR is returned and the list stays empty.
            memTypesList = new List<MemDescriptors.CyMemBase>();
            int retVal;
            string errStr;
            try
            {
                int size;
                retVal = IdentifyChip(ID_TYPE.JTAG_ID, out size);
                if (!SUCCEEDED(retVal))
                {
                    return CY_ERROR;
                }
                
                // Add 1 memory region - Flash
                memTypesList.Add(new MemDescriptors.CyMemFlash(0, size));
            }
            catch
            {
                retVal = CY_ERROR;
                errStr = FormatErrorMsg();

                AppendTextWithStyleToLog("", errStr, false, LogRowType.Error);
            }
            
            return retVal;
        }
        
        public override int GetSocketChip(out string familyName, out string deviceName, out int flashSize)
        {
            int retVal;

            try
            {
                // Auto-detection by JTAG ID replaces m_ActiveDevice, which CustomChecksum also
                // reads. On failure the outputs become "Not Detected" with flash size 0.
                retVal = AutoChipDetection_by_JtagID(out m_ActiveDevice);
                if (!SUCCEEDED(retVal))
                {
                    throw new Exception();
                }

                familyName = m_ActiveDevice.familyName;
                deviceName = m_ActiveDevice.deviceName;
                flashSize = m_ActiveDevice.flashSize;
            }
            catch
            {
                familyName = "Not Detected";
                deviceName = "Not Detected";
                flashSize = 0;
                retVal = CY_ERROR;
            }

            return retVal;
        }


        /// <summary>
        /// Read device Silicon ID and revision
        /// </summary>
        public override int GetSiliconId(out byte[] siliconId, out int revisionId)
        {
            int retVal = CY_SUCCESS;

            try
            {
                // The revision read status is ignored. Only an exception reaching this method
                // turns into CY_ERROR, with a null ID and revision 0.
                siliconId = GetChipID();
                GetRevisionID(out revisionId);
            }
            catch
            {
                siliconId = null;
                revisionId = 0;
                retVal = CY_ERROR;
            }

            return retVal;

        }



    }
}
