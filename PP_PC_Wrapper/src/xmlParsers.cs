/*
 * Shares tag names, attribute names and power codes with the control adapters, plus two helpers
 * that read one attribute from a named child of a settings document. Both helpers catch every
 * exception and return an empty string with an error rather than throwing.
 */
using System.Xml;
using PP_Accessor;

namespace PP_PC_Wrapper
{
    class xmlParsers
    {
        //*****************************************************
        // Constants for this class
        //*****************************************************
        public const string g_vExternal = "Ext";
        /// <summary>
        /// With g_vExternal, this is the POWER HW_Value that GetPowerValues writes when the
        /// internal button is checked or neither is.
        /// </summary>
        public const string g_vInternal = "Int";

        public const string zero = "0";
        public const string tag_CONTROLS = "CONTROLS";
        public const string tag_CONTROL = "CONTROL";
        public const string attr_PORT_TYPE="PORT_TYPE";
        public const string attr_GUI_VALUE="GUI_Value";
        public const string attr_HW_VALUE="HW_Value";
        public const string attr_PH_VALUE="PH_Value";


        ///////////////////////// PUBLIC METHODS ///////////////////////////////////////////
        //..................................................................................
        public static CyErrorCode GetHwValue(XmlDocument xmlDoc,string tag,out string HW_Value)
        {
            try
            {
                // The tag is looked up under FirstChild, so the document's first node must be the
                // CONTROL root as GetData builds it. A leading XML declaration, a missing tag or a
                // missing attribute each throws and lands in the catch.
                HW_Value = xmlDoc.FirstChild.SelectSingleNode(tag).Attributes[xmlParsers.attr_HW_VALUE].Value;
                return (CyErrorCode.OK);
            }
            catch
            {
                HW_Value = "";
                return new CyErrorCode("Incorrect xml format");
            }
        }
        //..................................................................................
        public static CyErrorCode GetPhValue(XmlDocument xmlDoc,string tag,out string PH_Value)
        {
            try
            {
                // Same lookup and failure handling as GetHwValue, reading PH_Value instead.
                PH_Value = xmlDoc.FirstChild.SelectSingleNode(tag).Attributes[xmlParsers.attr_PH_VALUE].Value;
                return (CyErrorCode.OK);
            }
            catch
            {
                PH_Value = "";
                return new CyErrorCode("Incorrect xml format");
            }
        }
    }
}
