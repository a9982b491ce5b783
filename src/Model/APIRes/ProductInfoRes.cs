/*
 * A product's detail answer, including its preview PDF link and its attachments, each with a name
 * and a URL.
 */
using System.Collections.Generic;

namespace sw_fa_prod_selector_online.Model.APIRes
{
    public class ProductInfoRes
    {
        public string productId { get; set; }
        public string merchantId { get; set; }
        public string name { get; set; }
        public string brandName { get; set; }
        public string previewPdf { get; set; }
        public string externalLink { get; set; }
        /// <summary>
        /// AttachmentForm lists these by name and downloads the one selected from its url.
        /// </summary>
        public IEnumerable<AttachmentRes> attachmentList { get; set; }
    }

    public class AttachmentRes
    {
        public string name { get; set; }
        public string url { get; set; }
    }
}
