namespace GarneVex.Features.UserControl.AdvanceStyle
{
    partial class CtrlFeatureAttributeInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelQuickStyleSetting = new DevExpress.XtraEditors.PanelControl();
            this.btnOpenLayerAttribute = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelQuickStyleSetting)).BeginInit();
            this.panelQuickStyleSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Controls.Add(this.gridControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(390, 242);
            this.panelControl1.TabIndex = 2;
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 2);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl1";
            this.gridControl.Size = new System.Drawing.Size(386, 238);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView1";
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // panelQuickStyleSetting
            // 
            this.panelQuickStyleSetting.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelQuickStyleSetting.Controls.Add(this.btnOpenLayerAttribute);
            this.panelQuickStyleSetting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelQuickStyleSetting.Location = new System.Drawing.Point(0, 242);
            this.panelQuickStyleSetting.Name = "panelQuickStyleSetting";
            this.panelQuickStyleSetting.Size = new System.Drawing.Size(390, 43);
            this.panelQuickStyleSetting.TabIndex = 3;
            // 
            // btnOpenLayerAttribute
            // 
            this.btnOpenLayerAttribute.Location = new System.Drawing.Point(0, 10);
            this.btnOpenLayerAttribute.Name = "btnOpenLayerAttribute";
            this.btnOpenLayerAttribute.Size = new System.Drawing.Size(80, 24);
            this.btnOpenLayerAttribute.TabIndex = 0;
            this.btnOpenLayerAttribute.Text = "打开属性表";
            this.btnOpenLayerAttribute.Click += new System.EventHandler(this.btnOpenLayerAttribute_Click);
            // 
            // CtrlFeatureAttributeInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelQuickStyleSetting);
            this.Name = "CtrlFeatureAttributeInfo";
            this.Size = new System.Drawing.Size(390, 285);
            this.Load += new System.EventHandler(this.CtrlFeatureAttributeInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelQuickStyleSetting)).EndInit();
            this.panelQuickStyleSetting.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelQuickStyleSetting;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.SimpleButton btnOpenLayerAttribute;
    }
}
