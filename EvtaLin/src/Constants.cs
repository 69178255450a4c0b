/*
 * Holds shared read-only values: file and folder names, an Explorer file-extension path, limits
 * such as the recent-project count and name lengths, screen and print sizes, and delay values. It
 * also defines the device-type enum. Being const, most values are copied into callers when they
 * compile.
 */
using System.Drawing;
namespace EvtaLin {
    public class Constants {
        public const string ApplicationName = "EZ-Click ";

        public const string LogFolder = "logfolder";

        public const string RecentProjectFile = "RecentProject.csv";

        public const string PrintFile = "PrintScreen.bmp";
        public const string DefaultDirectoryName = "Galdenia Projects";

        public const string ConfigurationExecutableName = @"Applications\CEZ-Click.exe";

        public const string ExtensionPath = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\";

        public const string I2CCommunicator = "I2CCommunicator";

        public const int MaxRecentProject = 10;

        /// <summary>
        /// The rectangle starts at the origin and is 800 by 600.
        /// </summary>
        public static readonly Rectangle PrintRectangle = new Rectangle(0, 0, 800, 600);

        public const int StatusDisplayDurationSeconds = 2;

        public const int MaxDirectoryNameLength = 248;

        public const int MaxFileNameLength = 268;

        public const int PrimaryScreenBoundsWidth = 800;

        public const int PrimaryScreenBoundsHeight = 686;

        public const int PrintSleepTime = 500;

        public const string ProgrammerConnnectVoltage = "3.3V";
        public const int WriteConfigDeleay = 1000;
    }

    public enum CyDeviceType {
        /// <summary>
        /// SPIRIT is fixed at 0, so MATRIX is implicitly 1.
        /// </summary>
        SPIRIT = 0,
        MATRIX
    }
}
