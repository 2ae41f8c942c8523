/*
 * Wraps a native txb.GSLCDConvertor. Convert runs the native conversion and reports success, and
 * the Escape getter reads the native builder's finished flag. Progress is raised through a static
 * event shared by every instance, and Destroy and both Dispose overloads release the converter
 * through ReleaseNative.
 */
using System;
using System.Collections.Generic;
using CalreRix.Parameter;

namespace CalreRix.Engine
{
    public unsafe partial class PribeVikVector2LCADBuilder : IDisposable
    {



        private void Destroy()
        {
            this.ReleaseNative();
        }

        // C# NOTE: Unmanaged resource(s) to be explicitly released
        private unsafe txb.GSLCDConvertor* m_pLCADConvertor;

        public bool Escape
        {
            get
            {
                // The converter is read through its txb.GSBuilderBase view; the getter reports the
                // native flag, not m_bEscapeRequested, so setting Escape need not change what it
                // returns.
                var t = ((txb.GSBuilderBase*)m_pLCADConvertor)->getIsFinised() != 0;
                GC.KeepAlive(this);
                return t;
            }
            // Asks the conversion to stop; the request is kept.
            set
            {
                this.m_bEscapeRequested = value;
            }
        }
        private bool m_bEscapeRequested;
        private String m_strErroInfo;
        private ulong m_eventID;

        public ulong EventID => m_eventID;

        public bool Convert()
        {
            var result = m_pLCADConvertor->convert();
            GC.KeepAlive(this);
            // Any nonzero native result counts as success.
            return result != 0;

        }

       
        /// <summary>
        /// One handler list serves the whole class.
        /// </summary>
        protected static BIDGetProgressInfoEventHandler m_BIDGetProgressInfoEvent;

        public event BIDGetProgressInfoEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler)Delegate.Combine(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }

            remove
            {
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler)Delegate.Remove(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }
       
        internal static void OnBIDGetProgressInfo(BIDGetProgressInfoEventArgs args)
        {
            if (m_BIDGetProgressInfoEvent != null)
            {
                // Handlers see null as the sender.
                m_BIDGetProgressInfoEvent(null, args);
            }
        }
       
        protected virtual void Dispose(bool disposing)
        {
            // disposing is ignored; both paths release the converter.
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
