/*
 * Collects fixed values shared across the library: limits for button, LED, buzzer and output
 * settings, Intel HEX record fields and addresses, grid column and row positions, register-map
 * indexes, host mode codes, timing intervals and lookup tables. Every member is a const or a
 * static field, so callers read them through the class name without creating an instance. Several
 * limits are products of a step count and a multiplier, so changing one value means checking the
 * others derived from it.
 */
using System.Drawing;
using System.Globalization;

namespace SpiritUILib.Model
{
    public class Constants
    {
        public const int MAX_SPIRIT_BUTTONS = 10;
        public const string CONFIGURATION_VERSION = "1.0";
        public const int MAX_CHAR_IN_LINE = 80;
        public const int NO_RGISTERS = 32;
        public const string EndOfConfigString = "p";
        public const ushort HEX_LED_ADDRESS = 0;
        /// <summary>
        /// Record type codes 0, 1 and 4 and the ':' start character match the Intel HEX format's
        /// data, end-of-file and extended linear address records.
        /// </summary>
        public const byte HEX_RECORD_TYPE_DATA = 0;
        public const byte HEX_RECORD_TYPE_END = 1;
        public const byte HEX_RECORD_TYPE_EXT_ADDR = 4;
        public const string START_HEX_INTRUCTION = ":";
        public const ushort HEX_DEVICE_CONFIG_ADDRESS = 31;
        public const ushort HEX_CHECKSUM_ADDRESS = 36912;
        public const ushort HEX_SLAVE_ID_ADDRESS = 36944;
        public static readonly Color BackColor = Color.FromArgb(240, 240, 240);
        /// <summary>
        /// A single en-US culture shared by all callers; passing it to parsing and formatting calls
        /// keeps '.' as the decimal separator whatever the machine's locale is.
        /// </summary>
        public static CultureInfo CulterUsed = new CultureInfo("en-US");
        /// <summary>
        /// Column positions 0 to 7 for the columns named here; each must stay distinct so that no
        /// two settings share a column.
        /// </summary>
        public const int LabelBtnColumnIndex = 0;
        public const int CSxColumnIndex = 1;
        public const int SensitivityColumnIndex = 2;
        public const int FingerColumnIndex = 3;
        public const int FSSColumnIndex = 4;
        public const int ToggleColumnIndex = 5;
        public const int FirstResponseColumnIndex = 6;
        public const int NextResponseColumnIndex = 7;
        public const int MAX_SPIRIT_DEBOUNCE = 255;
        public const int MIN_SPIRIT_DEBOUNCE = 1;
        public const int BLANK_BUTTON_INDEX = 10;
        public const int GPO_WRITE_INTERVAL = 1000;
        public const int DefaultBuzzerFrequencyIndex = 6;
        /// <summary>
        /// Eight entries indexed 0 to 7; the default index 6 selects 1.14.
        /// </summary>
        public readonly static float[] BuzzerFrequencies = { 4f, 4f, 2.67f, 2f, 1.6f, 1.33f, 1.14f, 1f };
        public const int DefaultBuzzerOutPutDuration = 0;
        public const int MIN_BUZZER_DURATION = 0;
        public const int MAX_BUZZER_DURATION = 255;
        /// <summary>
        /// Row positions 1 to 8 for the LED timing values named here; like the column indexes they
        /// must not overlap.
        /// </summary>
        public const int RampUpRowIndex = 1;
        public const int HighTimeRowIndex = 2;
        public const int RampDownRowIndex = 3;
        public const int LowTimeRowIndex = 4;
        public const int HighBrightnessRowIndex = 5;
        public const int LowBrightnessRowIndex = 6;
        public const int RepeatRateRowIndex = 7;
        public const int BraethingRateRowIndex = 8;
        public const byte DEFAULT_PERIOD = 1;
        public const int MIN_PERIOD = 0;
        public const short MAX_LED_PERIOD = 2000;
        /// <summary>
        /// 5100 is 255 steps times the PERIOD_MULTIPLIER of 20.
        /// </summary>
        public const short MAX_LED_ON_PERIOD = 5100;
        public const short PERIOD_MULTIPLIER = 20;
        public const float PERIOD_DURTYCYCLE_MULTIPLIER = (float)0.8;
        /// <summary>
        /// Each maximum below is 255 times its matching multiplier, for example 255 × 35 = 8925 and
        /// 255 × 75 = 19125, so a multiplier and its maximum must change together.
        /// </summary>
        public const short PERIODMULTIPLIER_0_DISABLE = 35;
        public const short PERIODMULTIPLIER_5_DISABLE = 60;
        public const short PERIODMULTIPLIER_0_ENABLE = 45;
        public const short PERIODMULTIPLIER_5_ENABLE = 75;
        public const short MAX_PERIOD_0_DISABLE = 8925;
        public const short MAX_PERIOD_5_DISABLE = 15300;
        public const short MAX_PERIOD_0_ENABLE = 11475;
        public const short MAX_PERIOD_5_ENABLE = 19125;
        public const short OUTPUT_DUR_MULTIPLIER = 20;
        /// <summary>
        /// 5100 equals MAX_OUTPUT_DURATION_STEPS of 255 times OUTPUT_DUR_MULTIPLIER of 20.
        /// </summary>
        public const int MAX_OUTPUT_DURATION = 5100;
        public const int MAX_OUTPUT_DURATION_STEPS = 255;
        /// <summary>
        /// 32 entries rising from 0 to 506, so a valid index runs from 0 to 31.
        /// </summary>
        public readonly static short[] ScanRate = { 0, 6, 12, 20, 29, 39, 49, 61, 73, 86, 99, 114, 128, 144, 160, 176, 194, 211, 229, 248, 267, 287, 307, 327, 348, 369, 391, 413, 436, 459, 482, 506 };
        public const int MIN_SLAVEID = 0;
        public const int MAX_SLAVEID = 127;
        public const int RefreshIntervel = 25;
        public const int GraphRepainIntervel = 100;
        public const int PLIntervel = 55;
        public const int Min_Graphval = 0;
        public const int Max_Graphval = 255;
        public const int Min_GraphSNR = 0;
        public const int Max_GraphSNR = 15;
        /// <summary>
        /// 16 entries from 50 to 245 in steps of 13; FingerThresholdDefault of 50 equals the first
        /// entry.
        /// </summary>
        public readonly static byte[] FingerThreshold = { 50, 63, 76, 89, 102, 115, 128, 141, 154, 167, 180, 193, 206, 219, 232, 245 };
        public const int ButtonColumnIndex = 0;
        public const int StatusColumnIndex = 1;
        public const int SNRColumnIndex = 2;
        public const int ResultColumnIndex = 3;
        public const int FMEAColumnIndex = 4;
        public const int SNRRequiredSelectionIndex = 2;
        public const int DebounceDefault = 1;
        public const int FingerThresholdDefault = 50;
        public const int DefaultSlaveId = 55;
        public const int DefaultScanRate = 0;
        public const int DEFAULT_MINIMUM_SNR = 5;
        /// <summary>
        /// Host mode codes run from 0x00 to 0x04 with no gaps.
        /// </summary>
        public const byte HOST_MODE_NORMAL_OPERATING = 0x0;
        public const byte HOST_MODE_LED_CONFIGURATION = 0x01;
        public const byte HOST_MODE_DEVICE_CONFIGURATION = 0x02;
        public const byte HOST_MODE_PRODUCT_LINE_TESTING = 0x03;
        public const byte HOST_MODE_DEBUG_DATA = 0x04;
        public const byte FLASH_WRITE_CONFIGURATION = 0x1A;
        public const byte REGISTER_CONFIG_START_ADDRESS = 0x01;
        public const byte CONFIG_START_ADDRESS = 0x00;
        public const byte OUTPUT_SAMPLES_TO_IGNORE = 0x02;
        /// <summary>
        /// Two SNR values in one 8-bit register leave 4 bits each, so one value spans 0 to 15, the
        /// same range as Min_GraphSNR to Max_GraphSNR.
        /// </summary>
        public const int NOBitsInRegister = 8;
        public const int NOSNRPerRegister = 2;
        public const int RegisterProductinTest = 15;
        public const int RegisterSensorStat = 6;
        public const int RegisterOutputResult = 4;
        public const int RegisterCount = 32;
        public const int InterRegisterOpDeleayOpPlmode = 300;
        public const int InterRegisterOpDeleay = 55;
        public const int WriteConfigDeleay = 2000;
        public const int MaxReadRetry = 5;
        /// <summary>
        /// 0x80 is the highest bit of an 8-bit register value, so a bitwise AND with it isolates
        /// that bit.
        /// </summary>
        public const int BussyBit = 0x80;
        public const int BussyBitIndexProductionTest = 2;
        public const int BussyBitIndexNormalMode = 2;
        public const int BussyBitIndexDebugMode = 3;
        public const int DeviceConfigRegmapIndex = 3;
        /// <summary>
        /// 16 and 64 are the single-bit values 0x10 and 0x40, so each can be tested with a bitwise
        /// AND against a status byte.
        /// </summary>
        public const int ChecksumCorrect = 16;
        public const int FactoryDefaultCorrect = 64;
        public const int MaxWriteRetry = 5;
        public const int RegisterConfigStartIndex = 2;
        public const int ChecksumMismatch = 10;
        public const int FactoryDefaultSettingEnabled = 10;
        public const int ButtonStatusRegIndex = 4;
        public const int OutputRegisterOffset = 7;
        public const int MaxGraphVal = 16500;
        public const int GraphPlaySpeed = 3;
    }
}
