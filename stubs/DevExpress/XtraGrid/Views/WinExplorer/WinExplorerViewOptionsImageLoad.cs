// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewOptionsImageLoad (DevExpress is not served): image loading settings (kept; the stand-in loads images at once).
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewOptionsImageLoad
    {
        public bool AsyncLoad { get; set; }
        public bool CacheThumbnails { get; set; } = true;
    }
}
