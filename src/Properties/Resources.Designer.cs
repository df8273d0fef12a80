#pragma warning disable 1591

namespace UP2015.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UP2015.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap _01_ANone_BG {
            get {
                object obj = ResourceManager.GetObject("_01_ANone_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_SYDEDEX_1C_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_SYDEDEX_1C_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _01_SYDEDEX_1C_TW_BG {
            get {
                object obj = ResourceManager.GetObject("_01_SYDEDEX_1C_TW_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _01_GLAD_1C_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_1C_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_1C_TW_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_1C_TW_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_1L_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_1L_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_1L_TW_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_1L_TW_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_1T_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_1T_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_1T_TW_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_1T_TW_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_1TT_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_1TT_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_1TT_TW_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_1TT_TW_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_ICT_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_ICT_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_ICT_TW_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_ICT_TW_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_ICTT_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_ICTT_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_ICTT_TW_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_ICTT_TW_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_OLSeries_DEA_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_OLSeries_DEA_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_OLSeries_DEA_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_OLSeries_DEA_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_OLSeries_PEA_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_OLSeries_PEA_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_OLSeries_PEA_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_OLSeries_PEA_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_OLSeries_SEA_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_OLSeries_SEA_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_GLAD_OLSeries_SEA_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_GLAD_OLSeries_SEA_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_DALVIREN_1C_TW_BG {
            get {
                object obj = ResourceManager.GetObject("_01_DALVIREN_1C_TW_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_ITM_BG {
            get {
                object obj = ResourceManager.GetObject("_01_ITM_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_CALRONEX_1L_LaborC_BG {
            get {
                object obj = ResourceManager.GetObject("_01_CALRONEX_1L_LaborC_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _01_ZENDETRO_CN_BG {
            get {
                object obj = ResourceManager.GetObject("_01_ZENDETRO_CN_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _01_ZENDETRO_TW_BG {
            get {
                object obj = ResourceManager.GetObject("_01_ZENDETRO_TW_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _02_bt_cancel {
            get {
                object obj = ResourceManager.GetObject("02_bt_cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _02_bt_cancel_hover {
            get {
                object obj = ResourceManager.GetObject("02_bt_cancel_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _02_bt_OK {
            get {
                object obj = ResourceManager.GetObject("02_bt_OK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _02_bt_OK_hover {
            get {
                object obj = ResourceManager.GetObject("02_bt_OK_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _02_bt_Update {
            get {
                object obj = ResourceManager.GetObject("02_bt_Update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _02_bt_Update_hover {
            get {
                object obj = ResourceManager.GetObject("02_bt_Update_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BG_Update_CALRONEX {
            get {
                object obj = ResourceManager.GetObject("BG_Update_CALRONEX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Checking {
            get {
                object obj = ResourceManager.GetObject("Checking", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Completed {
            get {
                object obj = ResourceManager.GetObject("Completed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Download {
            get {
                object obj = ResourceManager.GetObject("Download", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Progress {
            get {
                object obj = ResourceManager.GetObject("Progress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SHOUpdate_BG {
            get {
                object obj = ResourceManager.GetObject("SHOUpdate_BG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Warning {
            get {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

#pragma warning restore 1591
