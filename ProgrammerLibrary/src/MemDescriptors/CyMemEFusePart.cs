/*
 * Describes one named eFuse sub-region. The constructor accepts only the two CyMemType values in
 * m_eFuseTypeMap and throws InvalidEnumArgumentException for any other. The map also supplies the
 * Name. Each part lists itself in its own SectorsList, and CyMemParser adds parts to a
 * CyMemEFuseBlock's SectorsList.
 */
using System;
using System.Collections.Generic;

namespace ProgrammerLibrary.MemDescriptors
{
    [Serializable]
    public class CyMemEFusePart : CyMemEFuseBlock
    {
        #region eFuse Strings

        private readonly Dictionary<CyMemType, string> m_eFuseTypeMap = new Dictionary<CyMemType, string>()
        {
            {CyMemType.eFuseProt, "Chip Protection"},
            {CyMemType.eFuseCustomData, "Customer Data"},
        };

        #endregion


        #region Properties

        public string Name { get; private set; }

        #endregion


        #region Constructor

        public CyMemEFusePart(uint addrStart, int size, bool selected, CyMemType type)
            :base(addrStart, size, selected)
        {
            if (!m_eFuseTypeMap.ContainsKey(type))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException(
                    "CyMemEFusePart does not support given CyMemType.");
            }
            MemoryType = type;
            Name = m_eFuseTypeMap[type];

            SectorsList.Add(this);
        }

        #endregion

        public override string ToString()
        {
            // Shows DisplaySize as a raw byte count rather than through GetSizeStr. After a HEX
            // scan, the count is the data size found in the file instead of the full part size.
            return string.Format("{0} [{1}]", Name, DisplaySize);
        }
    }
}
