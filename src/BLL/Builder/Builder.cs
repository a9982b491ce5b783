using System.Collections.Generic;
using System.Linq;
using sw_fa_prod_selector_online.Model.APIReq;
using sw_fa_prod_selector_online.Model.Builder;
using sw_fa_prod_selector_online.Model.Selector;

namespace sw_fa_prod_selector_online.BLL.Builder
{
    public class BuModelCacheBLL
    {
        public BuModelCache Get(string requestKey)
        {
            return null;
        }

        public BuModelCache GetByOssId(string ossId)
        {
            return null;
        }

        public void Create(string modelName, string ossId, string filePath, string requestKey)
        {
        }

        public void Delete(string id)
        {
        }
    }

    public class AttributeToBuilderParam
    {
        /// <summary>
        /// The selected value of each attribute, by attribute id.
        /// </summary>
        public List<ValueSelectReq> GetValueSelectData(List<SeProductCodeAttributeBM> attributes, Dictionary<string, bool> changeDic, Dictionary<string, string> changeValDic)
        {
            return attributes
                .Where(a => changeDic.TryGetValue(a.attributeMark, out bool changed) && changed && changeValDic.ContainsKey(a.attributeMark))
                .Select(a => new ValueSelectReq { attributeId = a.attributeId, value = changeValDic[a.attributeMark] })
                .ToList();
        }
    }
}
