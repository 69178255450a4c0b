using BaseProjectUiLib.Model;
using MatrixUILib.Model;

namespace MatrixUILib
{
    /// <summary>A tab of the Matrix UI: it shows the device's settings and writes them back.</summary>
    public interface IMatrixControl
    {
        void BindData(MatrixDevice device);
        enuSaveResponse SaveData(MatrixDevice device, bool showError);
        void ResetData(MatrixDevice device);
    }

    public delegate void delegateCapsenseButtonsEntered(int numberOfButtons);
    public delegate void delegateBuzzerEnableChanged(bool enabled);
}
