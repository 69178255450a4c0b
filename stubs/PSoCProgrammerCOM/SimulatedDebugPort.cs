// Stand-in for the debug port of the target's ARM core as the probe reaches it: the SW-DP and
// MEM-AP registers that SWD packets read and write (a DRW read returns target memory at TAR, then
// TAR moves on by 4; reads are not posted), and the JTAG TAP that raw JTAG clocks drive (IR 4 bits,
// IDCODE after reset, every other instruction BYPASS). Both IDCODEs are the simulated chip's own.
// One debug port for the whole process.
using System;
using System.Collections.Generic;

namespace PP_COM_Wrapper
{
    public static class SimulatedDebugPort
    {
        const int IR_LENGTH = 4, IR_IDCODE = 0x0E, IR_BYPASS = 0x0F;
        const int TLR = 0, CAPTURE_DR = 3, SHIFT_DR = 4, CAPTURE_IR = 10, SHIFT_IR = 11, UPDATE_IR = 15;

        // TAP state after a clock, by state and TMS (IEEE 1149.1 state order: Test-Logic-Reset,
        // Run-Test/Idle, then Select/Capture/Shift/Exit1/Pause/Exit2/Update of DR, then of IR).
        static readonly int[,] m_Next = { {1,0},{1,2},{3,9},{4,5},{4,5},{6,8},{6,7},{4,8},{1,2},{10,0},{11,12},{11,12},{13,15},{13,14},{11,15},{1,2} };

        /// <summary>DP (key 0x00..0x0C) and AP (key 0x100 + SELECT bank + address) registers written.</summary>
        static readonly Dictionary<int, uint> m_Registers = new Dictionary<int, uint>();
        static int m_State = TLR, m_Instruction = IR_IDCODE, m_IR, m_DRLength = 32;
        static ulong m_DR;

        /// <summary>The mode byte of the last successful acquire (CyAcquireTarget), -1 before one.</summary>
        public static int m_AcquiredMode = -1;

        /// <summary>
        /// One SWD transfer. request: the request byte as on the wire (bit 0 start, 1 APnDP, 2 RnW,
        /// 3-4 A[3:2], 5 parity, 6 stop, 7 park), then the 4 data bytes (little endian) of a write.
        /// Returns the ACK (1 OK, 7 no answer) and, for a read, the 4 data bytes. memory reads a byte
        /// of the target.
        /// </summary>
        public static byte[] SwdTransfer(byte[] request, Func<uint, byte> memory)
        {
            byte header = request[0];
            int parity = 0;
            for (int i = 1; i < 5; i++)
                parity ^= (header >> i) & 1;
            bool read = (header & 0x04) != 0;
            if ((header & 0xC1) != 0x81 || parity != ((header >> 5) & 1) || (!read && request.Length < 5))
                return new byte[] { 7 };

            int address = (header >> 1) & 0x0C;
            bool ap = (header & 0x02) != 0;
            lock (m_Registers)
            {
                uint select;
                m_Registers.TryGetValue(0x08, out select);
                int key = ap ? 0x100 + (int)(select & 0xF0) + address : address;
                if (!read)
                {
                    m_Registers[key] = (uint)(request[1] | request[2] << 8 | request[3] << 16 | request[4] << 24);
                    return new byte[] { 1 };
                }
                uint value;
                m_Registers.TryGetValue(key, out value);
                if (key == 0x00)
                    value = IdCode();
                else if (key == 0x10C)  // MEM-AP DRW
                {
                    uint tar;
                    m_Registers.TryGetValue(0x104, out tar);
                    value = (uint)(memory(tar) | memory(tar + 1) << 8 | memory(tar + 2) << 16 | memory(tar + 3) << 24);
                    m_Registers[0x104] = tar + 4;
                }
                else if (key == 0x04)   // CTRL/STAT: the power-up requests (bits 28, 30) are acknowledged
                    value |= (value & 0x50000000) << 1;
                return new byte[] { 1, (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) };
            }
        }

        /// <summary>The IDCODE of the simulated chip: its table ID (what DAP_GetJtagID reads), 0 without one.</summary>
        static uint IdCode()
        {
            SimulatedTarget target = SimulatedTarget.Current;
            byte[] id = target == null ? null : target.m_Device.m_JtagId;
            return id == null ? 0 : (uint)(id[0] << 24 | id[1] << 16 | id[2] << 8 | id[3]);
        }

        /// <summary>One JTAG clock: TMS and TDI in, TDO (the bit shifted out) back.</summary>
        public static int JtagClock(int tms, int tdi)
        {
            int tdo = 0;
            if (m_State == SHIFT_DR)
            {
                tdo = (int)(m_DR & 1);
                m_DR = (m_DR >> 1) | ((ulong)tdi << (m_DRLength - 1));
            }
            else if (m_State == SHIFT_IR)
            {
                tdo = m_IR & 1;
                m_IR = (m_IR >> 1) | (tdi << (IR_LENGTH - 1));
            }

            m_State = m_Next[m_State, tms];
            if (m_State == TLR)
                m_Instruction = IR_IDCODE;
            else if (m_State == CAPTURE_DR)
            {
                m_DRLength = m_Instruction == IR_IDCODE ? 32 : 1;
                m_DR = m_Instruction == IR_IDCODE ? IdCode() : 0;
            }
            else if (m_State == CAPTURE_IR)
                m_IR = 0x01;
            else if (m_State == UPDATE_IR)
                m_Instruction = m_IR == IR_IDCODE ? IR_IDCODE : IR_BYPASS;
            return tdo;
        }
    }
}
