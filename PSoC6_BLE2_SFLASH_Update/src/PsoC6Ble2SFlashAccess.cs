/*
 * Updates, reads and checks the user rows of a PSoC6A-BLE2 chip's supervisory flash through a
 * debug-port wrapper, reading and writing target memory one 32-bit word at a time. The expected
 * order of calls is SetPP with the wrapper, then AcquireAndCheckChip, then Update_SFlash_Row or
 * Read_SFlash_Row, then ReleaseChip. An update builds an argument block and the row data in target
 * SRAM, asks the ROM for a WriteRow call through IPC structure 2, and waits for the result. It
 * then reads the row back from flash and compares it word by word. Results are HRESULT-style ints,
 * with detail in out strings and the shared LastError property.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace PSoC6_BLE2_SFLASH_Update
{
    /// <summary>
    /// Keeps state that lasts across calls: the wrapper reference used by every debug access, and
    /// the LastError text that the SROM helpers and verification overwrite.
    /// </summary>
    class PsoC6Ble2SFlashAccess
    {
        /// <summary>
        /// Also the exact data length that Update_SFlash_Row demands, the length of the array
        /// Read_SFlash_Row returns, and the step between row addresses.
        /// </summary>
        private const UInt32 ROW_SIZE = 512;                          //32 * 16 = 512
        private const UInt32 MEM_BASE_SRAM0 = 0x08000000;
        private const UInt32 MEM_BASE_MMIO = 0x40000000;
        private const UInt32 MEM_BASE_MMIO2 = MEM_BASE_MMIO + 0x00200000;
        /// <summary>
        /// The IPC block starts at 0x40230000 and the IPC interrupt block at 0x40231000, both as
        /// offsets from the MMIO base.
        /// </summary>
        private const UInt32 MEM_BASE_IPC = MEM_BASE_MMIO + 0x00230000;
        private const UInt32 MEM_BASE_IPCINTR = MEM_BASE_MMIO + 0x00231000;
        private const Int32 MAIN_FLASH_ADDR = 0x10000000;

        /// <summary>
        /// Each IPC structure takes 32 bytes, so structure n starts at 0x40230000 + 32*n. Structure
        /// 2, the one used for SROM calls here, starts at 0x40230040.
        /// </summary>
        private const Byte IPC_STRUCT_SIZE = 32;
        private const UInt32 IPC_STRUCT0 = MEM_BASE_IPC;
        private const UInt32 IPC_STRUCT1 = IPC_STRUCT0 + IPC_STRUCT_SIZE;
        private const UInt32 IPC_STRUCT2 = IPC_STRUCT1 + IPC_STRUCT_SIZE;
        private const UInt32 IPC_INTR_STRUCT = MEM_BASE_IPCINTR;

        /// <summary>
        /// These are register offsets inside one IPC structure. For structure 2 the notify register
        /// is at 0x40230048, the data register at 0x4023004C and lock status at 0x40230050.
        /// </summary>
        private const Byte IPC_STRUCT_ACQUIRE_OFFSET = 0x00;
        private const Byte IPC_STRUCT_NOTIFY_OFFSET = 0x08;
        private const Byte IPC_STRUCT_DATA_OFFSET = 0x0C;
        private const Byte IPC_STRUCT_LOCK_STATUS_OFFSET = 0x10;
        private const Byte IPC_INTR_STRUCT_INTR_IPC_MASK_OFFSET = 0x08;

        /// <summary>
        /// Bit 31 of the acquire register reports that this read won the structure. Bit 31 of lock
        /// status reports that the structure is held.
        /// </summary>
        private const UInt32 IPC_STRUCT_ACQUIRE_SUCCESS_MSK = 0x80000000;
        private const UInt32 IPC_STRUCT_LOCK_STATUS_ACQUIRED_MSK = 0x80000000;

        /// <summary>
        /// These limits are in milliseconds and are compared with differences of
        /// Environment.TickCount readings in the polling helpers.
        /// </summary>
        private const UInt32 IPC_STRUCT_ACQUIRE_TIMEOUT = 5000;
        private const UInt32 IPC_STRUCT_DATA_TIMEOUT = 5000;

        /// <summary>
        /// Bit 0 of a call word decides where MXS40_CallSromApi puts the argument. When it is
        /// clear, the arguments are in SRAM scratch and the data register gets their address. When
        /// it is set, the call word itself goes into the data register.
        /// </summary>
        private const UInt32 MXS40_SROMAPI_DATA_LOCATION_MSK = 0x00000001;
        /// <summary>
        /// This mask selects the top nibble of a returned status word. 0xA there marks success and
        /// 0xF marks an error code.
        /// </summary>
        private const UInt32 MXS40_SROMAPI_STATUS_MSK = (0xfu << (28));
        private const UInt32 MXS40_SROMAPI_STATUS_OK = (0xau << (28));

        /// <summary>
        /// Each opcode sits in bits 24 to 31 with 0x100 ORed in, so WriteRow is 0x05000100. Bit 0
        /// is clear in all three codes, so they take the SRAM argument path.
        /// </summary>
        private const UInt32 MXS40_SROMAPI_PROGRAMROW_CODE = (0x6u << 24) | 0x100;
        private const UInt32 MXS40_SROMAPI_ERASEROW_CODE = (0x1cu << 24) | 0x100;
        private const UInt32 MXS40_SROMAPI_WRITEROW_CODE = (0x5u << 24) | 0x100;
        /// <summary>
        /// This scratch area is at 0x08000400 in SRAM0. PSoC6_WriteRow builds the argument block
        /// and the row data here, and the ROM's status is read back from its first word.
        /// </summary>
        private const UInt32 SRAM_SCRATCH_ADDR = (MEM_BASE_SRAM0 + 0x00000400);
        /// <summary>
        /// This is the address of SFLASH user row 0. Row n starts at this address plus n*512, so
        /// row 3 starts at 0x16000E00.
        /// </summary>
        private const Int32 SFLASH_MACRO_USER_ROW_0_6ABLE2 = 0x16000800;

        /// <summary>
        /// Error codes carry 0xF in the top nibble and a subcode in the low bits. For example, a
        /// write-protected row is 0xF0000005.
        /// </summary>
        private const UInt32 MXS40_SROMAPI_STAT_SUCCESS_MSK = (0xfu << 28);
        private const UInt32 MXS40_SROMAPI_STAT_SUCCESS = (0xau << 28);            //!< Or 0xA0000000 for Success Code 
        private const UInt32 MXS40_SROMAPI_STAT_INV_PROTECTION = (0xfu << 28 | 0x1);            //!< This API is not available in current protection state.
        private const UInt32 MXS40_SROMAPI_STAT_INV_FUSE_ADDR = (0xfu << 28 | 0x2);            //!< BlowFuseBit is called on out-of-bound eFuse or on protected eFuse region.
        private const UInt32 MXS40_SROMAPI_STAT_INV_FM_PL = (0xfu << 28 | 0x3);            //!< Invalid FLASH page latch address
        private const UInt32 MXS40_SROMAPI_STAT_INV_FLASH_ADDR = (0xfu << 28 | 0x4);            //!< Wrong or out of bound FLASH address
        private const UInt32 MXS40_SROMAPI_STAT_ROW_PROTECTED = (0xfu << 28 | 0x5);            //!< Row is write protected
        private const UInt32 MXS40_SROMAPI_STAT_IPC_STRUCT = (0xfu << 28 | 0x6);            //!< Client did not use its reserved IPC structure for invoking system call
        private const UInt32 MXS40_SROMAPI_STAT_CM4_UNKNOWN_STATE = (0xfu << 28 | 0x7);
        private const UInt32 MXS40_SROMAPI_STAT_CMD_IN_PROGRESS = (0xfu << 28 | 0x8);
        private const UInt32 MXS40_SROMAPI_STAT_CMD_IN_PROGRESS1 = (0xfu << 28 | 0x9);            //!< Command in progress
        private const UInt32 MXS40_SROMAPI_STAT_CHECKSUM_NON_ZERO = (0xfu << 28 | 0xA);            //!< FLASH checksum resulted in non-zero
        private const UInt32 MXS40_SROMAPI_STAT_INV_OPCODE = (0xfu << 28 | 0xB);            //!< Wrong SROM API Opcode
        private const UInt32 MXS40_SROMAPI_STAT_INV_ADDR_RANGE = (0xfu << 28 | 0xE);            //!< Invalid address range
        private const UInt32 MXS40_SROMAPI_STAT_INV_ARGS = (0xfu << 28 | 0xF);            //!< The arguments provided for the API are not valid
        private const UInt32 MXS40_SROMAPI_STAT_BOOT_FLASH_AUTH_FAIL = (0xfu << 28 | 0x10);           //!< Boot FLASH authentication failed.
        private const UInt32 MXS40_SROMAPI_STAT_TEST_KEY_DFT_EN = (0xfu << 28 | 0x11);           //!< TEST_KEY_DFT_EN was set during boot up.
        private const UInt32 MXS40_SROMAPI_STAT_TEST_KEY_SAFE_MODE = (0xfu << 28 | 0x12);           //!< TST_KEY_SAFE_MODE was set during boot up.
        private const UInt32 MXS40_SROMAPI_STAT_INV_ARGS_LOC = (0xfu << 28 | 0x13);           //!< Argument Address is not in valid region.
        private const UInt32 MXS40_SROMAPI_STAT_NON_NMI_MODE = (0xfu << 28 | 0x14);           //!<  NMI Handler function was executed under non-NMI mode.
        private const UInt32 MXS40_SROMAPI_STAT_INVALID_CMAC_OBJECT = (0xfu << 28 | 0x16);           //!<  TOC1 has zero address value for fixed factory CMAC objects
        private const UInt32 MXS40_SROMAPI_STAT_INVALID_CMAC_ZEROS = (0xfu << 28 | 0x17);           //!<  Number of zeros in CMAC computed by ROM boot and number of zeros stored in eFuse do not match
        private const UInt32 MXS40_SROMAPI_STAT_INVALID_TOC_CRC = (0xfu << 28 | 0x18);
        private const UInt32 MXS40_SROMAPI_STAT_CM4_NOT_IN_DPSL = (0xfu << 28 | 0x19);           //!<  Issuing cm4_only reset request without putting CM4 to deepsleep results in this error and API will return before performing requested reset.
        private const UInt32 MXS40_SROMAPI_STAT_SR_ILLEGAL_OP = (0xfu << 28 | 0x21);           //!<  Sector erase requested on SFLASH is invalid
        private const UInt32 MXS40_SROMAPI_STAT_PL_ROW_COMP_FA = (0xfu << 28 | 0x22);           //!<  Comparison between Page Latches and FM row failed.
        private const UInt32 MXS40_SROMAPI_STAT_HV_REGS_ISOLATED_FA = (0xfu << 28 | 0x23);           //!<  The HV registers are isolated, cannot WR/RD them.
        private const UInt32 MXS40_SROMAPI_STAT_MM_NO_VTLO = (0xfu << 28 | 0x31);           //!<  MarginMode, VTLO cannot be reached
        private const UInt32 MXS40_SROMAPI_STAT_MM_NO_VTE = (0xfu << 28 | 0x32);           //!<  MarginMode, VTE cannot be reached
        private const UInt32 MXS40_SROMAPI_STAT_MM_NO_VTP = (0xfu << 28 | 0x33);           //!<  MarginMode, VTP cannot be reached
        private const UInt32 MXS40_SROMAPI_STAT_MM_NO_VTHI = (0xfu << 28 | 0x34);           //!<  MarginMode, VTHI cannot be reached
        private const UInt32 MXS40_SROMAPI_STAT_NO_BULK_ERASE = (0xfu << 28 | 0x41);           //!<  No bulk erase operation done on SFLASH
        private const UInt32 MXS40_SROMAPI_STAT_NO_SECTOR_ERASE = (0xfu << 28 | 0x42);           //!<  No Sector erase operation done on SFLASH
        private const UInt32 MXS40_SROMAPI_STAT_NO_SUB_SECT_ERASE = (0xfu << 28 | 0x43);           //!<  No Sub-Sector erase operation done on SFLASH
        private const UInt32 MXS40_SROMAPI_STAT_INV_BULKSECTSUBS = (0xfu << 28 | 0x44);           //!<  Bulk, Sector erase or Sub-sector erase failed 
        private const UInt32 MXS40_SROMAPI_STAT_CHECKERBOAD_FAILED = (0xfu << 28 | 0x51);           //!<  After program checker Bard test fails
        private const UInt32 MXS40_SROMAPI_STAT_ROWCOMPARE_FAILED = (0xfu << 28 | 0x52);           //!<  Comparison of FM row with Page latches failed 
        private const UInt32 MXS40_SROMAPI_STAT_READHVPARAMS_FAILED = (0xfu << 28 | 0x61);           //!<  Reading of HV parameters failed during trim hunt 
        private const UInt32 MXS40_SROMAPI_STAT_TRIM_HUNT_FAILED = (0xfu << 28 | 0x62);
        /// <summary>
        /// Shift binds tighter than OR, so this value is 0xF0000000 | 0x01000000 = 0xF1000000.
        /// </summary>
        private const UInt32 MXS40_SROMAPI_STAT_HASH_FAILED = (0xfu << 28 | 0x1u << 24);
        //SROM API Status
        private const UInt32 MXS40_SROMAPI_STAT_PROGRAM_ROW_BKMK = 0x001;
        /// <summary>
        /// These small values have no 0xF nibble. In the message table each of them maps to the
        /// same "did not pass to final phase" text.
        /// </summary>
        private const UInt32 MXS40_SROMAPI_STAT_ERASE_ROW_BKMK = 0x002;
        private const UInt32 MXS40_SROMAPI_STAT_WRITE_ROW_ERASE_BKMK = 0x003;
        private const UInt32 MXS40_SROMAPI_STAT_ERASE_SUBSECTOR_BKMK = 0x005;
        private const UInt32 MXS40_SROMAPI_STAT_ERASE_SECTOR_BKMK = 0x006;
        private const UInt32 MXS40_SROMAPI_STAT_ERASE_ALL_BKMK = 0x007;
        private const UInt32 MXS40_SROMAPI_STAT_CLEAR_BKMK = 0x000;


        /// <summary>
        /// Pairs one exact 32-bit status word with the text MXS40_FormatSromApiStatus shows for it.
        /// </summary>
        private struct SROMMapping
        {
            public readonly UInt32 key;
            public readonly String message;

            public SROMMapping(UInt32 key, String message)
            {
                this.key = key;
                this.message = message;
            }
        }

        private const String BKMK_REG_MSG = "SROM API did not pass to final phase.";

        /// <summary>
        /// MXS40_FormatSromApiStatus searches this table in order and matches only a whole word.
        /// The first entry with a given key wins, and a word with extra low bits does not match:
        /// for example, 0xF1000001 does not match 0xF1000000.
        /// </summary>
        private static readonly SROMMapping[] SROMMsgTable = {
            new SROMMapping((0xfu << 28 | 0x001), "Invalid Protection state – This API is not available in current protection state."),

            new SROMMapping((0xfu << 28 | 0x002), "Invalid efuse address - BlowFuseBit is called on out-of-bound eFuse or on protected eFuse region."),

            new SROMMapping((0xfu << 28 | 0x003), "Invalid FLASH page latch address."),

            new SROMMapping((0xfu << 28 | 0x004), "Wrong or out of bound FLASH address."),

            new SROMMapping((0xfu << 28 | 0x005), "Row is write protected."),

            new SROMMapping((0xfu << 28 | 0x006), "Client did not use its reserved IPC structure for invoking system call."),
            //!<unused
            //!<unused
            new SROMMapping((0xfu << 28 | 0x009), "Command in progress."),
            new SROMMapping((0xfu << 28 | 0x00A), "Checksum of FLASH resulted in non-zero."),

            new SROMMapping((0xfu << 28 | 0x00B), "The opcode is not a valid API opcode."),
            //!<unused
            //!<unused
            new SROMMapping((0xfu << 28 | 0x00E), "Invalid address range."),

            new SROMMapping((0xfu << 28 | 0x00F), "Invalid arguments are passed to the API."),

            new SROMMapping((0xfu << 28 | 0x010), "Boot FLASH autentification failed."),

            new SROMMapping((0xfu << 28 | 0x011), "TEST_KEY_DFT_EN was set during boot up."),

            new SROMMapping((0xfu << 28 | 0x012), "TST_KEY_SAFE_MODE was set during boot up."),

            new SROMMapping((0xfu << 28 | 0x013), "Invalid arguments location - Arguments provided in region in which you don’t have read permission."),

            new SROMMapping((0xfu << 28 | 0x014), "NMI Handler function was executed under non-NMI mode."),

            new SROMMapping((0xfu << 28 | 0x015), "General trims length was found to be less than 2."),

            new SROMMapping((0xfu << 28 | 0x016), "TOC1 has zero address value for fixed factory CMAC objects."),

            new SROMMapping((0xfu << 28 | 0x017), "Number of zeros in the CMAC computed by ROM boot & number of zeros stored in eFuse don’t match."),

            new SROMMapping((0xfu << 28 | 0x018), "Table of contents 1 (TOC1) CRC check failed or /and magic number is not present."),

            new SROMMapping((0xfu << 28 | 0x019), "CM4 only reset requested by SoftReset when CM4 is not in deepsleep."),

            new SROMMapping((0xfu << 28 | 0x020), "Table of contents 2 (TOC2) CRC check failed or /and magic number is not present."),
            //!<Wrong parameters
            new SROMMapping((0xfu << 28 | 0x021), "Sector erase requested on SFLASH region."),

            new SROMMapping((0xfu << 28 | 0x022), "Comparison between Page Latches and FM row failed."),

            new SROMMapping((0xfu << 28 | 0x023), "The HV registers are isolated, cannot WR/RD them."),
            //!<MarginMode Calls
            new SROMMapping((0xfu << 28 | 0x030), "Margin mode failure."),

            new SROMMapping((0xfu << 28 | 0x031), "Margin Mode: VTLO cannot be reached."),

            new SROMMapping((0xfu << 28 | 0x032), "Margin Mode: VTE cannot be reached."),

            new SROMMapping((0xfu << 28 | 0x033), "Margin Mode: VTP cannot be reached."),

            new SROMMapping((0xfu << 28 | 0x034), "Margin Mode: VTHI cannot be reached."),
            //!<Erase Calls
            new SROMMapping((0xfu << 28 | 0x041), "Bulk Erase failed."),

            new SROMMapping((0xfu << 28 | 0x042), "Sector Erase failed."),

            new SROMMapping((0xfu << 28 | 0x043), "Subsector Erase failed."),

            new SROMMapping((0xfu << 28 | 0x044), "The verification of Bulk, Sector or Subsector fails after program/erase."),
            //!< Program calls
            new SROMMapping((0xfu << 28 | 0x051), "Checkerboard failed."),

            new SROMMapping((0xfu << 28 | 0x052), "Row vs PL comparison failed."),
            //!< trim calls
            new SROMMapping((0xfu << 28 | 0x061), "Reading of HV parameters from SM row#1 failed during trim hunt."),

            new SROMMapping((0xfu << 28 | 0x080), "FLASH trim hunt failed."),

            new SROMMapping((0xfu << 28 | 0x081), "Turbo is low during FmCalibrate."),

            new SROMMapping((0xfu << 28 | 0x082), "Isolate is high during FmCalibrate."),

            new SROMMapping((0xfu << 28 | 0x086), "Unable to retrieve majority data when fetching HV parameters."),

            new SROMMapping((0xfu << 28 | 0x090), "EraseSuspend is called when no erase operation is going on."),

            new SROMMapping((0xfu << 28 | 0x091), "Program operation is called on sector which is suspended from erase."),

            new SROMMapping((0xfu << 28 | 0x092), "EraseResume is called when no sector is suspended from erase."),

            new SROMMapping((0xfu << 28 | 0x093), "API is not available for SONOS FLASH macro."),

            new SROMMapping((0xfu << 28 | 0x094), "API is not available for eCT FLASH macro."),

            new SROMMapping((0xfu << 28 | 0x0A0), "FUR download fails with POR_NATIVE=1."),

            new SROMMapping((0xfu << 28 | 0x0A1), "FUR download fails due to ECC error."),

            new SROMMapping((0xfu << 28 | 0x0A2), "IRAM download fails due to ECC error."),

            new SROMMapping((0xfu << 28 | 0x0A3), "8051 SW download fails due to ECC error."),

            new SROMMapping((0xfu << 28 | 0x0A4), "ProgramRow is invoked on unerased cells."),

            new SROMMapping((0xfu << 28 | 0x0A5), "EraseSuspend is called when no erase operation is going on."),

            new SROMMapping((0xfu << 28 | 0x0A6), "ProgramRow was called when active erase operation is going on."),

            new SROMMapping((0xfu << 28 | 0x0A7), "Embedded operation fails."),

            new SROMMapping((0xfu << 28 | 0x0A8), "Invalid program width option is provided."),
            //!<API Specific
            new SROMMapping((0xfu << 28 | 0x0B0), "Invalid number of entries are passed."),

            new SROMMapping((0xfu << 28 | 0x0B1), "WriteNormalAccessRestrict is called to restrict less."),

            new SROMMapping((0xfu << 28 | 0x0B2), "WriteRow is called on invalid SFLASH rows in NORMAL state."),

            new SROMMapping((0xfu << 28 | 0x0B3), "Invalid Unique ID is passed during RMA."),

            new SROMMapping((0xfu << 28 | 0x0B4), "Invalid signature is found during RMA."),

            new SROMMapping((0xfu << 28 | 0x0B5), "The FACTORY_CMAC verification failed."),

            new SROMMapping((0xfu << 28 | 0x0B8), "More than 30 CMAC objects are indicated in TOC1."),

            new SROMMapping((0xfu << 28 | 0x0B9), "More than 30 CMAC objects are indicated in TOC2."),

            new SROMMapping((0xfu << 28 | 0x0BA), "Public key structure is invalid."),

            new SROMMapping((0xfu << 28 | 0x1u << 24), "Hash on SFLASH trims failed. The computed hash is OR’d with this status."),

            new SROMMapping(0x001, BKMK_REG_MSG),

            new SROMMapping(0x002, BKMK_REG_MSG),

            new SROMMapping(0x003, BKMK_REG_MSG),

            new SROMMapping(0x005, BKMK_REG_MSG),

            new SROMMapping(0x006, BKMK_REG_MSG),

            new SROMMapping(0x007, BKMK_REG_MSG),

            new SROMMapping(0x000, BKMK_REG_MSG)
        };

        /// <summary>
        /// These are protection-state values as returned by PSoC6_ReadProtection. Only Secure (3)
        /// and Dead (4) make PSoC6_IsChipNotProtected return E_FAIL with a warning.
        /// </summary>
        private const int CHIP_PROT_UNKNOWN = 0;
        private const int CHIP_PROT_VIRGIN = 1;
        private const int CHIP_PROT_NORMAL = 2;
        private const int CHIP_PROT_SECURE = 3;
        private const int CHIP_PROT_DEAD = 4;
        private const int CHIP_PROT_MASK = 0xf;


        #region Helpers


        /// <summary>
        /// Returns milliseconds since system start as an int. The pollers subtract a start reading
        /// from a later one to get the elapsed time.
        /// </summary>
        public static int GetTickCount()
        {
            return Environment.TickCount;
        }

        /// <summary>
        /// This is an HRESULT-style test: zero and positive codes count as success and negative
        /// ones as failure. So S_OK (0) succeeds and E_FAIL (-1) fails.
        /// </summary>
        public static bool SUCCEEDED(int hr)
        {
            return hr >= 0;
        }

        public static bool FAILED(int hr)
        {
            return hr < 0;
        }


        public const int S_OK = 0;
        public const int E_FAIL = -1;

        #endregion

        /// <summary>
        /// Only SetPP sets this field, and every debug access below goes through it, so SetPP must
        /// run before any other instance method that talks to the chip.
        /// </summary>
        private PP_ComLib_Wrapper.PP_ComLib_WrapperClass m_pp;
        /// <summary>
        /// MXS40_CallSromApi clears this at entry. After a call it holds only that call's timeout
        /// text, or text set later by PSoC6_WriteRow or verification.
        /// </summary>
        public String LastError { get; private set; }

        #region MXS40 Private Function
        /// <summary>
        /// Runs one ROM API call through IPC structure 2. It acquires the structure, hands over the
        /// argument, sets the interrupt mask, writes notify, waits for the lock to clear, and then
        /// polls the status word. dataOut gets the last status read, and stays 0 if the call stops
        /// before polling.
        /// </summary>
        private int MXS40_CallSromApi(UInt32 callIdAndParams, out UInt32 dataOut)
        {
            dataOut = 0;
            String strError;
            LastError = String.Empty;

            // For WriteRow (0x05000100) bit 0 is 0, so noDataIn is true and the SRAM path is
            // taken.
            Boolean noDataIn = ((callIdAndParams & MXS40_SROMAPI_DATA_LOCATION_MSK) == 0);
            // The data-register and notify writes below need this structure to be held first, so
            // nothing else is tried when acquiring it fails or times out.
            int hr = MXS40_Ipc_Acquire(2, IPC_STRUCT_ACQUIRE_TIMEOUT);
            if (FAILED(hr))
            {
                return E_FAIL;
            }
            if (noDataIn)
            {
                // The data register gets 0x08000400, the SRAM address where PSoC6_WriteRow has
                // already placed the opcode, parameter word, flash address and row data.
                hr = m_pp.DAP_WriteIO((Int32)(IPC_STRUCT2 + IPC_STRUCT_DATA_OFFSET), (Int32)SRAM_SCRATCH_ADDR, out strError);
                if (FAILED(hr))
                {
                    return E_FAIL;
                }
            }
            else
            {
                hr = m_pp.DAP_WriteIO((Int32)(IPC_STRUCT2 + IPC_STRUCT_DATA_OFFSET), (Int32)callIdAndParams, out strError);
                if (FAILED(hr))
                {
                    return E_FAIL;
                }
            }
            // Writes 0x00040000, which is bit 16 + 2, to the interrupt mask register at
            // 0x40231008. The 2 in that bit number matches the IPC structure index used here.
            hr = m_pp.DAP_WriteIO((Int32)(IPC_INTR_STRUCT + IPC_INTR_STRUCT_INTR_IPC_MASK_OFFSET), (1 << (16 + 2)), out strError);
            if (FAILED(hr))
            {
                return E_FAIL;
            }
            // Writing 1 to notify starts the call. It must come after the data register is set,
            // because that register is where the argument is handed over.
            hr = m_pp.DAP_WriteIO((Int32)(IPC_STRUCT2 + IPC_STRUCT_NOTIFY_OFFSET), 0x1, out strError);
            if (FAILED(hr))
            {
                return E_FAIL;
            }
            // Waits for the lock bit of structure 2 to clear before the result location is read.
            // The 5000 ms limit starts fresh here.
            hr = MXS40_Ipc_PollLockStatus(2, false, IPC_STRUCT_DATA_TIMEOUT);
            if (FAILED(hr))
            {
                return E_FAIL;
            }
            // The status is read from where the argument went: SRAM scratch word 0 for SRAM calls,
            // and the IPC data register otherwise.
            if (noDataIn)
            {
                hr = MXS40_PollSromApiStatus(SRAM_SCRATCH_ADDR, IPC_STRUCT_DATA_TIMEOUT, out dataOut);
                if (FAILED(hr))
                {
                    return E_FAIL;
                }
            }
            else
            {
                hr = MXS40_PollSromApiStatus(IPC_STRUCT2 + IPC_STRUCT_DATA_OFFSET, IPC_STRUCT_DATA_TIMEOUT, out dataOut);
                if (FAILED(hr))
                {
                    return E_FAIL;
                }
            }

            // Success only means the status nibble was 0xA; an SROM error code fails above with
            // dataOut holding it.
            return hr;
        }

        /// <summary>
        /// Claims IPC structure ipcId by writing 0 to its acquire register and reading the register
        /// back, until bit 31 is set. The remaining time is then passed to MXS40_Ipc_PollLockStatus
        /// to confirm that the lock bit is set. For example, with a 5000 ms limit and a claim after
        /// 1200 ms, that second wait gets 3800 ms.
        /// </summary>
        private int MXS40_Ipc_Acquire(byte ipcId, long timeout)
        {
            int hr;
            Boolean lockAcquired = false;
            long timeElapsed = 0;
            int tickCountStart = GetTickCount();
            // The acquire register is at offset 0 of the structure, so this address serves for
            // both the write and the read-back. For ipcId 2 it is 0x40230040.
            UInt32 address = (UInt32)((MEM_BASE_IPC) + ((UInt32)IPC_STRUCT_SIZE * ipcId));

            do
            {
                String resp;
                // If this write or the following read fails, lockAcquired stays false, so a debug
                // error is retried in the same way as a busy structure until the timeout.
                hr = m_pp.DAP_WriteIO((Int32)address, 0, out resp);

                if (SUCCEEDED(hr))
                {
                    Int32 status;
                    hr = m_pp.DAP_ReadIO((Int32)address, out status, out resp);
                    if (SUCCEEDED(hr))
                    {
                        lockAcquired = !((status & IPC_STRUCT_ACQUIRE_SUCCESS_MSK) == 0);
                    }
                }
                if (!lockAcquired)
                {
                    int tickCountCurrent = GetTickCount();
                    timeElapsed = tickCountCurrent - tickCountStart;
                    // The time is checked only after an attempt fails, so an attempt that succeeds
                    // at the very end still counts as success.
                    Boolean timeoutOccured = timeElapsed >= timeout;
                    if (timeoutOccured)
                    {
                        LastError = "Timeout acquiring IPC_STRUCT";
                        return E_FAIL;
                    }
                }

            } while (!lockAcquired);

            hr = MXS40_Ipc_PollLockStatus(ipcId, true, timeout - timeElapsed);
            return hr;
        }

        /// <summary>
        /// Reads the lock-status register at offset 0x10 until its bit 31 matches lockExpected.
        /// True waits until the structure is held; false waits until it is released. A failed read
        /// counts as no match and is retried. The return is the code from the last read, which is a
        /// success value whenever the loop ends normally.
        /// </summary>
        private int MXS40_Ipc_PollLockStatus(byte ipcId, bool lockExpected, long timeout)
        {
            int hr;
            Boolean lockAcquired = false;
            int tickCountStart = GetTickCount();
            UInt32 address = (UInt32)((MEM_BASE_IPC) + ((UInt32)IPC_STRUCT_SIZE * ipcId));


            do
            {
                String resp;
                Int32 status;
                hr = m_pp.DAP_ReadIO((Int32)address + (IPC_STRUCT_LOCK_STATUS_OFFSET), out status, out resp);
                if (SUCCEEDED(hr))
                {
                    Boolean locked = !((status & IPC_STRUCT_LOCK_STATUS_ACQUIRED_MSK) == 0);
                    // This is true when the bit equals the expectation: set when a lock is
                    // expected, clear when a release is expected.
                    lockAcquired = (lockExpected && (locked == true) || ((!lockExpected) && (locked == false)));
                }
                if (!lockAcquired)
                {
                    int tickCountCurrent = GetTickCount();
                    long timeElapsed = tickCountCurrent - tickCountStart;
                    Boolean timeoutOccured = timeElapsed >= timeout;
                    if (timeoutOccured)
                    {
                        LastError = "Timeout acquiring IPC_STRUCT";
                        return E_FAIL;
                    }
                }
            } while (!lockAcquired);

            return hr;
        }

        /// <summary>
        /// Reads the word at address again and again until it holds a status. dataOut always holds
        /// the latest raw value, including the 0xF error word returned with E_FAIL, so callers can
        /// format that code.
        /// </summary>
        private int MXS40_PollSromApiStatus(UInt32 address, long timeout, out UInt32 dataOut)
        {
            dataOut = 0;
            int hr;
            Boolean resultReady = false;
            int tickCountStart = GetTickCount();

            do
            {
                Int32 status;
                String strError;
                hr = m_pp.DAP_ReadIO((Int32)address, out status, out strError);
                dataOut = (UInt32)status;
                if (SUCCEEDED(hr))
                {
                    // The result is ready when the top nibble is 0xA (success) or 0xF (an error
                    // code, which fails the call at once); any other value keeps polling until
                    // timeout.
                    resultReady = ((dataOut & MXS40_SROMAPI_STATUS_MSK) == (MXS40_SROMAPI_STATUS_OK));
                    if ((dataOut & MXS40_SROMAPI_STATUS_MSK) == MXS40_SROMAPI_STATUS_MSK)
                    {
                        return E_FAIL;
                    }
                }

                if (!resultReady)
                {
                    int tickCountCurrent = GetTickCount();
                    long timeElapsed = tickCountCurrent - tickCountStart;
                    Boolean timeoutOccured = timeElapsed >= timeout;
                    if (timeoutOccured)
                    {
                        LastError = "Timeout waiting for SROM API execution complete";
                        return E_FAIL;
                    }
                }

            } while (!resultReady);

            return hr;
        }

        /// <summary>
        /// Builds the text for a status word. Any word with 0xA in the top nibble is reported as
        /// success, whatever its low bits. Any other word gives "Error code 0x" plus eight hex
        /// digits, followed by the table message or "Unknown SROM status code". For example,
        /// 0xF0000005 gives "Error code 0xF0000005: Row is write protected.".
        /// </summary>
        private String MXS40_FormatSromApiStatus(UInt32 statusCode)
        {
            String strTmp;

            if (MXS40_SROMAPI_STATUS_OK == (MXS40_SROMAPI_STATUS_MSK & statusCode))
            {
                strTmp = "SROM operation completed Successfully.";
            }
            else
            {
                strTmp = String.Format("Error code 0x{0:X8}", statusCode);

                bool found = false;
                for (int i = 0; i < SROMMsgTable.Length; i++)
                {
                    if (SROMMsgTable[i].key == statusCode)
                    {
                        strTmp = String.Format("{0}: {1}", strTmp, SROMMsgTable[i].message);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    strTmp = String.Format("{0}: {1}", strTmp, "Unknown SROM status code");
                }
            }


            return strTmp;
        }

        /// <summary>
        /// Reads the protection state. It returns E_FAIL with a warning text for Secure or Dead,
        /// and S_OK for Virgin, Normal and any other value.
        /// </summary>
        private int PSoC6_IsChipNotProtected(out String strError)
        {
            strError = String.Empty;
            int hr;
            Byte prot;
            hr = m_pp.PSoC6_ReadProtection(out prot, out strError);
            if (!SUCCEEDED(hr))
            {
                return S_OK;
            }
            if (prot == CHIP_PROT_SECURE)
            {
                strError = String.Format("The device is in the {0} state. The operation can fail, the result depends on the {0} Access Restriction properties.", "Secure");
                return E_FAIL;
            }
            if (prot == CHIP_PROT_DEAD)
            {
                strError = String.Format("The device is in the {0} state. The operation can fail, the result depends on the {0} Access Restriction properties.", "Dead");
                return E_FAIL;
            }

            return S_OK;
        }

        /// <summary>
        /// Passes straight through to PSoC6_WriteRow, which does the staging and the ROM call.
        /// </summary>
        private int Program_SFlash_Row(byte rowId, byte[] data, out String strError)
        {
            return PSoC6_WriteRow(rowId, data, out  strError);
        }

        /// <summary>
        /// Lays out the WriteRow arguments in scratch SRAM: the opcode at +0, the parameter word
        /// 0x106 at +4, the target flash address at +8, and the row-data address 0x08000410 at
        /// +0xC. The row bytes follow from +0x10 to +0x20F. Then the ROM call runs. For example,
        /// row 2 targets 0x16000C00.
        /// </summary>
        private int PSoC6_WriteRow(Byte rowId, byte[] data, out String strError)
        {
            UInt32 blockSize = (UInt32)GetRowSize();
            UInt32 flashAddr;
            flashAddr = (UInt32)SFLASH_MACRO_USER_ROW_0_6ABLE2 + rowId * blockSize;
            UInt32 flashData;

            int hr;
            UInt32 resp;

            hr = m_pp.DAP_WriteIO((Int32)SRAM_SCRATCH_ADDR, (Int32)MXS40_SROMAPI_WRITEROW_CODE, out strError);
            if (FAILED(hr))
            {
                return hr;
            }

            UInt32 rowParams = 0x106;
            hr = m_pp.DAP_WriteIO((Int32)(SRAM_SCRATCH_ADDR + 0x00000004), (Int32)rowParams, out strError);
            if (FAILED(hr))
            {
                return hr;
            }

            hr = m_pp.DAP_WriteIO((Int32)(SRAM_SCRATCH_ADDR + 0x00000008), (Int32)flashAddr, out strError);
            if (FAILED(hr))
            {
                return hr;
            }

            // The row data starts just past the four argument words. The address written at +0xC
            // is what points the ROM at it.
            UInt32 RowDataAddr = (SRAM_SCRATCH_ADDR + 0x00000010);

            hr = m_pp.DAP_WriteIO((Int32)(SRAM_SCRATCH_ADDR + 0x0000000C), (Int32)(RowDataAddr), out strError);
            if (FAILED(hr))
            {
                return hr;
            }

            Int32 i;

            // Copies four bytes per write, so 512 bytes take 128 writes. Update_SFlash_Row has
            // already required exactly 512 bytes, so both loop limits are equal.
            for (i = 0; (i < blockSize) || (i < data.Length); i += 4)
            {

                // Packs the bytes little-endian: bytes 0x11, 0x22, 0x33, 0x44 become the word
                // 0x44332211.
                flashData = ((UInt32)(data[i + 3] << 24)) + ((UInt32)(data[i + 2] << 16)) + ((UInt32)(data[i + 1] << 8)) + (UInt32)(data[i + 0]);
                hr = m_pp.DAP_WriteIO((Int32)(RowDataAddr + i), (Int32)flashData, out strError);
                if (FAILED(hr))
                {
                    return hr;
                }
            }

            // The opcode is already in SRAM word 0. Passing the same code here lets
            // MXS40_CallSromApi see bit 0 clear and point the data register at scratch.
            hr = MXS40_CallSromApi(MXS40_SROMAPI_WRITEROW_CODE, out resp);

            if (FAILED(hr))
            {
                // LastError is non-empty only when a timeout text was set, and then that text is
                // kept. Otherwise the status in resp is formatted, such as an SROM error word
                // returned by the poller. If the failure came before polling, resp is 0, and key 0
                // gives the bookmark message.
                if (String.IsNullOrEmpty(LastError))
                {
                    strError = LastError = MXS40_FormatSromApiStatus(resp);
                }
                return E_FAIL;
            }

            return hr;
        }

        /// <summary>
        /// Reads the row back from flash and packs the expected bytes with the same little-endian
        /// order used when writing. It stops at the first mismatch and reports that address. For
        /// example, row 1 at offset 8 gives address 0x16000A08.
        /// </summary>
        private int Verify_SFlash_Row(byte rowId, byte[] data, out String strError)
        {
            int hr = S_OK;
            strError = "";

            UInt32 rowSize = (UInt32)GetRowSize();
            Int32 flashAddr = SFLASH_MACRO_USER_ROW_0_6ABLE2 + (Int32)(rowId * rowSize);
            int temp;
            Int32 expectedData;
            Int32 readData;

            for (temp = 0; temp < rowSize; temp += 4)
            {
                // Byte 3 shifted left by 24 may set the sign bit. readData is also an Int32, so
                // the two words are compared bit for bit.
                expectedData = data[temp + 0] + (data[temp + 1] << 8) + (data[temp + 2] << 16) + (data[temp + 3] << 24);

                m_pp.DAP_ReadIO((Int32)(flashAddr + (Int32)temp), out readData, out strError);

                if (readData != expectedData)
                {
                    LastError = strError = String.Format("Verification failed at address 0x{0:X8}. Expected data = 0x{1:X8},  read data = {2:X8}", flashAddr + temp, expectedData, readData);
                    return E_FAIL;
                }
            }
            return hr;
        }
        #endregion

        #region MXS40 Public Function

        /// <summary>
        /// This is the single source of the row length used by writing, verifying and reading.
        /// </summary>
        public Int32 GetRowSize()
        {
            return (Int32)ROW_SIZE;
        }

        public void SetPP(PP_ComLib_Wrapper.PP_ComLib_WrapperClass pp)
        {
            m_pp = pp;
        }

        /// <summary>
        /// Acquires the debug port and checks protection. A Secure or Dead chip raises a modal
        /// Warning box that blocks until the user closes it, but the method still goes on to read
        /// the silicon ID. The return value is the code from the silicon-ID read, or from the
        /// acquire if that fails first.
        /// </summary>
        public int AcquireAndCheckChip(out String strError)
        {
            int hr = m_pp.DAP_Acquire(out strError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }

            hr = PSoC6_IsChipNotProtected(out strError);
            if (!SUCCEEDED(hr))
            {
                MessageBox.Show(strError, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


            Object family;
            Int32 familyIdHi, familyIdLo, revisionIdMaj, revisionIdMin, siliconIdHi, siliconIdLo, sromFmVersionMaj, sromFmVersionMin, protectState, lifeCycleStage;
            hr = m_pp.PSoC6_GetSiliconID(out family, out familyIdHi, out familyIdLo, out revisionIdMaj, out revisionIdMin, out siliconIdHi, out siliconIdLo,
                                     out sromFmVersionMaj, out sromFmVersionMin, out protectState, out lifeCycleStage, out strError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }
            if (familyIdLo != 0 && familyIdHi != 1)
            {
                strError = "Detected target is not from PSoC6A-BLE2 family. Please connect correct device.";
                return hr;
            }

            return hr;
        }

        /// <summary>
        /// Rejects rowId above 3, or any data length other than 512, before touching the chip. It
        /// then programs the row and verifies it only if programming succeeded. Any failure message
        /// gets the prefix "RowID = n Failed! ".
        /// </summary>
        public int Update_SFlash_Row(byte rowId, byte[] data, out String strError)
        {
            if ((rowId < 0) || (rowId > 3))
            {
                strError = "Wrong value of RowID parameter. Expected range is 0..3";
                return E_FAIL;
            }


            //Verify correct size of buffer
            UInt32 rowSize = (UInt32)GetRowSize();

            if (data.Length != rowSize)
            {
                strError = String.Format("Wrong size of Data array. It must be {0}.", rowSize);
                return E_FAIL;
            }
            int hr = Program_SFlash_Row(rowId, data, out strError);
            if (SUCCEEDED(hr))
            {
                hr = Verify_SFlash_Row(rowId, data, out strError);
            }
            if (!SUCCEEDED(hr))
            {
                strError = String.Format("RowID = {0} Failed! {1}", rowId, strError);
            }

            return hr;
        }

        /// <summary>
        /// Reads 128 words from the row and unpacks each one low byte first, the inverse of the
        /// packing in PSoC6_WriteRow: 0x44332211 becomes 0x11, 0x22, 0x33, 0x44.
        /// </summary>
        public int Read_SFlash_Row(byte rowId, out byte[] data, out String strError)
        {
            int hr = S_OK;
            strError = "";
            UInt32 rowSize = (UInt32)GetRowSize();
            // data is allocated before the range check. A rejected rowId therefore still returns a
            // 512-byte array of zeros, and a read failure leaves the remaining bytes zero.
            data = new byte[rowSize];
            int temp;
            Int32 readData;

            if ((rowId < 0) || (rowId > 3))
            {
                strError = "Wrong value of RowID parameter. Expected range is 0..3";
                return E_FAIL;
            }

            UInt32 rowAddr;
            // For rowId 3 this is 0x16000800 + 3*512 = 0x16000E00.
            rowAddr = (UInt32)SFLASH_MACRO_USER_ROW_0_6ABLE2 + rowId * rowSize;

            for (temp = 0; temp < rowSize; temp += 4)
            {
                hr = m_pp.DAP_ReadIO((Int32)(rowAddr + temp), out readData, out strError);
                if (!SUCCEEDED(hr))
                {
                    return hr;
                }
                data[temp] = (Byte)(readData & 0xFF);
                data[temp + 1] = (Byte)((readData >> 8) & 0xFF);
                data[temp + 2] = (Byte)((readData >> 16) & 0xFF);
                data[temp + 3] = (Byte)((readData >> 24) & 0xFF);
            }
            return hr;
        }

        /// <summary>
        /// Ends the debug session that AcquireAndCheckChip began, using the wrapper set by SetPP.
        /// </summary>
        public int ReleaseChip(out String strError)
        {
            return m_pp.DAP_ReleaseChip(out strError);
        }

        #endregion
    }
}
