namespace Melmetix.Core.UI.Properties {
    internal partial class Resources {
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap thin_black_arrow {
            get {
                // The key is hyphenated and the property name uses underscores. Keep the literal
                // in step with the resource name, not with the property.
                object obj = ResourceManager.GetObject("thin-black-arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
