/*
 * Loads Settings.json once into a string dictionary on first use and answers settings by key.
 * CommonHelper reads a setting named after a ConfigType member and computes an MD5 hex digest of
 * text.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using sw_fa_prod_selector_online.Model.Enumable;

namespace sw_fa_prod_selector_online.Common.Extend
{
    /// <summary>
    /// Reads Settings.json, the plug-in's settings file beside its DLL.
    /// </summary>
    public static class ConfigHelper
    {
        private static Dictionary<string, string> settings;

        public static string GetConfigString(string key)
        {
            // Loaded lazily and kept for the process's life, so later edits to the file are not
            // seen. A missing file throws from ReadAllText to the caller.
            if (settings == null)
            {
                string file = Path.Combine(new ProgramPathHelper().GetProgramPath(), "Settings.json");
                settings = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file));
            }
            // An unknown key answers an empty string rather than throwing.
            return settings.TryGetValue(key, out string value) ? value : string.Empty;
        }
    }

    public static class CommonHelper
    {
        public static string GetConfig(ConfigType configType)
        {
            // The key is the enum member's name, so renaming a member changes which setting it
            // reads.
            return ConfigHelper.GetConfigString(configType.ToString());
        }

        public static string GetMD5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
                // Two lower-case hex digits per byte give a 32-character string for the 16-byte
                // hash.
                return string.Concat(System.Linq.Enumerable.Select(hash, b => b.ToString("x2")));
            }
        }
    }
}
