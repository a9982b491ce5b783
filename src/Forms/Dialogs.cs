using System.Collections.Generic;
using System.Windows.Forms;
using sw_fa_prod_selector_online.Model.APIRes;

namespace sw_fa_prod_selector_online.UI.Forms
{
    public class DisclaimersForm : Form
    {
    }

    public class Login2 : Form
    {
    }

    public class PreviewPDFForm : Form
    {
        public PreviewPDFForm(string name, string pdfUrl)
        {
            Name = name;
        }
    }

    public class AttachmentForm : Form
    {
        public AttachmentForm(List<AttachmentRes> attachments)
        {
        }
    }

    public class ParameterFilterListForm : Form
    {
        public ParameterFilterListForm(string merchantId)
        {
        }
    }
}
