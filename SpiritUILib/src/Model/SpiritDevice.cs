/*
 * Keeps a device's configuration as plain settable objects and converts it to and from XML with
 * XmlSerializer. SpiritDevice owns one SpiritCapSenseConfig (button count, address, buzzer and the
 * button rows) and one SpiritVisualFeedback (LED flags, periods and two SpiritLEDEffect objects),
 * and the constructors fill in the defaults. GetXml writes both into a Configurations element, and
 * FillObjectFromXml replaces both from that element's children. IsChanged compares the current XML
 * with a snapshot taken when the flag was last cleared, so the flag should be cleared after a
 * load, not before.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BaseProjectUiLib;
using BaseProjectUiLib.Model;

namespace SpiritUILib.Model
{
    public enum enuEnableDisable { ENABLE, DISABLE }
    /// <summary>
    /// XmlSerializer stores these enums by member name, so renaming a member stops saved files from
    /// loading, while reordering only changes the numeric values (0 upward in declaration order).
    /// </summary>
    public enum enuButtonOffBrightness { _0, _20, _30, _50 }
    public enum enuHighBrightness { _0, _20, _40, _50, _65, _80, _90, _100 }
    public enum enuLowBrightness { _0, _10, _20, _30, _40, _60, _80, _100 }
    public enum enuLEDEffectRepeatrate { _0, _1, _2, _4, _6, _10, _15, _20 }
    public enum enuLEDEffectSequence { Concurrent, Sequential }

    /// <summary>One button row: the CSx pin it uses (BLANK_BUTTON_INDEX when none) and its sensing options.</summary>
    public class SpiritCapSenseConfigItems
    {
        /// <summary>
        /// The default rows set this to the row's own index, so row 3 uses CSx 3.
        /// </summary>
        public int CapSenseButton { get; set; }
        public byte Sensitivity { get; set; }
        /// <summary>Index into Constants.FingerThreshold.</summary>
        public byte FingerThreshold { get; set; }
        /// <summary>
        /// A row built without an initializer starts with these four at ENABLE, the enum's zero
        /// value. The rows made by the SpiritCapSenseConfig constructor set them to DISABLE.
        /// </summary>
        public enuEnableDisable FSS { get; set; }
        public enuEnableDisable Toggle { get; set; }
        public enuEnableDisable FirstResponse { get; set; }
        public enuEnableDisable NextResponse { get; set; }
    }

    public class SpiritCapSenseConfig
    {
        public SpiritCapSenseConfig()
        {
            NumberOfButtons = Constants.MAX_SPIRIT_BUTTONS;
            SlaveAddress = Constants.DefaultSlaveId;
            Debounce = Constants.DebounceDefault;
            ScanRate = Constants.DefaultScanRate;
            EnableBuzzer = enuEnableDisable.DISABLE;
            BuzzerFrequency = Constants.DefaultBuzzerFrequencyIndex;
            BuzzerOutputDuration = Constants.DefaultBuzzerOutPutDuration;
            SpiritCapSenseConfigItems = new List<SpiritCapSenseConfigItems>();
            // There is one default row per button. Sensitivity and FingerThreshold stay 0.
            for (int i = 0; i < Constants.MAX_SPIRIT_BUTTONS; i++)
                SpiritCapSenseConfigItems.Add(new SpiritCapSenseConfigItems() { CapSenseButton = i, FSS = enuEnableDisable.DISABLE, Toggle = enuEnableDisable.DISABLE, FirstResponse = enuEnableDisable.DISABLE, NextResponse = enuEnableDisable.DISABLE });
        }

        public int NumberOfButtons { get; set; }
        public byte SlaveAddress { get; set; }
        public byte Debounce { get; set; }
        /// <summary>Index into Constants.ScanRate.</summary>
        public byte ScanRate { get; set; }
        public enuEnableDisable EnableBuzzer { get; set; }
        /// <summary>Index into Constants.BuzzerFrequencies.</summary>
        public byte BuzzerFrequency { get; set; }
        public int BuzzerOutputDuration { get; set; }

        /// <summary>
        /// The list is serialized only through Buttons, so the rows appear once, under a Buttons
        /// element.
        /// </summary>
        [XmlIgnore]
        public List<SpiritCapSenseConfigItems> SpiritCapSenseConfigItems { get; set; }

        /// <summary>The button rows as the project file holds them.</summary>
        [XmlArray("Buttons")]
        public SpiritCapSenseConfigItems[] Buttons
        {
            // Each get returns a new array. Assigning into its slots leaves the list unchanged,
            // but editing a row object through it does change the list.
            get { return SpiritCapSenseConfigItems.ToArray(); }
            // On load the serializer assigns the whole array here, so the saved rows replace the
            // constructor's defaults instead of being added to them.
            set { SpiritCapSenseConfigItems = new List<SpiritCapSenseConfigItems>(value); }
        }
    }

    /// <summary>
    /// One LED effect for the four LED groups (LED0, LED1-3, LED4-6, LED7-9). The times are
    /// 1-based numbers of the global period they use.
    /// </summary>
    public class SpiritLEDEffect
    {
        /// <summary>
        /// The low brightness, the repeat rates and PowerOnLEDEffectSequence are not set here, so
        /// they keep their zero values: _0 and Concurrent.
        /// </summary>
        public SpiritLEDEffect()
        {
            RampUpTime0 = RampUpTime123 = RampUpTime456 = RampUpTime789 = Constants.DEFAULT_PERIOD;
            RampDownTime0 = RampDownTime123 = RampDownTime456 = RampDownTime789 = Constants.DEFAULT_PERIOD;
            HighTime0 = HighTime123 = HighTime456 = HighTime789 = Constants.DEFAULT_PERIOD;
            LowTime0 = LowTime123 = LowTime456 = LowTime789 = Constants.DEFAULT_PERIOD;
            HighBrightness0 = HighBrightness123 = HighBrightness456 = HighBrightness789 = enuHighBrightness._100;
            BreathingEffect0 = BreathingEffect123 = BreathingEffect456 = BreathingEffect789 = enuEnableDisable.DISABLE;
        }

        public enuLEDEffectSequence PowerOnLEDEffectSequence { get; set; }
        public byte RampUpTime0 { get; set; }
        public byte RampUpTime123 { get; set; }
        public byte RampUpTime456 { get; set; }
        public byte RampUpTime789 { get; set; }
        public byte RampDownTime0 { get; set; }
        public byte RampDownTime123 { get; set; }
        public byte RampDownTime456 { get; set; }
        public byte RampDownTime789 { get; set; }
        public byte HighTime0 { get; set; }
        public byte HighTime123 { get; set; }
        public byte HighTime456 { get; set; }
        public byte HighTime789 { get; set; }
        public byte LowTime0 { get; set; }
        public byte LowTime123 { get; set; }
        public byte LowTime456 { get; set; }
        public byte LowTime789 { get; set; }
        public enuHighBrightness HighBrightness0 { get; set; }
        public enuHighBrightness HighBrightness123 { get; set; }
        public enuHighBrightness HighBrightness456 { get; set; }
        public enuHighBrightness HighBrightness789 { get; set; }
        public enuLowBrightness LowBrightness0 { get; set; }
        public enuLowBrightness LowBrightness123 { get; set; }
        public enuLowBrightness LowBrightness456 { get; set; }
        public enuLowBrightness LowBrightness789 { get; set; }
        public enuLEDEffectRepeatrate LEDEffectRepeatRate0 { get; set; }
        public enuLEDEffectRepeatrate LEDEffectRepeatRate123 { get; set; }
        public enuLEDEffectRepeatrate LEDEffectRepeatRate456 { get; set; }
        public enuLEDEffectRepeatrate LEDEffectRepeatRate789 { get; set; }
        public enuEnableDisable BreathingEffect0 { get; set; }
        public enuEnableDisable BreathingEffect123 { get; set; }
        public enuEnableDisable BreathingEffect456 { get; set; }
        public enuEnableDisable BreathingEffect789 { get; set; }
    }

    public class SpiritVisualFeedback
    {
        public SpiritVisualFeedback()
        {
            EnablePowerOnEffects = EnableButtonControlEffects = EnableDelayOff = EnableAnalogOutput = EnableLastPressButtonEffect = enuEnableDisable.DISABLE;
            // All five periods start at ten steps of PERIOD_MULTIPLIER.
            LEDONPeriod = GlobalPeriod1 = GlobalPeriod2 = GlobalPeriod3 = GlobalPeriod4 = (short)(Constants.PERIOD_MULTIPLIER * 10);
            PowerOnLEDEffect = new SpiritLEDEffect();
            ButtonControlledLEDEffect = new SpiritLEDEffect();
        }

        public enuEnableDisable EnablePowerOnEffects { get; set; }
        public enuEnableDisable EnableButtonControlEffects { get; set; }
        public enuEnableDisable EnableDelayOff { get; set; }
        public enuEnableDisable EnableAnalogOutput { get; set; }
        public enuEnableDisable EnableLastPressButtonEffect { get; set; }
        public enuButtonOffBrightness ButtonOffLEDBrightness { get; set; }
        /// <summary>Milliseconds, multiples of PERIOD_MULTIPLIER.</summary>
        public short LEDONPeriod { get; set; }
        public short GlobalPeriod1 { get; set; }
        public short GlobalPeriod2 { get; set; }
        public short GlobalPeriod3 { get; set; }
        public short GlobalPeriod4 { get; set; }
        public SpiritLEDEffect PowerOnLEDEffect { get; set; }
        public SpiritLEDEffect ButtonControlledLEDEffect { get; set; }
    }

    /// <summary>
    /// The CY8CMBR2110 project: its CapSense and its visual feedback configuration. IsChanged is
    /// true once the configuration differs from what it was when IsChanged was last cleared.
    /// </summary>
    public class SpiritDevice : Device, IConfigItem
    {
        /// <summary>
        /// This is an explicit "changed" mark. While it is true, IsChanged reports true whatever
        /// the XML holds.
        /// </summary>
        private bool m_isChanged = false;
        /// <summary>
        /// This is the XML snapshot taken when IsChanged was last cleared; null means no snapshot
        /// exists.
        /// </summary>
        private string m_savedXml = null;

        public SpiritDevice()
        {
            CapSenseConfig = new SpiritCapSenseConfig();
            VisualFeedback = new SpiritVisualFeedback();
        }

        public SpiritCapSenseConfig CapSenseConfig { get; set; }
        public SpiritVisualFeedback VisualFeedback { get; set; }

        public bool IsChanged
        {
            // Each read serializes the whole configuration. For example, after IsChanged = false,
            // editing GlobalPeriod1 makes this true, and setting it back makes it false again. A
            // new device with no snapshot reports false.
            get { return m_isChanged || (m_savedXml != null && m_savedXml != GetXml(new XmlDocument()).OuterXml); }
            set
            {
                m_isChanged = value;
                // Setting true drops the snapshot, so the value stays true until it is cleared
                // again. Clearing takes a fresh snapshot of the current state.
                m_savedXml = value ? null : GetXml(new XmlDocument()).OuterXml;
            }
        }

        /// <summary>The Configurations element of the project file.</summary>
        public XmlElement GetXml(XmlDocument doc)
        {
            // The element belongs to the caller's document, so the caller can append it directly.
            XmlElement configurations = doc.CreateElement("Configurations");
            configurations.AppendChild(pvt_ToXml(doc, CapSenseConfig));
            configurations.AppendChild(pvt_ToXml(doc, VisualFeedback));
            return configurations;
        }

        public enuResponseCode FillObjectFromXml(XmlNode configNode, string version)
        {
            // The version argument is not used. The deserialized objects replace the current ones
            // outright, and neither the IsChanged flag nor the snapshot is touched. The result is
            // Success whenever no exception is thrown.
            CapSenseConfig = (SpiritCapSenseConfig)pvt_FromXml(configNode.SelectSingleNode("SpiritCapSenseConfig"), typeof(SpiritCapSenseConfig));
            VisualFeedback = (SpiritVisualFeedback)pvt_FromXml(configNode.SelectSingleNode("SpiritVisualFeedback"), typeof(SpiritVisualFeedback));
            return enuResponseCode.Success;
        }

        private static XmlNode pvt_ToXml(XmlDocument doc, object item)
        {
            // The empty prefix-to-namespace mapping stops the serializer from adding xsi and xsd
            // declarations to the root element.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            XmlDocument part = new XmlDocument();
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(item.GetType()).Serialize(writer, item, ns);
                // The text is parsed into a separate document because the serializer writes text,
                // and its root must become a node first.
                part.LoadXml(writer.ToString());
            }
            // A node from one XmlDocument cannot be appended to another one, so a deep copy is
            // imported into the target document.
            return doc.ImportNode(part.DocumentElement, true);
        }

        private static object pvt_FromXml(XmlNode node, System.Type type)
        {
            // The node's name must match the type's root element name, which is the class name by
            // default. That is the name FillObjectFromXml looks up.
            return new XmlSerializer(type).Deserialize(new XmlNodeReader(node));
        }
    }
}
