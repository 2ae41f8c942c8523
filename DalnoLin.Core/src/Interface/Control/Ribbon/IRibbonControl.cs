using System;

namespace DalnoLin.Core.Interface.Control.Ribbon
{
    /// <summary>
    /// Subscribers receive RibbonPageChanging before the switch completes and RibbonPageChanged
    /// after the new page is selected.
    /// </summary>
    public interface IRibbonControl
    {
        /// <summary>
        /// Event that is fired when the selected tab is changed.
        /// </summary>
        event EventHandler<RibbonChangedArgs> RibbonPageChanged;

        /// <summary>
        /// Event that is fired after the selected tab is changing but not yet changed.
        /// </summary>
        event EventHandler<RibbonChangingArgs> RibbonPageChanging;
    }
}
