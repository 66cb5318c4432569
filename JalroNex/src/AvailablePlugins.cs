/*
 * Keeps the registry of loaded add-ons: AllPlugins maps each add-on name to its entry, and a
 * second table maps each message type to the names of the add-ons subscribed to it. The loader
 * fills both tables, and callers find a message's subscribers through Find.
 */
using System.Collections.Generic;

using BralezaIPlugIn;
using LorsaTra.Trade.KNMessage;

namespace JalroNex
{
	public class AvailablePlugins
	{
		public Dictionary<string, AvailablePlugin> AllPlugins = new Dictionary<string, AvailablePlugin>();
		/// <summary>
		/// Holds names only, so callers go back to AllPlugins for the instance; a name added twice
		/// for one message appears twice.
		/// </summary>
		private Dictionary<KNApiEnumMsgType, List<string>> msg_Plugins = new Dictionary<KNApiEnumMsgType, List<string>>();

		public void Add(KNApiEnumMsgType msgId, AvailablePlugin pluginToAdd)
		{
			if (msg_Plugins.ContainsKey(msgId))
			{
				msg_Plugins[msgId].Add(pluginToAdd.Instance.PlugInName);
			}
			else
			{
				msg_Plugins.Add(msgId, new System.Collections.Generic.List<string>() { pluginToAdd.Instance.PlugInName });
			}
		}

		/// <summary>
		/// 移除传入消息的插件
		/// </summary>
		/// <param name="msgId">消息</param>
		/// <param name="pluginToRemove">要移除订阅的插件</param>
		public void Remove(KNApiEnumMsgType msgId, AvailablePlugin pluginToRemove)
		{
			if (msg_Plugins.ContainsKey(msgId))
			{
				msg_Plugins[msgId].Remove(pluginToRemove.Instance.PlugInName);
			}
		}

		public void Remove(KNApiEnumMsgType msgId, IPlugIn plugin)
		{
			if (msg_Plugins.ContainsKey(msgId))
			{
				// When the name is absent, Find returns null and nothing is removed.
				msg_Plugins[msgId].Remove(msg_Plugins[msgId].Find(i => i == plugin.PlugInName));
			}
		}

		/// <summary>
		/// 在订阅列表移除该消息
		/// </summary>
		/// <param name="msgId">消息</param>
		public void Remove(KNApiEnumMsgType msgId)
		{
			if (msg_Plugins.ContainsKey(msgId))
			{
				msg_Plugins.Remove(msgId);
			}
		}

		public List<string> Find(KNApiEnumMsgType msgId)
		{
			if (msg_Plugins.ContainsKey(msgId))
			{
				List <string> result = new List <string>();
				// Returns a copy, so callers can change the list without altering the
				// subscriptions.
				msg_Plugins[msgId].ForEach(i => result.Add(i));
				return result;
			}
			return new System.Collections.Generic.List<string>();
		}

		/// <summary>
		/// Only the subscription table is emptied; AllPlugins keeps its entries.
		/// </summary>
		public void Clear()
		{
			msg_Plugins.Clear();
		}
	}

	public class AvailablePlugin
	{
		private BralezaIPlugIn.IPlugIn myInstance;
		public BralezaIPlugIn.IPlugIn Instance
		{
			get { return myInstance; }
			set { myInstance = value; }
		}

		private string myAssemblyPath = string.Empty;
		public string AssemblyPath
		{
			get { return myAssemblyPath; }
			set { myAssemblyPath = value; }
		}
	}
}
