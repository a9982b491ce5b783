using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using sw_fa_prod_selector_online.UI;
using sw_fa_prod_selector_online.UI.Extend;
using sw_fa_prod_selector_online.UI.Forms;

[SetUpFixture]
public class ServerFixture
{
    public static CatalogueServer.Server Server;
    public static HttpListener Listener => Server.Listener;

    [OneTimeSetUp]
    public void Start()
    {
        Server = CatalogueServer.Server.Listen(Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location));
    }

    [OneTimeTearDown]
    public void Stop()
    {
        Listener?.Close();
    }
}

/// <summary>
/// Drives the plug-in's windows as a user would: start through the add-in, click, wait for screens.
/// </summary>
public static class Ui
{
    public static CadHost.HostApp Host;

    /// <summary>
    /// Loads the plug-in into a new host stand-in, as the host does, and answers its main window.
    /// </summary>
    public static MainForm Start()
    {
        MainForm.mainForm?.Dispose();
        GlobalNavigationBar.NavigationBars = new List<NavigationBarModel>();
        Host = new CadHost.HostApp();
        new SwAddin().ConnectToSW(Host, 0);
        Pump();
        return MainForm.mainForm;
    }

    public static T Find<T>(Control root, string name) where T : Control
    {
        return root.Controls.Find(name, true).OfType<T>().First();
    }

    public static void Click(Control control)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        Pump();
    }

    public static void Pump(int ms = 200)
    {
        DateTime until = DateTime.Now.AddMilliseconds(ms);
        while (DateTime.Now < until)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static void WaitFor(Func<bool> condition, string what)
    {
        DateTime until = DateTime.Now.AddSeconds(15);
        while (!condition())
        {
            if (DateTime.Now > until)
            {
                Assert.Fail("timed out waiting for " + what);
            }
            Pump(50);
        }
    }

    /// <summary>
    /// The screen in the main window's bottom panel, or null.
    /// </summary>
    public static Form Bottom()
    {
        return Find<Panel>(MainForm.mainForm, "bottomPanel").Controls.OfType<Form>().FirstOrDefault();
    }

    public static TreeNode Node(TreeView tree, string text)
    {
        return All(tree.Nodes).First(x => x.Text == text);
    }

    private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
    {
        foreach (TreeNode node in nodes)
        {
            yield return node;
            foreach (TreeNode child in All(node.Nodes))
            {
                yield return child;
            }
        }
    }

    /// <summary>
    /// The ids of the tiles shown under root, in order (a tile is a panel named "panel" + id in a flow panel).
    /// </summary>
    public static string[] Tiles(Control root)
    {
        return Descendants(root).OfType<Panel>().Where(x => x.Parent is FlowLayoutPanel).Select(x => x.Name.Substring(5)).ToArray();
    }

    public static IEnumerable<Control> Descendants(Control root)
    {
        foreach (Control child in root.Controls)
        {
            yield return child;
            foreach (Control inner in Descendants(child))
            {
                yield return inner;
            }
        }
    }

    /// <summary>
    /// Types the text into the search box and clicks the search button.
    /// </summary>
    public static ProductForm Search(string text)
    {
        Find<Control>(MainForm.mainForm, "searchTxtBox").Text = text;
        Click(Find<Button>(MainForm.mainForm, "searchBtn"));
        return (ProductForm)Bottom();
    }

    /// <summary>
    /// Runs the action, closing each message box or dialog it opens, until at least the expected
    /// number have shown; answers their texts.
    /// </summary>
    public static List<string> Dialogs(Action action, Action<Form> onDialog = null, int expected = 0)
    {
        var texts = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 300 };
        bool done = false;
        timer.Tick += (s, e) =>
        {
            // Handling a dialog pumps messages; the timer waits until it is done.
            timer.Stop();
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                onDialog?.Invoke(form);
                if (form.DialogResult == DialogResult.None)
                {
                    form.DialogResult = DialogResult.OK;
                }
            }
            if (!done)
            {
                timer.Start();
            }
        };
        timer.Start();
        try
        {
            action();
            Pump(500);
            WaitFor(() => texts.Count >= expected, expected + " dialogs");
        }
        finally
        {
            done = true;
            timer.Stop();
        }
        return texts;
    }

    /// <summary>
    /// Opens a product page the way the trees do, and waits for its rows.
    /// </summary>
    public static ParameterFilterForm OpenProduct(string id, sw_fa_prod_selector_online.Model.SearchData searchData = null)
    {
        if (MainForm.mainForm == null || MainForm.mainForm.IsDisposed)
        {
            Start();
        }
        MainForm.mainForm.GetBottomPanelOfMainForm(sw_fa_prod_selector_online.Model.Enumable.BottomPanelOfMainFormType.ProductInfo, id, searchData);
        var form = (ParameterFilterForm)Bottom();
        WaitFor(() => form.Controls.Count > 0 && Descendants(form).Any(x => x.Name == "titleLbl0") || Shows(form, "该产品不存在或已下架，待补充~"), "the product page");
        Pump(1000);
        return form;
    }

    public static bool Shows(Control root, string text)
    {
        return Descendants(root).Any(x => x.Text == text);
    }
}
