/*
 * Exposes a native compass. Show reads and writes its visibility flag through NativeModule on
 * _impl. OnMouseMove, called from inside the assembly, turns an x/y pair into
 * CompassMouseMoveEventArgs and raises MouseMoveEvent to managed subscribers. Both dispose paths
 * end in ReleaseNative.
 */
using System;
using NativeLayout;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;
using txe;

namespace DalnoLin.Controls
{
    public partial class Compass : IDisposable
    {
        private unsafe txe.Compass* _impl;
        private unsafe NativeRecord117* _mouseMoveSubscription;

        //观察者类型声明委托类型
        public event CompassMouseMoveEventHandler MouseMoveEvent;

        //外部类调用类型中的观察者广播回调函数
        internal void OnMouseMove(int x, int y)
        {
            // The handler list is copied to a local first, so an unsubscribe on another thread
            // between the null check and the call cannot leave it null. The args object is built
            // even when nobody listens.
            CompassMouseMoveEventHandler mouseMoveEvent = this.MouseMoveEvent;
            CompassMouseMoveEventArgs e = new CompassMouseMoveEventArgs(x, y);

            if (mouseMoveEvent != null)
            {
                mouseMoveEvent(e);
            }
        }

        private void Destroy()
        {
            ReleaseNative();
        }

        public unsafe bool Show
        {
            // In both accessors the bool crosses the native boundary as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = NativeModule.CompassGetShow(_impl);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                NativeModule.CompassSetShow(_impl, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Does the same raise as OnMouseMove, but with args the caller has already built.
        /// </summary>
        [SpecialName]
        protected void raise_MouseMoveEvent(CompassMouseMoveEventArgs value0)
        {
            CompassMouseMoveEventHandler mouseMoveEvent = this.MouseMoveEvent;
            if (mouseMoveEvent != null)
            {
                mouseMoveEvent(value0);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches release the same native object; the disposing flag changes nothing
            // about what is freed.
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
