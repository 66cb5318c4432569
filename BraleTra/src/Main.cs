/*
 * Builds a "view" menu whose submenu lists host modules, each marked with an image while that
 * module is visible. The host pushes messages: a module-added message creates a submenu item, and
 * a visibility-changed message refreshes that item's image. Clicking an item asks the callback to
 * set the module's visibility and redraws the image from the result. Initialize(callback) must run
 * before any messages arrive, because the handlers read ICALLBACK and sImg.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;
using LorsaTra;
using System.Drawing;
using LorsaTra.Trade.KNMessage;
using System.Windows.Forms;
using System.ComponentModel;
using BraleTra.Properties;


namespace BraleTra
{
    public class Main : IMenuStrip, IPlugIn
    {
        #region IPlugIn Members
        public string PlugInName { get { return "ModuleDispaly"; } }
        public string Version { get { return "2.3.0.0"; } }
        public string Description { get { return "ModuleDispaly"; } }

        public object MainControl { get { return this; } }

        public void Initialize() { }

        /// <summary>
        /// The top-level item, which holds _toolstripmenuitem; per-module items go under
        /// _toolstripmenuitem.
        /// </summary>
        private ToolStripMenuItem menu = new ToolStripMenuItem();
        private ToolStripMenuItem _toolstripmenuitem = new ToolStripMenuItem();

        /// <summary>
        /// Keeps the per-module items so visibility messages can find them by their Text.
        /// </summary>
        private List<ToolStripMenuItem> _tsmilist = new List<ToolStripMenuItem>();

        Image sImg;
        /// <summary>
        /// This stays null if the callback is not an IModuleDispalyCallBack, and both catch blocks
        /// log only when it is set.
        /// </summary>
        IModuleDispalyCallBack ICALLBACK;
        public void Initialize(ICallBackBase callback)
        {
            this.ICALLBACK = callback as IModuleDispalyCallBack;
            try
            {
                // The resource string is used as a file path; if the file is missing, sImg stays
                // null and items never show an image.
                string imgpath = resources.GetString("img_selected");
                if (File.Exists(imgpath))
                {
                    sImg = Image.FromFile(imgpath);
                }
                menu.Text = resources.GetString("title_view");
                _toolstripmenuitem.Text = resources.GetString("title_menu");
                menu.DropDownItems.Add(_toolstripmenuitem);
                // The menu is exposed only here, so toolStripMenuItem returns null until this step
                // runs without an exception.
                _tsmi = menu;
            }
            catch (Exception ex)
            {
                if (ICALLBACK != null)
                {
                    ICALLBACK.KNLogsWrite(LogEnum.ERROR, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        public void UnInitialize() { }
        #endregion

        #region   NetManager.MessageDelegate  推送消息
        /// <summary>
        /// These are the message types the host should route to PushData.
        /// </summary>
        public List<KNApiEnumMsgType> Subscription()
        {
            List<KNApiEnumMsgType> datakind = new List<KNApiEnumMsgType>();
            datakind.Add(KNApiEnumMsgType.ModuleVisibleChanged);
            datakind.Add(KNApiEnumMsgType.ModuleAdded);
            return datakind;
        }

        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            try
            {
                switch (MsgID)
                {
                    case KNApiEnumMsgType.ModuleVisibleChanged:
                        if (obj != null)
                        {
                            // The payload is read as an object array whose first element is the
                            // module name.
                            string name = (obj as object[])[0].ToString();
                            // Every item with that name is updated, so duplicate names all follow
                            // the same state.
                            foreach (ToolStripMenuItem temptsmi in _tsmilist)
                            {
                                if (temptsmi.Text == name)
                                {
                                    // The state comes from the callback, not from the payload.
                                    temptsmi.Image = ICALLBACK.GetModuleVisible(name) ? sImg : null;
                                }
                            }
                        }
                        break;
                    case KNApiEnumMsgType.ModuleAdded:
                        if (obj != null)
                        {
                            ToolStripMenuItem temptsmi = new ToolStripMenuItem();
                            // Tag and Text both hold the module name; the click handler reads Tag.
                            temptsmi.Tag = temptsmi.Text = obj.ToString();
                            temptsmi.Image = ICALLBACK.GetModuleVisible(obj.ToString()) ? sImg : null;

                            temptsmi.Click += temptsmi_Click;
                            _toolstripmenuitem.DropDownItems.Add(temptsmi);

                            _tsmilist.Add(temptsmi);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ICALLBACK != null)
                {
                    ICALLBACK.KNLogsWrite(LogEnum.ERROR, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }
        /// <summary>
        /// A field initializer runs before Initialize, so resources is ready when Initialize reads
        /// it.
        /// </summary>
        ComponentResourceManager resources = new ComponentResourceManager(typeof(Resources));

        #endregion

        #region IMenuStrip 成员

        private ToolStripMenuItem _tsmi = null;
        public ToolStripMenuItem toolStripMenuItem
        {
            get { return _tsmi; }
        }

        void temptsmi_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem temptsmi = sender as ToolStripMenuItem;
            if (temptsmi != null)
            {
                // The returned bool is taken as the new visibility; for example, a result of false
                // clears the image.
                bool visible = ICALLBACK.SetModuleVisible(temptsmi.Tag.ToString());
                temptsmi.Image = visible ? sImg : null;
            }
        }

        #endregion 
    }
}
