// Stand-in for DevExpress.XtraEditors.BaseListBoxControl (DevExpress is not served): a list box (a Windows Forms ListBox drawn item by item) over its items or a data source.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class BaseListBoxControl : BaseStyleControl
    {
        private readonly ListBox list;
        private readonly ListBoxItemCollection items;
        private object dataSource;
        private bool filling;

        public BaseListBoxControl()
        {
            list = CreateList();
            list.DrawMode = DrawMode.OwnerDrawFixed;
            list.IntegralHeight = false;
            list.DrawItem += List_DrawItem;
            list.SelectedIndexChanged += (s, e) =>
            {
                if (!filling) OnSelectedIndexChanged();
            };
            SetInnerControl(list);
            items = CreateItemCollection();
            items.Changed += (s, e) => FillList();
            Size = new Size(120, 95);
        }

        /// <summary>Creates the Windows Forms list shown.</summary>
        internal virtual ListBox CreateList()
        {
            return new ListBox();
        }

        /// <summary>Creates the item list of this kind of list box.</summary>
        internal virtual ListBoxItemCollection CreateItemCollection()
        {
            return new ListBoxItemCollection();
        }

        /// <summary>The Windows Forms list shown.</summary>
        internal ListBox List { get { return list; } }

        internal ListBoxItemCollection ItemList { get { return items; } }

        public event EventHandler SelectedIndexChanged;

        public event ListBoxDrawItemEventHandler DrawItem;

        /// <summary>A list of rows shown instead of Items; binding selects the first row, as a bound list does.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                FillList();
                if (list.SelectedIndex < 0 && list.Items.Count > 0) list.SelectedIndex = 0;
            }
        }

        /// <summary>The shown rows: the data source's when set, else the items.</summary>
        internal IList Rows
        {
            get
            {
                if (dataSource is IListSource source) return source.GetList();
                if (dataSource is IList rows) return rows;
                return items;
            }
        }

        public int SelectedIndex
        {
            get { return list.SelectedIndex; }
            set { list.SelectedIndex = value >= -1 && value < list.Items.Count ? value : -1; }
        }

        public object SelectedItem
        {
            get
            {
                int index = list.SelectedIndex;
                var rows = Rows;
                return index >= 0 && index < rows.Count ? rows[index] : null;
            }
            set { SelectedIndex = Rows.IndexOf(value); }
        }

        public int ItemHeight
        {
            get { return list.ItemHeight; }
            set { list.ItemHeight = Math.Max(1, Math.Min(255, value)); }
        }

        public bool MultiColumn
        {
            get { return list.MultiColumn; }
            set { list.MultiColumn = value; }
        }

        public int ColumnWidth
        {
            get { return list.ColumnWidth; }
            set { list.ColumnWidth = value; }
        }

        public int HorzScrollStep { get; set; }

        public bool HorizontalScrollbar
        {
            get { return list.HorizontalScrollbar; }
            set { list.HorizontalScrollbar = value; }
        }

        public Padding ItemPadding { get; set; }

        public int IndexFromPoint(Point p)
        {
            int index = list.IndexFromPoint(new Point(p.X - list.Left, p.Y - list.Top));
            return index == ListBox.NoMatches ? -1 : index;
        }

        protected virtual void OnSelectedIndexChanged()
        {
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the rows in the Windows Forms list, keeping the selection where it can.</summary>
        internal void FillList()
        {
            int selected = list.SelectedIndex;
            filling = true;
            try
            {
                list.BeginUpdate();
                list.Items.Clear();
                foreach (var row in Rows) list.Items.Add(row ?? string.Empty);
                list.EndUpdate();
                if (selected >= list.Items.Count) selected = -1;
                if (selected >= 0) list.SelectedIndex = selected;
            }
            finally
            {
                filling = false;
            }
        }

        /// <summary>The text shown for a row.</summary>
        internal virtual string ItemText(object row)
        {
            return Convert.ToString(row) ?? string.Empty;
        }

        /// <summary>The image shown for a row (none by default).</summary>
        internal virtual Image ItemImage(object row)
        {
            return null;
        }

        private void List_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= list.Items.Count) return;
            var rows = Rows;
            object row = e.Index < rows.Count ? rows[e.Index] : null;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            var appearance = new AppearanceObject();
            appearance.Assign(Appearance);
            appearance.ForeColor = selected ? SystemColors.HighlightText : Appearance.Options.UseForeColor ? Appearance.ForeColor : ForeColor;
            appearance.BackColor = selected ? SystemColors.Highlight : Appearance.Options.UseBackColor ? Appearance.BackColor : list.BackColor;
            var args = new ListBoxDrawItemEventArgs(e.Graphics, appearance, e.Bounds, row, e.Index, selected);
            DrawItem?.Invoke(this, args);
            if (args.Handled) return;
            using (var brush = new SolidBrush(appearance.BackColor)) e.Graphics.FillRectangle(brush, e.Bounds);
            var bounds = new Rectangle(e.Bounds.X + 2 + ItemPadding.Left, e.Bounds.Y + ItemPadding.Top,
                e.Bounds.Width - 4 - ItemPadding.Horizontal, e.Bounds.Height - ItemPadding.Vertical);
            DrawRow(e.Graphics, row, bounds, appearance);
            e.DrawFocusRectangle();
        }

        /// <summary>Draws a row's image and text.</summary>
        internal virtual void DrawRow(Graphics g, object row, Rectangle bounds, AppearanceObject appearance)
        {
            var image = ItemImage(row);
            if (image != null)
            {
                int h = Math.Min(bounds.Height, image.Height);
                int w = image.Height > 0 ? image.Width * h / image.Height : 0;
                g.DrawImage(image, new Rectangle(bounds.X, bounds.Y + (bounds.Height - h) / 2, w, h));
                bounds = new Rectangle(bounds.X + w + 4, bounds.Y, Math.Max(0, bounds.Width - w - 4), bounds.Height);
            }
            TextRenderer.DrawText(g, ItemText(row), appearance.FontOrNull ?? Font, bounds, appearance.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }
}
