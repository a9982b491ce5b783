// Stand-in for the catalogue server, which can't be had here. An HttpListener on
// http://127.0.0.1:8086/ answers the plug-in's POSTs under /single-page/ with {success, code, msg,
// data}, computed from data.json and the request, and serves the files folder under /files/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CatalogueServer
{
    public class Server
    {
        public const string Prefix = "http://127.0.0.1:8086/";
        private readonly string folder;
        private readonly JObject data;
        private readonly Dictionary<string, Func<JObject, object>> routes;

        public Server(string folder)
        {
            this.folder = folder;
            data = JObject.Parse(File.ReadAllText(Path.Combine(folder, "data.json")));
            routes = new Dictionary<string, Func<JObject, object>>
            {
                ["category/findAll"] = FindAll,
                ["category/queryByCategoryId"] = QueryByCategoryId,
                ["product/search"] = Search,
                ["product/searchScan"] = SearchScan,
            };
        }

        private IEnumerable<JObject> Categories => data["categories"].Cast<JObject>();
        private IEnumerable<JObject> Products => data["products"].Cast<JObject>();

        private static string FileUrl(JToken name)
        {
            return string.IsNullOrEmpty((string)name) ? "" : Prefix + "files/" + name;
        }

        /// <summary>
        /// Every category and every product.
        /// </summary>
        private object FindAll(JObject body)
        {
            return new
            {
                category = Categories.Select(c => new { id = c["id"], pid = c["pid"], name = c["name"], sort = c["sort"], imagePath = FileUrl(c["image"]) }),
                product = Products.Select(p => new { id = p["id"], name = p["name"], categoryId = p["categoryId"], sort = p["sort"], path = FileUrl(p["image"]) })
            };
        }

        /// <summary>
        /// A catalogue node's child categories and its own products, each by sort.
        /// </summary>
        private object QueryByCategoryId(JObject body)
        {
            string id = (string)body["productCategoryId"];
            return new
            {
                category = Categories.Where(c => (string)c["pid"] == id).OrderBy(c => (int)c["sort"])
                    .Select(c => new { id = c["id"], name = c["name"], path = FileUrl(c["image"]) }),
                productList = Products.Where(p => (string)p["categoryId"] == id).OrderBy(p => (int)p["sort"])
                    .Select(p => new { id = p["id"], name = p["name"], path = FileUrl(p["image"]) })
            };
        }

        /// <summary>
        /// Each user's last keyword, which the scan variant of the search pages through.
        /// </summary>
        private readonly Dictionary<string, string> lastKeyword = new Dictionary<string, string>();

        /// <summary>
        /// Products whose name, description or model code matches the keyword, one page of them
        /// and the total. Where the keyword is a model code (or a model number that starts with
        /// one), the hit names the code and the model number.
        /// </summary>
        private object Search(JObject body)
        {
            string keyWord = ((string)body["keyWord"] ?? "").Trim();
            lock (lastKeyword)
            {
                lastKeyword[(string)body["userId"] ?? ""] = keyWord;
            }
            return Page(keyWord, (int)body["pageNumber"], (int)body["pageSize"]);
        }

        /// <summary>
        /// The same search, its keyword taken from the user's last search ("search,userId,stamp").
        /// </summary>
        private object SearchScan(JObject body)
        {
            string[] target = ((string)body["searchTargetValue"] ?? "").Split(',');
            string keyWord;
            lock (lastKeyword)
            {
                lastKeyword.TryGetValue(target.Length > 1 ? target[1] : "", out keyWord);
            }
            return Page(keyWord ?? "", (int)body["pageInfo"]["pageNumber"], (int)body["pageInfo"]["pageSize"]);
        }

        private object Page(string keyWord, int pageNumber, int pageSize)
        {
            var hits = new List<object>();
            foreach (JObject p in Products)
            {
                string code = Lines(p).Select(l => (string)l["codeName"])
                    .FirstOrDefault(c => keyWord.Length > 0 && (Contains(c, keyWord) || keyWord.StartsWith(c + "-", StringComparison.OrdinalIgnoreCase)));
                if (code == null && !Contains((string)p["name"], keyWord) && !Contains((string)p["description"], keyWord))
                {
                    continue;
                }
                hits.Add(new
                {
                    productId = p["id"],
                    productImage = FileUrl(p["image"]),
                    name = p["name"],
                    brandName = p["brandName"],
                    description = p["description"],
                    hitCodeName = code,
                    hitSelectedRecord = code != null && keyWord.Length > code.Length ? code + keyWord.Substring(code.Length) : null
                });
            }
            return new { list = hits.Skip((pageNumber - 1) * pageSize).Take(pageSize), total = hits.Count };
        }

        private static bool Contains(string text, string part)
        {
            return (text ?? "").IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static IEnumerable<JToken> Lines(JObject product)
        {
            return product["selection"]?["codePatterLineVOList"] ?? Enumerable.Empty<JToken>();
        }

        public void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            if (path.StartsWith("/files/"))
            {
                string file = Path.Combine(folder, "files", Path.GetFileName(path));
                if (File.Exists(file))
                {
                    Send(context, 200, File.ReadAllBytes(file), "application/octet-stream");
                }
                else
                {
                    Send(context, 404, new byte[0], "text/plain");
                }
                return;
            }
            string route = path.StartsWith("/single-page/") ? path.Substring("/single-page/".Length) : path;
            object answer;
            if (!routes.TryGetValue(route, out Func<JObject, object> handler))
            {
                answer = new { success = false, code = 404, msg = "未知接口：" + route };
            }
            else
            {
                string text = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                JObject body = string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
                answer = new { success = true, code = 0, msg = "", data = handler(body) };
            }
            Send(context, 200, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer)), "application/json; charset=utf-8");
        }

        private static void Send(HttpListenerContext context, int status, byte[] bytes, string type)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Starts answering on Prefix from a background thread, with the data in folder.
        /// </summary>
        public static HttpListener Listen(string folder)
        {
            var server = new Server(folder);
            var listener = new HttpListener();
            listener.Prefixes.Add(Prefix);
            listener.Start();
            new System.Threading.Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    try
                    {
                        server.Handle(context);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        Send(context, 200, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = false, code = 500, msg = ex.Message })), "application/json; charset=utf-8");
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        public static void Main(string[] args)
        {
            Listen(AppDomain.CurrentDomain.BaseDirectory);
            Console.WriteLine("Catalogue server stand-in on " + Prefix);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
