/*
 * Edits an outlined line style with four editors: line colour, line width, outline width and
 * outline colour. The caller supplies a material and a symbol that other material panels also
 * edit. Selected sets the material type to outline, applies the material to the symbol, and then
 * calls LoadData, which copies values into the editors with handlers detached and reattaches them.
 * After that, a line-width edit writes only to the symbol, while each of the other three writes to
 * the material and then calls SetMaterial, which reassigns the symbol's material from
 * CurrentMaterial. UnSelected detaches the handlers so the panel stops writing to the shared
 * objects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;
using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    /// <summary>
    /// Panel for an outlined line: line width and colour plus outline width and colour. Edits go
    /// straight to the shared material and symbol.
    /// </summary>
    public class TxOutLineCtrl : GarneVex.Features.UserControl.FeatureStyleControl.TxFeature.TxStyleBaseControl, GarneVex.Features.Class.FeatureStyle.Polygon.IMaterialCtrl
    {
        /// <summary>
        /// Receives line colour, outline width and outline colour edits. SetMaterial reads
        /// CurrentMaterial from it after each of those edits.
        /// </summary>
        private GarneVex.Features.Class.FeatureStyle.TxLineMaterial _lineMaterial;
        /// <summary>
        /// Receives line-width edits directly and the rebuilt material through SetMaterial.
        /// </summary>
        private GarneVex.Features.Class.FeatureStyle.TxLineSymbol _lineSymbol;
        /// <summary>
        /// Picker for the outline colour. Its value is read back from the material's OutlineColor
        /// in LoadData.
        /// </summary>
        private GarneVex.Features.UserControl.CustomColorPickControl colorOutLinePickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// Whole-number outline width spinner, limited to 1 through 999 like the line width
        /// spinner.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit txtOutlineW;
        private GarneVex.Features.UserControl.CustomColorPickControl colorLinePickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Whole-number line width spinner, limited to 1 through 999.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinLIneWidthEdit;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fields are assigned before InitializeComponent. Handlers are only attached by LoadData,
        /// so designer defaults are not written to the material.
        /// </summary>
        public TxOutLineCtrl(GarneVex.Features.Class.FeatureStyle.TxLineMaterial material, GarneVex.Features.Class.FeatureStyle.TxLineSymbol lineSymbol, bool isBatch) : base(isBatch)
        {
            // Both references must be set before any handler runs, because LoadData and every
            // handler read them directly.
            _lineSymbol = lineSymbol;
            _lineMaterial = material;
            InitializeComponent();
        }

        /// <summary>
        /// Copies the current values into the editors. Handlers are detached during the copy so
        /// loading does not count as a user edit and does not rebuild the material.
        /// </summary>
        public void LoadData()
        {
            UnEvent();

            this.colorLinePickEdit.EditValue = this._lineMaterial.LineColor;
            // Width comes from the symbol, which is the same place its handler writes it.
            this.spinLIneWidthEdit.EditValue = this._lineSymbol.Width;
            // The cast to Color is what the colour picker receives here.
            this.colorOutLinePickEdit.EditValue = (Color)this._lineMaterial.OutlineColor.Value;
            // Outline width is read from the material, unlike line width.
            this.txtOutlineW.EditValue = this._lineMaterial.OutlineWidth;
            // Handlers are attached last, so only later user edits reach the material.
            BindEvent();
        }

        /// <summary>
        /// This must stay balanced with UnEvent. A second call without UnEvent would attach each
        /// handler again and double every write.
        /// </summary>
        private void BindEvent()
        {
            this.colorLinePickEdit.EditValueChanged += new System.EventHandler(this.colorLinePickEdit_EditValueChanged);
            this.spinLIneWidthEdit.EditValueChanged += new System.EventHandler(this.spinLIneWidthEdit_EditValueChanged);
            this.txtOutlineW.EditValueChanged += new System.EventHandler(this.TxtOutlineW_EditValueChanged);
            this.colorOutLinePickEdit.EditValueChanged += new System.EventHandler(this.ColorOutLinePickEdit_EditValueChanged);
        }


        /// <summary>
        /// Removing a delegate that is not attached leaves the event unchanged, so this can run
        /// before BindEvent has ever run.
        /// </summary>
        private void UnEvent()
        {
            this.colorLinePickEdit.EditValueChanged -= new System.EventHandler(this.colorLinePickEdit_EditValueChanged);
            this.spinLIneWidthEdit.EditValueChanged -= new System.EventHandler(this.spinLIneWidthEdit_EditValueChanged);
            this.txtOutlineW.EditValueChanged -= new System.EventHandler(this.TxtOutlineW_EditValueChanged);
            this.colorOutLinePickEdit.EditValueChanged -= new System.EventHandler(this.ColorOutLinePickEdit_EditValueChanged);
        }

        private void colorLinePickEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // The picker's EditValue object is passed to the material without conversion.
            this._lineMaterial.LineColor = this.colorLinePickEdit.EditValue;
            // Line colour is a material property, so the symbol needs the rebuilt material.
            SetMaterial();
        }

        /// <summary>
        /// Line width lives on the symbol, so no material rebuild follows.
        /// </summary>
        private void spinLIneWidthEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            SetValueAction("spinLIneWidthEdit_EditValueChanged", () =>
            {
                // The decimal value is cast to float. The spinner allows only whole numbers, so 5
                // becomes 5.0f.
                this._lineSymbol.Width = (float)this.spinLIneWidthEdit.Value;
            });
        }

        /// <summary>
        /// The spinner is limited to whole numbers from 1 to 999. For example, 3 is stored as 3.0f.
        /// </summary>
        private void TxtOutlineW_EditValueChanged(object sender, System.EventArgs e)
        {
            this._lineMaterial.OutlineWidth = (float)this.txtOutlineW.Value;
            SetMaterial();
        }

        private void ColorOutLinePickEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // The picker's EditValue is assigned directly. LoadData converts the other way, from
            // OutlineColor's Value to Color.
            this._lineMaterial.OutlineColor = this.colorOutLinePickEdit.EditValue;
            // Without this call the symbol would keep the outline colour from before the edit.
            SetMaterial();
        }

        /// <summary>
        /// Switches the material type to outline and applies it to the symbol first. The editors
        /// then load from that state and start listening.
        /// </summary>
        public void Selected()
        {
            // The type is set before SetMaterial so that CurrentMaterial is read for outline and
            // not for the previously selected type.
            this._lineMaterial.MaterialType = GarneVex.Features.Class.FeatureStyle.Polyline.LineMaterialType.LineOutlineMaterial;
            this.SetMaterial();
            // Loading after SetMaterial makes the editors reflect the applied outline material,
            // and it attaches the handlers at the end.
            this.LoadData();
        }

        /// <summary>
        /// Called after each material edit so the symbol always carries the material built from the
        /// latest settings.
        /// </summary>
        private void SetMaterial()
        {
            SetValueAction("SetMaterial", () =>
            {
                // The symbol gets whatever CurrentMaterial returns now. A later material edit
                // reaches the symbol only through another call here.
                this._lineSymbol.Material = this._lineMaterial.CurrentMaterial;
            });
        }

        /// <summary>
        /// Stops this panel from writing to the shared material while another material panel is
        /// active.
        /// </summary>
        public void UnSelected()
        {
            this.UnEvent();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch runs only if it is set
            // elsewhere. Child controls are disposed by base.Dispose through the Controls
            // collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.colorOutLinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtOutlineW = new DevExpress.XtraEditors.SpinEdit();
            this.colorLinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinLIneWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutlineW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // colorOutLinePickEdit
            // 
            this.colorOutLinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorOutLinePickEdit.Location = new System.Drawing.Point(326, 38);
            this.colorOutLinePickEdit.Name = "colorOutLinePickEdit";
            this.colorOutLinePickEdit.Size = new System.Drawing.Size(154, 24);
            this.colorOutLinePickEdit.TabIndex = 58;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(261, 40);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 56;
            this.labelControl3.Text = "描边颜色：";
            // 
            // txtOutlineW
            // 
            this.txtOutlineW.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtOutlineW.Location = new System.Drawing.Point(87, 38);
            this.txtOutlineW.Name = "txtOutlineW";
            this.txtOutlineW.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOutlineW.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOutlineW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtOutlineW.Properties.IsFloatValue = false;
            this.txtOutlineW.Properties.MaskSettings.Set("mask", "N00");
            this.txtOutlineW.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtOutlineW.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtOutlineW.Size = new System.Drawing.Size(155, 20);
            this.txtOutlineW.TabIndex = 59;
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorLinePickEdit.Location = new System.Drawing.Point(326, 5);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorLinePickEdit.TabIndex = 55;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(23, 40);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 57;
            this.labelControl2.Text = "描边宽度：";
            // 
            // spinLIneWidthEdit
            // 
            this.spinLIneWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Location = new System.Drawing.Point(87, 5);
            this.spinLIneWidthEdit.Name = "spinLIneWidthEdit";
            this.spinLIneWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinLIneWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinLIneWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinLIneWidthEdit.Properties.IsFloatValue = false;
            this.spinLIneWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinLIneWidthEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Size = new System.Drawing.Size(154, 20);
            this.spinLIneWidthEdit.TabIndex = 53;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(47, 7);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(36, 14);
            this.labelControl7.TabIndex = 54;
            this.labelControl7.Text = "线宽：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(273, 7);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 14);
            this.labelControl4.TabIndex = 52;
            this.labelControl4.Text = "线颜色：";
            // 
            // OutLineCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorOutLinePickEdit);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtOutlineW);
            this.Controls.Add(this.colorLinePickEdit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.spinLIneWidthEdit);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl4);
            this.Name = "OutLineCtrl";
            this.Size = new System.Drawing.Size(500, 65);
            ((System.ComponentModel.ISupportInitialize)(this.txtOutlineW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
