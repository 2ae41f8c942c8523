// Stand-in for DevExpress.XtraGrid.Columns.OptionsColumn (DevExpress is not served): what the user may do with a grid column.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private bool allowEdit = true;
        private bool readOnly;
        private bool allowFocus = true;
        internal event EventHandler Changed;

        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool AllowFocus { get { return allowFocus; } set { allowFocus = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }
}
