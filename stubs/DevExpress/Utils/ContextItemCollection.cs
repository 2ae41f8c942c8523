// Stand-in for DevExpress.Utils.ContextItemCollection (DevExpress is not served): the context buttons of a view.
using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    public class ContextItemCollection : Collection<ContextItem>
    {
    }
}
