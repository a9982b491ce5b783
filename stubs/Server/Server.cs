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

        public HttpListener Listener { get; private set; }

        /// <summary>
        /// The data the answers are computed from.
        /// </summary>
        public JObject Data => data;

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
                ["product/detail"] = Detail,
                ["product/selection"] = Selection,
                ["product/constraintCheck"] = ConstraintCheck,
                ["product/selectedRecord"] = SelectedRecord,
                ["product/goShopping"] = GoShopping,
                ["user/login"] = Login,
                ["collect/product"] = CollectProduct,
                ["collect/product/list"] = ProductCollectList,
                ["collect/model/add"] = ModelCollectAdd,
                ["collect/model/delete"] = ModelCollectDelete,
                ["collect/model/list"] = ModelCollectList,
                ["builder/param"] = BuilderParam,
                ["publish/current"] = CurrentRelease,
                ["publish/latest"] = LatestRelease,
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

        /// <summary>
        /// A refusal: answered as success = false with its code and message.
        /// </summary>
        public class Refusal
        {
            public int code;
            public string msg;
        }

        private JObject Product(JObject body)
        {
            string id = (string)body["keyWord"] ?? (string)body["productId"];
            return Products.FirstOrDefault(p => (string)p["id"] == id);
        }

        /// <summary>
        /// The product's page data: name, brand, PDF and attachments as addresses on this server.
        /// </summary>
        private object Detail(JObject body)
        {
            JObject p = Product(body);
            if (p == null)
            {
                return new Refusal { code = 404, msg = "该产品不存在或已下架" };
            }
            return new
            {
                productId = p["id"],
                merchantId = p["merchantId"],
                name = p["name"],
                brandName = p["brandName"],
                externalLink = p["externalLink"],
                previewPdf = FileUrl(p["previewPdf"]),
                attachmentList = (p["attachments"] ?? new JArray()).Select(a => new { name = a["name"], url = FileUrl(a["file"]) })
            };
        }

        /// <summary>
        /// The product's selection data. Each attribute's mark is its name and type; the
        /// single-select values are listed in the order the lines give them.
        /// </summary>
        private object Selection(JObject body)
        {
            JObject p = Product(body);
            JToken s = p?["selection"];
            if (s == null)
            {
                return new Refusal { code = 404, msg = "该产品暂无选型数据" };
            }
            Func<JToken, JObject> marked = a =>
            {
                var copy = (JObject)a.DeepClone();
                copy["attributeMark"] = (string)a["name"] + "_" + (string)a["type"];
                return copy;
            };
            var attributes = s["productCodeAttributeList"].Select(marked).ToList();
            var singles = attributes.Where(a => (string)a["type"] == "1").Select(a => (string)a["attributeMark"]).ToList();
            return new
            {
                productCodeAttributeList = attributes,
                codePatterLineVOList = s["codePatterLineVOList"],
                happenSingleSelectValList = s["codePatterLineVOList"].SelectMany(l => singles.Select(m => (string)l["values"][m])).Where(v => v != null).Distinct(),
                additionalList = s["additionalList"].Select(g => new
                {
                    codeAdditionalConditionList = g["codeAdditionalConditionList"],
                    codeAdditionalAttributeList = g["codeAdditionalAttributeList"].Select(marked)
                }),
                attributeConstraintList = s["attributeConstraintList"],
                attributeValueList = s["attributeValueList"]
            };
        }

        /// <summary>
        /// Checks the selected values against each constraint: where the attribute has the
        /// constraint's value, the target attribute's value may not pass the constraint's maximum.
        /// </summary>
        private object ConstraintCheck(JObject body)
        {
            var values = (body["valueSelect"] ?? new JArray()).ToDictionary(v => (string)v["attributeId"], v => (string)v["value"]);
            foreach (JToken c in body["constraintPojoList"] ?? new JArray())
            {
                if (values.TryGetValue((string)c["attributeId"], out string value) && value == (string)c["value"]
                    && values.TryGetValue((string)c["targetAttributeId"], out string target)
                    && double.TryParse(target, out double number) && number > (double)c["targetMax"])
                {
                    return new Refusal { code = 1, msg = (string)c["msg"] };
                }
            }
            return null;
        }

        /// <summary>
        /// Appends a completed selection to selections.log.
        /// </summary>
        private object SelectedRecord(JObject body)
        {
            lock (folder)
            {
                File.AppendAllText(Path.Combine(folder, "selections.log"), body.ToString(Formatting.None) + Environment.NewLine);
            }
            return null;
        }

        /// <summary>
        /// The product's external link, with the model number as a query where one is given; an
        /// empty string where the product has none.
        /// </summary>
        private object GoShopping(JObject body)
        {
            string link = (string)Product(body)?["externalLink"] ?? "";
            string pattern = (string)body["pattern"];
            return string.IsNullOrEmpty(link) || string.IsNullOrEmpty(pattern) ? link : link + "?model=" + Uri.EscapeDataString(pattern);
        }

        /// <summary>
        /// The signed-in users by token; each user's favourite products and models.
        /// </summary>
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private readonly Dictionary<string, List<string>> productCollects = new Dictionary<string, List<string>>();
        private readonly Dictionary<string, List<JObject>> modelCollects = new Dictionary<string, List<JObject>>();
        /// <summary>
        /// The user whose token the request being answered carries, or null.
        /// </summary>
        private string user;
        private int nextId;
        private static readonly string[] open = { "category/", "product/", "user/login", "builder/", "publish/" };

        /// <summary>
        /// A plain stand-in for the sign-in service: a known account with its password gets a new
        /// token, any other is refused.
        /// </summary>
        private object Login(JObject body)
        {
            JToken account = data["accounts"].FirstOrDefault(a => (string)a["account"] == (string)body["account"] && (string)a["password"] == (string)body["password"]);
            if (account == null)
            {
                return new Refusal { code = 1, msg = "账号或密码错误" };
            }
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = (string)account["userId"];
            return new { token, userId = account["userId"] };
        }

        private List<string> FavouriteProducts(string userId) => productCollects.TryGetValue(userId, out var list) ? list : productCollects[userId] = new List<string>();
        private List<JObject> FavouriteModels(string userId) => modelCollects.TryGetValue(userId, out var list) ? list : modelCollects[userId] = new List<JObject>();

        /// <summary>
        /// Adds (status 1) or removes (status 0) a favourite product.
        /// </summary>
        private object CollectProduct(JObject body)
        {
            string id = (string)body["productId"];
            List<string> list = FavouriteProducts(user);
            list.Remove(id);
            if ((int)body["status"] == 1)
            {
                list.Add(id);
            }
            return null;
        }

        private object ProductCollectList(JObject body)
        {
            return FavouriteProducts(user).Select(id => new { productId = id });
        }

        private object ModelCollectAdd(JObject body)
        {
            JObject p = Product(body);
            var entry = new JObject
            {
                ["id"] = "M" + (++nextId),
                ["productId"] = body["productId"],
                ["productName"] = p?["name"],
                ["productLogo"] = FileUrl(p?["image"]),
                ["codeName"] = body["codeName"],
                ["fullModel"] = body["fullModel"],
                ["productCodePatternId"] = body["productCodePatternId"],
                ["createTime"] = DateTime.Now
            };
            FavouriteModels(user).Add(entry);
            return entry;
        }

        private object ModelCollectDelete(JObject body)
        {
            return FavouriteModels(user).RemoveAll(x => (string)x["id"] == (string)body["id"]) > 0 ? null : new Refusal { code = 404, msg = "收藏不存在" };
        }

        private object ModelCollectList(JObject body)
        {
            return FavouriteModels(user);
        }

        /// <summary>
        /// The request keys built so far; their built files lie in the cache folder.
        /// </summary>
        private readonly HashSet<string> built = new HashSet<string>();

        /// <summary>
        /// The builder service's answer for a model number, as JSON text: the request key (from
        /// the product and the model number), the product's source model file, the parameters
        /// read from the model number, and the built file of a key built before. A product with
        /// no model file answers no data. The first request for a key builds its file.
        /// </summary>
        private object BuilderParam(JObject body)
        {
            JObject p = Product(body);
            string pattern = (string)body["pattern"] ?? "";
            if (p?["model"] == null)
            {
                return JsonConvert.SerializeObject(new { code = 0, msg = "", data = (object)null });
            }
            string key = BitConverter.ToString(System.Security.Cryptography.MD5.Create()
                .ComputeHash(Encoding.UTF8.GetBytes((string)p["id"] + "|" + pattern))).Replace("-", "").ToLowerInvariant();
            Dictionary<string, string> parameters = Parameters(p, pattern);
            string cached = built.Contains(key) ? Prefix + "cache/" + key + ".STEP" : null;
            if (cached == null)
            {
                Directory.CreateDirectory(Path.Combine(folder, "cache"));
                File.WriteAllLines(Path.Combine(folder, "cache", key + ".STEP"),
                    File.ReadAllLines(Path.Combine(folder, "files", (string)p["model"])).Concat(parameters.Select(x => x.Key + "=" + x.Value)));
                built.Add(key);
            }
            return JsonConvert.SerializeObject(new
            {
                code = 0,
                msg = "",
                data = new
                {
                    requestKey = key,
                    ossUrl = FileUrl(p["model"]),
                    ossId = "OSS-" + p["id"],
                    requestType = "STEP",
                    requestCacheFilePath = cached,
                    fileName = p["model"],
                    modelingType = "param",
                    @params = parameters
                }
            });
        }

        /// <summary>
        /// The model attributes' values in a model number such as "CJ2B-10-L45": the code name,
        /// then one segment per attribute by model order, less the name of a prefixed attribute.
        /// </summary>
        private static Dictionary<string, string> Parameters(JObject product, string pattern)
        {
            var attributes = product["selection"]["productCodeAttributeList"].Where(a => (string)a["isModelAttrbute"] == "1").OrderBy(a => (int)a["modelSort"]).ToList();
            string code = Lines(product).Select(l => (string)l["codeName"]).Where(c => pattern == c || pattern.StartsWith(c + "-")).OrderByDescending(c => c.Length).FirstOrDefault() ?? "";
            var result = new Dictionary<string, string> { [(string)attributes[0]["displayName"]] = code };
            string[] segments = pattern.Length > code.Length ? pattern.Substring(code.Length + 1).Split('-') : new string[0];
            for (int i = 1; i < attributes.Count && i - 1 < segments.Length; i++)
            {
                string segment = segments[i - 1];
                if ((string)attributes[i]["isWithAttribute"] == "1" && segment.StartsWith((string)attributes[i]["name"]))
                {
                    segment = segment.Substring(((string)attributes[i]["name"]).Length);
                }
                result[(string)attributes[i]["displayName"]] = segment;
            }
            return result;
        }

        private IEnumerable<JToken> Releases => data["publishRecords"].Where(r => (bool)r["released"]);

        /// <summary>
        /// The publish record of the version asked for, or no data.
        /// </summary>
        private object CurrentRelease(JObject body)
        {
            return Releases.FirstOrDefault(r => (string)r["version"] == (string)body["version"]);
        }

        /// <summary>
        /// The newest released publish record.
        /// </summary>
        private object LatestRelease(JObject body)
        {
            return Releases.OrderByDescending(r => new Version((string)r["version"])).FirstOrDefault();
        }

        public void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            if (path.StartsWith("/files/") || path.StartsWith("/cache/"))
            {
                string file = Path.Combine(folder, path.Split('/')[1], Path.GetFileName(path));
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
                string token = context.Request.Headers["token"] ?? "";
                user = tokens.TryGetValue(token, out string userId) ? userId : null;
                object data = user == null && !open.Any(route.StartsWith)
                    ? new Refusal { code = 401, msg = "登录已过期，请重新登录" }
                    : handler(body);
                answer = data is Refusal refusal
                    ? (object)new { success = false, refusal.code, refusal.msg }
                    : new { success = true, code = 0, msg = "", data };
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
        public static Server Listen(string folder)
        {
            var server = new Server(folder);
            var listener = server.Listener = new HttpListener();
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
            return server;
        }

        public static void Main(string[] args)
        {
            Listen(AppDomain.CurrentDomain.BaseDirectory);
            Console.WriteLine("Catalogue server stand-in on " + Prefix);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
