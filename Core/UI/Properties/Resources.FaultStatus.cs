namespace Melmetix.Core.UI.Properties {
    internal partial class Resources {
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap fault {
            // GetObject returns null when no resource has this name, and the cast keeps that null.
            // A resource that is not a Bitmap makes the cast throw InvalidCastException.
            get {
                object obj = ResourceManager.GetObject("fault", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap na {
            // The lookup key is the string literal, so renaming this property does not change
            // which resource is read.
            get {
                object obj = ResourceManager.GetObject("na", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap normal {
            // Resolved against resourceCulture, so a culture-specific image overrides the neutral
            // one when one exists.
            get {
                object obj = ResourceManager.GetObject("normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap warning {
            // Same pattern as the other getters: null when missing, InvalidCastException when the
            // resource is not a Bitmap.
            get {
                object obj = ResourceManager.GetObject("warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
