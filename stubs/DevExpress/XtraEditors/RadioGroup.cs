// Stand-in for DevExpress.XtraEditors.RadioGroup (DevExpress is not served): a set of Windows Forms RadioButtons; EditValue is the chosen item's Value.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : BaseEdit
    {
        private readonly Panel panel = new Panel();
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private int lastIndex = -1;
        private int selectedIndex = -1;
        private bool showing;

        public RadioGroup()
        {
            SetInnerControl(panel);
            panel.Resize += (s, e) => LayoutButtons();
            Size = new Size(100, 96);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRadioGroup();
        }

        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        public event EventHandler SelectedIndexChanged;

        /// <summary>The chosen item; items may share a value, so the index chosen last is kept while its value stands.</summary>
        public int SelectedIndex
        {
            get
            {
                if (selectedIndex >= 0 && selectedIndex < Properties.Items.Count && Equals(Properties.Items[selectedIndex].Value, EditValue))
                    return selectedIndex;
                return Properties.IndexOfValue(EditValue);
            }
            set { Select(value, false); }
        }

        private void Select(int index, bool byUser)
        {
            if (index < 0 || index >= Properties.Items.Count) index = -1;
            object value = index >= 0 ? Properties.Items[index].Value : null;
            selectedIndex = index;
            if (Equals(value, EditValue))
            {
                ShowEditValue();
                RaiseIndexChanged();
            }
            else
            {
                ChangeEditValue(value, byUser);
            }
        }

        private void RaiseIndexChanged()
        {
            int index = SelectedIndex;
            if (index == lastIndex) return;
            lastIndex = index;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnEditValueChanged()
        {
            ShowEditValue();
            RaiseIndexChanged();
            base.OnEditValueChanged();
        }

        protected override void ShowEditValue()
        {
            int index = SelectedIndex;
            showing = true;
            try
            {
                for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == index;
            }
            finally
            {
                showing = false;
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = Properties;
            foreach (var b in buttons)
            {
                panel.Controls.Remove(b);
                b.Dispose();
            }
            buttons.Clear();
            panel.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            for (int i = 0; i < p.Items.Count; i++)
            {
                var item = p.Items[i];
                var b = new RadioButton
                {
                    Text = item.Description,
                    Enabled = item.Enabled && !p.ReadOnly,
                    AutoCheck = false,
                    Tag = i,
                    CheckAlign = p.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft,
                };
                b.Click += Button_Click;
                buttons.Add(b);
                panel.Controls.Add(b);
            }
            LayoutButtons();
            ShowEditValue();
            lastIndex = SelectedIndex;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            if (showing || Properties.ReadOnly) return;
            Select((int)((RadioButton)sender).Tag, true);
        }

        /// <summary>Lays the buttons out in rows of Columns items, sharing the width.</summary>
        private void LayoutButtons()
        {
            int count = buttons.Count;
            if (count == 0) return;
            int columns = Properties.Columns > 0 ? Properties.Columns : count;
            int rows = (count + columns - 1) / columns;
            var area = panel.ClientRectangle;
            int indent = Properties.ColumnIndent;
            int cellWidth = Math.Max(1, (area.Width - 4 - indent * (columns - 1)) / columns);
            int cellHeight = Math.Max(1, area.Height / rows);
            for (int i = 0; i < count; i++)
            {
                int row = i / columns, col = i % columns;
                int h = Math.Min(cellHeight, Math.Max(buttons[i].PreferredSize.Height, 20));
                buttons[i].SetBounds(2 + col * (cellWidth + indent), row * cellHeight + (cellHeight - h) / 2, cellWidth, h);
            }
        }
    }
}
