/*
 * Holds the settings of a capacitive-sense button matrix and turns them to and from project-file
 * XML. MatrixCapSenseConfig's constructor builds a full default configuration, with one button row
 * per button. MatrixDevice serializes it with XmlSerializer inside a "Configurations" element, and
 * FillObjectFromXml reads the "MatrixCapSenseConfig" child of such an element back. The button
 * rows live in a list that the serializer skips; it reaches them through the Buttons array
 * property instead. IsChanged compares the current serialized text with a snapshot taken when the
 * flag was last set to false.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BaseProjectUiLib;
using BaseProjectUiLib.Model;

namespace MatrixUILib.Model
{
    // Names follow the control's combo items: the text with "_" for spaces (and for ":"), a
    // leading "_" where the text starts with a digit or the control adds one.
    public enum enuEnableDisable { ENABLE, DISABLE }
    public enum enuGPOValue { HIGH, LOW }
    public enum enuOutputInterfaceType { Keypad_scan, Truth_table, Encoded_GPIO, I2C_only }
    public enum enuGPOMode { _1_1_GPO, _Host_controlled_GPO }
    public enum enuSpecialGPOMode { None, Buzzer, Host_interrupt }
    public enum enuAutoReset { _Disabled, _5_sec, _10_sec, _20_sec }
    public enum enuScanRate { Fastest, Faster, Fast, Normal, Slow }
    public enum enuEMCImmunityLevel { Normal, High }
    public enum enuSensitivity { Low, Medium, High }
    /// <summary>Debounce in scans, multiples of 3 from MIN_MATRIX_DEBOUNCE to MAX_MATRIX_DEBOUNCE.</summary>
    public enum enuDebounce { _3 = 3, _6 = 6, _9 = 9, _12 = 12, _15 = 15, _18 = 18, _21 = 21, _24 = 24, _27 = 27, _30 = 30, _33 = 33, _36 = 36, _39 = 39, _42 = 42, _45 = 45, _48 = 48 }

    /// <summary>One button row: sensitivity, and for CS0-CS11 the GPO, toggle and delay-off options.</summary>
    public class MatrixCapSenseConfigItems
    {
        public MatrixCapSenseConfigItems()
        {
            // Sensitivity is not set here, so it starts at Low, the enum's first member (value 0).
            GPOEnabled = Toggle = EnableDelayOff = enuEnableDisable.DISABLE;
        }

        public enuEnableDisable GPOEnabled { get; set; }
        public enuEnableDisable Toggle { get; set; }
        public enuEnableDisable EnableDelayOff { get; set; }
        public enuSensitivity Sensitivity { get; set; }
    }

    /// <summary>The level the host drives one GPO to in host-controlled GPO mode.</summary>
    public class MatrixHostControlGPOValue
    {
        public enuGPOValue GPOValue { get; set; }
    }

    public class MatrixCapSenseConfig
    {
        public MatrixCapSenseConfig()
        {
            NumberOfButtons = Constants.DefaultCapsenseButton;
            AutoReset = enuAutoReset._20_sec;
            DebounceCS0 = DebounceCS1 = DebounceCS2 = DebounceCS3 = DebounceCS4_15 = enuDebounce._3;
            DelayOffPeriod = Constants.DelayOffDefault;
            Interface = enuOutputInterfaceType.I2C_only;
            MultiTouch = enuEnableDisable.DISABLE;
            ScanRate = enuScanRate.Normal;
            // Every slot gets an object, so readers never meet a null entry; each GPOValue starts
            // at HIGH, the enum's first member.
            HostControlGPOValues = new MatrixHostControlGPOValue[Constants.NoHostControlGPOValues];
            for (int i = 0; i < HostControlGPOValues.Length; i++)
                HostControlGPOValues[i] = new MatrixHostControlGPOValue();
            MatrixCapSenseConfigItems = new List<MatrixCapSenseConfigItems>();
            // Row i has its GPO enabled when i < Constants.NonI2cButtons. With N such buttons,
            // rows 0 to N-1 start ENABLE and the rest DISABLE.
            for (int i = 0; i < NumberOfButtons; i++)
                MatrixCapSenseConfigItems.Add(new MatrixCapSenseConfigItems() { GPOEnabled = i < Constants.NonI2cButtons ? enuEnableDisable.ENABLE : enuEnableDisable.DISABLE });
        }

        /// <summary>
        /// Only the constructor uses this to size the row list; setting it later does not add or
        /// remove rows.
        /// </summary>
        public byte NumberOfButtons { get; set; }
        public enuAutoReset AutoReset { get; set; }
        public enuDebounce DebounceCS0 { get; set; }
        public enuDebounce DebounceCS1 { get; set; }
        public enuDebounce DebounceCS2 { get; set; }
        public enuDebounce DebounceCS3 { get; set; }
        public enuDebounce DebounceCS4_15 { get; set; }
        /// <summary>Milliseconds, multiples of DelayOffMultiple up to MAX_MATRIX_DELAY.</summary>
        public System.UInt16 DelayOffPeriod { get; set; }
        public enuEMCImmunityLevel EMCImmunityLevel { get; set; }
        public enuGPOMode I2CGPOMode { get; set; }
        public enuSpecialGPOMode SpecialGPOMode { get; set; }
        public enuOutputInterfaceType Interface { get; set; }
        public enuEnableDisable MultiTouch { get; set; }
        public enuScanRate ScanRate { get; set; }
        /// <summary>Row CS0 holds the settings of every button.</summary>
        public bool UseGlobal { get; set; }
        public MatrixHostControlGPOValue[] HostControlGPOValues { get; set; }

        /// <summary>
        /// The serializer skips the list and writes the rows through Buttons instead, as a
        /// "Buttons" array element.
        /// </summary>
        [XmlIgnore]
        public List<MatrixCapSenseConfigItems> MatrixCapSenseConfigItems { get; set; }

        /// <summary>The button rows as the project file holds them.</summary>
        [XmlArray("Buttons")]
        public MatrixCapSenseConfigItems[] Buttons
        {
            // Each get returns a new array that holds the same row objects, so editing a row
            // changes the configuration but replacing an array slot does not.
            get { return MatrixCapSenseConfigItems.ToArray(); }
            // On deserialization the serializer assigns the array it read, and the whole list is
            // replaced by a copy of that array.
            set { MatrixCapSenseConfigItems = new List<MatrixCapSenseConfigItems>(value); }
        }
    }

    /// <summary>
    /// The CY8CMBR2116 project. IsChanged is true once the configuration differs from what it was
    /// when IsChanged was last cleared.
    /// </summary>
    public class MatrixDevice : Device, IConfigItem
    {
        /// <summary>
        /// When true, IsChanged reports true whatever the XML says.
        /// </summary>
        private bool m_isChanged = false;
        /// <summary>
        /// Serialized text of the configuration, taken when IsChanged was last set to false; null
        /// before that or after it was set to true.
        /// </summary>
        private string m_savedXml = null;

        public MatrixDevice()
        {
            CapSenseConfig = new MatrixCapSenseConfig();
        }

        public MatrixCapSenseConfig CapSenseConfig { get; set; }

        public bool IsChanged
        {
            // Until IsChanged is first set to false there is no snapshot, so edits alone leave it
            // false. After it is set to false, changing for example ScanRate from Normal to Slow
            // makes the text differ and IsChanged returns true. Changing it back makes IsChanged
            // false again.
            get { return m_isChanged || (m_savedXml != null && m_savedXml != GetXml(new XmlDocument()).OuterXml); }
            set
            {
                m_isChanged = value;
                // Setting true drops the snapshot, so the flag stays true until it is set to false
                // again.
                m_savedXml = value ? null : GetXml(new XmlDocument()).OuterXml;
            }
        }

        /// <summary>The Configurations element of the project file.</summary>
        public XmlElement GetXml(XmlDocument doc)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace keeps the serializer from adding
            // xsi/xsd declarations to the root, so the output holds only the configuration.
            ns.Add("", "");
            // The serialized text is parsed into a separate document first, because a node can
            // join doc only by being imported.
            XmlDocument part = new XmlDocument();
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(MatrixCapSenseConfig)).Serialize(writer, CapSenseConfig, ns);
                part.LoadXml(writer.ToString());
            }
            XmlElement configurations = doc.CreateElement("Configurations");
            // The imported root is named after the type, "MatrixCapSenseConfig", which is the name
            // FillObjectFromXml looks for under configNode.
            configurations.AppendChild(doc.ImportNode(part.DocumentElement, true));
            return configurations;
        }

        public enuResponseCode FillObjectFromXml(XmlNode configNode, string version)
        {
            XmlNode node = configNode.SelectSingleNode("MatrixCapSenseConfig");
            // The whole configuration is replaced by a new object, so references to the old
            // CapSenseConfig no longer see later changes.
            CapSenseConfig = (MatrixCapSenseConfig)new XmlSerializer(typeof(MatrixCapSenseConfig)).Deserialize(new XmlNodeReader(node));
            // Success is returned whenever deserialization returns; exceptions thrown by the
            // serializer reach the caller.
            return enuResponseCode.Success;
        }
    }
}
