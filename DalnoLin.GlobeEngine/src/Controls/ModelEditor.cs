/*
 * Managed side of the model editor. It holds the native editor pointer and two subscription
 * records, and exposes synchronized ChangedEvent and EndEditingEvent, which the raise_ helpers
 * fire with args the caller supplies. StopEditing and both dispose paths call into native code.
 */
using NativeLayout;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace DalnoLin.Controls
{
    public partial class ModelEditor : IDisposable
    {
        private unsafe NativeRecord117* _changedSubscription;
        private unsafe NativeRecord117* _endEditingSubscription;

        /// <summary>
        /// Internal rather than private, so other types in the assembly can reach the native editor
        /// directly.
        /// </summary>
        internal unsafe txe.ModelEditor* _implModelEditor;

        /// <summary>
        /// Add and remove are synchronized per instance, as in GlobeManipulator.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event ModelChangedEventHandler ChangedEvent;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event ModelEndEditingEventHandler EndEditingEvent;

        private void Destroy()
        {
            ReleaseNative();
        }

        /// <summary>
        /// Stops editing on the instance returned by GetModelEditorInstance(false) rather than on
        /// _implModelEditor, so this call does not read this wrapper's pointer.
        /// </summary>
        public unsafe void StopEditing()
        {
            NativeModule.ModelEditorStopEditing(NativeModule.GetModelEditorInstance(false));
            GC.KeepAlive(this);
        }

        [SpecialName]
        protected void raise_ChangedEvent(ModelChangedEventArgs value0)
        {
            ModelChangedEventHandler changedEvent = this.ChangedEvent;
            if (changedEvent != null)
            {
                changedEvent(value0);
            }
        }

        [SpecialName]
        protected void raise_EndEditingEvent(ModelEndEditingEventArgs value0)
        {
            ModelEndEditingEventHandler endEditingEvent = this.EndEditingEvent;
            if (endEditingEvent != null)
            {
                endEditingEvent(value0);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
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
