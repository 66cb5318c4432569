/*
 * Finds add-on assemblies in a folder, creates one add-on from each, and registers it with its
 * message subscriptions in a shared AvailablePlugins registry. LoadPlugins resets the registry and
 * passes each DLL to AddPlugin, which searches the assembly's types by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

using BralezaIPlugIn;
using LorsaTra.Trade.KNMessage;

namespace JalroNex
{
	public class PlugInManages
	{
		/// <summary>
		/// A single shared manager, so every caller sees the same registry.
		/// </summary>
		public static PlugInManages PluginManager = new PlugInManages();

		AvailablePlugins plugins = new AvailablePlugins();
		public AvailablePlugins Plugins
		{
			get { return plugins; }
		}

		public void LoadPlugins(string Path)
		{
			// A reload starts from an empty manager, so each add-on found is registered again
			// with its subscriptions.
			plugins.Clear();
			plugins.AllPlugins.Clear();

			// Only files directly in the folder are scanned, and the extension check is
			// case-sensitive, so ".DLL" files are skipped.
			foreach (string tmpStr in Directory.GetFiles(Path))
			{
				FileInfo fi = new FileInfo(tmpStr);
				if (fi.Extension.Equals(".dll"))
				{
					this.AddPlugin(fi.FullName);
				}
			}
		}

		public object AddPlugin(string FileName)
		{
			object result = null;
			Assembly asm = null;
			try
			{
				asm = Assembly.LoadFrom(FileName);
				if (asm != null)
				{
					Type[] types = asm.GetTypes();
					foreach (Type tmpType in types)
					{
						if (tmpType.IsPublic)
						{
							if (!tmpType.IsAbstract)
							{
								// The interface is matched by its full name, ignoring case.
								Type typeInterface = tmpType.GetInterface("BralezaIPlugIn.IPlugIn", true);
								if (typeInterface != null)//这个类型实现了特定的接口
								{
									AvailablePlugin newPlugin = new AvailablePlugin();
									newPlugin.AssemblyPath = FileName;
									newPlugin.Instance = Activator.CreateInstance(asm.GetType(tmpType.ToString())) as IPlugIn;
									// An add-on whose name is already registered is dropped, so
									// the first file loaded with that name wins.
									if ((newPlugin.Instance != null) && (!plugins.AllPlugins.Keys.Contains(newPlugin.Instance.PlugInName)))//加载到的插件应该不在当前的可用插件库里面
									{
										plugins.AllPlugins.Add(newPlugin.Instance.PlugInName, newPlugin);
										System.Collections.Generic.List<LorsaTra.Trade.KNMessage.KNApiEnumMsgType> msg = newPlugin.Instance.Subscription();
										if (msg != null)
										{
											msg.ForEach(i => plugins.Add(i, newPlugin));
										}
										result = newPlugin.Instance;
									}
									newPlugin = null;
									// The first matching type ends the scan even when it was
									// dropped, so each assembly yields at most one add-on.
									break;
								}
								typeInterface = null;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Load, reflection or constructor failures are only printed, and the method then
				// returns null.
				Console.WriteLine(ex.ToString());
			}
			asm = null;
			return result;
		}
	}
}
