// Stand-in for DevExpress.Utils.ContextItemVisibility (DevExpress is not served): when a context button is shown.
namespace DevExpress.Utils
{
    public enum ContextItemVisibility
    {
        Auto,
        Visible,
        Hidden,
        OnItemOver
    }
}
