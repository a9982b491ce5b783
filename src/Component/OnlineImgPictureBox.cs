/*
 * A picture box that loads an image from a path when it is built, and falls back to the bundled
 * default picture, shown as the stretched background, when the path is empty or loading throws.
 * The constructor runs the designer setup first, so the size and layout set after it take effect.
 * A failed load is written to the error log with its message and path.
 */
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model.Enumable;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sw_fa_prod_selector_online.UI.Component
{
    public class OnlineImgPictureBox : PictureBox
    {
        private System.ComponentModel.IContainer components = null;

        public OnlineImgPictureBox(string path)
        {
            InitializeComponent(); 
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            // This runs after InitializeComponent, so it replaces the designer's 107x120 size.
            this.Size = new System.Drawing.Size(100, 100);
            this.Location = new System.Drawing.Point(10, 0);
            this.SizeMode = PictureBoxSizeMode.Zoom;
            this.TabStop = false;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            // Load reads the image straight away, so a missing file, bad address or unreadable
            // image raises here and lands in the catch below.
            try
            {
                if (!string.IsNullOrEmpty(path))
                {
                    this.Load(path);
                }
                else
                {
                    this.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.defaultImg;
                }
            }
            catch (Exception ex)
            {
                this.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.defaultImg;
                LogHelper.WriteLog(this.GetType().Name,"加载图片报错："+ex.Message+"-Path:"+ path,ex, LogType.Error);
            }
        }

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
            this.SuspendLayout();
            // 
            // OnlineImgPictureBox
            // 
            this.Size = new System.Drawing.Size(107, 120);
            this.Name = "OnlineImgPictureBox";
            this.ResumeLayout(false);

        }
    }
}
