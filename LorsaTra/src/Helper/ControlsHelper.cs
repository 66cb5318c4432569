/*
 * Finds the form hosting a control or menu item, and finds a form's timer tagged "MainForm" by
 * reading its fields through reflection; both return null when nothing is found.
 */
using System.Reflection;
using System.Windows.Forms;

namespace LorsaTra
{
    /// <summary>
    /// 控件帮助类
    /// </summary>
    public static class ControlsHelper
    {
        /// <summary>
        /// 取控件或菜单项所在的窗体
        /// </summary>
        public static Form GetOwnerFormByControl(this object control)
        {
            ToolStripItem item = control as ToolStripItem;
            // Climbs from a drop-down item to the item that opened its drop-down, until reaching
            // an item on a top-level strip whose owner is a Control that FindForm can resolve.
            while (item != null)
            {
                if (item.Owner is ToolStripDropDown && ((ToolStripDropDown)item.Owner).OwnerItem != null)
                {
                    item = ((ToolStripDropDown)item.Owner).OwnerItem;
                }
                else
                {
                    control = item.Owner;
                    break;
                }
            }
            Control c = control as Control;
            return c == null ? null : c.FindForm();
        }

        /// <summary>
        /// 取窗体上标记为 "MainForm" 的锁屏计时器
        /// </summary>
        public static Timer GetTimerLockByForm(Form form)
        {
            if (form == null)
            {
                return null;
            }
            // Private fields declared in base classes are not returned by GetFields, and the first
            // matching timer found is returned.
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Timer timer = field.GetValue(form) as Timer;
                if (timer != null && "MainForm".Equals(timer.Tag))
                {
                    return timer;
                }
            }
            return null;
        }
    }
}
