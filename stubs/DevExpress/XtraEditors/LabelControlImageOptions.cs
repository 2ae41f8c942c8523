// Stand-in for DevExpress.XtraEditors.LabelControlImageOptions (DevExpress is not served): a label's image and its alignment.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class LabelControlImageOptions : ImageOptions
    {
        private ContentAlignment alignment = ContentAlignment.MiddleCenter;

        public ContentAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; OnChanged(); }
        }
    }
}
