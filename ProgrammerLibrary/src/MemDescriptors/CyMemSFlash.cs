/*
 * Single-sector SFlash descriptor. Its initial selection comes from the isCreatorMode argument,
 * and it lists itself as its only sector.
 */
namespace ProgrammerLibrary.MemDescriptors
{
    [System.Serializable]
    public class CyMemSFlash : CyMemBase
    {
        public CyMemSFlash(int addrStart, int size, bool isCreatorMode)
            : base(addrStart, size, isCreatorMode)
        {
            MemoryType = CyMemType.SFlash;

            SectorsList.Add(this);
        }

        public override string ToString()
        {
            return string.Format("SFlash [{0}]", GetSizeStr());
        }
    }
}
