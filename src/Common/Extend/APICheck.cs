/*
 * Sends every server request as a JSON POST, turns the answer into ResDatas and never lets an
 * exception reach the caller. A body string is sent as given. Any other body is serialised first,
 * and the session token is attached once one is cached. Server-side failures and exceptions are
 * both logged, and exceptions come back as a failed ResDatas. APITools.GetModel then converts a
 * successful answer's data into a typed model. APIConst derives every address from the APIUrl
 * setting.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.Model.Enumable;

namespace sw_fa_prod_selector_online.Common.Extend
{
    /// <summary>
    /// The one way the plug-in talks to the catalogue server: a POST of JSON that answers ResDatas.
    /// </summary>
    public static class APICheck
    {
        /// <summary>
        /// One client is shared by all calls. Its 30 second timeout applies to each request, and an
        /// expired timeout surfaces as an exception handled by the catch below.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// body is a JSON string or an object to serialise. A failure to reach the server or to
        /// read its answer is logged and answered as success = false.
        /// </summary>
        public static async Task<ResDatas> CheckLogAsync(string url, object body)
        {
            try
            {
                // A string is taken as ready JSON, so callers passing "{}" are not encoded twice.
                string json = body as string ?? JsonConvert.SerializeObject(body);
                var request = new HttpRequestMessage(HttpMethod.Post, url)
                {
                    Content = new StringContent(json, Encoding.UTF8, "application/json")
                };
                // Calls made before a token is cached go out without the header.
                if (!string.IsNullOrWhiteSpace(Cache.Token))
                {
                    request.Headers.Add("token", Cache.Token);
                }
                // ConfigureAwait(false) lets the continuation run on a pool thread, so callers
                // that touch controls must marshal back, as APIHelper.SearchAsync does with
                // Invoke.
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The HTTP status is not consulted; the body is parsed whatever it is, and
                    // text that cannot be parsed throws into the catch.
                    ResDatas res = JsonConvert.DeserializeObject<ResDatas>(text);
                    if (!res.success)
                    {
                        // A server-reported failure is logged with the server's msg and still
                        // returned unchanged to the caller.
                        LogHelper.WriteLog(nameof(APICheck), url + " " + res.msg, null, LogType.ErrorLog);
                    }
                    return res;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(nameof(APICheck), url + " " + ex.Message, ex, LogType.Error);
                // code -1 marks a failure raised on this side rather than by the server; msg is a
                // fixed network-failure prefix followed by the exception text.
                return new ResDatas { success = false, code = -1, msg = "网络请求失败：" + ex.Message };
            }
        }
    }

    public static class APITools
    {
        /// <summary>
        /// The answer's data as T, or default where the call failed or carried no data.
        /// </summary>
        public static T GetModel<T>(ResDatas res)
        {
            if (res == null || !res.success || res.data == null)
            {
                return default(T);
            }
            try
            {
                // data is written back to JSON text and read as T. A shape that does not fit is
                // logged and answered with default, like a failed call.
                return JsonConvert.DeserializeObject<T>(res.data.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(nameof(APITools), ex.Message, ex, LogType.Error);
                return default(T);
            }
        }
    }

    /// <summary>
    /// The server's addresses, on the host that the APIUrl setting names.
    /// </summary>
    public static class APIConst
    {
        /// <summary>
        /// Read on every access, so all addresses follow the APIUrl setting; the scheme, port 8086
        /// and base path are fixed.
        /// </summary>
        public static string BaseUrl => $"http://{ConfigHelper.GetConfigString("APIUrl")}:8086/single-page/";
        /// <summary>
        /// Each address is BaseUrl plus a fixed path, so changing the host moves all of them
        /// together.
        /// </summary>
        public static string FindAllCategory => BaseUrl + "category/findAll";
        public static string GetAllProductInfoByCategoryId => BaseUrl + "category/queryByCategoryId";
        public static string BuilderParam => BaseUrl + "builder/param";
        public static string ModelCollectAdd => BaseUrl + "collect/model/add";
        public static string ModelCollectDelete => BaseUrl + "collect/model/delete";
        public static string ModelCollectList => BaseUrl + "collect/model/list";
        public static string ProductCollect => BaseUrl + "collect/product";
        public static string ProductCollectList => BaseUrl + "collect/product/list";
        public static string ConstraintCheck => BaseUrl + "product/constraintCheck";
        public static string ProductDetail => BaseUrl + "product/detail";
        public static string GoShopping => BaseUrl + "product/goShopping";
        public static string SearchProduct => BaseUrl + "product/search";
        public static string SearchScanProduct => BaseUrl + "product/searchScan";
        public static string CountSelectedRecord => BaseUrl + "product/selectedRecord";
        public static string ProductSelection => BaseUrl + "product/selection";
        public static string CurrentPublishRecord => BaseUrl + "publish/current";
        public static string LatestPublishRecord => BaseUrl + "publish/latest";
        public static string Login => BaseUrl + "user/login";
    }
}
