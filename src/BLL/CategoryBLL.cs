using System.Threading.Tasks;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.Model.APIRes;

namespace sw_fa_prod_selector_online.BLL
{
    public class CategoryBLL
    {
        /// <summary>
        /// Fetches the whole catalogue into Cache.CategoryInfoRes; a failed call leaves it null.
        /// </summary>
        public async Task<ResDatas> GetCategoryInfoAPI()
        {
            ResDatas res = await APICheck.CheckLogAsync(APIConst.FindAllCategory, "{}");
            Cache.CategoryInfoRes = APITools.GetModel<CategoryInfoRes>(res);
            return res;
        }
    }
}
