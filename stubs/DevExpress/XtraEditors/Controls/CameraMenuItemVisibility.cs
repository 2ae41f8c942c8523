// Stand-in for DevExpress.XtraEditors.Controls.CameraMenuItemVisibility (DevExpress is not served): whether a picture editor's menu offers the camera.
namespace DevExpress.XtraEditors.Controls
{
    public enum CameraMenuItemVisibility
    {
        Auto,
        Never
    }
}
