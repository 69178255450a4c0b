// Stand-in for a PSoC1 running its I2C bootloader on the target's I2C bus, written from what 014's
// I2CBootloader sends: every write is a header byte (the host's address byte, or 0x00 in the
// software-only topology), a command/offset byte and data. 0x00 with a whole record enters the
// bootloader; then each record comes as five writes at offsets 0x00..0x40 and is taken once all
// 78 bytes are in; 0x0A with the last record exits. A read returns the status byte on every byte
// clocked: 0x20 once the last record was taken. It keeps the records of the last session in order.
using System;
using System.Collections.Generic;

namespace PP_COM_Wrapper
{
    public class BootloaderSlave : I2CSlave
    {
        public const int RECORD_SIZE = 78;
        public const byte STATUS_READY = 0x20;

        /// <summary>The records taken since the bootloader was entered: entry, blocks, exit.</summary>
        public readonly List<byte[]> m_Records = new List<byte[]>();
        public bool m_InBootloader;
        private readonly byte[] m_Block = new byte[RECORD_SIZE];
        private int m_Received;
        private byte m_Status;

        public BootloaderSlave(int address) : base(address)
        {
        }

        public override bool Write(byte[] data)
        {
            if (data.Length < 2)
                return true;
            byte command = data[1];
            byte[] payload = new byte[data.Length - 2];
            Array.Copy(data, 2, payload, 0, payload.Length);
            if (!m_InBootloader)
            {
                if (command != 0x00)
                    return false;
                m_Records.Clear();
                m_Records.Add(payload);
                m_InBootloader = true;
                m_Status = STATUS_READY;
                return true;
            }
            if (command == 0x0A)
            {
                m_Records.Add(payload);
                m_InBootloader = false;
                return true;
            }
            if (command + payload.Length > RECORD_SIZE)
                return false;
            if (command == 0x00)
                m_Received = 0;
            Array.Copy(payload, 0, m_Block, command, payload.Length);
            m_Received += payload.Length;
            m_Status = 0;
            if (m_Received == RECORD_SIZE)
            {
                m_Records.Add((byte[])m_Block.Clone());
                m_Status = STATUS_READY;
            }
            return true;
        }

        public override byte[] Read(int count)
        {
            byte[] data = new byte[count];
            for (int i = 0; i < count; i++)
                data[i] = m_Status;
            return data;
        }
    }
}
