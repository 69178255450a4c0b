/*
 * Looks up the assembly's "MatrixUILib.MatrixResource" strings through one ResourceManager, made
 * on first use.
 */
namespace MatrixUILib
{
    /// <summary>The strings of MatrixResource.resx (tooltips and messages).</summary>
    internal class MatrixResource
    {
        /// <summary>
        /// Stays null until ResourceManager is first read, then holds the manager returned to every
        /// later caller.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new System.Resources.ResourceManager("MatrixUILib.MatrixResource", typeof(MatrixResource).Assembly);
                return resourceMan;
            }
        }
    }
}
