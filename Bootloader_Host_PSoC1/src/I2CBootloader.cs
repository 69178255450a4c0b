/*
 * Drives a firmware update of a device over I2C from a text file of hex records, announcing each
 * stage through OnStatusChange and each raw packet through OnSendPacket. SetI2CAddress,
 * SetSoftwareOnlyTopology and SetPPCOMobject must be called before UpdateFirmware, which parses
 * the file, wraps the COM object in a new CTransport, sends the first record as the
 * enter-bootloader command, writes each following record as five I2C packets plus a status read,
 * and sends the closing record as the exit command. The sequence stops at the first failed stage,
 * reports it with false and returns -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;


namespace Bootloader_Host_PSoC1
{
    public class I2CBootloader : IBootloader
    {
        /// <summary>
        /// Target of every write and read, and also the first byte of each packet unless the
        /// software-only topology is set.
        /// </summary>
        byte i2cAddress;
        bool m_SoftwareOnly;
        CTransport m_Transport;
        /// <summary>
        /// Header byte put at the start of every packet; fixed by UpdateFirmware from
        /// m_SoftwareOnly, so a topology change takes effect on the next update.
        /// </summary>
        private byte FirstByte;
        /// <summary>
        /// COM object passed to each new CTransport in ConnectToI2CDevice.
        /// </summary>
        private PP_ComLib_Wrapper.PP_ComLib_WrapperClass pp;

        public event UpdatingStatusHandler OnStatusChange;
        public event UpdatingPacketsHandler OnSendPacket;

        /// <summary>
        /// Returns 1 after a full successful run and -1 if any stage fails; values sent to
        /// OnStatusChange hold one bool, or for PROGRAM the record index, dataList.Count - 1 and a
        /// bool.
        /// </summary>
        public int UpdateFirmware(string filePath)
        {
            int Hr = 0;
            object[] values;
            List<byte[]> dataList = new List<byte[]>();

            // Software-only topology puts 0x00 in the header byte; otherwise the device address is
            // repeated there.
            if(m_SoftwareOnly == true)
               FirstByte = 0x00;
            else
                FirstByte = i2cAddress;

            if (!ParseDldFile(filePath, out dataList))
            {
                values = new object[1] { false };
                NotifyStepCompleted(Steps.PARSEDDLD, values);
                return (-1);
            }
            else
            {
                values = new object[1] { true };
                NotifyStepCompleted(Steps.PARSEDDLD, values);
            }

            if (!ConnectToI2CDevice())
            {
                values = new object[1] { false };
                NotifyStepCompleted(Steps.CONNECTTOUSB, values);
                return (-1);
            }
            else
            {
                values = new object[1] { true };
                NotifyStepCompleted(Steps.CONNECTTOUSB, values);
            }

            // Record 0 is always the enter-bootloader payload.
            Hr = EnterBootloader(dataList[0]);
            if (!SUCCEEDED(Hr))
            {
                values = new object[1] { false };
                NotifyStepCompleted(Steps.ENTERBOOTLOADER, values);
                return (Hr);
            }
            else
            {
                values = new object[1] { true };
                NotifyStepCompleted(Steps.ENTERBOOTLOADER, values);
            }
            int i;
            // Programs up to the second-to-last record, or stops at a record starting FF 3B. i then
            // indexes the record handed to ExitBootloader, so that record is never programmed as a
            // block.
            for (i = 1; i < dataList.Count - 1; i++)
            {
                byte[] tempData = dataList[i];
                if (tempData[0] == 0xFF && tempData[1] == 0x3B)
                    break;
                Hr = Program(dataList[i]);
                if (!SUCCEEDED(Hr))
                {
                    values = new object[3] { i, (dataList.Count - 1), false };
                    NotifyStepCompleted(Steps.PROGRAM, values);
                    return (Hr);
                }
                else
                {
                    // Example: with 10 records and none starting FF 3B, records 1 to 8 are
                    // programmed and reported as (1, 9, true) through (8, 9, true), and record 9
                    // goes to ExitBootloader.
                    values = new object[3] { i, (dataList.Count - 1) , true};
                    NotifyStepCompleted(Steps.PROGRAM, values);
                }
            }
            //Exit bootLoader
            Hr = ExitBootloader(dataList[i]);
            if (!SUCCEEDED(Hr))
            {
                values = new object[1] { false };
                NotifyStepCompleted(Steps.EXITBOOTLOADER, values);
                return (Hr);
            }
            else
            {
                values = new object[1] { true };
                NotifyStepCompleted(Steps.EXITBOOTLOADER, values);
            }
            // The transport is dropped only after the exit command has been written.
            if (!DisconnectFromI2CDevice())
            {
                values = new object[1] { false };
                NotifyStepCompleted(Steps.DISCONNECTFROMUSB, values);
                return (-1);
            }
            else
            {
                values = new object[1] { true };
                NotifyStepCompleted(Steps.DISCONNECTFROMUSB, values);
            }

            return Hr;
        }

        public void SetSoftwareOnlyTopology(bool softwareOnlyFlag)
        {
            m_SoftwareOnly = softwareOnlyFlag;
        }

        public void SetI2CAddress(byte address)
        {
            i2cAddress = address;
        }

        public bool SetPPCOMobject(PP_ComLib_Wrapper.PP_ComLib_WrapperClass ppCom)
        {
            pp = ppCom;
            if (pp == null)
            {
                return false;
            }
            return true;
        }

         /// <summary>
         /// Splits one record into five writes: four 18-byte packets carrying bytes 0-63 at offsets
         /// 0x00, 0x10, 0x20 and 0x30, then a 16-byte packet carrying bytes 64-77 at offset 0x40.
         /// Each begins with FirstByte and the offset byte, so data must hold at least 78 bytes.
         /// </summary>
         private void GetI2CPackets(byte[] data, out List<byte[]> packets)
        {
            packets = new List<byte[]>();
            byte[] packet;

            int j = 0, k = 0;

            for (int i = 0; i < 4; i++)
            {
                packet = new byte[18];

                packet[0] = FirstByte;
                packet[1] = Convert.ToByte(0x10 * i);

                for (j = 0; j < 16; j++)
                {
                    packet[j + 2] = data[j + k];
                }

                k += 16;
                packets.Add(packet);
            }

            packet = new byte[16];
            packet[0] = FirstByte;
            packet[1] = 0x40;

            for (j = 0; j < 14; j++)
            {
                packet[j + 2] = data[j + k];
            }
            packets.Add(packet);
        }

        /// <summary>
        /// Reads every line of the file and turns each pair of hex digits into one byte; returns
        /// false only if the file does not exist.
        /// </summary>
        private bool ParseDldFile(string fileName, out List<byte[]> dataList)
        {
            ArrayList aList = new ArrayList();
            string line;

            dataList = new List<byte[]>();

            if (!File.Exists(fileName))
            {
                return false;
            }

            StreamReader dldFile = new StreamReader(fileName);
            if (dldFile == null)
            {
                return false;
            }

            while ((line = dldFile.ReadLine()) != null)
                aList.Add(line);

            int j = 0;
            byte[] tempData;

            for (int i = 0; i < aList.Count; ++i)
            {
                line = aList[i] as string;
                // Lines over 20 characters are data records sized 78 bytes, as from a 156-digit
                // line; shorter lines get 10 bytes, enough for a 20-digit command record. Bytes
                // not filled stay zero.
                if (line.Length > 20)
                {
                    tempData = new byte[78];
                }
                else
                {
                    tempData = new byte[10];
                }


                // An odd trailing digit is dropped by the integer division; a pair that is not hex
                // makes Convert.ToInt32 throw.
                for (int t = 0; t < line.Length / 2; t++)
                {
                    string hex = line.Substring(t * 2, 2);
                    tempData[t] = (byte)Convert.ToInt32(hex, 16);
                }
                j++;
                dataList.Add(tempData);
            }

            dldFile.Close();
            return true;
        }

        /// <summary>
        /// Builds a fresh CTransport for each update and fails if it rejects the COM object stored
        /// by SetPPCOMobject.
        /// </summary>
        private bool ConnectToI2CDevice()
        {
 
            m_Transport = new CTransport(); 
            if (m_Transport == null)
            {
                return false;
            }
            if (!m_Transport.SetPPCOMobject(pp))
                return false;

            return true;
        }

        /// <summary>
        /// Returns false when no transport exists, for instance on a second call.
        /// </summary>
        private bool DisconnectFromI2CDevice()
        {
            if (m_Transport != null)
            {
                m_Transport = null;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends header byte 0x00 plus the record bytes; in software-only mode a single 0x00 byte
        /// follows after 300 ms. After 50 ms the status is read, but those bytes are only reported,
        /// so the result depends solely on the transport calls succeeding.
        /// </summary>
        private int EnterBootloader(byte[] data)
        {
            byte[] packet = new byte[data.Length + 2];

            packet[0] = FirstByte; 
            packet[1] = 0x00;
            int i = 0;
            for (i = 0; i < data.Length; i++)
            {
                packet[i + 2] = data[i];
            }

            // Send packet
            if (!m_Transport.WriteData(i2cAddress, packet))
            {
                return -1;
            }
            NotifyPackets(Packets.W, packet);

            if (m_SoftwareOnly == true)
            {
                Thread.Sleep(300);
                packet = new byte[1];
                packet[0] = 0x00;
                if (!m_Transport.WriteData(i2cAddress, packet))
                {
                    return -1;
                }

                NotifyPackets(Packets.W, packet);
            }
           
            Thread.Sleep(50);
            // Read status packet
            if (!m_Transport.ReadData(i2cAddress, out packet))
            {
                // The read packet is reported even when the read fails.
                NotifyPackets(Packets.R, packet);
                return -1;
            }

            NotifyPackets(Packets.R, packet);

            return 1;
        }
        /// <summary>
        /// Writes the five packets of one record in order, stopping at the first failed write, then
        /// reads status, passing m_SoftwareOnly to ReadData.
        /// </summary>
        private int Program(byte[] data)
        {
            List<byte[]> packets = new List<byte[]>();

            GetI2CPackets(data, out packets);

            int i = 0;
            for (i = 0; i < packets.Count; i++)
            {
                if (!m_Transport.WriteData(i2cAddress, packets[i]))
                {
                    return -1;
                }
                NotifyPackets(Packets.W, packets[i]);
            }

            // Software-only mode adds a single 0x00 byte 100 ms after the last data packet, before
            // the status read.
            if (m_SoftwareOnly == true)
            {
                Thread.Sleep(100);
                byte[] packet = new byte[1];
                packet[0] = 0x00;
                if (!m_Transport.WriteData(i2cAddress, packet))
                {
                    return -1;
                }
                NotifyPackets(Packets.W, packet);
            }

            byte[] rdata;
            if (!m_Transport.ReadData(i2cAddress, out rdata, m_SoftwareOnly))
            {
                NotifyPackets(Packets.R, rdata);
                return -1;
            }
            NotifyPackets(Packets.R, rdata);

            // Pause of 100 ms after the status read before the next record is sent.
            Thread.Sleep(100);

            return 1;
        }

        /// <summary>
        /// Sends header byte 0x0A plus the closing record; only the write is checked and no status
        /// is read.
        /// </summary>
        private int ExitBootloader(byte[] data)
        {
            byte[] packet = new byte[data.Length + 2];

            packet[0] = FirstByte; 
            packet[1] = 0x0A;

            for (int i = 0; i < data.Length; i++)
            {
                packet[i + 2] = data[i];
            }

            if (!m_Transport.WriteData(i2cAddress, packet))
            {
                return -1;
            }
            NotifyPackets(Packets.W, packet);
            return 1;
        }

        /// <summary>
        /// Raises OnStatusChange only when a handler is attached, so an update also runs with no
        /// listener.
        /// </summary>
        private void NotifyStepCompleted(Steps STEP, object[] values)
        {
            if (OnStatusChange != null)
                OnStatusChange(STEP, values);
        }

        private void NotifyPackets(Packets packet, byte[] values)
        {
            if (OnSendPacket != null)
                OnSendPacket(packet, values);
        }

        /// <summary>
        /// Non-negative codes count as success, so 1 passes and -1 fails.
        /// </summary>
        private static bool SUCCEEDED(Int32 hr)
        {
            return hr >= 0;
        }

    }
}
