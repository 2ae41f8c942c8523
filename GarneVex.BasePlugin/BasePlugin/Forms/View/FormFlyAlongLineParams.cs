/*
 * Collects camera height, speed, pitch and direction for a fly-along-line animation and turns a
 * list of geographic points into timed camera keyframes. The dialog opens either on an existing
 * item, whose points are copied as they are, or on a drawn polyline, whose points are smoothed
 * once on first use. Preview and save both run UpdateFlyItem, which reads the editors, creates or
 * refreshes the item and calls GetViewPoints to build keyframes. Preview then passes those
 * keyframes to the globe as a flight, and save returns OK to the caller. The editor handlers clamp
 * values as they are typed, and closing the dialog stops any flight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Utility;
using GarneVex.BasePlugin.Classes;
using GarneVex.Core;
using GarneVex.Core.Classes;
using GarneVex.GlobeEngineExtension.Classes;
using DalnoLin.DataProcessingBuilder.Class.Analysis;

namespace GarneVex.BasePlugin.Forms.View
{
    /// <summary>
    /// Shown as a dialog. The caller reads flyAniListItem after an OK result.
    /// </summary>
    public class FormFlyAlongLineParams : GarneVex.Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// Read-only view of the item being edited. When the dialog was opened from a polyline, it
        /// stays null until the first preview or save.
        /// </summary>
        public GarneVex.BasePlugin.Classes.FlyAniListItem flyAniListItem
        {
            get => _flyAniListItem;
        }

        /// <summary>
        /// Set by the item constructor or created by UpdateFlyItem. Every later update changes this
        /// same object.
        /// </summary>
        private GarneVex.BasePlugin.Classes.FlyAniListItem _flyAniListItem { get; set; }
        /// <summary>
        /// True only for a freshly drawn line until UpdateFlyItem has smoothed it once.
        /// </summary>
        private bool isNeedSmooth = false;
        //线段平滑参数
        private const int minAngle = 0;
        /// <summary>
        /// These smoothing constants are passed unchanged, in the order they are declared, to
        /// AngleBasedLineCornerSmoother.SmoothByAngleFixed in UpdateFlyItem.
        /// </summary>
        private const int maxAngle = 180;
        private const int smoothIntensity = 1;
        private const int segments = 8;
        private const int baseDistance = 100;
        private const double minSmoothDistance = 0.1;  // 0.1米
        private const double epsilon = 1e-9;

        /// <summary>
        /// The dialog's own working list of points. Smoothing replaces it with a new list, and
        /// UpdateFlyItem stores this same list reference on the item.
        /// </summary>
        private List<GeoPoint> linePoints = new List<GeoPoint>();
        /// <summary>
        /// Opens an existing fly item. Its saved line is used as is, without smoothing.
        /// </summary>
        public FormFlyAlongLineParams(GarneVex.BasePlugin.Classes.FlyAniListItem flyItem)
        {
            InitializeComponent();
            _flyAniListItem = flyItem;
            // The editors start from the saved parameters, so saving without edits rebuilds the
            // same keyframes from the same values.
            this.txtHeight.Text = flyItem.FlyAlonglineParams.HeightRelativeLine.ToString();
            this.txtPitchAngle.Text = flyItem.FlyAlonglineParams.TiltAngle.ToString();
            this.txtFlySpped.Text = flyItem.FlyAlonglineParams.FlySpeed.ToString();
            // Index 0 is forward along the line and index 1 is reverse, matching UpdateFlyItem.
            this.radioDirectionGroup.SelectedIndex = flyItem.FlyAlonglineParams.IsLineDirection == true ? 0 : 1;
            this.isNeedSmooth = false;
            // The points are added to the dialog's own list. UpdateFlyItem later assigns that list
            // back to the item's FlyLinePostions.
            foreach (var item in flyItem.FlyLinePostions)
            {
                linePoints.Add(item);
            }
        }

        /// <summary>
        /// Opens a freshly drawn line. It is smoothed on the first preview or save, and the fly
        /// item is created then.
        /// </summary>
        public FormFlyAlongLineParams(PolylineGeometry polylineGeometry)
        {
            InitializeComponent();
            this.isNeedSmooth = true;
            foreach (var item in polylineGeometry.Positions)
            {
                linePoints.Add(item);
            }
        }
        /// <summary>
        /// True when any of the three editors is empty. Both buttons return early in that case, so
        /// UpdateFlyItem never parses empty text.
        /// </summary>
        private bool HasEmptyParams()
        {
            return string.IsNullOrEmpty(this.txtHeight.Text)
                || string.IsNullOrEmpty(this.txtFlySpped.Text)
                || string.IsNullOrEmpty(this.txtPitchAngle.Text);
        }

        private void btnPreviewFly_Click(object sender, EventArgs e)
        {
            if (HasEmptyParams())
                return;
            // Preview updates the item in place. If the dialog was opened on an existing item,
            // that item keeps the new values even when the dialog is then cancelled.
            UpdateFlyItem();

            // The keyframes come straight from the item just rebuilt, so the preview always
            // matches what a save would store.
            var animation = Animation.CreateAnimation(_flyAniListItem.ViewPoints, 1.00);
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlightPath = animation;
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.StartFlight();
        }

        /// <summary>
        /// Builds one keyframe per segment, placed at the segment's start, plus one final keyframe
        /// at the last point, so n points give n keyframes. Each FlyDelayTime is the time spent
        /// moving on to the next keyframe. Example: 3 points give keyframes 0, 1 and 2.
        /// </summary>
        private List<ViewPointsItem> GetViewPoints(List<GeoPoint> pos, int height, int pitchAngle, int speed)
        {
            List<ViewPointsItem> viewPointsItems = new List<ViewPointsItem>();
            // With fewer than two points the loop never runs and the flight has no keyframes.
            for (int i = 0; i < pos.Count - 1; i++)
            {
                GeoPoint start = new GeoPoint(pos[i].Longitude, pos[i].Latitude, pos[i].Height);
                GeoPoint end = new GeoPoint(pos[i + 1].Longitude, pos[i + 1].Latitude, pos[i + 1].Height);
                // Only the heading is kept from this call. Pitch, focal point and range are
                // replaced by the user's values below.
                Viewpoint viewpoint = Toolkit.CalculateViewPointByLine(start, end, -30, -60, true);
                viewpoint.Pitch = pitchAngle;
                viewpoint.FocalPoint = start;
                viewpoint.Range = height;
                // Converting to geocentric 3D points makes the distance a straight-line length in
                // Cartesian units rather than a difference in longitude and latitude.
                var view1 = pos[i].ToGeocenticPoint3D();
                var view2 = pos[i + 1].ToGeocenticPoint3D();
                var vector1 = view1.BuildVectorwithEndPoint(view2);

                // Euclidean length of the segment vector.
                double dis1 = Math.Sqrt(
                                    Math.Pow(vector1.X, 2) +
                                    Math.Pow(vector1.Y, 2) +
                                    Math.Pow(vector1.Z, 2)
                                );
                // Speed is entered in km/h and dividing by 3.6 gives m/s, so this is the segment's
                // flight time in seconds. Example: 100 m at 80 km/h is about 22.2 m/s, so 4.5 s.
                // Very short segments are floored to 0.001 s.
                double distance = dis1 / ((double)speed / 3.6);
                // A new GUID is made on every rebuild, so keyframe Ids change with each preview or
                // save. Name holds the segment index.
                viewPointsItems.Add(new ViewPointsItem
                {
                    Id = Guid.NewGuid().ToString(),
                    Name = i.ToString(),
                    PointCameraState = viewpoint.ToGSOCameraState(),
                    FlyDelayTime = distance < 0.001 ? 0.001 : distance,
                });
                // On the last segment, add one more keyframe centred on the final point so the
                // flight ends there. It reuses the last segment's heading, pitch and range.
                if (i == pos.Count - 2)
                {
                    // FocalPoint was set to the segment start, so this vector equals vector1 and
                    // dis2 equals dis1.
                    var camera = viewpoint.FocalPoint.ToGeocenticPoint3D();
                    var head = pos[i + 1].ToGeocenticPoint3D();
                    var vector2 = camera.BuildVectorwithEndPoint(head);

                    double dis2 = Math.Sqrt(
                                    Math.Pow(vector2.X, 2) +
                                    Math.Pow(vector2.Y, 2) +
                                    Math.Pow(vector2.Z, 2)
                                );

                    // Example: a 100 m last segment at speed 80 gives 1.25. Values below 0.01 are
                    // raised to 0.01.
                    double target = dis2 / speed;

                    // The final keyframe is named with the last point's index, so the names run
                    // from 0 to n-1 without gaps.
                    var view3 = new Viewpoint((i + 1).ToString(), pos[i + 1], viewpoint.Heading, viewpoint.Pitch, viewpoint.Range);
                    viewPointsItems.Add(new ViewPointsItem
                    {
                        Id = Guid.NewGuid().ToString(),
                        Name = (i + 1).ToString(),
                        PointCameraState = view3.ToGSOCameraState(),
                        FlyDelayTime = target < 0.01 ? 0.01 : target,
                    });
                }
            }
            return viewPointsItems;
        }


        /// <summary>
        /// The numeric integer mask set in InitializeComponent keeps the text parseable by
        /// Convert.ToInt32. Example: 120000 becomes 99999 and -5 becomes 0.
        /// </summary>
        private void txtHeight_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtHeight.Text))
                return;
            int height = Convert.ToInt32(this.txtHeight.Text);
            // Height is clamped to 0..99999 metres. Out-of-range values are replaced in the
            // editor.
            if (height < 0 || height > 99999)
            {
                height = height < 0 ? 0 : 99999;
                // Detach the handler while writing the clamped value, so the write does not
                // re-enter this handler.
                this.txtHeight.EditValueChanged -= txtHeight_EditValueChanged;
                this.txtHeight.EditValue = height;
                this.txtHeight.Refresh();
                this.txtHeight.EditValueChanged += txtHeight_EditValueChanged;
            }
        }

        /// <summary>
        /// Example: 0 becomes 1 and 12000 becomes 9999.
        /// </summary>
        private void txtFlySpped_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtFlySpped.Text))
                return;
            int height = Convert.ToInt32(this.txtFlySpped.Text);
            // Speed is clamped to 1..9999. The lower bound keeps the per-segment time division in
            // GetViewPoints from dividing by zero.
            if (height < 1 || height > 9999)
            {
                height = height < 1 ? 1 : 9999;
                this.txtFlySpped.EditValueChanged -= txtFlySpped_EditValueChanged;
                this.txtFlySpped.EditValue = height;
                this.txtFlySpped.Refresh();
                this.txtFlySpped.EditValueChanged += txtFlySpped_EditValueChanged;
            }
        }

        /// <summary>
        /// Example: -120 becomes -90 and 95 becomes 90.
        /// </summary>
        private void txtPitchAngle_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtPitchAngle.Text))
                return;
            int height = Convert.ToInt32(this.txtPitchAngle.Text);
            // Pitch is clamped to -90..90 degrees.
            if (height < -90 || height > 90)
            {
                height = height < -90 ? -90 : 90;
                this.txtPitchAngle.EditValueChanged -= txtPitchAngle_EditValueChanged;
                this.txtPitchAngle.EditValue = height;
                this.txtPitchAngle.Refresh();
                this.txtPitchAngle.EditValueChanged += txtPitchAngle_EditValueChanged;
            }
        }

        /// <summary>
        /// Rebuilds the stored line, parameters and keyframes from the current editor values.
        /// Preview and save both call this.
        /// </summary>
        private void UpdateFlyItem()
        {
            // The callers have already checked that these fields are not empty, so these
            // conversions parse text the masks keep numeric.
            int height = Convert.ToInt32(this.txtHeight.Text);
            int speed = Convert.ToInt32(this.txtFlySpped.Text);
            int pitchAngle = Convert.ToInt32(this.txtPitchAngle.Text);
            if (isNeedSmooth == true)
            {
                //如果是绘制而成就进行平滑，反之不用平滑。
                linePoints = AngleBasedLineCornerSmoother.SmoothByAngleFixed(
                                linePoints.ToArray(),
                                minAngle, maxAngle, smoothIntensity,
                                segments, baseDistance, minSmoothDistance).ToList();
                // Clear the flag so later previews or saves do not smooth the already smoothed
                // line again.
                isNeedSmooth = false;//使多次修改只平滑1次
            }

            // The item is still null only when the dialog was opened from a drawn polyline and
            // this is the first preview or save.
            if (_flyAniListItem == null)
            {
                // A new item gets a GUID Id in its 32-digit "N" form and the fly-along-line type,
                // and is kept for every later update.
                _flyAniListItem = new FlyAniListItem();
                _flyAniListItem.Id = Guid.NewGuid().ToString("N");
                _flyAniListItem.FlyType = EnumFlyType.FlyAlongLine;
            }
            _flyAniListItem.FlyLinePostions = linePoints;

            // A new parameters object replaces the old one on each call, rather than the old one
            // being edited.
            var _flyAlong = new FlyAlongLineParams()
            {
                HeightRelativeLine = height,
                FlySpeed = speed,
                TiltAngle = pitchAngle,
                IsLineDirection = this.radioDirectionGroup.SelectedIndex == 0,
            };
            _flyAniListItem.FlyAlonglineParams = _flyAlong;

            // Reverse a copy so the stored line always keeps its drawn order. The direction is
            // kept only as the IsLineDirection flag.
            var curPoints = new List<GeoPoint>(linePoints);
            if (this.radioDirectionGroup.SelectedIndex == 1)
            {
                curPoints.Reverse();//重新排序
            }
            // The new keyframes replace any previous ones on the item.
            flyAniListItem.ViewPoints = GetViewPoints(curPoints, height, pitchAngle, speed);
        }

        /// <summary>
        /// 保存飞行轨迹保存本质上是更新飞行信息。
        /// </summary>
        private void btnSaveFlyPath_Click(object sender, EventArgs e)
        {
            // With a missing value the dialog stays open and nothing is saved or recorded.
            if (HasEmptyParams())
                return;
            // Records a usage entry. When BuriedMgr is null this is skipped.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)EnumRunningNodeType.Application_PluginFlyAlongLineGenerateAni, true, null);
            });
            // Update before setting OK so the caller reads the new keyframes from flyAniListItem.
            UpdateFlyItem();
            // Cancel never sets DialogResult, so callers can tell a save apart by this OK result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs for Cancel, for Save and for closing from the window frame alike.
        /// </summary>
        private void FormFlyAlongLineParams_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops any running preview flight however the dialog is closed.
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.StopFlight();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components when they exist, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The editors start at 200, 80 and -30, and their EditValueChanged
        /// handlers are attached after these defaults are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveFlyPath = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreviewFly = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.radioDirectionGroup = new DevExpress.XtraEditors.RadioGroup();
            this.txtPitchAngle = new DevExpress.XtraEditors.TextEdit();
            this.txtFlySpped = new DevExpress.XtraEditors.TextEdit();
            this.txtHeight = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioDirectionGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPitchAngle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFlySpped.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(249, 58);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(53, 14);
            this.labelControl8.TabIndex = 15;
            this.labelControl8.Text = "公里/小时";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(249, 18);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 12;
            this.labelControl7.Text = "米";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(44, 58);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = "飞行速度：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 18);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "相机距线高度：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(249, 98);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 17;
            this.labelControl6.Text = "度";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(57, 98);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(48, 14);
            this.labelControl5.TabIndex = 16;
            this.labelControl5.Text = "俯仰角：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(44, 138);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 19;
            this.labelControl3.Text = "飞行顺序：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(247, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 24);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSaveFlyPath
            // 
            this.btnSaveFlyPath.Location = new System.Drawing.Point(161, 185);
            this.btnSaveFlyPath.Name = "btnSaveFlyPath";
            this.btnSaveFlyPath.Size = new System.Drawing.Size(78, 24);
            this.btnSaveFlyPath.TabIndex = 23;
            this.btnSaveFlyPath.Text = "保存/录制";
            this.btnSaveFlyPath.Click += new System.EventHandler(this.btnSaveFlyPath_Click);
            // 
            // btnPreviewFly
            // 
            this.btnPreviewFly.Location = new System.Drawing.Point(16, 185);
            this.btnPreviewFly.Name = "btnPreviewFly";
            this.btnPreviewFly.Size = new System.Drawing.Size(72, 24);
            this.btnPreviewFly.TabIndex = 24;
            this.btnPreviewFly.Text = "预览飞行";
            this.btnPreviewFly.Click += new System.EventHandler(this.btnPreviewFly_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Location = new System.Drawing.Point(0, 172);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(317, 1);
            this.panelControl1.TabIndex = 25;
            // 
            // radioDirectionGroup
            // 
            this.radioDirectionGroup.Location = new System.Drawing.Point(109, 134);
            this.radioDirectionGroup.Name = "radioDirectionGroup";
            this.radioDirectionGroup.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.radioDirectionGroup.Properties.Appearance.Options.UseBackColor = true;
            this.radioDirectionGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioDirectionGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "正向"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "反向")});
            this.radioDirectionGroup.Size = new System.Drawing.Size(137, 23);
            this.radioDirectionGroup.TabIndex = 20;
            // 
            // txtPitchAngle
            // 
            this.txtPitchAngle.EditValue = "-30";
            this.txtPitchAngle.Location = new System.Drawing.Point(114, 96);
            this.txtPitchAngle.Name = "txtPitchAngle";
            this.txtPitchAngle.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtPitchAngle.Properties.MaskSettings.Set("mask", "d");
            this.txtPitchAngle.Size = new System.Drawing.Size(132, 20);
            this.txtPitchAngle.TabIndex = 18;
            this.txtPitchAngle.EditValueChanged += new System.EventHandler(this.txtPitchAngle_EditValueChanged);
            // 
            // txtFlySpped
            // 
            this.txtFlySpped.EditValue = "80";
            this.txtFlySpped.Location = new System.Drawing.Point(114, 56);
            this.txtFlySpped.Name = "txtFlySpped";
            this.txtFlySpped.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtFlySpped.Properties.MaskSettings.Set("mask", "d");
            this.txtFlySpped.Size = new System.Drawing.Size(132, 20);
            this.txtFlySpped.TabIndex = 14;
            this.txtFlySpped.EditValueChanged += new System.EventHandler(this.txtFlySpped_EditValueChanged);
            // 
            // txtHeight
            // 
            this.txtHeight.EditValue = "200";
            this.txtHeight.Location = new System.Drawing.Point(114, 16);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtHeight.Properties.MaskSettings.Set("mask", "d");
            this.txtHeight.Size = new System.Drawing.Size(132, 20);
            this.txtHeight.TabIndex = 13;
            this.txtHeight.EditValueChanged += new System.EventHandler(this.txtHeight_EditValueChanged);
            // 
            // FormFlyAlongLineParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(317, 221);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.btnPreviewFly);
            this.Controls.Add(this.btnSaveFlyPath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.radioDirectionGroup);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtPitchAngle);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.txtFlySpped);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormFlyAlongLineParams";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "沿线飞行参数设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFlyAlongLineParams_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioDirectionGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPitchAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFlySpped.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtFlySpped;
        private DevExpress.XtraEditors.TextEdit txtHeight;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtPitchAngle;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// UpdateFlyItem reads the selected index both for the IsLineDirection flag and to decide
        /// whether the point copy is reversed.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioDirectionGroup;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSaveFlyPath;
        private DevExpress.XtraEditors.SimpleButton btnPreviewFly;
        private DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
