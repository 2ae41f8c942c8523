/*
 * Spherical area measurement: SetGlobeAction selects MEASUREAREA and sets AreaMeasure to Sphere.
 * The stop hooks use the same AreaMeasure event and stop call as the ground area mode.
 */
using System;
using DalnoLin.Analysis;
using DalnoLin.Controls;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Measure
{
    /// <summary>
    /// 球面积测量
    /// </summary>
    public class SphereMeasureArea : BaseMeasure, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.SphereMeasureArea;

        public override void SetGlobeAction()
        {
            GlobeControl.Action = SceneControl.ActionType.MEASUREAREA;
            // This shares AreaMeasure with MeasureArea; only the mode value, Sphere here, differs.
            AreaMeasure.MeasureMode = MeasureMode.Sphere;
        }

        protected override void HookStoppedEvent()
        {
            AreaMeasure.StoppedEvent += OnMeasureStopped;
        }

        protected override void UnhookStoppedEvent()
        {
            AreaMeasure.StoppedEvent -= OnMeasureStopped;
        }

        protected override void StopMeasuring()
        {
            AreaMeasure.StopMeasuring();
        }
    }
}
