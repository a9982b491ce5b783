using System.Collections.Generic;

namespace sw_fa_prod_selector_online.Model.APIRes
{
    /// <summary>
    /// A product's selection data: its attributes, its candidate lines and the rules between them.
    /// </summary>
    public class ProductSelectionRes
    {
        public IEnumerable<ProductCodeAttributeRes> productCodeAttributeList { get; set; }
        public IEnumerable<CodePatterLineVO> codePatterLineVOList { get; set; }
        public IEnumerable<string> happenSingleSelectValList { get; set; }
        public IEnumerable<AdditionalRes> additionalList { get; set; }
        public IEnumerable<AttributeConstraintRes> attributeConstraintList { get; set; }
        /// <summary>
        /// The values the page starts with.
        /// </summary>
        public IEnumerable<AttributeValueRes> attributeValueList { get; set; }
    }

    /// <summary>
    /// A candidate line: one model code and, per attribute mark, the value or values it allows:
    /// "a|b" for alternatives, "min~max~step;v1;v2" for a range with a step and specific values.
    /// </summary>
    public class CodePatterLineVO
    {
        public string codeName { get; set; }
        public string modelPattern { get; set; }
        public string productCodeId { get; set; }
        public string productCodePatternId { get; set; }
        public Dictionary<string, string> values { get; set; } = new Dictionary<string, string>();
    }

    public class ProductCodeAttributeRes
    {
        public string attributeId { get; set; }
        public string attributeMark { get; set; }
        public string name { get; set; }
        public string displayName { get; set; }
        public string type { get; set; }
        public string isModelAttrbute { get; set; }
        public int modelSort { get; set; }
        public int sort { get; set; }
        public string isShow { get; set; } = "1";
        public string isWithAttribute { get; set; }
        public string isAdditional { get; set; }
        public string additionalAttributeGroup { get; set; }
        public string insideAdditionalAttributeGroup { get; set; }
    }

    public class AdditionalRes
    {
        public CodeAdditionalConditionRes[] codeAdditionalConditionList { get; set; }
        public IEnumerable<ProductCodeAttributeRes> codeAdditionalAttributeList { get; set; }
    }

    public class CodeAdditionalConditionRes
    {
        public string attributeMark { get; set; }
        public string value { get; set; }
        public string additionalAttributeGroup { get; set; }
    }

    public class AttributeConstraintRes
    {
        public string productCodeId { get; set; }
        public string attributeId { get; set; }
        public string value { get; set; }
        public string targetAttributeId { get; set; }
        public double targetMax { get; set; }
        public string msg { get; set; }
    }

    public class AttributeValueRes
    {
        public string attributeMark { get; set; }
        public string value { get; set; }
    }
}
