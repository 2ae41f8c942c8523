/*
 * Splits a polyline feature into two at a vertex the user picks on the globe. Run stores the
 * resolved node in a field, starts polyline editing on its feature and sets a select-edit mouse
 * action whose callback is AddEnd. AddEnd divides the positions at the picked vertex and adds both
 * halves as new features with cloned styles under the original's parent. It then unchecks the
 * original and saves the layer.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 编辑 - 线分割
    /// </summary>
    [ActionAttr("线分割", "线分割")]
    public class OnPolylineSplitCtrlAction : _CtrlAction
    {
        #region 线分割

        /// <summary>
        /// Holds the node between Run and the mouse callback. Run resets it so that a previous
        /// selection is not reused.
        /// </summary>
        private TxFeature? node = null;
        public override void Run(params object[] data)
        {
            // 处理传入的参数
            node = null;
            if (data.Length > 0)
            {
                node = data[0] as TxFeature;
            }

            node ??= TreeView.FocuseNode as TxFeature;

            if (node != null)
            {
                var feature = node.Fture;
                Globe.PolylineEditor.StartEditing(feature);
                Globe.SetAction(Core.Scene.MouseAction.EnumMouseAction.SelectEditObject, AddEnd);
            }
            GarneVex.Core.VelviVio.Instance.BuriedMgr?.CatchBuriedException(new Action(() =>
            {
                GarneVex.Core.VelviVio.Instance.BuriedMgr.BuriedInfo(5081);
            }));
        }

        private void AddEnd(Core.Scene.MouseAction.MouseActionEventArgs args)
        {
            if (node == null)
                return;
            Globe.SetDefaultCur();
            var feature = node.Fture;
            var polyline = feature.Geometry as PolylineGeometry;
            // Index 0 is refused, since the first half would hold a single point.
            if (args.PointIndex > 0)
            {
                var _positions = polyline.Positions.ToList();
                var p = _positions[args.PointIndex];
                List<GeoPoint> nPolyline = new List<GeoPoint>();
                List<GeoPoint> nPolyline2 = new List<GeoPoint>();
                // Points up to and including the picked one go to the first half. The picked point
                // and everything after it go to the second half, so that point is shared. With A,
                // B, C, D and index 2, the halves are A, B, C and C, D.
                foreach (var item in _positions)
                {
                    if (item.Equals(p))
                    {
                        nPolyline.Add(item);
                        nPolyline2.Add(item);
                    }
                    else
                    {
                        if (!nPolyline.Contains(p))
                        {
                            nPolyline.Add(item);
                        }
                        else if (nPolyline2.Contains(p))
                        {
                            nPolyline2.Add(item);
                        }

                    }
                }
                // Picking the last vertex leaves the second half with one point, so that case ends
                // here with a failure message.
                if (nPolyline.Count < 2 || nPolyline2.Count < 2)
                {
                    XtraMessageBox.Show(Globe, "分割失败！", "提示");
                    return;
                }
                var style = feature.Style;
                Feature feature1 = new Feature();
                feature1.Name = "线_1";
                feature1.Geometry = new PolylineGeometry(nPolyline.ToArray());
                feature1.Style = style.Clone();
                // Both halves take the original's user-defined attribute value.
                feature1.UserDefinedAttribute = feature.UserDefinedAttribute;
                node.ParentNode.AddFeature(feature1, false, true);
                Feature feature2 = new Feature();
                feature2.Name = "线_2";
                feature2.Geometry = new PolylineGeometry(nPolyline2.ToArray());
                feature2.Style = style.Clone();
                feature2.UserDefinedAttribute = feature.UserDefinedAttribute;
                node.ParentNode.AddFeature(feature2, false, true);
                // The original is unchecked rather than removed.
                TreeView.SetNodeCheck(node, false);
                node.SaveLayer();
            }
            else
            {
                XtraMessageBox.Show(Globe, "分割失败！", "提示");
            }

        }

        public override bool Visible()
        {
            var node = this.ControlCall.data as TxFeature;
            if (node != null)
            {
                if (!(node.Fture.Geometry is PolylineGeometry)) { return false; }
                else return true;
            }
            return false;
        }

        #endregion
    }
}
