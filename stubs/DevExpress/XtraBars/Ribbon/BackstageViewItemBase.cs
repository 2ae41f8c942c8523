// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewItemBase (DevExpress is not served): an entry of a backstage view's left-hand list (tab, button or separator).
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewItemBase : Component
    {
        private string caption;
        private Image glyph;
        private bool visible = true;
        private bool enabled = true;

        public string Caption
        {
            get { return caption; }
            set { caption = value; Changed(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        public string Name { get; set; }

        public SuperToolTip SuperTip { get; set; }

        internal BackstageViewControl Backstage { get; set; }

        private void Changed()
        {
            Backstage?.RebuildItems();
        }
    }
}
