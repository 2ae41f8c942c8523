/*
 * Lets the user click an existing 3D polyline, confirm pit settings in a modal dialog, and then
 * digs a pit along a buffer of that line. Run only registers the select handler; selectedEnd does
 * the work when the selection completes.
 */
using GeoScene.Data;
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.BasePlugin.Classes;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 挖坑分析
    /// </summary>
    [ActionAttr("挖坑-选中线挖坑", "")]
    public class OnPitWithExistingLineCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ActionType.AddAction(EnumMouseAction.SelectObject, this.selectedEnd);
        }

        private void selectedEnd(MouseActionEventArgs e)
        {
            // The mouse action is cleared first, so a wrong pick or a cancelled dialog still ends
            // selection mode and the user must run the action again.
            ActionType.ClearKeyAndAction();
            if (e.Feature.Geometry.Type != EnumGeometryType.Polyline3D)
            {
                XtraMessageBox.Show("请选择一个线对象！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var dlg = new FrmDigPitSetting();
            if (dlg.FrmShowDialog(this.Globe, Controls.FormBase.EnumLocation.Centre) != DialogResult.OK)
            {
                return;
            }

            // PitInfo.dDigPitWidthAlongLine is read only after the dialog returns OK, and it gives
            // the buffer distance around the line.
            var linePolygon = (e.Feature.Geometry as GSOGeoPolyline3D).CreateBuffer(PitInfo.dDigPitWidthAlongLine, false, 0, false, false);
            PitHelper.AddPit(linePolygon, true);
        }
    }
}
