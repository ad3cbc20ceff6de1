using System.Drawing;
using System.Resources;

namespace ServiceController.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("ServiceController.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static Bitmap PlayIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("PlayIcon"); }
        }

        internal static Bitmap StopIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("StopIcon"); }
        }

        internal static Bitmap PauseIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("PauseIcon"); }
        }

        internal static Bitmap ForwardIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("ForwardIcon"); }
        }

        internal static Bitmap InfoIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("InfoIcon"); }
        }
    }
}
