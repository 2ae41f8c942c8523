// Stand-in for DevExpress.XtraEditors.GroupCaptionImageOptions (DevExpress is not served): the image of a group box caption.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class GroupCaptionImageOptions : ImageOptions
    {
        private GroupElementLocation location;

        public GroupElementLocation Location
        {
            get { return location; }
            set { location = value; OnChanged(); }
        }
    }
}
