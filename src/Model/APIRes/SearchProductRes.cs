namespace sw_fa_prod_selector_online.Model.APIRes
{
    /// <summary>
    /// One product found by the search. hitCodeName and hitSelectedRecord are set where the
    /// keyword hit a model code: the code name and the full model number.
    /// </summary>
    public class SearchProductRes
    {
        public string productId { get; set; }
        public string productImage { get; set; }
        public string name { get; set; }
        public string brandName { get; set; }
        public string description { get; set; }
        public string hitCodeName { get; set; }
        public string hitSelectedRecord { get; set; }
    }
}
