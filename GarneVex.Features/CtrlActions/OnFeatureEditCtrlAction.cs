/*
 * Context-menu actions for a 3D globe scene, which start editing existing features or draw new
 * plotted features. Run finds the target node, either from data[0] or from the tree view's focused
 * node, then puts the globe into a mouse mode through Globe.SetAction with a completion callback.
 * Drawing callbacks take the drawn feature from MouseActionEventArgs, set its name, style and
 * FeatureKind, save that kind through the user-define info, and pass the feature to
 * Unity.ShowAddFeatureDlg. Actions that change an existing feature keep a clone in fields between
 * Run and the later callbacks, so a cancelled dialog or abandoned drawing can restore it. Visible
 * decides whether the menu entry shows, mainly from ControlCall.data.
 */
using System;

using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Forms;
using GarneVex.Features.Properties;
namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// Starts interactive editing of an existing feature, choosing the editor from the feature type
    /// and then from the geometry type.
    /// </summary>
    [GarneVex.Core.ActionAttr("场景编辑要素", "场景编辑要素")]
    public class OnSelectedFeatureEditCtrlAction : _CtrlAction
    {
        public OnSelectedFeatureEditCtrlAction()
        {
        }

        /// <summary>
        /// 开始编辑要素
        /// </summary>
        /// <param name="data"></param>
        public override void Run(params Object[] data)
        {
            // A TxFeature passed in data[0] takes priority; otherwise the tree view's focused node
            // is used, so entries invoked without arguments still work, and with neither nothing
            // happens.
            TxFeature selFeatureNode = null;
            if (data.Length > 0)
            {
                selFeatureNode = data[0] as TxFeature;
            }

            if (selFeatureNode == null)
                selFeatureNode = TreeView.FocuseNode as TxFeature;

            if (selFeatureNode != null)
            {
                // Clears any mouse mode before editing, passing the node's SaveLayer where the
                // other actions pass their over-action callback.
                Globe.SetAction(EnumMouseAction.NoneMouse, null, "", selFeatureNode.SaveLayer);

                var feature = selFeatureNode.Fture;
                var featureType = selFeatureNode.FeatureType;
                // Models always go to the model editor whatever their geometry; other features
                // dispatch on geometry, and a geometry type outside the four cases below starts no
                // editor.
                if (featureType == TxFeatureType.Model)
                {
                    Globe.ModelEditor.StartEditing(feature);
                }
                else
                {
                    switch (feature.Geometry.Type)
                    {
                        case GeometryType.Point:
                            Globe.PointEditor.StartEditing(feature);
                            break;
                        case GeometryType.Polyline:
                            Globe.PolylineEditor.StartEditing(feature);
                            break;
                        case GeometryType.Polygon:
                            Globe.PolygonEditor.StartEditing(feature);
                            break;
                        case GeometryType.Rectangle:
                            Globe.RectangleEditor.StartEditing(feature);
                            break;
                    }
                }
            }
           
        }


        public override bool Visible()
        {
            // Depends only on ControlCall.data: visible for a TxFeature whose geometry is a point,
            // polyline, polygon or rectangle, hidden for other nodes, a null feature or a null
            // geometry.
            ITxNode node = ControlCall.data as ITxNode;
            if (node != null)
            {
                var fNode = node as TxFeature;

                var feature = fNode?.Fture;

                if (feature != null && feature.Geometry != null &&
                    (feature.Geometry.Type == GeometryType.Point ||
                     feature.Geometry.Type == GeometryType.Polyline ||
                     feature.Geometry.Type == GeometryType.Polygon || 
                     feature.Geometry.Type == GeometryType.Rectangle))
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// 火焰
    /// </summary>
    [GarneVex.Core.ActionAttr("标绘-火焰", "")]
    public class OnDrawFlameCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Run does nothing for this entry.
        /// </summary>
        public override void Run(params Object[] data)
        {
        }

        /// <summary>
        /// Always reports disabled.
        /// </summary>
        public override bool Enable()
        {
            return false;
        }
    }

    /// <summary>
    /// 水柱
    /// </summary>
    [GarneVex.Core.ActionAttr("标绘-水柱", "")]
    public class OnDrawSpoutCtrlAction : _CtrlAction
    {
        public override void Run(params Object[] data)
        {
        }

        /// <summary>
        /// Always reports disabled, so the empty Run is never reached through an enabled entry.
        /// </summary>
        public override bool Enable()
        {
            return false;
        }
    }


    [GarneVex.Core.ActionAttr("Label标绘", "在指定位置绘制一个带有引线的标注")]
    public class OnDrawLabelCtrlAction : OnDrawFeatureCtrlAction
    {
        /// <summary>
        /// All start-up behaviour comes from the OnDrawFeatureCtrlAction base.
        /// </summary>
        public override void Run(params Object[] data)
        {
            base.Run(data);
        }

        public override void DefaultDraw()
        {
            // Enters point-drawing mode; DrawEnd receives the placed point, and the empty
            // OverAction means leaving with ESC has no extra effect.
            Globe.SetAction(EnumMouseAction.DrawPoint, DrawEnd, "ESC结束使用", OverAction);
            //设置编辑框的样式
            this.Globe.PointEditor.Style = new TxLabelStyle(Resources.placemark_circle);
        }
        private void OverAction()
        {
        }

        /// <summary>
        /// Ignores a completion with no feature, so an aborted drawing creates nothing.
        /// </summary>
        private void DrawEnd(MouseActionEventArgs args)
        {
            // 完成绘制
            if (args.Feature != null)
            {
                DalnoLin.Data.Feature tmpFeature = args.Feature;
                tmpFeature.Name = "新建标签";
                // Replaces the drawn feature's style with a fresh label style, then swaps its
                // billboard image for the configured default label icon; Image.FromFile keeps that
                // file locked while the image is alive.
                var movStyle = new TxLabelStyle(Resources.placemark_circle);
                (movStyle as PointStyle).BillboardSymbol.Image = System.Drawing.Image.FromFile(ConfigPath.CurrentResourceDefaultLabelIconPath);
                (movStyle as Style).HeightReference = HeightReference.ClampToGround;//设置高度参考
                tmpFeature.Style = movStyle;
                // Label text is white on an opaque dark blue background, ARGB 255, 5, 46, 111.
                tmpFeature.Style.LabelSymbol.BackgroundColor = System.Drawing.Color.FromArgb(255, 5, 46, 111);
                tmpFeature.Style.LabelSymbol.FillColor = System.Drawing.Color.White;
                // The feature kind is written and saved before the add-feature dialog opens, which
                // is always the last step.
                var userDefineInfo = FeatureMethEx.GetUserDefineInfo(tmpFeature);
                userDefineInfo.FeatureKind = "标签";
                userDefineInfo.Save();
                Unity.ShowAddFeatureDlg(tmpFeature, Globe);
            }


        }



    }

    /// <summary>
    /// 新建动态地标
    /// </summary>
    [GarneVex.Core.ActionAttr("新建动态地标", "新建动态地标")]
    public class OnDrawDynamicMarkerCtrlAction : OnDrawFeatureCtrlAction
    {
        public override void Run(params Object[] data)
        {
            base.Run(data);
        }

        /// <summary>
        /// Same flow as the label action, but the editor shows a TxMarkStyle built from the point
        /// resource.
        /// </summary>
        public override void DefaultDraw()
        {
            Globe.SetAction(EnumMouseAction.DrawPoint, DrawEnd, "ESC结束使用", OverAction);
            //设置编辑框的样式
            this.Globe.PointEditor.Style = new TxMarkStyle(Resources.point);
        }

        private void OverAction()
        {
        }

        private void DrawEnd(MouseActionEventArgs args)
        {
            // 完成绘制
            if (args.Feature != null)
            {
                DalnoLin.Data.Feature tmpFeature = args.Feature;
                tmpFeature.Name = "动态点";
                // Unlike the label action, the drawn feature's own style is changed in place
                // rather than replaced.
                PointStyle style = tmpFeature.Style as PointStyle;

                // The dynamic icon is optional: if the file is missing, the style keeps its
                // current image. Copying the stream image into a new Bitmap lets the stream and
                // the temporary image both be disposed, so the file is not held open, unlike
                // Image.FromFile elsewhere.
                if (File.Exists(ConfigPath.CurrentResourceDefaultDynIconPath))
                {
                    using (FileStream fileStream = new FileStream(ConfigPath.CurrentResourceDefaultDynIconPath, FileMode.Open, FileAccess.Read))
                    {
                        using (System.Drawing.Image streamImage = System.Drawing.Image.FromStream(fileStream))
                        {
                            style.BillboardSymbol.Image = new System.Drawing.Bitmap(streamImage);
                        }
                    }
                }


                // 记录地物类型
                var userDefineInfo = FeatureMethEx.GetUserDefineInfo(tmpFeature);
                userDefineInfo.FeatureKind = "点";
                userDefineInfo.Save();
                // 弹出对话框
                Unity.ShowAddFeatureDlg(tmpFeature, Globe);

                // Reports code 5102 through BuriedMgr after the dialog call returns.
                VelviVio.Instance.BuriedMgr.BuriedInfo(5102);
            }
        }
    }

    /// <summary>
    /// 新建地标
    /// </summary>
    [GarneVex.Core.ActionAttr("新建地标", "新建地标")]
    public class OnDrawMarkerCtrlAction : OnDrawFeatureCtrlAction
    {
        public override void Run(params Object[] data)
        {
            base.Run(data);
        }

        /// <summary>
        /// Same point-drawing setup as the dynamic marker; only DrawEnd differs.
        /// </summary>
        public override void DefaultDraw()
        {
            Globe.SetAction(EnumMouseAction.DrawPoint, DrawEnd, "ESC结束使用", OverAction);
            //设置编辑框的样式
            this.Globe.PointEditor.Style = new TxMarkStyle(Resources.point);
        }

        private void OverAction()
        {
        }

        private void DrawEnd(MouseActionEventArgs args)
        {
            // 完成绘制
            if (args.Feature != null)
            {
                DalnoLin.Data.Feature tmpFeature = args.Feature;
                tmpFeature.Name = "新建地标";
                // The style is changed in place; the icon is loaded with Image.FromFile without an
                // existence check, so a missing default icon file throws FileNotFoundException
                // before the kind is saved or the dialog opens.
                PointStyle style = tmpFeature.Style as PointStyle;

                // 设置为默认地标图片
                style.BillboardSymbol.Image = System.Drawing.Image.FromFile(ConfigPath.CurrentResourceDefaultIconPath);

                // 记录地物类型
                var userDefineInfo = FeatureMethEx.GetUserDefineInfo(tmpFeature);
                userDefineInfo.FeatureKind = "点";
                userDefineInfo.Save();

                Unity.ShowAddFeatureDlg(tmpFeature, Globe);
            }
        }
    }


    /// <summary>
    /// 新建粒子效果
    /// </summary>
    [GarneVex.Core.ActionAttr("新建粒子效果", "新建粒子效果")]
    public class OnDrawParticleCtrlAction : OnDrawFeatureCtrlAction
    {
        /// <summary>
        /// Empty override: unlike the other drawing actions it never calls base.Run, so the entry
        /// does nothing.
        /// </summary>
        public override void Run(params Object[] data)
        {
        }
    }

    /// <summary>
    /// 模型沿线运动轨迹
    /// </summary>
    [GarneVex.Core.ActionAttr("模型沿线运动轨迹", "")]
    public class OnPointAlongLineCtrlAction : _CtrlAction
    {
        /// <summary>
        /// These fields carry state from Run into DrawMotionLine and Dlg_FormClosed; each Run
        /// overwrites them, so only the latest invocation can be restored.
        /// </summary>
        TxFeature node = null;
        DalnoLin.Data.Feature curFeature = null;
        DalnoLin.Data.Feature oldFeature = null;//该对象用于缓存
        public override void Run(params Object[] data)
        {
            // Reset first so a node left over from an earlier run is never reused.
            node = null;
            if (data.Length > 0)
            {
                node = data[0] as TxFeature;
            }
            if (node == null) //获取焦点节点，以便于从菜单入口点击时起作用
                node = TreeView.FocuseNode as TxFeature; //获取焦点节点，以便于从菜单入口点击时起作用
            if (node == null) return;
            //备份原要素，不然点击取消的时候要素原位置会发生变化
            curFeature = node.Fture;
            // The clone is taken before the geometry check and holds the pre-edit geometry and
            // style used on cancel.
            oldFeature = curFeature.Clone();
            // Non-point features return silently here.
            if (curFeature.Geometry.Type == GeometryType.Point)
            {
                PositionProperty poiPosition = ((curFeature.Geometry as PointGeometry).Position);
                //已有路线则直接打开对话框
                if (poiPosition is AlongRoutePositionProperty)
                {
                    // A point that already follows a route only gets the edit dialog on page 2. No
                    // FormClosed handler is attached on this path, so cancelling does not restore
                    // from oldFeature.
                    FrmFeatureEdit dlg = new FrmFeatureEdit(node, node.Fture.Layer as DalnoLin.Scene.FeatureLayer, false, null);
                    dlg.SetSelectedPage(2);
                    dlg.FrmShow(Globe, Controls.FormBase.EnumLocation.Center);
                }
                else
                { //绘制路线
                    SetDrawLine();
                }
            }
        }

        private void SetDrawLine()
        {
            // Polyline mode with a null over-action, so pressing ESC leaves curFeature untouched;
            // the drawn track line is clamped to the ground.
            Globe.SetAction(EnumMouseAction.DrawPolyline, DrawMotionLine, "点击地图绘制轨迹线，双击结束", null);
            Globe.PolylineEditor.Style = new TxPolyLineStyle();
            Globe.PolylineEditor.Style.HeightReference = HeightReference.ClampToGround;
        }

        private void DrawMotionLine(MouseActionEventArgs args)
        {
            if (args.Feature == null)
            {
                return;
            }
            Form main = Main as Form;
            Globe.SetDefaultCur();
            // The vertices of the drawn line become the route the point moves along.
            DalnoLin.Data.GeoPoint[] positions = (args.Feature.Geometry as PolylineGeometry).Positions;

            //对点对象进行配置
            var newPosProperty = new AlongRoutePositionProperty();
            newPosProperty.Route = positions;  //设置定位的路径
            // Every new route starts with speed 10 and can then be changed in the dialog.
            newPosProperty.Speed = 10;    //设置定位的移动速度
            //记下之前的点的位置
            var pointPosition = (curFeature.Geometry as PointGeometry).Position.GetValue();
            (curFeature.Geometry as PointGeometry).Position = newPosProperty;
            //导致模型丢失了高度信息，不设置默认变成了相对地面，需要重新设置高度信息
            curFeature.Style.HeightReference = args.Feature.Style.HeightReference;
            //弹出属性框
            FrmFeatureEdit dlg = new FrmFeatureEdit(node, node.Fture.Layer as DalnoLin.Scene.FeatureLayer, false, null);
            // Subscribed before the dialog is shown, so the close result always decides whether
            // the route is kept.
            dlg.FormClosed += Dlg_FormClosed;
            dlg.SetSelectedPage(2);
            //绑定点的坐标状态
            dlg.SetPointStatusStaticPs(pointPosition);

            dlg.FrmShow(Globe, Controls.FormBase.EnumLocation.Center);
        }

        private void Dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any result other than OK restores geometry and style from the clone, so the point
            // goes back to its static position; OK keeps the route.
            if ((sender as Form).DialogResult != DialogResult.OK)
            {
                curFeature.Geometry = oldFeature.Geometry;
                curFeature.Style = oldFeature.Style;
            }
        }

        public override bool Visible()
        {
            // A null ControlCall.data hides the entry at once, so the focused-node fallback
            // applies only when data is set but is not an ITxNode.
            if (ControlCall.data == null)
                return false;
            ITxNode node = ControlCall.data as ITxNode;
            if (node == null)
            {
                node = TreeView.FocuseNode;
            }
            if (node == null || node.TxNodeType != NodeType.Feature)
            {
                return false;
            }
            DalnoLin.Data.Feature feature = (node as TxFeature).Fture;


            if (feature != null)
            {
                // Matches Run, which acts only on point geometry.
                if (feature.Geometry != null && feature.Geometry.Type == GeometryType.Point)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 面
    /// </summary>
    [GarneVex.Core.ActionAttr("标绘-面", "")]
    public class OnDrawPolygonCtrlAction : OnDrawFeatureCtrlAction
    {
        public override void Run(params Object[] data)
        {
            base.Run(data);
        }

        public override void DefaultDraw()
        {
            // Polygon mode; the tip lists Ctrl+Z to undo a point, double-click to finish and ESC
            // to exit.
            Globe.SetAction(EnumMouseAction.DrawPolygon, GetPolygon,
                   "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", OverAction, true);
            Globe.PolygonEditor.Style = new TxPolygonStyle();
        }

        private void OverAction()
        {
        }

        private void GetPolygon(MouseActionEventArgs args)
        {
            // Ignores a completion that carries no feature.
            if (args.Feature == null) return;

            //多边形必须要有至少三个点
            DalnoLin.Data.GeoPoint[] positions = (args.Feature.Geometry as PolygonGeometry).Hierarchy.Positions;
            // For example, double-clicking after two points gives Length 2, so a warning is shown,
            // the cursor is reset and no feature is added.
            if (positions.Length < 3)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于三个点！", InfoType.Warning);
                Globe.SetDefaultCur();
                return;
            }

            // Works on a clone of the drawn feature rather than on args.Feature itself.
            var feature = args.Feature.Clone();
            //跳转到要素添加对话框
            feature.Name = "面";
            var userDefineInfo = FeatureMethEx.GetUserDefineInfo(feature);
            userDefineInfo.FeatureKind = "面";
            userDefineInfo.Save();
            Unity.ShowAddFeatureDlg(feature, Globe);
           
        }
    }

    /// <summary>
    /// Same flow as OnDrawPolygonCtrlAction but with a TxStrechPolygonStyle and the kind "体";
    /// unlike its siblings, it carries no ActionAttr.
    /// </summary>
    public class OnDrawStretchPolygonCtrlAction : OnDrawFeatureCtrlAction
    {
        public override void Run(params Object[] data)
        {
            base.Run(data);
        }

        public override void DefaultDraw()
        {
            Globe.SetAction(EnumMouseAction.DrawPolygon, GetPolygon,
                   "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", OverAction, true);
            Globe.PolygonEditor.Style = new TxStrechPolygonStyle();
        }


        private void OverAction()
        {
        }

        private void GetPolygon(MouseActionEventArgs args)
        {
            if (args.Feature == null) return;

            //多边形必须要有至少三个点
            DalnoLin.Data.GeoPoint[] positions = (args.Feature.Geometry as PolygonGeometry).Hierarchy.Positions;
            // Same three-point minimum as the plain polygon action.
            if (positions.Length < 3)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于三个点！", InfoType.Warning);
                Globe.SetDefaultCur();
                return;
            }

            var feature = args.Feature.Clone();
            TxFeatureLayer fLayer = TreeView.DestLayerNode as TxFeatureLayer;
            //跳转到要素添加对话框
            feature.Name = "体";
            var userDefineInfo = FeatureMethEx.GetUserDefineInfo(feature);
            userDefineInfo.FeatureKind = "体";
            userDefineInfo.Save();
            // Naming, saving the kind and opening the dialog happen in the same order as in the
            // plain polygon action.
            Unity.ShowAddFeatureDlg(feature, Globe);

        }
    }

    /// <summary>
    /// 动态面
    /// </summary>
    [GarneVex.Core.ActionAttr("标绘-水面", "")]
    public class OnDrawWaterPolygonCtrlAction : OnDrawFeatureCtrlAction
    {
        public override void Run(params Object[] data)
        {
            base.Run(data);
            // After the base run, reports 5052 inside CatchBuriedException; the null-conditional
            // skips the report when BuriedMgr is null.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5052, true);
            });
        }

        public override void DefaultDraw()
        {
            Globe.SetAction(EnumMouseAction.DrawPolygon, GetPolygon,
                   "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", OverAction, true);
            // The editor previews the polygon with the water style while drawing.
            Globe.PolygonEditor.Style = new TxWaterPolygonStyle();
        }
        private void OverAction()
        {
        }

        private void GetPolygon(MouseActionEventArgs args)
        {
            if (args.Feature == null) return;

            //多边形必须要有至少三个点
            DalnoLin.Data.GeoPoint[] positions = (args.Feature.Geometry as PolygonGeometry).Hierarchy.Positions;
            if (positions.Length < 3)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于三个点！", InfoType.Warning);
                Globe.SetDefaultCur();
                return;
            }


            var feature = args.Feature.Clone();

            // The cloned feature gets a fresh water style with the outline turned off, replacing
            // whatever the editor produced.
            var style = new TxWaterPolygonStyle();
            style.PolygonSymbol.OutLineSymbol.Enabled = false;
            feature.Style = style;
            TxFeatureLayer fLayer = TreeView.DestLayerNode as TxFeatureLayer;
            //跳转到要素添加对话框
            feature.Name = "动态面";
            // The vertices are flattened to one height before the dialog opens.
            SetAverageAlt(feature.Geometry as PolygonGeometry);


            var userDefineInfo = FeatureMethEx.GetUserDefineInfo(feature);
            userDefineInfo.FeatureKind = "水面";
            userDefineInfo.Save();
            Unity.ShowAddFeatureDlg(feature, Globe);
        }


        /// <summary>
        /// Averages the vertex heights and writes the average back to every vertex. For example,
        /// heights 10, 20 and 30 give an average of 20, so all three become 20. The three-point
        /// check in GetPolygon runs first, so Average never sees an empty sequence.
        /// </summary>
        private void SetAverageAlt(PolygonGeometry Polygon)
        {
            //设置多边形的平均值
            var Positions = Polygon.Hierarchy.Positions;
            //计算平均值
            var avg = Positions.Select(o => o.Height).Average();

            for (int i = 0; i < Positions.Length; i++)
            {
                Positions[i].Height = avg;
            }

            // The flattened array is set back through a new PolygonHierarchy rather than left only
            // in the existing hierarchy.
            Polygon.Hierarchy = new PolygonHierarchy
            {
                Positions = Positions
            };
        }
    }

    /// <summary>
    /// 继续绘制面
    /// </summary>
    [GarneVex.Core.ActionAttr("继续绘制", "继续绘制面")]
    public class OnContinueDrawingPolygonCtrlAction : _CtrlAction
    {
        /// <summary>
        /// The node and a clone of its starting geometry are kept so that overAction can undo the
        /// continued drawing.
        /// </summary>
        TxFeature node = null;
        //用于存储放弃的时候需要改变的面对象
        DalnoLin.Data.PolygonGeometry oldGeometry = null;

        /// <summary>
        /// While true, overAction restores the saved geometry; a successful DrawEnd clears it, and
        /// a cancelled dialog sets it again.
        /// </summary>
        bool needOver = false;

        public override void Run(params Object[] data)
        {
            node = null;

            if (data.Length > 0)
            {
                node = data[0] as TxFeature;
            }

            if (node != null)
            {
                // Set before the mode starts, so leaving with ESC before finishing restores the
                // original polygon.
                needOver = true;
                oldGeometry = node.Fture.Geometry.Clone() as DalnoLin.Data.PolygonGeometry;
                Globe.SetAction(EnumMouseAction.ContinueDrawPolygon, DrawEnd,
                    "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", overAction, true);
                // The editor continues drawing on the existing feature itself, which is why the
                // clone is needed for undo.
                Globe.PolygonEditor.ContinueDrawing(node.Fture);


                // Reports 5087 only when a node was given.
                BuriedMgr?.CatchBuriedException(() =>
                {
                    BuriedMgr.AddProgramRunningDataToSQL(5087, true);
                });
            }
        }

        /// <summary>
        /// Restores from a new clone each time, so oldGeometry stays unchanged and can be restored
        /// again; the highlight is also cleared.
        /// </summary>
        private void overAction()
        {
            if (needOver)
            {
                node.Fture.Geometry = oldGeometry.Clone();
                node.Fture.Highlight = false;
            }
        }

        /// <summary>
        /// Completions without a polygon skip the dialog, but still clear needOver and reset the
        /// cursor below.
        /// </summary>
        private void DrawEnd(MouseActionEventArgs args)
        {
            // 完成绘制
            if (args.Feature != null && args.Feature.Geometry.Type == GeometryType.Polygon)
            {
                DalnoLin.Data.GeoPoint[] positions = (args.Feature.Geometry as PolygonGeometry).Hierarchy.Positions;
                // With fewer than three points, the restore stays set and the method returns
                // before the dialog, keeping the feature's original shape recoverable.
                if (positions.Length < 3)
                {
                    VelviVio.Instance.MainForm.Output("请绘制大于或等于三个点！", InfoType.Warning);
                    needOver = true;
                    Globe.SetDefaultCur();
                    return;
                }



                args.Feature.Highlight = false;
                // The dialog edits the node found from the feature through FeatureMethEx.GetNode,
                // with the feature's own layer.
                FrmFeatureEdit dlg = new FrmFeatureEdit(FeatureMethEx.GetNode(args.Feature) as TxFeature, args.Feature.Layer as DalnoLin.Scene.FeatureLayer, false, null);
                dlg.FormClosed += Dlg_FormClosed;
                dlg.FrmShow(Globe, Controls.FormBase.EnumLocation.Center);
            }
            // Success clears the flag so a later over-action does not undo the accepted shape.
            needOver = false;
            Globe.SetDefaultCur();
        }

        private void Dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only Cancel restores; unlike the route action, other non-OK results keep the new
            // shape.
            if ((sender as Form).DialogResult == DialogResult.Cancel)
            {
                needOver = true;

                overAction();
            }

        }

        public override bool Visible()
        {
            // Visible only when ControlCall.data is a TxFeature with polygon geometry; there is no
            // focused-node fallback.
            TxFeature node = ControlCall.data as TxFeature;
            if (node != null)
            {
                if (node.Fture.Geometry is PolygonGeometry)
                {
                    return true;
                }
            }
            return false;
        }
    }


    /// <summary>
    /// 平移线
    /// </summary>
    [GarneVex.Core.ActionAttr("平移线", "平移线")]
    public class OnMovePolylineCtrlAction : _CtrlAction
    {
        TxFeature node = null;


        public override void Run(params Object[] data)
        {
            // Unlike the other edit actions, only data[0] is used; with no argument, Run does
            // nothing.
            node = null;
            if (data.Length > 0)
            {
                node = data[0] as TxFeature;
            }

            if (node != null)
            {
                // Editing starts before the mode is set; MoveLine has no completion callback, so
                // the end of the drag is detected through the globe's MouseUp event.
                Globe.PolylineEditor.StartEditing(node.Fture);
                Globe.SetAction(EnumMouseAction.MoveLine, null, "拖动移动要素", null);
                Globe.MouseUp += Globe_MouseUp;


                BuriedMgr?.CatchBuriedException(() =>
                {
                    BuriedMgr.AddProgramRunningDataToSQL(5106, true);
                });
            }
        }

        /// <summary>
        /// Unsubscribes on the first mouse-up, so each Run saves once; it then resets the cursor
        /// and saves the feature's layer to keep the moved line.
        /// </summary>
        private void Globe_MouseUp(object sender, MouseEventArgs e)
        {
            Globe.SetDefaultCur();
            Globe.MouseUp -= Globe_MouseUp;
            (node?.Fture.Layer as DalnoLin.Scene.FeatureLayer).Save();
        }


        public override bool Visible()
        {
            // Visible only when ControlCall.data is a TxFeature with polyline geometry.
            TxFeature node = ControlCall.data as TxFeature;
            if (node != null)
            {
                if (node.Fture.Geometry is PolylineGeometry)
                {
                    return true;
                }
            }
            return false;
        }


    }


}
