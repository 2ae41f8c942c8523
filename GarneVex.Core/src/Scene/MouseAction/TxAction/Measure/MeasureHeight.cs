/*
 * Height measurement mode: the control runs in MEASUREFIXEDDISTANCE, and BaseMeasure's stop
 * handling is bound to HeightMeasure's stopped event and its StopMeasuring call.
 */
using System;
using DalnoLin.Analysis;
using DalnoLin.Controls;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Measure
{
    /// <summary>
    /// 垂直距离测量
    /// </summary>
    public class MeasureHeight : BaseMeasure, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.MeasureHeight;

        public override void SetGlobeAction()
        {
            // Only the scene action is chosen here; no measure mode is set, unlike the area and
            // distance modes.
            GlobeControl.Action = SceneControl.ActionType.MEASUREFIXEDDISTANCE;
        }

        protected override void HookStoppedEvent()
        {
            HeightMeasure.StoppedEvent += OnMeasureStopped;
        }

        protected override void UnhookStoppedEvent()
        {
            HeightMeasure.StoppedEvent -= OnMeasureStopped;
        }

        protected override void StopMeasuring()
        {
            HeightMeasure.StopMeasuring();
        }
    }
}
