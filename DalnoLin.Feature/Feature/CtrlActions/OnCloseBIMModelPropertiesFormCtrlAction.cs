/*
 * Closes the BIM attribute window and ends the attribute-picking tool, either from its own command
 * or before a project is opened. Run clears the shared isChecked flag, hides the existing
 * FormBIMProperties and restores the highlighted feature's color. It works directly on
 * OnCheckBIMModelPropertiesCtrlAction's static fields.
 */
using GeoScene.Data;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;
using static GeoScene.Globe.GSOGlobeControl;

namespace DalnoLin.Feature.CtrlActions
{
    #region 关闭BIMModelPropertiesForm窗口
    /// <summary>
    /// 关闭BIMModelPropertiesForm窗口
    /// </summary>
    [ActionAttr("关闭BIM模型属性窗口并退出功能", "关闭BIM模型属性窗口并退出功能")]
    internal class OnCloseBIMModelPropertiesFormCtrlAction : _CtrlAction
    {

        public OnCloseBIMModelPropertiesFormCtrlAction()
        {
            // Subscribed in the constructor and never removed here, so each project open first
            // closes the window and clears the highlight.
            base.Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
        }

        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            Run();
        }

        public override void Run(params object[] data)
        {
            // With isChecked false, the picking tool's next Check calls its ExitAction while its
            // actionKey is still set.
            OnCheckBIMModelPropertiesCtrlAction.isChecked = false;
            FormBIMProperties fbp = FormBIMProperties.GetInstance(null, "", false);
            if (fbp != null && !fbp.IsDisposed)
            {
                // Hidden, not disposed.
                fbp.Hide();
            }

            if (OnCheckBIMModelPropertiesCtrlAction.currentSelectFeature != null)
            {
                //设置上次查询的模型材质为正常显示状态
                (OnCheckBIMModelPropertiesCtrlAction.currentSelectFeature as GSO3DTileFeature).FeatureColor = Color.White;
                OnCheckBIMModelPropertiesCtrlAction.currentSelectFeature = null;
            }

            GarneVex.Instance.RefreshRibbonChildControlStatus();
        }

        private void Form_Disposed(object sender, EventArgs e)
        {
        }
    }
    #endregion
}
