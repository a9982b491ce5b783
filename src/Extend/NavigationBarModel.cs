using System.Collections.Generic;

namespace sw_fa_prod_selector_online.UI.Extend
{
    /// <summary>
    /// One breadcrumb entry: a category (Sort = its tree level) or the product opened from it.
    /// </summary>
    public class NavigationBarModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }
        public BarType BarType { get; set; }
    }

    /// <summary>
    /// The breadcrumb of the category trees, kept while the user moves between the trees and a product.
    /// </summary>
    public static class GlobalNavigationBar
    {
        public static List<NavigationBarModel> NavigationBars { get; set; } = new List<NavigationBarModel>();
        public static string CurrentBarId { get; set; }
        public static BarType CurrentBarType { get; set; }
    }
}
