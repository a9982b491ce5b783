/*
 * Request bodies for the server calls, named in lower camel case: paging, search, shopping links
 * and checks on attribute constraints.
 */
using sw_fa_prod_selector_online.Model.APIRes;

namespace sw_fa_prod_selector_online.Model.APIReq
{
    public class PageInfoReq
    {
        public int pageNumber { get; set; }
        public int pageSize { get; set; }
    }

    public class SearchScanProductReq
    {
        /// <summary>
        /// Created with the request, so the page number and page size can be set without building
        /// the object first.
        /// </summary>
        public PageInfoReq pageInfo { get; set; } = new PageInfoReq();
        public int searchTarget { get; set; }
        public string searchTargetValue { get; set; }
    }

    public class SearchReq
    {
        public string keyWord { get; set; }
        public string brandId { get; set; }
        public string catalogId { get; set; }
        public string merchantId { get; set; }
        public string language { get; set; }
    }

    public class GoShoppingReq
    {
        public string merchantId { get; set; }
        public string externalLink { get; set; }
        public string productId { get; set; }
        public string codeName { get; set; }
        public string pattern { get; set; }
        /// <summary>
        /// One attribute id and chosen value for each selected attribute of the model being bought.
        /// </summary>
        public AttributeSelectorList[] attributeSelectorList { get; set; }
    }

    public class AttributeSelectorList
    {
        public string attributeId { get; set; }
        public string value { get; set; }
    }

    public class ValueSelectReq
    {
        public string attributeId { get; set; }
        public string value { get; set; }
    }

    public class ConstraintCheckReq
    {
        public string productCodeId { get; set; }
        public ValueSelectReq[] valueSelect { get; set; }
        /// <summary>
        /// Uses the response type, so constraints received with the selection data can be sent back
        /// unchanged for checking.
        /// </summary>
        public AttributeConstraintRes[] constraintPojoList { get; set; }
    }
}
