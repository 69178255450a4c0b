using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>The table panel the device UIs lay their button rows in.</summary>
    public class CustomTableLayoutPanel : TableLayoutPanel
    {
    }
}
