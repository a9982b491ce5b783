using System;

namespace sw_fa_prod_selector_online.Model.APIRes
{
    /// <summary>
    /// A saved model (favourite model number).
    /// </summary>
    public class ModelCollectListRes
    {
        public string id { get; set; }
        public string productId { get; set; }
        public string productName { get; set; }
        public string productLogo { get; set; }
        public string codeName { get; set; }
        public string fullModel { get; set; }
        public DateTime createTime { get; set; }
    }

    /// <summary>
    /// A favourite product.
    /// </summary>
    public class ProductCollectRes
    {
        public string productId { get; set; }
    }
}
