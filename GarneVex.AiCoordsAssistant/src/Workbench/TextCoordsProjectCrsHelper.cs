/*
 * Decides whether a text coordinate file holds projected plane columns and builds a projected
 * CoordinateInfo for it. Both file methods pick a converter by extension, call GetEncoding and
 * then ReadText, and accept only files that are not lon/lat and have both X and Y column indexes
 * found. The coordinate-system control is initialised in a fixed priority: the workspace's
 * projected system, then a 2000-datum entry matching the file's zone prefix, then the 135°
 * 2000-datum entry. A central meridian can also select a 2000-datum projected entry directly.
 */
using System;
using GarneVex.Core;
using GarneVex.BasePlugin.Classes.DataBuilder.DataConvert;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.UserControl.CoordinateControl;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    /// <summary>
    /// 产出<b>投影平面 x/y</b>：按与文件转换 <c>frmConvert</c> 相同的规则初始化坐标系控件，
    /// 以得到带投影的 <see cref="CoordinateInfo"/>。
    /// </summary>
    internal static class TextCoordsProjectCrsHelper
    {
        /// <summary>
        /// Runs the same detection as TryPopulateAdvancedProjectPlane without building a coordinate
        /// system; any exception gives false.
        /// </summary>
        public static bool CanApplyProjectCrsForPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return false;

            try
            {
                var dataConvert = ConvertBase.GetConvertByExtension(path);
                if (dataConvert == null)
                    return false;

                // The encoding result is discarded, and the call stays before ReadText in both
                // file methods.
                _ = dataConvert.GetEncoding();
                dataConvert.ReadText();

                return !dataConvert.IsLonLat && dataConvert.XIndex >= 0 && dataConvert.YIndex >= 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 当前工作区坐标系是否带投影（<see cref="CoordinateInfo.Project"/> 非空）。
        /// </summary>
        public static bool WorkSpaceHasProjectCoordinateSystem()
        {
            try
            {
                var wsCi = VelviVio.Instance?.MainForm?.WorkSpaceMgr?.CurrentCoordinateInfo;
                return wsCi?.Project != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 读取文本头扫描到的平面坐标列，并按 <c>frmConvert</c> 的规则初始化 <see cref="Control_CoordinateSystemSetting2"/>；
        /// 对外 <see cref="CoordinateInfo"/> 经 <see cref="CoordinateSQLData.Clone(bool)"/> 与 <see cref="CoordinateSQLData.ToCoordinateInfo"/> 得到；
        /// 控件未得到投影时视为失败。
        /// </summary>
        public static bool TryPopulateAdvancedProjectPlane(string? sourceFilePath, out CoordinateInfo? projectCi, out int planeColX, out int planeColY)
        {
            // Outputs are reset first, so early false returns leave null and -1.
            projectCi = null;
            planeColX = planeColY = -1;
            if (string.IsNullOrWhiteSpace(sourceFilePath))
                return false;

            try
            {
                var dataConvert = ConvertBase.GetConvertByExtension(sourceFilePath);
                if (dataConvert == null)
                    return false;

                _ = dataConvert.GetEncoding();
                dataConvert.ReadText();

                if (dataConvert.IsLonLat || dataConvert.XIndex < 0 || dataConvert.YIndex < 0)
                    return false;

                // Columns are set before the control runs, so a later false return can still leave
                // valid column indexes while projectCi is null.
                planeColX = dataConvert.XIndex;
                planeColY = dataConvert.YIndex;

                using (var coordinateSystemSettingControl = new Control_CoordinateSystemSetting2())
                {
                    InitCoordinateControlLikeFrmConvert(coordinateSystemSettingControl, dataConvert);

                    var outCi = coordinateSystemSettingControl.CurrentCoordinateInfo;
                    if (outCi?.Project == null)
                        return false;

                    var dup = outCi.ToSQLCoordinateData()?.Clone(false);
                    projectCi = dup?.ToCoordinateInfo();
                    // A round trip that drops the projection also counts as failure.
                    return projectCi?.Project != null;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// When no branch applies or no catalog entry matches, the control is left as constructed.
        /// </summary>
        private static void InitCoordinateControlLikeFrmConvert(Control_CoordinateSystemSetting2 coordinateSystemSettingControl,
            ConvertBase dataConvert)
        {
            var x = dataConvert.CoordinateString ?? string.Empty;

            var wsCi = VelviVio.Instance?.MainForm?.WorkSpaceMgr?.CurrentCoordinateInfo;
            if (wsCi?.Project != null)
            {
                coordinateSystemSettingControl.InitControls(wsCi.ToSQLCoordinateData(), false);
            }
            else if (!dataConvert.IsLonLat && dataConvert.IsSetCoordinate)
            {
                // Find takes the first catalog entry, in list order, whose non-empty zone is a
                // prefix of the file's coordinate string. A null coordinate string becomes empty,
                // which matches no non-empty zone.
                var cs = CoordinateHelper.coordinates.Find(item =>
                    item.type == 0 &&
                    x.StartsWith(item.zone) &&
                    !string.IsNullOrEmpty(item.zone) &&
                    item.datum_cn_name.Contains("2000"));
                if (cs != null)
                    coordinateSystemSettingControl.InitControls(cs.Clone(false), false);
            }
            else if (!dataConvert.IsLonLat)
            {
                // Fallback for projected files without a coordinate setting: the first type-0
                // entry with meridian 135 whose datum name contains 2000.
                var defolt = CoordinateHelper.coordinates.Find(item =>
                    item.type == 0 &&
                    item.meridian == 135 &&
                    item.datum_cn_name.Contains("2000"));
                if (defolt != null)
                    coordinateSystemSettingControl.InitControls(defolt.Clone(false), false);
            }
        }

        /// <summary>
        /// 将控制条按推荐中央子午线（SurveyMeridianHelper）映射为同中央子午线的 2000 投影坐标系。
        /// </summary>
        public static bool TryInitCoordinateControlFromCentralMeridian(Control_CoordinateSystemSetting2? control, double centralMeridianDegrees)
        {
            if (control == null || double.IsNaN(centralMeridianDegrees) || double.IsInfinity(centralMeridianDegrees))
                return false;

            try
            {
                // Meridians within 0.001° match, so 117.0004 selects a 117 entry; the first such
                // entry in catalog order wins.
                const double eps = 1e-3;
                var sql = CoordinateHelper.coordinates.Find(item =>
                    item.type == 0 &&
                    Math.Abs(item.meridian - centralMeridianDegrees) < eps &&
                    !string.IsNullOrEmpty(item.datum_cn_name) &&
                    item.datum_cn_name.Contains("2000"));
                if (sql == null)
                    return false;

                control.InitControls(sql.Clone(false), false);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
