/*
 * Builds every control of the raster import form, sets its position, size, text and defaults, and
 * wires the click, checked-change, load and closing events to the handlers in the other partial
 * file. It also releases the component container when the form is disposed.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Forms.Builder
{
    public partial class FormRasterImport
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container can stay null, so it is checked before disposing, and it is
            // released only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.button_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar_Current = new DevExpress.XtraEditors.ProgressBarControl();
            this.button_OK = new DevExpress.XtraEditors.SimpleButton();
            this.button_removeAll = new DevExpress.XtraEditors.SimpleButton();
            this.button_removeSelect = new DevExpress.XtraEditors.SimpleButton();
            this.button_AddDir = new DevExpress.XtraEditors.SimpleButton();
            this.button_AddData = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnColorSelect = new DevExpress.XtraEditors.SimpleButton();
            this.textBox_B = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.textBox_G = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.checkBoxNoValue = new DevExpress.XtraEditors.CheckEdit();
            this.textBox_R = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.checkEditUseProject = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonCoordinate = new DevExpress.XtraEditors.SimpleButton();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlTip = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_Current.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_B.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_G.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxNoValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_R.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(16, 64);
            this.dataGridView1.MainView = this.gridView1;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(416, 184);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.dataGridView1;
            this.gridView1.IndicatorWidth = 30;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsCustomization.CustomizationFormSearchBoxVisible = true;
            this.gridView1.OptionsFind.AllowFindPanel = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(344, 518);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(56, 24);
            this.button_Cancel.TabIndex = 33;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // progressBar_Current
            // 
            this.progressBar_Current.Location = new System.Drawing.Point(18, 520);
            this.progressBar_Current.Name = "progressBar_Current";
            this.progressBar_Current.Properties.ShowTitle = true;
            this.progressBar_Current.Size = new System.Drawing.Size(296, 18);
            this.progressBar_Current.TabIndex = 22;
            this.progressBar_Current.Visible = false;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(410, 518);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(56, 24);
            this.button_OK.TabIndex = 32;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_removeAll
            // 
            this.button_removeAll.Location = new System.Drawing.Point(256, 30);
            this.button_removeAll.Name = "button_removeAll";
            this.button_removeAll.Size = new System.Drawing.Size(76, 24);
            this.button_removeAll.TabIndex = 23;
            this.button_removeAll.Text = "移除全部";
            this.button_removeAll.Click += new System.EventHandler(this.button_removeAll_Click);
            // 
            // button_removeSelect
            // 
            this.button_removeSelect.Location = new System.Drawing.Point(176, 30);
            this.button_removeSelect.Name = "button_removeSelect";
            this.button_removeSelect.Size = new System.Drawing.Size(76, 24);
            this.button_removeSelect.TabIndex = 22;
            this.button_removeSelect.Text = "移除选中";
            this.button_removeSelect.Click += new System.EventHandler(this.button_removeSelect_Click);
            // 
            // button_AddDir
            // 
            this.button_AddDir.Location = new System.Drawing.Point(96, 30);
            this.button_AddDir.Name = "button_AddDir";
            this.button_AddDir.Size = new System.Drawing.Size(76, 24);
            this.button_AddDir.TabIndex = 21;
            this.button_AddDir.Text = "添加目录";
            this.button_AddDir.Click += new System.EventHandler(this.button_AddDir_Click);
            // 
            // button_AddData
            // 
            this.button_AddData.Location = new System.Drawing.Point(16, 30);
            this.button_AddData.Name = "button_AddData";
            this.button_AddData.Size = new System.Drawing.Size(76, 24);
            this.button_AddData.TabIndex = 20;
            this.button_AddData.Text = "添加数据";
            this.button_AddData.Click += new System.EventHandler(this.button_AddData_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnColorSelect);
            this.groupControl1.Controls.Add(this.textBox_B);
            this.groupControl1.Controls.Add(this.label4);
            this.groupControl1.Controls.Add(this.textBox_G);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.checkBoxNoValue);
            this.groupControl1.Controls.Add(this.textBox_R);
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupControl1.Location = new System.Drawing.Point(16, 282);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(448, 63);
            this.groupControl1.TabIndex = 36;
            this.groupControl1.Text = "转换设置";
            // 
            // btnColorSelect
            // 
            this.btnColorSelect.Location = new System.Drawing.Point(376, 28);
            this.btnColorSelect.Name = "btnColorSelect";
            this.btnColorSelect.Size = new System.Drawing.Size(58, 24);
            this.btnColorSelect.TabIndex = 33;
            this.btnColorSelect.Text = "自定义";
            this.btnColorSelect.Click += new System.EventHandler(this.btnColorSelect_Click);
            // 
            // textBox_B
            // 
            this.textBox_B.EditValue = "0";
            this.textBox_B.Location = new System.Drawing.Point(322, 30);
            this.textBox_B.Name = "textBox_B";
            this.textBox_B.Properties.EditFormat.FormatString = "F0";
            this.textBox_B.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textBox_B.Size = new System.Drawing.Size(30, 20);
            this.textBox_B.TabIndex = 32;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(305, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 14);
            this.label4.TabIndex = 29;
            this.label4.Text = "B:";
            // 
            // textBox_G
            // 
            this.textBox_G.EditValue = "0";
            this.textBox_G.Location = new System.Drawing.Point(266, 30);
            this.textBox_G.Name = "textBox_G";
            this.textBox_G.Properties.EditFormat.FormatString = "F0";
            this.textBox_G.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textBox_G.Size = new System.Drawing.Size(30, 20);
            this.textBox_G.TabIndex = 31;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(249, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 14);
            this.label3.TabIndex = 28;
            this.label3.Text = "G:";
            // 
            // checkBoxNoValue
            // 
            this.checkBoxNoValue.Location = new System.Drawing.Point(16, 31);
            this.checkBoxNoValue.Name = "checkBoxNoValue";
            this.checkBoxNoValue.Properties.AutoWidth = true;
            this.checkBoxNoValue.Properties.Caption = "去除无效值(黑边/白边等)";
            this.checkBoxNoValue.Size = new System.Drawing.Size(158, 20);
            this.checkBoxNoValue.TabIndex = 25;
            this.checkBoxNoValue.CheckedChanged += new System.EventHandler(this.checkBoxNoValue_CheckedChanged);
            // 
            // textBox_R
            // 
            this.textBox_R.EditValue = "0";
            this.textBox_R.Location = new System.Drawing.Point(212, 30);
            this.textBox_R.Name = "textBox_R";
            this.textBox_R.Properties.EditFormat.FormatString = "F0";
            this.textBox_R.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textBox_R.Size = new System.Drawing.Size(30, 20);
            this.textBox_R.TabIndex = 30;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(196, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 14);
            this.label2.TabIndex = 27;
            this.label2.Text = "R:";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.button_AddData);
            this.groupControl2.Controls.Add(this.button_AddDir);
            this.groupControl2.Controls.Add(this.button_removeSelect);
            this.groupControl2.Controls.Add(this.button_removeAll);
            this.groupControl2.Controls.Add(this.dataGridView1);
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupControl2.Location = new System.Drawing.Point(16, 10);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(448, 264);
            this.groupControl2.TabIndex = 37;
            this.groupControl2.Text = "文件信息";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::DalnoLin.BasePlugin.Properties.Resources.help_circle;
            this.pictureEdit1.Location = new System.Drawing.Point(131, 362);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 39;
            this.pictureEdit1.ToolTip = "建议按照默认导入，如果数据匹配不上，考虑采用工程坐标系导入";
            // 
            // checkEditUseProject
            // 
            this.checkEditUseProject.EditValue = true;
            this.checkEditUseProject.Location = new System.Drawing.Point(16, 360);
            this.checkEditUseProject.Name = "checkEditUseProject";
            this.checkEditUseProject.Properties.AutoWidth = true;
            this.checkEditUseProject.Properties.Caption = "工程坐标系转换";
            this.checkEditUseProject.Size = new System.Drawing.Size(107, 20);
            this.checkEditUseProject.TabIndex = 38;
            this.checkEditUseProject.CheckedChanged += new System.EventHandler(this.checkEditUseProject_CheckedChanged);
            // 
            // simpleButtonCoordinate
            // 
            this.simpleButtonCoordinate.Location = new System.Drawing.Point(181, 357);
            this.simpleButtonCoordinate.Name = "simpleButtonCoordinate";
            this.simpleButtonCoordinate.Size = new System.Drawing.Size(87, 24);
            this.simpleButtonCoordinate.TabIndex = 40;
            this.simpleButtonCoordinate.Text = "坐标系配置";
            this.simpleButtonCoordinate.Click += new System.EventHandler(this.simpleButtonCoordinate_Click);
            // 
            // memoEdit1
            // 
            this.memoEdit1.EditValue = "若数据采用工程坐标系生成，请勾选“工程坐标系转换”后配置";
            this.memoEdit1.Location = new System.Drawing.Point(16, 387);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Size = new System.Drawing.Size(448, 113);
            this.memoEdit1.TabIndex = 41;
            // 
            // labelControlTip
            // 
            this.labelControlTip.Location = new System.Drawing.Point(18, 522);
            this.labelControlTip.Name = "labelControlTip";
            this.labelControlTip.Size = new System.Drawing.Size(72, 14);
            this.labelControlTip.TabIndex = 42;
            this.labelControlTip.Text = "数据解析中...";
            this.labelControlTip.Visible = false;
            // 
            // FormRasterImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(478, 556);
            this.Controls.Add(this.labelControlTip);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.simpleButtonCoordinate);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.checkEditUseProject);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.progressBar_Current);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormRasterImport";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "影像批处理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBatchTerrainImport_FormClosing);
            this.Load += new System.EventHandler(this.FormBatchTerrainImport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_Current.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_B.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_G.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxNoValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_R.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The load handler binds this grid to the three-column DataTable, with the third column
        /// hidden; gridView1 is its only view.
        /// </summary>
        private DevExpress.XtraGrid.GridControl dataGridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton button_Cancel;
        /// <summary>
        /// Both this bar and labelControlTip start hidden at nearly the same spot; the label shows
        /// while files are parsed, the bar while processing runs.
        /// </summary>
        private DevExpress.XtraEditors.ProgressBarControl progressBar_Current;
        private DevExpress.XtraEditors.SimpleButton button_OK;
        private DevExpress.XtraEditors.SimpleButton button_removeAll;
        private DevExpress.XtraEditors.SimpleButton button_removeSelect;
        private DevExpress.XtraEditors.SimpleButton button_AddDir;
        private DevExpress.XtraEditors.SimpleButton button_AddData;
        private GroupControl groupControl1;
        private CheckEdit checkBoxNoValue;
        private TextEdit textBox_R;
        private LabelControl label2;
        private GroupControl groupControl2;
        private SimpleButton btnColorSelect;
        private TextEdit textBox_B;
        private LabelControl label4;
        private TextEdit textBox_G;
        private LabelControl label3;
        private PictureEdit pictureEdit1;
        /// <summary>
        /// It defaults to checked here, but the load handler clears it, and CheckedChanged then
        /// disables the coordinate button and memo.
        /// </summary>
        private CheckEdit checkEditUseProject;
        private SimpleButton simpleButtonCoordinate;
        /// <summary>
        /// The memo's Tag holds the chosen coordinate entity, which the OK handler needs when
        /// projection conversion is checked.
        /// </summary>
        private MemoEdit memoEdit1;
        private LabelControl labelControlTip;
    }
}
