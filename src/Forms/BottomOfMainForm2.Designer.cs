namespace sw_fa_prod_selector_online.UI.Forms
{
    partial class BottomOfMainForm2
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BottomOfMainForm2));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.leftPanel = new System.Windows.Forms.Panel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.menuTree = new System.Windows.Forms.TreeView();
            this.picTip = new System.Windows.Forms.ToolTip(this.components);
            this.productTip = new System.Windows.Forms.ToolTip(this.components);
            this.categoryNameTip = new System.Windows.Forms.ToolTip(this.components);
            this.leftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "ic_folder_unfold.png");
            this.imageList.Images.SetKeyName(1, "ic_folder_fold.png");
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
            // rightPanel
            // 
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.Location = new System.Drawing.Point(150, 0);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(410, 782);
            this.rightPanel.TabIndex = 1;
            // 
            // menuTree
            // 
            this.menuTree.BackColor = System.Drawing.SystemColors.Control;
            this.menuTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.menuTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuTree.Location = new System.Drawing.Point(0, 0);
            this.menuTree.Name = "menuTree";
            this.menuTree.Size = new System.Drawing.Size(150, 782);
            this.menuTree.TabIndex = 0;
            this.menuTree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.menuTree_AfterExpand);
            this.menuTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.menuTree_AfterSelect);
            // 
            // BottomOfMainForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 782);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.leftPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BottomOfMainForm2";
            this.Text = "BottomOfMainForm2";
            this.leftPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.TreeView menuTree;
        private System.Windows.Forms.ToolTip picTip;
        private System.Windows.Forms.ToolTip productTip;
        private System.Windows.Forms.ToolTip categoryNameTip;
    }
}
