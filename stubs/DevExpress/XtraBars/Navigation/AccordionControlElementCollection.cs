// Stand-in for DevExpress.XtraBars.Navigation.AccordionControlElementCollection (DevExpress is not served): the elements of an accordion or of an accordion group.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Navigation
{
    public class AccordionControlElementCollection : Collection<AccordionControlElement>
    {
        internal event EventHandler Changed;

        public void AddRange(AccordionControlElement[] elements)
        {
            foreach (var element in elements)
                Add(element);
        }

        protected override void InsertItem(int index, AccordionControlElement item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
