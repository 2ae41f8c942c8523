/*
 * Hooks the workspace manager's before-save event so that, on a save-as only, print layout data is
 * copied from the current work path to the target workspace.
 */
using GarneVex.Core;
using GarneVex.Core.Entity.EventArgs;
using GarneVex.MapLayout.Classes;

namespace GarneVex.MapLayout
{
    [PluginAttr("地图布局出图", "地图布局出图")]
    public class MapLayoutPlugin : _Plugin
    {
        public override void Init()
        {
            // Without a host or workspace manager no handler is attached, so save-as copying never
            // runs.
            if (Main == null || Main.WorkSpaceMgr == null) return;
            Main.WorkSpaceMgr.BeforeSaveProject += new WorkSpaceEventHandler(WorkSpaceMgr_BeforeSaveProject);
        }

        private void WorkSpaceMgr_BeforeSaveProject(object sender, WorkSpaceEventArgs args)
        {
            // 只在另存为时拷贝
            if (args == null || !args.IsSaveAs) return;
            // Copies from the manager's current work path to the workspace named in the event.
            PrintLayoutStore.CopyOnSaveAs(Main.WorkSpaceMgr.WorkPath, args.WorkSpace);
        }
    }
}
