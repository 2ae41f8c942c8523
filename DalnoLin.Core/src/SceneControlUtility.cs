/*
 * Extension helpers for comparing scene objects and for converting geometries to and from GeoJSON
 * with Newtonsoft.Json. EqualsTX compares two objects of the same runtime type: layers, features,
 * folders and terrains go through IsSameInnerObject, and everything else through Equals. A
 * geometry goes out as a one-feature GeoJsonFeatureCollection string. Coming back, a JSON string
 * is deserialized to a collection and each feature with a geometry becomes a GSO geometry; the
 * single-geometry helpers return the first entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using HtmlAgilityPack;
using GeoScene.Data;
using GeoScene.Globe;
using GarneVex.CommonTools;
using Newtonsoft.Json;

namespace DalnoLin.Core
{
    /// <summary>
    /// 系统设置扩展类
    /// </summary>
    public static class SceneControlUtility
    {
        public static bool EqualsTX(this object objA, object obj)
        {
            // Null on either side is never equal, even when both sides are null.
            if (objA == null || obj == null)
            {
                return false;
            }

            // Different runtime types are never equal, so the casts of obj below match the type
            // just tested on objA.
            if (objA.GetType() != obj.GetType())
            {
                return false;
            }

            // Group and folder are tested before their base layer and feature types. Both paths
            // end in the same IsSameInnerObject call on the base type.
            if (objA is GSOLayerGroup)
            {
                return ((objA as GSOLayerGroup) as GSOLayer).IsSameInnerObject((obj as GSOLayerGroup) as GSOLayer);
            }
            else if (objA is GSOLayer)
            {
                return (objA as GSOLayer).IsSameInnerObject(obj as GSOLayer);
            }
            else if (objA is GSOFeatureFolder)
            {
                return ((objA as GSOFeatureFolder) as GSOFeature).IsSameInnerObject((obj as GSOFeatureFolder) as GSOFeature);
            }
            else if (objA is GSOFeature)
            {
                return (objA as GSOFeature).IsSameInnerObject(obj as GSOFeature);
            }
            else if (objA is GSOTerrain)
            {
                return (objA as GSOTerrain).IsSameInnerObject(obj as GSOTerrain);
            }

            // Any other type falls back to its own Equals.
            return objA.Equals(obj);
        }


        #region GeoJson处理

        /// <summary>
        /// 将GSOGeometry转成GeoJson字符串,只处理空间数据信息,不包括要素属性数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToGeoJsonStr(this GSOGeometry obj)
        {
            try
            {
                // A null geometry yields an empty string rather than JSON.
                var geoJsonFeatureCollection = ToGeoJsonFeatureCollection(obj);
                if (geoJsonFeatureCollection == null)
                {
                    return "";
                }

                return Newtonsoft.Json.JsonConvert.SerializeObject(geoJsonFeatureCollection);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将GSOGeometry转成GeoJsonFeatureCollection,只处理空间数据信息,不包括要素属性数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static GeoJsonFeatureCollection ToGeoJsonFeatureCollection(this GSOGeometry obj)
        {

            if (obj == null)
            {
                return null;
            }

            var geojsonGeometry = new GeoJsonGeometry();
            // The GSO geometry type picks the GeoJSON type: GeoPoint3D maps to Point,
            // GeoPolyline3D to LineString and GeoPolygon3D to Polygon. No other geometry type
            // matches a case.
            switch (obj.Type)
            {
                #region 2005坐标点
                case EnumGeometryType.GeoPoint3D:
                    {
                        geojsonGeometry.type = GeoJsonGeometryTypeEnum.Point;
                    }
                    break;
                #endregion

                #region 2005线
                case EnumGeometryType.GeoPolyline3D:
                    {
                        geojsonGeometry.type = GeoJsonGeometryTypeEnum.LineString;
                    }
                    break;
                #endregion

                #region 2005面
                case EnumGeometryType.GeoPolygon3D:
                    {
                        geojsonGeometry.type = GeoJsonGeometryTypeEnum.Polygon;

                        var polygon = obj as GSOGeoPolygon3D;
                        // Only part 0 is copied, point by point with X, Y and Z. Further parts are
                        // not written, and a polygon with no parts gets no coordinates.
                        if (polygon.PartCount > 0)
                        {
                            var geojsonCoordinate = new List<GeoJsonCoordinate>();

                            var pointList = polygon[0];
                            for (int i = 0; i < pointList.Count; i++)
                            {
                                geojsonCoordinate.Add(new GeoJsonCoordinate(pointList[i].X, pointList[i].Y, pointList[i].Z));
                            }

                            geojsonGeometry.coordinates = geojsonCoordinate;
                        }
                        break;
                    }
                    #endregion

            }

            // A non-null geometry gives a collection holding just this one feature, with no
            // attribute data.
            var geojsonFeature = new GeoJsonFeature
            {
                geometry = geojsonGeometry,
            };
            var geojsonFeatureCollection = new GeoJsonFeatureCollection();
            geojsonFeatureCollection.features.Add(geojsonFeature);
            return geojsonFeatureCollection;

        }


        /// <summary>
        /// 根据GeoJsonStr生成GSOGeometry，暂时只处理空间数据信息,不包括要素属性数据
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="geojsonStr"></param>
        /// <returns></returns>
        public static GSOGeometry GetGeometryByGeoJsonStr(this GSOGlobeControl globeControl, string geojsonStr)
        {
            try
            {
                // A JSON null literal deserializes to null and returns null; malformed JSON throws
                // inside Newtonsoft and is rethrown.
                var featureCollection = Newtonsoft.Json.JsonConvert.DeserializeObject<GeoJsonFeatureCollection>(geojsonStr);
                if (featureCollection == null)
                {
                    return null;
                }

                return GetGeometryByGeoJsonFeatureCollection(globeControl, featureCollection);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据GeoJsonFeatureCollection生成GSOGeometry，暂时只处理空间数据信息,不包括要素属性数据
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="featureCollection"></param>
        /// <returns></returns>
        public static GSOGeometry GetGeometryByGeoJsonFeatureCollection(this GSOGlobeControl globeControl, GeoJsonFeatureCollection featureCollection)
        {
            // Only the first built geometry is returned; the rest of the list is dropped.
            var geometryList = GetGeometrysByGeoJsonFeatureCollection(globeControl, featureCollection);
            if (geometryList == null || geometryList.Count == 0)
            {
                return null;
            }

            return geometryList[0];
        }

        /// <summary>
        /// 根据GeoJsonFeatureCollection生成GSOGeometry列表，暂时只处理空间数据信息,不包括要素属性数据
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="featureCollection"></param>
        /// <returns></returns>
        public static List<GSOGeometry> GetGeometrysByGeoJsonFeatureCollection(this GSOGlobeControl globeControl, GeoJsonFeatureCollection featureCollection)
        {
            // A null or empty collection gives null rather than an empty list.
            if (featureCollection == null || featureCollection.features.Count == 0)
            {
                return null;
            }
            else
            {
                var geometryList = new List<GSOGeometry>();
                for (int i = 0; i < featureCollection.features.Count; i++)
                {
                    var feature = featureCollection.features[i];
                    // Features without a geometry are skipped, so the list can be shorter than the
                    // feature count.
                    if (feature == null || feature.geometry == null)
                    {
                        continue;
                    }

                    var geojsonCoordinate = feature.geometry.coordinates;

                    switch (feature.geometry.type)
                    {
                        //点
                        case GeoJsonGeometryTypeEnum.Point:
                            {

                            }
                            break;

                        //线
                        case GeoJsonGeometryTypeEnum.LineString:
                            {

                            }
                            break;

                        //面
                        case GeoJsonGeometryTypeEnum.Polygon:
                            {
                                // Each Polygon feature adds one polygon, even one without
                                // coordinates, and all of its coordinates form a single part.
                                // Example: coordinates (0,0,0), (1,0,0), (1,1,0) give one part of
                                // three points.
                                var polygon = new GSOGeoPolygon3D();
                                if (geojsonCoordinate != null && geojsonCoordinate.Count > 0)
                                {
                                    var points = new GSOPoint3ds();

                                    for (int j = 0; j < geojsonCoordinate.Count; j++)
                                    {
                                        var xyz = geojsonCoordinate[j];
                                        points.Add(new GSOPoint3d(xyz.x, xyz.y, xyz.z));
                                    }
                                    polygon.AddPart(points);
                                }

                                geometryList.Add(polygon);
                            }
                            break;
                    }
                }
                return geometryList;
            }
        }



        #endregion

    }
}
