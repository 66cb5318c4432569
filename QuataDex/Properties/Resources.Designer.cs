namespace QuataDex.Properties {
    using System;
    
    
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuataDex.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查找类似 账户 的本地化字符串。
        /// </summary>
        internal static string dt_columns_account {
            get {
                return ResourceManager.GetString("dt_columns_account", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 账户名称 的本地化字符串。
        /// </summary>
        internal static string dt_columns_accountName {
            get {
                return ResourceManager.GetString("dt_columns_accountName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 别名 的本地化字符串。
        /// </summary>
        internal static string dt_columns_nickname {
            get {
                return ResourceManager.GetString("dt_columns_nickname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 .\Config\NickName.xml 的本地化字符串。
        /// </summary>
        internal static string Path_ModuleNickPath {
            get {
                return ResourceManager.GetString("Path_ModuleNickPath", resourceCulture);
            }
        }
    }
}
