// Stand-in for DevExpress.XtraTreeList.TreeListOptionsView (DevExpress is not served): what a TreeList draws.
using System;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsView
    {
        private bool showColumns = true, showIndicator = true, showVertLines = true, showHorzLines = true, showCheckBoxes, showButtons = true, showRoot = true, autoWidth = true;
        internal event EventHandler Changed;

        public bool ShowColumns { get { return showColumns; } set { showColumns = value; OnChanged(); } }
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; OnChanged(); } }
        public bool ShowVertLines { get { return showVertLines; } set { showVertLines = value; OnChanged(); } }
        public bool ShowHorzLines { get { return showHorzLines; } set { showHorzLines = value; OnChanged(); } }
        public bool ShowCheckBoxes { get { return showCheckBoxes; } set { showCheckBoxes = value; OnChanged(); } }
        public bool ShowButtons { get { return showButtons; } set { showButtons = value; OnChanged(); } }
        public bool ShowRoot { get { return showRoot; } set { showRoot = value; OnChanged(); } }
        public bool AutoWidth { get { return autoWidth; } set { autoWidth = value; OnChanged(); } }
        public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; } = DefaultNodeCheckBoxStyle.Default;
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public bool ShowIndentAsRowStyle { get; set; }
        public DevExpress.Utils.DefaultBoolean ColumnHeaderAutoHeight { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public bool ShowFocusedFrame { get; set; } = true;

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
