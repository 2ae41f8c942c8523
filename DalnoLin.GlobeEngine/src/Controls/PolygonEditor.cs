/*
 * Wraps a native polygon editor. Each member obtains the native editor from
 * PolygonEditor_GetImpl(false) and forwards a flag, command or vertex index to the matching native
 * function. The wrapper is then kept reachable until that call finishes. End-of-editing and
 * geometry-change handlers live in managed delegate fields, are guarded by instance locks, and are
 * invoked through the protected raise methods. Disposal from either path runs instance_finalize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DalnoLin.Data;

namespace DalnoLin.Controls
{
    public partial class PolygonEditor : IDisposable
    {
        /// <summary>
        /// These native pointers start null. Calls in this class go through
        /// PolygonEditor_GetImpl(false) instead of dereferencing _implPolygonEditor here.
        /// </summary>
        private unsafe NativeLayout.NativeRecord117* _endEditingSubscription = null;
        private unsafe NativeLayout.NativeRecord117* _geometryChangedSubscription = null;
        internal unsafe txe.PolygonEditor* _implPolygonEditor = null;
        private void instance_destruct()
        {
            instance_finalize();
        }
        /// <summary>
        /// AddPointEnabled
        /// </summary>
        public bool AddPointEnabled
        {
            // This property is write-only, so the current setting cannot be read back through the
            // wrapper. DeletePointEnabled below behaves the same way.
            set
            {
                unsafe
                {
                    dalnolin.PolygonEditor_AddPointEnabled_set(dalnolin.PolygonEditor_GetImpl(false), value);
                }
                // Holds the wrapper alive until the native setter returns, so it cannot be
                // collected while its native state is in use.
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
                    dalnolin.PolygonEditor_DeletePointEnabled_set(dalnolin.PolygonEditor_GetImpl(false), value);
                }
                GC.KeepAlive(this);
            }
        }
        public void StopEditing(bool discard)
        {
            unsafe
            {
                // The caller's discard flag is forwarded as is, and the final native argument is
                // fixed at false.
                dalnolin.PolygonEditor_StopEditing_boolean_boolean_(dalnolin.PolygonEditor_GetImpl(false), discard, false);
            }
            GC.KeepAlive(this);
        }
        public void ResetStyle()
        {
            unsafe
            {
                dalnolin.PolygonEditor_ResetStyle(dalnolin.PolygonEditor_GetImpl(false));
            }
            GC.KeepAlive(this);
        }
        public void Undo()
        {
            unsafe
            {
                // Returns nothing, so the caller cannot tell from this call whether any step was
                // actually undone.
                dalnolin.PolygonEditor_Undo(dalnolin.PolygonEditor_GetImpl(false));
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
                    // The value is read from the native editor on every access. Nothing is cached
                    // on the managed side.
                    var result = dalnolin.PolygonEditor_MiddlePointVisible_get(dalnolin.PolygonEditor_GetImpl(false));
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.PolygonEditor_MiddlePointVisible_set(dalnolin.PolygonEditor_GetImpl(false), value);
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
                    var result = dalnolin.PolygonEditor_MovingEnabled_get(dalnolin.PolygonEditor_GetImpl(false));
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.PolygonEditor_MovingEnabled_set(dalnolin.PolygonEditor_GetImpl(false), value);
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
                    var result = dalnolin.PolygonEditor_UseSnapping_get(dalnolin.PolygonEditor_GetImpl(false));
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.PolygonEditor_UseSnapping_set(dalnolin.PolygonEditor_GetImpl(false), value);
                }
                GC.KeepAlive(this);
            }
        }
        public void DeleteSelectedVertex(int vertexIndex)
        {
            // The index is widened to long and then cast to UInt32 in an unchecked context, which
            // keeps only the low 32 bits. A non-negative index such as 3 arrives as 3, while -1
            // arrives as 4294967295.
            long _p_vertexIndex = (long)vertexIndex;
            unsafe
            {
                dalnolin.PolygonEditor_DeleteSelectedVertex_long_(dalnolin.PolygonEditor_GetImpl(false), (System.UInt32)_p_vertexIndex);
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Multicast delegate holding the end-editing subscribers. It is null when there are none.
        /// </summary>
        private EndEditingEventHandler EndEditingEvent_local_handlers;
        public event EndEditingEventHandler EndEditingEvent
        {
            // Synchronized takes a lock on this instance around the combine, so two threads
            // subscribing at once cannot drop a handler.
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
                // Taking a local snapshot means a concurrent unsubscribe cannot turn the delegate
                // null between the check and the invocation. With no subscribers, nothing runs.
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
                // The same snapshot pattern applies here. Handlers run in subscription order, and
                // an exception thrown by one stops the remaining ones.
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
            // Disposing and finalizing take the same route, because both branches call
            // instance_finalize.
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
            // Runs only after Dispose(true) completes without throwing. It stops the finalizer
            // from running the teardown a second time.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
