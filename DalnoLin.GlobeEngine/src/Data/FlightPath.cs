/*
 * Abstract wrapper over a native flight path that reports back through two managed events.
 * OnFlightCompleted and OnFlightProgress, called from inside the assembly, build args and raise
 * FlightCompletedEvent or FlightProgressEvent. The raise_ helpers do the same with args the caller
 * builds. The native pointer and two subscription records are released through ReleaseNative on
 * either dispose path.
 */
using NativeLayout;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using txe;

namespace DalnoLin.Data
{
    /// <summary>
    /// Represent a flight path.
    /// </summary>
    public abstract partial class FlightPath : IDisposable
    {
        private unsafe Block16BY* _implFlightPath;
        private unsafe NativeRecord117* _flightCompletedSubscription;
        private unsafe NativeRecord117* _flightProgressSubscription;

        /// <summary>
        /// Occurs when the flight path complete.
        /// </summary>
        public event FlightCompletedEventHandler FlightCompletedEvent;

        /// <summary>
        /// Occurs when route update progress.
        /// </summary>
        public event ProgressEventHandler FlightProgressEvent;

        private void Destroy()
        {
            ReleaseNative();
        }
        /// <summary>
        /// The args carry this path itself, so a handler shared by several paths can tell which one
        /// finished.
        /// </summary>
        internal void OnFlightCompleted()
        {
            // The handler list is copied first, so a concurrent unsubscribe cannot null it between
            // the check and the call.
            FlightCompletedEventHandler flightCompletedEvent = this.FlightCompletedEvent;
            FlightCompletedEventArgs e = new FlightCompletedEventArgs(this);

            if (flightCompletedEvent != null)
            {
                flightCompletedEvent(e);
            }
        }

        /// <summary>
        /// The ratio is passed through unchanged; nothing here clamps or checks its range.
        /// </summary>
        internal void OnFlightProgress(double ratio)
        {
            ProgressEventHandler flightProgressEvent = this.FlightProgressEvent;
            ProgressEventArgs e = new ProgressEventArgs(ratio);

            if (flightProgressEvent != null)
            {
                flightProgressEvent(e);
            }
        }

        [SpecialName]
        protected void raise_FlightCompletedEvent(FlightCompletedEventArgs value0)
        {
            FlightCompletedEventHandler flightCompletedEvent = this.FlightCompletedEvent;
            if (flightCompletedEvent != null)
            {
                flightCompletedEvent(value0);
            }
        }

        [SpecialName]
        protected void raise_FlightProgressEvent(ProgressEventArgs value0)
        {
            ProgressEventHandler flightProgressEvent = this.FlightProgressEvent;
            if (flightProgressEvent != null)
            {
                flightProgressEvent(value0);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in ReleaseNative; the true branch just goes through Destroy first.
            if (disposing)
            {
                Destroy();
            }
            else
            {
                ReleaseNative();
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
