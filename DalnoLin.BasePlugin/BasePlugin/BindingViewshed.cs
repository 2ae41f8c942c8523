/*
 * Wraps a 3D viewshed analysis object so that its view parameters can be data-bound. Each property
 * reads the wrapped object directly, and its setter writes through and raises a change
 * notification. SetDistDirByPoint lets the wrapped object work out its parameters from a point,
 * then notifies all five properties. Every member dereferences the wrapped object, so it must not
 * be null.
 */
using GeoScene.Globe;
using GeoScene.Data;
using System;
using System.ComponentModel;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin
{
    public class BindingViewshed:INotifyPropertyChanged
    {
        /// <summary>
        /// The object is kept, not copied, so changes made elsewhere show up in the getters but
        /// raise no notifications here.
        /// </summary>
        public BindingViewshed(GSOViewshed3DAnalysis viewshed)
        {
            this.viewshed = viewshed;
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name passed in must match a property name exactly, or bound listeners will not
        /// refresh.
        /// </summary>
        private void RaisePropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        GSOViewshed3DAnalysis viewshed = null;

        public GSOViewshed3DAnalysis Viewshed
        {
            get => viewshed;
        }
        /// <summary>
        /// 设置视角
        /// </summary>
        /// <param name="value"></param>
        public void SetDistDirByPoint(GSOPoint3d value)
        {
            try
            {
                viewshed.SetDistDirByPoint(value);
                // All five are raised because the wrapped call may change any of them, and this
                // wrapper keeps no copy to compare against.
                RaisePropertyChanged("Direction");
                RaisePropertyChanged("Distance");
                RaisePropertyChanged("HorizontalFov");
                RaisePropertyChanged("VerticalFov");
                RaisePropertyChanged("Pitch");
            }
            catch (Exception ex)
            {
                // A failure is logged and swallowed, so no notifications are raised after a throw
                // and the caller sees no error.
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
        /// <summary>
        /// 方向
        /// </summary>
        public double Direction
        {
            get => viewshed.Direction;
            set
            {
                // Exact double comparison, so a binding that writes back the same value raises
                // nothing.
                if(viewshed.Direction!=value)
                {
                    viewshed.Direction = value;
                    RaisePropertyChanged("Direction");
                }
            }
        }

        /// <summary>
        /// 可视距离
        /// </summary>
        public double Distance
        {
            get => viewshed.Distance;
            set
            {
                if (viewshed.Distance != value)
                {
                    viewshed.Distance = value;
                    RaisePropertyChanged("Distance");
                }
            }
        }

        /// <summary>
        /// 水平视角
        /// </summary>
        public double HorizontalFov
        {
            get => viewshed.HorizontalFov;
            set
            {
                if (viewshed.HorizontalFov != value)
                {
                    viewshed.HorizontalFov = value;
                    RaisePropertyChanged("HorizontalFov");
                }
            }
        }
        /// <summary>
        /// 垂直视角
        /// </summary>
        public double VerticalFov
        {
            get => viewshed.VerticalFov;
            set
            {
                if (viewshed.VerticalFov != value)
                {
                    viewshed.VerticalFov = value;
                    RaisePropertyChanged("VerticalFov");
                }
            }
        }
        /// <summary>
        /// 俯角
        /// </summary>
        public double Pitch
        {
            get => viewshed.Pitch;
            set
            {
                // Like the other setters, an equal value leaves the wrapped object untouched.
                if (viewshed.Pitch != value)
                {
                    viewshed.Pitch = value;
                    RaisePropertyChanged("Pitch");
                }
            }
        }

    }
}
