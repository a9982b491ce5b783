/*
 * Drives the about page of the running main form through the shared Ui helper. Each test starts
 * the UI, clicks the main form's about button and takes the single AboutPlugForm placed in
 * pagePanel. The tests check that cached session values (Cache.UserId, Cache.PublishRecord) appear
 * in the page's labels. They also check the clipboard and tooltip behaviour of the user id, the
 * dialogs raised by the page's links and update button, and that the back arrow hides pagePanel
 * again. The tests run one at a time on an STA thread because they share the static main form and
 * the clipboard.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.UI.Forms;

[TestFixture, Apartment(System.Threading.ApartmentState.STA), NonParallelizable]
public class AboutTests
{
    private static AboutPlugForm OpenAbout()
    {
        Ui.Click(Ui.Find<Button>(MainForm.mainForm, "aboutBtn"));
        // Single() fails the test if the click leaves no AboutPlugForm or more than one in
        // pagePanel, so reopening the page after clearing the publish record must not stack a
        // second page.
        return Ui.Find<Panel>(MainForm.mainForm, "pagePanel").Controls.OfType<AboutPlugForm>().Single();
    }

    private static string Text(Control form, string name) => Ui.Find<Control>(form, name).Text;

    [Test]
    public void About_ShowsVersionPublishDateAndUserId()
    {
        Ui.Start();
        Cache.UserId = "10001";
        AboutPlugForm about = OpenAbout();
        Assert.That(Text(about, "version2"), Is.EqualTo("v1.0.0"));
        Assert.That(Text(about, "currentVersion"), Is.EqualTo("1.0.0"));
        Assert.That(Text(about, "pubDateLbl"), Is.EqualTo("2026-11-20"));
        Assert.That(Ui.Find<Control>(about, "publishDateLbl").Visible, Is.True);
        Assert.That(Text(about, "code"), Is.EqualTo("10001"));

        // With no publish record cached, the reopened page hides the publish-date label instead of
        // showing an empty date.
        Cache.PublishRecord = null;
        about = OpenAbout();
        Assert.That(Ui.Find<Control>(about, "publishDateLbl").Visible, Is.False);
    }

    [Test]
    public void ClickingTheUserId_CopiesIt()
    {
        Ui.Start();
        Cache.UserId = "10002";
        AboutPlugForm about = OpenAbout();
        Control code = Ui.Find<Control>(about, "code");
        Ui.Click(code);
        Assert.That(Clipboard.GetText(), Is.EqualTo("10002"));
        // OnMouseEnter is protected on Control, so reflection raises it directly to simulate a
        // hover over the id label before the tooltip is read.
        typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(code, new object[] { System.EventArgs.Empty });
        // toolTip1 is a private field of the form, so it is read by reflection to ask for the text
        // attached to the id label.
        var tip = (ToolTip)typeof(AboutPlugForm).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(about);
        Assert.That(tip.GetToolTip(code), Is.EqualTo("点击可复制：10002"));
    }

    [Test]
    public void TheDisclaimerOpensAndBlankLinksDoNothing()
    {
        Ui.Start();
        AboutPlugForm about = OpenAbout();
        string text = null;
        // The callback reads the disclaimer text and closes the dialog through its own close
        // button, so exactly one title is captured.
        var titles = Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(about, "label5")), dialog =>
        {
            text = Ui.Find<Label>(dialog, "disclaimerLbl").Text;
            Ui.Click(Ui.Find<Button>(dialog, "closeBtn"));
        }, 1);
        Assert.That(titles, Is.EqualTo(new[] { "免责声明" }));
        Assert.That(text, Does.Contain("仅供选型参考"));
        // label6 and label10 are links with no target, so clicking them must raise no dialog at
        // all.
        Assert.That(Ui.Dialogs(() =>
        {
            Ui.Click(Ui.Find<Control>(about, "label6"));
            Ui.Click(Ui.Find<Control>(about, "label10"));
        }), Is.Empty);
    }

    [Test]
    public void UpdateCheck_SaysLatestOrAnnouncesTheNewerRelease()
    {
        Ui.Start();
        AboutPlugForm about = OpenAbout();
        Assert.That(Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(about, "updateBtn")), null, 1), Is.EqualTo(new[] { "当前已是最新版本!" }));

        // R2 is a publish record on the test server that starts unreleased, and marking it
        // released makes the update check find a newer version.
        var newer = ServerFixture.Server.Data["publishRecords"].Single(r => (string)r["id"] == "R2");
        newer["released"] = true;
        try
        {
            Assert.That(Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(about, "updateBtn")), null, 1), Is.EqualTo(new[] { "发现新版本 v1.1.0，即将打开下载地址。" }));
            // Versions compare by number, not as text.
            newer["version"] = "1.0.10";
            // Compared with the current 1.0.0, version 1.0.10 must count as newer and 0.9.9 as
            // older.
            Assert.That(CheckUpdateIsNewer(), Is.True);
            newer["version"] = "0.9.9";
            Assert.That(CheckUpdateIsNewer(), Is.False);
        }
        finally
        {
            // The server data is shared with later tests, so the record is put back to unreleased
            // 1.1.0 even when an assertion fails.
            newer["released"] = false;
            newer["version"] = "1.1.0";
        }
    }

    /// <summary>
    /// Calls CheckUpdate.GetUpdate inside Ui.Dialogs so that any dialog it raises is captured
    /// instead of blocking, and returns its boolean answer.
    /// </summary>
    private static bool CheckUpdateIsNewer()
    {
        bool result = false;
        Ui.Dialogs(() => result = CheckUpdate.GetUpdate());
        return result;
    }

    [Test]
    public void TheBackArrowReturnsToTheSelector()
    {
        Ui.Start();
        AboutPlugForm about = OpenAbout();
        Ui.Click(Ui.Find<Control>(about, "returnBtn"));
        Assert.That(Ui.Find<Panel>(MainForm.mainForm, "pagePanel").Visible, Is.False);
        Assert.That(Ui.Find<Panel>(MainForm.mainForm, "bottomPanel").Visible, Is.True);
    }
}
