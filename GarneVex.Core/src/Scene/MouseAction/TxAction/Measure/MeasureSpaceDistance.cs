/*
 * Ground distance measurement: SetGlobeAction selects MEASURE and sets DistanceMeasure to Ground.
 * The hooks connect BaseMeasure to DistanceMeasure's stopped event and its stop call.
 */
using System;
using DalnoLin.Analysis;
using DalnoLin.Controls;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Measure
{
    /// <summary>
    /// 空间距离测量
    /// </summary>
    public class MeasureSpaceDistance : BaseMeasure, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.SpaceMeasureDistance;

        public override void SetGlobeAction()
        {
            GlobeControl.Action = SceneControl.ActionType.MEASURE;
            // DistanceMeasure is shared with MeasureSphereDistance, which sets Sphere, so the mode
            // from the latest Set is the one in effect.
            DistanceMeasure.MeasureMode = MeasureMode.Ground;
        }

        protected override void HookStoppedEvent()
        {
            DistanceMeasure.StoppedEvent += OnMeasureStopped;
        }

        protected override void UnhookStoppedEvent()
        {
            DistanceMeasure.StoppedEvent -= OnMeasureStopped;
        }

        protected override void StopMeasuring()
        {
            DistanceMeasure.StopMeasuring();
        }
    }
}
