using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using BaseProjectUiLib.Model;
using CustomLogger;
using SpiritUILib.Model;

namespace SpiritUILib
{
    /// <summary>
    /// Turns a SpiritDevice into the controller's configuration: two banks of NO_RGISTERS
    /// registers (device config, then LEDs) and a 16-bit checksum, sent as I2C packets and
    /// written as an .iic script (one "w address bytes p" line per packet) and an Intel HEX image.
    /// Packet order: enter configuration mode, device bank, LED bank, checksum, (the caller
    /// then sends the 0x01 check command), write to flash, back to normal operation. Every packet
    /// starts with the 7-bit slave address, which is not sent as data.
    /// </summary>
    internal static class FlashIICGenerator
    {
        private static readonly ILogger m_logger = MyLogFactory.GetInstance(LoggerType.MyLogger).GetLogger(Assembly.GetExecutingAssembly(), typeof(FlashIICGenerator));

        public static WriteFlasIICResponse GenerateFlashIIC(byte slaveID, string iicPath, string hexPath, SpiritDevice device)
        {
            List<byte[]> packets;
            return GenerateFlashIIC(slaveID, iicPath, hexPath, device, out packets);
        }

        public static WriteFlasIICResponse GenerateFlashIIC(byte slaveID, string iicPath, string hexPath, SpiritDevice device, out List<byte[]> packets)
        {
            packets = new List<byte[]>();
            try
            {
                byte[] image = GetConfigurationImage(device);
                ushort checksum = GetChecksum(image);
                byte[] deviceBank = new byte[Constants.NO_RGISTERS];
                byte[] ledBank = new byte[Constants.NO_RGISTERS];
                Array.Copy(image, 0, deviceBank, 0, Constants.NO_RGISTERS);
                Array.Copy(image, Constants.NO_RGISTERS, ledBank, 0, Constants.NO_RGISTERS);

                packets.Add(pvt_Packet(slaveID, Constants.CONFIG_START_ADDRESS, new byte[] { Constants.HOST_MODE_DEVICE_CONFIGURATION }));
                packets.Add(pvt_Packet(slaveID, Constants.REGISTER_CONFIG_START_ADDRESS, deviceBank));
                packets.Add(pvt_Packet(slaveID, Constants.REGISTER_CONFIG_START_ADDRESS + Constants.NO_RGISTERS, ledBank));
                packets.Add(pvt_Packet(slaveID, Constants.REGISTER_CONFIG_START_ADDRESS + 2 * Constants.NO_RGISTERS, new byte[] { (byte)(checksum >> 8), (byte)checksum }));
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
                    pvt_HexRecord(hex, 0, Constants.HEX_RECORD_TYPE_EXT_ADDR, new byte[] { 0, 0 });
                    pvt_HexData(hex, Constants.HEX_LED_ADDRESS * Constants.NO_RGISTERS, ledBank);
                    pvt_HexData(hex, Constants.HEX_DEVICE_CONFIG_ADDRESS * Constants.NO_RGISTERS, deviceBank);
                    pvt_HexRecord(hex, Constants.HEX_CHECKSUM_ADDRESS, Constants.HEX_RECORD_TYPE_DATA, new byte[] { (byte)(checksum >> 8), (byte)checksum });
                    pvt_HexRecord(hex, Constants.HEX_SLAVE_ID_ADDRESS, Constants.HEX_RECORD_TYPE_DATA, new byte[] { device.CapSenseConfig.SlaveAddress });
                    pvt_HexRecord(hex, 0, Constants.HEX_RECORD_TYPE_END, new byte[0]);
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
        /// Device bank: 0 buttons, 1 slave address, 2 debounce, 3 scan rate index, 4 buzzer
        /// (bit 7 enable, bits 0-2 frequency index), 5 buzzer duration / OUTPUT_DUR_MULTIPLIER,
        /// 6-15 per button CSx (high nibble) and finger threshold index (low nibble), 16-25 per
        /// button sensitivity (bits 0-1), FSS (bit 2), toggle (bit 3), first response (bit 4) and next
        /// response (bit 5).
        /// LED bank: 0 flags (bit 0 power-on, 1 button control, 2 delay-off, 3 analog output,
        /// 4 last-pressed effect, 5 sequential, 6-7 button-off brightness), 1-4 global periods
        /// and 5 the LED on-time, each / PERIOD_MULTIPLIER, then 3 bytes per LED group for the
        /// power-on effect (6-17) and the button-controlled effect (18-29).
        /// </summary>
        public static byte[] GetConfigurationImage(SpiritDevice device)
        {
            byte[] image = new byte[2 * Constants.NO_RGISTERS];
            SpiritCapSenseConfig config = device.CapSenseConfig;
            image[0] = (byte)config.NumberOfButtons;
            image[1] = config.SlaveAddress;
            image[2] = config.Debounce;
            image[3] = config.ScanRate;
            image[4] = (byte)((config.EnableBuzzer == enuEnableDisable.ENABLE ? 0x80 : 0) | (config.BuzzerFrequency & 0x07));
            image[5] = (byte)(config.BuzzerOutputDuration / Constants.OUTPUT_DUR_MULTIPLIER);
            for (int i = 0; i < config.SpiritCapSenseConfigItems.Count && i < Constants.MAX_SPIRIT_BUTTONS; i++)
            {
                SpiritCapSenseConfigItems item = config.SpiritCapSenseConfigItems[i];
                image[6 + i] = (byte)((item.CapSenseButton << 4) | (item.FingerThreshold & 0x0F));
                image[16 + i] = (byte)((item.Sensitivity & 0x03) | (item.FSS == enuEnableDisable.ENABLE ? 0x04 : 0) | (item.Toggle == enuEnableDisable.ENABLE ? 0x08 : 0)
                    | (item.FirstResponse == enuEnableDisable.ENABLE ? 0x10 : 0) | (item.NextResponse == enuEnableDisable.ENABLE ? 0x20 : 0));
            }

            SpiritVisualFeedback visual = device.VisualFeedback;
            int led = Constants.NO_RGISTERS;
            image[led] = (byte)((visual.EnablePowerOnEffects == enuEnableDisable.ENABLE ? 0x01 : 0)
                | (visual.EnableButtonControlEffects == enuEnableDisable.ENABLE ? 0x02 : 0)
                | (visual.EnableDelayOff == enuEnableDisable.ENABLE ? 0x04 : 0)
                | (visual.EnableAnalogOutput == enuEnableDisable.ENABLE ? 0x08 : 0)
                | (visual.EnableLastPressButtonEffect == enuEnableDisable.ENABLE ? 0x10 : 0)
                | (visual.PowerOnLEDEffect.PowerOnLEDEffectSequence == enuLEDEffectSequence.Sequential ? 0x20 : 0)
                | ((int)visual.ButtonOffLEDBrightness << 6));
            short[] periods = { visual.GlobalPeriod1, visual.GlobalPeriod2, visual.GlobalPeriod3, visual.GlobalPeriod4, visual.LEDONPeriod };
            for (int i = 0; i < periods.Length; i++) image[led + 1 + i] = (byte)(periods[i] / Constants.PERIOD_MULTIPLIER);
            pvt_Effect(image, led + 6, visual.PowerOnLEDEffect);
            pvt_Effect(image, led + 18, visual.ButtonControlledLEDEffect);
            return image;
        }

        public static ushort GetChecksum(byte[] image)
        {
            int sum = 0;
            foreach (byte b in image) sum += b;
            return (ushort)sum;
        }

        /// <summary>
        /// The step (multiplier, ms) and the longest global period for the features in use.
        /// Without LED effects the periods count in PERIOD_MULTIPLIER steps up to MAX_LED_PERIOD.
        /// With them the step grows with the load: more than five buttons selects the "_5"
        /// constants, a buzzer or button-off brightness the "ENABLE" ones.
        /// </summary>
        public static void GetLEDMultiplier(bool powerOnLed, bool buttonControlLed, bool buzzer, bool buttonOffBrightness, int noButtons, ref int maxperiod, ref int multiplier)
        {
            if (!powerOnLed && !buttonControlLed)
            {
                multiplier = Constants.PERIOD_MULTIPLIER;
                maxperiod = Constants.MAX_LED_PERIOD;
                return;
            }
            bool enable = buzzer || buttonOffBrightness;
            if (noButtons > 5)
            {
                multiplier = enable ? Constants.PERIODMULTIPLIER_5_ENABLE : Constants.PERIODMULTIPLIER_5_DISABLE;
                maxperiod = enable ? Constants.MAX_PERIOD_5_ENABLE : Constants.MAX_PERIOD_5_DISABLE;
            }
            else
            {
                multiplier = enable ? Constants.PERIODMULTIPLIER_0_ENABLE : Constants.PERIODMULTIPLIER_0_DISABLE;
                maxperiod = enable ? Constants.MAX_PERIOD_0_ENABLE : Constants.MAX_PERIOD_0_DISABLE;
            }
        }

        /// <summary>
        /// Three bytes per LED group: ramp up (bits 0-1), high time (2-3), ramp down (4-5), low
        /// time (6); high brightness (0-2), low brightness (3-5), breathing (6); repeat rate.
        /// Times are stored 0-based.
        /// </summary>
        private static void pvt_Effect(byte[] image, int index, SpiritLEDEffect effect)
        {
            byte[][] times = {
                new byte[] { effect.RampUpTime0, effect.HighTime0, effect.RampDownTime0, effect.LowTime0 },
                new byte[] { effect.RampUpTime123, effect.HighTime123, effect.RampDownTime123, effect.LowTime123 },
                new byte[] { effect.RampUpTime456, effect.HighTime456, effect.RampDownTime456, effect.LowTime456 },
                new byte[] { effect.RampUpTime789, effect.HighTime789, effect.RampDownTime789, effect.LowTime789 } };
            enuHighBrightness[] high = { effect.HighBrightness0, effect.HighBrightness123, effect.HighBrightness456, effect.HighBrightness789 };
            enuLowBrightness[] low = { effect.LowBrightness0, effect.LowBrightness123, effect.LowBrightness456, effect.LowBrightness789 };
            enuEnableDisable[] breathing = { effect.BreathingEffect0, effect.BreathingEffect123, effect.BreathingEffect456, effect.BreathingEffect789 };
            enuLEDEffectRepeatrate[] repeat = { effect.LEDEffectRepeatRate0, effect.LEDEffectRepeatRate123, effect.LEDEffectRepeatRate456, effect.LEDEffectRepeatRate789 };
            for (int g = 0; g < 4; g++)
            {
                image[index + 3 * g] = (byte)((Math.Max(times[g][0] - 1, 0) & 3) | ((Math.Max(times[g][1] - 1, 0) & 3) << 2) | ((Math.Max(times[g][2] - 1, 0) & 3) << 4) | ((Math.Max(times[g][3] - 1, 0) & 1) << 6));
                image[index + 3 * g + 1] = (byte)((int)high[g] | ((int)low[g] << 3) | (breathing[g] == enuEnableDisable.ENABLE ? 0x40 : 0));
                image[index + 3 * g + 2] = (byte)repeat[g];
            }
        }

        private static byte[] pvt_Packet(byte slaveID, int register, byte[] data)
        {
            byte[] packet = new byte[data.Length + 2];
            packet[0] = slaveID;
            packet[1] = (byte)register;
            Array.Copy(data, 0, packet, 2, data.Length);
            return packet;
        }

        private static void pvt_HexData(StringBuilder hex, int address, byte[] data)
        {
            for (int offset = 0; offset < data.Length; offset += 16)
            {
                byte[] record = new byte[Math.Min(16, data.Length - offset)];
                Array.Copy(data, offset, record, 0, record.Length);
                pvt_HexRecord(hex, address + offset, Constants.HEX_RECORD_TYPE_DATA, record);
            }
        }

        private static void pvt_HexRecord(StringBuilder hex, int address, byte type, byte[] data)
        {
            List<byte> record = new List<byte>();
            record.Add((byte)data.Length);
            record.Add((byte)(address >> 8));
            record.Add((byte)address);
            record.Add(type);
            record.AddRange(data);
            int sum = 0;
            hex.Append(Constants.START_HEX_INTRUCTION);
            foreach (byte b in record)
            {
                sum += b;
                hex.Append(b.ToString("X2"));
            }
            hex.AppendLine(((byte)(-sum)).ToString("X2"));
        }
    }
}
