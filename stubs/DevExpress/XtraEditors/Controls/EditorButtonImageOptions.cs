// Stand-in for DevExpress.XtraEditors.Controls.EditorButtonImageOptions (DevExpress is not served): the image of an editor button.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonImageOptions : ImageOptions
    {
    }
}
