/*
 * Abstract base for scene layers. It holds a native layer, a borrowed native layer record, a
 * subscription record and a GCHandle, all private protected so derived classes in this assembly
 * can use them. Readiness goes out through one static event shared by every layer and raised by
 * OnLayerReady, and disposal ends in ReleaseNative.
 */
using NativeLayout;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace DalnoLin.Scene
{
    public abstract partial class Layer : IDisposable
    {
        private protected unsafe Block16CG* _implLayer;

        private protected unsafe NativeRecord118* _borrowedLayer;

        private protected unsafe NativeRecord117* _layerReadySubscription;

        private protected GCHandle _readyGcHandle;

        //观察者类型声明委托，添加事件对象
        public static event LayerReadyEventHandler LayerReadyEvent;

        private void Destroy()
        {
            ReleaseNative();
        }

        internal void OnLayerReady()
        {
            // The event is static, so every Layer instance raises the same handler list; handlers
            // tell layers apart by the Layer in the args.
            LayerReadyEventHandler layerReadyEvent = Layer.LayerReadyEvent;
            LayerReadyEventArgs e = new LayerReadyEventArgs(this);

            if (layerReadyEvent != null)
            {
                layerReadyEvent(e);
            }

            // Keeps this layer reachable until the handlers have run.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Static like the event, so it can raise readiness for any layer from its args.
        /// </summary>
        [SpecialName]
        protected static void raise_LayerReadyEvent(LayerReadyEventArgs value0)
        {
            LayerReadyEventHandler layerReadyEvent = Layer.LayerReadyEvent;
            if (layerReadyEvent != null)
            {
                layerReadyEvent(value0);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
