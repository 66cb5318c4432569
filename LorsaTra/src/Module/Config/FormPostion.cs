/*
 * Serializable record of the main window's last location, size and whether it was maximized.
 */
using System;
using System.Drawing;

namespace LorsaTra.Module.Config
{
    /// <summary>
    /// 主窗体位置
    /// </summary>
    [Serializable]
    public class FormPostion
    {
        public Point frmLocation { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public bool isMaxForm { get; set; }
    }
}
