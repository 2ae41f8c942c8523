/*
 * Lets the user move a paged-LOD feature layer on the globe by picking a start point and a target
 * point, and set its height, then either writes the change to the layer and its XML file or undoes
 * it. On load the XML decides the mode: when it is found and has no MetaData, the layer is moved
 * through Position; otherwise it is moved through OffsetMeters. The value at load is kept for
 * undo. The start pick fixes a baseline, and the end pick shifts the layer from that baseline by
 * the start-to-end difference. Closing with OK saves, closing any other way restores the layer,
 * and every close removes the markers and the temporary KML layer.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;
namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmPageLodLayerAttr : XtraFormBase
    {
        private SceneControl _globe;
        GSOPageLODFeatureLayer _lfpLayer;

        GSOPoint3d startPoint;
        GSOPoint3d endPoint;
        /// <summary>
        /// Values from load time: Cancel restores them, and SaveLfp uses them to shift the stored
        /// range by the total movement.
        /// </summary>
        GSOPoint3d oldPositon;
        /// <summary>
        /// Baselines taken at the start pick. Each end pick moves the layer relative to these, so
        /// re-picking the end point replaces the last move instead of adding to it.
        /// </summary>
        GSOPoint3d previewPositon;
        GSOPoint3d oldOffset;
        GSOPoint3d previewOffset;
        /// <summary>
        /// True only when the XML is read and has no MetaData; a missing XML leaves offset mode.
        /// </summary>
        bool isEnuLfp = false;
        bool isLoaded = false;
        GSOLayer layerTemp = null;
        GSOFeature featureStart = null;
        GSOFeature featureEnd = null;
        public FrmPageLodLayerAttr(GSOPageLODFeatureLayer lfpLayer, SceneControl globe)
        {
            InitializeComponent();
            _lfpLayer = lfpLayer;
            _globe = globe;
        }
        private void FrmPageLodLayerAttr_Load(object sender, EventArgs e)
        {
            startPositiontxt.ReadOnly = true;
            endpositiontxt.ReadOnly = true;
            if (_lfpLayer != null)
            {
                var xmllfp = XmlHelper.ReadXml<XmlLfp>(_lfpLayer.Name);
                if (xmllfp != null) isEnuLfp = xmllfp.MetaData == null;
                var position = _lfpLayer.Position;
                if (isEnuLfp)
                {
                    // Only position mode fills these; in offset mode they stay default until picks
                    // set them.
                    startPoint = endPoint = oldPositon = this.previewPositon = position;
                }
                else
                {
                    oldOffset = _lfpLayer.OffsetMeters;
                }
                // The end pick stays off until a start pick sets the baseline.
                btnselectend.Enabled = false;
                currenthighttxt.Text = position.Z.ToFormatMetre() ?? "";
                isLoaded = true;
                updowntxt.Text = (0.0).ToString("f1") ?? "";
                if (!isEnuLfp)
                {
                    // Offset mode shows Position.Z plus the offset Z, which the change handler
                    // reverses. Example: Position.Z 10 and offset Z 2 display 12.0; typing 15 then
                    // sets offset Z to 5.
                    currenthighttxt.Text = (position.Z + _lfpLayer.OffsetMeters.Z).ToString("f1") ?? "";
                }
                isLoaded = false;
            }
            // Subscribed after the initial text is set, so filling the box on load does not write
            // a height back to the layer.
            currenthighttxt.EditValueChanged += currenthighttxt_EditValueChanged;
            // A tick-based file name gives each open form its own scratch layer for the two
            // markers.
            layerTemp = _globe.Globe.Layers.Add(Path.Combine(ConfigPath.TempLayerDirPath, DateTime.Now.Ticks.ToString() + ".kml"));
        }

        private void btnselectstart_Click(object sender, EventArgs e)
        {
            // Registers a one-shot map hit; the handler clears the action on its first call.
            MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc,
                GetStartNormalHitLoc, null, "");
        }
        private void GetStartNormalHitLoc(MouseActionEventArgs obj)
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            GSOPoint3d point = obj.point3D;
            if (featureStart == null)
            {
                // The marker is created on the first pick only; later picks just move it.
                string path = Path.Combine(ConfigPathBase.DllConfigDirPath, @"Icon/startpoint.png");
                var f = this._globe.FeatureExtension.CreateMarker(point, "起始点", path);
                (f.Geometry.Style as GSOMarkerStyle3D).TextStyle.Alignment = EnumAlign.Center;
                featureStart = layerTemp.AddFeature(f);
            }
            (featureStart.Geometry as GSOGeoMarker).Position = point;
            this.startPositiontxt.Text = point.X.ToFormatDegree() + "," + point.Y.ToFormatDegree();
            btnselectend.Enabled = true;
            startPoint = point;
            // The baseline is the layer's current state, which may already include an earlier end
            // pick.
            if (isEnuLfp)
            {
                var position = _lfpLayer.Position;
                this.previewPositon = position;
            }
            else
            {
                var position = _lfpLayer.OffsetMeters;
                previewOffset = position;
            }
            _globe.Refresh();
        }
        private void btnselectend_Click(object sender, EventArgs e)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc,
                GetEndNormalHitLoc, null, "");
        }
        private void GetEndNormalHitLoc(MouseActionEventArgs obj)
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            GSOPoint3d point = obj.point3D;
            if (featureEnd == null)
            {
                string path = Path.Combine(ConfigPathAnalysis.DllConfigDirPath, @"Icon/endpoint.png");
                var f = this._globe.FeatureExtension.CreateMarker(point, "目标点", path);
                (f.Geometry.Style as GSOMarkerStyle3D).TextStyle.Alignment = EnumAlign.Center;
                featureEnd = layerTemp.AddFeature(f);
            }
            (featureEnd.Geometry as GSOGeoMarker).Position = point;
            this.endpositiontxt.Text = point.X.ToFormatDegree() + "," + point.Y.ToFormatDegree();
            endPoint = point;
            if (isEnuLfp)
            {
                var position = _lfpLayer.Position;
                // Position mode adds the raw X/Y difference of the picked points. Example: start
                // (100.000, 30.000), end (100.002, 30.001), baseline X 100.5, Y 29.9 give X
                // 100.502, Y 29.901.
                double dty = endPoint.Y - startPoint.Y;
                double dtx = endPoint.X - startPoint.X;
                position.X = previewPositon.X + dtx;
                position.Y = previewPositon.Y + dty;
                _lfpLayer.Position = position;
            }
            else
            {
                // Offset mode converts both points with Latlon_2_XYZ and adds the difference of
                // the results to the offset baseline.
                GSOPoint2d s = UtilityBuilder.Latlon_2_XYZ(startPoint);
                GSOPoint2d e = UtilityBuilder.Latlon_2_XYZ(endPoint);

                var position = _lfpLayer.OffsetMeters;
                double dty = e.Y - s.Y;
                double dtx = e.X - s.X;
                position.X = previewOffset.X + dtx;
                position.Y = previewOffset.Y + dty;
                _lfpLayer.OffsetMeters = position;
            }
            _globe.Refresh();
        }

        private void btnsure_Click(object sender, EventArgs e)
        {
            SaveLfp();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SaveLfp()
        {
            var xmllfp = getXmlLfp();
            // With no XML file, only the layer itself is saved and its bounds refreshed.
            if (xmllfp == null)
            {
                _lfpLayer?.Save();
                _lfpLayer?.UpdateBounds();
                return;
            }
            if (isEnuLfp)
            {
                xmllfp.PositionX = _lfpLayer.Position.X;
                xmllfp.PositionY = _lfpLayer.Position.Y;
                xmllfp.PositionZ = _lfpLayer.Position.Z;
                // Shifts the range by the move since load, not since the last save. Example: X
                // moved from 100 to 100.002 adds 0.002 to both East and West.
                xmllfp.Range.East += _lfpLayer.Position.X - oldPositon.X;
                xmllfp.Range.West += _lfpLayer.Position.X - oldPositon.X;
                xmllfp.Range.North += _lfpLayer.Position.Y - oldPositon.Y;
                xmllfp.Range.South += _lfpLayer.Position.Y - oldPositon.Y;
                xmllfp.Range.MinZ += _lfpLayer.Position.Z - oldPositon.Z;
                xmllfp.Range.MaxZ += _lfpLayer.Position.Z - oldPositon.Z;
            }
            else
            {
                // Bounds are refreshed first so that LatLonBoxBounds reflects the new offset
                // before it is copied into the range.
                _lfpLayer.UpdateBounds();

                xmllfp.OffsetX = _lfpLayer.OffsetMeters.X;
                xmllfp.OffsetY = _lfpLayer.OffsetMeters.Y;
                xmllfp.OffsetZ = _lfpLayer.OffsetMeters.Z;
                xmllfp.Range.East = _lfpLayer.LatLonBoxBounds.Right;
                xmllfp.Range.West = _lfpLayer.LatLonBoxBounds.Left;
                xmllfp.Range.North = _lfpLayer.LatLonBoxBounds.Top;
                xmllfp.Range.South = _lfpLayer.LatLonBoxBounds.Bottom;
                // The height range shifts by the change in offset Z since load.
                xmllfp.Range.MinZ += xmllfp.OffsetZ - oldOffset.Z;
                xmllfp.Range.MaxZ += xmllfp.OffsetZ - oldOffset.Z;
            }

            if (_lfpLayer.FlattenPolygon3DCount > 0)
            {
            }

            // The layer is saved, the XML is written under the layer's name, and then the bounds
            // are refreshed again.
            _lfpLayer.Save();
            XmlHelper.WriteXml(xmllfp, _lfpLayer.Name, Encoding.UTF8);
            _lfpLayer.UpdateBounds();
        }
        private XmlLfp getXmlLfp()
        {
            if (this._lfpLayer == null) return null;
            var xmlLfp = XmlHelper.ReadXml<XmlLfp>(_lfpLayer.Name);
            return xmlLfp;
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmPageLodLayerAttr_FormClosing(object sender, FormClosingEventArgs e)
        {
            // None covers closing by the title bar, which undoes changes like Cancel; OK keeps the
            // changes.
            if (DialogResult == DialogResult.Cancel || DialogResult == DialogResult.None)
            {
                Cancel();
            }
            featureStart?.Delete();
            featureEnd?.Delete();
            _globe.Globe.Layers.Remove(layerTemp);
        }
        private void Cancel()
        {
            if (isEnuLfp)
            {
                // Restores all three coordinates, which also undoes any height edits.
                _lfpLayer.Position = oldPositon;
            }
            else
            {
                _lfpLayer.OffsetMeters = oldOffset;
            }
        }

        private void currenthighttxt_EditValueChanged(object sender, EventArgs e)
        {
            // Runs on every edit, including text set by UpdateHeight; text that does not parse is
            // ignored.
            if (double.TryParse(this.currenthighttxt.Text, out double height))
            {
                if (isEnuLfp)
                {
                    var position = _lfpLayer.Position;
                    position.Z = height;
                    _lfpLayer.Position = position;
                }
                else
                {

                    var position = _lfpLayer.OffsetMeters;
                    position.Z = height - _lfpLayer.Position.Z;
                    _lfpLayer.OffsetMeters = position;
                }
                _globe.Refresh();
            }
        }
        private void btnHUp_Click(object sender, EventArgs e)
        {
            UpdateHeight(true);
        }
        private void btnHlow_Click(object sender, EventArgs e)
        {
            UpdateHeight(false);
        }
        private void UpdateHeight(bool isUp)
        {
            // Both boxes must parse or nothing happens. Example: current 12.000, step 0.5, up
            // gives 12.5; setting that text fires the change handler, which moves the layer.
            if (double.TryParse(this.updowntxt.Text, out double updowndistance))
            {
                if (double.TryParse(this.currenthighttxt.Text, out double currentHeight))
                {
                    if (isUp)
                    {
                        this.currenthighttxt.Text = (currentHeight + updowndistance).ToFormatMetre() ?? "";
                    }
                    else
                    {
                        this.currenthighttxt.Text = (currentHeight - updowndistance).ToFormatMetre() ?? "";
                    }
                }
            }
        }
    }
}
