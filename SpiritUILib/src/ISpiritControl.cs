using System.Windows.Forms;
using BaseProjectUiLib.Model;
using SpiritUILib.Model;

namespace SpiritUILib
{
    /// <summary>A tab of the Spirit UI: it shows the device's settings and writes them back.</summary>
    public interface ISpiritControl
    {
        void BindData(SpiritDevice device);
        enuSaveResponse SaveData(SpiritDevice device, bool showError);
        void ResetData(SpiritDevice device);
    }

    public delegate void delegateCapsenseButtonsEntered(int numberOfButtons);
    public delegate void delegateBuzzerEnableChanged(bool enabled);
    public delegate void delegateLedeffectEnableChanged(bool buttonControlenabled);
    public delegate void delegateTextFocusHover(Control control, object info);
}
