/*
 * Shows the user's saved model collections as a paged list of rows, each with a product picture,
 * name, model, save time and a delete button. GetData fetches the collection list, clamps the
 * pager's page to the page count, slices the cached list newest first and hands that page to
 * LoadModelForList, which rebuilds the rows or shows the empty state through SetDefaultImg. The
 * constructor, page changes and finished deletes all go back through GetData, so it is the one
 * place the view is refreshed. Clicking a row's name or picture opens the product detail in the
 * main form. The delete picture removes the entry on the server and, on success, from the cached
 * list before reloading.
 */
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Common.Extends;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.Model.APIReq;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.Model.Enumable;
using sw_fa_prod_selector_online.UI.Component;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace sw_fa_prod_selector_online.UI.Forms
{
    public partial class ModelCollectionForm : Form
    {
        /// <summary>
        /// Building the form does a blocking fetch, because the constructor ends with GetData.
        /// </summary>
        public ModelCollectionForm()
        {
            InitializeComponent();
            // This is a static setting, so it turns off the cross-thread check for every control
            // in the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Subscribes before the first load, so every page change reloads the list through
            // GetData.
            this.paging1.EventPaging += paging1_EventPaging;
            GetData();
        }
        public void GetData()
        {
            // Signals when the background fetch has finished; it carries the success flag, but the
            // code below reads res directly.
            TaskCompletionSource<bool> listLoaded = new TaskCompletionSource<bool>();
            ResDatas res = new ResDatas();
            // The fetch runs on a pool thread, so its await has no form context to resume on, and
            // the Wait below can block the form's thread without the continuation needing that
            // same thread.
            Task.Run(async () =>
            {
                res = await CollectHelper.ModelCollectList(Cache.MerchantId);
                listLoaded.SetResult(res.success);
                return;
            });

            // Blocks the calling thread until SetResult runs, so the form does not respond while
            // the list is fetched.
            listLoaded.Task.Wait();
            // A failed request goes to the main form's token check, but the code still goes on to
            // render whatever the cache holds.
            if (!res.success)
            {
                MainForm.mainForm.CheckToken(res);
            }
            // The page is built from Cache.ModelCollectListRes, not from res; when that list is
            // null the rows are left as they are and only SetBtn runs.
            if (Cache.ModelCollectListRes != null)
            {
                // Example: 41 entries with PageSize 20 give ceil(2.05) = 3 pages. If a delete
                // leaves 40 while CurrentPage is 3, the count drops to 2 and the page is pulled
                // back to 2.
                var totalPageCount = (int)Math.Ceiling((double)(Cache.ModelCollectListRes.Count) / paging1.PageSize);
                // Only ever lowers the page. With an empty list totalPageCount is 0, CurrentPage
                // becomes 0 and the slice below is empty, which sends LoadModelForList to the
                // empty state.
                if (totalPageCount < paging1.CurrentPage)
                {
                    paging1.CurrentPage = totalPageCount;
                }

                // Sorted by createTime newest first before paging, so page 1 holds the most recent
                // saves; page 2 with size 20 skips 20 entries and takes the next 20.
                var pageModels = Cache.ModelCollectListRes.OrderByDescending(x => x.createTime).Skip(paging1.PageSize * (paging1.CurrentPage - 1)).Take(paging1.PageSize).ToList();
                LoadModelForList(pageModels);

                // The total and its label use the count of the whole cached list, so 41 entries
                // show 共41个 on every page.
                paging1.TotalCount = Cache.ModelCollectListRes.Count;
                totalLbl.Text = string.Format("共{0}个", Cache.ModelCollectListRes.Count);
            }
            // Called on every path, including when the cache is null.
            paging1.SetBtn();
        }
        /// <summary>
        /// Every pager event reloads through GetData, which fetches the list from the server again
        /// before slicing the new page.
        /// </summary>
        void paging1_EventPaging(EventArgs e)
        {
            GetData();
        }
        /// <summary>
        /// Returns to the main form's InvokeSW view.
        /// </summary>
        private void returnBtn_Click(object sender, EventArgs e)
        {
            MainForm.mainForm.Show(FormType.InvokeSW);
        }
        /// <summary>
        /// Rebuilds modelPanel for one page. Null or empty input hides the pager and shows the
        /// empty state; any other input shows the pager and adds one bordered row per entry.
        /// </summary>
        public void LoadModelForList(List<ModelCollectListRes> modelCollects)
        {
            // Removes and disposes the previous page's rows and any empty-state picture before
            // anything new is added.
            this.modelPanel.Controls.ClearAndDispose();
            // Null returns early because the Count checks below would throw on it; an empty list
            // instead falls through and fails the Count > 0 test.
            if (modelCollects == null)
            {
                panelBottom.Visible = false;
                SetDefaultImg();
                return;
            }
            else if (modelCollects.Count <= 0)
            {
                panelBottom.Visible = false;
                SetDefaultImg();
            }

            if (modelCollects.Count > 0)
            {
                panelBottom.Visible = true;
                // An exception while building a row is logged and ends the loop; rows added before
                // it stay on screen.
                try
                {
                    foreach (var coll in modelCollects)
                    {
                        Panel boxPanel1 = new Panel();
                        Panel boxPanel2 = new Panel();
                        Panel picPanel = new Panel();
                        Panel delPanel = new Panel();
                        Panel centerPanel = new Panel();

                        PictureBox picDel = new PictureBox();
                        PictureBox productPic = new OnlineImgPictureBox(coll.productLogo);
                        Label nameLbl = new Label();
                        Label patternLbl = new Label();
                        Label createTimeLbl = new Label();

                        // 
                        // boxPanel1
                        // 
                        boxPanel1.Controls.Add(boxPanel2);
                        // Each row is a 137-high top-docked strip, so rows stack vertically and
                        // modelPanel's AutoScroll takes over past four full rows (664 / 137).
                        boxPanel1.Dock = DockStyle.Top;
                        boxPanel1.Location = new System.Drawing.Point(0, 0);
                        boxPanel1.Name = "boxPanel1";
                        boxPanel1.Size = new System.Drawing.Size(528, 137);
                        boxPanel1.TabIndex = 0;
                        // 
                        // boxPanel2
                        // 
                        boxPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        boxPanel2.BorderStyle = BorderStyle.FixedSingle;
                        boxPanel2.Controls.Add(centerPanel);
                        boxPanel2.Controls.Add(delPanel);
                        // centerPanel is added first, so it is docked last and gets only what the
                        // side panels leave: inside the 525-wide bordered box, 109 for the picture
                        // plus 33 for delete leaves 381 for the text.
                        boxPanel2.Controls.Add(picPanel);

                        boxPanel2.Location = new System.Drawing.Point(3, 6);
                        boxPanel2.Name = "boxPanel2";
                        boxPanel2.Size = new System.Drawing.Size(525, 115);
                        boxPanel2.TabIndex = 0;
                        // 
                        // picPanel
                        // 
                        picPanel.Controls.Add(productPic);
                        picPanel.Dock = DockStyle.Left;
                        picPanel.Location = new System.Drawing.Point(0, 0);
                        picPanel.Name = "picPanel";
                        picPanel.Size = new Size(109, 113);
                        picPanel.TabIndex = 0;
                        // 
                        // delPanel
                        // 
                        delPanel.Controls.Add(picDel);
                        delPanel.Dock = DockStyle.Right;
                        delPanel.Location = new System.Drawing.Point(490, 0);
                        delPanel.Name = "delPanel";
                        delPanel.Size = new Size(33, 113);
                        delPanel.TabIndex = 1;
                        // 
                        // centerPanel
                        // 
                        centerPanel.Controls.Add(createTimeLbl);
                        centerPanel.Controls.Add(patternLbl);
                        centerPanel.Controls.Add(nameLbl);
                        centerPanel.Dock = DockStyle.Fill;
                        centerPanel.Location = new System.Drawing.Point(109, 0);
                        centerPanel.Name = "centerPanel";
                        centerPanel.Size = new Size(381, 113);
                        centerPanel.TabIndex = 2;
                        // 
                        // picDel
                        // 
                        picDel.BackgroundImage = Properties.Resources.delete;
                        picDel.BackgroundImageLayout = ImageLayout.Zoom;
                        picDel.Location = new System.Drawing.Point(3, 3);
                        picDel.Size = new Size(25, 29);
                        picDel.TabIndex = 0;
                        picDel.TabStop = false;
                        // The delete handler sends this Name to the server as the id to delete and
                        // also finds the cached entry by it.
                        picDel.Name = coll.id;
                        picDel.Cursor = Cursors.Hand;
                        picDel.Click += delPic_Click;
                        // 
                        // productPic
                        // 
                        productPic.Size = new Size(110, 110);
                        productPic.TabIndex = 0;
                        productPic.TabStop = false;
                        productPic.Location = new System.Drawing.Point(1, 1);
                        // productId is carried in Name and the entry's id in Tag. The click
                        // handlers look the cache entry up by its id and pass Name on as the
                        // product key.
                        productPic.Name = coll.productId;
                        productPic.Tag = coll.id;
                        productPic.BackgroundImageLayout = ImageLayout.Zoom;
                        productPic.Cursor = Cursors.Hand;
                        productPic.Click += productPic_Click;
                        // 
                        // nameLbl
                        // 
                        nameLbl.AutoSize = true;
                        nameLbl.Location = new System.Drawing.Point(18, 25);
                        nameLbl.Size = new System.Drawing.Size(41, 12);
                        nameLbl.TabIndex = 0;
                        nameLbl.Name = coll.productId;
                        nameLbl.Tag = coll.id;
                        nameLbl.Text = coll.productName;
                        nameLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        nameLbl.Cursor = Cursors.Hand;
                        nameLbl.Click += nameLbl_Click;
                        // 
                        // patternLbl
                        // 
                        patternLbl.AutoSize = true;
                        patternLbl.Location = new System.Drawing.Point(20, 57);
                        patternLbl.Name = "patternLbl";
                        patternLbl.Size = new System.Drawing.Size(41, 12);
                        patternLbl.TabIndex = 1;
                        patternLbl.Text = "型号：" + coll.fullModel;
                        // 
                        // createTimeLbl
                        // 
                        createTimeLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        createTimeLbl.AutoSize = true;
                        createTimeLbl.Location = new System.Drawing.Point(20, 86);
                        createTimeLbl.Name = "createTimeLbl";
                        createTimeLbl.Size = new System.Drawing.Size(41, 12);
                        createTimeLbl.TabIndex = 2;
                        createTimeLbl.Text = "时间：" + coll.createTime.ToString();
                        createTimeLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

                        this.modelPanel.Controls.Add(boxPanel1);
                        // Top-docked rows stack from the back of the z-order, so each new one is
                        // sent there to keep the newest first at the top.
                        boxPanel1.BringToFront();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(GetType().Name, ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Opens the product detail for the clicked label's product; Name is the product id and Tag
        /// is the entry id, both set in LoadModelForList.
        /// </summary>
        private void nameLbl_Click(object sender, EventArgs e)
        {
            var label = (Label)sender;
            SearchData searchData = null;
            // The cached entry clicked is used. searchData stays null when there is no match or
            // codeName is blank, and the detail view still opens with only the product id.
            var coll = Cache.ModelCollectListRes.FirstOrDefault(x => (x.id == (string)label.Tag));
            if (coll != null)
            {
                // Search data is built only when codeName has text, and fullModel goes with it as
                // the pattern.
                if (!String.IsNullOrWhiteSpace(coll.codeName))
                {
                    searchData = new SearchData
                    {
                        codeName = coll.codeName,
                        fullPattern = coll.fullModel
                    };
                }
            }

            MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.ProductDetailNew, label.Name, searchData);
        }
        /// <summary>
        /// Same lookup and navigation as nameLbl_Click, driven by the picture instead, so a change
        /// to one applies to the other.
        /// </summary>
        private void productPic_Click(object sender, EventArgs e)
        {
            var pic = (PictureBox)sender;
            SearchData searchData = null;
            var coll = Cache.ModelCollectListRes.FirstOrDefault(x => (x.id == (string)pic.Tag));
            if (coll != null)
            {
                if (!String.IsNullOrWhiteSpace(coll.codeName))
                {
                    searchData = new SearchData
                    {
                        codeName = coll.codeName,
                        fullPattern = coll.fullModel
                    };
                }
            }
            MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.ProductDetailNew, pic.Name, searchData);
        }
        /// <summary>
        /// Asks for confirmation, then deletes on a pool thread; whatever the outcome, the
        /// continuation reloads the list through GetData.
        /// </summary>
        private void delPic_Click(object sender, EventArgs e)
        {
            // res is captured by both lambdas: the delete writes it and the continuation reads it
            // to decide on the token check.
            ResDatas res = new ResDatas();
            if (MessageBox.Show("确定要删除此型号收藏吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                var pic = (PictureBox)sender;
                Task.Run(async () =>
                {
                    // pic.Name holds the entry id set in LoadModelForList, not the product id.
                    res = await APIHelper.ModelCollectDeleteAsync(pic.Name);
                    if (res.success)
                    {
                        var coll = Cache.ModelCollectListRes.FirstOrDefault(x => (x.id == pic.Name));
                        if (coll != null)
                        {
                            // The form's thread reads the list, so it is changed there too.
                            this.Invoke(new MethodInvoker(() => Cache.ModelCollectListRes.Remove(coll)));
                        }
                    }
                }).ContinueWith(t =>
                {
                    // A failed delete is shown to the user, as GetData does with a failed list.
                    if (t.IsFaulted || !res.success)
                    {
                        this.Invoke(new MethodInvoker(() => MainForm.mainForm.CheckToken(res)));
                    }
                    // The continuation runs on a pool thread, so GetData is marshalled back to the
                    // form's thread here.
                    if (this.InvokeRequired)
                        this.Invoke(new MethodInvoker(delegate
                        {
                            GetData();
                        }));
                    else
                    {
                        GetData();
                    }
                });
            }
        }
        /// <summary>
        /// Adds the empty-state picture and text to modelPanel without clearing it, so callers
        /// clear the panel first, as LoadModelForList does.
        /// </summary>
        public void SetDefaultImg()
        {
            PictureBox picDefault = new PictureBox();
            Label noProductLbl = new Label();

            picDefault.Image = Properties.Resources.empty_02;
            picDefault.Location = new System.Drawing.Point(207, 165);
            picDefault.Name = "pictureBox1";
            // Width follows the panel: at 528 wide the picture is 264 - 60 = 204 wide, and the
            // label below starts at x = 264 - 55 = 209.
            picDefault.Size = new System.Drawing.Size(this.modelPanel.Width / 2 - 60, 120);
            picDefault.TabIndex = 0;
            picDefault.Visible = true;
            // Anchored only to the top, so a width change moves it by half the difference and
            // keeps it near the middle.
            picDefault.Anchor = AnchorStyles.Top;


            noProductLbl.AutoSize = true;
            noProductLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            noProductLbl.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            noProductLbl.Location = new System.Drawing.Point(this.modelPanel.Width / 2 - 55, 297);
            noProductLbl.Name = "noProductLbl";
            noProductLbl.Size = new System.Drawing.Size(245, 17);
            noProductLbl.Text = "暂时没有收藏哦~";
            noProductLbl.Anchor = AnchorStyles.Top;

            this.modelPanel.Controls.Add(picDefault);
            this.modelPanel.Controls.Add(noProductLbl);
        }

        /// <summary>
        /// Opens the configured link with the system's default handler; a blank or missing setting
        /// does nothing.
        /// </summary>
        private void productLineLbl_Click(object sender, EventArgs e)
        {
            string url = CommonHelper.GetConfig(ConfigType.ClassifyTreeTitle);

            if (!String.IsNullOrWhiteSpace(url))
            {
                System.Diagnostics.Process.Start(url);
            }
        }
    }
}
