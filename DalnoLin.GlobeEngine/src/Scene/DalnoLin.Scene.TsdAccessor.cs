/*
 * TsdAccessor takes ownership of a native accessor pointer given to its internal constructor and
 * frees it in release. Dispose routes to release with either value of disposing, and release nulls
 * the field before freeing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
namespace DalnoLin.Scene
{
    /// <summary>TsdAccessor类定义了一个TXE3DTiles数据访问器</summary>
    public class TsdAccessor :IDisposable
    {
        private unsafe txe.TsdAccessor* _impl;

        /// <summary>
        /// Calls Module1.hqj on the pointer and then frees its 48 bytes.
        /// </summary>
        private unsafe void release()
        {
            var copy = _impl;
            if (copy != null) {
                _impl = null;
                Module1.hqj(copy);
                // _impl is nulled before deleting, so calling Dispose twice does not free the
                // memory again.
                Module1.delete((void*)copy, 48ul);
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// The wrapper frees ta when disposed, so the caller must not free it as well.
        /// </summary>
        internal unsafe TsdAccessor(txe.TsdAccessor* ta)
        {
            _impl = ta;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                release();
                return;
            }
            // Reached when disposing is false, so release runs in either case.
            release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }



}
