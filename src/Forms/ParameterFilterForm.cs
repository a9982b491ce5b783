/*
 * Drives a product-selection form. It rebuilds a table of attribute rows from the filter results
 * and keeps the user's picks in two dictionaries keyed by attribute mark. From those picks it
 * assembles a model code, and once every visible row is set it uses the code to build, preview,
 * insert or save a CAD model. Each change goes through SetAttributesData, then
 * AttributeValueHelper.AnalyData narrows the matching pattern lines, LoadAllAttributeVal rebuilds
 * the rows, and SetSelectedPic and SetPatternWithAttr refresh the ticks, the progress and the code
 * text. Row controls end their Name with a row index or attribute id, which the event handlers
 * strip off to find their data, so the names and the order of tableSource must stay in step.
 * Server calls (search, favourites, shop link, constraint check) run on pool threads and set
 * controls directly, which the constructor allows by turning off cross-thread checks.
 */
using Auto3dBuilderServer.tools;
using ForfaceSwDriverCore;
using Newtonsoft.Json;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using sw_fa_prod_selector_online.BLL.Builder;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.Model.APIReq;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.Model.Builder;
using sw_fa_prod_selector_online.Model.Enumable;
using sw_fa_prod_selector_online.Model.Selector;
using sw_fa_prod_selector_online.UI.Component;
using sw_fa_prod_selector_online.UI.Extend;
using sw_fa_prod_selector_online.UI.Extend.ModelCommands;
using sw_fa_prod_selector_online.UI.Extend.ModelServices.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace sw_fa_prod_selector_online.UI.Forms
{
    public partial class ParameterFilterForm : Form
    {
        /// <summary>
        /// Points at the most recently constructed form; each construction overwrites it.
        /// </summary>
        public static ParameterFilterForm parameterFilterForm;
        /// <summary>
        /// Number of pattern lines the last AnalyData call matched; it is shown in totalCountLbl,
        /// and when it is at least one SetSelectedPic runs even before any user edit.
        /// </summary>
        public int count = 0;
        /// <summary>
        /// Integer share of the bar that one visible row is worth, 100 / rows; with 3 rows it is
        /// 33, so three ticked rows sum to 99.
        /// </summary>
        private int progressBarStepVal = 0;
        /// <summary>
        /// Progress in percent; the preview, insert, save, shop-link and model-favourite paths
        /// treat exactly 100 as a finished selection.
        /// </summary>
        private int progressBarCurrentVal = 0;
        //当前滚动坐标
        private int verticalScrollIndex = 0;
        /// <summary>
        /// Both offsets are saved by the mouse-wheel handler and written back at the end of each
        /// table rebuild, so the table returns to where the wheel left it.
        /// </summary>
        private int horizontalScrollIndex = 0;

        /// <summary>
        /// 处理窗口最小化显示于任务栏
        /// </summary>
        #region 处理窗口最小化显示于任务栏
        protected override CreateParams CreateParams
        {
            // Runs whenever the window handle is created: it takes the base parameters and ORs one
            // extra extended-style bit onto them, so every handle this form gets carries that bit,
            // re-created ones included.
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        #endregion
        /// <summary>
        /// Product details for the header; SetProductInfos reads the name, brand, preview PDF and
        /// attachments from it, and the favourite, shop-link and model paths read its ids. Starts
        /// as an empty object.
        /// </summary>
        public ProductInfoRes product = new ProductInfoRes();
        /// <summary>
        /// Id of the product this form selects for; it is sent as the search keyword and matched
        /// against the cached favourites lists.
        /// </summary>
        public string productId = string.Empty;
        /// <summary>
        /// Install folder from ProgramPathHelper; Build and RunBuild place the build output and the
        /// temp folder under it.
        /// </summary>
        string programSrc = string.Empty;
        /// <summary>
        /// The codeName value last taken from the selections in SetPatternWithAttr; it is sent when
        /// a model favourite is added.
        /// </summary>
        string codeName = string.Empty;
        ProgramPathHelper _programPathHelper = new ProgramPathHelper();

        /// <summary>
        /// Turns originalData plus the two selection dictionaries into value-select entries for the
        /// constraint check and the shop link.
        /// </summary>
        AttributeToBuilderParam _attributeToBuilderParam = new AttributeToBuilderParam();
        BuModelCacheBLL _buModelCacheBLL = new BuModelCacheBLL();

        public ParameterFilterForm(string productId, SearchData searchData = null)
        {
            // The designer controls must exist before anything below touches them.
            InitializeComponent();
            // Lets the pool-thread code in this class set control properties without the debug
            // cross-thread check; the continuations write labels, images and Enabled directly.
            Control.CheckForIllegalCrossThreadCalls = false;
            programSrc = _programPathHelper.GetProgramPath();
            parameterFilterForm = this;
            this.productId = productId;
            // Fixes the bar to a 0–100 scale before any rebuild writes to it.
            InitProgressBar();
            try
            {
                // The continuation in GetSelectionData turns this button back on.
                parameterListBtn.Enabled = false;
                Task.Run(async () =>
                {
                    // Invoke blocks the pool thread until the UI thread has run it. Only then is
                    // the search sent, which shows the placeholder where the product is unknown.
                    parameterListBtn.Invoke(new MethodInvoker(delegate ()
                    {
                        SetDefaultImg(false);
                    }));
                    // The query carries the product id as keyword, the main form's current brand
                    // and catalog, and the cached merchant id and language.
                    await APIHelper.SearchAsync(new SearchReq()
                    {
                        keyWord = productId,
                        brandId = MainForm.mainForm.brandId,
                        catalogId = MainForm.mainForm.catalogId,
                        merchantId = Cache.MerchantId,
                        language = Cache.Language,
                    }, false);

                    return;
                });
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
            }
        }
        /// <summary>
        /// Runs the same search as the constructor and then loads the table. The continuation has
        /// no options, so it runs whether the search finished or faulted, and by default on a pool
        /// thread; that is why it checks InvokeRequired before LoadData, while the Enabled write
        /// relies on the relaxed cross-thread check.
        /// </summary>
        public void GetSelectionData(SearchData searchData)
        {
            Task.Run(async () =>
            {
                parameterListBtn.Invoke(new MethodInvoker(delegate ()
                {
                    SetDefaultImg(false);
                }));
                await APIHelper.SearchAsync(new SearchReq()
                {
                    keyWord = productId,
                    brandId = MainForm.mainForm.brandId,
                    catalogId = MainForm.mainForm.catalogId,
                    merchantId = Cache.MerchantId,
                    language = Cache.Language,
                }, false);

                return;

            }).ContinueWith((Task t) =>
            {
                // Turns the parameter-list button back on; the constructor disabled it before the
                // search.
                parameterListBtn.Enabled = true;

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate ()
                    {
                        LoadData(searchData);
                    }));
                }
                else
                {
                    LoadData(searchData);
                }
            });
        }
        /// <summary>
        /// 加载数据;
        /// </summary>
        /// <param name="searchData"> 如果没有提供默认筛选值，则直接使用单值带出其余属性值 </param>
        public void LoadData( SearchData searchData)
        {
            // Seeds the selections from searchData when given, then asks AnalyData which
            // attributes and pattern lines remain for the current changeValDic, and rebuilds the
            // table from them. On a fresh form with no searchData the call receives an empty
            // dictionary.
            try
            {
                // SaveData writes into changeDic and changeValDic before AnalyData reads
                // changeValDic, so a code passed in searchData already filters this load.
                if (searchData != null)
                {
                    SaveData(searchData);
                }
                //获取到筛值结果的集合
               (List<SeProductCodeAttributeBM> attributeBMs, List<CodePatterLineVO> codePatterLineVO) =
                    AttributeValueHelper.AnalyData(changeValDic);
               
                // A null attribute list leaves the table and count as they were; a null
                // pattern-line list next to a non-null attribute list throws on Count and lands in
                // the catch.
                if (attributeBMs != null)
                {
                    //筛值结果当前个数
                    this.count = codePatterLineVO.Count;
                    // The first matching line becomes the template for code assembly, constraint
                    // checks and model favourites; it is null when nothing matched.
                    patternBM = codePatterLineVO.FirstOrDefault();
                    LoadAllAttributeVal(attributeBMs);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "LoadData:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据mark保存数据
        /// </summary>
        /// <param name="searchData"></param>
        public void SaveData(SearchData searchData)
        {
            try
            {
                // Proceeds only if the cached selection data has a pattern line whose codeName
                // equals the requested one; otherwise no selection is written.
                var productCode = Cache.ProductSelectionRes.codePatterLineVOList.FirstOrDefault(x => x.codeName == searchData.codeName);
                if (productCode != null)
                {
                    // The attributes that make up the model code, in code order: index 0 is the
                    // codeName attribute, later ones match the segments after it.
                    List<ProductCodeAttributeRes> productCodeAttributes = Cache.ProductSelectionRes.productCodeAttributeList.Where(x => x.isModelAttrbute == "1").OrderBy(z => z.modelSort).ToList();

                    // Without a full pattern only the codeName attribute is set; the list is
                    // indexed without a count check, so an empty list throws and is logged.
                    if (string.IsNullOrWhiteSpace(searchData.fullPattern))
                    {
                        SetAttributesData(productCodeAttributes[0].attributeMark, true, searchData.codeName);
                    }
                    else
                    {
                        if (productCodeAttributes != null && productCodeAttributes.Count() > 0)
                        {
                            // Removes every occurrence of 'codeName-' and splits the rest on '-'.
                            // Example: fullPattern ABC-10-L5 with codeName ABC gives the segments
                            // 10 and L5.
                            string[] valStrs = searchData.fullPattern.Replace(searchData.codeName + "-", "").Split('-');

                            // Counts the attributes skipped so far; because the segment index is i
                            // - 1 - difference, each skip makes the next attribute read the same
                            // segment again.
                            int difference = 0;
                            for (int i = 0; i < productCodeAttributes.Count; i++)
                            {
                                if (i == 0)
                                {
                                    SetAttributesData(productCodeAttributes[i].attributeMark, true, searchData.codeName);
                                }
                                else
                                {
                                    // Trace with attributes [code, size, length with prefix L] and
                                    // segments 10, L5: i=1 gives 10 to size, and i=2 takes L5 and
                                    // strips the L to store 5. If there are more attributes than
                                    // segments, the index passes the end of the array, the
                                    // exception is logged and the marks already set remain.
                                    string val = valStrs[i - 1 - difference];

                                    //带有前缀公式的要去掉公式名称
                                    if (productCodeAttributes[i].isWithAttribute == "1")
                                    {
                                        // A prefixed attribute owns the segment only when the
                                        // segment starts with its name. Example: attributes [code,
                                        // option K, size] and pattern ABC-10: the option sees 10,
                                        // which lacks K, so it is skipped, and size at i=2 reads
                                        // segment 0, which is 10.
                                        if (valStrs[i - 1 - difference].StartsWith(productCodeAttributes[i].name))
                                        {
                                            val = valStrs[i - 1 - difference].Remove(0, productCodeAttributes[i].name.Length);
                                        }
                                        else
                                        {
                                            difference++;
                                            //说明其为扩展属性，不存在于codeName里面
                                            continue;
                                        }
                                    }

                                    // Stored as a chosen value; the next table rebuild keeps it
                                    // only for a shown row that restores its previous value.
                                    SetAttributesData(productCodeAttributes[i].attributeMark, true, val);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "SaveData:" + ex.Message, ex);
            }


        }

        /// <summary>
        /// 设置产品信息
        /// </summary>
        public void SetProductInfos()
        {
            // Caps the auto-sized code label at 450 by 60 pixels, so a long code wraps instead of
            // widening the header.
            this.patternLbl.MaximumSize = new Size(450, 60);
            // Names over 12 characters are cut to their first 10 plus '...': a 15-character name
            // shows 13 characters, while names of 11 or 12 keep their full text. The full name
            // stays available through the tooltip and the click-to-copy handlers.
            if (product.name.Count() > 12)
            {
                productNameLbl.Text = product.name.Substring(0, 10) + "...";
            }
            else
            {
                productNameLbl.Text = product.name;
            }

            brandNameTxt.Text = product.brandName;

            //预览图档和下载附件
            #region 预览图档和下载附件
            if (!string.IsNullOrWhiteSpace(product.previewPdf))
            {
                preViewPdfBtn.Enabled = true;
            }
            else
            {
                preViewPdfBtn.Enabled = false;
            }

            // The attachment button is enabled only for a non-empty list, and downLoadZIP_Click
            // calls ToList on that list without a null check.
            if (product.attachmentList != null && product.attachmentList.Count() > 0)
            {
                downLoadZIP.Enabled = true;
            }
            else
            {
                downLoadZIP.Enabled = false;
            }
            #endregion

            // Starts the favourite lookup last, after the header text is in place; the lookup
            // returns at once and sets the icon later from a pool thread.
            iniProductCollect();
        }

        //预览图档
        private void preViewPdfBtn_Click(object sender, EventArgs e)
        {
            // Reuses an open preview: Application.OpenForms is searched for a form whose Name
            // equals the product name, and a found, undisposed form is brought forward and
            // restored instead of a second one being opened.
            if (!string.IsNullOrWhiteSpace(product.previewPdf))
            {
                var preViewPdfForm = System.Windows.Forms.Application.OpenForms[product.name];
                if (preViewPdfForm == null || preViewPdfForm.IsDisposed)
                {
                    // The new preview window is shown modeless, so the selector stays usable while
                    // it is open.
                    PreviewPDFForm previewPDFForm = new PreviewPDFForm(product.name, product.previewPdf);
                    previewPDFForm.Show();
                    return;
                }
                else
                {
                    preViewPdfForm.Activate();
                    preViewPdfForm.WindowState = FormWindowState.Normal;
                    return;
                }
            }
            else
            {
                return;
            }

        }

        //下载附件
        private void downLoadZIP_Click(object sender, EventArgs e)
        {
            // Gives a list copy of the attachments to a modal dialog; the button is enabled only
            // when the list is non-empty.
            AttachmentForm attachmentForm = new AttachmentForm(product.attachmentList.ToList());
            attachmentForm.ShowDialog();
        }

        //跳转第三方链接
        private void linkAddrLbl_Click(object sender, EventArgs e)
        {
            string link = string.Empty;
            try
            {
                // Builds the shop-link request from the product's merchant id, external link and
                // product id.
                if (product != null)
                {
                    GoShoppingReq goShoppingReq = new GoShoppingReq();
                    goShoppingReq.merchantId = product.merchantId;
                    goShoppingReq.externalLink = product.externalLink;
                    goShoppingReq.productId = product.productId;
                    // Only a finished selection adds the model data: the current codeName, the
                    // assembled code text and the chosen values, converted to attribute id/value
                    // pairs.
                    if (this.progressBarCurrentVal == 100)
                    {
                        goShoppingReq.codeName = this.patternBM.codeName;
                        goShoppingReq.pattern = this.patternLbl.Text;
                        var valueSelects = this._attributeToBuilderParam.GetValueSelectData(this.originalData, this.changeDic, this.changeValDic);
                        List<AttributeSelectorList> attributeSelectorLists = new List<AttributeSelectorList>();
                        foreach (var item in valueSelects)
                        {
                            attributeSelectorLists.Add(new AttributeSelectorList()
                            {
                                attributeId = item.attributeId,
                                value = item.value
                            });
                        }
                        goShoppingReq.attributeSelectorList = attributeSelectorLists.ToArray();
                    }
                    // The request runs on a pool thread and the continuation on another pool
                    // thread; its MessageBox calls and Process.Start run there, after this click
                    // handler has returned.
                    ResDatas resDatas = new ResDatas();
                    Task.Run(async () =>
                     {
                         resDatas = await APIHelper.GoShoppingAsync(goShoppingReq);
                     }).ContinueWith((t) =>
                     {
                         if (resDatas != null)
                         {
                             if (resDatas.success)
                             {
                                 link = resDatas.data.ToString();
                                 // The returned text is opened only if it parses as an absolute
                                 // URI with the http or https scheme; anything else, an empty
                                 // string included, shows the no-link message.
                                 if (!string.IsNullOrWhiteSpace(link)
                                     && Uri.TryCreate(link.Trim(), UriKind.Absolute, out Uri linkUri)
                                     && (linkUri.Scheme == Uri.UriSchemeHttp || linkUri.Scheme == Uri.UriSchemeHttps))
                                 {
                                     System.Diagnostics.Process.Start(linkUri.AbsoluteUri);
                                 }
                                 else
                                 {
                                     MessageBox.Show("暂无链接");
                                 }
                             }

                         }
                         else
                         {
                             // A null response shows the same message and logs the serialized
                             // response; a non-null response that reports failure shows nothing.
                             MessageBox.Show("暂无链接");
                             LogHelper.WriteLog("APIHelper", "跳转产品链接：" + JsonConvert.SerializeObject(resDatas), null);
                         }

                     });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("打开链接失败");
                LogHelper.WriteLog(this.GetType().Name, "打开链接失败：" + link, ex);
            }
        }

        //收藏产品
        private void collectPic_Click(object sender, EventArgs e)
        {
            // Favourite actions need a login and a non-empty token; otherwise a modal login dialog
            // opens and the click does nothing more.
            if (Cache.Login && !string.IsNullOrWhiteSpace(Cache.Token))
            {
                Task.Run(async () =>
                {
                    // Reads the current state from the cached favourites list, then asks the
                    // server for the opposite state.
                    CollectStatus status = await IsCollectProduct() ? CollectStatus.收藏 : CollectStatus.不收藏;
                    CollectStatus updateStatus = status == CollectStatus.不收藏 ? CollectStatus.收藏 : CollectStatus.不收藏;
                    ResDatas resDatas = await APIHelper.CollectAsync(updateStatus, productId);
                    // On success the cached list is reloaded before the icon changes, so later
                    // lookups in IsCollectProduct see the new state; on failure the response goes
                    // to the main form's token check.
                    if (resDatas.success)
                    {
                        await CollectHelper.ProductCollectList(Cache.MerchantId);
                        CollectProduct(updateStatus);
                    }
                    else
                    {
                        MainForm.mainForm.CheckToken(resDatas);
                    }
                    return;
                });
            }
            else
            {
                Login2 login2 = new Login2();
                login2.ShowDialog();
            }
        }
        //收藏型号
        private void modelCollectPic_Click(object sender, EventArgs e)
        {
            if (Cache.Login && !string.IsNullOrWhiteSpace(Cache.Token))
            {
                // A model can be made a favourite only once the selection is finished, because the
                // favourite is matched on the complete code text.
                if (this.progressBarCurrentVal == 100)
                {
                    ModelCollect();
                }
                else
                {
                    MessageBox.Show("请完成当前选型！");
                    return;
                }
            }
            else
            {
                Login2 login2 = new Login2();
                login2.ShowDialog();
            }
        }

        /// <summary>
        /// 查询收藏内容是否已收藏产品
        /// </summary>
        public void iniProductCollect()
        {
            // Does nothing while logged out, so the icon keeps its current image.
            if (Cache.Login && !string.IsNullOrWhiteSpace(Cache.Token))
            {
                Task.Run(async () =>
                {
                    bool isCollected = await IsCollectProduct();
                    // Sets the icon from the pool thread, relying on the disabled cross-thread
                    // check.
                    CollectProduct(isCollected ? CollectStatus.收藏 : CollectStatus.不收藏);

                    return;
                });

            }
        }

        /// <summary>
        /// 收藏产品异步判断
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsCollectProduct()
        {
            // A missing or empty cache triggers a reload with the product's merchant id before the
            // lookup; the product counts as a favourite when any cached entry carries its product
            // id.
            if (Cache.productCollectRes == null || Cache.productCollectRes.Count == 0)
            {
                await CollectHelper.ProductCollectList(product.merchantId);
            }
            var collectModel = Cache.productCollectRes
                .FirstOrDefault(x => x.productId == productId);
            if (collectModel != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 收藏产品
        /// </summary>
        /// <param name="collectStatus"></param>
        public void CollectProduct(CollectStatus collectStatus)
        {
            // Only swaps the icon; the server state changes in collectPic_Click.
            switch (collectStatus)
            {
                case CollectStatus.不收藏:
                    collectPic.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.cancel_collection;
                    break;
                case CollectStatus.收藏:
                    collectPic.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.collect1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 查询收藏内容是否已收藏型号
        /// </summary>
        public void iniModelCollect()
        {
            if (Cache.Login && !string.IsNullOrWhiteSpace(Cache.Token))
            {
                Task.Run(async () =>
                {
                    // A null result means there is no favourite for this product with the current
                    // code text.
                    ModelCollectListRes collect = await IsCollectModel();
                    if (collect == null)
                    {
                        CollectModel(CollectStatus.不收藏);
                    }
                    else
                    {
                        CollectModel(CollectStatus.收藏);
                    }
                    return;
                });

            }
        }
        /// <summary>
        /// 收藏型号
        /// </summary>
        /// <returns></returns>
        public async Task<ModelCollectListRes> IsCollectModel()
        {
            // Matches on the product id and the exact text in patternLbl, so the answer changes
            // whenever the assembled code changes.
            if (Cache.ModelCollectListRes == null || Cache.ModelCollectListRes.Count == 0)
            {
                await CollectHelper.ModelCollectList(product.merchantId);
            }
            ModelCollectListRes res = Cache.ModelCollectListRes
                .FirstOrDefault(x => x.productId == productId && x.fullModel == patternLbl.Text);
            if (res != null)
            {
                return res;
            }
            return null;
        }

        public void ModelCollect()
        {
            Task.Run(async () =>
            {
                // Works as a toggle: an existing favourite is deleted by its id, otherwise a new
                // one is added.
                ModelCollectListRes model = await IsCollectModel();
                if (model != null)
                {
                    ResDatas resDelDatas = await APIHelper.ModelCollectDeleteAsync(model.id);
                    if (resDelDatas.success)
                    {
                        // The deleted entry is removed from the cache directly instead of
                        // reloading the list, so IsCollectModel stops finding it.
                        Cache.ModelCollectListRes.Remove(model);
                        CollectModel(CollectStatus.不收藏);
                    }
                    else
                    {
                        MainForm.mainForm.CheckToken(resDelDatas);
                    }
                }
                else
                {
                    // The add uses the codeName and code text from the last code assembly and the
                    // pattern id of the first matching line, so patternBM must be non-null here.
                    ResDatas resAddDatas = await APIHelper.ModelCollectAsync(productId, codeName, patternLbl.Text, patternBM.productCodePatternId);
                    if (resAddDatas.success)
                    {
                        // After an add the whole list is reloaded, which puts the new entry's
                        // server id into the cache for a later delete.
                        await CollectHelper.ModelCollectList(product.merchantId);
                        CollectModel(CollectStatus.收藏);
                    }
                    else
                    {
                        MainForm.mainForm.CheckToken(resAddDatas);
                    }
                }
                return;
            });
        }
        /// <summary>
        /// 收藏型号
        /// </summary>
        /// <param name="collectStatus">收藏状态</param>
        public void CollectModel(CollectStatus collectStatus)
        {
            switch (collectStatus)
            {
                case CollectStatus.不收藏:
                    modelCollectPic.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.model_cancel_collect;
                    break;
                case CollectStatus.收藏:
                    modelCollectPic.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.model_collect1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 加载参数
        /// </summary>
        /// <param name="attributeBMs"></param>
        public void LoadAllAttributeVal(List<SeProductCodeAttributeBM> attributeBMs)
        {
            // Rebuilds the whole attribute table from attributeBMs. The current selections move
            // into oldChangeDic and oldChangeValDic, and the live dictionaries start empty; each
            // row then puts back only what it restores or picks by itself, so marks for attributes
            // that are no longer shown are dropped. After the rows are built, SetSelectedPic
            // updates the ticks, the progress and the code text.
            try
            {
                // The caller sets count from the same AnalyData call that produced attributeBMs.
                this.totalCountLbl.Text = count.ToString();
                this.errorLbl.Text = "";
                // Rows without a value model are dropped first, so the next filter can read
                // AttributeValueModel without a null check.
                attributeBMs = attributeBMs.Where(x => x.AttributeValueModel != null).ToList();
                attributeBMs = attributeBMs.Where(x =>
                        (x.AttributeValueModel.SingleSelectVals.Count > 0 //下拉多选：来自Cache[ProductSelectionRes.happenSingleSelectValList]
                            || x.AttributeValueModel.SingleStrSelectVals.Count > 0 //下拉多选：来自Cache[ProductSelectionRes.codePatterLineVOList].alternativeValue
                            || !string.IsNullOrWhiteSpace(x.AttributeValueModel.ValStr) //文本框输入：来自codePatterLineVOList
                        )
                    ).ToList();

                this.additionalIsShowOldDic = this.additionalIsShowDic;

                if (attributeBMs.Count() < 0)
                {
                    return;
                }
                // originalData keeps every usable attribute, shown or not; the value-select
                // builder reads it, and the single-select handler rebuilds from it for grouped
                // attributes.
                originalData = attributeBMs;
                //过滤前台显隐
                filterData = attributeBMs.Where(x =>
                    Convert.ToInt32(x.isShow) == 1
                    ).OrderBy(x => x.sort).ToList();
                // When no row is visible, all selections are reset and the data is reloaded. With
                // nothing selected there is nothing to reset, and reloading would come back here.
                if (filterData.Count <= 0)
                {
                    if (changeValDic.Count > 0)
                    {
                        clearAllBtn_Click(new object(), new EventArgs());
                    }
                    return;
                }
                // From here on, tableSource and filterData refer to the same list; the row index i
                // in the control names indexes this list.
                tableSource = filterData;
                // Must run before changeValDic is replaced below, because the additional
                // attributes are chosen by matching the current selections against their
                // conditions.
                GetAdditionalData();
                patternTableLayoutPanel.Controls.Clear();
                patternTableLayoutPanel.ResumeLayout();
                patternTableLayoutPanel.ColumnCount = 2;
                // Allows 46 pixels per row plus one spare: 5 rows and 2 additional attributes give
                // (5 + 2 + 1) * 46 = 368.
                patternTableLayoutPanel.Size = new Size(520, (tableSource.Count + additionalTableSource.Count + 1) * 46);
                patternTableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
                //备份我们选定的值
                oldChangeDic = this.changeDic;
                oldChangeValDic = this.changeValDic;
                // The old dictionaries took the live objects themselves, not copies; new empty
                // ones now replace the live references, so the rows below read the old state and
                // write the new.
                changeDic = new Dictionary<string, bool>();
                changeValDic = new Dictionary<string, string>();
                for (int i = 0; i < tableSource.Count; i++)
                {
                    // A row style is appended on each pass, and style i is then forced to 45
                    // pixels absolute, so the leading styles match the rows being added.
                    this.patternTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
                    this.patternTableLayoutPanel.RowStyles[i].SizeType = SizeType.Absolute;
                    this.patternTableLayoutPanel.RowStyles[i].Height = 45F;
                    // Left cell: a tick image and the display name; the tick's name, 'selectPic' +
                    // i, is how SetSelectedPic finds it later.
                    Panel titlePanel = new Panel()
                    {
                        Size = new Size(150, 34),
                        Location = new Point(4, 4),
                    };
                    // Clicking an empty part of a row moves focus to the parameter-list button,
                    // which makes a focused range box fire Leave and commit its text.
                    titlePanel.Click += SetRangeTxtLoseFocuse_Click;
                    PictureBox picture = new PictureBox()
                    {
                        BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.UnSelect,
                        BackgroundImageLayout = ImageLayout.Zoom,
                        Location = new Point(10, 13),
                        Name = "selectPic" + i.ToString(),
                        Size = new Size(16, 16),
                        TabIndex = 0,
                        TabStop = false
                    };
                    Label label = new Label()
                    {
                        AutoSize = true,
                        Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        Location = new Point(33, 11),
                        Name = "titleLbl" + i.ToString(),
                        TabIndex = 1,
                        Text = tableSource[i].displayName.Replace("\n", " "),
                        ForeColor = Color.FromArgb(64, 64, 64),
                    };
                    titlePanel.Controls.Add(picture);
                    titlePanel.Controls.Add(label);
                    patternTableLayoutPanel.Controls.Add(titlePanel, 0, i);
                    // Right cell, filled by type: a range text box, a switch, a single-select
                    // list, a multi-value list or a plain value label.
                    Panel rightPanel = new Panel()
                    {
                        Size = new Size(350, 40),
                        Location = new Point(4, 4),
                        Dock = DockStyle.Fill
                    };
                    rightPanel.Click += SetRangeTxtLoseFocuse_Click;
                    // The clear link's name carries the row index after an 18-character prefix,
                    // which clearSingleAttrLbl_Click parses back. Only range and single-select
                    // rows add it to their cell.
                    Label linkLabel = new Label()
                    {
                        AutoSize = true,
                        Cursor = Cursors.Hand,
                        Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        Location = new Point(300, 8),
                        Name = "clearSingleAttrLbl" + i.ToString(),
                        Size = new System.Drawing.Size(35, 12),
                        TabIndex = 1,
                        Text = "清除",
                        ForeColor = Color.CornflowerBlue,
                        Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
                    };
                    linkLabel.Click += clearSingleAttrLbl_Click;
                    //值类型处理
                    AttributeValueType attributeType = (AttributeValueType)Convert.ToInt32(tableSource[i].type);

                    //是否默认
                    bool isDefault = false;
                    // A row counts as previously set only when both old dictionaries hold its
                    // mark; it then takes its flag from oldChangeDic.
                    if (oldChangeDic.ContainsKey(tableSource[i].attributeMark) && oldChangeValDic.ContainsKey(tableSource[i].attributeMark))
                    {
                        isDefault = oldChangeDic[tableSource[i].attributeMark];
                    }
                    switch (attributeType)
                    {
                        // Range rows take free numeric text, checked against the limits on Enter
                        // or Leave; the label to the right shows ValStr.
                        case AttributeValueType.范围输入:
                            //值类型
                            TextBox rangeTxt = new TextBox()
                            {
                                Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                                Location = new System.Drawing.Point(10, 8),
                                Multiline = true,
                                Name = "rangeTxt" + i.ToString(),
                                Size = new System.Drawing.Size(140, 24),
                                ForeColor = Color.FromArgb(64, 64, 64),
                                Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)))
                            };
                            // Both handlers parse the row index from the box's name, 'rangeTxt' +
                            // i, starting at character 8.
                            rangeTxt.KeyPress += new KeyPressEventHandler(rangeTxt_KeyPress);
                            rangeTxt.Leave += new System.EventHandler(rangeTxt_Leave);
                            // The limit label gets the same name as the text box; the handlers
                            // find the row from the sender, not by a name lookup.
                            Label rangeLimit = new Label()
                            {
                                AutoSize = true,
                                Location = new Point(165, 12),
                                Name = "rangeTxt" + i.ToString(),
                                Text = tableSource[i].AttributeValueModel.ValStr,
                                Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
                            };
                            rightPanel.Controls.Add(rangeTxt);
                            rightPanel.Controls.Add(rangeLimit);
                            rightPanel.Controls.Add(linkLabel);
                            // A restored range value is written both to the box and to the new
                            // dictionaries, so it survives the rebuild without firing Leave.
                            if (isDefault)
                            {
                                rangeTxt.Text = oldChangeValDic[tableSource[i].attributeMark];
                                SetAttributesData(tableSource[i].attributeMark, true, oldChangeValDic[tableSource[i].attributeMark]);
                            }
                            break;
                        // switchBox_Click parses the row index from the switch image's name,
                        // 'switchPic' + i, starting at character 9.
                        case AttributeValueType.开关:
                            PictureBox switchBox = new PictureBox()
                            {
                                BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.Switch_Close,
                                BackgroundImageLayout = ImageLayout.Zoom,
                                Location = new Point(10, 8),
                                Name = "switchPic" + i.ToString(),
                                Size = new Size(55, 24),
                                TabIndex = 0,
                                TabStop = false
                            };
                            switchBox.Click += new System.EventHandler(switchBox_Click);
                            rightPanel.Controls.Add(switchBox);
                            // A switch is turned on and recorded as "1" when it was on before, or
                            // after any user edit (init false). One the user turned off keeps "0".
                            // On first load and after clearing everything, it starts off.
                            if (isDefault && oldChangeValDic[tableSource[i].attributeMark] == "0")
                            {
                                SetAttributesData(tableSource[i].attributeMark, true, "0");
                            }
                            else if (isDefault || init == false)
                            {
                                switchBox.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.Switch_Open;
                                SetAttributesData(tableSource[i].attributeMark, true, "1");
                            }
                            break;
                        // Single-select rows use a fixed drop-down list, owner-drawn at 22 pixels
                        // per item.
                        case AttributeValueType.下拉单选:
                            //值类型
                            // The form's binding context binds DataSource at once, before the
                            // handlers below are attached, on every platform.
                            NoScrollComboBox attributSingleValCombo = new NoScrollComboBox()
                            {
                                BindingContext = BindingContext,
                                Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                                DropDownStyle = ComboBoxStyle.DropDownList,
                                DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed,
                                FormattingEnabled = true,
                                ItemHeight = 22,
                                Location = new System.Drawing.Point(10, 5),
                                Name = "attributSingleValCombo" + i.ToString(),
                                Size = new System.Drawing.Size(260, 22),
                                ForeColor = Color.FromArgb(64, 64, 64),
                                Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)))
                            };
                            rightPanel.Controls.Add(attributSingleValCombo);
                            // A restored choice narrows the list to that one value, so the user
                            // must clear the row to see the other options again.
                            if (isDefault)
                            {
                                List<string> dataSource = new List<string>() { oldChangeValDic[tableSource[i].attributeMark] };
                                attributSingleValCombo.Items.Add(dataSource.ToArray());
                                attributSingleValCombo.DataSource = dataSource;

                                SetAttributesData(tableSource[i].attributeMark, true, oldChangeValDic[tableSource[i].attributeMark]);
                            }
                            else
                            {
                                // Blank options are dropped. After a user edit (init false), a
                                // single option is chosen automatically and gets no placeholder,
                                // so the list shows it; otherwise '请选择' goes first, and the change
                                // handler ignores it.
                                List<string> dataSource = tableSource[i].AttributeValueModel.SingleSelectVals.Where(x => !string.IsNullOrWhiteSpace(x.SingleSelectVal)).Select(x => x.SingleSelectVal).ToList();
                                if (!init && tableSource[i].AttributeValueModel.SingleSelectVals.Count() == 1)
                                {
                                    var defaultPattern = tableSource[i].AttributeValueModel.SingleSelectVals.FirstOrDefault().SingleSelectVal;
                                    //只有一个可选值时带出默认值
                                    SetAttributesData(tableSource[i].attributeMark, true, defaultPattern);
                                }
                                else
                                {
                                    dataSource.Insert(0, "请选择");
                                }
                                attributSingleValCombo.Items.AddRange(dataSource.ToArray());
                                attributSingleValCombo.DataSource = dataSource;
                            }

                            rightPanel.Controls.Add(linkLabel);
                            // The handlers are attached after the data source is bound, so the
                            // binding's own selection does not start a re-query.
                            attributSingleValCombo.DrawItem += new DrawItemEventHandler(attributSingleValCombo_DrawItem);
                            attributSingleValCombo.SelectedIndexChanged += new System.EventHandler(attributSingleValCombo_SelectedIndexChanged);
                            break;
                        case AttributeValueType.下拉多选:
                        default:
                            // A list appears only for two or more values: the placeholder first,
                            // then each value. A previous choice is not restored here; the row
                            // keeps a value only when the rebuilt data offers a single one, which
                            // the else branch records.
                            if (tableSource[i].AttributeValueModel.SingleStrSelectVals.Count > 1)
                            {

                                NoScrollComboBox attributeValsCombo = new NoScrollComboBox()
                                {
                                    BindingContext = BindingContext,
                                    Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                                    DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed,
                                    FormattingEnabled = true,
                                    ItemHeight = 22,
                                    Location = new System.Drawing.Point(10, 5),
                                    Name = "attributeValsCombo" + i.ToString(),
                                    Size = new System.Drawing.Size(260, 22),
                                    DisplayMember = "DisplayValue",
                                    ValueMember = "Id",
                                    DropDownStyle = ComboBoxStyle.DropDownList,
                                    ForeColor = Color.FromArgb(64, 64, 64),
                                    Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)))
                                };
                                List<string> dataSource = new List<string>() { "请选择" };
                                dataSource.AddRange(tableSource[i].AttributeValueModel.SingleStrSelectVals);
                                // DrawItem is wired before binding so the first paint is already
                                // owner-drawn; SelectedIndexChanged comes after binding, as with
                                // the single-select list.
                                attributeValsCombo.DrawItem += new DrawItemEventHandler(attributeValsCombo_DrawItem);
                                attributeValsCombo.DataSource = dataSource;
                                attributeValsCombo.SelectedIndexChanged += new System.EventHandler(attributeValsCombo_SelectedIndexChanged);
                                rightPanel.Controls.Add(attributeValsCombo);
                            }
                            else
                            {
                                // With one value, or none, the row counts as set without user
                                // input; with none, FirstOrDefault stores null as the value.
                                changeDic[tableSource[i].attributeMark] = true;
                                changeValDic[tableSource[i].attributeMark] = tableSource[i].AttributeValueModel.SingleStrSelectVals.FirstOrDefault();
                                Label valueLabel = new Label()
                                {
                                    Text = tableSource[i].AttributeValueModel.SingleStrSelectVals.FirstOrDefault(),
                                    Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                                    Location = new System.Drawing.Point(8, 11),
                                    Size = new System.Drawing.Size(260, 26),
                                    ForeColor = Color.FromArgb(64, 64, 64)
                                };
                                rightPanel.Controls.Add(valueLabel);
                            }
                            break;
                    }
                    // Row i of the table holds tableSource[i]; every handler that parses an index
                    // from a control name relies on this match.
                    patternTableLayoutPanel.Controls.Add(rightPanel, 1, i);

                }
                // Runs only after every row exists, because it finds the tick images by name.
                SetSelectedPic();
                SetBtnEnable(true);
                //滚动条定位到原始坐标
                this.patternTableLayoutPanel.VerticalScroll.Value = this.verticalScrollIndex;
                this.patternTableLayoutPanel.HorizontalScroll.Value = this.horizontalScrollIndex;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
            }

        }
        private void GetAdditionalData()
        {
            try
            {
                // Rebuilds the additional-attribute list from scratch: for each additional entry,
                // every condition whose attribute mark currently holds exactly its value adds that
                // entry's attributes from the condition's group. Example: a condition (mark A1,
                // value X, group g1) adds the g1 attributes while A1 is X. Two matching conditions
                // with the same group add the same attributes twice.
                additionalTableSource = new List<ProductCodeAttributeRes>();
                if (Cache.ProductSelectionRes.additionalList != null && Cache.ProductSelectionRes.additionalList.Count() > 0)
                {
                    List<AdditionalRes> additionalRes = Cache.ProductSelectionRes.additionalList.ToList();
                    for (int i = 0; i < additionalRes.Count(); i++)
                    {
                        CodeAdditionalConditionRes[] conditionRes = additionalRes[i].codeAdditionalConditionList;
                        foreach (CodeAdditionalConditionRes item in conditionRes)
                        {
                            if (changeValDic.ContainsKey(item.attributeMark)
                                && changeValDic[item.attributeMark] == item.value)
                            {
                                additionalTableSource.AddRange(additionalRes[i].codeAdditionalAttributeList.Where(x => x.additionalAttributeGroup == item.additionalAttributeGroup).ToList());
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "GetAdditionalData:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultVal(List<AttributeValueRes> attributeValues)
        {
            // Marks ending in 2 are never set here; marks ending in 5 are set only when their
            // value yields exactly one single value; every other mark is set as given. Example:
            // A12 is skipped, A13 is set, and A15 is set if GetSingleValList returns one entry.
            // The table is then reloaded through LoadData(null).
            foreach (var item in attributeValues)
            {
                if (!(item.attributeMark.EndsWith("2") || item.attributeMark.EndsWith("5")))
                {
                    SetAttributesData(item.attributeMark, true, item.value);
                }
                if (item.attributeMark.EndsWith("5") && AttributeValueHelper.GetSingleValList(item.value).Count() == 1)
                {
                    SetAttributesData(item.attributeMark, true, item.value);
                }
            }

            LoadData(null);
        }

        //打开参数列表
        private void parameterListBtn_Click(object sender, EventArgs e)
        {
            // Opens the parameter list modally for the product's merchant.
            ParameterFilterListForm parameterFilterListForm = new ParameterFilterListForm(product.merchantId);
            parameterFilterListForm.ShowDialog();
        }

        #region 

        /// <summary>
        /// Fixes the scale at 0 to 100, so the percent in StartProgressBar equals the value.
        /// </summary>
        private void InitProgressBar()
        {
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Step = 1;
            progressBar.Value = 0;
        }
        private void StartProgressBar(ProgressBar progressBar, int value, Label text)
        {
            if (progressBar == null || text == null)
            {
                return;
            }
            // DoEvents handles pending window messages before the bar changes, so clicks waiting
            // in the queue can run inside this call.
            Application.DoEvents();

            // ProgressBar.Value throws outside Minimum..Maximum; because each row's share is 100 /
            // rows rounded down, the tick sum stays at or below 100.
            progressBar.Value = value;
            // With Maximum at 100 the percent equals the value: 66 shows '66%'. A value of 0
            // writes '0' and hides the text.
            int percent = (value * 100) / progressBar.Maximum;
            if (percent > 0)
            {
                text.Text = percent.ToString() + "%";
                this.progressBarTxt.Visible = true;
            }
            else
            {
                text.Text = "0";
                this.progressBarTxt.Visible = false;
            }
        }
        #endregion
        /// <summary>
        /// 设置需要存储的私有数据
        /// </summary>
        /// <param name="attributeMark"></param>
        /// <param name="isChange">是否修改过</param>
        /// <param name="val">对应键值的值</param>
        public void SetAttributesData(string attributeMark, bool isChange, string val)
        {
            // With isChange true the mark is added to or overwritten in both dictionaries with
            // val; with false it is removed from both and val is ignored. Example: ('A1', true,
            // '10') followed by ('A1', false, anything) leaves A1 in neither dictionary.
            if (changeDic.ContainsKey(attributeMark))
            {
                if (isChange)
                {
                    changeDic[attributeMark] = isChange;
                }
                else
                {
                    changeDic.Remove(attributeMark);
                }

            }
            else
            {
                if (isChange)
                {
                    changeDic.Add(attributeMark, isChange);
                }

            }

            if (changeValDic.ContainsKey(attributeMark))
            {
                if (isChange)
                {
                    changeValDic[attributeMark] = val;
                }
                else
                {
                    changeValDic.Remove(attributeMark);
                }

            }
            else
            {
                if (isChange)
                {
                    changeValDic[attributeMark] = val;
                }

            }

        }

        private void additionalIsShowPic_Click(object sender, EventArgs e)
        {
        }
        //拼接型号片段
        public async void SetPatternWithAttr()
        {
            //1.处理还原化属性的数据
            foreach (KeyValuePair<string, bool> item in changeDic.Where(x => x.Value == false).ToList())
            {
                // Entries flagged false are purged from both dictionaries first, so only marks
                // flagged true feed the code text and the completeness check.
                changeDic.Remove(item.Key);
                if (changeValDic.ContainsKey(item.Key))
                {
                    changeValDic.Remove(item.Key);
                }
            }
            try
            {
                // Cleared first: if the codeName attribute is unset, or any step throws, the label
                // stays empty.
                patternLbl.Text = string.Empty;

                //需要逐条遍历
                if (patternBM != null && patternBM.modelPattern != null)
                {
                    int j = 0;
                    // The attributes that form the code, in code order, leaving out those in an
                    // additional group; the first is the codeName attribute. An empty list makes
                    // modelAttribute null, and the lookup below then throws into the catch.
                    var attrArray = tableSource.Where(x =>
                        x.isModelAttrbute != "0" && !string.IsNullOrWhiteSpace(x.isModelAttrbute)
                        && string.IsNullOrWhiteSpace(x.additionalAttributeGroup)
                        ).OrderBy(x => x.modelSort).ToList();
                    // Slot 0 holds the codeName, slot k the text for the k-th remaining attribute.
                    string[] attrVals = new string[attrArray.Count()];

                    var modelAttribute = attrArray.FirstOrDefault();
                    //1、先拼接codeName
                    if (changeValDic.ContainsKey(modelAttribute.attributeMark))
                    {
                        attrVals[0] = changeValDic[modelAttribute.attributeMark];
                        codeName = changeValDic[modelAttribute.attributeMark];
                        // Removed so that the loop walks only the segments after the codeName.
                        attrArray.Remove(modelAttribute);
                        //2、后拼接参数属性
                        string[] strNodes = patternBM.modelPattern.Replace(codeName, "").Replace("\n", " ").Split('-');
                        // Removing the codeName from the template leaves an empty first segment,
                        // hence the j + 1 indexing. Example: template ABC-*-L* with codeName ABC
                        // splits into '', '*' and 'L*'; size 10 and length 5 give 10 and L5, and
                        // the result is ABC-10-L5. Every occurrence of the codeName text is
                        // removed, not only the leading one.
                        for (int i = 0; i < attrArray.Count(); i++)
                        {
                            var currentNode = tableSource.FirstOrDefault(x => x.attributeMark == attrArray[i].attributeMark);
                            if (changeDic.ContainsKey(currentNode.attributeMark) && changeValDic.ContainsKey(currentNode.attributeMark))
                            {
                                string val = changeValDic[currentNode.attributeMark];
                                // '无', '-', blank values and type-3 attributes fill the
                                // placeholder with nothing, so with 无 the segment L* becomes L.
                                if (val == "无" || string.IsNullOrWhiteSpace(val) || val == "-" || currentNode.type == "3")
                                {
                                    val = string.Empty;
                                }
                                // An attribute beyond the template's segments leaves its slot
                                // null, which the joining loop skips.
                                if (j < strNodes.Length - 1)
                                {
                                    if (strNodes[j + 1].Contains("*"))
                                    {
                                        attrVals[i + 1] = strNodes[j + 1].Replace("*", val);
                                    }
                                    else
                                    {
                                        attrVals[i + 1] = strNodes[j + 1];
                                    }
                                }
                            }
                            else
                            {
                                // An unset attribute still contributes its segment's fixed text:
                                // L* becomes L, and a segment without '*' is copied whole.
                                if (j < strNodes.Length - 1)
                                {
                                    if (strNodes[j + 1].Contains("*"))
                                    {
                                        attrVals[i + 1] = strNodes[j + 1].Replace("*", "");
                                    }
                                    else
                                    {
                                        attrVals[i + 1] = strNodes[j + 1];
                                    }
                                }
                            }
                            j++;


                        }
                        //拼接属性
                        string currPattern = string.Empty;
                        // Joins the non-blank slots, each followed by '-'; the last '-' is trimmed
                        // off when the label is set.
                        for (int i = 0; i < attrVals.Length; i++)
                        {
                            //除去备选（未选为空值）
                            if (!string.IsNullOrWhiteSpace(attrVals[i]))
                            {
                                currPattern += attrVals[i] + "-";
                            }
                        }
                        //拼接扩展属性
                        for (int j1 = 0; j1 < additionalTableSource.Count; j1++)
                        {
                            // Additional attributes are looked up under the key "displayName_type",
                            // the key their rows store values under.
                            var currentNode = additionalTableSource[j1].displayName + "_" + additionalTableSource[j1].type;
                            // Only prefixed additional attributes that have a value are appended,
                            // as name plus value: name K with value 3 adds K3-.
                            if (changeDic.ContainsKey(currentNode) && changeValDic.ContainsKey(currentNode)
                                && additionalTableSource[j1].isWithAttribute == "1")
                            {
                                string val = changeValDic[currentNode];
                                if (val == "无" || string.IsNullOrWhiteSpace(val) || val == "-" || additionalTableSource[j1].type == "3")
                                {
                                    val = string.Empty;
                                }
                                currPattern += additionalTableSource[j1].name + val + "-";
                            }

                        }

                        patternLbl.Text = currPattern.TrimEnd('-');
                    }
                }
                // The selection is complete when every visible row has a true flag and a value; a
                // single missing row keeps the progress at its tick sum.
                bool isAllChange = true;
                foreach (var item in filterData)
                {
                    if (changeDic.ContainsKey(item.attributeMark) && changeValDic.ContainsKey(item.attributeMark))
                    {
                        if (changeDic[item.attributeMark] == false)
                        {
                            isAllChange = false;
                        }
                    }
                    else
                    {
                        isAllChange = false;
                    }
                }
                // The model-favourite icon is reset on each pass because the code text may have
                // changed; iniModelCollect turns it back on when logged in and the new code is a
                // favourite.
                CollectModel(CollectStatus.不收藏);
                if (isAllChange)
                {
                    // Each completed pass records one selection on the server with the code, the
                    // template, the chosen values and the cached publish-record id when there is
                    // one.
                    if (patternBM != null)
                    {
                        string publishRecordId = string.Empty;
                        if (Cache.PublishRecord != null)
                        {
                            publishRecordId = Cache.PublishRecord?.Id;
                        }
                        //有操作则成功选型时自动记录一次选型
                        List<AttributeVal> attributeVals = GetVal(changeValDic);
                        // Because this method is async void, when this await yields the caller
                        // goes on, and the progress update below runs later on the form's thread.
                        await APIHelper.CountSelectedRecordAsync(Cache.MerchantId, patternLbl.Text,
                            product.productId, patternBM.modelPattern, JsonConvert.SerializeObject(attributeVals), publishRecordId, codeName);

                    }

                    // Forced to 100 because the integer share can leave the tick sum short: 3 rows
                    // give 3 * 33 = 99.
                    progressBarCurrentVal = 100;

                    // The constraint check runs only on a complete selection, since it sends all
                    // chosen values.
                    ConstraintCheck();

                    //进行收藏型号的初始化
                    iniModelCollect();
                }
                // Runs after both outcomes, showing the tick sum for an incomplete selection or
                // 100 for a complete one.
                StartProgressBar(progressBar, progressBarCurrentVal, progressBarTxt);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
            }
          

        }

        public List<AttributeVal> GetVal(Dictionary<string, string> changeValDic)
        {
            // One name/value pair per dictionary entry, in the dictionary's enumeration order; the
            // JSON of this list goes with the selection record.
            List<AttributeVal> attributeVals = new List<AttributeVal>();
            foreach (var item in changeValDic)
            {
                attributeVals.Add(new AttributeVal()
                {
                    name = item.Key,
                    value = item.Value
                });
            }
            return attributeVals;
        }
        //约束性校验
        public void ConstraintCheck()
        {
            try
            {
                // Constraints are filtered to the product code of the first matching line; a null
                // patternBM throws into the catch. Without constraints the error label keeps its
                // text.
                var currentConstraints = Cache.ProductSelectionRes.attributeConstraintList.Where(x => x.productCodeId == patternBM.productCodeId);
                if (currentConstraints != null && currentConstraints.Count() > 0)
                {
                    //组装valueSelect参数
                    List<ValueSelectReq> valueSelectReqs = _attributeToBuilderParam.GetValueSelectData(originalData, changeDic, changeValDic);

                    ConstraintCheckReq constraintCheckReq = new ConstraintCheckReq()
                    {
                        productCodeId = patternBM.productCodeId,
                        valueSelect = valueSelectReqs.ToArray(),
                        constraintPojoList = currentConstraints.ToArray()
                    };


                    // If the request faults, this preset object stays in place, so the label is
                    // set to its empty msg.
                    ResDatas resDatas = new ResDatas()
                    {
                        code = 0,
                        data = null,
                        msg = "",
                        success = false
                    };
                    Task.Run(async () =>
                    {
                        resDatas = await APIHelper.ConstraintCheckAsync(constraintCheckReq);
                    }).ContinueWith((Task t) =>
                    {
                        if (resDatas != null)
                        {
                            if (!resDatas.success)
                            {
                                // A failed check puts the server's message in the red error label;
                                // a passed one clears it.
                                errorLbl.Text = resDatas.msg;
                            }
                            else
                            {
                                errorLbl.Text = string.Empty;
                            }
                        }
                        // The label is set on the form's thread, which started the check.
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "ConstraintCheck:" + ex.Message, ex);
            }

        }
        /// <summary>
        /// 设置打钩图标
        /// </summary>
        public void SetSelectedPic()
        {
            try
            {
                // Skips everything on a fresh or cleared form with no matching line: no ticks, no
                // progress and no code text.
                if (init == false || count >= 1)
                {
                    this.progressBarCurrentVal = 0;

                    if (filterData.Count() > 0)
                    {
                        // Integer division: 3 rows give 33 each and 7 rows give 14, so a full tick
                        // sum can fall short of 100.
                        progressBarStepVal = 100 / filterData.Count();
                        // Walks the selections rather than the rows, so a row without an entry
                        // keeps the unselected image it was built with.
                        foreach (var item in changeDic)
                        {
                            int index = tableSource.FindIndex(x => x.attributeMark == item.Key);
                            if (index >= 0)
                            {
                                //用此方法获取实例化的对象
                                var selectPic = patternTableLayoutPanel.Controls.Find("selectPic" + index.ToString(), true)[0] as PictureBox;
                                // A row is ticked for a true flag with a value; rows whose data
                                // carries additional attributes are ticked but add nothing to the
                                // progress.
                                if (item.Value == true && changeValDic.ContainsKey(item.Key))
                                {
                                    selectPic.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.Selected;
                                    if (tableSource[index].CodeAdditionalAttributeRes == null || tableSource[index].CodeAdditionalAttributeRes.Count <= 0)
                                    {
                                        progressBarCurrentVal += progressBarStepVal;
                                    }
                                }
                                else
                                {
                                    selectPic.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.UnSelect;
                                }
                            }
                        }
                        // The additional ticks come first, then SetPatternWithAttr builds the code
                        // text and checks completeness.
                        SetAddiSelectedPic();
                        SetPatternWithAttr();
                    }
                  
                }
              
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
            }
        }
        //开关点击事件
        private void switchBox_Click(object sender, EventArgs e)
        {
            // Row index from the name after 'switchPic'. The click changes only the dictionaries
            // and the image; no re-query starts here, so the ticks, the progress and the code text
            // catch up at the next rebuild.
            int i = Convert.ToInt32(((PictureBox)sender).Name.Remove(0, 9));
            //用此方法获取实例化的对象
            var switchPic = patternTableLayoutPanel.Controls.Find("switchPic" + i.ToString(), true)[0] as PictureBox;
            // A click turns the switch over: an unset or "0" switch goes on as "1", an on one off
            // as "0". Once init is false, the next rebuild shows it as it was left.
            init = false;
            bool isOn = !(changeValDic.ContainsKey(tableSource[i].attributeMark) && changeValDic[tableSource[i].attributeMark] == "1");
            SetAttributesData(tableSource[i].attributeMark, true, isOn ? "1" : "0");
            switchPic.BackgroundImage = isOn ? global::sw_fa_prod_selector_online.UI.Properties.Resources.Switch_Open : global::sw_fa_prod_selector_online.UI.Properties.Resources.Switch_Close;
        }

        /// <summary>
        /// Validates a range value on Enter and, when it is new and allowed, records it and
        /// re-queries. A value is allowed when it lies within MinNum..MaxNum or equals one of the
        /// SpecificValues; if there is a step, it must also sit on the grid that starts at MinNum.
        /// Example: MinNum 10 and step 5: 25 gives (25 - 10) % 5 = 0 and is kept, while 22 gives 2
        /// and is rejected, which clears the box and the row. A specific value below MinNum gives a
        /// negative or zero remainder and passes.
        /// </summary>
        private void rangeTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            //只准输入数字键和小数点
            if (e.KeyChar < 46 || e.KeyChar > 57)
            {
                // Codes 46 to 57 and backspace (8) get through; every other key is marked handled,
                // Enter (13) included, so Enter adds no line break to this multiline box, yet the
                // check below still acts on it.
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
            //enter键事件
            if (e.KeyChar == Convert.ToChar(13))
            {
                var rangeTxt = (TextBox)sender;
                // Row index from the name after 'rangeTxt'.
                int i = Convert.ToInt32(rangeTxt.Name.Remove(0, 8));
                if (!string.IsNullOrWhiteSpace(rangeTxt.Text))
                {
                    // Entering the stored value again does nothing.
                    if (changeValDic.ContainsKey(tableSource[i].attributeMark) && changeValDic[tableSource[i].attributeMark] == rangeTxt.Text)
                    {
                        return;
                    }
                    else
                    {
                        double rangeVal;
                        if (!double.TryParse(rangeTxt.Text, out rangeVal))
                        {
                            MessageBox.Show("请输入指定范围内的数字！");
                            return;
                        }
                        if ((rangeVal >= tableSource[i].AttributeValueModel.RangeModel.MinNum
                            && rangeVal <= tableSource[i].AttributeValueModel.RangeModel.MaxNum)
                            || tableSource[i].AttributeValueModel.RangeModel.SpecificValues.Where(x => x == rangeVal).Count() > 0
                            )
                        {
                            // Decimal arithmetic keeps the remainder exact for fractional steps:
                            // in double, (0.3 - 0.1) % 0.1 is not 0, while in decimal it is.
                            if (tableSource[i].AttributeValueModel.RangeModel.StepUpValue != null
                        && ((Convert.ToDecimal(rangeVal) - Convert.ToDecimal(tableSource[i].AttributeValueModel.RangeModel.MinNum)) % Convert.ToDecimal(tableSource[i].AttributeValueModel.RangeModel.StepUpValue)) > 0)
                            {
                                MessageBox.Show(string.Format("请输入正确的数字！（步进值为：{0}）", tableSource[i].AttributeValueModel.RangeModel.StepUpValue));
                                rangeTxt.Text = string.Empty;
                                var clearBtn = patternTableLayoutPanel.Controls.Find("clearSingleAttrLbl" + i.ToString(), true);
                                if (clearBtn.Length > 0)
                                {
                                    Label clearSingleAttrLbl = (Label)clearBtn[0];
                                    // Running the clear handler drops any stored value for this
                                    // row and, if one existed, re-queries.
                                    clearSingleAttrLbl_Click(clearSingleAttrLbl, new EventArgs());
                                }
                                return;
                            }

                            if (changeDic.ContainsKey(tableSource[i].attributeMark) && changeValDic.ContainsKey(tableSource[i].attributeMark)
                                && changeValDic[tableSource[i].attributeMark] == rangeTxt.Text)
                            {
                                return;
                            }
                            else
                            {
                                // init false marks a user edit; the re-query narrows the pattern
                                // lines, and the rebuild replaces this text box with a new one.
                                SetAttributesData(tableSource[i].attributeMark, true, rangeTxt.Text);
                                init = false;
                                (List<SeProductCodeAttributeBM> attributeBMs, List<CodePatterLineVO> codePatterLineVO) =
                                    AttributeValueHelper.AnalyData(changeValDic);
                                count = codePatterLineVO.Count;
                                patternBM = codePatterLineVO.FirstOrDefault();
                                LoadAllAttributeVal(attributeBMs);
                            }
                        }
                        else
                        {
                            MessageBox.Show("请输入指定范围内的数字！");
                            return;
                        }

                    }

                }
            }

        }

        /// <summary>
        /// Applies the same validation and commit as Enter in rangeTxt_KeyPress when focus leaves
        /// the box. When Enter already stored the same text, the unchanged check returns at once,
        /// so the value is not committed twice.
        /// </summary>
        private void rangeTxt_Leave(object sender, EventArgs e)
        {

            var rangeTxt = (TextBox)sender;
            int i = Convert.ToInt32(rangeTxt.Name.Remove(0, 8));
            if (!string.IsNullOrWhiteSpace(rangeTxt.Text))
            {
                if (changeValDic.ContainsKey(tableSource[i].attributeMark) && changeValDic[tableSource[i].attributeMark] == rangeTxt.Text)
                {
                    return;
                }
                else
                {
                    double rangeVal;
                    if (!double.TryParse(rangeTxt.Text, out rangeVal))
                    {
                        // Text that is not a number only shows a message; the box keeps it and
                        // nothing is stored.
                        MessageBox.Show("请输入指定范围内的数字！");
                        return;
                    }
                    if ((rangeVal >= tableSource[i].AttributeValueModel.RangeModel.MinNum
                        && rangeVal <= tableSource[i].AttributeValueModel.RangeModel.MaxNum)
                        || tableSource[i].AttributeValueModel.RangeModel.SpecificValues.Where(x => x == rangeVal).Count() > 0
                        )
                    {
                        if (tableSource[i].AttributeValueModel.RangeModel.StepUpValue != null
                    && ((Convert.ToDecimal(rangeVal) - Convert.ToDecimal(tableSource[i].AttributeValueModel.RangeModel.MinNum)) % Convert.ToDecimal(tableSource[i].AttributeValueModel.RangeModel.StepUpValue)) > 0)
                        {
                            MessageBox.Show(string.Format("请输入正确的数字！（步进值为：{0}）", tableSource[i].AttributeValueModel.RangeModel.StepUpValue));
                            rangeTxt.Text = string.Empty;
                            var clearBtn = patternTableLayoutPanel.Controls.Find("clearSingleAttrLbl" + i.ToString(), true);
                            if (clearBtn.Length > 0)
                            {
                                Label clearSingleAttrLbl = (Label)clearBtn[0];
                                clearSingleAttrLbl_Click(clearSingleAttrLbl, new EventArgs());
                            }
                            return;
                        }

                        if (changeDic.ContainsKey(tableSource[i].attributeMark) && changeValDic.ContainsKey(tableSource[i].attributeMark)
                        && changeValDic[tableSource[i].attributeMark] == rangeTxt.Text)
                        {
                            return;
                        }
                        else
                        {
                            SetAttributesData(tableSource[i].attributeMark, true, rangeTxt.Text);
                            init = false;
                            (List<SeProductCodeAttributeBM> attributeBMs, List<CodePatterLineVO> codePatterLineVO) =
                                AttributeValueHelper.AnalyData(changeValDic);
                            count = codePatterLineVO.Count;
                            patternBM = codePatterLineVO.FirstOrDefault();
                            LoadAllAttributeVal(attributeBMs);
                        }
                    }
                    else
                    {
                        MessageBox.Show("请输入指定范围内的数字！");
                        return;
                    }

                }

            }

        }
        //下拉单选事件
        private void attributSingleValCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the placeholder; any other choice is recorded and the table rebuilt.
            try
            {
                var attributSingleValCombo = (NoScrollComboBox)sender;
                string singleSelectVal = (string)attributSingleValCombo.SelectedItem;
                if (singleSelectVal != "请选择")
                {
                    // Row index from the name after the 22-character 'attributSingleValCombo'.
                    int i = Convert.ToInt32(attributSingleValCombo.Name.Remove(0, 22));

                    //判断公式是否直接重决略
                    if (changeDic.ContainsKey(tableSource[i].attributeMark) && changeValDic.ContainsKey(tableSource[i].attributeMark)
                        && tableSource[i].isAdditional == "1" && changeValDic[tableSource[i].attributeMark] == singleSelectVal)
                    {
                        return;
                    }
                    else
                    {
                        // Only attributes flagged as additional return early on an unchanged
                        // value; others record it again and rebuild even when the value is the
                        // same.
                        SetAttributesData(tableSource[i].attributeMark, true, singleSelectVal);
                        init = false;
                        // Grouped attributes rebuild from originalData without a new AnalyData
                        // call, so count and patternBM stay as they were; the others re-query.
                        if (string.IsNullOrWhiteSpace(tableSource[i].additionalAttributeGroup))
                        {
                            (List<SeProductCodeAttributeBM> attributeBMs, List<CodePatterLineVO> codePatterLineVO) =
                                AttributeValueHelper.AnalyData(changeValDic);
                            count = codePatterLineVO.Count;
                            patternBM = codePatterLineVO.FirstOrDefault();
                            LoadAllAttributeVal(attributeBMs);
                        }
                        else
                        {
                            LoadAllAttributeVal(originalData);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "attributSingleValCombo_SelectedIndexChanged:" + ex.Message, ex);
            }

        }
        //下拉多选事件
        private void attributeValsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var attributeValsCombo = (NoScrollComboBox)sender;
                string singleSelectVal = (string)attributeValsCombo.SelectedItem;
                if (singleSelectVal != "请选择")
                {
                    // Row index from the name after the 18-character 'attributeValsCombo'. Unlike
                    // the single-select list, every choice other than the placeholder re-queries,
                    // a repeated one too.
                    int i = Convert.ToInt32(attributeValsCombo.Name.Remove(0, 18));
                    SetAttributesData(tableSource[i].attributeMark, true, singleSelectVal);
                    init = false;
                    (List<SeProductCodeAttributeBM> attributeBMs, List<CodePatterLineVO> codePatterLineVO) =
                                AttributeValueHelper.AnalyData(changeValDic);
                    count = codePatterLineVO.Count;
                    patternBM = codePatterLineVO.FirstOrDefault();
                    LoadAllAttributeVal(attributeBMs);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "attributeValsCombo_SelectedIndexChanged:" + ex.Message, ex);
            }

        }


        private void attributeValsCombo_DrawItem(object sender, DrawItemEventArgs e)
        {
            // OwnerDrawFixed leaves all painting to this handler. Index is -1 when there is no
            // item, so only the background and focus rectangle are drawn. Brushes and formats are
            // disposed after each item.
            using (SolidBrush back = new SolidBrush(e.BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            if (e.Index >= 0)
            {
                using (StringFormat format = new StringFormat())
                using (SolidBrush fore = new SolidBrush(e.ForeColor))
                {
                    format.LineAlignment = StringAlignment.Center; //设置垂直显示
                    e.Graphics.DrawString((string)((ComboBox)sender).Items[e.Index], e.Font, fore, e.Bounds, format);
                }
            }
            e.DrawFocusRectangle();
        }


        /// <summary>
        /// Paints single-select items the same way as attributeValsCombo_DrawItem: background,
        /// vertically centred text for a real index, then the focus rectangle.
        /// </summary>
        private void attributSingleValCombo_DrawItem(object sender, DrawItemEventArgs e)
        {
            using (SolidBrush back = new SolidBrush(e.BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            if (e.Index >= 0)
            {
                using (StringFormat format = new StringFormat())
                using (SolidBrush fore = new SolidBrush(e.ForeColor))
                {
                    format.LineAlignment = StringAlignment.Center; //设置垂直显示
                    e.Graphics.DrawString((string)((ComboBox)sender).Items[e.Index], e.Font, fore, e.Bounds, format);
                }
            }
            e.DrawFocusRectangle();
        }



        //清空当前选定的属性数据
        private void clearSingleAttrLbl_Click(object sender, EventArgs e)
        {
            try
            {
                // Row index from the name after 'clearSingleAttrLbl', which is 18 characters long.
                int i = Convert.ToInt32(((Label)sender).Name.Remove(0, 18));
                AttributeValueType attributeValueType = (AttributeValueType)Convert.ToInt32(tableSource[i].type);
                if (changeDic.ContainsKey(tableSource[i].attributeMark) && changeValDic.ContainsKey(tableSource[i].attributeMark))
                {
                    // Only a row with a true flag and a value is cleared; otherwise the click does
                    // nothing.
                    if (changeDic[tableSource[i].attributeMark] == true)
                    {
                        changeDic.Remove(tableSource[i].attributeMark);
                        changeValDic.Remove(tableSource[i].attributeMark);
                        // When the rebuild reaches SetSelectedPic, the progress is recomputed from
                        // zero there.
                        progressBarCurrentVal -= progressBarStepVal;
                        init = false;
                        (List<SeProductCodeAttributeBM> attributeBMs, List<CodePatterLineVO> codePatterLineVO) =
                                AttributeValueHelper.AnalyData(changeValDic);
                        count = codePatterLineVO.Count;
                        patternBM = codePatterLineVO.FirstOrDefault();
                        LoadAllAttributeVal(attributeBMs);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
            }

        }
        //清空
        private void clearAllBtn_Click(object sender, EventArgs e)
        {
            // init goes back to true before the reload, so the rebuild treats the form as fresh:
            // switches start off, lone options are not picked, and SetSelectedPic runs only if
            // some line matches.
            patternLbl.Text = "";
            StartProgressBar(progressBar, 0, progressBarTxt);
            init = true;
            ClearData();
            // Queries with the emptied dictionary and rebuilds the full table.
            LoadData(null);
            progressBarTxt.Visible = false;
        }
        public void ClearData()
        {
            // The old dictionaries are replaced too, so no row finds a previous value to restore.
            changeDic = new Dictionary<string, bool>();
            changeValDic = new Dictionary<string, string>();
            oldChangeDic = new Dictionary<string, bool>();
            oldChangeValDic = new Dictionary<string, string>();
            this.errorLbl.Text = string.Empty;
        }
        //复制型号
        private void patternLbl_Click(object sender, EventArgs e)
        {
            // Copies the assembled code text exactly as the label shows it.
            Clipboard.SetText(patternLbl.Text);
        }

        private void patternLbl_MouseEnter(object sender, EventArgs e)
        {
            this.patternCopyTip.SetToolTip(this.patternLbl, "点击型号公式可复制");
        }

        /// <summary>
        /// Moving focus to the parameter-list button takes it away from any range box, whose Leave
        /// handler then validates and stores its text.
        /// </summary>
        private void SetRangeTxtLoseFocuse_Click(object sender, EventArgs e)
        {
            this.parameterListBtn.Focus();
        }

        /// <summary>
        /// The tooltip carries the full name, which SetProductInfos may have shortened in the
        /// label.
        /// </summary>
        private void productNameLbl_MouseEnter(object sender, EventArgs e)
        {
            this.productNameTip.SetToolTip(this.productNameLbl, "点击可复制：" + product.name);
        }

        private void productNameLbl_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(product.name);
        }

        /// <summary>
        /// Shows the whole error text, since the label truncates with an ellipsis.
        /// </summary>
        private void errorLbl_MouseEnter(object sender, EventArgs e)
        {
            this.errTip.SetToolTip(this.errorLbl, this.errorLbl.Text);
        }

        /// <summary>
        /// Records only wheel scrolling; LoadAllAttributeVal writes these offsets back after each
        /// rebuild.
        /// </summary>
        private void patternTableLayoutPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            this.verticalScrollIndex = this.patternTableLayoutPanel.VerticalScroll.Value;
            this.horizontalScrollIndex = this.patternTableLayoutPanel.HorizontalScroll.Value;
        }

        //清空当前附加属性数据
        private void clearAddiAttrLbl_Click(object sender, EventArgs e)
        {
            try
            {
                Label clearAddiAttrLbl = (Label)sender;
                // The attribute id follows the 16-character 'clearAddiAttrLbl' prefix and also
                // names the matching 'addiInputTxt' box.
                string id = clearAddiAttrLbl.Name.Remove(0, 16);
                bool isHasVal = false;
                string val = string.Empty;

                //只取第一个，需要判定扩展属性类型
                TextBox addiInputTxt = (TextBox)patternTableLayoutPanel.Controls.Find("addiInputTxt" + id, true)[0];
                addiInputTxt.Text = "";
                // The value is stored under the attribute's "displayName_type" key, not its id.
                var addi = additionalTableSource.FirstOrDefault(x => x.attributeId == id);
                // isHasVal is false, so the key is removed from both dictionaries and val is
                // ignored.
                SetAttributesData(addi.displayName + "_" + addi.type, isHasVal, val);
                // Group siblings are cleared too, and then only the code text is refreshed;
                // additional attributes trigger no re-query and no table rebuild.
                SetAddiGroupDefaultVal(id, isHasVal);
                SetPatternWithAttr();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
            }

        }
        /// <summary>
        /// Uses the same key filter as the range boxes; Enter stores or removes the additional
        /// value under its 'displayName_type' key, then updates the group and the code text.
        /// </summary>
        private void addiInputTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            //只准输入数字键和小数点
            if (e.KeyChar < 46 || e.KeyChar > 57)
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
            //enter键事件
            if (e.KeyChar == Convert.ToChar(13))
            {
                var addiTxt = (TextBox)sender;
                // The id follows the 12-character 'addiInputTxt' prefix.
                string id = addiTxt.Name.Remove(0, 12);
                var addi = additionalTableSource.FirstOrDefault(x => x.attributeId == id);

                if (addi != null)
                {
                    // A blank box removes the value rather than storing an empty one.
                    bool isHasVal = !string.IsNullOrWhiteSpace(addiTxt.Text);
                    string val = !string.IsNullOrWhiteSpace(addiTxt.Text) ? addiTxt.Text : string.Empty;
                    string currentNode = addi.displayName + "_" + addi.type;
                    SetAttributesData(currentNode, isHasVal, val);
                    SetAddiGroupDefaultVal(id, isHasVal);
                    SetPatternWithAttr();
                }
            }
        }

        /// <summary>
        /// Leave stores the value the same way as Enter, with no check beyond the key filter.
        /// </summary>
        private void addiInputTxt_Leave(object sender, EventArgs e)
        {
            var addiTxt = (TextBox)sender;
            string id = addiTxt.Name.Remove(0, 12);
            var addi = additionalTableSource.FirstOrDefault(x => x.attributeId == id);

            if (addi != null)
            {
                bool isHasVal = !string.IsNullOrWhiteSpace(addiTxt.Text);
                string val = !string.IsNullOrWhiteSpace(addiTxt.Text) ? addiTxt.Text : string.Empty;
                string currentNode = addi.displayName + "_" + addi.type;
                SetAttributesData(currentNode, isHasVal, val);
                SetAddiGroupDefaultVal(id, isHasVal);
                SetPatternWithAttr();
            }
        }
        /// <summary>
        /// 扩展属性三态值设置（根据内含组ID分组）
        /// </summary>
        /// <param name="addiId"></param>
        /// <param name="isHasVal"></param>
        public void SetAddiGroupDefaultVal(string addiId, bool isHasVal)
        {
            try
            {
                // A null lookup result throws at the group check below, and the catch logs it.
                ProductCodeAttributeRes addi = additionalTableSource.FirstOrDefault(x => x.attributeId == addiId);
                string currentNode;
                // Attributes that share an inside group act together. When one gets a value, its
                // siblings get defaults ("1" for a switch, "0" for a number) unless the sibling's
                // key already holds a value. When it loses its value, the siblings are cleared.
                if (!string.IsNullOrWhiteSpace(addi.insideAdditionalAttributeGroup))
                {
                    // The list includes the attribute itself; the loop skips it by id.
                    var insideAdditionalAttribute = additionalTableSource.Where(x => x.insideAdditionalAttributeGroup == addi.insideAdditionalAttributeGroup).ToList();
                    string val = string.Empty;
                    for (int j = 0; j < insideAdditionalAttribute.Count; j++)
                    {
                        if (insideAdditionalAttribute[j].attributeId != addiId)
                        {
                            currentNode = insideAdditionalAttribute[j].displayName + "_" + insideAdditionalAttribute[j].type;
                            AttributeValueType attributeValueType = (AttributeValueType)Convert.ToInt32(insideAdditionalAttribute[j].type);
                            switch (attributeValueType)
                            {
                                //开关
                                case AttributeValueType.开关:
                                    // Switch siblings are found as 'checkBox' + id; the [0] lookup
                                    // throws, and is logged, when no such control exists.
                                    CheckBox addiCheckBox = (CheckBox)patternTableLayoutPanel.Controls.Find("checkBox" + insideAdditionalAttribute[j].attributeId, true)[0];
                                    if (isHasVal)
                                    {
                                        if (!changeDic.ContainsKey(currentNode))
                                        {
                                            addiCheckBox.Checked = true;
                                            val = "1";
                                        }
                                        else
                                        {
                                            val = changeValDic[currentNode];
                                        }
                                    }
                                    else
                                    {
                                        addiCheckBox.Checked = false;
                                    }
                                    break;
                                case AttributeValueType.数字:
                                    // Number siblings are found as 'addiInputTxt' + id and get the
                                    // text '0' as their default.
                                    TextBox addiTxt = (TextBox)patternTableLayoutPanel.Controls.Find("addiInputTxt" + insideAdditionalAttribute[j].attributeId, true)[0];
                                    if (isHasVal)
                                    {
                                        if (!changeDic.ContainsKey(currentNode))
                                        {
                                            addiTxt.Text = "0";
                                            val = "0";
                                        }
                                        else
                                        {
                                            val = changeValDic[currentNode];
                                        }
                                    }
                                    else
                                    {
                                        addiTxt.Text = "";
                                    }
                                    break;
                            }
                            // With isHasVal false this removes the sibling's key whatever val
                            // holds; with true it stores the default or the value the key already
                            // had.
                            SetAttributesData(currentNode, isHasVal, val);
                        }
                    }
                }
                // Refreshes the additional ticks once the whole group has changed.
                SetAddiSelectedPic();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "SetAddiGroupDefaultVal:" + ex.Message, ex);
            }

        }
        //扩展属性-开关点击事件
        private void addiCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var addiCheckBox = (CheckBox)sender;

            // Id after the 8-character 'checkBox' prefix. Checked stores '1'; unchecked removes
            // the key.
            string id = addiCheckBox.Name.Remove(0, 8);
            var addi = additionalTableSource.FirstOrDefault(x => x.attributeId == id);

            if (addi != null)
            {
                bool isHasVal =addiCheckBox.CheckState == CheckState.Checked;
                string val = isHasVal ? "1" : string.Empty;
                string currentNode = addi.displayName + "_" + addi.type;
                SetAttributesData(currentNode, isHasVal, val);
                SetAddiGroupDefaultVal(id, isHasVal);
                SetPatternWithAttr();
            }
        }
        /// <summary>
        /// 抛弃实现模型驱动
        /// </summary>
        /// <param name="pid"></param>
        public void DelAdditional(string pid)
        {
        }

        /// <summary>
        /// 扩展属性筛值显隐（根据内含组ID分组）
        /// </summary>
        public void SetAddiSelectedPic()
        {
            //将筛值结果显示
            for (int i = 0; i < addiGroups.Count; i++)
            {
                // Each group has one tick image, 'addiSelectPic' + group Id, and every member
                // rewrites it in turn, so the image left shows the last member's state: with
                // member A set and member B unset, it ends unselected.
                for (int j = 0; j < addiGroups[i].ses.Count; j++)
                {
                    //用此方法获取实例化的对象
                    var selectPic = patternTableLayoutPanel.Controls.Find("addiSelectPic" + addiGroups[i].Id.ToString(), true)[0] as PictureBox;
                    string currentNode = addiGroups[i].ses[j].displayName + "_" + addiGroups[i].ses[j].type;
                    if (changeDic.ContainsKey(currentNode))
                    {
                        selectPic.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.Selected;
                    }
                    else
                    {
                        selectPic.BackgroundImage = global::sw_fa_prod_selector_online.UI.Properties.Resources.UnSelect;
                    }
                }
            }
        }

        /// <summary>
        /// 设置操作按钮是否可用
        /// </summary>
        /// <param name="isEnable"></param>
        public void SetBtnEnable(bool isEnable)
        {
            // While the buttons are off, the three CAD actions cannot start a second run; each
            // exit of their handlers turns the buttons back on.
            if (isEnable)
            {
                preViewBtn.Enabled = true;
                insertBtn.Enabled = true;
                saveASBtn.Enabled = true;
            }
            else
            {
                preViewBtn.Enabled = false;
                insertBtn.Enabled = false;
                saveASBtn.Enabled = false;
            }
        }

        //备份数据
        private List<SeProductCodeAttributeBM> originalData = new List<SeProductCodeAttributeBM>();
        //存储参数数据集
        private List<SeProductCodeAttributeBM> filterData = new List<SeProductCodeAttributeBM>();
        //表格数据集合
        List<SeProductCodeAttributeBM> tableSource = new List<SeProductCodeAttributeBM>();

        /// <summary>
        /// 此字典用于存储当前选择中的参数名称
        /// Key：参数编码
        /// Value：是否改变过
        /// </summary>
        Dictionary<string, bool> changeDic = new Dictionary<string, bool>();

        /// <summary>
        /// 此字典用于存储当前选择中的参数名称
        /// Key：参数编码
        /// Value：参数值
        /// </summary>
        Dictionary<string, string> changeValDic = new Dictionary<string, string>();

        /// <summary>
        /// 此字典用于存储重建前选择中的参数名称
        /// Key：参数编码
        /// Value：是否改变过
        /// </summary>
        Dictionary<string, bool> oldChangeDic = new Dictionary<string, bool>();

        /// <summary>
        /// 此字典用于存储重建前选择中的参数名称
        /// Key：参数编码
        /// Value：参数值
        /// </summary>
        Dictionary<string, string> oldChangeValDic = new Dictionary<string, string>();

        /// <summary>
        /// 存储是否已经取过数据;
        /// Key：扩展属性Name+value
        /// Val：是否可见
        /// </summary>
        Dictionary<string, bool> additionalIsShowDic = new Dictionary<string, bool>();

        /// <summary>
        /// 存储是否已经取过数据;
        /// Key：扩展属性Name+value
        /// Val：是否可见
        /// </summary>
        Dictionary<string, bool> additionalIsShowOldDic = new Dictionary<string, bool>();

        /// <summary>
        /// 备份扩展属性数据;
        /// </summary>
        List<ProductCodeAttributeRes> additionalTableSource = new List<ProductCodeAttributeRes>();

        /// <summary>
        /// 存储扩展属性间的分组;
        /// </summary>
        List<AdditionalGroup> addiGroups = new List<AdditionalGroup>();

        /// <summary>
        /// True on a fresh form and after clear-all, false after any user edit. While it is true,
        /// SetSelectedPic runs only when a line matches, switches start off and lone single-select
        /// options are not picked.
        /// </summary>
        public bool init = true;

        /// <summary>
        /// First pattern line from the last AnalyData call: its modelPattern is the template for
        /// the code text, its productCodeId selects the constraints, and its productCodePatternId
        /// goes with a model favourite. Null when nothing matched.
        /// </summary>
        public CodePatterLineVO patternBM = new CodePatterLineVO();

        #region 驱动执行操作
        private async void preViewBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The buttons go off first; every exit below turns them back on.
                SetBtnEnable(false);
                // Progress of exactly 100 marks a finished selection.
                if (progressBarCurrentVal < 100)
                {
                    SetBtnEnable(true);
                    this.errorLbl.Text = "请先完成当前产品的选型";
                    return;
                }
                this.errorLbl.Text = "建模中";
                ISldWorks swApp = MainForm.sldWorks;
                //设置默认模板;
                (string swDefaultTemplatePart, string swDefaultTemplateAssembly) =
                    GetDefaultTemplate(swApp);

                // The user's default templates are read first and the plugin's gb templates set,
                // so documents created during the build use them; the user's templates are put
                // back after the model is opened.
                SetPlugTemplate(swApp);

                //调用模型驱动专用插件进行建模
                (string fileTitle, string path) = await GetLocalModelFilePath(true);


                //若不存在指定扩展属性则导出默认模型，否则导出带附属属性的模型
                if (string.IsNullOrWhiteSpace(fileTitle) && !string.IsNullOrWhiteSpace(path))
                {
                    // An empty title with a path means a cached model that is not open yet, so it
                    // is opened here; a freshly built model was already opened inside RunBuild and
                    // comes back with a non-empty title.
                    this.errorLbl.Text = "建模完成";
                    swApp.NewDocument(path, 0, 0, 0);
                }

                SetBtnEnable(true);
                // Puts back the templates read at the start.
                SetDefaultTemplate(swApp, swDefaultTemplatePart, swDefaultTemplateAssembly);

            }
            catch (Exception ex)
            {
                SetBtnEnable(true);
                this.errorLbl.Text = "建模内部服务错误";
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
            }

        }


        private async void insertBtn_Click(object sender, EventArgs e)
        {
            try
            {
                SetBtnEnable(false);
                if (progressBarCurrentVal < 100)
                {
                    SetBtnEnable(true);
                    MessageBox.Show("请先完成当前产品的选型");
                    return;
                }
                string extension = string.Empty;
                ISldWorks swApp = MainForm.sldWorks;
                ModelDoc2 swModelDoc = null;
                string activateFileTitle = string.Empty;
                string activateFilePath = string.Empty;
                // The target must be the active document: it must exist, its title must have an
                // extension (a title without one is treated as unsaved), and the extension must be
                // .SLDASM.
                swModelDoc = (ModelDoc2)swApp.ActiveDoc;

                if (swModelDoc is null)
                {
                    SetBtnEnable(true);
                    MessageBox.Show("请先打开装配体文件！");
                    return;
                }

                activateFileTitle = swModelDoc.GetTitle();
                activateFilePath = swModelDoc.GetPathName();

                if (string.IsNullOrWhiteSpace(Path.GetExtension(activateFileTitle).ToUpper()))
                {
                    SetBtnEnable(true);
                    MessageBox.Show("请先保存当前窗口文件为装配体文件，再执行插入功能！");
                    return;
                }
                else
                {
                    if (Path.GetExtension(activateFileTitle).ToUpper() != ".SLDASM")
                    {
                        SetBtnEnable(true);
                        MessageBox.Show("当前打开文件不是装配体，无法插入零件！");
                        return;
                    }
                }

                errorLbl.Text = "建模中";
                //调用模型驱动专用插件进行建模
                (string fileTitle, string path) = await GetLocalModelFilePath(false);
                // With isOpen false the build does not open the model; the title is the builder's
                // file name for a cached model or the build's source path for a new one, and only
                // its extension is used.
                if (path == string.Empty)
                {
                    SetBtnEnable(true);
                    errorLbl.Text = "插入模型错误";
                    return;
                }
                extension = Path.GetExtension(fileTitle);

                if (swApp != null)
                {
                    // The active document is read again after the awaited build, since the user
                    // may have switched documents in the meantime.
                    swModelDoc = (ModelDoc2)swApp.ActiveDoc;

                    if (swModelDoc is null)
                    {
                        SetBtnEnable(true);
                        errorLbl.Text = string.Empty;
                        MessageBox.Show("请打开装配体文件才能执行插入操作！");
                        return;
                    }

                    activateFileTitle = swModelDoc.GetTitle();
                    activateFilePath = swModelDoc.GetPathName();

                    //打开模型驱动建模文件
                    swApp.NewDocument(path, 0, 0, 0);

                    var tempModel = (ModelDoc2)swApp.ActiveDoc;

                    int errors = 0;
                    int warnings = 0;

                    string componentPath = Path.GetDirectoryName(activateFilePath) + "\\" + tempModel.GetTitle() + extension;
                    // The loop always replaces the plain name: it takes the first name 'title(i)',
                    // with i from 1 to 99, that is not yet in the assembly's folder. Example:
                    // title Part, extension .STEP, and Part(1).STEP exists, so Part(2).STEP is
                    // used. If all 99 exist, the name stays at (99).
                    for (int i = 1; i < 100; i++)
                    {
                        componentPath = Path.GetDirectoryName(activateFilePath) + "\\" + tempModel.GetTitle() + "(" + i.ToString() + ")" + extension;
                        if (!FileHelper.FileExistsWithBool(componentPath))
                        {
                            break;
                        }
                    }

                    // The model is saved silently, in the current format, next to the assembly.
                    tempModel.Extension.SaveAs(componentPath, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, (int)swSaveAsOptions_e.swSaveAsOptions_Silent, null, ref errors, ref warnings);

                    warnings = 0;
                    // The assembly is reactivated by its title before the add, because opening the
                    // model made the model the active document.
                    var assemblyModel = (ModelDoc2)swApp.ActivateDoc3(activateFileTitle, true, (int)swRebuildOnActivation_e.swUserDecision, ref warnings);
                    swApp.ActivateDoc(activateFileTitle);

                    AssemblyDoc swAssemblyDoc = (AssemblyDoc)swModelDoc;
                    // Added at the origin in the current configuration; swModelDoc still refers to
                    // the assembly read before the model was opened.
                    swAssemblyDoc.AddComponent5(componentPath, (int)swAddComponentConfigOptions_e.swAddComponentConfigOptions_CurrentSelectedConfig,
                         "", false, "", 0, 0, 0);
                    errorLbl.Text = "";

                    // The opened model is closed by its build path, and the assembly is saved with
                    // the new component.
                    swApp.CloseDoc(path);
                    assemblyModel.Save();
                }
                SetBtnEnable(true);
            }
            catch (Exception ex)
            {
                SetBtnEnable(true);
                errorLbl.Text = string.Empty;
                MessageBox.Show("插入功能：内部服务错误！");
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
            }


        }

        private async void saveASBtn_Click(object sender, EventArgs e)
        {
            try
            {
                SetBtnEnable(false);
                if (progressBarCurrentVal < 100)
                {
                    SetBtnEnable(true);
                    MessageBox.Show("请先完成当前产品的选型");
                    return;
                }

                this.errorLbl.Text = "建模中";
                //调用模型驱动专用插件进行建模
                (string fileTitle, string path) = await GetLocalModelFilePath(true);
                // An empty path means no model was fetched or built.
                if (string.IsNullOrWhiteSpace(path))
                {
                    SetBtnEnable(true);
                    MessageBoxMidle.Show(this, "保存失败！", "提示");
                    return;
                }
                // An empty file name means the server's cached model is not opened yet; it is
                // opened as preview does, so that it is the active document saved below.
                if (string.IsNullOrWhiteSpace(fileTitle))
                {
                    MainForm.sldWorks.NewDocument(path, 0, 0, 0);
                }

                // The dialog suggests the model file's own base name.
                fileTitle = Path.GetFileNameWithoutExtension(path);

                //保存
                SaveFileDialog saveFileDialog = new SaveFileDialog()
                {
                    Title = "保存文件",
                    Filter = "STEP AP203(*.step;*.stp)|*.STEP|STEP AP214(*.step;*.stp)|*.STEP",
                    FilterIndex = 1,
                    FileName = fileTitle
                };
                errorLbl.Text = "建模完成";
                // Both filter entries use the *.STEP pattern; a cancelled dialog saves nothing.
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)//对话框的结果为OK
                {

                    ISldWorks swApp = MainForm.sldWorks;
                    ModelDoc2 tempModel = (ModelDoc2)swApp.ActiveDoc;

                    try
                    {
                        // The active document is saved: the model that RunBuild or the open above
                        // made active. A return of 0 is read as success.
                        int val = tempModel.SaveAs3(saveFileDialog.FileName, 0, 0);
                        if (val == 0)
                        {
                            MessageBoxMidle.Show(this, "保存成功！", "提示");
                        }
                        else
                        {
                            MessageBoxMidle.Show(this, "保存失败！", "提示");
                        }
                    }
                    catch (Exception ex)
                    {
                        SetBtnEnable(true);

                        MessageBoxMidle.Show(this, "保存失败！", "提示");
                        LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
                    }
                }

                SetBtnEnable(true);
            }
            catch (Exception ex)
            {
                SetBtnEnable(true);
                MessageBox.Show("建模内部服务错误");
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取本地CAD建模文件，若本地已存在则直接返回，不存在则进行建模
        /// </summary>
        /// <param name="isOpen">对应预览/插入操作，是否需要打开CAD模型文件</param>
        /// <returns></returns>
        private async Task<(string fileName, string filePath)> GetLocalModelFilePath(bool isOpen)
        {
            try
            {
                // Returns a title and a path. A cached model that needs no build gives an empty
                // title when it is to be opened, so the caller opens it, or the builder's file
                // name otherwise; a model that needs building goes through Build; every failure
                // gives two empty strings and an error text.
                PackageBuilderParamRes builderParam = await GetModelParam();
                if (builderParam != null)
                {
                    var requestKey = builderParam.requestKey;
               
                    var url = builderParam.ossUrl;
                    // A missing OSS id is replaced by a fresh GUID before the model service is
                    // asked for the file.
                    var ossId = string.IsNullOrWhiteSpace(builderParam.ossId) ? Guid.NewGuid().ToString() : builderParam.ossId;
                    var requestType = builderParam.requestType;
                    var requestCacheFilePath = builderParam.requestCacheFilePath;
                    LocalModelFile localModelFile = await OperationModelServices.Default.GetModel(product.merchantId, requestKey, requestCacheFilePath, requestType, url, ossId, builderParam.fileName);
                    if (localModelFile != null)
                    {
                        // Builder false means the fetched file is only the source for a build;
                        // true means it is used as it is.
                        if (!localModelFile.Builder)
                        {
                            var builderRes = await Build(builderParam, localModelFile.FilePath, isOpen);
                            return (builderRes.fileName, builderRes.filePath);
                        }
                        else
                        {
                            if (isOpen)
                            {
                                return (string.Empty, localModelFile.FilePath);
                            }
                            else
                            {
                                return (builderParam.fileName, localModelFile.FilePath);
                            }
                        }
                    }
                    else
                    {
                        errorLbl.Text = "驱动模型错误：未找到驱动模型";
                        LogHelper.WriteLog(this.GetType().Name, "驱动模型错误：未找到驱动模型2");
                    }
                }
                else
                {
                    errorLbl.Text = "驱动模型错误：未找到当前型号的模型";
                    LogHelper.WriteLog(this.GetType().Name, "驱动模型错误：未找到驱动模型3");
                }
            }
            catch (Exception ex)
            {
                errorLbl.Text = "驱动模型错误：未找到驱动模型";
                LogHelper.WriteLog(this.GetType().Name, "驱动模型错误：未找到驱动模型4", ex);
            }
            return (string.Empty, string.Empty);
        }


        public async Task<(string fileName, string filePath)> Build(PackageBuilderParamRes builderParamRes, string newTemPath, bool isOpen)
        {
            string fileName = string.Empty;
            string filePath = string.Empty;

            // The output goes to the creation folder under the install path, named after the
            // request key with a .STEP extension.
            string newModelPath = Path.Combine(programSrc, ModelFloderType.创建目录.ToString(), builderParamRes.requestKey + ".STEP");

            if (builderParamRes != null)
            {
                // The request asks the builder to rebuild the downloaded source with the server's
                // parameters and to export STEP.
                RunBuildReq runBuildReq = new RunBuildReq()
                {
                    sourceFilePath = newTemPath,
                    outputPath = newModelPath,
                    type = "rebuildPlug",
                    requestType = "STEP",
                    modelingType = builderParamRes.modelingType,
                    @params = builderParamRes.@params
                };

                (fileName, filePath) = await RunBuild(runBuildReq, isOpen);

            }
            else
            {
                errorLbl.Text = "驱动模型错误：未找到驱动模型";
                LogHelper.WriteLog(this.GetType().Name, "驱动模型错误：未找到驱动模型5");
            }

            return (fileName, filePath);
        }

        /// <summary>
        /// 获取当前型号的建模参数
        /// </summary>
        /// <returns></returns>
        public async Task<PackageBuilderParamRes> GetModelParam()
        {
            // 调用API并处理结果
            ResDatas resDatas = await APIHelper.GetBuilderParam(product.productId, patternLbl.Text);

            // The response data is itself JSON for an APIRes wrapper; a null data field throws on
            // ToString, and that exception reaches the caller's catch.
            APIRes<PackageBuilderParamRes> builderParam = JsonConvert.DeserializeObject<APIRes<PackageBuilderParamRes>>(resDatas.data.ToString());
            if (builderParam.code != 0)
            {
                // A non-zero code is shown with a leading 0, and the method gives null.
                MessageBox.Show("0" + builderParam.code);
                return null;
            }
            else
            {
                // A success without data means no CAD model exists for this code.
                if (builderParam.data == null)
                {
                    MessageBox.Show("未找到当前选型对应的CAD模型文件，请于生产部门联系");
                    return null;
                }

                PackageBuilderParamRes builderParamRes = builderParam.data;

                if (builderParamRes != null)
                {
                    return builderParamRes;
                }
            }

            return null;
        }

        /// <summary>
        /// 执行模型驱动功能的具体方法;
        /// </summary>
        /// <param name="runBuildReq">参数模型;</param>
        /// <returns>返回建模执行完成后的本地模型路径;</returns>
        public async Task<(string fileName, string filePath)> RunBuild(RunBuildReq runBuildReq, bool isOpen)
        {
            string fileName = string.Empty;
            string filePath = string.Empty;
            ISldWorks swApp = MainForm.sldWorks;
            // The builder gets the running SolidWorks session and a temp folder under the current
            // user's AppData\Local\Temp for intermediate parts.
            try
            {
                //将sldworks传给API文件生成器;
                SwMaster master = new SwMaster(new CADBuilderConfig() { preSubModelPath = @"C:\Users\" + Environment.UserName + @"\AppData\Local\Temp\" }, (SldWorks)MainForm.sldWorks, "");

                Json apiJson = new Json();
                // The request becomes the builder's JSON type by serializing it with Json.NET and
                // parsing the text.
                JsonObject buildParams = JsonObject.Parse(JsonConvert.SerializeObject(runBuildReq));
                // Creates the output path's folder before the build.
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(runBuildReq.outputPath));

                // Any result other than BUILD_FAILED counts as success.
                if (master.runBuild(buildParams, ref apiJson) != ModelBuildResult.BUILD_FAILED)
                {
                    errorLbl.Text = "建模完成";

                    // Both branches return the source path as title and the output path; only with
                    // isOpen is the output opened here, which is why preview does not open it
                    // again.
                    if (isOpen)
                    {
                        swApp.NewDocument(runBuildReq.outputPath, 0, 0, 0); //打开CAD模型

                        fileName = runBuildReq.sourceFilePath;
                        filePath = runBuildReq.outputPath;
                    }
                    else
                    {
                        fileName = runBuildReq.sourceFilePath;
                        filePath = runBuildReq.outputPath;
                    }

                }
                else
                {
                    // On failure the source document is closed by its path, and both return values
                    // stay empty.
                    swApp.CloseDoc(runBuildReq.sourceFilePath);

                    errorLbl.Text = "建模失败";
                }

                //删除建模过程中产生的cad临时文件
                await Task.Delay(3000);
                // After a 3-second wait the temp folder and the downloaded source are deleted,
                // after success and failure alike; the returned title may then name a deleted
                // file, and insertBtn_Click uses it only for its extension.
                FileHelper.ExtractDirectoryDelete(programSrc, ModelFloderType.临时目录.ToString());
                FileHelper.FileDelete(runBuildReq.sourceFilePath);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex);
            }

            return (fileName, filePath);
        }

        /// <summary>
        /// Reads the current part and assembly template preferences so that SetDefaultTemplate can
        /// put them back.
        /// </summary>
        public (string, string) GetDefaultTemplate(ISldWorks swApp)
        {
            //设置默认模板;
            string swDefaultTemplatePart = swApp.GetUserPreferenceStringValue((int)swUserPreferenceStringValue_e.swDefaultTemplatePart);
            string swDefaultTemplateAssembly = swApp.GetUserPreferenceStringValue((int)swUserPreferenceStringValue_e.swDefaultTemplateAssembly);
            return (swDefaultTemplatePart, swDefaultTemplateAssembly);
        }

        public void SetDefaultTemplate(ISldWorks swApp, string swDefaultTemplatePart, string swDefaultTemplateAssembly)
        {
            //重新还原默认模板;
            swApp.SetUserPreferenceStringValue((int)swUserPreferenceStringValue_e.swDefaultTemplatePart, swDefaultTemplatePart);
            swApp.SetUserPreferenceStringValue((int)swUserPreferenceStringValue_e.swDefaultTemplateAssembly, swDefaultTemplateAssembly);
        }

        /// <summary>
        /// Points both template preferences at the gb files in the DefaultTemplate folder under the
        /// install path.
        /// </summary>
        public void SetPlugTemplate(ISldWorks swApp)
        {
            //设置板块专属模板
            string softPath = _programPathHelper.GetProgramPath();
            swApp.SetUserPreferenceStringValue((int)swUserPreferenceStringValue_e.swDefaultTemplateAssembly, Path.Combine(softPath, "DefaultTemplate", "gb_assembly.asmdot"));
            swApp.SetUserPreferenceStringValue((int)swUserPreferenceStringValue_e.swDefaultTemplatePart, Path.Combine(softPath, "DefaultTemplate", "gb_part.prtdot"));
        }
        #endregion


        /// <summary>
        /// 判断是否显示默认图
        /// </summary>
        /// <param name="isShow"></param>
        public void SetDefaultImg(bool isShow)
        {
            // Only true has any effect: every control of the form is removed and a centred
            // placeholder image and message are shown; false leaves the form as it is.
            if (isShow)
            {
                //界面置空重绘该界面
                this.Controls.Clear();

                // Centres the 150-pixel-wide group: a 540-pixel form gives left 195, the image at
                // x 215 and y 100, and the text at y 220.
                int left = (this.Width / 2) - 75;
                Label label = new Label()
                {
                    AutoSize = true,
                    Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                    ForeColor = Color.FromArgb(20, 23, 31),
                    Location = new Point(left, 220),
                    Name = "label1",
                    Size = new Size(161, 17),
                    Text = "该产品不存在或已下架，待补充~",
                    Anchor = AnchorStyles.Top
                };
                Panel pic = new Panel()
                {
                    BackgroundImage = Properties.Resources.empty_03,
                    Location = new Point(left + 20, 100),
                    Name = "panel1",
                    Size = new Size(120, 120),
                    Anchor = AnchorStyles.Top
                };
                this.Controls.Add(label);
                this.Controls.Add(pic);

            }

        }


    }
}
