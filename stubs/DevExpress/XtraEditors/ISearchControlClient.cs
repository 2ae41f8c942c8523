// Stand-in for DevExpress.XtraEditors.ISearchControlClient (DevExpress is not served): a control a search box filters.
namespace DevExpress.XtraEditors
{
    public interface ISearchControlClient
    {
        /// <summary>Shows only what matches the text (everything for an empty text).</summary>
        void ApplyFindFilter(string filterText);
    }
}
