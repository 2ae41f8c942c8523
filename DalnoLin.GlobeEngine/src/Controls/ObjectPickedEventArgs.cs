/*
 * Carries a single picked object to handlers; the constructor stores the reference unchecked, so
 * it may be null, and it is exposed read-only.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using DalnoLin.Scene;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class ObjectPickedEventArgs : EventArgs
    {
        private PickObject _pickObject;

        public ObjectPickedEventArgs(PickObject pickObject)
        {
            this._pickObject = pickObject;
        }

        public PickObject PickObject => this._pickObject;
    }
}
