/*
 * Template for the measuring modes: each subclass supplies the scene action, the hooks for a
 * measure tool's stopped event, and the call that stops that tool. Set switches the control into
 * measuring and attaches the stopped handler. When measuring stops, OnMeasureStopped detaches
 * itself, stops the tool and restores the default cursor on the main thread. A later measurement
 * is therefore not tracked until Set runs again.
 */
using System;
using DalnoLin.Analysis;
using DalnoLin.Controls;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Measure
{
    /// <summary>
    /// 测量操作基类
    /// </summary>
    public abstract class BaseMeasure : Mouse,IMouse
    {
        /// <summary>
        /// 测量类型。
        /// </summary>
        public abstract void SetGlobeAction();

        /// <summary>
        /// 钩子停止测量事件。
        /// </summary>
        protected abstract void HookStoppedEvent();

        /// <summary>
        /// 解钩停止测量事件。
        /// </summary>
        protected abstract void UnhookStoppedEvent();

        /// <summary>
        /// 停止测量。
        /// </summary>
        protected abstract void StopMeasuring();

        /// <summary>
        /// 激活地球交互,并使其处于测量模式。
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="finishAction"></param>
        /// <param name="mouseText"></param>
        /// <param name="overAction"></param>
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            
            // The subclass picks the scene action and any measure mode before the stop handler is
            // attached.
            SetGlobeAction();
            // Unhooking first leaves exactly one subscription even when Set is called repeatedly.
            UnhookStoppedEvent();
            HookStoppedEvent();
        }

        /// <summary>
        /// 测量停止事件触发
        /// </summary>
        /// <param name="e"></param>
        protected void OnMeasureStopped(MeasureStoppedEventArgs e)
        {
            // The stop work is queued through main.BeginInvokeTask, and it returns early if
            // GlobeControl is null by the time it runs.
            main.BeginInvokeTask(() =>
            {
                if (GlobeControl == null) return;
                // The handler is detached before StopMeasuring, so any stopped event raised by
                // that call does not re-enter here.
                UnhookStoppedEvent();
                StopMeasuring();
                GlobeControl.SetDefaultCur();
            });
        }

        /// <summary>
        /// 取消当前操作
        /// </summary>
        public override void Cancel()
        {
            // Cancel only detaches the stop handler; it does not call StopMeasuring.
            UnhookStoppedEvent();
            base.Cancel();
        }
    }
}
