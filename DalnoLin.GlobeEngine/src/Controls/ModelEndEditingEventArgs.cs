/*
 * Passes a layer to model end-of-editing handlers; the reference is stored once and only read
 * afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using DalnoLin.Scene;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class ModelEndEditingEventArgs : EventArgs
    {
        private Layer _layer;

        public ModelEndEditingEventArgs(Layer layer)
        {
            this._layer = layer;
        }

        public Layer Layer => this._layer;
    }
}
