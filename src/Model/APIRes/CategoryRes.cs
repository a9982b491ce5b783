using System.Collections.Generic;
using sw_fa_prod_selector_online.Model.APIReq;

namespace sw_fa_prod_selector_online.Model.APIRes
{
    /// <summary>
    /// The whole catalogue: every category and every product, as category/findAll answers it.
    /// </summary>
    public class CategoryInfoRes
    {
        public IEnumerable<CategoryRes> category { get; set; }
        public IEnumerable<ProductRes> product { get; set; }
    }

    public class CategoryRes
    {
        public string id { get; set; }
        /// <summary>
        /// "0" for a top-level category.
        /// </summary>
        public string pid { get; set; }
        public string name { get; set; }
        public int sort { get; set; }
        public string imagePath { get; set; }
    }

    public class ProductRes
    {
        public string id { get; set; }
        public string name { get; set; }
        public string path { get; set; }
        public string categoryId { get; set; }
        public int sort { get; set; }
    }

    /// <summary>
    /// One catalogue node's child categories and products.
    /// </summary>
    public class QueryByCategoryIdRes
    {
        public List<ProductListReq> productList { get; set; }
        public List<CategoryReq> category { get; set; }
    }
}
