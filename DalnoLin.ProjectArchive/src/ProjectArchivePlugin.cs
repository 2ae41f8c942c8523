// Program D's project-archive plug-in entry, missing from DalnoLin.ProjectArchive (the part has no _Plugin class): written after the
// plug-ins of DalnoLin.Edit3DPPT and DalnoLin.OutputWorkSpaceDB on DalnoLin.Core._Plugin, so that program D loads the part's actions.
using DalnoLin.Core;

namespace DalnoLin.ProjectArchive
{
    /// <summary>
    /// The archive needs nothing set up when the program starts; its work is done by its actions.
    /// </summary>
    [PluginAttr("项目归档", "项目归档")]
    public class ProjectArchivePlugin : _Plugin
    {
        public override void Init()
        {
        }
    }
}
