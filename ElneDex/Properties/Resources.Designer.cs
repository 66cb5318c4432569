namespace ElneDex.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ElneDex.Properties.Resources", typeof(Resources).Assembly);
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
        ///   查找类似 预警信息 的本地化字符串。
        /// </summary>
        internal static string Alarm_Tip_Title {
            get {
                return ResourceManager.GetString("Alarm_Tip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 .\Config 的本地化字符串。
        /// </summary>
        internal static string ConfigPath {
            get {
                return ResourceManager.GetString("ConfigPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 .\Config\Default\ElneDex.xml 的本地化字符串。
        /// </summary>
        internal static string DefaultConfig_Path {
            get {
                return ResourceManager.GetString("DefaultConfig_Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 9 的本地化字符串。
        /// </summary>
        internal static string FontSize {
            get {
                return ResourceManager.GetString("FontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 -- 的本地化字符串。
        /// </summary>
        internal static string Grid_Default_Value {
            get {
                return ResourceManager.GetString("Grid_Default_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 最佳列宽 的本地化字符串。
        /// </summary>
        internal static string Menu_Auto {
            get {
                return ResourceManager.GetString("Menu_Auto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 自定义列 的本地化字符串。
        /// </summary>
        internal static string Menu_Column {
            get {
                return ResourceManager.GetString("Menu_Column", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 列头设置 的本地化字符串。
        /// </summary>
        internal static string Menu_ColumnHeader {
            get {
                return ResourceManager.GetString("Menu_ColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 导出数据 的本地化字符串。
        /// </summary>
        internal static string Menu_ImportData {
            get {
                return ResourceManager.GetString("Menu_ImportData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 样式设置 的本地化字符串。
        /// </summary>
        internal static string Menu_Style {
            get {
                return ResourceManager.GetString("Menu_Style", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 显示全部 的本地化字符串。
        /// </summary>
        internal static string Menu_ThisAllData {
            get {
                return ResourceManager.GetString("Menu_ThisAllData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 成交明细 的本地化字符串。
        /// </summary>
        internal static string PlugInDescription {
            get {
                return ResourceManager.GetString("PlugInDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 ElneDex 的本地化字符串。
        /// </summary>
        internal static string PlugInName {
            get {
                return ResourceManager.GetString("PlugInName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 2.3.0.0 的本地化字符串。
        /// </summary>
        internal static string PlugInVersion {
            get {
                return ResourceManager.GetString("PlugInVersion", resourceCulture);
            }
        }
    }
}
