/*
 * Ribbon page change events: one with RibbonChangingArgs and one with RibbonChangedArgs.
 */
using System;

namespace GarneVex.Core.Interface.Control.Ribbon
{
    public interface IRibbonControl 
    {
        event EventHandler<RibbonChangedArgs> RibbonPageChanged;
        event EventHandler<RibbonChangingArgs> RibbonPageChanging;
    }
}
