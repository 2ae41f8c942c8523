// Stand-in for DevExpress.XtraBars.LinkPersistInfo (DevExpress is not served): a designer's description of one link (item and separator flag).
namespace DevExpress.XtraBars
{
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        internal BarItem Item { get; }

        internal bool BeginGroup { get; }
    }
}
