using System.Drawing;

namespace BaseProjectUiLib.Model
{
    /// <summary>
    /// This class is used to facilitate the coloring and restoring of the color of a control
    /// When a control has to be set to a different color
    /// Its color is backed up and the control set to the new color
    /// And when the original color has to be restored
    /// The color object is used to set the control color back to its original
    /// </summary>
    public class Colors
    {
        /// <summary>
        /// Holds a control's saved colours so they can be put back after a temporary recolouring.
        /// </summary>
        public Color ForeColor;
        public Color BackColor;
        /// <summary>
        /// Optional nested pair for the disabled look; the constructor leaves it null.
        /// </summary>
        public Colors DisableColor;
        public Colors(Color back, Color fore)
        {
            ForeColor = fore;
            BackColor = back;
        }
    }
}
