// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItem (DevExpress is not served): a checked list box item (value, text, check state, enabled).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
        {
            Value = value;
            Description = description;
            CheckState = checkState;
            Enabled = enabled;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public CheckState CheckState { get; set; }

        /// <summary>False keeps the item's check state from being changed by clicking.</summary>
        public bool Enabled { get; set; }

        public override string ToString()
        {
            return Description ?? (Value != null ? Value.ToString() : string.Empty);
        }
    }
}
