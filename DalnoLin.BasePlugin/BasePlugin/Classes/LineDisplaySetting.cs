/*
 * Applies the shared MeasureSettings to the main globe's distance and area rulers.
 * MeasureDisplayType decides whether segment labels, node labels or both are shown, and whether
 * angles and area lengths are visible. Settings must be assigned before SetGlobeMeasure runs,
 * because the switch reads Settings.MeasureDisplayType directly.
 */
using GeoScene.Globe;
using System.Windows.Forms;
using DalnoLin.CommonTools;
 
using DalnoLin.Core;
using DalnoLin.Controls;

namespace DalnoLin.BasePlugin.Classes
{
    public static class LineDisplaySetting
    {
        /// <summary>
        /// 标尺设置
        /// </summary>
        public static MeasureSettings Settings { get; set; }

        public static void SetGlobeMeasure()
        {
            var globeCtl = GarneVex.Instance.MainForm.GlobeControl;
            // Matches the string values "0", "1" and "2". A null or any other string goes to
            // default.
            switch (Settings.MeasureDisplayType)
            {
                // Mode 1 shows labels on nodes only and keeps angles and area lengths visible.
                case "1":
                    //显示标注表示
                    globeCtl.Globe.AreaRuler.EditPolygonSetting.EditSegLableVisible = EnumEditSeg.OnlyNode;
                    globeCtl.Globe.AreaRuler.AngleVisible = true;
                    globeCtl.Globe.AreaRuler.LengthVisible = true;
                    globeCtl.Globe.DistanceRuler.EditLineSetting.EditSegLableVisible = EnumEditSeg.OnlyNode;
                    globeCtl.Globe.DistanceRuler.AngleVisible = true;
                    break;
                // Mode 2 shows labels on segments only and hides angles and area lengths on both
                // rulers.
                case "2":
                    //只显示段
                    globeCtl.Globe.DistanceRuler.EditLineSetting.EditSegLableVisible = EnumEditSeg.OnlySeg;
                    globeCtl.Globe.DistanceRuler.AngleVisible = false;
                    globeCtl.Globe.AreaRuler.EditPolygonSetting.EditSegLableVisible = EnumEditSeg.OnlySeg;
                    globeCtl.Globe.AreaRuler.AngleVisible = false;
                    globeCtl.Globe.AreaRuler.LengthVisible = false;
                    break;
                case "0":
                    globeCtl.Globe.DistanceRuler.EditLineSetting.EditSegLableVisible = EnumEditSeg.Show;
                    globeCtl.Globe.DistanceRuler.AngleVisible = true;
                    globeCtl.Globe.AreaRuler.EditPolygonSetting.EditSegLableVisible = EnumEditSeg.Show;
                    globeCtl.Globe.AreaRuler.AngleVisible = true;
                    globeCtl.Globe.AreaRuler.LengthVisible = true;
                    break;
                // Same settings as mode 0, so an unset or unknown value shows labels, angles and
                // area lengths.
                default:
                    globeCtl.Globe.DistanceRuler.EditLineSetting.EditSegLableVisible = EnumEditSeg.Show;
                    globeCtl.Globe.DistanceRuler.AngleVisible = true;
                    globeCtl.Globe.AreaRuler.EditPolygonSetting.EditSegLableVisible = EnumEditSeg.Show;
                    globeCtl.Globe.AreaRuler.AngleVisible = true;
                    globeCtl.Globe.AreaRuler.LengthVisible = true;
                    
                    break;
            }
        }
    }
}
