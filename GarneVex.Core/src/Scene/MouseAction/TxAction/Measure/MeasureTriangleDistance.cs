/*
 * Triangulation distance mode: the control switches to TRIANGULATIONMEASUREDISTANCE, and
 * BaseMeasure's stop handling is wired to HvsDistanceMeasure's stopped event and StopMeasuring.
 */
using System;
using DalnoLin.Analysis;
using DalnoLin.Controls;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Measure
{
    public class MeasureTriangleDistance : BaseMeasure, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.TriangleMeasureDistance;

        public override void SetGlobeAction()
        {
            // No measure mode is set for this tool; only the scene action changes.
            GlobeControl.Action = SceneControl.ActionType.TRIANGULATIONMEASUREDISTANCE;
        }

        protected override void HookStoppedEvent()
        {
            HvsDistanceMeasure.StoppedEvent += OnMeasureStopped;
        }

        protected override void UnhookStoppedEvent()
        {
            HvsDistanceMeasure.StoppedEvent -= OnMeasureStopped;
        }

        protected override void StopMeasuring()
        {
            HvsDistanceMeasure.StopMeasuring();
        }
    }
}
