/*
 * Hands the new viewpoint to ViewpointChangedEvent handlers; it is the same object given to the
 * constructor, not a copy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using DalnoLin.Data;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class ViewpointChangedEventArgs : EventArgs
    {
        private Viewpoint _vp;

        public ViewpointChangedEventArgs(Viewpoint vp)
        {
            this._vp = vp;
        }

        public Viewpoint Viewpoint => this._vp;
    }
}
