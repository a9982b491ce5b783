/*
 * A combo box that drops mouse-wheel messages, so the wheel never reaches the default ComboBox
 * handling.
 */
using System.Windows.Forms;

namespace sw_fa_prod_selector_online.UI.Component
{
    public class NoScrollComboBox : ComboBox
    {
        private const int WM_MOUSEWHEEL = 522;

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Messages for any other window handle are dropped as well, not passed to the base.
            if (m.HWnd != this.Handle)
            {
                return;
            }
            if (m.Msg == WM_MOUSEWHEEL)
            {
                return;
            }
            base.WndProc(ref m);
        }
    }
}
