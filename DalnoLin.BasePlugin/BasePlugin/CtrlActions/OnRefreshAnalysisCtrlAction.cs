/*
 * Refreshes the globe's analysis with no checks or confirmation; any data passed to Run is
 * ignored.
 */
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 刷新分析
    /// </summary>
    [ActionAttr("刷新分析", "刷新分析")]
    public class OnRefreshAnalysisCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            this.Globe.Globe.RefreshAnalysis();
        }
    }
}
