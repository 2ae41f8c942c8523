/*
 * Shows the project information window, opening it directly on a ribbon click and otherwise only
 * after the backstage has closed; errors are logged.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using GarneVex.BasePlugin.Forms;
using GarneVex.Controls;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 按钮控制行为-常用工具-工程信息
    /// </summary>
    public class OnVipProjectInfoCtrlAction : _CtrlAction
    {
        public OnVipProjectInfoCtrlAction()
        {
        }

        private void WorkSpaceMgr_WorKSpaceStatusChanged(object sender, EventArgs e)
        {
            VelviVio.Instance.RefreshRibbonChildControlStatus();
        }

        public override void Run(params object[] data)
        {
            bool isRibbonClick = false;
            // A ribbon click is recognised by an ItemClickEventArgs with a non-null Item as the
            // first argument; an empty data array or any other argument takes the backstage path.
            if (data.Length > 0 && data[0] is ItemClickEventArgs)
            {
                isRibbonClick = (data[0] as ItemClickEventArgs).Item != null;
            }
            try
            {
                var frm = new FrmVipProjectInfo();
                if (isRibbonClick)
                {
                    frm.FrmShow(Globe);
                }
                else
                {
                    // The form is created before the backstage closes and is shown from the close
                    // callback.
                    Main.Backstage.CloseBackStage(() =>
                    {
                        frm.FrmShow(Globe);
                    });
                }
            }
            catch (Exception eRun)
            {
                VelviVio.Instance.LogManager.Logger.Error(eRun);
            }
        }

        /// <summary>
        /// Enabled whenever the workspace status is anything but No.
        /// </summary>
        public override bool Enable()
        {
            if (Main.WorkSpaceMgr.Status != WorKSpaceStatus.No)
            {
                return true;
            }
            return false;
        }
    }
}
