/*
 * Converts single points between geographic and projected coordinates for a CoordinateEntity,
 * optionally applying a datum shift on the way. LatLong2Prj and Prj2LatLong both take a Proj4
 * string from the entity and choose one of three paths by param_type. The first is a direct
 * projection when no usable shift parameters are set. The second is a planar four-parameter
 * transform on the projected side, and the third is a seven-parameter transform on geocentric
 * coordinates. The forward direction applies InverseParam4/InverseParam7 and the reverse direction
 * applies Param4/Param7, while Latlon_2_XYZ and XYZ_2_Latlon call GSOProjectManager directly with
 * project ID -1.
 */
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System;


namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// 坐标转换
    /// </summary>
    public class CoordTransformation
    {

        /// <summary>
        /// 地理坐标系转换到投影坐标系
        /// </summary>
        /// <param name="coordinateEntity"></param>
        /// <param name="latlongPnt"></param>
        /// <param name="XYZPnt"></param>
        /// <returns></returns>
        public static bool LatLong2Prj(CoordinateSystem.CoordinateEntity coordinateEntity, GSOPoint3d latlongPnt, out GSOPoint3d XYZPnt)
        {
            // The out point is assigned first so that it holds a default value when the entity is
            // null and false is returned.
            XYZPnt = new GSOPoint3d();
            if (coordinateEntity != null)
            {

                // The same Proj4 string is passed to every GSOGeoTransform call below, including
                // the geocentric round trip in the seven-parameter branch.
                string strProj = coordinateEntity.toCoordinateInfo().Project.Proj4.Proj4Str;

                // The test below falls back to a plain projection when param_type is Empty, when
                // param_enabled is 0, or when the chosen parameter set has zero offsets. Only
                // deltaX/deltaY are checked for four parameters and only delta and rotate for
                // seven, so a set with zero offsets but another scale still counts as empty. The
                // zero test reads Param4 and Param7, whereas the branches below apply the inverse
                // sets.
                var type = coordinateEntity.param_type;
                /////转换参数为零时（未知北京54坐标系）
                if (type == CoordinateSystem.EllipsoidTransParamType.Empty || coordinateEntity.param_enabled == 0 ||
                    (coordinateEntity.Param4.deltaX == 0 && coordinateEntity.Param4.deltaY == 0 && type == CoordinateSystem.EllipsoidTransParamType.FourParam) ||
                    (coordinateEntity.Param7.delta.IsZero() && coordinateEntity.Param7.rotate.IsZero() && type == CoordinateSystem.EllipsoidTransParamType.SevenParam))
                {
                    // With no shift the geographic point is projected directly; its Z is set from
                    // the input after the branches.
                    GSOGeoTransform.GeodeticToProjected(latlongPnt, strProj, out XYZPnt);
                }
                else if (type == CoordinateSystem.EllipsoidTransParamType.FourParam)
                {
                    GSOPoint2d temp = new GSOPoint2d();
                    GSOPoint3d ttemp = new GSOPoint3d();
                    // Four parameters act on planar coordinates, so the point is projected first
                    // and then shifted by InverseParam4's offsets, rotation and scale.
                    GSOGeoTransform.GeodeticToProjected(latlongPnt, strProj, out ttemp);
                    GSOGeoTransform.TransformBy4Parameters(new GSOPoint2d(ttemp.X, ttemp.Y), out temp,
                                                           coordinateEntity.InverseParam4.deltaX,
                                                           coordinateEntity.InverseParam4.deltaY,
                                                           coordinateEntity.InverseParam4.rotate,
                                                           coordinateEntity.InverseParam4.scale);
                    // The planar transform yields only X and Y, so the input elevation is put back
                    // as Z.
                    XYZPnt = new GSOPoint3d(temp.X, temp.Y, latlongPnt.Z);
                }
                else if (type == CoordinateSystem.EllipsoidTransParamType.SevenParam)
                {
                    GSOPoint3d tmpGeoPnt_1 = new GSOPoint3d();
                    GSOPoint3d tmpGeoPnt_2 = new GSOPoint3d();
                    GSOPoint3d tmpGeoPnt_3 = new GSOPoint3d();
                    // Seven parameters act on earth-centred XYZ, so the point goes from geodetic
                    // to geocentric, through InverseParam7, back to geodetic, and only then is
                    // projected.
                    GSOGeoTransform.GeodeticToGeocentic(latlongPnt, strProj, out tmpGeoPnt_1);
                    GSOGeoTransform.TransformBy7Parameters(tmpGeoPnt_1, out tmpGeoPnt_2,
                                                           coordinateEntity.InverseParam7.delta, coordinateEntity.InverseParam7.rotate,
                                                           coordinateEntity.InverseParam7.scale);
                    GSOGeoTransform.GeocenticToGeodetic(tmpGeoPnt_2, strProj, out tmpGeoPnt_3);
                    GSOGeoTransform.GeodeticToProjected(tmpGeoPnt_3, strProj, out XYZPnt);
                }
                // All branches end here, so the projected point carries the caller's Z whatever
                // the library calls wrote into it.
                if (XYZPnt.Z != latlongPnt.Z)
                {
                    XYZPnt.Z = latlongPnt.Z;
                }
                // True is returned for any non-null entity, whichever branch ran.
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 投影坐标系转换到地理坐标系
        /// </summary>
        /// <param name="coordinateEntity"></param>
        /// <param name="XYZPnt"></param>
        /// <param name="latlongPnt"></param>
        /// <returns></returns>
        public static bool Prj2LatLong(CoordinateSystem.CoordinateEntity coordinateEntity, GSOPoint3d XYZPnt, out GSOPoint3d latlongPnt)
        {
            // Defaulted first so the out point is defined when false is returned for a null
            // entity.
            latlongPnt = new GSOPoint3d();
            if (coordinateEntity != null)
            {
                string strProj = coordinateEntity.toCoordinateInfo().Project.Proj4.Proj4Str;

                // Same fallback test as in LatLong2Prj, except that the seven-parameter zero check
                // compares delta and rotate with new GSOPoint3d(0, 0, 0) instead of calling
                // IsZero.
                var type = coordinateEntity.param_type;
                /////转换参数为零时（未知北京54坐标系）
                if (type == CoordinateSystem.EllipsoidTransParamType.Empty || coordinateEntity.param_enabled == 0 ||
                    (coordinateEntity.Param4.deltaX == 0 && coordinateEntity.Param4.deltaY == 0 && type == CoordinateSystem.EllipsoidTransParamType.FourParam) ||
                    (coordinateEntity.Param7.delta == new GSOPoint3d(0, 0, 0) && coordinateEntity.Param7.rotate == new GSOPoint3d(0, 0, 0)
                    && type == CoordinateSystem.EllipsoidTransParamType.SevenParam))
                {
                    // In this direct branch Z is whatever ProjectedToGeodetic writes; unlike
                    // LatLong2Prj there is no final Z reset here.
                    GSOGeoTransform.ProjectedToGeodetic(XYZPnt, strProj, out latlongPnt);
                }
                else if (type == CoordinateSystem.EllipsoidTransParamType.FourParam)
                {
                    GSOPoint2d temp = new GSOPoint2d();
                    GSOPoint3d ttemp = new GSOPoint3d();
                    // Mirrors the forward order of project-then-InverseParam4: the planar shift
                    // with Param4 comes first, and the shifted point is unprojected afterwards.
                    GSOGeoTransform.TransformBy4Parameters(new GSOPoint2d(XYZPnt.X, XYZPnt.Y), out temp,
                                                           coordinateEntity.Param4.deltaX, coordinateEntity.Param4.deltaY,
                                                           coordinateEntity.Param4.rotate, coordinateEntity.Param4.scale);
                    GSOGeoTransform.ProjectedToGeodetic(new GSOPoint3d(temp.X, temp.Y, XYZPnt.Z), strProj, out ttemp);
                    // Only longitude and latitude are kept from the unprojected point, and the
                    // input Z is put back.
                    latlongPnt = new GSOPoint3d(ttemp.X, ttemp.Y, XYZPnt.Z);
                }
                else if (type == CoordinateSystem.EllipsoidTransParamType.SevenParam)
                {
                    GSOPoint3d tmpGeoPnt_1 = new GSOPoint3d();
                    GSOPoint3d tmpGeoPnt_2 = new GSOPoint3d();
                    GSOPoint3d tmpGeoPnt_3 = new GSOPoint3d();
                    // Unproject, convert to geocentric, apply Param7, then return to geodetic: the
                    // forward seven-parameter chain run backwards with the non-inverse set.
                    GSOGeoTransform.ProjectedToGeodetic(XYZPnt, strProj, out tmpGeoPnt_1);
                    GSOGeoTransform.GeodeticToGeocentic(tmpGeoPnt_1, strProj, out tmpGeoPnt_2);
                    GSOGeoTransform.TransformBy7Parameters(tmpGeoPnt_2, out tmpGeoPnt_3,
                                                           coordinateEntity.Param7.delta, coordinateEntity.Param7.rotate,
                                                           coordinateEntity.Param7.scale);
                    // As in the forward direction, Z is reset so the seven-parameter result
                    // keeps the caller's elevation rather than the datum-shifted height.
                    GSOGeoTransform.GeocenticToGeodetic(tmpGeoPnt_3, strProj, out latlongPnt);
                    latlongPnt.Z = XYZPnt.Z;
                }
                // As in the forward method, true only signals that a non-null entity was given.
                return true;

            }
            else
            {
                return false;
            }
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
                // Only X and Y reach GSOProjectManager.Forward, with ID -1; the catch rethrows, so
                // any exception still reaches the caller.
                return GSOProjectManager.Forward(deGsoPoint2d, -1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// 将XYZ投影坐标转为 Lonlat坐标
        /// </summary>
        /// <param name="point2d"></param>
        /// <returns></returns>
        public static GSOPoint2d XYZ_2_Latlon(GSOPoint2d point2d)
        {
            try
            {
                // Uses the same project ID -1 as Latlon_2_XYZ here; any exception still reaches
                // the caller.
                return GSOProjectManager.Inverse(point2d, -1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
