// Stand-in for DevExpress.XtraEditors.ImageLocation (DevExpress is not served): where a button's image sits.
namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        Default,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomCenter
    }
}
