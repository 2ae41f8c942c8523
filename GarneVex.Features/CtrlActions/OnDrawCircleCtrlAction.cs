/*
 * Draws circles on the globe. A click sets the centre and opens a settings form; when that form is
 * confirmed, the circle is added to the tree. With the save-centre option it goes into a new group
 * together with a centre-point feature, and otherwise it goes through the add-feature dialog. The
 * pending fields remember the new group while its edit panel is open, so cancelling or a failed
 * save removes the whole group. After each confirmed circle the centre-picking action is installed
 * again so the user can keep drawing.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Forms;
using GarneVex.Features.Properties;

namespace GarneVex.Features.CtrlActions
{
    public class OnDrawCircleCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Only one settings form is kept; later clicks move its preview instead of opening another
        /// one.
        /// </summary>
        private FormCircleSetting _settingForm = null;                  //画圆的设置窗口
        /// <summary>
        /// Set only in the save-centre path and cleared when that circle's edit panel closes or its
        /// save fails.
        /// </summary>
        private TxFeature _pendingCircle = null;                        //设置窗口创建圆形当前节点
        private TxFeatureGroup _pendingGroup = null;                    //保存圆心时，当前要素组节点
        public override void Run(params object[] data)
        {
            Globe.SetAction(EnumMouseAction.DrawCircleCenter, DrawEnd, "请选择圆心位置（ESC退出）", OverAction);
            // Records the usage event for this tool; the wrapper lets failures from the
            // usage-tracking manager stay out of the drawing flow.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                // 记录用户操作埋点 - 绘制圆功能
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5192, true);
            });
        }

        private void OverAction()
        {
        }

        private void DrawEnd(MouseActionEventArgs args)
        {
            if (args == null || args.Feature == null) return;
            var pointGeom = args.Feature.Geometry as PointGeometry;
            if (pointGeom == null) return;
            var center = pointGeom.Position.GetValue();
            var clickScreen = Control.MousePosition;

            if (_settingForm != null && !_settingForm.IsDisposed)
            {
                // While the form is open, a new click only moves the preview to the new centre.
                _settingForm.PreviewAt(center);
                _settingForm.BringToFront();
            }
            else
                Unity.SaveAndCloseFeatureEdit(() =>
                {
                    _settingForm = new FormCircleSetting(center, clickScreen);
                    _settingForm.FormClosed += SettingForm_FormClosed;
                    _settingForm.FrmShow(Globe, EnumLocation.TopRight);
                    Globe.SetDefaultCur();
                });
        }

        private void SettingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribes first and clears the field only when it still points at this form.
            if (sender is FormCircleSetting form)
                form.FormClosed -= SettingForm_FormClosed;
            if (_settingForm == sender) _settingForm = null;

            if (!(sender is FormCircleSetting settingForm)) return;
            if (settingForm.DialogResult != DialogResult.OK)
            {
                Globe.SetDefaultCur();
                return;
            }

            // Re-arms centre picking only on OK, so the user can draw the next circle right away.
            Globe.SetAction(EnumMouseAction.DrawCircleCenter, DrawEnd, "请选择圆心位置（ESC退出）", OverAction);
            // The feature is cloned and the centre read before ReleaseFeatures is called on the
            // form.
            var newCircle = settingForm.CircleFeature.Clone();
            newCircle.Show = true;
            var center = settingForm.Center;
            settingForm.ReleaseFeatures();
            if (newCircle == null) return;

            var udi = newCircle.GetUserDefineInfo();
            // The circle is tagged as an area feature. The info object is kept and saved at the
            // end, after the feature has been added in either branch.
            udi.FeatureKind = "面";

            if (FormCircleSetting.SaveCenterPoint)
                AddCircleWithCenterGroup(newCircle, center);
            else
            {
                ClearPending();
                Unity.ShowAddFeatureDlg(newCircle, Globe, false);
            }

            udi.Save();
        }
        /// <summary>
        /// 保存圆心：在目标文件夹下创建一个要素组，组内两个要素节点（圆形 + 圆心点）
        /// </summary>
        private void AddCircleWithCenterGroup(Feature circleFeature, GeoPoint center)
        {
            // Without a target layer node nothing is added and the circle is dropped.
            var destNode = VelviVio.Instance.MainForm.TreeView.DestLayerNode;
            if (destNode == null) return;

            var centerFeature = CreateCenterPointFeature(center);
            if (!(destNode.AddGroup(circleFeature.Name, true) is TxFeatureGroup group)) return;

            var circleNode = group.AddFeature(circleFeature, false, true) as TxFeature;
            Unity.BindFeatureType(circleNode, circleFeature);
            var centerNode = group.AddFeature(centerFeature, false, true) as TxFeature;
            Unity.BindFeatureType(centerNode, centerFeature);
            // Remembers the group so that cancelling the edit panel or a failed save removes both
            // features together.
            SetPending(circleNode, group);
            destNode.Expend();
            group.Expend();

            Unity.OpenOrReloadFeatureEdit(circleNode, Globe, OnCircleFeatureEditClosed, OnCircleSaveFailRemove);
            VelviVio.Instance.MainForm.TreeView.FocuseNode = destNode;
        }

        private void SetPending(TxFeature circleNode, TxFeatureGroup groupNode)
        {
            _pendingCircle = circleNode;
            _pendingGroup = groupNode;
        }

        private void ClearPending()
        {
            _pendingCircle = null;
            _pendingGroup = null;
        }

        /// <summary>
        /// OK keeps the group; any other result removes the whole group that was just created.
        /// </summary>
        private void OnCircleFeatureEditClosed(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                ClearPending();
            }
            else
            {
                if (_pendingGroup != null) _pendingGroup.Remove();
                ClearPending();
            }
        }

        private void OnCircleSaveFailRemove(TxFeature node)
        {
            // Removes the group when one is pending; otherwise only the node that failed to save
            // is removed.
            if (_pendingGroup != null) _pendingGroup.Remove();
            else if (node != null) node.Remove();
            ClearPending();
        }

        private Feature CreateCenterPointFeature(GeoPoint center)
        {
            var pStyle = new TxPointStyle(Resources.placemark_circle);
            // Anchors the icon at its bottom edge, so the marker stands on the centre point
            // instead of being centred over it.
            pStyle.BillboardSymbol.VerticalOrigin = VerticalOrigin.Bottom;
            var centerFeature = new Feature();
            centerFeature.Name = "圆心";
            centerFeature.Geometry = new PointGeometry() { Position = center };
            centerFeature.Style = pStyle;
            var udi = centerFeature.GetUserDefineInfo();
            udi.FeatureKind = "点";
            udi.Save();
            return centerFeature;
        }
    }
}
