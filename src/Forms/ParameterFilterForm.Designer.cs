namespace sw_fa_prod_selector_online.UI.Forms
{
    partial class ParameterFilterForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterFilterForm));
            this.productNameLbl = new System.Windows.Forms.Label();
            this.productNameTip = new System.Windows.Forms.ToolTip(this.components);
            this.downLoadZIP = new System.Windows.Forms.Button();
            this.preViewPdfBtn = new System.Windows.Forms.Button();
            this.errorLbl = new System.Windows.Forms.Label();
            this.errTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelBtn = new System.Windows.Forms.Panel();
            this.saveASBtn = new System.Windows.Forms.Button();
            this.preViewBtn = new System.Windows.Forms.Button();
            this.insertBtn = new System.Windows.Forms.Button();
            this.patternCopyTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.modelCollectPic = new System.Windows.Forms.PictureBox();
            this.collectPic = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.patternLbl = new System.Windows.Forms.Label();
            this.linkAddrLbl = new System.Windows.Forms.Label();
            this.brandNameTxt = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.patternTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.clearAllBtn = new System.Windows.Forms.Label();
            this.progressBarTxt = new System.Windows.Forms.Label();
            this.progressBar = new sw_fa_prod_selector_online.UI.Component.AimProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.totalCountLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.parameterListBtn = new System.Windows.Forms.Button();
            this.panelBottom.SuspendLayout();
            this.panelBtn.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modelCollectPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectPic)).BeginInit();
            this.panelCenter.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // productNameLbl
            // 
            this.productNameLbl.AutoSize = true;
            this.productNameLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productNameLbl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.productNameLbl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.productNameLbl.Location = new System.Drawing.Point(4, 9);
            this.productNameLbl.Name = "productNameLbl";
            this.productNameLbl.Size = new System.Drawing.Size(0, 22);
            this.productNameLbl.TabIndex = 15;
            this.productNameLbl.Click += new System.EventHandler(this.productNameLbl_Click);
            this.productNameLbl.MouseEnter += new System.EventHandler(this.productNameLbl_MouseEnter);
            // 
            // productNameTip
            // 
            this.productNameTip.AutomaticDelay = 300;
            this.productNameTip.ShowAlways = true;
            // 
            // downLoadZIP
            // 
            this.downLoadZIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.downLoadZIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.downLoadZIP.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.downLoadZIP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.downLoadZIP.Location = new System.Drawing.Point(459, 61);
            this.downLoadZIP.Name = "downLoadZIP";
            this.downLoadZIP.Size = new System.Drawing.Size(64, 24);
            this.downLoadZIP.TabIndex = 17;
            this.downLoadZIP.Text = "下载附件";
            this.downLoadZIP.UseVisualStyleBackColor = true;
            this.downLoadZIP.Click += new System.EventHandler(this.downLoadZIP_Click);
            // 
            // preViewPdfBtn
            // 
            this.preViewPdfBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.preViewPdfBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.preViewPdfBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.preViewPdfBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.preViewPdfBtn.Location = new System.Drawing.Point(459, 26);
            this.preViewPdfBtn.Name = "preViewPdfBtn";
            this.preViewPdfBtn.Size = new System.Drawing.Size(64, 24);
            this.preViewPdfBtn.TabIndex = 16;
            this.preViewPdfBtn.Text = "预览图档";
            this.preViewPdfBtn.UseVisualStyleBackColor = true;
            this.preViewPdfBtn.Click += new System.EventHandler(this.preViewPdfBtn_Click);
            // 
            // errorLbl
            // 
            this.errorLbl.AutoEllipsis = true;
            this.errorLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.errorLbl.ForeColor = System.Drawing.Color.Red;
            this.errorLbl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.errorLbl.Location = new System.Drawing.Point(6, 15);
            this.errorLbl.Name = "errorLbl";
            this.errorLbl.Size = new System.Drawing.Size(283, 27);
            this.errorLbl.TabIndex = 18;
            this.errorLbl.MouseEnter += new System.EventHandler(this.errorLbl_MouseEnter);
            // 
            // errTip
            // 
            this.errTip.AutomaticDelay = 300;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panelBottom.Controls.Add(this.panelBtn);
            this.panelBottom.Controls.Add(this.errorLbl);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 724);
            this.panelBottom.MaximumSize = new System.Drawing.Size(0, 46);
            this.panelBottom.MinimumSize = new System.Drawing.Size(0, 46);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(540, 46);
            this.panelBottom.TabIndex = 24;
            // 
            // panelBtn
            // 
            this.panelBtn.Controls.Add(this.saveASBtn);
            this.panelBtn.Controls.Add(this.preViewBtn);
            this.panelBtn.Controls.Add(this.insertBtn);
            this.panelBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelBtn.Location = new System.Drawing.Point(295, 0);
            this.panelBtn.Name = "panelBtn";
            this.panelBtn.Size = new System.Drawing.Size(245, 46);
            this.panelBtn.TabIndex = 19;
            // 
            // saveASBtn
            // 
            this.saveASBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveASBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.saveASBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveASBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.saveASBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.saveASBtn.Image = ((System.Drawing.Image)(resources.GetObject("saveASBtn.Image")));
            this.saveASBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.saveASBtn.Location = new System.Drawing.Point(167, 7);
            this.saveASBtn.Name = "saveASBtn";
            this.saveASBtn.Size = new System.Drawing.Size(68, 32);
            this.saveASBtn.TabIndex = 14;
            this.saveASBtn.Text = "   保存";
            this.saveASBtn.UseVisualStyleBackColor = true;
            this.saveASBtn.Click += new System.EventHandler(this.saveASBtn_Click);
            // 
            // preViewBtn
            // 
            this.preViewBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.preViewBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.preViewBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.preViewBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.preViewBtn.Image = ((System.Drawing.Image)(resources.GetObject("preViewBtn.Image")));
            this.preViewBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.preViewBtn.Location = new System.Drawing.Point(19, 7);
            this.preViewBtn.Name = "preViewBtn";
            this.preViewBtn.Size = new System.Drawing.Size(68, 32);
            this.preViewBtn.TabIndex = 12;
            this.preViewBtn.Text = "   预览";
            this.preViewBtn.UseVisualStyleBackColor = true;
            this.preViewBtn.Click += new System.EventHandler(this.preViewBtn_Click);
            // 
            // insertBtn
            // 
            this.insertBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.insertBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.insertBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.insertBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.insertBtn.Image = ((System.Drawing.Image)(resources.GetObject("insertBtn.Image")));
            this.insertBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.insertBtn.Location = new System.Drawing.Point(93, 7);
            this.insertBtn.Name = "insertBtn";
            this.insertBtn.Size = new System.Drawing.Size(68, 32);
            this.insertBtn.TabIndex = 13;
            this.insertBtn.Text = "    插入";
            this.insertBtn.UseVisualStyleBackColor = true;
            this.insertBtn.Click += new System.EventHandler(this.insertBtn_Click);
            // 
            // patternCopyTip
            // 
            this.patternCopyTip.ShowAlways = true;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.modelCollectPic);
            this.panelTop.Controls.Add(this.collectPic);
            this.panelTop.Controls.Add(this.productNameLbl);
            this.panelTop.Controls.Add(this.label3);
            this.panelTop.Controls.Add(this.patternLbl);
            this.panelTop.Controls.Add(this.downLoadZIP);
            this.panelTop.Controls.Add(this.preViewPdfBtn);
            this.panelTop.Controls.Add(this.linkAddrLbl);
            this.panelTop.Controls.Add(this.brandNameTxt);
            this.panelTop.Controls.Add(this.label5);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(540, 101);
            this.panelTop.TabIndex = 23;
            // 
            // modelCollectPic
            // 
            this.modelCollectPic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.modelCollectPic.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.model_cancel_collect;
            this.modelCollectPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.modelCollectPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.modelCollectPic.Location = new System.Drawing.Point(290, 10);
            this.modelCollectPic.Name = "modelCollectPic";
            this.modelCollectPic.Size = new System.Drawing.Size(20, 20);
            this.modelCollectPic.TabIndex = 19;
            this.modelCollectPic.TabStop = false;
            this.modelCollectPic.Click += new System.EventHandler(this.modelCollectPic_Click);
            // 
            // collectPic
            // 
            this.collectPic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.collectPic.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.cancel_collection;
            this.collectPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.collectPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.collectPic.Location = new System.Drawing.Point(264, 9);
            this.collectPic.Name = "collectPic";
            this.collectPic.Size = new System.Drawing.Size(22, 22);
            this.collectPic.TabIndex = 18;
            this.collectPic.TabStop = false;
            this.collectPic.Click += new System.EventHandler(this.collectPic_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(6, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 19);
            this.label3.TabIndex = 5;
            this.label3.Text = "品牌：";
            // 
            // patternLbl
            // 
            this.patternLbl.AutoSize = true;
            this.patternLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.patternLbl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.patternLbl.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.patternLbl.Location = new System.Drawing.Point(77, 66);
            this.patternLbl.Name = "patternLbl";
            this.patternLbl.Size = new System.Drawing.Size(0, 19);
            this.patternLbl.TabIndex = 8;
            this.patternLbl.Click += new System.EventHandler(this.patternLbl_Click);
            this.patternLbl.MouseEnter += new System.EventHandler(this.patternLbl_MouseEnter);
            // 
            // linkAddrLbl
            // 
            this.linkAddrLbl.AutoSize = true;
            this.linkAddrLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkAddrLbl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkAddrLbl.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.linkAddrLbl.Location = new System.Drawing.Point(188, 11);
            this.linkAddrLbl.Name = "linkAddrLbl";
            this.linkAddrLbl.Size = new System.Drawing.Size(75, 19);
            this.linkAddrLbl.TabIndex = 2;
            this.linkAddrLbl.Text = "商品详情 >";
            this.linkAddrLbl.Click += new System.EventHandler(this.linkAddrLbl_Click);
            // 
            // brandNameTxt
            // 
            this.brandNameTxt.AutoSize = true;
            this.brandNameTxt.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.brandNameTxt.ForeColor = System.Drawing.Color.DimGray;
            this.brandNameTxt.Location = new System.Drawing.Point(50, 38);
            this.brandNameTxt.Name = "brandNameTxt";
            this.brandNameTxt.Size = new System.Drawing.Size(22, 19);
            this.brandNameTxt.TabIndex = 6;
            this.brandNameTxt.Text = "无";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(5, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 19);
            this.label5.TabIndex = 7;
            this.label5.Text = "产品型号：";
            // 
            // panelCenter
            // 
            this.panelCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCenter.Controls.Add(this.patternTableLayoutPanel);
            this.panelCenter.Controls.Add(this.panel4);
            this.panelCenter.Controls.Add(this.panel2);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(0, 101);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(540, 623);
            this.panelCenter.TabIndex = 25;
            // 
            // patternTableLayoutPanel
            // 
            this.patternTableLayoutPanel.AutoScroll = true;
            this.patternTableLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            this.patternTableLayoutPanel.ColumnCount = 2;
            this.patternTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.88512F));
            this.patternTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 69.11488F));
            this.patternTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.patternTableLayoutPanel.Location = new System.Drawing.Point(0, 72);
            this.patternTableLayoutPanel.Name = "patternTableLayoutPanel";
            this.patternTableLayoutPanel.RowCount = 12;
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.patternTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.patternTableLayoutPanel.Size = new System.Drawing.Size(538, 549);
            this.patternTableLayoutPanel.TabIndex = 5;
            this.patternTableLayoutPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.patternTableLayoutPanel_MouseWheel);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.clearAllBtn);
            this.panel4.Controls.Add(this.progressBarTxt);
            this.panel4.Controls.Add(this.progressBar);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.totalCountLbl);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 34);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(538, 38);
            this.panel4.TabIndex = 4;
            // 
            // clearAllBtn
            // 
            this.clearAllBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.clearAllBtn.AutoSize = true;
            this.clearAllBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clearAllBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.clearAllBtn.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.clearAllBtn.Location = new System.Drawing.Point(473, 10);
            this.clearAllBtn.Name = "clearAllBtn";
            this.clearAllBtn.Size = new System.Drawing.Size(56, 17);
            this.clearAllBtn.TabIndex = 5;
            this.clearAllBtn.Text = "清除所有";
            this.clearAllBtn.Click += new System.EventHandler(this.clearAllBtn_Click);
            // 
            // progressBarTxt
            // 
            this.progressBarTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarTxt.AutoSize = true;
            this.progressBarTxt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.progressBarTxt.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.progressBarTxt.Location = new System.Drawing.Point(407, 10);
            this.progressBarTxt.Name = "progressBarTxt";
            this.progressBarTxt.Size = new System.Drawing.Size(0, 17);
            this.progressBarTxt.TabIndex = 4;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(157, 9);
            this.progressBar.MaximumSize = new System.Drawing.Size(1200, 17);
            this.progressBar.MinimumSize = new System.Drawing.Size(230, 17);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(230, 17);
            this.progressBar.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(80, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "个备选型号";
            // 
            // totalCountLbl
            // 
            this.totalCountLbl.AutoSize = true;
            this.totalCountLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.totalCountLbl.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.totalCountLbl.Location = new System.Drawing.Point(51, 10);
            this.totalCountLbl.Name = "totalCountLbl";
            this.totalCountLbl.Size = new System.Drawing.Size(15, 17);
            this.totalCountLbl.TabIndex = 1;
            this.totalCountLbl.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "共有";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.parameterListBtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(538, 34);
            this.panel2.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label8.Location = new System.Drawing.Point(8, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 19);
            this.label8.TabIndex = 0;
            this.label8.Text = "参数筛选器";
            // 
            // parameterListBtn
            // 
            this.parameterListBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.parameterListBtn.BackColor = System.Drawing.Color.Transparent;
            this.parameterListBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.parameterListBtn.FlatAppearance.BorderSize = 0;
            this.parameterListBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.parameterListBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.parameterListBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.parameterListBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.parameterListBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.parameterListBtn.Image = ((System.Drawing.Image)(resources.GetObject("parameterListBtn.Image")));
            this.parameterListBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.parameterListBtn.Location = new System.Drawing.Point(455, 4);
            this.parameterListBtn.Name = "parameterListBtn";
            this.parameterListBtn.Size = new System.Drawing.Size(70, 24);
            this.parameterListBtn.TabIndex = 1;
            this.parameterListBtn.Text = "    参数表";
            this.parameterListBtn.UseVisualStyleBackColor = false;
            this.parameterListBtn.Click += new System.EventHandler(this.parameterListBtn_Click);
            // 
            // ParameterFilterForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(540, 770);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ParameterFilterForm";
            this.Text = "ParameterFilterForm";
            this.panelBottom.ResumeLayout(false);
            this.panelBtn.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modelCollectPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectPic)).EndInit();
            this.panelCenter.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Button saveASBtn;
        private System.Windows.Forms.Label productNameLbl;
        private System.Windows.Forms.Button preViewBtn;
        private System.Windows.Forms.Button insertBtn;
        private System.Windows.Forms.ToolTip productNameTip;
        private System.Windows.Forms.Button downLoadZIP;
        private System.Windows.Forms.Button preViewPdfBtn;
        private System.Windows.Forms.Label errorLbl;
        private System.Windows.Forms.ToolTip errTip;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelBtn;
        private System.Windows.Forms.ToolTip patternCopyTip;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label patternLbl;
        private System.Windows.Forms.Label linkAddrLbl;
        private System.Windows.Forms.Label brandNameTxt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.TableLayoutPanel patternTableLayoutPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button parameterListBtn;
        private System.Windows.Forms.PictureBox collectPic;
        private System.Windows.Forms.PictureBox modelCollectPic;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label totalCountLbl;
        private System.Windows.Forms.Label label2;
        private Component.AimProgressBar progressBar;
        private System.Windows.Forms.Label clearAllBtn;
        private System.Windows.Forms.Label progressBarTxt;
    }
}
