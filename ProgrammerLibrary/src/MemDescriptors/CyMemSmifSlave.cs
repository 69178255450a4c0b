/*
 * Describes one SMIF slave memory area. It holds the slave's configuration words and a nested
 * DeviceConfigStruct of serial-memory commands, sizes and times. Paired offset and size constants
 * give each field's place in a packed layout of 4-byte words, and each offset is the previous
 * offset plus that field's size. The flag properties read single bits out of Flags, and ToString
 * combines those bits with SlaveSelect to build a one-line label.
 */
using System;

namespace ProgrammerLibrary.MemDescriptors
{
    /// <summary>
    /// Describes an area in memory marked as SMIF slave element
    /// </summary>
    [System.Serializable()]
    public class CyMemSmifSlave : CyMemBase
    {
        #region Local Data Members

        /// <summary>
        /// Single-bit masks into Flags, at bits 0, 1, 2 and 8. No property here tests bits 3 to 7.
        /// </summary>
        private const int FLAG_WR_EN      = ( 1 );
        private const int FLAG_MEMORY_MAPPED  = ( 1 << 1 );
        private const int FLAG_DETECT_SFDP    = ( 1 << 2 );
        private const int FLAG_CRYPTO_EN      = ( 1 << 8 );

        /// <summary>
        /// Each offset is the previous offset plus the previous field's size, so with 4-byte fields
        /// the offsets are 0, 4, 8, 12, 16, 20 and 24. Changing one size or inserting a field
        /// shifts every later offset.
        /// </summary>
        public const int SLAVESELECT_OFFSET         = 0;
        public const int FLAGS_OFFSET               = SLAVESELECT_OFFSET   + SLAVESELECT_SIZE;
        public const int DATASELECT_OFFSET          = FLAGS_OFFSET         + FLAGS_SIZE;
        public const int BASEADDRESS_OFFSET         = DATASELECT_OFFSET    + DATASELECT_SIZE;
        public const int MEMMAPPEDSIZE_OFFSET       = BASEADDRESS_OFFSET   + BASEADDRESS_SIZE;
        public const int DUALQUADSLOTS_OFFSET       = MEMMAPPEDSIZE_OFFSET + MEMMAPPEDSIZE_SIZE;
        public const int DEVICECFGPTR_OFFSET        = DUALQUADSLOTS_OFFSET + DUALQUADSLOTS_SIZE;

        public const int SLAVESELECT_SIZE           = 4;
        public const int FLAGS_SIZE                 = 4;
        public const int DATASELECT_SIZE            = 4;
        public const int BASEADDRESS_SIZE           = 4;
        public const int MEMMAPPEDSIZE_SIZE         = 4;
        public const int DUALQUADSLOTS_SIZE         = 4;
        public const int DEVICECFGPTR_SIZE          = 4;
        /// <summary>
        /// The sum of the seven 4-byte sizes is 28 bytes. This equals DEVICECFGPTR_OFFSET (24) plus
        /// DEVICECFGPTR_SIZE (4), the end of the last field.
        /// </summary>
        public const int SMIFSSCONFIG_SIZE          = SLAVESELECT_SIZE + 
                                                      FLAGS_SIZE + 
                                                      DATASELECT_SIZE + 
                                                      BASEADDRESS_SIZE + 
                                                      MEMMAPPEDSIZE_SIZE + 
                                                      DUALQUADSLOTS_SIZE + 
                                                      DEVICECFGPTR_SIZE;

        #endregion

        #region Public Data Members

        /// <summary>
        /// A public field of struct type. Assigning it to a local copies the value, so changing a
        /// property on that local leaves this instance unchanged, while writing through the field
        /// itself (slave.DeviceConfig.MemSize = x) changes it in place.
        /// </summary>
        public DeviceConfigStruct DeviceConfig;

        #endregion

        #region Internal Data Structures

        /// <summary>
        /// Describes serial memory device structure
        /// </summary>        
        [Serializable()]
        public struct DeviceConfigStruct
        {
            #region Fields

            /// <summary>
            /// The offsets chain in the same way as the outer layout: field n of 19 sits at 4 * n.
            /// NumOfAddrBytes is at 0, ReadSfdpCmd at 52 and ProgramTime at 72.
            /// </summary>
            public const int NUMOFADDRBYTES_OFFSET              = 0;
            public const int MEMSIZE_OFFSET                     = NUMOFADDRBYTES_OFFSET     + NUMOFADDRBYTES_SIZE;
            public const int READCMD_OFFSET                     = MEMSIZE_OFFSET            + MEMSIZE_SIZE;
            public const int WRITEENCMD_OFFSET                  = READCMD_OFFSET            + READCMD_SIZE;
            public const int WRITEDISCMD_OFFSET                 = WRITEENCMD_OFFSET         + WRITEENCMD_SIZE;
            public const int ERASECMD_OFFSET                    = WRITEDISCMD_OFFSET        + WRITEDISCMD_SIZE;
            public const int ERASESIZE_OFFSET                   = ERASECMD_OFFSET           + ERASECMD_SIZE;
            public const int CHIPERASECMD_OFFSET                = ERASESIZE_OFFSET          + ERASESIZE_SIZE;
            public const int PROGRAMCMD_OFFSET                  = CHIPERASECMD_OFFSET       + CHIPERASECMD_SIZE;
            public const int PROGRAMSIZE_OFFSET                 = PROGRAMCMD_OFFSET         + PROGRAMCMD_SIZE;
            public const int READSTSREGWIPCMD_OFFSET            = PROGRAMSIZE_OFFSET        + PROGRAMSIZE_SIZE;
            public const int READSTSREGQECMD_OFFSET             = READSTSREGWIPCMD_OFFSET   + READSTSREGWIPCMD_SIZE;
            public const int WRITESTSREGQECMD_OFFSET            = READSTSREGQECMD_OFFSET    + READSTSREGQECMD_SIZE;
            public const int READSFDPCMD_OFFSET                 = WRITESTSREGQECMD_OFFSET   + WRITESTSREGQECMD_SIZE;
            public const int STSREGBUSYMASK_OFFSET              = READSFDPCMD_OFFSET        + READSFDPCMD_SIZE;
            public const int STSREGQUADENABLEMASK_OFFSET        = STSREGBUSYMASK_OFFSET     + STSREGBUSYMASK_SIZE;
            public const int ERASETIME_OFFSET                   = STSREGQUADENABLEMASK_OFFSET + STSREGQUADENABLEMASK_SIZE;
            public const int CHIPERASETIME_OFFSET               = ERASETIME_OFFSET          + ERASETIME_SIZE;
            public const int PROGRAMTIME_OFFSET                 = CHIPERASETIME_OFFSET      + CHIPERASETIME_SIZE;

            public const int NUMOFADDRBYTES_SIZE                = 4;
            public const int MEMSIZE_SIZE                       = 4;
            public const int READCMD_SIZE                       = 4;
            public const int WRITEENCMD_SIZE                    = 4;
            public const int WRITEDISCMD_SIZE                   = 4;
            public const int ERASECMD_SIZE                      = 4;
            public const int ERASESIZE_SIZE                     = 4;
            public const int CHIPERASECMD_SIZE                  = 4;
            public const int PROGRAMCMD_SIZE                    = 4;
            public const int PROGRAMSIZE_SIZE                   = 4;
            public const int READSTSREGWIPCMD_SIZE              = 4;
            public const int READSTSREGQECMD_SIZE               = 4;
            public const int WRITESTSREGQECMD_SIZE              = 4;
            public const int READSFDPCMD_SIZE                   = 4;
            public const int STSREGBUSYMASK_SIZE                = 4;
            public const int STSREGQUADENABLEMASK_SIZE          = 4;
            public const int ERASETIME_SIZE                     = 4;
            public const int CHIPERASETIME_SIZE                 = 4;
            public const int PROGRAMTIME_SIZE                   = 4;
            /// <summary>
            /// Nineteen 4-byte fields give 76 bytes, which equals PROGRAMTIME_OFFSET (72) plus
            /// PROGRAMTIME_SIZE (4).
            /// </summary>
            public const int DEVICE_CONFIG_STRUCT_SIZE          = NUMOFADDRBYTES_SIZE +
                                                                  MEMSIZE_SIZE +
                                                                  READCMD_SIZE +
                                                                  WRITEENCMD_SIZE +
                                                                  WRITEDISCMD_SIZE +
                                                                  ERASECMD_SIZE +
                                                                  ERASESIZE_SIZE +
                                                                  CHIPERASECMD_SIZE +
                                                                  PROGRAMCMD_SIZE +
                                                                  PROGRAMSIZE_SIZE +
                                                                  READSTSREGWIPCMD_SIZE +
                                                                  READSTSREGQECMD_SIZE +
                                                                  WRITESTSREGQECMD_SIZE +
                                                                  READSFDPCMD_SIZE +
                                                                  STSREGBUSYMASK_SIZE +
                                                                  STSREGQUADENABLEMASK_SIZE +
                                                                  ERASETIME_SIZE +
                                                                  CHIPERASETIME_SIZE +
                                                                  PROGRAMTIME_SIZE;

            #endregion

            #region Properties

            public int NumOfAddrBytes
            { get; set; }
            public int MemSize
            { get; set; }
            public int ReadCmd
            { get; set; }
            public int WriteEnCmd
            { get; set; }
            public int WriteDisCmd
            { get; set; }
            public int EraseCmd
            { get; set; }
            public int EraseSize
            { get; set; }
            public int ChipEraseCmd
            { get; set; }
            public int ProgramCmd
            { get; set; }
            public int ProgramSize
            { get; set; }
            public int ReadStsRegWipCmd
            { get; set; }
            public int ReadStsRegQeCmd
            { get; set; }
            public int WriteStsRegQeCmd
            { get; set; }
            public int ReadSfdpCmd
            { get; set; }
            public int StsRegBusyMask
            { get; set; }
            public int StsRegQuadEnableMask
            { get; set; }
            public int EraseTime
            { get; set; }
            public int ChipEraseTime
            { get; set; }
            public int ProgramTime
            { get; set; }
            /// <summary>
            /// These two flags have no offset or size constant, so they lie outside the packed
            /// layout. In a default struct they are false.
            /// </summary>
            public bool HasMajorErrors
            { get; set; }
            public bool HasMinorErrors
            { get; set; }

            #endregion

        }

        #endregion

        #region Properties

        /// <summary>
        /// ToString reads this as a bit mask, and the position of its lowest set bit is the slave
        /// number shown.
        /// </summary>
        public int SlaveSelect
        { get; set; }
        public int Flags
        { get; set; }
        public int DataSelect
        { get; set; }
        public int MemMappedSize
        { get; set; }
        public int DualQuadSlots
        { get; set; }
        public int DeviceCfgPtr
        { get; set; }
        /// <summary>
        /// Each getter masks Flags and compares the result with the mask. Because every mask has
        /// one bit, this is the same as testing that bit for nonzero. Example: Flags = 0x103 gives
        /// MemoryMapped true, WriteEn true, DetectSfdp false and CryptoEn true.
        /// </summary>
        public bool FlagMemoryMapped
        {
            get
            {
                return (Flags & FLAG_MEMORY_MAPPED) == FLAG_MEMORY_MAPPED;
            }
        }
        public bool FlagWriteEn
        {
            get
            {
                return (Flags & FLAG_WR_EN) == FLAG_WR_EN;
            }
        }
        public bool FlagDetectSfdp
        {
            get
            {
                return (Flags & FLAG_DETECT_SFDP) == FLAG_DETECT_SFDP;
            }
        }
        public bool FlagCryptoEn
        {
            get
            {
                return (Flags & FLAG_CRYPTO_EN) == (FLAG_CRYPTO_EN);
            }
        }
        /// <summary>
        /// The slave's own error flags, separate from the pair inside DeviceConfig. The constructor
        /// clears both.
        /// </summary>
        public bool HasMajorErrors
        { get; set; }
        public bool HasMinorErrors
        { get; set; }

        #endregion

        #region Constructor/destructor

        /// <summary>
        /// Creates a slave for the given range
        /// </summary>
        public CyMemSmifSlave(int addrStart, int size)
            : base(addrStart, size)
        {
            // DeviceConfig is not set here, so it keeps the struct default: every int is 0 and
            // both error flags are false.
            this.MemoryType = CyMemType.SmifSlave;
            this.HasMajorErrors = false;
            this.HasMinorErrors = false;
        }
        
        #endregion

        #region Public methods

        /// <summary>
        /// First derives the slave index from SlaveSelect, then chooses one label. The checks run
        /// in order, so an unmapped slave shows "Not mapped" even if its SFDP bit is set. The size
        /// text appears only for a mapped slave without SFDP detection.
        /// </summary>
        public override string ToString()
        {
            uint temp = 0;
            string retValue;
            // SlaveSelect of 0 skips the loop and is shown as slave 0, the same as a value of 1. A
            // negative value still ends the loop because its lowest set bit is found before the
            // arithmetic shift would stall at -1.
            for (int Slave = SlaveSelect; Slave != 0; Slave >>= 1)
            {
                // Example with SlaveSelect = 4 (binary 100). Slave 4 has bit 0 clear, so temp
                // becomes 1. Slave 2 has bit 0 clear, so temp becomes 2. Slave 1 has bit 0 set, so
                // the loop breaks and the label reads "Slave 2".
                if ((Slave & 1) == 1)
                {
                    break;
                }
                temp++;
            }
            if (!FlagMemoryMapped)
            {
                // FlagMemoryMapped is tested before FlagDetectSfdp, so the mapping bit decides
                // first, whatever the other bits hold.
                retValue = string.Format("Slave {0} [{1}]", temp, "Not mapped");
            }
            else if (FlagDetectSfdp)
            {
                retValue = string.Format("Slave {0} [{1}]", temp, "SFDP autodetection");
            }
            else
            {
                // This branch is reached only when bit 1 of Flags is set and bit 2 is clear.
                retValue = string.Format("Slave {0} [{1}]", temp, GetSizeStr());
            }
            return retValue;
        }

        #endregion

    }
}
