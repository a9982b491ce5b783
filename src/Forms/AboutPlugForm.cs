/*
 * Shows the plugin's about page. The constructor fills the version, user id and publish date
 * labels from Cache. The click handlers open the disclaimer dialog, open configured URLs, copy the
 * user id, or run the update check. The return icon switches MainForm back to the import model
 * view. InitializeComponent must run before any label text is set, because it creates the
 * controls.
 */
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model.Enumable;
using sw_fa_prod_selector_online.UI.Extend;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sw_fa_prod_selector_online.UI.Forms
{
	public class AboutPlugForm : Form
	{
		private IContainer components;
		private Panel panel1;
		private PictureBox returnBtn;
		private Label label1;
		private Button updateBtn;
		private Label pubDateLbl;
		private Label publishDateLbl;
		private Label currentVersion;
		private Label label2;
		private Label label4;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private Label label9;
		private Label label6;
		private Label label5;
		private Label label7;
		private Label label8;
		private Label label10;
		private Panel panel2;
		private Panel panel3;
		private Label code;
		private Label version2;
		private ToolTip toolTip1;

		public AboutPlugForm()
		{
			InitializeComponent();
			version2.Text = "v" + Cache.Version;
			code.Text = Cache.UserId;
			// The publish date appears only when the cached record has a non-blank CreateTime;
			// Convert.ToDateTime throws if that text cannot be parsed as a date. Otherwise only
			// the caption label is hidden, and pubDateLbl stays empty.
			if (!string.IsNullOrWhiteSpace(Cache.PublishRecord?.CreateTime))
			{
				DateTime dateTime = Convert.ToDateTime(Cache.PublishRecord.CreateTime);
				pubDateLbl.Text = dateTime.ToString("yyyy-MM-dd");
			}
			else
			{
				publishDateLbl.Visible = false;
			}
			// Falls back to 1.0.0 when no record or no version string is cached.
			currentVersion.Text = string.IsNullOrWhiteSpace(Cache.PublishRecord?.Version) ? "1.0.0" : Cache.PublishRecord.Version;
		}

		private void returnBtn_Click(object sender, EventArgs e)
		{
			MainForm.mainForm.Show(FormType.ImportModelForm);
		}

		private void label5_Click(object sender, EventArgs e)
		{
			using (DisclaimersForm disclaimersForm = new DisclaimersForm())
			{
				disclaimersForm.ShowDialog();
			}
		}

		private void label6_Click(object sender, EventArgs e)
		{
			string config = CommonHelper.GetConfig(ConfigType.OfficialUrl);
			// A blank or missing URL setting makes the click do nothing.
			if (!string.IsNullOrWhiteSpace(config))
			{
				System.Diagnostics.Process.Start(config);
			}
		}

		private void label10_Click(object sender, EventArgs e)
		{
			string config = CommonHelper.GetConfig(ConfigType.ServiceUrl);
			if (!string.IsNullOrWhiteSpace(config))
			{
				System.Diagnostics.Process.Start(config);
			}
		}

		private void code_Click(object sender, EventArgs e)
		{
			Clipboard.SetText(code.Text);
		}

		private void code_MouseEnter(object sender, EventArgs e)
		{
			// The tooltip is set again on each hover, so it always shows the current label text.
			toolTip1.SetToolTip(code, "点击可复制：" + code.Text);
		}

		private void updateBtn_Click(object sender, EventArgs e)
		{
			// The up-to-date message appears only when GetUpdate returns false.
			if (!CheckUpdate.GetUpdate())
			{
				// A topmost owner form keeps the message box above other windows, and it is
				// disposed once the box closes.
				using (Form form = new Form { TopMost = true, StartPosition = FormStartPosition.CenterParent })
				{
					MessageBox.Show(form, "当前已是最新版本!");
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutPlugForm));
			panel1 = new Panel();
			returnBtn = new PictureBox();
			label1 = new Label();
			updateBtn = new Button();
			pubDateLbl = new Label();
			publishDateLbl = new Label();
			currentVersion = new Label();
			label2 = new Label();
			label4 = new Label();
			pictureBox1 = new PictureBox();
			pictureBox2 = new PictureBox();
			label9 = new Label();
			label6 = new Label();
			label5 = new Label();
			label7 = new Label();
			label8 = new Label();
			label10 = new Label();
			panel2 = new Panel();
			panel3 = new Panel();
			code = new Label();
			version2 = new Label();
			toolTip1 = new ToolTip(components);
			panel1.SuspendLayout();
			((ISupportInitialize)returnBtn).BeginInit();
			((ISupportInitialize)pictureBox1).BeginInit();
			((ISupportInitialize)pictureBox2).BeginInit();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			SuspendLayout();
			// panel1
			panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			panel1.BackColor = Color.WhiteSmoke;
			panel1.Controls.Add(returnBtn);
			panel1.Controls.Add(label1);
			panel1.Location = new Point(-3, 8);
			panel1.Name = "panel1";
			panel1.Size = new Size(549, 26);
			panel1.TabIndex = 10;
			// returnBtn
			returnBtn.BackgroundImage = Properties.Resources.ic_back;
			returnBtn.BackgroundImageLayout = ImageLayout.Zoom;
			returnBtn.Cursor = Cursors.Hand;
			returnBtn.Location = new Point(10, 4);
			returnBtn.Name = "returnBtn";
			returnBtn.Size = new Size(20, 20);
			returnBtn.TabIndex = 2;
			returnBtn.TabStop = false;
			returnBtn.Click += new EventHandler(returnBtn_Click);
			// label1
			label1.AutoSize = true;
			label1.Font = new Font("微软雅黑", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
			label1.Location = new Point(32, 5);
			label1.Name = "label1";
			label1.Size = new Size(61, 19);
			label1.TabIndex = 0;
			label1.Text = "关于插件";
			// updateBtn
			updateBtn.Anchor = AnchorStyles.Top;
			updateBtn.Cursor = Cursors.Hand;
			updateBtn.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			updateBtn.Location = new Point(82, 440);
			updateBtn.MinimumSize = new Size(371, 32);
			updateBtn.Name = "updateBtn";
			updateBtn.Size = new Size(371, 32);
			updateBtn.TabIndex = 17;
			updateBtn.Text = "版本更新";
			updateBtn.UseVisualStyleBackColor = true;
			updateBtn.Click += new EventHandler(updateBtn_Click);
			// pubDateLbl
			pubDateLbl.Anchor = AnchorStyles.Top;
			pubDateLbl.ForeColor = Color.DimGray;
			pubDateLbl.Location = new Point(123, 43);
			pubDateLbl.MaximumSize = new Size(75, 17);
			pubDateLbl.MinimumSize = new Size(75, 17);
			pubDateLbl.Name = "pubDateLbl";
			pubDateLbl.Size = new Size(75, 17);
			pubDateLbl.TabIndex = 16;
			pubDateLbl.TextAlign = ContentAlignment.MiddleCenter;
			// publishDateLbl
			publishDateLbl.Anchor = AnchorStyles.Top;
			publishDateLbl.ForeColor = Color.DimGray;
			publishDateLbl.Location = new Point(51, 43);
			publishDateLbl.MaximumSize = new Size(75, 17);
			publishDateLbl.MinimumSize = new Size(75, 17);
			publishDateLbl.Name = "publishDateLbl";
			publishDateLbl.Size = new Size(75, 17);
			publishDateLbl.TabIndex = 15;
			publishDateLbl.Text = "发布日期：";
			publishDateLbl.TextAlign = ContentAlignment.MiddleCenter;
			// currentVersion
			currentVersion.Anchor = AnchorStyles.Top;
			currentVersion.ForeColor = Color.DimGray;
			currentVersion.Location = new Point(126, 15);
			currentVersion.MaximumSize = new Size(68, 17);
			currentVersion.MinimumSize = new Size(68, 17);
			currentVersion.Name = "currentVersion";
			currentVersion.Size = new Size(68, 17);
			currentVersion.TabIndex = 14;
			currentVersion.TextAlign = ContentAlignment.MiddleCenter;
			// label2
			label2.Anchor = AnchorStyles.Top;
			label2.ForeColor = Color.DimGray;
			label2.Location = new Point(63, 15);
			label2.MaximumSize = new Size(68, 17);
			label2.MinimumSize = new Size(68, 17);
			label2.Name = "label2";
			label2.Size = new Size(68, 17);
			label2.TabIndex = 13;
			label2.Text = "当前版本：";
			label2.TextAlign = ContentAlignment.MiddleCenter;
			// label4
			label4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			label4.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			label4.ForeColor = Color.DimGray;
			label4.Location = new Point(131, 303);
			label4.MinimumSize = new Size(272, 22);
			label4.Name = "label4";
			label4.Size = new Size(272, 22);
			label4.TabIndex = 12;
			label4.Text = "示例科技 Forface 3D Cloud 选型插件";
			label4.TextAlign = ContentAlignment.MiddleCenter;
			// pictureBox1
			pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			pictureBox1.BackgroundImage = (Image)resources.GetObject("pictureBox1.BackgroundImage");
			pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
			pictureBox1.InitialImage = null;
			pictureBox1.Location = new Point(138, 113);
			pictureBox1.MinimumSize = new Size(258, 158);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(258, 158);
			pictureBox1.TabIndex = 11;
			pictureBox1.TabStop = false;
			// pictureBox2
			pictureBox2.Anchor = AnchorStyles.Top;
			pictureBox2.BackgroundImage = (Image)resources.GetObject("pictureBox2.BackgroundImage");
			pictureBox2.BackgroundImageLayout = ImageLayout.Zoom;
			pictureBox2.Location = new Point(29, 37);
			pictureBox2.MaximumSize = new Size(16, 16);
			pictureBox2.MinimumSize = new Size(16, 16);
			pictureBox2.Name = "pictureBox2";
			pictureBox2.Size = new Size(16, 16);
			pictureBox2.TabIndex = 20;
			pictureBox2.TabStop = false;
			// label9
			label9.Anchor = AnchorStyles.Top;
			label9.ForeColor = Color.DimGray;
			label9.Location = new Point(44, 37);
			label9.MinimumSize = new Size(193, 17);
			label9.Name = "label9";
			label9.Size = new Size(216, 17);
			label9.TabIndex = 19;
			label9.Text = "2023-2024 vendor.example 版权所有";
			label9.TextAlign = ContentAlignment.MiddleCenter;
			// label6
			label6.Anchor = AnchorStyles.Top;
			label6.Cursor = Cursors.Hand;
			label6.ForeColor = Color.DimGray;
			label6.Location = new Point(82, 11);
			label6.MinimumSize = new Size(109, 17);
			label6.Name = "label6";
			label6.Size = new Size(109, 17);
			label6.TabIndex = 18;
			label6.Text = "Forface 3D Cloud";
			label6.TextAlign = ContentAlignment.MiddleCenter;
			label6.Click += new EventHandler(label6_Click);
			// label5
			label5.Anchor = AnchorStyles.Top;
			label5.AutoSize = true;
			label5.Cursor = Cursors.Hand;
			label5.ForeColor = Color.DimGray;
			label5.Location = new Point(20, 11);
			label5.Name = "label5";
			label5.Size = new Size(53, 12);
			label5.TabIndex = 21;
			label5.Text = "免责声明";
			label5.TextAlign = ContentAlignment.MiddleCenter;
			label5.Click += new EventHandler(label5_Click);
			// label7
			label7.Anchor = AnchorStyles.Top;
			label7.AutoSize = true;
			label7.ForeColor = Color.DimGray;
			label7.Location = new Point(73, 11);
			label7.Name = "label7";
			label7.Size = new Size(11, 12);
			label7.TabIndex = 22;
			label7.Text = "|";
			label7.TextAlign = ContentAlignment.MiddleCenter;
			// label8
			label8.Anchor = AnchorStyles.Top;
			label8.AutoSize = true;
			label8.ForeColor = Color.DimGray;
			label8.Location = new Point(188, 11);
			label8.Name = "label8";
			label8.Size = new Size(11, 12);
			label8.TabIndex = 23;
			label8.Text = "|";
			label8.TextAlign = ContentAlignment.MiddleCenter;
			// label10
			label10.Anchor = AnchorStyles.Top;
			label10.AutoSize = true;
			label10.Cursor = Cursors.Hand;
			label10.ForeColor = Color.DimGray;
			label10.Location = new Point(198, 11);
			label10.Name = "label10";
			label10.Size = new Size(53, 12);
			label10.TabIndex = 24;
			label10.Text = "服务条款";
			label10.TextAlign = ContentAlignment.MiddleCenter;
			label10.Click += new EventHandler(label10_Click);
			// panel2
			panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			panel2.Controls.Add(currentVersion);
			panel2.Controls.Add(label2);
			panel2.Controls.Add(publishDateLbl);
			panel2.Controls.Add(pubDateLbl);
			panel2.Location = new Point(138, 345);
			panel2.Name = "panel2";
			panel2.Size = new Size(258, 76);
			panel2.TabIndex = 25;
			// panel3
			panel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			panel3.Controls.Add(label6);
			panel3.Controls.Add(label9);
			panel3.Controls.Add(label10);
			panel3.Controls.Add(pictureBox2);
			panel3.Controls.Add(label8);
			panel3.Controls.Add(label5);
			panel3.Controls.Add(label7);
			panel3.Location = new Point(135, 487);
			panel3.Name = "panel3";
			panel3.Size = new Size(261, 85);
			panel3.TabIndex = 26;
			// code
			code.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			code.AutoSize = true;
			code.Cursor = Cursors.Hand;
			code.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			code.ForeColor = SystemColors.AppWorkspace;
			code.Location = new Point(17, 759);
			code.Name = "code";
			code.Size = new Size(0, 17);
			code.TabIndex = 27;
			code.Click += new EventHandler(code_Click);
			code.MouseEnter += new EventHandler(code_MouseEnter);
			// version2
			version2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			version2.AutoSize = true;
			version2.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			version2.ForeColor = SystemColors.AppWorkspace;
			version2.Location = new Point(458, 759);
			version2.Name = "version2";
			version2.Size = new Size(0, 17);
			version2.TabIndex = 27;
			// AboutPlugForm
			AutoScaleMode = AutoScaleMode.None;
			AutoScroll = true;
			BackColor = Color.White;
			ClientSize = new Size(544, 783);
			Controls.Add(version2);
			Controls.Add(code);
			Controls.Add(panel3);
			Controls.Add(panel2);
			Controls.Add(updateBtn);
			Controls.Add(label4);
			Controls.Add(pictureBox1);
			Controls.Add(panel1);
			FormBorderStyle = FormBorderStyle.None;
			Name = "AboutPlugForm";
			Text = "AboutPlugForm";
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			((ISupportInitialize)returnBtn).EndInit();
			((ISupportInitialize)pictureBox1).EndInit();
			((ISupportInitialize)pictureBox2).EndInit();
			panel2.ResumeLayout(false);
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
