/*
 * Shows the model library in a right-side dock bar, creating the bar on first use and showing the
 * existing one on later runs. On creation the bar is built around a new CtrlModelLibrary,
 * initialised with a base address and the address of its thumbnail info file; ControlCall.args can
 * override both as "base;file". The constructor subscribes to the workspace's project-opening
 * event so an open bar closes before a project opens. Closing the bar detaches the library's globe
 * events and clears the current mouse action.
 */
using System;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Frame;
using DalnoLin.Feature.UserControl;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 添加模型Action
    /// </summary>
    [ActionAttr("添加模型", "添加模型")]
    class OnOpenModelLibraryCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Dock bar from the last Run; null until Run has executed.
        /// </summary>
        private IDockbar bar;

        string modelPath = "";

        /// <summary>
        ///模型缩略图切图信息文件存储名称
        /// </summary>
        string onlineModelInfoFileName = "ModelLibary.json";
        /// <summary>
        /// Default base address, replaced by the first part of ControlCall.args when args are
        /// given.
        /// </summary>
        string baseUri = "http://models.example/OnlineModelLibary/";

        public OnOpenModelLibraryCtrlAction()
        {
            this.Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
        }

        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            var dockBarBase = bar as _Dockbar;
            if (bar == null || dockBarBase.IsDisposed) return;
            dockBarBase.Close();//工程一打开就关闭掉
        }
        public override void Run(params object[] data)
        {
            // The dock bar manager is asked first for an existing bar of the library control type.
            bar = base.Main.DockBarManager[typeof(CtrlModelLibrary)];
            if (bar == null)
            {
                CtrlModelLibrary ctrl = new CtrlModelLibrary();

                bar = Main.DockBarManager.CreateRightTabDockBar(base.ControlCall?.itemCaption);
                bar.Title = "模型库";
                bar.AllowFloating = false;
                bar.ShowCloseButton = true;
                bar.AutoHide = false;
                bar.ShowAutoHideButton = false;
                // Removing before adding keeps the closing handler attached once.
                bar.BarClosing -= Bar_BarClosing;
                bar.BarClosing += Bar_BarClosing;
                bar.BarBuild(ctrl);
                if (!string.IsNullOrEmpty(ControlCall.args))
                {
                    // Args must hold at least two ';'-separated parts. E.g. "A;B.json" sets base A
                    // and info-file address AB.json, the plain concatenation of both.
                    string[] args = ControlCall.args.Split(';');
                    baseUri = args[0];
                    onlineModelInfoFileName = args[1];
                }
                (bar.Control as CtrlModelLibrary)?.Init(baseUri, baseUri + onlineModelInfoFileName);
            }
            else
            {
                // A reopened bar is shown again and switched to its first page.
                bar.BarShow();
                (bar.Control as CtrlModelLibrary)?.setSelectPage(0);
            }
            (bar.Control as CtrlModelLibrary).barVisible = true;

            //记录埋点
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5020);
            });
        }
        private void Bar_BarClosing(object sender, DockBarCancelArgs e)
        {
            // The closing handler reads the bar field, so it acts on the bar from the last Run.
            CtrlModelLibrary ctrl = bar?.Control as CtrlModelLibrary;
            if (ctrl != null)
            {
                ctrl.barVisible = false;
                ctrl.UnRegistGlobeEvent();
            }
            // Any mouse action left active by the library is cleared when the bar closes.
            MouseActionType.ActionType.ClearKeyAndAction();
        }
    }
}
