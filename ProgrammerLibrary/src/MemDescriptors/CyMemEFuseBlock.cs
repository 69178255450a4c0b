/*
 * Describes an eFuse region with unsigned addresses, so values above int.MaxValue keep their
 * unsigned form. The Display* values start equal to the real range. CyMemParser later overwrites
 * them on parts to show only the addresses that hold data.
 */
using System;

namespace ProgrammerLibrary.MemDescriptors
{
    [Serializable]
    public class CyMemEFuseBlock : CyMemBase
    {
        #region Properties

        public int DisplaySize { get; set; }
        public UInt32 DisplayAddrStart { get; set; }
        public UInt32 DisplayAddrEnd { get; set; }

        /// <summary>
        /// Hides the int AddrStart of CyMemBase. Code that sees the object as CyMemBase still reads
        /// the base int properties, which the constructor set through an int cast.
        /// </summary>
        public new UInt32 AddrStart { get; protected set; }
        public new UInt32 AddrEnd
        {
            get
            {
                return (UInt32)(AddrStart + Size - 1);
            }
        }

        #endregion


        #region Constructor

        public CyMemEFuseBlock(UInt32 addrStart, int size, bool selected)
            :base((int)addrStart, size, selected)
        {
            AddrStart = addrStart;
            MemoryType = CyMemType.eFuseBlock;

            DisplayAddrStart = addrStart;
            // Inclusive end of the displayed range. A start of 0x90700000 with a size of 0x400
            // gives 0x907003FF.
            DisplayAddrEnd = DisplayAddrStart + (UInt32)size - 1;
            DisplaySize = size;
        }

        #endregion


        public override string ToString()
        {
            return string.Format("eFuse [{0}]", GetSizeStr());
        }
    }
}
