/*
 * Draws the preview points from plotJson on the globe as points, a polyline and a polygon inside
 * one feature layer that is identified by its caption. ApplyPreview validates the input and parses
 * the points with AiCoordsJsonUtil. It then calls Dispose to strip every layer that carries the
 * caption, and EnsureLayer to create or reuse one, stored in the static _layer that the drawing
 * steps use. _layer is shared across calls and reset to null by Dispose, so it is only valid
 * between EnsureLayer and the next Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.AiCoordsAssistant.Workbench;
using GarneVex.AiCoordsAssistant.Models;

namespace GarneVex.AiCoordsAssistant
{
    /// <summary>
    /// 将 <see cref="AiTextCoordsParsePreviewResult.plotJson" /> 绘到球上。
    /// 预览层为单独的 FeatureLayer。
    /// </summary>
    internal static class AiGlobePlotService
    {
        /// <summary>
        /// Layers are recognised by this exact caption with an ordinal comparison, so a layer with
        /// any other name is never touched by Dispose or EnsureLayer.
        /// </summary>
        private const string LayerCaption = "文本坐标预览";

        /// <summary>
        /// Because it is static, every caller shares one preview layer reference, whichever globe
        /// it passes.
        /// </summary>
        private static FeatureLayer _layer;

        /// <summary>
        /// Matches by reference, not by name, so a different layer with the same caption does not
        /// count.
        /// </summary>
        private static bool LayersContains(LayerGroup layers, Layer layer)
        {
            if (layers == null || layer == null)
                return false;
            for (int li = 0; li < layers.Count; li++)
            {
                if (ReferenceEquals(layers[li], layer))
                    return true;
            }

            return false;
        }

        /// <summary>从 Scene 移除预览图层并清要素（复位）。同名文本预览图曾重复 Add 时会关名全删。</summary>
        public static void Dispose(TxSceneControl globe)
        {
            try
            {
                if (globe?.Scene?.Layers == null)
                    return;

                var layers = globe.Scene.Layers;
                // Walks backwards so that removing an entry does not shift the indices still to be
                // visited; every layer with the caption is removed, not just the first.
                for (int i = layers.Count - 1; i >= 0; i--)
                {
                    var layer = layers[i];
                    if (layer == null || !string.Equals(layer.Name, LayerCaption, StringComparison.Ordinal))
                        continue;
                    try
                    {
                        // Features are cleared before the layer is removed and disposed.
                        if (layer is FeatureLayer fl)
                        {
                            var root = fl.Root;
                            if (root != null)
                                root.RemoveAllFeature();
                        }

                        layers.Remove(layer);
                        (layer as IDisposable)?.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // Each removal has its own try, so a failing layer is logged and the rest
                        // are still removed.
                        VelviVio.Instance?.LogManager?.Logger?.Warn($"AiGlobePlotService.Dispose remove: {ex.Message}");
                    }
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Warn($"AiGlobePlotService.Dispose: {ex.Message}");
            }
            finally
            {
                // Runs even on an early return or an exception, so the static reference is always
                // reset.
                _layer = null;
            }
        }

        public static AiPlotResult ApplyPreview(TxSceneControl globe, AiTextCoordsParsePreviewResult preview,
            bool exportPoints, bool exportLine, bool exportPolygon)
        {
            var result = new AiPlotResult();
            try
            {
                if (globe?.Scene?.Layers == null)
                {
                    result.success = false;
                    result.error = "球体未就绪。";
                    return result;
                }

                if (preview == null || string.IsNullOrWhiteSpace(preview.plotJson))
                {
                    result.success = false;
                    result.error = "暂无可预览的坐标数据。";
                    return result;
                }

                // Returns before Dispose, so with nothing ticked the current preview stays on the
                // globe.
                if (!exportPoints && !exportLine && !exportPolygon)
                {
                    result.success = false;
                    result.error = "请至少勾选点、线、面中一种要素。";
                    return result;
                }

                var pts = AiCoordsJsonUtil.ParsePlotPoints(preview.plotJson);
                if (pts == null || pts.Count == 0)
                {
                    result.success = false;
                    result.error = "没有有效坐标点。";
                    return result;
                }

                // The line and the polygon share this array, which keeps the order of the parsed
                // points.
                var gps = pts.Select(p => new GeoPoint(p.lon, p.lat, p.z)).ToArray();
                // Evaluates as (nameCol set and non-negative) || nameUsesAutoNumbering; a label
                // also needs a non-empty point name.
                var withName = preview.nameCol.HasValue && preview.nameCol.Value >= 0 ||
                               preview.nameUsesAutoNumbering;

                // Each call redraws from scratch. EnsureLayer then normally finds no layer with
                // the caption and creates a new one; its dedupe branch only matters when a removal
                // inside Dispose failed.
                Dispose(globe);
                EnsureLayer(globe);

                // Clears features in case EnsureLayer reused a layer that Dispose could not empty.
                _layer.Root.RemoveAllFeature();

                int n = 0;
                if (exportPoints)
                {
                    foreach (var p in pts)
                    {
                        // A style is requested for each point, and label settings are changed only
                        // on the styles of labelled points.
                        var m = TextCoordsMapFeatureStyles.CreateMarkStyle();
                        var pf = new Feature
                        {
                            Geometry = new PointGeometry
                            {
                                Position = new GeoPoint(p.lon, p.lat, p.z)
                            },
                            Name = p.name ?? string.Empty,
                            Show = true,
                            Style = m,
                        };
                        // The Name attribute is set even when empty, so every feature carries it.
                        pf.SetAttribute("Name", pf.Name);
                        if (withName && !string.IsNullOrEmpty(p.name))
                        {
                            pf.LabelText = p.name;
                            if (pf.Style?.LabelSymbol != null)
                            {
                                pf.Style.LabelSymbol.Enabled = true;
                                pf.Style.LabelSymbol.Avoidance = true;
                            }
                        }

                        // n counts only the features that Root.Add accepted, so a rejected add
                        // lowers the total without raising an error.
                        if (_layer.Root.Add(pf))
                            n++;
                    }
                }

                // A line needs at least two points and a polygon three; with two points and only
                // the polygon ticked, nothing is drawn and the n == 0 error below is returned.
                if (exportLine && gps.Length >= 2)
                {
                    var ls = TextCoordsMapFeatureStyles.CreatePolylineStyle();
                    var lf = new Feature
                    {
                        Geometry = new PolylineGeometry
                        {
                            Positions = gps
                        },
                        Name = "预览线",
                        Show = true,
                        Style = ls,
                    };
                    lf.SetAttribute("Name", lf.Name);
                    if (_layer.Root.Add(lf))
                        n++;
                }

                if (exportPolygon && gps.Length >= 3)
                {
                    var ps = TextCoordsMapFeatureStyles.CreatePolygonStyle();
                    var hier = new PolygonHierarchy { Positions = gps };
                    var pg = new Feature
                    {
                        Geometry = new PolygonGeometry
                        {
                            Hierarchy = hier
                        },
                        Name = "预览面",
                        Show = true,
                        Style = ps,
                    };
                    pg.SetAttribute("Name", pg.Name);
                    if (_layer.Root.Add(pg))
                        n++;
                }

                if (n == 0)
                {
                    result.success = false;
                    result.error = "当前勾选下无可预览的要素（请检查点数是否满足线/面要求）。";
                    return result;
                }

                _layer.Root.Show = true;
                try
                {
                    // A FlyTo failure is only logged, and the plot is still reported as
                    // successful.
                    globe.GlobeManipulator.FlyTo(_layer);
                }
                catch (Exception ex)
                {
                    VelviVio.Instance?.LogManager?.Logger?.Warn(
                        $"AiGlobePlotService.ApplyPreview FlyTo: {ex.Message}");
                }

                result.success = true;
                result.plottedCount = n;
            }
            catch (Exception ex)
            {
                // Any other exception is logged as an error and returned as the message, so
                // callers get a result object instead of an exception.
                VelviVio.Instance?.LogManager?.Logger?.Error("AiGlobePlotService.ApplyPreview", ex);
                result.success = false;
                result.error = ex.Message;
            }

            return result;
        }

        private static void EnsureLayer(TxSceneControl globe)
        {
            if (_layer != null && !LayersContains(globe.Scene.Layers, _layer))
                _layer = null;
            // Only FeatureLayer instances with the caption are reused, whereas Dispose removes
            // captioned layers of any type.
            FeatureLayer existing = null;
            var layers = globe.Scene.Layers;
            for (int i = 0; i < layers.Count; i++)
            {
                if (!(layers[i] is FeatureLayer fl))
                    continue;
                if (!string.Equals(fl.Name, LayerCaption, StringComparison.Ordinal))
                    continue;

                existing = fl;
                break;
            }

            if (existing != null)
            {
                // Keeps the first captioned feature layer and removes every other one, iterating
                // backwards so that removals do not disturb the indices.
                for (int i = layers.Count - 1; i >= 0; i--)
                {
                    if (!(layers[i] is FeatureLayer other))
                        continue;
                    if (!string.Equals(other.Name, LayerCaption, StringComparison.Ordinal))
                        continue;
                    if (ReferenceEquals(other, existing))
                        continue;
                    try
                    {
                        other.Root?.RemoveAllFeature();
                        layers.Remove(other);
                        (other as IDisposable)?.Dispose();
                    }
                    catch (Exception ex)
                    {
                        VelviVio.Instance?.LogManager?.Logger?.Warn(
                            $"AiGlobePlotService.EnsureLayer dedupe: {ex.Message}");
                    }
                }

                _layer = existing;
            }
            else
            {
                // A new layer is created with selection and editing turned off and appended to the
                // scene.
                _layer = new FeatureLayer
                {
                    Name = LayerCaption,
                    Selectable = false,
                    Editable = false,
                };
                globe.Scene.Layers.Add(_layer);
            }
        }
    }
}
