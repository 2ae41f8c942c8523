/*
 * Edits the extrusion part of a polyline style: whether extrusion is on, the height mode and
 * height, the body facade color and texture, and the top line type. The control reads from the
 * manager's ExtrusionSymbol once the Load event fires. User edits then flow back into that symbol
 * through SetValueAction. The texture and line-type combos choose which material sub-editor is
 * built into the body and top panels. BtnOk and BtnCancel pass the apply or clear call to those
 * sub-editors before doing the same on this control.
 */
using GarneVex.Core.Classes;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material;
using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Data;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using GarneVex.Features.UserControl.FeatureStyleControl.Polygon.Material;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline
{
    public partial class
        TxPolylineStrectch : TxStyleBaseControl, IStyleControl, IFeaturesUc
    {
        public string TabCaption { get; set; } = "拉伸";

        public TxFeatureType FeatureType { get; set; } = TxFeatureType.StretchLine;

        /// <summary>
        /// Source of every value shown here; the handlers below write back into its ExtrusionSymbol
        /// and that symbol's BodySymbol and TailSymbol.
        /// </summary>
        private PolylineStyleManager _polylineStyle;
        /// <summary>
        /// Wraps the body symbol's material; it stays null until LoadData runs, and
        /// CheckUseTexturebody_CheckedChanged returns early while it is null.
        /// </summary>
        private TxPolygonMaterial bodypm = null;
        private TxLineMaterial lineMaterial;

        /// <summary>
        /// Current top-line sub-editor; null when the line type text matches none of the cases in
        /// GetCtrl.
        /// </summary>
        private IMaterialCtrl lineCtrl;
        private TxPolygonSymbol bodySymbol;
        private IMaterialCtrl bodymaterialCtrl;

        /// <summary>
        /// True when the manager has no _styleFt; the same condition goes to the base constructor
        /// and to every sub-editor built here.
        /// </summary>
        private bool isBatch;

        public TxPolylineStrectch(PolylineStyleManager polylineStyle) : base(polylineStyle._styleFt == null)
        {
            isBatch = polylineStyle._styleFt == null;
            _polylineStyle = polylineStyle;
            InitializeComponent();
        }

        private void PolylineStrectch_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Detaches the handlers before filling the editors so that setting their values does not
        /// write back into the symbol, then reattaches them at the end. bodySymbol and bodypm must
        /// be set before SetBodySelected, and lineMaterial before SetLineSelected, because the
        /// sub-editors are built from them.
        /// </summary>
        private void LoadData()
        {
            UnEvent();
            //拉伸
            ckStrech.Checked = _polylineStyle.ExtrusionSymbol.Enabled ?? false;
            // The null-conditional chain leaves the combo empty when ExtrusionSymbol or
            // HeightReference is null.
            cbxStretchMode.EditValue = _polylineStyle.ExtrusionSymbol?.HeightReference?.ToDescription();
            spinExtrudeValueEdit.EditValue = _polylineStyle.ExtrusionSymbol.Height;

            //主体立面
            bodySymbol = _polylineStyle.ExtrusionSymbol.BodySymbol;
            bodypm = new TxPolygonMaterial(bodySymbol.Material);
            colorFillPickEdit.EditValue = bodySymbol.MaterialColor ?? System.Drawing.Color.Empty;
            checkUseBodyTexture.Checked = bodySymbol.Enabled ?? false;

            checkUseTexturebody.Checked = bodypm.UsingMaterial;
            // The texture type is filled only when a material is in use; otherwise it is set to
            // null, so SetBodySelected builds no sub-editor and empties the body panel.
            if (bodypm.UsingMaterial)
                cmbMaterialTypebody.EditValue =
                    PolygonMaterialTypeToCombo.ToTextureTypeComboEditValue(bodypm.MaterialType, false);
            else
                cmbMaterialTypebody.EditValue = null;
            SetBodySelected();
            bodymaterialCtrl?.LoadData();

            //顶线
            lineMaterial = new TxLineMaterial(this._polylineStyle.ExtrusionSymbol.TailSymbol.Material);
            checkTailLineVisible.Checked = _polylineStyle.ExtrusionSymbol.TailSymbol.Enabled ?? false;
            // If this text matches none of the four line types, GetCtrl returns null and the top
            // panel stays empty.
            cbxTaillineType.EditValue = lineMaterial.MaterialType.ToLineTypeComboEditValue();
            SetLineSelected();
            lineCtrl?.LoadData();

            BindEvent();
        }

        /// <summary>
        /// Must list the same handlers as UnEvent; LoadData calls UnEvent first, so running
        /// LoadData again does not subscribe a handler twice.
        /// </summary>
        private void BindEvent()
        {
            ckStrech.CheckedChanged += CkStrech_CheckedChanged;
            cbxStretchMode.SelectedIndexChanged += CbxStretchMode_SelectedIndexChanged;
            spinExtrudeValueEdit.EditValueChanged += SpinExtrudeValueEdit_EditValueChanged;
            checkUseBodyTexture.CheckedChanged += CheckUseBodyTexture_CheckedChanged;
            colorFillPickEdit.EditValueChanged += ColorFillPickEdit_EditValueChanged;

            checkUseTexturebody.CheckedChanged += CheckUseTexturebody_CheckedChanged;
            cmbMaterialTypebody.SelectedIndexChanged += CmbMaterialTypebody_SelectedIndexChanged;

            checkTailLineVisible.CheckedChanged += CheckTailLineVisible_CheckedChanged;
            cbxTaillineType.SelectedIndexChanged += CbxTailOutlineType_SelectedIndexChanged;
        }

        private void UnEvent()
        {
            ckStrech.CheckedChanged -= CkStrech_CheckedChanged;
            cbxStretchMode.SelectedIndexChanged -= CbxStretchMode_SelectedIndexChanged;
            spinExtrudeValueEdit.EditValueChanged -= SpinExtrudeValueEdit_EditValueChanged;
            checkUseBodyTexture.CheckedChanged -= CheckUseBodyTexture_CheckedChanged;
            colorFillPickEdit.EditValueChanged -= ColorFillPickEdit_EditValueChanged;

            checkUseTexturebody.CheckedChanged -= CheckUseTexturebody_CheckedChanged;
            cmbMaterialTypebody.SelectedIndexChanged -= CmbMaterialTypebody_SelectedIndexChanged;

            checkTailLineVisible.CheckedChanged -= CheckTailLineVisible_CheckedChanged;
            cbxTaillineType.SelectedIndexChanged -= CbxTailOutlineType_SelectedIndexChanged;
        }

        //拉伸高度
        private void SpinExtrudeValueEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The decimal spin value is cast to double for the symbol's Height; the write goes
            // through the base SetValueAction, keyed by this handler's name.
            SetValueAction(nameof(SpinExtrudeValueEdit_EditValueChanged), () =>
            {
                if (this._polylineStyle.ExtrusionSymbol != null)
                    this._polylineStyle.ExtrusionSymbol.Height = (double)spinExtrudeValueEdit.Value;
            });
        }

        private void CbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetValueAction(nameof(CbxStretchMode_SelectedIndexChanged),
                () =>
                {
                    // Maps the combo text back to a height reference with ToExtrudeType.
                    if (this._polylineStyle.ExtrusionSymbol != null)
                        this._polylineStyle.ExtrusionSymbol.HeightReference =
                            cbxStretchMode.EditValue.ToString().ToExtrudeType();
                });
        }

        private void CkStrech_CheckedChanged(object sender, EventArgs e)
        {
            SetValueAction(nameof(CkStrech_CheckedChanged),
                () =>
                {
                    if (this._polylineStyle.ExtrusionSymbol != null)
                    {
                        this._polylineStyle.ExtrusionSymbol.Enabled = (bool)ckStrech.Checked;
                    }
                });
        }

        #region Line材质相关回调，包含实线，虚线，描边线

        /// <summary>
        /// Builds the sub-editor for the chosen line type, replaces the top panel's content with
        /// it, and keeps it as lineCtrl; lineCtrl becomes null when no editor is built or it is not
        /// an IMaterialCtrl.
        /// </summary>
        private void SetLineSelected()
        {
            XtraUserControl xtraUserControl = GetCtrl(this.cbxTaillineType.EditValue?.ToString(), this.lineMaterial,
                _polylineStyle.ExtrusionSymbol.TailSymbol);
            this.panelTopControl.Controls.Clear();
            if (xtraUserControl != null)
            {
                xtraUserControl.Dock = DockStyle.Fill;
                this.panelTopControl.Controls.Add(xtraUserControl);
            }

            this.lineCtrl = xtraUserControl as IMaterialCtrl;
        }

        /// <summary>
        /// Selects on the exact item texts of cbxTaillineType. Each of the four texts maps to one
        /// editor class sharing the same material, symbol and batch flag; null or any other text
        /// gives null.
        /// </summary>
        private XtraUserControl GetCtrl(string typeName, TxLineMaterial material, TxLineSymbol lineSymbol)
        {
            switch (typeName)
            {
                case "实线":
                    return new TxSolidLineCtrl(material, lineSymbol, isBatch);
                case "虚线":
                    return new TxDashedLineCtrl(material, lineSymbol, isBatch);
                case "描边线":
                    return new TxOutLineCtrl(material, lineSymbol, isBatch);
                case "纹理":
                    return new TxDynamicLineCtrl(material, lineSymbol, isBatch);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The old editor gets UnSelected before it is replaced and the new one gets Selected
        /// afterwards; reversing the order would notify only one of them.
        /// </summary>
        private void CbxTailOutlineType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lineCtrl?.UnSelected();
            this.SetLineSelected();
            this.lineCtrl?.Selected();
        }

        private void CheckTailLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            SetValueAction(nameof(CheckTailLineVisible_CheckedChanged), () =>
            {
                // Skips the write when either ExtrusionSymbol or its TailSymbol is null.
                if (this._polylineStyle.ExtrusionSymbol?.TailSymbol != null)
                    this._polylineStyle.ExtrusionSymbol.TailSymbol.Enabled = this.checkTailLineVisible.Checked;
            });
        }

        #endregion

        #region 主体立面材质，包含颜色，贴图，

        /// <summary>
        /// Same UnSelected, rebuild, Selected sequence as the top-line combo, applied to the body
        /// panel.
        /// </summary>
        private void CmbMaterialTypebody_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.bodymaterialCtrl?.UnSelected();
            this.SetBodySelected();
            this.bodymaterialCtrl?.Selected();
        }

        /// <summary>
        /// Checking only notifies the current texture editor. Unchecking switches the material to
        /// Colormaterial and writes it into the body symbol, while the texture combo keeps its
        /// text.
        /// </summary>
        private void CheckUseTexturebody_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bodypm == null) return;
            if (checkUseTexturebody.Checked)
            {
                this.bodymaterialCtrl?.Selected();
            }
            else
            {
                bodypm.MaterialType = PolygonMaterialType.Colormaterial;
                SetBodyMaterial();
            }
        }

        /// <summary>
        /// Copies bodypm.CurrentMaterial into the body symbol, so the symbol picks up whatever
        /// material type bodypm currently holds.
        /// </summary>
        private void SetBodyMaterial()
        {
            SetValueAction(nameof(SetBodyMaterial), () =>
            {
                bodySymbol.Material = bodypm.CurrentMaterial;
            });
        }

        /// <summary>
        /// Only the "贴图" item produces an editor. Any other value, including null, clears the panel
        /// and sets bodymaterialCtrl to null.
        /// </summary>
        private void SetBodySelected()
        {
            XtraUserControl ctrl = null;
            var type = this.cmbMaterialTypebody.EditValue?.ToString();
            if (type == "贴图")
                ctrl = new TxImageMaterialCtrl(this.bodypm, this.bodySymbol, isBatch);
            this.panelControlbody.Controls.Clear();
            this.bodymaterialCtrl = ctrl as IMaterialCtrl;
            if (ctrl != null)
            {
                ctrl.Dock = DockStyle.Fill;
                this.panelControlbody.Controls.Add(ctrl);
            }
        }

        private void ColorFillPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction(nameof(ColorFillPickEdit_EditValueChanged), () =>
            {
                // The picker's EditValue is cast to a nullable Color; the designer initializes it
                // with a Color value.
                bodySymbol.MaterialColor = (System.Drawing.Color?)colorFillPickEdit.EditValue;
            });
        }

        private void CheckUseBodyTexture_CheckedChanged(object sender, EventArgs e)
        {
            SetValueAction(nameof(CheckUseBodyTexture_CheckedChanged), () =>
            {
                this.bodySymbol.Enabled = this.checkUseBodyTexture.Checked;
            });
        }

        #endregion

        /// <summary>
        /// Clears the sub-editors first and this control last; a sub-editor that is not a
        /// TxStyleBaseControl is skipped by the cast.
        /// </summary>
        public void BtnCancel()
        {
            (this.lineCtrl as TxStyleBaseControl)?.FeatureStyleClear();
            (this.bodymaterialCtrl as TxStyleBaseControl)?.FeatureStyleClear();
            this.FeatureStyleClear();
        }

        /// <summary>
        /// Applies the sub-editors first and this control last, the same order as BtnCancel.
        /// </summary>
        public void BtnOk()
        {
            (this.lineCtrl as TxStyleBaseControl)?.SetFeatureStyle();
            (this.bodymaterialCtrl as TxStyleBaseControl)?.SetFeatureStyle();
            this.SetFeatureStyle();
        }

        /// <summary>
        /// Returns true unconditionally, so no input here ever blocks confirmation.
        /// </summary>
        public bool GetValidate()
        {
            return true;
        }

        /// <summary>
        /// This member and Selected and UnSelected below have empty bodies, so a manager refresh or
        /// a change of tab selection does nothing in this control.
        /// </summary>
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
