/*
 * Builds a category tree in the left panel from the cached categories, and fills the right panel
 * with the products and subcategories of whichever node is selected. The constructor waits for one
 * API request and then calls InitData. InitData needs Cache.CategoryInfoRes: it runs BindTree,
 * sets the node icons and then either selects the first root or restores the last breadcrumb.
 * Selecting a node, whether by click, by expansion, or through CategoryJump from a category tile,
 * goes through menuTree_AfterSelect. That handler rewrites the shared
 * GlobalNavigationBar.NavigationBars crumbs, where Sort is the tree level, then queries the
 * category and hands the reply to LayOut. Product tiles instead append a Product crumb and ask
 * MainForm to show the product page.
 */
using sw_fa_prod_selector_online.Common;
using sw_fa_prod_selector_online.Common.DbHelper.Entity;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Common.Extends;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.Model.APIReq;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.Model.Enumable;
using sw_fa_prod_selector_online.UI.Component;
using sw_fa_prod_selector_online.UI.Extend;
using sw_fa_prod_selector_online.UI.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CategoryReq = sw_fa_prod_selector_online.Model.APIReq.CategoryReq;

namespace sw_fa_prod_selector_online.UI.Forms
{
    public partial class BottomOfMainForm2 : Form
    {
        /// <summary>
        /// Set by each constructor to the newest instance, so other code can reach the live form;
        /// an older instance is no longer referenced here.
        /// </summary>
        public static BottomOfMainForm2 bottomOfMainForm2;

        //开启双缓冲，减少闪烁
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The |= keeps every style bit from the base class and adds this one
                // extended-style flag.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Order matters: InitializeComponent must create menuTree and the tooltips before InitData
        /// binds the tree or LoadMenu reads Nodes[0].
        /// </summary>
        public BottomOfMainForm2(RefleshType refleshType)
        {
            InitializeComponent();
            bottomOfMainForm2 = this;
            //跨线程访问有异常问题
            Control.CheckForIllegalCrossThreadCalls = false;
            #region 加载分类
            // Wait blocks the constructor until the request finishes, so InitData always runs
            // after it; the result is not kept.
            Task.Run(async () =>
            {
                //1.请求接口
                await APICheck.CheckLogAsync($"http://{ConfigHelper.GetConfigString("APIUrl")}:8086/single-page/category/findAll", "{}");
            }).Wait();
            InitData(refleshType);
            #endregion

        }

        #region 定义默认变量：categoris：所有目录；products：所有产品
        //获取所有目录，包括一级目录，二级目录，三级目录的内容
        public List<CategoryRes> categoris = new List<CategoryRes>();
        /// <summary>
        /// Both lists are replaced wholesale by InitData. The right panel's products come from
        /// QueryByCategoryId, not from this list.
        /// </summary>
        public List<ProductRes> products = new List<ProductRes>();

        //初始化数据：获取所有目录，加载目录
        public void InitData(RefleshType refleshType)
        {
            //获取所有目录
            if (Cache.CategoryInfoRes != null)
            {
                //缓存所有目录
                categoris = Cache.CategoryInfoRes.category.ToList();
                // ToList makes new lists, so later changes to these fields do not alter the cached
                // arrays.
                products = Cache.CategoryInfoRes.product.ToList();

                #region 绑定树结构
                // BindTree expands each root as it builds it, so CollapseAll is what leaves the
                // tree fully closed before the first selection.
                BindTree();
                menuTree.CollapseAll();

                #region 树状图标设置
                menuTree.ImageList = imageList;
                // Every node starts with image 0; AfterSelect later gives 1 to the selected node
                // and 0 to its siblings. Nodes[0] here and in LoadMenu requires at least one
                // category with pid "0", or an exception is thrown.
                menuTree.ImageIndex = 0;
                //设置第一个节点图标
                menuTree.Nodes[0].ImageIndex = 1;
                #endregion
                #endregion
                #region 加载目录
                // Only Back restores the previous position from the crumbs; Init and any other
                // value start again at the first root.
                switch (refleshType)
                {
                    case RefleshType.Init:
                        LoadMenu();
                        break;
                    case RefleshType.Back:
                        NavigateToMenu();
                        break;
                    default:
                        LoadMenu();
                        break;
                }
                #endregion
            }
            else
            {
                // With nothing cached the tree is left empty and the main form is asked for its
                // Category bottom panel with an empty id.
                MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.Category, string.Empty);
            }
        }

        #region 加载第一次目录
        //加载第一次目录
        public void LoadMenu()
        {
            // The root crumb gets Sort 0, matching its tree level. Selecting the node raises
            // AfterSelect when the selection changes, and for a level-0 node that handler starts a
            // fresh crumb list.
            GlobalNavigationBar.NavigationBars.Add(new NavigationBarModel
            {
                Id = menuTree.Nodes[0].Tag.ToString(),
                Name = menuTree.Nodes[0].Text,
                Sort = 0,
                BarType = BarType.Catogery
            });
            menuTree.SelectedNode = menuTree.Nodes[0];
        }
        #endregion

        #region 根据标签查询节点
        //根据标签查询节点
        public TreeNode GetNode(string tag, TreeNodeCollection tree)
        {
            // Depth-first, parent before children, returning the first node whose Tag text equals
            // tag, or null if none does. Every node needs a Tag, which BindTree and
            // createChildTree set to the category id.
            foreach (TreeNode item in tree)
            {
                if (item.Tag.ToString() == tag)
                {
                    return item;
                }
                else
                {
                    if (item.Nodes.Count > 0)
                    {
                        TreeNode getnode = GetNode(tag, item.Nodes);
                        if (getnode != null)
                            return getnode;
                    }
                }
            }
            return null;
        }
        #endregion

        #region 匹配返回节点
        //返回指定页节点
        public void NavigateToMenu()
        {
            try
            {
                // With crumbs [root Sort 0, child Sort 1, product Sort 2], the product crumb is
                // removed, the highest Sort left is the child, and its node is selected again.
                // With a single crumb nothing is removed and that crumb is reselected.
                int navCount = GlobalNavigationBar.NavigationBars.Count;
                //判断是否够2层
                if (navCount > 1)
                {
                    #region 删除当前位
                    GlobalNavigationBar.NavigationBars.Remove(GlobalNavigationBar.NavigationBars[navCount - 1]);
                    var model = GlobalNavigationBar.NavigationBars.OrderByDescending(x => x.Sort).FirstOrDefault();
                    // Assigning SelectedNode raises AfterSelect, which trims crumbs deeper than
                    // the node and reloads the right panel.
                    menuTree.SelectedNode = GetNode(model.Id, menuTree.Nodes);
                     
                    // CategoryJump is then run with the crumb's own node selected, so its child
                    // search runs over that node's children.
                    if (menuTree.SelectedNode != null)
                    {
                        //跳转到选中的目录
                        CategoryJump(model.Id, model.Name);
                    }
                    else
                    {
                        LoadMenu();
                    }
                    #endregion
                }
                else
                {
                    #region 删除最后一位
                    // An empty crumb list gives a null model here; the resulting exception is only
                    // logged by the catch below.
                    var model = GlobalNavigationBar.NavigationBars.OrderByDescending(x => x.Sort).FirstOrDefault();
                    menuTree.SelectedNode = GetNode(model.Id, menuTree.Nodes);
                    if (menuTree.SelectedNode != null)
                    {
                        CategoryJump(model.Id, model.Name);
                    }
                    else
                    {
                        LoadMenu();
                    }
                    #endregion

                }


            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the form stays open with whatever
                // selection was reached.
                LogHelper.WriteLog(this.GetType().Name, "返回目录错误" + ex.Message, ex, LogType.Error);
            }

        }
        #endregion

        #region 加载目录树
        //加载目录树
        private void BindTree()
        {
            // Roots are the categories whose pid is "0". Where is lazy, so Count and the foreach
            // each scan the list.
            IEnumerable<CategoryRes> filteredData = categoris.Where(x => x.pid == "0");
            if (filteredData.Count() > 0)
            {
                foreach (CategoryRes item in filteredData)
                {
                    if (item != null)
                    {
                        TreeNode node = new TreeNode(item.name);
                        node.Tag = item.id;
                        node.Expand();
                        //添加分类
                        createChildTree(node, categoris, item.id);
                        menuTree.Nodes.Add(node);
                    }
                }
            }
        }
        #endregion

        #region 递归处理目录的树状数据
        /// <summary>
        ///递归处理目录的树状数据
        /// </summary>
        /// <param name="parentNode">父节点</param>
        /// <param name="categories">目录数据集</param>
        /// <param name="pid">父级Id</param>
        private void createChildTree(TreeNode parentNode, List<CategoryRes> categories, string pid)
        {
            //获取父级下的子级
            IEnumerable<CategoryRes> child = categories.Where(x => x.pid == pid);
            //遍历categories，将categories的id赋给node
            foreach (CategoryRes item in child)
            {
                // Each call scans the full category list for children, so building costs one scan
                // per node. A category whose pid matches no id never appears in the tree, and a
                // category that is its own ancestor would recurse without end.
                TreeNode node = new TreeNode(item.name);
                node.Tag = item.id;
                //递归
                createChildTree(node, categories, item.id);
                // The child is attached only after its own subtree is complete.
                parentNode.Nodes.Add(node);
            }
        }
        #endregion
        #endregion

        #region 根据选择的节点目录Id，转换成右边页面的分类内容
        /// <summary>
        ///  根据选择的节点目录Id，转换成右边页面的分类内容
        /// </summary>
        /// <param name="categoryId">节点目录Id</param>
        /// <returns>分类内容</returns>
        public async Task<QueryByCategoryIdRes> QueryByCategoryId(string merchantId, string brandId, string categoryId, int pageNum, int pageSize)
        {
            // The request body is an anonymous object with merchantId and productCategoryId, and
            // APITools.GetModel maps the ResDatas reply to QueryByCategoryIdRes.
            ResDatas resData = await APICheck.CheckLogAsync(APIConst.GetAllProductInfoByCategoryId, new
            {
                merchantId,
                productCategoryId = categoryId
            });
            return APITools.GetModel<QueryByCategoryIdRes>(resData);
        }
        #endregion

        #region 点击事件
        #region 选择树状节点类型
        /// <summary>
        /// The selections made so far; an answer is laid out only for the last one.
        /// </summary>
        private int selectCalls;

        /// <summary>
        /// This handler serves real selections as well as calls from AfterExpand,
        /// so it works only from e.Node.
        /// </summary>
        private async void menuTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Example: crumbs [A Sort 0, B Sort 1, C Sort 2] and node D at level 1 is selected. C
            // is removed, B's entry is overwritten with D, and the result is [A 0, D 1]. Selecting
            // a root replaces the whole list.
            if (e.Node.Level == 0)
            {
                GlobalNavigationBar.NavigationBars = new List<NavigationBarModel>();
            }
            // Crumbs deeper than this node belong to the branch left, and are dropped.
            GlobalNavigationBar.NavigationBars.RemoveAll(x => x.Sort > e.Node.Level);
            //在导航栏里面找到与当前节点层级相同的导航位
            var model = GlobalNavigationBar.NavigationBars.Where(x => x.Sort == e.Node.Level).FirstOrDefault();
            //判断是等于null执行里面代码，不等于null是else函数下的代码
            if (model == null)
            {
                //如果没有该层级的导航位，添加当前导航位信息
                GlobalNavigationBar.NavigationBars.Add(new NavigationBarModel
                {
                    Id = e.Node.Tag.ToString(),
                    Name = e.Node.Text,
                    Sort = e.Node.Level,
                    BarType = BarType.Catogery
                });
            }
            else
            {
                //更新
                model.Id = e.Node.Tag.ToString();
                model.Name = e.Node.Text;
            }

            // Only the selected node's siblings are restyled. For a root they are the tree's
            // top-level nodes, taken from sender.
            TreeNodeCollection treeNodes = null;
            if (e.Node.Parent == null)
            {
                var view = (TreeView)sender;
                treeNodes = view.Nodes;
            }
            else
            {
                treeNodes = e.Node.Parent.Nodes;
            }

            // Siblings are collapsed and returned to black text with image 0, while the chosen
            // node is expanded and highlighted with image 1. Deeper nodes in other branches keep
            // their state.
            foreach (TreeNode item in treeNodes)
            {
                if (item != e.Node)
                {
                    item.Collapse();
                    item.ForeColor = Color.Black;
                    item.BackColor = Color.Empty;
                    item.ImageIndex = 0;
                    item.SelectedImageIndex = 0;
                }
                else
                {
                    item.Expand();
                    item.ForeColor = Color.White;
                    item.BackColor = Color.FromArgb(0, 120, 215);
                    //设置选中节点图标
                    item.ImageIndex = 1;
                    item.SelectedImageIndex = 1;
                }
            }

            #region 转换目录节点Id对应的页面分类
            // The panel is emptied first so the loader fills it alone while the query is pending.
            rightPanel.Controls.ClearAndDispose();
            LoaderForm loaderForm = new LoaderForm
            {
                TopLevel = false,
                Dock = DockStyle.Fill,
            };
            rightPanel.Controls.Add(loaderForm);
            loaderForm.Show();
            // The counter goes up before the await. Example: selecting A takes 1 and then B takes
            // 2. When A's reply returns, 1 differs from 2 and it is discarded, while B's reply
            // still matches and is laid out.
            int select = ++selectCalls;
            //转换目录节点Id对应的页面分类
            QueryByCategoryIdRes queryByCategoryIdRes = await this.QueryByCategoryId(Cache.MerchantId, "", e.Node.Tag.ToString(), 1, 1000);
            //关闭加载动画
            loaderForm.Close();
            // An answer that comes after a later node was asked for is dropped, so the panel shows
            // the node asked for last.
            if (select != selectCalls)
            {
                return;
            }
            //转场动画LayOutAction,执行委托，传入转换完成的页面分类数据
            LayOutAction(this.Invoke, queryByCategoryIdRes);
            #endregion
        }
        #endregion
        #endregion
        #region 转场
        #region 转场动画
        /// <summary>
        /// 转场动画：通过委托执行页面布局
        /// </summary>
        /// <param name="invoke">执行委托的方法</param>
        /// <param name="infos">页面分类数据</param>
        private void LayOutAction(Func<Delegate, object> invoke, QueryByCategoryIdRes infos)
        {
            //使用Invoke调用委托,Action是一个委托：不带参数并不返回任何值的Action。
            invoke(new Action(() =>
            {
                // invoke is the form's Invoke, which runs LayOut on the UI thread and returns
                // after it finishes.
                LayOut(infos);
            }));
        }
        #endregion
        #endregion

        #region 转换成页面分类
        /// <summary>
        /// 选择树状节点类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuTree_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Expanding a node loads its contents just as selecting it would, using the expanded
            // node from the event arguments. The selected node is skipped: its own AfterSelect,
            // whose Expand raised this, loads it.
            if (e.Node != menuTree.SelectedNode)
            {
                // The event args are passed through unchanged, so the crumb and the right panel
                // follow the expanded node while menuTree.SelectedNode stays as it was.
                menuTree_AfterSelect(sender, e);
            }
        }
        #region 转换成页面分类
        //根据右边目录下的所有分类、产品信息，加载目录节点Id对应的页面分类
        public void LayOut(QueryByCategoryIdRes queryByCategoryIdRes)
        {
            try
            {
                // Four cases: both lists empty shows the placeholder; products only or categories
                // only fill one scrolling panel; both together stack sections. A null reply or
                // list throws, and the exception is only logged.
                rightPanel.Controls.ClearAndDispose();
                if (queryByCategoryIdRes.productList.Count == 0 && queryByCategoryIdRes.category.Count == 0)
                {
                    SetDefaultImg(true);
                }
                else
                {
                    if (queryByCategoryIdRes.productList.Count > 0 && queryByCategoryIdRes.category.Count == 0)
                    {
                        Panel panel = new Panel();
                        panel.Dock = DockStyle.Fill;
                        panel.AutoScroll = true;

                        FlowLayoutPanel flowLayoutPanel = LoadProductForTable(queryByCategoryIdRes.productList);
                        panel.Controls.Add(flowLayoutPanel);
                        rightPanel.Controls.Add(panel);
                    }
                    if (queryByCategoryIdRes.productList.Count == 0 && queryByCategoryIdRes.category.Count > 0)
                    {
                        Panel panel = new Panel();
                        panel.AutoScroll = true;
                        panel.Dock = DockStyle.Fill;
                        FlowLayoutPanel flowLayoutPanel = LoadCategories(queryByCategoryIdRes.category);
                        panel.Controls.Add(flowLayoutPanel);
                        rightPanel.Controls.Add(panel);
                    }
                    if (queryByCategoryIdRes.category.Count > 0 && queryByCategoryIdRes.productList.Count > 0)
                    {
                        // Top-docked controls added later are placed above those added earlier.
                        // The sections are therefore added bottom-up, so the final order from the
                        // top is directory label, line, directories, product label, line,
                        // products.
                        Panel productPanel = new Panel();
                        //设置产品面板停靠置顶
                        productPanel.Dock = DockStyle.Top;
                        //设置产品面板的高度
                        productPanel.Height = 700;
                        productPanel.AutoScroll = true;
                        FlowLayoutPanel productFlowLayoutPanel = LoadProductForTable(queryByCategoryIdRes.productList);
                        productPanel.Controls.Add(productFlowLayoutPanel);
                        rightPanel.Controls.Add(productPanel);

                        //设置分割线
                        Panel productCategoryDividerPanel = new Panel();
                        productCategoryDividerPanel.Dock = DockStyle.Top;
                        productCategoryDividerPanel.Height = 1;
                        productCategoryDividerPanel.BackColor = Color.LightGray;
                        rightPanel.Controls.Add(productCategoryDividerPanel);

                        //产品标签
                        Panel productLabelPanel = new Panel();
                        productLabelPanel.Height = 30;
                        productLabelPanel.Dock = DockStyle.Top;
                        Label productLabel = new Label();
                        productLabel.Text = "产品";
                        productLabel.Top = 7;
                        productLabelPanel.Controls.Add(productLabel);
                        rightPanel.Controls.Add(productLabelPanel);


                        //目录每行3列
                        Panel directoryPanel = new Panel();
                        directoryPanel.AutoScroll = false;
                        int directoryHeight = 135; //高度
                        if (queryByCategoryIdRes.category.Count > 3)
                        {
                            // Tiles fit three per row and each row is given 135 pixels. Example: 7
                            // categories give 7 % 3 = 1, so (2 + 1) × 135 = 405; 6 categories give
                            // 270; up to 3 keep 135.
                            directoryHeight = queryByCategoryIdRes.category.Count % 3 > 0 ? (queryByCategoryIdRes.category.Count / 3 + 1) * 135 : queryByCategoryIdRes.category.Count / 3 * 135;
                        }
                        directoryPanel.Height = directoryHeight;
                        directoryPanel.Dock = DockStyle.Top;
                        FlowLayoutPanel directoryFlowLayoutPanel = LoadCategories(queryByCategoryIdRes.category);
                        directoryPanel.Controls.Add(directoryFlowLayoutPanel);
                        rightPanel.Controls.Add(directoryPanel);

                        //设置分割线
                        Panel directoryProductLabelPanel = new Panel();
                        directoryProductLabelPanel.Dock = DockStyle.Top;
                        directoryProductLabelPanel.Height = 1;
                        directoryProductLabelPanel.BackColor = Color.LightGray;
                        rightPanel.Controls.Add(directoryProductLabelPanel);

                        //目录标签
                        Panel directoryLabelPanel = new Panel();
                        directoryLabelPanel.Height = 30;
                        directoryLabelPanel.Dock = DockStyle.Top;
                        Label directoryLabel = new Label();
                        directoryLabel.Text = "目录";
                        directoryLabel.Top = 7;
                        directoryLabelPanel.Controls.Add(directoryLabel);
                        rightPanel.Controls.Add(directoryLabelPanel);
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("BottomMainForm", ex.Message, ex, LogType.Error);
            }
        }

        #region 加载产品
        //加载产品
        public FlowLayoutPanel LoadProductForTable(List<ProductListReq> products)
        {
            FlowLayoutPanel flowLayoutPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,//滚动条
                Location = new Point(10, 0)
            };
            try
            {
                // The try encloses the whole loop, so an exception on one item stops the remaining
                // tiles and the tiles already built are still returned.
                foreach (var item in products)
                {
                    Panel panel = new Panel()
                    {
                        Name = "panel" + item.id,
                        Size = new Size(120, 125)
                    };
                    // The tile's Name holds the product id and its Tag the full name;
                    // pictureBox_Click reads both.
                    OnlineImgPictureBox pictureBox = new OnlineImgPictureBox(item.path)
                    {
                        Name = item.id,
                        Tag = item.name,
                        Location = new Point(10, 0)
                    };
                    pictureBox.Click += pictureBox_Click;
                    pictureBox.MouseEnter += pictureBox_MouseEnter;
                    pictureBox.MouseLeave += pictureBox_MouseLeave;

                    AimTextbox textBox = new AimTextbox()
                    {
                        Name = item.id + "Txt",
                        Location = new Point(10, 105),
                        Size = new Size(100, 20),
                        BorderStyle = BorderStyle.None,
                        TextAlign = HorizontalAlignment.Center,
                        Cursor = Cursors.Hand,
                        ForeColor = ColorTranslator.FromHtml("#14171F"),
                        Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                    };
                    // The text box shows a shortened name; productTip keeps the full one, which
                    // TextBox_Click reads back.
                    TxtWithTip(textBox, item.name);
                    textBox.Click += TextBox_Click;
                    picTip.SetToolTip(pictureBox, item.name);
                    panel.Controls.Add(pictureBox);
                    panel.Controls.Add(textBox);
                    flowLayoutPanel.Controls.Add(panel);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, ex.Message, ex, LogType.Error);
            }
            return flowLayoutPanel;
        }

        /// <summary>
        /// The product crumb's Sort is the current crumb count. With crumbs at Sort 0 and 1 it gets
        /// 2, one past the deepest category, which NavigateToMenu later removes on Back.
        /// </summary>
        private void pictureBox_Click(object sender, EventArgs e)
        {
            var pic = (PictureBox)sender;
            GlobalNavigationBar.NavigationBars.Add(new NavigationBarModel
            {
                Id = pic.Name,
                Name = pic.Tag.ToString(),
                Sort = GlobalNavigationBar.NavigationBars.Count,
                BarType = BarType.Product
            });
            MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.Product, pic.Name);
        }

        /// <summary>
        /// Hover feedback only: a border and a hand cursor while the pointer is over the image.
        /// </summary>
        private void pictureBox_MouseEnter(object sender, EventArgs e)
        {
            var pic = (PictureBox)sender;
            pic.BorderStyle = BorderStyle.FixedSingle;
            pic.Cursor = Cursors.Hand;//设置手掌
        }

        private void pictureBox_MouseLeave(object sender, EventArgs e)
        {
            var pic = (PictureBox)sender;
            pic.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Names longer than seven characters are cut and get "...": "ABCDEFGHIJ" shows as
        /// "ABCDEFG...". The tooltip always holds the full value. A null value throws here.
        /// </summary>
        public void TxtWithTip(TextBox textBox, string value)
        {
            textBox.Text = value;
            if (value.Length > 7)
            {
                textBox.Text = textBox.Text.Substring(0, 7) + "...";
            }
            productTip.SetToolTip(textBox, value);
        }

        private void TextBox_Click(object sender, EventArgs e)
        {
            var textBox = (AimTextbox)sender;
            // Text boxes are named with the id plus the three-character suffix "Txt" (see
            // LoadProductForTable), so cutting the last three characters yields the product id.
            // The suffix and this length must change together. The crumb takes the full name from
            // the tooltip, since the text may be cut.
            var id = textBox.Name.Substring(0, textBox.Name.Length - 3);
            GlobalNavigationBar.NavigationBars.Add(new NavigationBarModel
            {
                Id = id,
                Name = productTip.GetToolTip(textBox),
                Sort = GlobalNavigationBar.NavigationBars.Count,
                BarType = BarType.Product
            });
            MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.Product, id);
        }
        #endregion

        #region 加载分类
        //加载分类
        public FlowLayoutPanel LoadCategories(List<CategoryReq> categories)
        {
            // Same tile layout as LoadProductForTable, but the name goes into the picture box's
            // Text rather than its Tag, and clicks go through CategoryJump instead of MainForm.
            FlowLayoutPanel flowLayoutPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,//滚动条
                Location = new Point(10, 0)
            };
            try
            {
                foreach (var item in categories)
                {
                    Panel panel = new Panel()
                    {
                        Name = "panel" + item.id,
                        Size = new Size(120, 125),
                    };
                    // Name carries the category id, which PictureBox_Click passes to CategoryJump.
                    OnlineImgPictureBox pictureBox = new OnlineImgPictureBox(item.path)
                    {
                        Name = item.id,
                        Text = item.name,
                        Location = new Point(10, 0),
                    };

                    pictureBox.Click += PictureBox_Click;
                    pictureBox.MouseEnter += categoryPictureBox_MouseEnter;
                    pictureBox.MouseLeave += categoryPictureBox_MouseLeave;

                    AimTextbox textBox = new AimTextbox()
                    {
                        Name = item.id + "Txt",
                        Size = new Size(100, 20),
                        Location = new Point(10, 105),
                        BorderStyle = BorderStyle.None,
                        TextAlign = HorizontalAlignment.Center,
                        Cursor = Cursors.Hand
                    };
                    CategoryTxtWithTip(textBox, item.name);
                    textBox.Click += categoryTextBox_Click;
                    picTip.SetToolTip(pictureBox, item.name);
                    panel.Controls.Add(pictureBox);
                    panel.Controls.Add(textBox);
                    flowLayoutPanel.Controls.Add(panel);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "加载分类报错：" + ex.Message, ex, LogType.Error);
            }

            return flowLayoutPanel;
        }
        private void categoryTextBox_Click(object sender, EventArgs e)
        {
            var textBox = (AimTextbox)sender;
            // Cuts the same three-character "Txt" suffix that LoadCategories appends to the id.
            var id = textBox.Name.Substring(0, textBox.Name.Length - 3);
            CategoryJump(id, textBox.Text);
        }

        private void PictureBox_Click(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            CategoryJump(pictureBox.Name, pictureBox.Text);
        }
        /// <summary>
        /// Requires menuTree.SelectedNode to be set. It clears that node's highlight and searches
        /// only its direct children for the id. A match becomes the selection, which raises
        /// AfterSelect and loads that category; with several matches the last one ends up selected.
        /// With no match the selection stays but loses its highlight.
        /// </summary>
        public void CategoryJump(string categoryId, string categoryTxt)
        {
            menuTree.SelectedNode.BackColor = Color.Empty;
            menuTree.SelectedNode.ForeColor = Color.Black;
            foreach (TreeNode item in menuTree.SelectedNode.Nodes)
            {
                if (item.Tag.ToString() == categoryId)
                {
                    menuTree.SelectedNode = item;
                }
            }
            // The tree is focused after the search, whether or not a child matched.
            menuTree.Focus();
        }
        private void categoryPictureBox_MouseEnter(object sender, EventArgs e)
        {
            var pic = (PictureBox)sender;
            pic.BorderStyle = BorderStyle.FixedSingle;
            pic.Cursor = Cursors.Hand;
        }

        private void categoryPictureBox_MouseLeave(object sender, EventArgs e)
        {
            var pic = (PictureBox)sender;
            pic.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Same seven-character truncation as TxtWithTip, and the full name also goes to
        /// productTip.
        /// </summary>
        public void CategoryTxtWithTip(TextBox textBox, string value)
        {
            textBox.Text = value;
            if (value.Length > 7)
            {
                textBox.Text = textBox.Text.Substring(0, 7) + "...";
            }
            productTip.SetToolTip(textBox, value);
        }
        #endregion

        #region 设置放空时的占位图
        //放空时显示占位图
        public void SetDefaultImg(bool isShow)
        {
            // Passing false adds nothing; the placeholder is removed only when LayOut clears the
            // panel.
            if (isShow)
            {
                Label label = new Label()
                {
                    AutoSize = true,
                    Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                    ForeColor = System.Drawing.Color.FromArgb(20, 23, 31),
                    Location = new System.Drawing.Point((this.rightPanel.Width / 2) - 70, 220),
                    Name = "label1",
                    Size = new System.Drawing.Size(161, 17),
                    Text = "该目录下暂无产品，待补充~",
                    Anchor = AnchorStyles.Top
                };

                Panel panel = new Panel()
                {
                    BackgroundImage = Resources.empty_03,
                    Location = new System.Drawing.Point((this.rightPanel.Width / 2) - 50, 100),
                    Name = "panel1",
                    Size = new System.Drawing.Size(120, 120),
                    Anchor = AnchorStyles.Top
                };
                this.rightPanel.Controls.Add(label);
                this.rightPanel.Controls.Add(panel);
            }
        }
        #endregion



        #endregion
        #endregion
    }
}
