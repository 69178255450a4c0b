namespace ProgrammerLibrary.MemDescriptors
{
    [System.Serializable]
    public class CyMemSmifBlock : CyMemBase
    {
        /// <summary>
        /// Byte layout of the 16-byte SMIF block config. The four 4-byte fields follow one another
        /// in order, so the minor version occupies bytes 12 to 15.
        /// </summary>
        public const int MEMCOUNT_OFFSET = 0;
        public const int MEMCONFIG_OFFSET = 4;
        public const int MAJORVERSION_OFFSET = 8;
        public const int MINORVERSION_OFFSET = 12;

        public const int MEMCOUNT_SIZE = 4;
        public const int MEMCONFIG_SIZE = 4;
        public const int MAJORVERSION_SIZE = 4;
        public const int MINORVERSION_SIZE = 4;
        
        public const int SMIFBLOCKCONFIG_SIZE = 16;


        //SMIF block members
        public int MemCount { get; set; }
        public int MemConfigsArrayPtr { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }

        public bool HasMajorErrors { get; set; }
        public bool HasMinorErrors { get; set; }


        /// <summary>
        /// Starts with address and size zero and no sectors. The parser fills in the counts and
        /// adds one slave per config.
        /// </summary>
        public CyMemSmifBlock()
            : base(0, 0)
        {
            MemoryType = CyMemType.SmifBlock;
            HasMajorErrors = false;
            HasMinorErrors = false;
        }

        public override string ToString()
        {
            // The word "device" or "devices" depends on MemCount, while the number shown is the
            // count of sectors actually added.
            return string.Format(MemCount == 1 ? "SMIF [{0} device]" : "SMIF [{0} devices]", SectorsList.Count);
        }
    }
}
