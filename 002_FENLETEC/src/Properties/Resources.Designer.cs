namespace Controls.Properties {
    using System;

    /// <summary>
    ///   Klasa zasobów projektu (obrazy przycisków).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Controls.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ikona_akceptuje {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ikona_akceptuje", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap ikona_odswiez_a {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ikona_odswiez_a", resourceCulture)));
            }
        }
    }
}
