/*
 * Holds string constants for clock speeds, SPI bit order and supply voltage, kept as text like the
 * settings XML attribute values.
 */
namespace PP_PC_Wrapper
{
    ///////////////////////////////////////////////////////////////
    ///////////////   CLOCK SPEEDs      ///////////////
    ///////////////////////////////////////////////////////////////
    static class ClockSpeed
    {
        /////////////////////////////////////
        /// I2C clock speeds (Hz)
        /////////////////////////////////////
        public const string GUI_CLK_50K     = "50000";
        public const string GUI_CLK_100K    = "100000";
        public const string GUI_CLK_400K    = "400000";
        public const string GUI_CLK_1000K   = "1000000";

        /// <summary>
        /// These two speeds have only display values and no matching hardware code below.
        /// </summary>
        public const string GUI_CLK_10000K  = "10000000";
        public const string GUI_CLK_2000K   = "2000000";

        /// <summary>
        /// Hardware codes do not follow speed order: 50K takes 04 and 1000K takes 05, while 100K
        /// and 400K take 01 and 02.
        /// </summary>
        public const string CLK_50K         = "04";
        public const string CLK_100K        = "01";
        public const string CLK_400K        = "02";
        public const string CLK_1000K       = "05";

    }

    ///////////////////////////////////////////////////////////////
    ///////////////   SPI BIT ORDER     ///////////////
    ///////////////////////////////////////////////////////////////
    static class SpiBitOrder
    {
        /// <summary>
        /// Same codes that GetShiftDirValues writes as HW_Value for MSB and LSB.
        /// </summary>
        public const string MSB = "00";
        public const string LSB = "01";
    }

    ///////////////////////////////////////////////////////////////
    ///////////////   POWER             ///////////////
    ///////////////////////////////////////////////////////////////
    static class Power
    {
        /// <summary>
        /// Display values are the voltage times 1000, so 3300 pairs with 3.3 below.
        /// </summary>
        public const string GUI_PWR_5V      = "5000";
        public const string GUI_PWR_33V     = "3300";
        public const string GUI_PWR_18V     = "1800";

        public const string PWR_5V          = "5.0";
        public const string PWR_33V         = "3.3";
        public const string PWR_18V         = "1.8";
    }
}
