// Stand-in for DevExpress.XtraEditors.TableLayout.ItemTemplateBase (DevExpress is not served): a layout of elements that draws one list item.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.TableLayout
{
    public class ItemTemplateBase
    {
        private readonly Collection<TableColumnDefinition> columns = new Collection<TableColumnDefinition>();
        private readonly Collection<TableRowDefinition> rows = new Collection<TableRowDefinition>();
        private readonly Collection<TemplatedItemElement> elements = new Collection<TemplatedItemElement>();

        public string Name { get; set; } = string.Empty;

        public Collection<TableColumnDefinition> Columns { get { return columns; } }

        public Collection<TableRowDefinition> Rows { get { return rows; } }

        public Collection<TemplatedItemElement> Elements { get { return elements; } }
    }
}
