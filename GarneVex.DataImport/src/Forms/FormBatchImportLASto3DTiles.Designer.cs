namespace GarneVex.DataImport.Forms
{
    partial class FormBatchImportLASto3DTiles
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

        private void InitializeComponent()
        {
            this.button_AddData = new DevExpress.XtraEditors.SimpleButton();
            this.button_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.button_OK = new DevExpress.XtraEditors.SimpleButton();
            this.button_AddDir = new DevExpress.XtraEditors.SimpleButton();
            this.button_removeSelect = new DevExpress.XtraEditors.SimpleButton();
            this.button_removeAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSetCoord = new DevExpress.XtraEditors.SimpleButton();
            this.dataGridView = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.progressBar_All = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_All.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // button_AddData
            // 
            this.button_AddData.Location = new System.Drawing.Point(15, 33);
            this.button_AddData.Name = "button_AddData";
            this.button_AddData.Size = new System.Drawing.Size(84, 27);
            this.button_AddData.TabIndex = 24;
            this.button_AddData.Text = "添加数据";
            this.button_AddData.Click += new System.EventHandler(this.button_AddData_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(521, 371);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(69, 27);
            this.button_Cancel.TabIndex = 31;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(440, 371);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(69, 27);
            this.button_OK.TabIndex = 30;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_AddDir
            // 
            this.button_AddDir.Location = new System.Drawing.Point(118, 33);
            this.button_AddDir.Name = "button_AddDir";
            this.button_AddDir.Size = new System.Drawing.Size(84, 27);
            this.button_AddDir.TabIndex = 25;
            this.button_AddDir.Text = "添加目录";
            this.button_AddDir.Click += new System.EventHandler(this.button_AddDir_Click);
            // 
            // button_removeSelect
            // 
            this.button_removeSelect.Location = new System.Drawing.Point(221, 33);
            this.button_removeSelect.Name = "button_removeSelect";
            this.button_removeSelect.Size = new System.Drawing.Size(84, 27);
            this.button_removeSelect.TabIndex = 26;
            this.button_removeSelect.Text = "移除选中";
            this.button_removeSelect.Click += new System.EventHandler(this.button_removeSelect_Click);
            // 
            // button_removeAll
            // 
            this.button_removeAll.Location = new System.Drawing.Point(324, 33);
            this.button_removeAll.Name = "button_removeAll";
            this.button_removeAll.Size = new System.Drawing.Size(84, 27);
            this.button_removeAll.TabIndex = 27;
            this.button_removeAll.Text = "移除全部";
            this.button_removeAll.Click += new System.EventHandler(this.button_removeAll_Click);
            // 
            // simpleButtonSetCoord
            // 
            this.simpleButtonSetCoord.ImageOptions.Image = Properties.Resources.help_circle;
            this.simpleButtonSetCoord.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.simpleButtonSetCoord.Location = new System.Drawing.Point(429, 33);
            this.simpleButtonSetCoord.Name = "simpleButtonSetCoord";
            this.simpleButtonSetCoord.Size = new System.Drawing.Size(130, 27);
            this.simpleButtonSetCoord.TabIndex = 36;
            this.simpleButtonSetCoord.Text = "坐标系统一配置";
            this.simpleButtonSetCoord.ToolTip = "坐标系统一配置是指为列表中所有无投影信息的数据统一配置工程坐标系。";
            this.simpleButtonSetCoord.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.simpleButtonSetCoord.Click += new System.EventHandler(this.simpleButtonSetCoord_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.Location = new System.Drawing.Point(15, 66);
            this.dataGridView.MainView = this.gridView;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(544, 277);
            this.dataGridView.TabIndex = 37;
            this.dataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.dataGridView;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.dataGridView);
            this.groupControl1.Controls.Add(this.button_AddData);
            this.groupControl1.Controls.Add(this.button_AddDir);
            this.groupControl1.Controls.Add(this.simpleButtonSetCoord);
            this.groupControl1.Controls.Add(this.button_removeSelect);
            this.groupControl1.Controls.Add(this.button_removeAll);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(14, 6);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(575, 359);
            this.groupControl1.TabIndex = 38;
            this.groupControl1.Text = "文件信息";
            // 
            // progressBar_All
            // 
            this.progressBar_All.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar_All.Location = new System.Drawing.Point(14, 375);
            this.progressBar_All.Name = "progressBar_All";
            this.progressBar_All.Properties.ShowTitle = true;
            this.progressBar_All.Properties.Step = 1;
            this.progressBar_All.Size = new System.Drawing.Size(402, 22);
            this.progressBar_All.TabIndex = 39;
            this.progressBar_All.Visible = false;
            this.progressBar_All.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBar_All_CustomDisplayText);
            // 
            // FormBatchImportLASto3DTiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(602, 410);
            this.Controls.Add(this.progressBar_All);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormBatchImportLASto3DTiles";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "点云数据批处理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBatchImportLAS_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBatchImportLASto3DTiles_FormClosed);
            this.Load += new System.EventHandler(this.FormBatchImportLAS_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_All.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton button_AddData;
        private DevExpress.XtraEditors.SimpleButton button_Cancel;
        private DevExpress.XtraEditors.SimpleButton button_OK;
        private DevExpress.XtraEditors.SimpleButton button_AddDir;
        private DevExpress.XtraEditors.SimpleButton button_removeSelect;
        private DevExpress.XtraEditors.SimpleButton button_removeAll;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetCoord;
        private DevExpress.XtraGrid.GridControl dataGridView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ProgressBarControl progressBar_All;
    }
}
