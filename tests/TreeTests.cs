/*
 * Checks the main window after start-up, the category tree (BottomOfMainForm) and the catalog tree
 * (BottomOfMainForm2). The tree tests cover paging, empty-category placeholders, drilling down by
 * clicking tile pictures and captions, and returning from a product page with the back button.
 * Crumbs kept in the static GlobalNavigationBar.NavigationBars decide where back and a refresh
 * land. The catalog tree fills its tiles later, so those tests poll with Ui.WaitFor, while the
 * category tree's tiles are checked right away. The file also closes the server's listener to test
 * start-up with no data, and tests Paging on its own.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model.Enumable;
using sw_fa_prod_selector_online.UI.Component;
using sw_fa_prod_selector_online.UI.Extend;
using sw_fa_prod_selector_online.UI.Forms;

[TestFixture, Apartment(System.Threading.ApartmentState.STA), NonParallelizable]
public class TreeTests
{
    [Test]
    public void Start_ShowsSearchBarButtonsAndCategoryTreeBuiltFromPid()
    {
        MainForm main = Ui.Start();

        Assert.That(main.Visible, Is.True);
        // The search box starts out showing its placeholder text.
        Assert.That(Ui.Find<PlaceHolderTextBox>(main, "searchTxtBox").Text, Is.EqualTo("请输入产品名称、描述或型号"));
        foreach (string button in new[] { "searchBtn", "categoryBtn", "catalogBtn", "collectBtn", "aboutBtn", "backBtn" })
        {
            Assert.That(Ui.Find<Button>(main, button).Visible, Is.True, button);
        }
        var tree = Ui.Find<TreeView>(Ui.Bottom(), "menuTree");
        Assert.That(Ui.Bottom(), Is.TypeOf<BottomOfMainForm>());
        Assert.That(tree.Nodes.Cast<TreeNode>().Select(x => x.Text), Is.EqualTo(new[] { "气动元件", "传动部件" }));
        // This reaches four levels down from the first root node.
        Assert.That(tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0].Text, Is.EqualTo("薄型气缸"));
        Assert.That(tree.Nodes[1].Nodes.Count, Is.EqualTo(25));
        // At start-up the bottom panel shows the first root's child categories as tiles.
        Assert.That(Ui.Tiles(Ui.Bottom()), Is.EqualTo(new[] { "11", "12", "13" }));
    }

    [Test]
    public void CategoryTree_PagesShowsEmptyEntersTilesAndComesBackFromAProduct()
    {
        Ui.Start();
        Form bm = Ui.Bottom();
        var tree = Ui.Find<TreeView>(bm, "menuTree");
        var paging = Ui.Find<Paging>(bm, "paging1");

        tree.SelectedNode = Ui.Node(tree, "传动部件");
        Assert.That(Ui.Tiles(bm).Length, Is.EqualTo(20));
        Assert.That(paging.PageCount, Is.EqualTo(2));
        // A tile shown on page 1 is kept so the test can confirm that turning the page disposes
        // it, not just hides it.
        var shown = Ui.Find<Panel>(bm, "panel201");
        Ui.Click(Ui.Find<Button>(paging, "nextPageBtn"));
        Assert.That(shown.IsDisposed, Is.True);
        Assert.That(Ui.Tiles(bm), Is.EqualTo(new[] { "221", "222", "223", "224", "225" }));
        // A larger page size on page 2 falls back to the one page there is.
        Ui.Find<ComboBox>(paging, "pageSizeCom").SelectedItem = "50";
        Ui.Pump();
        Assert.That(Ui.Tiles(bm).Length, Is.EqualTo(25));
        Assert.That(paging.CurrentPage, Is.EqualTo(1));

        tree.SelectedNode = Ui.Node(tree, "空类别");
        Assert.That(Ui.Shows(bm, "该类别下暂无产品，待补充~"), Is.True);
        Assert.That(Ui.Tiles(bm), Is.Empty);

        tree.SelectedNode = Ui.Node(tree, "气动元件");
        // Clicking a caption and clicking a picture both enter that category.
        Ui.Click(Ui.Find<AimTextbox>(bm, "11Txt"));
        Assert.That(Ui.Tiles(bm), Is.EqualTo(new[] { "111", "112" }));
        Ui.Click(Ui.Find<OnlineImgPictureBox>(bm, "111"));
        Assert.That(Ui.Tiles(bm), Is.EqualTo(new[] { "1111" }));
        Ui.Click(Ui.Find<AimTextbox>(bm, "1111Txt"));
        Assert.That(Ui.Tiles(bm), Is.EqualTo(new[] { "P1", "P2" }));

        Ui.Click(Ui.Find<OnlineImgPictureBox>(bm, "P1"));
        Assert.That(Ui.Bottom(), Is.TypeOf<ParameterFilterForm>());
        Assert.That(((ParameterFilterForm)Ui.Bottom()).productId, Is.EqualTo("P1"));

        // Back rebuilds the tree form and restores both the tiles and the selected node it came
        // from.
        Ui.Click(Ui.Find<Button>(MainForm.mainForm, "backBtn"));
        bm = Ui.Bottom();
        Assert.That(bm, Is.TypeOf<BottomOfMainForm>());
        Assert.That(Ui.Tiles(bm), Is.EqualTo(new[] { "P1", "P2" }));
        tree = Ui.Find<TreeView>(bm, "menuTree");
        Assert.That(tree.SelectedNode.Text, Is.EqualTo("薄型气缸"));

        // A shallower node drops the deeper crumbs, so paging stays on it.
        tree.SelectedNode = Ui.Node(tree, "电磁阀");
        // Only the crumbs for "1" and "12" remain after the deeper ones are dropped.
        Assert.That(GlobalNavigationBar.NavigationBars.Select(x => x.Id), Is.EqualTo(new[] { "1", "12" }));
        Ui.Find<ComboBox>(Ui.Find<Paging>(bm, "paging1"), "pageSizeCom").SelectedItem = "30";
        Ui.Pump();
        Assert.That(Ui.Tiles(bm), Is.EqualTo(new[] { "P5" }));
    }

    [Test]
    public void CatalogTree_LaysOutEachKindOfNodeAndComesBackFromAProduct()
    {
        MainForm main = Ui.Start();
        // The catalog button swaps the bottom panel to BottomOfMainForm2.
        Ui.Click(Ui.Find<Button>(main, "catalogBtn"));
        Form bm2 = Ui.Bottom();
        Assert.That(bm2, Is.TypeOf<BottomOfMainForm2>());
        var tree = Ui.Find<TreeView>(bm2, "menuTree");
        Ui.WaitFor(() => Ui.Tiles(bm2).Length == 3, "the root's categories");
        Assert.That(Ui.Tiles(bm2), Is.EqualTo(new[] { "11", "12", "13" }));
        // With only categories shown, the "目录" heading is not shown. When categories and products
        // mix, both headings appear.
        Assert.That(Ui.Shows(bm2, "目录"), Is.False);

        tree.SelectedNode = Ui.Node(tree, "空类别");
        Ui.WaitFor(() => Ui.Shows(bm2, "该目录下暂无产品，待补充~"), "the placeholder");
        Assert.That(Ui.Tiles(bm2), Is.Empty);

        tree.SelectedNode = Ui.Node(tree, "气缸");
        Ui.WaitFor(() => Ui.Tiles(bm2).Length == 3, "categories and products");
        // EquivalentTo is used because the order of categories and products is not checked here.
        Assert.That(Ui.Tiles(bm2), Is.EquivalentTo(new[] { "111", "112", "P4" }));
        Assert.That(Ui.Shows(bm2, "目录") && Ui.Shows(bm2, "产品"), Is.True);

        Ui.Click(Ui.Find<AimTextbox>(bm2, "P4Txt"));
        Assert.That(((ParameterFilterForm)Ui.Bottom()).productId, Is.EqualTo("P4"));
        Ui.Click(Ui.Find<Button>(main, "backBtn"));
        Form back = Ui.Bottom();
        Assert.That(back, Is.TypeOf<BottomOfMainForm2>());
        Ui.WaitFor(() => Ui.Tiles(back).Length == 3, "the category it came from");
        Assert.That(Ui.Tiles(back), Is.EquivalentTo(new[] { "111", "112", "P4" }));

        Ui.Click(Ui.Find<OnlineImgPictureBox>(back, "111"));
        Ui.WaitFor(() => Ui.Tiles(back).SequenceEqual(new[] { "1111" }), "the category tile's children");
        Ui.Click(Ui.Find<AimTextbox>(back, "1111Txt"));
        Ui.WaitFor(() => Ui.Tiles(back).SequenceEqual(new[] { "P1", "P2" }), "products only");

        // From a level-2 node to another level-1 node, the deeper crumb goes, and back returns there.
        tree = Ui.Find<TreeView>(back, "menuTree");
        tree.SelectedNode = Ui.Node(tree, "标准气缸");
        Ui.WaitFor(() => Ui.Tiles(back).SequenceEqual(new[] { "1111" }), "标准气缸's children");
        tree.SelectedNode = Ui.Node(tree, "电磁阀");
        Ui.WaitFor(() => Ui.Tiles(back).SequenceEqual(new[] { "P5" }), "电磁阀's products");
        Ui.Click(Ui.Find<AimTextbox>(back, "P5Txt"));
        Ui.Click(Ui.Find<Button>(main, "backBtn"));
        back = Ui.Bottom();
        Ui.WaitFor(() => Ui.Tiles(back).SequenceEqual(new[] { "P5" }), "电磁阀 again");
    }

    [Test]
    public void ServerStopped_BothTreesEndOnTheEmptyHomePanel()
    {
        // Closing the listener makes every request to the catalogue server fail.
        ServerFixture.Listener.Close();
        try
        {
            MainForm main = Ui.Start();
            // With no data, neither tree opens a bottom form and the category cache stays null.
            Assert.That(Ui.Bottom(), Is.Null);
            Assert.That(Cache.CategoryInfoRes, Is.Null);
            Ui.Click(Ui.Find<Button>(main, "catalogBtn"));
            Assert.That(Ui.Bottom(), Is.Null);
        }
        finally
        {
            // This starts a new server and reassigns ServerFixture.Server, so later tests and the
            // teardown use the new listener.
            new ServerFixture().Start();
        }
    }

    [Test]
    public void Paging_PageCountAndButtonStates()
    {
        // Paging is tested without a form.
        var paging = new Paging { PageSize = 20 };
        paging.TotalCount = 45;
        paging.CurrentPage = 1;
        // The test calls SetBtn after setting the values and checks the button states only after
        // that call.
        paging.SetBtn();
        // 45 items at 20 per page round up to 3 pages.
        Assert.That(paging.PageCount, Is.EqualTo(3));
        // On page 1 the first and previous buttons are off and the next and last buttons are on.
        // Page 3 reverses this.
        Assert.That(Enabled(paging), Is.EqualTo(new[] { false, false, true, true }));

        paging.CurrentPage = 3;
        paging.SetBtn();
        Assert.That(Enabled(paging), Is.EqualTo(new[] { true, true, false, false }));

        paging.TotalCount = 0;
        paging.CurrentPage = 1;
        paging.SetBtn();
        // 0 items give 0 pages and turn all four buttons off.
        Assert.That(paging.PageCount, Is.EqualTo(0));
        Assert.That(Enabled(paging), Is.EqualTo(new[] { false, false, false, false }));
    }

    private static bool[] Enabled(Paging paging)
    {
        // The result follows the order first, previous, next, last.
        return new[] { "firstPageBtn", "prePageBtn", "nextPageBtn", "lastPageBtn" }.Select(x => Ui.Find<Button>(paging, x).Enabled).ToArray();
    }

    [Test]
    public void NavigateToMenu_DropsTheProductCrumbOrFallsBackToTheRoot()
    {
        Ui.Start();
        // These crumbs end in a product crumb, like the crumbs left after opening P4 from category
        // 11.
        GlobalNavigationBar.NavigationBars = new System.Collections.Generic.List<NavigationBarModel>
        {
            new NavigationBarModel { Id = "1", Name = "气动元件", Sort = 0, BarType = BarType.Catogery },
            new NavigationBarModel { Id = "11", Name = "气缸", Sort = 1, BarType = BarType.Catogery },
            new NavigationBarModel { Id = "P4", Name = "气缸附件套装", Sort = 2, BarType = BarType.Product }
        };
        // A refresh drops the product crumb and shows the tiles of the last category crumb.
        var form = Shown(new BottomOfMainForm(RefleshType.Reflesh));
        Assert.That(GlobalNavigationBar.NavigationBars.Select(x => x.Id), Is.EqualTo(new[] { "1", "11" }));
        Assert.That(Ui.Tiles(form), Is.EqualTo(new[] { "111", "112" }));

        // A crumb whose id matches no category makes the refresh fall back to the root crumb and
        // its tiles.
        GlobalNavigationBar.NavigationBars = new System.Collections.Generic.List<NavigationBarModel>
        {
            new NavigationBarModel { Id = "gone", Name = "已删除", Sort = 0, BarType = BarType.Catogery }
        };
        form = Shown(new BottomOfMainForm(RefleshType.Reflesh));
        Assert.That(GlobalNavigationBar.NavigationBars.Select(x => x.Id), Is.EqualTo(new[] { "1" }));
        Assert.That(Ui.Tiles(form), Is.EqualTo(new[] { "11", "12", "13" }));
    }

    private static Form Shown(Form form)
    {
        // Showing the form and then pumping lets its load handling run before the test reads its
        // tiles.
        form.Show();
        Ui.Pump();
        return form;
    }
}
