/*
 * Holds the library's shared settings as compile-time constants: grid column indices, value
 * ranges, timing delays, register indices and device mode bytes. A few static fields are not
 * constant, so they act as process-wide state that any caller can change: the selected output
 * interface, the refresh interval, one shared Preview instance and a flag for whether its form is
 * open. These mutable fields have no locking, so every reader sees whatever value was last
 * assigned.
 */
using System.Drawing;

namespace MatrixUILib.Model
{
    class Constants
    {
        public const string CONFIGURATION_VERSION = "1.0";
        public const string EndOfConfigString = "p";
        /// <summary>
        /// This is static readonly rather than const because Color is a struct and cannot be a
        /// compile-time constant; 240, 240, 240 is a light gray.
        /// </summary>
        public static readonly Color BackColor = Color.FromArgb(240, 240, 240);
        public const int OutputInterfaceSelectionIndex = 3;
        /// <summary>
        /// This field is mutable and starts at 0, the same value as OutputInterfaceKeypadScanIndex.
        /// </summary>
        public static int SELECTED_OUTPUT_INTERFACE_INDEX = 0;
        public const int DefaultCapsenseButton = 16;
        public const int OutputInterfaceKeypadScanIndex = 0;
        public const int OutputInterfaceTruthTableIndex = 1;
        public const int OutputInterfaceEncodedGPIOIndex = 2;
        public const int OutputInterfaceI2ConlyIndex = 3;
        public const int LEDEffectImage = 4;

        /// <summary>
        /// The instance is created once, when Constants is first used, and all code that reads this
        /// field shares it.
        /// </summary>
        public static Preview preview = new Preview();
        /// <summary>
        /// The flag is kept apart from the Preview instance, so whatever opens or closes the form
        /// must update it.
        /// </summary>
        public static bool isPreviewFormOpen = false;

        public const int NonI2cButtons = 4;
        /// <summary>
        /// The default equals MIN_MATRIX_DELAY, so a fresh setting sits at the bottom of the
        /// allowed 120 to 1920 range.
        /// </summary>
        public const int DelayOffDefault = 120;
        public const int DelayOffMultiple = 120;
        public const int AutoResetSelectionIndex = 3;
        public const int ScanRateSelectionIndex = 3;
        public const int SensitivitySelectionIndex = 0;
        public const int MaxToggleDelayIndex = 4;
        public const int MaxGPOIndexForHostGPO = 4;


        public const int InterRegisterOpDeleayOpPlmode = 300;
        public const int InterRegisterOpDeleay = 300;
        public const int InterInstrDeleay = 50;
        public const int WriteConfigDeleay = 1000;

        /// <summary>
        /// Column positions 0 through 4 in the configuration grid; changing one moves where that
        /// value is read or written.
        /// </summary>
        public const int ConfigButtonColumnIndex = 0;
        public const int ConfigSensitivityColumnIndex = 1;
        public const int ConfigDelayOffColumnIndex = 2;
        public const int ConfigToggleColumnIndex = 3;
        public const int ConfigGPOColumnIndex = 4;
        public const int InitialStartRow = 1;
        public const int CS11Index = 12;

        public const int GlobalRowIndex = 0;
        public const int LEDTypeSelectionIndex = 0;

        public const int VisualFeedbackCSStartRowIndex = 1;
        public const int NoHostControlGPOValues = 8;

        public const int VisualFeedbackButtonTextColumnIndex = 0;
        public const int VisualFeedbackLEDTypeColumnIndex = 1;
        public const int VisualFeedbackRampUpTimeColumnIndex = 2;
        public const int VisualFeedbackRampDownTimeColumnIndex = 3;
        public const int VisualFeedbackPeriodColumnIndex = 4;

        /// <summary>
        /// These are inclusive bounds for delay, period and debounce values; each minimum is below
        /// its maximum.
        /// </summary>
        public const int MAX_MATRIX_DELAY = 1920;
        public const int MIN_MATRIX_DELAY = 120;

        public const int MAX_MATRIX_PERIOD = 7680;
        public const int MIN_MATRIX_PERIOD = 120;

        public const int MAX_MATRIX_DEBOUNCE = 48;
        public const int MIN_MATRIX_DEBOUNCE = 3;

        public const byte OUTPUT_SAMPLES_TO_IGNORE = 2;

        public const int ButtonStatusRegIndex = 4;
        public const int OutputRegisterOffset = 7;

        public const int Min_Graphval = 0;
        /// <summary>
        /// The range 0 to 255 fits in one byte.
        /// </summary>
        public const int Max_Graphval = 255;
        public const int Min_GraphSNR = 0;
        public const int Max_GraphSNR = 15;

        /// <summary>
        /// This field is mutable and starts at RefreshIntervelNormal (50); RefreshIntervelLogging
        /// (500) is the other defined interval.
        /// </summary>
        public static int RefreshIntervel = 50;

        public const int ButtonColumnIndex = 0;
        public const int StatusColumnIndex = 1;
        public const int SNRColumnIndex = 2;
        public const int ResultColumnIndex = 3;
        public const int FMEAColumnIndex = 4;
        public const int SNRRequiredSelectionIndex = 5;

        public const int RefreshIntervelNormal = 50;
        public const int RefreshIntervelLogging = 500;

        public const int MaxGraphVal = 16500;

        /// <summary>
        /// This index is static but not const, so it can change at runtime, unlike the fixed
        /// indices around it.
        /// </summary>
        public static int OutputDurationDisableItemIndex = 8;

        /// <summary>
        /// Host mode codes are numbered 0 through 4, one byte each.
        /// </summary>
        public const byte HOST_MODE_NORMAL_OPERATING = 0;
        public const byte HOST_MODE_LED_CONFIGURATION = 1;
        public const byte HOST_MODE_DEVICE_CONFIGURATION = 2;
        public const byte HOST_MODE_PRODUCT_LINE_TESTING = 3;
        public const byte HOST_MODE_DEBUG_DATA = 4;
        public const byte FLASH_WRITE_CONFIGURATION = 0x1A;
        public const byte REGISTER_CONFIG_START_ADDRESS = 0x01;
        public const byte CONFIG_START_ADDRESS = 0x00;
        public const string ApplyConfigVoltage = "3.3V";

        public const int NOBitsInRegister = 8;
        public const int NOSNRPerRegister = 2;
        public const int RegisterProductinTest = 15;
        public const int RegisterSensorStat = 6;
        public const int RegisterOutputResult = 4;
        public const int RegisterCount = 32;
        public const int MaxReadRetry = 100;
        public const int BussyBit = 127;
        public const int BussyBitIndexProductionTest = 2;
        public const int BussyBitIndexNormalMode = 2;
        public const int BussyBitIndexDebugMode = 3;
        public const int DeviceConfigRegmapIndex = 3;
        public const int ChecksumCorrect = 16;
        public const int FactoryDefaultCorrect = 64;
        public const int MaxWriteRetry = 3;
        public const int RegisterConfigStartIndex = 2;
        public const int ChecksumMismatch = 10;
        public const int FactoryDefaultSettingEnabled = 10;
    }
}
