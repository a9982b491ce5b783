/*
 * Builds the plug-in's small dialog windows in code, each laying out its own controls in its
 * constructor. Sign-in sends the account and password through APICheck; when the answer yields a
 * user object, it stores the token and user id in Cache and closes with OK, and otherwise leaves
 * the server's message on the form. The PDF and attachment windows download through
 * APIHelper.DownLoadModelAsync, report the saved path or a failure in a label, and log errors with
 * LogHelper. The parameter table reads Cache.ProductSelectionRes rather than fetching anything, so
 * that selection must be loaded before the table is built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.UI.Component;

namespace sw_fa_prod_selector_online.UI.Forms
{
    /// <summary>
    /// The disclaimer and a close button.
    /// </summary>
    public class DisclaimersForm : Form
    {
        public DisclaimersForm()
        {
            Text = "免责声明";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            var closeBtn = new Button { Name = "closeBtn", Text = "关闭", Dock = DockStyle.Bottom, Height = 30 };
            closeBtn.Click += (s, e) => Close();
            Controls.Add(new Label
            {
                Name = "disclaimerLbl",
                Dock = DockStyle.Fill,
                Padding = new Padding(12),
                Text = "本插件提供的产品数据、型号及三维模型仅供选型参考，实际规格以厂家发布的资料为准。"
                    + "因使用本插件数据或模型造成的任何直接或间接损失，插件提供方不承担责任。"
            });
            // Added after the filling label so it is docked first and keeps its strip at the
            // bottom, while the label takes the rest.
            Controls.Add(closeBtn);
        }
    }

    /// <summary>
    /// Sign-in: on success the server's token, user id and login state go into Cache.
    /// </summary>
    public class Login2 : Form
    {
        private readonly TextBox accountTxt = new TextBox { Name = "accountTxt", Location = new Point(80, 20), Size = new Size(200, 23) };
        private readonly TextBox passwordTxt = new TextBox { Name = "passwordTxt", Location = new Point(80, 55), Size = new Size(200, 23), PasswordChar = '*' };
        private readonly Button loginBtn = new Button { Name = "loginBtn", Text = "登录", Location = new Point(80, 90), Size = new Size(200, 28) };
        /// <summary>
        /// Shows either the local prompt for empty fields or the message the server sent back with
        /// a failed sign-in.
        /// </summary>
        private readonly Label msgLbl = new Label { Name = "msgLbl", Location = new Point(20, 125), Size = new Size(260, 20), ForeColor = Color.Red };

        public Login2()
        {
            Text = "登录";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 155);
            Controls.Add(new Label { Text = "账号", Location = new Point(20, 23), AutoSize = true });
            Controls.Add(new Label { Text = "密码", Location = new Point(20, 58), AutoSize = true });
            Controls.AddRange(new Control[] { accountTxt, passwordTxt, loginBtn, msgLbl });
            // Pressing Enter in either box clicks the sign-in button.
            AcceptButton = loginBtn;
            loginBtn.Click += loginBtn_Click;
        }

        private async void loginBtn_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, so no request is sent until both fields hold
            // text.
            if (string.IsNullOrWhiteSpace(accountTxt.Text) || string.IsNullOrWhiteSpace(passwordTxt.Text))
            {
                msgLbl.Text = "请输入账号和密码";
                return;
            }
            // Disabled while the request is awaited, so a second click cannot send another sign-in
            // at the same time.
            loginBtn.Enabled = false;
            // The account is trimmed, but the password is sent exactly as typed, spaces included.
            ResDatas res = await APICheck.CheckLogAsync(APIConst.Login, new { account = accountTxt.Text.Trim(), password = passwordTxt.Text });
            loginBtn.Enabled = true;
            var user = APITools.GetModel<Newtonsoft.Json.Linq.JObject>(res);
            // A null model means the answer held no user, so the form stays open and shows why.
            if (user == null)
            {
                msgLbl.Text = res.msg;
                return;
            }
            Cache.Token = (string)user["token"];
            Cache.UserId = (string)user["userId"];
            Cache.Login = true;
            // Setting OK lets the code that called ShowDialog tell a successful sign-in from a
            // window that was just closed.
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// Downloads the product's PDF and hands it to the system's viewer; the window names the file
    /// it saved. Its Name is the product name, so an open one can be found and brought forward.
    /// </summary>
    public class PreviewPDFForm : Form
    {
        private readonly Label fileLbl = new Label { Name = "fileLbl", Dock = DockStyle.Fill, Text = "下载中..." };

        public PreviewPDFForm(string name, string pdfUrl)
        {
            Name = name;
            Text = name;
            Size = new Size(480, 160);
            Controls.Add(fileLbl);
            // The download starts only once the window is on screen, so the user sees the
            // downloading text while it runs.
            Shown += async (s, e) =>
            {
                string dir = Path.Combine(new ProgramPathHelper().GetProgramPath(), "Pdf");
                // The file keeps the last segment of the URL's path; for example, a URL whose path
                // ends in /docs/a.pdf is saved as a.pdf in the Pdf folder under the program path.
                string file = Path.Combine(dir, Path.GetFileName(new Uri(pdfUrl).LocalPath));
                try
                {
                    Directory.CreateDirectory(dir);
                    await APIHelper.DownLoadModelAsync(pdfUrl, file);
                    fileLbl.Text = file;
                    Process.Start(file);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(GetType().Name, "预览图档：" + pdfUrl, ex);
                    // If an earlier download left a file with this name, the failure text is not
                    // shown and the label keeps its current text.
                    if (!File.Exists(file))
                    {
                        fileLbl.Text = "下载失败";
                    }
                }
            };
        }
    }

    /// <summary>
    /// The product's attachments; the selected one downloads into the folder given.
    /// </summary>
    public class AttachmentForm : Form
    {
        /// <summary>
        /// Kept in the same order as the list box items, so a selected index can be used directly
        /// against it.
        /// </summary>
        private readonly List<AttachmentRes> attachments;
        private readonly TipListBox attachmentList = new TipListBox { Name = "attachmentList", Location = new Point(10, 10), Size = new Size(360, 120) };
        private readonly TextBox folderTxt = new TextBox { Name = "folderTxt", Location = new Point(10, 140), Size = new Size(280, 23) };
        private readonly Button browseBtn = new Button { Name = "browseBtn", Text = "浏览", Location = new Point(300, 139), Size = new Size(70, 25) };
        private readonly Button downloadBtn = new Button { Name = "downloadBtn", Text = "下载", Location = new Point(300, 170), Size = new Size(70, 25) };
        private readonly Label stateLbl = new Label { Name = "stateLbl", Location = new Point(10, 175), Size = new Size(280, 20) };

        public AttachmentForm(List<AttachmentRes> attachments)
        {
            this.attachments = attachments;
            Text = "下载附件";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 205);
            // Item i of the list box is the name of attachments[i]; the download handler relies on
            // this match.
            attachmentList.Items.AddRange(attachments.Select(x => (object)x.name).ToArray());
            folderTxt.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            browseBtn.Click += (s, e) =>
            {
                // The dialog opens at the folder currently in the box, and the using block
                // releases it when it closes.
                using (var dialog = new FolderBrowserDialog { SelectedPath = folderTxt.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        folderTxt.Text = dialog.SelectedPath;
                    }
                }
            };
            downloadBtn.Click += downloadBtn_Click;
            Controls.AddRange(new Control[] { attachmentList, folderTxt, browseBtn, downloadBtn, stateLbl });
        }

        private async void downloadBtn_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected.
            if (attachmentList.SelectedIndex < 0)
            {
                stateLbl.Text = "请选择附件";
                return;
            }
            AttachmentRes attachment = attachments[attachmentList.SelectedIndex];
            // Joins the folder text, which may also be typed by hand, with the attachment's own
            // name to give the target path.
            string file = Path.Combine(folderTxt.Text, attachment.name);
            try
            {
                stateLbl.Text = "下载中...";
                await APIHelper.DownLoadModelAsync(attachment.url, file);
                stateLbl.Text = "已保存：" + file;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(GetType().Name, "下载附件：" + attachment.url, ex);
                stateLbl.Text = "下载失败";
            }
        }
    }

    /// <summary>
    /// The parameter table: each candidate line of the product, its model number and each
    /// attribute's value.
    /// </summary>
    public class ParameterFilterListForm : Form
    {
        /// <summary>
        /// Builds the table from the selection held in Cache: one column for the model pattern,
        /// then one column per attribute in ascending sort order.
        /// </summary>
        public ParameterFilterListForm(string merchantId)
        {
            Text = "参数表";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(720, 400);
            var grid = new DataGridView
            {
                Name = "parameterGrid",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            ProductSelectionRes selection = Cache.ProductSelectionRes;
            List<ProductCodeAttributeRes> attributes = selection.productCodeAttributeList.OrderBy(x => x.sort).ToList();
            grid.Columns.Add("modelPattern", "型号");
            foreach (ProductCodeAttributeRes attribute in attributes)
            {
                // The attribute mark names the column and is also the key used to look up each
                // line's value.
                grid.Columns.Add(attribute.attributeMark, attribute.displayName);
            }
            foreach (CodePatterLineVO line in selection.codePatterLineVOList)
            {
                // Each row holds the pattern, then the values in column order; a missing mark or a
                // null dictionary gives an empty cell, e.g. with attributes A and B and values {A:
                // "10|20"}, the row is [pattern, "10|20", ""].
                grid.Rows.Add(new object[] { line.modelPattern }.Concat(attributes.Select(a =>
                    (object)(line.values != null && line.values.TryGetValue(a.attributeMark, out string v) ? v : ""))).ToArray());
            }
            Controls.Add(grid);
        }
    }
}
