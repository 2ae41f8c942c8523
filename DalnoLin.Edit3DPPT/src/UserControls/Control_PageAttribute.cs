// Program D's page attribute panel of the presentation plug-in, missing from DalnoLin.Edit3DPPT: written from its callers (the
// dock bar looked up by this type, the page panel's "页面属性" item).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.Edit3DPPT.UserControls
{
    /// <summary>
    /// Edits the attributes of one page: its name, whether the camera flies to it (and for how long) and whether
    /// its dig schemes are shown. Apply writes them into the page and calls back the page panel.
    /// </summary>
    public class Control_PageAttribute : System.Windows.Forms.UserControl
    {
        private readonly TextBox txtName = new TextBox();
        private readonly CheckBox chkFly = new CheckBox { Text = "飞行定位", AutoSize = true };
        private readonly NumericUpDown numDuration = new NumericUpDown { DecimalPlaces = 1, Minimum = 0, Maximum = 600, Increment = 0.5m };
        private readonly CheckBox chkExcavation = new CheckBox { Text = "显示开挖方案", AutoSize = true };
        private readonly Button btnApply = new Button { Text = "应用" };

        private PageInfo page;
        private Action applied;

        public Control_PageAttribute()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(new Label { Text = "页面名称", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(txtName, 1, 0);
            table.Controls.Add(chkFly, 1, 1);
            table.Controls.Add(new Label { Text = "飞行时间(秒)", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            table.Controls.Add(numDuration, 1, 2);
            table.Controls.Add(chkExcavation, 1, 3);
            table.Controls.Add(btnApply, 1, 4);
            txtName.Dock = DockStyle.Fill;
            chkFly.CheckedChanged += (s, e) => numDuration.Enabled = chkFly.Checked;
            btnApply.Click += BtnApply_Click;
            Controls.Add(table);
            MinimumSize = new Size(220, 160);
        }

        /// <summary>
        /// Shows the attributes of the page; onApply runs after Apply wrote them into it.
        /// </summary>
        public void SetPage(PageInfo pageInfo, Action onApply)
        {
            page = pageInfo;
            applied = onApply;
            txtName.Text = page?.Name ?? string.Empty;
            chkFly.Checked = page?.IsFly ?? true;
            numDuration.Value = Math.Max(numDuration.Minimum, Math.Min(numDuration.Maximum, (decimal)(page?.Duration ?? 2)));
            numDuration.Enabled = chkFly.Checked;
            chkExcavation.Checked = page?.IsExcavation ?? true;
            Enabled = page != null;
        }

        private void BtnApply_Click(object sender, EventArgs e)
        {
            if (page == null) return;
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                MessageBox.Show(this, "页面名称不能为空", "提示");
                return;
            }
            page.Name = txtName.Text.Trim();
            page.IsFly = chkFly.Checked;
            page.Duration = (double)numDuration.Value;
            page.IsExcavation = chkExcavation.Checked;
            applied?.Invoke();
        }
    }
}
