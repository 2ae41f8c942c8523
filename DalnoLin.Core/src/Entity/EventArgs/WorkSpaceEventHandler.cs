/*
 * Declares the handler signature for workspace events that carry a WorkSpaceEventArgs.
 */
using System;

namespace DalnoLin.Core.Entity.EventArgs
{
    public delegate void WorkSpaceEventHandler(object sender, WorkSpaceEventArgs args);
}
