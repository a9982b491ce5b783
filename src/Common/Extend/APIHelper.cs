using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using sw_fa_prod_selector_online.Model;
using sw_fa_prod_selector_online.Model.APIRes;
using sw_fa_prod_selector_online.UI.Forms;
using sw_fa_prod_selector_online.Model.APIReq;
using sw_fa_prod_selector_online.Model.Enumable;

namespace sw_fa_prod_selector_online.Common.Extend
{
    /// <summary>
    /// The product page's calls to the server.
    /// </summary>
    public static class APIHelper
    {
        /// <summary>
        /// Loads the product page of the form being built: the product and its selection data,
        /// then, on the form's thread, its details and starting values; or the placeholder where
        /// no such product exists. (The given callers pass false for isAll.)
        /// </summary>
        public static async Task<ResDatas> SearchAsync(SearchReq req, bool isAll)
        {
            ParameterFilterForm form = ParameterFilterForm.parameterFilterForm;
            ResDatas res = await APICheck.CheckLogAsync(APIConst.ProductDetail, req);
            ProductInfoRes product = APITools.GetModel<ProductInfoRes>(res);
            ProductSelectionRes selection = null;
            if (product != null)
            {
                selection = APITools.GetModel<ProductSelectionRes>(await APICheck.CheckLogAsync(APIConst.ProductSelection, req));
            }
            form.Invoke(new MethodInvoker(delegate ()
            {
                if (selection == null)
                {
                    form.SetDefaultImg(true);
                    return;
                }
                form.product = product;
                Cache.ProductSelectionRes = selection;
                form.SetProductInfos();
                form.SetDefaultVal((selection.attributeValueList ?? new List<AttributeValueRes>()).ToList());
            }));
            return res;
        }

        public static Task<ResDatas> ConstraintCheckAsync(ConstraintCheckReq req)
        {
            return APICheck.CheckLogAsync(APIConst.ConstraintCheck, req);
        }

        public static Task<ResDatas> CountSelectedRecordAsync(string merchantId, string pattern, string productId, string modelPattern, string attrValsJson, string publishRecordId, string codeName)
        {
            return APICheck.CheckLogAsync(APIConst.CountSelectedRecord, new { merchantId, pattern, productId, modelPattern, attrValsJson, publishRecordId, codeName });
        }

        public static Task<ResDatas> GoShoppingAsync(GoShoppingReq req)
        {
            return APICheck.CheckLogAsync(APIConst.GoShopping, req);
        }

        public static Task<ResDatas> CollectAsync(CollectStatus status, string productId)
        {
            return APICheck.CheckLogAsync(APIConst.ProductCollect, new { productId, status = (int)status });
        }

        public static Task<ResDatas> ModelCollectAsync(string productId, string codeName, string pattern, string productCodePatternId)
        {
            return APICheck.CheckLogAsync(APIConst.ModelCollectAdd, new { productId, codeName, fullModel = pattern, productCodePatternId });
        }

        public static Task<ResDatas> ModelCollectDeleteAsync(string id)
        {
            return APICheck.CheckLogAsync(APIConst.ModelCollectDelete, new { id });
        }

        /// <summary>
        /// The builder parameters of a model number: data holds the builder service's answer as
        /// JSON text.
        /// </summary>
        public static Task<ResDatas> GetBuilderParam(string productId, string pattern)
        {
            return APICheck.CheckLogAsync(APIConst.BuilderParam, new { productId, pattern });
        }

        /// <summary>
        /// Saves the file at url to savePath, creating its folder.
        /// </summary>
        public static async Task DownLoadModelAsync(string url, string savePath)
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(savePath)));
            using (var client = new System.Net.WebClient())
            {
                await client.DownloadFileTaskAsync(url, savePath);
            }
        }
    }

    /// <summary>
    /// Refreshes the signed-in user's favourites in Cache from the server.
    /// </summary>
    public static class CollectHelper
    {
        public static async Task<ResDatas> ModelCollectList(string merchantId)
        {
            ResDatas res = await APICheck.CheckLogAsync(APIConst.ModelCollectList, new { merchantId });
            if (res.success)
            {
                Cache.ModelCollectListRes = APITools.GetModel<List<ModelCollectListRes>>(res);
            }
            return res;
        }

        public static async Task<ResDatas> ProductCollectList(string merchantId)
        {
            ResDatas res = await APICheck.CheckLogAsync(APIConst.ProductCollectList, new { merchantId });
            if (res.success)
            {
                Cache.productCollectRes = APITools.GetModel<List<ProductCollectRes>>(res);
            }
            return res;
        }
    }
}
