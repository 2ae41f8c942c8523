/*
 * Event arguments that carry one layer handle to the subscribers of an event.
 */
using System;

namespace DalnoLin.Core
{
    public class AfterCreateHandleArgs : EventArgs
    {
        public ILayerHandle layerHandle { get; set; }
    }
}
