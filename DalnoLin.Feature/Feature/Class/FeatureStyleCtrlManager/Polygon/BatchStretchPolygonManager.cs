/*
 * Applies a polygon template to features of the kind labelled 体, using the same Polygon template
 * type as BatchPolygonManager. Geometry is rebuilt as GSOGeoPolygon3D and attributes are left
 * untouched. The template's texture is copied into the layer folder and shared by all edited
 * features.
 */
using GeoScene.Data;
using System;
using System.Collections.Generic;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.Forms;
using DalnoLin.Feature.UserControl;

namespace DalnoLin.Feature.Class.FeatureStyleCtrlManager.Polygon
{
    public class BatchStretchPolygonManager : BacthManager, IBacthManager
    {
        public override TemplateType TemplateStyleType => TemplateType.Polygon;

        public override string Kind => "体";

        /// <summary>
        /// 转换同类型
        /// </summary>
        /// <param name="featureTemplate"></param>
        public override void ChangeGeometryTypeToThis(FeatureInfo item, FeatureTemplate featureTemplate)
        {
            // Only GeoWater is converted from the existing geometry. Other types keep this
            // default-constructed polygon, which then replaces the feature's geometry.
            var newGeo = new GSOGeoPolygon3D();
            switch (item.Feature.Geometry.Type)
            {
                case EnumGeometryType.GeoWater:
                    newGeo = new GSOGeoPolygon3D((GSOGeoWater)item.Feature.Geometry);
                    break;
            }
            item.Feature.Geometry = newGeo;
        }

        public override void ChangeAttr(FeatureInfo item)
        {
        }



        public override void SaveFeatureGeometryAttFile(string dirPath, List<FeatureInfo> featureInfos, string newBKPath, GSOFeature feature)
        {
            //体类型
            var polygonTexturePath = System.IO.Path.Combine(dirPath, "PolygonTexture");
            if (feature.Geometry.Style is GSOSimplePolygonStyle3D polyStyle)
            {
                // Nothing is copied and no label changes when the template texture path is missing
                // or empty.
                if (!string.IsNullOrEmpty(polyStyle.TextureParam?.TexturePath))
                {
                    //创建路径
                    if (!System.IO.Directory.Exists(polygonTexturePath))
                    {
                        System.IO.Directory.CreateDirectory(polygonTexturePath);
                    }
                    // Keeps the source extension under a new GUID name, so brick.jpg becomes
                    // PolygonTexture/<new GUID>.jpg. File.Copy overwrites any existing target.
                    var newTexture = System.IO.Path.Combine(polygonTexturePath, Guid.NewGuid().ToString() + System.IO.Path.GetExtension(polyStyle.TextureParam.TexturePath));
                    //复制过去
                    System.IO.File.Copy(polyStyle.TextureParam.TexturePath, newTexture, true);
                    //修改路径
                    featureInfos.ForEach(info =>
                    {
                        var infoStyle = (GSOSimplePolygonStyle3D)info.Feature.Geometry.Style;
                        infoStyle.TextureParam.TexturePath = newTexture;
                        if (info.Feature?.Label?.BKImage != null) info.Feature.Label.BKImage = newBKPath;
                    });
                }

            }

        }
    }
}
