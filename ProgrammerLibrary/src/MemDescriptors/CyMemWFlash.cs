using System;

namespace ProgrammerLibrary.MemDescriptors
{
    /// <summary>
    /// Describes an area in memory marked as a WFLASH
    /// </summary>
    [System.Serializable()]
    public class CyMemWFlash : CyMemBase
    {
        #region Constructor/destructor

        /// <summary>
        /// Creates a WFlash memory for the given range
        /// </summary>
        public CyMemWFlash(int addrStart, int size)
            : base(addrStart, size)
        {
            // The area registers itself as its own single sector, so code that walks SectorsList
            // sees one entry covering the whole range.
            this.MemoryType = CyMemType.WFlash;
            this.SectorsList.Add(this);
        }
        
        #endregion

        #region Public methods

        public override string ToString()
        {
            return string.Format("WFlash [{0}]", GetSizeStr());
        }

        #endregion
    }
}
