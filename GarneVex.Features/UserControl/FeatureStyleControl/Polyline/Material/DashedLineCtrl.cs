/*
 * Edits a dashed-line LineMaterial: line color, line width, dash length and the 16-bit dash
 * pattern. Each editor's change handler writes its value straight into the material held from the
 * constructor, with no separate commit step. LoadData detaches the handlers, copies the material
 * into the editors and reattaches the handlers. Filling the editors therefore never writes back,
 * and the pattern control's repeated change events are ignored. Selected switches the material to
 * the dash type and loads it. UnSelected only detaches the handlers, so the editors stop changing
 * the material until the next Selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    /// <summary>
    /// 虚线
    /// </summary>
    public class DashedLineCtrl : XtraUserControl, IMaterialCtrl
    {
        private LineMaterial lineMaterial;
        private CustomColorPickControl colorLinePickEdit;
        private DevExpress.XtraEditors.SpinEdit spinLIneWidthEdit;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit txtdashlength;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DashTrueFalse dashTrueFalse;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// No handlers are attached here; edits reach lineMaterial only after LoadData or Selected
        /// has run.
        /// </summary>
        public DashedLineCtrl(LineMaterial material)
        {
            lineMaterial = material;
            InitializeComponent();
        }

        public void LoadData()
        {
            // Detaching first means that assigning the editors below does not fire the write-back
            // handlers.
            UnEvent();
            colorLinePickEdit.EditValue = lineMaterial.LineColor;
            spinLIneWidthEdit.EditValue = lineMaterial.LineWidth;
            txtdashlength.EditValue = lineMaterial.DashLength;
            dashTrueFalse.DashPattern = lineMaterial.DashPattern;
            BindEvent();
        }

        /// <summary>
        /// Calling this twice without UnEvent would subscribe each handler twice. LoadData always
        /// detaches first, so repeated Selected calls keep one subscription per editor.
        /// </summary>
        private void BindEvent()
        {
            colorLinePickEdit.EditValueChanged += colorLinePickEdit_EditValueChanged;
            spinLIneWidthEdit.EditValueChanged += spinLIneWidthEdit_EditValueChanged;
            txtdashlength.EditValueChanged += Txtdashlength_EditValueChanged;
            dashTrueFalse.DashPatternChanged += DashTrueFalse_DashPatternChanged;
        }

        /// <summary>
        /// Removing a handler that is not attached does nothing, so this is harmless before the
        /// first BindEvent.
        /// </summary>
        private void UnEvent()
        {
            txtdashlength.EditValueChanged -= Txtdashlength_EditValueChanged;
            dashTrueFalse.DashPatternChanged -= DashTrueFalse_DashPatternChanged;
            colorLinePickEdit.EditValueChanged -= colorLinePickEdit_EditValueChanged;
            spinLIneWidthEdit.EditValueChanged -= spinLIneWidthEdit_EditValueChanged;
        }

        private void colorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            lineMaterial.LineColor = (Color)colorLinePickEdit.EditValue;
        }

        private void spinLIneWidthEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The designer settings keep this editor to whole numbers from 1 to 999; the decimal
            // is narrowed to float for the material.
            lineMaterial.LineWidth = (float)spinLIneWidthEdit.Value;
        }

        private void DashTrueFalse_DashPatternChanged(object sender, EventArgs e)
        {
            lineMaterial.DashPattern = dashTrueFalse.DashPattern;
        }

        private void Txtdashlength_EditValueChanged(object sender, EventArgs e)
        {
            // The designer settings keep dash length to whole numbers from 1 to 99.
            lineMaterial.DashLength = (float)txtdashlength.Value;
        }

        public void Selected()
        {
            // The type is set before loading, so the material is marked as dashed even if the user
            // changes nothing.
            lineMaterial.MaterialType = LineMaterialType.LineDashMaterial;
            LoadData();
        }

        public void UnSelected()
        {
            UnEvent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.colorLinePickEdit = new CustomColorPickControl();
            this.spinLIneWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtdashlength = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.dashTrueFalse = new DashTrueFalse();
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdashlength.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorLinePickEdit.Location = new System.Drawing.Point(326, 5);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorLinePickEdit.TabIndex = 14;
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
            this.spinLIneWidthEdit.TabIndex = 12;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(47, 7);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(36, 14);
            this.labelControl7.TabIndex = 13;
            this.labelControl7.Text = "线宽：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(273, 7);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 14);
            this.labelControl4.TabIndex = 11;
            this.labelControl4.Text = "线颜色：";
            // 
            // txtdashlength
            // 
            this.txtdashlength.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtdashlength.Location = new System.Drawing.Point(87, 38);
            this.txtdashlength.Name = "txtdashlength";
            this.txtdashlength.Properties.Appearance.Options.UseTextOptions = true;
            this.txtdashlength.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtdashlength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtdashlength.Properties.IsFloatValue = false;
            this.txtdashlength.Properties.MaskSettings.Set("mask", "d");
            this.txtdashlength.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.txtdashlength.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtdashlength.Size = new System.Drawing.Size(155, 20);
            this.txtdashlength.TabIndex = 61;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(23, 40);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 60;
            this.labelControl2.Text = "模板长度：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(261, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 62;
            this.labelControl1.Text = "虚线模板：";
            // 
            // dashTrueFalse
            // 
            this.dashTrueFalse.DashPattern = ((ushort)(0));
            this.dashTrueFalse.Location = new System.Drawing.Point(327, 43);
            this.dashTrueFalse.Name = "dashTrueFalse";
            this.dashTrueFalse.Size = new System.Drawing.Size(160, 10);
            this.dashTrueFalse.TabIndex = 63;
            // 
            // DashedLineCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dashTrueFalse);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtdashlength);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.colorLinePickEdit);
            this.Controls.Add(this.spinLIneWidthEdit);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl4);
            this.Name = "DashedLineCtrl";
            this.Size = new System.Drawing.Size(500, 65);
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdashlength.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
