/*
 * Lazily builds one ResourceManager over the netConfig.Properties.Resources table in this
 * assembly, and the ixlator property reads the image of that name from it as a Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace netConfig.Properties
{
    /// <summary>
    /// The images of Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("netConfig.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap ixlator
        {
            // GetObject returns null when no entry is named ixlator, and the cast lets null
            // through.
            get { return (Bitmap)ResourceManager.GetObject("ixlator"); }
        }
    }
}
