/*
 * A floating menu strip: its list of buttons and a conversion to IControl.
 */
using System.Collections.Generic;

namespace GarneVex.Core
{
    public interface IFloatMenuStrip
    {
        IList<IControl> MenuButtons { get; }
        IControl ConvertToControl();
    }
}
