/*
 * Edits a glow line style with four editors: line colour, line width, glow share and taper. Glow
 * share and taper are shown as whole percents. The caller supplies a material and a symbol that
 * other material panels also edit. Selected switches the material type to glow, applies the
 * material to the symbol, and then calls LoadData, which fills the editors with handlers detached
 * and reattaches them at the end. After that, each user edit writes one value: width goes straight
 * to the symbol, and the other three go to the material and then SetMaterial, which reassigns the
 * symbol's material from CurrentMaterial. UnSelected detaches the handlers so later edits stop
 * reaching the shared objects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;
using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    /// <summary>
    /// Panel for a glowing line. It edits a shared material and symbol passed in by the caller, and
    /// writes each change back to the symbol as it happens.
    /// </summary>
    public class TxGlowLineCtrl : GarneVex.Features.UserControl.FeatureStyleControl.TxFeature.TxStyleBaseControl, GarneVex.Features.Class.FeatureStyle.Polygon.IMaterialCtrl
    {
        /// <summary>
        /// Receives colour, glow-share and taper edits. SetMaterial reads CurrentMaterial from it
        /// after each of those edits.
        /// </summary>
        private GarneVex.Features.Class.FeatureStyle.TxLineMaterial _lineMaterial;
        /// <summary>
        /// Receives width edits directly and the rebuilt material through SetMaterial.
        /// </summary>
        private GarneVex.Features.Class.FeatureStyle.TxLineSymbol _lineSymbol;
        private GarneVex.Features.UserControl.CustomColorPickControl colorLinePickEdit;
        /// <summary>
        /// Whole-number width spinner, limited by the designer to 1 through 999.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinLIneWidthEdit;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary>
        /// Taper spinner in percent, limited to 1 through 100, which the handler maps to 0.01
        /// through 1.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinTaperPower;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Glow-share spinner in percent, with the same 1 through 100 limits as the taper spinner.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinGlowPower;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fields are set before InitializeComponent. No handlers are attached yet, so the designer
        /// defaults never reach the material.
        /// </summary>
        public TxGlowLineCtrl(GarneVex.Features.Class.FeatureStyle.TxLineMaterial material, GarneVex.Features.Class.FeatureStyle.TxLineSymbol lineSymbol, bool isBatch) : base(isBatch)
        {
            // Both references must be set before any handler runs, because LoadData and every
            // handler read them directly.
            _lineSymbol = lineSymbol;
            _lineMaterial = material;
            InitializeComponent();
        }

        /// <summary>
        /// Fills the editors from the material and symbol. Handlers are detached first so these
        /// assignments don't fire change events that would write the values back and rebuild the
        /// material.
        /// </summary>
        public void LoadData()
        {
            UnEvent();

            this.colorLinePickEdit.EditValue = this._lineMaterial.LineColor;
            // Width is read from the symbol, which is the same place the width handler writes it.
            this.spinLIneWidthEdit.EditValue = this._lineSymbol.Width;
            // The material stores a fraction and the spinner shows a whole percent. For example,
            // 0.35 shows as 35. The int cast truncates, so 0.357 shows as 35. The spinner only
            // allows 1 to 100.
            this.spinGlowPower.EditValue = ((int)(this._lineMaterial.GlowPower * 100f));
            // Taper uses the same conversion, so a stored 0.5 shows as 50.
            this.spinTaperPower.EditValue = ((int)(this._lineMaterial.TaperPower * 100f));

            // Handlers are attached only after every editor holds its loaded value, so only later
            // user edits reach the material.
            BindEvent();
        }

        /// <summary>
        /// This must stay paired with UnEvent. Calling it twice without UnEvent in between would
        /// run each handler twice per edit.
        /// </summary>
        private void BindEvent()
        {
            this.colorLinePickEdit.EditValueChanged += new System.EventHandler(this.colorLinePickEdit_EditValueChanged);
            this.spinLIneWidthEdit.EditValueChanged += new System.EventHandler(this.spinLIneWidthEdit_EditValueChanged);
            this.spinGlowPower.EditValueChanged += new System.EventHandler(this.SpinGlowPower_EditValueChanged);
            this.spinTaperPower.EditValueChanged += new System.EventHandler(this.SpinTaperPower_EditValueChanged);
        }


        /// <summary>
        /// Removing a delegate that is not attached leaves the event unchanged, so this can run
        /// before BindEvent has ever run.
        /// </summary>
        private void UnEvent()
        {
            this.colorLinePickEdit.EditValueChanged -= new System.EventHandler(this.colorLinePickEdit_EditValueChanged);
            this.spinLIneWidthEdit.EditValueChanged -= new System.EventHandler(this.spinLIneWidthEdit_EditValueChanged);
            this.spinGlowPower.EditValueChanged -= new System.EventHandler(this.SpinGlowPower_EditValueChanged);
            this.spinTaperPower.EditValueChanged -= new System.EventHandler(this.SpinTaperPower_EditValueChanged);
        }

        private void colorLinePickEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // The picker's EditValue object is handed to the material without conversion.
            this._lineMaterial.LineColor = this.colorLinePickEdit.EditValue;
            // Colour belongs to the material, so the symbol must get a rebuilt material.
            SetMaterial();
        }

        /// <summary>
        /// Width belongs to the symbol, not the material, so the material is not rebuilt here.
        /// </summary>
        private void spinLIneWidthEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            SetValueAction("spinLIneWidthEdit_EditValueChanged", () =>
            {
                // The decimal value is cast to float. The spinner allows only whole numbers, so 4
                // becomes 4.0f.
                this._lineSymbol.Width = (float)this.spinLIneWidthEdit.Value;
            });
        }


        private void SpinTaperPower_EditValueChanged(object sender, System.EventArgs e)
        {
            // Decimal division keeps the percent exact before the float cast. For example, 25
            // becomes 0.25. With the spinner range, the stored value runs from 0.01 to 1.
            this._lineMaterial.TaperPower = (float)(this.spinTaperPower.Value / 100);
            // Without this call the symbol would keep the material built before the taper change.
            SetMaterial();
        }

        private void SpinGlowPower_EditValueChanged(object sender, System.EventArgs e)
        {
            // Same mapping as taper, so 60 is stored as 0.6f.
            this._lineMaterial.GlowPower = (float)(this.spinGlowPower.Value / 100);
            SetMaterial();
        }

        /// <summary>
        /// The order matters. The material type is switched to glow and applied to the symbol
        /// before the editors are loaded and their handlers attached.
        /// </summary>
        public void Selected()
        {
            // The type is set before SetMaterial so that CurrentMaterial is read for glow and not
            // for the previously selected type.
            this._lineMaterial.MaterialType = GarneVex.Features.Class.FeatureStyle.Polyline.LineMaterialType.LineGlowMaterial;
            this.SetMaterial();
            // Loading after SetMaterial makes the editors show the material as it stands once
            // applied, with handlers attached only at the end.
            this.LoadData();
        }

        /// <summary>
        /// Hands the symbol whatever CurrentMaterial yields for the current type and settings. This
        /// runs after every material edit.
        /// </summary>
        private void SetMaterial()
        {
            SetValueAction("SetMaterial", () =>
            {
                // The symbol gets whatever CurrentMaterial returns at this moment. Later material
                // edits reach the symbol only through another call here.
                this._lineSymbol.Material = this._lineMaterial.CurrentMaterial;
            });
        }

        /// <summary>
        /// Detaches the handlers so this panel stops writing to the shared material once another
        /// material panel is chosen.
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
            this.spinLIneWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spinTaperPower = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spinGlowPower = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.colorLinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTaperPower.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGlowPower.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.spinLIneWidthEdit.TabIndex = 16;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(47, 7);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(36, 14);
            this.labelControl7.TabIndex = 17;
            this.labelControl7.Text = "线宽：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(273, 7);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 14);
            this.labelControl4.TabIndex = 15;
            this.labelControl4.Text = "线颜色：";
            // 
            // spinTaperPower
            // 
            this.spinTaperPower.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinTaperPower.Location = new System.Drawing.Point(327, 38);
            this.spinTaperPower.Name = "spinTaperPower";
            this.spinTaperPower.Properties.Appearance.Options.UseTextOptions = true;
            this.spinTaperPower.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinTaperPower.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinTaperPower.Properties.MaskSettings.Set("mask", "d");
            this.spinTaperPower.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinTaperPower.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinTaperPower.Size = new System.Drawing.Size(140, 20);
            this.spinTaperPower.TabIndex = 19;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(285, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "锥度：";
            // 
            // spinGlowPower
            // 
            this.spinGlowPower.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinGlowPower.Location = new System.Drawing.Point(87, 38);
            this.spinGlowPower.Name = "spinGlowPower";
            this.spinGlowPower.Properties.Appearance.Options.UseTextOptions = true;
            this.spinGlowPower.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinGlowPower.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinGlowPower.Properties.MaskSettings.Set("mask", "d");
            this.spinGlowPower.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinGlowPower.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinGlowPower.Size = new System.Drawing.Size(136, 20);
            this.spinGlowPower.TabIndex = 21;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(23, 40);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 22;
            this.labelControl2.Text = "发光占比：";
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorLinePickEdit.Location = new System.Drawing.Point(326, 5);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorLinePickEdit.TabIndex = 18;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(229, 41);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 23;
            this.labelControl3.Text = "%";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(471, 41);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 24;
            this.labelControl5.Text = "%";
            // 
            // GlowLineCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.spinGlowPower);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.spinTaperPower);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.colorLinePickEdit);
            this.Controls.Add(this.spinLIneWidthEdit);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl4);
            this.Name = "GlowLineCtrl";
            this.Size = new System.Drawing.Size(500, 65);
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTaperPower.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGlowPower.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
