/*
 * Carries out device-level operations through the `pp` programmer interface: program, erase,
 * verify, checksum, read, read-to-hex, patch, memory scan and chip identification. Most operations
 * first identify the chip. They then work through main flash, WFlash and SFlash by hex-file row,
 * then SMIF external memory through a loaded flash-loader algorithm, then eFuse. The selection
 * flags in m_memDescrList decide which regions are touched, and main flash is included whenever
 * that list has not been scanned. SMIF work runs in a fixed order: SmifPrepare loads and prepares
 * the loader, SmifInit selects a stage, per-chunk calls follow, and SmifReleaseTarget ends it.
 * Status travels as int codes tested with SUCCEEDED, with m_lastError holding the message.
 * Printing of read data goes through swappable delegates, so ReadToHex can reuse Read to fill a
 * hex file instead of the log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Security;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using PP_COM_Wrapper;

using System.Text.RegularExpressions;
using System.Diagnostics;

using ProgrammerLibrary.MemDescriptors;

namespace ProgrammerLibrary
{
    /// <summary>
    /// Device-specific operations class. It overrides the base operation entry points and keeps
    /// per-operation state in fields. These are the main-flash and protection buffers filled by
    /// Read, SMIF and eFuse read results keyed by display name, and two flags that ReadToHex resets
    /// and HexDumpFlashArray sets while rows are appended. Because the operations share this state
    /// and the printer delegates, operations on one instance must not overlap.
    /// </summary>
    internal class PSoC6ops : PSoCxOps
    {
        #region Constants

        #region Debug protection states

        /// <summary>
        /// Protection state codes. They are compared against the value returned by
        /// PSoC6_ReadProtection and against the protection mode from PSoC6_GetSiliconID.
        /// FormatProtectionStr and PrintChipLevelProtection turn them into names, and Program logs
        /// a note when the state equals PROT_STATE_VIRGIN and no eFuse programming is done.
        /// </summary>
        private const int PROT_STATE_UNKNOWN = 0;
        private const int PROT_STATE_VIRGIN = 1;
        private const int PROT_STATE_NORMAL = 2;
        private const int PROT_STATE_SECURE = 3;
        private const int PROT_STATE_DEAD = 4;

        #endregion 

        #region LifeCycle stages

        /// <summary>
        /// Life-cycle stage codes, turned into display text by FormatLifeCycleStr when the
        /// silicon-ID message is built. LIFE_STAGE_RMA is displayed as "DEAD" rather than by its
        /// own name.
        /// </summary>
        private const int LIFE_STAGE_VIRGIN = 0;
        private const int LIFE_STAGE_NORMAL = 1;
        private const int LIFE_STAGE_SECURE_W_DBG = 2;
        private const int LIFE_STAGE_SECURE = 3;
        private const int LIFE_STAGE_RMA = 4;

        #endregion

        #region eFuse bit values
        
        private const byte EFUSE_ZERO = 0x00;       // Bit is not blown
        private const byte EFUSE_BLOWN = 0x01;      // Bit is blown
        private const byte EFUSE_IGNORE = 0xFF;     // Bit is not matter for operation or ignored by Flash Loader

        #endregion

        #region API types

        // CyChecksum

        // Memory region identifiers
        private const int CHECKSUM_API_REGION_MAIN = 0;
        /// <summary>
        /// Region ids (MAIN above, WORK and SUPE here) passed as the flashRegion byte to
        /// PSoC6_CheckSumSpecific through CheckSumFlashSpecificInternal. CheckSumFlashNew asks for
        /// one whole-region checksum per id.
        /// </summary>
        private const int CHECKSUM_API_REGION_WORK = 1;
        private const int CHECKSUM_API_REGION_SUPE = 2;

        // Calculation scope identifiers
        private const int CHECKSUM_API_SCOPE_ROW = 0;
        /// <summary>
        /// Scope ids reused as the values of CHECKSUM_METHOD_TYPE. They choose between a checksum
        /// of a single row and a checksum of a whole region.
        /// </summary>
        private const int CHECKSUM_API_SCOPE_REGION = 1;

        #endregion // API types

        /// <summary>
        /// Flash-loader APIs report success with the same value as S_OK. Each SMIF wrapper compares
        /// the API's own return value against this constant in addition to the call status.
        /// </summary>
        private const int CY_RET_SUCCESS = S_OK;

        #region Memory map

        /// <summary>
        /// Start addresses of each memory region, plus end-exclusive TOP values equal to start plus
        /// size. GetMemTypeByAddr tests addresses against these half-open ranges.
        /// </summary>
        private enum FlashRegionAddress
        {
            MAIN_MAIN = CyMemParser.PSOC6_FLASH_ADDR,
            MAIN_TOP = CyMemParser.PSOC6_FLASH_ADDR + CyMemParser.PSOC6_FLASH_SIZE,
            WORK_WORK = CyMemParser.PSOC6_WFLASH_ADDR,
            WORK_TOP = CyMemParser.PSOC6_WFLASH_ADDR + CyMemParser.PSOC6_WFLASH_SIZE,
            SUPE_SUPE = CyMemParser.PSOC6_SFLASH_ADDR,
            SUPE_TOP = CyMemParser.PSOC6_SFLASH_ADDR + CyMemParser.PSOC6_SFLASH_SIZE,
            SUPE_USER = CyMemParser.PSOC6_USER_AREA_ADDR,
            SUPE_NAR = CyMemParser.PSOC6_NAR_ADDR,
            SUPE_PUBKEY = CyMemParser.PSOC6_PUBLIC_KEY_ADDR,
            SUPE_TOC2 = CyMemParser.PSOC6_TOC2_1_ADDR,
            SMIF_SMIF = CyMemParser.PSOC6_XIP_ADDR,
            SMIF_TOP = CyMemParser.PSOC6_XIP_ADDR + CyMemParser.PSOC6_XIP_SIZE,
            /// <summary>
            /// Alias of the main flash start. Device row indices are computed relative to it in
            /// DEV_GetRegionBounds, PatchRegion and CheckSumFlashInternal, for example (address -
            /// start) / rowSize.
            /// </summary>
            PSOC3_MAIN_START = MAIN_MAIN,
            SROM = 0x00000000,              // ROM at the bottom of the address map
            SROM_CONSTANTS = 0x00000000
        }

        /// <summary>
        /// Sizes paired with FlashRegionAddress entries. For WFlash and SFlash the same size also
        /// serves as the sizeLimit that stops row loops. For main flash the limit is the flash size
        /// reported by IdentifyChip.
        /// </summary>
        private enum FlashRegionSize
        {
            MAIN_MAIN = CyMemParser.PSOC6_FLASH_SIZE,
            WORK_WORK = CyMemParser.PSOC6_WFLASH_SIZE,
            SUPE_SUPE = CyMemParser.PSOC6_SFLASH_SIZE,
            SUPE_USER = CyMemParser.PSOC6_USER_AREA_SIZE,
            SUPE_NAR = CyMemParser.PSOC6_NAR_SIZE,
            SUPE_PUBKEY = CyMemParser.PSOC6_PUBLIC_KEY_SIZE,
            SUPE_TOC2 = CyMemParser.PSOC6_TOC2_SIZE
        }

        /// <summary>
        /// eFuse protection and custom-data ranges as unsigned values. GetMemTypeByAddr checks
        /// these half-open ranges after the flash and SMIF ranges.
        /// </summary>
        private enum EFuseRegionAddress : uint
        {
            PROT_PROT = CyMemParser.PSOC6_EFUSE_PROT_ADDR,
            PROT_TOP = CyMemParser.PSOC6_EFUSE_PROT_ADDR + CyMemParser.PSOC6_EFUSE_PROT_SIZE,
            CUST_CUST = CyMemParser.PSOC6_EFUSE_CUSTOM_DATA_ADDR,
            CUST_TOP = CyMemParser.PSOC6_EFUSE_CUSTOM_DATA_ADDR + CyMemParser.PSOC6_EFUSE_CUSTOM_DATA_SIZE
        }

        // Word offsets in ROM: the FlashBoot version and the device package word.
        private enum FlashBootOffsets
        {
            /// <summary>
            /// These offsets are added to SROM_CONSTANTS or SROM, both zero, so each sum is an
            /// absolute address passed to DAP_ReadIO by GetFlashBootInfo and IsSingleCore.
            /// </summary>
            RETVAL_OFFSET = 0x00002004,
            DEVICE_PACKAGE = 0x00002008
        }

        /// <summary>
        /// Function codes handed to SmifInit to select the loader functionality for the following
        /// calls. Read, checksum and the compare phase of patch initialise with SMIF_VERIFY. Patch
        /// re-initialises with SMIF_ERASE before its erase and program passes.
        /// </summary>
        private enum SMIF_Stage
        {
            SMIF_ERASE = FL_CMSIS_FNC_CODE_ERASE,
            SMIF_PROGRAM = FL_CMSIS_FNC_CODE_PROGRAM,
            SMIF_VERIFY = FL_CMSIS_FNC_CODE_VERIFY
        }

        /// <summary>
        /// Scope value cast to a byte and passed to PSoC6_CheckSumSpecific. BY_ROW sends a row id;
        /// BY_MEMORY_TYPE sends zero as the row.
        /// </summary>
        private enum CHECKSUM_METHOD_TYPE
        {
            BY_ROW = CHECKSUM_API_SCOPE_ROW,
            BY_MEMORY_TYPE = CHECKSUM_API_SCOPE_REGION
        }

        #endregion // Memory map

        #region NAMEs

        /// <summary>
        /// Region labels used in log text and as the names stored beside read buffers.
        /// HexDumpFlashArray compares a buffer's name with MAIN_FLASH_NAME to decide whether
        /// main-flash data reached the hex file, which later decides how checksum and metadata
        /// records are produced.
        /// </summary>
        private const string MAIN_FLASH_NAME = "Main Flash";
        private const string WFLASH_NAME = "WFlash";
        private const string SFLASH_NAME = "SFlash";
        /// <summary>
        /// Labels for the SFlash sub-regions. Read handles them as four separate buffers, and the
        /// SFlash erase log names the public regions as a whole.
        /// </summary>
        private const string SFLASH_PUBLIC_REGIONS_NAME = "Public Regions in " + SFLASH_NAME;
        private const string SFLASH_USER_AREA_NAME      = "User Area in " + SFLASH_NAME;
        private const string SFLASH_NAR_NAME            = "NAR in " + SFLASH_NAME;
        private const string SFLASH_PUBLIC_KEY_NAME     = "Public Key in " + SFLASH_NAME;
        private const string SFLASH_TOC2_NAME           = "TOC2 and RTOC2 in " + SFLASH_NAME;

        #endregion // NAMEs

        #region SMIF consts

        // SMIF Flash Loader alias is defined in algorithm file
        private const string FL_SMIF_LOADER_ALIASE = "CY8C6xxx_SMIF";
        /// <summary>
        /// Starting chunk sizes for SMIF loops. Each loop halves its chunk until it fits the bytes
        /// left in the block, then raises it to the device's program or erase size. Example: a
        /// 20480-byte block programmed with 8192-byte chunks goes 8192, 8192, then 4096, because
        /// 8192 exceeds the 4096 bytes left.
        /// </summary>
        private const int SMIF_PATCH_BULK_SIZE = 8192;
        private const int SMIF_PROG_BULK_SIZE = 8192;
        private const int SMIF_ERASE_BULK_SIZE = 32768;
        private const int SMIF_VERIF_BULK_SIZE = 16384;
        private const int SMIF_CHECKSUM_BULK_SIZE = 8192;
        private const int SMIF_READ_BULK_SIZE = 8192;

        #endregion // SMIF consts

        /// <summary>
        /// Messages chosen while identifying the chip. STARSTAR is set with a failing status when
        /// the revision formats as "**". OUTDATED and PREPRODUCTION come from the FlashBoot build
        /// rules in GetSiliconIdMsg and are also returned by the Creator message overrides.
        /// </summary>
        protected const string ERR_PSOC6_STARSTAR = "FAILED! PSoC 6 revision ** is not supported by this version of PSoC Programmer";
        protected const string ERR_PSOC6_OUTDATED = "Your PSoC 6 kit is out of date. Please contact Contoso to get a replacement";
        protected const string ERR_PSOC6_PREPRODUCTION = "You are using a pre-production PSoC 6 BLE device";

        #endregion // Constants

        #region Data members

        /// <summary>
        /// Reallocated to the identified flash size on every main-flash read. The same array object
        /// is placed in Read's region list, so printing sees the bytes written into it.
        /// </summary>
        public byte[] m_baMainFlashData;        // Main Flash
        /// <summary>
        /// One-byte array holding the protection state from the last Read that touched internal
        /// flash. PrintChipLevelProtection reads element zero, so it relies on Read having set this
        /// first.
        /// </summary>
        public byte[] m_baChipLevelProtection;  // Chip-Level Protection

        // Delegates
        protected PrintFlashArrayDel<byte[], int, string, int, int, long> PrintFlashArray_Del;
        /// <summary>
        /// Printer delegates. They default to log printers, ReadToHex swaps them for hex-file
        /// writers and sets the protection printer to null, and a finally block restores the
        /// defaults.
        /// </summary>
        protected DelegateNoParam PrintChipLevelProtection_Del;
        protected DelegateNoParam PrintSmifArray_Del;

        /// <summary>
        /// Both flags are cleared by ReadToHex and set by HexDumpFlashArray when it appends a
        /// non-zero row. Together they decide whether a hex file is written and whether main-flash
        /// checksum data exists for metadata generation.
        /// </summary>
        private bool m_bReadMainFlashDataPresent;
        private bool m_bReadDataPresent;

        // Checksums & flags
        public byte[] m_baFlashProtection = new byte[1];                    // Flash Protection

        /// <summary>
        /// SMIF read results, keyed by "Slave N" with the slave's start address and bytes.
        /// ReadSmifInternal clears the dictionary at its start and adds only slaves read
        /// successfully. The eFuse dictionary below works the same way, keyed by sector name with a
        /// byte offset.
        /// </summary>
        private Dictionary<string, KeyValuePair<int, byte[]>> m_baSmifData =
            new Dictionary<string, KeyValuePair<int, byte[]>>();    // SMIF Data:
        // <Name, Address:Data>
        private Dictionary<string, KeyValuePair<uint, byte[]>> m_baEfuseData =
            new Dictionary<string, KeyValuePair<uint, byte[]>>();   // eFuse Data:
        // <Name, Address:Data>

        public static Int32 GetTickCount() { return Environment.TickCount; }
        #endregion

        #region Constructor

        /// <summary>
        /// Binds the three printer delegates to the log printers. ReadToHex restores these same
        /// bindings when it finishes.
        /// </summary>
        public PSoC6ops()
        {
            PrintFlashArray_Del
                = new PrintFlashArrayDel<byte[], int, string, int, int, long>(PrintFlashArray);
            PrintChipLevelProtection_Del
                = new DelegateNoParam(PrintChipLevelProtection);
            PrintSmifArray_Del
                = new DelegateNoParam(PrintSmifArrays);
        }

        #endregion

        #region PSoCxOps functions

        /// <summary>
        /// Initialises the debug port with DAP_InitChip before running the normal Program flow. On
        /// failure it reports m_lastError at full progress and returns the failing status without
        /// programming.
        /// </summary>
        public override int PSoC3_Program_Debugger()
        {
            int rc;

            rc = pp.DAP_InitChip(out m_lastError);
            if (!SUCCEEDED(rc)){
                UpdateIGenProg(100, m_lastError);
                return rc;
            }
            
            rc = Program();

            return rc;
        }

        /// <summary>
        /// Program flow: identify chip, load hex, check hex against device, refuse eFuse designs in
        /// Creator mode, erase and program internal flash with optional verify,
        /// erase/program/verify SMIF, then program eFuse sectors or warn about a virgin device. Any
        /// failure throws, and the catch blocks turn it into -1 with a logged summary.
        /// </summary>
        public override int Program()
        {
            int rc;
            string sKeySummary;
            int iFlashSize;
            int iHexSize;
            bool result;
            int iRowCount;
            int iRowSize;
            int iStartRow;
            int iEndRow;
            bool doErase;

            // ApplicationException derives from Exception, so its catch must come first. It yields
            // "Programming Terminated" with m_lastError; any other exception yields the
            // FormatErrorMsg text.
            try {

                UpdateIGenProg(2, MSG_DEVICE_ID_CHECK);

                // IdentifyChip also returns the main flash size. It is later used as the size
                // limit when programming and verifying main flash.
                rc = IdentifyChip(ID_TYPE.SILICON_ID, out iFlashSize);
                if (!SUCCEEDED(rc)){
                    throw new Exception();
                }

                AppendTextWithStyleToLog(string.Empty,
                    string.Format(MSG_UNCHECKED_SECTION_SKIPPED_FOR, "Program"), false, LogRowType.Note);

                // Read Hex File
                rc = pp.ReadHexFile(m_sHexFile, out iHexSize, out m_lastError);
                if (!SUCCEEDED(rc)){
                    throw new Exception();
                }

                // check whether the hex file matches device
                rc = CheckHexAndDeviceCompatibility(out result);
                if (!SUCCEEDED(rc)) {
                    throw new Exception();
                }

                // A successful status with a false result means the hex JTAG ID did not match the
                // device. This takes the terminated path rather than the generic error path.
                if (!result) {
                    throw new ApplicationException();
                }

                // programming can be done only for non-secure device.
                if (m_bCreatorMode) {
                    // CheckProtectionInCreator fails when the hex protection bytes are not all
                    // 0xFF, meaning the design carries eFuse data. Creator mode then stops with
                    // the explanatory message before anything is erased.
                    rc = CheckProtectionInCreator();
                    if (!SUCCEEDED(rc))
                    {
                        m_lastError = "The design is currently configured for eFuse programming. eFuse memory can be programmed only once, so it cannot be programmed through PSoC Creator. Launch PSoC Programmer if you want to program the device with eFuse.";
                        throw new Exception();
                    }
                }

                // Erase Flash 
                doErase = !CyMemParser.IsMemListScanned(m_memDescrList)
                       || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash)
                       || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.WFlash)
                       || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SFlash);
                // doErase is true when the memory list is unscanned or any internal flash region
                // is selected. The whole internal erase, program and verify sequence sits inside
                // this block, so a selection of only SMIF or eFuse leaves internal flash
                // untouched.
                if (doErase)
                {
                    // Erase happens only when m_bEraseFlash or Creator mode is set. Otherwise rows
                    // are later written with PSoC6_WriteRowFromHex, without the erasing program
                    // call.
                    if (IsEraseFlashRequired())
                    {
                        // Only the row size is used here. It converts hex data byte counts into
                        // row bounds.
                        rc = PSoC6_GetMainFlashInfo(out iRowCount, out iRowSize);
                        if (!SUCCEEDED(rc))
                        {
                            throw new Exception();
                        }

                        if (!CyMemParser.IsMemListScanned(m_memDescrList)
                         || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash))
                        {
                            // Check whether hex file contains the main flash data
                            rc = HEX_GetRegionBounds((int)FlashRegionAddress.MAIN_MAIN, (int)FlashRegionSize.MAIN_MAIN, iRowSize, out iStartRow, out iEndRow);
                            // HEX_GetRegionBounds gives endRow below startRow when the hex has no
                            // bytes in the region. Example with 512-byte rows: 2048 bytes before
                            // and still 2048 through the region end give startRow 4 and endRow 3.
                            if (!SUCCEEDED(rc))
                            {
                                throw new Exception();
                            }

                            // erase only if hex file contains main flash data
                            bool isMainFlashPresent = (iEndRow >= iStartRow);

                            // The whole main flash is erased with one call only when the hex
                            // actually holds main-flash data. A hex carrying only WFlash data
                            // therefore leaves main flash intact.
                            if (isMainFlashPresent)
                            {
                                rc = EraseMainFlashAndLogStatus();
                                if (!SUCCEEDED(rc))
                                {
                                    throw new ApplicationException();
                                }
                            }
                        }

                        // WFlash is erased only when explicitly selected, not when the list is
                        // unscanned. SFlash has no erase step in this path.
                        if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.WFlash))
                        {
                            // Check whether hex file contains WFlash data 
                            rc = HEX_GetRegionBounds((int)FlashRegionAddress.WORK_WORK, (int)FlashRegionSize.WORK_WORK, iRowSize, out iStartRow, out iEndRow);
                            if (!SUCCEEDED(rc))
                            {
                                throw new Exception();
                            }

                            // erase only if hex file contains WFlash data
                            bool isWFlashPresent = (iEndRow >= iStartRow);

                            if (isWFlashPresent)
                            {
                                rc = EraseWFlashAndLogStatus();
                                if (!SUCCEEDED(rc))
                                {
                                    throw new ApplicationException();
                                }
                            }
                        }
                    }

                    // Programs the selected regions in the order main, WFlash, SFlash, stopping at
                    // the first failure.
                    rc = ProgramInternalFlash(iFlashSize);
                    if (!SUCCEEDED(rc)){
                        throw new Exception();
                    }

                    // Post-program verification stops at the first mismatching row and checks only
                    // rows that programming would have written.
                    if (m_bVerification){
                        rc = VerifyInternalFlash(iFlashSize, out result, true);
                        if (!SUCCEEDED(rc) || !result){
                            throw new Exception();
                        }
                    }
                }

                // Program Smif memory 
                bool isSmifInHexfileAndSelectedInProjectSetting = CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SmifBlock);
                // SMIF runs only when the SMIF block is selected. After SmifPrepare, each failure
                // releases the target and clears m_lastError before throwing, so the progress
                // message set just before is what remains for the failure.
                if (isSmifInHexfileAndSelectedInProjectSetting)
                {
                    List<CyMemSmifSlave> smifSlaves;
                    List<SortedList<int, byte[]>> smifData;

                    // With hex data requested, the slave list and data list come back
                    // index-aligned. Slaves without hex data are dropped from both, and when none
                    // remain the erase and program calls return 0 immediately.
                    rc = SmifPrepare(out smifSlaves, out smifData, true);
                    if (!SUCCEEDED(rc))
                    {
                        throw new Exception();
                    }

                    // erase 
                    rc = EraseSmifInternal(smifSlaves, smifData, false);
                    // Erase covers only the address ranges that carry hex data (eraseAll false),
                    // not the whole mapped slave.
                    if (!SUCCEEDED(rc))
                    {
                        SmifReleaseTarget();

                        // Cleared so the generic error handler does not repeat a stale message
                        // after the progress update.
                        m_lastError = string.Empty;
                        UpdateIGenProg(13, "Failed to erase SMIF");
                        throw new Exception();
                    }

                    // program 
                    rc = ProgramSmifInternal(smifSlaves, smifData);
                    if (!SUCCEEDED(rc))
                    {
                        SmifReleaseTarget();

                        m_lastError = string.Empty;
                        UpdateIGenProg(14, "Failed to program SMIF");
                        throw new Exception();
                    }

                    // verify 
                    if (m_bVerification && !m_bCreatorMode)
                    {
                        bool cyChecksumExists;
                        string log;

                        rc = pp.FL_IsApiExists(FL_CYCHECKSUM_API_NAME, out cyChecksumExists, out log);
                        // The checksum comparison is used when the loader exposes its checksum
                        // API; otherwise the page-by-page verify runs. Creator mode skips SMIF
                        // verification entirely.
                        if (SUCCEEDED(rc) && cyChecksumExists)
                        {
                            Dictionary<string, uint[]> checksums;

                            rc = ChecksumSmifInternal(smifSlaves, smifData, out checksums, out log);
                            foreach (KeyValuePair<string, uint[]> pair in checksums)
                            {
                                // Both sums are compared on their low 16 bits only. Example: a hex
                                // sum of 0x12345 and a device sum of 0x2345 count as equal. Any
                                // mismatching slave sets rc to -1.
                                uint hexChecksum = pair.Value[0] & 0xFFFF;
                                uint mappedChecksum = pair.Value[1] & 0xFFFF;
                                if (hexChecksum != mappedChecksum)
                                {
                                    rc = -1;
                                }
                            }
                        }
                        else
                        {
                            // Fallback verify with only the short result printed; the extended
                            // statistics are reserved for the Verify operation.
                            rc = VerifySmifInternal(smifSlaves, smifData, false);
                        }

                        if (!SUCCEEDED(rc))
                        {
                            SmifReleaseTarget();

                            m_lastError = string.Empty;
                            UpdateIGenProg(14, "Failed to verify SMIF");
                            throw new Exception();
                        }
                    }

                    // Releases the loader after a successful SMIF sequence. The failure branches
                    // above release it themselves.
                    SmifReleaseTarget();
                }

                // Program Protection
                byte protection;
                // The protection state is read before the eFuse decision. It is used only for the
                // virgin-state note when eFuse is not programmed.
                pp.PSoC6_ReadProtection(out protection, out m_lastError);

                // eFuse is programmed only when the eFuse block is selected and Creator mode is
                // off. The loop below collects which inner sectors are selected.
                CyMemBase memProtection = CyMemParser.GetCyMem(m_memDescrList, CyMemType.eFuseBlock);
                if (null != memProtection && memProtection.Selected && !m_bCreatorMode)
                { 
                    // get inner sectors selection
                    bool doProgramEfuseProtection = false;
                    bool doProgramEfuseCustomData = false;
                    foreach (CyMemBase sector in memProtection.SectorsList)
                    {
                        if (sector.Selected)
                        {
                            if (sector.MemoryType == CyMemType.eFuseProt)
                            {
                                doProgramEfuseProtection = true;
                            }
                            else if (sector.MemoryType == CyMemType.eFuseCustomData)
                            {
                                doProgramEfuseCustomData = true;
                            }
                        }
                    }

                    // program
                    bool bWriteIfBitsBlown = true;
                    // When both sectors are selected, eFuse integrity is checked first. Custom
                    // data is then written with bWriteIfBitsBlown true, and the flag is cleared so
                    // PSoC6_ProtectAll gets false. With protection alone, ProtectAll receives
                    // true.
                    bool doDoubleProtect = doProgramEfuseProtection && doProgramEfuseCustomData;

                    // A failed integrity check aborts before any eFuse bit is written.
                    if (doDoubleProtect)
                    {
                        rc = pp.PSoC6_CheckEfuseIntegrity(out m_lastError);
                        if (!SUCCEEDED(rc))
                        {
                            throw new Exception();
                        }
                    }

                    if (doProgramEfuseCustomData)
                    {
                        rc = pp.PSoC6_WriteCustomDataFromHex(bWriteIfBitsBlown, out m_lastError);
                        if (!SUCCEEDED(rc))
                        {
                            throw new Exception();
                        }

                        // Only the first eFuse write of a double-protect sequence is told to write
                        // even when bits are already blown.
                        bWriteIfBitsBlown = false;
                    }

                    if (doProgramEfuseProtection)
                    {
                        AppendTextWithStyleToLog(string.Empty, "Doing Protect");

                        bool doubleProtect;
                        // doubleProtect is set by the call and lets a failing status be downgraded
                        // to a warning below.
                        rc = pp.PSoC6_ProtectAll(bWriteIfBitsBlown, out doubleProtect, out m_lastError);
                        if (!SUCCEEDED(rc))
                        {
                            // Downgrade rule: a failure that reports doubleProtect with a
                            // non-empty message is logged as a warning and rc becomes 0, so
                            // Program still reports success. Any other failure aborts.
                            if (doubleProtect && m_lastError != "")
                            {
                                AppendTextWithStyleToLog("WARNING!", m_lastError, false, LogRowType.Warning);

                                rc = 0; // allow to finish operation without error
                            }
                            else
                            {
                                throw new Exception();
                            }
                        }
                    }
                }
                else
                {
                    // This is only a log note; programming still succeeds.
                    if (protection == PROT_STATE_VIRGIN && !m_bCreatorMode)
                    {
                        AppendTextWithStyleToLog(string.Empty, "The device is in the Virgin protection state, the application may not start", false, LogRowType.Error);
                    }
                }

                // Reached with rc from the last step, which is zero or a successful status from
                // the shown paths.
                UpdateIGenProg(7, "Succeeded!");

                sKeySummary = "Programming Succeeded";
                AppendTextWithStyleToLog(string.Empty, sKeySummary);
                return rc;
            }
            catch (ApplicationException) {
                // Summary is logged as an error after the catch. The progress line shows
                // m_lastError, which the failing step or compatibility check filled.
                sKeySummary = "Programming Terminated";
                UpdateIGenProg(100, m_lastError);
                rc = -1;
            }
            catch (Exception) {
                // FormatErrorMsg builds the summary for unexpected failures; the same text goes to
                // the progress display and the log.
                sKeySummary = FormatErrorMsg();
                UpdateIGenProg(100, sKeySummary);
                rc = -1;
            }

            AppendTextWithStyleToLog(string.Empty, sKeySummary, false, LogRowType.Error);
            return rc;
        }

        /// <summary>
        /// Runs region programming in the order main flash, WFlash, SFlash. Main flash is included
        /// when the memory list is unscanned, while the other two need an explicit selection. The
        /// first failing status is returned without trying later regions.
        /// </summary>
        private int ProgramInternalFlash(int mainFlashSize)
        {
            int rc = 0;

            // Program Main Flash
            if (!CyMemParser.IsMemListScanned(m_memDescrList)
             || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash))
            {
                rc = ProgramMainFlashAndLogStatus(mainFlashSize);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            // Program WFlash region
            if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.WFlash))
            {
                rc = ProgramWFlashAndLogStatus();
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            // Program SFlash region
            if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SFlash))
            {
                rc = ProgramSFlashAndLogStatus();
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            return rc;
        }

        /// <summary>
        /// Main flash uses the identified flash size as sizeLimit, so hex rows beyond the device's
        /// flash are not written. WFlash and SFlash use their full region size as the limit.
        /// </summary>
        private int ProgramMainFlashAndLogStatus(int mainFlashSize)
        {
            return ProgramRegionFromHexAndLogStatus(
                MAIN_FLASH_NAME,
                (int)FlashRegionAddress.MAIN_MAIN, (int)FlashRegionSize.MAIN_MAIN,
                mainFlashSize);
        }

        private int ProgramWFlashAndLogStatus()
        {
            return ProgramRegionFromHexAndLogStatus(
                WFLASH_NAME,
                (int)FlashRegionAddress.WORK_WORK, (int)FlashRegionSize.WORK_WORK,
                (int)FlashRegionSize.WORK_WORK);
        }

        private int ProgramSFlashAndLogStatus()
        {
            return ProgramRegionFromHexAndLogStatus(
                SFLASH_NAME,
                (int)FlashRegionAddress.SUPE_SUPE, (int)FlashRegionSize.SUPE_SUPE,
                (int)FlashRegionSize.SUPE_SUPE);
        }

        /// <summary>
        /// Wraps ProgramRegionFromHex with start, failure and success messages. The transfer-rate
        /// line is logged only when the region succeeded and produced a rate string.
        /// </summary>
        private int ProgramRegionFromHexAndLogStatus(string name, int address, int size, int sizeLimit)
        {
            AppendTextWithStyleToLog(string.Empty, string.Format("Programming of {0} Started...", name));
            UpdateIGenProg(5, string.Format("Programming of {0}...", name));

            string transferRateStr;
            int rc = ProgramRegionFromHex(name, address, size, sizeLimit, out transferRateStr);
            if (!SUCCEEDED(rc))
            {
                UpdateIGenProg(14, string.Format("Programming of {0} Failed", name));
                return rc;
            }

            if (!string.IsNullOrEmpty(transferRateStr))
            {
                AppendTextWithStyleToLog("", "> " + transferRateStr, false, LogRowType.Minor);
            }

            AppendTextWithStyleToLog(string.Empty, string.Format("Programming of {0} Succeeded", name));
            return rc;
        }

        /// <summary>
        /// Programs a region row by row. Row indices are positions in the hex file's row list, not
        /// device rows. HEX_GetRegionBounds maps the region to a range of those indices,
        /// HEX_GetRowAddress gives each row's address, and the address decides the memory type and
        /// write method. The stopwatch times the loop for the rate message.
        /// </summary>
        private int ProgramRegionFromHex(string name, int address, int size, int sizeLimit, 
                                                      out string transferRateStr)
        {
            transferRateStr = string.Empty;

            int iRowCount, iRowSize;
            // Only the row size matters here. It converts hex byte counts into row indices and
            // limits the loop.
            int rc = PSoC6_GetMainFlashInfo(out iRowCount, out iRowSize);
            if (!SUCCEEDED(rc)){
                return rc;
            }

            int startRow, endRow;
            int progrRowCount = 0;

            // Bounds example: with 512-byte rows, 2048 hex bytes before the region and 3072
            // through its end give rows 4 to 5.
            rc = HEX_GetRegionBounds(address, size, iRowSize, out startRow, out endRow);
            if (!SUCCEEDED(rc)){
                return rc;
            }

            // Used as the progress denominator; it equals zero or less when the region has no hex
            // data and the loop does not run.
            int totalBlocks = endRow - startRow + 1;

            // Start watch
            m_transferRateSw.Reset();
            m_transferRateSw.Start();

            for (int iRow = startRow; iRow <= endRow; iRow++){

                int iRowAddress;
                // A failed row lookup breaks out with the failing rc, which then skips the rate
                // message and is returned.
                rc = pp.HEX_GetRowAddress(iRow, out iRowAddress, out m_lastError);
                if (!SUCCEEDED(rc)){
                    break;
                }

                // Memory type is resolved from the row's address because one hex row range can
                // cross region boundaries.
                CyMemType memType = this.GetMemTypeByAddr((UInt32)iRowAddress);
                bool isWFlashOrSFlash = memType == CyMemType.WFlash || memType == CyMemType.SFlash;

                // PSoC 6 has multilevel flash so once programmed is required to erase whole hex file data
                if (isWFlashOrSFlash || IsProgramRowRequired(iRowAddress, iRowSize))
                {
                    // WFlash and SFlash rows are always written. Main flash rows are written
                    // unless partial programming finds them all zero. Main rows with erase enabled
                    // use PSoC6_ProgramRowFromHex; other rows use the plain write.
                    if (memType == CyMemType.Flash && IsEraseFlashRequired())
                    {
                        // Program row with erasing
                        rc = pp.PSoC6_ProgramRowFromHex(iRow, out m_lastError);
                        if (!SUCCEEDED(rc))
                        {
                            break;
                        }
                    }
                    else
                    {
                        // Write row
                        rc = pp.PSoC6_WriteRowFromHex(iRow, out m_lastError);
                        if (!SUCCEEDED(rc))
                        {
                            break;
                        }
                    }

                    progrRowCount++;
                }

                // completedBlocks counts scanned rows, including rows skipped as all-zero, so
                // progress follows the hex rows rather than writes.
                int completedBlocks = iRow - startRow + 1;
                UpdateProgressBar(completedBlocks, totalBlocks);
                UpdateIGenProg(5, 
                    string.Format(" {0} of {1} blocks ({2})", completedBlocks, totalBlocks, name));

                // Stops once scanned rows cover sizeLimit bytes. Example: 512-byte rows with a
                // 2048-byte limit stop after the fourth row even when the hex has more. rc is
                // forced to 0 on this exit.
                if ((completedBlocks) * iRowSize >= sizeLimit){
                    rc = 0;
                    break;
                }
            }

            // Stop watch
            m_transferRateSw.Stop();


            // The rate counts only rows actually written, which in partial mode can be fewer than
            // rows scanned, divided over the whole loop time.
            if (SUCCEEDED(rc))
            {
                transferRateStr = FormatTransferRateMsg(m_transferRateSw.ElapsedMilliseconds,
                                                        progrRowCount, iRowSize);
            }

            return rc;
        }

        /// <summary>
        /// Program SMIF memory
        /// Each slave should have Flash Loader ready for
        /// </summary>
        /// <param name="smifSlaves">Complete description of SMIF Slaves(Address, device memories, etc.)</param>
        /// <param name="smifData">Data descrtiption to be programed in SMIF slaves</param>
        /// <returns></returns>
        private int ProgramSmifInternal(List<CyMemSmifSlave> smifSlaves, List<SortedList<int, byte[]>> smifData)
        {        
            // Null or empty inputs are not an error and return 0. This is what happens when
            // SmifPrepare kept no slaves.
            if (smifSlaves == null || smifSlaves.Count == 0 
                || smifData == null || smifData.Count == 0)
            {
                return 0;
            }

            int rc;
            // One loader initialisation, using the first slave's start address and the program
            // stage, serves every slave in the loop below.
            UpdateProgressBar(0, 1);

            // InitBegin
            rc = SmifInit(smifSlaves[0].AddrStart, (int)SMIF_Stage.SMIF_PROGRAM, FL_DEF_API_TIMEOUT, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            for (int slaveIdx = 0; slaveIdx < smifSlaves.Count; slaveIdx++)
            {
                // smifData is index-aligned with smifSlaves. A missing or empty entry skips that
                // slave rather than failing.
                if (smifData.Count <= slaveIdx || 0 == smifData[slaveIdx].Count)
                {
                    continue; // skip because no data for this slave
                }

                // The slave supplies DeviceConfig.ProgramSize, which sets the smallest chunk the
                // loader is given.
                CyMemSmifSlave slaveMemory = smifSlaves[slaveIdx];
                // Sum of all block lengths for this slave, used as the progress total across its
                // blocks.
                int totalBytes = GetSmifTotalByteCount(smifData[slaveIdx]);
                int completedBytes = 0;
                UpdateProgressBar(completedBytes, totalBytes);

                // acquire data from hex file for each slave
                foreach (KeyValuePair<int, byte[]> blockPair in smifData[slaveIdx])
                {
                    // Each block is one contiguous hex data range. endAddress is inclusive, so a
                    // block of 4096 bytes at A ends at A+4095.
                    int startAddress = blockPair.Key;
                    int endAddress = startAddress + blockPair.Value.Length - 1;
                    // Chunk size restarts at the bulk size for each block. Within a block it only
                    // shrinks, because the halving below never grows it back.
                    int progBulkSize = SMIF_PROG_BULK_SIZE;
                    int processedBytes = 0;
                    string log = "Programming of SMIF " + GetSmifSlaveNameForLog(slaveIdx) + " at range "
                               + GetAddrRangeForLog(startAddress, endAddress);

                    // start log
                    AppendTextWithStyleToLog(string.Empty, log + " Started...");

                    // Start stopwatch
                    m_transferRateSw.Reset();
                    m_transferRateSw.Start();

                    // handle multiple byte blocks included into one SMIF-slave
                    for (int addr = startAddress; addr <= endAddress; addr += progBulkSize)
                    {
                        // Let the last bulk size be adjusted
                        while (progBulkSize > blockPair.Value.Length - processedBytes)
                        {
                            // Halves the chunk until it fits the bytes left in this block.
                            // Example: with 4096 left, 8192 becomes 4096.
                            progBulkSize = progBulkSize >> 1;
                        }

                        // Program size should be a row size multiple (programmer does not adjust the programmed size)
                        int progrRowSize = slaveMemory.DeviceConfig.ProgramSize;
                        // Raising the chunk to the program size keeps each call a whole multiple
                        // of the device row, since the loader does not adjust sizes.
                        if (progBulkSize < progrRowSize)
                        {
                            progBulkSize = progrRowSize;
                        }

                        // Copy bytes to be programmed to temporary array starting N bytes skipped from the beginning of the data
                        byte[] baDataToProg = new byte[progBulkSize];
                        // The source offset is the chunk's distance from the block start, so chunk
                        // address A+8192 copies from index 8192 of the block data.
                        Array.Copy(blockPair.Value, addr - startAddress, baDataToProg, 0, progBulkSize);

                        // Program
                        rc = SmifProgramPage(addr, progBulkSize, baDataToProg, FL_DEF_API_TIMEOUT, out m_lastError);
                        // A failed page logs the loader message and ends the whole SMIF program
                        // operation with -1, leaving later blocks and slaves unwritten.
                        if (!SUCCEEDED(rc))
                        {
                            // A failed page ends SMIF programming and the failure is returned.
                            AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                            rc = -1;
                            return rc;
                        }

                        // progress
                        processedBytes += progBulkSize;
                        completedBytes += progBulkSize;
                        UpdateProgressBar(completedBytes, totalBytes);
                        UpdateIGenProg(5, string.Format(" {0} of {1} blocks (SMIF {2})", completedBytes, totalBytes, GetSmifSlaveNameForLog(slaveIdx)));
                    }

                    // Stop stopwatch
                    m_transferRateSw.Stop();

                    // end log
                    if (SUCCEEDED(rc))
                    {
                        // The rate is expressed in program-size rows: processedBytes divided by
                        // ProgramSize, with ProgramSize as the row size.
                        string transferRateStr = FormatTransferRateMsg(m_transferRateSw.ElapsedMilliseconds,
                                                                       processedBytes / slaveMemory.DeviceConfig.ProgramSize,
                                                                       slaveMemory.DeviceConfig.ProgramSize);
                        if (!string.IsNullOrEmpty(transferRateStr))
                        {
                            AppendTextWithStyleToLog("", "> " + transferRateStr, false, LogRowType.Minor);
                        }

                        AppendTextWithStyleToLog(string.Empty, log + " Succeeded");
                    }
                }
            }

            return rc;
        }

        private bool IsProgramRowRequired(int address, int rowSize)
        {
            bool isProgramRowRequired = false;
            // Without partial programming every row counts as required. In partial mode the row's
            // hex bytes decide.
            if (!m_bPartialProgram)
            {
                isProgramRowRequired = true; // program all
            }
            else
            {
                object row;
                // If the hex bytes cannot be read, the row is programmed anyway rather than
                // skipped.
                int rc = pp.HEX_ReadData(address, rowSize, out row, out m_lastError);
                if (!SUCCEEDED(rc)) // If row is not read then program row 
                {
                    return true;
                }

                // A read that returns something other than a byte array is treated as nothing to
                // program.
                byte[] bytes = row as byte[];
                if (bytes == null)
                {
                    return false;
                }

                // A row is required as soon as one non-zero byte is found. Example: 511 zeros and
                // one 0x01 means the row is written; 512 zeros means it is skipped.
                for (int i = 0; i < bytes.Length; i++)
                {
                    if (bytes[i] != 0)
                    {
                        isProgramRowRequired = true;
                        break;
                    }
                }
            }

            return isProgramRowRequired;
        }

        /// <summary>
        /// EraseAll: identify the chip, erase SMIF when selected, erase internal flash, and warn
        /// when eFuse is selected because it cannot be erased. SMIF errors are logged but do not
        /// stop the internal flash erase. Internal flash failure ends with a summary that includes
        /// m_lastError.
        /// </summary>
        public override int EraseAll()
        {
            int rc;
            string sKeySummary;
            int iFlashSize;

            try{
                UpdateIGenProg(2, MSG_DEVICE_ID_CHECK);

                // The flash size output is not needed here; the identification only confirms a
                // supported device is attached.
                rc = IdentifyChip(ID_TYPE.SILICON_ID, out iFlashSize);
                if (!SUCCEEDED(rc)) {
                    throw new Exception();
                }

                AppendTextWithStyleToLog(string.Empty,
                    string.Format(MSG_UNCHECKED_SECTION_SKIPPED_FOR, "EraseAll"), false, LogRowType.Note);

                // Without a scanned list only main flash can be erased, so the note tells the user
                // how to include the other regions.
                if (!CyMemParser.IsMemListScanned(m_memDescrList)) {
                    AppendTextWithStyleToLog("Note:",
                        string.Format("Load or scan memory types to perform EraseAll operation for {0}/{1}/SMIF",
                            WFLASH_NAME, SFLASH_NAME), false, LogRowType.Note);
                }

                // erase Smif memory
                bool isSmifInHexfileAndSelectedInProjectSetting = CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SmifBlock);
                // Uses only the slave descriptors, without hex data, because EraseAll erases each
                // slave's full mapped range.
                if (isSmifInHexfileAndSelectedInProjectSetting)
                {
                    List<CyMemSmifSlave> smifSlaves;

                    // A failed prepare skips the erase but still reaches the release call below.
                    rc = SmifPrepare(out smifSlaves);
                    if (SUCCEEDED(rc))
                    {
                        m_lastError = string.Empty;
                        rc = EraseSmifInternal(smifSlaves);
                        // A failure with no message gets a generic one. Either way the flow
                        // continues to the internal flash erase.
                        if (!SUCCEEDED(rc) && string.IsNullOrEmpty(m_lastError))
                        {
                            m_lastError = "Unknown error erasing SMIF";
                            AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                        }
                    }

                    // Called after every SMIF attempt, whether prepare or erase failed or not.
                    SmifReleaseTarget();
                }

                // Internal flash failure uses ApplicationException so the summary names the
                // internal flash and appends m_lastError.
                rc = EraseInternalFlash();
                if (!SUCCEEDED(rc)) {
                    throw new ApplicationException();
                }

                // eFuse is OTP so can't be erased
                if(CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.eFuseBlock))
                {
                    AppendTextWithStyleToLog(string.Empty, "eFuse is an one-time programmable memory and cannot be erased",
                                                           false, LogRowType.Warning);
                }

                AppendTextWithStyleToLog(string.Empty, "EraseAll Succeeded");
                return rc;
            }
            catch (ApplicationException) {
                // m_lastError is appended only when non-empty, so a failure without detail shows
                // just the fixed sentence.
                sKeySummary = "Erasing of Internal Flash Failed";
                if (!string.IsNullOrEmpty(m_lastError)) {
                    sKeySummary += ". " + m_lastError;
                }
                rc = -1;
            }
            catch (Exception) {
                sKeySummary = FormatErrorMsg();
                rc = -1;
            }

            AppendTextWithStyleToLog(string.Empty, sKeySummary, false, LogRowType.Error);
            return rc;
        }

        /// <summary>
        /// Erases the selected internal regions in the order main, WFlash, SFlash public regions,
        /// returning the first failing status. Main flash is included when the list is unscanned,
        /// while the others need explicit selection.
        /// </summary>
        private int EraseInternalFlash()
        {        
            int rc = 0;

            // erase main flash
            if (!CyMemParser.IsMemListScanned(m_memDescrList) ||
                 CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash))
            {
                rc = EraseMainFlashAndLogStatus();
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            // erase WFLASH region
            if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.WFlash))
            {
                rc = EraseWFlashAndLogStatus();
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            // erase SFLASH region
            if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SFlash))
            {
                // SFlash erase clears only the public sub-regions (user area, NAR, public key,
                // TOC2) by writing zero rows, not the whole SFlash.
                rc = EraseSFlashAndLogStatus();
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            return rc;
        }

        private int EraseMainFlashAndLogStatus()
        {
            return EraseRegionAndLogStatus(MAIN_FLASH_NAME, new NoParamMethod<int>(EraseMainFlash));
        }

        private int EraseWFlashAndLogStatus()
        {
            return EraseRegionAndLogStatus(WFLASH_NAME, new NoParamMethod<int>(EraseWFlash));
        }

        private int EraseSFlashAndLogStatus()
        {
            return EraseRegionAndLogStatus(SFLASH_PUBLIC_REGIONS_NAME, new NoParamMethod<int>(EraseSFlash));
        }

        /// <summary>
        /// Runs an erase handler between start and end log messages. The handler is a
        /// NoParamMethod&lt;int&gt;, so any parameterless method returning a status can plug in.
        /// </summary>
        private int EraseRegionAndLogStatus(string name, NoParamMethod<int> handler)
        {
            AppendTextWithStyleToLog(string.Empty, string.Format("Erasing of {0} Started...", name));
            UpdateIGenProg(3, string.Format("Erasing of {0}...", name));

            // The handler's status decides the result; its own m_lastError is left for the caller.
            int rc = handler();
            if (!SUCCEEDED(rc))
            {
                UpdateIGenProg(13, string.Format("Erasing of {0} Failed", name));
                return rc;
            }

            AppendTextWithStyleToLog(string.Empty, string.Format("Erasing of {0} Succeeded", name));
            return rc;
        }

        /// <summary>
        /// Erases main flash with one PSoC6_EraseAll call. Progress jumps straight to complete,
        /// because the call gives no intermediate steps.
        /// </summary>
        private int EraseMainFlash()
        { 
            // The returned status is passed through unchanged.
            int rc = pp.PSoC6_EraseAll(out m_lastError);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            UpdateProgressBar(1, 1);
            return rc;
        }

        /// <summary>
        /// Erases WFlash one row at a time by address. Example: a 4096-byte region with 512-byte
        /// rows needs 8 calls at offsets 0 through 3584. A failed row stops the loop and returns
        /// its status.
        /// </summary>
        private int EraseWFlash()
        {
            int iRowCount, iRowSize;
            int rc = PSoC6_GetMainFlashInfo(out iRowCount, out iRowSize);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // PSoC 6 has multilevel flash so once programmed is required to erase whole hex file data
            int progAdd = (int)FlashRegionAddress.WORK_WORK;
            // The loop is bound by the region end address, not by the row count from the flash
            // info call.
            while (progAdd < (int)FlashRegionAddress.WORK_WORK + (int)FlashRegionSize.WORK_WORK)
            {
                rc = pp.PSoC6_EraseRow(progAdd, out m_lastError);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }

                // Progress counts bytes through the end of the current row. After the first
                // 512-byte row it reports 512 of the region size.
                int completedBytes = progAdd - (int)FlashRegionAddress.WORK_WORK + iRowSize;
                UpdateProgressBar(completedBytes, (int)FlashRegionSize.WORK_WORK);
                progAdd += iRowSize;
            }

            return rc;
        }

        /// <summary>
        /// Clears the four public SFlash sub-regions by writing a zero-filled row buffer through
        /// FillRegionWithData. Progress is updated after each sub-region, and the first failure is
        /// returned.
        /// </summary>
        private int EraseSFlash()
        {
            int iRowCount, iRowSize;
            int rc = PSoC6_GetMainFlashInfo(out iRowCount, out iRowSize);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // new byte[] is zero-initialised, so this buffer is the all-zero row written to every
            // SFlash row.
            byte[] rowData = new byte[iRowSize];

            int complitedByteCount = 0;
            // The progress total is this fixed literal, 6656 bytes, while the numerator grows by
            // the SUPE_* enum sizes.
            int totalByteCount = 2048 + 512 + 3072 + 1024; // according to CY8C6244 flash map

            // Sub-regions are cleared in the order user area, NAR, public key, TOC2, each as whole
            // device rows.
            rc = FillRegionWithData((int)FlashRegionAddress.SUPE_USER, (int)FlashRegionSize.SUPE_USER, rowData);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            complitedByteCount += (int)FlashRegionSize.SUPE_USER;
            UpdateProgressBar(complitedByteCount, totalByteCount);

            rc = FillRegionWithData((int)FlashRegionAddress.SUPE_NAR, (int)FlashRegionSize.SUPE_NAR, rowData);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            complitedByteCount += (int)FlashRegionSize.SUPE_NAR;
            UpdateProgressBar(complitedByteCount, totalByteCount);

            rc = FillRegionWithData((int)FlashRegionAddress.SUPE_PUBKEY, (int)FlashRegionSize.SUPE_PUBKEY, rowData);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            complitedByteCount += (int)FlashRegionSize.SUPE_PUBKEY;
            UpdateProgressBar(complitedByteCount, totalByteCount);

            rc = FillRegionWithData((int)FlashRegionAddress.SUPE_TOC2, (int)FlashRegionSize.SUPE_TOC2, rowData);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            complitedByteCount += (int)FlashRegionSize.SUPE_TOC2;
            UpdateProgressBar(complitedByteCount, totalByteCount);

            return rc;
        }

        /// <summary>
        /// Fill data for specified memory address
        /// </summary>
        /// <param name="address">start address to data to be written to</param>
        /// <param name="size">amount of bytes to be written in selected memory</param>
        /// <param name="rowData">data to be entered</param>
        /// <returns></returns>
        private int FillRegionWithData(int address, int size, byte[] rowData)
        {
            // Row size comes from the buffer length, so one buffer both defines the row size and
            // supplies the data for every row.
            int rc = 0;
            int iRowSize = rowData.Length;

            int startRow, endRow;
            // Device row indices are taken relative to the main flash start. Example: address =
            // start+1024, size 2048, rowSize 512 give rows 2 to 5.
            DEV_GetRegionBounds(address, size, iRowSize, out startRow, out endRow);

            // Writes stop at the first failure, and that status is returned.
            for (int iRow = startRow; iRow <= endRow; iRow++)
            {
                // Write row
                rc = pp.PSoC6_WriteRow(iRow, rowData, out m_lastError);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            return rc;
        }

        /// <summary>
        /// Erases one main-flash row by writing zeros to blockId, then reads the row back and
        /// counts non-zero bytes. Any leftover non-zero byte fails the test. Bank 0 is the only
        /// accepted bank, and blockId must be below the device row count.
        /// </summary>
        public override int EraseBlock(int blockId, int bankId)
        {
            int rc;
            string sKeySummary;

            try
            {
                UpdateIGenProg(2, MSG_DEVICE_ID_CHECK);

                int iFlashSize;
                rc = IdentifyChip(ID_TYPE.SILICON_ID, out iFlashSize);
                if (!SUCCEEDED(rc)){
                    throw new Exception();
                }

                AppendTextWithStyleToLog(string.Empty,
                    "Erasing Row: rowID = " + blockId);

                // check Bank ID
                if (bankId != 0) //Only one bank
                {
                    // Non-zero bank ids are rejected before any device access beyond
                    // identification.
                    AppendTextWithStyleToLog(string.Empty, " BankID is out of range. This device has only one Bank",
                        false, LogRowType.Error);
                    throw new ApplicationException();
                }

                int iRowCount, iRowSize;
                // Row count and size come from the device rather than the hex file. They bound
                // blockId and size the zero row.
                rc = pp.PSoC6_GetFlashInfo(out iRowCount, out iRowSize, out m_lastError);
                if (!SUCCEEDED(rc)) {
                    return rc;
                }    

                // Rejects ids at or above the row count. Example: 1024 rows accept 0 through 1023,
                // and the log shows that range.
                if (blockId >= iRowCount){
                    AppendTextWithStyleToLog(string.Empty, " RowID range for acquired device: [0.." + (iRowCount - 1) + "]");              
                    AppendTextWithStyleToLog(string.Empty, " RowID is out of range",
                        false, LogRowType.Regular);
                    throw new ApplicationException();
                }
                
                // The buffer starts zeroed; the loop below writes zeros explicitly as well.
                Byte[] baData = new Byte[iRowSize];

                for (int index = 0; index < baData.Length; index++)
                {
                    baData[index] = 0x00;
                }

                // Write row
                rc = pp.PSoC6_WriteRow(blockId, baData, out m_lastError);
                // Write failures use the generic error path, so the log shows FormatErrorMsg
                // rather than "EraseRow Failed".
                if (!SUCCEEDED(rc))
                {
                    throw new Exception();
                }
                
                // Read row  
                object readRow;
                // Read-back confirms the erase; PSoC6_ReadRow returns the row as an object that
                // must be a byte array.
                rc = pp.PSoC6_ReadRow(blockId, out readRow, out m_lastError);
                if (!SUCCEEDED(rc))
                {
                    throw new Exception();
                }

                // Test whether the selected row is empty
                byte[] bRowData = readRow as byte[];
                // If the read-back is not a byte array, the count stays zero and the test passes.
                int notZeroByteCount = 0;
                if (bRowData != null)
                {
                    for (int index = bRowData.GetLowerBound(0); index <= bRowData.GetUpperBound(0); index++)
                    {
                        if (bRowData[index] != 0x00)
                        {
                            notZeroByteCount++;
                        }
                    }
                }

                // Message grammar depends on the count: one byte gives "1 byte is not 0x00", more
                // give "N bytes are not 0x00".
                if (notZeroByteCount != 0)
                {
                    string s = " EraseRow test is failed. " + notZeroByteCount + " byte";
                    if (notZeroByteCount > 1) s += "s are not 0x00"; else s += " is not 0x00";
                    AppendTextWithStyleToLog(string.Empty, s, false, LogRowType.Error);
                    throw new ApplicationException();
                }

                sKeySummary = "EraseRow Succeeded";
                AppendTextWithStyleToLog(string.Empty, sKeySummary);

                return rc;
            }
            catch (ApplicationException)
            {
                // Range, bank and read-back test failures already logged their detail, so the
                // summary is a fixed text.
                sKeySummary = "EraseRow Failed";
                rc = -1;
            }
            catch (Exception)
            {
                sKeySummary = FormatErrorMsg();
                rc = -1;
            }

            AppendTextWithStyleToLog(string.Empty, sKeySummary, false, LogRowType.Error);
            return rc;
        }

        /// <summary>
        /// Perform "erase" operation for SMIF devices specified by address ranges
        /// </summary>
        /// <param name="smifSlaves">SMIF device memories with all required info</param>
        /// <returns></returns>
        private int EraseSmifInternal(List<CyMemSmifSlave> smifSlaves)
        {
            // Erases every described slave over its whole mapped range by passing no data and
            // eraseAll true.
            return EraseSmifInternal(smifSlaves, null, true);
        }

        
        /// <summary>
        /// Perform "erase" operation for SMIF devices specified by address ranges
        /// NOTE: It assumes that LoadElf & PrepareTarget() has already been called
        /// </summary>
        /// <param name="smifSlaves">SMIF device memories with all required info</param>
        /// <param name="smifData">Memory data to determine data boundaries</param>
        /// <param name="eraseAll">true - erase everything, desribed by SMIF memory descriptors
        ///                        false - erase only selected memory according to smifData (leveling can be done on such erase too) </param>
        /// <returns></returns>
        private int EraseSmifInternal(List<CyMemSmifSlave> smifSlaves, List<SortedList<int, byte[]>> smifData, bool eraseAll)
        {
            // Two modes. With eraseAll, each slave's whole mapped range is erased. Without it,
            // only the hex data blocks per slave are erased. Chunks start at the erase bulk size,
            // shrink to fit, and are raised to the device erase size. A failed sector stops
            // everything with -1. The loader must already be prepared.
            int rc;

            // Empty slave lists return 0. Without eraseAll, missing data also returns 0 rather
            // than failing.
            if (smifSlaves == null || smifSlaves.Count == 0
                || (!eraseAll && (smifData == null || smifData.Count == 0)))
            {
                return 0;
            }

            // Resets progress before the loader initialisation, which can take time.
            UpdateProgressBar(0, 1);

            // InitBegin
            rc = SmifInit(smifSlaves[0].AddrStart, (int)SMIF_Stage.SMIF_ERASE, FL_DEF_API_TIMEOUT, out m_lastError);
            // Initialisation uses the first slave's address with the erase stage and covers every
            // slave below.
            if (!SUCCEEDED(rc))
            {
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                return rc;
            }

            // With eraseAll and no data, one single-byte block is made per slave at its start
            // address. The loop then visits each slave exactly once, and endAddress and eraseSize
            // come from the slave instead of the block.
            if (eraseAll && null == smifData)
            {
                smifData = new List<SortedList<int, byte[]>>();
                for (int slaveIdx = 0; slaveIdx < smifSlaves.Count; slaveIdx++)
                {
                    smifData.Add(new SortedList<int, byte[]> { { smifSlaves[slaveIdx].AddrStart, new byte[1] { 0 } } });
                }
            }

            for (int slaveIdx = 0; slaveIdx < smifSlaves.Count; slaveIdx++)
            {
                CyMemSmifSlave slaveMemory = smifSlaves[slaveIdx];

                // The total is the mapped size in eraseAll mode and the sum of block lengths
                // otherwise.
                int totalBytes = eraseAll ? slaveMemory.MemMappedSize : GetSmifTotalByteCount(smifData[slaveIdx]);
                int completedBytes = 0;
                UpdateProgressBar(completedBytes, totalBytes);

                foreach (KeyValuePair<int, byte[]> blockPair in smifData[slaveIdx])
                {
                    // The index test guards against data lists shorter than the slave list.
                    // Zero-length blocks are skipped in data mode.
                    if (!eraseAll && (smifData.Count <= slaveIdx || 0 == blockPair.Value.Length))
                    {
                        continue; // skip because no data for this slave
                    }

                    int startAddress = blockPair.Key;
                    // endAddress is inclusive. In eraseAll mode it is the slave's last address
                    // regardless of the placeholder block length.
                    int endAddress = eraseAll ? slaveMemory.AddrEnd : startAddress + blockPair.Value.Length - 1;
                    int eraseBulkSize = SMIF_ERASE_BULK_SIZE;
                    // eraseSize drives the halving check, so the chunk shrinks only when less than
                    // one bulk of the erase size is left.
                    int eraseSize = eraseAll ? slaveMemory.MemMappedSize : blockPair.Value.Length;
                    int processedBytes = 0;
                    string log = "Erasing of SMIF " + GetSmifSlaveNameForLog(slaveIdx) + " at range "
                               + GetAddrRangeForLog(startAddress, endAddress);

                    // start log
                    AppendTextWithStyleToLog(string.Empty, log + " Started...");
                    UpdateIGenProg(3, log + " Started...");
                    
                    // Handle multiple byte blocks included into one SMIF-slave
                    for (int addr = startAddress; addr <= endAddress; addr += eraseBulkSize)
                    {
                        // Let last bulk size be adjusted
                        while (eraseBulkSize > eraseSize - processedBytes)
                        {
                            // Halving example: an 81920-byte erase runs 32768, 32768, then 16384,
                            // because 32768 exceeds the 16384 left.
                            eraseBulkSize = eraseBulkSize >> 1;
                        }

                        // Erase size should be a row size multiple (programmer does not adjust erased size)
                        int eraseRowSize = slaveMemory.DeviceConfig.EraseSize;
                        // Raising to the device erase size keeps each request a whole sector
                        // multiple, since the loader does not round sizes.
                        if (eraseBulkSize < eraseRowSize)
                        {
                            eraseBulkSize = eraseRowSize;
                        }

                        // Erase page
                        rc = SmifEraseSector(addr, eraseBulkSize, FL_DEF_API_TIMEOUT, out m_lastError);
                        // A failed sector logs the loader message and aborts all remaining blocks
                        // and slaves with -1.
                        if (!SUCCEEDED(rc))
                        {
                            AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                            rc = -1;
                            return rc;
                        }

                        // progress
                        processedBytes += eraseBulkSize;
                        // Progress is measured against eraseSize of the current block.
                        completedBytes += eraseBulkSize;
                        UpdateProgressBar(completedBytes, eraseSize);
                        UpdateIGenProg(5, string.Format(" Erased {0} of {1} blocks (SMIF {2})", completedBytes, eraseSize, GetSmifSlaveNameForLog(slaveIdx)));
                    }

                    // end log
                    if (SUCCEEDED(rc))
                    {
                        AppendTextWithStyleToLog(string.Empty, log + " Succeeded");
                    }
                }
            }

            return rc;
        }

        /// <summary>
        /// Verify flow: identify, load hex, check compatibility, and verify internal flash with
        /// statistics. An internal mismatch returns -1 immediately. Otherwise SMIF is verified with
        /// extended statistics, then eFuse. A SMIF failure is kept in rc; otherwise the eFuse
        /// result becomes the return value.
        /// </summary>
        public override int Verify()
        {
            int rc;

            try {

                UpdateIGenProg(2, MSG_DEVICE_ID_CHECK);

                int iFlashSize;
                rc = IdentifyChip(ID_TYPE.SILICON_ID, out iFlashSize);
                if (!SUCCEEDED(rc)) {
                    throw new Exception();
                }

                AppendTextWithStyleToLog(string.Empty,
                    string.Format(MSG_UNCHECKED_SECTION_SKIPPED_FOR, "Verify"), false, LogRowType.Note);

                // Read Hex File
                int iHexSize;
                // The hex file is loaded here because the internal, SMIF and eFuse comparisons all
                // read from pp's hex buffer.
                rc = pp.HEX_ReadFile(m_sHexFile, out iHexSize, out m_lastError);
                if (!SUCCEEDED(rc)) {
                    throw new Exception();
                }

                // Check whether the hex file matches device
                bool result;
                rc = CheckHexAndDeviceCompatibility(out result);
                if (!SUCCEEDED(rc)) {
                    throw new Exception();
                }

                if (!result) {
                    throw new ApplicationException();
                }

                // The status and the match result are separate. A communication failure throws,
                // while a clean run with mismatches returns -1 below without an extra error log.
                bool isVerifySuccess;
                rc = VerifyInternalFlash(iFlashSize, out isVerifySuccess);
                if (!SUCCEEDED(rc)) {
                    throw new Exception();
                }

                // Mismatches in internal flash end the operation before SMIF and eFuse are
                // checked.
                if (!isVerifySuccess) {
                    return -1;
                }

                // Verify Smif memory 
                bool isSmifInHexfileAndSelectedInProjectSetting = CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SmifBlock);
                if (isSmifInHexfileAndSelectedInProjectSetting)
                {
                    List<CyMemSmifSlave> smifSlaves;
                    List<SortedList<int, byte[]>> smifData;

                    // A failed prepare leaves rc failing, and the target is still released below.
                    rc = SmifPrepare(out smifSlaves, out smifData, true);
                    if (SUCCEEDED(rc))
                    {
                        m_lastError = string.Empty;
                        rc = VerifySmifInternal(smifSlaves, smifData, true);
                        // A failed SMIF verify without a message gets a generic one so the failure
                        // has text.
                        if (!SUCCEEDED(rc) && string.IsNullOrEmpty(m_lastError))
                        {
                            m_lastError = "Unknown error verifying SMIF mapped data";
                        }
                    }

                    SmifReleaseTarget();
                }

                // Verify efuse memory 
                bool isEFuseInHexFileAndSelectedInProjectSettings = CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.eFuseBlock);
                // The eFuse verification runs even after a SMIF failure. Its status replaces rc
                // only when rc is still successful.
                if (isEFuseInHexFileAndSelectedInProjectSettings)
                {
                    // A failed SMIF result is kept; otherwise the eFuse result is used.
                    int eFuseRc = this.VerifyEfuseInternal();
                    if (SUCCEEDED(rc))
                    {
                        rc = eFuseRc;
                    }
                }                
            }
            catch   
            {
                // Any exception, including from identification or hex loading, produces -1 and a
                // FormatErrorMsg log line.
                rc = -1;
                AppendTextWithStyleToLog(string.Empty, FormatErrorMsg(), false, LogRowType.Error);
            }

            return rc;
        }

        /// <summary>
        /// Verifies the selected internal regions in the order main, WFlash, SFlash. It returns
        /// early when a region fails or mismatches, leaving result false for the caller. result
        /// starts true, so an empty selection reports a match.
        /// </summary>
        private int VerifyInternalFlash(int mainFlashSize, out bool result, bool isPostProgramStep = false)
        {
            int rc = 0;

            // Default true covers the case where no region is verified.
            result = true;

            // Verify hex file bytes with device memory bytes
            if (!CyMemParser.IsMemListScanned(m_memDescrList)
             || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash))
            {
                // Verify Main Flash
                rc = VerifyMainFlashAndLogStatus(mainFlashSize, isPostProgramStep, out result);
                // Stops at the first mismatching region; later regions are not compared.
                if (!SUCCEEDED(rc) || !result)
                {
                    return rc;
                }
            }

            // Verify hex file bytes with device memory bytes in WFLASH
            if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.WFlash))
            {
                // Verify WFLASH region
                rc = VerifyWFlashAndLogStatus(isPostProgramStep, out result);
                if (!SUCCEEDED(rc) || !result)
                {
                    return rc;
                }
            }

            // Verify hex file bytes with device memory bytes in SFLASH
            if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SFlash))
            {
                // Verify SFLASH region
                rc = VerifySFlashAndLogStatus(isPostProgramStep, out result);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            return rc;
        }

        /// <summary>
        /// The wrappers below pick each region's address and size. Main flash is limited to the
        /// identified flash size, while WFlash and SFlash are limited to their region size.
        /// </summary>
        private int VerifyMainFlashAndLogStatus(int mainFlashSize, bool isPostProgramStep, out bool result)
        {
            return VerifyRegionAndLogStatus(MAIN_FLASH_NAME, 
                (int)FlashRegionAddress.MAIN_MAIN, (int)FlashRegionSize.MAIN_MAIN, 
                mainFlashSize,
                isPostProgramStep, out result);
        }

        private int VerifyWFlashAndLogStatus(bool isPostProgramStep, out bool result)
        {
            return VerifyRegionAndLogStatus(WFLASH_NAME,
                (int)FlashRegionAddress.WORK_WORK, (int)FlashRegionSize.WORK_WORK,
                (int)FlashRegionSize.WORK_WORK,
                isPostProgramStep, out result);
        }


        private int VerifySFlashAndLogStatus(bool isPostProgramStep, out bool result)
        {
            return VerifyRegionAndLogStatus(SFLASH_NAME,
                (int)FlashRegionAddress.SUPE_SUPE, (int)FlashRegionSize.SUPE_SUPE,
                (int)FlashRegionSize.SUPE_SUPE,
                isPostProgramStep, out result);
        }

        /// <summary>
        /// Verifies one region in one of two modes. Post-program mode logs only start and success,
        /// and fails on the first mismatching row. Standalone mode logs the byte count, counts
        /// every row, prints Total, Failed and Verified lines for scripts, and sets result false
        /// when any row failed.
        /// </summary>
        private int VerifyRegionAndLogStatus(string name, int address, int size, int sizeLimit,
                                             bool isPostProgramStep, out bool result)
        {
            result = true;

            int iRowCount, iRowSize;
            int rc = PSoC6_GetMainFlashInfo(out iRowCount, out iRowSize);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            int startRow, endRow;
            rc = HEX_GetRegionBounds(address, size, iRowSize, out startRow, out endRow);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // The start message differs by mode; standalone mode reports bytes as hex rows in
            // range times row size.
            if (isPostProgramStep)
            {
                AppendTextWithStyleToLog(string.Empty, string.Format("Verification of {0} Started...", name));
            }
            else
            {
                AppendTextWithStyleToLog(string.Empty, string.Format("Verifying {0} bytes of {1}",
                    (endRow - startRow + 1) * iRowSize, name));
            }

            int matchedBlocks;
            int failedBlocks;
            int firstFailedBlock;
            // VerifyRegion fills the counters and result, using the same row bounds as
            // programming.
            rc = VerifyRegion(sizeLimit, iRowSize, startRow, endRow,
                              out matchedBlocks, out failedBlocks, out firstFailedBlock,
                              isPostProgramStep, out result);
            // Post-program mismatches return at once, so the success line is not printed.
            if (!SUCCEEDED(rc) || (isPostProgramStep && !result))
            {
                return rc;
            }

            // Log data to console after each region verification.
            // It is important for automated scripts
            if (!isPostProgramStep)
            {
                // Total is the number of rows compared. In standalone mode every scanned row is
                // compared, up to the size limit.
                int totalBlocks = matchedBlocks + failedBlocks;

                AppendTextWithStyleToLog(string.Empty, " Total           : " + FormatNumber(totalBlocks, 4));
                AppendTextWithStyleToLog(string.Empty, m_LogHeaderSeparatorSmall);

                string sLastRow = " Failed Blocks:    " + FormatNumber(failedBlocks, 4);
                if (failedBlocks > 0)
                {
                    sLastRow += "     First Failed Block: " + firstFailedBlock;
                }
                AppendTextWithStyleToLog(string.Empty, sLastRow);

                AppendTextWithStyleToLog(string.Empty, " Verified  Blocks: " + FormatNumber(matchedBlocks, 4));
                // Any failed row makes result false and skips the success message.
                if (failedBlocks != 0)
                {
                    AppendTextWithStyleToLog(string.Empty, "Failed");
                    result = false;
                    return rc;
                }
            }
            
            AppendTextWithStyleToLog(string.Empty, string.Format("Verification of {0} Succeeded", name));
            return rc;
        }

        /// <summary>
        /// Compares hex rows with the device using PSoC6_VerifyRowFromHex. In post-program mode
        /// only rows programming would have written are checked (WFlash and SFlash always, main
        /// flash per IsProgramRowRequired), and the first mismatch stops with result false.
        /// Standalone mode counts matches and failures. firstFailedBlock is relative to startRow:
        /// rows 10 to 14 failing first at row 12 give 2.
        /// </summary>
        private int VerifyRegion(int sizeLimit, int rowSize, int startRow, int endRow, 
                                 out int matchedBlocks, out int failedBlocks, out int firstFailedBlock, 
                                 bool isPostProgramStep, out bool result)
        {
            int rc = 0;

            result = true;

            matchedBlocks = failedBlocks = firstFailedBlock = 0;

            int completedBlocks = 0;
            // The number of hex rows in range, used as the progress total.
            int totalBlocks = endRow - startRow + 1;

            for (int iRow = startRow; iRow <= endRow; iRow++){

                int iRowAddress = 0;
                CyMemType memType = CyMemType.NotDefined;
                // Row addresses are needed only in post-program mode, to repeat programming's row
                // selection.
                if (isPostProgramStep)
                {
                    pp.HEX_GetRowAddress(iRow, out iRowAddress, out m_lastError);
                    if (!SUCCEEDED(rc))
                    {
                        return rc;
                    }

                    memType = this.GetMemTypeByAddr((UInt32)iRowAddress);
                }

                // PSoC 6 has multilevel flash so once programmed is required to erase whole hex file data
                if (!isPostProgramStep || memType == CyMemType.WFlash || memType == CyMemType.SFlash ||
                     IsProgramRowRequired(iRowAddress, rowSize))
                {
                    int isRowVerified;
                    // A zero verify value marks a mismatching row. A failed call returns its
                    // status immediately.
                    rc = pp.PSoC6_VerifyRowFromHex(iRow, out isRowVerified, out m_lastError);
                    if (!SUCCEEDED(rc))
                    {
                        return rc;
                    }

                    if (isRowVerified == 0)
                    {
                        // Post-program mode names the failing hex row index in m_lastError and
                        // stops.
                        if (isPostProgramStep)
                        {
                            m_lastError = "Verification failed on " + iRow + " row.";
                            result = false;
                            return rc;
                        }

                        failedBlocks++;

                        // The first failure is recorded as the zero-based count of rows completed
                        // before it.
                        if (failedBlocks == 1){
                            firstFailedBlock = completedBlocks;
                        }
                    }
                    else
                    {
                        matchedBlocks++;
                    }
                }

                // The pre-increment makes progress count the current row as done.
                UpdateProgressBar(++completedBlocks, totalBlocks);
                UpdateIGenProg(5, " " + completedBlocks + " of " + totalBlocks + " blocks");

                // Stops once completed rows cover sizeLimit bytes, matching the programming limit
                // so both stop at the same row.
                if (completedBlocks * rowSize >= sizeLimit){
                    break;
                }
            }

            return rc;
        }

        /// <summary>
        /// Perform "verification" operation for SMIF devices specified by address ranges
        /// </summary>
        /// <param name="smifSlaves">SMIF device memories with all required info</param>
        /// <param name="smifData">Data to be verified in hex file for specified SMIF devices</param>
        /// <param name="printExtendedResults">true -  Total, Failed, First Failed,  Verified values added
        ///                                    false - only common result value added</param>
        /// <returns></returns>
        private int VerifySmifInternal(List<CyMemSmifSlave> smifSlaves, List<SortedList<int, byte[]>> smifData, bool printExtendedResults)
        {
            // Verifies each slave's hex blocks against the device in chunks using the loader's
            // verify API. It counts program-size blocks as matched, then subtracts failed chunks.
            // Extended statistics are optionally printed per slave. It returns -1 when any slave
            // had mismatches or a failed call, and 0 for empty input.
            bool atLeastOneSmifSlaveFailed = false;    // At least one SMIF slave(memory space) contains wrong data

            // Empty input is treated as nothing to verify, not as an error.
            if (smifSlaves == null || smifSlaves.Count == 0 || smifData == null || smifData.Count == 0)
            {
                return 0;
            }

            UpdateProgressBar(0, 1);

            // InitBegin
            int rc = SmifInit(smifSlaves[0].AddrStart, (int)SMIF_Stage.SMIF_VERIFY, FL_DEF_API_TIMEOUT, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                return rc;
            }

            for (int slaveIdx = 0; slaveIdx < smifSlaves.Count; slaveIdx++)
            {
                // Slaves without data are skipped and leave the failure flag untouched.
                if (smifData.Count <= slaveIdx || 0 == smifData[slaveIdx].Count)
                {
                    continue; // skip because no data for this slave
                }

                // Counters are per slave. The first failed address stays -1 until a mismatch is
                // reported.
                int failedBlocks = 0; // failed blocks during verification
                int firstFailedAddress = -1;
                int matchedBlocks = 0;
                int completedBytes = 0;
                string log = "Verification of SMIF " + GetSmifSlaveNameForLog(slaveIdx);
                AppendTextWithStyleToLog(string.Empty, log + " Started...");
                

                CyMemSmifSlave slaveMemory = smifSlaves[slaveIdx];
                int totalBytes = GetSmifTotalByteCount(smifData[slaveIdx]);
                UpdateProgressBar(completedBytes, totalBytes);

                // acquire data from hex file for each slave
                foreach (KeyValuePair<int, byte[]> blockPair in smifData[slaveIdx])
                {
                    // Unlike program and erase, endAddress here is exclusive: a 4096-byte block at
                    // A gives A+4096 and the loop uses less-than.
                    int startAddress = blockPair.Key;
                    // Exclusive end means the loop condition below uses less-than.
                    int endAddress = startAddress + blockPair.Value.Length;
                    int verifyBulkSize = SMIF_VERIF_BULK_SIZE;
                    int processedBytes = 0;

                    // Add matched blocks assuming that all data verified. 
                    // If it is not successfull then after verification subtract failed blocks
                    matchedBlocks += blockPair.Value.Length / slaveMemory.DeviceConfig.ProgramSize;

                    for (int addr = startAddress; addr < endAddress; addr += verifyBulkSize)
                    {
                        // Let the last bulk size be adjusted
                        while (verifyBulkSize > blockPair.Value.Length - processedBytes)
                        {
                            // Halves the chunk until it fits what is left of the block. The
                            // reduced size carries over to later chunks in the same block.
                            verifyBulkSize = verifyBulkSize >> 1;
                        }

                        // Verify size should be a row size multiple
                        int verifyRowSize = slaveMemory.DeviceConfig.ProgramSize;
                        // Chunks are raised to the program size so failures can be counted in
                        // whole blocks.
                        if (verifyBulkSize < verifyRowSize)
                        {
                            verifyBulkSize = verifyRowSize;
                        }

                        // Copy bytes to be verified to temporary array starting N bytes skipped from the beginning of the data
                        byte[] baDataToVerify = new byte[verifyBulkSize];
                        // The copy starts at the chunk's offset from the block start, matching the
                        // device address being verified.
                        Array.Copy(blockPair.Value, addr - startAddress, baDataToVerify, 0, verifyBulkSize);

                        // verify
                        int failedAddress;
                        string verifyLog;
                        // SmifVerifyPage reports -1 for a full match, otherwise the first failing
                        // address. A failed call logs its message and breaks out of this block
                        // only.
                        rc = SmifVerifyPage(addr, verifyBulkSize, baDataToVerify, FL_DEF_API_TIMEOUT, out failedAddress, out verifyLog);
                        if (SUCCEEDED(rc))
                        {
                            if (failedAddress >= 0) // function returns -1 if verified successfully and the fail address if did not match
                            {
                                // A mismatch counts the whole chunk as failed. Example: a
                                // 16384-byte chunk with a 256-byte program size adds 64 failed
                                // blocks.
                                failedBlocks += verifyBulkSize / slaveMemory.DeviceConfig.ProgramSize;
                                if (firstFailedAddress < 0)
                                {
                                    // Only the first failure is kept. It is clamped so an address
                                    // below the chunk start reports the chunk start.
                                    firstFailedAddress = failedAddress >= addr ? failedAddress : addr;
                                }
                            }
                        }
                        else
                        {
                            // Communication failures are logged with the loader text and mark the
                            // slave failed through rc.
                            AppendTextWithStyleToLog(string.Empty, verifyLog, false, LogRowType.Error);
                            rc = -1;
                            break;
                        }

                        // progress
                        processedBytes += verifyBulkSize;
                        completedBytes += verifyBulkSize;
                        UpdateProgressBar(completedBytes, totalBytes);
                        UpdateIGenProg(5, string.Format(" Verified {0} of {1} blocks (SMIF {2})", completedBytes, totalBytes, GetSmifSlaveNameForLog(slaveIdx)));
                    }
                }

                // end log
                if (SUCCEEDED(rc))
                {
                    // Log data to console after each region verification.
                    // It is important for automated scripts
                    if (printExtendedResults)
                    {
                        // The Total line shows the matched count before failures are subtracted,
                        // which equals the number of blocks checked.
                        AppendTextWithStyleToLog(string.Empty, " Total           : " + FormatNumber(matchedBlocks, 4));
                        AppendTextWithStyleToLog(string.Empty, m_LogHeaderSeparatorSmall);

                        string sLastRow = " Failed Blocks:    " + FormatNumber(failedBlocks, 4);
                        if (failedBlocks > 0)
                        {
                            // The block index is relative to the slave's start. Example: a failure
                            // at start+0x300 with 256-byte blocks reports block 3.
                            int blockIdx = (firstFailedAddress - slaveMemory.AddrStart) / slaveMemory.DeviceConfig.ProgramSize;
                            sLastRow += string.Format("     First Failed Block: {0} at address 0x{1:X8}", blockIdx, firstFailedAddress);
                        }
                        AppendTextWithStyleToLog(string.Empty, sLastRow);

                        // Verified blocks are blocks checked minus blocks in failed chunks.
                        AppendTextWithStyleToLog(string.Empty, " Verified  Blocks: " + FormatNumber(matchedBlocks - failedBlocks, 4));
                    }
                }

                // Verified result
                if (0 != failedBlocks || !SUCCEEDED(rc))
                {
                    // The per-slave flag keeps an earlier slave's failure, so a later clean slave
                    // cannot hide it.
                    atLeastOneSmifSlaveFailed = true;
                    AppendTextWithStyleToLog(string.Empty, log + " Failed");
                }
                else
                {
                    AppendTextWithStyleToLog(string.Empty, log + " Succeeded");
                }
            }

            // Analize all SMIF slaves
            if (SUCCEEDED(rc))
            {
                // A successful last status still turns into -1 when any slave failed. A failing
                // last status is returned as is.
                if (atLeastOneSmifSlaveFailed)
                {
                    rc = -1;
                }
            }

            return rc;
        }

        /// <summary>
        /// Checksum flow. For main flash it computes the whole-flash device checksum and the sum
        /// over rows present in the hex, masked to 16 bits, and compares the latter with the hex
        /// file's checksum. WFlash and SFlash only log that they are unsupported. SMIF slaves are
        /// summed per slave and compared. Any mismatch returns -1.
        /// </summary>
        public override int CheckSum()
        {
            bool internalFlashChecksumMatched = true;
            bool smifChecksumMatched = true;

            try {

                UpdateIGenProg(2, MSG_DEVICE_ID_CHECK);

                int iFlashSize;
                int rc = IdentifyChip(ID_TYPE.SILICON_ID, out iFlashSize);
                if (!SUCCEEDED(rc)) {
                    throw new Exception();
                }

                AppendTextWithStyleToLog(string.Empty,
                    string.Format(MSG_UNCHECKED_SECTION_SKIPPED_FOR, "Checksum"), false, LogRowType.Note);

                // Main flash is included when the list is unscanned or main flash is selected,
                // matching the other operations.
                bool isCalculateChecksumForMainFlash =
                    !CyMemParser.IsMemListScanned(m_memDescrList) ||
                     CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash);
                if(isCalculateChecksumForMainFlash)
                {
                    uint cs;
                    // byRow false asks the device for a checksum of the whole flash with row -1.
                    // It is logged but not compared.
                    rc = CheckSumFlashInternal(out cs, iFlashSize, 0xffff, false);
                    if (!SUCCEEDED(rc)) {
                        throw new Exception();
                    }

                    // Read Hex File
                    int iHexSize;
                    // The hex file is loaded only after the device checksum, so the whole-flash
                    // value can still be logged when the load fails.
                    rc = pp.HEX_ReadFile(m_sHexFile, out iHexSize, out m_lastError);
                    if (SUCCEEDED(rc))
                    {
                        // Calculate checksum for iFlashSize bytes of device
                        AppendTextWithStyleToLog(string.Empty, "Attempt Checksum for " + iFlashSize + " bytes device");

                        uint csRows;
                        // Sums only device rows whose addresses appear in the hex, so the value is
                        // comparable with the hex file's stored checksum.
                        rc = CheckSumFlashInternal(out csRows, iFlashSize, 0xffff, true);
                        if (!SUCCEEDED(rc)) {
                            throw new Exception();
                        }
                        // The row checksum is kept in m_usChecksum for later use outside this
                        // method.
                        m_usChecksum = (UInt16) csRows;

                        short hexChecksum;
                        pp.HEX_ReadChecksum(out hexChecksum, out m_lastError);
                        // The hex checksum is read as a signed short and reinterpreted as
                        // unsigned: -1 becomes 0xFFFF, which keeps the comparison with the masked
                        // sum correct.
                        UInt16 newHexChecksum = (UInt16)hexChecksum;

                        // Mismatch is recorded rather than thrown, so the SMIF checksum below
                        // still runs.
                        internalFlashChecksumMatched = csRows == newHexChecksum;

                        string sKeySummary = "  > Checksum of whole " + MAIN_FLASH_NAME + " is 0x" + cs.ToString("X04");
                        AppendTextWithStyleToLog(string.Empty, sKeySummary);
                        sKeySummary = "  > Checksum of the same sectors in " + MAIN_FLASH_NAME + " is 0x" + csRows.ToString("X04");
                        AppendTextWithStyleToLog(string.Empty, sKeySummary);
                        sKeySummary = "  > Checksum of HEX File is 0x" + newHexChecksum.ToString("X04");
                        AppendTextWithStyleToLog(string.Empty, sKeySummary);

                        if (internalFlashChecksumMatched)
                        {
                            sKeySummary = "Checksum of " + MAIN_FLASH_NAME + " matches HEX file:";
                            AppendTextWithStyleToLog(string.Empty, sKeySummary);
                        }
                        else
                        {
                            sKeySummary = "Checksum of " + MAIN_FLASH_NAME + " mismatches with HEX file:";
                            AppendTextWithStyleToLog(string.Empty, sKeySummary, false, LogRowType.Error);
                            m_lastError = sKeySummary;
                        }
                    }
                    else
                    {
                        string sKeySummary = "Hex file not loaded! Checksum of " + MAIN_FLASH_NAME + " is 0x" + cs.ToString("X04");
                        AppendTextWithStyleToLog(string.Empty, sKeySummary, false, LogRowType.Error);
                        return -1;
                    }
                }
                
                // Any WFlash or SFlash selection just produces a note; those regions are not
                // checksummed here.
                if(CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.WFlash) ||
                   CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SFlash))
                {
                    string sKeySummary = string.Format("Calculation of checksum for {0}/{1} is not supported", WFLASH_NAME, SFLASH_NAME);
                    AppendTextWithStyleToLog(string.Empty, sKeySummary);
                }

                bool isCalculateChecksumForSmif = CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SmifBlock);
                if(isCalculateChecksumForSmif)
                {
                    // get smif data
                    List<CyMemSmifSlave> smifSlaves;
                    List<SortedList<int, byte[]>> smifData;
                    // SMIF checksums need hex data, so slaves without data are dropped by
                    // SmifPrepare.
                    rc = SmifPrepare(out smifSlaves, out smifData, true);
                    if (SUCCEEDED(rc))
                    {
                        m_lastError = string.Empty;
                        Dictionary<string, uint[]> checksumsByHexAndDevice;
                        rc = ChecksumSmifInternal(smifSlaves, smifData, out checksumsByHexAndDevice, out m_lastError);
                        // The target is released right after the checksum pass, before results are
                        // evaluated.
                        SmifReleaseTarget();
                        if (!SUCCEEDED(rc))
                        {
                            if (string.IsNullOrEmpty(m_lastError))
                            {
                                m_lastError = "Unknown error calculating checksum for SMIF Data";
                                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                            }

                            return -1;
                        }

                        foreach (KeyValuePair<string, uint[]> pair in checksumsByHexAndDevice)
                        {
                            string slaveName = pair.Key;
                            // Only the low 16 bits of each sum are compared and printed.
                            uint hexChecksum = pair.Value[0] & 0xFFFF;
                            uint mappedChecksum = pair.Value[1] & 0xFFFF;

                            if (hexChecksum != mappedChecksum)
                            {
                                smifChecksumMatched = false;
                            }

                            // log calculated checksum for current SMIF slave
                            string sKeySummary = string.Format("  > Checksum of SMIF {0} data in HEX file is 0x{1:X04}", slaveName, hexChecksum);
                            AppendTextWithStyleToLog(string.Empty, sKeySummary);
                            sKeySummary = string.Format("  > Checksum of SMIF {0} data in device is 0x{1:X04}", slaveName, mappedChecksum);
                            AppendTextWithStyleToLog(string.Empty, sKeySummary);
                        }

                        // The overall SMIF verdict is combined over all slaves; one mismatch marks
                        // all SMIF as mismatched.
                        if (smifChecksumMatched)
                        {
                            string sKeySummary = "Checksum of SMIF devices matches HEX file:";
                            AppendTextWithStyleToLog(string.Empty, sKeySummary);
                        }
                        else
                        {
                            string sKeySummary = "Checksum of SMIF devices mismatches with HEX file:";
                            AppendTextWithStyleToLog(string.Empty, sKeySummary, false, LogRowType.Error);
                            m_lastError = string.IsNullOrEmpty(m_lastError) ? sKeySummary : m_lastError + Environment.NewLine + sKeySummary;
                        }
                    }
                    else
                    {
                        m_lastError = string.IsNullOrEmpty(m_lastError) ? m_lastError : "Error initializing SMIF for checksum calculation";
                        throw new ApplicationException();
                    }
                }
            }
            catch   {
                
                // An existing message is kept; otherwise FormatErrorMsg supplies one.
                m_lastError = string.IsNullOrEmpty(m_lastError) ? FormatErrorMsg() : m_lastError;
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                return -1;
            }

            // The result is 0 only when both the internal flash and SMIF comparisons matched or
            // were not run.
            if (!internalFlashChecksumMatched || !smifChecksumMatched)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Identifies the chip and, on success, runs the base CustomChecksum. An identification
        /// failure logs the error and clears m_lastError, returning that failing status.
        /// </summary>
        public override int CustomChecksum()
        {
            int rc;

            try{

                int iFlashSize;
                rc = IdentifyChip(ID_TYPE.SILICON_ID, out iFlashSize);
                if (SUCCEEDED(rc))
                {
                    // The base implementation does the checksum work; only identification is
                    // specific to this device.
                    rc = base.CustomChecksum();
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
                return -1;
            }

            return rc;
        }

        /// <summary>
        /// Checksum variant using PSoC6_CheckSumSpecific. It asks for whole-region checksums of
        /// main, WFlash and SFlash, then sums main rows listed in the hex and compares that sum
        /// with the hex file checksum. Only the main-region value and the row sum appear in the
        /// log.
        /// </summary>
        public int CheckSumFlashNew()
        {
            int rc;
            string sKeySummary;
            try{
                int iFlashSize;
                rc = IdentifyChip(ID_TYPE.SILICON_ID, out iFlashSize);
                if (!SUCCEEDED(rc))
                {
                    throw new Exception();
                }

                uint cs;
                // Region-wide checksums need no hex file; a failure aborts through the generic
                // catch.
                rc = CheckSumFlashSpecificInternal(ChecksumMethod.ForWholeRegionAtOnce, CHECKSUM_API_REGION_MAIN, 0, out cs); // calculate checksum by whole  region
                if (!SUCCEEDED(rc)) {
                    throw new Exception();
                }

                uint csAsWFLASH;
                rc = CheckSumFlashSpecificInternal(ChecksumMethod.ForWholeRegionAtOnce, CHECKSUM_API_REGION_WORK, 0, out csAsWFLASH); // calculate checksum by whole  region
                if (!SUCCEEDED(rc))
                {
                    throw new Exception();
                }

                uint csAsSFLASH;
                rc = CheckSumFlashSpecificInternal(ChecksumMethod.ForWholeRegionAtOnce, CHECKSUM_API_REGION_SUPE, 0, out csAsSFLASH); // calculate checksum by whole  region
                if (!SUCCEEDED(rc))
                {
                    throw new Exception();
                }

                // Read Hex File
                int iHexSize;
                rc = pp.HEX_ReadFile(m_sHexFile, out iHexSize, out m_lastError);
                if (SUCCEEDED(rc))
                {
                    // Calculate checksum for iFlashSize bytes of device
                    AppendTextWithStyleToLog(string.Empty,
                        "Attempt Checksum for " + iFlashSize + " bytes device");

                    uint csRows;
                    // Row ids here are each row's absolute address divided by the row size, passed
                    // with region id 0.
                    rc = CheckSumFlashSpecificInternal(ChecksumMethod.ForAllRowsFromHex, 0, 0, out csRows);
                    if (!SUCCEEDED(rc))
                    {
                        throw new Exception();
                    }
                    // The masked row sum is stored in m_usChecksum, as CheckSum does.
                    m_usChecksum = (UInt16)csRows;


                    short hexChecksum;
                    pp.HEX_ReadChecksum(out hexChecksum, out m_lastError);
                    UInt16 newHexChecksum = (UInt16)hexChecksum;

                    sKeySummary = "Checksum of whole PSoC Flash is 0x" + cs.ToString("X04");
                    AppendTextWithStyleToLog(string.Empty, sKeySummary);
                    sKeySummary = "Checksum of the same rows in PSoC Flash is 0x" + csRows.ToString("X04");
                    AppendTextWithStyleToLog(string.Empty, sKeySummary);
                    sKeySummary = "Checksum of HEX File is 0x" + newHexChecksum.ToString("X04");
                    AppendTextWithStyleToLog(string.Empty, sKeySummary);

                    // A match returns at once with a success message. A mismatch falls through to
                    // the error log with -1.
                    if (csRows == newHexChecksum)
                    {
                        sKeySummary = "Matches HEX file";
                        AppendTextWithStyleToLog(string.Empty, sKeySummary);
                        return rc;
                    }

                    sKeySummary = "Mismatches with HEX file";
                    rc = -1;
                }
                else
                {
                    // Without a hex file the device checksum is still shown, and the method
                    // returns -1.
                    AppendTextWithStyleToLog(string.Empty,
                        string.Format("Hex file not loaded! Checksum of PSoC Flash is {0:X4}", cs),
                        false, LogRowType.Regular);
                    return -1;
                }

            }
            catch
            {
                sKeySummary = FormatErrorMsg();
                rc = -1;
            }

            AppendTextWithStyleToLog(string.Empty, sKeySummary, false, LogRowType.Error);

            return rc;
        }

        /// <summary>
        /// Checksums main flash. With byRow it walks every hex row counted by
        /// HEX_GetInternalFlashRowCount, keeps rows whose address falls in [start, start + flash
        /// size), converts each to a device row index, and sums the per-row checksums. Without
        /// byRow it asks for the whole-flash checksum with row -1. The result is masked.
        /// </summary>
        private int CheckSumFlashInternal(out uint cs, int mainFlashSize, uint mask, bool byRow)
        {
            cs = 0;

            int rc;
            if (byRow) {

                int iRowCount, iRowSize;
                rc = PSoC6_GetMainFlashInfo(out iRowCount, out iRowSize);
                if (!SUCCEEDED(rc)) {
                    return rc;
                }

                // The row count is recomputed from the identified flash size. Example: 4096 bytes
                // with 512-byte rows give 8 rows and a window of 4096 bytes.
                iRowCount = mainFlashSize / iRowSize;

                int iRowsCount;
                // The loop count is the number of row-sized chunks of hex data in the internal
                // flash span, not the device row count.
                rc = HEX_GetInternalFlashRowCount(iRowSize, out iRowsCount);
                if (!SUCCEEDED(rc)) {
                    return rc;
                }

                // Rows outside this window are skipped, including WFlash and SFlash rows.
                int fromRegionAddress = (int)FlashRegionAddress.PSOC3_MAIN_START;
                int toRegionAddress = fromRegionAddress + iRowCount * iRowSize;

                // For PSoC 6 we have multilevel rows and the same address may be located in different rows.
                // The Hex file data handled with low level Hex file driver,
                // we should address to every row manually.
                for (int i = 0; i < iRowsCount; i++)
                {
                    int rowAddr;
                    rc = pp.HEX_GetRowAddress(i, out rowAddr, out m_lastError);
                    if (!SUCCEEDED(rc))
                    {
                        return rc;
                    }

                    // Half-open test: an address equal to toRegionAddress is excluded.
                    if (rowAddr < fromRegionAddress || rowAddr >= toRegionAddress)
                    {
                        continue;
                    }

                    int csOfRow;
                    // Device row index = (row address - main start) / row size; for example,
                    // start+1536 with 512-byte rows is row 3.
                    rc = pp.PSoC6_CheckSum((rowAddr - (int)FlashRegionAddress.PSOC3_MAIN_START) / iRowSize, out csOfRow, out m_lastError);
                    if (!SUCCEEDED(rc)) {
                        return rc;
                    }

                    // Sums wrap in 32 bits; the mask below keeps the low 16. Example: 0xFFF0 +
                    // 0x0020 = 0x10010, masked to 0x0010.
                    cs += (UInt32)csOfRow;
                }
            }
            else {

                int partialCs;
                // -1 as the row asks the device for the whole flash checksum in one call.
                rc = pp.PSoC6_CheckSum(-1, out partialCs, out m_lastError);
                cs = (UInt32)partialCs;
            }
            // The mask is applied in both modes; callers pass 0xffff.
            cs = cs & mask;
            return rc;
        }

        /// <summary>
        /// Dispatches on ChecksumMethod: one row, one whole region, or every hex row summed. The
        /// hex-row mode sums row checksums for rows listed in the hex file. Every result is masked
        /// to 16 bits before returning.
        /// </summary>
        private int CheckSumFlashSpecificInternal(ChecksumMethod method, byte flashRegion, uint rowId, out uint cs)
        {
            int rc = 0;
            cs = 0;

            // One-row mode passes rowId with the BY_ROW scope. The region id selects which flash
            // the row belongs to.
            if (method == ChecksumMethod.ForOneRowOnly)
            {
                int csPartialRow;
                rc = pp.PSoC6_CheckSumSpecific(flashRegion, (byte)CHECKSUM_METHOD_TYPE.BY_ROW, (int)rowId, out csPartialRow, out m_lastError);
                cs = (UInt32)csPartialRow;
            }
            else if (method == ChecksumMethod.ForWholeRegionAtOnce)
            {
                // "By Region" method works for all flash types
                int csAll;
                // Region mode sends row 0 with the BY_MEMORY_TYPE scope.
                rc = pp.PSoC6_CheckSumSpecific(flashRegion, (byte)CHECKSUM_METHOD_TYPE.BY_MEMORY_TYPE, 0, out csAll, out m_lastError);
                cs = (UInt32)csAll;
            }
            else if (method == ChecksumMethod.ForAllRowsFromHex)
            {
                int iRowCount, iRowSize;
                rc = PSoC6_GetMainFlashInfo(out iRowCount, out iRowSize);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }

                int iRowsCount;
                rc = HEX_GetInternalFlashRowCount(iRowSize, out iRowsCount);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }

                // For PSoC 6 we have multilevel rows and the same address may be located in different rows.
                // The Hex file data handled with low level Hex file driver,
                // we should address to every row manually.
                for (int i = 0; i < iRowsCount; i++)
                {
                    int rowAddr;
                    rc = pp.HEX_GetRowAddress(i, out rowAddr, out m_lastError);
                    if (!SUCCEEDED(rc))
                    {
                        return rc;
                    }

                    int csOfRow;
                    // The row id is the absolute address divided by the row size, not an offset
                    // from the region start.
                    rc = pp.PSoC6_CheckSumSpecific(flashRegion, (byte)CHECKSUM_METHOD_TYPE.BY_ROW, (rowAddr / iRowSize), out csOfRow, out m_lastError);
                    if (!SUCCEEDED(rc))
                    {
                        return rc;
                    }

                    cs += (UInt32)csOfRow;
                }
            }

            // The 16-bit mask applies to every method, so callers compare against the 16-bit hex
            // checksum.
            cs = cs & 0xffff;
            return rc;
        }

        /// <summary>
        /// Calculate checksum for giver SMIF slaves and data for them, returns the result via "checksums" method parameter
        /// </summary>
        /// <param name="smifSlaves">SMIF Slaves(pages) descriptions</param>
        /// <param name="smifData">Data for SMIF Slaves</param>
        /// <param name="checksums">Key - slave name
        ///                         Value - Array of checksums:
        ///                                 [0] - checksum of smifData
        ///                                 [1] - checksum of data acquired from device</param>
        /// <param name="sLog">Log with extended info in a case code not 0</param>
        /// <returns>0 - on succes
        ///         -1 - if there are some problems with performing checksum, call GetLastError(), to get them</returns>
        private int ChecksumSmifInternal(List<CyMemSmifSlave> smifSlaves, List<SortedList<int, byte[]>> smifData,
                                         out Dictionary<string, uint[]> checksums, out string sLog)
        {
            // Sums each slave's hex bytes and the device's data over the same chunks, storing both
            // per slave name (hex first, device second) as raw 32-bit sums for the caller to mask.
            // Unlike program and verify, empty input returns -1. A failed chunk breaks that
            // slave's loop and leaves it out of the dictionary.
            sLog = string.Empty;
            checksums = new Dictionary<string, uint[]>();

            // Invalid parameters
            if (smifSlaves == null || smifSlaves.Count == 0 || smifData == null || smifData.Count == 0)
            {
                // Invalid input returns -1 with an empty dictionary, so callers iterating the
                // result see no entries.
                return -1;
            }

            UpdateProgressBar(0, 1);

            // InitBegin
            int rc = SmifInit(smifSlaves[0].AddrStart, (int)SMIF_Stage.SMIF_VERIFY, FL_DEF_API_TIMEOUT, out sLog);
            // Initialisation uses the verify stage; its message goes to sLog.
            if (!SUCCEEDED(rc))
            {
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                return rc;
            }

            for (int slaveIdx = 0; slaveIdx < smifSlaves.Count; slaveIdx++)
            {
                // Skipped slaves produce no dictionary entry.
                if (smifData.Count <= slaveIdx || smifData[slaveIdx].Count == 0)
                {
                    continue; // skip because no data for this slave
                }


                // Sums restart at zero for every slave, so each entry covers only that slave's
                // blocks.
                uint hexChecksum = 0;    // SMIF Data checksum(from hex file)
                uint mappedChecksum = 0; // Mapped SMIF Data checksum(from device)

                string smifSlaveName = GetSmifSlaveNameForLog(slaveIdx);
                CyMemSmifSlave slaveMemory = smifSlaves[slaveIdx];

                int totalBytes = GetSmifTotalByteCount(smifData[slaveIdx]);
                int completedBytes = 0;
                UpdateProgressBar(completedBytes, totalBytes);

                // start log
                AppendTextWithStyleToLog(string.Empty, "Attempt checksum for SMIF " + smifSlaveName);

                // acquire data from hex file for each slave
                foreach (KeyValuePair<int, byte[]> blockPair in smifData[slaveIdx])
                {
                    // The chunk starts at the checksum bulk size for each block and is raised to
                    // the program size when it shrinks below it.
                    int checksumBulkSize = SMIF_CHECKSUM_BULK_SIZE;
                    int checksumRowSize = slaveMemory.DeviceConfig.ProgramSize;

                    // slave data
                    byte[] slaveData = blockPair.Value;
                    int processedBytes = 0;

                    int startAddress = blockPair.Key;
                    
                    // process entire memory, by bulks (with 1byte row size)
                    for (int offsetAddr = startAddress; offsetAddr < startAddress + blockPair.Value.Length; offsetAddr += checksumBulkSize)
                    {
                        // get new bulk size
                        while (checksumBulkSize > blockPair.Value.Length - processedBytes)
                        {
                            // Halving fits the chunk to the bytes left in the block. Example: a
                            // 12288-byte block runs 8192, then 4096.
                            checksumBulkSize = checksumBulkSize >> 1; // adjust bulk size
                        }
                        // The row-size floor keeps chunk sizes consistent with how the other SMIF
                        // passes split the same data.
                        if (checksumBulkSize < checksumRowSize)
                        {
                            checksumBulkSize = checksumRowSize;
                        }

                        // checksum via device
                        uint curBulkChecksum = 0;
                        string checksumLog;
                        // The device checksum of the chunk comes from the loader API when present,
                        // or from reading and summing the bytes.
                        rc = SmifChecksumSector(offsetAddr, checksumBulkSize, FL_DEF_API_TIMEOUT, out curBulkChecksum, out checksumLog);
                        if (!SUCCEEDED(rc))
                        {
                            AppendTextWithStyleToLog(string.Empty, checksumLog, false, LogRowType.Error);
                            // A failure breaks out of this block only. The failing rc then keeps
                            // the slave out of the dictionary.
                            break;
                        }

                        // calculate checksum via hex file
                        uint curHexChecksum = 0;
                        // The hex side sums the same byte range, indexed by the chunk's offset
                        // from the block start.
                        for (int i = 0; i < checksumBulkSize; i++)
                        {
                            curHexChecksum += slaveData[offsetAddr - startAddress + i];
                        }

                        // Both totals grow per chunk, so they cover exactly the same bytes.
                        mappedChecksum += curBulkChecksum;
                        hexChecksum += curHexChecksum;

                        // progress
                        processedBytes += checksumBulkSize;
                        completedBytes += checksumBulkSize;
                        UpdateProgressBar(completedBytes, totalBytes);
                        UpdateIGenProg(5, string.Format(" Checksummed {0} of {1} blocks (SMIF {2})", completedBytes, totalBytes, GetSmifSlaveNameForLog(slaveIdx)));
                    }
                }

                // end log, add result
                if (SUCCEEDED(rc))
                {
                    // Only slaves whose last chunk succeeded are recorded.
                    checksums.Add(smifSlaveName, new uint[] { hexChecksum, mappedChecksum });
                }
            }

            return rc;
        }

        /// <summary>
        /// Read flow. Internal flash regions are read into buffers listed in memList, then SMIF
        /// slaves, then eFuse. Printing happens only after all reads: eFuse, then SMIF, then flash
        /// regions in reverse list order, then the protection state. A failed internal read prints
        /// the region read so far up to the failed row, then fails.
        /// </summary>
        public override int Read()
        {
            int rc;
            string sKeySummary;

            try{
                // Identify the chip
                int iFlashSize;
                // Identification also supplies the main flash size, which sizes the main-flash
                // buffer.
                rc = IdentifyChip(ID_TYPE.SILICON_ID, out iFlashSize);
                if (!SUCCEEDED(rc)){
                    throw new Exception();
                }

                AppendTextWithStyleToLog(string.Empty,
                    string.Format(MSG_UNCHECKED_SECTION_SKIPPED_FOR, "Read"), false, LogRowType.Note);

                if (!CyMemParser.IsMemListScanned(m_memDescrList)) {
                    AppendTextWithStyleToLog("Note:",
                        string.Format("Load or scan memory types to perform Read operation for {0}/{1}/SMIF",
                            WFLASH_NAME, SFLASH_NAME), false, LogRowType.Note);
                }

                // The row size converts buffer lengths into row counts for the printers.
                int iRowCount, iRowSize;
                rc = PSoC6_GetMainFlashInfo(out iRowCount, out iRowSize);
                if (!SUCCEEDED(rc)) {
                    throw new Exception();
                }

                // Set only after a successful SMIF read, so SMIF data is printed only when fresh.
                bool isSmifRead = false;

                // List to clear the read memory array afterwards. 
                // Possibly, to avoid the inheritance of memory array from Run_Read it is easier to print array to console in operation.
                List<KeyValuePair<string, KeyValuePair<int, byte[]>>> memList =
                    new List<KeyValuePair<string, KeyValuePair<int, byte[]>>>();

                // Internal flash is read when the list is unscanned or any internal region is
                // selected, matching Program's erase condition.
                bool doRead =  !CyMemParser.IsMemListScanned(m_memDescrList)
                            || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash)
                            || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.WFlash)
                            || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SFlash);
                if (doRead)
                {
                    // Chip-level protection
                    rc = pp.PSoC6_ReadProtection(out byte protection, out m_lastError);
                    if (!SUCCEEDED(rc)) {
                        throw new Exception();
                    }
                    // The protection byte is stored first, so PrintChipLevelProtection has data
                    // whenever memList has entries.
                    this.m_baChipLevelProtection = new byte[1] { protection };

                    // Regions are appended to memList before each read, so a failed read still has
                    // an entry to print.
                    rc = ReadInternalFlash(iFlashSize, memList, out int iFirstFailedRow);
                    if (!SUCCEEDED(rc))
                    {
                        // The last entry is the region that failed, because reading stops at the
                        // first failure and each region is appended before it is read.
                        KeyValuePair<string, KeyValuePair<int, byte[]>> lastRegion = memList[memList.Count - 1];
                        string regionName = lastRegion.Key;
                        int regionStartAddress = lastRegion.Value.Key;
                        byte[] regionContent = lastRegion.Value.Value;
                        // The row count covers the whole buffer; the printer cuts output at the
                        // failed row.
                        int regionRowCount = regionContent.Length / iRowSize;
                        PrintFlashArray_Del(regionContent, iFirstFailedRow, 
                                            regionName, iRowSize, regionRowCount, regionStartAddress);
                        throw new Exception();
                    }
                }

                // SMIF
                bool isSmifInHexfileAndSelectedInProjectSetting = CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SmifBlock);
                if (isSmifInHexfileAndSelectedInProjectSetting)
                {
                    // read solution for SMIF described memory sectors (IC in second phase)
                    List<CyMemSmifSlave> smifSlaves;

                    // Read uses slave descriptors only and reads each slave's whole mapped range.
                    rc = SmifPrepare(out smifSlaves);
                    if (SUCCEEDED(rc))
                    {
                        m_lastError = string.Empty;
                        rc = ReadSmifInternal(smifSlaves);
                        // SMIF failures are logged but do not fail Read; the eFuse read and
                        // printing still happen.
                        if (SUCCEEDED(rc))
                        {
                            isSmifRead = true;
                        }
                        else if (string.IsNullOrEmpty(m_lastError))
                        {
                            m_lastError = "Unknown error reading SMIF mapped data";
                            AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                        }
                    }

                    SmifReleaseTarget();
                }

                // eFuse
                bool isEfuseInHexfileAndSelectedInProjectSetting = CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.eFuseBlock);
                if (isEfuseInHexfileAndSelectedInProjectSetting)
                {
                    // Unlike SMIF, an eFuse read failure aborts the whole Read.
                    rc = this.ReadEfuse();
                    if (!SUCCEEDED(rc))
                    {
                        throw new Exception();
                    }

                    // eFuse data is printed as soon as it is read, before the SMIF and flash
                    // prints.
                    PrintEfuseArrays();
                }

                // print SMIF data latter to have it the last in 
                if (isSmifRead)
                {
                    PrintSmifArray_Del();
                }

                if (memList != null && memList.Count > 0)
                {
                    // Regions are printed from last to first.
                    for(int i = memList.Count - 1; i >= 0; --i)
                    {
                        KeyValuePair<string, KeyValuePair<int, byte[]>> currMemory = memList[i];

                        string name            = currMemory.Key;
                        int regionStartAddress = currMemory.Value.Key;
                        byte[] regionContent   = currMemory.Value.Value;
                        // For printing, row count is buffer length divided by row size. Example: a
                        // 2048-byte buffer with 512-byte rows is 4 rows.
                        int regionRowCount     = regionContent.Length / iRowSize;
                        PrintFlashArray_Del(regionContent, -1, name, iRowSize,
                                            regionRowCount, regionStartAddress);
                    }

                    // The null check matters because ReadToHex sets this delegate to null.
                    if (null != PrintChipLevelProtection_Del)
                    {
                        PrintChipLevelProtection_Del();
                    }
                }

                return rc;
            }
            catch
            {
                sKeySummary = FormatErrorMsg();
                rc = -1;
            }

            AppendTextWithStyleToLog(string.Empty, sKeySummary, false, LogRowType.Error);
            return rc;
        }

        /// <summary>
        /// Builds a hex file from device contents. The printer delegates are swapped for hex-buffer
        /// writers, pp's hex buffer is cleared, and Read runs, so its prints become hex records.
        /// Then checksum and metadata records are optionally added and the buffer is written to
        /// m_sReadToHexFile. The finally block restores the log printers whatever happened.
        /// </summary>
        public override int ReadToHex()
        {
            string sKeySummary;
            int rc = 0;

            try{
                // Do not print parsed rows for hex dump operation
                PrintChipLevelProtection_Del = null;
                // Method group conversion binds the hex dump methods directly. The protection
                // printer is set to null above so no protection output is produced.
                PrintSmifArray_Del = HexDumpSmifArrays;
                PrintFlashArray_Del = HexDumpFlashArray;

                // Flags are cleared so that only rows appended during this Read count.
                m_bReadMainFlashDataPresent = false;
                m_bReadDataPresent = false;

                // remove previously read data from internal buffer
                pp.HEX_RemoveAll(out m_lastError);

                // Read
                if (!SUCCEEDED(Read()))
                {
                    // Read has already logged its failure, so this path returns -1 without another
                    // message.
                    throw new ApplicationException();
                }

                // A scanned list with nothing selected is treated as nothing to save, with
                // success.
                if (CyMemParser.IsMemListScanned(m_memDescrList) && !CyMemParser.AnyCyMemSelected(m_memDescrList))
                {
                    return 0;
                }

                // if there is no data then do not generate hex file. Hex file should contains at least one data record
                if (!m_bReadMainFlashDataPresent && !m_bReadDataPresent)
                {
                    // No non-zero row was appended, and a hex file needs at least one data record,
                    // so none is written.
                    AppendTextWithStyleToLog(string.Empty, "Hex file cannot be generated. PSoC6 device is empty.", false, LogRowType.Note);
                    return 0;
                }

                // Generate algorithm magic key/metadata
                if (m_eHexReadType == HexReadType.GaldeniaCompatible)
                {
                    // In the compatible format, a file without main-flash rows still gets a
                    // checksum record and metadata so the programmer can load it.
                    if (!m_bReadMainFlashDataPresent)
                    {
                        // Add an empty checksum record and metadata so the hex file can be acquired by programmer

                        #region Add checksum data record

                        byte[] data = new byte[2];    // just two bytes

                        // The checksum record is two zero bytes at the fixed checksum address.
                        HexAppedDataAndThrow(GALDENIA_HEX_CHECKSUM_ADDR, data, out m_lastError);

                        #endregion

                        #region Add metadata record

                        // Metadata is produced by pp and appended as a byte array at the metadata
                        // address.
                        object buff = null;
                        if (!SUCCEEDED(pp.HEX_GenerateMetadata(out buff, out m_lastError)))
                        {
                            throw new Exception();
                        }

                        HexAppedDataAndThrow(GALDENIA_HEX_METADATA_ADDR, buff as byte[], out m_lastError);

                        #endregion
                    }
                    else
                    {
                        // With main-flash rows present, checksum and metadata come from
                        // GenerateChecksumAndMetadata.
                        if (!SUCCEEDED(GenerateChecksumAndMetadata()))
                        {
                            throw new Exception();
                        }
                    }
                }
                
                // Save to hex file all changed
                if (!SUCCEEDED(pp.HEX_WriteNewFile(m_sReadToHexFile, out m_lastError)))
                {
                    throw new Exception();
                }
            }
            catch (ApplicationException)
            {
                // Reached when Read failed; no extra log because Read logged already.
                rc = -1;
            }
            catch
            {
                sKeySummary = FormatErrorMsg();
                rc = -1;

                AppendTextWithStyleToLog(string.Empty, sKeySummary, false, LogRowType.Error);
            }
            finally
            {
                // Restores the default printers even after exceptions, so a later Read prints to
                // the log again.
                PrintFlashArray_Del = PrintFlashArray;
                PrintChipLevelProtection_Del = PrintChipLevelProtection;
                PrintSmifArray_Del = PrintSmifArrays;
            }

            // remove previously read data from internal buffer, all valid data were saved into a file already
            pp.HEX_RemoveAll(out m_lastError);

            return rc;
        }

        /// <summary>
        /// Reads the selected internal regions in the order main, WFlash, SFlash, appending each
        /// buffer to regionList. The failed-row index from the last region read is passed back, and
        /// the first failure is returned.
        /// </summary>
        private int ReadInternalFlash(int mainFlashSize, List<KeyValuePair<string, KeyValuePair<int, byte[]>>> regionList, out int firtsFailedRow)
        {
            int rc = 0;
            // Zero until a region read sets it. Only the failing region's value matters to the
            // caller.
            firtsFailedRow = 0;

            // Read Main Flash region
            if (!CyMemParser.IsMemListScanned(m_memDescrList)
             || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash))
            {
                rc = ReadMainFlashAndLogStatus(mainFlashSize, regionList, out firtsFailedRow);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            // Read WFLASH region
            if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.WFlash))
            {
                rc = ReadWFlashAndLogStatus(regionList, out firtsFailedRow);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            // Read SFLASH region
            if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SFlash))
            {
                rc = ReadSFlashAndLogStatus(regionList, out firtsFailedRow);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            return rc;
        }

        /// <summary>
        /// The main-flash buffer is replaced each time, sized to the identified flash size, and
        /// read up to that size.
        /// </summary>
        private int ReadMainFlashAndLogStatus(int mainFlashSize, List<KeyValuePair<string, KeyValuePair<int, byte[]>>> regionList, out int firtsFailedRow)
        {
            // Read Main Flash
            m_baMainFlashData = new byte[mainFlashSize];

            // Added to the list before reading, so the same array is printed whether the read
            // succeeds or fails.
            regionList.Add(new KeyValuePair<string, KeyValuePair<int, byte[]>>(MAIN_FLASH_NAME,
                                new KeyValuePair<int, byte[]>((int)FlashRegionAddress.MAIN_MAIN, m_baMainFlashData)));

            return ReadRegionAndLogStatus(MAIN_FLASH_NAME,
                (int)FlashRegionAddress.MAIN_MAIN, (int)FlashRegionSize.MAIN_MAIN,
                mainFlashSize, m_baMainFlashData, out firtsFailedRow);
        }

        /// <summary>
        /// WFlash is read into a buffer of the full region size.
        /// </summary>
        private int ReadWFlashAndLogStatus(List<KeyValuePair<string, KeyValuePair<int, byte[]>>> regionList, out int firtsFailedRow)
        {
            // One buffer holds the whole region; rows are copied in at their offsets.
            byte[] bRow = new byte[(int)FlashRegionSize.WORK_WORK];

            regionList.Add(new KeyValuePair<string, KeyValuePair<int, byte[]>>(WFLASH_NAME,
                                new KeyValuePair<int, byte[]>((int)FlashRegionAddress.WORK_WORK, bRow)));

            return ReadRegionAndLogStatus(WFLASH_NAME,
                (int)FlashRegionAddress.WORK_WORK, (int)FlashRegionSize.WORK_WORK,
                (int)FlashRegionSize.WORK_WORK, bRow, out firtsFailedRow);
        }

        /// <summary>
        /// SFlash is read as four separate sub-regions, each with its own buffer and list entry.
        /// Bytes between them are not read. The first failure stops the remaining sub-regions.
        /// </summary>
        private int ReadSFlashAndLogStatus(List<KeyValuePair<string, KeyValuePair<int, byte[]>>> regionList, out int firtsFailedRow)
        {
            // Each sub-region gets its own buffer sized to that sub-region.
            byte[] byteStreamBuff = new byte[(int)FlashRegionSize.SUPE_USER];

            // Read SFLASH Area
            regionList.Add(new KeyValuePair<string, KeyValuePair<int, byte[]>>(SFLASH_USER_AREA_NAME,
                                new KeyValuePair<int, byte[]>((int)FlashRegionAddress.SUPE_USER, byteStreamBuff)));

            int rc = ReadRegionAndLogStatus(SFLASH_USER_AREA_NAME,
                (int)FlashRegionAddress.SUPE_USER, (int)FlashRegionSize.SUPE_USER, 
                (int)FlashRegionSize.SUPE_USER, byteStreamBuff, out firtsFailedRow);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // Read Supervisory NAR Area
            byteStreamBuff = new byte[(int)FlashRegionSize.SUPE_NAR];

            regionList.Add(new KeyValuePair<string, KeyValuePair<int, byte[]>>(SFLASH_NAR_NAME,
                                new KeyValuePair<int, byte[]>((int)FlashRegionAddress.SUPE_NAR, byteStreamBuff)));

            rc = ReadRegionAndLogStatus(SFLASH_NAR_NAME,
                (int)FlashRegionAddress.SUPE_NAR, (int)FlashRegionSize.SUPE_NAR,
                (int)FlashRegionSize.SUPE_NAR, byteStreamBuff, out firtsFailedRow);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // Read Public Key Area
            byteStreamBuff = new byte[(int)FlashRegionSize.SUPE_PUBKEY];

            regionList.Add(new KeyValuePair<string, KeyValuePair<int, byte[]>>(SFLASH_PUBLIC_KEY_NAME,
                                new KeyValuePair<int, byte[]>((int)FlashRegionAddress.SUPE_PUBKEY, byteStreamBuff)));

            rc = ReadRegionAndLogStatus(SFLASH_PUBLIC_KEY_NAME,
                (int)FlashRegionAddress.SUPE_PUBKEY, (int)FlashRegionSize.SUPE_PUBKEY,
                (int)FlashRegionSize.SUPE_PUBKEY, byteStreamBuff, out firtsFailedRow);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // Read Table Of Content 2 Area
            byteStreamBuff = new byte[(int)FlashRegionSize.SUPE_TOC2];

            regionList.Add(new KeyValuePair<string, KeyValuePair<int, byte[]>>(SFLASH_TOC2_NAME,
                                new KeyValuePair<int, byte[]>((int)FlashRegionAddress.SUPE_TOC2, byteStreamBuff)));

            return ReadRegionAndLogStatus(SFLASH_TOC2_NAME,
                (int)FlashRegionAddress.SUPE_TOC2, (int)FlashRegionSize.SUPE_TOC2, 
                (int)FlashRegionSize.SUPE_TOC2, byteStreamBuff, out firtsFailedRow);
        }

        /// <summary>
        /// Logs the byte count, reads, and adds the transfer rate line on success. Errors are not
        /// logged here; Read prints the partial buffer instead.
        /// </summary>
        private int ReadRegionAndLogStatus(string name, int address, int size, int sizeLimit, byte[] outBuffer, out int firtsFailedRow)
        {
            AppendTextWithStyleToLog(string.Empty, string.Format("Reading {0} bytes of {1}", sizeLimit, name));

            string transferRateStr;
            int rc = ReadRegion(address, size, sizeLimit, outBuffer, out firtsFailedRow, out transferRateStr);

            if (SUCCEEDED(rc) && !string.IsNullOrEmpty(transferRateStr))
            {
                AppendTextWithStyleToLog("", "> " + transferRateStr, false, LogRowType.Minor);
            }

            return rc;
        }

        /// <summary>
        /// Reads device rows covering the region into outBuffer at row offsets. The loop stops at
        /// the region's last row, or once index times row size reaches sizeLimit. firtsFailedRow is
        /// the zero-based index within the region of the row that failed. Rows that do not come
        /// back as byte arrays leave zeros in the buffer.
        /// </summary>
        private int ReadRegion(int address, int size, int sizeLimit, byte[] outBuffer, out int firtsFailedRow, out string transferRateStr)
        {
            firtsFailedRow = 0;
            transferRateStr = string.Empty;

            int iRowCount, iRowSize;
            int rc = PSoC6_GetMainFlashInfo(out iRowCount, out iRowSize);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            int startRow, endRow;
            int progrRowCount = 0;
            // Device row bounds relative to the main start. Example: start+1024 with size 2048 and
            // 512-byte rows reads device rows 2 to 5.
            DEV_GetRegionBounds(address, size, iRowSize, out startRow, out endRow);

            // Start watch
            m_transferRateSw.Reset();
            m_transferRateSw.Start();

            // Two limits apply: the row range and sizeLimit. Example: a 2048-byte limit with
            // 512-byte rows reads at most indices 0 to 3.
            for (int index = 0, limit = (endRow - startRow + 1); index < limit && (index * iRowSize) < sizeLimit; index++){
                object readRow;
                rc = pp.PSoC6_ReadRow(index + startRow, out readRow, out m_lastError);
                if (!SUCCEEDED(rc)){
                    // The failed index is relative to the region, so the printer shows bytes
                    // before it and the failing address.
                    firtsFailedRow = index;
                    break;
                }

                //Copy data from array
                byte[] bRowData = readRow as byte[];
                // Buffer offset is the row index within the region times the row size.
                int startIndex = index * iRowSize;
                if (bRowData != null){ // check whether device is Virgin
                    for (int byteIndex = 0; byteIndex < bRowData.Length; byteIndex++){
                        outBuffer[startIndex + byteIndex] = bRowData[byteIndex];
                    }
                }

                // Rows without byte data still count toward the rate and progress.
                progrRowCount++;
                // Progress is in bytes against sizeLimit.
                UpdateProgressBar(((index + 1) * iRowSize), sizeLimit);
            }

            // Stop watch
            m_transferRateSw.Stop();

            // The rate is computed only after a clean loop.
            if (SUCCEEDED(rc))
            {
                transferRateStr = FormatTransferRateMsg(m_transferRateSw.ElapsedMilliseconds,
                                                        progrRowCount, iRowSize);
            }

            return rc;
        }

        /// <summary>
        /// Reads each slave's whole mapped range in chunks through DAP memory reads, stores
        /// successful slaves in m_baSmifData, and logs a transfer rate per slave. A failing slave
        /// does not stop the others. The returned status is that of the last slave.
        /// </summary>
        private int ReadSmifInternal(List<CyMemSmifSlave> smifSlaves)
        {
            if (smifSlaves == null || smifSlaves.Count == 0)
            {
                return 0;
            }

            UpdateProgressBar(0, 1);
            // Previous results are discarded first, so printers see only this read's slaves.
            m_baSmifData.Clear();

            // Reading is initialised with the verify stage.
            int rc = SmifInit(smifSlaves[0].AddrStart, (int)SMIF_Stage.SMIF_VERIFY, FL_DEF_API_TIMEOUT, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                return rc;
            }

            for (int slaveIdx = 0; slaveIdx < smifSlaves.Count; slaveIdx++)
            {
                // Reset per slave, so an earlier failure does not stop later slaves.
                rc = 0;

                // slave
                CyMemSmifSlave slave = smifSlaves[slaveIdx];
                int startAddress = slave.AddrStart;
                int endAddress = slave.AddrEnd;
                int readBulk = SMIF_READ_BULK_SIZE;
                // The range is inclusive. Example: AddrStart 0 and AddrEnd 0xFFFF give 65536
                // bytes, read as eight 8192-byte chunks.
                int totalBytes = slave.AddrEnd - slave.AddrStart + 1;
                string log = "Reading mapped data of SMIF " + GetSmifSlaveNameForLog(slaveIdx) + " at range "
                        + GetAddrRangeForLog(startAddress, endAddress);
                AppendTextWithStyleToLog(string.Empty, log + " Started...");
                
                List<byte> readData = new List<byte>();
                int completedBytes = 0;
                UpdateProgressBar(completedBytes, totalBytes);

                // Start stopwatch
                m_transferRateSw.Reset();
                m_transferRateSw.Start();

                for (int addr = startAddress; addr < endAddress; addr += readBulk)
                {
                    // Let last bulk be adjusted
                    while (readBulk > totalBytes - completedBytes)
                    {
                        // Halving fits the chunk to the bytes left for this slave. The reduced
                        // size is kept for the rest of the slave.
                        readBulk = readBulk >> 1;
                    }

                    // CortexM0 does not properly read bytes with position not proportional to 4
                    if (readBulk < 4)
                    {
                        readBulk = 4;
                    }
                    
                    // read
                    byte[] bulkData;
                    rc = SmifReadPage(addr, readBulk, out bulkData, out m_lastError); // read one minimal SMIF sector
                    // A null or empty result counts as failure and ends this slave's read with -1.
                    if (!SUCCEEDED(rc) || null == bulkData || 0 == bulkData.Length)
                    {
                        AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                        rc = -1;
                        break;
                    }

                    // progress
                    readData.AddRange(bulkData);
                    // Progress adds the requested size.
                    completedBytes += readBulk;
                    UpdateProgressBar(completedBytes, totalBytes);
                    UpdateIGenProg(5, string.Format(" Read {0} of {1} blocks (SMIF {2})", completedBytes, totalBytes, GetSmifSlaveNameForLog(slaveIdx)));
                }

                // Stop stopwatch
                m_transferRateSw.Stop();

                // end log
                if (SUCCEEDED(rc))
                {
                    // This rate overload takes a plain byte count, since slave reads are not split
                    // into rows.
                    string transferRateStr = FormatTransferRateMsg(m_transferRateSw.ElapsedMilliseconds, completedBytes);
                    if (!string.IsNullOrEmpty(transferRateStr))
                    {
                        AppendTextWithStyleToLog("", "> " + transferRateStr, false, LogRowType.Minor);
                    }

                    // Stored with the slave's start address so printers can label each row with
                    // its mapped address.
                    m_baSmifData.Add(GetSmifSlaveNameForLog(slaveIdx),
                                     new KeyValuePair<int, byte[]>(smifSlaves[slaveIdx].AddrStart, readData.ToArray()));

                    AppendTextWithStyleToLog(string.Empty, log + " Succeeded");
                }
            }

            return rc;
        }

        /// <summary>
        /// Compares selected eFuse sectors that have hex data against the device with
        /// PSoC6_VerifyProtect. Sector addresses and sizes count bits, so each is converted to a
        /// byte offset and a rounded-up byte count. Mismatches are logged and checking continues.
        /// The result is -1 when any sector failed or the last call failed.
        /// </summary>
        private int VerifyEfuseInternal()
        {
            // Starts failing so a missing eFuse block returns -1.
            int rc = -1;
            bool hasError = false;
            CyMemBase memEfuses = CyMemParser.GetCyMem(m_memDescrList, CyMemType.eFuseBlock);
            if (memEfuses == null)
            {
                return rc;
            }

            object temp;
            // The hex protection data must be readable before any sector is checked; its failure
            // status is returned.
            rc = pp.HEX_ReadChipProtection(out temp, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            foreach (CyMemBase memory in memEfuses.SectorsList)
            {
                CyMemEFusePart eFuseSector = memory as CyMemEFusePart;
                if (eFuseSector != null && eFuseSector.Selected)
                {
                    int hexDataSize;
                    // Counts hex data in the sector's inclusive address range; sectors with no hex
                    // data are skipped silently.
                    rc = pp.HEX_GetDataSizeInRange(eFuseSector.AddrStart, eFuseSector.AddrStart + (uint)eFuseSector.Size - 1,
                                                   out hexDataSize, out m_lastError);
                    if (!SUCCEEDED(rc))
                    {
                        return rc;
                    }

                    if (0 < hexDataSize)
                    {
                        AppendTextWithStyleToLog(string.Empty, string.Format("Verifying {0} bytes of {1} in eFuse", 
                                                                             hexDataSize, eFuseSector.Name));

                        // Bits rounded up to whole bytes. Example: 12 bits give 2 bytes.
                        uint eFuseSizeInBytes = Convert.ToUInt32(Math.Ceiling(Convert.ToDouble(eFuseSector.Size) / 8));
                        // Byte offset from the eFuse base. Example: a sector 16 addresses above
                        // the base starts at byte 2.
                        UInt32 offset = (eFuseSector.AddrStart - CyMemParser.PSOC6_EFUSE_ADDR) / 8;

                        // A mismatch sets hasError and logs the device message, but later sectors
                        // are still checked.
                        rc = pp.PSoC6_VerifyProtect(offset, eFuseSizeInBytes, out m_lastError);
                        if (!SUCCEEDED(rc))
                        {
                            AppendTextWithStyleToLog(string.Empty, m_lastError);
                            hasError = true;
                        }
                    }
                }
            }

            // The last status or any earlier mismatch makes the result -1.
            if (!SUCCEEDED(rc) || hasError)
            {
                return -1;
            }

            return rc;
        }

        /// <summary>
        /// Reads each selected eFuse sector from the device as whole bytes and stores them by
        /// sector name with their byte offset. It starts from an empty store, returns -1 when the
        /// eFuse block is absent, and returns -1 on a failed read or a wrong length.
        /// </summary>
        private int ReadEfuse()
        {
            int rc = -1;

            object comData = null;
            byte[] eFuseBin;

            // Cleared first so stale sectors are not printed after a partial read.
            m_baEfuseData.Clear();
            CyMemBase memEfuses = CyMemParser.GetCyMem(m_memDescrList, CyMemType.eFuseBlock);
            if (memEfuses == null)
            {
                return rc;
            }

            foreach (CyMemBase memory in memEfuses.SectorsList)
            {
                CyMemEFusePart eFuseSector = memory as CyMemEFusePart;
                if (eFuseSector != null && eFuseSector.Selected)
                {
                    AppendTextWithStyleToLog(string.Empty, string.Format("Reading {0} bytes of {1} in eFuse", eFuseSector.Size, eFuseSector.Name));

                    // Same bit-to-byte conversion as verification: the offset is (sector address -
                    // eFuse base) / 8, and the size is rounded up to bytes.
                    UInt32 offset = (eFuseSector.AddrStart - CyMemParser.PSOC6_EFUSE_ADDR) / 8;
                    UInt32 eFuseSizeInBytes = Convert.ToUInt32(Math.Ceiling(Convert.ToDouble(eFuseSector.Size) / 8));
                    rc = pp.PSoC6_ReadEfuseData(offset, eFuseSizeInBytes, out comData, out m_lastError);
                    eFuseBin = comData as byte[];
                    // The returned length is checked against the rounded-up byte count
                    // requested.
                    if (!SUCCEEDED(rc) || eFuseBin == null || eFuseBin.Length != (int)eFuseSizeInBytes)
                    {
                        return -1;
                    }

                    // The key is the sector name, and the stored offset is in bytes;
                    // PrintEfuseArrays converts it back to a bit address.
                    m_baEfuseData.Add(eFuseSector.Name, new KeyValuePair<uint, byte[]>(offset, eFuseBin));
                }
            }

            return rc;
        }

        /// <summary>
        /// Formats a buffer into print rows of m_PrintBytesPerRow bytes, each labelled with an
        /// eight-digit hex address. Without a failure the count is rounded up. Example: 4 blocks of
        /// 512 with 16 bytes per row give 128 rows. With a failure it covers only bytes before the
        /// failed block: failed block 3 gives 3*512/16 = 96 rows.
        /// </summary>
        private void PrintFlashArray(byte[] content, int firstFailedRow, int blockSize, int blockCount, long startAddress, out string[][] rows)
        {
            // A failed row of 0 gives zero print rows, since nothing before it was read.
            int rowCount = firstFailedRow >= 0
                               ? (firstFailedRow * blockSize) / m_PrintBytesPerRow
                               : (int)Math.Ceiling(((double)blockCount * blockSize) / m_PrintBytesPerRow);

            rows = new string[rowCount][];

            for (int row = 0; row < rowCount; row++)
            {
                int rowOffset = m_PrintBytesPerRow * row;
                // The label is the start address plus the row's byte offset, in lowercase hex.
                StringBuilder rowString = new StringBuilder((startAddress + rowOffset).ToString("x8") + ":");

                // Index of the flash block this print row falls in, used to stop at the failed
                // block.
                int currRowIdx = rowOffset / blockSize;

                int b;
                // The length check lets the last print row be shorter than m_PrintBytesPerRow.
                for (b = 0; b < m_PrintBytesPerRow && content.Length > rowOffset + b; b++)
                {
                    if (0 <= firstFailedRow && firstFailedRow <= currRowIdx)
                    {
                        return;
                    }

                    int value = content[rowOffset + b];
                    rowString.Append(" " + value.ToString("x2"));
                }

                rows[row] = new string[2];
                rows[row][0] = "";
                rows[row][1] = rowString.ToString();
            }
        }

        /// <summary>
        /// Formats SMIF bytes as labelled print rows. The row count is the length divided by bytes
        /// per row, rounded down, and each row is printed in full.
        /// </summary>
        private void PrintSmifSlaveArray(byte[] slaveBytes, int startAddress, out string[][] rows)
        {
            // Integer division: 100 bytes with 16 per row give 6 print rows.
            int rowCount = slaveBytes.Length / m_PrintBytesPerRow;

            rows = new string[rowCount][];

            for (int r = 0; r < rowCount; r++)
            {
                int rowOffset = m_PrintBytesPerRow * r;
                StringBuilder rowString = new StringBuilder((startAddress + rowOffset).ToString("x8") + ":");

                for (int b = 0; b < m_PrintBytesPerRow; b++)
                {
                    int value = slaveBytes[rowOffset + b];
                    rowString.Append(" " + value.ToString("x2"));
                }

                rows[r] = new string[2];
                rows[r][0] = "";
                rows[r][1] = rowString.ToString();

            }
        }

        /// <summary>
        /// Turns the protection byte into a single print row with its name. Any value other than
        /// the four named states, including the unknown code, prints as "UNKNOWN".
        /// </summary>
        private void PrintChipLevelProtection(byte chipLevelProtection, out string[][] rows)
        {
            rows = new string[1][];

            string protectionName;
            switch (chipLevelProtection)
            {
                case PROT_STATE_VIRGIN:
                    protectionName = "VIRGIN";
                    break;
                case PROT_STATE_NORMAL:
                    protectionName = "NORMAL";
                    break;
                case PROT_STATE_SECURE:
                    protectionName = "SECURE";
                    break;
                case PROT_STATE_DEAD:
                    protectionName = "DEAD";
                    break;
                default:
                    protectionName = "UNKNOWN";
                    break;
            }

            rows[0] = new string[2];
            rows[0][0] = "";
            rows[0][1] =  protectionName;
        }

        /// <summary>
        /// Default flash printer bound to PrintFlashArray_Del. It prints the formatted rows, then
        /// the failing address when a row failed, then a footer with the region name. The failing
        /// address is start plus row times row size; with 512-byte rows, row 3 of a region at A
        /// reports A+1536.
        /// </summary>
        private void PrintFlashArray(byte[] content, int firstFailedRow, 
                                     string name, int rowSize, int rowCount, long startAddress)
        {
            string[][] rows;
            PrintFlashArray(content, firstFailedRow, rowSize, rowCount, startAddress, out rows);
            AppendRangeToLog(rows);
            AppendTextWithStyleToLog(string.Empty, "");
            // A negative row means a complete read; a non-negative one adds the error line.
            if (firstFailedRow >= 0)
            {
                AppendTextWithStyleToLog(string.Empty,
                    string.Format("The Read operation failed at address 0x{0:X4}", startAddress + firstFailedRow * rowSize),
                    false, LogRowType.Error);
            }
            AppendTextWithStyleToLog(string.Empty, "    --- " + name + " ---");
            AppendTextWithStyleToLog(string.Empty, "");
        }

        /// <summary>
        /// Replacement printer used during ReadToHex. It appends every non-zero row of the buffer
        /// to pp's hex buffer at its address and skips all-zero rows. A failed read logs the
        /// address and throws, which Read's catch turns into a failing status.
        /// </summary>
        private void HexDumpFlashArray(byte[] content, int firstFailedRow, string name,
                                       int rowSize, int rowCount, long startAddress)
        {
            // A partial read is not turned into hex data; the operation fails instead.
            if (firstFailedRow >= 0)
            {
                AppendTextWithStyleToLog(string.Empty,
                    string.Format("The Read operation failed at address 0x{0:X4}", startAddress + firstFailedRow * rowSize),
                    false, LogRowType.Error);
                // The throw ends Read through its catch-all, which logs and returns -1.
                throw new Exception();
            }

            // For SMIF and eFuse, rowSize is the whole buffer, so the buffer is one row written
            // entirely when any byte is non-zero.
            for(int rIdx = 0; rIdx < content.Length / rowSize; ++rIdx)
            {
                // check whether row consists of 0x00 value, if yes then do not add in hex file such row
                bool isRowFree = true;
                for (int bIdx = 0; bIdx < rowSize; bIdx++)
                {
                    if (content[rIdx * rowSize + bIdx] != 0)
                    {
                        isRowFree = false;
                        break;
                    }
                }

                if (!isRowFree)
                {
                    // Any non-zero row means the hex file will hold data and is worth writing.
                    m_bReadDataPresent = true;

                    // Check whether this is a hex output of main flash. Later it is required for metadata generation
                    if (name == MAIN_FLASH_NAME)
                    {
                        // Decided by name, so only the main-flash buffer sets the flag that
                        // chooses how checksum and metadata are produced.
                        m_bReadMainFlashDataPresent = true;
                    }

                    // add row data
                    byte[] rowData = new byte[rowSize];
                    Array.Copy(content, rIdx * rowSize, rowData, 0, rowSize);

                    // The record address is the region start plus the row offset, cast to unsigned
                    // for the hex API.
                    HexAppedDataAndThrow((uint)(startAddress + rIdx * rowSize), rowData, out m_lastError);
                }
            }
        }

        /// <summary>
        /// Prints the stored protection state with a footer. It relies on Read having set
        /// m_baChipLevelProtection.
        /// </summary>
        private void PrintChipLevelProtection()
        {
            string[][] rows;
            // Element zero is the only byte stored.
            PrintChipLevelProtection(m_baChipLevelProtection[0], out rows);
            AppendRangeToLog(rows);
            AppendTextWithStyleToLog(string.Empty, "    --- Chip Level Protection ---");
            AppendTextWithStyleToLog(string.Empty, "");
        }

        /// <summary>
        /// Prints each read SMIF slave as labelled rows with a footer naming the slave. It does
        /// nothing when no slave was read.
        /// </summary>
        private void PrintSmifArrays()
        {
            if (m_baSmifData != null && m_baSmifData.Count > 0)
            {
                string[][] rows;
                foreach (KeyValuePair<string, KeyValuePair<int, byte[]>> slaveNameAndData in m_baSmifData)
                {
                    PrintSmifSlaveArray(slaveNameAndData.Value.Value, slaveNameAndData.Value.Key, out rows);
                    AppendRangeToLog(rows);
                    AppendTextWithStyleToLog(string.Empty, "    --- SMIF " +  slaveNameAndData.Key + " ---");
                    AppendTextWithStyleToLog(string.Empty, "");
                }
            }
        }

        /// <summary>
        /// Routes each slave buffer through PrintFlashArray_Del. During ReadToHex that is
        /// HexDumpFlashArray, which writes the whole slave as one record at its start address when
        /// any byte is non-zero.
        /// </summary>
        private void HexDumpSmifArrays()
        {
            if (m_baSmifData != null && m_baSmifData.Count > 0)
            {
                foreach (KeyValuePair<string, KeyValuePair<int, byte[]>> slaveNameAndData in m_baSmifData)
                {
                    // An empty name keeps these buffers from being mistaken for main flash.
                    PrintFlashArray_Del(slaveNameAndData.Value.Value, -1, "", slaveNameAndData.Value.Value.Length, 0, slaveNameAndData.Value.Key);
                }
            }
        }


        /// <summary>
        /// Prints each eFuse sector as one byte per bit, through PrintFlashArray_Del so it works
        /// for both log and hex output. The print address is the eFuse base plus the byte offset
        /// times eight, converting back to bit addresses.
        /// </summary>
        private void PrintEfuseArrays()
        {
            if (m_baEfuseData != null && m_baEfuseData.Count > 0)
            {
                BitArray bitArray;
                byte[] eFuse;
                int i;

                foreach (KeyValuePair<string, KeyValuePair<uint, byte[]>> nameAndData in m_baEfuseData)
                {
                    // BitArray takes bits from byte zero upward, least significant bit first
                    // within each byte. Example: 0x05 expands to 1, 0, 1, 0, 0, 0, 0, 0.
                    bitArray = new BitArray(nameAndData.Value.Value);
                    // One output byte per bit, so a 2-byte sector becomes 16 bytes.
                    eFuse = new byte[nameAndData.Value.Value.Length * 8];

                    i = -1;
                    foreach (bool bit in bitArray)
                    {
                        eFuse[++i] = bit ? (byte)1 : (byte)0;
                    }

                    string eFuseName = string.Format("eFuse {0}", nameAndData.Key);
                    // The whole sector is one block, so HexDumpFlashArray writes it as a single
                    // record.
                    PrintFlashArray_Del(eFuse, -1, eFuseName, eFuse.Length, 1, CyMemParser.PSOC6_EFUSE_ADDR + (nameAndData.Value.Key * 8));
                }
            }
        }

        #endregion 

        #region Patch

        /// <summary>
        /// Patch flow: identify, load hex, check compatibility, rewrite differing internal flash
        /// rows, then confirm main flash with the row checksum against the hex checksum. Differing
        /// SMIF pages are then rewritten, and a warning is given for eFuse. A checksum mismatch
        /// ends with "Patch Failed"; SMIF errors set rc to -1 without throwing.
        /// </summary>
        public override int Patch()
        {
            int rc;
            string sKeySummary;

            try{
                UpdateIGenProg(2, MSG_DEVICE_ID_CHECK);

                // Identify the chip
                int iFlashSize;
                // The flash size limits both patching and the checksum window for main flash.
                rc = IdentifyChip(ID_TYPE.SILICON_ID, out iFlashSize);
                if (!SUCCEEDED(rc)){
                    throw new Exception();
                }

                AppendTextWithStyleToLog(string.Empty,
                    string.Format(MSG_UNCHECKED_SECTION_SKIPPED_FOR, "Patch"), false, LogRowType.Note);

                // Check whether hex file is loaded or not
                int iHexSize;
                // Patching compares against the hex, so the file must load.
                rc = pp.HEX_ReadFile(m_sHexFile, out iHexSize, out m_lastError);
                if (!SUCCEEDED(rc)){
                    throw new Exception();
                }

                // check whether the hex file matches device
                bool result;
                rc = CheckHexAndDeviceCompatibility(out result);
                if (!SUCCEEDED(rc)) {
                    throw new Exception();
                }

                if (!result) {
                    throw new ApplicationException();
                }

                // Verify main flash by checksum (low 16 bits)
                bool isCalcChecksumForMain =
                    !CyMemParser.IsMemListScanned(m_memDescrList) ||
                     CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash) ||
                     CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.WFlash) ||
                     CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SFlash);
                // Internal patching runs when the list is unscanned or any internal region is
                // selected.
                if (isCalcChecksumForMain)
                {
                    // Rewrites mismatching rows region by region before the checksum check.
                    PatchInternalFlash(iFlashSize);

                    if (!CyMemParser.IsMemListScanned(m_memDescrList) ||
                         CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash))
                    {

                        AppendTextWithStyleToLog(string.Empty, "Doing Checksum");

                        uint cs;
                        // Only main flash is checksummed, summing rows present in the hex.
                        rc = CheckSumFlashInternal(out cs, iFlashSize, 0xffff, true);
                        if (!SUCCEEDED(rc)) {
                            throw new Exception();
                        }

                        short hexChecksum;
                        rc = pp.HEX_ReadChecksum(out hexChecksum, out m_lastError);
                        if (!SUCCEEDED(rc))
                        {
                            throw new Exception();
                        }

                        UInt16 newHexChecksum = (UInt16)hexChecksum;

                        // Masked device sum against the unsigned hex checksum. A difference throws
                        // ApplicationException.
                        if (cs != newHexChecksum){
                            AppendTextWithStyleToLog(string.Empty, "Checksum Failed");
                            throw new ApplicationException();
                        }
                    }
                }

                // Patch SMIF memory
                bool isPatchSmifAndSelectedInProjectSetting = CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SmifBlock);
                if (isPatchSmifAndSelectedInProjectSetting)
                {
                    // get smif data
                    List<CyMemSmifSlave> smifSlaves;
                    List<SortedList<int, byte[]>> smifData;

                    // SMIF patching needs the hex data per slave.
                    rc = SmifPrepare(out smifSlaves, out smifData, true);
                    if (SUCCEEDED(rc))
                    {
                        m_lastError = string.Empty;
                        rc = PatchSmifInternal(smifSlaves, smifData);
                        if (!SUCCEEDED(rc))
                        {
                            if (string.IsNullOrEmpty(m_lastError))
                            {
                                m_lastError = "Unknown error patching SMIF data";
                                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                            }

                            // A failed SMIF patch makes the result -1, but the target is still
                            // released and the eFuse warning still logged.
                            rc = -1;
                        }
                    }
                    else
                    {
                        // A failed prepare also yields -1 without throwing.
                        rc = -1;
                    }

                    SmifReleaseTarget();
                }

                bool isEfusePatch = CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.eFuseBlock);
                if (isEfusePatch)
                {
                    // eFuse selection only produces a warning; it does not change rc.
                    AppendTextWithStyleToLog(string.Empty, "Patch is not supported for eFuse memory",
                                                           false, LogRowType.Warning); 
                }

                // The success line is printed only when no SMIF step failed.
                if (SUCCEEDED(rc))
                {
                    sKeySummary = "Patch Succeeded";
                    AppendTextWithStyleToLog(string.Empty, sKeySummary);
                }

                return rc;
            }
            catch (ApplicationException){
                // Checksum mismatch and compatibility failures end here with a fixed summary.
                sKeySummary = "Patch Failed";
                rc = -1;
            }
            catch (Exception){
                sKeySummary = FormatErrorMsg();
                rc = -1;
            }

            AppendTextWithStyleToLog(string.Empty, sKeySummary, false, LogRowType.Error);
            return rc;
        }

        /// <summary>
        /// Patches selected internal regions in the order main, WFlash, SFlash, returning the first
        /// failing status. Main flash is included when the list is unscanned.
        /// </summary>
        private int PatchInternalFlash(int mainFlashSize)
        {
            int rc = 0;

            if (!CyMemParser.IsMemListScanned(m_memDescrList)
             || CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.Flash))
            {
                rc = PatchMainFlashAndLogStatus(mainFlashSize);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.WFlash))
            {
                rc = PatchWFlashAndLogStatus();
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            if (CyMemParser.IsCyMemSelected(m_memDescrList, CyMemType.SFlash))
            {
                rc = PatchSFlashAndLogStatus();
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            return rc;
        }

        /// <summary>
        /// Wrappers choose address, size and size limit. Main flash uses the identified size; the
        /// others use the full region size.
        /// </summary>
        private int PatchMainFlashAndLogStatus(int mainFlashSize)
        {
            return PatchRegionAndLogStatus(MAIN_FLASH_NAME,
                (int)FlashRegionAddress.MAIN_MAIN, (int)FlashRegionSize.MAIN_MAIN,
                mainFlashSize);
        }

        private int PatchWFlashAndLogStatus()
        {
            return PatchRegionAndLogStatus(WFLASH_NAME,
                (int)FlashRegionAddress.WORK_WORK, (int)FlashRegionSize.WORK_WORK,
                (int)FlashRegionSize.WORK_WORK);
        }

        private int PatchSFlashAndLogStatus()
        {
            return PatchRegionAndLogStatus(SFLASH_NAME,
                (int)FlashRegionAddress.SUPE_SUPE, (int)FlashRegionSize.SUPE_SUPE,
                (int)FlashRegionSize.SUPE_SUPE);
        }

        /// <summary>
        /// Runs PatchRegion and logs the totals of matching and rewritten rows. A failure returns
        /// before any summary is printed.
        /// </summary>
        private int PatchRegionAndLogStatus(string name, int address, int size, int sizeLimit)
        {
            AppendTextWithStyleToLog(string.Empty, string.Format("Patching of {0} Started...", name));

            int matchedBlocks, distinctBlocks;
            int rc = PatchRegion(address, size, sizeLimit, out matchedBlocks, out distinctBlocks);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            AppendTextWithStyleToLog(string.Empty, string.Format("Patching of {0} Succeeded", name));

            // Total is the number of hex rows compared before the size limit stopped the loop.
            int totalBlocks = matchedBlocks + distinctBlocks;

            AppendTextWithStyleToLog(string.Empty, " Total           : " + FormatNumber(totalBlocks, 4));
            AppendTextWithStyleToLog(string.Empty, m_LogHeaderSeparatorSmall);
            AppendTextWithStyleToLog(string.Empty, " Distinct  Blocks: " + FormatNumber(distinctBlocks, 4));
            AppendTextWithStyleToLog(string.Empty, " Matched   Blocks: " + FormatNumber(matchedBlocks, 4));

            return rc;
        }

        /// <summary>
        /// For each hex row in the region, PSoC6_VerifyRowFromHex compares it with the device. A
        /// differing row is read from the hex and written to the device row at (address - main
        /// start) / row size. Counts are returned for the summary, and the loop stops once
        /// sizeLimit bytes of rows were handled.
        /// </summary>
        private int PatchRegion(int address, int size, int sizeLimit, out int matchedBlocks, out int distinctBlocks)
        {
            matchedBlocks = distinctBlocks = 0;

            int iRowCount, iRowSize;
            int rc = PSoC6_GetMainFlashInfo(out iRowCount, out iRowSize);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            int startRow, endRow;
            // Same hex-row bounds as programming, so the rows patched are the rows programming
            // would cover.
            rc = HEX_GetRegionBounds(address, size, iRowSize, out startRow, out endRow);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            int totalBlocks = endRow - startRow + 1;
            for (int iRow = startRow; iRow <= endRow; iRow++)
            {
                int iRowAddress;
                rc = pp.HEX_GetRowAddress(iRow, out iRowAddress, out m_lastError);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }

                int doesRowMatch;
                // Zero means the device row differs from the hex row.
                rc = pp.PSoC6_VerifyRowFromHex(iRow, out doesRowMatch, out m_lastError);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }

                // Differing rows are counted even when their hex data cannot be turned into a byte
                // array.
                if (doesRowMatch == 0)
                {
                    distinctBlocks++;

                    object readRow;
                    // The hex bytes for the whole row come from pp's buffer at the row address.
                    rc = pp.HEX_ReadData(iRowAddress, iRowSize, out readRow, out m_lastError);
                    if (!SUCCEEDED(rc))
                    {
                        return rc;
                    }

                    // PSoC 6 works with multilevel flash architecture so once programmed then required erase all Hex File data
                    byte[] bRowData = readRow as byte[];
                    // A fresh row-sized buffer receives exactly iRowSize hex bytes.
                    byte[] bRowDataToWrite = new byte[iRowSize];
                    if (bRowData != null)
                    {
                        for (int i = 0; i < iRowSize; i++)
                        {					
                            bRowDataToWrite[i] = bRowData[i];
                        }

                        // program
                        int rowIdx = (iRowAddress - (int)FlashRegionAddress.PSOC3_MAIN_START) / iRowSize;
                        // Written with PSoC6_WriteRow at the device row index. Example: an address
                        // 1536 above the main start with 512-byte rows goes to row 3.
                        rc = pp.PSoC6_WriteRow(rowIdx, bRowDataToWrite, out m_lastError);
                        if (!SUCCEEDED(rc))
                        {
                            return rc;
                        }
                    }
                }
                else
                {
                    matchedBlocks++;
                }

                int completedBlocks = iRow - startRow + 1;
                UpdateProgressBar(completedBlocks, totalBlocks);
                // The same size limit as programming: with 512-byte rows and a 2048-byte limit,
                // four rows are handled.
                if ((completedBlocks) * iRowSize >= sizeLimit)
                {
                    break;
                }
            }

            return rc;
        }

        /// <summary>
        /// Perform "patch" operation for SMIF devices specified by address ranges
        /// </summary>
        /// <param name="smifSlaves">SMIF device memories with all required info</param>
        /// <returns></returns>
        private int PatchSmifInternal(List<CyMemSmifSlave> smifSlaves, List<SortedList<int, byte[]>> smifData)
        {
            // Two phases. First it reads device data for each hex block in chunks and compares it
            // page by page (ProgramSize), collecting the hex bytes of every differing page keyed
            // by address. Then it re-initialises for erase and passes the collected pages to
            // SmifPatchSectors twice, to erase and then program. Totals are logged on success;
            // empty input returns -1.
            int rc;

            // Empty input is an error here, unlike program and verify.
            if (smifSlaves == null || smifSlaves.Count == 0 || smifData == null || smifData.Count == 0)
            {
                return -1;
            }

            // The comparison phase initialises the loader with the verify stage.
            UpdateProgressBar(0, 1);

            // InitBegin
            rc = SmifInit(smifSlaves[0].AddrStart, (int)SMIF_Stage.SMIF_VERIFY, FL_DEF_API_TIMEOUT, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                return rc;
            }

            // Counts pages compared across all slaves; matched pages are this total minus
            // differing pages.
            int totalBlocks = 0;
            // Keyed by page address; each page compared once contributes at most one entry.
            Dictionary<int, byte[]> distinctPages = new Dictionary<int, byte[]>(); 

            for (int slaveIdx = 0; slaveIdx < smifSlaves.Count; slaveIdx++)
            {
                if (smifData.Count <= slaveIdx || 0 == smifData[slaveIdx].Count)
                {
                    continue; // skip because no data for this slave
                }

                CyMemSmifSlave slaveMemory = smifSlaves[slaveIdx];
                int totalBytes = GetSmifTotalByteCount(smifData[slaveIdx]);
                int completedBytes = 0;
                UpdateProgressBar(completedBytes, totalBytes);

                // acquire data from hex file for each slave
                foreach (KeyValuePair<int, byte[]> blockPair in smifData[slaveIdx])
                {
                    int startAddress = blockPair.Key;
                    // Inclusive end address, as in programming.
                    int endAddress = startAddress + blockPair.Value.Length - 1;
                    // Chunk size resets per block and shrinks to fit what is left.
                    int readBulk = SMIF_READ_BULK_SIZE;
                    int processedBytes = 0;
                    // Pages are compared at the program size, which is also the unit later erased
                    // and rewritten.
                    int rowSize = slaveMemory.DeviceConfig.ProgramSize;
                    string log = "Comparing mapped data of SMIF " + GetSmifSlaveNameForLog(slaveIdx) + " at range "
                                + GetAddrRangeForLog(startAddress, endAddress);

                    // start log
                    AppendTextWithStyleToLog(string.Empty, log + " Started...");

                    // handle multiple byte blocks included into one SMIF-slave
                    for (int addr = startAddress; addr <= endAddress; addr += readBulk)
                    {
                        // Let last bulk size be adjusted
                        while (readBulk > blockPair.Value.Length - processedBytes)
                        {
                            // Halving example: a 12288-byte block reads 8192, then 4096.
                            readBulk = readBulk >> 1;
                        }
                        // Raising to the page size lets the chunk be split into whole pages below.
                        if (readBulk < rowSize)
                        {
                            readBulk = rowSize;
                        }

                        // read current smif device data
                        byte[] readBytes;
                        // The device's current bytes come through DAP reads of the mapped range.
                        rc = SmifReadPage(addr, readBulk, out readBytes, out m_lastError);
                        if (!SUCCEEDED(rc))
                        {
                            AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                            return rc;
                        }

                        // distinct bulk data by pages
                        for (int pageIdx = 0; pageIdx < readBytes.Length / rowSize; pageIdx++)
                        {
                            // Example: an 8192-byte chunk with 256-byte pages gives 32 pages added
                            // to the total.
                            totalBlocks++;
                            // Offset of this page within the chunk; added to addr to get its
                            // mapped address.
                            int byteOffset = pageIdx * rowSize;
                            int currPageAddress = addr + byteOffset;

                            // compare data, guess palce to start next page from HEX
                            for (int b = 0; b < rowSize; b++)
                            {
                                // Index into the device bytes just read.
                                int currReadAddr = byteOffset + b;
                                // Index into the hex block, from the page address relative to the
                                // block start.
                                int currStaticAddr = currPageAddress - startAddress + b;

                                // The first differing byte marks the whole page and stops
                                // comparing it.
                                if (readBytes[currReadAddr] != blockPair.Value[currStaticAddr])
                                {
                                    // add data
                                    byte[] currPage = new byte[rowSize];
                                    // currStaticAddr - b is the page's first byte in the hex
                                    // block, so the full page of hex data is copied.
                                    Array.Copy(blockPair.Value, currStaticAddr - b, currPage, 0, rowSize);
                                    distinctPages.Add(currPageAddress, currPage);
                                    break;
                                }
                            }
                        }

                        // progress
                        processedBytes += readBulk;
                        completedBytes += readBulk;
                        UpdateProgressBar(completedBytes, totalBytes);
                        UpdateIGenProg(5, string.Format(" Compared {0} of {1} blocks (SMIF {2})", completedBytes, totalBytes, GetSmifSlaveNameForLog(slaveIdx)));
                    }
                }
            }

            // patch data marked as distinct
            if (distinctPages.Count > 0)
            {
                // The write phase runs only when some page differs; otherwise only the totals are
                // logged.
                UpdateProgressBar(0, 1);
                AppendTextWithStyleToLog(string.Empty, "Patching mapped SMIF data...");

                // InitBegin
                rc = SmifInit(smifSlaves[0].AddrStart, (int)SMIF_Stage.SMIF_ERASE, FL_DEF_API_TIMEOUT, out m_lastError);
                // A new initialisation with the erase stage precedes both SmifPatchSectors passes.
                if (!SUCCEEDED(rc))
                {
                    AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                    return rc;
                }

                // erase
                rc = SmifPatchSectors(distinctPages, smifSlaves, true); 
                // The erase pass must succeed before the program pass runs.
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }

                // program
                rc = SmifPatchSectors(distinctPages, smifSlaves, false);
                // The program pass writes the same runs that were just erased.
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }
            }

            // Analize all SMIF slaves
            if (SUCCEEDED(rc))
            {
                // Matched pages are all compared pages minus the differing ones.
                int mathedBlocks = totalBlocks - distinctPages.Count;

                AppendTextWithStyleToLog(string.Empty, " Total           : " + FormatNumber(totalBlocks, 4));
                AppendTextWithStyleToLog(string.Empty, m_LogHeaderSeparatorSmall);
                AppendTextWithStyleToLog(string.Empty, " Distinct  Blocks: " + FormatNumber(distinctPages.Count, 4));
                AppendTextWithStyleToLog(string.Empty, " Matched   Blocks: " + FormatNumber(mathedBlocks, 4));
            }

            return rc;
        }

        /// <summary>
        /// Patch "distinctPages" address space according to corresponding memory descriptors("smifSlaves")
        /// </summary>
        /// <param name="distinctPages">Differend data acuired from HEX and Device</param>
        /// <param name="smifSlaves">Descriptors of memeory to be patched</param>
        /// <param name="isEraseOp">true - "erase"
        ///                         false - "program</param>
        /// <returns>0  - success
        ///          -1 - failed (see GetLastError())</returns>
        private int SmifPatchSectors(Dictionary<int, byte[]> distinctPages, List<CyMemSmifSlave> smifSlaves, bool isEraseOp)
        {
            // Groups differing pages into runs that are contiguous, belong to one slave, and are
            // no longer than SMIF_PATCH_BULK_SIZE. Each run is then erased or programmed with one
            // call. Pages outside every slave are skipped. The first failing call logs and returns
            // -1. Progress is counted in pages only for the program pass.
            int rc = 0;

            // multiple byte blocks are connected into one SMIF-slave
            int appliedBlocks = 0;
            // -1 means no run has started. A run's start is set when its first page is added.
            int currPageStart = -1;
            int currMemorySectIdx = -1;
            int currPageSize = -1;
            List<byte> currPage = new List<byte>();
            // Pages are taken in the dictionary's enumeration order. A run continues only while
            // each page starts where the previous one ended.
            foreach (KeyValuePair<int, byte[]> pageAddressWithData in distinctPages)
            {
                // check address is SMIF
                int currPageAddress = pageAddressWithData.Key;
                byte[] currPageData = pageAddressWithData.Value;
                int slvIdx = -1;
                int slvIdxCounter;
                // Finds the slave whose inclusive range holds the page; the last matching slave is
                // kept.
                for (slvIdxCounter = 0; slvIdxCounter < smifSlaves.Count; slvIdxCounter++)
                {
                    // Both bounds are inclusive, matching AddrStart and AddrEnd.
                    if (currPageAddress >= smifSlaves[slvIdxCounter].AddrStart && currPageAddress <= smifSlaves[slvIdxCounter].AddrEnd)
                    {
                        slvIdx = slvIdxCounter;
                    }
                }

                // Pages outside every slave are skipped without error.
                if (-1 == slvIdx)
                {
                    continue;
                }

                // handle page for defined smif memory data
                bool isNewMemory = -1 != currPageStart && currPageStart != currPageAddress - currPage.Count;
                // The run is flushed before adding the page when the slave changes, when the run
                // has reached the bulk size, or when a gap appears.
                if ((0 != currPage.Count && slvIdx != currMemorySectIdx) ||
                    (currPage.Count >= SMIF_PATCH_BULK_SIZE || isNewMemory))
                {
                    // Erase uses the run's start and length; program sends the gathered bytes.
                    rc = isEraseOp ? SmifEraseSector(currPageStart, currPage.Count, FL_DEF_API_TIMEOUT, out m_lastError)
                                   : SmifProgramPage(currPageStart, currPage.Count, currPage.ToArray(), FL_DEF_API_TIMEOUT, out m_lastError);
                    if (!SUCCEEDED(rc))
                    {
                        AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                        rc = -1;
                        return rc;
                    }

                    // progress
                    if (!isEraseOp)
                    {
                        // Page count is bytes divided by the page size of the run's slave.
                        appliedBlocks += currPage.Count / currPageSize;
                        UpdateProgressBar(appliedBlocks, distinctPages.Count);
                        UpdateIGenProg(5, string.Format(" Patched {0} of {1} blocks (SMIF {2})", appliedBlocks, distinctPages.Count, GetSmifSlaveNameForLog(slvIdx)));
                    }

                    // next page
                    currPage.Clear();
                }

                // add new data
                if (0 == currPage.Count)
                {
                    // A new run starts at this page's address.
                    currPageStart = currPageAddress; // first address in current page 
                }
                currPage.AddRange(currPageData);
                currMemorySectIdx = slvIdx;
                // The page size is kept for converting the run's length to a page count at flush
                // time.
                currPageSize = smifSlaves[slvIdx].DeviceConfig.ProgramSize;
            }

            // handle last data block
            if (currPage.Count > 0)
            {
                // The remaining run is flushed after the loop, with the same erase or program
                // choice.
                rc = isEraseOp ? SmifEraseSector(currPageStart, currPage.Count, FL_DEF_API_TIMEOUT, out m_lastError)
                               : SmifProgramPage(currPageStart, currPage.Count, currPage.ToArray(), FL_DEF_API_TIMEOUT, out m_lastError);
                if (!SUCCEEDED(rc))
                {
                    AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                    rc = -1;
                    return rc;
                }

                // Last-run progress is counted in pages.
                appliedBlocks += currPage.Count / currPageSize;
                UpdateProgressBar(appliedBlocks, distinctPages.Count);

                if (!isEraseOp)
                {
                    UpdateIGenProg(5, string.Format(" Patched {0} of {1} blocks (SMIF {2})", appliedBlocks, currPage.Count, GetSmifSlaveNameForLog(currMemorySectIdx)));
                }
            }

            return rc;
        }

        /// <summary>
        /// Reader callback handed to CyMemParser during scanning. It reads size bytes at addr
        /// through DAP_ReadIOBytes and returns the object and message unchanged.
        /// </summary>
        private int ReadData(int addr, int size, out object data, out string lastErr)
        {
            // The third argument is passed as 0 in every DAP byte read of this class.
            int rc = pp.DAP_ReadIOBytes(addr, size, 0, out data, out lastErr);
            return rc;
        }

        #endregion // Patch

        #region Scan memory sections

        /// <summary>
        /// Identifies the chip, then asks CyMemParser to build the memory list for this family from
        /// the device, using ReadData for memory access and the flash size. Any failure gives -1;
        /// an exception also logs FormatErrorMsg.
        /// </summary>
        public override int ScanMemListFromDevice(out List<CyMemBase> memTypesList)
        {
            memTypesList = new List<CyMemBase>();
            int rc, iFlashSize;
            try
            {
                rc = IdentifyChip(ID_TYPE.SILICON_ID, out iFlashSize);
                if (!SUCCEEDED(rc))
                {
                    return -1;
                }

                CyMemParser memParser = new CyMemParser(pp);
                // Creator mode is passed through to the parser.
                rc = memParser.GetMemListFromDevice(LibraryCommon.PSOC6_FAMILY_CODE, iFlashSize, this.ReadData, m_bCreatorMode, out memTypesList, out m_lastError);
                if(!SUCCEEDED(rc))
                {
                    return -1;
                }
            }
            catch
            {
                rc = -1;
                string sMessage = FormatErrorMsg();

                AppendTextWithStyleToLog(string.Empty, sMessage, false, LogRowType.Error);
            }

            return rc;
        }

        #endregion

        #region helpers

        /// <summary>
        /// Defines memory type for specified address
        /// </summary>
        /// <param name="addr">Address type to be identified</param>
        /// <returns></returns>
        private CyMemType GetMemTypeByAddr(UInt64 addr)
        {
            // Returns the memory type whose half-open range contains addr, checking main, WFlash,
            // SFlash, SMIF, eFuse protection and eFuse custom data in that order. NotDefined is
            // returned for anything else.
            CyMemType memType = CyMemType.NotDefined;

            // Lower bound inclusive, upper bound exclusive: an address equal to MAIN_TOP is not
            // main flash.
            if (addr >= (ulong)FlashRegionAddress.MAIN_MAIN && addr < (ulong)FlashRegionAddress.MAIN_TOP) // MAIN_FLASH
            {
                memType = CyMemType.Flash;
            }
            else if (addr >= (ulong)FlashRegionAddress.WORK_WORK && addr < (ulong)FlashRegionAddress.WORK_TOP) // WFLASH
            {
                memType = CyMemType.WFlash;
            }
            else if (addr >= (ulong)FlashRegionAddress.SUPE_SUPE && addr < (ulong)FlashRegionAddress.SUPE_TOP) // SFLASH
            {
                memType = CyMemType.SFlash;
            }
            else if (addr >= (ulong)FlashRegionAddress.SMIF_SMIF && addr < (ulong)FlashRegionAddress.SMIF_TOP) // SMIF
            {
                memType = CyMemType.SmifBlock;
            }
            else if (addr >= (ulong)EFuseRegionAddress.PROT_PROT && addr < (ulong)EFuseRegionAddress.PROT_TOP)  // efuse protection
            {
                memType = CyMemType.eFuseProt;
            }
            else if (addr >= (ulong)EFuseRegionAddress.CUST_CUST && addr < (ulong)EFuseRegionAddress.CUST_TOP)  // efuse custom data
            {
                memType = CyMemType.eFuseCustomData;
            }

            return memType;
        }

        /// <summary>
        /// Finds a flash-loader algorithm by name in FlashLoaders\AlgoList.xml next to the
        /// executing assembly. It returns its file path and RAM address and size from the Path,
        /// RamAddr and RamSize attributes. Each failure sets m_lastError and returns -1. A name not
        /// found leaves the path empty, so the final existence check fails.
        /// </summary>
        private int ParseAlgoProps(string algoName, out string algoPath, out int ramBase, out int ramSize)
        {
            ramBase = ramSize = 0;
            algoPath = string.Empty;

            try
            {
                // The description file is located relative to the assembly file, not the working
                // directory.
                string assemblyLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
                if (string.IsNullOrEmpty(assemblyLocation))
                {
                    m_lastError = "Algorithms not found: Cannot get executing assembly location";
                    return -1;
                }

                assemblyLocation = Path.GetDirectoryName(assemblyLocation);
                if (string.IsNullOrEmpty(assemblyLocation))
                {
                    m_lastError = "Algorithms not found: Cannot get location directory";
                    return -1;
                }

                // The path is built with a backslash subfolder, as the file lives under
                // FlashLoaders.
                string algoListFile = Path.Combine(assemblyLocation, "FlashLoaders\\AlgoList.xml");
                if (!File.Exists(algoListFile))
                {
                    m_lastError = string.Format("Algorithms description file is not found: {0}.", algoListFile);
                    return -1;
                }

                try
                {
                    XmlDocument xmlAlgList = new XmlDocument();
                    // A null XmlResolver stops the document load from fetching external resources
                    // such as DTDs.
                    xmlAlgList.XmlResolver = null;
                    xmlAlgList.Load(algoListFile);
                    // XPath lookup by Name attribute; the first matching AlgoInfo element is used.
                    XmlNode xmlAlgNode = xmlAlgList.SelectSingleNode(string.Format("//AlgoInfo[@Name='{0}']", algoName));
                    if (xmlAlgNode != null && null != xmlAlgNode.Attributes)
                    {
                        // The loader path is relative to the assembly directory.
                        algoPath = Path.Combine(assemblyLocation, xmlAlgNode.Attributes["Path"].Value);

                        // Int32Converter also accepts hexadecimal text with a 0x prefix, so
                        // addresses can be written in hex.
                        TypeConverter stringToInt = new Int32Converter();
                        ramBase = (int)stringToInt.ConvertFromString(xmlAlgNode.Attributes["RamAddr"].Value);
                        ramSize = (int)stringToInt.ConvertFromString(xmlAlgNode.Attributes["RamSize"].Value);
                    }
                }
                catch (Exception ex)
                {
                    m_lastError = string.Format("Exception parsing algorithms description file: {0}.", ex);
                    AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Warning);
                    return -1;
                }

                // Also catches a name that was not found, since algoPath then stays empty.
                if (!File.Exists(algoPath))
                {
                    m_lastError = string.Format("Algorithms not found: {0}.", algoPath);
                    return -1;
                }
            }
            catch (Exception ex)
            {
                // Outer catch covers path and file-system exceptions.
                m_lastError = string.Format("Error loading algorithms: {0}.", ex);
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Variant that returns only slave descriptors; the data list is discarded and hex data is
        /// not read.
        /// </summary>
        private int SmifPrepare(out List<CyMemSmifSlave> smifSlaves)
        {
            List<SortedList<int, byte[]>> smifData;
            return SmifPrepare(out smifSlaves, out smifData);
        }

        /// <summary>
        /// Selects usable SMIF slaves: selected, memory-mapped, without major errors and without
        /// SFDP detection. With getDataFromHex, each kept slave needs hex data, added to an
        /// index-aligned data list. When slaves remain, it loads the SMIF loader, sets its RAM area
        /// and prepares the target. No slaves returns 0 without touching the target.
        /// </summary>
        private int SmifPrepare(out List<CyMemSmifSlave> smifSlaves, out List<SortedList<int, byte[]>> smifData, bool getDataFromHex = false)
        {
            smifSlaves = new List<CyMemSmifSlave>();
            smifData = new List<SortedList<int, byte[]>>();
            int rc;

            // A missing SMIF block yields empty lists and success.
            CyMemBase memSmifGroup = CyMemParser.GetCyMem(m_memDescrList, CyMemType.SmifBlock);
            if (null == memSmifGroup)
            {
                return 0;
            }

            int flashRowCount, flashRowSize;
            // The internal flash row size sets the row granularity used to collect hex data for
            // slaves.
            pp.PSoC6_GetFlashInfo(out flashRowCount, out flashRowSize, out m_lastError);

            // get subset memory described to be programmed
            for (int i = 0; i < memSmifGroup.SectorsList.Count; i++)
            {
                CyMemSmifSlave slave = memSmifGroup.SectorsList[i] as CyMemSmifSlave;
                // Skipped slaves take no index in either list, which keeps the two lists aligned.
                if (null == slave || !slave.Selected || slave.HasMajorErrors
                    || !slave.FlagMemoryMapped || slave.FlagDetectSfdp)
                {
                    continue;
                }

                if (getDataFromHex)
                {
                    // get slave data
                    SortedList<int, byte[]> slaveData;
                    // Collects the slave's hex data as contiguous blocks keyed by start address.
                    rc = HexBlockInfo(slave.AddrStart, slave.AddrEnd, flashRowSize, out slaveData);
                    if (!SUCCEEDED(rc))
                    {
                        string log = string.Format("Skipped SMIF Slave{0}: Failed getting HEX data", i);
                        if (!string.IsNullOrEmpty(m_lastError))
                        {
                            log += Environment.NewLine + m_lastError;
                        }
                        AppendTextWithStyleToLog(string.Empty, log, false, LogRowType.Warning);
                        continue;
                    }

                    // A slave with no hex data is skipped with a warning, so later passes never
                    // see empty slaves.
                    if (null == slaveData || 0 == slaveData.Count)
                    {
                        string log = string.Format("Skipped SMIF Slave{0}: no HEX data found", i);
                        AppendTextWithStyleToLog(string.Empty, log, false, LogRowType.Warning);
                        continue;
                    }  

                    // Data is added before the slave, keeping both lists at the same index.
                    smifData.Add(slaveData);
                }

                smifSlaves.Add(slave);
            }

            // Without usable slaves the loader is not loaded; callers then get empty lists and
            // return early.
            if (smifSlaves.Count == 0)
            {
                return 0;
            }

            // prepare target mcu
            string flashLoaderPath;
            int flRamAddress, flRamSize;

            // The loader alias selects the SMIF algorithm entry in the description file.
            rc = ParseAlgoProps(FL_SMIF_LOADER_ALIASE, out flashLoaderPath, out flRamAddress, out flRamSize);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // Loader ELF, RAM area and target preparation must happen in this order before any
            // SMIF API call.
            rc = pp.FL_LoadElf(flashLoaderPath, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // The loader's RAM window comes from the description file.
            rc = pp.FL_SetRamForAlgorithms(flRamAddress, flRamSize, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // After preparing, the target runs the loader until SmifReleaseTarget.
            rc = pp.FL_PrepareTarget(false, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            return rc;
        }

        /// <summary>
        /// Get information whether data exist in at least one row from certain address block
        /// This function splits big Hex block (consisting of many rows) to list of small blocks and address
        /// </summary>
        /// <param name="addressStart">First address to acknowledge</param>
        /// <param name="addressEnd">Last address to acknowledge</param>
        /// <param name="rowSize">Row size to look for</param>
        /// <param name="hexData">Information about block data and address. If address is not in list then it can be ignored by SMIF(false treats as empty)</param>
        /// <returns></returns>
        private int HexBlockInfo(int addressStart, int addressEnd, int rowSize, out SortedList<int, byte[]> hexData)
        {
            // Gathers hex rows whose whole row lies inside [addressStart, addressEnd] and merges
            // adjacent rows into blocks keyed by start address. A new block starts wherever the
            // next row does not follow directly. Example with 512-byte rows at A, A+512 and
            // A+2048: data from A up to A+2047 goes to block A, and a new block starts at A+2048.
            SortedList<int, List<byte>> hexDataToBuff = new SortedList<int, List<byte>>();
            hexData = new SortedList<int, byte[]>();

            int hexRowCount = 0;
            // The total hex row count bounds the scan; a failure returns its status.
            int rc = pp.HEX_GetRowsCount(out hexRowCount, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // map all rows
            Stack<int> allHexRows = new Stack<int>();
            // Rows are pushed from the last index down, so popping yields rows in hex-row index
            // order.
            for (int row = hexRowCount - 1; row >= 0; --row)
            {
                int addr;
                if (!SUCCEEDED(pp.HEX_GetRowAddress(row, out addr, out m_lastError)))
                {
                    return rc;
                }

                // The row must fit entirely: addr + rowSize may not pass addressEnd + 1.
                if (addr >= addressStart && addr + rowSize <= addressEnd + 1)
                {
                    allHexRows.Push(addr);
                }
            }

            // combine all rows to block description
            if (allHexRows.Count == 0)
            {
                // No rows in range gives an empty result with a successful status.
                return rc;
            }

            // The first popped row starts the first block.
            int dataStartAddress = allHexRows.Peek();
            object buff = null;
            while (allHexRows.Count != 0)
            {
                int rowAddr = allHexRows.Pop();
                // Data is fetched up to the next row's address, or to the row end limited by the
                // slave end for the last row.
                int nextRowAddr = allHexRows.Count > 0 ? allHexRows.Peek() : Math.Min(rowAddr + rowSize, addressEnd + 1);

                // Range ends are inclusive, hence nextRowAddr - 1.
                rc = pp.HEX_GetDataInRange((uint)rowAddr, (uint)nextRowAddr - 1, out buff, out m_lastError);
                if (!SUCCEEDED(rc))
                {
                    return rc;
                }

                byte[] rowData = buff as byte[];
                // Empty fetches add nothing and do not move the block start.
                if (null != rowData && 0 != rowData.Length)
                {
                    // A block's list is created on first use for its start address.
                    if (!hexDataToBuff.ContainsKey(dataStartAddress))
                    {
                        hexDataToBuff[dataStartAddress] = new List<byte>();
                    }
                    hexDataToBuff[dataStartAddress].AddRange(rowData);

                    // A gap before the next row starts a new block at that row.
                    if (rowAddr + rowSize != nextRowAddr)
                    {
                        // do not accumulate gaps
                        dataStartAddress = nextRowAddr;
                    }
                }
            }

            // convert lists to arrays
            foreach (KeyValuePair<int, List<byte>> pair in hexDataToBuff)
            {
                // Lists become arrays for the SortedList result, keyed in ascending address order.
                hexData[pair.Key] = pair.Value.ToArray();
            }

            return rc;
        }

        /// <summary>
        /// Notify device that it will be released from SMIF algorithms execution
        /// </summary>
        /// <returns></returns>
        private int SmifReleaseTarget()
        {
            // UnInitBegin
            string errTemp;
            // UnInit's result is ignored here; only the release status is returned and logged.
            // Callers release after every SMIF attempt, including failed ones.
            SmifUnInit(0, FL_DEF_API_TIMEOUT, out errTemp); // this call wraps back to "wait for go" state

            // Release target from SMIF programmer algorithms execution
            int rc = pp.FL_ReleaseTarget(false, out errTemp);
            // A failed release is logged with its message or a generic one.
            if (!SUCCEEDED(rc))
            {
                if (string.IsNullOrEmpty(errTemp))
                {
                    errTemp = "Unknown error releasing device from CMSIS algorithms execution";
                }

                AppendTextWithStyleToLog(string.Empty, errTemp, false, LogRowType.Error);
            }

            return rc;
        }

        /// <summary>
        /// Initialize SMIF
        /// </summary>
        /// <param name="address">Address of some SMIF page, to define functionality</param>
        /// <param name="funcCode">CyInit(x) function parameter to define what functionality should become available after Init</param>
        /// <param name="timeout">Operation timeout</param>
        /// <param name="errorMsg">Description if an error occured</param>
        /// <returns></returns>
        private int SmifInit(int address, int funcCode, int timeout, out string errorMsg)
        {
            // Starts the loader for the function code at the given address. Both the call status
            // and the API's return value must report success. The error text adds the expected and
            // returned values when the API value differs, or the call log otherwise. Failure
            // returns -1.
            errorMsg = string.Empty;

            int retValue;
            string logMsg;

            // Passes the address, a zero argument, the stage code and the timeout to
            // FL_ExecCmsisApiInit.
            int rc = pp.FL_ExecCmsisApiInit(address, 0, funcCode, timeout, out retValue, out logMsg);
            if (!SUCCEEDED(rc) || CY_RET_SUCCESS != retValue)
            {
                errorMsg = string.Format("Failed SMIF CMSIS algorithms initialization for address: 0x{0:x8}", address);
                // The address is formatted as eight hex digits in the message.
                if (CY_RET_SUCCESS != retValue)
                {
                    errorMsg += string.Format("\r\n > Expected API result is 0x{0:x8}, but returned result is 0x{1:x8}", CY_RET_SUCCESS, retValue);
                }
                else if (!string.IsNullOrEmpty(logMsg))
                {
                    errorMsg += Environment.NewLine + " > " + logMsg;
                }
                rc = -1;
            }
            return rc;
        }
        
        /// <summary>
        /// Uninitialize SMIF
        /// </summary>
        /// <param name="funcCode">CyStop(x) function parameter</param>
        /// <param name="timeout">Operation timeout</param>
        /// <param name="errorMsg">Description if an error occured</param>
        /// <returns></returns>
        private int SmifUnInit(int funcCode, int timeout, out string errorMsg)
        {
            // Stops the loader function with the given code. Any failure returns -1 with the log
            // appended to the message.
            errorMsg = string.Empty;

            int retValue;
            string logMsg;

            // Both the call status and the API return value are checked.
            int rc = pp.FL_ExecCmsisApiUnInit(funcCode, timeout, out retValue, out logMsg);
            if (!SUCCEEDED(rc) || CY_RET_SUCCESS != retValue)
            {
                errorMsg = "Failed executing \"UnInit\" CMSIS API";
                if (!string.IsNullOrEmpty(logMsg))
                {
                    errorMsg += Environment.NewLine + " > " + logMsg;
                }
                rc = -1;
            }

            return rc;
        }

        /// <summary>
        /// Erase SMIF sector
        /// </summary>
        /// <param name="address">Erase address</param>
        /// <param name="size">Erase size</param>
        /// <param name="timeout">Operation timeout</param>
        /// <param name="errorMsg">Description if an error occured</param>
        /// <returns></returns>
        private int SmifEraseSector(int address, int size, int timeout, out string errorMsg)
        {
            // Erases size bytes at address. The loader's named erase-sector API is preferred when
            // it exists. Otherwise FL_ExecCmsisApiEraseSector is called with the address only, so
            // size is used only by the named API. Either path must report success in both status
            // and API value.
            errorMsg = string.Empty;

            int retValue = 0;
            string logMsg;

            bool cyEraseSectorExists;
            // The query's own failure also selects the fallback path.
            int rc = pp.FL_IsApiExists(FL_CYERASESECTOR_API_NAME, out cyEraseSectorExists, out logMsg);
            if (SUCCEEDED(rc) && false != cyEraseSectorExists)
            {
                // Unused argument slots are passed as -1; only address, size and timeout matter.
                rc = pp.FL_ExecAPI(FL_CYERASESECTOR_API_NAME, address, size, -1, -1, -1, -1,
                                   -1, -1, -1, timeout, null, out retValue, out logMsg);
            }
            else
            {
                // Fallback that takes only the address and timeout.
                rc = pp.FL_ExecCmsisApiEraseSector(address, timeout, out retValue, out logMsg);
            }

            // Failure detail prefers the API value mismatch over the log text.
            if (!SUCCEEDED(rc) || CY_RET_SUCCESS != retValue)
            {
                errorMsg = string.Format("Failed erasing SMIF sector at address: 0x{0:x8}", address);
                if (CY_RET_SUCCESS != retValue)
                {
                    errorMsg += string.Format("\r\n > Expected API result is 0x{0:x8}, but returned result is 0x{1:x8}", CY_RET_SUCCESS, retValue);
                }
                else if (!string.IsNullOrEmpty(logMsg))
                {
                    errorMsg += Environment.NewLine + " > " + logMsg;
                }
                rc = -1;
            }
            return rc;
        }

        /// <summary>
        /// Program data into SMIF device
        /// </summary>
        /// <param name="address">Destination SMIF Page address</param>
        /// <param name="size">Size to be programmed to destination</param>
        /// <param name="data">Data to be programmed</param>
        /// <param name="timeout">Opertion timeout</param>
        /// <param name="errorMsg">Description if an error occured</param>
        /// <returns></returns>
        private int SmifProgramPage(int address, int size, byte[] data, int timeout, out string errorMsg)
        {
            // Writes size bytes from data at address through the loader's program API. Both status
            // and API value must succeed; failure returns -1 with details.
            errorMsg = string.Empty;

            int retValue;
            string logMsg;

            // data must hold at least size bytes; callers build exact-sized arrays or pass
            // gathered runs.
            int rc = pp.FL_ExecCmsisApiProgramPage(address, size, timeout, data, out retValue, out logMsg);
            if (!SUCCEEDED(rc) || CY_RET_SUCCESS != retValue)
            {
                errorMsg = string.Format("Failed programming SMIF sector at address: 0x{0:x8}", address);
                if (CY_RET_SUCCESS != retValue)
                {
                    errorMsg += string.Format("\r\n > Expected API result is 0x{0:x8}, but returned result is 0x{1:x8}", CY_RET_SUCCESS, retValue);
                }
                else if (!string.IsNullOrEmpty(logMsg))
                {
                    errorMsg += Environment.NewLine + " > " + logMsg;
                }
                rc = -1;
            }
            return rc;

        }

        /// <summary>
        /// Verify data with SMIF technology
        /// </summary>
        /// <param name="address">Start verifying address</param>
        /// <param name="size">Verifying size</param>
        /// <param name="data">Data to be verified</param>
        /// <param name="timeout">Operation timeout</param>
        /// <param name="failedAddress">First failed address during verification</param>
        /// <param name="errorMsg">Description if an error occured</param>
        /// <returns></returns>
        private int SmifVerifyPage(int address, int size, byte[] data, int timeout, out int failedAddress, out string errorMsg)
        {
            // Verifies size bytes at address against data. The loader returns an address: address
            // + size means every byte matched and failedAddress becomes -1; any other value is the
            // first failing address. A failed call leaves failedAddress at address and returns -1.
            errorMsg = string.Empty; failedAddress = address;
            
            int retValue;
            string logMsg;
            // The call status is the only error check; the returned value is interpreted as an
            // address.
            int rc = pp.FL_ExecCmsisApiVerify(address, size, timeout, data, out retValue, out logMsg);
            if (!SUCCEEDED(rc))
            {
                errorMsg = string.Format("Failed SMIF data verification at address: 0x{0:x8}", address);
                if (!string.IsNullOrEmpty(logMsg))
                {
                    errorMsg += Environment.NewLine + " > " + logMsg;
                }

                return -1;
            }

            // Example: address 0x1000 and size 0x100 returning 0x1100 means a match; returning
            // 0x1040 reports 0x1040.
            failedAddress = retValue != (address + size)? retValue : -1;
            return rc;
        }

        /// <summary>
        /// Calculate checksum SMIF device data
        /// </summary>
        /// <param name="address">Address for data on device</param>
        /// <param name="size">Size of data to be checksumed on device</param>
        /// <param name="timeout">Operation timeout</param>
        /// <param name="checksum">Checksum output</param>
        /// <param name="errorMsg">Description if an error occured</param>
        /// <returns></returns>
        private int SmifChecksumSector(int address, int size, int timeout, out uint checksum, out string errorMsg)
        {
            // Gives a byte-sum checksum of size bytes at address. The loader's checksum API is
            // used when present and its return value taken as the checksum. Otherwise the bytes
            // are read and summed here. A failed call gives -1 with the log attached.
            checksum = 0;
            errorMsg = string.Empty;

            string log;
            bool cyChecksumExists;
            // The existence query decides the path; a failed query falls back to reading.
            int rc = pp.FL_IsApiExists(FL_CYCHECKSUM_API_NAME, out cyChecksumExists, out log);
            int retValue = 0;
            if (SUCCEEDED(rc) && false != cyChecksumExists)
            {
                // "checksum" property is 16-bit length in Flash Loader CyChecksum API
                rc = pp.FL_ExecAPI(FL_CYCHECKSUM_API_NAME, address, size, -1, -1,
                                     -1, -1, -1, -1, -1,
                                     timeout, null, out retValue, out log);

                // Parse results
                checksum = (uint)retValue; // retValue is checksum in this case
            }
            else
            {
                // Fallback sum: every byte read is added, so 0x01, 0x02, 0x03 give 6.
                byte[] readBytes;
                rc = SmifReadPage(address, size, out readBytes, out log);
                if (SUCCEEDED(rc) && null != readBytes && 0 != readBytes.Length)
                {
                    // An empty or null read leaves the checksum at 0 with a successful status.
                    for (int mappedIdx = 0; mappedIdx < readBytes.Length; mappedIdx++)
                    {
                        checksum += readBytes[mappedIdx];
                    }
                }
            }

            // Only the call status is checked; the API value is already taken as the checksum.
            if (!SUCCEEDED(rc))
            {
                errorMsg = string.Format("Failed calculating checksum for SMIF at address: 0x{0:x8}", address);
                if (!string.IsNullOrEmpty(log))
                {
                    errorMsg += Environment.NewLine + " >" + log;
                }
                rc = -1;
            }

            return rc;
        }

        /// <summary>
        /// Read data into SMIF page
        /// </summary>
        /// <param name="address">Source SMIF Page address</param>
        /// <param name="size">Size of data to be read</param>
        /// <param name="data">Data that was read</param>
        /// <param name="errorMsg">Description if an error occured</param>
        /// <returns></returns>
        private int SmifReadPage(int address, int size, out byte[] data, out string errorMsg)
        {
            // Reads mapped SMIF memory directly with DAP_ReadIOBytes. A byte array result is
            // success; anything else, or a failed status, gives -1 and a message with the address.
            errorMsg = string.Empty;
            data = null;

            object dataBuff;
            string log;

            // The mapped address is read as ordinary memory through the debug port.
            int rc = pp.DAP_ReadIOBytes(address, size, 0, out dataBuff, out log);
            if (SUCCEEDED(rc) && dataBuff is byte[])
            {
                data = (byte[])dataBuff;
            }
            else
            {
                errorMsg = string.Format("Failed reading SMIF data mapped at address: 0x{0:x8}", address);
                if (!string.IsNullOrEmpty(log))
                {
                    errorMsg += Environment.NewLine + " > " + log;
                }

                rc = -1;
            }

            return rc;
        }

        private string GetSmifSlaveNameForLog(int slaveIdx)
        {
            // "Slave N" uses the index in the filtered slave list, and is also the dictionary key
            // for SMIF results.
            string slaveName = "Slave " + slaveIdx;
            return slaveName;
        }

        private string GetAddrRangeForLog(int startAddress, int endAddr)
        {
            // Both addresses are formatted as eight lowercase hex digits in brackets.
            string range = string.Format("[0x{0:x8}:0x{1:x8}]", startAddress, endAddr);
            return range;
        }

        #endregion

        #region Get silicon/device ID

        /// <summary>
        /// Builds the silicon-ID text. The full form reads the ID through PSoC6_GetSiliconID, adds
        /// SROM firmware, FlashBoot, protection and life-cycle details, and applies revision and
        /// build rules: "**" fails with STARSTAR, while "*B" builds set only a warning message. The
        /// short form formats bytes from GetChipID.
        /// </summary>
        protected override int GetSiliconIdMsg(out string idMsg, out string errMsg, bool doShortMsg = false)
        {
            idMsg = string.Empty;
            errMsg = string.Empty;

            int rc = 0;
            object jtagId;

            int familyIdHi, familyIdLo, revisionIdMajor, revisionIdMinor, siliconIdHi, siliconIdLo;
            int protectionMode, lifeCycle;
            
            int chipFwMajorVersion, chipFwMinorVersion;
            string flashBootStatusStr;
            long flashBootMajorVersion, flashBootMinorVersion, flashBootPatchVersion, flashBootBuild;

            // The full form talks to the device; the short form uses cached chip ID bytes.
            if (!doShortMsg)
            {
                // Read silicon ID via bootloader API
                rc = pp.PSoC6_GetSiliconID(out jtagId, out familyIdHi, out familyIdLo, out revisionIdMajor, out revisionIdMinor,
                                           out siliconIdHi, out siliconIdLo, out chipFwMajorVersion, out chipFwMinorVersion,
                                           out protectionMode, out lifeCycle, out m_lastError);
            
                // On a failing read the message stays empty and the failing status is returned.
                if (SUCCEEDED(rc))
                {
                    // get FlashBoot version
                    int fbRc = GetFlashBootInfo(out flashBootStatusStr, out flashBootMajorVersion, out flashBootMinorVersion,
                                                out flashBootPatchVersion, out flashBootBuild);

                    // Major and minor revision packed into one value; only its low nibble, the
                    // minor part up to 15, reaches the revision text.
                    long revisionLong = revisionIdMajor << 8 | revisionIdMinor;
                    // Example: major 1 and minor 2 give 0x102, low nibble 2, formatted "*B".
                    string formattedRevision = FormatRevisionStr(revisionLong).ToUpper();

                    // The format shows the silicon ID as two bytes, the family as one nibble and a
                    // byte, and the revision as two nibbles with its text.
                    idMsg = string.Format("Silicon: 0x{0:X2}{1:X2}, Family: 0x{2:X1}{3:X2}, Rev.: 0x{4:X1}{5:X1} ({6})",
                        siliconIdHi, siliconIdLo, familyIdHi, familyIdLo, revisionIdMajor, revisionIdMinor, formattedRevision);
                    idMsg += string.Format("\r\nSROM Firmware: {0}.{1:D2}", chipFwMajorVersion, chipFwMinorVersion);
                    if (SUCCEEDED(fbRc) && !string.IsNullOrEmpty(flashBootStatusStr))
                    {
                        idMsg += string.Format(", Flash Boot: {0}", flashBootStatusStr);
                    }
                    idMsg += string.Format("\r\nProtection state: 0x{0:X2} ({1}), Life Cycle stage: 0x{2:X2} ({3})",
                            protectionMode, FormatProtectionStr(protectionMode), lifeCycle, FormatLifeCycleStr(lifeCycle));

                    // If the package read fails, the part is treated as dual-core, which gives the
                    // more lenient build rule below.
                    int r2 = IsSingleCore(out bool isSingleCore, out _);
                    // A failed package read falls back to dual-core, which gives the more lenient
                    // build rule below.
                    if (!SUCCEEDED(r2))
                    {
                        isSingleCore = false;
                    }

                    // Recognize device, according to vendor requirements
                    if (formattedRevision == "**")
                    {
                        // Revision "**" is rejected: errMsg is set and the status becomes -1.
                        errMsg = ERR_PSOC6_STARSTAR; rc = -1;
                    }
                    else
                    {
                        // The build rules apply only when FlashBoot info was read and the revision
                        // is "*B".
                        if (SUCCEEDED(fbRc) && (formattedRevision == "*B"))
                        {
                            // Rule trace: build 15 is outdated; build 25 is outdated on
                            // single-core and pre-production on dual-core; build 30 gives no
                            // message.
                            if (flashBootBuild < 20 ||
                                (isSingleCore && flashBootBuild < 29))
                            {
                                errMsg = ERR_PSOC6_OUTDATED;
                            }
                            else if (flashBootBuild < 29)
                            {
                                errMsg = ERR_PSOC6_PREPRODUCTION;
                            }
                        }
                    }            
                }
            }

            // The short form can overwrite idMsg but leaves rc and errMsg untouched.
            if (doShortMsg)
            {
                // At least four bytes are needed; otherwise the message stays empty.
                byte[] chipIdData = GetChipID();
                if (null != chipIdData && chipIdData.Length >= 4)
                {
                    string formattedRevision = FormatRevisionStr(chipIdData[2]);
                    // Byte order in the text is silicon bytes 0 and 1, family byte 3, revision
                    // byte 2.
                    idMsg = string.Format("Silicon: 0x{0:X2}{1:X2}, Family: 0x{2:X2}, Rev.: {3:X2} ({4})",
                                chipIdData[0], chipIdData[1], chipIdData[3], chipIdData[2], formattedRevision);
                }
            }

            return rc;
        }

        /// <summary>
        /// Get creator's error message for unsupported PSoC 6 firmware version (< 0.020)
        /// </summary>
        /// <returns></returns>
        protected override string GetOutDatedDeviceMsgForCreator()
        {
            // Same message as the outdated FlashBoot rule, for Creator's use.
            return ERR_PSOC6_OUTDATED;
        }

        /// <summary>
        /// Get creator's error message for unsupported PSoC 6 firmware version (= 0.0)
        /// </summary>
        /// <returns></returns>
        protected override string GetPreProductionDeviceMsgForCreator()
        {
            // Same message as the pre-production FlashBoot rule, for Creator's use.
            return ERR_PSOC6_PREPRODUCTION;
        }

        /// <summary>
        /// Reads the FlashBoot word from ROM and decodes it by its top byte. 0 is a fixed 1.00
        /// "**". 1 uses bits 16-23 as minor to pick a build label. 2 to 15 take major from the low
        /// nibble minus one and build from bits 16-23, labelled "*B", "*C" or "*D". Larger values
        /// are unsupported. Only the read status is returned.
        /// </summary>
        private int GetFlashBootInfo(out string fbInfoStr, out long verMajor, out long verMinor, out long verPatch, out long verBuild)
        {
            fbInfoStr = string.Empty;
            verMajor = verMinor = verPatch = verBuild = 0;

            string log;

            // The address is the ROM base plus the offset; the word comes back as an int.
            int rc = pp.DAP_ReadIO((int)FlashRegionAddress.SROM_CONSTANTS + (int)FlashBootOffsets.RETVAL_OFFSET,
                                   out int flashBootVer, out log);
            if (SUCCEEDED(rc))
            {
                // The top byte selects the format. Example: 0x0325xxxx has top byte 3.
                byte flashBootVersion = (byte)((flashBootVer & 0xFF000000) >> 24);

                // Top byte zero has no version fields and gets fixed values.
                if (0 == flashBootVersion)
                {
                    // v0.0: early PSoC 6 family devices (CY8C62x5, CY8C61x5 and CY8C6128/3128)
                    fbInfoStr = "**";
                    // Fixed values make the text "1.00 (**)".
                    verMajor = 1; verMinor = 0; verPatch = 0; verBuild = 0;

                    fbInfoStr = string.Format("{0:D1}.{1:D2} ({2})", verMajor, verMinor, fbInfoStr);
                }
                else if (1 == flashBootVersion)
                {
                    // v0.1: CY8C64x7, CY8C64x5, CY8C61x7
                    fbInfoStr = "*A";
                    verMajor = 1;
                    // For top byte 1, bits 16-23 are the minor version that picks the build label
                    // below.
                    verMinor = (flashBootVer & 0x00FF0000) >> 16;
                    // Minor 0, 1 and 2 have their own labels; anything higher is treated as build
                    // 69 or newer.
                    if (0 == verMinor)
                    {
                        verBuild = 56;
                        log = "builds 53 to 56";
                    }
                    else if (1 == verMinor)
                    {
                        verBuild = 67;
                        log = "builds 57 to 67";
                    }
                    else if (2 == verMinor)
                    {
                        verBuild = 68;
                        log = "build 68";
                    }
                    else
                    {
                        verBuild = 69;
                        log = "build 69 or newer";
                    }

                    // Example: minor 1 gives "1.01, builds 57 to 67 (*A)".
                    fbInfoStr = string.Format("{0}.{1:D2}, {2} ({3})", verMajor, verMinor, log, fbInfoStr);
                }
                else if (2 <= flashBootVersion && flashBootVersion < 16)
                {
                    // v0.2: CY8C64x6/CY8C63x6/CY8C62x6/CY8C61x6 (early BLE devices)
                    // v0.3+: Rev.*C and later (BLE and non-BLE)
                    verMajor = ((flashBootVer & 0x0F000000) >> 24) - 1;

                    // exact build version
                    verBuild = (flashBootVer & 0x00FF0000) >> 16;
                    // Builds up to 29 are labelled "*B" with minor 0; patch is 1 below build 25
                    // and 0 from 25 on.
                    if (29 >= verBuild)
                    {
                        // * early PSoC 6 BLE (CY8C6347BZI-BLD53 build 0031, CY8C6347BZI-BLD53 version 0013)
                        fbInfoStr = "*B";
                        // The "*B" style keeps minor 0 and derives patch from the build number.
                        verMinor = 0;
                        // Example: build 24 gives patch 1, build 25 gives patch 0.
                        verPatch = verBuild < 25 ? 1 : 0;

                    }
                    else
                    {
                        // Above build 29: up to 42 is "*C", above 42 is "*D".
                        fbInfoStr = 42 >= verBuild ? "*C" : "*D";
                        // Minor is the top-byte nibble times ten; top byte 3 gives 30.
                        verMinor = ((flashBootVer & 0x0F000000) >> 24) * 10;
                        verPatch = 1;
                    }

                    fbInfoStr = string.Format("{0}.{1}.{2}.{3} ({4})", verMajor, verMinor, verPatch, verBuild, fbInfoStr);
                }
                else
                {
                    // Top bytes from 16 upward produce only this text; the numeric outputs stay
                    // zero.
                    fbInfoStr = "N/A (Unsupported version found)";
                }
            }

            // A failed ROM read leaves fbInfoStr empty and returns the failing status.
            return rc;
        }

        /// <summary>
        /// Reads the package word from ROM; a top byte of 1 means single core. result stays false
        /// when the read fails.
        /// </summary>
        private int IsSingleCore(out bool result, out string errMsg)
        {
            result = false;
            int devPackage;

            // read DEVICE_PACKAGE address
            int rc = pp.DAP_ReadIO((int)FlashRegionAddress.SROM + (int)FlashBootOffsets.DEVICE_PACKAGE,
                                   out devPackage, out errMsg);
            if (SUCCEEDED(rc)) // result == 1 if device has only CM0+ single core, 0 if also has CM4 secondary core
            {
                // The top byte is isolated by mask and shift, then compared with 1.
                result = ((((devPackage & 0xFF000000) >> 24) & 0xFF) == 1);
            }

            return rc;
        }

        /// <summary>
        /// Turns the low nibble of a revision into text: 0 gives "**", and 1 to 15 give "*"
        /// followed by 'A' to 'O'. Example: 2 gives "*B".
        /// </summary>
        public string FormatRevisionStr(long revisionVal)
        {
            // Only the low four bits are used; higher bits are ignored.
            byte lastRevDigit = (byte)(revisionVal & 0xFL);
            // 0x2A is the '*' character and 0x40 + n is the nth capital letter, so 1 becomes 'A'.
            string formattedRev = "*" + (lastRevDigit == 0 ? (char)0x2A : (char)(0x40 + (revisionVal & 0xFL)));

            return formattedRev;
        }

        /// <summary>
        /// Protection code to name; codes outside 0 to 4 give "Unknown/Reserved".
        /// </summary>
        public string FormatProtectionStr(int protectionVal)
        {
            switch (protectionVal)
            {
                case PROT_STATE_UNKNOWN: return "UNKNOWN";
                case PROT_STATE_VIRGIN: return "VIRGIN";
                case PROT_STATE_NORMAL: return "NORMAL";
                case PROT_STATE_SECURE: return "SECURE";
                case PROT_STATE_DEAD: return "DEAD";
                default:
                    return "Unknown/Reserved";
            }
        }

        /// <summary>
        /// Life-cycle code to name. Codes outside 0 to 4 give "Unknown/Reserved".
        /// </summary>
        public string FormatLifeCycleStr(int lifeCycleVal)
        {
            switch (lifeCycleVal)
            {
                case LIFE_STAGE_VIRGIN: return "VIRGIN";
                case LIFE_STAGE_NORMAL: return "NORMAL";
                case LIFE_STAGE_SECURE_W_DBG: return "SECURE_W_DEBUG";
                case LIFE_STAGE_SECURE: return "SECURE";
                // The RMA stage is displayed as "DEAD".
                case LIFE_STAGE_RMA: return "DEAD";
                default:
                    return "Unknown/Reserved";
            }
        }

        /// <summary>
        /// Checks the hex JTAG ID against the device. Strict level 0 accepts anything. Otherwise
        /// pp's superset test decides first; if it fails, the hex ID bytes 0, 1 and 3 are compared
        /// with each ID string of the active device, skipping byte 2. The return status reports
        /// only communication errors, and result carries the match.
        /// </summary>
        protected virtual int CheckHexAndDeviceCompatibility(out bool result)
        {
            // Don't check compatability when strict level is "None"
            // E.g. when programming PB port
            if (m_iStrict == 0) {
                // Status and result both report success, so callers proceed with programming.
                result = true;
                return 0;
            }    

            // result starts false for the checks below.
            result = false;

            object jtagId;

            // Chip ID'd
            byte[] chipData = GetChipID();

            // HEX file ID
            int rc = pp.HEX_ReadJtagID(out jtagId, out m_lastError);
            // A failed hex ID read returns its status with result false.
            if (!SUCCEEDED(rc)) {
                return rc;
            }

            // The hex ID may not be a byte array; the fallback loop then finds no match.
            byte[] hexFileData = jtagId as byte[];
            enumChipIDType chipType = enumChipIDType.SILICON_ID;

            // The superset test compares the hex ID with the chip ID from GetChipID.
            rc = pp.HEX_CompatibleWithSupersetPart(chipType, hexFileData, chipData, out result, out m_lastError);
            if (!SUCCEEDED(rc)) {
                return rc;
            }

            // A superset match ends the check successfully.
            if (result) {
                return 0;
            }

            // without changing silicon revision
            for (int i = 0; i < m_ActiveDevice.sIDs.Length; i++) {
                // Each entry is a space-separated list of two-digit uppercase hex bytes.
                string sID = m_ActiveDevice.sIDs[i];

                // Check: Byte_0 and Byte_1
                string[] bytesOfSIDs = sID.Split(new char[]{ ' ' });

                // Byte 2 is not compared. Example: hex bytes 12 34 99 78 match the entry "12 34 56
                // 78".
                if (hexFileData != null && hexFileData[0].ToString("X2") == bytesOfSIDs[0] &&
                                           hexFileData[1].ToString("X2") == bytesOfSIDs[1] &&
                                           hexFileData[3].ToString("X2") == bytesOfSIDs[3]) {
                    result = true;
                    break;
                }
            }

            // No Match error
            if (!result) {
                // A mismatch is logged, but status 0 is still returned, so callers must look at
                // result.
                m_lastError = "The hex file does not match with the acquired device, please check the device";
                AppendTextWithStyleToLog("ERROR! --->", m_lastError, false, LogRowType.Error);
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Erase before programming is needed when the erase flag is set or when running in Creator
        /// mode.
        /// </summary>
        private bool IsEraseFlashRequired()
        {
            return m_bEraseFlash || m_bCreatorMode;
        }


        /// <summary>
        /// Reads the hex protection bytes and returns -1 when any byte is not 0xFF, meaning the
        /// design carries eFuse data. A null result counts as no eFuse data and returns 0.
        /// </summary>
        private int CheckProtectionInCreator()
        {
            object comData;
            // A failed read returns its status, which Program treats as a refusal.
            int returnVal = pp.HEX_ReadChipProtection(out comData, out m_lastError);
            if (!SUCCEEDED(returnVal))
            {
                return returnVal;
            }

            // Only "FF" values indicate that all efuses are reserved for programming via PSoC Programmer
            byte[] chipProtection = comData as byte[];
            // Missing protection data passes the check.
            if (null != chipProtection)
            {
                for (int i = 0; i < chipProtection.Length; i++)
                {
                    if (0xFF != chipProtection[i])
                    {
                        return -1;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Row count and size from the device, with the message stored in m_lastError.
        /// </summary>
        private int PSoC6_GetMainFlashInfo(out int rowCount, out int rowSize)
        {
            return pp.PSoC6_GetFlashInfo(out rowCount, out rowSize, out m_lastError);
        }

        /// <summary>
        /// Counts hex data bytes in the span from main flash start to the end of SFlash and divides
        /// by the row size. Example: 5120 bytes with 512-byte rows give 10 rows.
        /// </summary>
        private int HEX_GetInternalFlashRowCount(int rowSize, out int rowCount)
        {
            string log;
            int flashSize;
            // Both bounds are inclusive, hence SUPE_TOP - 1.
            pp.HEX_GetDataSizeInRange((uint)FlashRegionAddress.MAIN_MAIN, 
                (uint)FlashRegionAddress.SUPE_TOP - 1,
                out flashSize, out log);
            // Integer division drops any partial row.
            rowCount = flashSize / rowSize;
            return rowCount;
        }

        /// <summary>
        /// Maps a region to hex-row indices by counting hex data bytes from the main flash start.
        /// startRow is the bytes below the region divided by row size. endRow is the bytes through
        /// the region's last address divided by row size, minus one. Example with 512-byte rows:
        /// 2048 and 3072 bytes give rows 4 to 5. An empty region gives endRow below startRow.
        /// </summary>
        private int HEX_GetRegionBounds(int address, int size, int rowSize, out int startRow, out int endRow)
        {
            startRow = endRow = 0;

            int dataBytesBeforeRegion;
            // Bytes of hex data from main flash start up to just before the region.
            int rc = pp.HEX_GetDataSizeInRange((uint)FlashRegionAddress.MAIN_MAIN, (uint)(address - 1), out dataBytesBeforeRegion, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // The first row of the region is the number of whole rows before it.
            startRow = dataBytesBeforeRegion / rowSize;

            int dataBytesThroughRegionEnd;
            // Inclusive end at the region's last address.
            rc = pp.HEX_GetDataSizeInRange((uint)FlashRegionAddress.MAIN_MAIN, (uint)(address + size - 1), out dataBytesThroughRegionEnd, out m_lastError);
            if (!SUCCEEDED(rc))
            {
                return rc;
            }

            // The last row index is one below the count of rows through the region end.
            endRow = dataBytesThroughRegionEnd / rowSize - 1;

            return rc;
        }

        /// <summary>
        /// Device row bounds relative to the main start, computed without the hex file. Used for
        /// reads and fills, which cover the whole region.
        /// </summary>
        private void DEV_GetRegionBounds(int address, int size, int rowSize, out int startRow, out int endRow)
        {
            // Example: address start+1024 with 512-byte rows gives row 2.
            startRow = (address - (int)FlashRegionAddress.PSOC3_MAIN_START) / rowSize;
            // Example: start+1024 with size 2048 gives (3072 / 512) - 1 = row 5.
            endRow = (address + size - (int)FlashRegionAddress.PSOC3_MAIN_START) / rowSize - 1;
        }

        /// <summary>
        /// Defines amount of SMIF data in program, that is described by SMIF slaves
        /// </summary>
        /// <param name="smifData">SMIF Data of the program</param>
        /// <returns></returns>
        private int GetSmifTotalByteCount(SortedList<int, byte[]> smifData)
        {
            // Sums block lengths; a null list or null blocks add nothing.
            int totalBytes = 0;
            if (null == smifData)
            {
                return totalBytes;
            }

            foreach (KeyValuePair<int, byte[]> smifMemoryPair in smifData)
            {
                if (null != smifMemoryPair.Value)
                {
                    totalBytes += smifMemoryPair.Value.Length;
                }
            }

            return totalBytes;
        }

        /// <summary>
        /// Detects the device by silicon ID and copies its family, name and flash size. Any failure
        /// reports "Not Detected" with zero size and -1.
        /// </summary>
        public override int GetSocketChip(out string familyName, out string deviceName, out int flashSize)
        {
            int rc;

            try
            {
                // The detected device becomes m_ActiveDevice, which compatibility checks later
                // read.
                rc = AutoChipDetection_by_SiliconID(out m_ActiveDevice);
                if (!SUCCEEDED(rc))
                {
                    throw new Exception();
                }

                familyName = m_ActiveDevice.familyName;
                deviceName = m_ActiveDevice.deviceName;
                flashSize = m_ActiveDevice.flashSize;
            }
            catch
            {
                // Placeholder values let callers display a result even after failure.
                familyName = "Not Detected";
                deviceName = "Not Detected";
                flashSize = 0;
                rc = -1;
            }

            return rc;
        }

        /// <summary>
        /// Returns the chip ID bytes from GetChipID; revisionId is 0 in both the success and
        /// failure paths.
        /// </summary>
        public override int GetSiliconId(out byte[] siliconId, out int revisionId)
        {
            int rc = 0;

            try
            {
                // An exception from GetChipID leads to a null ID and -1.
                siliconId = GetChipID();
                revisionId = 0;
            }
            catch
            {
                siliconId = null;
                revisionId = 0;
                rc = -1;
            }

            return rc;
        }
        #endregion

        #region Nested types

        /// <summary>
        /// Selects the branch in CheckSumFlashSpecificInternal: one row, one whole region, or every
        /// hex row summed.
        /// </summary>
        private enum ChecksumMethod
        {
            ForOneRowOnly = 0,
            ForWholeRegionAtOnce = 1,
            ForAllRowsFromHex = 2,
        }

        /// <summary>
        /// Parameterless status-returning delegate, used as the erase handler type in
        /// EraseRegionAndLogStatus.
        /// </summary>
        private delegate TResult NoParamMethod<out TResult>();

        /// <summary>
        /// Six-argument delegate type behind PrintFlashArray_Del, so log printing and hex dumping
        /// can be swapped with the same call shape.
        /// </summary>
        protected delegate void PrintFlashArrayDel<in T1, in T2, in T3, in T4, in T5, in T6>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6);

        #endregion
    }
}
