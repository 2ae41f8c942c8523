// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyleOptions (DevExpress is not served): image size and spacing of one item style.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewStyleOptions
    {
        private Size imageSize;
        internal event EventHandler Changed;

        internal WinExplorerViewStyleOptions(Size defaultImageSize)
        {
            imageSize = defaultImageSize;
        }

        public Size ImageSize { get { return imageSize; } set { imageSize = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Padding ContentMargins { get; set; }
        public int HorizontalIndent { get; set; } = -1;
        public int VerticalIndent { get; set; } = -1;
        public int ItemWidth { get; set; } = -1;
    }
}
