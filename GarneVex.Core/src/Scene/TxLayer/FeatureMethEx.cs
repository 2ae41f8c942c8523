/*
 * Extension helpers for scene features cover several jobs: labelling from attributes, replaying
 * route animation, and flattening groups. They also find a feature's layer and tree node, read and
 * write the JSON user-defined info that holds a feature's kind, move attribute values between
 * layer schemas, and convert, merge and buffer point-list geometries. Node lookup climbs Parent
 * links to the owning layer, then searches that layer's tree node depth-first by feature Id. The
 * kind helpers translate between the Chinese kind strings stored in the user-defined JSON and
 * TxFeatureType, and fall back to the geometry type when no kind is stored. Endpoint comparisons
 * in the geometry helpers use longitude and latitude only and ignore height.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DalnoLin.Analysis;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;

namespace GarneVex.Core.Scene.TxLayer
{
    /// <summary>
    /// Feature方法扩展
    /// </summary>
    public static class FeatureMethEx
    {
        /// <summary>
        /// 通过字段设置注记标签
        /// </summary>
        /// <param name="feature">要素</param>
        /// <param name="fieldName">字段名</param>
        public static void SetLabelByField(this Feature feature, string fieldName)
        {
            //获取自定义类型
            TxFeatureType  txFeatureType = GetUserDefineNodeType(feature);

            // A missing field and a null value both leave attvStr null, so either one clears the
            // label text below.
            string attvStr = null;
            if (feature.HasAttribute(fieldName))
            {
                attvStr = feature.GetAttributeValue(fieldName)?.ToString();
            }
            // The label text is written before the style is touched, so an empty or null value
            // still replaces any earlier text.
            feature.LabelText = attvStr;
            if (!string.IsNullOrEmpty(attvStr))
            {
                // A label symbol is created on demand only when there is text to show, so features
                // that never get a label keep a null LabelSymbol.
                if (feature.Style.LabelSymbol == null)
                {
                    feature.Style.LabelSymbol = new TxLabelSymbolStyle(true);
                }
                feature.Style.LabelSymbol.Enabled = true;
            }
            else
            {
                // Features whose user-defined kind is Label keep their label symbol enabled even
                // when the field is empty; every other kind has it switched off. The kind comes
                // from GetUserDefineNodeType, which may rewrite and save the stored kind as a side
                // effect.
                if (txFeatureType != TxFeatureType.Label)
                {
                    // 只有当 LabelSymbol 不是 null 时，才能访问它的 Enabled 属性
                    if (feature.Style.LabelSymbol != null)
                    {
                        feature.Style.LabelSymbol.Enabled = false;
                    }
                }
            }

        }

        /// <summary>
        /// 动态重播
        /// </summary>
        /// <param name="feature"></param>
        public static void Replay(this Feature feature)
        {
            //如果是路径点属性
            if (feature.Geometry.Type == GeometryType.Point)
            {
                // The cast relies on Geometry.Type matching the concrete class; only a position of
                // type AlongRoutePositionProperty is restarted, and any other position type is
                // left alone.
                PointGeometry pathGeometry = (PointGeometry)feature.Geometry;

                // 获取路径位置属性
                AlongRoutePositionProperty AlongRoutePositionProperty = pathGeometry.Position as AlongRoutePositionProperty;
                AlongRoutePositionProperty?.Restart();

            }
            //如果是dy线段属性
            else if (feature.Geometry.Type == GeometryType.Polyline)
            {
                // Three line symbols can animate along the path: the main line, the overlay line
                // and the extrusion tail. Each is restarted only if present.
                PolylineStyle polylineStyle = feature.Style as PolylineStyle;

                polylineStyle.LineSymbol?.RestartPath();
                polylineStyle.OverlayLineSymbol?.RestartPath();
                (polylineStyle.ExtrusionSymbol?.TailSymbol as LineSymbol)?.RestartPath();
            }

        }

        /// <summary>
        /// 复制目标feature的属性和几何信息到当前feature
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="ft"></param>
        public static void Copy(this Feature feature, Feature ft)
        {
            // Which members Assign transfers is decided by Feature.Assign itself; this wrapper
            // adds nothing.
            feature.Assign(ft);
        }


        /// <summary>
        /// 删除feature
        /// </summary>
        /// <param name="feature"></param>
        public static void Delete(this Feature feature)
        {
            // A feature with no parent is left untouched.
            feature.Parent?.Remove(feature);
        }

        /// <summary>
        /// 删除全部feature
        /// </summary>
        /// <param name="feature"></param>
        public static void RemoveAllFeature(this FeatureGroup root)
        {
            root.RemoveAll();
        }


        /// <summary>
        /// 获取FeatureGroup所有Feature
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static List<Feature> GetAllFeature(this FeatureGroup root)
        {
            // Only leaf features are collected, in enumeration order. Group nodes are recursed
            // into but never added themselves.
            List<Feature> GetAlls = new List<Feature>();
            foreach (Feature ft in root)
            {
                // Items that are neither Feature nor Group are skipped.
                if (ft.Type == FeatureType.Feature)
                    GetAlls.Add(ft);
                else if (ft.Type == FeatureType.Group)
                {
                    FeatureGroup FeatureGroups = ft as FeatureGroup;
                    GetAlls.AddRange(GetAllFeature(FeatureGroups));
                }
            }

            return GetAlls;
        }


        /// <summary>
        /// 获取Feature所在最上级图层
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static Layer GetLayer(this Feature feature)
        {
            // The method climbs Parent links until a node with a Layer is found; a chain that ends
            // without one returns null.
            if (feature.Layer != null) return feature.Layer;
            else if (feature.Parent != null) return GetLayer(feature.Parent);
            else return feature.Layer;
        }

        /// <summary>
        /// 获取Feature节点
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static ITxNode GetNode(this Feature feature)
        {
            // The search is scoped to the tree node of the feature's top layer; no layer or no
            // layer node gives null.
            var layer = GetLayer(feature);
            if (layer != null)
            {
                var layerNode = LayerMethEx.GetNode(layer);
                if (layerNode != null)
                    return GetNodeEqu(layerNode.TxNodes, feature);
            }
            return null;
        }
        /// <summary>
        /// 获取Feature节点
        /// </summary>
        /// <param name="txNodes"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        private static ITxNode GetNodeEqu(BindingList<ITxNode> txNodes, Feature f)
        {
            // The search is pre-order depth-first. The first TxFeature whose wrapped feature has
            // the same Id wins, so duplicate Ids resolve to the earliest node in tree order.
            ITxNode node = null;
            if (txNodes.Count > 0)
            {
                foreach (ITxNode txNode in txNodes)
                {
                    if (txNode.TxNodeType == NodeType.Feature)
                    {
                        if (txNode is TxFeature feature)
                        {
                            if (feature.Fture.Id == f.Id)
                            {
                                node = txNode; break;
                            }
                        }
                    }
                    // A group is searched recursively. If nothing is found there, node stays null
                    // and the loop moves on to the next sibling.
                    if (txNode.TxNodeType == NodeType.FeatureGroup)
                    {
                        node = GetNodeEqu(txNode.TxNodes, f);
                    }

                    // This break stops the outer loop as soon as a nested search has found the
                    // node.
                    if (node != null)
                    {
                        break;
                    }
                }
            }
            return node;
        }

        #region 用户自定义
        /// <summary>
        /// 获取Feature用户自定义信息
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static UserDefineInfo GetUserDefineInfo(this Feature feature)
        {
            // When UserDefinedAttribute is empty or does not deserialize, JsonToObject yields null
            // and a fresh default UserDefineInfo is used. Callers therefore always get a non-null
            // object.
            string userDefine = feature.UserDefinedAttribute;
            UserDefineInfo userDefineInfo = JsonHelp.JsonToObject<UserDefineInfo>(userDefine) ?? new UserDefineInfo();
            // The feature is attached to the returned object, so a later Save on it has its
            // target.
            userDefineInfo.Feature = feature;
            return userDefineInfo;
        }

        /// <summary>
        /// 保存用户自定义信息
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="userDefine"></param>
        public static void SaveUserDefineInfo(this Feature feature, UserDefineInfo userDefine)
        {
            // The UserDefineInfo is linked to the feature and persisted through its own Save
            // method.
            string userDefineInfo = JsonHelp.ObjectToJson(userDefine);
            userDefine.Feature = feature;
            userDefine.Save();
        }

        /// <summary>
        /// 通过TxFeatureType的枚举变量去获取中文
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="featureType"></param>
        public static string GetFeatureKind(this Feature feature, TxFeatureType featureType)
        {
            // This is the reverse of GetTxFeatureTypeByKind, with one exception: Model and
            // ModelLine both map to "模型", and that string maps back to Point. Unlisted enum values
            // return their enum name, which GetUserDefineNodeType can parse back with Enum.Parse.
            switch (featureType)
            {
                case TxFeatureType.Label:
                    return "标签";
                case TxFeatureType.Point:
                    return "点";
                case TxFeatureType.Line:
                    return "线";
                case TxFeatureType.StrokeLine:
                    return "描边线";
                case TxFeatureType.DyLine:
                    return "动态线";
                case TxFeatureType.Polygon:
                    return "面";
                case TxFeatureType.WaterPolygon:
                    return "水面";
                case TxFeatureType.StretchLine:
                    return "立面";
                case TxFeatureType.StretchPolygon:
                    return "体";
                case TxFeatureType.Model:
                case TxFeatureType.ModelLine:
                    return "模型";
                case TxFeatureType.Rectangle:
                    return "矩形";
                default:
                    return featureType.ToString();
            }
        }

        /// <summary>
        /// 获取用户自定义类型
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static TxFeatureType GetUserDefineNodeType(this Feature feature)
        {
            // GetUserDefineInfo never returns null, so the real test is whether a FeatureKind
            // string is stored.
            UserDefineInfo userDefine = feature.GetUserDefineInfo();

            if (userDefine != null && !string.IsNullOrEmpty(userDefine?.FeatureKind))
            {
                TxFeatureType featureType = GetTxFeatureTypeByKind(userDefine.FeatureKind);
                // The stored kind "模型" is migrated to "点" and saved immediately. Reading the kind
                // can therefore write to the feature, and it returns Point either way.
                if (userDefine.FeatureKind == "模型")
                {
                    userDefine.FeatureKind = "点";
                    userDefine.Save();
                }
                if (featureType != TxFeatureType.None)
                    return featureType;
                else
                {
                    // A kind that is in neither the Chinese table nor the enum names makes
                    // Enum.Parse throw, so stored kinds must be one of these two forms. Example: a
                    // stored "Model" parses to TxFeatureType.Model.
                    TxFeatureType EnumKind = (TxFeatureType)Enum.Parse(typeof(TxFeatureType), userDefine.FeatureKind);
                    return EnumKind;
                }
            }

            else
            {
                // With no stored kind, the kind comes from geometry: single and multi variants
                // collapse to Point, Line or Polygon, and Rectangle stays Rectangle.
                if (feature.Geometry != null)
                {
                    switch (feature.Geometry.Type)
                    {
                        case GeometryType.Point:
                        case GeometryType.MultiPoint:
                            return TxFeatureType.Point;
                        case GeometryType.Polyline:
                        case GeometryType.MultiPolyline:
                            return TxFeatureType.Line;
                        case GeometryType.Polygon:
                        case GeometryType.MultiPolygon:
                            return TxFeatureType.Polygon;
                        case GeometryType.Rectangle:
                            return TxFeatureType.Rectangle;
                    }
                }
                // A null geometry, or any other geometry type, yields None.
                return TxFeatureType.None;
            }
        }

        /// <summary>
        /// 根据类型的中文获取FeatureType枚举类
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static TxFeatureType GetTxFeatureTypeByKind(string kind)
        {
            // The match is exact and ordinal, so surrounding spaces or other spellings fall
            // through to None.
            switch (kind)
            {
                case "标签":
                    return TxFeatureType.Label;
                case "点":
                    return TxFeatureType.Point;
                case "线":
                    return TxFeatureType.Line;
                case "描边线":
                    return TxFeatureType.StrokeLine;
                case "动态线":
                    return TxFeatureType.DyLine;
                case "面":
                    return TxFeatureType.Polygon;
                case "水面":
                    return TxFeatureType.WaterPolygon;
                case "立面":
                    return TxFeatureType.StretchLine;
                case "体":
                    return TxFeatureType.StretchPolygon;
                // "模型" maps to Point, the same as "点", which is the value GetUserDefineNodeType
                // migrates it to.
                case "模型":
                    return TxFeatureType.Point;
                case "矩形":
                    return TxFeatureType.Rectangle;
                default:
                    return TxFeatureType.None;
            }
        }




        /// <summary>
        /// 根据上级图层的字段设定值
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="layer"></param>
        public static void SyncNameFieldAttributeFromDisplayName(this Feature feature, string displayName = null, FeatureLayer layer = null)
        {
            // An explicit layer takes priority. Otherwise the direct Layer is used, not the
            // GetLayer walk, so features inside nested groups with no own Layer return early.
            if (layer == null) layer = feature.Layer as FeatureLayer;
            if (layer == null) return;
            var def = layer.GetUserDefineInfo();
            if (def == null) return;
            string nameField = def.FeatureNameField; // 显示用字段
            if (string.IsNullOrEmpty(nameField)) return;
            // The name source is chosen in order: displayName, then feature.Name, then an empty
            // string. Example: displayName null and Name "A" writes "A" into the layer's
            // FeatureNameField.
            var name = displayName ?? feature.Name ?? "";
            if (feature.HasAttribute(nameField))
            {
                var cur = feature.GetAttributeValue(nameField);
                // The stored value is compared as a string, ordinal and case-sensitive. If it
                // already equals the name, SetAttribute is skipped, which avoids a redundant
                // write.
                if (cur != null && string.Equals(Convert.ToString(cur), name, StringComparison.Ordinal)) return;
            }

            feature.SetAttribute(nameField, name);
        }

        /// <summary>
        /// This is the same sync driven by the feature's own Name; unlike a null displayName, it
        /// does not fall back to the empty string first.
        /// </summary>
        public static void SetDefaultNameFieldValue(this Feature feature, FeatureLayer layer = null)
        {
            feature.SyncNameFieldAttributeFromDisplayName(feature.Name, layer);
        }

        /// <summary>
        /// 判断要素字段和目标图层的字段一致性
        /// </summary>
        /// <param name="feature"></param>
        public static bool IsMacthtoDestLayer(this Feature feature, FeatureLayer destLayer)
        {
            //获取当前图层列集合
            var oldLayerAttributeField = (feature.Layer as FeatureLayer).AttributeSchema.Select(a => new AttributeField() { name = a.name.ToLower(), type = a.type }).ToArray();

            //获取目标图层列集合
            var destLayerAttributeField = destLayer.AttributeSchema.Select(a => new AttributeField() { name = a.name.ToLower(), type = a.type }).ToArray();

            // Field names are lowercased on both sides, so "Name" and "NAME" compare the same.
            // Intersect matches AttributeField values by their default equality and also drops
            // duplicates.
            var b = oldLayerAttributeField.Intersect(destLayerAttributeField);

            // The result is true only when the schemas have the same count and every field is
            // shared. Example: old {name,id} and dest {NAME,id} of equal types give 2 == 2 == 2,
            // which is true.
            if (b.Count() == destLayerAttributeField.Count() && destLayerAttributeField.Count() == oldLayerAttributeField.Count())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除当前图层的字段值
        /// </summary>
        /// <param name="feature"></param>
        public static void RemoveAllAttribute(this Feature feature, FeatureLayer oldLayer = null)
        {
            //原始图层为空时，则选当前要素的父图层,父图层进一步判断
            if (oldLayer == null)
            {
                oldLayer = feature.Layer as FeatureLayer;
            }

            if (oldLayer != null)
            {
                // Every field listed in the layer's schema is removed from the feature by its
                // exact schema name. Attributes not in the schema stay.
                foreach (var item in oldLayer.AttributeSchema)
                {
                    feature.RemoveAttribute(item.name);
                }
            }
        }

        /// <summary>
        /// 将修改到目标图层对应字段
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="destLayer"></param>
        /// <param name="oldLayer"></param>
        public static void ChangeAttributeToDestLayer(this Feature feature, FeatureLayer destLayer, FeatureLayer oldLayer = null)
        {
            if (oldLayer == null)
            {
                oldLayer = feature.Layer as FeatureLayer;
            }

            // Keys are lowercased names. ToDictionary throws if one schema has two fields that
            // differ only in case.
            var property1Dict = oldLayer.AttributeSchema.ToDictionary(a => a.name.ToLower(), a => a);
            var property2Dict = destLayer.AttributeSchema.ToDictionary(a => a.name.ToLower(), a => a);

            var keySet1 = property1Dict.Keys.ToHashSet();
            var keySet2 = property2Dict.Keys.ToHashSet();
            var commonKeys = keySet1.Intersect(keySet2).ToList();
            // Fields of the old schema with no case-insensitive match in the destination are
            // removed from the feature.
            if (commonKeys.Count() < property1Dict.Count())
            {
                var removeKeys = keySet1.Except(keySet2).ToList();
                foreach (var key in removeKeys)
                {
                    if (feature.HasAttribute(property1Dict[key].name))
                    {
                        feature.RemoveAttribute(property1Dict[key].name);
                    }
                }
            }

            // Shared fields copy the value from the old schema's spelling to the destination's
            // spelling. Null values are not copied. Example: old "Name" and dest "NAME" write the
            // value of Name into NAME.
            foreach (var key in commonKeys)
            {
                var ob = feature.GetAttributeValue(property1Dict[key].name);
                if (ob != null)
                {
                    feature.SetAttribute(property2Dict[key].name, ob);
                }
            }
        }

        #endregion



        #region 几何相关
        public static PolylineGeometry PolygonToPolyline(this PolygonGeometry polygon)
        {
            // The outline is taken from the outer hierarchy positions only.
            List<GeoPoint> GetAll = polygon.Hierarchy.Positions.ToList();
            GeoPoint FirstPoint = GetAll.FirstOrDefault();
            GeoPoint lastPoint = GetAll.LastOrDefault();
            // The ring is closed by appending a copy of the first point when the last differs in
            // longitude, latitude or height. This is an exact comparison, so a ring that is
            // already closed gains no duplicate.
            if (lastPoint.Latitude != FirstPoint.Latitude || lastPoint.Longitude != FirstPoint.Longitude || lastPoint.Height != FirstPoint.Height)
                GetAll.Add(new GeoPoint(FirstPoint.Longitude, FirstPoint.Latitude, FirstPoint.Height));

            PolylineGeometry Polyline = new PolylineGeometry(GetAll.ToArray());
            return Polyline;
        }


        public static PolygonGeometry PolylineToPolygon(this PolylineGeometry polyline)
        {
            // The positions are handed to the new hierarchy as they are; no closing point is added
            // or removed.
            GeoPoint[] points = polyline.Positions;

            // 至少需要3个点才能构成多边形
            if (points.Length < 3)
            {
                return null;
            }
            // 创建PolygonGeometry对象
            PolygonGeometry polygon = new PolygonGeometry(new PolygonHierarchy() { Positions = points });

            return polygon;
        }
        /// <summary>
        /// 将连接线要素A，与B首尾相连，尽量使相连后geometry形状保持不变
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="otherPolyline"></param>
        public static void PolylineMergePolyline(this PolylineGeometry polyline, PolylineGeometry otherPolyline)
        {
            if (polyline == null || otherPolyline == null)
                return;

            GeoPoint[] a = polyline.Positions;
            GeoPoint[] b = otherPolyline.Positions;

            if (a == null || a.Length == 0)
            {
                if (b != null && b.Length != 0)
                    polyline.Positions = b.ToArray();
                return;
            }
            if (b == null || b.Length == 0)
                return;

            GeoPoint aFirst = a[0];
            GeoPoint aLast = a[a.Length - 1];
            GeoPoint bFirst = b[0];
            GeoPoint bLast = b[b.Length - 1];

            // 以 b 的端点为「待接」方，枚举四种接法：a 尾对 b 首/尾、a 首对 b 尾/首
            int mode = 0;
            // Mode 0 (a end to b start) is the baseline. Modes 1–3 are a end to b end, a start to
            // b end and a start to b start. Distances are squared lon/lat spans, so no square root
            // is needed to compare them.
            double bestDist = SquaredSpanUns(aLast, bFirst);
            double bestSpan = SquaredSpanUns(bFirst, bLast);

            // A later mode replaces the current one only when its squared distance is strictly
            // smaller, so equal distances keep the earlier mode.
            void TryMode(int m, double dist, double span)
            {
                if (dist < bestDist || (dist == bestDist && span < bestSpan))
                {
                    bestDist = dist;
                    bestSpan = span;
                    mode = m;
                }
            }

            TryMode(1, SquaredSpanUns(aLast, bLast), bestSpan);
            TryMode(2, SquaredSpanUns(aFirst, bLast), bestSpan);
            TryMode(3, SquaredSpanUns(aFirst, bFirst), bestSpan);

            // 反转「附加段」——即连到 a 两端之外的那一段 b
            var extra = b.ToList();
            // Modes 1 and 3 join at b's end that faces a, so b is reversed to make its joining
            // point come first (mode 1) or last (mode 3).
            if (mode == 1 || mode == 3)
                extra.Reverse();

            List<GeoPoint> merged;
            // Example: a=[(0,0),(1,0)] and b=[(3,0),(1,0)]. Mode 1 wins with distance 0, reversed
            // b is [(1,0),(3,0)], the duplicate (1,0) is dropped, and the result is
            // [(0,0),(1,0),(3,0)].
            if (mode == 0 || mode == 1)
            {
                // 接到 a 末尾：extra 顺序拼在 a 后面
                merged = a.ToList();
                // A joint point shared within 1e-8 degrees is kept only once.
                if (PointsEqualUns(merged[merged.Count - 1], extra[0]))
                    extra.RemoveAt(0);
                merged.AddRange(extra);
            }
            else
            {
                // 接到 a 起点之前：extra 先于 a
                merged = extra;
                // For modes 2 and 3 the b points go first and a follows, with a's first point
                // dropped if it coincides with b's last.
                var rest = a.ToList();
                if (PointsEqualUns(merged[merged.Count - 1], rest[0]))
                    rest.RemoveAt(0);
                merged.AddRange(rest);
            }

            // The merge replaces polyline's positions in place; otherPolyline is not modified.
            polyline.Positions = merged.ToArray();
        }

        public static void PolylineReverse(this PolylineGeometry polyline)
        {
            // The order is reversed on a copy, and the result is assigned back so the geometry
            // sees a new Positions array.
            var a = polyline.Positions.ToList();
            a.Reverse();
            polyline.Positions = a.ToArray();
        }
        #endregion
        #region 生成缓冲区几何

        public static Feature GetBuffer(this PolylineGeometry geometry, double width, double cornerSliceAngle, bool roundCorner, bool roundsEnds, bool unitDegree, string ftname, HeightReference heightReference)
        {
            // Width, corner and end options go straight to BufferAnalysis, and the polygon it
            // returns is wrapped as a new buffer-styled feature.
            PolygonGeometry PolygonGeometry = BufferAnalysis.PolylineBufferAnalysis(geometry, width, roundCorner, cornerSliceAngle, roundsEnds, unitDegree);
            return GetBuffFeature(PolygonGeometry, ftname, heightReference);
        }

        public static Feature GetBuffer(this PolygonGeometry geometry, double width, double cornerSliceAngle, bool roundCorner, bool roundsEnds, bool unitDegree, string ftname, HeightReference heightReference)
        {
            PolygonGeometry PolygonGeometry = BufferAnalysis.PolygonBufferAnalysis(geometry, width, roundCorner, cornerSliceAngle, roundsEnds, unitDegree);
            return GetBuffFeature(PolygonGeometry, ftname, heightReference);
        }


        public static Feature GetBuffer(this PointGeometry geometry, double width, double cornerSliceAngle, bool unitDegree, string ftname, HeightReference heightReference)
        {
            // Point buffers take no corner-rounding or end options, only width, corner slice angle
            // and the unit flag.
            PolygonGeometry PolygonGeometry = BufferAnalysis.PointBufferAnalysis(geometry, width, cornerSliceAngle, unitDegree);
            return GetBuffFeature(PolygonGeometry, ftname, heightReference);
        }

        /// <summary>
        /// The new feature carries only the given name, a TxPolygonBufferStyle with the given
        /// height reference, and the geometry. It is not added to any group.
        /// </summary>
        private static Feature GetBuffFeature(PolygonGeometry geometry, string ftname, HeightReference heightReference)
        {
            Feature feature = new Feature();
            feature.Name = ftname;
            feature.Style = new TxPolygonBufferStyle();
            feature.Style.HeightReference = heightReference;
            feature.Geometry = geometry;
            // When the analysis gives no polygon, callers get null instead of a feature.
            if (geometry == null) return null;
            return feature;
        }

        #endregion

        /// <summary>
        /// 获取几何图形中所有点
        /// </summary>
        /// <param name="geometry"></param>
        public static List<GeoPoint> GetPoints(this Geometry geometry)
        {
            List<GeoPoint> points = new List<GeoPoint>();
            // Geometry types not listed, such as Rectangle, yield an empty list.
            switch (geometry.Type)
            {
                case GeometryType.Point:
                    if (geometry is PointGeometry ptGeometry)
                        points.Add(ptGeometry.Position.GetValue());
                    break;
                case GeometryType.Polyline:
                    if (geometry is PolylineGeometry plyGeometry)
                        points.AddRange(plyGeometry.Positions);
                    break;
                case GeometryType.Polygon:
                    if (geometry is PolygonGeometry plonGeometry)
                        points.AddRange(plonGeometry.Hierarchy.Positions);
                    break;
                case GeometryType.MultiPoint:
                case GeometryType.MultiPolyline:
                case GeometryType.MultiPolygon:
                    // Multi geometries are flattened recursively in member order, so nested parts
                    // contribute all their points.
                    var mulGeometry = geometry as MultiGeometry;

                    for (int i = 0; i < mulGeometry.Count; i++)
                    {
                        var geo = mulGeometry[i];
                        points.AddRange(geo.GetPoints());
                    }
                    break;
            }
            return points;
        }

        /// <summary>经纬度平面上投影范数平方（各向同性缩放，按投影重合解释）。</summary>
        internal static double SquaredSpanUns(GeoPoint a, GeoPoint b)
        {
            // Longitude and latitude are treated as plain planar coordinates and height is
            // ignored. Example: (0,0) to (3,4) gives 25. The value is only meaningful for
            // comparing one span with another.
            double dLo = a.Longitude - b.Longitude;
            double dLa = a.Latitude - b.Latitude;

            return dLo * dLo + dLa * dLa;
        }

        internal static bool PointsEqualUns(GeoPoint a, GeoPoint b)
        {
            // Two points count as equal when longitude and latitude each differ by at most 1e-8
            // degrees; height is not compared.
            const double eps = 1e-8;

            return Math.Abs(a.Longitude - b.Longitude) <= eps && Math.Abs(a.Latitude - b.Latitude) <= eps;
        }
    }
}
