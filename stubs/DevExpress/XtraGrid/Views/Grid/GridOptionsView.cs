// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsView (DevExpress is not served): what a GridView shows (indicator, headers, lines, column widths).
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        private bool showIndicator = true;
        private bool showColumnHeaders = true;
        private bool columnAutoWidth = true;
        private DefaultBoolean showHorizontalLines = DefaultBoolean.Default;
        private DefaultBoolean showVerticalLines = DefaultBoolean.Default;
        private bool enableAppearanceEvenRow;
        internal event EventHandler Changed;

        /// <summary>
        /// Unlike DevExpress options, this and the settings from ShowDetailButtons on change
        /// without raising Changed; the view draws no group panel, detail buttons, caption or
        /// merged cells.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; OnChanged(); } }
        public bool ShowColumnHeaders { get { return showColumnHeaders; } set { showColumnHeaders = value; OnChanged(); } }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; OnChanged(); } }
        public DefaultBoolean ShowHorizontalLines { get { return showHorizontalLines; } set { showHorizontalLines = value; OnChanged(); } }
        public DefaultBoolean ShowVerticalLines { get { return showVerticalLines; } set { showVerticalLines = value; OnChanged(); } }
        public bool EnableAppearanceEvenRow { get { return enableAppearanceEvenRow; } set { enableAppearanceEvenRow = value; OnChanged(); } }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowViewCaption { get; set; }
        public bool AllowCellMerge { get; set; }
        public int BestFitMaxRowCount { get; set; } = -1;
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; } = DefaultBoolean.Default;

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
