/*
 * Declares the integer codes this wrapper passes to and reads back from the programmer: memory
 * arrays, power and programming capabilities, chip ID kinds, clock frequencies, hex file families,
 * bus speeds, interfaces, SWV modes, probe heads, SPI settings, firmware upgrade steps, acquire
 * modes and voltages. Several enums hold single-bit values that can be ORed into masks, while the
 * others are plain codes that stand alone. Aliases give a second name to an existing value, so the
 * two names compare equal and ToString may return either one.
 */
namespace PP_COM_Wrapper
{
    public enum __MIDL___MIDL_itf_PSoCProgrammerCOM_0000_0000_0001
    {
        ARRAY_FLASH = 0x00000001,
        ARRAY_EEPROM = 0x00000002,
        ARRAY_NVL_USER = 0x00000004,
        ARRAY_NVL_FACTORY = 0x00000008,
        ARRAY_NVL_WO_LATCHES = 0x00000010,
        /// <summary>
        /// ARRAY_ALL is the OR of the five single bits: 0x01|0x02|0x04|0x08|0x10 = 0x1f.
        /// </summary>
        ARRAY_ALL = 0x0000001f,
    }

    public enum enumCanPowerDevice
    {
        /// <summary>
        /// Each capability is its own bit, so a device that can power and measure reports 0x01|0x04
        /// = 5.
        /// </summary>
        CAN_POWER_DEVICE = 0x00000001,
        CAN_READ_POWER = 0x00000002,
        CAN_MEASURE_POWER = 0x00000004,
        CAN_MEASURE_POWER_2 = 0x00000008,
    }

    public enum enumCanProgram
    {
        CAN_PROGRAM_CARBON = 0x00000001,
        CAN_PROGRAM_ENCORE = 0x00000002,
    }

    public enum enumChipIDType
    {
        SILICON_ID = 0x00000001,
        JTAG_ID = 0x00000002,
        CHIPID_TYPE_JTAG = JTAG_ID,
    }

    public enum enumFrequencies
    {
        /// <summary>
        /// These codes neither follow the MHz value nor rise with it: FREQ_48_0 is 0, and FREQ_04_0
        /// (0x91) is above FREQ_08_0 (0x90). Do not rank speeds by comparing values.
        /// </summary>
        FREQ_48_0 = 0x00000000,
        FREQ_24_0 = 0x00000004,
        FREQ_16_0 = 0x00000010,
        FREQ_12_0 = 0x00000084,
        FREQ_08_0 = 0x00000090,
        FREQ_06_0 = 0x00000060,
        FREQ_04_0 = 0x00000091,
        FREQ_03_2 = 0x00000018,
        FREQ_03_0 = 0x000000e0,
        FREQ_01_6 = 0x00000098,
        FREQ_01_5 = 0x000000c0,
        FREQ_00_8 = 0x00000099,
        FREQ_00_4 = 0x0000001a,
        FREQ_00_2 = 0x0000009a,
        FREQ_RESET = 0x000000fc,
        // Names used by ProgrammerLibrary; 0.5, 0.75 and 1.0 MHz have no FREQ_ code, so ProgrammerLibrary's own codes follow.
        MHz_6 = FREQ_06_0,
        MHz_3 = FREQ_03_0,
        MHz_1_5 = FREQ_01_5,
        MHz_One = 0x000000a0,
        MHz_3_Quarters = 0x000000a1,
        Khz_750 = MHz_3_Quarters,
        MHz_Half = 0x000000a2,
    }

    public enum enumHexFileType
    {
        UNKNOWN = 0x00000000,
        PSoC1 = 0x00000001,
        PSoC3_ES0 = 0x00000002,
        PSoC3_ES2 = 0x00000003,
        PSoC5 = 0x00000004,
        PSoC4 = 0x00000005,
        Gen4_B2B = 0x00000006,
        SPIRIT = 0x00000007,
        STREET_FIGHTER = 0x00000008,
        EEPROM = 0x00000009,
        ENUM_HEX_FILE_TYPE_PSOC4 = PSoC4,
        ENUM_HEX_FILE_TYPE_PSOC4_B2B = Gen4_B2B,
    }

    public enum enumI2Cspeed
    {
        /// <summary>
        /// These are single choices, not flags: CLK_1000K (5) equals CLK_50K|CLK_100K numerically.
        /// </summary>
        CLK_100K = 0x00000001,
        CLK_400K = 0x00000002,
        CLK_50K = 0x00000004,
        CLK_1000K = 0x00000005,
    }

    public enum enumInterfaces
    {
        /// <summary>
        /// Aliases share values, so eSWD equals ISSP (2), not SWD (8), and a switch cannot list
        /// both names of one value as separate cases.
        /// </summary>
        JTAG = 0x00000001,
        ISSP = 0x00000002,
        I2C = 0x00000004,
        SWD = 0x00000008,
        SPI = 0x00000010,
        SWD_SWV = 0x00000020,
        // ProgrammerLibrary's names: eSWD is its ISSP (PSoC1) path, eJTAG its DAP path.
        eSWD = ISSP,
        eJTAG = JTAG,
        eI2C = I2C,
        ePROPRIETARY_I2C = 0x00000040, // TrueTouch Bridge
        // The names the MiniProg3 port uses for the same interfaces.
        MINIPROG3_JTAG = JTAG,
        MINIPROG3_I2C = I2C,
        MINIPROG3_SWD = SWD,
        MINIPROG3_SWV = SWD_SWV,
    }

    public enum enumSWVMode
    {
        TX8 = 0x00000001,
        MANCHESTER = 0x00000002,
    }

    public enum enumSonosArrays
    {
        /// <summary>
        /// The first six values match the first array enum bit for bit, so a cast between the two
        /// keeps the same number. PP_SA_USER is flash (1), while PP_SA_USERNVL and
        /// enumSonosArrays_USER are both NVL user (4).
        /// </summary>
        ARRAY_FLASH = 0x00000001,
        ARRAY_EEPROM = 0x00000002,
        ARRAY_NVL_USER = 0x00000004,
        ARRAY_NVL_FACTORY = 0x00000008,
        ARRAY_NVL_WO_LATCHES = 0x00000010,
        ARRAY_ALL = 0x0000001f,
        PP_SA_USER = ARRAY_FLASH,
        PP_SA_USERNVL = ARRAY_NVL_USER,
        enumSonosArrays_USER = ARRAY_NVL_USER,
        PP_SA_WONVL = ARRAY_NVL_WO_LATCHES,
    }

    /// <summary>
    /// The probe head a Gen4 back-to-back part is reached through, passed as the protocol
    /// connector.
    /// </summary>
    public enum enumHeadIDWrapper
    {
        ENUM_CYHEADID_MASTER = 0x00000000,
        ENUM_CYHEADID_SLAVE = 0x00000001,
    }

    public enum enumSpiBitOrder
    {
        MSB = 0x00000000,
        LSB = 0x00000001,
    }

    public enum enumSpiMode
    {
        Mode_00 = 0x00000000,
        Mode_01 = 0x00000001,
        Mode_02 = 0x00000002,
        Mode_03 = 0x00000003,
    }

    public enum enumUpgradeFirmware
    {
        INITIALIZE = 0x00000000,
        UPGRADE_BLOCK = 0x00000001,
        VERIFY_BLOCK = 0x00000002,
        FINALIZE = 0x00000003,
    }

    public enum enumValidAcquireModes
    {
        /// <summary>
        /// Acquire modes are bit flags that can be combined into one mask.
        /// </summary>
        CAN_RESET_ACQUIRE = 0x00000001,
        CAN_POWER_CYCLE_ACQUIRE = 0x00000002,
        CAN_POWER_DETECT_ACQUIRE = 0x00000004,
        CAN_SOFT_RESET_ACQUIRE = 0x00000008,
    }

    public enum enumVoltages
    {
        /// <summary>
        /// Voltages are bit flags, so 5.0 V and 3.3 V together give 0x01|0x02 = 3.
        /// </summary>
        VOLT_50V = 0x00000001,
        VOLT_33V = 0x00000002,
        VOLT_25V = 0x00000004,
        VOLT_18V = 0x00000008,
    }

}
