// Stand-in for DevExpress.XtraTreeList.Columns.TreeListOptionsColumn (DevExpress is not served): what the user may do with a TreeList column.
using System;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        private bool allowEdit = true;
        private bool readOnly;
        internal event EventHandler Changed;

        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// These options are only stored: the stub's TreeList never reads them, while DevExpress
        /// applies them.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }
}
