/*
 * Clears the analysis results on the globe in a single call each time the action runs.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 清除分析
    /// </summary>

    [ActionAttr("清除分析", "清除分析")]
    public class OnClearAnalysisCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            Globe.Globe.ClearAnalysis();
        }
    }
}
