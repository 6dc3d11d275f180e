namespace PresentationMode.Properties {
    using System;
    using System.Resources;

    /// <summary>
    ///   The program's resources, read from Resources.resx.
    /// </summary>
    internal class Resources {

        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("PresentationMode.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string IgnoreKeyboardShortcuts {
            get {
                return ResourceManager.GetString("IgnoreKeyboardShortcuts");
            }
        }

        internal static string ThirdpartySoftware {
            get {
                return ResourceManager.GetString("ThirdpartySoftware");
            }
        }

        internal static System.Drawing.Bitmap OK {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("OK");
            }
        }

        internal static System.Drawing.Bitmap Delete {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Delete");
            }
        }

        internal static System.Drawing.Bitmap Help {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Help");
            }
        }

        internal static System.Drawing.Bitmap SplashScreen {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("SplashScreen");
            }
        }
    }
}
