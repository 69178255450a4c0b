// Stand-in for a CY294xx (Hercules) programmable oscillator on the target's I2C bus, written from
// what 001's Hercules back-end sends. A one-byte write sets the register pointer, a read returns
// the registers from it, [register, value...] writes them. Register 0x00 holds the device ID. The
// configuration (FS0..FS3 at 0x10..0x45, common at 0x50..0x57, trim at 0xD4..0xD6) lives in the
// registers: PROGRAM_CMD1 (0x60) bit 5 commits it to the NVM, bit 7 copies the eFuse into it and
// bit 0 locks the loop; PROG_CMD (0x61) = 3 burns it into the eFuse, whose bits only ever get set;
// a soft reset (0xCF) reloads it from the NVM. NOTIFY (0x03) clears the bits written to it;
// DBG_STATUS_DATA_1 (0xE0) reads 0x2F once the loop is locked. Bits 4:3 of MISC_CTRL (0x51) mark
// a locked part; 0x53 and 0x57 carry the factory trim in their low nibbles.
using System;

namespace PP_COM_Wrapper
{
    public class HerculesSlave : I2CSlave
    {
        private readonly byte[] m_Registers = new byte[256];
        private readonly byte[] m_Nvm = new byte[256];
        private readonly byte[] m_EFuse = new byte[256];
        private bool m_LoopLocked;
        private int m_Pointer;

        public HerculesSlave(int address, byte deviceID) : base(address)
        {
            m_Nvm[0x53] = 0x05;
            m_Nvm[0x57] = 0x09;
            m_Nvm[0xD4] = 0x12;
            m_Nvm[0xD5] = 0x34;
            m_Nvm[0xD6] = 0x56;
            Array.Copy(m_Nvm, m_Registers, m_Nvm.Length);
            m_Registers[0x00] = deviceID;
            m_Registers[0x03] = 0x01;
        }

        private static bool IsConfig(int register)
        {
            return (register >= 0x10 && register <= 0x57) || (register >= 0xD4 && register <= 0xD6);
        }

        private void CopyConfig(byte[] from, byte[] to, bool burn)
        {
            for (int i = 0; i < to.Length; i++)
            {
                if (IsConfig(i))
                    to[i] = burn ? (byte)(to[i] | from[i]) : from[i];
            }
        }

        public override bool Write(byte[] data)
        {
            if (data.Length == 0)
                return true;
            m_Pointer = data[0];
            for (int i = 1; i < data.Length; i++)
                WriteRegister((m_Pointer + i - 1) & 0xFF, data[i]);
            return true;
        }

        private void WriteRegister(int register, byte value)
        {
            switch (register)
            {
                case 0x00:
                    return;
                case 0x03:
                    m_Registers[register] &= (byte)~value;
                    return;
                case 0x60:
                    if ((value & 0x80) != 0)
                        CopyConfig(m_EFuse, m_Registers, false);
                    if ((value & 0x20) != 0)
                        CopyConfig(m_Registers, m_Nvm, false);
                    if ((value & 0x01) != 0)
                        m_LoopLocked = true;
                    break;
                case 0x61:
                    if (value == 0x03)
                        CopyConfig(m_Registers, m_EFuse, true);
                    break;
                case 0xCF:
                    if (value == 0x3F)
                    {
                        CopyConfig(m_Nvm, m_Registers, false);
                        m_LoopLocked = false;
                    }
                    break;
            }
            m_Registers[register] = value;
        }

        public override byte[] Read(int count)
        {
            byte[] data = new byte[count];
            for (int i = 0; i < count; i++)
            {
                int register = (m_Pointer + i) & 0xFF;
                data[i] = (register == 0xE0 && m_LoopLocked) ? (byte)0x2F : m_Registers[register];
            }
            return data;
        }
    }
}
