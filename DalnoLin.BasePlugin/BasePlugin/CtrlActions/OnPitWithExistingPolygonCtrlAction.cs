/*
 * Lets the user select an existing 3D polygon, confirm pit settings modally, and then digs a pit
 * with that polygon's outline. Before digging, it clears the globe's current analysis results and
 * copies the along-line width into the bottom width.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 挖坑分析
    /// </summary>
    [ActionAttr("挖坑-选中面挖坑", "")]
    public class OnPitWithExistingPolygonCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ActionType.AddAction(EnumMouseAction.SelectObject, this.selectedEnd);
        }

        private void selectedEnd(MouseActionEventArgs e)
        {
            // Clearing first ends selection mode for every outcome, including a non-polygon pick
            // or a cancelled dialog.
            ActionType.ClearKeyAndAction();
            if (e.Feature.Geometry.Type != EnumGeometryType.Polygon3D)
            {
                string Info = "请选择一个多边形对象！";
                XtraMessageBox.Show(Info, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var dlg = new FrmDigPitSetting();
            if (dlg.FrmShowDialog(this.Globe, Controls.FormBase.EnumLocation.Centre) != DialogResult.OK)
            {
                return;
            }

            var selectPolygon = e.Feature.Geometry as GSOGeoPolygon3D;
            // The highlight is removed from the picked polygon before its outline is used for the
            // pit.
            selectPolygon.HighLight = false;
            // A zero-distance buffer keeps the selected outline, and the buffer result, not the
            // selected geometry, is passed to AddPit.
            var polygonPit = selectPolygon.CreateBuffer(0, false, 24, false, false);

            //清除之前的面
            this.Globe.Globe.ClearAnalysis();

            //挖坑分析函数
            PitInfo.dDigPitWidthAlongLineBottom = PitInfo.dDigPitWidthAlongLine;
            // The bottom width is set just before this call, so AddPit sees both PitInfo widths
            // equal for a polygon pit.
            PitHelper.AddPit(polygonPit, true);
        }
    }
}
