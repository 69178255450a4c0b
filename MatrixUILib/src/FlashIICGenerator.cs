using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using BaseProjectUiLib.Model;
using CustomLogger;
using MatrixUILib.Model;

namespace MatrixUILib
{
    /// <summary>
    /// Turns a MatrixDevice into the controller's configuration: ImageSize registers and a 16-bit
    /// checksum, sent as I2C packets and written as an .iic script (one "w address bytes p" line
    /// per packet) and an Intel HEX image. Packet order: enter configuration mode, the image, the
    /// checksum (ChecksumPacketIndex; the caller then sends the 0x01 check command), write to
    /// flash, back to normal operation. Every packet starts with the 7-bit slave address, which is
    /// not sent as data.
    /// </summary>
    internal static class FlashIICGenerator
    {
        private static readonly ILogger m_logger = MyLogFactory.GetInstance(LoggerType.MyLogger).GetLogger(Assembly.GetExecutingAssembly(), typeof(FlashIICGenerator));
        public const int ImageSize = 32;
        public const int ChecksumPacketIndex = 2;

        public static WriteFlasIICResponse GenerateFlashIIC(byte slaveID, string iicPath, string hexPath, MatrixDevice device, out List<byte[]> packets)
        {
            packets = new List<byte[]>();
            try
            {
                byte[] image = GetConfigurationImage(device);
                int checksum = 0;
                foreach (byte b in image) checksum += b;
                byte[] checksumBytes = { (byte)(checksum >> 8), (byte)checksum };

                packets.Add(pvt_Packet(slaveID, Constants.CONFIG_START_ADDRESS, new byte[] { Constants.HOST_MODE_DEVICE_CONFIGURATION }));
                packets.Add(pvt_Packet(slaveID, Constants.REGISTER_CONFIG_START_ADDRESS, image));
                packets.Add(pvt_Packet(slaveID, Constants.REGISTER_CONFIG_START_ADDRESS + ImageSize, checksumBytes));
                packets.Add(pvt_Packet(slaveID, Constants.CONFIG_START_ADDRESS, new byte[] { Constants.FLASH_WRITE_CONFIGURATION }));
                packets.Add(pvt_Packet(slaveID, Constants.CONFIG_START_ADDRESS, new byte[] { Constants.HOST_MODE_NORMAL_OPERATING }));

                if (!string.IsNullOrEmpty(iicPath))
                {
                    StringBuilder iic = new StringBuilder();
                    foreach (byte[] packet in packets)
                    {
                        iic.Append("w");
                        foreach (byte b in packet) iic.Append(" " + b.ToString("X2"));
                        iic.AppendLine(" " + Constants.EndOfConfigString);
                    }
                    File.WriteAllText(iicPath, iic.ToString());
                }
                if (!string.IsNullOrEmpty(hexPath))
                {
                    StringBuilder hex = new StringBuilder();
                    for (int offset = 0; offset < ImageSize; offset += 16)
                        pvt_HexRecord(hex, offset, 0, image, offset, 16);
                    pvt_HexRecord(hex, ImageSize, 0, checksumBytes, 0, 2);
                    pvt_HexRecord(hex, 0, 1, image, 0, 0);
                    File.WriteAllText(hexPath, hex.ToString());
                }
                return WriteFlasIICResponse.Sucessful;
            }
            catch (Exception ex)
            {
                m_logger.Error(iicPath, ex);
                return WriteFlasIICResponse.Failed;
            }
        }

        /// <summary>
        /// 0 buttons, 1 output interface, 2 I2C GPO mode, 3 special GPO mode, 4 host GPO levels
        /// (bit n high for GPOn), 5 auto reset, 6 scan rate, 7 EMC immunity, 8 multitouch,
        /// 9 delay-off period / DelayOffMultiple, 10-14 debounce CS0-CS3 and CS4-15 / 3,
        /// 15-16 toggle, 17-18 GPO and 19-20 delay-off of CS0-CS11 (bit n for CSn, low byte first),
        /// 21-24 sensitivity, 2 bits per button (CS0 in bits 0-1 of byte 21).
        /// </summary>
        public static byte[] GetConfigurationImage(MatrixDevice device)
        {
            byte[] image = new byte[ImageSize];
            MatrixCapSenseConfig config = device.CapSenseConfig;
            image[0] = config.NumberOfButtons;
            image[1] = (byte)config.Interface;
            image[2] = (byte)config.I2CGPOMode;
            image[3] = (byte)config.SpecialGPOMode;
            for (int i = 0; i < config.HostControlGPOValues.Length; i++)
                if (config.HostControlGPOValues[i].GPOValue == enuGPOValue.HIGH) image[4] |= (byte)(1 << i);
            image[5] = (byte)config.AutoReset;
            image[6] = (byte)config.ScanRate;
            image[7] = (byte)config.EMCImmunityLevel;
            image[8] = (byte)(config.MultiTouch == enuEnableDisable.ENABLE ? 1 : 0);
            image[9] = (byte)(config.DelayOffPeriod / Constants.DelayOffMultiple);
            enuDebounce[] debounce = { config.DebounceCS0, config.DebounceCS1, config.DebounceCS2, config.DebounceCS3, config.DebounceCS4_15 };
            for (int i = 0; i < debounce.Length; i++) image[10 + i] = (byte)((int)debounce[i] / Constants.MIN_MATRIX_DEBOUNCE);
            for (int i = 0; i < config.MatrixCapSenseConfigItems.Count && i < Constants.DefaultCapsenseButton; i++)
            {
                MatrixCapSenseConfigItems item = config.MatrixCapSenseConfigItems[i];
                if (i < Constants.CS11Index)
                {
                    if (item.Toggle == enuEnableDisable.ENABLE) image[15 + i / 8] |= (byte)(1 << (i % 8));
                    if (item.GPOEnabled == enuEnableDisable.ENABLE) image[17 + i / 8] |= (byte)(1 << (i % 8));
                    if (item.EnableDelayOff == enuEnableDisable.ENABLE) image[19 + i / 8] |= (byte)(1 << (i % 8));
                }
                image[21 + i / 4] |= (byte)((int)item.Sensitivity << (2 * (i % 4)));
            }
            return image;
        }

        private static byte[] pvt_Packet(byte slaveID, int register, byte[] data)
        {
            byte[] packet = new byte[data.Length + 2];
            packet[0] = slaveID;
            packet[1] = (byte)register;
            Array.Copy(data, 0, packet, 2, data.Length);
            return packet;
        }

        /// <summary>One Intel HEX record (type 0 data, 1 end of file) of count bytes from data[offset].</summary>
        private static void pvt_HexRecord(StringBuilder hex, int address, byte type, byte[] data, int offset, int count)
        {
            List<byte> record = new List<byte> { (byte)count, (byte)(address >> 8), (byte)address, type };
            for (int i = 0; i < count; i++) record.Add(data[offset + i]);
            int sum = 0;
            hex.Append(":");
            foreach (byte b in record)
            {
                sum += b;
                hex.Append(b.ToString("X2"));
            }
            hex.AppendLine(((byte)(-sum)).ToString("X2"));
        }
    }
}
