// Stand-in for the programmer COM server's PSoC 6 members (PSoC6_*), on the simulated chip of
// SimulatedTarget.cs: main flash at 0x10000000 in rows (row n at 0x10000000 + n * row size, work
// and supervisory flash beyond it), "hex rows" being the rows of the loaded hex that hold data,
// byte-sum checksums, the protection state, and the eFuse as 0x400 bits (the hex holds one byte per
// bit from 0x90700000: 1 blown, 0 not, 0xFF not to be touched).
using System;

namespace PP_COM_Wrapper
{
    public partial class PSoCProgrammerCOM_ObjectClass
    {
        private const uint PSOC6_FLASH = 0x10000000, PSOC6_WFLASH = 0x14000000, PSOC6_SFLASH = 0x16000000, EFUSE = 0x90700000;
        private const uint EFUSE_PROTECTION = 0x138, EFUSE_PROTECTION_BITS = 40, EFUSE_CUSTOM = 0x200, EFUSE_CUSTOM_BITS = 0x200;

        private bool GetPSoC6(out SimulatedTarget target, out string strError)
        {
            if (!GetDapTarget(out target, out strError))
                return false;
            if (!target.m_Device.IsPSoC6)
            {
                strError = "The target is not a PSoC 6.";
                return false;
            }
            return true;
        }

        private static void WriteMemory(SimulatedTarget target, uint addr, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                uint offset = addr + (uint)i - PSOC6_FLASH;
                if (addr + i >= PSOC6_FLASH && offset < target.m_Flash.Length)
                    target.m_Flash[offset] = data[i];
                else
                    target.m_OtherMemory[addr + (uint)i] = data[i];
            }
        }

        private static byte[] ReadMemory(SimulatedTarget target, uint addr, int size)
        {
            byte[] data = new byte[size];
            for (int i = 0; i < size; i++)
                data[i] = ReadMemory(target, addr + (uint)i);
            return data;
        }

        /// <summary>The address of a hex row, or false with strError.</summary>
        private bool HexRowAddress(int hexRowID, out uint addr, out string strError)
        {
            int rowAddr;
            bool found = HEX_GetRowAddress(hexRowID, out rowAddr, out strError) == S_OK;
            addr = (uint)rowAddr;
            return found;
        }

        public int PSoC6_GetSiliconID(out object siliconID, out int familyIdHi, out int familyIdLo, out int revisionIdMaj, out int revisionIdMin, out int siliconIdHi, out int siliconIdLo, out int sromFmVersionMaj, out int sromFmVersionMin, out int protectState, out int lifeCycleStage, out string strError)
        {
            SimulatedTarget target;
            siliconID = null;
            familyIdHi = familyIdLo = revisionIdMaj = revisionIdMin = siliconIdHi = siliconIdLo = sromFmVersionMaj = sromFmVersionMin = protectState = lifeCycleStage = 0;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            byte[] id = target.SiliconId;
            siliconID = id;
            siliconIdHi = id[0];
            siliconIdLo = id[1];
            revisionIdMaj = id[2] >> 4;
            revisionIdMin = id[2] & 0x0F;
            familyIdHi = 1;
            familyIdLo = 0x00;
            sromFmVersionMaj = 1;
            sromFmVersionMin = 0;
            protectState = target.m_ChipProtection + 1;
            lifeCycleStage = target.m_ChipProtection;
            return S_OK;
        }

        public int PSoC6_GetFlashInfo(out int rowsPerFlash, out int rowSize, out string strError)
        {
            SimulatedTarget target;
            rowsPerFlash = rowSize = 0;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            rowsPerFlash = target.Rows;
            rowSize = target.RowSize;
            return S_OK;
        }

        /// <summary>chipProtect: the protection state, 1 VIRGIN, 2 NORMAL, 3 SECURE, 4 DEAD.</summary>
        public int PSoC6_ReadProtection(out byte chipProtect, out string strError)
        {
            SimulatedTarget target;
            chipProtect = 0;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            chipProtect = (byte)(target.m_ChipProtection + 1);
            return S_OK;
        }

        public int PSoC6_EraseAll(out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            Array.Clear(target.m_Flash, 0, target.m_Flash.Length);
            return S_OK;
        }

        public int PSoC6_EraseRow(int rowAddr, out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            WriteMemory(target, (uint)rowAddr, new byte[target.RowSize]);
            return S_OK;
        }

        public int PSoC6_ReadRow(int rowID, out object data, out string strError)
        {
            SimulatedTarget target;
            data = null;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            data = ReadMemory(target, PSOC6_FLASH + (uint)(rowID * target.RowSize), target.RowSize);
            return S_OK;
        }

        public int PSoC6_WriteRow(int rowID, object data, out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            byte[] bytes = ToBytes(data);
            if (bytes == null || bytes.Length != target.RowSize)
            {
                strError = "A row is " + target.RowSize + " bytes.";
                return E_FAIL;
            }
            WriteMemory(target, PSOC6_FLASH + (uint)(rowID * target.RowSize), bytes);
            return S_OK;
        }

        /// <summary>Erases the hex row's row on the chip and programs it from the hex.</summary>
        public int PSoC6_ProgramRowFromHex(int hexRowID, out string strError)
        {
            return PSoC6_WriteRowFromHex(hexRowID, out strError);
        }

        public int PSoC6_WriteRowFromHex(int hexRowID, out string strError)
        {
            SimulatedTarget target;
            uint addr;
            if (!GetPSoC6(out target, out strError) || !HexRowAddress(hexRowID, out addr, out strError))
                return E_FAIL;
            WriteMemory(target, addr, m_Hex.Read(addr, target.RowSize));
            return S_OK;
        }

        public int PSoC6_VerifyRowFromHex(int hexRowID, out int verResult, out string strError)
        {
            SimulatedTarget target;
            uint addr;
            verResult = 0;
            if (!GetPSoC6(out target, out strError) || !HexRowAddress(hexRowID, out addr, out strError))
                return E_FAIL;
            verResult = SameBytes(ReadMemory(target, addr, target.RowSize), m_Hex.Read(addr, target.RowSize)) ? 1 : 0;
            return S_OK;
        }

        /// <summary>rowID: a main flash row's byte sum, or with -1 the sum of the whole main flash.</summary>
        public int PSoC6_CheckSum(int rowID, out int checksum, out string strError)
        {
            SimulatedTarget target;
            checksum = 0;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            checksum = rowID == -1 ? SimulatedTarget.Sum(target.m_Flash, 0, target.m_Flash.Length)
                : SimulatedTarget.Sum(ReadMemory(target, PSOC6_FLASH + (uint)(rowID * target.RowSize), target.RowSize), 0, target.RowSize);
            return S_OK;
        }

        /// <summary>
        /// flashRegion: 0 main, 1 work, 2 supervisory flash; scope 0 one row (rowID: the row's
        /// address / row size, or its index in the region), 1 the whole region.
        /// </summary>
        public int PSoC6_CheckSumSpecific(byte flashRegion, byte scope, int rowID, out int checksum, out string strError)
        {
            SimulatedTarget target;
            checksum = 0;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            uint start = flashRegion == 0 ? PSOC6_FLASH : flashRegion == 1 ? PSOC6_WFLASH : PSOC6_SFLASH;
            int size = flashRegion == 0 ? target.m_Flash.Length : 0x8000;
            if (scope == 0)
            {
                uint addr = (uint)rowID * (uint)target.RowSize;
                start = addr >= start ? addr : start + addr;
                size = target.RowSize;
            }
            checksum = SimulatedTarget.Sum(ReadMemory(target, start, size), 0, size);
            return S_OK;
        }

        /// <summary>The eFuse bits (one byte each) of the loaded hex that are not 0xFF, blown on the chip.</summary>
        private int BlowEfuseFromHex(uint first, uint bits, out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            byte[] hex = m_Hex.Read(EFUSE + first, (int)bits);
            for (int i = 0; i < bits; i++)
            {
                if (hex[i] == 0xFF)
                    continue;
                if (target.m_Efuse[first + i] == 1 && hex[i] == 0)
                {
                    strError = "eFuse bit " + (first + i) + " is blown already and cannot be cleared.";
                    return E_FAIL;
                }
                target.m_Efuse[first + i] = hex[i];
            }
            return S_OK;
        }

        public int PSoC6_WriteCustomDataFromHex(bool voltageVerification, out string strError)
        {
            return BlowEfuseFromHex(EFUSE_CUSTOM, EFUSE_CUSTOM_BITS, out strError);
        }

        /// <summary>Blows the protection bits of the hex; a chip already protected so gives treatErrorAsWarning.</summary>
        public int PSoC6_ProtectAll(bool voltageVerification, out bool treatErrorAsWarning, out string strError)
        {
            int result = BlowEfuseFromHex(EFUSE_PROTECTION, EFUSE_PROTECTION_BITS, out strError);
            treatErrorAsWarning = result != S_OK;
            return result;
        }

        /// <summary>Fails when an eFuse bit the hex leaves unblown (0) is blown on the chip.</summary>
        public int PSoC6_CheckEfuseIntegrity(out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            for (uint bit = 0; bit < target.m_Efuse.Length; bit++)
                if (m_Hex.Has(EFUSE + bit) && m_Hex.Read(EFUSE + bit, 1)[0] == 0 && target.m_Efuse[bit] == 1)
                {
                    strError = "eFuse bit " + bit + " differs from the hex file and is blown.";
                    return E_FAIL;
                }
            return S_OK;
        }

        /// <summary>The eFuse bits from byte offset address on, packed eight to a byte (lowest bit first).</summary>
        public int PSoC6_ReadEfuseData(uint address, uint size, out object data, out string strError)
        {
            SimulatedTarget target;
            data = null;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            byte[] bytes = new byte[size];
            for (uint i = 0; i < size * 8 && (address * 8 + i) < target.m_Efuse.Length; i++)
                bytes[i / 8] |= (byte)((target.m_Efuse[address * 8 + i] & 1) << (int)(i % 8));
            data = bytes;
            return S_OK;
        }

        /// <summary>Compares the eFuse bytes from offset with the hex's bits (0xFF bits are skipped).</summary>
        public int PSoC6_VerifyProtect(uint offset, uint size, out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            for (uint bit = offset * 8; bit < (offset + size) * 8 && bit < target.m_Efuse.Length; bit++)
            {
                byte hex = m_Hex.Read(EFUSE + bit, 1)[0];
                if (m_Hex.Has(EFUSE + bit) && hex != 0xFF && hex != target.m_Efuse[bit])
                {
                    strError = "eFuse bit " + bit + " does not match the hex file.";
                    return E_FAIL;
                }
            }
            return S_OK;
        }
    }
}
