// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewManager (DevExpress is not served): links a backstage view to its form (kept; the ribbon's application button opens the view).
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewManager : Component
    {
        public BackstageViewControl BackstageView { get; set; }
    }
}
