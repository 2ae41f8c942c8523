/*
 * Spherical distance measurement: SetGlobeAction selects MEASURE with DistanceMeasure in Sphere
 * mode. The stop hooks target the same DistanceMeasure event and stop call used by
 * MeasureSpaceDistance.
 */
using System;
using DalnoLin.Analysis;
using DalnoLin.Controls;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Measure
{
    /// <summary>
    /// 球面距离测量
    /// </summary>
    public class MeasureSphereDistance : BaseMeasure, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.SphereMeasureDistance;

        public override void SetGlobeAction()
        {
            GlobeControl.Action = SceneControl.ActionType.MEASURE;
            // This is the only difference from MeasureSpaceDistance: the shared DistanceMeasure
            // mode is set to Sphere instead of Ground.
            DistanceMeasure.MeasureMode = MeasureMode.Sphere;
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
