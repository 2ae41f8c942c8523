// Stand-in for DevExpress.XtraTab.PageAppearance (DevExpress is not served): the appearance of tab page headers (normal and selected).
using System;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class PageAppearance
    {
        internal event EventHandler Changed;

        public PageAppearance()
        {
            Header.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            HeaderActive.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        public AppearanceObject Header { get; } = new AppearanceObject();

        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
    }
}
