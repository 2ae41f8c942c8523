/*
 * Lets the user draw a textured shape on the globe in one of three styles: flat polygon, facade
 * wall (extruded polyline) or solid (extruded polygon with a top). Init picks the drawing action
 * and subscribes to globe events. DrawAddFeatureEvent records the feature being drawn, and each
 * edit event restyles it from the texture and height properties. A double click hands a clone to a
 * feature-info form, deletes the drawn original and saves the destination layer, and Dispose
 * clears the action and unsubscribes. The handlers act only while the current mouse action key
 * matches the key Init obtained.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature
{
    /// <summary>
    /// 绘制材质多边形
    /// </summary>
    internal class PaintTexturePolygon
    {
        /// <summary>
        /// Key returned by SetAction in Init; each handler compares it with the current mouse
        /// action key, so events raised while another tool is active are ignored.
        /// </summary>
        string actionKey = string.Empty;
        /// <summary>
        /// 绘制类型
        /// </summary>
        EnumPaintType paintType;

        /// <summary>
        /// Texture for the flat surface, the facade wall or the sides of the solid; when empty,
        /// that surface gets a white fill instead.
        /// </summary>
        public string texturePath { get; set; } = string.Empty;

        /// <summary>
        /// Texture for the top face of the solid style only; when empty, the top gets a white fill.
        /// </summary>
        public string topTexturePath { get; set; } = string.Empty;

        /// <summary>
        /// Horizontal tile size, passed as USize with real-size sizing and cast to float; the
        /// vertical size below is used the same way.
        /// </summary>
        public double textureHDistance { get; set; } = 2;

        public double textureVDistance { get; set; } = 2;

        /// <summary>
        /// Tile sizes for the top face of the solid style, applied like the side tile sizes.
        /// </summary>
        public double topTextureHDistance { get; set; } = 2;

        public double topTextureVDistance { get; set; } = 2;

        /// <summary>
        /// Extrusion height, applied as an absolute height by the facade and solid styles; the flat
        /// style does not use it.
        /// </summary>
        public double facadeHeight { get; set; } = 2;

        /// <summary>
        /// 名称
        /// </summary>
        public string featureName { get; set; } = "未命名";

        /// <summary>
        /// 当前绘制几何
        /// </summary>
        GSOFeature currentFeature;

        /// <summary>
        /// 场景控件
        /// </summary>
        GSOGlobeControl globe { get => GarneVex.Instance.MainForm.GlobeControl; }


        /// <summary>
        /// 绘制模式
        /// </summary>
        public double altitudeMode { get; set; }

        /// <summary>
        /// Must run before drawing starts and be paired with Dispose, which removes the three
        /// handlers added here.
        /// </summary>
        public void Init(EnumPaintType type)
        {
            paintType = type;
            // The facade geometry is later read as a polyline, so it uses the simple polygon
            // action; the flat and solid styles use the texture polygon action.
            EnumAction3D eum = type == EnumPaintType.PaintFacade ? EnumAction3D.SimplePaintPolygon : EnumAction3D.TexturePaintPolygon;
            actionKey = MouseActionType.ActionType.SetAction(eum);
            globe.DrawAddFeatureEvent += Globe_DrawAddFeatureEvent;
            globe.MouseDoubleClick += Globe_MouseDoubleClick;
            globe.ObjectEditEvent += Globe_ObjectEditEvent;
        }

        private void Globe_ObjectEditEvent(object sender, ObjectEditEventArgs e)
        {
            if (MouseActionType.ActionType.CurrentKey.Equals(actionKey))
            {
                // Any nonzero value is normalized to 2, so only 0 or 2 is later cast to
                // EnumAltitudeMode; only the flat style reads this value.
                altitudeMode = altitudeMode == 0 ? 0 : 2;
                // The style is rebuilt on every edit event, so property changes made during
                // drawing appear at the next edit.
                switch (paintType)
                {
                    case EnumPaintType.PaintPlane://平面方式
                        SetPlaneStyle();
                        break;
                    case EnumPaintType.PaintFacade://绘制立面
                        SetFacadeStyle();
                        break;
                    case EnumPaintType.PaintSpace://绘制立体
                        SetSpatialStyle();
                        break;
                }
            }
        }
        #region   设置样式     
        /// <summary>
        /// 平面方式
        /// </summary>
        private void SetPlaneStyle()
        {
            // Relies on DrawAddFeatureEvent having already set currentFeature, and expects its
            // geometry to be a polygon.
            GSOGeoPolygon3D polygon = currentFeature.Geometry as GSOGeoPolygon3D;
            GSOSimplePolygonStyle3D polygonStyle = new GSOSimplePolygonStyle3D();
            GSOTextureParam textureParam = new GSOTextureParam();
            if (!string.IsNullOrEmpty(texturePath))
            {
                textureParam.TexturePath = texturePath;
            }
            else
            {
                // The white fill applies only when no texture is given; the texture parameters
                // below are set in both cases.
                polygonStyle.FillColor = Color.White;
            }
            // With real-size sizing, one texture tile covers USize by VSize on the surface (2 by 2
            // with the defaults) and starts at offset 0,0.
            textureParam.USizeType = EnumTexSizeType.RealSize;
            textureParam.VSizeType = EnumTexSizeType.RealSize;
            textureParam.USize = (float)textureHDistance;
            textureParam.VSize = (float)textureVDistance;
            textureParam.StartU = 0;
            textureParam.StartV = 0;
            polygonStyle.OutLineVisible = false;
            polygonStyle.TextureParam = textureParam;
            polygon.Style = polygonStyle;
            polygon.AltitudeMode = (EnumAltitudeMode)altitudeMode;
        }

        /// <summary>
        /// 立面方式
        /// </summary>
        private void SetFacadeStyle()
        {
            // The facade is the drawn polyline extruded upward into a wall.
            GSOGeoPolyline3D polyline = currentFeature.Geometry as GSOGeoPolyline3D;
            GSOSimpleLineStyle3D lineStyle = new GSOSimpleLineStyle3D();
            GSOSimplePolygonStyle3D polygonStyle = new GSOSimplePolygonStyle3D();
            GSOExtrudeStyle extrudeStyle = new GSOExtrudeStyle();
            GSOTextureParam textureParam = new GSOTextureParam();
            extrudeStyle.ExtrudeValue = facadeHeight;
            extrudeStyle.ExtrudeType = EnumExtrudeType.AbsoluteHeight;
            // Only the body is shown, so the wall has no caps at either end.
            extrudeStyle.HeadPartVisible = false;
            extrudeStyle.TailPartVisible = false;
            extrudeStyle.BodyPartVisible = true;
            if (!string.IsNullOrEmpty(texturePath))
            {
                textureParam.TexturePath = texturePath;
            }
            else
            {
                polygonStyle.FillColor = Color.White;
            }
            textureParam.USizeType = EnumTexSizeType.RealSize;
            textureParam.VSizeType = EnumTexSizeType.RealSize;
            textureParam.USize = (float)textureHDistance;
            textureParam.VSize = (float)textureVDistance;
            textureParam.StartU = 0;
            textureParam.StartV = 0;
            polygonStyle.OutLineVisible = false;
            polygonStyle.TextureParam = textureParam;
            extrudeStyle.BodyStyle = polygonStyle;
            polyline.ExtrudeStyle = extrudeStyle;
            // The facade and solid styles always clamp to the ground, unlike the flat style, which
            // uses altitudeMode.
            polyline.AltitudeMode = EnumAltitudeMode.ClampToGround;
        }
        /// <summary>
        /// 立体方式
        /// </summary>
        private void SetSpatialStyle()
        {
            GSOGeoPolygon3D polygon = currentFeature.Geometry as GSOGeoPolygon3D;
            GSOExtrudeStyle extrudeStyle = new GSOExtrudeStyle();
            GSOSimplePolygonStyle3D polygonStyle0 = new GSOSimplePolygonStyle3D();
            GSOTextureParam textureParam0 = new GSOTextureParam();
            extrudeStyle.ExtrudeValue = facadeHeight;
            extrudeStyle.ExtrudeType = EnumExtrudeType.AbsoluteHeight;
            extrudeStyle.HeadPartVisible = false;
            // The tail part is shown and given the top texture, while the head part stays hidden,
            // so the solid shows its walls and one cap.
            extrudeStyle.TailPartVisible = true;
            extrudeStyle.BodyPartVisible = true;
            if (!string.IsNullOrEmpty(texturePath))
            {
                textureParam0.TexturePath = texturePath;
            }
            else
            {
                polygonStyle0.FillColor = Color.White;
            }
            textureParam0.USizeType = EnumTexSizeType.RealSize;
            textureParam0.VSizeType = EnumTexSizeType.RealSize;
            textureParam0.USize = (float)textureHDistance;
            textureParam0.VSize = (float)textureVDistance;
            textureParam0.StartU = 0;
            textureParam0.StartV = 0;
            polygonStyle0.OutLineVisible = false;
            polygonStyle0.TextureParam = textureParam0;
            extrudeStyle.BodyStyle = polygonStyle0;
            // A separate style and texture parameter build the cap, so the top can have its own
            // texture and tile sizes.
            GSOSimplePolygonStyle3D polygonStyle01 = new GSOSimplePolygonStyle3D();
            GSOTextureParam textureParam01 = new GSOTextureParam();
            if (!string.IsNullOrEmpty(topTexturePath))
            {
                textureParam01.TexturePath = topTexturePath;
            }
            else
            {
                polygonStyle01.FillColor = Color.White;
            }
            textureParam01.USizeType = EnumTexSizeType.RealSize;
            textureParam01.VSizeType = EnumTexSizeType.RealSize;
            textureParam01.USize = (float)topTextureHDistance;
            textureParam01.VSize = (float)topTextureVDistance;
            textureParam01.StartU = 0;
            textureParam01.StartV = 0;
            polygonStyle01.OutLineVisible = false;
            polygonStyle01.TextureParam = textureParam01;
            extrudeStyle.TailStyle = polygonStyle01;
            polygon.ExtrudeStyle = extrudeStyle;
            polygon.AltitudeMode = EnumAltitudeMode.ClampToGround;
        }

        #endregion


        /// <summary>
        /// 双击完成绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Globe_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Drawing ends on a double click only while this tool's action is active.
            if (MouseActionType.ActionType.CurrentKey.Equals(actionKey))
            {

                currentFeature.Name = featureName;
                // The clone is taken before Delete, so the info form gets an intact copy while the
                // drawn original is removed.
                Unity.drawEndWithFeatureInfoForm(currentFeature.Clone());
                currentFeature.Delete();
                // Saves the destination layer under its current name, writing the layer as it
                // stands after the deletion.
                globe.Globe.DestLayerFeatureAdd.SaveAs(globe.Globe.DestLayerFeatureAdd.Name);
            }
        }

        private void Globe_DrawAddFeatureEvent(object sender, DrawAddFeatureEventArgs e)
        {
            // Keeps the most recently drawn feature; the style methods and the double-click
            // handler both work on it.
            currentFeature = e.Feature;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Sets the globe action to none before unsubscribing, so no drawing action stays
            // active after release.
            globe.Globe.Action = EnumAction3D.None;
            globe.DrawAddFeatureEvent -= Globe_DrawAddFeatureEvent;
            globe.MouseDoubleClick -= Globe_MouseDoubleClick;
            globe.ObjectEditEvent -= Globe_ObjectEditEvent;
        }


    }
}
