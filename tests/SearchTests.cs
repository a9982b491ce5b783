/*
 * Checks product search in ProductForm: each test restarts the plug-in with Ui.Start and searches
 * through the main window's search box. Tests cover the cut tile captions with full-text tooltips,
 * the navigation bar's count text, paging and page size, the list layout, the no-match
 * placeholder, opening a product from each kind of result control, and the SearchData that code
 * hits pass to the product page. Every search replaces the bottom-panel form, so the test searches
 * again after opening a product.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using sw_fa_prod_selector_online.UI.Component;
using sw_fa_prod_selector_online.UI.Forms;

[TestFixture, Apartment(System.Threading.ApartmentState.STA), NonParallelizable]
public class SearchTests
{
    [Test]
    public void Search_ShowsCutCaptionsTheBarAndFetchesPageTwo()
    {
        Ui.Start();
        ProductForm form = Ui.Search("HG");

        // "HG" finds 24 products. At 20 per page, page 1 shows 20 and page 2 shows the last 4.
        Assert.That(Ui.Tiles(form).Length, Is.EqualTo(20));
        var caption = Ui.Find<AimTextbox>(form, "G01Txt");
        Assert.That(caption.Text, Is.EqualTo("直线导轨滑块 ..."));
        // The full caption is kept only in the private productTip tooltip, read by reflection.
        var tip = (ToolTip)typeof(ProductForm).GetField("productTip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        Assert.That(tip.GetToolTip(caption), Is.EqualTo("直线导轨滑块 HG01"));
        Assert.That(Ui.Shows(Ui.Find<NavigationBar>(form, "navigationBar1"), "搜索“HG”，共找到24个产品"), Is.True);

        var paging = Ui.Find<Paging>(form, "paging1");
        Assert.That(paging.PageCount, Is.EqualTo(2));
        Ui.Click(Ui.Find<Button>(paging, "nextPageBtn"));
        Assert.That(Ui.Tiles(form), Is.EqualTo(new[] { "G21", "G22", "G23", "G24" }));

        // A larger page size on page 2 loads the one page there is.
        Ui.Find<ComboBox>(paging, "pageSizeCom").SelectedItem = "30";
        Ui.Pump();
        Assert.That(Ui.Tiles(form).Length, Is.EqualTo(24));
        Assert.That(paging.CurrentPage, Is.EqualTo(1));
    }

    [Test]
    public void ListToggle_ShowsTheSamePageAsAListAndBack()
    {
        Ui.Start();
        ProductForm form = Ui.Search("HG");
        var list = Ui.Find<Panel>(form, "listPannel");

        Ui.Click(Ui.Find<Control>(form, "listSortBtn"));
        // List mode builds one panel per result, named by id plus "Panel".
        Assert.That(list.Controls.OfType<Panel>().Count(x => x.Name.EndsWith("Panel")), Is.EqualTo(20));
        // Listed top to bottom in the order of the page.
        Assert.That(list.Controls.OfType<Panel>().OrderBy(x => x.Top).Select(x => x.Name).Take(3), Is.EqualTo(new[] { "G01Panel", "G02Panel", "G03Panel" }));
        Assert.That(Ui.Find<Label>(list, "G01LabelTitle").Text, Is.EqualTo("直线导轨滑块 HG01"));
        Assert.That(Ui.Find<Label>(list, "G01LabelBrand").Text, Is.EqualTo("品牌：示例品牌"));
        string description = Ui.Find<Label>(list, "G01LabelDec").Text;
        // The description is cut to 53 characters, counting the trailing "...".
        Assert.That(description.Length, Is.EqualTo(53));
        Assert.That(description, Does.StartWith("重负荷型直线导轨滑块").And.EndWith("..."));

        Ui.Click(Ui.Find<Control>(form, "tableSortBtn"));
        Assert.That(Ui.Tiles(form).Length, Is.EqualTo(20));
    }

    [Test]
    public void SearchWithNoMatch_ShowsThePlaceholderAndNoPager()
    {
        Ui.Start();
        ProductForm form = Ui.Search("不存在的产品");

        Assert.That(Ui.Shows(form, "暂未搜索到相关产品，建议换个关键词试试~"), Is.True);
        Assert.That(Ui.Find<Paging>(form, "paging1").Visible, Is.False);
        Assert.That(Ui.Shows(form, "搜索“不存在的产品”，共找到0个产品"), Is.True);
    }

    [Test]
    public void ClickingAResult_OpensItsProductPage()
    {
        Ui.Start();
        ProductForm form = Ui.Search("HG");
        Ui.Click(Ui.Find<OnlineImgPictureBox>(form, "G02"));
        // The product page replaces the search results in the bottom panel.
        Assert.That(((ParameterFilterForm)Ui.Bottom()).productId, Is.EqualTo("G02"));

        // Opening a product replaced the results, so the test searches again before each way of
        // opening.
        form = Ui.Search("HG");
        Ui.Click(Ui.Find<AimTextbox>(form, "G03Txt"));
        Assert.That(((ParameterFilterForm)Ui.Bottom()).productId, Is.EqualTo("G03"));

        form = Ui.Search("HG");
        Ui.Click(Ui.Find<Control>(form, "listSortBtn"));
        Ui.Click(Ui.Find<Label>(form, "G04LabelTitle"));
        Assert.That(((ParameterFilterForm)Ui.Bottom()).productId, Is.EqualTo("G04"));
    }

    [Test]
    public void CodeHits_CarryTheCodeAndModelNumberToTheProductPage()
    {
        Ui.Start();
        // The lower-case code query finds only P1. Its SearchData holds the code in upper case and
        // the full model number.
        ProductForm form = Ui.Search("cq2b-20-10");
        Assert.That(Ui.Tiles(form), Is.EqualTo(new[] { "P1" }));
        var full = form.GetSearchData("P1");
        Assert.That(full.codeName, Is.EqualTo("CQ2B"));
        Assert.That(full.fullPattern, Is.EqualTo("CQ2B-20-10"));

        form = Ui.Search("CDQ2B");
        Assert.That(form.GetSearchData("P1").codeName, Is.EqualTo("CDQ2B"));
        // A query that matches a code alone carries the code but no full model number.
        Assert.That(form.GetSearchData("P1").fullPattern, Is.Null);

        // A hit on the name alone carries nothing.
        form = Ui.Search("薄型");
        Assert.That(Ui.Tiles(form), Is.EqualTo(new[] { "P1", "P2" }));
        Assert.That(form.GetSearchData("P2"), Is.Null);
    }
}
