/*
 * Draws a water surface through globe events. Run sets a cursor action, keeps its key and hooks
 * three globe events. Each handler checks that the current key still matches, so none of them act
 * after another action takes over. An added polygon is named, set to absolute altitude and kept in
 * featureWater. A left double-click then passes it to Unity's node and drawEnd steps.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 水面标绘
    /// </summary>
    [ActionAttr("标绘-水面", "未实现")]
    public class OnDrawWaterCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Key returned by SetAction; compared with CurrentKey to tell whether this action is still
        /// active.
        /// </summary>
        string actionKey = string.Empty;
        GSOFeature featureWater = null;

        public override void Run(params object[] data)
        {
            actionKey = MouseActionType.ActionType.SetAction(EnumAction3D.Cursor, "",null);
            // Removing before adding keeps a single subscription per event when Run is called
            // again.
            Globe.MouseDoubleClick -= GlobeOnMouseDoubleClick;
            Globe.MouseClick -= Globe_MouseClick;
            Globe.DrawAddFeatureEvent -= GlobeOnDrawAddFeatureEvent;
            Globe.MouseDoubleClick += GlobeOnMouseDoubleClick;
            Globe.MouseClick += Globe_MouseClick;
            Globe.DrawAddFeatureEvent += GlobeOnDrawAddFeatureEvent;

            Globe.Refresh();
        }

        private void drawEnd(MouseActionEventArgs e)
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            Unity.createNodeByFeature(e.Feature, true);
            Unity.feature_drawAdd = e.Feature;
            Unity.drawEnd(null, false, null);
        }

        private void Globe_MouseClick(object sender, MouseEventArgs e)
        {
            if (MouseActionType.ActionType.CurrentKey.Equals(actionKey))
            {
                // A hit above the terrain sets the stored polygon to absolute altitude; a hit at Z
                // 120 over terrain 100 does this, while one at exactly 100 does not.
                Globe.Globe.HitTest(e.X, e.Y, out GSOLayer layer, out GSOPoint3d point, true, false, 0);
                double terrainZ = Globe.Globe.GetTerrainZ(point.X, point.Y);
                if (point.Z > terrainZ)
                {
                    if (featureWater != null)
                    {
                        featureWater.Geometry.AltitudeMode = EnumAltitudeMode.ABSOLUTE;
                    }
                }
            }
        }

        private void GlobeOnDrawAddFeatureEvent(object sender, DrawAddFeatureEventArgs e)
        {
            if (MouseActionType.ActionType.CurrentKey.Equals(actionKey))
            {
                if (e.Layer != null)
                {
                    if (e.Feature != null)
                    {
                        if (e.Feature.Geometry.Type == EnumGeoType.POLYGON)
                        {
                            e.Feature.Geometry.AltitudeMode = EnumAltitudeMode.ABSOLUTE;
                            e.Feature.Name = "水面";
                            featureWater = e.Feature;
                        }
                    }
                }
            }
        }

        private void GlobeOnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (MouseActionType.ActionType.CurrentKey.Equals(actionKey))
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Passes whichever polygon was stored last, which is null if none has been
                    // added since the object was created.
                    Unity.createNodeByFeature(featureWater, true);
                    Unity.feature_drawAdd = featureWater;
                    Unity.drawEnd(featureWater, false, null);
                }
            }
        }
    }
}
