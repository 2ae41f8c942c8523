/*
 * Names the layer that became ready; OnLayerReady passes the raising layer itself, and the
 * reference is only read after construction.
 */
using System;
using NativeLayout;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Scene
{
    public class LayerReadyEventArgs : EventArgs
    {
        private Layer _layer;
        public LayerReadyEventArgs(Layer layer)
        {
            this._layer = layer;
        }

        public Layer Layer
        {
            get
            {
                return this._layer;
            }
        }
    }
}
