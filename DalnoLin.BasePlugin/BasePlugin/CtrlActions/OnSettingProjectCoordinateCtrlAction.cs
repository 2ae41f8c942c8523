/*
 * Lets the user choose the project coordinate system. Run opens one coordinate-setting form, with
 * the tree selection enabled and the shortcut button hidden. The form is preset to the workspace's
 * current system when that system has both a projection and an ellipsoid transform. The form's
 * callback writes the chosen entity back to the workspace. The cached form reference blocks a
 * second window until FormClosed clears it.
 */
using System.Windows.Forms;
using DalnoLin.BasePlugin.Forms.Builder;
using DalnoLin.Core;
using DalnoLin.Controls;
using GeoScene.Globe;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 工程坐标系设置
    /// </summary>
    public class OnSettingProjectCoordinateCtrlAction : _CtrlAction
    {
        private FormCoordinateSetting formCoordinateSetting;

        /// <summary>
        /// 重写运行方法，打开窗口
        /// </summary>
        /// <param name="data"></param>
        public override void Run(params object[] data)
        {
            // While the form is open, a further Run returns at once, so this action shows at most
            // one window.
            if (formCoordinateSetting == null)
            {
                formCoordinateSetting = new FormCoordinateSetting(SetProjectCoordinate);
            }
            else
            {
                return;
            }
            //允许从树形框列表中选择坐标
            formCoordinateSetting.ControlRibbonTreeEnable = true;
            //取消卡片设置快捷按钮
            formCoordinateSetting.HideUserCoordBtn = true;
            // Clearing the field on close is what lets the next Run open a new form.
            formCoordinateSetting.FormClosed += FormCoordinateSetting_FormClosed;
            if (Main.WorkSpaceMgr.CurrentCoordinateInfo?.Project != null && Main.WorkSpaceMgr.CurrentCoordinateInfo?.EllipsoidTransParam != null)
            {
                formCoordinateSetting.CurrentCoordinateEntity = Main.WorkSpaceMgr.CurrentCoordinateInfo?.toCoordinateEntity();
            }
            formCoordinateSetting.FrmShow(Globe);
        }

        /// <summary>
        /// The system chosen with OK becomes the project's coordinate system.
        /// </summary>
        private void SetProjectCoordinate(DalnoLin.DataProcessingBuilder.CoordinateSystem.CoordinateEntity entity)
        {
            // A null entity leaves the current coordinate info unchanged.
            if (entity != null)
                Main.WorkSpaceMgr.CurrentCoordinateInfo = entity.toCoordinateInfo();
        }

        private void FormCoordinateSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            formCoordinateSetting = null;
        }
    }

}
