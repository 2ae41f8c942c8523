using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using DevExpress.XtraEditors;
using GarneVex.AiCoordsAssistant.Workbench;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Scene;

namespace GarneVex.AiCoordsAssistant.Services
{
    /// <summary>
    /// Writes a parse preview to a tpkg feature layer: one point feature per coordinate (with its name,
    /// elevation and the table's other columns as attributes), and optionally one line and one polygon
    /// through all points in file order.
    /// </summary>
    public static class TextCoordsTpkgExporter
    {
        public static Task<(bool ok, string error)> ExportAsync(AiTextCoordsParsePreviewResult preview, string outPath,
            bool exportPoints, bool exportLine, bool exportPolygon, CancellationToken cancellationToken, IProgress<int> progress)
        {
            return Task.Run(() => Export(preview, outPath, exportPoints, exportLine, exportPolygon, cancellationToken, progress),
                cancellationToken);
        }

        internal static (bool ok, string error) Export(AiTextCoordsParsePreviewResult preview, string outPath,
            bool exportPoints, bool exportLine, bool exportPolygon, CancellationToken cancellationToken, IProgress<int> progress)
        {
            if (preview == null || string.IsNullOrWhiteSpace(preview.plotJson))
                return (false, "没有可导出的解析结果。");
            if (string.IsNullOrWhiteSpace(outPath))
                return (false, "输出路径为空。");
            var pts = AiCoordsJsonUtil.ParsePlotPoints(preview.plotJson);
            if (pts.Count == 0)
                return (false, "没有有效坐标点。");
            if (!exportPoints && !exportLine && !exportPolygon)
                return (false, "请至少选择点、线、面中一种要素。");
            if (!exportPoints && (exportLine ? pts.Count < 2 : true) && (exportPolygon ? pts.Count < 3 : true))
                return (false, "点数不足，无法生成所选要素。");

            FeatureLayer layer = null;
            try
            {
                // An existing file is replaced (the workbench asked before).
                if (File.Exists(outPath))
                    File.Delete(outPath);
                layer = new FeatureLayer(outPath);
                var fieldNames = preview.attributeFieldNames ?? new List<string>();
                var fieldTypes = preview.attributeFieldTypes ?? new List<string>();
                layer.AddAttributeField("Name", AttributeType.String);
                for (int f = 0; f < fieldNames.Count; f++)
                {
                    bool number = f < fieldTypes.Count && string.Equals(fieldTypes[f], "NUMBER", StringComparison.OrdinalIgnoreCase);
                    layer.AddAttributeField(fieldNames[f], number ? AttributeType.Double : AttributeType.String);
                }

                int done = 0;
                if (exportPoints)
                {
                    for (int i = 0; i < pts.Count; i++)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        var p = pts[i];
                        var feature = new Feature
                        {
                            Geometry = new PointGeometry { Position = new GeoPoint(p.lon, p.lat, p.z) },
                            Name = p.name ?? string.Empty,
                            Show = true,
                            Style = TextCoordsMapFeatureStyles.CreateMarkStyle(),
                        };
                        feature.SetAttribute("Name", feature.Name);
                        var row = preview.pointAttributeRows != null && i < preview.pointAttributeRows.Count
                            ? preview.pointAttributeRows[i]
                            : null;
                        for (int f = 0; row != null && f < fieldNames.Count && f < row.Count; f++)
                            SetAttribute(feature, fieldNames[f], f < fieldTypes.Count ? fieldTypes[f] : null, row[f]);
                        layer.Root.Add(feature);
                        layer.MoveFeature(feature, layer.Root, 0);
                        done++;
                        if (done % 500 == 0)
                            progress?.Report(done);
                    }
                }

                var gps = pts.Select(p => new GeoPoint(p.lon, p.lat, p.z)).ToArray();
                if (exportLine && gps.Length >= 2)
                {
                    var line = new Feature
                    {
                        Geometry = new PolylineGeometry { Positions = gps },
                        Name = "线",
                        Show = true,
                        Style = TextCoordsMapFeatureStyles.CreatePolylineStyle(),
                    };
                    line.SetAttribute("Name", line.Name);
                    layer.Root.Add(line);
                    layer.MoveFeature(line, layer.Root, 0);
                    done++;
                }

                if (exportPolygon && gps.Length >= 3)
                {
                    var polygon = new Feature
                    {
                        Geometry = new PolygonGeometry { Hierarchy = new PolygonHierarchy { Positions = gps } },
                        Name = "面",
                        Show = true,
                        Style = TextCoordsMapFeatureStyles.CreatePolygonStyle(),
                    };
                    polygon.SetAttribute("Name", polygon.Name);
                    layer.Root.Add(polygon);
                    layer.MoveFeature(polygon, layer.Root, 0);
                    done++;
                }

                progress?.Report(done);
                if (!layer.Save())
                    return (false, "tpkg 保存失败");
                return (true, null);
            }
            catch (OperationCanceledException)
            {
                layer?.Dispose();
                layer = null;
                TryDelete(outPath);
                return (false, "已取消导出。");
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error("TextCoordsTpkgExporter.Export", ex);
                layer?.Dispose();
                layer = null;
                TryDelete(outPath);
                return (false, "导出失败：" + ex.Message);
            }
            finally
            {
                layer?.Dispose();
            }
        }

        private static void SetAttribute(Feature feature, string field, string type, string raw)
        {
            if (string.Equals(type, "NUMBER", StringComparison.OrdinalIgnoreCase))
            {
                if (double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out var v))
                    feature.SetAttribute(field, v);
                else
                    feature.SetAttributeNull(field);
            }
            else
                feature.SetAttribute(field, raw ?? string.Empty);
        }

        private static void TryDelete(string path)
        {
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch
            {
                // A file still held open stays; the error has been reported already.
            }
        }

        /// <summary>Asks whether to add the written tpkg to the scene, and adds and locates it on "yes".</summary>
        public static void PromptLoadLayer(string outPath)
        {
            var main = VelviVio.Instance?.MainForm;
            if (main?.GlobeControl == null || string.IsNullOrEmpty(outPath) || !File.Exists(outPath))
                return;
            var args = MessageArgs.GetYesNo(main as IWin32Window, "导出完成", "已导出：\n" + outPath + "\n是否加载到地图？",
                MessageBoxIcon.Question, "加载", "不加载");
            if (XtraMessageBox.Show(args) != DialogResult.Yes)
                return;
            var node = main.GlobeControl.AddData(outPath, null);
            (node as GarneVex.Core.Scene.TxLayer.TxLayerBase)?.Location();
        }

        /// <summary>After an export of data with skipped rows or replaced cells, tells how many points went in and what was left out.</summary>
        public static void ShowImportResultInfoIfNeeded(IWin32Window owner, AiTextCoordsParsePreviewResult preview)
        {
            if (preview == null || !CoordsTextImportService.HasQualityIssues(preview))
                return;
            var text = "已导入 " + preview.pointCount + " 个点。";
            if (preview.invalidCoordRowsSkipped > 0)
                text += "\n跳过无效坐标 " + preview.invalidCoordRowsSkipped + " 行。";
            if (preview.maxRowsCapped > 0)
                text += "\n超出上限未读取 " + preview.maxRowsCapped + " 行。";
            int replaced = preview.rowIssues?.Count(i => i.issueType != "invalidCoord") ?? 0;
            if (replaced > 0)
                text += "\n另有 " + replaced + " 处名称或高程为空或无效。";
            XtraMessageBox.Show(MessageArgs.GetYes(owner, "导入结果", text, MessageBoxIcon.Information, "确定"));
        }
    }
}
