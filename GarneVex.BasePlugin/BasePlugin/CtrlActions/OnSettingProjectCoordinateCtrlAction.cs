/*
 * Shows the coordinate setting window from two entry points: a click on the main form's coordinate
 * text opens it modeless, and RunAction opens it modal and reports whether the user pressed OK.
 * Both share one form field, so only one window exists at a time. SetProjectCoordinate is handed
 * to the form as a callback and writes the chosen system into the workspace.
 */
using System;
using GarneVex.PluginCommon.Forms.Coordinate;
using GarneVex.Core;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 行为控制按钮-工程项目/坐标设置
    /// </summary>
    public class OnSettingProjectCoordinateCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Null when no window is open; the FormClosed handler clears it again.
        /// </summary>
        FormCoordinateSetting formCoordinateSetting;
        public OnSettingProjectCoordinateCtrlAction()
        {
            Main.CoordinateInfoTextClick += Main_CoordinateInfoTextClick;
        }

        private void Main_CoordinateInfoTextClick(object sender, EventArgs e)
        {
            // If a window is already open, the click is ignored rather than focusing that window.
            if (formCoordinateSetting == null)
            {
                formCoordinateSetting = new FormCoordinateSetting(SetProjectCoordinate);
            }
            else { return; }
            formCoordinateSetting.ControlRibbonTreeEnable = true;
            formCoordinateSetting.HideUserCoordBtn = true;
            ///form关闭，否则会在关闭工程时同时关闭
            formCoordinateSetting.FormClosed += FormCoordinateSetting_FormClosed;
            // When the workspace's coordinate info has a Project set, the form is preloaded with
            // that info.
            if (Main.WorkSpaceMgr.CurrentCoordinateInfo?.Project != null)
            {
                formCoordinateSetting.HideUserCoordBtn = true;
                formCoordinateSetting.CurrentCoordinateInfo = Main.WorkSpaceMgr.CurrentCoordinateInfo;
            }
            //框架内不为空时切换坐标，为空则选中传参坐标为当前坐标
            formCoordinateSetting.FrmShow(Globe);
        }

        public override void Run(params object[] data)
        {

        }

        public override object RunAction(object obj)
        {
            // Returns null, not false, when a window is already open, so callers must tell the two
            // apart.
            if (formCoordinateSetting == null)
            {
                formCoordinateSetting = new FormCoordinateSetting(SetProjectCoordinate);
            }
            else { return null; }
            formCoordinateSetting.ControlRibbonTreeEnable = true;
            formCoordinateSetting.HideUserCoordBtn = true;
            ///form关闭，否则会在关闭工程时同时关闭
            formCoordinateSetting.FormClosed += FormCoordinateSetting_FormClosed;
            if (Main.WorkSpaceMgr.CurrentCoordinateInfo?.Project != null)
            {
                formCoordinateSetting.HideUserCoordBtn = true;
                formCoordinateSetting.CurrentCoordinateInfo = Main.WorkSpaceMgr.CurrentCoordinateInfo;
            }
            //框架内不为空时切换坐标，为空则选中传参坐标为当前坐标
            System.Windows.Forms.DialogResult dr = formCoordinateSetting.FrmShowDialog(Globe);
            // True only for OK; any other dialog result gives false.
            return dr == System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// The system chosen with OK becomes the project's coordinate system.
        /// </summary>
        private void SetProjectCoordinate(DataProcessingBuilder.CoordinateSystem.CoordinateInfo info)
        {
            // A null info leaves the current system unchanged.
            if (info != null)
                Main.WorkSpaceMgr.CurrentCoordinateInfo = info;
        }

        private void FormCoordinateSetting_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            formCoordinateSetting = null;
        }

    }
}
