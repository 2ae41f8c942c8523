// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewButtonItem (DevExpress is not served): a backstage entry that acts as a command button.
namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewButtonItem : BackstageViewItemBase
    {
        /// <summary>Whether pressing the button closes the backstage view.</summary>
        public bool CloseBackstageViewOnClick { get; set; } = true;
    }
}
