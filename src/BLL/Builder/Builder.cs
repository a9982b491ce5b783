using System.Collections.Generic;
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
        public List<ValueSelectReq> GetValueSelectData(List<SeProductCodeAttributeBM> attributes, Dictionary<string, bool> changeDic, Dictionary<string, string> changeValDic)
        {
            return new List<ValueSelectReq>();
        }
    }
}
