/*
 * Builds the About dialog once, in its constructor, from a text file and from the plug-in table
 * that PluginManager holds. The file's path comes from the Resources string Main_oem_path. The OK
 * button only closes the form.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BrasaTo.Properties;
using static JalroNex.PlugInManages;

namespace BrasaTo
{
    /// <summary>
    /// The About box: the product name from the OEM text and the loaded plug-ins with their
    /// versions.
    /// </summary>
    public partial class FrmAbout : Form
    {
        public FrmAbout()
        {
            InitializeComponent();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Resources));
            if (File.Exists(resources.GetString("Main_oem_path")))
            {
                this.lblName.Text = File.ReadAllText(resources.GetString("Main_oem_path")).Trim();
            }
            // If the file is missing, lblName keeps the empty text the designer leaves, so the
            // title is the About caption followed by a trailing space.
            this.Text = resources.GetString("ToolMenu_Root_About") + " " + this.lblName.Text;
            foreach (var item in PluginManager.Plugins.AllPlugins.Values)
            {
                this.lstPlugins.Items.Add(item.Instance.Description + "  " + item.Instance.Version);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
