/*
 * Checks that PlugInManages loads a plug-in from a folder, keys it by its PlugInName and routes
 * message types to it. ProbePlugIn is the plug-in it should find in a copy of this test assembly,
 * and it subscribes to WM_MSG_INSTRUMENT only. The single test loads a temporary folder, then adds
 * the same DLL again. It checks that Find hands back a list the caller can clear, and that
 * removing a subscription and then reloading the folder brings the subscription back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BralezaIPlugIn;
using JalroNex;
using LorsaTra.Trade.KNMessage;
using Xunit;

namespace Tests
{
    /// <summary>A plug-in of the tests' own, loaded by PlugInManages from a copy of this DLL.</summary>
    public class ProbePlugIn : IPlugIn
    {
        /// <summary>
        /// Static, because the manager builds its own ProbePlugIn instance and the test holds no
        /// reference to it.
        /// </summary>
        public static readonly List<object> Received = new List<object>();
        public string PlugInName { get { return "Probe"; } }
        public string Version { get { return "1"; } }
        public string Description { get { return "probe"; } }
        public object MainControl { get { return null; } }
        public void Initialize() { }
        public void Initialize(ICallBackBase callBack) { }
        public void UnInitialize() { }
        public List<KNApiEnumMsgType> Subscription() { return new List<KNApiEnumMsgType> { KNApiEnumMsgType.WM_MSG_INSTRUMENT }; }
        public void PushData(KNApiEnumMsgType MsgID, object obj) { Received.Add(obj); }
    }

    public class PlugInManagesTests
    {
        [Fact]
        public void LoadsAPlugInFromAFolderOnceAndRoutesItsSubscriptions()
        {
            // A fresh folder per run, so Probe.dll and readme.txt are the only files the manager
            // sees.
            string dir = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string dll = Path.Combine(dir, "Probe.dll");
            File.Copy(typeof(ProbePlugIn).Assembly.Location, dll);
            File.WriteAllText(Path.Combine(dir, "readme.txt"), "not a plug-in");

            var manager = new PlugInManages();
            manager.LoadPlugins(dir);
            Assert.True(manager.Plugins.AllPlugins.ContainsKey("Probe"));
            // Adding a path that is already loaded returns null and leaves AllPlugins with its one
            // entry.
            Assert.Null(manager.AddPlugin(dll));
            Assert.Single(manager.Plugins.AllPlugins);

            List<string> names = manager.Plugins.Find(KNApiEnumMsgType.WM_MSG_INSTRUMENT);
            Assert.Equal(new[] { "Probe" }, names);
            Assert.Empty(manager.Plugins.Find(KNApiEnumMsgType.WM_MSG_ORDER_ORDER));
            // Clearing the returned list must leave the registry untouched, so the next Find still
            // yields Probe.
            names.Clear();
            Assert.Single(manager.Plugins.Find(KNApiEnumMsgType.WM_MSG_INSTRUMENT));

            manager.Plugins.Remove(KNApiEnumMsgType.WM_MSG_INSTRUMENT, manager.Plugins.AllPlugins["Probe"].Instance);
            Assert.Empty(manager.Plugins.Find(KNApiEnumMsgType.WM_MSG_INSTRUMENT));

            // A second load registers the folder's add-ons and their subscriptions again.
            manager.LoadPlugins(dir);
            Assert.Equal(new[] { "Probe" }, manager.Plugins.Find(KNApiEnumMsgType.WM_MSG_INSTRUMENT));
        }
    }
}
