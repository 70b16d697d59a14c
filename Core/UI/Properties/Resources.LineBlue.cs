namespace Melmetix.Core.UI.Properties {
    internal partial class Resources {
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap line_blue {
            // Stretched into the 1-pixel-wide vertical strip in SimplePowerArchitectureControl, so
            // the image's own size does not matter there.
            get {
                object obj = ResourceManager.GetObject("line_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
