using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using SolidWorks.Interop.sldworks;
using sw_fa_prod_selector_online.BLL;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Common.Extends;
using sw_fa_prod_selector_online.Common.Utils;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.Model.Enumable;

namespace sw_fa_prod_selector_online.UI.Forms
{
    /// <summary>
    /// The plug-in's main window: the top bar (search box and buttons) over the bottom panel that
    /// holds one screen at a time. Favourites and About take the place of both.
    /// </summary>
    public partial class MainForm : Form
    {
        public static MainForm mainForm;
        public static ISldWorks sldWorks;
        public string searchTxt = string.Empty;
        public string brandId = string.Empty;
        public string catalogId = string.Empty;

        /// <summary>
        /// Counts the calls that fill the bottom panel. A tree whose data is missing asks for
        /// another panel from inside its constructor; that nested call wins over the outer one.
        /// </summary>
        private int panelCalls = 0;
        /// <summary>
        /// The tree a product was opened from, for the back button.
        /// </summary>
        private BottomPanelOfMainFormType lastTree = BottomPanelOfMainFormType.Category;

        public MainForm()
        {
            InitializeComponent();
            mainForm = this;
            GetBottomPanelOfMainForm(BottomPanelOfMainFormType.Category, string.Empty);
        }

        public void GetBottomPanelOfMainForm(BottomPanelOfMainFormType type, string id, SearchData searchData = null)
        {
            switch (type)
            {
                case BottomPanelOfMainFormType.Home:
                    ShowInBottomPanel(() => null);
                    break;
                case BottomPanelOfMainFormType.Category:
                    lastTree = type;
                    ShowInBottomPanel(() => new BottomOfMainForm(RefleshType.Init));
                    break;
                case BottomPanelOfMainFormType.Catalog:
                    lastTree = type;
                    ShowInBottomPanel(() => new BottomOfMainForm2(RefleshType.Init));
                    break;
                default:
                    var form = (ParameterFilterForm)ShowInBottomPanel(() => new ParameterFilterForm(id, searchData));
                    form?.GetSelectionData(searchData);
                    break;
            }
        }

        /// <summary>
        /// Creates the screen and puts it into the bottom panel, unless a call made while it was
        /// being created has filled the panel already. Answers the screen shown, or null.
        /// </summary>
        private Form ShowInBottomPanel(Func<Form> create)
        {
            int call = ++panelCalls;
            Form form = create();
            if (call != panelCalls)
            {
                form?.Dispose();
                return null;
            }
            Show(FormType.InvokeSW);
            foreach (Control old in bottomPanel.Controls)
            {
                old.Dispose();
            }
            bottomPanel.Controls.Clear();
            if (form != null)
            {
                form.TopLevel = false;
                form.Dock = DockStyle.Fill;
                bottomPanel.Controls.Add(form);
                form.Show();
            }
            return form;
        }

        public void Show(FormType formType)
        {
            switch (formType)
            {
                case FormType.InvokeSW:
                case FormType.ImportModelForm:
                    pagePanel.Controls.Clear();
                    pagePanel.Visible = false;
                    topPanel.Visible = true;
                    bottomPanel.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Shows a page (favourites, About) in place of the selector page.
        /// </summary>
        private void ShowPage(Form page)
        {
            pagePanel.Controls.Clear();
            page.TopLevel = false;
            page.Dock = DockStyle.Fill;
            pagePanel.Controls.Add(page);
            topPanel.Visible = false;
            bottomPanel.Visible = false;
            pagePanel.Visible = true;
            page.Show();
        }

        /// <summary>
        /// A refusal for a missing or expired token signs the user out and asks for a new sign-in;
        /// any other failure shows the server's message.
        /// </summary>
        public void CheckToken(ResDatas res)
        {
            if (res.code == TokenExpiredCode)
            {
                Cache.Login = false;
                Cache.Token = null;
                new Login2().ShowDialog();
            }
            else
            {
                MessageBox.Show(res.msg);
            }
        }

        /// <summary>
        /// The code the server answers for a missing or expired token.
        /// </summary>
        public const int TokenExpiredCode = 401;

        private void categoryBtn_Click(object sender, EventArgs e)
        {
            GetBottomPanelOfMainForm(BottomPanelOfMainFormType.Category, string.Empty);
        }

        private void catalogBtn_Click(object sender, EventArgs e)
        {
            GetBottomPanelOfMainForm(BottomPanelOfMainFormType.Catalog, string.Empty);
        }

        private void collectBtn_Click(object sender, EventArgs e)
        {
            ShowPage(new ModelCollectionForm());
        }

        private void aboutBtn_Click(object sender, EventArgs e)
        {
            ShowPage(new AboutPlugForm());
        }

        /// <summary>
        /// On a product, goes back to the tree it was opened from, at the category it was opened from.
        /// </summary>
        private void backBtn_Click(object sender, EventArgs e)
        {
            if (!(bottomPanel.Controls.Count > 0 && bottomPanel.Controls[0] is ParameterFilterForm))
            {
                return;
            }
            if (lastTree == BottomPanelOfMainFormType.Catalog)
            {
                ShowInBottomPanel(() => new BottomOfMainForm2(RefleshType.Back));
            }
            else
            {
                ShowInBottomPanel(() => new BottomOfMainForm(RefleshType.Reflesh));
            }
        }

        /// <summary>
        /// Searches the box's text and shows the first page of products found.
        /// </summary>
        private void searchBtn_Click(object sender, EventArgs e)
        {
            searchTxt = searchTxtBox.Text == searchTxtBox.PlaceHolderText ? string.Empty : searchTxtBox.Text.Trim();
            (string resJsonStr, string total) res = (null, null);
            Task.Run(async () =>
            {
                res = await new ProductBLL().SearchProductInfo(searchTxt, 1, 20, DateTime.Now.ToTimeStamp(), UserInfoUtils.GetUserInfo().userId);
            }).Wait();
            var products = JsonConvert.DeserializeObject<List<SearchProductRes>>(res.resJsonStr);
            ShowInBottomPanel(() => new ProductForm(products, int.Parse(res.total), ProductBarType.Search));
        }

        private void searchTxtBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                searchBtn_Click(sender, e);
            }
        }
    }
}
