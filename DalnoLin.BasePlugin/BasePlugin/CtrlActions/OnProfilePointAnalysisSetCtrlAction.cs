/*
 * Opens the point-cloud profile settings form on the globe; each run creates a new form instance,
 * with no check for one already open.
 */
using GeoScene.Globe;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes.Analysis;
using DalnoLin.Core;
using DalnoLin.Controls;
using DalnoLin.CommonTools;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 点云剖切分析
    /// </summary>
    [ActionAttr("点云剖切设置", "点云剖切设置")]
    public class OnProfilePointAnalysisSetCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmProPointSetting frmProPointSetting = new FrmProPointSetting();
            frmProPointSetting.FrmShow(Globe);
        }
    }

}
