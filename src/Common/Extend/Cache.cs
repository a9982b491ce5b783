using System.Collections.Generic;
using sw_fa_prod_selector_online.Model.APIRes;

namespace sw_fa_prod_selector_online.Common.Extend
{
    /// <summary>
    /// What the plug-in keeps between screens for one session.
    /// </summary>
    public static class Cache
    {
        public static string MerchantId { get; set; }
        public static string Language { get; set; }
        public static string Version { get; set; }
        public static PublishRecord PublishRecord { get; set; }
        public static string UserId { get; set; }
        public static bool Login { get; set; }
        public static string Token { get; set; }
        public static CategoryInfoRes CategoryInfoRes { get; set; }
        public static ProductSelectionRes ProductSelectionRes { get; set; }
        public static List<ModelCollectListRes> ModelCollectListRes { get; set; }
        public static List<ProductCollectRes> productCollectRes { get; set; }
    }

    /// <summary>
    /// A release of the plug-in as the server records it.
    /// </summary>
    public class PublishRecord
    {
        public string Id { get; set; }
        public string Version { get; set; }
        public string CreateTime { get; set; }
        public string DownloadUrl { get; set; }
    }
}
