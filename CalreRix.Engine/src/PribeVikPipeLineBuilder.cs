/*
 * Wraps a native txb.GSPipeLineBuilder. Each Set method forwards its value to the native builder
 * only when the pointer is non-null and otherwise does nothing, and StartBuild runs the native
 * build and turns its result into a bool. Progress is reported through a static event, so the
 * handler list is shared by every instance, and OnBIDGetProgressInfo raises it. Destroy and both
 * Dispose overloads release the native builder through ReleaseNative.
 */
using System;
using System.Collections.Generic;
using CalreRix.Parameter;

namespace CalreRix.Engine
{
    public unsafe partial class PribeVikPipeLineBuilder : IDisposable
    {
        private void Destroy()
        {
            this.ReleaseNative();
        }

        /// <summary>
        /// Both levels go to the native builder unchanged; no order between minLevel and maxLevel
        /// is checked here.
        /// </summary>
        public void SetLevel(int minLevel, int maxLevel)
        {
            if (m_pPipeLineBuilder != null)
            {
                m_pPipeLineBuilder->setLevel(minLevel, maxLevel);
            }
            GC.KeepAlive(this);
        }

        public void SetPipeLineRadius(double radius)
        {
            if (m_pPipeLineBuilder != null)
            {
                m_pPipeLineBuilder->setPipeLineRadius(radius);
            }
            GC.KeepAlive(this);
        }

        public void SetPipeLineSlice(int slice)
        {
            if (m_pPipeLineBuilder!= null)
            {
                m_pPipeLineBuilder->setPipeLineSlice(slice);
            }
            GC.KeepAlive(this);
        }

        public void SetRemoveNearPoints(bool value)
        {
            if (m_pPipeLineBuilder != null)
            {
                // The native setter takes a byte, so true becomes 1 and false becomes 0.
                m_pPipeLineBuilder->setRemoveNearPoints(Convert.ToByte(value));
            }
            GC.KeepAlive(this);
        }

        public bool StartBuild()
        {
            if (this.m_pPipeLineBuilder == null)
            {
                // Without a native builder false is returned, the same value a failed build gives.
                return false;
            }

            // Any nonzero native result becomes true.
            bool t = Convert.ToBoolean(m_pPipeLineBuilder->build());
            GC.KeepAlive(this);
            return t;
        }

        // C# NOTE: Unmanaged resource(s) to be explicitly released
        private unsafe txb.GSPipeLineBuilder* m_pPipeLineBuilder;

        private bool m_bEscape;
        private ulong m_eventID;

        public bool Escape => m_bEscape;

        public UInt64 EventID => m_eventID;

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
                    // Removing a handler that was never added leaves the list unchanged.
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
                // The sender is null, since the static list has no instance to report.
                m_BIDGetProgressInfoEvent(null, args);
            }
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
