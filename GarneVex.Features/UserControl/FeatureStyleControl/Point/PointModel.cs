/*
 * Edits the model and particle parts of a point feature's style directly from a panel of editors.
 * On load, the style is read from the manager's feature node, the model controls are filled from
 * its model symbol, and only then are the change handlers attached. Each handler writes one
 * control's value straight into the model symbol or the particle symbol as soon as it changes. The
 * two enable check boxes drive ControlEnable and also create or attach the symbol that the other
 * handlers write into. markerStyle and particleStyle are the shared state, and both are set in the
 * Load handler.
 */
using System;
using System.IO;
using System.Windows.Forms;

using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Data;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using Path = System.IO.Path;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    public partial class PointModel : DevExpress.XtraEditors.XtraUserControl, IFeaturesUc, IStyleControl
    {
        /// <summary>
        /// Source of the edited feature; the Load handler reads the style from its
        /// TxFtureNode.Fture.Style.
        /// </summary>
        private BaseGeometryCtrls _manager;
        /// <summary>
        /// The feature's point style, set on load; every model edit and the particle attachment go
        /// through it.
        /// </summary>
        private DalnoLin.Data.PointStyle markerStyle;
        /// <summary>
        /// Particle symbol that all particle handlers write to; it is either the style's own symbol
        /// or a fresh one not yet attached to the style.
        /// </summary>
        private ParticleSystemSymbol particleStyle;

        public TxFeatureType FeatureType { get; set; } =
            TxFeatureType.Model;

        public string TabCaption { get; set; } = "模型";

        /// <summary>
        /// The manager is stored here, but it is only read in the Load handler, so it must hold the
        /// feature by the time the control loads.
        /// </summary>
        public PointModel(BaseGeometryCtrls manager)
        {
            _manager = manager;
            InitializeComponent();
        }

        private void PointModel_Load(object sender, EventArgs e)
        {
            AddEmitters();

            #region 模型
            markerStyle = _manager.TxFtureNode.Fture.Style as DalnoLin.Data.PointStyle;
            // When the style has no particle symbol, a new one is edited in memory;
            // CheckParticle_CheckedChanged attaches it to the style on the first toggle.
            particleStyle = markerStyle.ParticleSystemSymbol ?? new ParticleSystemSymbol();
            var modelSymbol = markerStyle.ModelSymbol;
            if (modelSymbol != null)
            {
                checkEditModel.Checked = modelSymbol.Enabled;
                textEditPath.Text = modelSymbol.Model;

                // Only the Z scale component is shown, because edits always write a uniform scale
                // to X, Y and Z.
                spinEditScale.EditValue = Math.Round(modelSymbol.Scale.Z, 3);
                // Rounding happens before wrapping into one turn, so a rotation of 725.456 becomes
                // 725.46 and then 5.46.
                spinEditRotateX.EditValue = Math.Round(modelSymbol.Rotation.X, 2) % 360;
                spinEditRotateY.EditValue = Math.Round(modelSymbol.Rotation.Y, 2) % 360;
                spinEditRotateZ.EditValue = Math.Round(modelSymbol.Rotation.Z, 2) % 360;
            }
            else checkEditModel.Checked = false;
            // Sets the enabled state from the loaded check state before any handler is attached,
            // so this first pass does not write back into the style.
            ControlEnable();

            // Handlers are attached only after the controls are filled, so filling them above does
            // not fire writes into the symbols.
            checkEditModel.CheckedChanged += CheckEditModel_CheckedChanged;
            spinEditScale.EditValueChanged += SpinEditScale_EditValueChanged;
            spinEditRotateZ.EditValueChanged += SpinEditRotate_EditValueChanged;
            spinEditRotateY.EditValueChanged += SpinEditRotate_EditValueChanged;
            spinEditRotateX.EditValueChanged += SpinEditRotate_EditValueChanged;
            #endregion

            #region 粒子
            checkParticle.CheckedChanged += CheckParticle_CheckedChanged;
            pictureArrow.Click += PictureArrow_Click;
            spinEmissionRate.EditValueChanged += SpinEmissionRate_EditValueChanged;
            spinGravity.EditValueChanged += SpinGravity_EditValueChanged;
            spinLifetime.EditValueChanged += SpinLifetime_EditValueChanged;
            chkLoop.CheckedChanged += ChkLoop_CheckedChanged;
            cbount.SelectedIndexChanged += Cbount_SelectedIndexChanged;
            spinStartScale.EditValueChanged += SpinStartScale_EditValueChanged;
            spinEndScale.EditValueChanged += SpinEndScale_EditValueChanged;
            colorStartColor.EditValueChanged += ColorStartColor_EditValueChanged;
            colorEndColor.EditValueChanged += ColorEndColor_EditValueChanged;
            spinMinimumImageSizeW.EditValueChanged += SpinMinimumImageSizeW_EditValueChanged;
            spinMinimumImageSizeH.EditValueChanged += SpinMinimumImageSizeH_EditValueChanged;
            spinMaximumImageSizeW.EditValueChanged += SpinMaximumImageSizeW_EditValueChanged;
            spinMaximumImageSizeH.EditValueChanged += SpinMaximumImageSizeH_EditValueChanged;
            spinMinimumSpeed.EditValueChanged += SpinMinimumSpeed_EditValueChanged;
            spinMaximumSpeed.EditValueChanged += SpinMaximumSpeed_EditValueChanged;
            spinMinimumParticleLife.EditValueChanged += SpinMinimumParticleLife_EditValueChanged;
            spinMaximumParticleLife.EditValueChanged += SpinMaximumParticleLife_EditValueChanged;
            spinHeading.EditValueChanged += SpinHeading_EditValueChanged;
            spinPitch.EditValueChanged += SpinPitch_EditValueChanged;
            comboBoxEmitter.SelectedIndexChanged += comboBoxEmitter_SelectedIndexChanged;
            spinEmtter.EditValueChanged += SpinEmtter_EditValueChanged;
            spinEmitterW.EditValueChanged += SpinEmitter_EditValueChanged;
            spinEmitterH.EditValueChanged += SpinEmitter_EditValueChanged;
            spinEmitterZ.EditValueChanged += SpinEmitter_EditValueChanged;
            #endregion
        }

        private void SpinPitch_EditValueChanged(object sender, EventArgs e)
        {
            // The designer limits pitch to -90..90 and heading to 0..360; both are stored as
            // double.
            particleStyle.Pitch = (double)spinPitch.Value;
        }

        private void SpinHeading_EditValueChanged(object sender, EventArgs e)
        {
            particleStyle.Heading = (double)spinHeading.Value;
        }

        /// <summary>
        /// The width, height and length spins share this handler, so a change to any one of them
        /// rewrites the whole box size.
        /// </summary>
        private void SpinEmitter_EditValueChanged(object sender, EventArgs e)
        {
            SetEmitterParams();
        }
        private void SpinEmtter_EditValueChanged(object sender, EventArgs e)
        {
            SetEmitterParams();
        }

        /// <summary>
        /// Chooses the field to write from the emitter's own Type, not from the combo box, and maps
        /// the spins differently for each type. A box gets (W, H, Z) as its dimensions, sphere and
        /// circle get spinEmtter as a radius, and a cone gets the same spin as an angle. Any other
        /// type leaves the emitter unchanged.
        /// </summary>
        private void SetEmitterParams()
        {
            switch (particleStyle.Emitter.Type)
            {
                case EmitterType.BOX:
                    var boxEmitter = particleStyle.Emitter as BoxEmitter;
                    boxEmitter.Dimensions = new DalnoLin.Data.Point3d((double)spinEmitterW.Value, (double)spinEmitterH.Value, (double)spinEmitterZ.Value);
                    break;
                case EmitterType.SPHERE:
                    var sphereEmitter = particleStyle.Emitter as SphereEmitter;
                    sphereEmitter.Radius = (double)spinEmtter.Value;
                    break;
                case EmitterType.CIRCLE:
                    var circleEmitter = particleStyle.Emitter as CircleEmitter;
                    circleEmitter.Radius = (double)spinEmtter.Value;
                    break;
                case EmitterType.CONE:
                    var coneEmitter = particleStyle.Emitter as ConeEmitter;
                    coneEmitter.Angle = (double)spinEmtter.Value;
                    break;
            }
        }

        private void AddEmitters()
        {
        }

        private void comboBoxEmitter_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void SpinMaximumParticleLife_EditValueChanged(object sender, EventArgs e)
        {
            // The min and max life bound a per-particle random life, as the tooltips state; the
            // two handlers write them separately.
            particleStyle.MaximumParticleLife = (float)spinMaximumParticleLife.Value;
        }

        private void SpinMinimumParticleLife_EditValueChanged(object sender, EventArgs e)
        {
            particleStyle.MinimumParticleLife = (float)spinMinimumParticleLife.Value;
        }

        private void SpinMaximumSpeed_EditValueChanged(object sender, EventArgs e)
        {
            particleStyle.MaximumSpeed = (float)spinMaximumSpeed.Value;
        }

        private void SpinMinimumSpeed_EditValueChanged(object sender, EventArgs e)
        {
            particleStyle.MinimumSpeed = (float)spinMinimumSpeed.Value;
        }

        private void SpinMaximumImageSizeH_EditValueChanged(object sender, EventArgs e)
        {
            SetMaxImageSize();
        }

        private void SpinMaximumImageSizeW_EditValueChanged(object sender, EventArgs e)
        {
            SetMaxImageSize();
        }
        /// <summary>
        /// Both width and height are read on every change, so editing one side keeps the other. For
        /// example, W=2 and H=3 give SizeF(2, 3).
        /// </summary>
        private void SetMaxImageSize()
        {
            particleStyle.MaximumImageSize = new System.Drawing.SizeF(
                (float)spinMaximumImageSizeW.Value, (float)spinMaximumImageSizeH.Value);
        }

        private void SpinMinimumImageSizeH_EditValueChanged(object sender, EventArgs e)
        {
            SetMinImageSize();
        }

        private void SpinMinimumImageSizeW_EditValueChanged(object sender, EventArgs e)
        {
            SetMinImageSize();
        }
        private void SetMinImageSize()
        {
            // Works the same way as SetMaxImageSize, but for the size a particle has at birth.
            particleStyle.MinimumImageSize = new System.Drawing.SizeF(
                 (float)spinMinimumImageSizeW.Value, (float)spinMinimumImageSizeH.Value);
        }

        private void ColorEndColor_EditValueChanged(object sender, EventArgs e)
        {
            particleStyle.EndColor = colorEndColor.EditValue;
        }

        private void ColorStartColor_EditValueChanged(object sender, EventArgs e)
        {
            particleStyle.StartColor = colorStartColor.EditValue;
        }

        private void SpinEndScale_EditValueChanged(object sender, EventArgs e)
        {
            particleStyle.EndScale = (float)spinEndScale.Value;
        }

        private void SpinStartScale_EditValueChanged(object sender, EventArgs e)
        {
            particleStyle.StartScale = (float)spinStartScale.Value;
        }

        private void Cbount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the first item, meters. Any other index, including -1 when nothing is
            // selected, gives pixel sizing.
            particleStyle.SizeInMeters = (cbount.SelectedIndex == 0);
        }

        private void ChkLoop_CheckedChanged(object sender, EventArgs e)
        {
            particleStyle.Loop = chkLoop.Checked;
        }

        private void SpinLifetime_EditValueChanged(object sender, EventArgs e)
        {
            // The designer keeps this an integer from 1 to 999, but it is stored as a float.
            particleStyle.Lifetime = (float)spinLifetime.Value;
        }

        private void SpinGravity_EditValueChanged(object sender, EventArgs e)
        {
            // The designer range is -1000..1000; positive values float upward, per the label's
            // tooltip.
            particleStyle.Gravity = (float)spinGravity.Value;
        }
        private void SpinEmissionRate_EditValueChanged(object sender, EventArgs e)
        {
            particleStyle.EmissionRate = (float)spinEmissionRate.Value;
        }

        private void PictureArrow_Click(object sender, EventArgs e)
        {

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;";
            dialog.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The file is read fully into memory first, so the image is not read from the file
                // on disk. The stream stays open for the life of the image, which needs it for
                // later use.
                MemoryStream stream = new MemoryStream(File.ReadAllBytes(dialog.FileName));
                pictureArrow.Image = System.Drawing.Image.FromStream(stream);
                // The particle symbol holds the same Image object as the picture box, not a
                // separate copy made here.
                particleStyle.Image = pictureArrow.Image;
            }
        }

        private void CheckParticle_CheckedChanged(object sender, EventArgs e)
        {
            // Refreshes the enabled state first, so the particle controls follow the box even if a
            // later step fails.
            ControlEnable();
            particleStyle.Enabled = checkParticle.Checked;
            // Attaches the symbol only when the style has none, so an existing symbol is never
            // replaced. The particle controls stay disabled until this box is checked, so edits
            // made before attachment cannot happen through the UI.
            if (markerStyle.ParticleSystemSymbol == null) 
                markerStyle.ParticleSystemSymbol = particleStyle;
        }

        private void SpinEditRotate_EditValueChanged(object sender, EventArgs e)
        {
            // Reads all three spins on every change, so one handler serves the X, Y and Z spins.
            // Each value is wrapped modulo 360, for example 370 becomes 10.
            DalnoLin.Data.Point3d p = new DalnoLin.Data.Point3d((double)(spinEditRotateX.Value % 360) , (double)(spinEditRotateY.Value % 360), (double)(spinEditRotateZ.Value % 360));
            // Assumes ModelSymbol exists; the rotate and scale spins are disabled until
            // CheckEditModel_CheckedChanged creates it.
            markerStyle.ModelSymbol.Rotation = p;
        }

        private void SpinEditScale_EditValueChanged(object sender, EventArgs e)
        {
            float scale = (float)spinEditScale.Value;
            // The single spin value is written to all three axes, so the model always scales
            // uniformly.
            markerStyle.ModelSymbol.Scale = new DalnoLin.Data.Point3d(scale, scale, scale);
        }

        /// <summary>
        /// Applies the two check boxes to their groups: checkEditModel enables the model controls
        /// and checkParticle enables the particle controls. It runs on load and on each toggle of
        /// either box.
        /// </summary>
        private void ControlEnable()
        {
            #region 模型
            textEditPath.Enabled = checkEditModel.Checked;
            spinEditScale.Enabled = checkEditModel.Checked;
            spinEditRotateX.Enabled = checkEditModel.Checked;
            spinEditRotateY.Enabled = checkEditModel.Checked;
            spinEditRotateZ.Enabled = checkEditModel.Checked;
            #endregion
            #region 粒子
            var enabled = checkParticle.Checked;

            pictureArrow.Enabled = enabled;
            spinEmissionRate.Enabled = enabled;
            spinGravity.Enabled = enabled;
            spinLifetime.Enabled = enabled;
            chkLoop.Enabled = enabled;
            cbount.Enabled = enabled;
            spinStartScale.Enabled = enabled;
            spinEndScale.Enabled = enabled;
            colorStartColor.Enabled = enabled;
            colorEndColor.Enabled = enabled;
            spinMinimumImageSizeW.Enabled = enabled;
            spinMinimumImageSizeH.Enabled = enabled;
            spinMaximumImageSizeW.Enabled = enabled;
            spinMaximumImageSizeH.Enabled = enabled;
            spinMinimumSpeed.Enabled = enabled;
            spinMaximumSpeed.Enabled = enabled;
            spinMinimumParticleLife.Enabled = enabled;
            spinMaximumParticleLife.Enabled = enabled;
            spinHeading.Enabled = enabled;
            spinPitch.Enabled = enabled;
            comboBoxEmitter.Enabled = enabled;
            spinEmtter.Enabled = enabled;
            spinEmitterW.Enabled = enabled;
            spinEmitterH.Enabled = enabled;
            spinEmitterZ.Enabled = enabled;
            #endregion
        }

        private void CheckEditModel_CheckedChanged(object sender, EventArgs e)
        {
            ControlEnable();
            // Turning the box on creates the model symbol if needed and then pushes every current
            // control value into it. This includes a path that was picked while no symbol existed.
            if (checkEditModel.Checked)
            {
                if (markerStyle.ModelSymbol == null)
                    markerStyle.ModelSymbol = new ModelSymbol();
                markerStyle.ModelSymbol.Enabled = true;
                markerStyle.ModelSymbol.Model = textEditPath.Text;

                DalnoLin.Data.Point3d rotation = new DalnoLin.Data.Point3d((double)(spinEditRotateX.Value % 360), (double)(spinEditRotateY.Value % 360), (double)(spinEditRotateZ.Value % 360));
                markerStyle.ModelSymbol.Rotation = rotation;

                float scale = (float)spinEditScale.Value;
                markerStyle.ModelSymbol.Scale = new DalnoLin.Data.Point3d(scale, scale, scale);
            }
            else
            {
                // Turning the box off keeps the symbol and its settings and only clears Enabled,
                // so turning it back on restores the same model.
                if (markerStyle.ModelSymbol != null)
                    markerStyle.ModelSymbol.Enabled = false;
            }
        }

        private void textEditPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "选择模型";
            dialog.Filter = "模型文件|*.glb;*.gltf;*.tbm";
            dialog.Multiselect = false;
            dialog.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "模型库", "在线内置模型库", "models");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;
                textEditPath.Text = path;
                // With no symbol yet, the path is kept only in the text box and is copied into the
                // symbol when the model box is checked.
                if (markerStyle.ModelSymbol != null)
                    markerStyle.ModelSymbol.Model = path;
            }
        }
        #region 继承

        public void BtnCancel()
        {
        }

        public void BtnOk()
        {
        }



        /// <summary>
        /// Always reports valid, because every edit has already been written into the style.
        /// </summary>
        public bool GetValidate()
        {
            return true;
        }

        public void RefreshManager(BaseGeometryCtrls manager)
        {

        }

        public void Selected()
        {

        }

        public void UnSelected()
        {

        }
        #endregion
    }
}
