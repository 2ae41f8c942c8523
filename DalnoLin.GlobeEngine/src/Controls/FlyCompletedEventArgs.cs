/*
 * Holds the fly id passed to GlobeManipulator.OnFlyCompleted; it is set once in the constructor
 * and only read afterwards.
 */
using NativeLayout;
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class FlyCompletedEventArgs : EventArgs
    {
        private int _flyId;

        public FlyCompletedEventArgs(int flyId)
        {
            this._flyId = flyId;
        }

        public int FlyID
        {
            get
            {
                return this._flyId;
            }
        }
    }
}
