/*
 * A DevExpress user control for choosing a coordinate system: a Control_CoordinateSystemInfo fills
 * the upper group, and a bottom toolbar offers import and export of cfg files. The inner control
 * holds the coordinate state. This class reads its current entity, passes initialization and
 * read-only calls to it, and passes on its convert-type change event after resizing itself. Input
 * can be a prj file, a WKT string, an EPSG lookup in CoordinateHelper.coordinates, or an XML cfg
 * file read through XmlHelper.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarneVex.CommonTools.Xml;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.BasePlugin.UserControl;

namespace DalnoLin.BasePlugins.UserControl
{
    public class Control_CoordinateSystemSetting2 : DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraEditors.GroupControl groupControlTool;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectCustomConfig;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSaveConfig;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExportCfg;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImportCfg;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 当前坐标系
        /// </summary>
        public CoordinateEntity CurrentCoordinateEntity { get { return controlInfo?.CurrentCoordinateEntity; } }

        /// <summary>
        /// 当前坐标系
        /// </summary>
        public CoordinateInfo CurrentCoordinateInfo { get { return CurrentCoordinateEntity?.toCoordinateInfo(); } }

        public event AfterParamConvertTypeChangedHandle AfterParamConvertTypeChanged;

        /// <summary>
        /// Created in the constructor and never replaced. The public properties and every button
        /// handler go through this instance.
        /// </summary>
        private Control_CoordinateSystemInfo controlInfo = null;
        public Control_CoordinateSystemSetting2()
        {
            InitializeComponent();
            
            // This must come after InitializeComponent, because groupControl1 has to exist before
            // the inner control is added to it.
            controlInfo = new Control_CoordinateSystemInfo();
            controlInfo.Dock = DockStyle.Fill;
            controlInfo.AfterParamConvertTypeChanged += ControlInfo_AfterParamConvertTypeChanged;
            this.groupControl1.Controls.Add(controlInfo);
        }

        private void ControlInfo_AfterParamConvertTypeChanged(object sender, AfterParamConvertTypeChangedEventArgs e)
        {

            // When isParam4 is set, the group shrinks by deltaHeight; otherwise it grows. For
            // example, with deltaHeight 60 and isParam4 true, the group goes from 417 to 357 and
            // the control from 457 to 397. The control height changes too, so the bottom-anchored
            // toolbar stays directly under the group.
            this.groupControl1.Height +=e.isParam4 ? -e.deltaHeight : e.deltaHeight;
            this.Height += e.isParam4 ? -e.deltaHeight : e.deltaHeight;
            // The inner control's sender is passed on, not this control.
            AfterParamConvertTypeChanged?.Invoke(sender, e);
        }

        private void Control_CoordinateSystemSetting_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 通过现有的坐标系文件或epsg值初始化页面
        /// </summary>
        /// <param name="prjFile">文件路径</param>
        /// <param name="epsg">epsg值</param>
        public void InitControls(string prjFile, int epsg = -1)
        {
            // With no path, the built-in list is searched for an entry of type 0 with the given
            // EPSG code. If no entry matches, null is passed on.
            if (string.IsNullOrWhiteSpace(prjFile))
            {
                CoordinateEntity coordInfo = CoordinateHelper.coordinates.FirstOrDefault(item => item.type == 0 && item.epsg == epsg);
                InitControls(coordInfo, false);
            }
            else
            {
                // If the argument is not the path of an existing file, it is parsed directly as
                // WKT text.
                string wkt = prjFile;
                if (System.IO.File.Exists(prjFile))
                {
                    // The file is read with the system default encoding.
                    wkt = System.IO.File.ReadAllText(prjFile, Encoding.Default);
                }

                CoordinateEntity coordInfo = CoordinateHelper.decodeWKTstr(wkt);
                InitControls(coordInfo, false);
            }
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        public void InitControls(CoordinateEntity coordInfo, bool hideButton = false)
        {

            controlInfo.InitControls(coordInfo, hideButton);
        }

        private void simpleButtonImportCfg_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "配置文件(*.cfg)|*.cfg";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                CoordinateInfo coordInfo = XmlHelper.ReadXml<CoordinateInfo>(openFileDialog.FileName);
                // A null result means the file could not be parsed. The current settings stay
                // unchanged.
                if (coordInfo == null)
                {
                    XtraMessageBox.Show("该配置文件无法解析！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                controlInfo.InitControls(coordInfo.toCoordinateEntity(), false);
            }
        }

        private void simpleButtonExportCfg_Click(object sender, EventArgs e)
        {
            // Export needs a current entity, so nothing is written until a projection has been
            // set.
            if (controlInfo.CurrentCoordinateEntity == null)
            {
                XtraMessageBox.Show("当前配置为空，请先设置投影！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "投影文件(*.cfg)|*.cfg";
            // The suggested file name is the entity's cn_name.
            saveFileDialog.FileName = controlInfo.CurrentCoordinateEntity.cn_name;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                XmlHelper.WriteXml(controlInfo.CurrentCoordinateEntity.toCoordinateInfo(), saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// 设置可编辑性
        /// </summary>
        public void readOnly(bool isReadOnly)
        {
            // The save and select buttons are also switched here, even though the designer keeps
            // them hidden.
            controlInfo.readOnly(isReadOnly);
            this.simpleButtonExportCfg.Enabled = !isReadOnly;
            this.simpleButtonImportCfg.Enabled = !isReadOnly;
            this.simpleButtonSaveConfig.Enabled = !isReadOnly;
            this.simpleButtonSelectCustomConfig.Enabled = !isReadOnly;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is the designer layout: the settings group sits at the top and is 417 px high, with
        /// the 40 px toolbar under it, giving 457 px in total. The toolbar is anchored to the
        /// bottom edge, so resizing the control moves it.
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
            this.groupControlTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
