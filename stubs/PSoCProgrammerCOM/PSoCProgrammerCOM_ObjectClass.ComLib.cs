// Stand-in for the programmer's COM server: what 014 and 015 reach through the PP_ComLib_Wrapper
// stand-in beyond the other files here. The server's version, and on a PSoC 6 chip the system
// calls into its SROM as 015 makes them with DAP_ReadIO/DAP_WriteIO: IPC structure 2 (reading
// ACQUIRE takes the lock when it is free; LOCK_STATUS shows it), a notify with the structure's
// interrupt unmasked runs the call named in DATA with its arguments in SRAM, and WriteRow writes
// an SFlash user row and leaves its status in place of the opcode; then the ROM releases the lock.
using System;

namespace PP_COM_Wrapper
{
    public partial class PSoCProgrammerCOM_ObjectClass
    {
        private const uint IPC_STRUCT2 = 0x40230040, IPC_NOTIFY = IPC_STRUCT2 + 0x08, IPC_DATA = IPC_STRUCT2 + 0x0C, IPC_LOCK_STATUS = IPC_STRUCT2 + 0x10;
        private const uint IPC_INTR_MASK = 0x40231008, IPC_LOCKED = 0x80000000;
        private const uint SROM_WRITEROW = 0x05, SFLASH_USER_ROWS = PSOC6_SFLASH + 0x800, SFLASH_USER_ROW_COUNT = 4;
        private const uint SROM_OK = 0xA0000000, SROM_INV_PROTECTION = 0xF0000001, SROM_INV_FLASH_ADDR = 0xF0000004, SROM_INV_OPCODE = 0xF000000B;

        public string Version()
        {
            return "3.10.0";
        }

        private static uint ReadWord(SimulatedTarget target, uint addr)
        {
            return BitConverter.ToUInt32(ReadMemory(target, addr, 4), 0);
        }

        private static void WriteWord(SimulatedTarget target, uint addr, uint data)
        {
            WriteMemory(target, addr, BitConverter.GetBytes(data));
        }

        private static void BeforeIpcRead(SimulatedTarget target, uint addr)
        {
            if (!target.m_Device.IsPSoC6 || addr != IPC_STRUCT2)
                return;
            bool free = (ReadWord(target, IPC_LOCK_STATUS) & IPC_LOCKED) == 0;
            WriteWord(target, IPC_STRUCT2, free ? IPC_LOCKED : 0);
            WriteWord(target, IPC_LOCK_STATUS, IPC_LOCKED);
        }

        private static void AfterIpcWrite(SimulatedTarget target, uint addr, int data)
        {
            if (!target.m_Device.IsPSoC6 || addr != IPC_NOTIFY || (data & 1) == 0 ||
                (ReadWord(target, IPC_LOCK_STATUS) & IPC_LOCKED) == 0 || (ReadWord(target, IPC_INTR_MASK) & (1u << 18)) == 0)
                return;
            uint args = ReadWord(target, IPC_DATA);
            // Only calls with their arguments in SRAM (bit 0 clear) are made here.
            if ((args & 1) != 0)
                WriteWord(target, IPC_DATA, SROM_INV_OPCODE);
            else
                WriteWord(target, args, ReadWord(target, args) >> 24 == SROM_WRITEROW ? SromWriteRow(target, ReadWord(target, args + 8), ReadWord(target, args + 12)) : SROM_INV_OPCODE);
            WriteWord(target, IPC_LOCK_STATUS, 0);
        }

        private static uint SromWriteRow(SimulatedTarget target, uint flashAddr, uint dataAddr)
        {
            uint rowSize = (uint)target.RowSize;
            // Protection state SECURE or DEAD.
            if (target.m_ChipProtection + 1 >= 3)
                return SROM_INV_PROTECTION;
            if (flashAddr < SFLASH_USER_ROWS || flashAddr >= SFLASH_USER_ROWS + SFLASH_USER_ROW_COUNT * rowSize || flashAddr % rowSize != 0)
                return SROM_INV_FLASH_ADDR;
            WriteMemory(target, flashAddr, ReadMemory(target, dataAddr, (int)rowSize));
            return SROM_OK;
        }
    }
}
