/*
 * GeoPhotoCoordTransform owns an 8-byte native object created in its constructor and freed by
 * Dispose. DeleteResource calls into that object but leaves it allocated.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
namespace DalnoLin.Utility
{
    /// <summary>几何体通用类</summary>
    public partial class GeometryUtility
    {
    }

    /// <summary>地理，图片，影像坐标的坐标转换</summary>
    public unsafe class GeoPhotoCoordTransform :IDisposable
    {      
        private txe.GeoPhotoCoordTransform* m_CoordTransform;

        public unsafe GeoPhotoCoordTransform()
        {
            // If Module1.@new returns null, huj is skipped and the wrapper holds a null pointer,
            // which the release and DeleteResource paths then ignore.
            var memory = (txe.GeoPhotoCoordTransform*)Module1.@new(8ul);
            txe.GeoPhotoCoordTransform* created = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    created = Module1.huj(memory);
                }
                constructed = true;
            } finally {
                // If huj throws, constructed stays false and the finally frees the 8 bytes before
                // the exception propagates.
                if (!constructed) {
                    Module1.delete((void*)memory, 8ul);
                }
            }
            m_CoordTransform = created;
            GC.KeepAlive(this);
        }

        private unsafe void release()
        {
            delete_GeoPhotoCoordTransform();
        }

        private unsafe void delete_GeoPhotoCoordTransform()
        {
            var copy = m_CoordTransform;
            if (copy != null) {
                var current =copy;
                // Module1.huk runs before the memory is freed, and the field is nulled afterwards
                // so a repeat call does nothing.
                Module1.huk(current);
                Module1.delete((void*)current, 8ul);
                m_CoordTransform = null;
            }
        }


        /// <summary>DeleteResource</summary>
        public unsafe void DeleteResource()
        {
            var copy = m_CoordTransform;
            if (copy !=null) {
                // The pointer stays set afterwards, so Dispose still frees the object later.
                Module1.huq(copy);
            }

            GC.KeepAlive(this);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches free the native object, so it is released whatever disposing says.
            if (disposing) {
                delete_GeoPhotoCoordTransform();
            }
            else
            {
                delete_GeoPhotoCoordTransform();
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
