/*
 * LayerGroup keeps managed delegates for layer-added and layer-removed notifications and raises
 * them through protected raise methods. It also holds two native subscription pointers and a
 * GCHandle for the layer events. Dispose unsubscribes the layer events first and then passes
 * control to the base Layer disposal.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
namespace DalnoLin.Scene
{
    /// <summary>图层组</summary>
    ///<remarks>图层组是由一系列的图层组成，是图层的容器，可以分别获取添加和移去图层</remarks>
    unsafe public partial class LayerGroup : Layer
    {
        private protected NativeLayout.NativeRecord117* _layerAddedSubscription;
        private protected NativeLayout.NativeRecord117* _layerRemovedSubscription;
        private protected GCHandle _layersEventGcHandle;

        public event LayerAddedEventHandler LayerAddedEvent
        {
            // Synchronized accessors lock on this instance, so concurrent add and remove calls
            // cannot lose a combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
            _LayerAddedEvent = (LayerAddedEventHandler)System.Delegate.Combine(_LayerAddedEvent, value);
            GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
            _LayerAddedEvent = (LayerAddedEventHandler)System.Delegate.Remove(_LayerAddedEvent, value);
            GC.KeepAlive(this);
            }
        }
        [SpecialName]
        protected void raise_LayerAddedEvent(LayerAddedEventArgs value0)
        {
            // Copying to a local means a concurrent remove between the null check and the call
            // cannot leave a null to invoke; with no subscribers nothing happens.
            var handler = _LayerAddedEvent;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event LayerRemovedEventHandler LayerRemovedEvent
        {
            // Locked the same way as the LayerAddedEvent accessors.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
            _LayerRemovedEvent = (LayerRemovedEventHandler)System.Delegate.Combine(_LayerRemovedEvent, value);
            GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
            _LayerRemovedEvent = (LayerRemovedEventHandler)System.Delegate.Remove(_LayerRemovedEvent, value);
            GC.KeepAlive(this);
            }
        }
        [SpecialName]
        protected void raise_LayerRemovedEvent(LayerRemovedEventArgs value0)
        {
            // Same copy-then-check pattern as raise_LayerAddedEvent.
            var handler = _LayerRemovedEvent;
            if (handler != null)
            {
                handler(value0);
            }
        }

        private LayerAddedEventHandler _LayerAddedEvent;
        private LayerRemovedEventHandler _LayerRemovedEvent;
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With either value of disposing, unsubscribing runs first, and base.Dispose sits in a
            // finally so the base class is still disposed if unsubscribing throws.
            if (disposing)
            {
                try
                {
                    unsubscribeLayersAddEvents();
                }
                finally
                {
                    base.Dispose(disposing);
                }
                return;
            }
            try
            {   
                unsubscribeLayersAddEvents();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
