using System.Windows.Forms;
using Microsoft.Win32;

namespace PPRegistry
{
    /// <summary>
    /// The application's folder and its settings, kept in the current user's registry.
    /// </summary>
    public static class RegistryData
    {
        private const string KEY = @"Software\Clock Programmer";

        /// <summary>
        /// The application's folder.
        /// </summary>
        public static bool GetAppPath(out string Result)
        {
            Result = Application.StartupPath;
            return true;
        }

        public static object GetValue(string name, object defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY))
                return key.GetValue(name, defaultValue);
        }

        public static void SetValue(string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY))
                key.SetValue(name, value);
        }
    }
}
