namespace GarreNia.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GarreNia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap calculator {
            get {
                object obj = ResourceManager.GetObject("calculator", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Cancel { 
            get { 
                object obj = ResourceManager.GetObject("Cancel", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap Check { 
            get { 
                object obj = ResourceManager.GetObject("Check", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap Command_Prompt { 
            get { 
                object obj = ResourceManager.GetObject("Command_Prompt", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap contents { 
            get { 
                object obj = ResourceManager.GetObject("contents", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap Excel_16 { 
            get { 
                object obj = ResourceManager.GetObject("Excel_16", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap execute { 
            get { 
                object obj = ResourceManager.GetObject("execute", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap help_green { 
            get { 
                object obj = ResourceManager.GetObject("help_green", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap Help1 { 
            get { 
                object obj = ResourceManager.GetObject("Help1", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap icons8_settings_24 { 
            get { 
                object obj = ResourceManager.GetObject("icons8-settings-24", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap Img_SaveAs { 
            get { 
                object obj = ResourceManager.GetObject("Img_SaveAs", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap index { 
            get { 
                object obj = ResourceManager.GetObject("index", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap InternetExplorer { 
            get { 
                object obj = ResourceManager.GetObject("InternetExplorer", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap key { 
            get { 
                object obj = ResourceManager.GetObject("key", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap key1 { 
            get { 
                object obj = ResourceManager.GetObject("key1", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap key5 { 
            get { 
                object obj = ResourceManager.GetObject("key5", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap keyblack { 
            get { 
                object obj = ResourceManager.GetObject("keyblack", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap Lock { 
            get { 
                object obj = ResourceManager.GetObject("Lock", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap next { 
            get { 
                object obj = ResourceManager.GetObject("next", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap NextDoc16x16 { 
            get { 
                object obj = ResourceManager.GetObject("NextDoc16x16", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap pinned { 
            get { 
                object obj = ResourceManager.GetObject("pinned", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap prev { 
            get { 
                object obj = ResourceManager.GetObject("prev", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap PREVIEW { 
            get { 
                object obj = ResourceManager.GetObject("PREVIEW", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap PreviousDoc16x16 { 
            get { 
                object obj = ResourceManager.GetObject("PreviousDoc16x16", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap print_pro { 
            get { 
                object obj = ResourceManager.GetObject("print-pro", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap refresh16x16 { 
            get { 
                object obj = ResourceManager.GetObject("refresh16x16", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap search { 
            get { 
                object obj = ResourceManager.GetObject("search", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap SortDn { 
            get { 
                object obj = ResourceManager.GetObject("SortDn", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap SortUp { 
            get { 
                object obj = ResourceManager.GetObject("SortUp", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap system_file_manager { 
            get { 
                object obj = ResourceManager.GetObject("system_file_manager", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap t10background2 { 
            get { 
                object obj = ResourceManager.GetObject("t10background2", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Icon t10background5 { 
            get { 
                object obj = ResourceManager.GetObject("t10background5", resourceCulture); 
                return ((System.Drawing.Icon)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap t10background7 { 
            get { 
                object obj = ResourceManager.GetObject("t10background7", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Icon t10background7__1_ { 
            get { 
                object obj = ResourceManager.GetObject("t10background7__1_", resourceCulture); 
                return ((System.Drawing.Icon)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap t10icon { 
            get { 
                object obj = ResourceManager.GetObject("t10icon", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap theme2 { 
            get { 
                object obj = ResourceManager.GetObject("theme2", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap theme5 { 
            get { 
                object obj = ResourceManager.GetObject("theme5", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap Uncheck { 
            get { 
                object obj = ResourceManager.GetObject("Uncheck", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap Unlock { 
            get { 
                object obj = ResourceManager.GetObject("Unlock", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }

        public static System.Drawing.Bitmap unpinned { 
            get { 
                object obj = ResourceManager.GetObject("unpinned", resourceCulture); 
                return ((System.Drawing.Bitmap)(obj)); 
            } 
        }
        
        public static System.Drawing.Bitmap up_arrow {
            get {
                object obj = ResourceManager.GetObject("up_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Up_Arrow1 {
            get {
                object obj = ResourceManager.GetObject("Up_Arrow1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Windows_7__121_ {
            get {
                object obj = ResourceManager.GetObject("Windows_7__121_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap zoom_in16x16 {
            get {
                object obj = ResourceManager.GetObject("zoom_in16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap zoom_out16x16 {
            get {
                object obj = ResourceManager.GetObject("zoom_out16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap zoom16x6 {
            get {
                object obj = ResourceManager.GetObject("zoom16x6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap zoomin {
            get {
                object obj = ResourceManager.GetObject("zoomin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap zoomout {
            get {
                object obj = ResourceManager.GetObject("zoomout", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
