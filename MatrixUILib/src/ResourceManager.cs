/*
 * Looks up localized strings by key through MatrixResource's resource manager.
 */
using System.Text;

namespace MatrixUILib
{
    class ResourceManager
    {
        public static string GetString(string key)
        {
            return MatrixResource.ResourceManager.GetString(key);
        }
    }
}
