// Stand-in for the programmer COM server's debug-port (DAP_*) and PSoC 4 (PSoC4_*) members, on
// the simulated chip of SimulatedTarget.cs: IDs, the memory map read and written through the debug
// port (flash at 0, on PSoC 6 at 0x10000000), and PSoC 4 rows, checksums and protection (flash
// protection one bit per row; chip protection 0 VIRGIN, 1 OPEN, 2 PROTECTED, where leaving
// PROTECTED erases the flash).
using System;

namespace PP_COM_Wrapper
{
    public partial class PSoCProgrammerCOM_ObjectClass
    {
        private const int CHECKSUM_WHOLE_FLASH = 0x8000;
        private const byte CHIP_PROTECTED = 2;

        /// <summary>The chip, when the probe talks SWD or JTAG and the chip has a debug port.</summary>
        private bool GetDapTarget(out SimulatedTarget target, out string strError)
        {
            if (!GetTarget(false, out target, out strError))
                return false;
            if ((m_Probe.m_Protocol != enumInterfaces.SWD && m_Probe.m_Protocol != enumInterfaces.JTAG) || target.m_Device.m_JtagId == null)
            {
                strError = "No debug port answers over " + m_Probe.m_Protocol + ".";
                return false;
            }
            return true;
        }

        private static uint FlashBase(SimulatedTarget target)
        {
            return target.m_Device.IsPSoC6 ? PSOC6_FLASH : 0u;
        }

        private static byte ReadMemory(SimulatedTarget target, uint addr)
        {
            uint offset = addr - FlashBase(target);
            if (addr >= FlashBase(target) && offset < target.m_Flash.Length)
                return target.m_Flash[offset];
            byte value;
            target.m_OtherMemory.TryGetValue(addr, out value);
            return value;
        }

        // ---- Debug port ----

        public int DAP_Acquire(out string strError)
        {
            return AcquireTarget(false, out strError);
        }

        public int DAP_InitChip(out string strError)
        {
            SimulatedTarget target;
            return GetDapTarget(out target, out strError) ? S_OK : E_FAIL;
        }

        public int DAP_ReleaseChip(out string strError)
        {
            return ReleaseTarget(out strError);
        }

        public int DAP_GetJtagID(out object jtagID, out string strError)
        {
            SimulatedTarget target;
            jtagID = null;
            if (!GetDapTarget(out target, out strError))
                return E_FAIL;
            jtagID = target.m_Device.m_JtagId.Clone();
            return S_OK;
        }

        public int DAP_ReadIO(int baseAddr, out int data, out string strError)
        {
            object bytes;
            data = 0;
            int result = DAP_ReadIOBytes(baseAddr, 4, 0, out bytes, out strError);
            if (result == S_OK)
                data = BitConverter.ToInt32((byte[])bytes, 0);
            return result;
        }

        /// <summary>Writes a word; flash is not written this way.</summary>
        public int DAP_WriteIO(int baseAddr, int data, out string strError)
        {
            SimulatedTarget target;
            if (!GetDapTarget(out target, out strError))
                return E_FAIL;
            byte[] bytes = BitConverter.GetBytes(data);
            for (int i = 0; i < 4; i++)
                target.m_OtherMemory[(uint)baseAddr + (uint)i] = bytes[i];
            AfterIpcWrite(target, (uint)baseAddr, data);
            return S_OK;
        }

        public int DAP_ReadIOBytes(int address, int size, int endian, out object dataArray, out string strError)
        {
            SimulatedTarget target;
            dataArray = null;
            if (!GetDapTarget(out target, out strError))
                return E_FAIL;
            if (!target.m_Device.IsPSoC6 && target.m_ChipProtection == CHIP_PROTECTED)
            {
                strError = "The chip is PROTECTED: the debug port cannot read memory.";
                return E_FAIL;
            }
            BeforeIpcRead(target, (uint)address);
            dataArray = ReadMemory(target, (uint)address, size);
            return S_OK;
        }

        // ---- PSoC 4 ----

        /// <summary>The PSoC 4 chip, with the row checked when one is given (-1: none).</summary>
        private bool GetPSoC4(int row, bool access, out SimulatedTarget target, out string strError)
        {
            if (!GetDapTarget(out target, out strError))
                return false;
            if (row != -1 && !target.ValidRow(row))
            {
                strError = "Row " + row + " is out of range.";
                return false;
            }
            if (access && target.m_ChipProtection == CHIP_PROTECTED)
            {
                strError = "The chip is PROTECTED: flash access is suppressed.";
                return false;
            }
            return true;
        }

        public int PSoC4_GetSiliconID(out object siliconID, out string strError)
        {
            SimulatedTarget target;
            siliconID = null;
            if (!GetPSoC4(-1, false, out target, out strError))
                return E_FAIL;
            siliconID = target.SiliconId;
            return S_OK;
        }

        public int PSoC4_GetFlashInfo(out int rowsPerFlash, out int rowSize, out string strError)
        {
            SimulatedTarget target;
            rowsPerFlash = rowSize = 0;
            if (!GetPSoC4(-1, false, out target, out strError))
                return E_FAIL;
            rowsPerFlash = target.Rows;
            rowSize = target.RowSize;
            return S_OK;
        }

        public int PSoC4_ReadRow(int rowID, out object data, out string strError)
        {
            SimulatedTarget target;
            data = null;
            if (!GetPSoC4(rowID, true, out target, out strError))
                return E_FAIL;
            data = target.ReadRow(rowID);
            return S_OK;
        }

        public int PSoC4_WriteRow(int rowID, object data, out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC4(rowID, true, out target, out strError))
                return E_FAIL;
            byte[] bytes = ToBytes(data);
            if (bytes == null || bytes.Length != target.RowSize)
            {
                strError = "A row is " + target.RowSize + " bytes.";
                return E_FAIL;
            }
            target.WriteRow(rowID, bytes);
            return S_OK;
        }

        public int PSoC4_ProgramRow(int rowID, object data, out string strError)
        {
            // In this stub ProgramRow is the same call as WriteRow, so the row takes the given
            // bytes whatever it held before. On a PSoC 4 chip, WriteRow erases the row and then
            // programs it, while ProgramRow programs without erasing and expects the row to be
            // erased already.
            return PSoC4_WriteRow(rowID, data, out strError);
        }

        public int PSoC4_ProgramRowFromHex(int rowID, out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC4(rowID, true, out target, out strError))
                return E_FAIL;
            target.WriteRow(rowID, m_Hex.Read((uint)(rowID * target.RowSize), target.RowSize));
            return S_OK;
        }

        public int PSoC4_VerifyRowFromHex(int rowID, out int verResult, out string strError)
        {
            SimulatedTarget target;
            verResult = 0;
            if (!GetPSoC4(rowID, true, out target, out strError))
                return E_FAIL;
            verResult = SameBytes(target.ReadRow(rowID), m_Hex.Read((uint)(rowID * target.RowSize), target.RowSize)) ? 1 : 0;
            return S_OK;
        }

        public int PSoC4_EraseAll(out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC4(-1, true, out target, out strError))
                return E_FAIL;
            target.EraseAll();
            return S_OK;
        }

        /// <summary>rowID: a row's byte sum, or with 0x8000 the sum of the whole flash.</summary>
        public int PSoC4_CheckSum(int rowID, out int checksum, out string strError)
        {
            SimulatedTarget target;
            checksum = 0;
            if (!GetPSoC4(rowID == CHECKSUM_WHOLE_FLASH ? -1 : rowID, false, out target, out strError))
                return E_FAIL;
            checksum = rowID == CHECKSUM_WHOLE_FLASH ? SimulatedTarget.Sum(target.m_Flash, 0, target.m_Flash.Length)
                : SimulatedTarget.Sum(target.m_Flash, rowID * target.RowSize, target.RowSize);
            return S_OK;
        }

        public int PSoC4_ReadProtection(out object flashProtect, out object chipProtect, out string strError)
        {
            SimulatedTarget target;
            flashProtect = chipProtect = null;
            if (!GetPSoC4(-1, false, out target, out strError))
                return E_FAIL;
            flashProtect = target.ProtectionBits();
            chipProtect = new byte[] { target.m_ChipProtection };
            return S_OK;
        }

        /// <summary>flashProtect: one bit per row (may be empty); chipProtect: the new chip mode.</summary>
        public int PSoC4_WriteProtection(object flashProtect, object chipProtect, out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC4(-1, false, out target, out strError))
                return E_FAIL;
            byte[] bits = ToBytes(flashProtect), chip = ToBytes(chipProtect);
            if (bits == null || chip == null || chip.Length < 1)
            {
                strError = "Incorrect protection data.";
                return E_FAIL;
            }
            if (target.m_ChipProtection == CHIP_PROTECTED && chip[0] != CHIP_PROTECTED)
                target.EraseAll();
            for (int row = 0; row < target.Rows; row++)
                target.m_RowProtection[row] = (byte)(row / 8 < bits.Length ? (bits[row / 8] >> (row % 8)) & 1 : 0);
            target.m_ChipProtection = chip[0];
            return S_OK;
        }

        /// <summary>Writes the loaded hex's flash and chip protection to the chip.</summary>
        public int PSoC4_ProtectAll(out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC4(-1, false, out target, out strError))
                return E_FAIL;
            byte chip = m_Hex.Has(HexImage.CHIP_PROTECTION) ? m_Hex.Read(HexImage.CHIP_PROTECTION, 1)[0] : target.m_ChipProtection;
            return PSoC4_WriteProtection(m_Hex.Read(HexImage.PROTECTION, (target.Rows + 7) / 8), new byte[] { chip }, out strError);
        }

        public int PSoC4_VerifyProtect(out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC4(-1, false, out target, out strError))
                return E_FAIL;
            if (!SameBytes(target.ProtectionBits(), m_Hex.Read(HexImage.PROTECTION, (target.Rows + 7) / 8)) ||
                (m_Hex.Has(HexImage.CHIP_PROTECTION) && m_Hex.Read(HexImage.CHIP_PROTECTION, 1)[0] != target.m_ChipProtection))
            {
                strError = "Protection data does not match the hex file.";
                return E_FAIL;
            }
            return S_OK;
        }
    }
}
