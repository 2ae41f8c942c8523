// Stand-in for DevExpress.Utils.ContextItemImageOptionsCollection (DevExpress is not served): the images of a context button by state.
namespace DevExpress.Utils
{
    public class ContextItemImageOptionsCollection
    {
        private readonly ImageOptions itemNormal = new ImageOptions();

        public ImageOptions ItemNormal { get { return itemNormal; } }
    }
}
