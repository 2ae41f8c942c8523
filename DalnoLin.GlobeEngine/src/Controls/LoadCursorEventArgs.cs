/*
 * Carries the cursor action of a load-cursor request to handlers; the constructor sets it once and
 * it is exposed read-only.
 */
using System;
using NativeLayout;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class LoadCursorEventArgs : EventArgs
    {
        private CursorAction _cursorAction;

        public LoadCursorEventArgs(CursorAction cursorAction)
        {
            this._cursorAction = cursorAction;
        }

        public CursorAction CursorAction => this._cursorAction;
    }
}
