namespace BrasaTo.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrasaTo.Properties.Resources", typeof(Resources).Assembly);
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
        ///   查找类似 在线账户：{0}  监控账户：{1} 的本地化字符串。
        /// </summary>
        internal static string Main_Form_Text_AccountCount {
            get {
                return ResourceManager.GetString("Main_Form_Text_AccountCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 .\Config\FormPostion.xml 的本地化字符串。
        /// </summary>
        internal static string Main_FormStyleConfig {
            get {
                return ResourceManager.GetString("Main_FormStyleConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 .\oem\oem.txt 的本地化字符串。
        /// </summary>
        internal static string Main_oem_path {
            get {
                return ResourceManager.GetString("Main_oem_path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定要退出 {0} 吗？ 的本地化字符串。
        /// </summary>
        internal static string msg_Confirm_info {
            get {
                return ResourceManager.GetString("msg_Confirm_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 退出确认 的本地化字符串。
        /// </summary>
        internal static string msg_Confirm_text {
            get {
                return ResourceManager.GetString("msg_Confirm_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 .\Config\Default\DockPosition.xml 的本地化字符串。
        /// </summary>
        internal static string Path_Default_DockPosition {
            get {
                return ResourceManager.GetString("Path_Default_DockPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 .\Config\DockPosition.xml 的本地化字符串。
        /// </summary>
        internal static string Path_DockPosition {
            get {
                return ResourceManager.GetString("Path_DockPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 .\oem\main.ico 的本地化字符串。
        /// </summary>
        internal static string Path_main_ico {
            get {
                return ResourceManager.GetString("Path_main_ico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 .\Plugins 的本地化字符串。
        /// </summary>
        internal static string Path_Plugin {
            get {
                return ResourceManager.GetString("Path_Plugin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 关于 的本地化字符串。
        /// </summary>
        internal static string ToolMenu_Root_About {
            get {
                return ResourceManager.GetString("ToolMenu_Root_About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 系统 的本地化字符串。
        /// </summary>
        internal static string ToolMenu_Root_system {
            get {
                return ResourceManager.GetString("ToolMenu_Root_system", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 退出系统 的本地化字符串。
        /// </summary>
        internal static string ToolMenu_Root_system_out {
            get {
                return ResourceManager.GetString("ToolMenu_Root_system_out", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 视图 的本地化字符串。
        /// </summary>
        internal static string ToolMenu_Root_view {
            get {
                return ResourceManager.GetString("ToolMenu_Root_view", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 默认布局 的本地化字符串。
        /// </summary>
        internal static string ToolMenu_Root_view_default_style {
            get {
                return ResourceManager.GetString("ToolMenu_Root_view_default_style", resourceCulture);
            }
        }
    }
}
