/*
 * Lets the user edit the advanced style of the style manager's current feature, either directly or
 * as a feature template. The standalone constructor (editType None) and the template constructor
 * (editType Add) both clone CurGSOFeature first, then call InitControl. InitControl lays out the
 * template panel and calls RefreshTapPages, which fills the tab pane with the matching control's
 * pages and grows the form to fit them. Pages edit CurGSOFeature live. OK stores that feature into
 * the template, and FormClosed restores the clone when standalone editing ends without OK.
 * Save-as-template opens a name and image dialog and saves a renamed clone when that dialog
 * returns OK.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.Forms.AdvancedStyle;
using DalnoLin.Feature.Properties;
using DalnoLin.Feature.UserControl;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.Forms
{
    public partial class FormFeatureAdvancedStyle : XtraForm
    {
        /// <summary>
        /// Snapshot taken at construction, before any page can change CurGSOFeature; FormClosed
        /// copies it back when standalone editing is not confirmed.
        /// </summary>
        private GSOFeature feature = null;
        /// <summary>
        /// Pages and the altitude combo write straight to styleManager.CurGSOFeature, not to the
        /// snapshot.
        /// </summary>
        public BaseGeometryStyleManager styleManager;

        /// <summary>
        /// -1 stands for the last page; InitControl resolves it once the pages exist.
        /// </summary>
        private int curPageIndex = 0; //当前控件索引
        /// <summary>
        /// One entry per style control, in ControlCtrls order; duplicates are kept.
        /// </summary>
        private List<string> geometryTypes = new List<string>(); //图层标绘要素类型集合
        /// <summary>
        /// The standalone constructor sets None and the template constructor sets Add; InitControl
        /// treats Edit the same as Add.
        /// </summary>
        EnumTemplateEditType editType = EnumTemplateEditType.None;
        public FeatureTemplate curFeatureTemplate = null;
        bool isSaveAs = false;

        /// <summary>
        /// 自定义颜色
        /// </summary>
        public static int[] customColors = new int[] { };
        /// <summary>
        /// Static, so every open instance shares it and it holds whatever the most recently
        /// constructed form set.
        /// </summary>
        public static bool isCreateTemplate = false;
        /// <summary>
        /// Only the template constructor assigns this, so a standalone form leaves the value from
        /// any earlier template form unchanged.
        /// </summary>
        public static bool isLabelKind = false;
        /// <summary>
        /// Raised when a CtrlLabelStyle page inside this form raises its own LabelVisibleChanged;
        /// this form is passed as sender.
        /// </summary>
        public event EventHandler LabelVisibleChanged;

        /// <summary>
        /// 独立样式构造函数-【标绘】
        /// </summary>
        /// <param name="_manager">图层管理类</param>
        /// <param name="tapPageIndex">标签页索引(-1为最后一个高级页面)</param>
        public FormFeatureAdvancedStyle(BaseGeometryStyleManager _manager, int tapPageIndex = 0)
        {
            InitializeComponent();
            // The clone must exist before InitControl builds pages that can modify CurGSOFeature.
            this.feature = _manager.CurGSOFeature.Clone();
            styleManager = _manager;
            foreach (var item in styleManager.ControlCtrls)
            {
                geometryTypes.Add(item.GeometryTypeName);
            }
            curPageIndex = tapPageIndex;
            editType = EnumTemplateEditType.None;
            isCreateTemplate = false;
            // Must run last, because InitControl reads editType and curPageIndex.
            InitControl();
        }

        /// <summary>
        /// 模板编辑构造函数-【标绘】
        /// </summary>
        /// <param name="_styleManager">图层管理类</param>
        /// <param name="featureTemplate">模板类</param>
        public FormFeatureAdvancedStyle(BaseGeometryStyleManager _styleManager, FeatureTemplate featureTemplate)
        {
            InitializeComponent();
            styleManager = _styleManager;
            this.feature = styleManager.CurGSOFeature.Clone();
            curFeatureTemplate = featureTemplate;
            foreach (var item in _styleManager.ControlCtrls)
            {
                geometryTypes.Add(item.GeometryTypeName);
            }
            curPageIndex = 0;
            editType = EnumTemplateEditType.Add;
            isCreateTemplate = true;
            // The "标签" type gets no altitude combo, and neither does "动态线"; every other type shows
            // it.
            if (styleManager.CurrentTypeName.Equals("标签")) //标签
            {
                isLabelKind = true;
            }
            else
            {
                isLabelKind = false;
                if (!styleManager.CurrentTypeName.Equals("动态线"))
                {
                    cbxAltitudeMode.Visible = true;
                    labelAltitude.Visible = true;
                    // The handler is attached only after this assignment, so setting the initial
                    // value neither writes the altitude mode back nor rebuilds the pages.
                    cbxAltitudeMode.EditValue = styleManager.CurGSOFeature.Geometry.AltitudeMode.ToDescription();
                    cbxAltitudeMode.SelectedIndexChanged += cbxAltitudeMode_SelectedIndexChanged;
                }
            }
            // For these two types the list is rebuilt without its fourth designer option.
            if (styleManager.CurrentTypeName.Equals("立面") || styleManager.CurrentTypeName.Equals("体"))
            {
                cbxAltitudeMode.Properties.Items.Clear();
                cbxAltitudeMode.Properties.Items.AddRange(new object[] { "海拔高度", "相对地表", "紧贴地表" });
            }
            this.Text = "模板编辑";
            InitControl();
        }

        private void FormFeatureAdvancedStyle_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Add and Edit need curFeatureTemplate to be non-null. The name box starts from the
        /// feature's name, not the template's name.
        /// </summary>
        private void InitControl()
        {
            switch (editType)
            {
                case EnumTemplateEditType.Add:
                case EnumTemplateEditType.Edit:
                    {
                        panelControl1.Visible = true;
                        btnSaveAsTemplate.Visible = false;
                        txtTemplateName.Text = styleManager.CurGSOFeature.Name;

                        if (curFeatureTemplate.ImageIcon != null)
                        {
                            pictureTemplateEdit.Image = curFeatureTemplate.ImageIcon;
                        }
                    }
                    break;
                case EnumTemplateEditType.None:
                    {
                        //由于没有模板相关描述，则调整窗口大小
                        this.Height -= (int)(46 * WinFormCommonHelper.GetComputerScreenScale());
                        panelControl1.Visible = false;
                        btnSaveAsTemplate.Visible = true;
                    }
                    break;
                default:
                    break;
            }
            RefreshTapPages(styleManager.CurrentTypeName);
            // A page index of -1 selects the last page. The pages exist only after RefreshTapPages.
            tabControlMain.SelectedPageIndex = curPageIndex == -1 ? tabControlMain.Pages.Count - 1 : curPageIndex; //显示当前窗体
        }

        /// <summary>
        /// 刷新标签页
        /// </summary>
        private void RefreshTapPages(string styleName)
        {
            // The label type uses one CtrlLabelStyle instead of the tab pane, so no tab pages are
            // added for it.
            if (styleName.Equals("标签")) //标签
            {
                CtrlLabelStyle ctrlLabel = new CtrlLabelStyle(true, styleManager, ChangeCtrlHeight);
                // 504 matches the designer width of the tab pane, scaled; at scale 1.25 it gives
                // 630.
                ctrlLabel.Width = (int)(504 * WinFormCommonHelper.GetComputerScreenScale());
                ctrlLabel.Location = tabControlMain.Location;
                // A negative difference shrinks the form. For example, a 450-high control over the
                // 370-high tab pane grows the form by 80.
                int height = ctrlLabel.Height - tabControlMain.Height;//表单需要调整的高度
                this.Height = this.Height + height;//调整表单大小
                this.Controls.Add(ctrlLabel);
                tabControlMain.Visible = false;
            }
            else
            {
                // Only the first control whose type name matches contributes pages, because of the
                // break below.
                tabControlMain.Pages.Clear();//清空页面
                foreach (var item in styleManager.ControlCtrls) //遍历标绘控件
                {
                    if (item.GeometryTypeName.Equals(styleName)) //标绘类型匹配
                    {
                        List<TabNavigationPage> tPages = item.GetGeometryAdvanceStylePages(styleManager.CurGSOFeature); //获取标签页
                        // Starting from the pane's own height means this step can grow the form
                        // but never shrink it.
                        int maxUserControlHeigt = tabControlMain.Height; //初始化最大高度
                        foreach (TabNavigationPage p in tPages) //遍历标鉴页添加到标签控件中，并确保标签页合适的高度
                        {
                            tabControlMain.Pages.Add(p);
                            // Each page is expected to hold at least one control, and its first
                            // control decides the page height.
                            if (p.Controls[0] is CtrlLabelStyle)
                            {
                                (p.Controls[0] as CtrlLabelStyle).LabelVisibleChanged += FormFeatureAdvancedStyle_LabelVisibleChanged;
                                (p.Controls[0] as CtrlLabelStyle).ChangeCtrlHeight = ChangeCtrlHeight;
                            }                               // 计算合理高度
                            if (p.Controls[0].Height > maxUserControlHeigt)
                            {
                                maxUserControlHeigt = p.Controls[0].Height;
                            }
                        }
                        // Because the test is >=, a page exactly as tall as the pane still adds
                        // the 34-pixel padding. For example, with a 500-high page, a 370-high pane
                        // and scale 1, delta is 164.
                        if (maxUserControlHeigt >= tabControlMain.Height) //有控件超出目前标签控件高度
                        {
                            int deltaHeight = maxUserControlHeigt - tabControlMain.Height + (int)(34 * WinFormCommonHelper.GetComputerScreenScale());
                            this.Height += deltaHeight;
                            tabControlMain.Height += deltaHeight;
                            // Growing the form moves the bottom-anchored pane down by delta, and
                            // this move up cancels that shift, so the pane keeps its top and grows
                            // downward.
                            tabControlMain.Location = new Point(tabControlMain.Location.X, tabControlMain.Location.Y - deltaHeight);
                        }
                        break;

                    }
                }
            }
        }

        private void FormFeatureAdvancedStyle_LabelVisibleChanged(object sender, EventArgs e)
        {
            LabelVisibleChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so FormClosed sees OK and keeps the edits.
            this.DialogResult = DialogResult.OK;
            isSaveAs = false;
            if (curFeatureTemplate != null)
            {
                if (!string.IsNullOrEmpty(txtTemplateName.Text))
                {
                    curFeatureTemplate.Name = txtTemplateName.Text;
                }
                curFeatureTemplate.ImageIcon = pictureTemplateEdit.Image;
                curFeatureTemplate.Files = styleManager?.AttachmentFileInfos(styleManager.CurGSOFeature);
                // The template keeps a reference to the live feature, not a clone.
                curFeatureTemplate.Feature = styleManager.CurGSOFeature; //这里需要满足【制图表达模板】
            }
            this.Close();
        }

        /// <summary>
        /// 窗体Close事件，还原对样式的修改
        /// </summary>
        private void FormFeatureAdvancedStyle_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only standalone editing is rolled back; in template mode the changes to
            // CurGSOFeature stay even on cancel. The feature content is copied first, then its
            // modify flag.
            if (this.DialogResult != DialogResult.OK && this.editType == EnumTemplateEditType.None) //取消
            {
                styleManager.CurGSOFeature.Copy(feature);
                styleManager.CurGSOFeature.CopyModifyFlag(feature);
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 保存为模板
        /// </summary>
        private void btnSaveAsTemplate_Click(object sender, EventArgs e)
        {
            isSaveAs = true;
            ChangeModelInfo();
        }

        /// <summary>
        /// Prefills the dialog from the current template or, when there is none, from the feature's
        /// name.
        /// </summary>
        private void ChangeModelInfo()
        {
            FrmChangeTemplateNameImg frmChange = new FrmChangeTemplateNameImg();
            if (curFeatureTemplate != null)
            {
                frmChange.TemplateName = curFeatureTemplate.Name;
                frmChange.TemplateImg = curFeatureTemplate.ImageIcon;
            }
            else
            {
                string name = styleManager.CurGSOFeature.Name;
                // For example, a 12-character name keeps its first 10 characters. This matches the
                // name box's designer MaxLength of 10.
                if (styleManager.CurGSOFeature.Name.Length > 10) //不能超过最大文字长度10，否则会导致引用失败
                {
                    name = name.Substring(0, 10);
                }
                frmChange.TemplateName = name;
            }

            // The save happens in this handler, while the modal dialog is closing, so ShowDialog
            // returns only after it has run.
            frmChange.FormClosing += FrmChange_FormClosing;
            frmChange.ShowDialog(this);
        }

        private void FrmChange_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((sender as Form).DialogResult == DialogResult.OK)
            {
                List<FileInfo> files = styleManager.AttachmentFileInfos(styleManager.CurGSOFeature);
                FrmChangeTemplateNameImg chng = sender as FrmChangeTemplateNameImg;
                // A renamed clone is saved, so the current feature keeps its own name.
                // UpdateFileInfo is passed in as the callback for attachment updates.
                GSOFeature cloneF = styleManager.CurGSOFeature.Clone();
                cloneF.Name = chng.TemplateName;
                FeatureTemplateManager.SaveFeatureTemplate(cloneF, styleManager.templateStyleType, styleManager.CurrentTypeName, chng.TemplateImg, files, styleManager, UpdateFileInfo);



            }
        }

        /// <summary>
        /// Forwards the callback's arguments to the manager that is passed in, which need not be
        /// this form's styleManager.
        /// </summary>
        private void UpdateFileInfo(string arg1, GSOFeature feature, BaseGeometryStyleManager manager)
        {
            manager.UpdateFileInfo(arg1, feature);
        }

        /// <summary>
        /// 改变窗体的高度
        /// </summary>
        /// <param name="delta">左右下新增的宽高</param>
        public void ChangeCtrlHeight(int delta)
        {
            tabControlMain.Height = tabControlMain.Height + delta;//调整表单TAP高度;
            tabControlMain.Location = new Point(tabControlMain.Location.X, tabControlMain.Location.Y - delta);
            this.Height += delta; //调整表单大小
            this.Refresh();
        }

        /// <summary>
        /// The chosen path is kept in Tag; btnOk_Click copies only the Image into the template.
        /// </summary>
        private void pictureTemplateEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "(图片)|*.png;*.jpg;*.jpeg";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                pictureTemplateEdit.Image = ImgHelper.FromFile(openFileDialog.FileName);
                pictureTemplateEdit.Tag = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Writes the mode parsed from the combo text to the geometry, rebuilds the first control
        /// on every page when it is a UCBase, then redraws the globe.
        /// </summary>
        private void cbxAltitudeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            styleManager.CurGSOFeature.Geometry.AltitudeMode = GlobeEnumExtension.ToAltitudeMode(cbxAltitudeMode.EditValue.ToString());
            // Assumes at least one page exists; a polygon page first refreshes its texture state
            // for the new mode.
            if (tabControlMain.Pages[0].Controls[0] is CtrlPolygonAdvancedStylePage)
            {
                (tabControlMain.Pages[0].Controls[0] as CtrlPolygonAdvancedStylePage).RefreshTextureState();
            }
            foreach (var item in tabControlMain.Pages)
            {
                if (item == null) continue;
                if (item.Controls != null && item.Controls.Count > 0)
                {
                    (item.Controls[0] as UCBase)?.Build();
                }
            }
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }
    }
}
