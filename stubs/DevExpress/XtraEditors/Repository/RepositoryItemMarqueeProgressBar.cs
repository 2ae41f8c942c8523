// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar (DevExpress is not served): marquee progress bar settings.
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        private bool stopped;

        public bool Stopped
        {
            get { return stopped; }
            set { stopped = value; OnPropertiesChanged(); }
        }

        public ProgressAnimationMode ProgressAnimationMode { get; set; }
    }
}
