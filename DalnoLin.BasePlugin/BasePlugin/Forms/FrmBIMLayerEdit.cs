/*
 * Lets the user move, raise or lower, rotate and scale a 3D Tiles layer on the globe, then either
 * keep the result or restore the layer's starting state. GetFrmModelEdit hands out one shared form
 * and points it at a layer through Init, which reruns the load logic: snapshot position, rotation
 * and scale, enter 3D edit mode, hook globe mouse moves, and add a temporary KML layer for the
 * pick markers. A move is made by picking a start and then an end point; the layer shifts by their
 * difference from previewPositon, which mouse moves, start picks and height edits keep up to date.
 * Closing with OK saves; Cancel or a plain close restores the snapshot, and every close removes
 * the markers, the temporary layer and the mouse hook.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;


namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// BIM模型编辑界面
    /// </summary>
    public class FrmBIMLayerEdit : XtraFormBase
    {
        /// <summary>
        /// Backing field for _bimLayer; read through the property so a layer that is no longer
        /// Valid gets looked up again.
        /// </summary>
        private GSO3DTilesLayer bimLayer;
        private SceneControl _globe;
        private GSOPoint3d startPoint;
        private GSOPoint3d endPoint;
        /// <summary>
        /// Snapshot values written back by Cancel; they are taken each time the load logic runs for
        /// a layer.
        /// </summary>
        private GSOPoint3d oldPositon;
        /// <summary>
        /// Base position for translation and height steps, refreshed by mouse moves in edit mode,
        /// start picks and typed heights.
        /// </summary>
        private GSOPoint3d previewPositon;
        private GSOPoint3d oldRotate;
        private GSOPoint3d oldScale;
        /// <summary>
        /// While true, the rotate and scale spin handlers return at once, so values read from the
        /// layer are not written back to it.
        /// </summary>
        private bool isLoaded = false;
        /// <summary>
        /// Temporary layer holding the start and end markers; a new one is added on every load,
        /// named by the current tick count.
        /// </summary>
        private GSOLayer layerTemp = null;
        private GSOFeature featureStart = null;
        private GSOFeature featureEnd = null;

        /// <summary>
        /// Guards creation and reuse of the shared instance.
        /// </summary>
        private static object instanceLock = new object();
        private enum UpDown
        {
            None,//没有操作
            Up,//升高
            Down//降低

        }

        /// <summary>
        /// Direction for the next height step, set by the Up and Down buttons just before
        /// RefreshPosition runs.
        /// </summary>
        private UpDown radupdown = UpDown.None;//默认

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btncancel;
        private DevExpress.XtraEditors.SimpleButton btnsure;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit currenthighttxt;
        private DevExpress.XtraEditors.TextEdit endpositiontxt;
        private DevExpress.XtraEditors.TextEdit startPositiontxt;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnselectstart;
        private DevExpress.XtraEditors.SimpleButton btnselectend;
        private DevExpress.XtraEditors.SpinEdit updowntxt;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditScale;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SpinEdit spinEditRotate;
        private DevExpress.XtraEditors.SimpleButton btnHlow;
        private DevExpress.XtraEditors.SimpleButton btnHUp;

        GSO3DTilesLayer _bimLayer
        {
            get
            {
                // A stale layer is found again in the main globe's layers, using its Name as the
                // path; the as cast gives null if the result is not a 3D Tiles layer.
                if (bimLayer != null && !bimLayer.Valid)
                {
                    bimLayer = GarneVex.Instance.MainForm.GlobeControl.Globe.Layers.GetLayerByPath(bimLayer.Name) as GSO3DTilesLayer;
                }
                return bimLayer;
            }
            set
            {
                bimLayer = value;

            }
        }

        private static FrmBIMLayerEdit instance;

        /// <summary>
        /// BIM编辑界面对象
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="globe"></param>
        /// <returns></returns>
        public static FrmBIMLayerEdit GetFrmModelEdit(GSO3DTilesLayer layer, SceneControl globe)
        {
            // Either builds a new form or reuses the live one. When reusing, the current layer's
            // edits are reverted, the mouse hook and temporary layer are removed, and the marker
            // references are cleared so Init creates new markers in the new temporary layer.
            lock (instanceLock)
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new FrmBIMLayerEdit(layer, globe);
                }
                else
                {
                    instance.Hide();
                    if (instance._bimLayer != null) instance.Cancel();
                    instance._globe.MouseMove -= instance._globe_MouseMove;
                    // The previous layer's temporary markers go with its temporary layer.
                    instance._globe.Globe.Layers.Remove(instance.layerTemp);
                    instance.featureStart = instance.featureEnd = null;
                    // Init calls the load logic directly, because the Load event fires only before
                    // the form is first shown.
                    instance.Init(layer, globe);
                }
                return instance;
            }
        }

        /// <summary>
        /// 重新初始化参数
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="globe"></param>
        public void Init(GSO3DTilesLayer layer, SceneControl globe)
        {
            _bimLayer = layer;
            _globe = globe;
            FrmBIMLayerEdit_Load(null, null);
        }

        /// <summary>
        /// BIM编辑界面构造
        /// </summary>
        /// <param name="bimLayer">BIM矢量Layer</param>
        /// <param name="globe">三维球</param>
        public FrmBIMLayerEdit(GSO3DTilesLayer bimLayer, SceneControl globe)
        {
            InitializeComponent();
            _bimLayer = bimLayer;
            _globe = globe;
        }

        private void FrmBIMLayerEdit_Load(object sender, EventArgs e)
        {
            // Setting the spin values below would otherwise raise their handlers and write them
            // back to the layer.
            isLoaded = true;
            // Detached so the initial height text does not run the height handler and set the
            // layer position; it is attached again at the end.
            currenthighttxt.EditValueChanged -= currenthighttxt_EditValueChanged;
            //选择起始点位置
            startPositiontxt.ReadOnly = true;
            //选择目标点位置
            endpositiontxt.ReadOnly = true;
            //当前高度
            currenthighttxt.ReadOnly = false;
            spinEditScale.Value = 1;
            if (_bimLayer != null)
            {
                //进入编辑状态
                MouseActionType.ActionType.SetAction(EnumAction3D._3D_edit, "", null);
                GarneVex.Instance.RefreshRibbonChildControlStatus();
                _globe.Globe.StartEdit3DTileLayer(_bimLayer);
                _globe.MouseMove += _globe_MouseMove;// 保证三维整平后不会变成0
                _globe.Refresh();
                // All four points start at the current position, so the translation delta is zero
                // until points are picked.
                oldPositon = endPoint = startPoint = previewPositon = _bimLayer.Position;
                oldRotate = _bimLayer.Rotation;
                oldScale = _bimLayer.Scale;
                // The end point can only be picked after a start point, which enables this button.
                btnselectend.Enabled = false;
                currenthighttxt.Text = StringHelper.ToFormatMetre(_bimLayer.Position.Z);
                // Rounded to two decimals and reduced modulo 360; decimal % keeps the sign, so -30
                // stays -30 and 370 becomes 10.
                spinEditRotate.Value = (decimal)Math.Round(_bimLayer.Rotation.Z, 2) % 360;
                spinEditScale.Value = (decimal)Math.Round(_bimLayer.Scale.Z, 2);
            }
            isLoaded = false;
            //初始化的时候新建一个临时图层
            layerTemp = _globe.Globe.Layers.Add(Path.Combine(ConfigPath.TempLayerDirPath, DateTime.Now.Ticks.ToString() + ".kml"));
            currenthighttxt.EditValueChanged += currenthighttxt_EditValueChanged;
        }


        /// <summary>
        /// Copies height, rotation and scale from the layer into the fields, like the mouse move
        /// handler, but leaves previewPositon alone.
        /// </summary>
        private void _globe_EndEdit3DTileEvent(object sender, EndEdit3DTileEventArgs e)
        {
            if (_globe.Globe.Action == EnumAction3D._3D_edit && _bimLayer != null)
            {
                isLoaded = true;
                currenthighttxt.EditValueChanged -= currenthighttxt_EditValueChanged;
                currenthighttxt.Text = StringHelper.ToFormatMetre(_bimLayer.Position.Z);
                currenthighttxt.EditValueChanged += currenthighttxt_EditValueChanged;
                spinEditRotate.Value = (decimal)Math.Round(_bimLayer.Rotation.Z, 2) % 360;
                spinEditScale.Value = (decimal)Math.Round(_bimLayer.Scale.Z, 2);
                isLoaded = false;
            }
        }
        /// <summary>
        /// 地球移动刷新高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _globe_MouseMove(object sender, MouseEventArgs e)
        {
            // Keeps the fields in step with interactive edits on the globe and records the layer's
            // current position as the base for later moves.
            if (_globe.Globe.Action == EnumAction3D._3D_edit && _bimLayer != null)
            {
                isLoaded = true;
                currenthighttxt.EditValueChanged -= currenthighttxt_EditValueChanged;
                currenthighttxt.Text = StringHelper.ToFormatMetre(_bimLayer.Position.Z);
                currenthighttxt.EditValueChanged += currenthighttxt_EditValueChanged;
                spinEditRotate.Value = (decimal)Math.Round(_bimLayer.Rotation.Z, 2) % 360;
                spinEditScale.Value = (decimal)Math.Round(_bimLayer.Scale.Z, 2);
                previewPositon = _bimLayer.Position;
                isLoaded = false;
            }
        }

        private void btnselectstart_Click(object sender, EventArgs e)
        {
            // Registers a one-time map pick whose hit point is passed to GetStartNormalHitLoc.
            MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc, GetStartNormalHitLoc, null, "");
        }

        /// <summary>
        /// 获取开始点
        /// </summary>
        /// <param name="obj"></param>
        private void GetStartNormalHitLoc(MouseActionEventArgs obj)
        {
            // Clears the pending pick so later clicks are not treated as start points.
            MouseActionType.ActionType.ClearKeyAndAction();
            GSOPoint3d lonlat = obj.point3D;
            startPositiontxt.Text = StringHelper.ToFormatDegree(lonlat.X) + "," + StringHelper.ToFormatDegree(lonlat.Y);
            btnselectend.Enabled = true;
            startPoint = lonlat;
            // The marker is created once per temporary layer and only moved on later picks.
            if (featureStart == null)
            {
                string iconPathtemp = Path.Combine(ConfigPathBase.DllConfigDirPath, "Icon/startpoint.png");
                var feature = _globe.FeatureExtension.CreateMarker(lonlat, "起始点", iconPathtemp);
                (feature.Geometry.Style as GSOMarkerStyle3D).TextStyle.Alignment = EnumAlign.Bottom;
                featureStart = layerTemp.AddFeature(feature);
            }
            (featureStart.Geometry as GSOGeoMarker).Position = lonlat;
            GSOPoint3d positiontemp = _bimLayer.Position;
            // Translation is measured from where the model is when the start point is chosen.
            previewPositon = positiontemp;
            // Picking replaced the mouse action, so 3D edit mode is restored.
            MouseActionType.ActionType.SetAction(EnumAction3D._3D_edit, "", null);
            GarneVex.Instance.RefreshRibbonChildControlStatus();
            _globe.Refresh();
        }

        private void btnselectend_Click(object sender, EventArgs e)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc, GetEndNormalHitLoc, null, "");
        }

        /// <summary>
        /// 获取结束点
        /// </summary>
        /// <param name="obj"></param>
        private void GetEndNormalHitLoc(MouseActionEventArgs obj)
        {
            // Clears the pending pick so later clicks are not treated as end points.
            MouseActionType.ActionType.ClearKeyAndAction();
            GSOPoint3d lonlat = obj.point3D;
            endpositiontxt.Text = StringHelper.ToFormatDegree(lonlat.X) + "," + StringHelper.ToFormatDegree(lonlat.Y);

            endPoint = lonlat;
            if (featureEnd == null)
            {
                string iconPathtemp = Path.Combine(ConfigPathBase.DllConfigDirPath, "Icon/endpoint.png");
                var feature = _globe.FeatureExtension.CreateMarker(lonlat, "目标点", iconPathtemp);
                (feature.Geometry.Style as GSOMarkerStyle3D).TextStyle.Alignment = EnumAlign.Bottom;
                featureEnd = layerTemp.AddFeature(feature);
            }
            (featureEnd.Geometry as GSOGeoMarker).Position = lonlat;
            MouseActionType.ActionType.SetAction(EnumAction3D._3D_edit, "", null);
            GarneVex.Instance.RefreshRibbonChildControlStatus();
            _globe.Refresh();
            // New position is previewPositon plus the end-minus-start delta, with Z kept at the
            // current height. Example: start (120.10, 30.20), end (120.15, 30.18), preview
            // (120.00, 30.00) gives (120.05, 29.98). previewPositon is not changed here; the mouse
            // move handler replaces it on the next move in edit mode.
            GSOPoint3d pointupdate = new GSOPoint3d();
            pointupdate.Z = _bimLayer.Position.Z;
            //BIM模型移动的经纬度
            double Y = endPoint.Y - startPoint.Y;
            double X = endPoint.X - startPoint.X;
            pointupdate.X = previewPositon.X + X;
            pointupdate.Y = previewPositon.Y + Y;
            _bimLayer.Position = pointupdate;
            _globe.Refresh();
        }

        private void updowntxt_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies one height step from previewPositon.Z. Example: Z 10, step 2.5, Up gives 12.5.
        /// Only the height text is set; the layer moves when that text change runs
        /// currenthighttxt_EditValueChanged, which needs the text to parse as a number.
        /// </summary>
        private void RefreshPosition()
        {
            if (_bimLayer == null) return;
            double updownheight;//调整的高度
            // A step that is empty or not a number leaves the height as it is.
            if (!double.TryParse(updowntxt.Text, out updownheight)) return;
            GSOPoint3d point3d = new GSOPoint3d();
            if (radupdown == UpDown.Up)
            {
                point3d.Z = previewPositon.Z + updownheight;
            }
            else if (radupdown == UpDown.Down)
            {
                point3d.Z = previewPositon.Z - updownheight;
            }
            currenthighttxt.Text = StringHelper.ToFormatMetre(point3d.Z);
        }

        /// <summary>
        /// Save persists the layer edits; with DialogResult OK, FormClosing then skips the revert.
        /// </summary>
        private void btnsure_Click(object sender, EventArgs e)
        {
            _bimLayer.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FrmBIMLayerEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and None (for example, a close from the title bar) both revert to the
            // snapshot.
            if (DialogResult == DialogResult.Cancel || DialogResult == DialogResult.None)
            {
                Cancel();
            }
            // Clearing the shared reference makes the next GetFrmModelEdit build a new form.
            instance = null;
            if (featureStart != null) featureStart.Delete();
            if (featureEnd != null) featureEnd.Delete();
            _globe.Globe.Layers.Remove(layerTemp);
            _globe.MouseMove -= _globe_MouseMove;
            MouseActionType.ActionType.SetAction(EnumAction3D._3D_none, "", null);
            GarneVex.Instance.RefreshRibbonChildControlStatus();
            _globe.Refresh();
        }

        /// <summary>
        /// Puts back the rotation, scale and position captured when the load logic last ran.
        /// </summary>
        private void Cancel()
        {
            _bimLayer.Rotation = oldRotate;
            _bimLayer.Scale = oldScale;
            _bimLayer.Position = oldPositon;

        }

        private void spinEditRotate_EditValueChanged(object sender, EventArgs e)
        {
            if (_bimLayer == null || isLoaded) return;
            // Only the Z rotation follows the spin value, reduced modulo 360 (360 becomes 0); the
            // X and Y rotation are kept.
            _bimLayer.Rotation = new GSOPoint3d(_bimLayer.Rotation.X, _bimLayer.Rotation.Y, (double)spinEditRotate.Value % 360.00);
            _globe.Refresh();
        }

        private void spinEditScale_EditValueChanged(object sender, EventArgs e)
        {
            if (_bimLayer == null || isLoaded) return;
            // The scale is uniform: a spin value of 2 sets (2, 2, 2).
            _bimLayer.Scale = new GSOPoint3d((double)spinEditScale.Value, (double)spinEditScale.Value, (double)spinEditScale.Value);
            _globe.Refresh();
        }

        private void simpleButtonEdit_Click(object sender, EventArgs e)
        {
            MouseActionType.ActionType.SetAction(EnumAction3D._3D_edit, "", null);
            GarneVex.Instance.RefreshRibbonChildControlStatus();
            _globe.Refresh();
        }

        private void simpleButtonFly_Click(object sender, EventArgs e)
        {
            // Reloads the layer data before flying to its bounding box.
            _bimLayer.RefreshLayerData();
            _globe.Globe.FlyToLayerBox(_bimLayer);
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
        /// Sets the layer to the typed height, keeping its current X and Y. previewPositon is reset
        /// so later Up and Down steps start from this height. Text that does not parse is ignored.
        /// </summary>
        private void currenthighttxt_EditValueChanged(object sender, EventArgs e)
        {
            if (_bimLayer == null) return;
            double updownheight;//调整的高度
            if (!double.TryParse(currenthighttxt.Text, out updownheight)) return;
            GSOPoint3d point3d = new GSOPoint3d();
            //运动后的值
            point3d.X = _bimLayer.Position.X;
            point3d.Y = _bimLayer.Position.Y;
            point3d.Z = updownheight;
            previewPositon = point3d;//重置经度
            _bimLayer.Position = point3d;
            currenthighttxt.Text = StringHelper.ToFormatMetre(point3d.Z);
            _globe.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the translation and height group, the rotation and scale group, and the OK and
        /// Cancel buttons, and wires the click, value-changed, Load and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnHlow = new DevExpress.XtraEditors.SimpleButton();
            this.btnHUp = new DevExpress.XtraEditors.SimpleButton();
            this.updowntxt = new DevExpress.XtraEditors.SpinEdit();
            this.btnselectend = new DevExpress.XtraEditors.SimpleButton();
            this.btnselectstart = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.currenthighttxt = new DevExpress.XtraEditors.TextEdit();
            this.endpositiontxt = new DevExpress.XtraEditors.TextEdit();
            this.startPositiontxt = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btncancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnsure = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.spinEditRotate = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditScale = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updowntxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currenthighttxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endpositiontxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPositiontxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditScale.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnHlow);
            this.groupControl1.Controls.Add(this.btnHUp);
            this.groupControl1.Controls.Add(this.updowntxt);
            this.groupControl1.Controls.Add(this.btnselectend);
            this.groupControl1.Controls.Add(this.btnselectstart);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.currenthighttxt);
            this.groupControl1.Controls.Add(this.endpositiontxt);
            this.groupControl1.Controls.Add(this.startPositiontxt);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(12, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(401, 172);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "平移升降";
            // 
            // btnHlow
            // 
            this.btnHlow.Location = new System.Drawing.Point(297, 136);
            this.btnHlow.Name = "btnHlow";
            this.btnHlow.Size = new System.Drawing.Size(75, 23);
            this.btnHlow.TabIndex = 20;
            this.btnHlow.Text = "高度降低";
            this.btnHlow.Click += new System.EventHandler(this.btnHlow_Click);
            // 
            // btnHUp
            // 
            this.btnHUp.Location = new System.Drawing.Point(216, 136);
            this.btnHUp.Name = "btnHUp";
            this.btnHUp.Size = new System.Drawing.Size(75, 23);
            this.btnHUp.TabIndex = 19;
            this.btnHUp.Text = "高度升高";
            this.btnHUp.Click += new System.EventHandler(this.btnHUp_Click);
            // 
            // updowntxt
            // 
            this.updowntxt.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.updowntxt.Location = new System.Drawing.Point(106, 138);
            this.updowntxt.Name = "updowntxt";
            this.updowntxt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.updowntxt.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.updowntxt.Size = new System.Drawing.Size(75, 20);
            this.updowntxt.TabIndex = 16;
            // 
            // btnselectend
            // 
            this.btnselectend.Location = new System.Drawing.Point(327, 70);
            this.btnselectend.Name = "btnselectend";
            this.btnselectend.Size = new System.Drawing.Size(45, 20);
            this.btnselectend.TabIndex = 15;
            this.btnselectend.Text = "选择";
            this.btnselectend.Click += new System.EventHandler(this.btnselectend_Click);
            // 
            // btnselectstart
            // 
            this.btnselectstart.Location = new System.Drawing.Point(327, 37);
            this.btnselectstart.Name = "btnselectstart";
            this.btnselectstart.Size = new System.Drawing.Size(45, 20);
            this.btnselectstart.TabIndex = 14;
            this.btnselectstart.Text = "选择";
            this.btnselectstart.Click += new System.EventHandler(this.btnselectstart_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(187, 141);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "米";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(187, 107);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 12;
            this.labelControl5.Text = "米";
            // 
            // currenthighttxt
            // 
            this.currenthighttxt.Location = new System.Drawing.Point(105, 104);
            this.currenthighttxt.Name = "currenthighttxt";
            this.currenthighttxt.Size = new System.Drawing.Size(76, 20);
            this.currenthighttxt.TabIndex = 9;
            // 
            // endpositiontxt
            // 
            this.endpositiontxt.Location = new System.Drawing.Point(105, 70);
            this.endpositiontxt.Name = "endpositiontxt";
            this.endpositiontxt.Properties.NullValuePrompt = "请在地图选择目标点";
            this.endpositiontxt.Size = new System.Drawing.Size(196, 20);
            this.endpositiontxt.TabIndex = 8;
            // 
            // startPositiontxt
            // 
            this.startPositiontxt.Location = new System.Drawing.Point(105, 37);
            this.startPositiontxt.Name = "startPositiontxt";
            this.startPositiontxt.Properties.NullValuePrompt = "请在地图选择起始点";
            this.startPositiontxt.Size = new System.Drawing.Size(196, 20);
            this.startPositiontxt.TabIndex = 7;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(27, 141);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 14);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "高度调整值：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(27, 107);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(72, 14);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "当前高度值：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(27, 73);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "目标点位置：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(27, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "起始点位置：";
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(353, 299);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(60, 23);
            this.btncancel.TabIndex = 6;
            this.btncancel.Text = "取消";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnsure
            // 
            this.btnsure.Location = new System.Drawing.Point(267, 299);
            this.btnsure.Name = "btnsure";
            this.btnsure.Size = new System.Drawing.Size(60, 23);
            this.btnsure.TabIndex = 5;
            this.btnsure.Text = "确定";
            this.btnsure.Click += new System.EventHandler(this.btnsure_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.spinEditRotate);
            this.groupControl2.Controls.Add(this.spinEditScale);
            this.groupControl2.Controls.Add(this.labelControl7);
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.labelControl10);
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl2.Location = new System.Drawing.Point(12, 178);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(401, 103);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "旋转缩放";
            // 
            // spinEditRotate
            // 
            this.spinEditRotate.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditRotate.Location = new System.Drawing.Point(105, 29);
            this.spinEditRotate.Name = "spinEditRotate";
            this.spinEditRotate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditRotate.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinEditRotate.Properties.MinValue = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.spinEditRotate.Size = new System.Drawing.Size(75, 20);
            this.spinEditRotate.TabIndex = 17;
            this.spinEditRotate.EditValueChanged += new System.EventHandler(this.spinEditRotate_EditValueChanged);
            // 
            // spinEditScale
            // 
            this.spinEditScale.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditScale.Location = new System.Drawing.Point(106, 63);
            this.spinEditScale.Name = "spinEditScale";
            this.spinEditScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditScale.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEditScale.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.spinEditScale.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.spinEditScale.Size = new System.Drawing.Size(75, 20);
            this.spinEditScale.TabIndex = 16;
            this.spinEditScale.EditValueChanged += new System.EventHandler(this.spinEditScale_EditValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(187, 66);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 13;
            this.labelControl7.Text = "倍";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(187, 32);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(12, 14);
            this.labelControl8.TabIndex = 12;
            this.labelControl8.Text = "度";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(27, 66);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(72, 14);
            this.labelControl9.TabIndex = 3;
            this.labelControl9.Text = "缩放倍数值：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(27, 32);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(72, 14);
            this.labelControl10.TabIndex = 2;
            this.labelControl10.Text = "旋转角度值：";
            // 
            // FrmBIMLayerEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(426, 338);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnsure);
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmBIMLayerEdit";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "BIM数据编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBIMLayerEdit_FormClosing);
            this.Load += new System.EventHandler(this.FrmBIMLayerEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updowntxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currenthighttxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endpositiontxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPositiontxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditScale.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
