// Stand-in for DevExpress.Utils.ContextButton (DevExpress is not served): a context button with a caption and an image.
namespace DevExpress.Utils
{
    public class ContextButton : ContextItem
    {
        private readonly ContextItemImageOptionsCollection imageOptionsCollection = new ContextItemImageOptionsCollection();

        public string Caption { get; set; } = string.Empty;

        public ContextItemImageOptionsCollection ImageOptionsCollection { get { return imageOptionsCollection; } }
    }
}
