namespace EvtaLin
{
    class ResourceManager
    {
        private static readonly System.Resources.ResourceManager m_resources = new System.Resources.ResourceManager("EvtaLin.EvtaLinResource", typeof(ResourceManager).Assembly);

        /// <summary>
        /// Returns null for a key missing from EvtaLinResource.
        /// </summary>
        public static string GetString(string key)
        {
            return m_resources.GetString(key);
        }
    }
}
