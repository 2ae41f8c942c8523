using System;
using DalnoLin.Data;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline;

namespace GarneVex.Features.UserControl.AdvancedStyle
{
    partial class PolylineQuickSettingStylePnl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinEditLineWidth;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cbxLineType;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            spinEditLineWidth = new DevExpress.XtraEditors.SpinEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            cbxLineType = new DevExpress.XtraEditors.ComboBoxEdit();
            colorLinePickEdit = new CustomColorPickEdit();
            ((System.ComponentModel.ISupportInitialize)spinEditLineWidth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbxLineType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)colorLinePickEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(0, 12);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(36, 14);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "颜色：";
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(168, 12);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(36, 14);
            labelControl3.TabIndex = 2;
            labelControl3.Text = "线宽：";
            // 
            // spinEditLineWidth
            // 
            spinEditLineWidth.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            spinEditLineWidth.Location = new System.Drawing.Point(210, 10);
            spinEditLineWidth.Name = "spinEditLineWidth";
            spinEditLineWidth.Properties.Appearance.Options.UseTextOptions = true;
            spinEditLineWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            spinEditLineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditLineWidth.Properties.IsFloatValue = false;
            spinEditLineWidth.Properties.MaskSettings.Set("mask", "N00");
            spinEditLineWidth.Properties.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            spinEditLineWidth.Size = new System.Drawing.Size(102, 20);
            spinEditLineWidth.TabIndex = 5;
            spinEditLineWidth.EditValueChanged += spinEditOutlineWidth_EditValueChanged;
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(336, 12);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(36, 14);
            labelControl2.TabIndex = 6;
            labelControl2.Text = "线型：";
            // 
            // cbxLineType
            // 
            cbxLineType.EditValue = "实线";
            cbxLineType.Location = new System.Drawing.Point(378, 10);
            cbxLineType.Name = "cbxLineType";
            cbxLineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbxLineType.Properties.Items.AddRange(new object[] { "实线", "虚线" });
            cbxLineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cbxLineType.Size = new System.Drawing.Size(102, 20);
            cbxLineType.TabIndex = 7;
            cbxLineType.SelectedIndexChanged += cbxLineType_SelectedIndexChanged;
            // 
            // colorLinePickEdit
            // 
            colorLinePickEdit.EditValue = System.Drawing.Color.Empty;
            colorLinePickEdit.Location = new System.Drawing.Point(42, 10);
            colorLinePickEdit.Name = "colorLinePickEdit";
            colorLinePickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorLinePickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            colorLinePickEdit.Size = new System.Drawing.Size(102, 20);
            colorLinePickEdit.TabIndex = 8;
            colorLinePickEdit.EditValueChanged += colorLinePickEdit_EditValueChanged;
            // 
            // PolylineQuickSettingStylePnl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(colorLinePickEdit);
            Controls.Add(cbxLineType);
            Controls.Add(labelControl2);
            Controls.Add(spinEditLineWidth);
            Controls.Add(labelControl3);
            Controls.Add(labelControl1);
            Name = "PolylineQuickSettingStylePnl";
            Size = new System.Drawing.Size(487, 43);
            Load += PntQuickSettingStylePnl_Load;
            ((System.ComponentModel.ISupportInitialize)spinEditLineWidth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbxLineType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)colorLinePickEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public void RefreshCtrlValue()
        {
            if (manager.TxFtureNode.Fture.Style != null)
            {
                LineSymbol linesymbol = (manager.TxFtureNode.Fture.Style as DalnoLin.Data.PolylineStyle).LineSymbol;
                if (linesymbol != null)
                {
                    LineSymbolStyle lineStyle = new LineSymbolStyle(linesymbol);
                    colorLinePickEdit.EditValue = lineStyle.LineColor;
                    spinEditLineWidth.Value = (decimal)lineStyle.LineWidth;
                    cbxLineType.EditValue = lineStyle.LineTypeName;
                }
            }
        }

        internal void UpdateStyle()
        {
            LineSymbolStyle lineStyle = new LineSymbolStyle((manager.TxFtureNode.Fture.Style as DalnoLin.Data.PolylineStyle).LineSymbol);
            lineStyle.LineColor = (System.Drawing.Color)colorLinePickEdit.EditValue;
            lineStyle.LineWidth = (float)Convert.ToDouble(spinEditLineWidth.EditValue);
            lineStyle.LineTypeName = cbxLineType.EditValue?.ToString();
            (manager.TxFtureNode.Fture.Style as DalnoLin.Data.PolylineStyle).LineSymbol = lineStyle.GetLineSymbol();
        }


        private BaseGeometryCtrls manager;

        #endregion

        private CustomColorPickEdit colorLinePickEdit;
    }
}
