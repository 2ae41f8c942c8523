// Stand-in for DevExpress.XtraBars.Navigation.AccordionContentContainer (DevExpress is not served): the panel an accordion item shows under its header while expanded.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public class AccordionContentContainer : Panel
    {
        public AccordionContentContainer()
        {
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AccordionContentContainerSizeMode SizeMode { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
        }
    }
}
