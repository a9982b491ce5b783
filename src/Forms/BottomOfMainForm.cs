/*
 * Shows a category tree on the left and, on the right, a paged grid of picture tiles. The tiles
 * are either the selected node's child categories or, when it has none, its products. Construction
 * blocks on a category fetch, then InitData copies the cached categories and products into the
 * form's lists, builds the tree from id and pid links, and either opens the first root or returns
 * to the deepest entry of GlobalNavigationBar.NavigationBars. Every selection or expansion of a
 * tree node goes through menuTree_AfterSelect, which rewrites that breadcrumb, records
 * CurrentBarId and CurrentBarType, loads page 1 and resets the pager. Pager events call GetData,
 * which pages the same lists for the deepest breadcrumb entry. Category tiles select a child tree
 * node through CategoryJump, while product tiles append a breadcrumb entry and hand over to
 * MainForm's product info panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using sw_fa_prod_selector_online.BLL;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Common.Extends;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.Model.Enumable;
using sw_fa_prod_selector_online.UI.Component;
using sw_fa_prod_selector_online.UI.Extend;
using sw_fa_prod_selector_online.UI.Properties;

namespace sw_fa_prod_selector_online.UI.Forms
{
    public partial class BottomOfMainForm : Form
    {
        /// <summary>
        /// Set by the constructor to the newest instance, giving other code a static handle to this
        /// form.
        /// </summary>
        public static BottomOfMainForm bottomOfMainForm = null;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds one extended window style bit on top of the styles the base form already
                // sets; it takes effect when the window handle is created.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Working copies filled from Cache.CategoryInfoRes in InitData. Tree building, tile grids
        /// and paging all filter these lists, so a later change to the cache is not seen until
        /// InitData runs again.
        /// </summary>
        public List<CategoryRes> categoris = new List<CategoryRes>();
        public List<ProductRes> products = new List<ProductRes>();
        public BottomOfMainForm(RefleshType refleshType)
        {
            InitializeComponent();
            bottomOfMainForm = this;
            // CheckForIllegalCrossThreadCalls is a static Control property, so this setting
            // applies to every control in the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // InitData reads Cache.CategoryInfoRes, so the constructor blocks until this fetch
            // finishes. Awaiting inside Task.Run runs without the UI synchronization context, so
            // Wait does not wait on the UI thread it is blocking.
            Task.Run(async () =>
            {
                await new CategoryBLL().GetCategoryInfoAPI();
            }).Wait();
            InitData(refleshType);
        }

        /// <summary>
        /// Binds the tree and opens a first view when the cache holds category data. With a null
        /// cache it binds nothing and asks MainForm to show the Home panel instead.
        /// </summary>
        public void InitData(RefleshType refleshType)
        {
            if (Cache.CategoryInfoRes != null)
            {
                // ToList gives the form its own lists, which every later filter in this class
                // reads.
                categoris = Cache.CategoryInfoRes.category.ToList();
                products = Cache.CategoryInfoRes.product.ToList();

                // BindTree appends the roots to menuTree.Nodes, and CollapseAll then leaves only
                // the roots visible. Nodes[0] below needs at least one category with pid "0",
                // because indexing an empty collection throws.
                BindTree();
                menuTree.CollapseAll();
                menuTree.ImageList = imageList;
                // Image 0 is the default for every node, and image 1 marks the node that is open.
                // menuTree_AfterSelect swaps these as the selection moves.
                menuTree.ImageIndex = 0;
                menuTree.Nodes[0].ImageIndex = 1;

                // Init and any unlisted value open the first root. Reflesh returns to where the
                // breadcrumb left off.
                switch (refleshType)
                {
                    case RefleshType.Init:
                        LoadMenu();
                        break;
                    case RefleshType.Reflesh:
                        NavigateToMenu();
                        break;
                    default:
                        LoadMenu();
                        break;
                }

                // The handler is attached on each call that finds data. Every such call adds one
                // more handler, and a page change then runs GetData once per handler.
                paging1.EventPaging += paging1_EventPaging;
            }
            else
            {
                MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.Home, string.Empty, null);
            }
        }

        /// <summary>
        /// Seeds the breadcrumb with the first root at Sort 0, then selects that root. The tiles,
        /// pager and breadcrumb for it come from menuTree_AfterSelect, which for a level-0 node
        /// replaces the list with a new one holding just the root.
        /// </summary>
        public void LoadMenu()
        {
            GlobalNavigationBar.NavigationBars.Add(new NavigationBarModel()
            {
                Id = menuTree.Nodes[0].Tag.ToString(),
                Name = menuTree.Nodes[0].Text,
                Sort = 0,
                BarType = BarType.Catogery
            });
            menuTree.SelectedNode = menuTree.Nodes[0];
        }
        
        /// <summary>
        /// Searches depth-first in tree order: a node is checked before its children, and the first
        /// node whose Tag text equals tag wins. Returns null when no node matches. Every node
        /// visited must have a non-null Tag, since ToString is called on each one.
        /// </summary>
        public TreeNode GetNode(string tag, TreeNodeCollection tree)
        {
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
                        var node = GetNode(tag, item.Nodes);
                        if (node != null)
                        {
                            return node;
                        }
                    }
                }
            }

            return null;
        }
        
        /// <summary>
        /// Returns to the category shown before the last step. With several entries it drops the
        /// last one, such as the product entry added by a tile click, then reopens the entry with
        /// the highest Sort. Example: [root Sort 0, child Sort 1, product Sort 2] loses the product
        /// and reselects the child node.
        /// </summary>
        public void NavigateToMenu()
        {
            try
            {
                int navCount = GlobalNavigationBar.NavigationBars.Count;
                if (navCount > 1)
                {
                    GlobalNavigationBar.NavigationBars.Remove(GlobalNavigationBar.NavigationBars[navCount - 1]);
                    var currentNode = GlobalNavigationBar.NavigationBars.OrderByDescending(x => x.Sort).FirstOrDefault();
                    // When the found node differs from the current selection, setting it raises
                    // menuTree_AfterSelect, which rebuilds the breadcrumb and grid for it.
                    menuTree.SelectedNode = GetNode(currentNode.Id, menuTree.Nodes);

                    if (menuTree.SelectedNode != null)
                    {
                        // CategoryJump searches the children of the node just selected for that
                        // node's own id. Unless a child has the same id, it only clears the
                        // highlight and moves focus to productPanel.
                        CategoryJump(currentNode.Id, currentNode.Name);
                    }
                    else
                    {
                        // A breadcrumb id that is no longer in the tree falls back to the first
                        // root.
                        LoadMenu();
                    }
                }
                else
                {
                    // With one entry nothing is removed. With none, currentNode is null, the Id
                    // access throws, and the catch below only logs it.
                    var currentNode = GlobalNavigationBar.NavigationBars.OrderByDescending(x => x.Sort).FirstOrDefault();
                    menuTree.SelectedNode = GetNode(currentNode.Id, menuTree.Nodes);

                    if (menuTree.SelectedNode != null)
                    {
                        CategoryJump(currentNode.Id, currentNode.Name);
                    }
                    else
                    {
                        LoadMenu();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(GetType().Name, "返回目录错误" + ex.Message, ex, LogType.Error);
            }

        }
        
        /// <summary>
        /// Roots are the categories with pid "0", and createChildTree gives each one its whole
        /// subtree. Siblings follow the order of categoris, whereas the tile grids order by sort,
        /// so tree order and grid order can differ.
        /// </summary>
        private void BindTree()
        {
            var data = categoris.Where(x => x.pid == "0");
            if (data.Count() > 0)
            {
                // 遍历顶级分类，创建根节点
                foreach (var node in data)
                {
                    if (node != null)
                    {
                        var treeNode = new TreeNode(node.name)
                        {
                            Tag = node.id
                        };
                        treeNode.Expand();
                        createChildTree(treeNode, categoris, node.id);
                        menuTree.Nodes.Add(treeNode);
                    }
                }
            }
        }
        
        /// <summary>
        /// Recursively adds every category whose pid equals the given id, each followed by its own
        /// descendants. Example: A (pid 0), B (pid A), C (pid B) gives A &gt; B &gt; C. Each call
        /// scans the whole list. The pid links must end at a root, since a category that is its own
        /// ancestor would recurse without end.
        /// </summary>
        private void createChildTree(TreeNode parentNode, List<CategoryRes> categories, string pid)
        {
            // 查询父节点为Id的子节点
            foreach (var item in categories.Where(x => x.pid == pid))
            {

                TreeNode treeNode = new TreeNode(item.name)
                {
                    Tag = item.id
                };

                createChildTree(treeNode, categories, item.id);

                //添加到父节点的Nodes属性中
                parentNode.Nodes.Add(treeNode);
            }
        }

        private void menuTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Picking a root discards the whole breadcrumb, product entries included, by swapping
            // in a new list.
            if (e.Node.Level == 0)
            {
                GlobalNavigationBar.NavigationBars = new List<NavigationBarModel>();
            }

            // Breadcrumb entries are keyed by tree level (Sort == Level). Picking a node
            // overwrites the entry at its level in place and drops the entries of deeper levels,
            // which belong to the branch left.
            GlobalNavigationBar.NavigationBars.RemoveAll(x => x.Sort > e.Node.Level);
            var node = GlobalNavigationBar.NavigationBars.FirstOrDefault(x => x.Sort == e.Node.Level);
            if (node == null)
            {
                GlobalNavigationBar.NavigationBars.Add(new NavigationBarModel()
                {
                    Id = e.Node.Tag.ToString(),
                    Name = e.Node.Text,
                    Sort = e.Node.Level,
                    BarType = BarType.Catogery
                });
            }
            else
            {
                node.Id = e.Node.Tag.ToString();
                node.Name = e.Node.Text;
            }


            // Only the selected node's siblings are walked. Each other sibling is collapsed and
            // reset to the default look, so one branch per level stays open and highlighted.
            TreeNodeCollection nodeCollection = null;

            if (e.Node.Parent == null)
            {
                nodeCollection = (sender as TreeView).Nodes;
            }
            else
            {
                nodeCollection = e.Node.Parent.Nodes;
            }
            foreach (TreeNode item in nodeCollection)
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
                    // On a collapsed node with children, Expand raises AfterExpand, which leaves
                    // the selected node to this handler.
                    item.Expand();
                    item.ForeColor = Color.White;
                    item.BackColor = Color.FromArgb(0,120,215);
                    item.ImageIndex = 1;
                    item.SelectedImageIndex = 1;
                }
            }
            // Every selection starts on page 1, with 20 items per page.
            PageInfo pageInfo = new PageInfo()
            {
                PageSize = 20,
                PageIndex = 1
            };
            // Child categories decide what is shown. If there are any, the first page of them
            // becomes tiles. If there are none, the node is treated as a leaf and its products are
            // shown. Example: 45 children give TotalCount 45 and the 20 with the lowest sort.
            var categories = categoris.Where(m => m.pid == e.Node.Tag.ToString()).ToList();
            pageInfo.TotalCount = categories.Count;
            var categroyPage = categories.OrderBy(x => x.sort).Skip(pageInfo.PageSize * (pageInfo.PageIndex - 1)).Take(pageInfo.PageSize).ToList();
            if (categroyPage.Count > 0)
            {
                e.Node.ImageIndex = 1;
                e.Node.SelectedImageIndex = 1;
                // The children are reset to the default look, since one of them may still carry
                // the highlight from an earlier pick.
                foreach (TreeNode item in e.Node.Nodes)
                { 
                     item.ImageIndex = 0;
                     item.SelectedImageIndex = 0;
                     item.ForeColor = Color.Black;
                     item.BackColor = Color.Empty;
                }
                
                
                // CurrentBarId and CurrentBarType tell GetData whether later pages come from
                // categories or products.
                GlobalNavigationBar.CurrentBarId = e.Node.Tag.ToString();
                GlobalNavigationBar.CurrentBarType = BarType.Catogery;
                LoadCategories(categroyPage);
            }
            else
            {
                if (e.Node.Parent != null)
                {
                    // A leaf's parent loses its highlight here, because the leaf is now the node
                    // being shown.
                    e.Node.Parent.ForeColor = Color.Black;
                    e.Node.Parent.BackColor = Color.Empty;
                }
                e.Node.SelectedImageIndex = 1;
                e.Node.ImageIndex = 1;
                GlobalNavigationBar.CurrentBarId =e.Node.Tag.ToString();
                GlobalNavigationBar.CurrentBarType = BarType.Product;
                var currentProducts = products.Where(m => m.categoryId == e.Node.Tag.ToString()).ToList();
                pageInfo.TotalCount = currentProducts.Count;
                var productPage = currentProducts.OrderBy(x => x.sort).Skip(pageInfo.PageSize * (pageInfo.PageIndex - 1)).Take(pageInfo.PageSize).ToList();
                LoadProductForTable(productPage);
            }
            
            // The pager gets the new total, size 20 and page 1 before SetBtn is called, so its
            // buttons reflect the fresh selection.
            paging1.TotalCount = pageInfo.TotalCount;
            paging1.PageSize = 20;
            paging1.CurrentPage = 1;
            paging1.SetBtn();
        }

        private void menuTree_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Expanding a node, including through its glyph, is handled exactly like selecting it.
            // The grid, breadcrumb and paging are all rebuilt for the expanded node. The selected
            // node is skipped: its own AfterSelect, whose Expand raised this, builds it.
            if (e.Node != menuTree.SelectedNode)
            {
                menuTree_AfterSelect(sender, e);
            }
        }

        private void paging1_EventPaging(EventArgs e)
        {
            GetData();
        }

        /// <summary>
        /// Reloads the page that paging1 now points at. It uses the breadcrumb entry with the
        /// highest Sort and the list named by CurrentBarType. A page past the end is pulled back to
        /// the last page for this query only, and paging1.CurrentPage is left as it is. Example: 45
        /// items at size 20 give 3 pages, so page 5 becomes 3, skipping 40 and taking 5.
        /// </summary>
        private void GetData()
        {
            PageInfo pageInfo = new PageInfo()
            {
                PageSize = paging1.PageSize,
                PageIndex = paging1.CurrentPage
            };
            var currentNode = GlobalNavigationBar.NavigationBars.OrderByDescending(x => x.Sort).FirstOrDefault();
            // An empty breadcrumb leaves the grid and pager untouched.
            if (currentNode == null)
                return;
            if (GlobalNavigationBar.CurrentBarType == BarType.Product)
            {
                var currentProducts = products.Where(m => m.categoryId == currentNode.Id).ToList();
                pageInfo.TotalCount = currentProducts.Count;
                // With no items, totalPage is 0, PageIndex becomes 0 and Skip gets -20. LINQ
                // treats a negative Skip as 0, so an empty page is loaded and the empty-state
                // picture is shown.
                var totalPage = (int)Math.Ceiling(currentProducts.Count / (double)paging1.PageSize);
                if (totalPage < paging1.CurrentPage)
                {
                    pageInfo.PageIndex = totalPage;
                }
                var productPage = currentProducts.OrderBy(x => x.sort).Skip(pageInfo.PageSize * (pageInfo.PageIndex - 1))
                    .Take(pageInfo.PageSize).ToList();
                LoadProductForTable(productPage);
            }
            else
            {
                var categories = categoris.Where(m => m.pid == currentNode.Id).ToList();
                pageInfo.TotalCount = categories.Count;
                var totalPage = (int)Math.Ceiling(categories.Count / (double)paging1.PageSize);
                if (totalPage < paging1.CurrentPage)
                {
                    pageInfo.PageIndex = totalPage;
                }
                var categroyPage = categories.OrderBy(x => x.sort).Skip(pageInfo.PageSize * (pageInfo.PageIndex - 1)).Take(pageInfo.PageSize).ToList();
                LoadCategories(categroyPage);
            }

            paging1.TotalCount = pageInfo.TotalCount;
            paging1.SetBtn();
        }

        /// <summary>
        /// Rebuilds productPanel with one 120 by 125 tile per product: the picture at the top and
        /// the cut caption at y 105. Tiles go into a new FlowLayoutPanel that is attached only
        /// after all of them are built. If any step throws, the error is logged and the panel stays
        /// empty. An empty list hides the pager and shows the empty-state picture.
        /// </summary>
        public void LoadProductForTable(List<ProductRes> products)
        {
            productPanel.Controls.ClearAndDispose();
            if (products.Count > 0)
            {
                FlowLayoutPanel allPanel = new FlowLayoutPanel()
                {
                    Dock = DockStyle.Fill,
                    AutoScroll = true,
                    Location = new Point(10,0)
                };
                paging1.Visible = true;
                try
                {
                    foreach (var item in products)
                    {

                        var tilePanel = new Panel() { Name = "panel" + item.id, Size = new Size(120, 125) };

                        // Product pictures keep the id in Name and the full name in Tag, and
                        // pictureBox_Click reads both from there.
                        OnlineImgPictureBox pictureBox = new OnlineImgPictureBox(item.path)
                        {
                            Name = item.id,
                            Tag = item.name,
                            Location = new Point(10, 0)
                        };

                        pictureBox.Click += pictureBox_Click;
                        pictureBox.MouseEnter += pictureBox_MouseEnter;
                        pictureBox.MouseLeave += pictureBox_MouseLeave;


                        AimTextbox textBox = new AimTextbox
                        {
                            Name = item.id + "Txt",
                            Location = new Point(10, 105),
                            Size = new Size(100, 20),
                            BorderStyle = BorderStyle.None,
                            TextAlign = HorizontalAlignment.Center,
                            Cursor = Cursors.Hand,
                            ForeColor = ColorTranslator.FromHtml("#14171F"),
                            Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134)
                        };

                        TxtWithTip(textBox, item.name);
                        textBox.Click += TextBox_Click;
                        picTip.SetToolTip(pictureBox, item.name);
                        tilePanel.Controls.Add(pictureBox);
                        tilePanel.Controls.Add(textBox);
                        allPanel.Controls.Add(tilePanel);

                    }
                    // Clearing again leaves allPanel as the panel's only child.
                    productPanel.Controls.ClearAndDispose();
                    productPanel.Controls.Add(allPanel);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(GetType().Name, ex.Message, ex, LogType.Error);
                }
            }
            else
            {
                paging1.Visible = false;
                SetDefaultImg(true);
            }

        }

        /// <summary>
        /// Opens a product's detail view from its picture. The new entry's Sort is the current
        /// count, which is one past the deepest entry when Sorts run from 0 upward. On return,
        /// NavigateToMenu removes it as the last entry. Example: [root 0, child 1] gets the product
        /// at Sort 2.
        /// </summary>
        private void pictureBox_Click(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;

            GlobalNavigationBar.NavigationBars.Add(new NavigationBarModel
            {
                Id = pictureBox.Name,
                Name = pictureBox.Tag.ToString(),
                Sort = GlobalNavigationBar.NavigationBars.Count,
                BarType = BarType.Product
            });

            // MainForm is asked to show its product info panel for this id.
            MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.ProductInfo, pictureBox.Name, null);

        }

        private void pictureBox_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.BorderStyle = BorderStyle.FixedSingle;
            pictureBox.Cursor = Cursors.Hand;
        }

        private void pictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Shows at most 7 characters plus "..." and keeps the full name in productTip. Example: a
        /// 10-character name shows its first 7 characters followed by "...", while a 7-character
        /// name is shown whole. TextBox_Click reads the full name back from this tooltip.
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
            AimTextbox textBox = (AimTextbox)sender;
            // Tile captions are named id + "Txt", and dropping the last 3 characters gives back
            // the id. For example, "A12Txt" becomes "A12". The breadcrumb name is the full name
            // kept in the caption's tooltip, not the cut caption.
            var id = textBox.Name.Substring(0, textBox.Name.Length - 3);
            GlobalNavigationBar.NavigationBars.Add(new NavigationBarModel
            {
                Id = id,
                Name = productTip.GetToolTip(textBox),
                Sort = GlobalNavigationBar.NavigationBars.Count,
                BarType = BarType.Product
            });
            MainForm.mainForm.GetBottomPanelOfMainForm(BottomPanelOfMainFormType.ProductInfo, id, null);

        }
		
        /// <summary>
        /// Rebuilds productPanel with one tile per child category, in the same 120 by 125 layout as
        /// products. An empty list hides the pager and shows the empty-state picture before any
        /// loader is added. Any exception is logged, which can leave the loader or a cleared panel
        /// in place.
        /// </summary>
        public void LoadCategories(List<CategoryRes> categories)
        {
            try
            {
                productPanel.Controls.ClearAndDispose();
                if (categories.Count <= 0)
                {
                    paging1.Visible = false;
                    SetDefaultImg(true);
                    return;
                }
                // TopLevel false lets the LoaderForm sit inside productPanel as a child control.
                LoaderForm loaderForm = new LoaderForm
                {
                    TopLevel = false,
                    Dock = DockStyle.Fill
                };
                // The loader form fills the panel while tiles are built. The clear below removes
                // and disposes it before the grid is attached.
                productPanel.Controls.Add(loaderForm);
                loaderForm.Show();
                FlowLayoutPanel allPanel = new FlowLayoutPanel()
                {
                    Dock = DockStyle.Fill,
                    AutoScroll = true,
                    Location = new Point(10, 0)
                };
                paging1.Visible = true;
                foreach (var item in categories)
                {
                    var tilePanel = new Panel() { Name = "panel" + item.id, Size = new Size(120, 125) };

                    // Category pictures keep the name in Text rather than Tag, and
                    // PictureBox_Click reads it from there.
                    OnlineImgPictureBox pictureBox = new OnlineImgPictureBox(item.imagePath)
                    {
                        Name = item.id,
                        Text = item.name,
                        Location = new Point(10,0)
                    };

                    pictureBox.Click += PictureBox_Click;
                    pictureBox.MouseEnter += categoryPictureBox_MouseEnter;
                    pictureBox.MouseLeave += categoryPictureBox_MouseLeave;

                    AimTextbox textBox = new AimTextbox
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
                    tilePanel.Controls.Add(pictureBox);
                    tilePanel.Controls.Add(textBox);
                    allPanel.Controls.Add(tilePanel);
                }

                productPanel.Controls.ClearAndDispose();
                productPanel.Controls.Add(allPanel);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(GetType().Name, "加载分类报错：" + ex.Message, ex, LogType.Error);
            }
        }

        /// <summary>
        /// Recovers the id by dropping the "Txt" suffix, as TextBox_Click does. It passes the
        /// caption text, which for long names is cut to 7 characters plus "...".
        /// </summary>
        private void categoryTextBox_Click(object sender, EventArgs e)
        {
            AimTextbox textBox = (AimTextbox)sender;
            var id = textBox.Name.Substring(0, textBox.Name.Length - 3);
            CategoryJump(id, textBox.Text);
        }

        private void PictureBox_Click(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            CategoryJump(pictureBox.Name, pictureBox.Text);
        }
        
        /// <summary>
        /// Moves the tree one level down to the category tile that was clicked. Only direct
        /// children of the selected node are checked. An id found elsewhere, or nowhere, changes no
        /// selection and only clears the current highlight. menuTree.SelectedNode must be set,
        /// because it is used before the search.
        /// </summary>
        public void CategoryJump(string categoryId, string categoryTxt)
        {
            menuTree.SelectedNode.BackColor = Color.Empty;
            menuTree.SelectedNode.ForeColor = Color.Black;
            foreach (TreeNode item in menuTree.SelectedNode.Nodes)
            {
                if (item.Tag.ToString() == categoryId)
                {
                    // Selecting the child raises AfterSelect for it, and the next tile click then
                    // searches the child's own children.
                    menuTree.SelectedNode = item;
                }
            }
            productPanel.Focus();
        }

        /// <summary>
        /// Category and product pictures share the same hover look: a single border while the
        /// pointer is over them, removed when it leaves.
        /// </summary>
        private void categoryPictureBox_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.BorderStyle = BorderStyle.FixedSingle;
            pictureBox.Cursor = Cursors.Hand;
        }

        private void categoryPictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Cuts names the same way as TxtWithTip: 7 characters plus "...", with the full name kept
        /// in productTip.
        /// </summary>
        public void CategoryTxtWithTip(TextBox textBox, string value)
        {
            textBox.Text = value;
            if (value.Length >7)
            {
                textBox.Text = textBox.Text.Substring(0, 7) + "...";
            }
            productTip.SetToolTip(textBox, value);
        }

        /// <summary>
        /// Adds an empty-state label and picture to productPanel, placed from rightPanel's current
        /// width. Example: at width 390 the label sits at x 135 and the picture at x 155. It only
        /// adds controls, so callers clear productPanel first, and false adds nothing.
        /// </summary>
        public void SetDefaultImg(bool isShow)
        {
            if (isShow)
            {
                var label = new Label()
                {
                    AutoSize = true,
                    Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134),
                    ForeColor = Color.FromArgb(20, 23, 31),
                    Location = new Point(rightPanel.Width / 2-60, 220),
                    Name = "label1",
                    Size = new Size(161, 17),
                    Text = "该类别下暂无产品，待补充~",
                    Anchor = AnchorStyles.Top
                };

                var panel = new Panel()
                {
                    BackgroundImage = Resources.empty_03,
                    Location = new Point(rightPanel.Width/2-40, 100),
                    Name = "panel1",
                    Size = new Size(120, 120),
                    Anchor = AnchorStyles.Top
                };
                productPanel.Controls.Add(label);
                productPanel.Controls.Add(panel);
            }

        }
    }
}
