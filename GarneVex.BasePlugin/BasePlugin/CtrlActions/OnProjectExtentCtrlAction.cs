// Program G's project-view action, missing from the tree (FormMain's "Scene.HomeView" shortcut runs it by this key; its
// twin in program D flies to the camera state saved with the project): program G keeps the project's viewpoint in the
// ProjectSetting section of the project file (set in the project information window).
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.Core;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("项目视角", "项目视角")]
    public class OnProjectExtentCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // Nothing happens when the project has no saved viewpoint.
            var viewpoint = Main.WorkSpaceMgr.ProjectMgr.GetXmlConfig<ProjectSetting>(typeof(ProjectSetting).Name)?.ViewPoint;
            if (viewpoint != null)
                Globe.GlobeManipulator.FlyTo(viewpoint.ToViewpoint());
        }
    }
}
