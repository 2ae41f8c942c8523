// Stand-in for the row description of a DevExpress WinExplorerView item (DevExpress is not served): the row handle and the row object.
namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo
{
    public class WinExplorerRowInfo
    {
        public WinExplorerRowInfo(int rowHandle, object rowKey)
        {
            RowHandle = rowHandle;
            RowKey = rowKey;
        }

        public int RowHandle { get; private set; }

        /// <summary>The row's object of the data source.</summary>
        public object RowKey { get; private set; }
    }
}
