/*
 * Runs code from an assembly file inside a separate application domain, so that domain and what it
 * loaded can be unloaded again. Calls must follow a set order: construct, create the loader with
 * LoadRemoteAssessAssembly, load a file with Load, then call InvokeMethod. Calling Load or
 * InvokeMethod before the loader exists throws NullReferenceException. The work is forwarded to a
 * RemoteLoader that lives in the new domain and is reached through a proxy.
 */
using System;
using System.Reflection;

namespace RallaDex.Dynamic
{
    /// <summary>
    /// 在单独的应用程序域中加载外部程序集并调用其方法，Dispose时卸载该域
    /// </summary>
    public class DynamicAppDomain : IDisposable
    {
        private AppDomain domain;
        private RemoteLoader loader;

        /// <param name="rootDir">新域的应用程序目录</param>
        /// <param name="assemblyName">远程加载器所在程序集的名称（加载器是本库的RemoteLoader）</param>
        /// <param name="domainName">新域的名称</param>
        public DynamicAppDomain(string rootDir, string assemblyName, string domainName)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = rootDir;
            // ApplicationBase is where the new domain probes for assemblies by default.
            domain = AppDomain.CreateDomain(domainName, null, setup);
        }

        /// <summary>
        /// 在新域中创建远程加载器
        /// </summary>
        public void LoadRemoteAssessAssembly()
        {
            // Loads this library's own file by path into the new domain and returns a proxy, since
            // RemoteLoader derives from MarshalByRefObject.
            loader = (RemoteLoader)domain.CreateInstanceFromAndUnwrap(typeof(RemoteLoader).Assembly.Location, typeof(RemoteLoader).FullName);
        }

        /// <summary>
        /// 在新域中加载程序集文件
        /// </summary>
        public void Load(string assemblyFile)
        {
            loader.Load(assemblyFile);
        }

        /// <summary>
        /// 调用已加载程序集中类型typeName的成员methodName
        /// </summary>
        public object InvokeMethod(string typeName, string methodName, BindingFlags bindingFlags, params object[] args)
        {
            return loader.Invoke(typeName, methodName, bindingFlags, args);
        }

        public void Dispose()
        {
            if (domain != null)
            {
                // The loaded assemblies go away with the domain. The fields are set to null so
                // that a second Dispose does nothing.
                AppDomain.Unload(domain);
                domain = null;
                loader = null;
            }
        }

        /// <summary>
        /// 在新域中运行的加载器
        /// </summary>
        public class RemoteLoader : MarshalByRefObject
        {
            private Assembly assembly;

            public void Load(string assemblyFile)
            {
                assembly = Assembly.LoadFrom(assemblyFile);
            }

            public object Invoke(string typeName, string methodName, BindingFlags bindingFlags, object[] args)
            {
                // Throws if the type is not found; the name match ignores case.
                Type type = assembly.GetType(typeName, true, true);
                // The target is null, so only static members, or constructors when CreateInstance
                // is set, can be reached. Arguments and the result must be able to cross the
                // domain boundary.
                return type.InvokeMember(methodName, bindingFlags, null, null, args);
            }
        }
    }
}
