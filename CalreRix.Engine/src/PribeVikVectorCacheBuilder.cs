/*
 * Wraps a native txb.GSVectorCacheBuilder. Four setters pass the extrude height, the bottom height
 * and two flags to it when the pointer is non-null, and StartBuild runs the native build. A
 * missing native builder turns every setter into a no-op and makes StartBuild return false.
 * Progress reaches handlers through a static event shared by all instances, and Destroy and both
 * Dispose overloads release through ReleaseNative.
 */
using System;
using System.Collections.Generic;
using CalreRix.Parameter;

namespace CalreRix.Engine
{
    public unsafe partial class PribeVikVectorCacheBuilder : IDisposable
    {
        private void Destroy()
        {
            this.ReleaseNative();
        }

        public void SetExtrudeHeight(double height)
        {
            if (m_pVectorCacheBuilder != null)
            {
                // The value is forwarded as given; no range or sign check is made here.
                m_pVectorCacheBuilder->setExtrudeHeight(height);
            }
            GC.KeepAlive(this);
        }

        public void SetBottomHeight(double height)
        {
            if (m_pVectorCacheBuilder != null)
            {
                m_pVectorCacheBuilder->setBottomHeight(height);
            }
            GC.KeepAlive(this);
        }

        public void SetUseNormals(bool value)
        {
            if (m_pVectorCacheBuilder != null)
            {
                // Convert.ToByte maps true to 1 and false to 0 for the native byte parameter.
                m_pVectorCacheBuilder->setUseNormals(Convert.ToByte(value));
            }
            GC.KeepAlive(this);
        }

        public void SetCloseBottom(bool value)
        {
            if (m_pVectorCacheBuilder != null)
            {
                m_pVectorCacheBuilder->setCloseBottom(Convert.ToByte(value));
            }
            GC.KeepAlive(this);
        }

        public bool StartBuild()
        {
            if (this.m_pVectorCacheBuilder == null)
            {
                // False here means there is no native builder rather than a failed build, though
                // callers see the same value.
                return false;
            }

            // Any nonzero native result is reported as true.
            bool t = Convert.ToBoolean(m_pVectorCacheBuilder->build());
            GC.KeepAlive(this);
            return t;
        }

        // C# NOTE: Unmanaged resource(s) to be explicitly released
        private unsafe txb.GSVectorCacheBuilder* m_pVectorCacheBuilder;

        private bool m_bEscape;
        private ulong m_eventID;

        public bool Escape => m_bEscape;

        public UInt64 EventID => m_eventID;

        /// <summary>
        /// Static, so a handler added through one instance also receives progress for every other
        /// instance.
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
                    // Removing an unregistered handler leaves the list unchanged.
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
                // The sender argument is null.
                m_BIDGetProgressInfoEvent(null, args);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposing flag is not read.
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
