/*
 * Both searches post to the server through APICheck and reduce the answer to the page's product
 * list and the hit total, both as JSON text. They share the same Read step, which falls back to
 * "[]" and "0" wherever the answer gives nothing usable.
 */
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model;

namespace sw_fa_prod_selector_online.BLL
{
    public class ProductBLL
    {
        public async Task<(string resJsonStr, string total)> SearchProductInfo(string searchTxt, int page, int pageSize, long stamp, string userId)
        {
            ResDatas res = await APICheck.CheckLogAsync(APIConst.SearchProduct, new { keyWord = searchTxt, pageNumber = page, pageSize, stamp, userId });
            return Read(res);
        }

        public async Task<(string resJsonStr, string total)> SearchScanProductInfo(string json)
        {
            ResDatas res = await APICheck.CheckLogAsync(APIConst.SearchScanProduct, json);
            return Read(res);
        }

        /// <summary>
        /// The page of products as JSON and the number of all hits; an empty page where the call failed.
        /// </summary>
        private static (string, string) Read(ResDatas res)
        {
            // Data must be a JSON object; a successful answer whose data is an array or absent is
            // treated the same as a failure.
            JObject data = res.success ? res.data as JObject : null;
            if (data == null)
            {
                return ("[]", "0");
            }
            // A missing "list" and a missing "total" fall back independently of each other.
            return (data["list"]?.ToString() ?? "[]", data["total"]?.ToString() ?? "0");
        }
    }
}
