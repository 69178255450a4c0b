namespace SpiritUILib {
    using System.Reflection;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SpiritResource {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SpiritResource() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("SpiritUILib.SpiritResource", typeof(SpiritResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        internal static string comboNoButtons {
            get {
                return ResourceManager.GetString("comboNoButtons", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap LEDGraph {
            get {
                object obj = ResourceManager.GetObject("LEDGraph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LEDGraph_gray {
            get {
                object obj = ResourceManager.GetObject("LEDGraph_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Msg_DebRange {
            get {
                return ResourceManager.GetString("Msg_DebRange", resourceCulture);
            }
        }
        
        internal static string Msg_DeviceNotSelected {
            get {
                return ResourceManager.GetString("Msg_DeviceNotSelected", resourceCulture);
            }
        }
        
        internal static string Msg_Duplicatecsx {
            get {
                return ResourceManager.GetString("Msg_Duplicatecsx", resourceCulture);
            }
        }
        
        internal static string Msg_ErrBrightness {
            get {
                return ResourceManager.GetString("Msg_ErrBrightness", resourceCulture);
            }
        }
        
        internal static string Msg_ErrLoadProject {
            get {
                return ResourceManager.GetString("Msg_ErrLoadProject", resourceCulture);
            }
        }
        
        internal static string Msg_ErrSaveProject {
            get {
                return ResourceManager.GetString("Msg_ErrSaveProject", resourceCulture);
            }
        }
        
        internal static string Msg_GlobalPeriodChanged {
            get {
                return ResourceManager.GetString("Msg_GlobalPeriodChanged", resourceCulture);
            }
        }
        
        internal static string Msg_GlobalPeriodChangedCheck {
            get {
                return ResourceManager.GetString("Msg_GlobalPeriodChangedCheck", resourceCulture);
            }
        }
        
        internal static string Msg_OutputDurationChange {
            get {
                return ResourceManager.GetString("Msg_OutputDurationChange", resourceCulture);
            }
        }
        
        internal static string Msg_OutputDurationCheck {
            get {
                return ResourceManager.GetString("Msg_OutputDurationCheck", resourceCulture);
            }
        }
        
        internal static string Msg_PeriodRange {
            get {
                return ResourceManager.GetString("Msg_PeriodRange", resourceCulture);
            }
        }
        
        internal static string Msg_PeriodRounded {
            get {
                return ResourceManager.GetString("Msg_PeriodRounded", resourceCulture);
            }
        }
        
        internal static string Msg_ScanRateCheck {
            get {
                return ResourceManager.GetString("Msg_ScanRateCheck", resourceCulture);
            }
        }
        
        internal static string Msg_Selectcsx {
            get {
                return ResourceManager.GetString("Msg_Selectcsx", resourceCulture);
            }
        }
        
        internal static string Msg_SelectcsxError {
            get {
                return ResourceManager.GetString("Msg_SelectcsxError", resourceCulture);
            }
        }
        
        internal static string Msg_SelectcsxWarning {
            get {
                return ResourceManager.GetString("Msg_SelectcsxWarning", resourceCulture);
            }
        }
        
        internal static string Msg_SlaveidRange {
            get {
                return ResourceManager.GetString("Msg_SlaveidRange", resourceCulture);
            }
        }
        
        internal static string Msg_WarnGlobalPeriod {
            get {
                return ResourceManager.GetString("Msg_WarnGlobalPeriod", resourceCulture);
            }
        }
        
        internal static string name_GlobalPeriod {
            get {
                return ResourceManager.GetString("name_GlobalPeriod", resourceCulture);
            }
        }
        
        internal static string name_OutputDuration {
            get {
                return ResourceManager.GetString("name_OutputDuration", resourceCulture);
            }
        }
        
        internal static string name_ScanRate {
            get {
                return ResourceManager.GetString("name_ScanRate", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap play {
            get {
                object obj = ResourceManager.GetObject("play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stop {
            get {
                object obj = ResourceManager.GetObject("stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string tooltip_breathingEffect {
            get {
                return ResourceManager.GetString("tooltip_breathingEffect", resourceCulture);
            }
        }
        
        internal static string tooltip_btnEnter {
            get {
                return ResourceManager.GetString("tooltip_btnEnter", resourceCulture);
            }
        }
        
        internal static string tooltip_btnExit {
            get {
                return ResourceManager.GetString("tooltip_btnExit", resourceCulture);
            }
        }
        
        internal static string tooltip_checkAdaptiveThreshold {
            get {
                return ResourceManager.GetString("tooltip_checkAdaptiveThreshold", resourceCulture);
            }
        }
        
        internal static string tooltip_checkButtonControl {
            get {
                return ResourceManager.GetString("tooltip_checkButtonControl", resourceCulture);
            }
        }
        
        internal static string tooltip_checkPowerOnLed {
            get {
                return ResourceManager.GetString("tooltip_checkPowerOnLed", resourceCulture);
            }
        }
        
        internal static string tooltip_comboAutoreset {
            get {
                return ResourceManager.GetString("tooltip_comboAutoreset", resourceCulture);
            }
        }
        
        internal static string tooltip_comboButtonOffLEDBrightness {
            get {
                return ResourceManager.GetString("tooltip_comboButtonOffLEDBrightness", resourceCulture);
            }
        }
        
        internal static string tooltip_comboFrequency {
            get {
                return ResourceManager.GetString("tooltip_comboFrequency", resourceCulture);
            }
        }
        
        internal static string tooltip_comboNoButtons {
            get {
                return ResourceManager.GetString("tooltip_comboNoButtons", resourceCulture);
            }
        }
        
        internal static string tooltip_CSx {
            get {
                return ResourceManager.GetString("tooltip_CSx", resourceCulture);
            }
        }
        
        internal static string tooltip_deviceNotConnected {
            get {
                return ResourceManager.GetString("tooltip_deviceNotConnected", resourceCulture);
            }
        }
        
        internal static string tooltip_FingerThreshold {
            get {
                return ResourceManager.GetString("tooltip_FingerThreshold", resourceCulture);
            }
        }
        
        internal static string tooltip_FSS {
            get {
                return ResourceManager.GetString("tooltip_FSS", resourceCulture);
            }
        }
        
        internal static string tooltip_HighBrightness {
            get {
                return ResourceManager.GetString("tooltip_HighBrightness", resourceCulture);
            }
        }
        
        internal static string tooltip_LowBrightness {
            get {
                return ResourceManager.GetString("tooltip_LowBrightness", resourceCulture);
            }
        }
        
        internal static string tooltip_numericUpDownOutputDuration {
            get {
                return ResourceManager.GetString("tooltip_numericUpDownOutputDuration", resourceCulture);
            }
        }
        
        internal static string tooltip_numericUpDownPeriod1 {
            get {
                return ResourceManager.GetString("tooltip_numericUpDownPeriod1", resourceCulture);
            }
        }
        
        internal static string tooltip_numericUpDownPeriod2 {
            get {
                return ResourceManager.GetString("tooltip_numericUpDownPeriod2", resourceCulture);
            }
        }
        
        internal static string tooltip_numericUpDownPeriod3 {
            get {
                return ResourceManager.GetString("tooltip_numericUpDownPeriod3", resourceCulture);
            }
        }
        
        internal static string tooltip_numericUpDownPeriod4 {
            get {
                return ResourceManager.GetString("tooltip_numericUpDownPeriod4", resourceCulture);
            }
        }
        
        internal static string tooltip_numericUpDownSlaveId {
            get {
                return ResourceManager.GetString("tooltip_numericUpDownSlaveId", resourceCulture);
            }
        }
        
        internal static string tooltip_radio1Pin {
            get {
                return ResourceManager.GetString("tooltip_radio1Pin", resourceCulture);
            }
        }
        
        internal static string tooltip_radio2Pin {
            get {
                return ResourceManager.GetString("tooltip_radio2Pin", resourceCulture);
            }
        }
        
        internal static string tooltip_radioEMCImmunityHigh {
            get {
                return ResourceManager.GetString("tooltip_radioEMCImmunityHigh", resourceCulture);
            }
        }
        
        internal static string tooltip_radioEMCImmunityNormal {
            get {
                return ResourceManager.GetString("tooltip_radioEMCImmunityNormal", resourceCulture);
            }
        }
        
        internal static string tooltip_radioLEDEffectConcurrent {
            get {
                return ResourceManager.GetString("tooltip_radioLEDEffectConcurrent", resourceCulture);
            }
        }
        
        internal static string tooltip_radioLEDEffectSequential {
            get {
                return ResourceManager.GetString("tooltip_radioLEDEffectSequential", resourceCulture);
            }
        }
        
        internal static string tooltip_radioPin1High {
            get {
                return ResourceManager.GetString("tooltip_radioPin1High", resourceCulture);
            }
        }
        
        internal static string tooltip_radioPin1Low {
            get {
                return ResourceManager.GetString("tooltip_radioPin1Low", resourceCulture);
            }
        }
        
        internal static string tooltip_radioPin2High {
            get {
                return ResourceManager.GetString("tooltip_radioPin2High", resourceCulture);
            }
        }
        
        internal static string tooltip_radioPin2Low {
            get {
                return ResourceManager.GetString("tooltip_radioPin2Low", resourceCulture);
            }
        }
        
        internal static string tooltip_repeatRate {
            get {
                return ResourceManager.GetString("tooltip_repeatRate", resourceCulture);
            }
        }
        
        internal static string tooltip_Sensitivity {
            get {
                return ResourceManager.GetString("tooltip_Sensitivity", resourceCulture);
            }
        }
        
        internal static string tooltip_textBoxResponsetomeCS0 {
            get {
                return ResourceManager.GetString("tooltip_textBoxResponsetomeCS0", resourceCulture);
            }
        }
        
        internal static string tooltip_textBoxResponsetomeCS1 {
            get {
                return ResourceManager.GetString("tooltip_textBoxResponsetomeCS1", resourceCulture);
            }
        }
        
        internal static string tooltip_Toggle {
            get {
                return ResourceManager.GetString("tooltip_Toggle", resourceCulture);
            }
        }
        
        internal static string tooltip_tooltip_checkBuzzer {
            get {
                return ResourceManager.GetString("tooltip_tooltip_checkBuzzer", resourceCulture);
            }
        }
        
        internal static string tooltip_trackBarScanrate {
            get {
                return ResourceManager.GetString("tooltip_trackBarScanrate", resourceCulture);
            }
        }
        
        internal static string tooltip_txtCP {
            get {
                return ResourceManager.GetString("tooltip_txtCP", resourceCulture);
            }
        }
    }
}
