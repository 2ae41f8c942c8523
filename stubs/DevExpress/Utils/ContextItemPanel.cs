// Stand-in for DevExpress.Utils.ContextItemPanel (DevExpress is not served): the panel of an item that holds a context button.
namespace DevExpress.Utils
{
    public enum ContextItemPanel
    {
        Item,
        Top,
        Center
    }
}
