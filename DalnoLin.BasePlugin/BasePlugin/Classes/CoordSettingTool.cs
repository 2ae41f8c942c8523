/*
 * Converts points between a projected local system and geodetic longitude, latitude and height,
 * with an optional four- or seven-parameter datum shift, and loads, saves and resets the shared
 * configuration in WeiDiHelper.CoordConfigData. The overloads without parameters read every
 * setting from that shared object, so ReadConfigFile or ReSet should run before any conversion.
 * The CoordinateInfo overloads take the projection WKT and the shift values from their argument,
 * but both ellipsoid WKTs still come from the shared object. Each Local2LonLat branch undoes the
 * matching LonLat2Local branch: Target2Src values are used on the way to degrees and Src2Target
 * values on the way to the plane.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.Classes
{
    #region 坐标系配置程序
    /// <summary>
    /// Serializable holder for the shift kind, a forward and a reverse parameter set for each kind,
    /// the WKT strings and the projection defaults; a new instance starts with Para_Type empty and
    /// with its source and target ellipsoid WKTs preset from CLS_WKTS.
    /// </summary>
    [Serializable]
    public class  Coord_Setting
    {
        public Coord_Para_Type Para_Type = Coord_Para_Type.empty;
        /// <summary>
        /// Each shift kind keeps two independent sets, one per direction; nothing here derives one
        /// from the other, so both must be filled for a round trip to come back to the starting
        /// point.
        /// </summary>
        public CLS_Seven_Para SEVEN_PARA_Src2Target = new CLS_Seven_Para();
            public CLS_Seven_Para SEVEN_PARA_Target2Src= new CLS_Seven_Para();
        public CLS_Four_Para Four_PARA_Src2Target  = new CLS_Four_Para();
        public CLS_Four_Para  Four_PARA_Target2Src  = new CLS_Four_Para();
        public string   TargetWKT = "";
        public String     SourceTuoQIU_WKT = CLS_WKTS.WGS84_WKT_STRING;
        public String      TargetTuoQIU_WKT = CLS_WKTS.CGCS2000_WKT_STRING;
        public int      FenDai = 3;
        public double   Central_Meridian = 96;
        public double   False_Easting=500000;
        public double    False_Northing = 0;
            
    }







    public static class CLS_PrjInfo_Config
    {
        public static string CUR_PRJ_FILE = "";
        public static bool QUERY_STATE_NUM = false;
        /// <summary>
        /// Replaces the shared configuration with the one deserialized from sFile; if the file does
        /// not exist nothing changes and no error is raised, so the earlier settings stay in force,
        /// while malformed XML makes Deserialize throw.
        /// </summary>
        public static void ReadConfigFile(string sFile)
        {

            if (File.Exists(sFile))
            {
                XmlSerializer xmls = new XmlSerializer(typeof(configData));
                FileStream fs = File.OpenRead(sFile);
                WeiDiHelper.CoordConfigData = (configData)xmls.Deserialize(fs);
                fs.Close();
            }
        }
        /// <summary>
        /// Serializes the current shared configuration to sFile, creating the file or overwriting
        /// its content, in the same XML form ReadConfigFile reads back.
        /// </summary>
        public static void WriteConfigFile(string sFile)
        {
            XmlSerializer xs = new XmlSerializer(typeof(configData));
            FileStream fss = File.Create(sFile);
            xs.Serialize(fss, WeiDiHelper.CoordConfigData);
            fss.Close();
        }

        /// <summary>
        /// Installs a fresh default configuration and clears CUR_PRJ_FILE; the read and write
        /// methods leave CUR_PRJ_FILE as it is.
        /// </summary>
        public static void ReSet()
        {
            WeiDiHelper.CoordConfigData = new configData();
            CUR_PRJ_FILE = "";
        }

        /// <summary>
        /// Converts a point projected in TargetWKT to geodetic coordinates using the shared
        /// settings; Para_Type picks the branch, and any value other than Four or Seven only
        /// unprojects, with no datum shift.
        /// </summary>
        public static GSOPoint3d Local2LonLat(GSOPoint3d point_local)
        {
            
            configData Setting = WeiDiHelper.CoordConfigData;
            GSOPoint3d pResultPoint = new GSOPoint3d();
            GSOPoint3d pointGeode = new GSOPoint3d();
            GSOPoint2d TempPoint = new GSOPoint2d();
            if (Setting.Para_Type == Coord_Para_Type.Four)
            {
                // For four parameters, the planar point is shifted, rotated and scaled in the
                // plane, then unprojected with TargetWKT, so the result is back in degrees.
                pointGeode.Z = point_local.Z;
                TempPoint.X = point_local.X;
                TempPoint.Y = point_local.Y;
                // Only X and Y go through the four-parameter step, passed as deltaX, deltaY,
                // rotate, scale; Z was copied straight from the input, so height is neither
                // rotated nor scaled.
                GSOGeoTransform.TransformBy4Parameters(TempPoint, out TempPoint, Setting.Four_PARA_Target2Src.deltaX, Setting.Four_PARA_Target2Src.deltaY, Setting.Four_PARA_Target2Src.rotate, Setting.Four_PARA_Target2Src.scale);
                pointGeode.X = TempPoint.X;
                pointGeode.Y = TempPoint.Y;
                GSOGeoTransform.ProjectedToGeodetic(pointGeode, Setting.TargetWKT, out pointGeode);
                pResultPoint.X = pointGeode.X;
                pResultPoint.Y = pointGeode.Y;
                pResultPoint.Z = pointGeode.Z;

            }
            else if (Setting.Para_Type == Coord_Para_Type.Seven)
            {

                // For seven parameters, the path runs geocentric XYZ on the target ellipsoid, then
                // the transform, then geodetic on the source ellipsoid. The point is first
                // unprojected with TargetWKT.
                GSOGeoTransform.ProjectedToGeodetic(point_local, Setting.TargetWKT, out pointGeode);
                GSOGeoTransform.GeodeticToGeocentic(pointGeode, Setting.TargetTuoQIU_WKT, out pointGeode);
                // Target2Src is used because this direction undoes the Src2Target shift of
                // LonLat2Local; using the same set as LonLat2Local would move the point further in
                // the same direction instead of returning it.
                GSOGeoTransform.TransformBy7Parameters(pointGeode, out pointGeode, Setting.SEVEN_PARA_Target2Src.delta, Setting.SEVEN_PARA_Target2Src.rotate, Setting.SEVEN_PARA_Target2Src.scale);
                GSOGeoTransform.GeocenticToGeodetic(pointGeode, Setting.SourceTuoQIU_WKT, out pointGeode);

                pResultPoint.X = pointGeode.X;
                pResultPoint.Y = pointGeode.Y;
                pResultPoint.Z = pointGeode.Z;
            }
            else
            {
                // Without a shift the point is unprojected on the TargetWKT datum alone, and the Z
                // returned by ProjectedToGeodetic is kept.
                GSOGeoTransform.ProjectedToGeodetic(point_local, Setting.TargetWKT, out pointGeode);
                pResultPoint.X = pointGeode.X;
                pResultPoint.Y = pointGeode.Y;
                pResultPoint.Z = pointGeode.Z;
            }
            return pResultPoint;
        }
        /// <summary>
        /// Inverse of the Local2LonLat overload without parameters: it takes geodetic coordinates
        /// on the source datum and returns planar coordinates in TargetWKT, using the Src2Target
        /// sets.
        /// </summary>
        public static GSOPoint3d LonLat2Local(GSOPoint3d point_lonlat)
        {
            configData Setting = WeiDiHelper.CoordConfigData;
            GSOPoint3d pResultPoint = new GSOPoint3d();
            GSOPoint3d pointGeode = new GSOPoint3d();
            GSOPoint2d TempPoint = new GSOPoint2d();
            if (Setting.Para_Type == Coord_Para_Type.Four)
            {
                // Here the point is projected first and shifted in the plane afterwards, the
                // mirror of Local2LonLat, which shifts before it unprojects.
                GSOGeoTransform.GeodeticToProjected(point_lonlat, Setting.TargetWKT, out pointGeode);
                TempPoint.X = pointGeode.X;
                TempPoint.Y = pointGeode.Y;
                GSOGeoTransform.TransformBy4Parameters(TempPoint, out TempPoint, Setting.Four_PARA_Src2Target.deltaX, Setting.Four_PARA_Src2Target.deltaY, Setting.Four_PARA_Src2Target.rotate, Setting.Four_PARA_Src2Target.scale);
                pResultPoint.X = TempPoint.X;
                pResultPoint.Y = TempPoint.Y;
                // Height is taken from the input and not from the projection result, whereas the
                // seven-parameter branch keeps the Z produced by its chain of steps.
                pResultPoint.Z = point_lonlat.Z;
            }
            else if (Setting.Para_Type == Coord_Para_Type.Seven)
            {

                // The order is source ellipsoid to XYZ, then the shift, then back to geodetic on
                // the target ellipsoid, then projection; projecting before the shift would feed
                // planar metres into a geocentric transform.
                GSOGeoTransform.GeodeticToGeocentic(point_lonlat, Setting.SourceTuoQIU_WKT, out pointGeode);
                GSOGeoTransform.TransformBy7Parameters(pointGeode, out pointGeode, Setting.SEVEN_PARA_Src2Target.delta, Setting.SEVEN_PARA_Src2Target.rotate, Setting.SEVEN_PARA_Src2Target.scale);
                GSOGeoTransform.GeocenticToGeodetic(pointGeode, Setting.TargetTuoQIU_WKT, out pointGeode);

                GSOGeoTransform.GeodeticToProjected(pointGeode, Setting.TargetWKT, out pointGeode);

                pResultPoint.X = pointGeode.X;
                pResultPoint.Y = pointGeode.Y;
                pResultPoint.Z = pointGeode.Z;
            }
            else
            {
                GSOGeoTransform.GeodeticToProjected(point_lonlat, Setting.TargetWKT, out pointGeode);
                pResultPoint.X = pointGeode.X;
                pResultPoint.Y = pointGeode.Y;
                pResultPoint.Z = pointGeode.Z;
            }
            return pResultPoint;
        }
        /// <summary>
        /// Same conversion as the overload without parameters, but driven by coordInfo:
        /// Project.Param is the projection WKT, and a shift is applied only when
        /// EllipsoidTransParam.Enabled equals 1. When it is enabled but Type is neither FourParam
        /// nor SevenParam, the method returns the default-constructed point unchanged.
        /// </summary>
        public static GSOPoint3d Local2LonLat(GSOPoint3d point_local, CoordinateInfo coordInfo)
        {
            GSOPoint3d pResultPoint = new GSOPoint3d();
            GSOPoint3d pointGeode = new GSOPoint3d();
            GSOPoint2d TempPoint = new GSOPoint2d();
            if (coordInfo.EllipsoidTransParam.Enabled == 1)
            {
                if (coordInfo.EllipsoidTransParam.Type == EllipsoidTransParamType.FourParam)
                {

                    string[] values = coordInfo.EllipsoidTransParam.InversParam.Split(',');

                    pointGeode.Z = point_local.Z;
                    TempPoint.X = point_local.X;
                    TempPoint.Y = point_local.Y;
                    GSOGeoTransform.TransformBy4Parameters(TempPoint, out TempPoint, Convert.ToDouble(values[0]), Convert.ToDouble(values[1]), Convert.ToDouble(values[2]), Convert.ToDouble(values[3]));
                    pointGeode.X = TempPoint.X;
                    pointGeode.Y = TempPoint.Y;
                    GSOGeoTransform.ProjectedToGeodetic(pointGeode, coordInfo.Project.Param, out pointGeode);

                    pResultPoint.X = pointGeode.X;
                    pResultPoint.Y = pointGeode.Y;
                    pResultPoint.Z = pointGeode.Z;
                }
                else if (coordInfo.EllipsoidTransParam.Type == EllipsoidTransParamType.SevenParam )
                {
                    //解析7参数值 

                    string[] values = coordInfo.EllipsoidTransParam.InversParam.Split(',');
                    // The seven values are read by position: entries 0 to 2 are the translation, 3
                    // to 5 the rotation and 6 the scale. For example, "10,20,30,0.1,0.2,0.3,5"
                    // gives a translation of (10,20,30), a rotation of (0.1,0.2,0.3) and a scale
                    // of 5, passed on as given.
                    GSOPoint3d Translation = new GSOPoint3d(Convert.ToDouble(values[0]), Convert.ToDouble(values[1]), Convert.ToDouble(values[2]));
                    GSOPoint3d Rotation = new GSOPoint3d(Convert.ToDouble(values[3]), Convert.ToDouble(values[4]), Convert.ToDouble(values[5]));
                    GSOGeoTransform.ProjectedToGeodetic(point_local, coordInfo.Project.Param, out pointGeode);
                    // The ellipsoids still come from the shared WeiDiHelper configuration and not
                    // from coordInfo, so that configuration must be loaded even when a
                    // CoordinateInfo is supplied.
                    GSOGeoTransform.GeodeticToGeocentic(pointGeode, WeiDiHelper.CoordConfigData.TargetTuoQIU_WKT, out pointGeode);//先转成XYZ
                    GSOGeoTransform.TransformBy7Parameters(pointGeode, out pointGeode, Translation, Rotation, Convert.ToDouble(values[6]));//再7参数转换
                    GSOGeoTransform.GeocenticToGeodetic(pointGeode, WeiDiHelper.CoordConfigData.SourceTuoQIU_WKT, out pointGeode);//转回到经纬高

                    pResultPoint.X = pointGeode.X;
                    pResultPoint.Y = pointGeode.Y;
                    pResultPoint.Z = pointGeode.Z;
                }

            }
            else
            {
                GSOGeoTransform.ProjectedToGeodetic(point_local, coordInfo.Project.Param, out pointGeode);
                pResultPoint.X = pointGeode.X;
                pResultPoint.Y = pointGeode.Y;
                pResultPoint.Z = pointGeode.Z;
            }
            return pResultPoint;
        }
        /// <summary>
        /// Inverse of the CoordinateInfo overload of Local2LonLat; this direction takes the shift
        /// from the typed Param4 and Param7 objects, while the reverse direction parses the
        /// InversParam string.
        /// </summary>
        public static GSOPoint3d LonLat2Local(GSOPoint3d point_lonlat, CoordinateInfo coordInfo)
        {
            GSOPoint3d pResultPoint = new GSOPoint3d();
            GSOPoint3d pointGeode = new GSOPoint3d();
            GSOPoint2d TempPoint = new GSOPoint2d();
            if (coordInfo.EllipsoidTransParam.Enabled == 1)
            {
                //二维变换
                if (coordInfo.EllipsoidTransParam.Type == EllipsoidTransParamType.FourParam)
                {

                    string[] values = coordInfo.EllipsoidTransParam.Param.Split(',');

                    GSOGeoTransform.GeodeticToProjected(point_lonlat, coordInfo.Project.Param, out pointGeode);
                    TempPoint.X = pointGeode.X;
                    TempPoint.Y = pointGeode.Y;
                    GSOGeoTransform.TransformBy4Parameters(TempPoint, out TempPoint,
                        coordInfo.EllipsoidTransParam.Param4.deltaX,
                        coordInfo.EllipsoidTransParam.Param4.deltaY,
                        coordInfo.EllipsoidTransParam.Param4.rotate,
                        coordInfo.EllipsoidTransParam.Param4.scale);

                    pResultPoint.X = TempPoint.X;
                    pResultPoint.Y = TempPoint.Y;
                    // As in the overload without parameters, height is carried over from the
                    // input.
                    pResultPoint.Z = point_lonlat.Z;
                }//空间变换
                else if (coordInfo.EllipsoidTransParam.Type == EllipsoidTransParamType.SevenParam)
                {
                    GSOGeoTransform.GeodeticToGeocentic(point_lonlat, WeiDiHelper.CoordConfigData.SourceTuoQIU_WKT, out pointGeode);//先转成XYZ
                    GSOGeoTransform.TransformBy7Parameters(pointGeode, out pointGeode,
                            coordInfo.EllipsoidTransParam.Param7.delta,
                            coordInfo.EllipsoidTransParam.Param7.rotate,
                            coordInfo.EllipsoidTransParam.Param7.scale);//再7参数转换
                    GSOGeoTransform.GeocenticToGeodetic(pointGeode, WeiDiHelper.CoordConfigData.TargetTuoQIU_WKT, out pointGeode);
                    // Projection runs last, once the point is back in geodetic form on the target
                    // ellipsoid.
                    GSOGeoTransform.GeodeticToProjected(pointGeode, coordInfo.Project.Param, out pointGeode);

                    pResultPoint.X = pointGeode.X;
                    pResultPoint.Y = pointGeode.Y;
                    pResultPoint.Z = pointGeode.Z;
                }
            }
            else
            {
                GSOGeoTransform.GeodeticToProjected(point_lonlat, coordInfo.Project.Param, out pointGeode);
                pResultPoint.X = pointGeode.X;
                pResultPoint.Y = pointGeode.Y;
                pResultPoint.Z = pointGeode.Z;
            }
            return pResultPoint;
        }
    }
    #endregion
}
