// Stand-in for the programmer COM server's PSoC 3/5LP members (PSoC3_*), on the simulated chip of
// SimulatedTarget.cs: flash in arrays of up to 64 KB (array n at n * 64 KB in the hex, rows of
// 256 bytes, no ECC), 2-bit row protection codes per array, one user NVL array (0x80) and one
// write-once NVL array (0xF8) of 4 bytes, EEPROM as array 0x40 in 16-byte rows (read through I/O
// at 0x8000, on PSoC 5LP 0x40008000), and the SPC status register always reporting ready.
using System;

namespace PP_COM_Wrapper
{
    public partial class PSoCProgrammerCOM_ObjectClass
    {
        private const int ARRAY_SIZE = 0x10000, NVL_USER_ID = 0x80, NVL_WO_ID = 0xF8, EEPROM_ID = 0x40, EEPROM_ROW = 16;

        private bool GetPSoC35(out SimulatedTarget target, out string strError)
        {
            if (!GetDapTarget(out target, out strError))
                return false;
            if (!target.m_Device.IsPSoC35)
            {
                strError = "The target is not a PSoC 3/5LP.";
                return false;
            }
            // The SPC status register: ready (2) in the byte PSoC 3 reads and in the one PSoC 5LP reads.
            target.m_OtherMemory[0x4722] = 2;
            target.m_OtherMemory[0x40004724] = 2;
            return true;
        }

        private static int ArraySize(SimulatedTarget target)
        {
            return Math.Min(ARRAY_SIZE, target.m_Flash.Length);
        }

        /// <summary>The flash row of an array's row, or -1 with strError.</summary>
        private int ArrayRow(int arrayID, int rowID, out SimulatedTarget target, out string strError)
        {
            if (!GetPSoC35(out target, out strError))
                return -1;
            int rowsPerArray = ArraySize(target) / target.RowSize;
            int row = arrayID * rowsPerArray + rowID;
            if (arrayID < 0 || rowID < 0 || rowID >= rowsPerArray || !target.ValidRow(row))
            {
                strError = "Array " + arrayID + " row " + rowID + " is out of range.";
                return -1;
            }
            return row;
        }

        /// <summary>arrays: int[2, n], row 0 the array IDs, row 1 their sizes in bytes.</summary>
        public int PSoC3_GetSonosArrays(enumSonosArrays arrayGroup, out object arrays, out string strError)
        {
            SimulatedTarget target;
            arrays = null;
            if (!GetPSoC35(out target, out strError))
                return E_FAIL;
            int[,] list;
            if (arrayGroup == enumSonosArrays.ARRAY_FLASH)
            {
                list = new int[2, (target.m_Flash.Length + ARRAY_SIZE - 1) / ARRAY_SIZE];
                for (int i = 0; i < list.GetLength(1); i++)
                {
                    list[0, i] = i;
                    list[1, i] = ArraySize(target);
                }
            }
            else if (arrayGroup == enumSonosArrays.ARRAY_NVL_USER || arrayGroup == enumSonosArrays.ARRAY_NVL_WO_LATCHES)
                list = new int[,] { { arrayGroup == enumSonosArrays.ARRAY_NVL_USER ? NVL_USER_ID : NVL_WO_ID }, { 4 } };
            else
            {
                strError = "Unknown array group " + arrayGroup + ".";
                return E_FAIL;
            }
            arrays = list;
            return S_OK;
        }

        public int PSoC3_GetFlashArrayInfo(int arrayID, out int rowSize, out int rowsPerArray, out int eccPresence, out string strError)
        {
            SimulatedTarget target;
            // In this stub eccPresence always stays 0, so every array is reported as having no ECC
            // bytes whatever the device, while the real server reports what the chip has.
            rowSize = rowsPerArray = eccPresence = 0;
            if (ArrayRow(arrayID, 0, out target, out strError) < 0)
                return E_FAIL;
            rowSize = target.RowSize;
            rowsPerArray = ArraySize(target) / target.RowSize;
            return S_OK;
        }

        public int PSoC3_GetEccStatus(out int status, out string strError)
        {
            SimulatedTarget target;
            // In this stub status is a fixed 1 and the chip is never queried, unlike the real
            // server, which reads the ECC setting from the target.
            status = 1;
            return GetPSoC35(out target, out strError) ? S_OK : E_FAIL;
        }

        public int PSoC3_GetEepromArrayInfo(int arrayID, out int rowSize, out int rowsPerArray, out string strError)
        {
            SimulatedTarget target;
            rowSize = EEPROM_ROW;
            rowsPerArray = 0;
            if (!GetPSoC35(out target, out strError))
                return E_FAIL;
            rowsPerArray = target.m_Eeprom.Length / EEPROM_ROW;
            return S_OK;
        }

        public int PSoC3_DebugPortConfig(int transferMode, out string strError)
        {
            SimulatedTarget target;
            // transferMode is ignored in this stub and only the PSoC 3/5LP check is made, whereas
            // the real server configures the debug port with the given mode.
            return GetPSoC35(out target, out strError) ? S_OK : E_FAIL;
        }

        /// <summary>PSoC 3 reads I/O a byte at a time (the byte in bits 0-7); PSoC 5LP reads the aligned word.</summary>
        public int PSoC3_ReadIO(int baseAddr, out int data, out string strError)
        {
            SimulatedTarget target;
            data = 0;
            if (!GetPSoC35(out target, out strError))
                return E_FAIL;
            bool psoc5 = target.m_Device.m_FamilyCode == 3;
            uint eeprom = psoc5 ? 0x40008000u : 0x8000u;
            uint first = psoc5 ? (uint)baseAddr & ~3u : (uint)baseAddr;
            for (int i = 0; i < (psoc5 ? 4 : 1); i++)
            {
                uint addr = first + (uint)i;
                byte value;
                if (addr >= eeprom && addr - eeprom < target.m_Eeprom.Length)
                    value = target.m_Eeprom[addr - eeprom];
                else
                    target.m_OtherMemory.TryGetValue(addr, out value);
                data |= value << (8 * i);
            }
            return S_OK;
        }

        public int PSoC3_WriteIO(int baseAddr, int data, out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC35(out target, out strError))
                return E_FAIL;
            target.m_OtherMemory[(uint)baseAddr] = (byte)data;
            return S_OK;
        }

        public int PSoC3_SetJtagChainConfig(byte selectedDevice, object IrDr, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            Array chain = IrDr as Array;
            // Only the selected device's index is checked against the chain's length. The IR/DR
            // values are never applied, whereas the real server configures the JTAG chain with
            // them.
            if (chain == null || selectedDevice >= chain.GetLength(0))
            {
                strError = "Device " + selectedDevice + " is not in the JTAG chain.";
                return E_FAIL;
            }
            return S_OK;
        }

        public int PSoC3_EraseRow(int arrayID, int rowID, out string strError)
        {
            SimulatedTarget target;
            int row = ArrayRow(arrayID, rowID, out target, out strError);
            if (row < 0)
                return E_FAIL;
            target.WriteRow(row, new byte[target.RowSize]);
            return S_OK;
        }

        public int PSoC3_EraseAll(out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC35(out target, out strError))
                return E_FAIL;
            target.EraseAll();
            return S_OK;
        }

        public int PSoC3_ReadNvlArray(int arrayID, out object data, out string strError)
        {
            SimulatedTarget target;
            data = null;
            if (!GetPSoC35(out target, out strError))
                return E_FAIL;
            data = (arrayID == NVL_WO_ID ? target.m_NvlWo : target.m_NvlUser).Clone();
            return S_OK;
        }

        public int PSoC3_WriteNvlArray(int arrayID, object data, out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC35(out target, out strError))
                return E_FAIL;
            byte[] bytes = ToBytes(data);
            byte[] nvl = arrayID == NVL_WO_ID ? target.m_NvlWo : target.m_NvlUser;
            if (bytes == null || bytes.Length != nvl.Length)
            {
                strError = "An NVL array is " + nvl.Length + " bytes.";
                return E_FAIL;
            }
            Array.Copy(bytes, nvl, nvl.Length);
            return S_OK;
        }

        /// <summary>eccSpace 0 reads the row's data, 1 its configuration (ECC) bytes.</summary>
        public int PSoC3_ReadRow(int arrayID, int rowID, int eccSpace, out object data, out string strError)
        {
            SimulatedTarget target;
            data = null;
            int row = ArrayRow(arrayID, rowID, out target, out strError);
            if (row < 0)
                return E_FAIL;
            if (eccSpace == 0)
                data = target.ReadRow(row);
            else
            {
                byte[] config = new byte[target.RowSize / 8];
                Array.Copy(target.m_Config, row * config.Length, config, 0, config.Length);
                data = config;
            }
            return S_OK;
        }

        /// <summary>A flash row, or with array 0x40 an EEPROM row.</summary>
        public int PSoC3_WriteRow(int arrayID, int rowID, object data, out string strError)
        {
            SimulatedTarget target;
            byte[] bytes = ToBytes(data);
            if (arrayID == EEPROM_ID)
            {
                if (!GetPSoC35(out target, out strError))
                    return E_FAIL;
                if (bytes == null || rowID < 0 || (rowID + 1) * EEPROM_ROW > target.m_Eeprom.Length)
                {
                    strError = "EEPROM row " + rowID + " is out of range.";
                    return E_FAIL;
                }
                Array.Copy(bytes, 0, target.m_Eeprom, rowID * EEPROM_ROW, Math.Min(bytes.Length, EEPROM_ROW));
                return S_OK;
            }
            int row = ArrayRow(arrayID, rowID, out target, out strError);
            if (row < 0)
                return E_FAIL;
            if ((target.m_RowProtection[row] & 3) != 0)
            {
                strError = "Row " + rowID + " is protected.";
                return E_FAIL;
            }
            target.WriteRow(row, bytes);
            return S_OK;
        }

        /// <summary>Programs the row pair rowID, rowID + 1 from the hex.</summary>
        public int PSoC3_ProgramRowFast(int arrayID, int rowID, int eccOption, out string strError)
        {
            SimulatedTarget target;
            // eccOption is ignored in this stub, while the real server uses it to decide how the
            // rows' ECC bytes are programmed.
            for (int r = rowID; r < rowID + 2; r++)
            {
                int row = ArrayRow(arrayID, r, out target, out strError);
                if (row < 0)
                    return r == rowID ? E_FAIL : S_OK;
                target.WriteRow(row, m_Hex.Read((uint)(row * target.RowSize), target.RowSize));
            }
            strError = "";
            return S_OK;
        }

        public int PSoC3_VerifyRowFromHex(int arrayID, int rowID, int eccOption, out int verResult, out string strError)
        {
            SimulatedTarget target;
            verResult = 0;
            int row = ArrayRow(arrayID, rowID, out target, out strError);
            if (row < 0)
                return E_FAIL;
            verResult = SameBytes(target.ReadRow(row), m_Hex.Read((uint)(row * target.RowSize), target.RowSize)) ? 1 : 0;
            return S_OK;
        }

        public int PSoC3_CheckSum(int arrayID, int startRowID, int noOfRows, out uint checksum, out string strError)
        {
            SimulatedTarget target;
            checksum = 0;
            int row = ArrayRow(arrayID, startRowID, out target, out strError);
            if (row < 0 || ArrayRow(arrayID, startRowID + noOfRows - 1, out target, out strError) < 0)
                return E_FAIL;
            checksum = (uint)SimulatedTarget.Sum(target.m_Flash, row * target.RowSize, noOfRows * target.RowSize);
            return S_OK;
        }

        /// <summary>data: the array's 2-bit row protection codes, four rows per byte.</summary>
        public int PSoC3_ReadProtection(int arrayID, out object data, out string strError)
        {
            SimulatedTarget target;
            data = null;
            int row = ArrayRow(arrayID, 0, out target, out strError);
            if (row < 0)
                return E_FAIL;
            data = target.ProtectionCodes(row, ArraySize(target) / target.RowSize);
            return S_OK;
        }

        /// <summary>Sets the row protection codes from the hex (the arrays' codes one after another).</summary>
        public int PSoC3_ProtectAll(out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC35(out target, out strError))
                return E_FAIL;
            ProtectFromHex(target);
            return S_OK;
        }

        public int PSoC3_VerifyProtect(out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC35(out target, out strError))
                return E_FAIL;
            return ProtectionMatchesHex(target, out strError) ? S_OK : E_FAIL;
        }
    }
}
