/*
 * Connects the selector to the CAD host. It stores the host, loads settings and the running
 * version into Cache, fetches the server's record for that version, then opens the main window,
 * which disconnecting closes.
 */
using System.Threading.Tasks;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swpublished;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.UI.Forms;

namespace sw_fa_prod_selector_online.UI
{
    /// <summary>
    /// The class the CAD host loads: it opens the selector's main window on connect and closes it
    /// on disconnect.
    /// </summary>
    public class SwAddin : ISwAddin
    {
        public bool ConnectToSW(object ThisSW, int Cookie)
        {
            MainForm.sldWorks = (ISldWorks)ThisSW;
            Cache.MerchantId = ConfigHelper.GetConfigString("MerchantId");
            Cache.Language = ConfigHelper.GetConfigString("Language");
            Cache.Version = typeof(SwAddin).Assembly.GetName().Version.ToString(3);
            // Task.Run with Result makes connecting wait for the server's answer.
            Cache.PublishRecord = APITools.GetModel<PublishRecord>(Task.Run(() => APICheck.CheckLogAsync(APIConst.CurrentPublishRecord, new { version = Cache.Version })).Result);
            new MainForm().Show();
            return true;
        }

        public bool DisconnectFromSW()
        {
            // The MainForm constructor sets mainForm.
            MainForm.mainForm?.Close();
            return true;
        }
    }
}
