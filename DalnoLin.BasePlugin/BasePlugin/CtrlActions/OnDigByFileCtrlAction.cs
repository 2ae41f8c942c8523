// Program D's dig actions, missing from DalnoLin.BasePlugin: the action that opens the dig panel (Control_Dig) and the hooks that
// Edit3DPPT runs by key (OnDigCaseCtrlAction, OnDigCaseVisibleCtrlAction, OnDigCaseRecoverCtrlAction), written after
// program G's twins (GarneVex.BasePlugin.CtrlActions, OnDigByFileCtrlAction.cs) over program D's DigManager.
using System;
using System.Linq;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// Keeps one dock bar for Control_Dig. The dig plans of a project are read when it opens and taken off the globe
    /// when it closes.
    /// </summary>
    [ActionAttr("地形开挖", "地形开挖")]
    public class OnDigByFileCtrlAction : _CtrlAction
    {
        private IDockbar bar;

        public OnDigByFileCtrlAction()
        {
            Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
            Main.WorkSpaceMgr.AfterOpenProject += (sender, e) => DigManager.AnalysisDig();
            Main.WorkSpaceMgr.BeforeCloseProject += (sender, e) =>
            {
                if (DigManager.DigLayer != null)
                    DigManager.Clear();
            };
        }

        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            var frm = bar as _Dockbar;
            if (bar == null || frm.IsDisposed) return;
            frm.Close();
        }

        public override void Run(params object[] data)
        {
            try
            {
                bar = Main.DockBarManager[typeof(Control_Dig)] as IDockbar;
                if (bar == null)
                {
                    bar = Main.DockBarManager.CreateRightTabDockBar(ControlCall.itemCaption);
                    bar.BarBuild(new Control_Dig(Globe));
                    bar.BarClosing += (sender, e) => ((sender as IDockbar)?.Control as Control_Dig)?.Disposed();
                }
                else
                    bar.BarShow();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }
    }

    /// <summary>
    /// RunAction returns the feature folder of every dig plan, in DigManager order. Run does nothing.
    /// </summary>
    class OnDigCaseCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
        }

        public override object RunAction(object obj)
        {
            return DigManager.DigCases.Select(o => o.FeatureFolder).ToList();
        }
    }

    /// <summary>
    /// RunAction shows the cuts of the plans whose ids the ";"-separated list names and hides all others (all of them
    /// for a null or empty list), without changing their saved state. Run does nothing.
    /// </summary>
    class OnDigCaseVisibleCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
        }

        public override object RunAction(object obj)
        {
            string[] ids = (obj?.ToString() ?? "").Split(';');
            foreach (DigCase digCase in DigManager.DigCases)
            {
                digCase.PPtVisible(ids.Contains(digCase.DigCaseSet.Id));
            }
            return true;
        }
    }

    /// <summary>
    /// RunAction puts every plan's cuts back as their saved state says. Run does nothing.
    /// </summary>
    class OnDigCaseRecoverCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
        }

        public override object RunAction(object obj)
        {
            foreach (DigCase digCase in DigManager.DigCases)
            {
                digCase.Recover();
            }
            return true;
        }
    }
}
