/*
 * Edits the position, heading and scale of a 3D tiles layer through the scene's ModelEditor, using
 * one shared form instance. GetFrmModelEdit hands out that instance, and the Load handler starts
 * editing and snapshots the model's position, Z rotation and scale for a later restore. Picking a
 * start point and then a target point on the map moves the model by the longitude/latitude
 * difference between them. The height buttons, the height box and the two spin edits also write to
 * the editor, and editor change events write back into the controls. OK saves; closing with Cancel
 * or no result restores the snapshot and saves that instead.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DalnoLin.CommonTools;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using static DalnoLin.Controls.SceneControl;
using Path = System.IO.Path;


namespace GarneVex.Features.Forms
{
    public partial class FrmBIMLayerEdit : XtraFormBase
    {
        /// <summary>
        /// Wraps the bimLayer field; Cancel reads the field directly, which holds the same
        /// reference.
        /// </summary>
        private Txe3DTilesLayer _bimLayer { get => bimLayer; set => bimLayer = value; }
        /// <summary>
        /// FormClosed clears the shared instance, so the next GetFrmModelEdit call builds a new
        /// form rather than reusing a closed one.
        /// </summary>
        public FrmBIMLayerEdit(Txe3DTilesLayer bimLayer)
        {
            InitializeComponent();
            _bimLayer = bimLayer;
            FormClosed += FrmBIMLayerEdit_FormClosed;
        }

        private void FrmBIMLayerEdit_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            instance = null;
        }
        private DalnoLin.Scene.Txe3DTilesLayer bimLayer;
        private GeoPoint startPoint;
        private GeoPoint endPoint;
        private GeoPoint oldPositon;
        private GeoPoint previewPositon;
        private double oldRotateZ;
        private double oldScaleZ;
        /// <summary>
        /// Resolved from the main form on every access rather than cached, so all editor calls go
        /// through the current globe control.
        /// </summary>
        private GarneVex.Core.Scene.TxSceneControl globe { get => GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl; }

        private static object instanceLock = new object();
        private static FrmBIMLayerEdit instance = null;
        /// <summary>
        /// Reusing an open form first restores the previous layer's snapshot through Cancel. It
        /// also removes that layer's temporary markers and forgets them, so the next pick on the
        /// new layer creates fresh markers. The lock keeps two callers from creating separate
        /// instances.
        /// </summary>
        public static FrmBIMLayerEdit GetFrmModelEdit(Txe3DTilesLayer layer, SceneControl globe)
        {
            lock (instanceLock)
            {
                if (instance != null)
                {
                    instance.Hide();
                    if (instance._bimLayer != null) instance.Cancel();
                    // The previous layer's temporary markers go with its temporary layer.
                    if (instance.layerTemp != null) instance.globe.Scene.Layers.Remove(instance.layerTemp);
                    instance.featureStart = instance.featureEnd = null;
                    instance.Init(layer);
                }
                else
                {
                    instance = new FrmBIMLayerEdit(layer);
                }
                return instance;
            }

        }

        /// <summary>
        /// Runs the Load handler by hand because WinForms raises Load only on the first show, and a
        /// reused form must snapshot the new layer.
        /// </summary>
        public void Init(Txe3DTilesLayer layer)
        {
            _bimLayer = layer;
            FrmBIMLayerEdit_Load(null, null);
        }

        /// <summary>
        /// Set while code fills the spin edits, so their change handlers skip writing those values
        /// back to the editor.
        /// </summary>
        bool isLoaded = false;
        private void FrmBIMLayerEdit_Load(object sender, EventArgs e)
        {
            isLoaded = true;
            currenthighttxt.EditValueChanged -= currenthighttxt_EditValueChanged;
            startPositiontxt.ReadOnly = true;
            endpositiontxt.ReadOnly = true;
            currenthighttxt.ReadOnly = false;
            // isLoaded is true here, so this reset does not push a scale of 1 into the editor.
            spinEditScale.Value = 1;
            if (_bimLayer != null)
            {
                globe.Action = ActionType.Default;
                GarneVex.Core.VelviVio.Instance.RefreshRibbonChildControlStatus();
                globe.ModelEditor.StartEditing(_bimLayer);
                globe.ModelEditor.ChangedEvent -= ModelEditor_ChangedEvent;
                globe.ModelEditor.ChangedEvent += ModelEditor_ChangedEvent;
                GeoPoint p = globe.ModelEditor.Position;
                // oldPositon stays fixed as the restore point for Cancel. previewPositon is the
                // base that later moves and height steps build on.
                startPoint = endPoint = oldPositon = previewPositon = p;
                oldRotateZ = globe.ModelEditor.Rotation.Z;
                oldScaleZ = globe.ModelEditor.GetScale();
                btnselectend.Enabled = false;
                currenthighttxt.Text = p.Height.ToFormatMetre()??"";
                // Rounds to two places, then folds into (-360, 360): 365.456 becomes 365.46, then
                // 5.46. A negative angle keeps its sign, because decimal % does.
                spinEditRotate.Value = (decimal)Math.Round(oldRotateZ, 2) % 360;
                spinEditScale.Value = (decimal)Math.Round(oldScaleZ, 3);
            }
            // The height handler is attached only after the text is first set, so loading does not
            // trigger a position write. Init runs this method again, which adds a new temporary
            // layer in place of the one GetFrmModelEdit removed; the handlers are taken off first,
            // so each stays attached once.
            isLoaded = false;
            layerTemp = new FeatureLayer();
            globe.Scene.Layers.Add(layerTemp);
            currenthighttxt.EditValueChanged += currenthighttxt_EditValueChanged;
        }

        /// <summary>
        /// May run off the UI thread, so the update is queued with BeginInvoke. The height handler
        /// is detached and isLoaded is set while the controls change, so editor values are not
        /// written back to the editor. previewPositon follows the edited position, so later moves
        /// and steps start from it.
        /// </summary>
        private void ModelEditor_ChangedEvent(ModelChangedEventArgs e)
        {
            if (_bimLayer != null)
            {
                this.BeginInvoke(new Action(() =>
                {
                    isLoaded = true;
                    currenthighttxt.EditValueChanged -= currenthighttxt_EditValueChanged;
                    currenthighttxt.Text = e.Position.Height.ToFormatMetre()??"";
                    System.Diagnostics.Debug.WriteLine(e.Position.Longitude.ToString() + " " + e.Position.Latitude.ToString() + " " + e.Position.Height.ToString());
                    currenthighttxt.EditValueChanged += currenthighttxt_EditValueChanged;
                    spinEditRotate.Value = (decimal)Math.Round(e.Rotation.Z, 2) % 360;
                    spinEditScale.Value = (decimal)Math.Round(e.Scale.Z, 3);
                    previewPositon = e.Position;
                    isLoaded = false;
                }));
            }

        }

        private void btnselectstart_Click(object sender, EventArgs e)
        {
            // The GetNormalHitLoc action returns the picked point feature to GetStartNormalHitLoc.
            globe.SetAction(EnumMouseAction.GetNormalHitLoc, GetStartNormalHitLoc);



        }

        /// <summary>
        /// Only a pick that returns a feature counts; other clicks are ignored and the pick action
        /// stays active. Text controls change through BeginInvoke, while the fields and markers
        /// change here directly.
        /// </summary>
        private void GetStartNormalHitLoc(GarneVex.Core.Scene.MouseAction.MouseActionEventArgs obj)
        {
            if (obj.Feature != null)
            {
                GeoPoint pointDelta = (obj.Feature.Geometry as PointGeometry).Position.GetValue();
                this.BeginInvoke(new Action(() =>
                {
                    startPositiontxt.Text = pointDelta.Longitude.ToFormatDegree() + "," + pointDelta.Latitude.ToFormatDegree();
                    btnselectend.Enabled = true;
                }));
                startPoint = pointDelta;
                // The first pick turns the picked feature itself into the start marker and adds it
                // to the temporary layer; later picks only move that marker.
                if (featureStart == null)
                {
                    featureStart = obj.Feature;
                    string iconPointPath = Path.Combine(Class.ConfigPathCommon.DllConfigDirPath, "Icon/startpoint.png");
                    PointStyle pointStyle = new PointStyle() { HeightReference = HeightReference.None };
                    pointStyle.BillboardSymbol = new BillboardSymbol()
                    {
                        Image = ImgHelper.FromFileStream(iconPointPath),
                        Scale = 0.6f
                    };
                    featureStart.Name = "起始点";
                    featureStart.Style = pointStyle;
                    layerTemp.Root.Add(featureStart);
                }
                (featureStart.Geometry as PointGeometry).Position = pointDelta;
                // The offset base is reset to where the model is now, so the target pick moves the
                // model relative to its current place.
                GeoPoint p = globe.ModelEditor.Position;
                previewPositon = p;
                this.BeginInvoke(new Action(() =>
                {
                    globe.SetAction(EnumMouseAction.SelectEditObject, null);
                    GarneVex.Core.VelviVio.Instance.RefreshRibbonChildControlStatus();
                }));
            }
        }

        private void btnselectend_Click(object sender, EventArgs e)
        {
            globe.SetAction(EnumMouseAction.GetNormalHitLoc, GetEndNormalHitLoc);
        }
        /// <summary>
        /// Same pick handling as the start point, but the target pick also moves the model.
        /// </summary>
        private void GetEndNormalHitLoc(GarneVex.Core.Scene.MouseAction.MouseActionEventArgs obj)
        {
            if (obj.Feature != null)
            {
                GeoPoint pointDelta = (obj.Feature.Geometry as PointGeometry).Position.GetValue();
                this.BeginInvoke(new Action(() =>
                {
                    endpositiontxt.Text = pointDelta.Longitude.ToFormatDegree() + "," + pointDelta.Latitude.ToFormatDegree();
                    {
                        globe.SetAction(EnumMouseAction.SelectEditObject, null);
                    }
                }));
                endPoint = pointDelta;
                ///在终点绘制一个标记
                if (featureEnd == null)
                {
                    featureEnd = obj.Feature;
                    string iconPointPath = Path.Combine(Class.ConfigPathCommon.DllConfigDirPath, "Icon/endpoint.png");
                    PointStyle pointStyle = new PointStyle() { HeightReference = HeightReference.None };
                    pointStyle.BillboardSymbol = new BillboardSymbol()
                    {
                        Image = ImgHelper.FromFileStream(iconPointPath),
                        Scale = 0.6f
                    };
                    featureEnd.Name = "目标点";
                    featureEnd.Style = pointStyle;
                    layerTemp.Root.Add(featureEnd);
                }
                (featureEnd.Geometry as PointGeometry).Position = pointDelta;

                this.BeginInvoke(new Action(() =>
                {
                    GarneVex.Core.VelviVio.Instance.RefreshRibbonChildControlStatus();
                }));


                // Adds the start-to-target difference to previewPositon and keeps the editor's
                // current height. Example: start (120.000, 30.000), target (120.001, 30.002) and
                // preview (121.5, 31.0) give (121.501, 31.002).
                GeoPoint p = new GeoPoint();
                p.Height = globe.ModelEditor.Position.Height;
                double deltaLatitude = endPoint.Latitude - startPoint.Latitude;
                double deltaLongitude = endPoint.Longitude - startPoint.Longitude;
                p.Longitude = previewPositon.Longitude + deltaLongitude;
                p.Latitude = previewPositon.Latitude + deltaLatitude;
                globe.ModelEditor.Position = p;


            }

        }

        private void updowntxt_EditValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Direction chosen by the height buttons; each button sets it just before calling
        /// RefreshPosition.
        /// </summary>
        enum UpDown
        {
            None = 0,
            Up = 1, 
            Down = 2,
        }
        UpDown radupdown= UpDown.None; 
        /// <summary>
        /// Computes previewPositon's height plus or minus the step and only writes it into the
        /// height box; that box's change handler then moves the model. Example: height 50 with step
        /// 0.5 and Up gives 50.5.
        /// </summary>
        private void RefreshPosition()
        {
            if (_bimLayer == null)
                return;
            double delta;
            // A step that is empty or not a number leaves the height as it is.
            if (!double.TryParse(updowntxt.Text, out delta))
                return;
            GeoPoint p = new GeoPoint();
            if ( radupdown== UpDown.Up)
            {
                p.Height = previewPositon.Height + delta;
            }
            else if(radupdown == UpDown.Down)
            {
                p.Height = previewPositon.Height - delta;
            }
            currenthighttxt.Text = p.Height.ToFormatMetre()??"";
        }

        /// <summary>
        /// The OK result makes FormClosing skip Cancel, so the saved edits stay.
        /// </summary>
        private void btnsure_Click(object sender, EventArgs e)
        {
            _bimLayer.Save();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;

            this.Close();
        }
        private FeatureLayer layerTemp = null;
        private DalnoLin.Data.Feature featureStart = null;
        private DalnoLin.Data.Feature featureEnd = null;

        /// <summary>
        /// Restores the snapshot for Cancel or None, which covers closing the window without a
        /// button. In every case it then removes the markers layer, detaches the change handler and
        /// ends editing.
        /// </summary>
        private void FrmBIMLayerEdit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (DialogResult == System.Windows.Forms.DialogResult.Cancel || DialogResult == System.Windows.Forms.DialogResult.None)
            {
                Cancel();
            }
            instance = null;
            if (layerTemp != null)
            {
                globe.Scene.Layers.Remove(layerTemp);
            }
            globe.ModelEditor.ChangedEvent -= ModelEditor_ChangedEvent;
            globe.ModelEditor.StopEditing();
            globe.SetDefaultCur();
            GarneVex.Core.VelviVio.Instance.RefreshRibbonChildControlStatus();
        }
        /// <summary>
        /// Only the Z component of the rotation is restored; X and Y keep the editor's current
        /// values. Saving afterwards stores the restored state on the layer.
        /// </summary>
        private void Cancel()
        {
            Point3d ro = globe.ModelEditor.Rotation;
            ro.Z = oldRotateZ;
            globe.ModelEditor.Rotation = ro;
            globe.ModelEditor.SetScale(oldScaleZ);
            globe.ModelEditor.Position = oldPositon;
            bimLayer.Save();
        }

        /// <summary>
        /// Writes the angle folded into (-360, 360); isLoaded blocks this while the form fills the
        /// control itself.
        /// </summary>
        private void spinEditRotate_EditValueChanged(object sender, EventArgs e)
        {
            if (_bimLayer == null)
                return;
            if(isLoaded)
                return;
            Point3d ro = globe.ModelEditor.Rotation;
            ro.Z = ((double)spinEditRotate.Value) % 360;
            globe.ModelEditor.Rotation = ro;
        }

        /// <summary>
        /// Applies the scale unless the form is filling the control itself.
        /// </summary>
        private void spinEditScale_EditValueChanged(object sender, EventArgs e)
        {
            if (_bimLayer == null)
                return;
            if (isLoaded)
                return;
                globe.ModelEditor.SetScale((double)spinEditScale.Value);
        }

        private void simpleButtonEdit_Click(object sender, EventArgs e)
        {
            VelviVio.Instance.MainForm.GlobeControl.SetAction(EnumMouseAction.SelectEditObject, null);
            VelviVio.Instance.RefreshRibbonChildControlStatus();
        }

        private void simpleButtonFly_Click(object sender, EventArgs e)
        {
            globe.GlobeManipulator.FlyTo(_bimLayer);
        }

        private void btnHUp_Click(object sender, EventArgs e)
        {
            radupdown = UpDown.Up;
            RefreshPosition();
        }

        private void btnHlow_Click(object sender, EventArgs e)
        {
            radupdown = UpDown.Down;
            RefreshPosition();
        }

        /// <summary>
        /// Text that does not parse as a number is ignored. Otherwise the model keeps its current
        /// longitude/latitude and takes the typed height, and previewPositon follows so later steps
        /// start from this height.
        /// </summary>
        private void currenthighttxt_EditValueChanged(object sender, EventArgs e)
        {
            if (_bimLayer == null)
                return;
            double height = 0;
            if (!double.TryParse(currenthighttxt.Text, out height))
            {
                return;
            }
            GeoPoint p = new GeoPoint();
            p.Longitude = globe.ModelEditor.Position.Longitude;
            p.Latitude = globe.ModelEditor.Position.Latitude;
            p.Height = height;
            previewPositon = p;
            globe.ModelEditor.Position = p;
            currenthighttxt.Text = p.Height.ToFormatMetre()??"";
        }

        /// <summary>
        /// Moves the camera to the layer being edited.
        /// </summary>
        private void btnPosition_Click(object sender, EventArgs e)
        {
            globe.GlobeManipulator.FlyTo(_bimLayer);
        }
     
    }
}
