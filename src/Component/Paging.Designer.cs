namespace sw_fa_prod_selector_online.UI.Component
{
    partial class Paging
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button nextPageBtn;
        private System.Windows.Forms.Button prePageBtn;
        private System.Windows.Forms.Button lastPageBtn;
        private System.Windows.Forms.Button firstPageBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox currentPageTxt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox pageSizeCom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox totalPageTxt;
        private System.Windows.Forms.Label label5;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.currentPageTxt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pageSizeCom = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.totalPageTxt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.firstPageBtn = new System.Windows.Forms.Button();
            this.lastPageBtn = new System.Windows.Forms.Button();
            this.prePageBtn = new System.Windows.Forms.Button();
            this.nextPageBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(67, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "第";
            // 
            // currentPageTxt
            // 
            this.currentPageTxt.Enabled = false;
            this.currentPageTxt.Location = new System.Drawing.Point(85, 6);
            this.currentPageTxt.Name = "currentPageTxt";
            this.currentPageTxt.Size = new System.Drawing.Size(39, 21);
            this.currentPageTxt.TabIndex = 6;
            this.currentPageTxt.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(127, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "页";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(214, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "每页";
            // 
            // pageSizeCom
            // 
            this.pageSizeCom.FormattingEnabled = true;
            this.pageSizeCom.Items.AddRange(new object[] {
            "20",
            "30",
            "40",
            "50"});
            this.pageSizeCom.Location = new System.Drawing.Point(244, 5);
            this.pageSizeCom.Name = "pageSizeCom";
            this.pageSizeCom.Size = new System.Drawing.Size(43, 20);
            this.pageSizeCom.TabIndex = 9;
            this.pageSizeCom.SelectedIndexChanged += new System.EventHandler(this.pageSizeCom_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(300, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "共";
            // 
            // totalPageTxt
            // 
            this.totalPageTxt.Enabled = false;
            this.totalPageTxt.Location = new System.Drawing.Point(318, 4);
            this.totalPageTxt.Name = "totalPageTxt";
            this.totalPageTxt.Size = new System.Drawing.Size(42, 21);
            this.totalPageTxt.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(364, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "页";
            // 
            // firstPageBtn
            // 
            this.firstPageBtn.BackColor = System.Drawing.Color.Transparent;
            this.firstPageBtn.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.first_page;
            this.firstPageBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.firstPageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.firstPageBtn.Location = new System.Drawing.Point(5, 6);
            this.firstPageBtn.Name = "firstPageBtn";
            this.firstPageBtn.Size = new System.Drawing.Size(25, 20);
            this.firstPageBtn.TabIndex = 4;
            this.firstPageBtn.UseVisualStyleBackColor = false;
            this.firstPageBtn.Click += new System.EventHandler(this.firstPageBtn_Click);
            // 
            // lastPageBtn
            // 
            this.lastPageBtn.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.page_last;
            this.lastPageBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lastPageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lastPageBtn.Location = new System.Drawing.Point(180, 6);
            this.lastPageBtn.Name = "lastPageBtn";
            this.lastPageBtn.Size = new System.Drawing.Size(25, 20);
            this.lastPageBtn.TabIndex = 3;
            this.lastPageBtn.UseVisualStyleBackColor = true;
            this.lastPageBtn.Click += new System.EventHandler(this.lastPageBtn_Click);
            // 
            // prePageBtn
            // 
            this.prePageBtn.BackColor = System.Drawing.Color.Transparent;
            this.prePageBtn.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.pre_page;
            this.prePageBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.prePageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.prePageBtn.Location = new System.Drawing.Point(32, 6);
            this.prePageBtn.Name = "prePageBtn";
            this.prePageBtn.Size = new System.Drawing.Size(25, 20);
            this.prePageBtn.TabIndex = 2;
            this.prePageBtn.UseVisualStyleBackColor = false;
            this.prePageBtn.Click += new System.EventHandler(this.prePageBtn_Click);
            // 
            // nextPageBtn
            // 
            this.nextPageBtn.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.next_page;
            this.nextPageBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.nextPageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextPageBtn.Location = new System.Drawing.Point(153, 6);
            this.nextPageBtn.Name = "nextPageBtn";
            this.nextPageBtn.Size = new System.Drawing.Size(25, 20);
            this.nextPageBtn.TabIndex = 1;
            this.nextPageBtn.UseVisualStyleBackColor = true;
            this.nextPageBtn.Click += new System.EventHandler(this.nextPageBtn_Click);
            // 
            // Paging
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.totalPageTxt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pageSizeCom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.currentPageTxt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.firstPageBtn);
            this.Controls.Add(this.lastPageBtn);
            this.Controls.Add(this.prePageBtn);
            this.Controls.Add(this.nextPageBtn);
            this.Name = "Paging";
            this.Size = new System.Drawing.Size(392, 29);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
