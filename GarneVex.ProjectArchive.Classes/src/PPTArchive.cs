/*
 * Takes part in the archive run without copying anything. It stores the given globe layers, but
 * CheckFile reports no files. DoArchive returns false once Stop has set isStop, and true
 * otherwise.
 */
using System.Collections.Generic;

using GarneVex.Controls.Entity.WorkSpace;

namespace GarneVex.ProjectArchive.Classes
{
    public class PPTArchive : BaseArchive
    {
        private TxLayers _globeLayers;
        public PPTArchive(string archiveDir, TxLayers globeLayers) : base(archiveDir)
        {
            _globeLayers = globeLayers;
        }
        public override List<CheckFileResult> CheckFile()
        {
            return new List<CheckFileResult>();
        }

        public override bool DoArchive()
        {
            if (isStop)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 关闭归档
        /// </summary>
        public override void Stop()
        {
            isStop = true;
        }
    }
}
