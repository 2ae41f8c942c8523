/*
 * Each run creates a new FormEdtior and hands it the inherited Globe object through FrmShow.
 */
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.PluginEditor.Forms;
namespace GarneVex.PluginEditor.CtrlActions
{
    /// <summary>
    /// 插件编辑器操作按钮项
    /// </summary>
    public class OnEditPluginMenuCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 执行事件
        /// </summary>
        public override void Run(params object[] data)
        {
            // The data arguments go unused, and no earlier form instance is reused.
            var frm = new FormEdtior();
            frm.FrmShow(Globe);
        }
    }
}
