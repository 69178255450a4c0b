/*
 * Single-sector main flash descriptor, selected by default. It lists itself as its only sector,
 * and ToString gives text such as "Main Flash [1M]".
 */
namespace ProgrammerLibrary.MemDescriptors
{
    [System.Serializable]
    public class CyMemFlash : CyMemBase
    {
        public CyMemFlash(int addrStart, int size)
            : base(addrStart, size)
        {
            MemoryType = CyMemType.Flash;

            SectorsList.Add(this);
        }

        public override string ToString()
        {
            return string.Format("Main Flash [{0}]", GetSizeStr());
        }
    }
}
