// Stand-in for a CY27400-family (Atlas) clock generator on the target's I2C bus, written from what
// 001's Atlas back-end sends. Commands come as packets [0, command, length, packets to follow,
// packet number, data..., 16-bit sum LSB first]. A one-byte write picks what the next read
// returns: 27 the status reply [command, packet, status, 0, error] (status 0x11: go on, 0: done),
// 0 the data reply [command, packet, length, 0, data...]. A read request for packet n of a profile
// answers with its n-th 20 bytes, or done past the end. The part keeps its common profile, eight FS
// profiles, valid-profile bits, I2C address and protection (bit 9 write, bit 10 read) and reports
// them in a 36-byte status block.
using System;
using System.Collections.Generic;

namespace PP_COM_Wrapper
{
    public class AtlasSlave : I2CSlave
    {
        private const int PACKET_SIZE = 20;
        private const byte STATUS_MORE = 0x11;
        private const byte STATUS_FAIL = 0xFF;
        private const byte ERROR_CRC = 0x01;
        private const byte ERROR_COMMAND = 0x02;
        private const byte ERROR_PROTECTED = 0x80;
        private const int WRITE_PROTECTION = 1 << 9;
        private const int READ_PROTECTION = 1 << 10;

        private readonly byte m_DeviceIDHigh;
        private readonly byte[] m_Common = new byte[24];
        private readonly byte[][] m_Fs = new byte[8][];
        private int m_Valid;
        private int m_Protection;

        private readonly List<byte> m_Pending = new List<byte>();
        private byte[] m_StatusReply = new byte[5];
        private byte[] m_DataReply = new byte[4];
        private int m_Pointer;

        public AtlasSlave(int address, byte deviceIDHigh) : base(address)
        {
            m_DeviceIDHigh = deviceIDHigh;
            for (int i = 0; i < m_Fs.Length; i++)
                m_Fs[i] = new byte[36];
        }

        private byte[] StatusBlock()
        {
            byte[] status = new byte[36];
            status[0] = 0x27;
            status[2] = 0x01;
            status[3] = m_DeviceIDHigh;
            status[4] = 2;
            status[6] = (byte)m_Address;
            status[8] = (byte)m_Protection;
            status[9] = (byte)(m_Protection >> 8);
            status[10] = (byte)m_Common.Length;
            status[12] = (byte)m_Fs[0].Length;
            status[26] = (byte)m_Valid;
            status[27] = (byte)(m_Valid >> 8);
            return status;
        }

        private static byte[] Checksum(byte[] profile)
        {
            int sum = 0;
            foreach (byte b in profile)
                sum += b;
            return new byte[] { (byte)sum, (byte)(sum >> 8), 0, 0 };
        }

        /// <summary>What a read command returns, or null when the command reads nothing.</summary>
        private byte[] ReadCommand(byte command, out byte error)
        {
            error = 0;
            bool profile = command == 0x50 || (command > 0x30 && command <= 0x38);
            if (profile && (m_Protection & READ_PROTECTION) != 0)
            {
                error = ERROR_PROTECTED;
                return null;
            }
            if (command == 0x50)
                return m_Common;
            if (command > 0x30 && command <= 0x38)
                return m_Fs[command - 0x31];
            if (command == 0x70)
                return StatusBlock();
            if (command == 0x80)
                return Checksum(m_Common);
            if (command > 0x80 && command <= 0x88)
                return Checksum(m_Fs[command - 0x81]);
            if (command != 0xC0)
                error = ERROR_COMMAND;
            return null;
        }

        private byte WriteCommand(byte command, byte[] data)
        {
            bool profile = command == 0x40 || (command > 0x10 && command <= 0x18);
            if (profile && (m_Protection & WRITE_PROTECTION) != 0)
                return ERROR_PROTECTED;
            if (command == 0x40)
            {
                Array.Copy(data, m_Common, Math.Min(data.Length, m_Common.Length));
                m_Valid |= 1;
            }
            else if (command > 0x10 && command <= 0x18)
            {
                Array.Copy(data, m_Fs[command - 0x11], Math.Min(data.Length, m_Fs[0].Length));
                m_Valid |= 1 << (command - 0x10);
            }
            else if (command == 0x60 && data.Length > 0)
                m_Address = data[0];
            else if (command == 0x90)
                m_Protection |= WRITE_PROTECTION;
            else if (command == 0xA0)
                m_Protection |= READ_PROTECTION;
            else
                return ERROR_COMMAND;
            return 0;
        }

        public override bool Write(byte[] data)
        {
            if (data.Length == 1)
            {
                m_Pointer = data[0];
                return true;
            }
            if (data.Length < 7)
                return false;

            byte command = data[1];
            byte packet = data[4];
            int sum = 0;
            for (int i = 0; i < data.Length - 2; i++)
                sum += data[i];
            byte status = 0, error = 0;
            byte[] piece = new byte[0];
            if ((sum & 0xFFFF) != data[data.Length - 2] + (data[data.Length - 1] << 8))
            {
                error = ERROR_CRC;
            }
            else if (data.Length == 7 && (command & 0xF0) != 0x10 && command != 0x40)
            {
                byte[] answer = ReadCommand(command, out error);
                if (answer != null && packet * PACKET_SIZE < answer.Length)
                {
                    status = STATUS_MORE;
                    piece = new byte[Math.Min(PACKET_SIZE, answer.Length - packet * PACKET_SIZE)];
                    Array.Copy(answer, packet * PACKET_SIZE, piece, 0, piece.Length);
                }
            }
            else
            {
                if (packet == 0)
                    m_Pending.Clear();
                for (int i = 5; i < data.Length - 2; i++)
                    m_Pending.Add(data[i]);
                if (data[3] > 0)
                    status = STATUS_MORE;
                else
                    error = WriteCommand(command, m_Pending.ToArray());
            }
            if (error != 0)
                status = STATUS_FAIL;

            m_StatusReply = new byte[] { command, packet, status, 0, error };
            m_DataReply = new byte[4 + piece.Length];
            m_DataReply[0] = command;
            m_DataReply[1] = packet;
            m_DataReply[2] = (byte)piece.Length;
            piece.CopyTo(m_DataReply, 4);
            return true;
        }

        public override byte[] Read(int count)
        {
            byte[] reply = m_Pointer == 27 ? m_StatusReply : m_DataReply;
            byte[] data = new byte[count];
            Array.Copy(reply, data, Math.Min(count, reply.Length));
            return data;
        }
    }
}
