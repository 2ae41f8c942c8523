/*
 * Edits the image fill of a polygon material in a DevExpress panel: the fill mode, the repeat
 * size, the picture, and an optional flowing effect with its rate and angle. LoadData copies the
 * material's values into the editors while the handlers are detached, then binds them again. Each
 * handler writes one field into the shared material and calls SetMaterial, which hands the
 * material's CurrentMaterial to the shared symbol. The host calls Selected to push the material
 * and reload the editors, and UnSelected to stop the editors writing back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Properties;
using static GarneVex.Core.ConfigPath;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon.Material
{
    /// <summary>
    /// Image-fill page of the polygon material editor. It edits the given material in place and
    /// copies its current material onto the symbol after each change.
    /// </summary>
    public class TxImageMaterialCtrl : FeatureStyleControl.TxFeature.TxStyleBaseControl, IMaterialCtrl
    {
        /// <summary>
        /// The material being edited, held by reference. The handlers skip their writes when it is
        /// null, but LoadData, Selected and SetMaterial read it without a check, so those calls
        /// need a material.
        /// </summary>
        TxPolygonMaterial _polygonMaterial;
        /// <summary>
        /// Takes CurrentMaterial on every SetMaterial call and is read there without a null check.
        /// </summary>
        TxPolygonSymbol _polygonSymbol;

        /// <summary>
        /// These editors are built by InitializeComponent, and their change handlers are attached
        /// only through BindEvent.
        /// </summary>
        private LabelControl labelControl2;
        private SpinEdit spinMoveAngle;
        private LabelControl labelControl13;
        private LabelControl labelControl10;
        private CheckEdit chkMoving;
        private PanelControl panelRepeatControl;
        private LabelControl labelFillUnit;
        private TextEdit txtHorizentalRepeatCount;
        private LabelControl labelControl5;
        private LabelControl labelFill;
        private TextEdit txtVerticalRepeatCount;
        private PictureEdit pictureFillImgEdit;
        private ComboBoxEdit cbxFillMode;
        private LabelControl labelControl14;
        private LabelControl labelControl15;
        private SpinEdit spinMovRate;
        private LabelControl labelControl1;
        private IContainer components = null;

        /// <summary>
        /// Only stores the references and builds the layout. No handlers are bound and no values
        /// are loaded until LoadData or Selected runs.
        /// </summary>
        public TxImageMaterialCtrl(TxPolygonMaterial material, TxPolygonSymbol polygonSymbol, bool isBatch) : base(isBatch)
        {
            _polygonSymbol = polygonSymbol;
            _polygonMaterial = material;
            InitializeComponent();
        }

        public void LoadData()
        {
            // Handlers are detached while fields are filled so that loading does not push each
            // intermediate value back into the material and symbol.
            UnEvent();

            // Must run before SetFillMode below, which reads this value to choose the panel
            // layout.
            cbxFillMode.EditValue = _polygonMaterial.TextureTypeName;

            // Without stored image data the default resource is only displayed; the material's
            // ImgData stays null until a file is picked.
            if (_polygonMaterial.ImgData != null)
            {
                pictureFillImgEdit.EditValue = _polygonMaterial.ImgData;
                pictureFillImgEdit.Tag = "ImgUrl";
            }
            else
            {
                pictureFillImgEdit.EditValue = Resources.PolygonDefault;
                pictureFillImgEdit.Tag = "";
            }

            // With handlers detached this neither writes Moving back nor enables the spins;
            // ControlEnable below does the enabling.
            chkMoving.Checked = _polygonMaterial.Moving;
            // The spin shows seconds with one decimal while MovingRate is stored multiplied by 60;
            // a stored 90 displays as 1.5, and a stored 100 displays as 1.7 after rounding.
            spinMovRate.EditValue = Math.Round((_polygonMaterial.MovingRate / 60f), 1);
            spinMoveAngle.EditValue = _polygonMaterial.MoveAngle;
            // SetFillMode overwrites both repeat boxes with its mode defaults, so the stored
            // texture size is written after it; reversing the order would show the defaults
            // instead of the saved size.
            SetFillMode();
            txtHorizentalRepeatCount.EditValue = _polygonMaterial.TextureSize.Width;
            txtVerticalRepeatCount.EditValue = _polygonMaterial.TextureSize.Height;
            // BindEvent comes last so none of the assignments above reach the material.
            ControlEnable();
            BindEvent();
        }

        public void Selected()
        {
            // Picks the material type from the Moving flag before pushing, so the symbol gets a
            // static or flowing material matching the checkbox.
            if (_polygonMaterial.Moving)
                _polygonMaterial.MaterialType = PolygonMaterialType.DynamicMaterial;
            else
                _polygonMaterial.MaterialType = PolygonMaterialType.ImageMaterial;

            SetMaterial();
            // Runs after SetMaterial, and LoadData binds the handlers again; UnSelected is the
            // matching detach.
            LoadData();
        }

        /// <summary>
        /// Nothing is pushed to the symbol here, and the editors keep their values until the next
        /// LoadData.
        /// </summary>
        public void UnSelected()
        {
            UnEvent();
        }

        #region 事件处理操作
        /// <summary>
        /// 绑定事件
        /// </summary>
        private void BindEvent()
        {
            // Each call adds the handlers again, so two calls without UnEvent between them would
            // run every handler twice; LoadData always detaches first.
            cbxFillMode.EditValueChanged += cbxFillMode_EditValueChanged;
            txtHorizentalRepeatCount.EditValueChanged += txtHorizentalRepeatCount_EditValueChanged;
            txtVerticalRepeatCount.EditValueChanged += txtVerticalRepeatCount_EditValueChanged;
            pictureFillImgEdit.Click += pictureFillImgEdit_Click;
            chkMoving.CheckedChanged += ChkMoving_CheckedChanged;
            spinMovRate.EditValueChanged += TrackBarSpeed_EditValueChanged;
            spinMoveAngle.EditValueChanged += SpinMoveAngle_EditValueChanged;
        }

        /// <summary>
        /// 解绑事件
        /// </summary>
        private void UnEvent()
        {
            // Removing a handler that is not attached does nothing, so this also works on the
            // first LoadData, before any BindEvent.
            cbxFillMode.EditValueChanged -= cbxFillMode_EditValueChanged;
            txtHorizentalRepeatCount.EditValueChanged -= txtHorizentalRepeatCount_EditValueChanged;
            txtVerticalRepeatCount.EditValueChanged -= txtVerticalRepeatCount_EditValueChanged;
            pictureFillImgEdit.Click -= pictureFillImgEdit_Click;
            chkMoving.CheckedChanged -= ChkMoving_CheckedChanged;
            spinMovRate.EditValueChanged -= TrackBarSpeed_EditValueChanged;
            spinMoveAngle.EditValueChanged -= SpinMoveAngle_EditValueChanged;
        }

        /// <summary>
        /// 填充方式切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxFillMode_EditValueChanged(object sender, EventArgs e)
        {
            // With handlers bound, SetFillMode's text writes already push through the repeat-box
            // handlers. Switching to 平铺 with boxes at 1 and 1 stores size (2,1), then (2,2), each
            // pushed with the old TextureType. Only then is TextureType set, and the push below
            // carries it.
            SetFillMode(true);
            SetMaterial();
        }

        private void txtHorizentalRepeatCount_EditValueChanged(object sender, EventArgs e)
        {
            // SetRepeatCount reads both boxes, so editing either one rewrites the whole size.
            SetRepeatCount();
            SetMaterial();
        }

        private void txtVerticalRepeatCount_EditValueChanged(object sender, EventArgs e)
        {
            SetRepeatCount();
            SetMaterial();
        }

        /// <summary>
        /// If either box fails to parse, such as an empty box while typing, the stored size is left
        /// as it was; callers still push the unchanged material. Parsing uses the current culture.
        /// </summary>
        private void SetRepeatCount()
        {
            if (_polygonMaterial != null)
            {
                if (!double.TryParse(txtHorizentalRepeatCount.Text, out double w) ||
                    !double.TryParse(txtVerticalRepeatCount.Text, out double h))
                    return;
                float width = (float)w;
                float height = (float)h;
                _polygonMaterial.TextureSize = new SizeF(width, height);
            }
        }

        private void pictureFillImgEdit_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            // The browse starts in a texture folder under the configured resources directory.
            dialog.InitialDirectory = Path.Combine(CurrentResourcesDirPath, "纹理图片");
            dialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;";

            // On Cancel, the picture, tag and material stay unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The bytes are read into memory first so the picked file is not held open by the
                // Image afterwards. The memory stream stays open for the lifetime of the Image.
                var fs = new MemoryStream(File.ReadAllBytes(dialog.FileName));
                pictureFillImgEdit.Image = Image.FromStream(fs);
                // The tag holds the chosen path; LoadData puts a marker or an empty string here
                // instead.
                pictureFillImgEdit.Tag = dialog.FileName;
                if (_polygonMaterial != null)
                {
                    // The material gets the same Image object that the editor displays.
                    _polygonMaterial.ImgData = pictureFillImgEdit.Image;
                    SetMaterial();
                }
            }
        }

        /// <summary>
        /// ControlEnable runs even without a material so the rate and angle spins always follow the
        /// checkbox.
        /// </summary>
        private void ChkMoving_CheckedChanged(object sender, EventArgs e)
        {
            if (_polygonMaterial != null)
            {
                _polygonMaterial.Moving = chkMoving.Checked;
                if (chkMoving.Checked)
                {
                    _polygonMaterial.MaterialType = PolygonMaterialType.DynamicMaterial;
                }
                else
                {
                    _polygonMaterial.MaterialType = PolygonMaterialType.ImageMaterial;
                }
                SetMaterial();
            }
            ControlEnable();
        }

        private void TrackBarSpeed_EditValueChanged(object sender, EventArgs e)
        {
            if (_polygonMaterial != null)
            {
                // Inverse of the load conversion: 1.5 in the spin stores 90. The spin's minimum
                // keeps the stored value above zero.
                _polygonMaterial.MovingRate = (float)(spinMovRate.Value * 60);
                SetMaterial();
            }
        }

        private void SpinMoveAngle_EditValueChanged(object sender, EventArgs e)
        {
            // The value is read before the null check but is used only when a material exists. It
            // arrives as a decimal and is stored as a double.
            decimal value = spinMoveAngle.Value;

            if (_polygonMaterial != null)
            {
                _polygonMaterial.MoveAngle = (double)value;
                SetMaterial();
            }
        }

        #endregion

        #region 功能函数
        /// <summary>
        /// 设置填充方式
        /// </summary>
        private void SetFillMode(bool setType = false)
        {
            // The combo holds one of three literal strings; any other value matches no branch and
            // leaves panel, texts and masks as they were. EditValue must be non-null here or
            // Equals throws.
            if (cbxFillMode.EditValue.Equals("拉伸"))
            {
                panelRepeatControl.Visible = false;
                // Writing Text raises EditValueChanged on the repeat boxes when handlers are
                // bound, so a mode switch also writes the new size through SetRepeatCount.
                txtHorizentalRepeatCount.Text = "1";
                txtVerticalRepeatCount.Text = "1";
                // With setType false (the load path) only the UI changes and the stored
                // TextureType is kept. The single & evaluates both sides; the result is the same
                // as && here.
                if (_polygonMaterial != null & setType) _polygonMaterial.TextureType = DalnoLin.Data.ImageTileSizeUnit.RepeatTimes;
                txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                // Only the stretch mode hides the unit label; the other two modes show it and set
                // its text.
                labelFillUnit.Visible = false;
            }
            else if (cbxFillMode.EditValue.Equals("平铺"))
            {
                panelRepeatControl.Visible = true;
                labelFillUnit.Visible = true;
                // Tiling takes its size in the 米 unit, with fractional input allowed through the
                // "f" mask.
                labelFillUnit.Text = "米";
                labelFill.Text = "贴图长度：";
                txtHorizentalRepeatCount.Text = "2";
                txtVerticalRepeatCount.Text = "2";
                // Only this mode stores Meter; 拉伸 and 填充 both store RepeatTimes and differ only in
                // the panel and the default counts.
                if (_polygonMaterial != null & setType) _polygonMaterial.TextureType = DalnoLin.Data.ImageTileSizeUnit.Meter;
                txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if (cbxFillMode.EditValue.Equals("填充"))
            {
                // Repeat counts take whole numbers through the "d" mask, defaulting to 2 by 2.
                panelRepeatControl.Visible = true;
                labelFillUnit.Visible = true;
                labelFillUnit.Text = "次";
                labelFill.Text = "横纵次数：";
                txtHorizentalRepeatCount.Text = "2";
                txtVerticalRepeatCount.Text = "2";
                if (_polygonMaterial != null & setType) _polygonMaterial.TextureType = DalnoLin.Data.ImageTileSizeUnit.RepeatTimes;
                txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
        }

        private void ControlEnable()
        {
            // Changes only whether the spins can be edited; their values and the material are
            // untouched.
            bool value = chkMoving.Checked;
            spinMovRate.Enabled = value;
            spinMoveAngle.Enabled = value;
        }

        /// <summary>
        /// Every edit ends here; the symbol takes whatever CurrentMaterial returns after the
        /// material's fields have been updated.
        /// </summary>
        private void SetMaterial()
        {
            // The assignment goes to the base class's SetValueAction as a delegate under the name
            // "SetMaterial"; the base decides when and how it runs.
            SetValueAction("SetMaterial", () =>
            {
                _polygonSymbol.Material = _polygonMaterial.CurrentMaterial;
            });
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposing the base control also disposes the child editors added in
            // InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the starting layout and values: the combo on 拉伸 with its three fixed items, the
        /// repeat panel hidden, both boxes at "1", the angle spin at 0 with a maximum of 360, and
        /// the rate spin at 0.1 within 0.1 to 3600.0. The decimal constructors encode one decimal
        /// place through scale 1 in their flags. No handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            labelControl2 = new LabelControl();
            spinMoveAngle = new SpinEdit();
            labelControl13 = new LabelControl();
            labelControl10 = new LabelControl();
            chkMoving = new CheckEdit();
            panelRepeatControl = new PanelControl();
            labelFillUnit = new LabelControl();
            txtHorizentalRepeatCount = new TextEdit();
            labelControl5 = new LabelControl();
            labelFill = new LabelControl();
            txtVerticalRepeatCount = new TextEdit();
            pictureFillImgEdit = new PictureEdit();
            cbxFillMode = new ComboBoxEdit();
            labelControl14 = new LabelControl();
            labelControl15 = new LabelControl();
            spinMovRate = new SpinEdit();
            labelControl1 = new LabelControl();
            ((ISupportInitialize)spinMoveAngle.Properties).BeginInit();
            ((ISupportInitialize)chkMoving.Properties).BeginInit();
            ((ISupportInitialize)panelRepeatControl).BeginInit();
            panelRepeatControl.SuspendLayout();
            ((ISupportInitialize)txtHorizentalRepeatCount.Properties).BeginInit();
            ((ISupportInitialize)txtVerticalRepeatCount.Properties).BeginInit();
            ((ISupportInitialize)pictureFillImgEdit.Properties).BeginInit();
            ((ISupportInitialize)cbxFillMode.Properties).BeginInit();
            ((ISupportInitialize)spinMovRate.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(229, 69);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(6, 14);
            labelControl2.TabIndex = 105;
            labelControl2.Text = "°";
            // 
            // spinMoveAngle
            // 
            spinMoveAngle.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinMoveAngle.Location = new System.Drawing.Point(154, 66);
            spinMoveAngle.Name = "spinMoveAngle";
            spinMoveAngle.Properties.Appearance.Options.UseTextOptions = true;
            spinMoveAngle.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            spinMoveAngle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spinMoveAngle.Properties.EditValueChangedDelay = 10;
            spinMoveAngle.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            spinMoveAngle.Properties.MaskSettings.Set("mask", "d");
            spinMoveAngle.Properties.MaxLength = 3;
            spinMoveAngle.Properties.MaxValue = new decimal(new int[] { 360, 0, 0, 0 });
            spinMoveAngle.Size = new Size(70, 20);
            spinMoveAngle.TabIndex = 104;
            // 
            // labelControl13
            // 
            labelControl13.Location = new System.Drawing.Point(115, 68);
            labelControl13.Name = "labelControl13";
            labelControl13.Size = new Size(36, 14);
            labelControl13.TabIndex = 103;
            labelControl13.Text = "方向：";
            // 
            // labelControl10
            // 
            labelControl10.Location = new System.Drawing.Point(261, 71);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new Size(60, 14);
            labelControl10.TabIndex = 99;
            labelControl10.Text = "流动周期：";
            // 
            // chkMoving
            // 
            chkMoving.Location = new System.Drawing.Point(11, 66);
            chkMoving.Name = "chkMoving";
            chkMoving.Properties.Caption = "启用流动效果";
            chkMoving.Size = new Size(97, 20);
            chkMoving.TabIndex = 98;
            // 
            // panelRepeatControl
            // 
            panelRepeatControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelRepeatControl.Controls.Add(labelFillUnit);
            panelRepeatControl.Controls.Add(txtHorizentalRepeatCount);
            panelRepeatControl.Controls.Add(labelControl5);
            panelRepeatControl.Controls.Add(labelFill);
            panelRepeatControl.Controls.Add(txtVerticalRepeatCount);
            panelRepeatControl.Location = new System.Drawing.Point(17, 31);
            panelRepeatControl.Name = "panelRepeatControl";
            panelRepeatControl.Size = new Size(232, 31);
            panelRepeatControl.TabIndex = 97;
            panelRepeatControl.Visible = false;
            // 
            // labelFillUnit
            // 
            labelFillUnit.Location = new System.Drawing.Point(211, 8);
            labelFillUnit.Name = "labelFillUnit";
            labelFillUnit.Size = new Size(12, 14);
            labelFillUnit.TabIndex = 76;
            labelFillUnit.Text = "米";
            // 
            // txtHorizentalRepeatCount
            // 
            txtHorizentalRepeatCount.EditValue = "1";
            txtHorizentalRepeatCount.Location = new System.Drawing.Point(70, 6);
            txtHorizentalRepeatCount.Name = "txtHorizentalRepeatCount";
            txtHorizentalRepeatCount.Properties.EditFormat.FormatString = "d";
            txtHorizentalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtHorizentalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            txtHorizentalRepeatCount.Size = new Size(54, 20);
            txtHorizentalRepeatCount.TabIndex = 64;
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(134, 11);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(7, 14);
            labelControl5.TabIndex = 66;
            labelControl5.Text = "*";
            // 
            // labelFill
            // 
            labelFill.Location = new System.Drawing.Point(7, 8);
            labelFill.Name = "labelFill";
            labelFill.Size = new Size(60, 14);
            labelFill.TabIndex = 63;
            labelFill.Text = "横纵次数：";
            // 
            // txtVerticalRepeatCount
            // 
            txtVerticalRepeatCount.EditValue = "1";
            txtVerticalRepeatCount.Location = new System.Drawing.Point(151, 6);
            txtVerticalRepeatCount.Name = "txtVerticalRepeatCount";
            txtVerticalRepeatCount.Properties.EditFormat.FormatString = "f";
            txtVerticalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtVerticalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            txtVerticalRepeatCount.Size = new Size(54, 20);
            txtVerticalRepeatCount.TabIndex = 65;
            // 
            // pictureFillImgEdit
            // 
            pictureFillImgEdit.EditValue = Resources.PolygonDefault;
            pictureFillImgEdit.Location = new System.Drawing.Point(325, 10);
            pictureFillImgEdit.Name = "pictureFillImgEdit";
            pictureFillImgEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictureFillImgEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            pictureFillImgEdit.Size = new Size(154, 49);
            pictureFillImgEdit.TabIndex = 96;
            // 
            // cbxFillMode
            // 
            cbxFillMode.EditValue = "拉伸";
            cbxFillMode.Location = new System.Drawing.Point(87, 7);
            cbxFillMode.Name = "cbxFillMode";
            cbxFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbxFillMode.Properties.Items.AddRange(new object[] { "拉伸", "平铺", "填充" });
            cbxFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbxFillMode.Size = new Size(154, 20);
            cbxFillMode.TabIndex = 95;
            // 
            // labelControl14
            // 
            labelControl14.Location = new System.Drawing.Point(261, 10);
            labelControl14.Name = "labelControl14";
            labelControl14.Size = new Size(60, 14);
            labelControl14.TabIndex = 94;
            labelControl14.Text = "填充图片：";
            // 
            // labelControl15
            // 
            labelControl15.Location = new System.Drawing.Point(23, 9);
            labelControl15.Name = "labelControl15";
            labelControl15.Size = new Size(60, 14);
            labelControl15.TabIndex = 93;
            labelControl15.Text = "填充类型：";
            // 
            // spinMovRate
            // 
            spinMovRate.EditValue = new decimal(new int[] { 1, 0, 0, 65536 });
            spinMovRate.Location = new System.Drawing.Point(327, 68);
            spinMovRate.Name = "spinMovRate";
            spinMovRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spinMovRate.Properties.MaskSettings.Set("mask", "f1");
            spinMovRate.Properties.MaxValue = new decimal(new int[] { 36000, 0, 0, 65536 });
            spinMovRate.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 65536 });
            spinMovRate.Size = new Size(134, 20);
            spinMovRate.TabIndex = 106;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(467, 71);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(12, 14);
            labelControl1.TabIndex = 107;
            labelControl1.Text = "秒";
            // 
            // TxImageMaterialCtrl
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(labelControl1);
            Controls.Add(spinMovRate);
            Controls.Add(labelControl2);
            Controls.Add(spinMoveAngle);
            Controls.Add(labelControl13);
            Controls.Add(labelControl10);
            Controls.Add(chkMoving);
            Controls.Add(panelRepeatControl);
            Controls.Add(pictureFillImgEdit);
            Controls.Add(cbxFillMode);
            Controls.Add(labelControl14);
            Controls.Add(labelControl15);
            Name = "ImageMaterialCtrl";
            Size = new Size(500, 97);
            ((ISupportInitialize)spinMoveAngle.Properties).EndInit();
            ((ISupportInitialize)chkMoving.Properties).EndInit();
            ((ISupportInitialize)panelRepeatControl).EndInit();
            panelRepeatControl.ResumeLayout(false);
            panelRepeatControl.PerformLayout();
            ((ISupportInitialize)txtHorizentalRepeatCount.Properties).EndInit();
            ((ISupportInitialize)txtVerticalRepeatCount.Properties).EndInit();
            ((ISupportInitialize)pictureFillImgEdit.Properties).EndInit();
            ((ISupportInitialize)cbxFillMode.Properties).EndInit();
            ((ISupportInitialize)spinMovRate.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
