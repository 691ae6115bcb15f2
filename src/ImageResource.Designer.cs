namespace JalvoRia.VBReport.Web {
    using System.Drawing;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ImageResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ImageResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JalvoRia.VBReport.Web.ImageResource", typeof(ImageResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static Bitmap toolStripFirstButton_Image16 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripFirstButton_Image16", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripFirstButton_Image16_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripFirstButton_Image16_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripFirstButton_Image24 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripFirstButton_Image24", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripFirstButton_Image24_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripFirstButton_Image24_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripFirstButton_Image32 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripFirstButton_Image32", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripFirstButton_Image32_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripFirstButton_Image32_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripLastButton_Image16 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripLastButton_Image16", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripLastButton_Image16_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripLastButton_Image16_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripLastButton_Image24 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripLastButton_Image24", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripLastButton_Image24_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripLastButton_Image24_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripLastButton_Image32 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripLastButton_Image32", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripLastButton_Image32_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripLastButton_Image32_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripNextButton_Image16 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripNextButton_Image16", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripNextButton_Image16_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripNextButton_Image16_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripNextButton_Image24 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripNextButton_Image24", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripNextButton_Image24_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripNextButton_Image24_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripNextButton_Image32 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripNextButton_Image32", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripNextButton_Image32_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripNextButton_Image32_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrevButton_Image16 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrevButton_Image16", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrevButton_Image16_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrevButton_Image16_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrevButton_Image24 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrevButton_Image24", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrevButton_Image24_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrevButton_Image24_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrevButton_Image32 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrevButton_Image32", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrevButton_Image32_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrevButton_Image32_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintAllButton_Image16 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintAllButton_Image16", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintAllButton_Image16_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintAllButton_Image16_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintAllButton_Image24 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintAllButton_Image24", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintAllButton_Image24_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintAllButton_Image24_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintAllButton_Image32 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintAllButton_Image32", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintAllButton_Image32_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintAllButton_Image32_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintCurrentButton_Image16 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintCurrentButton_Image16", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintCurrentButton_Image16_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintCurrentButton_Image16_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintCurrentButton_Image24 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintCurrentButton_Image24", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintCurrentButton_Image24_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintCurrentButton_Image24_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintCurrentButton_Image32 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintCurrentButton_Image32", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripPrintCurrentButton_Image32_Mono {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripPrintCurrentButton_Image32_Mono", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripSeparator16 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripSeparator16", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripSeparator24 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripSeparator24", resourceCulture)));
            }
        }
        
        internal static Bitmap toolStripSeparator32 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("toolStripSeparator32", resourceCulture)));
            }
        }
        
        internal static Bitmap VBReport {
            get {
                return ((Bitmap)(ResourceManager.GetObject("VBReport", resourceCulture)));
            }
        }
    }
}
