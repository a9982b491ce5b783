namespace sw_fa_prod_selector_online.Model.Builder
{
    /// <summary>
    /// A record of a model file kept in the local cache.
    /// </summary>
    public class BuModelCache
    {
        public string Id { get; set; }
        public string ModelName { get; set; }
        public string OssId { get; set; }
        public string FilePath { get; set; }
        public string RequestKey { get; set; }
    }

    /// <summary>
    /// What the server answers for building one model number.
    /// </summary>
    public class PackageBuilderParamRes
    {
        public string requestKey { get; set; }
        public string ossUrl { get; set; }
        public string ossId { get; set; }
        public string requestType { get; set; }
        public string requestCacheFilePath { get; set; }
        public string fileName { get; set; }
        public string modelingType { get; set; }
        public object @params { get; set; }
    }

    /// <summary>
    /// The request handed to the model builder.
    /// </summary>
    public class RunBuildReq
    {
        public string sourceFilePath { get; set; }
        public string outputPath { get; set; }
        public string type { get; set; }
        public string requestType { get; set; }
        public string modelingType { get; set; }
        public object @params { get; set; }
    }
}
