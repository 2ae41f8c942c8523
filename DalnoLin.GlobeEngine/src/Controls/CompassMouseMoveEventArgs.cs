/*
 * Immutable x/y pair handed to MouseMoveEvent handlers; the constructor sets both values once,
 * with no range check, and they are only read afterwards.
 */
using NativeLayout;
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class CompassMouseMoveEventArgs : EventArgs
    {
        private int _x;
        private int _y;

        public CompassMouseMoveEventArgs(int x, int y)
        {
            this._x = x;
            this._y = y;
        }

        public int X => this._x;

        public int Y => this._y;
    }
}
