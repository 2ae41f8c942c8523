/*
 * Wraps a native polyline editor. Each property and method asks PolylineEditor_GetImpl(false) for
 * the native editor and forwards the call. GC.KeepAlive then keeps the wrapper reachable until the
 * native side returns. Two events, end of editing and geometry change, hold their handlers in
 * managed delegates that are updated under an instance lock and fired by the protected raise
 * methods. instance_finalize is the single teardown step behind every disposal path.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DalnoLin.Data;

namespace DalnoLin.Controls
{
    public partial class PolylineEditor : IDisposable
    {
        /// <summary>
        /// These pointers start null. The shown members use PolylineEditor_GetImpl(false) rather
        /// than reading _implPolylineEditor.
        /// </summary>
        private unsafe NativeLayout.NativeRecord117* _endEditingSubscription = null;
        private unsafe NativeLayout.NativeRecord117* _geometryChangedSubscription = null;
        internal unsafe txe.PolylineEditor* _implPolylineEditor = null;
        private void instance_destruct()
        {
            instance_finalize();
        }
        /// <summary>
        /// AddPointEnabled
        /// </summary>
        public bool AddPointEnabled
        {
            // Write-only: there is no getter, so the enabled state lives only on the native side.
            // DeletePointEnabled is the same.
            set
            {
                unsafe
                {
                    dalnolin.PolylineEditor_AddPointEnabled_set(dalnolin.PolylineEditor_GetImpl(false), value);
                }
                // Prevents collection of the wrapper until the native setter has finished.
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// DeletePointEnabled
        /// </summary>
        public bool DeletePointEnabled
        {
            set
            {
                unsafe
                {
                    dalnolin.PolylineEditor_DeletePointEnabled_set(dalnolin.PolylineEditor_GetImpl(false), value);
                }
                GC.KeepAlive(this);
            }
        }
        public void StopEditing(bool discard)
        {
            unsafe
            {
                // discard passes straight through, and the trailing native argument is always
                // false from this method.
                dalnolin.PolylineEditor_StopEditing_boolean_boolean_(dalnolin.PolylineEditor_GetImpl(false), discard, false);
            }
            GC.KeepAlive(this);
        }
        public void ResetStyle()
        {
            unsafe
            {
                dalnolin.PolylineEditor_ResetStyle(dalnolin.PolylineEditor_GetImpl(false));
            }
            GC.KeepAlive(this);
        }
        public void Undo()
        {
            unsafe
            {
                // No result is returned, so whether an edit was reverted cannot be observed here.
                dalnolin.PolylineEditor_Undo(dalnolin.PolylineEditor_GetImpl(false));
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// MiddlePointVisible
        /// </summary>
        public bool MiddlePointVisible
        {
            get
            {
                unsafe
                {
                    // Each get queries the native editor afresh, and no value is cached in managed
                    // fields.
                    var result = dalnolin.PolylineEditor_MiddlePointVisible_get(dalnolin.PolylineEditor_GetImpl(false));
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.PolylineEditor_MiddlePointVisible_set(dalnolin.PolylineEditor_GetImpl(false), value);
                }
                GC.KeepAlive(this);
            }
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
                    var result = dalnolin.PolylineEditor_MovingEnabled_get(dalnolin.PolylineEditor_GetImpl(false));
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.PolylineEditor_MovingEnabled_set(dalnolin.PolylineEditor_GetImpl(false), value);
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
                    var result = dalnolin.PolylineEditor_UseSnapping_get(dalnolin.PolylineEditor_GetImpl(false));
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.PolylineEditor_UseSnapping_set(dalnolin.PolylineEditor_GetImpl(false), value);
                }
                GC.KeepAlive(this);
            }
        }
        public void DeleteSelectedVertex(int vertexIndex)
        {
            // The int is widened to long and then truncated to UInt32 without an overflow check.
            // For example, 5 stays 5, but -2 wraps to 4294967294 before it reaches the native
            // function.
            long _p_vertexIndex = (long)vertexIndex;
            unsafe
            {
                dalnolin.PolylineEditor_DeleteSelectedVertex_long_(dalnolin.PolylineEditor_GetImpl(false), (System.UInt32)_p_vertexIndex);
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Holds the end-editing subscribers as one multicast delegate, or null if none are
        /// attached.
        /// </summary>
        private EndEditingEventHandler EndEditingEvent_local_handlers;
        public event EndEditingEventHandler EndEditingEvent
        {
            // The instance lock from Synchronized serialises the read-combine-write on the
            // delegate field, so parallel subscriptions are not lost.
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
                // The local copy protects against an unsubscribe racing between the null test and
                // the call. When the field is null, the method does nothing.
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
                // The same pattern is used here: handlers fire in the order they were added, and
                // one that throws prevents the later ones from running.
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
            // Both branches call instance_finalize, so Dispose and the finalizer perform the same
            // teardown.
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
            // Reached only when Dispose(true) returns normally. It then tells the runtime not to
            // finalize this object later.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
