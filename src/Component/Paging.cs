/*
 * Keeps paging state for a host list (page size, current page, total record count and the page
 * count derived from them) and drives navigation from four buttons and a page-size combo box. Each
 * button handler or size change first adjusts CurrentPage or PageSize and then calls Bind. Bind
 * recomputes the page count, clamps the current page, raises EventPaging so the host can load that
 * page, and then refreshes the text boxes and button states through SetBtn. Setting TotalCount
 * recalculates PageCount right away, and the PageCount setter writes the total into its text box.
 */
using sw_fa_prod_selector_online.UI.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace sw_fa_prod_selector_online.UI.Component
{
    /// <summary>
    /// 分页组件
    /// </summary>
    public partial class Paging : UserControl
    {
        /// <summary>
        /// 每页记录数
        /// </summary>
        private int _pageSize = 20;

        /// <summary>
        /// 当前页码
        /// </summary>
        private int _currentPage = 1;

        /// <summary>
        /// 总数
        /// </summary>
        private int _totalCount = 0;

        /// <summary>
        /// 总页数
        /// </summary>
        private int _pageCount = 0;
        /// <summary>
        /// 构造
        /// </summary>
        public Paging()
        {
            // This must run before any property setter, because PageSize and PageCount write into
            // pageSizeCom and totalPageTxt, which it creates.
            InitializeComponent();
        }
        /// <summary>
        /// 分页事件
        /// </summary>
        public event EventPagingHandler EventPaging;
        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize
        {
            get
            {
                return _pageSize;
            }
            set
            {
                // Positive sizes are stored and echoed to the combo box, and -1 is stored without
                // touching the combo. Any other value, zero or another negative, falls back to 20.
                if (value > 0)
                {
                    _pageSize = value;
                    pageSizeCom.Text = _pageSize.ToString();
                }
                else if (value == -1)
                {
                    _pageSize = -1;
                }
                else
                {
                    _pageSize = 20;
                    pageSizeCom.Text = _pageSize.ToString();
                }
            }
        }
        /// <summary>
        /// 当前页码
        /// </summary>
        public int CurrentPage
        {
            get
            {
                return _currentPage;
            }
            set
            {
                // Zero and negative pages become 1, so stepping back from page 1 or clamping to a
                // page count of 0 both end on page 1.
                if (value > 0)
                {
                    _currentPage = value;
                }
                else
                {
                    _currentPage = 1;
                }
            }
        }
        /// <summary>
        /// 总数
        /// </summary>
        public int TotalCount
        {
            get
            {
                return _totalCount;
            }
            set
            {
                if (value >= 0)
                {
                    _totalCount = value;
                }
                else
                {
                    _totalCount = 0;
                }
                // Page count is recomputed here and in Bind, so a PageSize change takes effect
                // once TotalCount is set again or a page is bound.
                CalculatePageCount();
            }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get
            {
                return _pageCount;
            }
            set
            {
                if (value >= 0)
                {
                    _pageCount = value;
                }
                else
                {
                    _pageCount = 0;
                }
                // The total-page box follows every assignment, including the ones
                // CalculatePageCount makes.
                totalPageTxt.Text = _pageCount + "";
            }
        }
        /// <summary>
        /// 计算总页数
        /// </summary>
        private void CalculatePageCount()
        {
            if (TotalCount > 0)
            {
                // Rounds up so a partial last page still counts, e.g. 45 records at 20 per page
                // gives 45 / 20 = 2.25, and the ceiling is 3.
                PageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalCount) / Convert.ToDouble(PageSize)));
            }
            else
            {
                PageCount = 0;
            }
        }
        /// <summary>
        /// 绑定分页控件
        /// </summary>
        public void Bind()
        {
            // The page count follows the page size now chosen, and the clamp runs before the
            // handler, so the handler never loads a page past the last one.
            CalculatePageCount();
            // With no records PageCount is 0, so CurrentPage is assigned 0 and its setter raises
            // it to 1.
            if (CurrentPage > PageCount)
            {
                CurrentPage = PageCount;
            }
            // The handler runs before SetBtn, so any TotalCount it assigns is already reflected in
            // PageCount when the buttons are set.
            if (EventPaging != null)
            {
                EventPaging(new EventArgs());
            }
            SetBtn();
        }
        /// <summary>
        /// 获得按钮对象，控制翻页时使用
        /// </summary>
        public void SetBtn()
        {
            currentPageTxt.Text = CurrentPage + "";
            totalPageTxt.Text = PageCount + "";
            //判断首页按钮是否可用
            if (CurrentPage == 1)
            {
                firstPageBtn.Enabled = false;
                prePageBtn.Enabled = false;
            }
            else
            {
                firstPageBtn.Enabled = true;
                prePageBtn.Enabled = true;
            }

            // When there is only one page, both this check and the one above match, which disables
            // all four buttons.
            if ((CurrentPage == PageCount))
            {
                nextPageBtn.Enabled = false;
                lastPageBtn.Enabled = false;
            }
            else
            {
                nextPageBtn.Enabled = true;
                lastPageBtn.Enabled = true;
            }
            // This runs last so it overrides the checks above: with no records CurrentPage is 1
            // but PageCount is 0, which would otherwise leave next and last enabled.
            if (TotalCount == 0)
            {
                firstPageBtn.Enabled = false;
                prePageBtn.Enabled = false;
                nextPageBtn.Enabled = false;
                lastPageBtn.Enabled = false;
            }
        }

        private void firstPageBtn_Click(object sender, EventArgs e)
        {
            CurrentPage = 1;
            Bind();
        }

        private void prePageBtn_Click(object sender, EventArgs e)
        {
            CurrentPage -= 1;
            Bind();
        }

        private void nextPageBtn_Click(object sender, EventArgs e)
        {
            // No upper bound is checked here; Bind pulls a page past the end back to PageCount.
            CurrentPage += 1;
            Bind();
        }

        private void lastPageBtn_Click(object sender, EventArgs e)
        {
            CurrentPage = PageCount;
            Bind();
        }

        private void prePageBtn_MouseClick(object sender, MouseEventArgs e)
        {
            CurrentPage -= 1;
            Bind();
        }

        private void pageSizeCom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection maps to -1, which the PageSize setter keeps without writing back
            // to the combo box.
            if (pageSizeCom.Text.Trim()=="")
            {
                PageSize = -1;
            }
            else
            {
                PageSize = Convert.ToInt32(pageSizeCom.Text);
            }
            Bind();
        }
    }
}
