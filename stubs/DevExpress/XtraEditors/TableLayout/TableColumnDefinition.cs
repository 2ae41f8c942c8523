// Stand-in for DevExpress.XtraEditors.TableLayout.TableColumnDefinition (DevExpress is not served): a column of an item template.
namespace DevExpress.XtraEditors.TableLayout
{
    public class TableColumnDefinition
    {
    }
}
