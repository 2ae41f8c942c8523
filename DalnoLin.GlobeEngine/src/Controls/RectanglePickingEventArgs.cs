/*
 * Carries the objects from a rectangle pick. The array is shared, not copied, so a handler that
 * changes its elements changes them for every holder.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using DalnoLin.Scene;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class RectanglePickingEventArgs : EventArgs
    {
        private PickObject[] _pickObjects;

        public RectanglePickingEventArgs(PickObject[] pickObjects)
        {
            this._pickObjects = pickObjects;
        }

        public PickObject[] PickObjects => this._pickObjects;
    }
}
