// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCollection (DevExpress is not served): the in-place editor settings a grid or tree keeps.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (var item in items) Add(item);
        }
    }
}
