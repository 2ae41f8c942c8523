/*
 * Ground-mode area measurement: SetGlobeAction selects MEASUREAREA and sets AreaMeasure to Ground.
 * The hooks bind BaseMeasure's stop handling to AreaMeasure's static stopped event and its stop
 * call.
 */
using System;
using DalnoLin.Analysis;
using DalnoLin.Controls;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Measure
{
    /// <summary>
    /// 地面积测量
    /// </summary>
    public class MeasureArea : BaseMeasure, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.MeasureArea;

        public override void SetGlobeAction()
        {
            GlobeControl.Action = SceneControl.ActionType.MEASUREAREA;
            // MeasureMode is set on the AreaMeasure type, which SphereMeasureArea also sets (to
            // Sphere), so the mode from the most recent Set applies.
            AreaMeasure.MeasureMode = MeasureMode.Ground;
        }

        protected override void HookStoppedEvent()
        {
            DalnoLin.Analysis.AreaMeasure.StoppedEvent += OnMeasureStopped;
        }

        protected override void UnhookStoppedEvent()
        {
            DalnoLin.Analysis.AreaMeasure.StoppedEvent -= OnMeasureStopped;
        }

        protected override void StopMeasuring()
        {
            DalnoLin.Analysis.AreaMeasure.StopMeasuring();
        }
    }
}
