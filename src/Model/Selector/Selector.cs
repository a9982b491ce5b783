/*
 * Shapes the selector works on: an attribute extended with further attributes and a value model,
 * which holds single-select entries, plain strings, a text value or a numeric range with specific
 * values and a step.
 */
using System.Collections.Generic;
using sw_fa_prod_selector_online.Model.APIRes;

namespace sw_fa_prod_selector_online.Model.Selector
{
    /// <summary>
    /// An attribute together with the values the remaining candidate lines allow for it.
    /// </summary>
    public class SeProductCodeAttributeBM : ProductCodeAttributeRes
    {
        /// <summary>
        /// The base class supplies the attribute's own fields; this list and the value model below
        /// start empty on each new instance.
        /// </summary>
        public List<ProductCodeAttributeRes> CodeAdditionalAttributeRes { get; set; } = new List<ProductCodeAttributeRes>();
        public AttributeValueModel AttributeValueModel { get; set; } = new AttributeValueModel();
    }

    public class AttributeValueModel
    {
        /// <summary>
        /// Both lists start empty rather than null, but RangeModel has no default and stays null
        /// until set.
        /// </summary>
        public List<SingleSelectValModel> SingleSelectVals { get; set; } = new List<SingleSelectValModel>();
        public List<string> SingleStrSelectVals { get; set; } = new List<string>();
        public string ValStr { get; set; }
        public RangeModel RangeModel { get; set; }
    }

    public class SingleSelectValModel
    {
        public string SingleSelectVal { get; set; }
    }

    public class RangeModel
    {
        public double MinNum { get; set; }
        public double MaxNum { get; set; }
        public List<double> SpecificValues { get; set; } = new List<double>();
        /// <summary>
        /// Nullable, so null unless a step is set.
        /// </summary>
        public double? StepUpValue { get; set; }
    }

    public class AdditionalGroup
    {
        public string Id { get; set; }
        public List<ProductCodeAttributeRes> ses { get; set; } = new List<ProductCodeAttributeRes>();
    }

    public class AttributeVal
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
