// Stand-in for DevExpress.XtraBars.Navigation.ExpandStateChangingEventArgs (DevExpress is not served): an accordion element about to expand or collapse; Cancel keeps its state.
using System.ComponentModel;

namespace DevExpress.XtraBars.Navigation
{
    public class ExpandStateChangingEventArgs : CancelEventArgs
    {
        public ExpandStateChangingEventArgs(AccordionControlElement element, AccordionElementState newState)
        {
            Element = element;
            NewState = newState;
        }

        public AccordionControlElement Element { get; }

        public AccordionElementState NewState { get; }
    }
}
