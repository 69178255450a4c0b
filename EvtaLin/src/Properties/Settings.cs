/*
 * Holds two per-user settings, the main window location and the recent-project string, behind one
 * shared synchronised instance.
 */
namespace EvtaLin.Properties
{
    /// <summary>
    /// The user's settings: the window location and the recent-project list, saved on exit.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that reads and writes from different threads
        /// are serialised.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// User scoped; when nothing has been saved, the default text "0, 0" is converted to the
        /// point (0, 0).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point WindowLocation
        {
            get
            {
                return ((global::System.Drawing.Point)(this["WindowLocation"]));
            }
            set
            {
                this["WindowLocation"] = value;
            }
        }

        /// <summary>
        /// User scoped with an empty default, so a value never saved reads as an empty string, not
        /// null.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecentProject
        {
            get
            {
                return ((string)(this["RecentProject"]));
            }
            set
            {
                this["RecentProject"] = value;
            }
        }
    }
}
