namespace TaldaFen.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TaldaFen.Properties.Resources", typeof(Resources).Assembly);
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
        ///   查找类似 系统提示 的本地化字符串。
        /// </summary>
        internal static string msg_FormTitle {
            get {
                return ResourceManager.GetString("msg_FormTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改密码失败！ 的本地化字符串。
        /// </summary>
        internal static string msg_ModifyNoSuccess {
            get {
                return ResourceManager.GetString("msg_ModifyNoSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改密码请求已发送！ 的本地化字符串。
        /// </summary>
        internal static string msg_ModifySuccess {
            get {
                return ResourceManager.GetString("msg_ModifySuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 密码修改成功！ 的本地化字符串。
        /// </summary>
        internal static string msg_ModifyUserSuccess {
            get {
                return ResourceManager.GetString("msg_ModifyUserSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 该分账户不在监控账户之列！ 的本地化字符串。
        /// </summary>
        internal static string msg_vaildNotAccount {
            get {
                return ResourceManager.GetString("msg_vaildNotAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 原密码错误！ 的本地化字符串。
        /// </summary>
        internal static string msg_vaildpassword {
            get {
                return ResourceManager.GetString("msg_vaildpassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 两次输入的新密码不一致！ 的本地化字符串。
        /// </summary>
        internal static string msg_validconfirmPassword {
            get {
                return ResourceManager.GetString("msg_validconfirmPassword", resourceCulture);
            }
        }
    }
}
