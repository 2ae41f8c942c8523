/*
 * Wraps a native txb.GS3DGaussianTo3DTilesBuilder. The LOD setters forward to it only when the
 * pointer is non-null, GetLODScale reads the scale back, and StartBuild runs the native build.
 * Progress goes through a static event whose handler list every instance shares. Destroy and both
 * Dispose overloads release the builder through ReleaseNative.
 */
using System;
using System.Collections.Generic;
using CalreRix.Parameter;

namespace CalreRix.Engine
{
    public unsafe partial class PribeVikPlyTo3DTilesBuilder : IDisposable
    {

        public bool StartBuild()
        {
            if (this.m_plyTo3Dtiles == null)
            {
                // No native builder means nothing is built and false is returned.
                return false;
            }

            // Any nonzero native result becomes true.
            bool t = Convert.ToBoolean(m_plyTo3Dtiles->build());
            GC.KeepAlive(this);
            return t;
        }

        public void SetAutoBuildLOD(bool isAutoBuildLOD)
        {
            if (m_plyTo3Dtiles != null)
            {
                // The bool is passed directly, without the byte conversion the other builders use.
                m_plyTo3Dtiles->setAutoBuildLod(isAutoBuildLOD);
            }
            GC.KeepAlive(this);
        }

        public void SetLODScale(float fScale)
        {
            if (m_plyTo3Dtiles != null)
            {
                m_plyTo3Dtiles->setLodScale(fScale);
            }
            GC.KeepAlive(this);
        }

        public float GetLODScale()
        {
            if (m_plyTo3Dtiles != null)
            {
                float t = m_plyTo3Dtiles->getLodScale();
                GC.KeepAlive(this);
                return t;
            }
            GC.KeepAlive(this);
            // 0 is returned when there is no native builder, so callers cannot tell it apart from
            // a native scale of 0.
            return 0.0f;
        }

        private void Destroy()
        {
            this.ReleaseNative();
        }

        // C# NOTE: Unmanaged resource(s) to be explicitly released
        private unsafe txb.GS3DGaussianTo3DTilesBuilder* m_plyTo3Dtiles;

        private bool m_bEscape;
        private ulong m_eventID;

        // Setting it asks the build to stop.
        public bool Escape { get => m_bEscape; set => m_bEscape = value; }

        public UInt64 EventID => m_eventID;

        /// <summary>
        /// Static, so handlers added through any instance receive progress raised for all of them.
        /// </summary>
        protected static BIDGetProgressInfoEventHandler m_BIDGetProgressInfoEvent;

        public event BIDGetProgressInfoEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                {
                    m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler)Delegate.Combine(
                        m_BIDGetProgressInfoEvent, value);
                    GC.KeepAlive(this);
                }
            }


            remove
            {
                {
                    m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler)Delegate.Remove(
                        m_BIDGetProgressInfoEvent, value);
                    GC.KeepAlive(this);
                }              
            }
        }

        internal static void OnBIDGetProgressInfo(BIDGetProgressInfoEventArgs args)
        {
            if (m_BIDGetProgressInfoEvent != null)
            {
                // Handlers receive null as the sender.
                m_BIDGetProgressInfoEvent(null, args);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // disposing is not read; release is the same on every path.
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
