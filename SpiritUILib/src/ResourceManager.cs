namespace SpiritUILib
{
    class ResourceManager
    {
        /// <summary>
        /// Returns null for a key missing from SpiritResource.
        /// </summary>
        public static string GetString(string key)
        {
            return SpiritResource.ResourceManager.GetString(key);
        }
    }
}
