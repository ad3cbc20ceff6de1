using System.Drawing;
using System.Globalization;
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

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap PlayIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("PlayIcon", Culture); }
        }

        internal static Bitmap StopIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("StopIcon", Culture); }
        }

        internal static Bitmap PauseIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("PauseIcon", Culture); }
        }

        internal static Bitmap ForwardIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("ForwardIcon", Culture); }
        }

        internal static Bitmap InfoIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("InfoIcon", Culture); }
        }
    }
}
