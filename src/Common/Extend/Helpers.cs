using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.Model.Selector;

namespace sw_fa_prod_selector_online.Common.Extend
{
    public static class CheckUpdate
    {
        public static bool GetUpdate()
        {
            return false;
        }
    }

    public static class AttributeValueHelper
    {
        public static (List<SeProductCodeAttributeBM>, List<CodePatterLineVO>) AnalyData(Dictionary<string, string> selected)
        {
            return (null, new List<CodePatterLineVO>());
        }

        /// <summary>
        /// The single values of a value text: "a|b" gives a and b.
        /// </summary>
        public static IEnumerable<string> GetSingleValList(string value)
        {
            return (value ?? string.Empty).Split('|').Where(x => x.Length > 0);
        }
    }

    public static class JsonHelper
    {
        public static string ToJsonString(object obj)
        {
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
            return MessageBox.Show(owner, text, caption);
        }
    }
}
