/*
 * Wraps a native txb.GSPointsTo3DTilesModelBuilder. MaxLevel, MinLevel and LOD send each new value
 * to the native builder and keep a managed copy for their getters, SetTextureLength forwards
 * directly, and Build runs the native build. Each setter is skipped entirely when the pointer is
 * null. Progress is raised through a static event shared by all instances, and Destroy and both
 * Dispose overloads release through ReleaseNative.
 */
using System;
using System.Collections.Generic;
using CalreRix.Parameter;

namespace CalreRix.Engine
{
    public unsafe partial class PribeVikPointsTo3DTilesModelBuilder : IDisposable
    {
        private void Destroy()
        {
            this.ReleaseNative();
        }

        public void SetTextureLength(double length)
        {
            if (m_pBuilder != null)
            {
                m_pBuilder->setTextureLength(length);
            }
            GC.KeepAlive(this);
        }

        public int MaxLevel
        {
            get => m_maxLevel;
            // The cached field changes only after the native call, so the getter returns the last
            // value the native builder received; on a fresh instance with a null pointer, setting
            // MaxLevel to 5 still reads 0.
            set
            {
                if (m_pBuilder != null)
                {
                    m_pBuilder->setMaxLevel(value);
                    m_maxLevel = value;
                }
            }
        }

        public int MinLevel
        {
            get => m_minLevel;
            set
            {
                if (m_pBuilder!=null)
                {
                    m_pBuilder->setMinLevel(value);
                    m_minLevel = value;
                }
            }
        }

        public bool LOD
        {
            get => m_modelLod;

            set
            {
                if (m_pBuilder!=null)
                {
                    // true is sent as 1 and false as 0.
                    m_pBuilder->setLod(Convert.ToByte(value));
                    m_modelLod = value;
                }
            }
        }

        public bool Build()
        {
            if (this.m_pBuilder == null)
            {
                // False without a native builder, the same as a failed build.
                return false;
            }

            bool t = Convert.ToBoolean(m_pBuilder->build());
            GC.KeepAlive(this);
            return t;
        }

        // C# NOTE: Unmanaged resource(s) to be explicitly released
        private unsafe txb.GSPointsTo3DTilesModelBuilder* m_pBuilder;

        private bool m_bEscape;
        private ulong m_eventID;

        /// <summary>
        /// These start at 0 and false until a setter succeeds.
        /// </summary>
        private int m_maxLevel;
        private int m_minLevel;
        private bool m_modelLod;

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
                    // Delegate.Remove leaves the list as it is if the handler was never added.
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
                // null is passed as the sender because the list belongs to the class, not to an
                // instance.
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
