/*
 * Adds a single model file at the ground point below the camera's longitude and latitude. Run
 * shows a file dialog and builds either a static model feature or, for .fbx files, a skeleton
 * animation feature. It passes the feature to Unity.ShowAddFeatureDlg, saves the globe's
 * DestLayerFeatureAdd layer, flies to the result and makes that layer visible. drawMarkerByPoint
 * builds the same kind of static model, using the path kept in modelPath, at a picked marker's
 * position.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("添加模型", "添加模型")]
    class OnAddModelCtrlAction : _CtrlAction
    {
        string modelPath = "";
        public override void Run(params object[] data)
        {
            // Reset on every run, so a cancelled file dialog leaves no earlier path for
            // drawMarkerByPoint to reuse.
            modelPath = "";

            OpenFileDialog openfiledlg = new OpenFileDialog();
            openfiledlg.Filter = "模型(*.obj,*.3ds,*.skp,*.gcm,*.glb,*.tbm,*.fbx)|*.obj;*.3ds;*.skp;*.gcm;*.glb;*.tbm;*.fbx";
            // A non-empty args string from the control call replaces the default filter entirely.
            if (!string.IsNullOrEmpty(this.ControlCall.args))
            {
                openfiledlg.Filter = this.ControlCall.args;
            }
            openfiledlg.Multiselect = false;
            if (openfiledlg.ShowDialog() == DialogResult.OK)
            {
                modelPath = openfiledlg.FileName;

                GSOPoint3d position = new GSOPoint3d();
                position.X = Globe.Globe.CameraState.Longitude;
                position.Y = Globe.Globe.CameraState.Latitude;
                // Height relative to the ground under the camera; 0 places the model on the surface.
                position.Z = 0;
                // ToLower makes the extension test case-insensitive, so .FBX also takes the
                // skeleton animation branch.
                if (!modelPath.ToLower().EndsWith(".fbx"))
                {
                    GSOFeature feature = new GSOFeature();
                    GSOGeoModel entity = new GSOGeoModel();
                    entity.FilePath = modelPath;
                    entity.Position = position;
                    entity.Align = EnumEntityAlign.SCE_ALIGN_LOWEST;
                    entity.AltitudeMode = EnumAltitudeMode.AT_RELATIVE_TOGROUND;
                    // The static model is loaded before its bounding box is read for FlyToBox; the
                    // fbx branch never calls Load and flies to the feature instead.
                    entity.Load();
                    feature.Geometry = entity;
                    feature.Name = "我的模型";

                    Unity.ShowAddFeatureDlg(feature, this.Globe, true,null,true);
                    Globe.Globe.DestLayerFeatureAdd.Save();
                    Globe.Globe.FlyToBox(feature.Geometry.GeoBBox);
                }
                else
                {
                    GSOGeoSkeletonAnimation entity = new GSOGeoSkeletonAnimation();
                    entity.AltitudeMode = EnumAltitudeMode.AT_RELATIVE_TOGROUND;
                    entity.SetPosition(position.X, position.Y, position.Z);
                    entity.FilePath = modelPath;
                    GSOFeature feature = new GSOFeature();
                    feature.Geometry = entity;
                    feature.Name = "我的模型";
                    Unity.ShowAddFeatureDlg(feature, this.Globe, true, null, true);
                    Globe.Globe.DestLayerFeatureAdd.Save();
                    Globe.Globe.FlyToFeature(feature);
                }

                // The destination layer is made visible after the add, so the new model shows even
                // if the layer was hidden.
                if (!Globe.Globe.DestLayerFeatureAdd.Visible)
                    Globe.Globe.DestLayerFeatureAdd.Visible = true;
            }
        }

        private void drawMarkerByPoint(MouseActionEventArgs args)
        {
            // The mouse action is cleared before the model is built; args.Feature.Geometry is cast
            // to GSOGeoMarker, and that marker's Position becomes the model's position.
            MouseActionType.ActionType.ClearKeyAndAction();

            GSOPoint3d pt;
            pt = new GSOPoint3d();
            pt = (args.Feature.Geometry as GSOGeoMarker).Position;

            GSOFeature feat = new GSOFeature();
            GSOGeoModel entity = new GSOGeoModel();
            entity.FilePath = modelPath;
            ((GSOGeoEntity)entity).Position = pt;
            ((GSOGeometry)entity).AltitudeMode = EnumAltitudeMode.AT_RELATIVE_TOGROUND;
            feat.Geometry = entity;
            feat.Name = "我的模型";
            Unity.ShowAddFeatureDlg(feat, this.Globe, true, null, true);
        }
    }

}
