/*
 * Runs a folder-based oblique-model import by creating an OsgbImporting and calling its
 * ChossesFloderToImport, which does all of the work.
 */
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("导入倾斜模型文件夹", "根据倾斜模型的数据文件夹，找到对应的metadata.xml文件并生成*.lfp格式的索引文件，然后加载")]
    public class OnImportModelOsgbtoLfpByFloderCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            OsgbImporting osgb = new OsgbImporting();
            osgb.ChossesFloderToImport();
        }
    }
}
