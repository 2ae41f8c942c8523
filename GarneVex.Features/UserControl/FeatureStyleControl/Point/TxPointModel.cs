/*
 * Edits two symbols taken from a PointStyleManager: a model symbol (enabled flag, file path,
 * scale, XYZ rotation) and a particle system symbol (image, rate, gravity, lifetime, unit, scales,
 * colours, image sizes, speeds, lives, heading, pitch, emitter size). On Load the stored values
 * are copied into the editors first, and only then are the change handlers attached. Each handler
 * passes a string key and a delegate that writes one symbol property to SetValueAction from
 * TxStyleBaseControl. BtnOk and BtnCancel forward to the base class's SetFeatureStyle and
 * FeatureStyleClear.
 */
#region

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;
using Path = System.IO.Path;

#endregion

namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    public partial class TxPointModel : TxStyleBaseControl, IFeaturesUc, IStyleControl
    {
        /// <summary>
        /// Source of both symbols below; kept for the lifetime of the control.
        /// </summary>
        private PointStyleManager _pointStyle;
        /// <summary>
        /// Read once in the constructor; the model handlers write to this reference and do not read
        /// the manager's property again.
        /// </summary>
        private TxModelSymbol _modelSymbol;
        /// <summary>
        /// Read once in the constructor; the particle handlers write to this reference.
        /// </summary>
        private TxParticleSystemSymbol _particleSymbol;
        /// <summary>
        /// The base constructor receives whether the manager's _styleFt is null; a null pointStyle
        /// throws while that argument is evaluated, before any field is set.
        /// </summary>
        public TxPointModel(PointStyleManager pointStyle) : base(pointStyle._styleFt == null)
        {
            // The symbols are cached before InitializeComponent, and PointModel_Load reads them
            // when the control loads.
            _pointStyle = pointStyle;
            _modelSymbol = _pointStyle.ModelSymbol;
            _particleSymbol = _pointStyle.ParticleSystem;
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: every editor is filled before any handler is attached, so the initial
        /// assignments do not raise the handlers and nothing is written back to the symbols while
        /// loading.
        /// </summary>
        private void PointModel_Load(object sender, EventArgs e)
        {
            //初始化combobox项
            AddEmitters();
            //参数初始化
            checkEditModel.Checked = _modelSymbol.Enabled == true;
            textEditPath.Text = _modelSymbol.ModelPath;
            // Rounding to 3 places matches the "n3" mask, for example 1.23456 shows as 1.235; a
            // missing scale clears the spin.
            spinEditScale.EditValue = _modelSymbol.Scale.HasValue ? Math.Round(_modelSymbol.Scale.Value, 3) : (object)null;
            if (_modelSymbol.Rotation.HasValue)
            {
                var rotation = _modelSymbol.Rotation.Value;
                // Rounds to 2 places, then takes the remainder by 360, which keeps the sign of the
                // input: 370.5 shows as 10.5, and -30 stays -30.
                spinEditRotateX.EditValue = Math.Round(rotation.X, 2) % 360;
                spinEditRotateY.EditValue = Math.Round(rotation.Y, 2) % 360;
                spinEditRotateZ.EditValue = Math.Round(rotation.Z, 2) % 360;
            }
            else
            {
                // With no stored rotation, all three spins are cleared rather than set to zero.
                spinEditRotateX.EditValue = null;
                spinEditRotateY.EditValue = null;
                spinEditRotateZ.EditValue = null;
            }
            checkParticle.Checked = _particleSymbol.Enabled == true ? true : false;
            pictureArrow.Image = _particleSymbol.Image;
            spinEmissionRate.EditValue = _particleSymbol.EmissionRate;
            spinGravity.EditValue = _particleSymbol.Gravity;
            spinLifetime.EditValue = _particleSymbol.Lifetime;
            chkLoop.Checked = _particleSymbol.Loop == true ? true : false;
            if (_particleSymbol.SizeInMeters.HasValue)
            {
                // True selects the first item of cbount and false selects the second;
                // Cbount_SelectedIndexChanged maps index 0 back to true.
                if (_particleSymbol.SizeInMeters.Value)
                    cbount.SelectedIndex = 0;
                else
                    cbount.SelectedIndex = 1;
            }
            else
            {
                // A null unit clears the combo so that neither item is selected.
                cbount.EditValue = null;
            }
            spinStartScale.EditValue = _particleSymbol.StartScale;
            spinEndScale.EditValue = _particleSymbol.EndScale;
            // A null colour is shown as Color.Empty.
            colorStartColor.EditValue = _particleSymbol.StartColor ?? Color.Empty;
            colorEndColor.EditValue = _particleSymbol.EndColor ?? Color.Empty;
            #region 粒子参数初始化

            // The null-conditional gives null when no size is stored, which clears the spin; width
            // and height come from the same SizeF.
            spinMinimumImageSizeW.EditValue = _particleSymbol.MinimumImageSize?.Width;
            spinMinimumImageSizeH.EditValue = _particleSymbol.MinimumImageSize?.Height;
            spinMaximumImageSizeW.EditValue = _particleSymbol.MaximumImageSize?.Width;
            spinMaximumImageSizeH.EditValue = _particleSymbol.MaximumImageSize?.Height;
            spinMinimumSpeed.EditValue = _particleSymbol.MinimumSpeed;
            spinMaximumSpeed.EditValue = _particleSymbol.MaximumSpeed;
            spinMinimumParticleLife.EditValue = _particleSymbol.MinimumParticleLife;
            spinMaximumParticleLife.EditValue = _particleSymbol.MaximumParticleLife;
            spinHeading.EditValue = _particleSymbol.Heading;
            spinPitch.EditValue = _particleSymbol.Pitch;

            #endregion

            #region 注册事件

            // The handlers are attached here, after every value above has been set.
            checkEditModel.CheckedChanged += CheckEditModel_CheckedChanged;
            spinEditScale.EditValueChanged += SpinEditScale_EditValueChanged;
            spinEditRotateZ.EditValueChanged += SpinEditRotate_EditValueChanged;
            spinEditRotateY.EditValueChanged += SpinEditRotate_EditValueChanged;
            spinEditRotateX.EditValueChanged += SpinEditRotate_EditValueChanged;

            //粒子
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
            //发射器
            comboBoxEmitter.SelectedIndexChanged += comboBoxEmitter_SelectedIndexChanged;
            spinEmtter.EditValueChanged += SpinEmtter_EditValueChanged;
            spinEmitterW.EditValueChanged += SpinEmitterW_EditValueChanged;
            spinEmitterH.EditValueChanged += SpinEmitterH_EditValueChanged;
            spinEmitterZ.EditValueChanged += SpinEmitterZ_EditValueChanged;
            #endregion


        }

        private void AddEmitters()
        {

        }

        /// <summary>
        /// The control's decimal value is cast to double when the action runs, not when the event
        /// fires.
        /// </summary>
        private void SpinPitch_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinPitch_EditValueChanged)}", () =>
            {
                _particleSymbol.Pitch = (double)spinPitch.Value;
            });
        }

        private void SpinHeading_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinHeading_EditValueChanged)}", () =>
            {
                _particleSymbol.Heading = (double)spinHeading.Value;
            });
        }

        /// <summary>
        /// The width is stored under its own key, and then RemoveAction is called with
        /// "EmitterSize", the key SpinEmtter_EditValueChanged uses.
        /// </summary>
        private void SpinEmitterW_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"SetEmitterParamsW", () =>
            {
                _particleSymbol.EmitterSizeW = (double)spinEmitterW.Value;
            });
            // The height and Z handlers make the same removal; the single-size handler makes none
            // for these three keys.
            RemoveAction($"EmitterSize");
        }
        private void SpinEmitterH_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"SetEmitterParamsH", () =>
            {
                _particleSymbol.EmitterSizeH = (double)spinEmitterH.Value;
            });
            RemoveAction($"EmitterSize");
        }
        private void SpinEmitterZ_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"SetEmitterParamsZ", () =>
            {
                _particleSymbol.EmitterSizeZ = (double)spinEmitterZ.Value;
            });
            RemoveAction($"EmitterSize");
        }
        /// <summary>
        /// Stores the single emitter size under the "EmitterSize" key that the box-dimension
        /// handlers remove.
        /// </summary>
        private void SpinEmtter_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"EmitterSize", () =>
            {
                _particleSymbol.EmitterSize = (double)spinEmtter.Value;
            });
        }

        private void comboBoxEmitter_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For a BOX emitter, the three dimension spins and their labels are shown and the single
        /// size spin is hidden. Any other type shows only the single size spin.
        /// </summary>
        private void SetVisible(EmitterType txEmitterType)
        {
            var vsB = txEmitterType == EmitterType.BOX;
            spinEmtter.Visible = !vsB;
            // The chained assignment sets the label and its spin to the same visibility.
            labelEmW.Visible = spinEmitterW.Visible = vsB;
            labelEmH.Visible = spinEmitterH.Visible = vsB;
            labelEmZ.Visible = spinEmitterZ.Visible = vsB;
        }

        private void SpinMaximumParticleLife_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinMaximumParticleLife_EditValueChanged)}", () =>
            {
                // A decimal narrowed to float; the spin's MaxValue of 99.9 bounds the input.
                _particleSymbol.MaximumParticleLife = (float)spinMaximumParticleLife.Value;
            });
        }

        private void SpinMinimumParticleLife_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinMinimumParticleLife_EditValueChanged)}", () =>
            {
                _particleSymbol.MinimumParticleLife = (float)spinMinimumParticleLife.Value;
            });
        }

        private void SpinMaximumSpeed_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinMaximumSpeed_EditValueChanged)}", () =>
            {
                _particleSymbol.MaximumSpeed = (float)spinMaximumSpeed.Value;
            });
        }

        private void SpinMinimumSpeed_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinMinimumSpeed_EditValueChanged)}", () =>
            {
                _particleSymbol.MinimumSpeed = (float)spinMinimumSpeed.Value;
            });
        }

        /// <summary>
        /// The width and height handlers both call one setter, so either edit writes the whole
        /// size.
        /// </summary>
        private void SpinMaximumImageSizeH_EditValueChanged(object sender, EventArgs e)
        {
            SetMaxImageSize();
        }

        private void SpinMaximumImageSizeW_EditValueChanged(object sender, EventArgs e)
        {
            SetMaxImageSize();
        }

        /// <summary>
        /// Reads both spins under one shared key, so an edit to either one stores a full SizeF; for
        /// example, width 2 and height 3 give SizeF(2, 3).
        /// </summary>
        private void SetMaxImageSize()
        {
            SetValueAction($"{nameof(SetMaxImageSize)}", () =>
            {
                _particleSymbol.MaximumImageSize = new SizeF((float)spinMaximumImageSizeW.Value, (float)spinMaximumImageSizeH.Value);
            });
        }

        private void SpinMinimumImageSizeH_EditValueChanged(object sender, EventArgs e)
        {
            SetMinImageSize();
        }

        private void SpinMinimumImageSizeW_EditValueChanged(object sender, EventArgs e)
        {
            SetMinImageSize();
        }

        /// <summary>
        /// Same pattern as SetMaxImageSize, applied to the minimum pair.
        /// </summary>
        private void SetMinImageSize()
        {
            SetValueAction($"{nameof(SetMinImageSize)}", () =>
            {
                _particleSymbol.MinimumImageSize = new SizeF((float)spinMinimumImageSizeW.Value, (float)spinMinimumImageSizeH.Value);
            });
        }

        private void ColorEndColor_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(ColorEndColor_EditValueChanged)}", () =>
            {
                // Stores the picker's EditValue directly, so Color.Empty set during load is what
                // is written if nothing else changes.
                _particleSymbol.EndColor = colorEndColor.EditValue;
            });
        }

        private void ColorStartColor_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(ColorStartColor_EditValueChanged)}", () =>
            {
                _particleSymbol.StartColor = colorStartColor.EditValue;
            });
        }

        private void SpinEndScale_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinEndScale_EditValueChanged)}", () =>
            {
                _particleSymbol.EndScale = (float)spinEndScale.Value;
            });
        }

        private void SpinStartScale_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinStartScale_EditValueChanged)}", () =>
            {
                _particleSymbol.StartScale = (float)spinStartScale.Value;
            });
        }

        /// <summary>
        /// Index 0 stores true; any other index, including -1 when nothing is selected, stores
        /// false.
        /// </summary>
        private void Cbount_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(Cbount_SelectedIndexChanged)}", () =>
            {
                _particleSymbol.SizeInMeters = cbount.SelectedIndex == 0;
            });
        }

        /// <summary>
        /// Checked is read when the action runs.
        /// </summary>
        private void ChkLoop_CheckedChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(ChkLoop_CheckedChanged)}", () =>
            {
                _particleSymbol.Loop = chkLoop.Checked;
            });
        }

        private void SpinLifetime_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinLifetime_EditValueChanged)}", () =>
            {
                // spinLifetime accepts whole numbers from 1 to 999, which are cast to float here.
                _particleSymbol.Lifetime = (float)spinLifetime.Value;
            });
        }

        private void SpinGravity_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinGravity_EditValueChanged)}", () =>
            {
                // The spin limits gravity to the range -1000 to 1000, matching the (±1000) label
                // beside it.
                _particleSymbol.Gravity = (float)spinGravity.Value;
            });
        }

        private void SpinEmissionRate_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction($"{nameof(SpinEmissionRate_EditValueChanged)}", () =>
            {
                // The spin limits the integer rate to 1 to 500 per second.
                _particleSymbol.EmissionRate = (float)spinEmissionRate.Value;
            });
        }

        /// <summary>
        /// A cancelled dialog leaves both the picture and the symbol unchanged.
        /// </summary>
        private void PictureArrow_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;";
            // The dialog starts in a folder under the configured resources directory.
            fileDialog.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Reading the whole file into memory first means the image file is not held open
                // by the picture.
                // The stream stays open for the life of the image, which needs it for later use.
                MemoryStream fs = new MemoryStream(File.ReadAllBytes(fileDialog.FileName));
                // The image is shown first, and the action then reads it back from pictureArrow.
                pictureArrow.Image = Image.FromStream(fs);
                SetValueAction($"{nameof(PictureArrow_Click)}", () =>
                {
                    _particleSymbol.Image = pictureArrow.Image;
                });
            }
        }

        /// <summary>
        /// ControlEnable runs before the enabled flag is written.
        /// </summary>
        private void CheckParticle_CheckedChanged(object sender, EventArgs e)
        {
            ControlEnable();
            SetValueAction($"{nameof(CheckParticle_CheckedChanged)}", () =>
            {
                _particleSymbol.Enabled = checkParticle.Checked;
            });
        }
        private void SpinEditRotate_EditValueChanged(object sender, EventArgs e)
        {
            // The rotation is built when the event fires, not inside the delegate, so the action
            // stores the values as they were at that moment. Each axis is reduced modulo 360; for
            // example, X = 365 becomes 5.
            Point3d rotation = new Point3d((double)(spinEditRotateX.Value % 360), (double)(spinEditRotateY.Value % 360), (double)(spinEditRotateZ.Value % 360));
            SetValueAction($"{nameof(SpinEditRotate_EditValueChanged)}", () =>
            {
                _modelSymbol.Rotation = rotation;
            });
        }
        private void SpinEditScale_EditValueChanged(object sender, EventArgs e)
        {
            // Captured before the action is queued, for the same reason as the rotation above.
            float sc = (float)spinEditScale.Value;
            SetValueAction($"{nameof(SpinEditScale_EditValueChanged)}", () =>
            {
                _modelSymbol.Scale = sc;
            });
        }
        private void ControlEnable()
        {
        }
        private void CheckEditModel_CheckedChanged(object sender, EventArgs e)
        {
            ControlEnable();
            SetValueAction($"{nameof(CheckEditModel_CheckedChanged)}", () =>
            {
                _modelSymbol.Enabled = checkEditModel.Checked;
            });
        }

        /// <summary>
        /// Only a confirmed single selection of a .glb, .gltf or .tbm file updates the read-only
        /// path box and the model path.
        /// </summary>
        private void textEditPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "选择模型";
            fileDialog.Filter = "模型文件|*.glb;*.gltf;*.tbm";
            fileDialog.Multiselect = false;
            // The initial folder is a fixed subpath of the configured resources directory.
            fileDialog.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "模型库", "在线内置模型库", "models");
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = fileDialog.FileName;
                textEditPath.Text = fileName;
                SetValueAction($"{nameof(textEditPath_ButtonClick)}", () =>
                {
                    _modelSymbol.ModelPath = fileName;
                });
            }
        }

        /// <summary>
        /// Identifies this page as the model style editor; the caption below is the tab text.
        /// </summary>
        public TxFeatureType FeatureType { get; set; } = TxFeatureType.Model;

        public string TabCaption { get; set; } = "模型";

        /// <summary>
        /// Discards edits through the base class's FeatureStyleClear.
        /// </summary>
        public void BtnCancel()
        {
            FeatureStyleClear();
        }

        /// <summary>
        /// Applies edits through the base class's SetFeatureStyle.
        /// </summary>
        public void BtnOk()
        {
            SetFeatureStyle();
        }

        /// <summary>
        /// Always reports valid; the spin ranges are the only limits applied to input here.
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
    }
}
