/*
 * Wraps a native rectangle editor. Its members obtain the native editor through
 * RectangleEditor_GetImpl(false), forward the call, and keep the wrapper reachable until the call
 * returns. End-of-editing and geometry-change handlers are stored in managed delegates, changed
 * under an instance lock, and fired by the protected raise methods. Every disposal path runs
 * instance_finalize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DalnoLin.Data;

namespace DalnoLin.Controls
{
    public partial class RectangleEditor : IDisposable
    {
        /// <summary>
        /// These native pointers start null, and the shown calls reach the native editor through
        /// RectangleEditor_GetImpl(false) instead.
        /// </summary>
        private unsafe NativeLayout.NativeRecord117* _endEditingSubscription = null;
        private unsafe NativeLayout.NativeRecord117* _geometryChangedSubscription = null;
        internal unsafe txe.RectangleEditor* _implRectangleEditor = null;
        private void instance_destruct()
        {
            instance_finalize();
        }
        public void StopEditing(bool discard)
        {
            unsafe
            {
                // The discard flag is forwarded unchanged, and the third native argument is fixed
                // at false.
                dalnolin.RectangleEditor_StopEditing_boolean_boolean_(dalnolin.RectangleEditor_GetImpl(false), discard, false);
            }
            // Keeps the wrapper alive until the native call completes, so collection cannot happen
            // mid-call.
            GC.KeepAlive(this);
        }
        /// <summary>
        /// EqualScale
        /// </summary>
        public bool EqualScale
        {
            get
            {
                unsafe
                {
                    // Each get is read from the native editor, and the set is written straight
                    // back to it. No managed copy is kept.
                    var result = dalnolin.RectangleEditor_EqualScale_get(dalnolin.RectangleEditor_GetImpl(false));
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.RectangleEditor_EqualScale_set(dalnolin.RectangleEditor_GetImpl(false), value);
                }
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Multicast delegate of end-editing subscribers. It is null when none are attached.
        /// </summary>
        private EndEditingEventHandler EndEditingEvent_local_handlers;
        public event EndEditingEventHandler EndEditingEvent
        {
            // Synchronized locks on this instance, so simultaneous add and remove calls cannot
            // overwrite each other's result.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                EndEditingEvent_local_handlers = (EndEditingEventHandler)Delegate.Combine(EndEditingEvent_local_handlers, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                EndEditingEvent_local_handlers = (EndEditingEventHandler)Delegate.Remove(EndEditingEvent_local_handlers, value);
                GC.KeepAlive(this);
            }
        }
        protected void raise_EndEditingEvent(EndEditingEventArgs value0)
        {
            unsafe
            {
                // The local snapshot keeps a concurrent unsubscribe from causing a null
                // invocation. Handlers run in the order they were added, and an exception stops
                // the rest.
                var _delegate = EndEditingEvent_local_handlers;
                if (! (_delegate is null))
                {
                    _delegate(value0);
                }
            }
        }
        private GeometryChangedEventHandler GeometryChangedEvent_local_handlers;
        public event GeometryChangedEventHandler GeometryChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                GeometryChangedEvent_local_handlers = (GeometryChangedEventHandler)Delegate.Combine(GeometryChangedEvent_local_handlers, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                GeometryChangedEvent_local_handlers = (GeometryChangedEventHandler)Delegate.Remove(GeometryChangedEvent_local_handlers, value);
                GC.KeepAlive(this);
            }
        }
        protected void raise_GeometryChangedEvent(GeometryChangedEventArgs value0)
        {
            unsafe
            {
                var _delegate = GeometryChangedEvent_local_handlers;
                if (! (_delegate is null))
                {
                    _delegate(value0);
                }
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool is_disposing)
        {
            // Both branches run instance_finalize, so the explicit and finalizer paths tear down
            // identically.
            if (is_disposing)
            {
                instance_finalize();
            }
            else
            {
                instance_finalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Executes only if Dispose(true) did not throw. It keeps the finalizer from tearing
            // down again.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
