/*
 * Owns one native txb.GSPlyFileInfo. The constructor allocates it on NativeHeap and constructs it
 * in place, GetEPSG reads from it, and ReleaseNative destructs and frees it. GetEPSG and
 * ReleaseNative check for a null pointer, which covers both a failed allocation and an already
 * released object.
 */
using System;

namespace CalreRix.Engine
{
    public unsafe partial class PribeVikPlyDataInfo : IDisposable
    {

        public PribeVikPlyDataInfo()
        {
            this._plyPointRender = null;
            // The same byte count must be passed to every NativeHeap.Delete of this block.
            txb.GSPlyFileInfo* memory = (txb.GSPlyFileInfo*)NativeHeap.New(152UL);
            bool constructed = false;
            txb.GSPlyFileInfo* info;
            try
            {
                if (memory != null)
                {
                    info = txb.GSPlyFileInfo.Construct(memory);
                }
                else
                {
                    info = null;
                }
                constructed = true;
            }
            finally
            {
                // constructed stays false only if Construct throws; the raw block is then freed so
                // it does not leak.
                if (!constructed)
                {
                    NativeHeap.Delete(memory, 152UL);
                }
            }
            this._plyPointRender = info;

            GC.KeepAlive(this);
        }

        private txb.GSPlyFileInfo* _plyPointRender;

        private void Destroy()
        {
            this.ReleaseNative();
        }

        private void ReleaseNative()
        {
            txb.GSPlyFileInfo* info = this._plyPointRender;
            if (info != null)
            {
                txb.GSPlyFileInfo.Destruct(info);
                NativeHeap.Delete(info, 152UL);
            }

            // Nulling the field turns a second release into a no-op instead of a double free.
            this._plyPointRender = null;
        }

        public int GetEPSG()
        {
            var info = this._plyPointRender;
            if(info != null)
            {
               int t = this._plyPointRender->getEPSG();
               GC.KeepAlive(this);
               return t;
            }
            GC.KeepAlive(this);
            // -1 signals that no native object exists.
            return -1;
        }

        protected virtual void Dispose(bool disposing)
        {
            this.ReleaseNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

      
    }
}
