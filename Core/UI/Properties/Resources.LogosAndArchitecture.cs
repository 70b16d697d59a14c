namespace Melmetix.Core.UI.Properties {
    internal partial class Resources {
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aet_logo {
            // Null when the resource is missing. Throws InvalidCastException when the stored
            // object is not a Bitmap.
            get {
                object obj = ResourceManager.GetObject("aet_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap architecture_settings {
            // Paired with architecture_settings_disabled. Each key must name its own resource.
            get {
                object obj = ResourceManager.GetObject("architecture_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap architecture_settings_disabled {
            // Null when absent, because GetObject returns null and the cast keeps it.
            get {
                object obj = ResourceManager.GetObject("architecture_settings_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap architecture_table {
            // The key must match the resource name exactly, underscores included.
            get {
                object obj = ResourceManager.GetObject("architecture_table", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap new_logo {
            // Same lookup-and-cast rule as the other Bitmap getters in this class.
            get {
                object obj = ResourceManager.GetObject("new_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
