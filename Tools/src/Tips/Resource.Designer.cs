namespace Tools.Tips {
    /// <summary>
    ///   ÃÓ»ÎŒ¥§¨¿‡∑¬îŒæ≥÷∏Ó°£
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   ∑µªÿ∏√¿‡À˘ π”√µƒ µ¿˝ ResourceManager°£
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Tools.Tips.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   ∏≤∏«µ±«∞œﬂ≥Ã µµƒ CurrentUICulture  Ù–‘£¨
        ///   ”√”⁄Õ®π˝ π”√∏√¡‡÷µ«Â≥˝À˘”–◊ ‘¥≤È’“°£
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Icon explorer9 {
            get {
                object obj = ResourceManager.GetObject("explorer9", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap TIPs_CLOSE_BUTTON {
            get {
                object obj = ResourceManager.GetObject("TIPs_CLOSE_BUTTON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon W95MBX01_2 {
            get {
                object obj = ResourceManager.GetObject("W95MBX01_2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon W95MBX02 {
            get {
                object obj = ResourceManager.GetObject("W95MBX02", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon W95MBX02_2 {
            get {
                object obj = ResourceManager.GetObject("W95MBX02_2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon W95MBX02_3 {
            get {
                object obj = ResourceManager.GetObject("W95MBX02_3", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon W95MBX03_2 {
            get {
                object obj = ResourceManager.GetObject("W95MBX03_2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon W95MBX04_2 {
            get {
                object obj = ResourceManager.GetObject("W95MBX04_2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
