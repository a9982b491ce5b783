/*
 * Shows product search results inside listPannel, either as a wrapping grid of image tiles or as a
 * stacked list with brand and description, and lets the user page through them and open a product.
 * The constructor draws the first page as a grid from the list it is given. paging1_EventPaging
 * fetches later pages through ProductBLL and replaces the shared products field. The _listType
 * flag, set by the two sort buttons, picks which loader redraws. Both loaders only add controls,
 * so ClearAndDispose is called on listPannel's controls before each redraw. Clicks on an image or
 * title recover the product id from the control's Name and pass it, with GetSearchData's hit info,
 * to MainForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using sw_fa_prod_selector_online.BLL;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Common.Extends;
using sw_fa_prod_selector_online.Common.Utils;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.Model.APIReq;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.Model.Enumable;
using sw_fa_prod_selector_online.UI.Component;
using sw_fa_prod_selector_online.UI.Forms;

namespace sw_fa_prod_selector_online.UI.Forms
{
    public partial class ProductForm : Form
    {
        /// <summary>
        /// Current page of results. The sort buttons redraw from it, and GetSearchData looks
        /// products up in it by id, so it must always hold the page on screen.
        /// </summary>
        List<SearchProductRes> products = new List<SearchProductRes>();
        /// <summary>
        /// totalCount is the result count across all pages, not the size of products. It feeds
        /// paging1, and in Search mode the navigation bar.
        /// </summary>
        public ProductForm(List<SearchProductRes> products, int totalCount,
            ProductBarType productBarType = ProductBarType.LabelSearch)
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            this.products = products;
            // The first page is always drawn as a grid, which matches _listType starting true and
            // tableSortBtn getting the highlighted icon below.
            LoadProductForTable(products);
            switch (productBarType)
            {
                case ProductBarType.LabelSearch:
                    {
                        this.navigationBar1.LoadNavigationBar(); //导航栏
                        break;
                    }
                // Search mode shows the current search text from MainForm together with the total
                // count. LabelSearch and any other value use the plain navigation bar.
                case ProductBarType.Search:
                    {
                        this.navigationBar1.LoadNavigationBarForSearch(MainForm.mainForm.searchTxt, totalCount); //导航栏
                        break;
                    }
                default:
                    {
                        this.navigationBar1.LoadNavigationBar(); //导航栏
                        break;
                    }
            }
            tableSortBtn.BackgroundImage = Properties.Resources.ic_preview_blue;
            paging1.EventPaging += paging1_EventPaging;
            // TotalCount is set before SetBtn so that the buttons are built from the new total.
            // PageSize is 20 from the designer.
            paging1.TotalCount = totalCount;
            paging1.SetBtn();
        }

        /// <summary>
        /// true means the grid (table) view and false the stacked list view. It decides which
        /// loader paging and the sort buttons call.
        /// </summary>
        private bool _listType = true;
        /// <summary>
        /// Runs the request on a worker task but blocks on Wait, so the controls are only rebuilt
        /// after products and total have been replaced.
        /// </summary>
        private void paging1_EventPaging(EventArgs e)
        {
            // Declared outside the task so the parsed total can be read after Wait. It stays 0
            // unless one of the branches sets it.
            var total = 0;
            Task.Run(async () =>
            {
                long stamp = DateTime.Now.ToTimeStamp();
                string resJsonStr;
                // Scan mode sends a paged JSON request tagged "search,<userId>,<stamp>". Otherwise
                // the text search is called with the search text from MainForm, the page number,
                // page size, stamp and user id.
                if (ApiUtils.UseScan())
                {
                    SearchScanProductReq searchScanProductReq = new SearchScanProductReq();
                    searchScanProductReq.pageInfo.pageNumber = paging1.CurrentPage;
                    searchScanProductReq.pageInfo.pageSize = paging1.PageSize;
                    searchScanProductReq.searchTarget = 1;
                    searchScanProductReq.searchTargetValue = "search" + "," + UserInfoUtils.GetUserInfo().userId + "," + stamp;
                    var res = await new ProductBLL().SearchScanProductInfo(JsonHelper.ToJsonString(searchScanProductReq));
                    resJsonStr = res.resJsonStr;
                    total = int.Parse(res.total);
                }
                else
                {
                    var res = await new ProductBLL().SearchProductInfo(MainForm.mainForm.searchTxt, paging1.CurrentPage, paging1.PageSize, stamp, UserInfoUtils.GetUserInfo().userId);
                    resJsonStr = res.resJsonStr;
                    total = int.Parse(res.total);
                }
                // The page's products are deserialized from the response JSON and replace the
                // field, so later clicks and view switches use this page.
                products = JsonConvert.DeserializeObject<List<SearchProductRes>>(resJsonStr);
            }).Wait();
            // Called first because the loaders only append to listPannel. Without this the new
            // page would be added under the old one.
            listPannel.Controls.ClearAndDispose();
            if (_listType)
            {
                LoadProductForTable(products);
            }
            else
            {
                LoadProductForList(products);
            }
            paging1.TotalCount = total;
            paging1.SetBtn();
        }


        /// <summary>
        /// Grid view: each product becomes a 120x125 tile, with its image and a short title at
        /// (10,105), placed in a FlowLayoutPanel that wraps tiles and scrolls. An empty list hides
        /// paging and shows the empty-state picture instead.
        /// </summary>
        public void LoadProductForTable(List<SearchProductRes> products)
        {
            if (products.Count > 0)
            {
                // A LoaderForm is embedded as a child control filling listPannel while the tiles
                // are built, then closed once they are done.
                LoaderForm frmLoader = new LoaderForm
                {
                    TopLevel = false
                };
                frmLoader.Dock = DockStyle.Fill;
                listPannel.Controls.Add(frmLoader);
                frmLoader.Show();

                paging1.Visible = true;
                FlowLayoutPanel flowLayoutPanel = new FlowLayoutPanel
                {
                    Dock = DockStyle.Fill,
                    AutoScroll = true
                };
                try
                {
                    foreach (SearchProductRes p in products)
                    {
                        Panel productPanel = new Panel
                        {
                            Size = new Size(120, 125),
                            Name = "panel" + p.productId
                        };
                        OnlineImgPictureBox productImg = new OnlineImgPictureBox(p.productImage);
                        // The image's Name is the bare productId, which pictureBox_Click passes on
                        // unchanged. Tag holds the product name.
                        productImg.Name = p.productId;
                        productImg.Tag = p.name;
                        productImg.Click += pictureBox_Click;
                        productImg.MouseEnter += pictureBox_MouseEnter;
                        productImg.MouseLeave += pictureBox_MouseLeave;
                        this.picTip.SetToolTip(productImg, p.name);
                        AimTextbox productTitleTxt = new AimTextbox
                        {
                            Name = p.productId + "Txt",
                            Size = new Size(100, 20),
                            Location = new Point(10, 105),
                            BorderStyle = BorderStyle.None,
                            TextAlign = HorizontalAlignment.Center,
                            Cursor = Cursors.Hand,
                            ForeColor = System.Drawing.ColorTranslator.FromHtml("#14171F"),
                            Font = new System.Drawing.Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        };
                        // Shortens the title to 7 characters plus "..." and puts the full name in
                        // productTip.
                        TxtWithTip(productTitleTxt, p.name);
                        productTitleTxt.Click += TextBox_Click;

                        productPanel.Controls.Add(productImg);
                        productPanel.Controls.Add(productTitleTxt);
                        flowLayoutPanel.Controls.Add(productPanel);
                    }
                    frmLoader.Close();
                    // The flow panel is added to listPannel only after all tiles are built and the
                    // loader is closed.
                    listPannel.Controls.Add(flowLayoutPanel);
                }
                catch (Exception e)
                {

                    // Any exception while building tiles is only logged. Tiles added before it
                    // stay in the unattached flow panel.
                    LogHelper.WriteLog(GetType().Name, e.Message, e);
                }
            }
            else
            {
                paging1.Visible = false;
                SetDefaultImg();
            }
        }

        /// <summary>
        /// List view: each product becomes a 110-pixel-high top-docked row with an 80x80 image, a
        /// bold title, a brand line and a description. The rows go straight into listPannel with no
        /// inner flow panel.
        /// </summary>
        public void LoadProductForList(List<SearchProductRes> products)
        {
            if (products.Count > 0)
            {
                LoaderForm frmLoader = new LoaderForm
                {
                    TopLevel = false
                };
                frmLoader.Dock = DockStyle.Fill;
                listPannel.Controls.Add(frmLoader);
                frmLoader.Show();

                paging1.Visible = true;
                try
                {
                    foreach (SearchProductRes p in products)
                    {
                        Panel productPanel = new Panel
                        {
                            Name = p.productId + "Panel",
                            Size = new Size(544, 110),
                            Dock = DockStyle.Top
                        };
                        OnlineImgPictureBox productImg = new OnlineImgPictureBox(p.productImage);
                        productImg.Name = p.productId;
                        productImg.Tag = p.name;
                        productImg.Size = new Size(80, 80);
                        productImg.Location = new Point(0, 5);
                        productImg.Click += pictureBox_Click;
                        productImg.MouseEnter += pictureBox_MouseEnter;
                        productImg.MouseLeave += pictureBox_MouseLeave;
                        Label productTitleTxt = new Label
                        {
                            Name = p.productId + "LabelTitle",
                            Location = new Point(100, 4),

                            AutoSize = true,
                            Cursor = Cursors.Hand,
                            ForeColor = System.Drawing.ColorTranslator.FromHtml("#14171F"),
                            Font = new System.Drawing.Font("微软雅黑", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134))),
                        };
                        DecLbl(productTitleTxt, p.name);
                        productTitleTxt.Click += Label_Click;

                        Label productBrandTxt = new Label
                        {
                            Name = p.productId + "LabelBrand",
                            Location = new Point(100, 27),
                            AutoSize = true,
                            Text = "品牌：" + p.brandName,
                            ForeColor = Color.FromArgb(145, 156, 182),
                            Font = new System.Drawing.Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)))
                        };

                        // Fixed 450x37 size with AutoSize off, so a description longer than the
                        // space is clipped rather than growing the row. Its colour carries an
                        // alpha of 200.
                        Label productDes = new Label
                        {
                            Name = p.productId + "LabelDec",
                            Location = new Point(100, 50),
                            AutoSize = false,
                            Size = new Size(450, 37),
                            ForeColor = Color.FromArgb(200, 57, 66, 86),
                            Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)))
                        };
                        // DecLbl cuts descriptions past 50 characters. A blank description leaves
                        // the label empty.
                        DecLbl(productDes, p.description);

                        productPanel.Controls.Add(productImg);
                        productPanel.Controls.Add(productTitleTxt);
                        productPanel.Controls.Add(productBrandTxt);
                        productPanel.Controls.Add(productDes);
                        listPannel.Controls.Add(productPanel);
                        // Top-docked panels stack from the back of the z-order, so each new one is
                        // sent there to list the products in order.
                        productPanel.BringToFront();
                    }
                    frmLoader.Close();
                }
                catch (Exception e)
                {
                    LogHelper.WriteLog(GetType().Name, e.Message, e);
                }
            }
            else
            {
                paging1.Visible = false;
                SetDefaultImg();
            }
        }

        /// <summary>
        /// 设置默认图片
        /// </summary>
        public void SetDefaultImg()
        {
            // The empty-state picture and message are placed at fixed coordinates and anchored to
            // the top only, so they do not move when listPannel is resized sideways.
            PictureBox pictureBox1 = new PictureBox();
            pictureBox1.Image = Properties.Resources.empty_03;
            pictureBox1.Location = new System.Drawing.Point(207, 165);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(120, 120);
            pictureBox1.TabIndex = 0;
            pictureBox1.Visible = true;
            pictureBox1.Anchor = AnchorStyles.Top;

            Label noProductLbl = new Label();
            noProductLbl.AutoSize = true;
            noProductLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            noProductLbl.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            noProductLbl.Location = new Point(151, 297);
            noProductLbl.Name = "noProductLbl";
            noProductLbl.Size = new System.Drawing.Size(245, 17);
            noProductLbl.Text = "暂未搜索到相关产品，建议换个关键词试试~";
            noProductLbl.Anchor = AnchorStyles.Top;

            listPannel.Controls.Add(pictureBox1);
            listPannel.Controls.Add(noProductLbl);

        }

        /// <summary>
        /// Casts sender to Panel, so attaching this to any other control type throws
        /// InvalidCastException.
        /// </summary>
        public void panelMouseHover_EventHandler(object sender, EventArgs e)
        {
            ((Panel)sender).BackColor = Color.Gray;
        }

        //鼠标离开事件处理
        public void panelMouseLeaver_EventHandler(object sender, EventArgs e)
        {
            ((Panel)sender).BackColor = Color.Transparent;
        }

        /// <summary>
        /// Null or whitespace leaves the label's text as it was. Otherwise text over 50 characters
        /// is cut: a 60-character value shows its first 50 characters followed by "...".
        /// </summary>
        public void DecLbl(Label label, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                label.Text = value;
                if (value.Length > 50)
                {
                    label.Text = label.Text.Substring(0, 50) + "...";
                }
            }
        }

        /// <summary>
        /// Like DecLbl but with a limit of 7 and a tooltip: "ABCDEFGHIJ" shows "ABCDEFG..." and the
        /// tooltip shows the full name. A blank value sets neither.
        /// </summary>
        public void TxtWithTip(TextBox textBox, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                textBox.Text = value;
                if (value.Length > 7)
                {
                    textBox.Text = textBox.Text.Substring(0, 7) + "...";
                }
                this.productTip.SetToolTip(textBox, value);
            }
        }

        //文字点击
        private void TextBox_Click(object sender, EventArgs e)
        {
            var textBox = (AimTextbox)sender;
            // Removes the 3-character "Txt" suffix added in LoadProductForTable, so "P123Txt"
            // gives "P123".
            var productId = textBox.Name.Substring(0, textBox.Name.Length - 3);
            MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.ProdcutDetail, productId, GetSearchData(productId));
        }

        //文字点击
        private void Label_Click(object sender, EventArgs e)
        {
            var label = (Label)sender;
            // Removes the 10-character "LabelTitle" suffix, so "P123LabelTitle" gives "P123".
            var productId = label.Name.Substring(0, label.Name.Length - 10);
            MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.ProdcutDetail, productId, GetSearchData(productId));
        }

        //图片鼠标点击事件处理
        private void pictureBox_Click(object sender, EventArgs e)
        {
            var pictureBox = (PictureBox)sender;
            // The image's Name already is the productId, so no suffix is stripped.
            MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.ProdcutDetail, pictureBox.Name, GetSearchData(pictureBox.Name));
        }

        /// <summary>
        /// 获取搜索关联信息
        /// </summary>
        /// <returns></returns>
        public SearchData GetSearchData(string productId)
        {
            // Matches against the products field, which holds the page currently shown.
            SearchProductRes res = products.FirstOrDefault(x => x.productId == productId);
            SearchData sd = null;
            // Returns null when the product has no hitCodeName. Otherwise it pairs hitCodeName
            // with hitSelectedRecord as codeName and fullPattern.
            if (!string.IsNullOrWhiteSpace(res.hitCodeName))
            {
                sd = new SearchData
                {
                    codeName = res.hitCodeName,
                    fullPattern = res.hitSelectedRecord
                };
            }
            return sd;
        }

        //图片鼠标移入事件处理
        private void pictureBox_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            // The border is a hover cue and is removed again in pictureBox_MouseLeave.
            pictureBox.BorderStyle = BorderStyle.FixedSingle;
            pictureBox.Cursor = Cursors.Hand;
        }

        //图片鼠标移出事件处理
        private void pictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Switching to grid view swaps the icon highlight, clears listPannel and redraws a copy of
        /// the current products. It only redraws when list view is showing, so repeated clicks do
        /// nothing visible.
        /// </summary>
        private void tableSortBtn_Click(object sender, EventArgs e)
        {
            if (!_listType)
            {
                tableSortBtn.BackgroundImage = Properties.Resources.ic_preview_blue;
                listSortBtn.BackgroundImage = Properties.Resources.ic_list;
                listPannel.Controls.ClearAndDispose();
                this.LoadProductForTable(products.ToList());
                _listType = true;
            }
            else
            {
                _listType = true;
            }

        }

        /// <summary>
        /// Mirror of tableSortBtn_Click: it redraws as a list only when grid view is showing, then
        /// sets _listType to false so paging also uses the list loader.
        /// </summary>
        private void listSortBtn_Click(object sender, EventArgs e)
        {
            if (_listType)
            {
                tableSortBtn.BackgroundImage = Properties.Resources.ic_preview;
                listSortBtn.BackgroundImage = Properties.Resources.ic_list_blue;
                listPannel.Controls.ClearAndDispose();
                this.LoadProductForList(products.ToList());
                _listType = false;
            }
            else
            {
                _listType = false;
            }
        }
    }
}
