using GarneVex.AiCoordsAssistant.Workbench;
using GarneVex.Core;

namespace GarneVex.AiCoordsAssistant
{
    /// <summary>
    /// The text-coordinates assistant plug-in: a coordinate file (.txt/.dat/.csv/.xls/.xlsx) dropped on the main
    /// window (<see cref="TextCoordsFileDropBridge"/>) opens the workbench in a right-hand panel and is parsed there.
    /// </summary>
    [PluginAttr("文本坐标助手", "文本坐标助手")]
    public class AiCoordsPlugin : _Plugin
    {
        public override void Init()
        {
            TextCoordsFileDropBridge.OpenDroppedCoordinateFile = OpenWorkbench;
        }

        /// <summary>Shows the workbench panel (created once and reused) and loads the file into it.</summary>
        internal static void OpenWorkbench(string path)
        {
            var main = VelviVio.Instance?.MainForm;
            if (main?.DockBarManager == null)
                return;
            var bar = main.DockBarManager[typeof(UcTextCoordsWorkbench)];
            if (bar == null)
            {
                bar = main.DockBarManager.CreateRightTabDockBar("");
                bar.Title = "文本坐标助手";
                bar.AllowFloating = false;
                bar.ShowCloseButton = true;
                bar.AutoHide = false;
                bar.ShowAutoHideButton = false;
                bar.BarBuild(new UcTextCoordsWorkbench());
            }
            else
            {
                bar.BarShow();
                bar.Actived();
            }

            (bar.Control as UcTextCoordsWorkbench)?.OpenCoordinateFile(path);
        }
    }
}
