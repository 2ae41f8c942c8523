// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnViewOptionsBehavior (DevExpress is not served): whether a view's cells may be edited and rows added or deleted.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsBehavior
    {
        private bool editable = true;
        private bool readOnly;
        private EditorShowMode editorShowMode = EditorShowMode.Default;
        internal event EventHandler Changed;

        public bool Editable { get { return editable; } set { editable = value; OnChanged(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }
        public EditorShowMode EditorShowMode { get { return editorShowMode; } set { editorShowMode = value; OnChanged(); } }
        /// <summary>
        /// Unlike DevExpress options, this and the settings below change without raising Changed.
        /// </summary>
        public bool AutoPopulateColumns { get; set; } = true;
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public bool AllowValidationErrors { get; set; } = true;
        public bool EnableSmoothScrolling { get; set; }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
