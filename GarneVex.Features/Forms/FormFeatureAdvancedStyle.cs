/*
 * Shows the style-editing pages for one feature in a dialog, and the same dialog doubles as a
 * template editor when the constructor flag is true. The constructor snapshots the feature, hosts
 * either one page directly or all pages in a tabbed control, and sizes the window to fit. OK
 * pushes every page's values into the feature and refreshes the quick-style panels. Any other
 * close copies the snapshot back. Every close disposes the pages. Save as template hands a cleaned
 * clone of the feature to FeatureTemplateManager.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.Class.TemplateStyle;
using GarneVex.Features.UserControl.AdvancedStyle;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;

namespace GarneVex.Features.Forms
{
    /// <summary>
    ///  要素高级样式的窗口，还有高级模板编辑用
    /// </summary>
    public class FormFeatureAdvancedStyle : GarneVex.Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// Supplies the style pages (TabList), the feature node being edited, and the optional
        /// quick-style panels that are refreshed after OK.
        /// </summary>
        private GarneVex.Features.Class.AdvanceStyle.BaseGeometryCtrls _manager;
        /// <summary>
        /// True when editing a template: shows the name row and hides the save-as-template button.
        /// </summary>
        private bool editTemplate;
        private Feature oldfeature;//样式框中所有操作给最开始的独立属性传入属性，如果点击取消则恢复样式
        /// <summary>
        /// 创建FormFeatureAdvancedStyle的实例
        /// </summary>
        /// <param name="manager">样式控件管理器</param>
        /// <param name="_editTemplate">是否编辑模板（在管理窗口中编辑模板时需要设置为true）</param>
        public FormFeatureAdvancedStyle(GarneVex.Features.Class.AdvanceStyle.BaseGeometryCtrls manager,bool _editTemplate = false)
        {
            _manager = manager;
            // The clone is taken before any page can change the feature, so FormClosed has an
            // untouched copy to restore from.
            oldfeature=_manager.TxFtureNode.Fture.Clone();

            InitializeComponent();
            int tabCtrlHeight = 0;
            //点选
            float pixscale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            // With an empty TabList neither branch runs, tabCtrlHeight stays 0, and the form gets
            // only the footer (plus the name row in template mode).
            if (_manager.TabList.Count == 1)
            {
                var ctrl = _manager.TabList[0] as System.Windows.Forms.Control;
                tabCtrlHeight = ctrl.Height;

                ctrl.Dock = DockStyle.Fill;
                this.panelControl.Controls.Add(ctrl);
            }
            //面线等等多个
            else if (_manager.TabList.Count > 1)
            {
                CtrlFeatureAdvancedStyle Ctrlright;
                Ctrlright = new CtrlFeatureAdvancedStyle(_manager.TabList,_manager.TxFtureNode.FeatureType);

                // The 30 px scaled by DPI leaves room for the tab headers; e.g. tallest page 300
                // at pixscale 1.5 gives 300 + 45 = 345.
                tabCtrlHeight = (_manager.TabList.Max(o => (o as System.Windows.Forms.Control).Height)+(int)(30.0F * pixscale));                
                Ctrlright.Dock = DockStyle.Fill;
                panelControl.Controls.Add(Ctrlright);

                #region 获取标注ctrl
                // Only the first label page found is hooked because of the break, and this
                // forwarding exists only when there are several pages.
                foreach (DevExpress.XtraBars.Navigation.NavigationPageBase item in Ctrlright.TabPages.Pages)
                {
                    if (item.Controls[0] is CtrlLabelSimpleStyle)
                    {
                        (item.Controls[0] as CtrlLabelSimpleStyle).LabelEnableChanged += new EventHandler<bool>(FormFeatureAdvancedStyle_LabelEnableChanged);
                        break;
                    }
                }
                #endregion
            }
            if (_editTemplate == false)
            {
                this.panelCtrlName.Visible = false;
                this.panelCtrlName.Height = 0;
                // Continuing the example with the 54 px footer: 54 + 345 + 30 = 429. Template mode
                // adds the 42 px name row.
                this.Height = (this.panelControlfoot.Height + tabCtrlHeight + (int)(pixscale * 20));
            }
            else
            {
                this.Height = (this.panelCtrlName.Height   + this.panelControlfoot.Height + tabCtrlHeight + (int)(pixscale * 20));
            }
            this.btnSaveAsTemplate.Visible= _editTemplate == false;
            editTemplate = _editTemplate;
        }

        private void FormFeatureAdvancedStyle_LabelEnableChanged(object sender, bool e)
        {
            // Re-raises the label page's event with this form as sender, so callers subscribe to
            // the form rather than to the inner page.
            LabelEnableChanged?.Invoke(this, e);
        }

        /// <summary>
        /// 模板图片
        /// </summary>
        public Image TemplateImg { get; set; }

        /// <summary>
        /// In template mode TemplateImg must be assigned before the form is shown, since it is read
        /// only here.
        /// </summary>
        private void FormFeatureAdvancedStyle_Load(object sender, EventArgs e)
        {
            if (editTemplate)
            {
                this.txtTemplateName.EditValue = _manager.TxFtureNode.Fture.Name;
                pictureTemplateEdit.Image = TemplateImg;
            }
        }

        public event EventHandler<bool> LabelEnableChanged;

        /// <summary>
        /// 确定
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Each page is cast to IFeaturesUc, so a page that does not implement it throws here
            // before anything is saved.
            foreach (IFeaturesUc item in _manager.TabList)
            {
                item.BtnOk();
            }
            if (editTemplate)
            {
                _manager.TxFtureNode.Fture.Name = this.txtTemplateName.Text;
            }
            if (_manager.QuickStyleFootPnl != null)
            {
                _manager.QuickStyleFootPnl.RefreshCtrlValue();
            }
            if(_manager.QuickStyleSettingPnl != null)
            {
                _manager.QuickStyleSettingPnl.RefreshCtrlValue();
            }
            // DialogResult must be OK before Close, because FormClosed uses it to decide whether
            // to keep the edits.
            DialogResult = DialogResult.OK;

            this.Close();
        }

        

        /// <summary>
        /// 关闭时，若未点击确定则恢复原来的样式，并释放样式页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormFeatureAdvancedStyle_FormClosed(object sender, FormClosedEventArgs e)
        {

            // Cancel, the title-bar close, and any other non-OK close all fall into this branch.
            // Pages are disposed in every case, so a closed instance cannot be shown again.
            if (DialogResult != DialogResult.OK)
            {
                FeatureMethEx.Copy(_manager.TxFtureNode.Fture, oldfeature); 
            }
            _manager.DisposeTabControl();
           
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 保存为模板
        /// </summary>
        private void btnSaveAsTemplate_Click(object sender, EventArgs e)
        {
            ChangeModelInfo();
        }


        /// <summary>
        /// 弹出修改模板名称窗口
        /// </summary>
        private void ChangeModelInfo()
        {
            var changeFrm = new FrmChangeTemplateNameImg();

            if (editTemplate)
            {
                changeFrm.TemplateName = _manager.TxFtureNode.Fture.Name;
                changeFrm.TemplateImg = new FeatureTemplate(this._manager.TxFtureNode.Fture).ImageIcon;
            }
            else
            {
                var fea = _manager.TxFtureNode.Fture;
                string name = fea.Name;
                // Trims to 10 characters, the same limit set as MaxLength on txtTemplateName.
                if (name.Length > 10) name = name.Substring(0, 10);
                changeFrm.TemplateName = name;
                // Outside template mode, a point feature's billboard image becomes the default
                // icon; other geometry types leave TemplateImg unset.
                if (fea.Geometry.Type == DalnoLin.Data.GeometryType.Point)
                {
                    var pointStyle =fea.Style as DalnoLin.Data.PointStyle;
                    if (pointStyle != null)
                    {
                        if (pointStyle.BillboardSymbol != null && pointStyle.BillboardSymbol.Image != null)
                        {
                            changeFrm.TemplateImg = pointStyle.BillboardSymbol.Image;
                        }
                    }
                }
            }
            changeFrm.ShowInTaskbar = false;
            changeFrm.FormClosing += FrmChange_FormClosing;
            changeFrm.ShowDialog(this);
        }
        private void FrmChange_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs only when the name dialog was confirmed. Its name, image and IsProjrct choice
            // are read before it finishes closing.
            if (((Form)sender).DialogResult == DialogResult.OK)
            {
                var form = (FrmChangeTemplateNameImg)sender;
                // Working on a clone lets attributes be stripped and the name changed without
                // touching the feature still open in this dialog. The kind, however, is read from
                // the live feature.
                var fea = this._manager.TxFtureNode.Fture.Clone();
                FeatureMethEx.RemoveAllAttribute(fea, _manager.TxFtureNode.Fture.Layer as DalnoLin.Scene.FeatureLayer);//移除属性，这边再进行保存
                fea.Name = form.TemplateName;
                FeatureTemplateManager.SaveFeatureTemplate(fea, FeatureMethEx.GetUserDefineInfo(_manager.TxFtureNode.Fture).FeatureKind, form.TemplateImg, form.IsProjrct);
            }
        }

        private void pictureTemplateEdit_Click(object sender, EventArgs e)
        {
            var open=new OpenFileDialog();
            open.Filter = "(图片)|*.png;*.jpg;*.jpeg";
            if (open.ShowDialog() == DialogResult.OK)
            {
                // The file is loaded twice, so the preview and TemplateImg hold separate image
                // objects. Tag keeps the chosen path.
                pictureTemplateEdit.Image = ImgHelper.FromFileStream(open.FileName);
                pictureTemplateEdit.Tag = open.FileName;
                TemplateImg = ImgHelper.FromFileStream(open.FileName);
            }
        }

        private System.ComponentModel.IContainer components = null;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private PanelControl panelControlfoot;
        private PanelControl panelControl;
        private SimpleButton btnSaveAsTemplate;
        private PanelControl panelCtrlName;
        private PictureEdit pictureTemplateEdit;
        private TextEdit txtTemplateName;
        private LabelControl labelFeatureType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelControl is added first, so it is docked last and fills whatever height the Top name
        /// row and Bottom footer leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.panelControlfoot = new DevExpress.XtraEditors.PanelControl();
            this.btnSaveAsTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.panelCtrlName = new DevExpress.XtraEditors.PanelControl();
            this.pictureTemplateEdit = new DevExpress.XtraEditors.PictureEdit();
            this.txtTemplateName = new DevExpress.XtraEditors.TextEdit();
            this.labelFeatureType = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlfoot)).BeginInit();
            this.panelControlfoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCtrlName)).BeginInit();
            this.panelCtrlName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTemplateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(466, 18);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 24);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Location = new System.Drawing.Point(402, 18);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(56, 24);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panelControlfoot
            // 
            this.panelControlfoot.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlfoot.Controls.Add(this.btnSaveAsTemplate);
            this.panelControlfoot.Controls.Add(this.btnCancel);
            this.panelControlfoot.Controls.Add(this.btnOk);
            this.panelControlfoot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlfoot.Location = new System.Drawing.Point(0, 459);
            this.panelControlfoot.Name = "panelControlfoot";
            this.panelControlfoot.Size = new System.Drawing.Size(534, 54);
            this.panelControlfoot.TabIndex = 12;
            // 
            // btnSaveAsTemplate
            // 
            this.btnSaveAsTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAsTemplate.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.BottomCenter;
            this.btnSaveAsTemplate.Location = new System.Drawing.Point(10, 19);
            this.btnSaveAsTemplate.Name = "btnSaveAsTemplate";
            this.btnSaveAsTemplate.Size = new System.Drawing.Size(110, 24);
            this.btnSaveAsTemplate.TabIndex = 76;
            this.btnSaveAsTemplate.Text = "保存为模板";
            this.btnSaveAsTemplate.ToolTip = "模板仅保存样式设置内的信息和高度模式。";
            this.btnSaveAsTemplate.Click += new System.EventHandler(this.btnSaveAsTemplate_Click);
            // 
            // panelControl
            // 
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 42);
            this.panelControl.Name = "panelControl";
            this.panelControl.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.panelControl.Size = new System.Drawing.Size(534, 417);
            this.panelControl.TabIndex = 13;
            // 
            // panelCtrlName
            // 
            this.panelCtrlName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCtrlName.Controls.Add(this.pictureTemplateEdit);
            this.panelCtrlName.Controls.Add(this.txtTemplateName);
            this.panelCtrlName.Controls.Add(this.labelFeatureType);
            this.panelCtrlName.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCtrlName.Location = new System.Drawing.Point(0, 0);
            this.panelCtrlName.Name = "panelCtrlName";
            this.panelCtrlName.Size = new System.Drawing.Size(534, 42);
            this.panelCtrlName.TabIndex = 14;
            // 
            // pictureTemplateEdit
            // 
            this.pictureTemplateEdit.Location = new System.Drawing.Point(489, 14);
            this.pictureTemplateEdit.Name = "pictureTemplateEdit";
            this.pictureTemplateEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureTemplateEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureTemplateEdit.Size = new System.Drawing.Size(24, 24);
            this.pictureTemplateEdit.TabIndex = 12;
            this.pictureTemplateEdit.Click += new System.EventHandler(this.pictureTemplateEdit_Click);
            // 
            // txtTemplateName
            // 
            this.txtTemplateName.Location = new System.Drawing.Point(84, 14);
            this.txtTemplateName.Name = "txtTemplateName";
            this.txtTemplateName.Properties.MaxLength = 10;
            this.txtTemplateName.Size = new System.Drawing.Size(402, 20);
            this.txtTemplateName.TabIndex = 11;
            // 
            // labelFeatureType
            // 
            this.labelFeatureType.Location = new System.Drawing.Point(14, 18);
            this.labelFeatureType.Name = "labelFeatureType";
            this.labelFeatureType.Size = new System.Drawing.Size(60, 14);
            this.labelFeatureType.TabIndex = 10;
            this.labelFeatureType.Text = "模板名称：";
            // 
            // FormFeatureAdvancedStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(534, 513);
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.panelCtrlName);
            this.Controls.Add(this.panelControlfoot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ColorizeInactiveIcon = DevExpress.Utils.DefaultBoolean.True;
            this.IconOptions.ShowIcon = false;
            this.Location = new System.Drawing.Point(15, -13);
            this.Name = "FormFeatureAdvancedStyle";
            this.ShowInTaskbar = false;
            this.Text = "高级样式";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormFeatureAdvancedStyle_FormClosed);
            this.Load += new System.EventHandler(this.FormFeatureAdvancedStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlfoot)).EndInit();
            this.panelControlfoot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCtrlName)).EndInit();
            this.panelCtrlName.ResumeLayout(false);
            this.panelCtrlName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTemplateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateName.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
