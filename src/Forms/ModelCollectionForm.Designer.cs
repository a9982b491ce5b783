namespace sw_fa_prod_selector_online.UI.Forms
{
    partial class ModelCollectionForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.modelPanel = new System.Windows.Forms.Panel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.productLineLbl = new System.Windows.Forms.Label();
            this.returnBtn = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.paging1 = new sw_fa_prod_selector_online.UI.Component.Paging();
            this.totalLbl = new System.Windows.Forms.Label();
            this.topPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.returnBtn)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // modelPanel
            // 
            this.modelPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.modelPanel.AutoScroll = true;
            this.modelPanel.Location = new System.Drawing.Point(0, 42);
            this.modelPanel.Name = "modelPanel";
            this.modelPanel.Size = new System.Drawing.Size(528, 664);
            this.modelPanel.TabIndex = 13;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.panel1);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(528, 42);
            this.topPanel.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.productLineLbl);
            this.panel1.Controls.Add(this.returnBtn);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(-3, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(533, 26);
            this.panel1.TabIndex = 9;
            // 
            // productLineLbl
            // 
            this.productLineLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.productLineLbl.AutoSize = true;
            this.productLineLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productLineLbl.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.productLineLbl.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.productLineLbl.Location = new System.Drawing.Point(287, 3);
            this.productLineLbl.Name = "productLineLbl";
            this.productLineLbl.Size = new System.Drawing.Size(238, 20);
            this.productLineLbl.TabIndex = 14;
            this.productLineLbl.Text = "上3D零件库平台，海量产品任你选！";
            this.productLineLbl.Click += new System.EventHandler(this.productLineLbl_Click);
            // 
            // returnBtn
            // 
            this.returnBtn.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.ic_back;
            this.returnBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.returnBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.returnBtn.Location = new System.Drawing.Point(10, 4);
            this.returnBtn.Name = "returnBtn";
            this.returnBtn.Size = new System.Drawing.Size(20, 20);
            this.returnBtn.TabIndex = 2;
            this.returnBtn.TabStop = false;
            this.returnBtn.Click += new System.EventHandler(this.returnBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(32, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "型号收藏";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.totalLbl);
            this.panelBottom.Controls.Add(this.paging1);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 710);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(528, 34);
            this.panelBottom.TabIndex = 14;
            // 
            // paging1
            // 
            this.paging1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paging1.CurrentPage = 1;
            this.paging1.Location = new System.Drawing.Point(56, 2);
            this.paging1.Name = "paging1";
            this.paging1.PageCount = 0;
            this.paging1.PageSize = 20;
            this.paging1.Size = new System.Drawing.Size(376, 29);
            this.paging1.TabIndex = 0;
            this.paging1.TotalCount = 0;
            // 
            // totalLbl
            // 
            this.totalLbl.AutoSize = true;
            this.totalLbl.Location = new System.Drawing.Point(448, 11);
            this.totalLbl.Name = "totalLbl";
            this.totalLbl.Size = new System.Drawing.Size(0, 12);
            this.totalLbl.TabIndex = 1;
            // 
            // ModelCollectionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(528, 744);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.modelPanel);
            this.Controls.Add(this.topPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ModelCollectionForm";
            this.Text = "ModelCollectionForm";
            this.topPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.returnBtn)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel modelPanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox returnBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label productLineLbl;
        private System.Windows.Forms.Panel panelBottom;
        private UI.Component.Paging paging1;
        private System.Windows.Forms.Label totalLbl;
    }
}
