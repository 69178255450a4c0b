// Stand-in for the programmer COM server's hex-file members (ReadHexFile, ReadHexData,
// ReadHexChecksum and HEX_*), on the Intel-HEX engine of HexImage.cs. Each COM object holds one
// hex image: loading a file replaces it, HEX_RemoveAll empties it, HEX_AppendData adds to it and
// HEX_WriteNewFile saves it.
using System;
using System.Collections.Generic;

namespace PP_COM_Wrapper
{
    public partial class PSoCProgrammerCOM_ObjectClass
    {
        private HexImage m_Hex = new HexImage();

        private const string ERR_NO_HEX = "No hex file is loaded.";

        private static object Result(byte[] data, out string strError)
        {
            strError = "";
            return data;
        }

        /// <summary>Hex region bytes, or E_FAIL when the image holds none of them.</summary>
        private int ReadHexRegion(uint start, int addr, int size, out object data, out string strError)
        {
            data = null;
            strError = "";
            if (m_Hex.InRange(start, start + HexImage.REGION_SIZE - 1).Count == 0)
            {
                strError = string.Format("The hex file has no data at 0x{0:X8}.", start);
                return E_FAIL;
            }
            data = m_Hex.Read(start + (uint)addr, size);
            return S_OK;
        }

        public int HEX_ReadFile(string filename, out int imageSize, out string strError)
        {
            imageSize = 0;
            HexImage image = HexImage.Load(filename, out strError);
            if (image == null)
                return E_FAIL;
            m_Hex = image;
            imageSize = image.FlashSize();
            return S_OK;
        }

        public int ReadHexFile(string filename, out int imageSize, out string strError)
        {
            return HEX_ReadFile(filename, out imageSize, out strError);
        }

        public int HEX_ReadData(int addr, int size, out object data, out string strError)
        {
            data = Result(m_Hex.Read((uint)addr, size), out strError);
            return S_OK;
        }

        public int ReadHexData(int addr, int size, out object data, out string strError)
        {
            return HEX_ReadData(addr, size, out data, out strError);
        }

        public int HEX_ReadBlock(uint addr, int size, out object data, out string strError)
        {
            return HEX_ReadData((int)addr, size, out data, out strError);
        }

        public int HEX_ReadChecksum(out short checksum, out string strError)
        {
            ushort cs;
            int result = ReadHexChecksum(out cs, out strError);
            checksum = (short)cs;
            return result;
        }

        public int ReadHexChecksum(out ushort checksum, out string strError)
        {
            strError = "";
            checksum = m_Hex.Checksum();
            if (!m_Hex.Has(HexImage.CHECKSUM))
            {
                strError = "The hex file has no checksum.";
                return E_FAIL;
            }
            return S_OK;
        }

        public int HEX_ReadJtagID(out object jtagID, out string strError)
        {
            jtagID = Result(m_Hex.Id(), out strError);
            if (jtagID != null)
                return S_OK;
            strError = "The hex file has no metadata.";
            return E_FAIL;
        }

        public int HEX_ReadExtra(out object extra, out string strError)
        {
            return ReadHexRegion(HexImage.METADATA, 0, 12, out extra, out strError);
        }

        /// <summary>The chip protection bytes: one per die; none when the hex holds none.</summary>
        public int HEX_ReadChipProtection(out object data, out string strError)
        {
            data = Result(m_Hex.Region(HexImage.CHIP_PROTECTION) ?? new byte[0], out strError);
            return S_OK;
        }

        public int HEX_WriteChipProtection(object data, out string strError)
        {
            m_Hex.Write(HexImage.CHIP_PROTECTION, ToBytes(data));
            strError = "";
            return S_OK;
        }

        public int HEX_ReadProtection(int addr, int size, out object data, out string strError)
        {
            return ReadHexRegion(HexImage.PROTECTION, addr, size, out data, out strError);
        }

        public int HEX_ReadConfig(int addr, int size, out object data, out string strError)
        {
            return ReadHexRegion(HexImage.CONFIG, addr, size, out data, out strError);
        }

        public int HEX_ReadEEPROM(int addr, int size, out object data, out string strError)
        {
            return ReadHexRegion(HexImage.EEPROM, addr, size, out data, out strError);
        }

        public int HEX_ReadNvlCustom(int addr, int size, out object data, out string strError)
        {
            return ReadHexRegion(HexImage.NVL_USER, addr, size, out data, out strError);
        }

        public int HEX_ReadNvlWo(int address, int size, out object data, out string strError)
        {
            return ReadHexRegion(HexImage.NVL_WO, address, size, out data, out strError);
        }

        /// <summary>The sizes of the flash, config, EEPROM, user NVL and write-once NVL data.</summary>
        public int HEX_ReadImageSizes(out int flashSize, out int configSize, out int eepromSize, out int nvlUserSize, out int nvlWoSize, out string strError)
        {
            strError = "";
            flashSize = m_Hex.FlashSize();
            configSize = m_Hex.InRange(HexImage.CONFIG, HexImage.CONFIG + 0x0FFFFFFF).Count;
            eepromSize = m_Hex.InRange(HexImage.EEPROM, HexImage.EEPROM + HexImage.REGION_SIZE - 1).Count;
            nvlUserSize = m_Hex.InRange(HexImage.NVL_USER, HexImage.NVL_USER + HexImage.REGION_SIZE - 1).Count;
            nvlWoSize = m_Hex.InRange(HexImage.NVL_WO, HexImage.NVL_WO + HexImage.REGION_SIZE - 1).Count;
            return S_OK;
        }

        /// <summary>The file type follows the family of the device the hex's ID belongs to.</summary>
        public int HEX_FileVersion(out enumHexFileType hexFileType, out uint hexFileVersion, out string strError)
        {
            strError = "";
            byte[] id = m_Hex.Id();
            byte[] version = m_Hex.Read(HexImage.METADATA, 2);
            hexFileVersion = (uint)((version[0] << 8) | version[1]);
            hexFileType = enumHexFileType.UNKNOWN;
            SimulatedDevice device = id == null ? null : SimulatedDevice.All.Find(d => d.Matches(id));
            if (device != null)
                hexFileType = device.IsPSoC1 ? enumHexFileType.PSoC1 : device.IsPSoC35 ? enumHexFileType.PSoC5
                    : id.Length == 8 ? enumHexFileType.Gen4_B2B : enumHexFileType.PSoC4;
            return S_OK;
        }

        /// <summary>Compatible when the hex's ID and the chip's differ in the revision byte at most.</summary>
        public int HEX_CompatibleWithSupersetPart(enumChipIDType idType, object hexID, object chipID, out bool compatible, out string strError)
        {
            strError = "";
            // idType is ignored in this stub: the two IDs are always compared byte by byte,
            // whereas the real server reads them according to the ID type it is given.
            byte[] hex = ToBytes(hexID), chip = ToBytes(chipID);
            compatible = hex != null && chip != null && hex.Length >= 4 && chip.Length >= 4 &&
                hex[0] == chip[0] && hex[1] == chip[1] && hex[3] == chip[3];
            return S_OK;
        }

        public int HEX_GetDataInRange(uint startAddr, uint endAddr, out object data, out string strError)
        {
            data = Result(m_Hex.Read(startAddr, (int)(endAddr - startAddr + 1)), out strError);
            return S_OK;
        }

        public int HEX_GetDataSizeInRange(uint startAddr, uint endAddr, out int size, out string strError)
        {
            strError = "";
            size = m_Hex.InRange(startAddr, endAddr).Count;
            return S_OK;
        }

        private HexImage m_RowsOf;
        private List<uint> m_Rows;
        private int m_RowsOfByteCount;

        /// <summary>The hex's rows: the 512-byte rows below the config region that hold data.</summary>
        private List<uint> HexRows()
        {
            if (m_RowsOf == m_Hex && m_Hex.Count == m_RowsOfByteCount)
                return m_Rows;
            m_RowsOf = m_Hex;
            m_RowsOfByteCount = m_Hex.Count;
            List<uint> rows = m_Rows = new List<uint>();
            foreach (uint addr in m_Hex.InRange(0, HexImage.CONFIG - 1))
                if (rows.Count == 0 || rows[rows.Count - 1] != (addr & ~511u))
                    rows.Add(addr & ~511u);
            return rows;
        }

        public int HEX_GetRowsCount(out int rowsPerHex, out string strError)
        {
            strError = "";
            rowsPerHex = HexRows().Count;
            return S_OK;
        }

        public int HEX_GetRowAddress(int hexRowID, out int rowAddr, out string strError)
        {
            List<uint> rows = HexRows();
            strError = "";
            rowAddr = 0;
            if (hexRowID < 0 || hexRowID >= rows.Count)
            {
                strError = "Hex row " + hexRowID + " is out of range.";
                return E_FAIL;
            }
            rowAddr = (int)rows[hexRowID];
            return S_OK;
        }

        public int HEX_AppendData(uint address, object data, out string strError)
        {
            strError = "";
            byte[] bytes = ToBytes(data);
            if (bytes == null)
            {
                strError = "Incorrect data.";
                return E_FAIL;
            }
            m_Hex.Write(address, bytes);
            return S_OK;
        }

        public int HEX_RemoveAll(out string strError)
        {
            strError = "";
            m_Hex = new HexImage();
            return S_OK;
        }

        public int HEX_WriteNewFile(string filename, out string strError)
        {
            strError = "";
            try
            {
                m_Hex.Save(filename);
                return S_OK;
            }
            catch (Exception e)
            {
                strError = e.Message;
                return E_FAIL;
            }
        }

        /// <summary>The 16-bit sum of the image's flash bytes, big-endian.</summary>
        public int HEX_GenerateChecksum(out object data, out string strError)
        {
            int sum = m_Hex.FlashChecksum();
            data = Result(new byte[] { (byte)(sum >> 8), (byte)sum }, out strError);
            return S_OK;
        }

        /// <summary>Metadata for the chip on the probe: version 1 and its ID (and a second die's).</summary>
        public int HEX_GenerateMetadata(out object data, out string strError)
        {
            data = null;
            SimulatedTarget target = SimulatedTarget.Current;
            if (target == null)
            {
                strError = "No target.";
                return E_FAIL;
            }
            byte[] metadata = new byte[12];
            metadata[1] = 1;
            SimulatedDevice device = target.m_Device;
            Array.Copy(device.m_SiliconId, 0, metadata, 2, 4);
            if (device.m_SlaveSiliconId != null)
                Array.Copy(device.m_SlaveSiliconId, 0, metadata, 6, 4);
            data = Result(metadata, out strError);
            return S_OK;
        }
    }
}
