/*
 * Converts between projected and longitude/latitude coordinates through GSOProjectManager,
 * identifying each projection by an integer ID. A projection given as an EPSG code or an ESRI .prj
 * file is first turned into a Proj4 string. getProjectID registers each distinct string once with
 * GSOProjectManager.AddProject and serves its ID from a static dictionary for the rest of the
 * process. Calls without a projection pass ID -1. The conversion methods catch any exception and
 * return the point (0, 0), whereas getProjectIDByPrj and getProjectID let exceptions through.
 */
using GeoScene.Data;
using System;
using System.Collections.Generic;


namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// 通用处理工具类
    /// 投影坐标与经纬度坐标转换
    /// </summary>
    public class UtilityBuilder
    {
        /// <summary>
        /// 放投影Dic的类变量
        /// </summary>
        private static Dictionary<string, int> dicPorject = new Dictionary<string, int>();

        /// <summary>
        /// 将XYZ投影坐标转为 Lonlat坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="prjFilePath"></param>
        /// <returns></returns>
        public static GSOPoint2d XYZ_2_Latlon(double x, double y, string prjFilePath)
        {
            try
            {
                int project = -1;
                // A null or empty path leaves the ID at -1, the same value used by the
                // Latlon_2_XYZ overloads that take no file.
                if (!string.IsNullOrEmpty(prjFilePath))
                {
                    string proj4 = GeoScene.Engine.GSODataEngineUtility.ConvertEsriPrjFileToProj4(prjFilePath);

                    project = getProjectID(proj4);
                }
                GSOPoint2d deGsoPoint2d = new GSOPoint2d(x, y);
                // Any failure along the way, such as converting the .prj file, yields (0, 0) from
                // the catch.
                return GSOProjectManager.Inverse(deGsoPoint2d, project);
            }
            catch (Exception)
            {
                return new GSOPoint2d(0, 0);
            }
        }
        /// <summary>
        /// 投影坐标到经纬度坐标转换
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="epsg"></param>
        /// <returns></returns>
        public static GSOPoint2d XYZ_2_Latlon(double x, double y, int epsg)
        {
            try
            {
                string proj4 = GeoScene.Engine.GSODataEngineUtility.ConvertEPSGToProj4(epsg);
                int project = getProjectID(proj4);

                GSOPoint2d deGsoPoint2d = new GSOPoint2d(x, y);
                return GSOProjectManager.Inverse(deGsoPoint2d, project);
            }
            catch (Exception)
            {
                return new GSOPoint2d(0, 0);
            }
        }

        /// <summary>
        /// proj4解析到ToX中的Project后返回projectID
        /// </summary>
        /// <param name="esriPrjFilePath"></param>
        /// <returns></returns>
        public static int getProjectIDByPrj(string esriPrjFilePath)
        {
            string proj4 = GeoScene.Engine.GSODataEngineUtility.ConvertEsriPrjFileToProj4(esriPrjFilePath);
            return getProjectID(proj4);
        }

        public static int getProjectID(string proj4)
        {
            int project = -1;
            // Keyed by the exact Proj4 text, so two strings that describe one projection with
            // different spacing or order register two IDs; a null proj4 throws from ContainsKey.
            if (dicPorject.ContainsKey(proj4))
            {
                project = dicPorject[proj4];
            }
            else
            {
                project = GSOProjectManager.AddProject(proj4);
                // The ID is cached only after AddProject returns, so a registration that throws is
                // tried again on the next call with that string.
                dicPorject.Add(proj4, project);
            }
            return project;
        }
        /// <summary>
        /// 将经纬度转为XYZ坐标
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <returns></returns>
        public static GSOPoint2d Latlon_2_XYZ(double lon, double lat)
        {
            // Goes through the point overload with Z set to 0, which projects with ID -1.
            return Latlon_2_XYZ(new GSOPoint3d(lon, lat, 0));
        }
        /// <summary>
        /// 将经纬度转为XYZ坐标
        /// </summary>
        /// <param name="point2d"></param>
        /// <returns></returns>
        public static GSOPoint2d Latlon_2_XYZ(GSOPoint3d point2d)
        {
            try
            {
                GSOPoint2d deGsoPoint2d = new GSOPoint2d(point2d.X, point2d.Y);
                return GSOProjectManager.Forward(deGsoPoint2d, -1);
            }
            catch (Exception)
            {
                return new GSOPoint2d(0, 0);
            }
        }

        public static GSOPoint2d Latlon_2_XYZ(GSOPoint3d point2d, string prjFilePath)
        {
            // Z is dropped, and the .prj path overload does the work.
            return Latlon_2_XYZ(point2d.X, point2d.Y, prjFilePath);
        }

        /// <summary>
        /// 经纬度坐标到投影坐标转换
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="prjFilePath">自定义坐标系需要（不是Proj4）</param>
        /// <returns></returns>
        public static GSOPoint2d Latlon_2_XYZ(double lon, double lat, string prjFilePath)
        {
            try
            {
                // Unlike XYZ_2_Latlon, there is no empty-path check here, so a null or empty path
                // goes straight to the converter; if that throws, the result is (0, 0).
                string proj4 = GeoScene.Engine.GSODataEngineUtility.ConvertEsriPrjFileToProj4(prjFilePath);
                int project = getProjectID(proj4);

                return Latlon_2_XYZ(lon, lat, project);
            }
            catch (Exception)
            {
                return new GSOPoint2d(0, 0);
            }
        }
        /// <summary>
        /// 经纬度坐标到投影坐标转换
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="projectID">projectID</param>
        /// <returns></returns>
        public static GSOPoint2d Latlon_2_XYZ(double lon, double lat, int projectID)
        {
            try
            {
                GSOPoint2d deGsoPoint2d = new GSOPoint2d(lon, lat);
                // Longitude goes into X and latitude into Y before the forward projection with the
                // given ID.
                return GSOProjectManager.Forward(deGsoPoint2d, projectID);
            }
            catch (Exception)
            {
                return new GSOPoint2d(0, 0);
            }
        }
    }
}
