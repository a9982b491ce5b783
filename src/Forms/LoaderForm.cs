using System.Drawing;
using System.Windows.Forms;

namespace sw_fa_prod_selector_online.UI.Forms
{
    /// <summary>
    /// A plain "loading" screen, placed over a panel while its content is built.
    /// </summary>
    public class LoaderForm : Form
    {
        public LoaderForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
            Controls.Add(new Label
            {
                Text = "加载中...",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134)
            });
        }
    }
}
