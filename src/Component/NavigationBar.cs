using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using sw_fa_prod_selector_online.UI.Extend;

namespace sw_fa_prod_selector_online.UI.Component
{
    /// <summary>
    /// The line above a product list: the searched text and its hit count, or the breadcrumb.
    /// </summary>
    public class NavigationBar : UserControl
    {
        private readonly Label barLbl = new Label
        {
            AutoSize = true,
            Location = new Point(0, 12),
            Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134),
            ForeColor = Color.FromArgb(20, 23, 31)
        };

        public NavigationBar()
        {
            Controls.Add(barLbl);
        }

        public void LoadNavigationBarForSearch(string searchTxt, int total)
        {
            barLbl.Text = string.Format("搜索“{0}”，共找到{1}个产品", searchTxt, total);
        }

        public void LoadNavigationBar()
        {
            barLbl.Text = string.Join(" > ", GlobalNavigationBar.NavigationBars.OrderBy(x => x.Sort).Select(x => x.Name));
        }
    }

    /// <summary>
    /// The product page's selection progress bar.
    /// </summary>
    public class AimProgressBar : ProgressBar
    {
    }
}
