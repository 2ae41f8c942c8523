// Stand-in for DevExpress.XtraBars.Navigation.AccordionControlElement (DevExpress is not served): a group or item of an accordion; an expanded item shows its content container, an expanded group its elements.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public class AccordionControlElement
    {
        private bool expanded;
        private bool headerVisible = true;
        private string text;
        private AccordionContentContainer contentContainer;

        public AccordionControlElement()
        {
            Elements.Changed += (s, e) => OnChanged();
        }

        internal event EventHandler Changed;

        public AccordionControlElementCollection Elements { get; } = new AccordionControlElementCollection();

        public string Name { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; OnChanged(); }
        }

        public bool HeaderVisible
        {
            get { return headerVisible; }
            set { headerVisible = value; OnChanged(); }
        }

        public ElementStyle Style { get; set; }

        public AccordionContentContainer ContentContainer
        {
            get { return contentContainer; }
            set { contentContainer = value; OnChanged(); }
        }

        public ContextItemCollection ContextButtons { get; } = new ContextItemCollection();

        public AccordionElementAppearances Appearance { get; } = new AccordionElementAppearances();

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
