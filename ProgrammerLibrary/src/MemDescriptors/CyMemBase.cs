/*
 * Abstract base for memory descriptors. Each descriptor holds an int start address, a byte size, a
 * selection flag and a list of sub-sectors. Derived classes set MemoryType, which stays NotDefined
 * until they do, and they use GetSizeStr to build their ToString text. AddrEnd is computed on each
 * read, so it follows any later change to AddrStart or Size.
 */
using System.Collections.Generic;

namespace ProgrammerLibrary.MemDescriptors
{
    [System.Serializable]
    public abstract class CyMemBase
    {
        protected CyMemBase(int addrStart, int size, bool selected)
        {
            MemoryType = CyMemType.NotDefined;
            AddrStart = addrStart;
            Size = size;
            Selected = selected;

            // Starts empty. Single-region subclasses add themselves here, so a descriptor can
            // appear as its own only sector.
            SectorsList = new List<CyMemBase>();
        }

        protected CyMemBase(int addrStart, int size)
            : this(addrStart, size, true)
        {
        }

        public CyMemType MemoryType { get; protected set; }
        public int AddrStart { get; set; }
        public int Size { get; set; }
        /// <summary>
        /// Inclusive last address. A start of 0x1000 with a size of 0x100 gives 0x10FF.
        /// </summary>
        public int AddrEnd { get { return AddrStart + Size - 1; } }

        public bool Selected { get; set; }

        public List<CyMemBase> SectorsList { get; private set; }

        protected string GetSizeStr()
        {
            string s;
            // Tests the largest unit first, so exact multiples get the biggest suffix. 0x100000
            // gives "1M", 0x8000 gives "32K", and 1500 stays "1500".
            if (Size % (1024 * 1024 * 1024) == 0)
            {
                s = (Size / (1024 * 1024 * 1024)) + "G";
            }
            else if (Size % (1024 * 1024) == 0)
            {
                s = (Size / (1024 * 1024)) + "M";
            }
            else if (Size % 1024 == 0)
            {
                s = (Size / 1024) + "K";
            }
            else
            {
                s = Size.ToString();
            }
            return s;
        }
    }
}
