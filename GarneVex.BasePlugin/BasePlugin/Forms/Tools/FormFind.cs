// Missing from the tree: the find-and-replace window of the attribute tables, written from its callers
// (FormTpkgLayerAttribute of the feature plug-in), beside the event arguments it raises.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarneVex.BasePlugin.Forms.Tools
{
    /// <summary>
    /// Find and replace over a table: the text, the range (全局 or one field), case sensitivity and wrap-around.
    /// The owner does the searching; this window raises <see cref="SearchEvent"/> and <see cref="ReplaceEvent"/>.
    /// </summary>
    public class FormFind : Form
    {
        /// <summary>Range value meaning every field.</summary>
        private const string WholeRange = "全局";

        /// <summary>Raised by 查找下一个 / 查找上一个.</summary>
        public event EventHandler<SearchEventArgs> SearchEvent;

        /// <summary>Raised by 替换 (one cell) and 全部替换 (every match).</summary>
        public event EventHandler<SearchAndReplaceEventArgs> ReplaceEvent;

        private readonly TextBox txtSearch = new TextBox();
        private readonly TextBox txtReplace = new TextBox();
        private readonly ComboBox cbxRange = new ComboBox();
        private readonly CheckBox chkCaseSensitive = new CheckBox();
        private readonly CheckBox chkCircular = new CheckBox();
        private readonly Button btnFindNext = new Button();
        private readonly Button btnFindPrevious = new Button();
        private readonly Button btnReplace = new Button();
        private readonly Button btnReplaceAll = new Button();
        private readonly Button btnClose = new Button();

        /// <summary>Search text of the last search, to tell the owner when it changed.</summary>
        private string lastSearchContent;

        /// <param name="fields">Field names the range can be limited to.</param>
        /// <param name="fieldAliases">Optional display names by field name.</param>
        public FormFind(List<string> fields, Dictionary<string, string> fieldAliases = null)
        {
            Text = "查找和替换";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(430, 170);

            AddLabel("查找内容：", 12, 15);
            txtSearch.SetBounds(90, 12, 220, 23);
            AddLabel("替换为：", 12, 47);
            txtReplace.SetBounds(90, 44, 220, 23);
            AddLabel("搜索范围：", 12, 79);
            cbxRange.SetBounds(90, 76, 220, 23);
            cbxRange.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxRange.DisplayMember = "Text";
            cbxRange.ValueMember = "Field";

            var ranges = new List<RangeItem> { new RangeItem(WholeRange, WholeRange) };
            if (fields != null)
            {
                foreach (string field in fields)
                {
                    string alias = null;
                    if (fieldAliases != null && fieldAliases.TryGetValue(field, out alias) && !string.IsNullOrEmpty(alias) && alias != field)
                        ranges.Add(new RangeItem(field, alias + "（" + field + "）"));
                    else
                        ranges.Add(new RangeItem(field, field));
                }
            }
            cbxRange.DataSource = ranges;

            chkCaseSensitive.Text = "区分大小写";
            chkCaseSensitive.SetBounds(90, 108, 100, 23);
            chkCircular.Text = "循环搜索";
            chkCircular.SetBounds(200, 108, 100, 23);

            SetButton(btnFindNext, "查找下一个", 12);
            SetButton(btnFindPrevious, "查找上一个", 40);
            SetButton(btnReplace, "替换", 68);
            SetButton(btnReplaceAll, "全部替换", 96);
            SetButton(btnClose, "关闭", 136);

            Controls.AddRange(new Control[] { txtSearch, txtReplace, cbxRange, chkCaseSensitive, chkCircular });

            btnFindNext.Click += (s, e) => RaiseSearch(0);
            btnFindPrevious.Click += (s, e) => RaiseSearch(1);
            btnReplace.Click += (s, e) => RaiseReplace(true);
            btnReplaceAll.Click += (s, e) => RaiseReplace(false);
            btnClose.Click += (s, e) => Close();
            AcceptButton = btnFindNext;
            CancelButton = btnClose;
        }

        private void AddLabel(string text, int x, int y)
        {
            Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(x, y) });
        }

        private void SetButton(Button button, string text, int y)
        {
            button.Text = text;
            button.SetBounds(322, y, 96, 24);
            Controls.Add(button);
        }

        private string SelectedRange
        {
            get { return (cbxRange.SelectedItem as RangeItem)?.Field ?? WholeRange; }
        }

        private T FillArgs<T>(T args, int searchOrder) where T : SearchEventArgs
        {
            args.SearchContent = txtSearch.Text;
            args.SearchRange = SelectedRange;
            args.SearchOrder = searchOrder;
            args.SingleSearch = !chkCircular.Checked;
            args.CaseSensitive = chkCaseSensitive.Checked;
            args.SearchContentChanged = !string.Equals(lastSearchContent, txtSearch.Text, StringComparison.Ordinal);
            lastSearchContent = txtSearch.Text;
            return args;
        }

        private bool HasSearchText()
        {
            if (!string.IsNullOrEmpty(txtSearch.Text))
                return true;
            MessageBox.Show(this, "请输入查找内容。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            txtSearch.Focus();
            return false;
        }

        /// <param name="searchOrder">0 searches downwards, 1 upwards.</param>
        private void RaiseSearch(int searchOrder)
        {
            if (!HasSearchText())
                return;
            SearchEvent?.Invoke(this, FillArgs(new SearchEventArgs(), searchOrder));
        }

        private void RaiseReplace(bool singleReplace)
        {
            if (!HasSearchText())
                return;
            var args = FillArgs(new SearchAndReplaceEventArgs(), 0);
            args.ReplaceContent = txtReplace.Text;
            args.SingleReplace = singleReplace;
            if (!singleReplace)
            {
                // An owner that can count the matches (GetTotalMatchCount) is asked first, so that the user confirms
                // the number of cells a replace-all changes.
                var count = Owner?.GetType().GetMethod("GetTotalMatchCount", new[] { typeof(SearchAndReplaceEventArgs) });
                if (count != null)
                {
                    int total = (int)count.Invoke(Owner, new object[] { args });
                    if (total == 0)
                    {
                        MessageBox.Show(this, "没有找到匹配的内容。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (MessageBox.Show(this, $"共找到 {total} 处匹配，是否全部替换？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                        return;
                }
            }
            ReplaceEvent?.Invoke(this, args);
        }

        /// <summary>An entry of the range list: the field searched and the text shown for it.</summary>
        private class RangeItem
        {
            public RangeItem(string field, string text)
            {
                Field = field;
                Text = text;
            }

            public string Field { get; }
            public string Text { get; }
        }
    }
}
