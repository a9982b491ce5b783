/*
 * Keeps a list of model cache records in a JSON file beside the plug-in and turns changed
 * attribute selections into request items. BuModelCacheBLL reads the whole file on every call.
 * Create and Delete rewrite the whole file. All three steps run under one static lock, so a
 * read-modify-write from one instance cannot interleave with another's in this process.
 * AttributeToBuilderParam only reshapes its inputs and touches no shared state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model.APIReq;
using sw_fa_prod_selector_online.Model.Builder;
using sw_fa_prod_selector_online.Model.Selector;

namespace sw_fa_prod_selector_online.BLL.Builder
{
    /// <summary>
    /// The local model cache's records, kept in BuModelCache.json under the program path.
    /// </summary>
    public class BuModelCacheBLL
    {
        /// <summary>
        /// Static, so every BuModelCacheBLL instance shares it; it guards plain reads as well as
        /// the read-modify-write in Create and Delete.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// Recomputed on each access from the assembly's own folder.
        /// </summary>
        private static string FilePath => Path.Combine(new ProgramPathHelper().GetProgramPath(), "BuModelCache.json");

        private static List<BuModelCache> Read()
        {
            // A missing file reads as an empty list, so the first Create produces the file.
            return File.Exists(FilePath) ? JsonConvert.DeserializeObject<List<BuModelCache>>(File.ReadAllText(FilePath)) : new List<BuModelCache>();
        }

        public BuModelCache Get(string requestKey)
        {
            lock (locker)
            {
                // Answers the earliest record where several share a key, and null where none
                // matches.
                return Read().FirstOrDefault(x => x.RequestKey == requestKey);
            }
        }

        public BuModelCache GetByOssId(string ossId)
        {
            lock (locker)
            {
                return Read().FirstOrDefault(x => x.OssId == ossId);
            }
        }

        public void Create(string modelName, string ossId, string filePath, string requestKey)
        {
            lock (locker)
            {
                List<BuModelCache> records = Read();
                // Id is a new GUID in "N" form (32 hex digits, no hyphens). An existing RequestKey
                // is not checked, so repeated Creates add duplicates and Get keeps answering the
                // earliest one.
                records.Add(new BuModelCache { Id = Guid.NewGuid().ToString("N"), ModelName = modelName, OssId = ossId, FilePath = filePath, RequestKey = requestKey });
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(records));
            }
        }

        public void Delete(string id)
        {
            lock (locker)
            {
                List<BuModelCache> records = Read();
                // An unknown id removes nothing, but the file is still rewritten, and created if
                // it was absent.
                records.RemoveAll(x => x.Id == id);
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(records));
            }
        }
    }

    public class AttributeToBuilderParam
    {
        /// <summary>
        /// The selected value of each attribute, by attribute id.
        /// </summary>
        public List<ValueSelectReq> GetValueSelectData(List<SeProductCodeAttributeBM> attributes, Dictionary<string, bool> changeDic, Dictionary<string, string> changeValDic)
        {
            // An attribute counts only when its mark is flagged true in changeDic and also has a
            // value in changeValDic. For example, changeDic {A:true, B:false} with changeValDic
            // {A:"5", B:"7"} yields one item for A with value "5". Output keeps the order of
            // attributes.
            return attributes
                .Where(a => changeDic.TryGetValue(a.attributeMark, out bool changed) && changed && changeValDic.ContainsKey(a.attributeMark))
                .Select(a => new ValueSelectReq { attributeId = a.attributeId, value = changeValDic[a.attributeMark] })
                .ToList();
        }
    }
}
