// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnViewOptionsSelection (DevExpress is not served): how rows of a view are selected.
using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsSelection
    {
        private bool multiSelect;
        private GridMultiSelectMode multiSelectMode = GridMultiSelectMode.RowSelect;
        private bool enableAppearanceFocusedCell = true;
        private bool enableAppearanceFocusedRow = true;
        internal event EventHandler Changed;

        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; OnChanged(); } }
        public GridMultiSelectMode MultiSelectMode { get { return multiSelectMode; } set { multiSelectMode = value; OnChanged(); } }
        public bool EnableAppearanceFocusedCell { get { return enableAppearanceFocusedCell; } set { enableAppearanceFocusedCell = value; OnChanged(); } }
        public bool EnableAppearanceFocusedRow { get { return enableAppearanceFocusedRow; } set { enableAppearanceFocusedRow = value; OnChanged(); } }
        /// <summary>
        /// Unlike DevExpress options, this and the settings below change without raising Changed.
        /// </summary>
        public IconItemSelectionMode ItemSelectionMode { get; set; } = IconItemSelectionMode.Default;
        public bool AllowMarqueeSelection { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowCheckBoxSelectorInPrintExport { get; set; } = DefaultBoolean.Default;

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
