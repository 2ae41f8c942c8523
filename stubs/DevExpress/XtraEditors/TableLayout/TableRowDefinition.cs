// Stand-in for DevExpress.XtraEditors.TableLayout.TableRowDefinition (DevExpress is not served): a row of an item template.
namespace DevExpress.XtraEditors.TableLayout
{
    public class TableRowDefinition
    {
    }
}
