/*
 * Defines constants shared across the library, namely programmer names, the family code that
 * selects the multi-region memory layout, and unit sizes. It also provides a byte-sum checksum
 * helper.
 */
namespace ProgrammerLibrary
{
    public static class LibraryCommon
    {
        #region Constants

        public const string PROG_NAME_KP1 = "KitProg";
        public const string PROG_NAME_KP2 = "KitProg2";
        public const string PROG_NAME_KP3 = "KitProg3";
        public const string PROG_NAME_TTBR = "TrueTouch Bridge";
        public const string PROG_NAME_MP3 = "MiniProg3";
        public const string PROG_NAME_MP4 = "MiniProg4";

        /// <summary>
        /// CyMemParser compares a family code against this value to choose between the PSoC6 list
        /// of several regions and a single flash region at address 0.
        /// </summary>
        public const int PSOC6_FAMILY_CODE = 12; //PSoC6: CY8C6x

        #endregion


        #region Calculate Checksum

        /// <summary>
        /// Adds every byte into a long, so a sum cannot overflow for any realistic array. A null
        /// array gives 0. A mask of 0 or below leaves the sum unmasked. For example, bytes {0xFF,
        /// 0x02} sum to 0x101, and a mask of 0xFF turns that into 0x01.
        /// </summary>
        public static long CalcChecksum(byte[] dataArray, long mask)
        {
            long cs = 0;
            if (dataArray != null)
            {
                for (int i = 0; i < dataArray.Length; i++)
                {
                    cs += dataArray[i];
                }
            }
            if (mask > 0)
            {
                cs = cs & mask;
            }
            return cs;
        }

        #endregion


        #region Constants
        public const int OneKb = 1024;
        public const int MilisecInSec = 1000;

        #endregion
    }
}
