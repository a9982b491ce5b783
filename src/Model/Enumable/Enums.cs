namespace sw_fa_prod_selector_online.Model.Enumable
{
    public enum LogType
    {
        Error,
        ErrorLog,
        Info
    }

    /// <summary>
    /// Each member's name is a folder under the program path.
    /// </summary>
    public enum ModelFloderType
    {
        DownLoadModelToZip,
        BuSTEPModel,
        UnPackZip,
        创建目录,
        临时目录
    }

    /// <summary>
    /// Each member's name is a key of the settings file.
    /// </summary>
    public enum ConfigType
    {
        ClassifyTreeTitle,
        OfficialUrl,
        ServiceUrl
    }

    public enum FormType
    {
        InvokeSW,
        ImportModelForm
    }

    public enum BottomPanelOfMainFormType
    {
        Home,
        Category,
        Catalog,
        Product,
        ProductInfo,
        ProdcutDetail,
        ProductDetailNew
    }

    public enum RefleshType
    {
        Init,
        Reflesh,
        Back
    }

    public enum ProductBarType
    {
        LabelSearch,
        Search
    }

    public enum CollectStatus
    {
        不收藏,
        收藏
    }

    /// <summary>
    /// The numbers are the attribute type codes the server sends in ProductCodeAttributeRes.type.
    /// </summary>
    public enum AttributeValueType
    {
        下拉单选 = 1,
        下拉多选 = 2,
        开关 = 3,
        数字 = 4,
        范围输入 = 5
    }
}
