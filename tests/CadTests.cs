/*
 * Exercises preview, insert and save-as of CAD models against the test host Ui.Host, whose
 * documents are plain text files read back line by line. Setup empties the model cache: it removes
 * the download, built-model, unpack and creation folders under the program path and
 * BuModelCache.json, makes a fresh temp work folder, and sets host preferences 8 and 9 to known
 * template names. Select drives product P1 to a complete model number, after which the product
 * page's buttons are clicked. Their effects are then read from the active document, the written
 * files and the cache record. The last two tests call OperationModelServices and FileHelper
 * directly to check the order in which local copies are tried and the zip round trip.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NUnit.Framework;
using sw_fa_prod_selector_online.BLL.Builder;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.UI.Extend.ModelCommands;
using sw_fa_prod_selector_online.UI.Extend.ModelServices.Models;
using sw_fa_prod_selector_online.UI.Forms;

[TestFixture, Apartment(System.Threading.ApartmentState.STA), NonParallelizable]
public class CadTests
{
    /// <summary>
    /// Resolved once for the fixture; every cache folder the tests clear or inspect lives under
    /// this path.
    /// </summary>
    private static readonly string Program = new ProgramPathHelper().GetProgramPath();
    private string work;

    [SetUp]
    public void EmptyTheModelCache()
    {
        // Removing these folders and the cache record makes each test's first preview build and
        // download the model instead of reusing one left by an earlier test.
        foreach (string folder in new[] { "DownLoadModelToZip", "BuSTEPModel", "UnPackZip", "创建目录" })
        {
            FileHelper.ExtractDirectoryDelete(Program, folder);
        }
        FileHelper.FileDelete(Path.Combine(Program, "BuModelCache.json"));
        // A unique folder per test keeps one test's parts, assemblies and exports out of another's
        // file searches, such as the *(1).sldprt lookup.
        work = Path.Combine(Path.GetTempPath(), "cad-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(work);
        Ui.Start();
        // Known values here let the preview test check that the plug-in puts the user's templates
        // back after a build.
        Ui.Host.Preferences[8] = "user.prtdot";
        Ui.Host.Preferences[9] = "user.asmdot";
    }

    /// <summary>
    /// P1 with 型号 CDQ2B, 缸径 20 and the given 行程.
    /// </summary>
    private static ParameterFilterForm Select(string stroke)
    {
        ParameterFilterForm form = Ui.OpenProduct("P1");
        ProductPageTests.Pick(form, 0, "CDQ2B");
        ProductPageTests.Pick(form, 1, "20");
        // Index 2 is typed text rather than a picked value, and an empty result means no
        // validation message; stroke 30, for example, gives the pattern CDQ2B-20-30.
        Assert.That(ProductPageTests.Enter(form, 2, stroke), Is.Empty);
        Assert.That(Ui.Find<Label>(form, "patternLbl").Text, Is.EqualTo("CDQ2B-20-" + stroke));
        return form;
    }

    /// <summary>
    /// Null when the host has no active document.
    /// </summary>
    private static string ActivePath() => Ui.Host.Active?.Path;

    [Test]
    public void Preview_BuildsAndOpensTheModelThenTakesItFromTheCache()
    {
        ParameterFilterForm form = Ui.OpenProduct("P1");
        Ui.Click(Ui.Find<Control>(form, "preViewBtn"));
        // Previewing before any choice is made only shows an error label and opens nothing.
        Assert.That(Ui.Find<Label>(form, "errorLbl").Text, Is.EqualTo("请先完成当前产品的选型"));

        form = Select("30");
        Ui.Click(Ui.Find<Control>(form, "preViewBtn"));
        // The build completes in the background, so the test polls until the host has an active
        // document.
        Ui.WaitFor(() => ActivePath() != null, "the built model");
        // A first preview leaves the built model in 创建目录, keeps the downloaded zip named after the
        // OSS id, and records the model name against that id in the cache.
        Assert.That(Path.GetDirectoryName(ActivePath()), Is.EqualTo(Path.Combine(Program, "创建目录")));
        Assert.That(File.ReadAllLines(ActivePath()), Is.SupersetOf(new[] { "solid cq2", "型号=CDQ2B", "缸径=20", "行程=30" }));
        Assert.That(File.Exists(Path.Combine(Program, "DownLoadModelToZip", "OSS-P1.zip")), Is.True);
        Assert.That(new BuModelCacheBLL().GetByOssId("OSS-P1").ModelName, Is.EqualTo("cq2.sldprt"));
        // The template preferences are changed during the build and must end as the user's values
        // again.
        Ui.WaitFor(() => Ui.Host.Preferences[8] == "user.prtdot" && Ui.Host.Preferences[9] == "user.asmdot", "the user's templates back");

        // Once the built model is closed, a second preview of the same choice is answered from
        // BuSTEPModel instead of 创建目录.
        Ui.Host.CloseDoc(ActivePath());
        Ui.Click(Ui.Find<Control>(form, "preViewBtn"));
        Ui.WaitFor(() => ActivePath() != null, "the cached model");
        Assert.That(Path.GetDirectoryName(ActivePath()), Is.EqualTo(Path.Combine(Program, "BuSTEPModel")));
        Assert.That(File.ReadAllLines(ActivePath()), Does.Contain("行程=30"));
    }

    [Test]
    public void Insert_RefusesWithoutAnAssemblyAndAddsNumberedPartsToOne()
    {
        ParameterFilterForm form = Select("40");
        // Insert is refused, each time with its own message, when no document is open, when the
        // active one was opened by a bare name with no path, and when it is a part rather than an
        // assembly.
        Assert.That(Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(form, "insertBtn"))), Is.EqualTo(new[] { "请先打开装配体文件！" }));
        Ui.Host.Open("装配体1");
        Assert.That(Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(form, "insertBtn"))), Is.EqualTo(new[] { "请先保存当前窗口文件为装配体文件，再执行插入功能！" }));
        Ui.Host.Open(Path.Combine(work, "零件.SLDPRT"));
        Assert.That(Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(form, "insertBtn"))), Is.EqualTo(new[] { "当前打开文件不是装配体，无法插入零件！" }));

        string assembly = Path.Combine(work, "总装.SLDASM");
        // The host treats this .SLDASM text file as the open assembly and appends one component=
        // line per inserted part.
        File.WriteAllText(assembly, "assembly 总装\n");
        Ui.Host.Open(assembly);
        Ui.Click(Ui.Find<Control>(form, "insertBtn"));
        Ui.WaitFor(() => File.ReadAllText(assembly).Contains("component="), "the part in the assembly");
        // The inserted part is written beside the assembly with a (1) suffix; a second insert of
        // the same model gets (2) and a third assembly line.
        string part = Directory.GetFiles(work, "*(1).sldprt").Single();
        // The plug-in names the part with a Windows separator, which the host records as given.
        Assert.That(File.ReadAllLines(assembly).Select(x => x.Replace('\\', '/')), Is.EqualTo(new[] { "assembly 总装", "component=" + part }));
        Assert.That(File.ReadAllLines(part), Does.Contain("行程=40"));

        Ui.Click(Ui.Find<Control>(form, "insertBtn"));
        Ui.WaitFor(() => File.ReadAllLines(assembly).Length == 3, "the second part");
        Assert.That(File.ReadAllLines(assembly)[2].Replace('\\', '/'), Is.EqualTo("component=" + part.Replace("(1)", "(2)")));
    }

    /// <summary>
    /// Clicks 保存 and saves as the target; answers the last message.
    /// </summary>
    private static string SaveAs(ParameterFilterForm form, string target)
    {
        // Only the save dialog has an editable file-name combo box, so other dialogs are passed
        // over by the callback. The button text is matched in English or Chinese, and the last
        // captured title, the result message, is returned.
        return Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(form, "saveASBtn")), dialog =>
        {
            ComboBox name = Ui.Descendants(dialog).OfType<ComboBox>().FirstOrDefault(x => x.DropDownStyle == ComboBoxStyle.DropDown);
            if (name != null)
            {
                name.Text = target;
                Ui.Click(Ui.Descendants(dialog).OfType<Button>().First(x => x.Text == "Save" || x.Text == "保存"));
            }
        }, 2).Last();
    }

    [Test]
    public void SaveAs_WritesTheBuiltModelThenTheServersCachedOne()
    {
        ParameterFilterForm form = Select("45");
        string target = Path.Combine(work, "导出.STEP");
        // The first save-as builds the model and writes it, stroke included, to the chosen STEP
        // path.
        Assert.That(SaveAs(form, target), Is.EqualTo("保存成功！"));
        Assert.That(File.ReadAllLines(target), Does.Contain("行程=45"));

        // The server has built this model number now and answers its cached file, which is opened
        // over the active assembly before the save.
        string assembly = Path.Combine(work, "总装.SLDASM");
        // The assembly carries an unrelated component line so the assertion can show that the
        // saved file came from the cached model and not from the open assembly.
        File.WriteAllText(assembly, "assembly 总装\ncomponent=x.sldprt\n");
        Ui.Host.Open(assembly);
        target = Path.Combine(work, "缓存.STEP");
        Assert.That(SaveAs(form, target), Is.EqualTo("保存成功！"));
        // The cached model opened from BuSTEPModel is the active document when the save happens.
        Assert.That(Path.GetDirectoryName(ActivePath()), Is.EqualTo(Path.Combine(Program, "BuSTEPModel")));
        Assert.That(File.ReadAllLines(target), Does.Contain("行程=45").And.Not.Contain("component=x.sldprt"));
    }

    [Test]
    public void AProductWithoutAModel_SaysSo()
    {
        ParameterFilterForm form = Ui.OpenProduct("P3");
        ProductPageTests.Pick(form, 1, "10");
        Assert.That(ProductPageTests.Enter(form, 2, "45"), Is.Empty);
        ProductPageTests.Pick(form, 3, "无");
        // With 无 chosen at index 3, P3 has no model file, so preview reports this in one dialog
        // and leaves the host with no active document.
        Assert.That(Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(form, "preViewBtn")), null, 1), Is.EqualTo(new[] { "未找到当前选型对应的CAD模型文件，请于生产部门联系" }));
        Assert.That(Ui.Host.Active, Is.Null);
    }

    [Test]
    public void GetModel_TakesALocalCacheBeforeAnyDownload()
    {
        // Both download addresses point at a file named none, so each result below is expected to
        // come from local files.
        string bogus = "http://127.0.0.1:8086/files/none.sldprt";
        Directory.CreateDirectory(Path.Combine(Program, "BuSTEPModel"));
        File.WriteAllText(Path.Combine(Program, "BuSTEPModel", "K1.STEP"), "built before");
        LocalModelFile cached = Task.Run(() => OperationModelServices.Default.GetModel("1", "K1", bogus, "STEP", bogus, "OSS-X", "x.sldprt")).Result;
        // A STEP file named after key K1 in BuSTEPModel is returned as it is, with Builder true,
        // although the emptied cache holds no record for K1.
        Assert.That((cached.FilePath, cached.Builder), Is.EqualTo((Path.Combine(Program, "BuSTEPModel", "K1.STEP"), true)));

        string download = Path.Combine(Program, "DownLoadModelToZip", "OSS-Y", "y.sldprt");
        Directory.CreateDirectory(Path.GetDirectoryName(download));
        File.WriteAllText(download, "source y");
        // A zip packed with the GetMD5-derived password, together with a cache record for K2, lets
        // GetModel unpack the original source, which is reported with Builder false.
        Assert.That(FileHelper.CompressionFile(download, Path.GetDirectoryName(download), CommonHelper.GetMD5("dalrivan" + "1" + "y.sldprt" + "OSS-Y")), Is.True);
        new BuModelCacheBLL().Create("y.sldprt", "OSS-Y", "", "K2");
        LocalModelFile zipped = Task.Run(() => OperationModelServices.Default.GetModel("1", "K2", null, "STEP", bogus, "OSS-Y", "y.sldprt")).Result;
        Assert.That(zipped.Builder, Is.False);
        Assert.That(File.ReadAllText(zipped.FilePath), Is.EqualTo("source y"));

        // A key with a record and its STEP file is answered from it, with no download.
        new BuModelCacheBLL().Create("z.sldprt", "OSS-Z", "", "K3");
        File.WriteAllText(Path.Combine(Program, "BuSTEPModel", "K3.STEP"), "built K3");
        LocalModelFile stored = Task.Run(() => OperationModelServices.Default.GetModel("1", "K3", null, "STEP", bogus, "OSS-Z", "z.sldprt")).Result;
        Assert.That((stored.FilePath, stored.Builder), Is.EqualTo((Path.Combine(Program, "BuSTEPModel", "K3.STEP"), true)));

        // Two sources copied within one second keep their own files.
        File.WriteAllText(Path.Combine(work, "a.sldprt"), "model a");
        File.WriteAllText(Path.Combine(work, "b.sldprt"), "model b");
        // Each returned path is read back, so two calls that produced the same name would show
        // both files holding the same text.
        string a = OperationModelServices.Default.ReNameModel(Path.Combine(work, "a.sldprt"), Path.Combine(Program, "UnPackZip"), "a.sldprt");
        string b = OperationModelServices.Default.ReNameModel(Path.Combine(work, "b.sldprt"), Path.Combine(Program, "UnPackZip"), "b.sldprt");
        Assert.That((File.ReadAllText(a), File.ReadAllText(b)), Is.EqualTo(("model a", "model b")));
    }

    [Test]
    public void Zip_RoundTripsWithItsPasswordOnly()
    {
        string file = Path.Combine(work, "pack", "a.sldprt");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, "model a");
        // Compressing the file packs its folder pack into pack.zip beside that folder, which is
        // the archive opened next.
        Assert.That(FileHelper.CompressionFile(file, Path.GetDirectoryName(file), "secret"), Is.True);
        string zip = Path.Combine(work, "pack.zip");
        Assert.That(File.ReadAllText(FileHelper.ExtractZip(zip, "a.sldprt", "secret")), Is.EqualTo("model a"));
        // ExtractZip gives an empty path for an entry not in the archive and throws on a wrong
        // password, and CompressionFile returns false for a missing source.
        Assert.That(FileHelper.ExtractZip(zip, "b.sldprt", "secret"), Is.Empty);
        Assert.That(() => FileHelper.ExtractZip(zip, "a.sldprt", "wrong"), Throws.Exception);
        Assert.That(FileHelper.CompressionFile(Path.Combine(work, "missing.sldprt"), work, "secret"), Is.False);
    }
}
