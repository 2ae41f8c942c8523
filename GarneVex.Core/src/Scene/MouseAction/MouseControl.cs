/*
 * Defines the contract for a mouse tool bound to a scene control, plus event kinds and image
 * positions. A tool starts with Set, taking optional finish and over callbacks, and stops with
 * Cancel.
 */
using System;
using System.Windows.Forms;

namespace GarneVex.Core.Scene.MouseAction
{
    public enum EventType
    {
        ObjectPickedEvent = 0,
        EndEditEvent = 1,
        Edit = 2
    }
    public interface IMouse
    {
        EnumMouseAction MouseAction { get; }

        void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null);

        void Cancel();
        void SetCursor();
    }

    public enum ImagePosition
    {
        BottomLeft = 0,
        BottomRight = 1,
        TopRight = 2,
        TopLeft = 3,
        Center = 4
    }
}
