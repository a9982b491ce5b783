/*
 * A text box that, when msftedit.dll loads, is created with the RICHEDIT50W window class instead
 * of the standard edit control, with one extra extended style bit set.
 */
using System;
using System.Runtime.InteropServices;

namespace sw_fa_prod_selector_online.UI.Component
{
    public class AimTextbox : System.Windows.Forms.TextBox
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(
                    string lpFileName
                );

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;

                // LoadLibrary returns zero if the library can't be loaded; the base parameters are
                // then returned unchanged and a plain text box is created.
                if (LoadLibrary("msftedit.dll") != IntPtr.Zero)
                {
                    cp.ExStyle |= 0x00000020;
                    cp.ClassName = "RICHEDIT50W";
                }

                return cp;
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
