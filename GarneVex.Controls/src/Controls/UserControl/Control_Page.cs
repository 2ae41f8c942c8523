/*
 * A paging bar that keeps the current page index, page size and record count, derives the page
 * count from them, and tells the host through PageIndexChanged or PageSizeChanged, each carrying a
 * PageChangeEventArgs. The host sets TotalCount after loading its data; the setter recomputes
 * pages, updates both count labels, pulls an out-of-range index back to 1, raises PageIndexChanged
 * and refreshes the buttons. Navigation arrives from the four buttons, the matching public
 * methods, SetPageIndex, and the page box on Enter; the page-size combo resets the index to 1.
 */
using System;
using DevExpress.XtraEditors;

namespace GarneVex.Controls.UserControl
{
    public partial class Control_Page : XtraUserControl
    {
        private int totalPage = 0;
        private int totalCount = 0;
        /// <summary>
        /// Format strings filled by string.Format with the record count and page count; for example
        /// "/{0}页" with 3 pages shows "/3页".
        /// </summary>
        public string totalAttributesCount = "{0}";
        public string totalPagesCount = "/{0}页";

        public Control_Page()
        {
            InitializeComponent();
            this.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Load += new EventHandler(Control_Page_Load);
        }

        public event EventHandler<PageChangeEventArgs> PageIndexChanged;
        public event EventHandler<PageChangeEventArgs> PageSizeChanged;

        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPage { get { return totalPage; } }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalCount
        {
            // Setting this re-runs InitInfo, so PageIndexChanged is raised on every assignment,
            // even when the index stays the same.
            get { return totalCount; }
            set
            {
                totalCount = value;
                InitInfo();
                RefreshButtonStat();
            }
        }

        public void SetPageIndex(int _pageIndex)
        {
            // The text is written before parsing so the box's EditValueChanged handler can first
            // clamp it; with 3 pages, SetPageIndex(7) ends on page 3.
            this.txtgo.Text = _pageIndex.ToString();
            btngo_Click(null, null);
        }

        private void Control_Page_Load(object sender, EventArgs e)
        {
            // PageSize comes from the combo's text, which is "100" at design time, with 20 only if
            // that text does not parse.
            int temp=20;
            if (int.TryParse(cbPageNum.Text, out temp))
                this.PageSize = temp;
            else
                this.PageSize = 20;

            this.PageIndex = 1;
            // Goes through the TotalCount setter, so the first PageIndexChanged is raised here
            // with index 1 and zero records.
            this.TotalCount = 0;
            totalPage = 0;

            // Hooked only after Load, so only later text changes resize these labels.
            lblAttributeCount.TextChanged += lblTextChnaged;
            lblPageCount.TextChanged += lblTextChnaged;
        }

        private void lblTextChnaged(object sender, EventArgs e)
        {
            var lbl = sender as LabelControl;
            var graphics = lbl.CreateGraphics();
            var size = graphics.MeasureString(lbl.Text, lbl.Font);
            // Sizes the label to its measured text so the flow panel keeps neighbouring labels
            // next to it.
            lbl.Size = new System.Drawing.Size((int)size.Width, (int)size.Height);
        }

        /// <summary>
        /// 初始化各种数据
        /// </summary>
        private void InitInfo()
        {
            // Ceiling division: 45 records at 20 per page gives 45/20 = 2, remainder 5, so 3
            // pages; 0 records gives 0 pages.
            totalPage = totalCount / PageSize;
            if (totalCount % PageSize > 0)
            {
                totalPage++;
            }
            lblAttributeCount.Text = string.Format(totalAttributesCount, totalCount);
            lblPageCount.Text = string.Format(totalPagesCount, TotalPage);

            if (this.PageIndex > totalPage)
            {
                this.PageIndex = 1;
                // The clamp handler is detached while the box is reset to "1" so that handler does
                // not run for this change.
                this.txtgo.EditValueChanged -= new System.EventHandler(this.txtgo_EditValueChanged);
                this.txtgo.Text = "1";
                this.txtgo.EditValueChanged += new System.EventHandler(this.txtgo_EditValueChanged);
            }
            // Sender here is the control itself, while the button handlers pass the button, or
            // null when called through the public methods.
            PageIndexChanged?.Invoke(this, new PageChangeEventArgs() { PageIndex = PageIndex, PageSize = PageSize });
        }

        private void RefreshButtonStat()
        {
            // With no records TotalPage is 0 and PageIndex 1, so all four buttons end up disabled.
            btnfirst.Enabled = this.PageIndex > 1;
            btnprev.Enabled = this.PageIndex > 1;

            btnlast.Enabled = this.PageIndex < TotalPage;
            btnnext.Enabled = this.PageIndex < TotalPage;
        }

        public void NextPage()
        {
            btnnext_Click(null, null);
        }

        public void LastPage()
        {
            btnlast_Click(null, null);
        }

        public void FirstPage()
        {
            btnfirst_Click(null, null);
        }

        public void PrevPage()
        {
            btnprev_Click(null, null);
        }

        #region 按钮事件
        private void btnfirst_Click(object sender, EventArgs e)
        {
            PageIndex = 1;
            txtgo.Text = PageIndex.ToString();

            RefreshButtonStat();

            PageIndexChanged?.Invoke(sender, new PageChangeEventArgs() { PageIndex = this.PageIndex, PageSize = this.PageSize });
        }

        private void btnprev_Click(object sender, EventArgs e)
        {
            if (this.PageIndex > 1)
            {
                this.PageIndex = this.PageIndex - 1;
                this.txtgo.Text = this.PageIndex.ToString();

                RefreshButtonStat();

                PageIndexChanged?.Invoke(sender, new PageChangeEventArgs() { PageIndex = this.PageIndex, PageSize = this.PageSize });
            }
        }

        private void btnnext_Click(object sender, EventArgs e)
        {
            if (this.PageIndex < this.TotalPage)
            {
                this.PageIndex = this.PageIndex + 1;
                this.txtgo.Text = this.PageIndex.ToString();

                RefreshButtonStat();

                PageIndexChanged?.Invoke(sender, new PageChangeEventArgs() { PageIndex = this.PageIndex, PageSize = this.PageSize });
            }
        }

        private void btnlast_Click(object sender, EventArgs e)
        {
            // With zero pages this sets PageIndex to 0 and shows "0" in the box.
            PageIndex = this.TotalPage;
            txtgo.Text = PageIndex.ToString();

            RefreshButtonStat();

            PageIndexChanged?.Invoke(sender, new PageChangeEventArgs() { PageIndex = this.PageIndex, PageSize = this.PageSize });
        }
        #endregion
        private void btngo_Click(object sender, EventArgs e)
        {
            // PageIndex is stored even when out of range, but the event is raised only for
            // 1..TotalPage.
            PageIndex = int.Parse(txtgo.Text);
            if (PageIndex > 0 && PageIndex <= TotalPage)
                PageIndexChanged?.Invoke(sender, new PageChangeEventArgs() { PageIndex = this.PageIndex, PageSize = this.PageSize });
            RefreshButtonStat();
        }

        /// <summary>
        /// cbnum \ SelectedItem是Object类型的，需要类型转换一下
        /// </summary>
        private void cbnum_SelectedValueChanged(object sender, EventArgs e)
        {
            this.PageSize = Convert.ToInt32(cbPageNum.SelectedItem);
            this.PageIndex = 1;
            // Same ceiling division as InitInfo, but the record-count label is left as is and
            // PageSizeChanged is raised instead of PageIndexChanged.
            totalPage = totalCount / PageSize;
            if (totalCount % PageSize > 0)
            {
                totalPage++;
            }
            lblPageCount.Text = string.Format(totalPagesCount, TotalPage);
            txtgo.Text = "1";

            RefreshButtonStat();

            PageSizeChanged?.Invoke(sender, new PageChangeEventArgs() { PageIndex = this.PageIndex, PageSize = this.PageSize });
        }

        private void txtgo_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtgo.Text))
            {
                txtgo.Text = "1";
                return;
            }
            var p = int.Parse(txtgo.Text);
            // This clamps typed values into 1..TotalPage. When TotalPage is 0, the box is set to
            // "1".
            if (p > Math.Max(TotalPage, 1))
            {
                txtgo.Text = Math.Max(TotalPage, 1).ToString();
            }
            else if (p <= 0)
            {
                txtgo.Text = "1";
            }
        }

        private void txtgo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtgo.Text) && e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // The box only accepts digits through its mask and is already clamped by
                // EditValueChanged, so no range check happens here.
                this.PageIndex = Convert.ToInt32(txtgo.Text);
                RefreshButtonStat();
                PageIndexChanged?.Invoke(sender, new PageChangeEventArgs() { PageIndex = this.PageIndex, PageSize = this.PageSize });
            }
        }


    }

    /// <summary>
    /// Carries the page index and size as they stood when the event was raised.
    /// </summary>
    public class PageChangeEventArgs
    {
        public int PageIndex;
        public int PageSize;
    }
}
