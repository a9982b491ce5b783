/*
 * A list box that shows the display text of the item under the mouse as a tooltip. Both mouse move
 * and hover look up the item index at the pointer and pass its text to one shared ToolTip. When
 * the pointer is off every item, the tip text is set to empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sw_fa_prod_selector_online.UI.Component
{
    /// <summary>
    /// 鼠标放到Item上时显示全称的ListBox
    /// </summary>
    public class TipListBox : ListBox
    {
        /// <summary>
        /// There is one ToolTip per list box, created in the constructor and reused for every item.
        /// </summary>
        private ToolTip tip;
        public TipListBox() : base()
        {
            this.tip = new ToolTip();
        }
        private void SetTipMessage(string strTip)
        {
            this.tip.ShowAlways = true;
            this.tip.SetToolTip(this, strTip);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // IndexFromPoint returns -1 when the point is below the last item or the list is
            // empty.
            int idx = this.IndexFromPoint(e.Location);//获取当前鼠标位置

            if (idx == -1)
            {         // 鼠标不在项目   项目索引为-1
                this.SetTipMessage("");
                return;
            }
            // GetItemText applies DisplayMember and formatting, so the tip matches the row's
            // visible text.
            string tip = this.GetItemText(this.Items[idx]);
            this.SetTipMessage(tip);
        }
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            // The hover event carries no coordinates, so the cursor's screen position is turned
            // into client coordinates first.
            Point pt = this.PointToClient(MousePosition);
            int idx = this.IndexFromPoint(pt);
            if (idx == -1)
            {
                this.SetTipMessage("");
                return;
            }
            string tip = this.GetItemText(this.Items[idx]);
            this.SetTipMessage(tip);
        }
        #region Designer Code
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
