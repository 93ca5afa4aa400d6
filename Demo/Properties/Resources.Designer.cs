using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Demo.Properties
{
    /// <summary>The program's images, read from Demo.Properties.Resources.</summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Demo.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap newFile
        {
            get { return (Bitmap)ResourceManager.GetObject("newFile", Culture); }
        }

        internal static Bitmap openFile
        {
            get { return (Bitmap)ResourceManager.GetObject("openFile", Culture); }
        }

        internal static Bitmap saveFile
        {
            get { return (Bitmap)ResourceManager.GetObject("saveFile", Culture); }
        }

        internal static Bitmap InsertPicture
        {
            get { return (Bitmap)ResourceManager.GetObject("InsertPicture", Culture); }
        }

        internal static Bitmap InsertText
        {
            get { return (Bitmap)ResourceManager.GetObject("InsertText", Culture); }
        }

        internal static Bitmap logo_Gallarex
        {
            get { return (Bitmap)ResourceManager.GetObject("logo_Gallarex", Culture); }
        }

        internal static Bitmap ProgramName
        {
            get { return (Bitmap)ResourceManager.GetObject("ProgramName", Culture); }
        }

        internal static Bitmap help
        {
            get { return (Bitmap)ResourceManager.GetObject("help", Culture); }
        }

        internal static Bitmap printIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("printIcon", Culture); }
        }

        internal static Bitmap setupIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("setupIcon", Culture); }
        }

        internal static Bitmap logo
        {
            get { return (Bitmap)ResourceManager.GetObject("logo", Culture); }
        }

        internal static Bitmap icon_graphics_graphics
        {
            get { return (Bitmap)ResourceManager.GetObject("icon_graphics_graphics", Culture); }
        }

        internal static Bitmap Icons_Qlabel_window_text
        {
            get { return (Bitmap)ResourceManager.GetObject("Icons_Qlabel_window_text", Culture); }
        }

        internal static Bitmap Icons_Qlabel_rotate_180o
        {
            get { return (Bitmap)ResourceManager.GetObject("Icons_Qlabel_rotate_180o", Culture); }
        }
    }
}
