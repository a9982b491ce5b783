namespace sw_fa_prod_selector_online.UI.Forms
{
    partial class ProductForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductForm));
            this.menuPannel = new System.Windows.Forms.Panel();
            this.navigationBar1 = new sw_fa_prod_selector_online.UI.Component.NavigationBar();
            this.listSortBtn = new System.Windows.Forms.PictureBox();
            this.tableSortBtn = new System.Windows.Forms.PictureBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.paging1 = new sw_fa_prod_selector_online.UI.Component.Paging();
            this.listPannel = new System.Windows.Forms.Panel();
            this.productTip = new System.Windows.Forms.ToolTip(this.components);
            this.picTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuPannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listSortBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableSortBtn)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuPannel
            // 
            this.menuPannel.Controls.Add(this.navigationBar1);
            this.menuPannel.Controls.Add(this.listSortBtn);
            this.menuPannel.Controls.Add(this.tableSortBtn);
            this.menuPannel.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuPannel.Location = new System.Drawing.Point(0, 0);
            this.menuPannel.Name = "menuPannel";
            this.menuPannel.Size = new System.Drawing.Size(534, 36);
            this.menuPannel.TabIndex = 0;
            // 
            // navigationBar1
            // 
            this.navigationBar1.Location = new System.Drawing.Point(6, -7);
            this.navigationBar1.Name = "navigationBar1";
            this.navigationBar1.Size = new System.Drawing.Size(434, 33);
            this.navigationBar1.TabIndex = 28;
            // 
            // listSortBtn
            // 
            this.listSortBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.listSortBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listSortBtn.BackgroundImage")));
            this.listSortBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.listSortBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listSortBtn.Location = new System.Drawing.Point(506, 6);
            this.listSortBtn.Name = "listSortBtn";
            this.listSortBtn.Size = new System.Drawing.Size(16, 16);
            this.listSortBtn.TabIndex = 27;
            this.listSortBtn.TabStop = false;
            this.listSortBtn.Click += new System.EventHandler(this.listSortBtn_Click);
            // 
            // tableSortBtn
            // 
            this.tableSortBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableSortBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableSortBtn.BackgroundImage")));
            this.tableSortBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tableSortBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tableSortBtn.Location = new System.Drawing.Point(470, 6);
            this.tableSortBtn.Name = "tableSortBtn";
            this.tableSortBtn.Size = new System.Drawing.Size(16, 16);
            this.tableSortBtn.TabIndex = 26;
            this.tableSortBtn.TabStop = false;
            this.tableSortBtn.Click += new System.EventHandler(this.tableSortBtn_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.paging1);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 727);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(534, 34);
            this.panelBottom.TabIndex = 1;
            // 
            // paging1
            // 
            this.paging1.CurrentPage = 1;
            this.paging1.Location = new System.Drawing.Point(131, 2);
            this.paging1.Name = "paging1";
            this.paging1.PageCount = 0;
            this.paging1.PageSize = 20;
            this.paging1.Size = new System.Drawing.Size(392, 29);
            this.paging1.TabIndex = 0;
            this.paging1.TotalCount = 0;
            // 
            // listPannel
            // 
            this.listPannel.AutoScroll = true;
            this.listPannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listPannel.Location = new System.Drawing.Point(0, 36);
            this.listPannel.Name = "listPannel";
            this.listPannel.Size = new System.Drawing.Size(534, 691);
            this.listPannel.TabIndex = 2;
            // 
            // ProductForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(534, 761);
            this.Controls.Add(this.listPannel);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.menuPannel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProductForm";
            this.Text = "ProductForm";
            this.menuPannel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listSortBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableSortBtn)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel menuPannel;
        private System.Windows.Forms.PictureBox listSortBtn;
        private System.Windows.Forms.PictureBox tableSortBtn;
        private System.Windows.Forms.Panel panelBottom;
        private sw_fa_prod_selector_online.UI.Component.Paging paging1;
        private System.Windows.Forms.Panel listPannel;
        private sw_fa_prod_selector_online.UI.Component.NavigationBar navigationBar1;
        private System.Windows.Forms.ToolTip productTip;
        private System.Windows.Forms.ToolTip picTip;
    }
}
