/*
 * Runs rectangle picking on the globe and passes the distinct picked features to the finish
 * callback. Set attaches the rectangle-pick handler and switches the control to RECTANGLEPICK, and
 * Cancel detaches it. Each rectangle pick shows a wait cursor and builds the feature list on a
 * thread-pool task. It then returns through main to invoke the callback and restore the cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DalnoLin.Controls;
using DalnoLin.Data;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Select
{
    /// <summary>
    /// 框选要素模式
    /// </summary>
    public class SelectRectangleObject : Mouse, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.SelectRectangleObject;

        #region Set
        /// <summary>
        /// 激活地球交互,并使其处于框选要素模式。
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="finishAction"></param>
        /// <param name="mouseText"></param>
        /// <param name="overAction"></param>
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText,overAction);
            // Unsubscribing first keeps a single handler if Set runs again.
            GlobeControl.RectanglePickingEvent -= GlobeControl_RectanglePickingEvent;
            GlobeControl.RectanglePickingEvent += GlobeControl_RectanglePickingEvent;

            GlobeControl.Action = SceneControl.ActionType.RECTANGLEPICK;
        }
        #endregion Set

        /// <summary>
        /// 框选事件
        /// </summary>
        /// <param name="e"></param>
        private void GlobeControl_RectanglePickingEvent(RectanglePickingEventArgs e)
        {
            // The wait cursor is set through main before the background work starts.
            main.InvokeTask(() => GlobeControl.Cursor = System.Windows.Forms.Cursors.WaitCursor);
            Task.Run(() =>
            {
                MouseActionEventArgs args = new MouseActionEventArgs();
                // Pick objects without a feature are dropped, then duplicates by Id are removed,
                // keeping the first: picks with Ids 5, 7, 5 yield features 5 and 7. Filtering
                // first also keeps nulls away from FeatureComparer, which reads Id directly.
                args.Features = e.PickObjects.Where(o => o.PickedFeature != null).Select(o => o.PickedFeature).Distinct(new FeatureComparer())?.ToList();
                args.CurrentAction = MouseAction;
                args.EventType = EventType.ObjectPickedEvent;
                // The callback and the cursor restore run through main.InvokeTask, not on the pool
                // thread.
                main.InvokeTask(() =>
                {
                    try
                    {
                        FinishAction?.Invoke(args);
                    }
                    finally
                    {
                        // finally restores the cursor even when the callback throws, using
                        // whichever action is current at that moment.
                        GlobeControl.CurrentAction?.SetCursor();                        
                    }
                });              
            });
        }

        #region SetMouseText
        /// <summary>
        /// 设置地图工具栏下方提示文本
        /// </summary>
        /// <param name="mouseText"></param>
        public override void SetMouseText(string mouseText)
        {
            GlobeControl.SetMouseText(mouseText,30);
        }
        #endregion SetMouseText

        #region 取消当前操作
        /// <summary>
        /// 取消当前操作
        /// </summary>
        public override void Cancel()
        {
            GlobeControl.RectanglePickingEvent -= GlobeControl_RectanglePickingEvent;
            base.Cancel();
        }
        #endregion 取消当前操作

        // 定义一个用于比较的类
        private class FeatureComparer : IEqualityComparer<Feature>
        {
            /// <summary>
            /// Two features are equal when their Ids match; no other field is compared.
            /// </summary>
            public bool Equals(Feature x, Feature y)
            {
                if (x.Id == y.Id)
                    return true;
                return false;
            }

            /// <summary>
            /// Hashing by Id gives equal features equal hashes, which Distinct relies on.
            /// </summary>
            public int GetHashCode(Feature obj)
            {
                return obj.Id.GetHashCode();
            }
        }
    }
}
