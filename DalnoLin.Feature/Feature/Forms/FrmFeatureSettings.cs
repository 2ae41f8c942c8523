/*
 * Edits one GSOFeature in place: the dialog snapshots the feature, builds tab pages around the
 * live object, and writes name and label edits straight into it. OK calls Save on a worker thread.
 * Save runs each page's Save on the UI thread, records edit history, refreshes the scene, writes
 * attachments and saves the layer, and only then closes the dialog through a callback. Any close
 * without OK either removes a newly created feature, after the user confirms, or copies the
 * snapshot back, and then calls each page's Cancel. InitData must run before LoadPage, because the
 * pages are built from m_Feature, m_layer and m_manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.UserControls;
using DevExpress.Utils.Extensions;
using DalnoLin.Feature.UserControl.AdvanceStyle;
using DevExpress.XtraBars.Navigation;
using GeoScene.Data;
using GeoScene.Globe;
using DevExpress.XtraEditors;
using System.Threading.Tasks;
using System.IO;
using DalnoLin.Feature.UserControl.PopUpContent;

namespace DalnoLin.Feature.Forms
{
    public class FrmFeatureSettings : XtraFormBase
    {
        /// <summary>
        /// Snapshot from InitData, modify flag included. FormClosing copies it back when the user
        /// cancels, and Save passes it to edit history as the previous state.
        /// </summary>
        private GSOFeature m_OldFeture = null;

        /// <summary>
        /// 当前编辑的对象
        /// </summary>
        private GSOFeature m_Feature = null;

        /// <summary>
        /// Layer passed in by the caller. It decides whether the name box is editable, and Save
        /// writes it at the end.
        /// </summary>
        private GSOLayer m_layer;

        /// <summary>
        /// Read from the main form on every access rather than cached, so it follows the main
        /// form's current globe control.
        /// </summary>
        public SceneControl SceneGlobe
        {
            get
            {
                return GarneVex.Instance.MainForm.GlobeControl;
            }
        }


        /// <summary>
        /// Write-only. Setting the text fires textBoxName_EditValueChanged, which renames the
        /// feature as well.
        /// </summary>
        public string FeatureName
        {
            set
            {
                textBoxName.Text = value;
            }
        }

        /// <summary>
        /// 风格管理器
        /// </summary>
        private BaseGeometryStyleManager m_manager;

        /// <summary>
        /// Called from FormClosed with the final DialogResult and the edited feature.
        /// </summary>
        private Action<DialogResult, GSOFeature> m_formClosed = null;


        /// <summary>
        /// True for a feature that was just added. A cancel then removes the feature instead of
        /// reverting it, and Save skips edit history.
        /// </summary>
        private bool m_isCreate = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="feature">指定的对象</param>
        public FrmFeatureSettings(GSOFeature feature, GSOLayer layer, bool isCreate = false,
            Action<DialogResult, GSOFeature> formClosed = null)
        {
            InitializeComponent();
            m_formClosed = formClosed;            
            // Only the data and the title are set up here; the pages are built in the Load
            // handler.
            InitData(feature, layer, isCreate);
        }

        /// <summary>
        /// 对象改变时更新窗体
        /// </summary>
        /// <param name="feature"></param>
        public void UpdateFeature(GSOFeature feature, GSOLayer layer, bool isCreate = false)
        {
            InitData(feature, layer, isCreate);
            // The sync flag must be recomputed before LoadPage, because LoadPage sets the name
            // box, and its change handler reads the flag to decide whether the label follows the
            // name.
            SetisSynchronizationLable();
            LoadPage();
            // Closes the advanced style and label windows, which were opened against the previous
            // feature's manager.
            CloseAdvanceStyleForm();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="feature"></param>
        private void InitData(GSOFeature feature, GSOLayer layer, bool isCreate)
        {
            // Cloning and copying the modify flag lets a cancel restore both the content and the
            // modified state.
            m_OldFeture = feature.Clone();
            m_OldFeture.CopyModifyFlag(feature);
            m_Feature = feature;
            m_layer = layer;

            m_isCreate = isCreate;
            m_manager = FeatureTemplateManager.GetStyleManagerByFeature(m_Feature);
            // With no manager, the window title stays as it was.
            if (m_manager != null)
            {
                // The type "点" gets the title "地标"; every other type uses its type name as the
                // title.
                if (m_manager.CurrentTypeName == "点")
                {
                    Text = "地标";
                }
                else
                {
                    Text = m_manager.CurrentTypeName;
                }
            }
             
        }

        private DalnoLin.Feature.UserControl.AdvanceStyle.CtrlTemplateStyle templateStyleCtrl = null;
        /// <summary>
        /// Index reported by the label content page through SelectedAction. It survives a LoadPage
        /// only when m_isCreate is true.
        /// </summary>
        private int? selected = null;

        private void FrmFeatureSettings_Load(object sender, EventArgs e)
        {
            SetisSynchronizationLable();
            LoadPage();
        }

        /// <summary>
        /// 当前使用的信息对象
        /// </summary>
        private CtrlSimpleLineSpaceInfo simpleLineSpaceInfo;

        /// <summary>
        /// Clears the pages and rebuilds them in a fixed order: style, label content, spatial info
        /// for some geometry types, positioning. SetSelectedPage indexes depend on this order. A
        /// polyline gets 0 style, 1 label content, 2 spatial info, 3 positioning; a plot has no
        /// spatial page, so positioning is 2.
        /// </summary>
        private void LoadPage()
        {
            tabControlMain.Pages?.Clear();
            // This fires the name box's change handler, which writes the same name back into the
            // feature.
            textBoxName.Text = m_Feature.Name;
            RefreshTextBoxNameEnable();
            RefreshbtnLabelEnable();
            templateStyleCtrl = new UserControl.AdvanceStyle.CtrlTemplateStyle(m_manager, m_layer, () => TemplateChanged());
            AddNewCtrlPage(templateStyleCtrl, "tabStyleMarker", "样式");
            if (!m_isCreate)
            {
                // An existing feature starts the label content page with no preset selection.
                selected = null;
            }
            AddNewCtrlPage(new CtrlFeatureBubbleContent(m_Feature, SceneGlobe, selected, SelectedAction), "CtrlFeatureBubbleContent", "标注内容");

            switch (m_Feature.Geometry.Type)
            {
                case EnumGeometryType.Geo3DMarker:
                case EnumGeometryType.Geo3DMarker2:
                case EnumGeometryType.GeoModelMarker:
                case EnumGeometryType.GeoModelMarker2:
                    AddNewCtrlPage(new CtrlPoint3DSpaceInfo(m_Feature, SceneGlobe), "tabSpaceInfoPoint3D", "空间信息");
                    break;
                case EnumGeometryType.GeoPolyline:
                case EnumGeometryType.GeoModelLine:
                case EnumGeometryType.GeoLine:
                case EnumGeometryType.GeoBalloonLine:
                    simpleLineSpaceInfo = new CtrlSimpleLineSpaceInfo(m_Feature, SceneGlobe, m_manager, null);
                    AddNewCtrlPage(simpleLineSpaceInfo, "tabSpaceInfoPolyline", "空间信息");
                    // The spatial page is told to hide its altitude input only for the type named
                    // "动态线".
                    if (m_manager.CurrentTypeName == "动态线")
                    {
                        simpleLineSpaceInfo.SetAltHide();
                    }
                    break;
                case EnumGeometryType.GeoPlot:
                    break;
                default:
                    break;
            }

            //定位统计
            AddNewCtrlPage(new UserControl.Point.CtrlPoint3DPositioning(m_Feature, SceneGlobe), "CtrlPoint3DPositioning", "定位统计");

        }

        /// <summary>
        /// Callback from the style page: the label button is enabled only when the manager's
        /// current feature has a visible label.
        /// </summary>
        private void TemplateChanged()
        {
            if (m_manager.CurGSOFeature.Label != null)
                btnLabelText.Enabled = m_manager.CurGSOFeature.Label.Visible;
            else
                btnLabelText.Enabled = false;
        }

        private void SelectedAction(int obj)
        {
            selected = obj;
        }

        /// <summary>
        /// 标签文本和名称是否同步
        /// </summary>
        private bool isSynchronizationLable = false;

        /// <summary>
        /// True only when a label exists and its text equals the feature name. It is recomputed
        /// after the label dialog closes and after the advanced style window closes with OK.
        /// </summary>
        private void SetisSynchronizationLable()
        {
            isSynchronizationLable = false;
            if (m_Feature.Label != null)
            {
                isSynchronizationLable = m_Feature.Name == m_Feature.Label.Text;
            }
        }

        private void textBoxName_EditValueChanged(object sender, EventArgs e)
        {
            // Each edit writes the name into the feature. If the label was in sync, its text
            // follows: with name "A" and label "A", typing "AB" sets the label to "AB", while a
            // label "X" stays "X". Marker geometries also take the name as their text.
            if (m_Feature != null)
            {
                m_Feature.Name = textBoxName.Text;
                if (m_Feature.Label != null)//修改的图形有标签
                {
                    //标签文本与图形名称是否同步
                    if (isSynchronizationLable)
                    {
                        m_Feature.Label.Text = m_Feature.Name;
                    }
                }
                if (m_Feature.Geometry != null)//修改图形名称 气球点的名称一起修改
                {
                    if (m_Feature.Geometry is GSOGeoMarker)
                    {
                        (m_Feature.Geometry as GSOGeoMarker).Text = m_Feature.Name;
                    }
                }
                SceneGlobe?.Refresh();
            }
        }

        /// <summary>
        /// Clone taken when the label dialog opens. Its label is put back if that dialog closes
        /// without OK.
        /// </summary>
        private GSOFeature curLabelFeature = null;

        /// <summary>
        /// Last advanced style window opened. UpdateLabelSet reuses it only while it is null, and
        /// CloseAdvanceStyleForm and the label dialog's closing close it.
        /// </summary>
        private FormFeatureAdvancedStyle formFeatureAdvancedStyle = null;

        /// <summary>
        /// 显示高级样式面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdvanceStyle_Click(object sender, EventArgs e)
        {
            if (m_manager != null)
            {
                // Every click opens a new window and overwrites the stored reference.
                formFeatureAdvancedStyle = new FormFeatureAdvancedStyle(m_manager, 0);
                formFeatureAdvancedStyle.Show(this);
                formFeatureAdvancedStyle.Location = this.PointToScreen(new Point(10, 10));
                formFeatureAdvancedStyle.FormClosed += new FormClosedEventHandler(FormFeatureAdvancedStyle_FormClosed);

                // Removing the handler before adding it keeps at most one subscription on the
                // window.
                formFeatureAdvancedStyle.LabelVisibleChanged -= new EventHandler(FormFeatureAdvancedStyle_LabelVisibleChanged);
                formFeatureAdvancedStyle.LabelVisibleChanged += new EventHandler(FormFeatureAdvancedStyle_LabelVisibleChanged);

                // The label button's state follows the style manager's current feature, not
                // m_Feature.
                btnLabelText.Enabled = m_manager.CurGSOFeature.Label != null && m_manager.CurGSOFeature.Label.Visible;
            }
        }

        private void FormFeatureAdvancedStyle_LabelVisibleChanged(object sender, EventArgs e)
        {
            if (m_manager.CurGSOFeature.Label != null)
            {
                btnLabelText.Enabled = m_manager.CurGSOFeature.Label.Visible; 
            }
        }
       
        private void FormFeatureAdvancedStyle_FormClosed(object sender, FormClosedEventArgs e)
        {
            // On OK, the style page's focused row and the sync flag are refreshed. With any
            // result, the current geometry style is pushed back into the quick settings panel.
            FormFeatureAdvancedStyle frm = sender as FormFeatureAdvancedStyle;
            if (frm != null)
            {
                if (frm.DialogResult == DialogResult.OK)
                {
                    templateStyleCtrl?.SetFocusInvalidRow();
                    SetisSynchronizationLable();
                }
            }
            m_manager.UpdateQuickSettingPnl(m_manager.CurGSOFeature.Geometry.Style);
        }

        FrmLabelSet frmLabelSet;

        private void btnLabelText_Click(object sender, EventArgs e)
        {
            // Creates a visible default label when there is none, and fills empty text with the
            // name, so the label dialog always opens with text.
            if (m_Feature.Label == null)
            {
                m_Feature.Label = new GSOLabel();
                m_Feature.Label.Visible = true;
                m_Feature.Label.Style = GlobalParameters.DefaultLabelStyle;
            }
            if (string.IsNullOrEmpty(m_Feature.Label.Text))
            {
                m_Feature.Label.Text =m_Feature.Name;
            }

            // Cloned after the seeding above, so a cancel in the label dialog returns to this
            // seeded label, not to having no label.
            curLabelFeature = m_Feature.Clone();

            frmLabelSet = new FrmLabelSet(UpdateLabelSet, m_Feature.Label.Text);
            frmLabelSet.FormClosing += new FormClosingEventHandler(FrmLabelSet_FormClosing);
            frmLabelSet.Show(this);
        }

        private void FrmLabelSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            formFeatureAdvancedStyle?.Close();

            // Any result other than OK swaps the saved label back in.
            if ((sender as Form).DialogResult != DialogResult.OK)
            {
                m_Feature.Label = curLabelFeature.Label;
            }
            SetisSynchronizationLable();
        }

        /// <summary>
        /// Handles messages from the label dialog. "text:Hello" sets the label text to "Hello" and
        /// redraws. A "style:" message opens an advanced style window only if none is stored. Other
        /// messages only make sure a label exists.
        /// </summary>
        private void UpdateLabelSet(string obj)
        {
            if (m_Feature.Label == null)
            {
                m_Feature.Label = new GSOLabel();
                m_Feature.Label.Visible = true;
                m_Feature.Label.Style = GlobalParameters.DefaultLabelStyle;
            }
            if (obj.StartsWith("text:"))
            {
                m_Feature.Label.Text = obj.Replace("text:", "");
                SceneGlobe.Refresh();
            }
            else if (obj.StartsWith("style:"))
            {
                if (formFeatureAdvancedStyle == null)
                {
                    formFeatureAdvancedStyle = new FormFeatureAdvancedStyle(m_manager, 0);
                    formFeatureAdvancedStyle.Show(this);
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The callback runs only after a successful save, so a failed save leaves the dialog
            // open and its result unset.
            Save(() =>
            {
                DialogResult = DialogResult.OK;
                this.Close();
            });
        }

        /// <summary>
        /// Shows progress and disables this form and the globe, then runs the work on the thread
        /// pool. UI work is marshalled back with Invoke or BeginInvoke.
        /// </summary>
        public void Save(Action callback = null)
        {
            //保存并刷新
            progressPanel.Visible = true;
            this.Enabled = false;
            GarneVex.Instance.MainForm.GlobeControl.Enabled = false;
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    // Invoke blocks the worker until every page's Save has run on the UI thread.
                    // The feature therefore holds the pages' edits before history is recorded and
                    // the layer is saved.
                    this.Invoke((MethodInvoker)(() =>
                    {
                        tabControlMain.Pages.ForEach(delegate (NavigationPageBase p)
                        {
                            UCBase ucfeatureInfo = p.Controls[0] as UCBase;
                            if (ucfeatureInfo == null) return;
                            ucfeatureInfo.Save();
                        });
                    }));

                    if (!m_isCreate)
                    {
                        // Only existing features get a Modify history entry, with the snapshot as
                        // the previous state.
                        SceneGlobe?.Globe.AddToEditHistroy(SceneGlobe.Globe.SelectedObjectLayer, m_Feature, m_OldFeture, EnumEditType.Modify);
                    }
                    //刷新矢量面板
                    if (m_Feature.Dataset != null && m_Feature.Dataset.Type == GeoScene.Engine.EnumDatasetType.GeoVectorStore)
                    {
                        // For vector store datasets, the layer with the dataset's name is looked
                        // up and refreshed.
                        GSOLayer layer = Utility.getLayerByName(SceneGlobe, m_Feature.Dataset.Name);
                        if (layer != null)
                        {
                            layer.Refresh(true);
                        }
                    }
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        DalnoLin.Core.Scene.FeatureAnalysis.FeatureMethEx.GetNode(m_Feature)?.RefreshInfo();
                        SceneGlobe?.Refresh();
                    }));
                    // Attachments go to a folder beside the layer file, named after it with
                    // "_Resc": layer "data\roads.lgd" gives "data\roads_Resc". Layers named .kmz
                    // are skipped.
                    if (m_Feature.Layer != null && !Path.GetExtension(m_Feature.Layer.Name).ToLower().Equals(".kmz"))
                    {
                        string attachFileDir = Path.Combine(Path.GetDirectoryName(m_Feature.Layer?.Name), $"{Path.GetFileNameWithoutExtension(m_Feature.Layer?.Name)}_Resc");
                        if (!Directory.Exists(attachFileDir))
                        {
                            Directory.CreateDirectory(attachFileDir);
                        }
                        m_manager?.SaveFeatureAttachmentFile(attachFileDir, m_Feature);
                    }

                    if (m_layer != null)
                    {
                        // Layers not named .kmz are written through their dataset; .kmz layers are
                        // saved through the layer itself.
                        if (!m_layer.Name.ToLower().EndsWith(".kmz"))
                        {
                            m_layer?.Dataset.Save();
                        }
                        else
                        {
                            m_layer?.Save();
                        }
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                    // A failed save skips the callback below, so the dialog stays open and does
                    // not report success.
                    return;
                }
                finally
                {
                    // Runs whether saving succeeded or threw.
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        GarneVex.Instance.MainForm.GlobeControl.Enabled = true;
                        this.progressPanel.Visible = false;
                        this.Enabled = true;
                    }));
                }

                // Queued after the re-enable above, so the callback runs with the UI restored. It
                // runs only after a successful save.
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    callback?.Invoke();
                }));
            });
        }


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // FormClosing sees Cancel and reverts the edits.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmFeatureSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close without OK reverts, including the title bar close button.
            if (this.DialogResult != DialogResult.OK)
            {
                // For a new feature, answering Cancel keeps the dialog open. Answering OK removes
                // the feature's node and saves its layer, which the add had already written.
                if (m_isCreate)
                {
                    //创建新的矢量要素，可撤销
                    if (XtraMessageBox.Show("确定要撤销该数据吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        ITreeNode node = FeatureMethEx.GetNode(m_Feature);
                        node?.Remove();//移除节点
                        // The layer is saved again after the node is removed, so the stored data
                        // no longer holds the feature.
                        node?.SaveLayer();
                    }
                }
                else
                {
                    // The highlight state is kept across the copy, so reverting does not change
                    // what is highlighted.
                    bool g = m_Feature.HighLight;
                    m_Feature.Copy(m_OldFeture);
                    m_Feature.CopyModifyFlag(m_OldFeture);
                    m_Feature.HighLight = g;
                    m_Feature.Refresh();
                }
                // Each page that is a UCBase gets Cancel, whichever branch ran above.
                tabControlMain.Pages.ForEach(delegate (NavigationPageBase p)
                {
                    UCBase ucfeatureInfo = p.Controls[0] as UCBase;
                    if (ucfeatureInfo == null) return;
                    ucfeatureInfo.Cancel();
                });


                SceneGlobe.Refresh();
            }
        }

        private void RefreshTextBoxNameEnable()
        {
            // Feature names are read-only for .shp and .dwg layers.
            if (Utility.getExtension(m_layer).Equals(".shp") || Utility.getExtension(m_layer).Equals(".dwg"))
            {
                textBoxName.Enabled = false;
            }
            else
            {
                textBoxName.Enabled = true;
            }
        }


        private void RefreshbtnLabelEnable()
        {
            if (m_Feature.Label != null && m_Feature.Label.Visible)
            {
                btnLabelText.Enabled = true;
            }
            else
            {
                btnLabelText.Enabled = false;
            }
        }

        
        /// <summary>
        /// The key overrides the name InitPage sets from the caption, and a tooltip is set only
        /// when one is given. Each page holds a single control, which Save, FormClosing and the tab
        /// switch reach as Controls[0].
        /// </summary>
        private void AddNewCtrlPage(Control newCtrlPage, string key, string text, string toolTipStr = "")
        {
            TabNavigationPage page = InitPage(newCtrlPage, text);
            page.Name = key;
            if (!string.IsNullOrEmpty(toolTipStr))
            {
                page.ToolTip = toolTipStr;
            }
            tabControlMain.Pages?.Add(page);
            newCtrlPage.Dock = DockStyle.Fill;

        }

        private TabNavigationPage InitPage(Control control, string text)
        {
            TabNavigationPage page = new TabNavigationPage();
            page.Name = text;
            page.Caption = text;
            page.Controls.Add(control);

            return page;
        }

        private void tabControlMain_SelectedPageChanged(object sender, SelectedPageChangedEventArgs e)
        {
            // The page being left is told through AfterUnSelected.
            if(e.OldPage != null)
            {
                var baseauc = (e.OldPage as TabNavigationPage)?.Controls[0] as UCBase;
                if (baseauc != null)
                    baseauc.AfterUnSelected();
            }
            if (m_Feature != null)
            {
                // The feature's highlight and the globe selection are cleared on every switch.
                m_Feature.HighLight = false;
                SceneGlobe.Globe.ClearSelection(); 
                SceneGlobe?.Refresh();
            }

            if (e.Page != null)
            {
                var ucauc = (e.Page as TabNavigationPage)?.Controls[0] as UCBase;
                if (ucauc == null)
                    return;
                // The newly selected page is built on selection.
                ucauc.Build();
            }
        }

        private void FrmFeatureSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs only once FormClosing has let the close go ahead, so the callback gets the
            // final result.
            m_formClosed?.Invoke(this.DialogResult, m_Feature);
        }

        /// <summary>
        /// 关闭样式面板
        /// </summary>
        public void CloseAdvanceStyleForm()
        {
            if (formFeatureAdvancedStyle != null)
            {
                // Setting OK first makes its FormClosed handler refresh the style page and the
                // sync flag.
                formFeatureAdvancedStyle.DialogResult = DialogResult.OK;
                formFeatureAdvancedStyle.Close();
            }
            frmLabelSet?.Close();
        }

        /// <summary>
        /// 设置选中的Page
        /// </summary>
        public void SetSelectedPage(int index)
        {
            // Assigning only on a change avoids raising SelectedPageChanged, with its highlight
            // clearing, for the same page.
            if (tabControlMain.SelectedPageIndex != index)
                tabControlMain.SelectedPageIndex = index;
        }

        public GSOFeature GetFeature()
        {
            // Returns the live, edited feature, not the snapshot.
            return m_Feature;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer container's components, if any, before the base dispose.
        /// </summary>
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelModelName = new DevExpress.XtraEditors.LabelControl();
            this.textBoxName = new DevExpress.XtraEditors.TextEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnLabelText = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdvanceStyle = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.tabControlMain = new DevExpress.XtraBars.Navigation.TabPane();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelModelName);
            this.panelControl1.Controls.Add(this.textBoxName);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(510, 45);
            this.panelControl1.TabIndex = 0;
            // 
            // labelModelName
            // 
            this.labelModelName.Location = new System.Drawing.Point(15, 18);
            this.labelModelName.Name = "labelModelName";
            this.labelModelName.Size = new System.Drawing.Size(36, 14);
            this.labelModelName.TabIndex = 4;
            this.labelModelName.Text = "名称：";
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxName.Location = new System.Drawing.Point(57, 15);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxName.Properties.Appearance.Options.UseFont = true;
            this.textBoxName.Properties.MaxLength = 30;
            this.textBoxName.Size = new System.Drawing.Size(438, 20);
            this.textBoxName.TabIndex = 5;
            this.textBoxName.EditValueChanged += new System.EventHandler(this.textBoxName_EditValueChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.progressPanel);
            this.panelControl2.Controls.Add(this.buttonCancel);
            this.panelControl2.Controls.Add(this.buttonOk);
            this.panelControl2.Controls.Add(this.btnLabelText);
            this.panelControl2.Controls.Add(this.btnAdvanceStyle);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 398);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(510, 48);
            this.panelControl2.TabIndex = 1;
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.Location = new System.Drawing.Point(333, 12);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.ShowCaption = false;
            this.progressPanel.ShowDescription = false;
            this.progressPanel.ShowToolTips = false;
            this.progressPanel.Size = new System.Drawing.Size(29, 24);
            this.progressPanel.TabIndex = 14;
            this.progressPanel.Text = "progressPanel1";
            this.progressPanel.Visible = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(439, 12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(56, 24);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(368, 12);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(56, 24);
            this.buttonOk.TabIndex = 12;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // btnLabelText
            // 
            this.btnLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLabelText.Enabled = false;
            this.btnLabelText.Location = new System.Drawing.Point(88, 12);
            this.btnLabelText.Name = "btnLabelText";
            this.btnLabelText.Size = new System.Drawing.Size(56, 24);
            this.btnLabelText.TabIndex = 11;
            this.btnLabelText.Text = "标签文本";
            this.btnLabelText.Click += new System.EventHandler(this.btnLabelText_Click);
            // 
            // btnAdvanceStyle
            // 
            this.btnAdvanceStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdvanceStyle.Location = new System.Drawing.Point(15, 12);
            this.btnAdvanceStyle.Name = "btnAdvanceStyle";
            this.btnAdvanceStyle.Size = new System.Drawing.Size(56, 24);
            this.btnAdvanceStyle.TabIndex = 10;
            this.btnAdvanceStyle.Text = "高级样式";
            this.btnAdvanceStyle.Click += new System.EventHandler(this.btnAdvanceStyle_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.tabControlMain);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 45);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.panelControl3.Size = new System.Drawing.Size(510, 353);
            this.panelControl3.TabIndex = 2;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(15, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.RegularSize = new System.Drawing.Size(480, 353);
            this.tabControlMain.SelectedPage = null;
            this.tabControlMain.Size = new System.Drawing.Size(480, 353);
            this.tabControlMain.TabIndex = 5;
            this.tabControlMain.SelectedPageChanged += new DevExpress.XtraBars.Navigation.SelectedPageChangedEventHandler(this.tabControlMain_SelectedPageChanged);
            // 
            // FrmFeatureSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(510, 446);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.IconOptions.ShowIcon = false;
            this.MinimumSize = new System.Drawing.Size(512, 478);
            this.Name = "FrmFeatureSettings";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "属性";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFeatureSettings_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmFeatureSettings_FormClosed);
            this.Load += new System.EventHandler(this.FrmFeatureSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelModelName;
        private DevExpress.XtraEditors.TextEdit textBoxName;
        private DevExpress.XtraBars.Navigation.TabPane tabControlMain;
        private DevExpress.XtraEditors.SimpleButton btnLabelText;
        private DevExpress.XtraEditors.SimpleButton btnAdvanceStyle;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        /// <summary>
        /// Shown only while Save is running.
        /// </summary>
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
    }
}
