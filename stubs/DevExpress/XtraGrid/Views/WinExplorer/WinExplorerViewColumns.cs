// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewColumns (DevExpress is not served): which columns give an item's text, description, images and group.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewColumns
    {
        private readonly WinExplorerView view;
        private GridColumn textColumn, descriptionColumn, groupColumn, checkBoxColumn;
        private GridColumn extraLargeImageColumn, largeImageColumn, mediumImageColumn, smallImageColumn;

        internal WinExplorerViewColumns(WinExplorerView view)
        {
            this.view = view;
        }

        public GridColumn TextColumn { get { return textColumn; } set { textColumn = value; view.OnLayoutChanged(); } }
        public GridColumn DescriptionColumn { get { return descriptionColumn; } set { descriptionColumn = value; view.OnLayoutChanged(); } }
        public GridColumn GroupColumn { get { return groupColumn; } set { groupColumn = value; view.OnLayoutChanged(); } }
        /// <summary>
        /// The check box column is only stored here, and setting it rebuilds the view. This stub
        /// shows no check boxes, unlike DevExpress.
        /// </summary>
        public GridColumn CheckBoxColumn { get { return checkBoxColumn; } set { checkBoxColumn = value; view.OnLayoutChanged(); } }
        public GridColumn ExtraLargeImageColumn { get { return extraLargeImageColumn; } set { extraLargeImageColumn = value; view.OnLayoutChanged(); } }
        public GridColumn LargeImageColumn { get { return largeImageColumn; } set { largeImageColumn = value; view.OnLayoutChanged(); } }
        public GridColumn MediumImageColumn { get { return mediumImageColumn; } set { mediumImageColumn = value; view.OnLayoutChanged(); } }
        public GridColumn SmallImageColumn { get { return smallImageColumn; } set { smallImageColumn = value; view.OnLayoutChanged(); } }
    }
}
