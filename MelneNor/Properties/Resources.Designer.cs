namespace MelneNor.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MelneNor.Properties.Resources", typeof(Resources).Assembly);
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
        ///   查找类似 .\Config\ApplicationSetting.xml 的本地化字符串。
        /// </summary>
        internal static string ConfigApplicationSettingPath {
            get {
                return ResourceManager.GetString("ConfigApplicationSettingPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 .\Log\System\ 的本地化字符串。
        /// </summary>
        internal static string System_Logs_Path {
            get {
                return ResourceManager.GetString("System_Logs_Path", resourceCulture);
            }
        }
    }
}
