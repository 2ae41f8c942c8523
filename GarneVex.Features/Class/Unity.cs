/*
 * Static helpers that add features to the tree's current destination node, keep one shared feature
 * edit window, convert between camera height and tile level, resolve relative paths and measure
 * camera-to-feature distance. The edit window and its close callback are static state:
 * OpenOrReloadFeatureEdit creates the window on first use, and later calls save the current
 * feature before loading the next one into the same window. FeatureEdit_FormClosed clears both
 * fields and then reports the DialogResult, so the next open builds a fresh window.
 * SaveAndCloseFeatureEdit saves and closes that window before running follow-up work.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Analysis;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;

namespace GarneVex.Features.Class
{
    //特别注意：系统的工具都是单个实例，公用的，不要保存每次调用的对象实例。

    /// <summary>
    /// ★ 通用工具类：为方便统一开发。
    /// </summary>
    public static class Unity
    {
        /// <summary>
        /// The one edit window shared by every caller; it is null whenever no window is open,
        /// because the FormClosed handler resets it.
        /// </summary>
        static FrmFeatureEdit featureEdit;
        /// <summary>
        /// Overwritten by each OpenOrReloadFeatureEdit call that gets past its null checks, so only
        /// the most recent caller hears about the close.
        /// </summary>
        static Action<DialogResult> _onFeatureEditClosed; // 由调用方控制的一次性回调

        // 用于不整体保存的俯视绘制的对象
        public static Feature feature_drawAdd = null;

        /// <summary>
        /// With no argument, takes the pending feature_drawAdd and clears it, so a pending feature
        /// is consumed at most once even if nothing ends up being added.
        /// </summary>
        public static void drawEndWithFeatureInfoForm(Feature feature = null, bool isModel = false)
        {
            if (feature == null)
            {
                feature = feature_drawAdd;
                feature_drawAdd = null;
            }
            // Features without geometry are dropped here, after the pending field has already been
            // cleared.
            if (feature == null || feature.Geometry == null) return;

            // 拿到图层对象
            var layer = VelviVio.Instance.MainForm.TreeView.Favorites.TxLayer;
            // When the favorites tree has no layer, nothing is added and the consumed pending
            // feature is lost.
            if (layer != null)
            {
                ITxNode node = null;

                // Only feature layers and feature groups accept the feature; any other destination
                // leaves node null.
                var tempNode = VelviVio.Instance.MainForm.TreeView.DestLayerNode;
                if (tempNode is TxFeatureLayer)
                {
                    node = (tempNode as TxFeatureLayer)?.AddFeature(feature, isOverWriteName: false);
                }
                else if (tempNode is TxFeatureGroup)
                {
                    node = (tempNode as TxFeatureGroup)?.AddFeature(feature, isOverWriteName: false);
                }

                // Overrides the node type to Model after adding; otherwise the node keeps whatever
                // type AddFeature gave it.
                if (isModel == true)
                {
                    (node as TxFeature).FeatureType = TxFeatureType.Model;
                }

                // The layer is saved right after the add, then the destination node is expanded so
                // the new entry is visible.
                tempNode.SaveLayer();
                VelviVio.Instance.MainForm.TreeView.DestLayerNode.Expend();
            }
        }

        /// <summary>
        /// Adds the feature under the destination node, sets the node type from the feature's
        /// user-defined kind, expands the node and opens it in the shared edit window. If the
        /// destination is neither a layer nor a group, node stays null and the edit window is not
        /// opened.
        /// </summary>
        public static void ShowAddFeatureDlg(Feature feature, TxSceneControl globeControl, bool isOverWriteName = false)
        {
            TxFeature node = null;
            var tempNode = VelviVio.Instance.MainForm.TreeView.DestLayerNode;
            if (tempNode is TxFeatureLayer)
            {
                var fl = tempNode as TxFeatureLayer;
                // The as-cast gives null when AddFeature returns something other than a TxFeature,
                // and the later steps then do nothing for it.
                node = fl.AddFeature(feature, isOverWriteName: isOverWriteName) as TxFeature;
            }
            else if (tempNode is TxFeatureGroup)
            {
                var fg = tempNode as TxFeatureGroup;
                node = fg.AddFeature(feature, isOverWriteName: isOverWriteName) as TxFeature;
            }

            BindFeatureType(node, feature);

            if (tempNode != null) tempNode.Expend();
            OpenOrReloadFeatureEdit(node, globeControl);
        }

        /// <summary>
        /// ①打开并显示一个新的矢量编辑窗口
        /// ②如果已打开过，那么提示其保存当前对象，然后重载当前对象
        /// </summary>
        /// <param name="node">要打开的矢量节点</param>
        /// <param name="globeControl">当前场景控件</param>
        /// <param name="onClosed">编辑窗口关闭时的回调</param>
        /// <param name="onSaveFailRemove">保存失败时的处理，为空时直接删除该矢量</param>
        public static void OpenOrReloadFeatureEdit(TxFeature node,TxSceneControl globeControl, Action<DialogResult> onClosed = null, Action<TxFeature> onSaveFailRemove = null)
        {
            // Returning before the callback assignment keeps the previous caller's callback in
            // place when either argument is null.
            if (node == null || globeControl == null)
                return;

            // 记录本次调用方的回调
            _onFeatureEditClosed = onClosed;

            // First use creates the window; FormClosed must be subscribed, because that handler is
            // what resets the static reference after the window closes.
            if (featureEdit == null)
            {
                featureEdit = new FrmFeatureEdit(
                    node,
                    node.TxLayer as FeatureLayer,
                    true
                );
                // 关键：一定要订阅 FormClosed
                featureEdit.FormClosed += FeatureEdit_FormClosed;
                featureEdit.FrmShow(globeControl, EnumLocation.ButtomLeft);
            }
            else
            {
                // When a window is already open, the feature being edited is saved first. On
                // success the new node is loaded into the same window; on failure the newly added
                // node, not the one being edited, is passed to onSaveFailRemove or removed from
                // the tree.
                featureEdit.Save(ret =>
                {
                    if (ret)
                        featureEdit.LoadFeature(node, node.TxLayer as FeatureLayer, true, true);
                    else if (onSaveFailRemove != null)
                        onSaveFailRemove(node);
                    else
                        node.Remove();
                });
            }
        }

        /// <summary>
        /// 在关闭/任务结束前，先尝试保存；保存成功后再回调
        /// </summary>
        public static void SaveAndCloseFeatureEdit(Action then = null)
        {
            // When no window is open or it has been disposed, the follow-up runs at once without
            // saving.
            if (featureEdit == null || featureEdit.IsDisposed)
            {
                if (then != null) then();   // 没有打开的编辑窗，直接继续
                return;
            }

            // ① 把本地引用捕捉好
            var frm = featureEdit;

            // Save reports back through a callback. The form is captured locally because Close
            // raises FormClosed, which sets the static field to null.
            frm.Save(ret =>
            {
                // ② 用捕获的 frm，而不是静态 featureEdit
                if (ret && frm != null && !frm.IsDisposed)
                {
                    // Setting OK before Close makes FeatureEdit_FormClosed pass OK to the
                    // registered callback instead of the form's previous result.
                    frm.DialogResult = DialogResult.OK;
                    frm.Close();
                }
                // Runs whether or not the save succeeded; on failure the window stays open while
                // the follow-up proceeds.
                if (then != null)
                {
                    // 确保关闭窗口后再执行下面的回调
                    then();
                }
            });
        }
        /// <summary>
        /// Maps the feature's user-defined kind text to a tree node type; for example "面" gives
        /// Polygon, "体" gives StretchPolygon and "立面" gives StretchLine. Kinds not listed leave the
        /// node type unchanged.
        /// </summary>
        public static void BindFeatureType(TxFeature node, Feature feature)
        {
            if (node == null || feature == null) return;

            var featureType = FeatureMethEx.GetUserDefineInfo(feature).FeatureKind;

            switch (featureType)
            {
                case "点":
                    node.FeatureType = TxFeatureType.Point;
                    break;
                case "线":
                    node.FeatureType = TxFeatureType.Line;
                    break;
                case "面":
                    node.FeatureType = TxFeatureType.Polygon;
                    break;
                case "动态线":
                    node.FeatureType = TxFeatureType.DyLine;
                    break;
                case "体":
                    node.FeatureType = TxFeatureType.StretchPolygon;
                    break;
                case "标签":
                    node.FeatureType = TxFeatureType.Label;
                    break;
                case "矩形":
                    node.FeatureType = TxFeatureType.Rectangle;
                    break;
                case "立面":
                    node.FeatureType = TxFeatureType.StretchLine;
                    break;
                default:
                    break;
            }
        }

        // FeatureEdit 窗口关闭时：把结果反馈给上层回调，并清理引用
        private static void FeatureEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 取窗体的 DialogResult（如果外面设置过 OK/Cancel）
            DialogResult dr = DialogResult.Cancel;
            // A sender that is not a Form keeps the default Cancel result.
            var f = sender as Form;
            if (f != null) dr = f.DialogResult;

            // 把回调拿出来，并在置空前先缓存
            var callback = _onFeatureEditClosed;
            // The callback is cleared before it is invoked, and the window reference is cleared as
            // well. A callback that reopens the editor therefore gets a new window, and the
            // callback it registers is not wiped afterwards.
            _onFeatureEditClosed = null;

            // 清理单例引用，避免“已释放对象”
            featureEdit = null;

            // 只通知一次
            if (callback != null) callback(dr);
        }

        #region 根据图层 实际标绘符号的序号
        /// <summary>
        /// Returns the largest numeric suffix among other Feature-type entries that have the same
        /// geometry type and whose names start with the target's name, or 0 if there are none. With
        /// target "Line" and others named "Line3", "Line12" and "LineA", the result is 12.
        /// isCompareChildren is not read.
        /// </summary>
        public static int getFeatureNameNumFromSameType(List<Feature> features, Feature destFeature, bool isCompareChildren = false)
        {
            string featureName = (destFeature).Name;

            int nID = 0;
            if (features != null)
            {
                for (int i = 0; i < features.Count; ++i)
                {
                    Feature tempFeature = features[i];
                    if (tempFeature == null || tempFeature.Geometry == null) continue;

                    // The Equals check skips the target itself, so its own name does not count.
                    if (tempFeature.Type == FeatureType.Feature && tempFeature.Equals(destFeature) == false)
                    {
                        if (tempFeature.Geometry.Type == destFeature.Geometry.Type)        // 矢量类型相同
                        {
                            if (tempFeature.Name.StartsWith(featureName)) // 名称以目标矢量名称开头。
                            {
                                // Replace removes every occurrence of the name, not only the
                                // prefix: "Line1Line" leaves "1". A name equal to the target
                                // leaves "", which fails to parse and is skipped. Negative
                                // suffixes never exceed the starting 0.
                                string str = tempFeature.Name.Replace(featureName, "");
                                bool bRet = int.TryParse(str, out int index);
                                if (bRet)
                                {
                                    if (index > nID)
                                    {
                                        nID = index;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return nID;
        }

        #endregion
        #region 相对路径到绝对路径的变换
        /// <summary>
        /// 由相对路径求得绝对路径
        /// </summary>
        /// <param name="rootPath">相对路径的根目录</param>
        /// <param name="pathName">相对路径名</param>
        /// <returns>绝对路径名</returns>
        internal static string GetFullPathName(string rootPath, string pathName)
        {
            //利用系统函数直接完成

            string fullName = pathName;

            // Resolves pathName against rootPath by switching the process-wide current directory
            // and restoring it in finally, even when GetFullPath throws. An empty pathName is
            // returned as is. Any exception, such as a null pathName or a missing rootPath, yields
            // null.
            try
            {
                if (pathName != string.Empty)
                {
                    string currentDir = Environment.CurrentDirectory;

                    Environment.CurrentDirectory = rootPath;

                    try
                    {
                        fullName = System.IO.Path.GetFullPath(pathName);
                    }
                    finally
                    {
                        Environment.CurrentDirectory = currentDir;
                    }
                }
            }
            catch (Exception)
            {
                //在此不作提示，因为在主窗口处
                return null;
            }

            return fullName;
        }
        #endregion
        #region 通过高度获取瓦片层级
        /// <summary>
        /// 返回level
        /// </summary>
        /// <param name="nHeight"></param>
        /// <returns></returns>
        public static int getLevelByHeight(double nHeight)
        {
            // Checks the thresholds from the highest down, and the first one the height meets
            // picks the level. For example, 200000 misses 305000 and meets 180000, giving 9.
            // Heights of at least 1.0123e7 give 2, and anything under 1500, including negative
            // heights, gives 20, so 0 and 1 are never returned.
            int level = 0;
            if (nHeight >= 1.0123e+7)
            {
                level = 2;
            }
            else if (nHeight >= 7.123E+6)
            {
                level = 3;
            }
            else if (nHeight >= 6.321E+6)
            {
                level = 4;
            }
            else if (nHeight >= 5.522E+6)
            {
                level = 5;
            }
            else if (nHeight >= 3.436E+6)
            {
                level = 6;
            }
            else if (nHeight >= 539000)
            {
                level = 7;
            }
            else if (nHeight >= 305000)
            {
                level = 8;
            }
            else if (nHeight >= 180000)
            {
                level = 9;
            }
            else if (nHeight >= 133000)
            {
                level = 10;
            }
            else if (nHeight >= 100000)
            {
                level = 11;
            }
            else if (nHeight >= 76500)
            {
                level = 12;
            }
            else if (nHeight >= 58200)
            {
                level = 13;
            }
            else if (nHeight >= 23500)
            {
                level = 14;
            }
            else if (nHeight >= 9600)
            {
                level = 15;
            }
            else if (nHeight >= 4000)
            {
                level = 16;
            }
            else if (nHeight >= 2000)
            {
                level = 17;
            }
            else if (nHeight >= 1700)
            {
                level = 18;
            }
            else if (nHeight >= 1500)
            {
                level = 19;
            }
            else
            {
                level = 20;
            }
            return level;
        }
        #endregion
        #region 由层级获（瓦片层级表）取层级参考高度
        public static double getHeightByLevel(int nLevel)
        {
            // Returns the lower threshold used by getLevelByHeight for levels 2 through 19, so
            // feeding the result back returns the same level. Level 20 gives 1000, which also maps
            // back to 20. Any other level gives 113444, which getLevelByHeight places at level 11.
            double nHeight = 0.0;
            switch (nLevel)
            {
                case 2:
                    {
                        nHeight = 10123000;
                    }
                    break;
                case 3:
                    {
                        nHeight = 7123000;
                    }
                    break;
                case 4:
                    {
                        nHeight = 6321000;
                    }
                    break;
                case 5:
                    {
                        nHeight = 5522000;
                    }
                    break;
                case 6:
                    {
                        nHeight = 3436000;
                    }
                    break;
                case 7:
                    {
                        nHeight = 539000;
                    }
                    break;
                case 8:
                    {
                        nHeight = 305000;
                    }
                    break;
                case 9:
                    {
                        nHeight = 180000;
                    }
                    break;
                case 10:
                    {
                        nHeight = 133000;
                    }
                    break;
                case 11:
                    {
                        nHeight = 100000;
                    }
                    break;
                case 12:
                    {
                        nHeight = 76500;
                    }
                    break;
                case 13:
                    {
                        nHeight = 58200;
                    }
                    break;
                case 14:
                    {
                        nHeight = 23500;
                    }
                    break;
                case 15:
                    {
                        nHeight = 9600;
                    }
                    break;
                case 16:
                    {
                        nHeight = 4000;
                    }
                    break;
                case 17:
                    {
                        nHeight = 2000;
                    }
                    break;
                case 18:
                    {
                        nHeight = 1700;
                    }
                    break;
                case 19:
                    {
                        nHeight = 1500;
                    }
                    break;
                case 20:
                    {
                        nHeight = 1000;
                    }
                    break;
                default:
                    {
                        nHeight = 113444;
                    }
                    break;
            }
            return nHeight;
        }
        #endregion

        public static List<string> listServerName = new List<string>();

        //为团队协作批量添加矢量数据
        public static void BatchAddFeaturesByTree(List<DalnoLin.Data.Feature> features, bool isModel = false)
        {
            // Null or empty input and a missing destination node both return without saving
            // anything.
            if (features == null || features.Count == 0) return;

            var destNode = VelviVio.Instance.MainForm.TreeView.DestLayerNode;
            if (destNode == null) return;
            foreach (var feature in features)
            {
                // Calls AddFeature on the destination node directly, with no layer or group type
                // check and no name-overwrite argument.
                var tempNode = destNode.AddFeature(feature);
                if (isModel == true)
                {
                    (tempNode as TxFeature).FeatureType = TxFeatureType.Model;
                }
            }

            // The layer is saved once, after the whole batch has been added.
            destNode.SaveLayer();
        }

        public static void AddFeatur(DalnoLin.Data.Feature feature)
        {
            var tempNode = VelviVio.Instance.MainForm.TreeView.DestLayerNode;
            if (tempNode is TxFeatureLayer)
            {
                var fl = tempNode as TxFeatureLayer;
            }
            else if (tempNode is TxFeatureGroup)
            {
                var fg = tempNode as TxFeatureGroup;
            }
        }

        //获取距离
        public static double GetDistance(Feature feature)
        {
            // Returns the measured length from the camera to the feature's center, or the
            // viewpoint range when the feature is null or no center is found.
            TxSceneControl globeControl = VelviVio.Instance.MainForm.GlobeControl;

            // 获取场景的视点信息，包含相机位置和姿态
            Viewpoint vp = globeControl.GlobeManipulator.Viewpoint;

            if (feature == null) return vp.Range;

            // 获取相机位置
            GeoPoint cameraPos = globeControl.GlobeManipulator.CameraPosition;

            //获取矢量中心点位置
            var points = FeatureMethEx.GetPoints(feature.Geometry);
            GeoPoint centerPoint = new GeoPoint(0, 0, 0);
            // A single point is its own center. Several points use the middle of their bounding
            // region: the midpoint of north and south, of east and west, and of the height range.
            if (points.Count == 1)
            {
                var pot = points[0];
                // A point whose latitude or longitude floors to 0, meaning it lies in [0, 1), is
                // treated as having no usable center.
                if (Math.Floor(pot.Latitude) != 0 && Math.Floor(pot.Longitude) != 0)
                    centerPoint = pot;
            }
            else
            {
                var bounding = BoundingRegion.FromPoints(points.ToArray());
                double height = (bounding.MaximumHeight + bounding.MinimumHeight) / 2.0;
                double latitude = (bounding.Rectangle.North + bounding.Rectangle.South) / 2.0;
                double longitude = (bounding.Rectangle.East + bounding.Rectangle.West) / 2.0;
                if (Math.Floor(longitude) != 0 && Math.Floor(latitude) != 0)
                    centerPoint = new GeoPoint(longitude, latitude, height);
            }
            // Still equal to the initial origin means neither branch accepted a center, so the
            // viewpoint range is returned instead.
            if (centerPoint == new GeoPoint(0, 0, 0))
            {
                return vp.Range;
            }

            // 构建一个两点距离的线矢量
            PolylineGeometry line = new PolylineGeometry();
            // A two-point line from the camera to the center lets the polyline measuring tool give
            // the camera-to-feature distance.
            line.Positions = new GeoPoint[] { cameraPos, centerPoint };

            // 量算长度
            var distanceTool = new DistanceMeasure();
            // Measured in Sphere mode, not as a straight Cartesian distance between the two
            // points.
            var range = distanceTool.CalculatePolylineLength(line, MeasureMode.Sphere);
            return range;

        }
    }
}
