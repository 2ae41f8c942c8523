/*
 * Owns one native txb.GSTifFileInfo that is allocated on NativeHeap and constructed in place.
 * GeoReferenceType, startCheck and getBandNum query it and fall back to NoData, false or -1 when
 * the pointer is null. ReleaseNative destructs and frees the object and nulls the field.
 */
using System;

namespace CalreRix.Engine
{
    public unsafe partial class PribeVikTifFileInfo: IDisposable
    {

        public PribeVikTifFileInfo()
        {
            // The byte count here must equal the one given to every NativeHeap.Delete of this
            // block.
            txb.GSTifFileInfo* memory = (txb.GSTifFileInfo*)NativeHeap.New(240UL);
            bool constructed = false;
            txb.GSTifFileInfo* info;
            try
            {
                if (memory != null)
                {
                    info = txb.GSTifFileInfo.Construct(memory);
                }
                else
                {
                    info = null;
                }
                constructed = true;
            }
            finally
            {
                // Reached with constructed false only when Construct threw, so the raw block is
                // freed rather than leaked.
                if (!constructed)
                {
                    NativeHeap.Delete(memory, 240UL);
                }
            }
            this._tifInfo = info;

            GC.KeepAlive(this);
        }


        private txb.GSTifFileInfo* _tifInfo;

        private void Destroy()
        {
            this.ReleaseNative();
        }

        private void ReleaseNative()
        {
            txb.GSTifFileInfo* info = this._tifInfo;
            if (info != null)
            {
                txb.GSTifFileInfo.Destruct(info);
                NativeHeap.Delete(info, 240UL);
            }

            // A null field turns later releases into no-ops and queries into their fallback
            // values.
            this._tifInfo = null;
        }

        public EnumGeoReferenceType GeoReferenceType
        {
            get
            {
                var info = this._tifInfo;
                if (info !=null)
                {
                    int t = this._tifInfo->GetGeoReferenceType();
                    GC.KeepAlive(this);
                    // The cast does not validate: a native value with no named member still
                    // becomes an EnumGeoReferenceType.
                    return (EnumGeoReferenceType)t;
                }
                GC.KeepAlive(this);
                return EnumGeoReferenceType.NoData;
            }
        }

       public bool startCheck()
       {
            if (_tifInfo != null)
            {

                // true only when the native check succeeds; false both for a failed check and for
                // no native object.
                if ((this._tifInfo->startCheck()))
                {
                    GC.KeepAlive(this);
                    return true;
                }
                return false;
            }
            return false;
       }

        public int getBandNum()
        {
            if (_tifInfo != null)
            {
                int t = this._tifInfo->getBandNum();
                GC.KeepAlive(this);
                return t;
            }
            // -1 means no native object.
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
