namespace PSoC1_I2C_Bootloader_Host.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx, in the form Visual Studio generates.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("PSoC1_I2C_Bootloader_Host.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Icon
        {
            get
            {
                object obj = ResourceManager.GetObject("Icon");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
