// Stand-in for DevExpress.Data.ColumnSortOrder (DevExpress is not served): the sort order of a column.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
