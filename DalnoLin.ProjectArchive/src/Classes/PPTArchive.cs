/*
 * Archives presentation data by running a named action through GarneVex.Instance.RunAction with
 * the layer configuration and target path. It has no files of its own to check, so CheckFile
 * returns an empty list, and it raises no progress events.
 */
using System;
using System.Collections.Generic;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.ProjectArchive.Classes
{
    public class PPTArchive : BaseArchive
    {
        List<CheckFileResult> fileResults = new List<CheckFileResult>();

        public override List<CheckFileResult> CheckFile(List<GlobeLayer> globeLayers)
        {
            return fileResults;
        }

        public override bool DoArchive(GlobeLayers layersConfig, List<GlobeLayer> globeLayers, string targetPath)
        {
            if (isStop)
            {
                return false;
            }

            var newPath = GarneVex.Instance.RunAction(null, "DalnoLin.Edit3DPPT.CtrlAction.OnFiliingPPTFilesInfoCtrlAction", new { LayersConfig = layersConfig, Path = targetPath });
            // Only a boxed boolean true counts as success; null, false or any other returned
            // object makes this return false.
            if (newPath != null && newPath.Equals(true))
            {
                return true;
            }

            return false;
        }

        public override void Stop()
        {
            this.isStop = true;
        }
    }
}
