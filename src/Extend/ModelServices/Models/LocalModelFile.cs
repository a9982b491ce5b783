/*
 * Pairs a request key (Id) with a local model path; Builder is true for STEP-folder files and
 * false for extracted or downloaded copies.
 */
namespace sw_fa_prod_selector_online.UI.Extend.ModelServices.Models
{
    public class LocalModelFile
    {
        public LocalModelFile(string id, string filePath, bool builder)
        {
            this.Id = id;
            this.FilePath = filePath;
            this.Builder = builder;
        }

        public string Id { get; }
        public string FilePath { get; }

        public bool Builder { get; set; }
    }
}
