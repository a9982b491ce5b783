/*
 * Covers sign-in and favourites against the test server. Setup clears the login flag, the token
 * and both cached favourite lists before starting the UI, so each test begins signed out. SignIn
 * completes the sign-in dialog raised by a given click and then deletes all of the user's saved
 * models through the API. Save adds models directly through the API, and Saved refreshes
 * Cache.ModelCollectListRes and returns it. The tests drive the product page's favourite icons and
 * the favourites page in pagePanel: its order, its paging of twenty entries per page, deletion
 * after a confirmation, opening an entry and the back arrow.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NUnit.Framework;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.UI.Component;
using sw_fa_prod_selector_online.UI.Forms;

[TestFixture, Apartment(System.Threading.ApartmentState.STA), NonParallelizable]
public class CollectTests
{
    [SetUp]
    public void SignOut()
    {
        Cache.Login = false;
        Cache.Token = null;
        Cache.ModelCollectListRes = null;
        Cache.productCollectRes = null;
        Ui.Start();
    }

    /// <summary>
    /// Signs in through the sign-in dialog, opened by the given click, and clears the user's saved models.
    /// </summary>
    private static void SignIn(Control opener)
    {
        // The sign-in dialog is modal, so its fields are filled from the dialog callback.
        Ui.Dialogs(() => Ui.Click(opener), dialog => Fill(dialog, "demo", "123456"));
        Assert.That(Cache.Login, Is.True);
        foreach (ModelCollectListRes saved in Saved())
        {
            // Saved models stay on the server between tests, so they are removed here to give each
            // test an empty list.
            Assert.That(APIHelper.ModelCollectDeleteAsync(saved.id).Result.success, Is.True);
        }
    }

    private static void Fill(Form dialog, string account, string password)
    {
        Ui.Find<TextBox>(dialog, "accountTxt").Text = account;
        Ui.Find<TextBox>(dialog, "passwordTxt").Text = password;
        Ui.Click(Ui.Find<Button>(dialog, "loginBtn"));
        // Pumping the message loop after the click lets the sign-in answer reach the dialog before
        // its label or the cache is read.
        Ui.Pump(500);
    }

    private static List<ModelCollectListRes> Saved()
    {
        // Run on a pool thread and waited for instead of being awaited on the STA test thread; the
        // list is then read from the cache it fills.
        Task.Run(() => CollectHelper.ModelCollectList("1")).Wait();
        return Cache.ModelCollectListRes;
    }

    private static void Save(string productId, string codeName, string model)
    {
        Assert.That(APIHelper.ModelCollectAsync(productId, codeName, model, "").Result.success, Is.True);
    }

    private static ModelCollectionForm OpenFavourites()
    {
        Ui.Click(Ui.Find<Button>(MainForm.mainForm, "collectBtn"));
        return Ui.Find<Panel>(MainForm.mainForm, "pagePanel").Controls.OfType<ModelCollectionForm>().Single();
    }

    [Test]
    public void NotSignedIn_TheFavouriteIconsOpenTheSignIn()
    {
        ParameterFilterForm form = Ui.OpenProduct("P1");
        var messages = new List<string>();
        var titles = Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(form, "modelCollectPic")), dialog =>
        {
            // An empty password and a wrong one each leave the dialog open with its own message,
            // and setting DialogResult to Cancel then closes it without signing in.
            Fill(dialog, "demo", "");
            messages.Add(Ui.Find<Label>(dialog, "msgLbl").Text);
            Fill(dialog, "demo", "wrong");
            messages.Add(Ui.Find<Label>(dialog, "msgLbl").Text);
            messages.Add(dialog.Visible.ToString());
            dialog.DialogResult = DialogResult.Cancel;
        });
        Assert.That(titles, Is.EqualTo(new[] { "登录" }));
        Assert.That(messages, Is.EqualTo(new[] { "请输入账号和密码", "账号或密码错误", "True" }));
        Assert.That(Cache.Login, Is.False);

        // A successful sign-in stores user 10001 and a non-empty token.
        SignIn(Ui.Find<Control>(form, "collectPic"));
        Assert.That(Cache.UserId, Is.EqualTo("10001"));
        Assert.That(Cache.Token, Is.Not.Empty);
    }

    [Test]
    public void SignedIn_ProductAndModelFavouritesToggle()
    {
        ParameterFilterForm form = Ui.OpenProduct("P1");
        SignIn(Ui.Find<Control>(form, "collectPic"));
        Task.Run(() => CollectHelper.ProductCollectList("1")).Wait();
        // The product's favourite state is read first because it may already be set on the server,
        // so the test expects that state to flip and then flip back.
        bool before = Cache.productCollectRes.Any(x => x.productId == "P1");

        Ui.Click(Ui.Find<Control>(form, "collectPic"));
        // The toggle is sent in the background, so the server list is polled until the product's
        // state differs from the one read before.
        Ui.WaitFor(() => Task.Run(() => CollectHelper.ProductCollectList("1")).Result.success && Cache.productCollectRes.Any(x => x.productId == "P1") != before, "the product favourite to toggle");
        form = Ui.OpenProduct("P1");
        // The reopened product page must report the new state through IsCollectProduct.
        Assert.That(Task.Run(() => form.IsCollectProduct()).Result, Is.EqualTo(!before));
        Ui.Click(Ui.Find<Control>(form, "collectPic"));
        Ui.WaitFor(() => Task.Run(() => CollectHelper.ProductCollectList("1")).Result.success && Cache.productCollectRes.Any(x => x.productId == "P1") == before, "the product favourite to toggle back");

        // The model favourite needs a complete selection; after Complete, a click saves
        // CDQ2B-20-30 and a second click removes it.
        Assert.That(Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(form, "modelCollectPic"))), Is.EqualTo(new[] { "请完成当前选型！" }));
        form = ProductPageTests.Complete();
        Ui.Click(Ui.Find<Control>(form, "modelCollectPic"));
        Ui.WaitFor(() => Saved().Any(x => x.fullModel == "CDQ2B-20-30" && x.codeName == "CDQ2B"), "the saved model");
        Ui.Click(Ui.Find<Control>(form, "modelCollectPic"));
        Ui.WaitFor(() => Saved().Count == 0, "the saved model to go");
    }

    [Test]
    public void FavouritesPage_ListsNewestFirstPagesAndShowsWhenEmpty()
    {
        SignIn(Ui.Find<Button>(MainForm.mainForm, "collectBtn"));
        ModelCollectionForm page = OpenFavourites();
        // This placeholder is shown when the user has nothing saved.
        Assert.That(Ui.Shows(page, "暂时没有收藏哦~"), Is.True);

        Save("P1", "CQ2B", "CQ2B-12-10");
        Save("P3", "CJ2B", "CJ2B-10-L45");
        page.GetData();
        // Newest at the top.
        Assert.That(Ui.Descendants(page).Where(x => x.Name == "boxPanel1").OrderBy(x => x.Top).Select(x => Ui.Find<Label>(x, "patternLbl").Text), Is.EqualTo(new[] { "型号：CJ2B-10-L45", "型号：CQ2B-12-10" }));
        Assert.That(Ui.Find<Label>(page, "totalLbl").Text, Is.EqualTo("共2个"));
        // Keeps one label of the current list so the test can check that a reload disposes the old
        // entries.
        var shown = Ui.Find<Label>(page, "patternLbl");

        // Nineteen more plus the two above make 21, one more than a page holds, so there are two
        // pages and the second holds only the oldest entry, CQ2B-12-10.
        for (int i = 0; i < 19; i++)
        {
            Save("P1", "CQ2B", "CQ2B-16-" + (5 * i + 5));
        }
        page.GetData();
        Ui.Pump();
        Assert.That(shown.IsDisposed, Is.True);
        var paging = Ui.Find<Paging>(page, "paging1");
        Assert.That(paging.PageCount, Is.EqualTo(2));
        Ui.Click(Ui.Find<Button>(paging, "nextPageBtn"));
        Assert.That(Ui.Descendants(page).Where(x => x.Name == "patternLbl").Select(x => x.Text), Is.EqualTo(new[] { "型号：CQ2B-12-10" }));
    }

    [Test]
    public void DeletingASavedModel_AsksFirstAndClampsThePage()
    {
        SignIn(Ui.Find<Button>(MainForm.mainForm, "collectBtn"));
        // Twenty-one models put exactly one, the oldest, on page 2.
        for (int i = 0; i < 21; i++)
        {
            Save("P1", "CQ2B", "CQ2B-16-" + (5 * i + 5));
        }
        ModelCollectionForm page = OpenFavourites();
        var paging = Ui.Find<Paging>(page, "paging1");
        Ui.Click(Ui.Find<Button>(paging, "nextPageBtn"));
        string oldest = Saved().OrderBy(x => x.createTime).First().id;
        // Each entry's delete icon is named after the saved model's id.
        var delete = Ui.Descendants(page).OfType<PictureBox>().Single(x => x.Name == oldest);

        // Cancelling the confirmation must leave all 21 models saved.
        Ui.Dialogs(() => Ui.Click(delete), dialog => dialog.DialogResult = DialogResult.Cancel);
        Assert.That(Saved().Count, Is.EqualTo(21));

        // Deleting the only entry on page 2 leaves 20, which fit on one page, so the current page
        // is clamped back to 1 and shows all 20.
        Assert.That(Ui.Dialogs(() => Ui.Click(delete)), Is.EqualTo(new[] { "确定要删除此型号收藏吗？" }));
        Ui.WaitFor(() => Ui.Find<Label>(page, "totalLbl").Text == "共20个", "the list without it");
        Assert.That(Saved().Any(x => x.id == oldest), Is.False);
        Assert.That(paging.CurrentPage, Is.EqualTo(1));
        Assert.That(Ui.Descendants(page).Count(x => x.Name == "patternLbl"), Is.EqualTo(20));
    }

    [Test]
    public void ClickingASavedModel_OpensItsProductWithThatModelSelected()
    {
        SignIn(Ui.Find<Button>(MainForm.mainForm, "collectBtn"));
        Save("P3", "CJ2B", "CJ2B-10-L45");
        Save("P3", "CJ2B", "CJ2B-16-L30");
        // Two saved models of one product: each entry opens its own model number.
        ModelCollectionForm page = OpenFavourites();
        // The entry's product image opens the product page in bottomPanel with the saved model
        // number restored once loading finishes.
        Ui.Click(Entry(page, "CJ2B-16-L30").OfType<OnlineImgPictureBox>().Single());
        var form = (ParameterFilterForm)Ui.Bottom();
        Ui.WaitFor(() => Ui.Find<Label>(form, "patternLbl").Text == "CJ2B-16-L30", "the saved model number");
        Assert.That(Ui.Find<Panel>(MainForm.mainForm, "bottomPanel").Visible, Is.True);

        page = OpenFavourites();
        // The product-name label, named after the product id, opens the product page the same way.
        Ui.Click(Entry(page, "CJ2B-10-L45").OfType<Label>().Single(x => x.Name == "P3"));
        form = (ParameterFilterForm)Ui.Bottom();
        Ui.WaitFor(() => Ui.Find<Label>(form, "patternLbl").Text == "CJ2B-10-L45", "the saved model number");
    }

    /// <summary>
    /// The controls of the listed entry that shows the model number.
    /// </summary>
    private static IEnumerable<Control> Entry(ModelCollectionForm page, string model)
    {
        // Takes the first boxPanel1 that shows 型号： followed by the model and returns all its
        // descendants, so callers can pick the image or a label from them.
        return Ui.Descendants(Ui.Descendants(page).First(x => x.Name == "boxPanel1" && Ui.Shows(x, "型号：" + model)));
    }

    [Test]
    public void TheBackArrowReturnsAndABlankProductLineLinkDoesNothing()
    {
        SignIn(Ui.Find<Button>(MainForm.mainForm, "collectBtn"));
        ModelCollectionForm page = OpenFavourites();
        // The product-line link has no target, so clicking it leaves the page open.
        Ui.Click(Ui.Find<Control>(page, "productLineLbl"));
        Assert.That(page.Visible, Is.True);
        Ui.Click(Ui.Find<Control>(page, "returnBtn"));
        Assert.That(Ui.Find<Panel>(MainForm.mainForm, "pagePanel").Visible, Is.False);
        Assert.That(Ui.Find<Panel>(MainForm.mainForm, "topPanel").Visible && Ui.Find<Panel>(MainForm.mainForm, "bottomPanel").Visible, Is.True);
    }

    [Test]
    public void AnExpiredToken_BringsUpTheSignIn()
    {
        // The cached login holds a token the server rejects, so opening favourites clears the
        // login and token and raises the sign-in dialog, which is cancelled here.
        Cache.Login = true;
        Cache.Token = "expired";
        Assert.That(Ui.Dialogs(() => Ui.Click(Ui.Find<Button>(MainForm.mainForm, "collectBtn")), dialog => dialog.DialogResult = DialogResult.Cancel), Is.EqualTo(new[] { "登录" }));
        Assert.That(Cache.Login, Is.False);
        Assert.That(Cache.Token, Is.Null);
    }
}
