// Stand-in for DevExpress.XtraEditors.TableLayout.TemplatedItemElement (DevExpress is not served): an element of an item template showing a field of the row.
namespace DevExpress.XtraEditors.TableLayout
{
    public class TemplatedItemElement
    {
        private readonly TemplatedItemElementImageOptions imageOptions = new TemplatedItemElementImageOptions();

        public string FieldName { get; set; } = string.Empty;

        public string Text { get; set; } = string.Empty;

        public TileItemContentAlignment TextAlignment { get; set; }

        public TemplatedItemElementImageOptions ImageOptions { get { return imageOptions; } }
    }
}
