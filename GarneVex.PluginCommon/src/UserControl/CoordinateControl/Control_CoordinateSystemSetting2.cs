/*
 * Hosts a coordinate-system panel (Control_CoordinateSystemInfo) that fills groupControl1, and
 * adds buttons to import and export the current coordinate settings as XML .cfg files.
 * InitControls picks a coordinate either from projection text or a file, or by EPSG lookup, and
 * hands it to the inner panel, which holds all coordinate state. When the inner panel reports a
 * change of parameter type, this control resizes itself and its group by the reported height and
 * raises the same event again for its parent.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarneVex.CommonTools.Xml;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    public class AfterParamConvertTypeChangedEventArgs
    {
        /// <summary>
        /// Plain data carrier; ControlInfo_AfterParamConvertTypeChanged reads both values to decide
        /// the direction and size of the resize.
        /// </summary>
        public AfterParamConvertTypeChangedEventArgs(bool isParam4, int deltaHeight)
        {
            this.isParam4 = isParam4;

            this.deltaHeight = deltaHeight;
        }

        /// <summary>
        /// 是否是四参数类型
        /// </summary>
        public bool isParam4 { get; set; }

        /// <summary>
        /// 控件高度变化差值
        /// </summary>
        public int deltaHeight { get; set; }
    }
    public class Control_CoordinateSystemSetting2 : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every member below forwards to
        /// this same instance.
        /// </summary>
        Control_CoordinateSystemInfo controlInfo = null;

        public CoordinateInfo CurrentCoordinateInfo
        {
            get
            {
                return controlInfo?.CurrentCoordinateInfo;
            }
        }


        public event AfterParamConvertTypeChangedHandle AfterParamConvertTypeChanged;
        public Control_CoordinateSystemSetting2()
        {
            InitializeComponent();

            controlInfo = new Control_CoordinateSystemInfo();
            controlInfo.Dock = DockStyle.Fill;
            // Subscribing here, before the panel is shown, lets every later type change resize
            // this host.
            controlInfo.AfterParamConvertTypeChanged += ControlInfo_AfterParamConvertTypeChanged;
            groupControl1.Controls.Add(controlInfo);
        }

        private void ControlInfo_AfterParamConvertTypeChanged(object sender, AfterParamConvertTypeChangedEventArgs e)
        {
            // Example: with deltaHeight 30, isParam4 true shrinks the group and the whole control
            // by 30, and false grows both by 30; resizing both keeps the bottom-anchored toolbar
            // directly under the group.
            groupControl1.Height += e.isParam4 ? -e.deltaHeight : e.deltaHeight;
            this.Height += e.isParam4 ? -e.deltaHeight : e.deltaHeight;

            // Raised with the inner panel as sender, not this control.
            AfterParamConvertTypeChanged?.Invoke(sender, e);//向上触发，让主界面重绘
        }

        private void Control_CoordinateSystemSetting_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// prjFile may be a file path or the projection text itself; epsg is only used when prjFile
        /// is blank.
        /// </summary>
        public void InitControls(string prjFile, int epsg = -1)
        {
            if (string.IsNullOrWhiteSpace(prjFile))//如果没有投影文件，直接使用EPSG查找
            {
                // Takes the first entry with type 0 and a matching epsg; if none matches, null is
                // passed on unchanged.
                var coord = CoordinateHelper.coordinates.FirstOrDefault(item => item.type == 0 && item.epsg == epsg);
                this.InitControls(coord);
            }
            else
            {
                string content = prjFile;
                // A string that is not an existing file is parsed directly as WKT text.
                if (File.Exists(prjFile))
                    content = File.ReadAllText(prjFile, Encoding.Default);
                var coord = CoordinateHelper.decodeWKTstr(content);
                this.InitControls(coord);
            }
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="coordInfo"></param>
        /// <param name="hideButton">隐藏导入导出等按钮</param>
        public void InitControls(CoordinateSQLData coordInfo, bool hideButton = false)
        {
            controlInfo.InitControls(coordInfo, hideButton);
        }

        private void simpleButtonImportCfg_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = "配置文件(*.cfg)|*.cfg";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var info = XmlHelper.ReadXml<CoordinateInfo>(dlg.FileName);
                // An unreadable file leaves the current panel contents as they were.
                if (info == null)
                {
                    XtraMessageBox.Show("该配置文件无法解析！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                controlInfo.InitControls(info.ToSQLCoordinateData());
            }
        }

        private void simpleButtonExportCfg_Click(object sender, EventArgs e)
        {
            // Export needs both a current coordinate and its Project to be set.
            if (controlInfo.CurrentCoordinateInfo == null || controlInfo.CurrentCoordinateInfo.Project == null)
            {
                XtraMessageBox.Show("当前配置为空，请先设置投影！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var info = controlInfo.CurrentCoordinateInfo.ToSQLCoordinateData();
            var dlg = new SaveFileDialog();
            dlg.Filter = "投影文件(*.cfg)|*.cfg";
            // The converted data is used only to suggest the file name.
            dlg.FileName = info.cn_name;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Writes the CoordinateInfo object itself, the same type the import handler reads
                // back.
                XmlHelper.WriteXml(controlInfo.CurrentCoordinateInfo, dlg.FileName);
            }
        }

        /// <summary>
        /// 只读
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void readOnly(bool isReadOnly)
        {
            controlInfo.readOnly(isReadOnly);
            simpleButtonExportCfg.Enabled = !isReadOnly;
            simpleButtonImportCfg.Enabled = !isReadOnly;
            // The save and custom-config buttons are toggled too, although the designer creates
            // them hidden and disabled.
            simpleButtonSaveConfig.Enabled = !isReadOnly;
            simpleButtonSelectCustomConfig.Enabled = !isReadOnly;
        }

        private DevExpress.XtraEditors.GroupControl groupControlTool;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectCustomConfig;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSaveConfig;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExportCfg;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImportCfg;
        private DevExpress.XtraEditors.GroupControl groupControl1;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: the group fills 0 to 417 pixels, the 40-pixel toolbar sits at 417, giving a
        /// total height of 457.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControlTool = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonSelectCustomConfig = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSaveConfig = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonExportCfg = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonImportCfg = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTool)).BeginInit();
            this.groupControlTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlTool
            // 
            this.groupControlTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlTool.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlTool.Controls.Add(this.simpleButtonSelectCustomConfig);
            this.groupControlTool.Controls.Add(this.simpleButtonSaveConfig);
            this.groupControlTool.Controls.Add(this.simpleButtonExportCfg);
            this.groupControlTool.Controls.Add(this.simpleButtonImportCfg);
            this.groupControlTool.Location = new System.Drawing.Point(0, 417);
            this.groupControlTool.Name = "groupControlTool";
            this.groupControlTool.Size = new System.Drawing.Size(523, 40);
            this.groupControlTool.TabIndex = 43;
            this.groupControlTool.Text = "groupControl6";
            // 
            // simpleButtonSelectCustomConfig
            // 
            this.simpleButtonSelectCustomConfig.Enabled = false;
            this.simpleButtonSelectCustomConfig.Location = new System.Drawing.Point(294, 8);
            this.simpleButtonSelectCustomConfig.Name = "simpleButtonSelectCustomConfig";
            this.simpleButtonSelectCustomConfig.Size = new System.Drawing.Size(134, 24);
            this.simpleButtonSelectCustomConfig.TabIndex = 31;
            this.simpleButtonSelectCustomConfig.Text = "选择自定义配置";
            this.simpleButtonSelectCustomConfig.Visible = false;
            // 
            // simpleButtonSaveConfig
            // 
            this.simpleButtonSaveConfig.Enabled = false;
            this.simpleButtonSaveConfig.Location = new System.Drawing.Point(196, 8);
            this.simpleButtonSaveConfig.Name = "simpleButtonSaveConfig";
            this.simpleButtonSaveConfig.Size = new System.Drawing.Size(90, 24);
            this.simpleButtonSaveConfig.TabIndex = 30;
            this.simpleButtonSaveConfig.Text = "保存配置";
            this.simpleButtonSaveConfig.Visible = false;
            // 
            // simpleButtonExportCfg
            // 
            this.simpleButtonExportCfg.Location = new System.Drawing.Point(98, 8);
            this.simpleButtonExportCfg.Name = "simpleButtonExportCfg";
            this.simpleButtonExportCfg.Size = new System.Drawing.Size(90, 24);
            this.simpleButtonExportCfg.TabIndex = 29;
            this.simpleButtonExportCfg.Text = "导出配置";
            this.simpleButtonExportCfg.Click += new System.EventHandler(this.simpleButtonExportCfg_Click);
            // 
            // simpleButtonImportCfg
            // 
            this.simpleButtonImportCfg.Location = new System.Drawing.Point(0, 8);
            this.simpleButtonImportCfg.Name = "simpleButtonImportCfg";
            this.simpleButtonImportCfg.Size = new System.Drawing.Size(90, 24);
            this.simpleButtonImportCfg.TabIndex = 28;
            this.simpleButtonImportCfg.Text = "导入配置";
            this.simpleButtonImportCfg.Click += new System.EventHandler(this.simpleButtonImportCfg_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.AutoSize = true;
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(523, 417);
            this.groupControl1.TabIndex = 44;
            this.groupControl1.Text = "groupControl1";
            // 
            // Control_CoordinateSystemSetting2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupControlTool);
            this.Name = "Control_CoordinateSystemSetting2";
            this.Size = new System.Drawing.Size(523, 457);
            this.Load += new System.EventHandler(this.Control_CoordinateSystemSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTool)).EndInit();
            this.groupControlTool.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
