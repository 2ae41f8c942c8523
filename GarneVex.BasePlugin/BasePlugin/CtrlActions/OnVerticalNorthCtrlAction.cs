/*
 * Turns the camera to face north and look straight down from its current viewpoint, flying there
 * with a duration of 0.1.
 */
using CefSharp.WinForms;
using DalnoLin.Controls;
using DalnoLin.Data;
using GarneVex.BasePlugin.Classes;
using GarneVex.BasePlugin.Forms.View;
using GarneVex.CommonTools;
using GarneVex.Core;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 顶部面板正北垂直方向
    /// </summary>
    [ActionAttr("正北+垂直方向", "正北+垂直方向")]
    public class OnVerticalNorthCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            Viewpoint viewpoint = Globe.GlobeManipulator.Viewpoint;
            // Heading 0 faces north and pitch -90 looks straight down; the viewpoint's other
            // values are kept.
            viewpoint.Heading = 0;
            viewpoint.Pitch = -90;
            Globe.GlobeManipulator.FlyTo(viewpoint, 0.1);
        }
    }
}
