/*
 * Wraps a native point editor for managed callers. Each method and property fetches the native
 * editor through PointEditor_GetImpl(false), forwards the call, and then keeps the wrapper alive
 * until the native call has returned. The end-of-editing and geometry-change events keep their
 * handlers in managed delegate fields and are fired through the protected raise methods. All
 * teardown paths end in instance_finalize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DalnoLin.Data;

namespace DalnoLin.Controls
{
    public partial class PointEditor : IDisposable
    {
        /// <summary>
        /// All three native pointers start null. The members shown here reach the native editor
        /// through PointEditor_GetImpl(false) rather than reading _implPointEditor directly.
        /// </summary>
        private unsafe NativeLayout.NativeRecord117* _endEditingSubscription = null;
        private unsafe NativeLayout.NativeRecord117* _geometryChangedSubscription = null;
        internal unsafe txe.PointEditor* _implPointEditor = null;
        private void instance_destruct()
        {
            instance_finalize();
        }
        public void StopEditing(bool discard)
        {
            unsafe
            {
                // The discard flag is passed through unchanged, while the third native argument is
                // always false from this wrapper.
                dalnolin.PointEditor_StopEditing_boolean_boolean_(dalnolin.PointEditor_GetImpl(false), discard, false);
            }
            // Keeps the wrapper reachable until the native call returns, so garbage collection
            // cannot reclaim it part way through. Every accessor below follows the same pattern.
            GC.KeepAlive(this);
        }
        public void ResetStyle()
        {
            unsafe
            {
                dalnolin.PointEditor_ResetStyle(dalnolin.PointEditor_GetImpl(false));
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// MovingEnabled
        /// </summary>
        public bool MovingEnabled
        {
            get
            {
                unsafe
                {
                    // The result is captured before KeepAlive, so the object stays reachable for
                    // the whole native call, and is then returned unchanged.
                    var result = dalnolin.PointEditor_MovingEnabled_get(dalnolin.PointEditor_GetImpl(false));
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.PointEditor_MovingEnabled_set(dalnolin.PointEditor_GetImpl(false), value);
                }
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// UseSnapping
        /// </summary>
        public bool UseSnapping
        {
            get
            {
                unsafe
                {
                    var result = dalnolin.PointEditor_UseSnapping_get(dalnolin.PointEditor_GetImpl(false));
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.PointEditor_UseSnapping_set(dalnolin.PointEditor_GetImpl(false), value);
                }
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Backing multicast delegate for the event. It is null when no handler is subscribed, and
        /// the raise method checks for that.
        /// </summary>
        private EndEditingEventHandler EndEditingEvent_local_handlers;
        public event EndEditingEventHandler EndEditingEvent
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // an update to the read-combine-write of the delegate field.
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
                // The field is copied to a local before the null check, so a remove on another
                // thread cannot null it between the check and the call. Handlers run in the order
                // they were added, and an exception from one skips the rest.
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
            // Both branches run the same instance_finalize, so explicit disposal and the finalizer
            // path do identical teardown.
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
            // This is reached only if Dispose(true) returns normally. After that point the
            // finalizer will not repeat the teardown.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
