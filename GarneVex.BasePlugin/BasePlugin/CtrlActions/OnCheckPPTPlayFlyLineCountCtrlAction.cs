/*
 * Tells whether the current workspace has at least one usable fly-through route. It reads
 * FlyAniInfos.json from a folder named after the workspace file without its .tpz extension.
 * RunAction returns true only when that list exists, is non-empty and has at least one item not
 * known to hold fewer than two viewpoints. Run does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.BasePlugin.Classes;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Frame;
using Path = System.IO.Path;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("检验是否有漫游数据", "检验是否有漫游数据，用于演示汇报插件判断是否显示漫游路径播放工具")]
    public class OnCheckPPTPlayFlyLineCountCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 检测是否需要显示其他操作
        /// </summary>
        /// <param name="data"></param>
        public override object RunAction(object data)
        {
            // Replace strips every ".tpz" in the path, so proj\a.tpz resolves to
            // proj\a\FlyAniInfos.json.
            var PptFlyPlayJsonPath = Path.Combine(Main.WorkSpaceMgr.WorkPath.Replace(".tpz", ""), "FlyAniInfos.json");

            if (File.Exists(PptFlyPlayJsonPath))
            {
                var temp = JsonHelp.Readjson<List<FlyAniListItem>>(PptFlyPlayJsonPath);
                if (temp != null && temp.Count > 0)
                {
                    // Starts from the full count and subtracts the items that are too short to
                    // fly.
                    int validRoamCount = temp.Count;
                    foreach (var item in temp)
                    {
                        // A null ViewPoints makes the lifted comparison false, so that item stays
                        // counted; items with 1, 5 and null points leave validRoamCount at 2.
                        if (item.ViewPoints?.Count < 2)
                        {
                            validRoamCount--;
                        }
                    }

                    if (validRoamCount > 0)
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
