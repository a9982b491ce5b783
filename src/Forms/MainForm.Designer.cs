namespace sw_fa_prod_selector_online.UI.Forms
{
    partial class MainForm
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
            this.topPanel = new System.Windows.Forms.Panel();
            this.searchTxtBox = new sw_fa_prod_selector_online.UI.Component.PlaceHolderTextBox();
            this.searchBtn = new System.Windows.Forms.Button();
            this.categoryBtn = new System.Windows.Forms.Button();
            this.catalogBtn = new System.Windows.Forms.Button();
            this.collectBtn = new System.Windows.Forms.Button();
            this.aboutBtn = new System.Windows.Forms.Button();
            this.backBtn = new System.Windows.Forms.Button();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.pagePanel = new System.Windows.Forms.Panel();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.searchTxtBox);
            this.topPanel.Controls.Add(this.searchBtn);
            this.topPanel.Controls.Add(this.backBtn);
            this.topPanel.Controls.Add(this.categoryBtn);
            this.topPanel.Controls.Add(this.catalogBtn);
            this.topPanel.Controls.Add(this.collectBtn);
            this.topPanel.Controls.Add(this.aboutBtn);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(560, 72);
            // 
            // searchTxtBox
            // 
            this.searchTxtBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.searchTxtBox.Location = new System.Drawing.Point(10, 8);
            this.searchTxtBox.Name = "searchTxtBox";
            this.searchTxtBox.PlaceHolderText = "请输入产品名称、描述或型号";
            this.searchTxtBox.Size = new System.Drawing.Size(440, 23);
            this.searchTxtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTxtBox_KeyDown);
            // 
            // searchBtn
            // 
            this.searchBtn.Location = new System.Drawing.Point(460, 7);
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.Size = new System.Drawing.Size(90, 25);
            this.searchBtn.Text = "搜索";
            this.searchBtn.Click += new System.EventHandler(this.searchBtn_Click);
            // 
            // backBtn
            // 
            this.backBtn.Location = new System.Drawing.Point(10, 40);
            this.backBtn.Name = "backBtn";
            this.backBtn.Size = new System.Drawing.Size(60, 25);
            this.backBtn.Text = "返回";
            this.backBtn.Click += new System.EventHandler(this.backBtn_Click);
            // 
            // categoryBtn
            // 
            this.categoryBtn.Location = new System.Drawing.Point(150, 40);
            this.categoryBtn.Name = "categoryBtn";
            this.categoryBtn.Size = new System.Drawing.Size(90, 25);
            this.categoryBtn.Text = "分类";
            this.categoryBtn.Click += new System.EventHandler(this.categoryBtn_Click);
            // 
            // catalogBtn
            // 
            this.catalogBtn.Location = new System.Drawing.Point(250, 40);
            this.catalogBtn.Name = "catalogBtn";
            this.catalogBtn.Size = new System.Drawing.Size(90, 25);
            this.catalogBtn.Text = "目录";
            this.catalogBtn.Click += new System.EventHandler(this.catalogBtn_Click);
            // 
            // collectBtn
            // 
            this.collectBtn.Location = new System.Drawing.Point(350, 40);
            this.collectBtn.Name = "collectBtn";
            this.collectBtn.Size = new System.Drawing.Size(90, 25);
            this.collectBtn.Text = "收藏";
            this.collectBtn.Click += new System.EventHandler(this.collectBtn_Click);
            // 
            // aboutBtn
            // 
            this.aboutBtn.Location = new System.Drawing.Point(450, 40);
            this.aboutBtn.Name = "aboutBtn";
            this.aboutBtn.Size = new System.Drawing.Size(100, 25);
            this.aboutBtn.Text = "关于";
            this.aboutBtn.Click += new System.EventHandler(this.aboutBtn_Click);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Name = "bottomPanel";
            // 
            // pagePanel
            // 
            this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Visible = false;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(560, 900);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.topPanel);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(0, 0);
            this.Text = "产品选型";
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel topPanel;
        private sw_fa_prod_selector_online.UI.Component.PlaceHolderTextBox searchTxtBox;
        private System.Windows.Forms.Button searchBtn;
        private System.Windows.Forms.Button categoryBtn;
        private System.Windows.Forms.Button catalogBtn;
        private System.Windows.Forms.Button collectBtn;
        private System.Windows.Forms.Button aboutBtn;
        private System.Windows.Forms.Button backBtn;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel pagePanel;
    }
}
