namespace CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Resources {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AngebotsmappingResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AngebotsmappingResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Resources.AngebotsmappingResources", typeof(AngebotsmappingResources).Assembly);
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
        
        public static string Button_Close_Dialog {
            get {
                return ResourceManager.GetString("Button_Close_Dialog", resourceCulture);
            }
        }
        
        public static string Button_Delete_Confirm {
            get {
                return ResourceManager.GetString("Button_Delete_Confirm", resourceCulture);
            }
        }
        
        public static string Button_Delete_Confirm_Caption {
            get {
                return ResourceManager.GetString("Button_Delete_Confirm_Caption", resourceCulture);
            }
        }
        
        public static string Button_Delete_Confirm_No {
            get {
                return ResourceManager.GetString("Button_Delete_Confirm_No", resourceCulture);
            }
        }
        
        public static string Button_Delete_Confirm_Yes {
            get {
                return ResourceManager.GetString("Button_Delete_Confirm_Yes", resourceCulture);
            }
        }
        
        public static string Button_Delete_Mapping {
            get {
                return ResourceManager.GetString("Button_Delete_Mapping", resourceCulture);
            }
        }
        
        public static string Dialog_Header_SubTitle {
            get {
                return ResourceManager.GetString("Dialog_Header_SubTitle", resourceCulture);
            }
        }
        
        public static string Dialog_Header_Title {
            get {
                return ResourceManager.GetString("Dialog_Header_Title", resourceCulture);
            }
        }
        
        public static string List_Header_AmazonSku {
            get {
                return ResourceManager.GetString("List_Header_AmazonSku", resourceCulture);
            }
        }
        
        public static string List_Header_ArticleName {
            get {
                return ResourceManager.GetString("List_Header_ArticleName", resourceCulture);
            }
        }
        
        public static string List_Header_Sku {
            get {
                return ResourceManager.GetString("List_Header_Sku", resourceCulture);
            }
        }
        
        public static string List_Header_Username {
            get {
                return ResourceManager.GetString("List_Header_Username", resourceCulture);
            }
        }
        
        public static string List_Show_Unmapped {
            get {
                return ResourceManager.GetString("List_Show_Unmapped", resourceCulture);
            }
        }
        
        public static string SearchBox_NullText {
            get {
                return ResourceManager.GetString("SearchBox_NullText", resourceCulture);
            }
        }
    }
}
