/*
 * Wraps one 3D polygon feature of an excavation case as a pit shown on the globe. The feature
 * itself stays hidden as an outline and label, while a separate GSOGeoPit built from its polygon
 * is registered with the globe under a new GUID each time one is created. Pit and PitId track that
 * registration. Per-pit settings live in DigPitSet, stored in the feature's Description as a
 * marker prefix followed by JSON, so they travel with the KML that DigManager saves.
 * DigSet.Checked says whether a pit should exist, and Checked, Recover and PPtVisible add or
 * remove the globe pit to match.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Classes
{
    public class DigPit : IDig
    {
        public DigCase DigCase { get; set; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
        /// <summary>
        /// Same literal as DigManager.DigKey.
        /// </summary>
        public string Key { get { return "dig"; } }
        public GSOFeature Feature { get; set; }
        public GSOGeoPit Pit { get; set; }
        public string PitId { get; set; }
        /// <summary>
        /// Reads and writes only the feature name; SetName also updates the label.
        /// </summary>
        public string Name
        {
            get
            {
                return Feature.Name;
            }
            set
            {
                Feature.Name = value;
            }
        }

        private DigPitSet _digSet;
        /// <summary>
        /// Assigning a whole settings object rewrites the feature Description. Changing a member of
        /// that object does not, which is what UpdateDesc is for.
        /// </summary>
        public DigPitSet DigSet
        {
            get
            {
                return _digSet;
            }
            set
            {
                _digSet = value;
                Feature.Description = DigManager.DigFeatureDescLab + JsonHelp.ObjectToJson(value);
            }
        }
        private GSOGlobeControl _globeCtl { get { return GarneVex.Instance.MainForm.GlobeControl; } }

        /// <summary>
        /// Styles the feature and loads its saved settings from Description, or creates defaults.
        /// When those settings are checked, it adds a globe pit straight away. digCase.DigCaseSet
        /// must be set, because its ExcavationOnTerrain is copied in.
        /// </summary>
        public DigPit(GSOFeature feature, DigCase digCase)
        {
            this.DigCase = digCase;
            Feature = feature;
            Feature.HighLight = false;
            Feature.Visible = false;
            Feature.Label = new GSOLabel();
            Feature.Label.Text = Name;
            Feature.Label.Visible = false;
            Feature.Label.Style = GetLableDefaultStyle();
            Feature.Geometry.AltitudeMode = EnumAltitudeMode.ClampToTerrain;
            Feature.Geometry.Style = GetPologonStyle();
            if (!string.IsNullOrEmpty(Feature.Description))
            {
                if (Feature.Description.StartsWith(DigManager.DigFeatureDescLab))
                {
                    // Every occurrence of the marker is removed, not only the prefix, before the
                    // rest is parsed as DigPitSet.
                    var json = Feature.Description.Replace(DigManager.DigFeatureDescLab, "");
                    _digSet = JsonHelp.JsonToObject<DigPitSet>(json);
                }
            }
            if (_digSet == null)
            {
                // Goes through the property setter, so the defaults are written into Description
                // at once.
                DigSet = new DigPitSet();
            }
            // ExcavationOnTerrain is not serialized, so it always comes from the case and
            // overrides both the default and anything parsed.
            _digSet.ExcavationOnTerrain = digCase.DigCaseSet.ExcavationOnTerrain;
            // Checked defaults to true, so a pit with no saved settings is shown at once.
            if (DigSet.Checked)
            {
                CreatePit();
                _globeCtl.Globe.AddPit(PitId, Pit);
            }

        }

        public GSOLabelStyle GetLableDefaultStyle()
        {
            GSOLabelStyle lableStyle = new GSOLabelStyle();
            lableStyle.TractionLineColor = ColorTranslator.FromHtml("#06B6D4");
            lableStyle.OutlineColor = ColorTranslator.FromHtml("#06B6D4");
            lableStyle.BackBeginColor = ColorTranslator.FromHtml("#CFFAFE");
            lableStyle.BackMidColor = ColorTranslator.FromHtml("#CFFAFE");
            lableStyle.BackEndColor = ColorTranslator.FromHtml("#CFFAFE");
            return lableStyle;
        }
        public GSOSimplePolygonStyle3D GetPologonStyle()
        {
            GSOSimplePolygonStyle3D polygonstyle = new GSOSimplePolygonStyle3D();
            polygonstyle.FillColor = ColorTranslator.FromHtml("#FCD34D");
            GSOSimpleLineStyle3D lineStyle = new GSOSimpleLineStyle3D();
            lineStyle.LineWidth = 8;
            lineStyle.LineColor = ColorTranslator.FromHtml("#F59E0B");
            polygonstyle.OutlineStyle = lineStyle;
            return polygonstyle;
        }

        /// <summary>
        /// Shows or hides the globe pit without touching DigSet.Checked or Description. With flag
        /// true and a pit already present, it returns before changing anything; otherwise the
        /// outline and label are hidden first.
        /// </summary>
        internal void PPtVisible(bool flag)
        {
            if (Pit != null && flag)
            {
                return;
            }
            Feature.HighLight = false;
            Feature.Visible = false;
            Feature.Label.Visible = false;

            if (flag)
            {
                if (Pit == null)
                {
                    CreatePit();
                    _globeCtl.Globe.AddPit(PitId, Pit);
                }
            }
            else
            {
                if (Pit != null)
                {
                    _globeCtl.Globe.RemovePitByName(PitId);
                }

                Pit = null;
            }
            _globeCtl.Refresh();
        }

        /// <summary>
        /// Changes the stored checked state and brings the globe pit in line with it; a call with
        /// the current state does nothing. UpdateDesc then writes the new flag into Description.
        /// </summary>
        public void Checked(bool flag)
        {
            if (DigSet.Checked == flag)
            {
                return;
            }

            Feature.HighLight = false;
            Feature.Visible = false;
            Feature.Label.Visible = false;
            DigSet.Checked = flag;
            if (flag)
            {
                if (Pit == null)
                {
                    CreatePit();
                    _globeCtl.Globe.AddPit(PitId, Pit);
                }
            }
            else
            {
                if (Pit != null)
                {
                    _globeCtl.Globe.RemovePitByName(PitId);
                    Pit = null;
                }
            }
            UpdateDesc();
            _globeCtl.Refresh();
        }
        /// <summary>
        /// Makes the globe match DigSet.Checked without changing the settings: the pit is created
        /// if checked and missing, and removed if unchecked and present.
        /// </summary>
        public void Recover()
        {
            if (DigSet.Checked)
            {
                if (Pit == null)
                {
                    CreatePit();
                    _globeCtl.Globe.AddPit(PitId, Pit);
                }
            }
            else
            {
                if (Pit != null)
                {
                    _globeCtl.Globe.RemovePitByName(PitId);
                    Pit = null;
                }
            }
            _globeCtl.Refresh();
        }
        /// <summary>
        /// Builds a new pit from the feature polygon with a fixed depth of 1000 and the visibility
        /// and terrain flags from DigSet. Each call gives PitId a new GUID, after which
        /// RemovePitByName reaches only the pit made here. Nothing is added to the globe; callers
        /// pass Pit to AddPit.
        /// </summary>
        public GSOGeoPit CreatePit()
        {
            PitId = Guid.NewGuid().ToString();
            // The DigManager loaders only wrap features whose geometry is a 3D polygon.
            var geoPolygon = Feature.Geometry as GSOGeoPolygon3D;
            GSOGeoPit gSOGeoPit = new GSOGeoPit();
            gSOGeoPit.PitPolygon = geoPolygon.Clone() as GSOGeoPolygon3D;            
            gSOGeoPit.Name = PitId;
            gSOGeoPit.PitDepth = 1000;

            gSOGeoPit.PitDepthUsing = true;            
            gSOGeoPit.BodyVisible = DigSet.BodyVisible;
            gSOGeoPit.BottomVisible = DigSet.BottomVisible;
            gSOGeoPit.BottomDiffWidth = 0;
            gSOGeoPit.ExcavationOnTerrain = DigSet.ExcavationOnTerrain;

            this.Pit = gSOGeoPit;
            return gSOGeoPit;
        }

        /// <summary>
        /// Shows and highlights the outline, then flies the camera to it.
        /// </summary>
        public void Poition()
        {
            Feature.Visible = true;
            Feature.HighLight = true;
            this.FlyTo();
        }

        /// <summary>
        /// Uses the geometry's saved camera state when it has one. Otherwise it flies over the
        /// geometry's bounds, aiming 100 above the Z of its centre.
        /// </summary>
        public void FlyTo()
        {
            GSOGlobeControl globeControl1 = _globeCtl;
            GSOFeature _Feature = Feature;

            if (globeControl1 == null || _Feature == null || _Feature.Geometry == null)
                return;


            if (_Feature.Geometry.CameraState != null)
            {
                globeControl1.Globe.FlyToCameraState(_Feature.Geometry.CameraState);
                return;
            }
            flyToLayerOrTerrain(globeControl1, _Feature.Geometry.Bounds, new GSOPoint3d(_Feature.Geometry.GeoCenterPoint.X, _Feature.Geometry.GeoCenterPoint.Y, _Feature.Geometry.GeoCenterPoint.Z + 100));
        }

        /// <summary>
        /// Skips the flight when any edge of the bounds is exactly 0. Nonzero centerPoint
        /// coordinates replace the bounds centre. The span is the larger of width and height in
        /// degrees times π·6378137/90, capped at 10,000,000, and the flight height is 1.5 times
        /// that span. A 0.01-degree span gives about 2226 and a height of about 3340. With isJump
        /// the camera jumps instead, using centerPoint.Z as the height.
        /// </summary>
        public void flyToLayerOrTerrain(GSOGlobeControl globeControl1, GSORect2d latLonBounds, GSOPoint3d centerPoint = new GSOPoint3d(), bool isJump = false)
        {
            try
            {
                if (!latLonBounds.Left.Equals(0.0) && !latLonBounds.Bottom.Equals(0.0) && !latLonBounds.Top.Equals(0.0) && !latLonBounds.Right.Equals(0.0))
                {
                    GSOPoint2d center = latLonBounds.Center;
                    GSOPoint3d gsoPoint3d = new GSOPoint3d();
                    gsoPoint3d.X = centerPoint.X != 0.0 ? centerPoint.X : center.X;
                    gsoPoint3d.Y = centerPoint.Y != 0.0 ? centerPoint.Y : center.Y;
                    gsoPoint3d.Z = centerPoint.Z != 0.0 ? centerPoint.Z : 0.0;
                    double maxSpanDegrees = Math.Max(latLonBounds.Width, latLonBounds.Height);
                    double spanDistance = maxSpanDegrees * Math.PI * 6378137.0 / 90.0;
                    double diagonalDistance = GSOMath.ComputeVincentyDist(latLonBounds.Left, latLonBounds.Bottom, latLonBounds.Right, latLonBounds.Top);
                    if (spanDistance > 10000000.0)
                    {
                        spanDistance = 10000000.0;
                    }
                    double zConvert = spanDistance;
                    if (!isJump)
                    {
                        globeControl1.Globe.FlyToPosition(gsoPoint3d, EnumAltitudeMode.Relative, 0.0, 0.0, zConvert * 1.5);
                    }
                    else
                    {
                        globeControl1.Globe.JumpToPosition(gsoPoint3d, EnumAltitudeMode.Relative, centerPoint.Z);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Hides outline, label and highlight; the globe pit is left as it is.
        /// </summary>
        public void LostFocuse()
        {
            Feature.Label.Visible = false;
            Feature.Visible = false;
            Feature.HighLight = false;
            _globeCtl.Refresh();
        }
        /// <summary>
        /// Shows outline and label only for checked pits; the highlight is left unchanged.
        /// </summary>
        public void GetFocuse()
        {
            if (DigSet.Checked)
            {
                this.Feature.Visible = true;
                Feature.Label.Visible = true;
                _globeCtl.Refresh();
            }
        }
        /// <summary>
        /// Keeps the label text in step with the name, which the Name setter alone does not do.
        /// </summary>
        public void SetName(string text)
        {
            Feature.Name = text;
            Feature.Label.Text = text;
        }

        /// <summary>
        /// Removes the feature, the globe pit and this entry from its case's Digs list.
        /// </summary>
        public void Delete()
        {
            Feature.Delete();
            if (Pit != null)
            {
                _globeCtl.Globe.RemovePitByName(PitId);
            }
            DigCase.Digs.Remove(this);
        }

        /// <summary>
        /// Same removal as Delete, but DigCase.Digs is left untouched, so this can be called while
        /// iterating that list.
        /// </summary>
        public void Clear()
        {
            Feature.Delete();
            if (Pit != null)
            {
                _globeCtl.Globe.RemovePitByName(PitId);
            }
        }

        /// <summary>
        /// Removes only the globe pit; Pit, PitId and DigSet keep their values.
        /// </summary>
        public void ClearPit()
        {
            if (Pit != null)
            {
                _globeCtl.Globe.RemovePitByName(PitId);
                _globeCtl.Refresh();
            }
        }

        /// <summary>
        /// Builds and adds a new pit with a new id, whatever Pit held before.
        /// </summary>
        public void AddPit()
        {
            CreatePit();
            _globeCtl.Globe.AddPit(PitId, Pit);
            _globeCtl.Refresh();
        }

        /// <summary>
        /// Rebuilds the pit with the new terrain flag whether or not the pit is checked. The flag
        /// is not written to Description, because it is excluded from the JSON.
        /// </summary>
        public void SetExcavationOnTerrain(bool excavationOnTerrain)
        {
            DigSet.ExcavationOnTerrain = excavationOnTerrain;
            if (Pit != null)
            {
                _globeCtl.Globe.RemovePitByName(PitId);
                Pit = null;
            }
            CreatePit();
            _globeCtl.Globe.AddPit(PitId, Pit);
        }

        /// <summary>
        /// Needed after DigPitSet members are changed in place, since only the DigSet setter writes
        /// Description.
        /// </summary>
        public void UpdateDesc()
        {
            this.Feature.Description = DigManager.DigFeatureDescLab + JsonHelp.ObjectToJson(_digSet);
        }
    }

    /// <summary>
    /// Per-pit settings saved as JSON in the feature Description; the defaults apply to pits with
    /// no saved settings.
    /// </summary>
    public class DigPitSet
    {

        public bool BodyVisible { get; set; } = false;

        public bool BottomVisible { get; set; } = false;

        public bool Checked { get; set; } = true;

        /// <summary>
        /// Excluded from the JSON; DigPit copies it from the case when the pit is built.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool ExcavationOnTerrain { get; set; } = true;
    }

}
