/*
 * Holds a native txb.GSPanoramaCoordTransform pointer; Destroy and both Dispose overloads release
 * it through ReleaseNative.
 */
using System;

namespace CalreRix.Engine
{
    public unsafe partial class PribeVikPanoramaCoordTransform : IDisposable
    {
        private txb.GSPanoramaCoordTransform* m_CoordTransform;
     
        private void Destroy()
        {
            this.ReleaseNative();
        }

        protected virtual void Dispose(bool disposing)
        {
            this.ReleaseNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            // Keeps the instance reachable until the release has finished.
            GC.KeepAlive(this);
        }
    }
}
