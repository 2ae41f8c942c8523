// Stand-in for DevExpress.XtraBars.LinksInfo (DevExpress is not served): designer link descriptions; each one added becomes a link of the owner at once.
namespace DevExpress.XtraBars
{
    public class LinksInfo
    {
        private readonly BarItemLinkCollection links;

        internal LinksInfo(BarItemLinkCollection links)
        {
            this.links = links;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (var info in infos)
            {
                if (info?.Item != null)
                    links.Add(info.Item, info.BeginGroup);
            }
        }
    }
}
