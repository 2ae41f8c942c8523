/*
 * Wraps the native camera manipulator and turns its callbacks into managed events. OnFlyCompleted
 * and OnViewpointChanged, called from inside the assembly, wrap their argument in event args and
 * raise FlyCompletedEvent or ViewpointChangedEvent. The two nested option classes are plain
 * mutable holders with defaults for fly-around and fly-along-polyline requests. The Viewpoint
 * property sends reads to CurrentViewpoint and writes to FlyTo. Both dispose paths end in
 * ReleaseNative.
 */
using System;
using NativeLayout;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using DalnoLin.Data;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public partial class GlobeManipulator : IDisposable
    {
        private unsafe Block16CA* _implCameraManipulator;

        private unsafe NativeRecord117* _flyCompletedUnsubscription;
        private unsafe NativeRecord117* _viewpointChangedUnsubscription;

        //声明委托
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event FlyCompletedEventHandler FlyCompletedEvent;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event ViewpointChangedEventHandler ViewpointChangedEvent;

        public enum FlyRepeatType
        {
            SECONDS,
            DEGREES
        }

        /// <summary>
        /// Defaults are flyId 0, alwaysFly true, repeatValue 0 with repeatType SECONDS, and
        /// flySpeed 60. The fields are public and unchecked, so any value reaches whatever consumes
        /// them.
        /// </summary>
        public class FlyAroundPointOptions
        {
            public int flyId;
            public bool alwaysFly;
            public double repeatValue;
            public FlyRepeatType repeatType;
            public double flySpeed;

            public FlyAroundPointOptions()
            {
                this.flyId = 0;
                this.alwaysFly = true;
                this.repeatValue = 0.0;
                this.repeatType = FlyRepeatType.SECONDS;
                this.flySpeed = 60.0;
            }
        }

        /// <summary>
        /// Defaults are flyId 0, flySpeed 60, smoothCorner true, cornerRadius 10, cornerSpeed 2 and
        /// aboveLine 0. The fields are public and unchecked.
        /// </summary>
        public class FlyAlongPolylineOptions
        {
            public int flyId;
            public HeadingPitchRoll hpr;
            public double flySpeed;
            public bool smoothCorner;
            public double cornerRadius;
            public double cornerSpeed;
            public double aboveLine;

            public FlyAlongPolylineOptions()
            {
                this.flyId = 0;

                // Each new options object gets its own HeadingPitchRoll(0, -45, 0).
                var _hpr = new HeadingPitchRoll(0, -45, 0);
                this.hpr = _hpr;

                this.flySpeed = 60.0;
                this.smoothCorner = true;
                this.cornerRadius = 10;
                this.cornerSpeed = 2.0;
                this.aboveLine = 0;
            }
        }

        private void Destroy()
        {
            ReleaseNative();
        }

        [SpecialName]
        protected void raise_FlyCompletedEvent(FlyCompletedEventArgs value0)
        {
            FlyCompletedEventHandler flyCompletedEvent = this.FlyCompletedEvent;
            if (flyCompletedEvent != null)
            {
                flyCompletedEvent(value0);
            }
        }

        [SpecialName]
        protected void raise_ViewpointChangedEvent(ViewpointChangedEventArgs value0)
        {
            ViewpointChangedEventHandler viewpointChangedEvent = this.ViewpointChangedEvent;
            if (viewpointChangedEvent != null)
            {
                viewpointChangedEvent(value0);
            }
        }

        /// <summary>
        /// Takes the id of a finished fly; the handler list is copied before the null check so a
        /// concurrent unsubscribe cannot null it mid-call.
        /// </summary>
        internal void OnFlyCompleted(int flyId)
        {
            FlyCompletedEventHandler flyCompletedEvent = this.FlyCompletedEvent;
            FlyCompletedEventArgs e = new FlyCompletedEventArgs(flyId);

            if (flyCompletedEvent != null)
            {
                flyCompletedEvent(e);
            }
        }

        internal void OnViewpointChanged(Viewpoint vp)
        {
            ViewpointChangedEventHandler viewpointChangedEvent = this.ViewpointChangedEvent;
            ViewpointChangedEventArgs e = new ViewpointChangedEventArgs(vp);

            if (viewpointChangedEvent != null)
            {
                viewpointChangedEvent(e);
            }
        }

        /// <summary>
        /// Nothing is cached here: each read calls CurrentViewpoint, and each write is handed to
        /// FlyTo instead of being stored.
        /// </summary>
        public Viewpoint Viewpoint
        {
            get
            {
                return this.CurrentViewpoint();
            }
            set
            {
                this.FlyTo(value);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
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
