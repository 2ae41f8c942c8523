/*
 * Describes one keyboard binding: a key code plus Control and Shift flags, and a handler that
 * takes PreviewKeyDown event arguments.
 */
using System;
using System.Windows.Forms;

namespace GarneVex.Core.Scene
{
    public class KeyAction
    {
        public KeyAction()
        {
            // Key gets a new GUID string, so each binding has a distinct identifier; both
            // modifiers start off.
            this.Key = Guid.NewGuid().ToString();
            this.Control = false;
            this.Shift = false;
        }

        public string Key
        {
            get;set;
        }

        public bool Control
        {
            get; set;
        }

        public bool Shift
        {
            get; set;
        }

        public Keys KeyCode
        {
            get; set;
        }
        public Action<PreviewKeyDownEventArgs> Action
        {
            get; set;
        }
    }
}
