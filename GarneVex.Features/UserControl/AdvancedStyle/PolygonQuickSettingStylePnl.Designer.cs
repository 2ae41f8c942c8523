using DalnoLin.Data;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;

namespace GarneVex.Features.UserControl.AdvancedStyle
{
    partial class PolygonQuickSettingStylePnl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;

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
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            colorOutlinePickEdit = new CustomColorPickEdit();
            colorFillPickEdit = new CustomColorPickEdit();
            ((System.ComponentModel.ISupportInitialize)colorOutlinePickEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)colorFillPickEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(0, 12);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(48, 14);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "填充色：";
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(182, 12);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(48, 14);
            labelControl2.TabIndex = 1;
            labelControl2.Text = "轮廓色：";
            // 
            // colorOutlinePickEdit
            // 
            colorOutlinePickEdit.EditValue = System.Drawing.Color.Empty;
            colorOutlinePickEdit.Location = new System.Drawing.Point(238, 10);
            colorOutlinePickEdit.Name = "colorOutlinePickEdit";
            colorOutlinePickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorOutlinePickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            colorOutlinePickEdit.Size = new System.Drawing.Size(102, 20);
            colorOutlinePickEdit.TabIndex = 2;
            colorOutlinePickEdit.EditValueChanged += colorPickEdit_EditValueChanged;
            // 
            // colorFillPickEdit
            // 
            colorFillPickEdit.EditValue = System.Drawing.Color.Empty;
            colorFillPickEdit.Location = new System.Drawing.Point(56, 10);
            colorFillPickEdit.Name = "colorFillPickEdit";
            colorFillPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorFillPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            colorFillPickEdit.Size = new System.Drawing.Size(102, 20);
            colorFillPickEdit.TabIndex = 3;
            colorFillPickEdit.EditValueChanged += colorPickEdit_EditValueChanged;
            // 
            // PolygonQuickSettingStylePnl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(colorFillPickEdit);
            Controls.Add(colorOutlinePickEdit);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Name = "PolygonQuickSettingStylePnl";
            Size = new System.Drawing.Size(390, 43);
            Load += PntQuickSettingStylePnl_Load;
            ((System.ComponentModel.ISupportInitialize)colorOutlinePickEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)colorFillPickEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        public void RefreshCtrlValue()
        {
            DalnoLin.Data.PolygonSymbol polygonsymbol = (_manager.TxFtureNode.Fture.Style as DalnoLin.Data.PolygonStyle)?.PolygonSymbol;
            if (polygonsymbol != null)
            {
                PolygonSymbolStyle polyStyle = new PolygonSymbolStyle(polygonsymbol);
                isInit = false;
                colorFillPickEdit.EditValue = polyStyle.FillColor;
                colorOutlinePickEdit.EditValue = polyStyle.OutlineColor;
                isInit = true;
            }
        }

        internal void UpdateStyle()
        {
            PolygonSymbol polygonsymbol = (_manager.TxFtureNode.Fture.Style as DalnoLin.Data.PolygonStyle)?.PolygonSymbol;
            if(polygonsymbol == null)
            {
                polygonsymbol = new PolygonSymbol();
            }
            PolygonSymbolStyle polyStyle = new PolygonSymbolStyle(polygonsymbol);
            polyStyle.FillColor = (System.Drawing.Color)colorFillPickEdit.EditValue;
            polyStyle.UsingOutline = true;
            polyStyle.OutlineColor = (System.Drawing.Color)colorOutlinePickEdit.EditValue;
            (_manager.TxFtureNode.Fture.Style as DalnoLin.Data.PolygonStyle).PolygonSymbol = polyStyle.GetPolygonSymbol();
        }

        private BaseGeometryCtrls _manager;

        #endregion
        private CustomColorPickEdit colorOutlinePickEdit;
        private CustomColorPickEdit colorFillPickEdit;
    }
}
