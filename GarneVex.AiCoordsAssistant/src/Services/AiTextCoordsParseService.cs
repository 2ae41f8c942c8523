using System.Globalization;
using GarneVex.AiCoordsAssistant.Models;
using GarneVex.AiCoordsAssistant.Workbench;
using GarneVex.SurveyTextCoords;

namespace GarneVex.AiCoordsAssistant.Services
{
    /// <summary>
    /// Parses a coordinate file's text with the settings the workbench gathered (meridian, zone kind and
    /// range, column picks) through <see cref="CoordsTextImportService.Analyze"/>.
    /// </summary>
    public static class AiTextCoordsParseService
    {
        /// <param name="useAi">The online analysis setting. The online service is not part of this program, so
        /// the local analysis runs either way and the result says so when the setting is on.</param>
        /// <param name="templateCm">Central meridian of the template, used when the user picked none.</param>
        /// <param name="templateAtm">Template atm value and <paramref name="atmMode"/>: kept with the settings;
        /// no step of the local analysis takes them.</param>
        /// <param name="userCentralMeridianOverride">Central meridian the user picked; 0 when none.</param>
        /// <param name="userZoneType">"cgcs2000_3"/"cgcs2000_6" band of the pick, or null.</param>
        /// <param name="userZoneStart">First zone number accepted from an easting prefix.</param>
        /// <param name="userZoneEnd">Last zone number accepted from an easting prefix.</param>
        /// <param name="userZonePrior">Zone of the picked meridian, used when the file carries no zone.</param>
        public static AiTextCoordsParsePreviewResult ParseFile(
            string path,
            string fileText,
            string placeHint,
            bool useAi,
            string apiKey,
            int? timeoutSeconds,
            SurveyTextProfile profile,
            float? templateCm,
            float? templateAtm,
            FindAtm atmMode,
            float userCentralMeridianOverride,
            string userZoneType,
            int? userZoneStart,
            int? userZoneEnd,
            int? userZonePrior,
            TextCoordsColumnOverrides tableAttributeColumnOverrides = null)
        {
            var opts = new AiTextCoordsParseOptions
            {
                sourceFilePath = path,
                regionHint = placeHint,
                coordMode = userZoneType,
                zone = userZonePrior,
            };
            if (userCentralMeridianOverride > 0)
                opts.centralMeridian = userCentralMeridianOverride;
            else if (templateCm.HasValue && templateCm.Value > 0)
                opts.centralMeridian = templateCm.Value;
            if (profile != null && profile.IsSurveyDat)
                opts.delimiter = ",";
            if (tableAttributeColumnOverrides != null)
            {
                opts.namePick = tableAttributeColumnOverrides.NamePick;
                opts.elevPick = tableAttributeColumnOverrides.ElevPick;
            }

            var r = CoordsTextImportService.Analyze(fileText, opts);

            // A zone read from the eastings outside the picked band's range is not what the user chose.
            if (r.success && r.inferredZone.HasValue && userZoneStart.HasValue && userZoneEnd.HasValue
                && (r.inferredZone.Value < userZoneStart.Value || r.inferredZone.Value > userZoneEnd.Value))
            {
                r.confidence = System.Math.Min(r.confidence, 0.5);
                r.reasons?.Add(string.Format(CultureInfo.InvariantCulture, "坐标带号 {0} 不在所选分带范围 {1}–{2} 内，请核对。",
                    r.inferredZone.Value, userZoneStart.Value, userZoneEnd.Value));
            }

            if (useAi && !string.IsNullOrEmpty(apiKey))
                r.reasons?.Add("在线识别服务不可用，已使用本地识别。");
            return r;
        }

        /// <summary>
        /// Parses with the project (workspace) coordinate system: the plane X/Y columns and the projection are
        /// set up as the coordinate-table conversion does (<see cref="TextCoordsProjectCrsHelper.TryPopulateAdvancedProjectPlane"/>).
        /// </summary>
        public static AiTextCoordsParsePreviewResult ParseFileWithProjectCoordinateUnderwayTextCoordsAdvanced(
            string path, string fileText, SurveyTextProfile profile)
        {
            var opts = new AiTextCoordsParseOptions { sourceFilePath = path };
            if (profile != null && profile.IsSurveyDat)
                opts.delimiter = ",";
            if (TextCoordsProjectCrsHelper.TryPopulateAdvancedProjectPlane(path, out var ci, out var colX, out var colY))
            {
                opts.useAdvancedProjectCrsOnce = true;
                opts.projectCoordinateInfoForPlane = ci;
                opts.planePrjPointColumnX = colX;
                opts.planePrjPointColumnY = colY;
            }
            else
            {
                var failed = new AiTextCoordsParsePreviewResult
                {
                    success = false,
                    error = "无法按项目坐标系确定平面坐标列，请在高级设置中指定。",
                };
                return failed;
            }

            return CoordsTextImportService.Analyze(fileText, opts);
        }
    }
}
