/*
 * Answers, through RunAction rather than Run, whether the open project has at least one fly path
 * with two or more view points, by reading FlyAniInfos.json from the workspace folder.
 */
using System.Collections.Generic;
using System.IO;
using DalnoLin.BasePlugin.Classes;
using GarneVex.CommonTools;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("检验是否有漫游数据", "检验是否有漫游数据，用于演示汇报插件判断是否显示漫游路径播放工具")]
    public class OnCheckPPTPlayFlyLineCountCtrlAction : _CtrlAction
    {
        public override object RunAction(object data)
        {
            // The folder is the work path with ".tpz" removed, e.g. "proj/a.tpz" gives
            // "proj/a/FlyAniInfos.json".
            string filePath = Path.Combine(Main.WorkSpaceMgr.WorkPath.Replace(".tpz",""), "FlyAniInfos.json");
            if (File.Exists(filePath))
            {
                var listdata = JsonHelp.Readjson<List<FlyAniListItem>>(filePath);
                if (listdata != null&&listdata.Count>0)
                {
                    int count = listdata.Count;
                    foreach (var item in listdata)
                    {
                        // Null ViewPoints compares false, so that item still counts; e.g. three
                        // items, two with one point each, leave a count of 1 and return true.
                        if (item.ViewPoints?.Count<2)
                        {
                            count--;
                        }
                    }
                    if (count > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public override void Run(params object[] data)
        {

        }
    }
}
