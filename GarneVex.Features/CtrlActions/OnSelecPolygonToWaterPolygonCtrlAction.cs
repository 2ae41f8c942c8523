/*
 * Holds the context-menu and toolbar actions that change the globe's mouse mode and then create or
 * edit line and polygon features when the user picks or finishes drawing one. The pick actions
 * clone the clicked feature and uncheck the original in the tree. They give the clone a new style
 * that reuses some of the source's material settings, tag it with a kind in its user-defined info
 * and open the add-feature dialog. The draw actions set the polyline editor's style in DefaultDraw
 * and handle the finished line in DrawEnd. The move and continue-drawing actions keep the target
 * TxFeature in a field that later mouse and dialog callbacks use, and continue-drawing also keeps
 * a geometry snapshot so it can restore the line.
 */
using System;
using System.Drawing;

using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using DalnoLin.Data;


using DalnoLin.Scene;
using GarneVex.Controls;
using GarneVex.Features.Forms;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// Works in two steps: Run only arms selection mode, and getContourByPolygon then handles each
    /// pick the user makes.
    /// </summary>
    public class OnSelecPolygonToWaterPolygonCtrlAction : _CtrlAction
    {
        #region --属性--
        /// <summary>
        /// Kind tag written into the new feature's user-defined info by getContourByPolygon.
        /// </summary>
        private string kind = "水面";
        #endregion

        /// <summary>
        /// 生成水面
        /// </summary>
        /// <param name="data"></param>
        [ActionAttr("选择面生成水面", "设置鼠标状态为拾取状态")]
        public override void Run(params object[] data)
        {

            // Every pick in SelectObject mode calls getContourByPolygon with the picked feature,
            // which may be null.
            Globe.SetAction(EnumMouseAction.SelectObject, getContourByPolygon);

            // If BuriedMgr is null the ?. skips the usage record entirely; otherwise the record
            // call runs inside CatchBuriedException.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5053, true);
            });
        }

        /// <summary>
        /// 选择面生成水面
        /// </summary>
        /// <param name="args"></param>
        private void getContourByPolygon(MouseActionEventArgs args)
        {
            // A click that hits no feature returns without touching the cursor, so the user can
            // pick again.
            if (args.Feature == null)
            {
                return;
            }
            // A non-polygon pick only prints a hint and returns, leaving selection mode armed; the
            // hint tells the user to press ESC to leave it.
            if (args.Feature.Geometry.Type != GeometryType.Polygon)
            {
                Main.Output("请选择面要素生成水面，ESC取消选择", InfoType.Information);
                return;
            }

            Globe.SetDefaultCur();
            args.Feature.Highlight = true;
            // The source feature stays in its layer, highlighted; the water feature is built from
            // this clone.
            Feature feature = args.Feature.Clone();


            // Clearing the description keeps the source's text off the new feature.
            feature.Description = string.Empty;
            ITxNode node = args.Feature.GetNode();
            // The source's tree node is unchecked once its replacement has been built from it.
            TreeView.SetNodeCheck(node, false);

            // A fresh water style is built instead of editing the source style; only the height
            // reference, selected material settings and the label are carried over from the
            // source.
            GarneVex.Core.Scene.FeatureStyle.TxWaterPolygonStyle style = new GarneVex.Core.Scene.FeatureStyle.TxWaterPolygonStyle();
            style.PolygonSymbol.OutLineSymbol.Enabled = false;
            style.HeightReference = args.Feature.Style.HeightReference;
            // The as-cast gives null when the source style is not a PolygonStyle, and the water
            // style then keeps its own default material and label.
            var fromStyle = args.Feature.Style.Clone() as PolygonStyle;

            if (fromStyle != null)
            {
                // The new style's material is used as a WaterMaterial and filled from the source
                // material below.
                var waterMaterial = style.PolygonSymbol.Material as WaterMaterial;

                // A ColorMaterial source gives only its color; a WaterMaterial source also gives
                // flow azimuth, wave size and flow speed; any other material type gives none of
                // these.
                if (fromStyle.PolygonSymbol.Material is ColorMaterial cMaterial)
                {
                    waterMaterial.Color = cMaterial.Color;
                }
                else if (fromStyle.PolygonSymbol.Material is WaterMaterial wMaterial)
                {
                    waterMaterial.Color = wMaterial.Color;
                    waterMaterial.FlowAzimuth = wMaterial.FlowAzimuth;
                    waterMaterial.WaveSize = wMaterial.WaveSize;
                    waterMaterial.FlowSpeed = wMaterial.FlowSpeed;
                }

                // Breathing settings are copied whatever the source material type is.
                waterMaterial.BreathingRate = fromStyle.PolygonSymbol.Material.BreathingRate;
                waterMaterial.EnableBreathing = fromStyle.PolygonSymbol.Material.EnableBreathing;
                style.LabelSymbol = fromStyle.LabelSymbol;
            }

            feature.Style = style;

            UserDefineInfo userDefineData = new UserDefineInfo();
            userDefineData.FeatureKind = kind;

            FeatureMethEx.SaveUserDefineInfo(feature, userDefineData);
            // The clone is only passed to the add-feature dialog here; nothing in this method adds
            // it to a layer.
            Unity.ShowAddFeatureDlg(feature, this.Globe);
        }

    }

    /// <summary>
    /// 平移面
    /// </summary>
    [ActionAttr("平移面", "平移面")]
    public class OnMovePolygonCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Expects the target TxFeature as data[0]; empty data or any other type leaves featureNode
        /// null, and Run then does nothing.
        /// </summary>
        public override void Run(params object[] data)
        {
            // Reset first so a target from an earlier run is never reused.
            featureNode = null;
            if (data.Length != 0)
            {
                featureNode = data[0] as TxFeature;
            }
            if (featureNode != null)
            {
                // Editing starts on the feature before the MovePolygon mode is set, so the drag
                // that follows moves this polygon.
                Globe.PolygonEditor.StartEditing(featureNode.Fture);
                Globe.SetAction(EnumMouseAction.MovePolygon, null, "拖动移动要素");
                // The handler removes itself on the first mouse-up, so each Run handles exactly
                // one release.
                Globe.MouseUp += Globe_MouseUp;

                BuriedMgr?.CatchBuriedException(() =>
                {
                    BuriedMgr.AddProgramRunningDataToSQL(5106, true);
                });

            }
        }

        /// <summary>
        /// Runs on the first mouse button release after Run, which ends the move.
        /// </summary>
        private void Globe_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (featureNode != null)
            {
                if (TempFeature != null)
                {
                    // TempFeature is detached from its parent before it is disposed.
                    TempFeature.Parent?.Remove(TempFeature);
                    TempFeature?.Dispose();
                }
                Globe.SetDefaultCur();
            }

            // Unsubscribed before the save, so later mouse-ups do not save the layer again; the
            // layer of featureNode is saved next.
            Globe.MouseUp -= Globe_MouseUp;
            (featureNode?.Fture.Layer as FeatureLayer).Save();
        }

        /// <summary>
        /// The menu entry shows only when the current control data is a TxFeature whose geometry is
        /// a PolygonGeometry.
        /// </summary>
        public override bool Visible()
        {
            TxFeature node = ControlCall.data as TxFeature;
            if (node != null)
            {
                if ((node.Fture.Geometry as PolygonGeometry) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Target set by Run and read by Globe_MouseUp, which links the two calls.
        /// </summary>
        private TxFeature featureNode = null;
        private Feature TempFeature = null;
    }

    /// <summary>
    /// Same pick flow as the water action, but the clone gets an extrusion symbol and keeps its own
    /// polygon style instead of receiving a new one.
    /// </summary>
    [ActionAttr("选择面生成拉伸体", "设置鼠标状态为拾取状态")]
    public class OnSelectPolygonToSretchPolygonCtrlAction : _CtrlAction
    {
        #region --属性--
        /// <summary>
        /// Kind tag saved into the extruded feature's user-defined info.
        /// </summary>
        private string kind = "体";
        #endregion

        public override void Run(params object[] data)
        {

            // Every pick calls getContourByPolyline; unlike the water action, no usage record is
            // written.
            Globe.SetAction(EnumMouseAction.SelectObject, getContourByPolyline);
        }

        /// <summary>
        /// 选择面生成拉伸体
        /// </summary>
        /// <param name="args"></param>
        private void getContourByPolyline(MouseActionEventArgs args)
        {
            if (args.Feature == null)
            {
                return;
            }
            // Non-polygon picks only print a hint and leave selection mode armed.
            if (args.Feature.Geometry.Type != GeometryType.Polygon)
            {
                Main.Output("请选择面要素生成拉伸体，ESC取消选择", InfoType.Information);
                return;
            }

            Globe.SetDefaultCur();
            args.Feature.Highlight = true;
            Feature feature = args.Feature.Clone();


            feature.Description = string.Empty;
            ITxNode node = args.Feature.GetNode();
            TreeView.SetNodeCheck(node, false);

            // A separate clone of the source style supplies the symbol used for the extruded body.
            PolygonStyle style = args.Feature.Style.Clone() as PolygonStyle;

            PolygonSymbol symbol = style.PolygonSymbol;

            // A water material on the body is swapped for a ColorMaterial of the same color with
            // the same breathing settings; any other material stays as it is.
            if (symbol.Material is WaterMaterial wateMaterial)
            {
                var color = wateMaterial.Color;
                symbol.Material = new ColorMaterial { Color = color, }; symbol.Material.BreathingRate = wateMaterial.BreathingRate;
                symbol.Material.EnableBreathing = wateMaterial.EnableBreathing;
            }

            DalnoLin.Data.ExtrusionSymbol extrusionSymbol = new DalnoLin.Data.ExtrusionSymbol();
            // Fixed extrusion height of 50, whatever the source feature is.
            extrusionSymbol.Height = 50;

            extrusionSymbol.BodySymbol = symbol;
            // The tail uses the source feature's own polygon symbol, not the body symbol built
            // above, so a water source keeps its water material on the tail.
            extrusionSymbol.TailSymbol = (args.Feature.Style as PolygonStyle).PolygonSymbol;

            (feature.Style as PolygonStyle).ExtrusionSymbol = extrusionSymbol;

            // The height reference of the new feature's style is set to None after the extrusion
            // symbol is attached.
            feature.Style.HeightReference = HeightReference.None;

            UserDefineInfo userDefineData = new UserDefineInfo();
            userDefineData.FeatureKind = kind;

            FeatureMethEx.SaveUserDefineInfo(feature, userDefineData);

            Unity.ShowAddFeatureDlg(feature, Globe);
        }

    }

    /// <summary>
    /// 继续绘制线
    /// </summary>
    [ActionAttr("继续绘制", "继续绘制线")]
    public class OnContinueDrawingPolylineCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Expects the polyline's TxFeature as data[0]; if it is missing or of another type,
        /// nothing is armed.
        /// </summary>
        public override void Run(params object[] data)
        {
            node = null;
            if (data.Length != 0)
            {
                node = data[0] as TxFeature;
            }

            if (node != null)
            {
                // This snapshot is what overAction restores if drawing is abandoned or its edit
                // dialog is cancelled.
                oldGeometry = node.Fture.Geometry.Clone() as DalnoLin.Data.PolylineGeometry;
                // Set before arming so leaving the mode through overAction rolls the line back.
                needOver = true;
                // DrawEnd runs when drawing finishes and overAction runs on exit; the mode is set
                // before ContinueDrawing hands the feature to the editor.
                Globe.SetAction(EnumMouseAction.ContinueDrawPolyline, DrawEnd, "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", overAction, true);
                Globe.PolylineEditor.ContinueDrawing(node.Fture);

                BuriedMgr?.CatchBuriedException(() =>
                {
                    BuriedMgr.AddProgramRunningDataToSQL(5087, true);
                });
            }
        }

        /// <summary>
        /// Assigns a fresh clone of the snapshot, so the snapshot itself is never edited and can
        /// restore the line again later.
        /// </summary>
        private void overAction()
        {
            if (needOver)
            {
                node.Fture.Geometry = oldGeometry.Clone() as DalnoLin.Data.PolylineGeometry;
                node.Fture.Highlight = false;
            }
        }

        private void DrawEnd(MouseActionEventArgs args)
        {
            // Cleared at once so a normal finish is not rolled back; the checks below set it again
            // when they undo the edit.
            needOver = false;
            Globe.SetDefaultCur();
            if (args.Feature != null &&
                args.Feature.Geometry.Type == GeometryType.Polyline)
            {
                var list = (args.Feature.Geometry as DalnoLin.Data.PolylineGeometry).Positions;
                // Lines with fewer than three positions are rolled back to the snapshot; for
                // example, a line ending with 2 positions prints the warning and gets its old
                // geometry back.
                if (list.Length < 3)
                {
                    VelviVio.Instance.MainForm.Output("请绘制大于或等于两个点！", InfoType.Warning);
                    needOver = true;
                    overAction();
                    return;
                }

                args.Feature.Highlight = false;

                // The edit dialog opens on the same feature and layer; closing it is handled in
                // Dlg_FormClosed.
                FrmFeatureEdit dlg = new FrmFeatureEdit(args.Feature.GetNode() as TxFeature, args.Feature.Layer as FeatureLayer, false);
                dlg.FormClosed += Dlg_FormClosed;
                dlg.FrmShow(Globe);
            }
        }

        private void Dlg_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Only a Cancel result restores the snapshot; any other result keeps the extended
            // line.
            if ((sender as System.Windows.Forms.Form).DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                needOver = true;
                overAction();
            }


        }

        /// <summary>
        /// Visible only when the current control data is a TxFeature with PolylineGeometry.
        /// </summary>
        public override bool Visible()
        {
            TxFeature node = ControlCall.data as TxFeature;
            if (node != null)
            {
                if ((node.Fture.Geometry as DalnoLin.Data.PolylineGeometry) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// State shared by Run, DrawEnd, overAction and Dlg_FormClosed; needOver decides whether
        /// overAction restores oldGeometry.
        /// </summary>
        private TxFeature node = null;
        private DalnoLin.Data.PolylineGeometry oldGeometry = null;
        private bool needOver = false;
    }

    /// <summary>
    /// 绘制动态线
    /// </summary>
    [ActionAttr("绘制动态线", "设置鼠标状态为可以绘制动态线的状态")]
    public class OnDrawDynamicLineCtrlAction : OnDrawFeatureCtrlAction
    {
        #region --公开方法--
        /// <summary>
        /// After the base Run, usage code 5030 is recorded only when BuriedMgr is not null.
        /// </summary>
        public override void Run(params object[] data)
        {
            base.Run(data);

            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5030, true);
            });
        }

        public override void DefaultDraw()
        {
            // No exit callback is passed, so leaving this mode runs nothing from this class.
            Globe.SetAction(EnumMouseAction.DrawPolyline, DrawEnd, "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", null, true);
            // The editor draws with the dynamic line style built from the default arrow image
            // path.
            Globe.PolylineEditor.Style = new GarneVex.Core.Scene.FeatureStyle.TxDynamicPolyLineStyle(ConfigPathCommon.DefaultArrowImagePath);
        }

        #endregion

        #region --私有方法--
        /// <summary>
        /// 结束绘制动态线
        /// </summary>
        /// <param name="args">要素对象</param>
        private void DrawEnd(MouseActionEventArgs args)
        {
            // The geometry is read as a polyline before the type check at the else branch, which
            // only decides whether the dialog opens.
            if (args.Feature == null) return;
            var list = (args.Feature.Geometry as DalnoLin.Data.PolylineGeometry).Positions;
            // Fewer than two positions warns and resets the cursor without creating a feature.
            if (list.Length < 2)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于两个点！", InfoType.Warning);
                Globe.SetDefaultCur();
            }
            else
            {
                if (args.Feature.Geometry.Type != GeometryType.Polyline)
                {
                    return;
                }

                // The finished line is cloned and tagged with a name and kind before it is shown
                // in the add dialog.
                Feature feature = args.Feature.Clone();
                feature.Name = "动态线";
                UserDefineInfo data = feature.GetUserDefineInfo();
                data.FeatureKind = "动态线";
                data.Save();

                Unity.ShowAddFeatureDlg(feature, Globe, true);
            }
        }
        #endregion
    }

    /// <summary>
    /// 绘制折线
    /// </summary>
    [ActionAttr("绘制折线", "设置鼠标状态为可以绘制折线的状态")]
    public class OnDrawLineCtrlAction : OnDrawFeatureCtrlAction
    {
        #region --公开方法--
        public override void Run(params object[] data)
        {
            base.Run(data);

        }

        /// <summary>
        /// Same polyline mode and hint text as the other draw actions; only the editor style
        /// differs here.
        /// </summary>
        public override void DefaultDraw()
        {
            Globe.SetAction(EnumMouseAction.DrawPolyline, DrawEnd, "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", OverAction, true);
            Globe.PolylineEditor.Style = new GarneVex.Core.Scene.FeatureStyle.TxPolyLineStyle();
        }

        #endregion

        #region --私有方法--

        /// <summary>
        /// Passed as the exit callback; it does nothing, so leaving the mode keeps whatever was
        /// drawn.
        /// </summary>
        private void OverAction()
        {
        }

        /// <summary>
        /// 结束绘制线
        /// </summary>
        /// <param name="args">要素对象</param>
        private void DrawEnd(MouseActionEventArgs args)
        {
            if (args.Feature == null) return;
            var list = (args.Feature.Geometry as DalnoLin.Data.PolylineGeometry).Positions;
            // Fewer than two positions warns and resets the cursor; a line with two or more is
            // cloned and offered for adding.
            if (list.Length < 2)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于两个点！", InfoType.Warning);
                Globe.SetDefaultCur();
            }
            else
            {
                if (args.Feature != null)
                {
                    TxFeatureLayer layer = TreeView.DestLayerNode as TxFeatureLayer;
                    // The clone, not the drawn feature, is named, tagged and passed to the dialog.
                    Feature feature = args.Feature.Clone();
                    feature.Name = "线";
                    UserDefineInfo data = feature.GetUserDefineInfo();
                    data.FeatureKind = "线";
                    data.Save();

                    Unity.ShowAddFeatureDlg(feature, Globe, true);
                }
            }
        }

        #endregion


    }

    /// <summary>
    /// 绘制立面
    /// </summary>
    [ActionAttr("绘制立面", "设置鼠标状态为可以绘制绘制的状态")]
    public class OnDrawStretchLineCtrlAction : OnDrawFeatureCtrlAction
    {
        #region --公开方法--
        public override void Run(params object[] data)
        {
            base.Run(data);

        }

        public override void DefaultDraw()
        {
            Globe.SetAction(EnumMouseAction.DrawPolyline, DrawEnd, "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", OverAction, true);
            // The stretch style is built from an image read from the default arrow polygon image
            // file each time drawing starts.
            Globe.PolylineEditor.Style = new GarneVex.Core.Scene.FeatureStyle.TxStrechPolyLineStyle(CommonTools.ImgHelper.FromFileStream(ConfigPathCommon.DefaultArrowPolygonImagePath));
        }
        #endregion

        #region --私有方法--

        /// <summary>
        /// Empty exit callback, so exiting the mode changes nothing.
        /// </summary>
        private void OverAction()
        {
        }

        /// <summary>
        /// 结束绘制立面
        /// </summary>
        /// <param name="args">要素对象</param>
        private void DrawEnd(MouseActionEventArgs args)
        {
            if (args.Feature == null) return;
            var list = (args.Feature.Geometry as DalnoLin.Data.PolylineGeometry).Positions;
            // At least two positions are needed before the clone is named, tagged and shown.
            if (list.Length < 2)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于两个点！", InfoType.Warning);
                Globe.SetDefaultCur();
            }
            else
            {
                if (args.Feature != null)
                {
                    TxFeatureLayer layer = TreeView.DestLayerNode as TxFeatureLayer;
                    Feature feature = args.Feature.Clone();
                    feature.Name = "立面";
                    UserDefineInfo data = feature.GetUserDefineInfo();
                    data.FeatureKind = "立面";
                    data.Save();

                    Unity.ShowAddFeatureDlg(feature, Globe, true);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// 绘制描边线
    /// </summary>
    [ActionAttr("绘制描边线", "设置鼠标状态为可以绘制描边线的状态")]
    public class OnDrawStrokeLineCtrlAction : OnDrawFeatureCtrlAction
    {
        #region --公开方法--
        public override void Run(params object[] data)
        {
            // After the base Run, usage code 5050 is recorded when BuriedMgr exists.
            base.Run(data);

            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5050, true);
            });
        }

        public override void DefaultDraw()
        {
            Globe.SetAction(EnumMouseAction.DrawPolyline, DrawEnd, "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", OverAction, true);
            // The editor draws with a new stroke line style each time drawing starts.
            Globe.PolylineEditor.Style = new GarneVex.Core.Scene.FeatureStyle.TxStrokePolyLineStyle();
        }
        #endregion

        #region --私有方法--

        /// <summary>
        /// Empty exit callback.
        /// </summary>
        private void OverAction()
        {
        }

        /// <summary>
        /// 结束绘制描边线
        /// </summary>
        /// <param name="args">要素对象</param>
        private void DrawEnd(MouseActionEventArgs args)
        {
            if (args.Feature == null) return;
            var list = (args.Feature.Geometry as DalnoLin.Data.PolylineGeometry).Positions;
            // Fewer than two positions warns and resets the cursor; otherwise the clone is tagged
            // and shown.
            if (list.Length < 2)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于两个点！", InfoType.Warning);
                Globe.SetDefaultCur();
            }
            else
            {
                if (args.Feature != null)
                {
                    TxFeatureLayer layer = TreeView.DestLayerNode as TxFeatureLayer;
                    Feature feature = args.Feature.Clone();
                    feature.Name = "描边线";
                    UserDefineInfo data = feature.GetUserDefineInfo();
                    data.FeatureKind = "描边线";
                    data.Save();

                    Unity.ShowAddFeatureDlg(feature, Globe, true);
                }
            }
        }

        #endregion


    }

    /// <summary>
    /// Pick flow like the polygon actions: the selected line is cloned and restyled as a dynamic
    /// line.
    /// </summary>
    [ActionAttr("选择线生成动态线", "设置鼠标状态为拾取状态")]
    public class OnSelectLineToDynamicLineCtrlAction : _CtrlAction
    {
        #region --属性--
        private string kind = "动态线";
        #endregion

        public override void Run(params object[] data)
        {
            // Each pick in selection mode calls getContourByPolyline.
            Globe.SetAction(EnumMouseAction.SelectObject, getContourByPolyline);

            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5031, true);
            });
        }

        /// <summary>
        /// 选择线生成动态线
        /// </summary>
        /// <param name="args"></param>
        private void getContourByPolyline(MouseActionEventArgs args)
        {
            if (args.Feature == null)
            {
                return;
            }
            // The cursor is reset before the geometry check, so a non-line pick also resets it
            // before showing the hint.
            Globe.SetDefaultCur();
            // Any geometry other than PolylineGeometry becomes null and only prints the hint.
            var polyline = args.Feature.Geometry as DalnoLin.Data.PolylineGeometry;
            if (polyline == null)
            {
                Main.Output("请选择线要素生成动态线，ESC取消选择", InfoType.Information);
                return;
            }
            Feature feature = args.Feature.Clone();
            ITxNode node = args.Feature.GetNode();
            TreeView.SetNodeCheck(node, false);
            // The dynamic style uses the default arrow image; the source's breathing settings and
            // path go to both its base and overlay line symbols.
            TxDynamicPolyLineStyle style = new TxDynamicPolyLineStyle(ConfigPathCommon.DefaultArrowImagePath);
            // The source style is read as a PolylineStyle to get its line material.
            var material = (args.Feature.Style as PolylineStyle).LineSymbol.Material;
            style.LineSymbol.Material.BreathingRate = material.BreathingRate;
            style.LineSymbol.Material.EnableBreathing = material.EnableBreathing;
            style.OverlayLineSymbol.Material.BreathingRate = material.BreathingRate;
            style.OverlayLineSymbol.Material.EnableBreathing = material.EnableBreathing;
            style.OverlayLineSymbol.Path = (args.Feature.Style as PolylineStyle).LineSymbol.Path;
            style.LineSymbol.Path = (args.Feature.Style as PolylineStyle).LineSymbol.Path;
            feature.Style = style;
            // The height reference is copied after the new style is assigned, so it lands on the
            // new style.
            feature.Style.HeightReference = args.Feature.Style.HeightReference;
            feature.Description = "";
            UserDefineInfo userDefineData = new UserDefineInfo();
            userDefineData.FeatureKind = kind;

            FeatureMethEx.SaveUserDefineInfo(feature, userDefineData);
            // Unlike the draw actions, this dialog call passes false as its last argument.
            Unity.ShowAddFeatureDlg(feature, Globe, false);
        }

    }

}
