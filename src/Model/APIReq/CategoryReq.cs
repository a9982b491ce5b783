/*
 * Two request shapes with the same id, name and path fields, one for a category and one for a
 * product list.
 */
namespace sw_fa_prod_selector_online.Model.APIReq
{
    public class CategoryReq
    {
        public string id { get; set; }
        public string name { get; set; }
        public string path { get; set; }
    }

    public class ProductListReq
    {
        public string id { get; set; }
        public string name { get; set; }
        public string path { get; set; }
    }
}
