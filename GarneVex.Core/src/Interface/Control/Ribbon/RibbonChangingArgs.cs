using System;

namespace GarneVex.Core.Interface.Control.Ribbon
{
    /// <summary>
    /// Raised before the selected ribbon page changes.
    /// </summary>
    public class RibbonChangingArgs : EventArgs
    {
        public IRibbonPage CurrentPage { get; set; }

        public IRibbonPage TargetPage { get; set; }
    }
}
