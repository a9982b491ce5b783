// Stand-in for the maker's model builder, which can't be had here. SwMaster.runBuild writes the
// output file from the source file with the parameters appended as "name=value" lines, so that a
// test can read them back; it fails where the source file is missing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Auto3dBuilderServer.tools;
using SolidWorks.Interop.sldworks;

namespace ForfaceSwDriverCore
{
    public class CADBuilderConfig
    {
        public string preSubModelPath { get; set; }
    }

    public enum ModelBuildResult
    {
        BUILD_SUCCESS,
        BUILD_FAILED
    }

    public class SwMaster
    {
        private readonly CADBuilderConfig config;
        private readonly SldWorks sldWorks;

        public SwMaster(CADBuilderConfig config, SldWorks sldWorks, string licence)
        {
            this.config = config;
            this.sldWorks = sldWorks;
        }

        public ModelBuildResult runBuild(JsonObject request, ref Json result)
        {
            string source = request.GetString("sourceFilePath");
            string output = request.GetString("outputPath");
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(output) || !File.Exists(source))
            {
                result.Set("error", "source file not found: " + source);
                return ModelBuildResult.BUILD_FAILED;
            }
            var lines = new List<string>(File.ReadAllLines(source));
            foreach (KeyValuePair<string, string> param in request.GetObject("params"))
            {
                lines.Add(param.Key + "=" + param.Value);
            }
            File.WriteAllLines(output, lines);
            result.Set("outputPath", output);
            return ModelBuildResult.BUILD_SUCCESS;
        }
    }
}

namespace Auto3dBuilderServer.tools
{
    /// <summary>
    /// A builder's result: plain name/value pairs.
    /// </summary>
    public class Json
    {
        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

        public void Set(string name, string value)
        {
            Values[name] = value;
        }
    }

    /// <summary>
    /// A flat reading of a JSON object: top-level strings, and one level of nested objects.
    /// </summary>
    public class JsonObject
    {
        private readonly Dictionary<string, object> values;

        private JsonObject(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public static JsonObject Parse(string json)
        {
            var parsed = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
            return new JsonObject(parsed ?? new Dictionary<string, object>());
        }

        public string GetString(string name)
        {
            return values.TryGetValue(name, out object value) && value != null ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : null;
        }

        public IEnumerable<KeyValuePair<string, string>> GetObject(string name)
        {
            if (values.TryGetValue(name, out object value) && value is Dictionary<string, object> map)
            {
                return map.Select(x => new KeyValuePair<string, string>(x.Key, Convert.ToString(x.Value, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return Enumerable.Empty<KeyValuePair<string, string>>();
        }
    }
}
