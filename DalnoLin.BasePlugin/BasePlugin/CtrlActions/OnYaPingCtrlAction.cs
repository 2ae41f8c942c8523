/*
 * Opens a right-side dock bar for flattening tilted models and manages a temporary layer it works
 * on. Run reuses the dock bar found by control type, or builds a new one captioned from the
 * button, loads the temporary layer from flattenTempLayer.kml under ConfigPath.CurrentPath if it
 * is missing, and initialises the control with it. Closing the bar disposes the control and
 * removes the layer, and opening another project closes the bar first. Errors are logged at Info
 * level.
 */
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("倾斜模型压平", "对倾斜模型进行压平操作")]
    class OnYaPingCtrlAction : _CtrlAction
    {
        private GSOLayer tempLayer = null;//临时压平数据处理图层
        private IDockbar bar;
        public OnYaPingCtrlAction()
        {
            Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
        }

        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            var frm = bar as _Dockbar;
            // Nothing to close when no bar was made yet or it is already disposed.
            if (bar == null || frm.IsDisposed) return;
            frm.Close();
        }

        public override void Run(params object[] data)
        {
            try
            {
                bar = GarneVex.Instance.MainForm.DockBarManager[typeof(Control_YaPing)] as IDockbar;
                if (bar == null)
                {
                    Control_YaPing cpt = new Control_YaPing();
                    bar = Main.DockBarManager.CreateRightTabDockBar(ControlCall.itemCaption);
                    bar.BarBuild(cpt);
                    Control_YaPing control_YaPing = bar.Control as Control_YaPing;
                    // Removing before adding keeps a single closing handler on the bar.
                    bar.BarClosing -= DockBarManager_DockBarClosedEvent;
                    bar.BarClosing += DockBarManager_DockBarClosedEvent;
                    // The layer is reused only if it is still on the globe; one removed elsewhere
                    // is loaded again.
                    if (tempLayer == null || !Globe.IsLayerExist(tempLayer.Name))
                    {
                        string kmlPath = ConfigPath.CurrentPath + "flattenTempLayer.kml";
                        tempLayer = Globe.Globe.Layers.Add(kmlPath);
                    }
                    control_YaPing.Init(tempLayer);
                }
                else
                    bar.BarShow();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        private void DockBarManager_DockBarClosedEvent(object sender, EventArgs e)
        {
            try
            {
                IDockbar dbr = sender as IDockbar;
                Control_YaPing control_YaPing = dbr.Control as Control_YaPing;
                control_YaPing.Dispose();
                //删除选择模型后加载的临时数据

                if (tempLayer != null)
                {
                    Globe.Globe.Layers.Remove(tempLayer.Name);
                    tempLayer = null;
                }
                dbr = null;
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
            finally { }
        }
    }
}
