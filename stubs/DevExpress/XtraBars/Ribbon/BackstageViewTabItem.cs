// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewTabItem (DevExpress is not served): a backstage entry that shows its content control when selected.
namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewTabItem : BackstageViewItemBase
    {
        private BackstageViewClientControl contentControl;

        public BackstageViewClientControl ContentControl
        {
            get { return contentControl; }
            set
            {
                contentControl = value;
                Backstage?.ShowSelectedContent();
            }
        }
    }
}
