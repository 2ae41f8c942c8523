using System;

namespace GarneVex.Core.Interface.Control.Ribbon
{
    /// <summary>
    /// Raised after the selected ribbon page has changed.
    /// </summary>
    public class RibbonChangedArgs : EventArgs
    {
        public IRibbonPage OldPage { get; set; }

        public IRibbonPage NewPage { get; set; }
    }
}
