/*
 * Holds the update check and the logic that narrows a product's candidate lines as the user picks
 * values. CheckUpdate compares the server's latest release with Cache.Version. AnalyData reads
 * Cache.ProductSelectionRes and keeps the lines where Agrees holds for every selected mark and
 * value. For each attribute, ValueModel then gathers what the surviving lines still allow.
 * ParseRange and Allows interpret the "min~max~step;v1;v2" range texts for both steps. JSON and
 * message-box helpers are thin wrappers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.Model.Enumable;
using sw_fa_prod_selector_online.Model.Selector;

namespace sw_fa_prod_selector_online.Common.Extend
{
    public static class CheckUpdate
    {
        /// <summary>
        /// Where the server's latest publish record is newer than this version, tells the user and
        /// opens its download address, answering true; else false.
        /// </summary>
        public static bool GetUpdate()
        {
            // Task.Run with .Result blocks the calling thread until the answer arrives, which can
            // take up to the client's 30 second timeout.
            PublishRecord latest = APITools.GetModel<PublishRecord>(Task.Run(() => APICheck.CheckLogAsync(APIConst.LatestPublishRecord, "{}")).Result);
            // Both versions are compared numerically, so "1.10.0" is newer than "1.9.0". A version
            // either side that does not parse answers false.
            if (latest == null || !Version.TryParse(latest.Version, out Version newest) || !Version.TryParse(Cache.Version, out Version current) || newest <= current)
            {
                return false;
            }
            MessageBox.Show("发现新版本 v" + latest.Version + "，即将打开下载地址。", "版本更新");
            try
            {
                // A failure to open the address is only logged; true is still answered because the
                // user has already been told.
                System.Diagnostics.Process.Start(latest.DownloadUrl);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(nameof(CheckUpdate), "打开下载地址：" + latest.DownloadUrl, ex);
            }
            return true;
        }
    }

    /// <summary>
    /// Narrows a product's candidate lines to a selection and works out what each attribute may
    /// still take.
    /// </summary>
    public static class AttributeValueHelper
    {
        /// <summary>
        /// Keeps the lines that agree with every selected value, and answers every attribute with
        /// the values those lines leave it, together with the lines.
        /// </summary>
        public static (List<SeProductCodeAttributeBM>, List<CodePatterLineVO>) AnalyData(Dictionary<string, string> selected)
        {
            ProductSelectionRes data = Cache.ProductSelectionRes;
            if (data == null)
            {
                // With no product selection cached, the attributes are null and the lines are
                // empty.
                return (null, new List<CodePatterLineVO>());
            }
            List<ProductCodeAttributeRes> attributes = data.productCodeAttributeList.ToList();
            // An empty selection keeps every line. A selected mark with no matching attribute
            // passes Agrees a null attribute, so it filters nothing.
            List<CodePatterLineVO> lines = data.codePatterLineVOList.Where(line =>
                selected.All(s => Agrees(line, attributes.FirstOrDefault(a => a.attributeMark == s.Key), s.Value))).ToList();
            // The server's preferred order of dropdown values, used by ValueModel to sort them.
            List<string> order = (data.happenSingleSelectValList ?? Enumerable.Empty<string>()).ToList();
            var additional = (data.additionalList ?? Enumerable.Empty<AdditionalRes>()).ToList();
            var result = attributes.Select(a =>
            {
                // The JSON round trip copies matching-named properties into a new object, leaving
                // the cached attribute untouched.
                var bm = JsonConvert.DeserializeObject<SeProductCodeAttributeBM>(JsonConvert.SerializeObject(a));
                bm.AttributeValueModel = ValueModel(a, lines, order, selected.TryGetValue(a.attributeMark, out string chosen) ? chosen : null);
                // Attaches the attributes of every additional group that has a condition on this
                // attribute's mark.
                bm.CodeAdditionalAttributeRes = additional
                    .Where(g => g.codeAdditionalConditionList.Any(c => c.attributeMark == a.attributeMark))
                    .SelectMany(g => g.codeAdditionalAttributeList).ToList();
                return bm;
            }).ToList();
            return (result, lines);
        }

        /// <summary>
        /// A line agrees with a value where it allows it, or where it says nothing of the attribute.
        /// </summary>
        private static bool Agrees(CodePatterLineVO line, ProductCodeAttributeRes attribute, string value)
        {
            // A line restricts only when the attribute, the value and a non-empty entry for that
            // mark all exist; otherwise it agrees.
            if (attribute == null || value == null || line.values == null
                || !line.values.TryGetValue(attribute.attributeMark, out string allowed) || string.IsNullOrEmpty(allowed))
            {
                return true;
            }
            // type holds the enum's number as text, so it is compared with that number's string.
            if (attribute.type == ((int)AttributeValueType.范围输入).ToString())
            {
                // For example, allowed "10~20~2.5" accepts "12.5" because (12.5−10) % 2.5 is 0,
                // but rejects "13". A value that is not a number is rejected.
                return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) && ParseRange(allowed).Allows(number);
            }
            // Exact, case-sensitive match against the pipe-separated list.
            return allowed.Split('|').Contains(value);
        }

        /// <summary>
        /// What the lines left allow the attribute; a chosen value narrows its own choices to itself.
        /// </summary>
        private static AttributeValueModel ValueModel(ProductCodeAttributeRes attribute, List<CodePatterLineVO> lines, List<string> order, string chosen)
        {
            List<string> texts = lines.Select(l => l.values != null && l.values.TryGetValue(attribute.attributeMark, out string v) ? v : null)
                .Where(v => !string.IsNullOrEmpty(v)).ToList();
            var model = new AttributeValueModel();
            // type must be numeric text; anything else makes Convert.ToInt32 throw.
            switch ((AttributeValueType)Convert.ToInt32(attribute.type))
            {
                case AttributeValueType.下拉单选:
                    // Values missing from order sort last, and the stable OrderBy keeps their
                    // first-seen order. For example, order ["M","S"] with values S, L, M gives M,
                    // S, L.
                    model.SingleSelectVals = texts.SelectMany(t => t.Split('|')).Distinct().Where(v => chosen == null || v == chosen)
                        .OrderBy(v => order.IndexOf(v) < 0 ? int.MaxValue : order.IndexOf(v))
                        .Select(v => new SingleSelectValModel { SingleSelectVal = v }).ToList();
                    break;
                case AttributeValueType.范围输入:
                    // With no line giving a range, the model's range and ValStr stay as the new
                    // model had them.
                    if (texts.Count > 0)
                    {
                        List<RangeModel> ranges = texts.Select(ParseRange).ToList();
                        // The step of the range with the lowest minimum serves the merged range.
                        // For example, "0~10~1" and "5~20~5" merge to 0–20 with step 1.
                        RangeModel lowest = ranges.OrderBy(r => r.MinNum).First();
                        model.RangeModel = new RangeModel
                        {
                            MinNum = lowest.MinNum,
                            MaxNum = ranges.Max(r => r.MaxNum),
                            StepUpValue = lowest.StepUpValue,
                            SpecificValues = ranges.SelectMany(r => r.SpecificValues).Distinct().OrderBy(x => x).ToList()
                        };
                        // For example, min 0, max 20 and specific values 25 and 30 give
                        // "0~20,25,30".
                        model.ValStr = string.Join(",", new[] { model.RangeModel.MinNum + "~" + model.RangeModel.MaxNum }
                            .Concat(model.RangeModel.SpecificValues.Select(x => x.ToString(CultureInfo.InvariantCulture))));
                    }
                    break;
                default:
                    // Other types are split and deduplicated like dropdowns but keep first-seen
                    // order.
                    model.SingleStrSelectVals = texts.SelectMany(t => t.Split('|')).Distinct().Where(v => chosen == null || v == chosen).ToList();
                    break;
            }
            return model;
        }

        /// <summary>
        /// Reads "min~max~step;v1;v2" (step and specific values optional).
        /// </summary>
        private static RangeModel ParseRange(string text)
        {
            // For example, "1~5~0.5;8;10" gives min 1, max 5, step 0.5 and specific values 8 and
            // 10. A lone "3" gives min = max = 3 with no step. A non-number throws
            // FormatException.
            string[] parts = text.Split(';');
            double[] bounds = parts[0].Split('~').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return new RangeModel
            {
                MinNum = bounds[0],
                MaxNum = bounds.Length > 1 ? bounds[1] : bounds[0],
                StepUpValue = bounds.Length > 2 ? bounds[2] : (double?)null,
                SpecificValues = parts.Skip(1).Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToList()
            };
        }

        private static bool Allows(this RangeModel range, double number)
        {
            // The step test runs in decimal so binary fractions leave no false remainder. In
            // double, 0.3 % 0.1 is not 0; after Convert.ToDecimal it is.
            bool inRange = number >= range.MinNum && number <= range.MaxNum
                && (range.StepUpValue == null || (Convert.ToDecimal(number) - Convert.ToDecimal(range.MinNum)) % Convert.ToDecimal(range.StepUpValue) == 0);
            // Specific values are allowed even when they lie outside the range or off its step.
            return inRange || range.SpecificValues.Contains(number);
        }

        /// <summary>
        /// The single values a value text names: "a|b" gives a and b; a range ("a~b") names none.
        /// </summary>
        public static IEnumerable<string> GetSingleValList(string value)
        {
            // Splits on both '|' and ';', so "1~5;8" names only "8".
            return (value ?? string.Empty).Split('|', ';').Where(x => x.Length > 0 && !x.Contains("~"));
        }
    }

    public static class JsonHelper
    {
        public static string ToJsonString(object obj)
        {
            // Uses Newtonsoft's default settings.
            return JsonConvert.SerializeObject(obj);
        }
    }

    /// <summary>
    /// A message box centred on its owner form.
    /// </summary>
    public static class MessageBoxMidle
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            // Passing owner makes the box modal to that window.
            return MessageBox.Show(owner, text, caption);
        }
    }
}
