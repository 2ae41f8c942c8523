/*
 * Opens a docked model library panel on the right, creating it on the first run and reusing it on
 * later runs. The first run builds the bar and its closing handler. It also gives the library
 * control a base address and a catalogue file name, and ControlCall.args can override both. Later
 * runs show the bar again and select its first page. When a project is about to open, the bar is
 * closed if it still exists. Closing the bar detaches the control's globe events and stops model
 * editing.
 */
using System;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Features.UserControl;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("添加模型", "添加模型")]
    class OnOpenModelLibraryCtrlAction : _CtrlAction
    {
        private IDockbar bar;
        string modelPath = "";
        string onlineModelInfoFileName = "ModelLibrary.json";
        string baseUri = "http://update.modelhost.example/OnlineModelLibrary/";
        public OnOpenModelLibraryCtrlAction()
        {
            Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
        }

        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            var b = bar as Frame._Dockbar;
            // Nothing is closed before the first Run or once the bar has been disposed.
            if (bar == null || b.IsDisposed) return;
            b.Close();
        }

        public override void Run(params object[] data)
        {
            // The dock manager is asked for a bar holding CtrlModelLibrary, so an existing panel
            // is reused and not created again.
            bar = Main.DockBarManager[typeof(CtrlModelLibrary)];
            if (bar == null)
            {
                CtrlModelLibrary f = new CtrlModelLibrary();
                bar = Main.DockBarManager.CreateRightTabDockBar(ControlCall?.itemCaption);
                bar.Title = "模型库";
                bar.AllowFloating = false;
                bar.ShowCloseButton = true;
                bar.AutoHide = false;
                bar.ShowAutoHideButton = false;
                bar.BarClosing -= Bar_BarClosing;
                bar.BarClosing += Bar_BarClosing;
                bar.BarBuild(f);

                if (!string.IsNullOrEmpty(ControlCall.args))
                {
                    // args is split on ';' into base address and catalogue name, which are joined
                    // with no separator, e.g. "base/;Lib.json" gives the catalogue path
                    // "base/Lib.json".
                    var strs = ControlCall.args.Split(';');
                    baseUri = strs[0];
                    onlineModelInfoFileName = strs[1];
                }
                (bar.Control as CtrlModelLibrary)?.Init(baseUri, baseUri + onlineModelInfoFileName);
            }
            else
            {
                // Showing an existing bar skips Init, so args only take effect when the bar is
                // first created.
                bar.BarShow();
                (bar.Control as CtrlModelLibrary)?.setSelectPage(0);
            }
            (bar.Control as CtrlModelLibrary).barVisible = true;

            //埋点数据收集：用户工具栏中模型库的使用情况。 buryingPoint_code = 5020 
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5020, true, null);
            }
            );
        }

        /// <summary>
        /// On closing, the control is marked hidden and its globe events are detached, then the
        /// cursor is reset and model editing stops.
        /// </summary>
        private void Bar_BarClosing(object sender, DockBarCancelArgs e)
        {
            var ctrl = bar?.Control as CtrlModelLibrary;
            if (ctrl != null)
            {
                ctrl.barVisible = false;
                ctrl.UnRegistGlobeEvent();
            }
            Globe.SetDefaultCur();
            Globe.ModelEditor.StopEditing();

        }
    }
}
