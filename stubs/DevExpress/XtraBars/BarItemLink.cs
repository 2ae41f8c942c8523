// Stand-in for DevExpress.XtraBars.BarItemLink (DevExpress is not served): one appearance of a bar item inside a bar, menu or ribbon group.
namespace DevExpress.XtraBars
{
    public class BarItemLink
    {
        private bool beginGroup;

        internal BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            this.beginGroup = beginGroup;
        }

        public BarItem Item { get; }

        /// <summary>Whether a separator is drawn before this link.</summary>
        internal bool BeginGroup
        {
            get { return beginGroup; }
            set
            {
                if (beginGroup == value) return;
                beginGroup = value;
                Host?.LinksChanged();
            }
        }

        internal IBarLinksHost Host { get; set; }
    }
}
