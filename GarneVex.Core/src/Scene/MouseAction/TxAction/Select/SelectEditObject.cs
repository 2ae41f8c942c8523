/*
 * Lets the user pick a line or polygon on the globe, edit its vertices, and save the owning layer
 * when editing ends. Set switches the control to PICK and wires picks, editor end events, key
 * presses, geometry changes and cursor changes; each handler is removed before it is added. Picks
 * record the feature and layer, geometry-changed events record the selected vertex index and
 * geometry type, and KeyUp reads those fields for Delete and Ctrl+Z. End-of-editing events and
 * Cancel save the layer through SaveLayer, and Cancel also stops the editors and detaches every
 * handler.
 */
using System;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Select
{
    public class SelectEditObject : Mouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.SelectEditObject;

        /// <summary>
        /// Holds the hint text currently shown by the cursor handler; empty means no hint is up,
        /// and the cursor handler branches on it.
        /// </summary>
        string curMouseText = string.Empty;

        #region Set
        /// <summary>
        /// 激活地球交互,并使其处于选中编辑要素模式。
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="finishAction"></param>
        /// <param name="mouseText"></param>
        /// <param name="overAction"></param>
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", System.Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            // Removing before adding keeps one subscription per event when Set runs more than once
            // on the same instance; the same pattern is used for every handler below.
            GlobeControl.ObjectPickedEvent -= ObjectPickedEvent;
            GlobeControl.ObjectPickedEvent += ObjectPickedEvent;

            // The scene switches to picking only after the pick handler is attached.
            GlobeControl.Action = SceneControl.ActionType.PICK;

            globeControl.PointEditor.EndEditingEvent -= Editor_EndEditEvent;
            globeControl.PointEditor.EndEditingEvent += Editor_EndEditEvent;
            globeControl.PolylineEditor.EndEditingEvent -= Editor_EndEditEvent;
            globeControl.PolylineEditor.EndEditingEvent += Editor_EndEditEvent;
            globeControl.PolygonEditor.EndEditingEvent -= Editor_EndEditEvent;
            globeControl.PolygonEditor.EndEditingEvent += Editor_EndEditEvent;
            globeControl.RectangleEditor.EndEditingEvent -= Editor_EndEditEvent;
            globeControl.RectangleEditor.EndEditingEvent += Editor_EndEditEvent;

            // Model edits end through their own event, whose args carry the layer directly, so
            // they need a separate handler.
            globeControl.ModelEditor.EndEditingEvent -= ModelEditor_EndEditingEvent;
            globeControl.ModelEditor.EndEditingEvent += ModelEditor_EndEditingEvent;

            globeControl.KeyUp -= GlobeControl_KeyUp;
            globeControl.KeyUp += GlobeControl_KeyUp;

            // Vertex selection is tracked through geometry-changed events; Delete, Ctrl+Z and the
            // pick's PointIndex use the index stored here.
            globeControl.PolylineEditor.GeometryChangedEvent -= PolylineEditor_GeometryChangedEvent;
            globeControl.PolylineEditor.GeometryChangedEvent += PolylineEditor_GeometryChangedEvent;
            globeControl.PolygonEditor.GeometryChangedEvent -= PolygonEditor_GeometryChangedEvent;
            globeControl.PolygonEditor.GeometryChangedEvent += PolygonEditor_GeometryChangedEvent;

            globeControl.LoadCursorEvent -= GlobeControl_LoadCursorEvent;
            globeControl.LoadCursorEvent += GlobeControl_LoadCursorEvent;
        }

        private void GlobeControl_LoadCursorEvent(LoadCursorEventArgs e)
        {
            // Queuing the work with BeginInvoke means the hint text and curMouseText are changed
            // on the control's own thread.
            GlobeControl.BeginInvoke(new MethodInvoker(() =>
            {
                // The hint is shown when the cursor turns to PointTo, this action is current and
                // no hint is up. Any other cursor event, including a repeat PointTo while the hint
                // is shown, clears the hint if this action is still current.
                if (e.CursorAction == CursorAction.PointTo && GlobeControl.CurrentAction.MouseAction == EnumMouseAction.SelectEditObject &&
                    string.IsNullOrEmpty(curMouseText))
                {
                    curMouseText = "选中节点后拖动平移选中顶点，“DELETE键”删除选中顶点";
                    SetMouseText("选中节点后拖动平移选中顶点，“DELETE键”删除选中顶点");
                }
                else
                {
                    if (GlobeControl.CurrentAction != null &&
                        GlobeControl.CurrentAction.MouseAction == EnumMouseAction.SelectEditObject)
                    {
                        curMouseText = string.Empty;
                        SetMouseText("");
                    }
                }
            }));
        }
        #endregion Set

        #region SetMouseText
        /// <summary>
        /// 设置地图工具栏下方提示文本
        /// </summary>
        /// <param name="mouseText"></param>
        public override void SetMouseText(string mouseText)
        {
            GlobeControl.SetMouseText(mouseText, 30);
        }
        #endregion SetMouseText

        #region ObjectPickedEvent
        /// <summary>
        /// Layer of the most recent pick, saved again on Cancel.
        /// </summary>
        private Layer layer { get; set; }

        /// <summary>
        /// 选中事件触发
        /// </summary>
        /// <param name="e"></param>
        public override void ObjectPickedEvent(ObjectPickedEventArgs e)
        {
            // The layer is cleared on every pick, so a pick that finds nothing leaves no layer to
            // save.
            layer = null;
            if (e.PickObject.PickedFeature != null)
            {
                layer = e.PickObject.PickedFeature?.GetLayer();

                // Only polylines and polygons become curFeature; picking one clears the selected
                // vertex, so PickedPointIndex returns -1 for the new pick. Other geometry types
                // keep the previous feature and vertex fields.
                switch (e.PickObject.PickedFeature.Geometry.Type)
                {
                    case GeometryType.Polyline:
                    case GeometryType.Polygon:

                        curSelectNodeIndex = -1;
                        selectFeatureType = e.PickObject.PickedFeature.Geometry.Type;
                        curFeature = e.PickObject.PickedFeature;
                        break;
                }
            }

            // A picked 3D tile model, then a tile feature, replaces the layer in that order, so a
            // tile feature's layer wins when several objects are present.
            if (e.PickObject.Picked3DTileModel != null)
                layer = e.PickObject.Picked3DTileModel?.GetLayer();

            if (e.PickObject.Picked3DTileFeature != null)
                layer = e.PickObject.Picked3DTileFeature?.GetLayer();

            // The base handler runs last, after layer, curFeature and curSelectNodeIndex have been
            // updated.
            base.ObjectPickedEvent(e);
        }
        #endregion ObjectPickedEvent

        /// <summary>
        /// 模型编辑结束
        /// </summary>
        /// <param name="e"></param>
        private void ModelEditor_EndEditingEvent(ModelEndEditingEventArgs e)
        {
            // Saves the layer reported by the model editor; SaveLayer ignores null and unsupported
            // layer types.
            SaveLayer(e.Layer);
        }

        /// <summary>
        /// 图形编辑结束
        /// </summary>
        /// <param name="e"></param>
        public override void Editor_EndEditEvent(EndEditingEventArgs e)
        {
            // A null feature or a feature without a layer gives null here, which SaveLayer skips.
            var layer = e.Feature?.GetLayer();
            SaveLayer(layer);
        }

        /// <summary>
        /// 保存图层
        /// </summary>
        /// <param name="layer"></param>
        private void SaveLayer(Layer layer)
        {
            // Only FeatureLayer and Txe3DTilesLayer are saved. The two checks are independent, and
            // any other layer type is left untouched.
            if (layer != null)
            {
                if (layer is FeatureLayer)
                    (layer as FeatureLayer)?.Save();

                if (layer is Txe3DTilesLayer)
                    (layer as Txe3DTilesLayer)?.Save();
            }
        }

        private void PolygonEditor_GeometryChangedEvent(GeometryChangedEventArgs e)
        {
            // Only a drag or a selection updates the selected vertex; other edit actions keep the
            // previous index.
            if (e.ActionType == GeometryChangedActionType.Drag || e.ActionType == GeometryChangedActionType.Select)
            {
                curSelectNodeIndex = e.VertexIndex;
                // Recording the type lets Delete and Ctrl+Z go to the polygon editor even if a
                // polyline was picked earlier.
                selectFeatureType = GeometryType.Polygon;
            }
        }

        private void PolylineEditor_GeometryChangedEvent(GeometryChangedEventArgs e)
        {
            // Same rule as the polygon handler: Drag and Select set the index and mark the
            // selection as a polyline.
            if (e.ActionType == GeometryChangedActionType.Drag || e.ActionType == GeometryChangedActionType.Select)
            {
                curSelectNodeIndex = e.VertexIndex;
                selectFeatureType = GeometryType.Polyline;
            }
        }

        /// <summary>
        /// -1 means no vertex is selected; Delete is ignored in that state.
        /// </summary>
        private int curSelectNodeIndex = -1;
        /// <summary>
        /// Overrides the base's picked index with the vertex tracked by the geometry-changed
        /// handlers.
        /// </summary>
        protected override int PickedPointIndex => curSelectNodeIndex;
        private GeometryType selectFeatureType = GeometryType.Undefined;
        /// <summary>
        /// Set after a successful vertex deletion and cleared by one Undo, so Ctrl+Z undoes at most
        /// one deletion per Delete press.
        /// </summary>
        private bool deleteNode = false;
        private Feature curFeature = null;
        private void GlobeControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete acts only while a vertex index is recorded. The index is cleared after each
            // deletion, so a second Delete needs a new vertex selection.
            if (e.KeyCode == Keys.Delete && curSelectNodeIndex != -1)
            {
                switch (selectFeatureType)
                {
                    case GeometryType.Polyline:
                        // The feature is re-read from the active editor, so the vertex count
                        // checked below comes from the geometry being edited and not only from the
                        // last pick.
                        curFeature = GlobeControl.PolylineEditor.EditingFeature;
                        break;
                    case GeometryType.Polygon:
                        curFeature = GlobeControl.PolygonEditor.EditingFeature;
                        break;
                }

                switch (selectFeatureType)
                {
                    case GeometryType.Polyline:
                        var geometry1 = (curFeature?.Geometry as PolylineGeometry)?.Positions;
                        // Example: a line with 3 positions passes (3 > 2) and drops to 2; a second
                        // attempt at 2 outputs the failure and returns before SetCursor. If
                        // curFeature or its geometry is null, the lifted comparison is false and
                        // the deletion goes ahead.
                        if (geometry1?.Length <= 2)
                        {
                            this.main.Output("删除失败，线要素至少保留2个顶点！", InfoType.Failed);
                            return;
                        }
                        GlobeControl.PolylineEditor.DeleteSelectedVertex(curSelectNodeIndex);
                        curSelectNodeIndex = -1;
                        deleteNode = true;
                        break;
                    case GeometryType.Polygon:
                        var geometry2 = (curFeature?.Geometry as PolygonGeometry)?.Hierarchy.Positions;
                        // A polygon keeps at least three ring positions: at 4 positions the
                        // deletion proceeds, and at 3 it is refused with a failure message.
                        if (geometry2?.Length <= 3)
                        {
                            this.main.Output("删除失败，面要素至少保留3个顶点！", InfoType.Failed);
                            return;
                        }
                        GlobeControl.PolygonEditor.DeleteSelectedVertex(curSelectNodeIndex);
                        curSelectNodeIndex = -1;
                        deleteNode = true;
                        break;
                }

                // Reached only after a deletion; it resets the cursor and clears the hint text.
                SetCursor();
                SetMouseText("");
            }
            else if (e.Control && e.KeyCode == Keys.Z)
            {
                // Ctrl+Z is ignored unless a deletion has happened since the last undo; it calls
                // Undo on the editor that matches the last selected geometry type.
                if (deleteNode)
                {
                    switch (selectFeatureType)
                    {
                        case GeometryType.Polyline:
                            GlobeControl.PolylineEditor.Undo();
                            deleteNode = false;
                            break;
                        case GeometryType.Polygon:
                            GlobeControl.PolygonEditor.Undo();
                            deleteNode = false;
                            break;
                    }
                }
            }
        }

        #region 取消当前操作
        /// <summary>
        /// 取消当前操作
        /// </summary>
        public override void Cancel()
        {
            // The editors are stopped while the end-editing handlers are still attached, so any
            // end event raised by StopEditing still reaches SaveLayer. The model editor is not
            // stopped here.
            GlobeControl.PointEditor.StopEditing(true);
            GlobeControl.PolylineEditor.StopEditing(true);
            GlobeControl.PolygonEditor.StopEditing(true);
            GlobeControl.RectangleEditor.StopEditing(true);
            GlobeControl.ObjectPickedEvent -= ObjectPickedEvent;
            GlobeControl.PointEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.PolylineEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.PolygonEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.RectangleEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.ModelEditor.EndEditingEvent -= ModelEditor_EndEditingEvent;
            GlobeControl.KeyUp -= GlobeControl_KeyUp;
            GlobeControl.PolylineEditor.GeometryChangedEvent -= PolylineEditor_GeometryChangedEvent;
            GlobeControl.PolygonEditor.GeometryChangedEvent -= PolygonEditor_GeometryChangedEvent;
            GlobeControl.LoadCursorEvent -= GlobeControl_LoadCursorEvent;

            // The last picked layer is saved once more before the fields are cleared and the base
            // cancel runs.
            if (layer != null)
                SaveLayer(layer);
            layer = null;
            curFeature = null;
            base.Cancel();
        }
        #endregion 取消当前操作
    }
}
