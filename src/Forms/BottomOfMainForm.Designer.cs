namespace sw_fa_prod_selector_online.UI.Forms
{
    partial class BottomOfMainForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BottomOfMainForm));
            this.leftPanel = new System.Windows.Forms.Panel();
            this.menuTree = new System.Windows.Forms.TreeView();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.productPanel = new System.Windows.Forms.Panel();
            this.panelPage = new System.Windows.Forms.Panel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.productTip = new System.Windows.Forms.ToolTip(this.components);
            this.categoryNameTip = new System.Windows.Forms.ToolTip(this.components);
            this.picTip = new System.Windows.Forms.ToolTip(this.components);
            this.paging1 = new sw_fa_prod_selector_online.UI.Component.Paging();
            this.leftPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.panelPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.menuTree);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(150, 782);
            this.leftPanel.TabIndex = 0;
            // 
            // menuTree
            // 
            this.menuTree.BackColor = System.Drawing.SystemColors.Control;
            this.menuTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.menuTree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.menuTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuTree.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.menuTree.ForeColor = System.Drawing.SystemColors.MenuText;
            this.menuTree.FullRowSelect = true;
            this.menuTree.LineColor = System.Drawing.Color.DarkGray;
            this.menuTree.Location = new System.Drawing.Point(0, 0);
            this.menuTree.Name = "menuTree";
            this.menuTree.ShowNodeToolTips = true;
            this.menuTree.Size = new System.Drawing.Size(150, 782);
            this.menuTree.TabIndex = 0;
            this.menuTree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.menuTree_AfterExpand);
            this.menuTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.menuTree_AfterSelect);
            // 
            // rightPanel
            // 
            this.rightPanel.Controls.Add(this.productPanel);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.Location = new System.Drawing.Point(150, 0);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rightPanel.Size = new System.Drawing.Size(390, 782);
            this.rightPanel.TabIndex = 1;
            // 
            // productPanel
            // 
            this.productPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.productPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.productPanel.Location = new System.Drawing.Point(0, 0);
            this.productPanel.Name = "productPanel";
            this.productPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.productPanel.Size = new System.Drawing.Size(390, 739);
            this.productPanel.TabIndex = 0;
            // 
            // panelPage
            // 
            this.panelPage.Controls.Add(this.paging1);
            this.panelPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPage.Location = new System.Drawing.Point(150, 739);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(390, 43);
            this.panelPage.TabIndex = 2;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "ic_folder_unfold.png");
            this.imageList.Images.SetKeyName(1, "ic_folder_fold.png");
            // 
            // paging1
            // 
            this.paging1.CurrentPage = 1;
            this.paging1.Location = new System.Drawing.Point(0, 0);
            this.paging1.Name = "paging1";
            this.paging1.PageCount = 0;
            this.paging1.PageSize = 20;
            this.paging1.Size = new System.Drawing.Size(392, 29);
            this.paging1.TabIndex = 0;
            this.paging1.TotalCount = 0;
            // 
            // BottomOfMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(540, 782);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.leftPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BottomOfMainForm";
            this.Text = "BottomOfMainForm";
            this.leftPanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            this.panelPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.TreeView menuTree;
        private System.Windows.Forms.Panel panelPage;
        private System.Windows.Forms.Panel productPanel;
        private System.Windows.Forms.ImageList imageList;
        private sw_fa_prod_selector_online.UI.Component.Paging paging1;
        private System.Windows.Forms.ToolTip productTip;
        private System.Windows.Forms.ToolTip categoryNameTip;
        private System.Windows.Forms.ToolTip picTip;
    }
}
