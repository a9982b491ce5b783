/*
 * Drives the product page (ParameterFilterForm) the way a user would and checks what it shows.
 * Each test opens a product through Ui.OpenProduct, which loads it from the catalogue server that
 * ServerFixture starts. It then picks drop-down values, types range values or clicks controls.
 * Finally it asserts on labels, the line count, the built model number and the form's private
 * selection dictionary, which is read by reflection. The private helpers find a row's controls by
 * a name that ends in the row index. Complete gives several tests the same fully chosen P1 page.
 * The fixture runs on an STA thread and never in parallel, because the clipboard, the WinForms
 * windows and the static MainForm.mainForm and Cache state are shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.UI.Component;
using sw_fa_prod_selector_online.UI.Forms;

[TestFixture, Apartment(System.Threading.ApartmentState.STA), NonParallelizable]
public class ProductPageTests
{
    /// <summary>
    /// Ui.Find uses First, so a missing control name throws instead of returning null.
    /// </summary>
    private static string Text(Control form, string name) => Ui.Find<Control>(form, name).Text;

    /// <summary>
    /// Row titles come from controls named "titleLbl" plus the row index. Substring(8) cuts off the
    /// eight-letter prefix and sorts by the number, so titleLbl10 comes after titleLbl9 and not
    /// after titleLbl1. A titleLbl name with a non-numeric suffix would make int.Parse throw.
    /// </summary>
    private static string[] Rows(Control form) =>
        Ui.Descendants(form).Where(x => x.Name.StartsWith("titleLbl")).OrderBy(x => int.Parse(x.Name.Substring(8))).Select(x => x.Text).ToArray();

    /// <summary>
    /// Picks a value in the row's drop-down.
    /// </summary>
    internal static void Pick(Control form, int row, string value)
    {
        // EndsWith matches both kinds of drop-down, such as attributSingleValCombo0 and
        // attributeValsCombo3. Row 1 looks for "Combo1", which "Combo11" does not end with, so one
        // row's suffix never picks another row's box.
        var combo = Ui.Descendants(form).OfType<ComboBox>().First(x => x.Name.EndsWith("Combo" + row));
        combo.SelectedItem = value;
        // Setting SelectedItem runs the form's change handling. The 200 ms pump lets queued UI
        // work finish before the caller asserts.
        Ui.Pump();
    }

    private static string[] Choices(Control form, int row) =>
        Ui.Descendants(form).OfType<ComboBox>().First(x => x.Name.EndsWith("Combo" + row)).Items.Cast<string>().ToArray();

    /// <summary>
    /// Types a number into the row's range box and presses Enter; answers the messages shown.
    /// </summary>
    internal static List<string> Enter(Control form, int row, string value)
    {
        // Range boxes are matched by their exact name, not by suffix.
        var box = Ui.Descendants(form).OfType<TextBox>().First(x => x.Name == "rangeTxt" + row);
        box.Text = value;
        // OnKeyPress is protected, so it is called by reflection with '\r' to act as Enter.
        // Ui.Dialogs closes every message box the handler opens and returns their texts, so an
        // empty list means the value was accepted.
        return Ui.Dialogs(() => typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(box, new object[] { new KeyPressEventArgs('\r') }));
    }

    /// <summary>
    /// This returns the form's live changeValDic, not a copy. Keys look like "行程_5" and values are
    /// the chosen strings. Later reads therefore see every change the page makes.
    /// </summary>
    private static Dictionary<string, string> Selected(ParameterFilterForm form) =>
        (Dictionary<string, string>)typeof(ParameterFilterForm).GetField("changeValDic", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    /// <summary>
    /// P1 with 型号 CDQ2B, 缸径 20 and 行程 30: a complete selection.
    /// </summary>
    internal static ParameterFilterForm Complete()
    {
        // The order matters: row 1's choices depend on the row 0 pick, as the narrowing test
        // shows.
        ParameterFilterForm form = Ui.OpenProduct("P1");
        Pick(form, 0, "CDQ2B");
        Pick(form, 1, "20");
        // Asserting that no message was shown makes a refused range value fail here, not in the
        // caller.
        Assert.That(Enter(form, 2, "30"), Is.Empty);
        return form;
    }

    [Test]
    public void OpeningAProduct_ShowsItsNameBrandRowsCountAndFileButtons()
    {
        ParameterFilterForm form = Ui.OpenProduct("P3");
        // The product name is cut to a fixed length and ends in "...".
        Assert.That(Text(form, "productNameLbl"), Is.EqualTo("迷你气缸 CJ2 不..."));
        Assert.That(Text(form, "brandNameTxt"), Is.EqualTo("示例品牌"));
        Assert.That(Rows(form), Is.EqualTo(new[] { "型号", "缸径", "行程", "附件" }));
        Assert.That(Text(form, "totalCountLbl"), Is.EqualTo("3"));
        // P3 has files, so both the preview and the download buttons are on.
        Assert.That(Ui.Find<Control>(form, "preViewPdfBtn").Enabled && Ui.Find<Control>(form, "downLoadZIP").Enabled, Is.True);

        form = Ui.OpenProduct("P1");
        Assert.That(Text(form, "productNameLbl"), Is.EqualTo("薄型气缸 CQ2"));
        Assert.That(Rows(form), Is.EqualTo(new[] { "型号", "缸径", "行程", "安装方式", "材质", "带磁环" }));
        // P1 shows each kind of row: a single-value drop-down in row 0, a range text box in row 2,
        // a multi-value drop-down in row 3, a fixed value shown only as text, and a switch picture
        // in row 5.
        Assert.That(Ui.Find<Control>(form, "attributSingleValCombo0"), Is.Not.Null);
        Assert.That(Ui.Find<Control>(form, "rangeTxt2"), Is.InstanceOf<TextBox>());
        Assert.That(Ui.Find<Control>(form, "attributeValsCombo3"), Is.Not.Null);
        Assert.That(Ui.Shows(form, "铝合金"), Is.True);
        Assert.That(Ui.Find<Control>(form, "switchPic5"), Is.Not.Null);
        Assert.That(Text(form, "totalCountLbl"), Is.EqualTo("4"));
        // The || asserted False means that neither file button is enabled for P1.
        Assert.That(Ui.Find<Control>(form, "preViewPdfBtn").Enabled || Ui.Find<Control>(form, "downLoadZIP").Enabled, Is.False);

        form = Ui.OpenProduct("NOPE");
        // For an unknown id the page shows the placeholder in place of rows. Ui.OpenProduct
        // accepts either outcome when it waits.
        Assert.That(Ui.Shows(form, "该产品不存在或已下架，待补充~"), Is.True);
    }

    [Test]
    public void PickingValues_NarrowsTheLinesBuildsTheModelNumberAndRecordsIt()
    {
        // The record file sits beside the test assembly. Deleting it first means the final WaitFor
        // passes only on a record written during this test.
        string log = Path.Combine(Path.GetDirectoryName(typeof(ProductPageTests).Assembly.Location), "selections.log");
        File.Delete(log);
        ParameterFilterForm form = Ui.OpenProduct("P1");
        Pick(form, 0, "CDQ2B");
        Assert.That(Text(form, "totalCountLbl"), Is.EqualTo("2"));
        // "请选择" is listed first, followed only by the bore values that remain after the model
        // pick.
        Assert.That(Choices(form, 1), Is.EqualTo(new[] { "请选择", "20", "25" }));
        Assert.That(Text(form, "patternLbl"), Is.EqualTo("CDQ2B"));

        Pick(form, 1, "20");
        Assert.That(Text(form, "totalCountLbl"), Is.EqualTo("1"));
        Assert.That(Ui.Shows(form, "通孔"), Is.True);
        // The model number joins the chosen values with "-": CDQ2B, then CDQ2B-20, then
        // CDQ2B-20-30.
        Assert.That(Text(form, "patternLbl"), Is.EqualTo("CDQ2B-20"));
        Assert.That(Ui.Find<AimProgressBar>(form, "progressBar").Value, Is.LessThan(100));

        Assert.That(Enter(form, 2, "30"), Is.Empty);
        Assert.That(Text(form, "patternLbl"), Is.EqualTo("CDQ2B-20-30"));
        Assert.That(Ui.Find<AimProgressBar>(form, "progressBar").Value, Is.EqualTo(100));

        // The switch turns off and on, and stays off through a rebuild.
        Assert.That(Selected(form)["带磁环_3"], Is.EqualTo("1"));
        Ui.Click(Ui.Find<Control>(form, "switchPic5"));
        Assert.That(Selected(form)["带磁环_3"], Is.EqualTo("0"));
        // Entering another range value rebuilds the rows, yet the switch's "0" survives.
        Assert.That(Enter(form, 2, "35"), Is.Empty);
        Assert.That(Selected(form)["带磁环_3"], Is.EqualTo("0"));
        Ui.Click(Ui.Find<Control>(form, "switchPic5"));
        Assert.That(Selected(form)["带磁环_3"], Is.EqualTo("1"));
        // The record is written in the background, so the test polls for up to 15 seconds.
        Ui.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("CDQ2B-20-30"), "the selection record");
    }

    [Test]
    public void RangeValues_OutOfRangeOrOffTheStepAreRefused()
    {
        ParameterFilterForm form = Ui.OpenProduct("P1");
        Pick(form, 0, "CDQ2B");
        Pick(form, 1, "20");

        // The out-of-range value 55 is refused with one message and leaves no "行程_5" entry.
        Assert.That(Enter(form, 2, "55"), Is.EqualTo(new[] { "请输入指定范围内的数字！" }));
        Assert.That(Selected(form).ContainsKey("行程_5"), Is.False);
        // 33 is refused only for being off the step of 5. The message names the step.
        Assert.That(Enter(form, 2, "33"), Is.EqualTo(new[] { "请输入正确的数字！（步进值为：5）" }));
        Assert.That(Selected(form).ContainsKey("行程_5"), Is.False);
        Assert.That(Enter(form, 2, "35"), Is.Empty);
        Assert.That(Selected(form)["行程_5"], Is.EqualTo("35"));
    }

    /// <summary>
    /// The value 60 passes the page's own range and step checks, since no dialog appears. The
    /// constraint text for bore 25 appears later in errorLbl, so the test polls for it.
    /// </summary>
    [Test]
    public void ABrokenConstraint_ShowsTheServersMessage()
    {
        ParameterFilterForm form = Ui.OpenProduct("P1");
        Pick(form, 0, "CDQ2B");
        Pick(form, 1, "25");
        Assert.That(Enter(form, 2, "60"), Is.Empty);
        Ui.WaitFor(() => Text(form, "errorLbl") == "缸径25时行程不能超过50", "the constraint message");
    }

    [Test]
    public void ClearingOneRowThenAll_PutsTheSelectionBack()
    {
        // This reads the progress of a freshly opened P1 before Complete reopens it. The value is
        // compared after clearing all.
        int fresh = Ui.Find<AimProgressBar>(Ui.OpenProduct("P1"), "progressBar").Value;
        ParameterFilterForm form = Complete();
        // This clears row 2 only: its key goes and the model number loses its last part.
        Ui.Click(Ui.Find<Label>(form, "clearSingleAttrLbl2"));
        Assert.That(Selected(form).ContainsKey("行程_5"), Is.False);
        Assert.That(Text(form, "patternLbl"), Is.EqualTo("CDQ2B-20"));
        Assert.That(Ui.Find<AimProgressBar>(form, "progressBar").Value, Is.LessThan(100));

        Ui.Click(Ui.Find<Control>(form, "clearAllBtn"));
        // Only the row with a single value keeps it.
        Assert.That(Selected(form), Is.EquivalentTo(new Dictionary<string, string> { ["材质_2"] = "铝合金" }));
        Assert.That(Text(form, "patternLbl"), Is.Empty);
        // After clearing all, the count returns to all 4 lines and progress returns to the fresh
        // value.
        Assert.That(Text(form, "totalCountLbl"), Is.EqualTo("4"));
        Assert.That(Ui.Find<AimProgressBar>(form, "progressBar").Value, Is.EqualTo(fresh));

        // A product with no visible row: clearing all ends, with nothing selected.
        foreach (var attribute in Cache.ProductSelectionRes.productCodeAttributeList)
        {
            attribute.isShow = "0";
        }
        Ui.Click(Ui.Find<Control>(form, "clearAllBtn"));
        Assert.That(Selected(form), Is.Empty);
    }

    [Test]
    public void ProductDetails_WithoutALink_SaysSo()
    {
        ParameterFilterForm form = Ui.OpenProduct("P2");
        // Passing expected 1 makes Dialogs wait until the "no link" message has shown.
        Assert.That(Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(form, "linkAddrLbl")), null, 1), Is.EqualTo(new[] { "暂无链接" }));
    }

    [Test]
    public void SideActions_CopyTableAndFiles()
    {
        ParameterFilterForm form = Complete();
        // Clicking the model number copies it to the clipboard, and clicking the product name
        // copies the name.
        Ui.Click(Ui.Find<Control>(form, "patternLbl"));
        Assert.That(Clipboard.GetText(), Is.EqualTo("CDQ2B-20-30"));
        Ui.Click(Ui.Find<Control>(form, "productNameLbl"));
        Assert.That(Clipboard.GetText(), Is.EqualTo("薄型气缸 CQ2"));

        int rows = 0;
        // The callback reads the grid while the parameter dialog is still open; Dialogs then
        // closes it.
        Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(form, "parameterListBtn")),
            dialog => rows = Ui.Find<DataGridView>(dialog, "parameterGrid").Rows.Count);
        Assert.That(rows, Is.EqualTo(4));

        form = Ui.OpenProduct("P3");
        Ui.Click(Ui.Find<Control>(form, "preViewPdfBtn"));
        // Application.OpenForms is indexed by form Name, which here is the full, uncut product
        // name.
        var preview = (PreviewPDFForm)Application.OpenForms["迷你气缸 CJ2 不锈钢缸筒双作用型"];
        // The preview's first control holds the saved PDF's path as its Text. The file appears
        // later, so the test polls for it.
        Ui.WaitFor(() => File.Exists(preview.Controls[0].Text), "the saved PDF");
        Assert.That(File.ReadAllText(preview.Controls[0].Text), Does.StartWith("%PDF"));
        // A second click must not open another preview: one PreviewPDFForm stays open.
        Ui.Click(Ui.Find<Control>(form, "preViewPdfBtn"));
        Assert.That(Application.OpenForms.OfType<PreviewPDFForm>().Count(), Is.EqualTo(1));
        preview.Close();

        // A new GUID-named temp folder keeps each run's download apart.
        string folder = Path.Combine(Path.GetTempPath(), "attachments-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Ui.Dialogs(() => Ui.Click(Ui.Find<Control>(form, "downLoadZIP")), dialog =>
        {
            // These steps run inside the modal attachment dialog. The test picks the second
            // attachment, sets the folder and waits for the saved state before Dialogs closes it.
            Ui.Find<ListBox>(dialog, "attachmentList").SelectedIndex = 1;
            Ui.Find<TextBox>(dialog, "folderTxt").Text = folder;
            Ui.Click(Ui.Find<Button>(dialog, "downloadBtn"));
            Ui.WaitFor(() => Ui.Find<Label>(dialog, "stateLbl").Text.StartsWith("已保存"), "the attachment");
        });
        Assert.That(File.ReadAllText(Path.Combine(folder, "CJ2尺寸图.txt")), Does.Contain("尺寸图"));
    }

    [Test]
    public void OpenedWithASearchHit_TheRowsComePreselected()
    {
        // The search hit's full model number fills the rows when the page opens.
        ParameterFilterForm form = Ui.OpenProduct("P3", new SearchData { codeName = "CJ2B", fullPattern = "CJ2B-10-L45" });
        Assert.That(Text(form, "patternLbl"), Is.EqualTo("CJ2B-10-L45"));
        // "L45" fills L_5 with "45", the part after its L prefix.
        Assert.That(Selected(form)["L_5"], Is.EqualTo("45"));
    }

    [Test]
    public void SaveData_SkipsAPrefixedAttributeMissingFromTheModelNumber()
    {
        // "CJ2B-16" has no L part, so only the bore is filled. The model number still shows the
        // bare "L" prefix.
        ParameterFilterForm form = Ui.OpenProduct("P3", new SearchData { codeName = "CJ2B", fullPattern = "CJ2B-16" });
        Assert.That(Selected(form)["缸径_1"], Is.EqualTo("16"));
        Assert.That(Selected(form).ContainsKey("L_5"), Is.False);
        Assert.That(Text(form, "patternLbl"), Is.EqualTo("CJ2B-16-L"));
    }

    [Test]
    public void AnalyData_NarrowsByValuesRangesStepsAndSpecificValues()
    {
        // AnalyData works on the cached data of the opened product, so P1 must be opened first.
        Ui.OpenProduct("P1");
        // Item2 holds the matching lines: stroke 75 leaves only PP2, while 35 fits PP2 and PP3.
        Assert.That(AttributeValueHelper.AnalyData(new Dictionary<string, string> { ["行程_5"] = "75" }).Item2.Select(x => x.productCodePatternId), Is.EqualTo(new[] { "PP2" }));
        Assert.That(AttributeValueHelper.AnalyData(new Dictionary<string, string> { ["行程_5"] = "35" }).Item2.Select(x => x.productCodePatternId), Is.EqualTo(new[] { "PP2", "PP3" }));
        Assert.That(AttributeValueHelper.AnalyData(new Dictionary<string, string> { ["安装方式_2"] = "两端内螺纹" }).Item2.Count, Is.EqualTo(2));

        var (attributes, lines) = AttributeValueHelper.AnalyData(new Dictionary<string, string> { ["型号_1"] = "CDQ2B" });
        var range = attributes.First(x => x.attributeMark == "行程_5").AttributeValueModel;
        // After CDQ2B the stroke range is 10 to 100 with step 5, and its text form is "10~100".
        Assert.That((range.RangeModel.MinNum, range.RangeModel.MaxNum, range.RangeModel.StepUpValue), Is.EqualTo((10.0, 100.0, (double?)5)));
        Assert.That(range.ValStr, Is.EqualTo("10~100"));
        Assert.That(attributes.First(x => x.attributeMark == "安装方式_2").AttributeValueModel.SingleStrSelectVals, Is.EqualTo(new[] { "通孔" }));
        Assert.That(attributes.First(x => x.attributeMark == "型号_1").CodeAdditionalAttributeRes.Select(x => x.name), Is.EqualTo(new[] { "K" }));
    }

    [Test]
    public void AnAdditionalGroup_JoinsThePageWhenItsConditionHolds()
    {
        ParameterFilterForm form = Ui.OpenProduct("P1");
        // additionalTableSource is private and read by reflection. It lists the extra groups whose
        // condition holds.
        FieldInfo additional = typeof(ParameterFilterForm).GetField("additionalTableSource", BindingFlags.NonPublic | BindingFlags.Instance);
        Pick(form, 0, "CQ2B");
        Assert.That((ICollection<sw_fa_prod_selector_online.Model.APIRes.ProductCodeAttributeRes>)additional.GetValue(form), Is.Empty);
        // Clearing all resets the page before row 0 is picked again, so the CDQ2B check starts
        // from a fresh selection.
        Ui.Click(Ui.Find<Control>(form, "clearAllBtn"));
        Pick(form, 0, "CDQ2B");
        Assert.That(((ICollection<sw_fa_prod_selector_online.Model.APIRes.ProductCodeAttributeRes>)additional.GetValue(form)).Select(x => x.displayName), Is.EqualTo(new[] { "卡簧槽" }));
    }
}
