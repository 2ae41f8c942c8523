/*
 * Edits one scene feature in a dialog. The constructor snapshots the feature, builds tab pages
 * whose set depends on the geometry type, and turns off globe picking until the form has closed.
 * Each page hosts one control, and those implementing IFeaturesUc are kept in featuresUcs and
 * driven together: Selected/UnSelected on tab switches, GetValidate and then BtnOk on save, and
 * BtnCancel on a close without OK. Edits go straight into the live feature, so a cancelled edit
 * relies on the clone taken in LoadFeature to restore it. The label and advanced-style windows are
 * modeless children whose closing handlers undo or re-enable what opening them changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraTab;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.UserControl;
using GarneVex.Features.UserControl.AdvanceStyle;
using GarneVex.Features.UserControl.FeatureStyleControl.Point;
using GarneVex.Features.UserControls;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// 地物编辑窗体
    /// </summary>
    public partial class FrmFeatureEdit : XtraFormBase
    {
        /// <summary>
        /// 编辑前的地物
        /// </summary>
        private Feature _oldFeature;
        /// <summary>
        /// 目标地物数据
        /// </summary>
        private TxFeature _featureNode;
        /// <summary>
        /// 目标地物图层
        /// </summary>
        private FeatureLayer _layer;
        /// <summary>
        /// 当前ui管理器
        /// </summary>
        private BaseGeometryCtrls _manager;
        /// <summary>
        /// 当前创建的地物是否是新的
        /// </summary>
        private bool _isCreate;

        /// <summary>
        /// The order matters: InitializeComponent must run first because LoadFeature writes
        /// textBoxName, and LoadFeature is told not to refresh because featuresUcs stays empty
        /// until LoadPage builds the pages; the formClosed argument is not used here.
        /// </summary>
        public FrmFeatureEdit(TxFeature featureNode, FeatureLayer layer, bool isCreate = false,
            Action<DialogResult, Feature> formClosed = null)
        {
            InitializeComponent();
            LoadFeature(featureNode, layer, isCreate, false);
            LoadPage();
            // Subscribed only after LoadPage, so any page selection raised while pages are being
            // added does not reach the Selected/UnSelected handler.
            this.tabControlMain.SelectedPageChanged += this.tabControlMain_SelectedPageChanged;
            //避免在编辑的过程会点击属性跟样式，导致闪烁
            VelviVio.Instance.MainForm.GlobeControl.AllowPicking = false;
            //获取图层名称字段
            var featureLayerUserDefInfo = layer.GetUserDefineInfo();
            // Only a layer with a non-empty name field sets featureNameField; otherwise it stays
            // empty and NameFieldAttrChanged ignores attribute edits.
            if (featureLayerUserDefInfo != null && !string.IsNullOrEmpty(featureLayerUserDefInfo.FeatureNameField))
            {
                featureNameField = featureLayerUserDefInfo.FeatureNameField;
                pictureName.ToolTip = $@"该值来自名称字段「{featureLayerUserDefInfo.FeatureNameField}」";
            }
            Load += FrmFeatureEdit_Load;
            // Subscribed after LoadFeature has filled the box, so the initial fill does not write
            // back into the feature.
            this.textBoxName.EditValueChanged += TextBoxName_EditValueChanged;
        }
        private void TextBoxName_EditValueChanged(object sender, EventArgs e)
        {
            // Every edit of the name box writes into the live feature at once;
            // FrmFeatureEdit_FormClosing puts back the snapshot name when the form closes without
            // OK.
            _featureNode.Fture.Name = textBoxName.Text;
        }

        /// <summary>
        /// Empty unless the layer's user-define info names a name field; a non-empty value lets
        /// attribute edits overwrite the name box.
        /// </summary>
        private string featureNameField = string.Empty;

        /// <summary>
        /// SetSelectedPage only stores an index, so the switch happens here once the pages exist;
        /// an index stored after the form has loaded is not applied by this handler.
        /// </summary>
        private void FrmFeatureEdit_Load(object sender, EventArgs e)
        {
            if (selectedIndex != null)
            {
                var index = selectedIndex.Value;
                if (tabControlMain.SelectedPageIndex != index)
                    tabControlMain.SelectedPageIndex = index;
            }
        }

        public void SetPointStatusStaticPs(GeoPoint point)
        {
            // pointStatus is created only for Point geometry, so for other features this call does
            // nothing.
            pointStatus?.SetStaticPs(point);
        }

        public TxSceneControl SceneGlobe => VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        /// 加载地物
        /// </summary>
        /// <param name="featureNode"></param>
        /// <param name="layer"></param>
        /// <param name="isCreate"></param>
        public void LoadFeature(TxFeature featureNode, FeatureLayer layer, bool isCreate = false, bool isRefreshFeature = true)
        {
            // The advanced-style window was built on the previous _manager, so it is closed with
            // OK before the form switches to another feature.
            if (formFeatureAdvancedStyle != null && !formFeatureAdvancedStyle.IsDisposed)
            {
                formFeatureAdvancedStyle.DialogResult = DialogResult.OK;
                formFeatureAdvancedStyle.Close();
            }
            _featureNode = featureNode;
            // This clone is the undo snapshot that FrmFeatureEdit_FormClosing copies back on
            // cancel, and it also supplies the geometry type for the fallback title.
            _oldFeature = featureNode.Fture.Clone();
            _layer = layer;
            _isCreate = isCreate;
            _manager = FeatureManager.GetBaseGeometryCtrlsByFt(featureNode);
            Text = _manager.TxFtureNode.Fture.GetUserDefineInfo()?.FeatureKind;
            // Without a FeatureKind the title comes from the geometry type; types other than
            // polygon, point and polyline leave the title empty.
            if (string.IsNullOrEmpty(Text))
            {
                if (_oldFeature.Geometry.Type == GeometryType.Polygon)
                {
                    Text = "面";
                }
                else if (_oldFeature.Geometry.Type == GeometryType.Point)
                {
                    Text = "地标";
                }
                else if (_oldFeature.Geometry.Type == GeometryType.Polyline)
                {
                    Text = "线";
                }
            }

            // A kind named "点" is shown as "地标", the same title the geometry fallback gives
            // points.
            if (this.Text == "点")
            {
                this.Text = "地标";
            }
            textBoxName.Text = featureNode.Fture.Name;
            if (isRefreshFeature)
            {
                // Only the existing pages receive the new manager; the pages are not rebuilt, so
                // the page set stays the one LoadPage chose at construction.
                RefreshManager();
            }
        }

        /// <summary>
        /// 刷新当前菜单上面已增加的
        /// managerCtrls 
        /// </summary>
        public void RefreshManager()
        {
            // Pushes the current _manager into every registered page so they edit the feature set
            // by LoadFeature.
            foreach (var featuresUc in featuresUcs)
            {
                featuresUc.RefreshManager(_manager);
            }
        }

        /// <summary>
        /// Filled in page order by AddNewCtrlPage; FrmFeatureEdit_FormClosed disposes each entry
        /// and clears the list.
        /// </summary>
        private List<IFeaturesUc> featuresUcs { get; } = new List<IFeaturesUc>();

        /// <summary>
        /// 记录在“快速定位到某个界面”时配置的界面编号
        /// </summary>
        private int? selectedIndex = null;

        /// <summary>
        /// 标注内容中选中的页签编号
        /// </summary>
        private int? selected = null;

        private CtrlTemplateStyle templateStyleCtrl;

        private CtrlFeatureBubbleContent popupBubbleContent;

        private PointStatus pointStatus;

        private CtrlSpatialGeomInfo spatialGeomInfo;

        /// <summary>
        /// 加载界面
        /// </summary>
        private void LoadPage()
        {
            // Both the list and the pages are cleared first, so featuresUcs always matches the
            // tabs that exist.
            featuresUcs.Clear();
            this.tabControlMain.Pages?.Clear();

            //显示风格控件
            templateStyleCtrl = new CtrlTemplateStyle(_manager, TemplateChanged);
            AddNewCtrlPage(templateStyleCtrl, "tabStyleMarker", "样式");

            // The stored label-content tab index is passed on only when editing an existing
            // feature; a newly created one starts with no selection.
            popupBubbleContent = new CtrlFeatureBubbleContent(_manager.TxFtureNode.Fture, this.SceneGlobe, _isCreate ? null : selected,
                SelectedAction);
            //只有查看才展示标注内容
            if (_featureNode.Fture.Geometry.Type != GeometryType.Rectangle)
            {
                // Page order is style, label content, spatial info and attribute info. A point
                // gets all four pages, a polyline or polygon also gets four, and a rectangle gets
                // only the style page.
                AddNewCtrlPage(popupBubbleContent, "CtrlFeatureBubbleContent", "标注内容");
            }

            //控件 添加标注内容
            switch (_featureNode.Fture.Geometry.Type)
            {
                case GeometryType.Point:
                    pointStatus = new PointStatus(_manager);
                    AddNewCtrlPage(pointStatus, "PointStatus", "空间信息");
                    break;
                case GeometryType.Polyline:
                case GeometryType.Polygon:
                    AddNewCtrlPage(new CtrlSimpleLineSpaceInfo(_manager), "tabSpaceInfoPolyline", "空间信息");
                    break;
            }

            //属性信息控件
            if (_featureNode.Fture.Geometry.Type != GeometryType.Rectangle &&
                _featureNode.Fture.Geometry.Type != GeometryType.Undefined &&
                _featureNode.Fture.Geometry.Type != GeometryType.Undefined
                )
            {
                AddNewCtrlPage(new CtrlFeatureAttributeInfo(_manager, TemplateChanged, NameFieldAttrChanged),
                    "tabFeatureAttributeInfo",
                    "属性信息");
            }
            
            //底部地物信息
            var isMetric = _featureNode.Fture.Geometry.Type == GeometryType.Polyline ||
                           _featureNode.Fture.Geometry.Type == GeometryType.Polygon;
            // The 45-pixel measurement panel is shown only for polylines and polygons.
            panelControl4.Visible = isMetric;
            if (isMetric)
            {
                spatialGeomInfo = new CtrlSpatialGeomInfo(_manager);
                spatialGeomInfo.Dock = DockStyle.Fill;
                panelControl4.Controls.Add(spatialGeomInfo);
                spatialGeomInfo.BringToFront();
            }
            else
            {
                // When the panel is hidden, the form shrinks by its height instead of leaving a
                // gap, for example from a client height of 457 to 412.
                this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height - panelControl4.Height);
            }
        }

        /// <summary>
        /// 点击时将选中的页签ID进行存储
        /// </summary>
        /// <param name="index"></param>
        private void SelectedAction(int index)
        {
            // Called back by the label-content control so that selected holds the tab the user
            // last picked.
            selected = index;
        }

        /// <summary>
        /// 名称字段发生变化
        /// </summary>
        /// <param name="attrValue">属性值</param>
        private void NameFieldAttrChanged(string attrValue)
        {
            // Attribute edits drive the name only when the layer has a name field.
            if (!string.IsNullOrEmpty(featureNameField))
            {
                // BeginInvoke queues the update on the UI thread, so it runs after the current
                // event finishes; setting Text then raises TextBoxName_EditValueChanged, which
                // writes the value into the feature.
                textBoxName.BeginInvoke(new Action(() => { textBoxName.Text = attrValue; }));
            }
        }

        /// <summary>
        /// 页面切换的时候 需要从ismanager中获取信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlMain_SelectedPageChanged(object sender, SelectedPageChangedEventArgs e)
        {
            ((e.OldPage as TabNavigationPage)?.Controls[0] as IFeaturesUc)?.UnSelected();

            ((e.Page as TabNavigationPage)?.Controls[0] as IFeaturesUc)?.Selected();
        }

        /// <summary>
        /// 打开高级样式窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdvanceStyle_Click(object sender, EventArgs e)
        {
            // One advanced-style window is reused while it is open;
            // FormFeatureAdvancedStyle_FormClosed clears the reference so the next click creates a
            // new one.
            if (formFeatureAdvancedStyle == null)
            {
                formFeatureAdvancedStyle = new FormFeatureAdvancedStyle(this._manager, false);
                formFeatureAdvancedStyle.FormClosed += FormFeatureAdvancedStyle_FormClosed;
            }

            if (!formFeatureAdvancedStyle.Visible) formFeatureAdvancedStyle.Show(this);
            // The three panels stay disabled until FormFeatureAdvancedStyle_FormClosed re-enables
            // them, so the dialog cannot be edited while the style window is open.
            panelControl1.Enabled = panelControl3.Enabled = panelControl2.Enabled = false;
            // The point (10, 10) is in this form's client coordinates and is converted to screen
            // coordinates so the child window opens over the dialog's top-left corner.
            formFeatureAdvancedStyle.Location = PointToScreen(new Point(10, 10));
            var ft = tabControlMain.SelectedPage?.Controls[0] as IFeaturesUc;
            // The current page is deselected while the style window is open;
            // FormFeatureAdvancedStyle_FormClosed selects it again.
            ft.UnSelected();
        }
        private FormFeatureAdvancedStyle formFeatureAdvancedStyle;

        private void FormFeatureAdvancedStyle_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes what btnAdvanceStyle_Click did: it re-enables the panels and reselects the
            // current page.
            panelControl1.Enabled = panelControl3.Enabled = panelControl2.Enabled = true;
            var ft = tabControlMain.SelectedPage?.Controls[0] as IFeaturesUc;
            ft.Selected();
            formFeatureAdvancedStyle = null;
        }

        /// <summary>
        /// 样式 模式发生变化
        /// </summary>
        /// <param name="geometryManager"></param>
        private void TemplateChanged(BaseGeometryCtrls geometryManager)
        {
        }

        /// <summary>
        /// 新建一个 新的控件 展示出来
        /// </summary>
        /// <param name="newCtrlPage"></param>
        /// <param name="key"></param>
        /// <param name="text"></param>
        /// <param name="toolTipStr"></param>
        private void AddNewCtrlPage(Control newCtrlPage, string key, string text, string toolTipStr = "")
        {
            // InitPage names the page after its caption, and the key set next replaces that name.
            var tabLeftPage = InitPage(newCtrlPage, text);
            tabLeftPage.Name = key;
            if (!string.IsNullOrEmpty(toolTipStr))
            {
                tabLeftPage.ToolTip = toolTipStr;
            }

            this.tabControlMain.Pages?.Add(tabLeftPage);
            newCtrlPage.Dock = DockStyle.Fill;
            // Only controls that implement IFeaturesUc take part in refresh, validation, save,
            // cancel and disposal.
            if (newCtrlPage is IFeaturesUc manager)
                featuresUcs.Add(manager);
        }

        /// <summary>
        /// 初始化一个标签页
        /// </summary>
        /// <param name="control"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private TabNavigationPage InitPage(Control control, string text)
        {
            var page = new TabNavigationPage();
            page.Name = text;
            page.Caption = text;
            // The hosted control is the page's first child, which is the Controls[0] that every
            // handler in this form looks up.
            page.Controls.Add(control);
            return page;
        }

        /// <summary>
        /// 地物编辑点击确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            SceneGlobe.SetDefaultCur();
            // The callback runs only when Save gets past validation; if any page fails validation,
            // Save returns first and the form stays open.
            Save((r) =>
            {
                DialogResult = DialogResult.OK;
                this.Close();
            });
        }

        /// <summary>
        /// 地物编辑点击取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 保存地物 编辑
        /// </summary>
        public void Save(Action<bool> saveOk = null)
        {
            //地物编辑ok
            foreach (TabNavigationPage page in tabControlMain.Pages) 
            {
                // The first pass checks every page before anything is applied; the first invalid
                // page is brought to the front, and the save stops with no changes made.
                if (page.Controls.Count > 0)
                {
                    var tabFeaturesUc = page.Controls[0] as IFeaturesUc;
                    if (tabFeaturesUc != null)
                    {
                        var isok = tabFeaturesUc.GetValidate();
                        if (!isok)//有一个错误 跳到指定界面 不走下面的操作
                        {
                            
                            tabControlMain.SelectedPage = page;
                            return;
                        }
                    }
                }
            }
            // The progress panel is shown and the form disabled while pages apply their edits and
            // the layer is saved; the finally block undoes both.
            progressPanel.Show();
            this.Enabled = false;
            // The second pass applies each page's edits in page order through BtnOk.
            foreach (NavigationPageBase page in tabControlMain.Pages)
            {
                if (page.Controls.Count > 0)
                {
                    var tabFeaturesUc = page.Controls[0] as IFeaturesUc;
                    if (tabFeaturesUc != null)
                    {
                        tabFeaturesUc.BtnOk();
                    }
                }
            }

            // The caption is set after all pages have applied their edits and before the layer is
            // written.
            _featureNode.SetTxNodeCaption(textBoxName.Text);
            var result = false;
            try
            {
                // The timings go only to the debug output.
                System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
                s.Start();
                // The whole layer that owns the feature is saved, not the single feature.
                result =
                    (((_featureNode.Fture.Layer) as FeatureLayer)
                    ?.Save()).Value;
                System.Diagnostics.Debug.WriteLine("保存耗时    " + s.ElapsedMilliseconds);
                s.Stop();
                if (!result)
                {
                    XtraMessageBox.Show(this, "要素保存失败！", "提示");
                    // When saving a newly created feature fails, the feature is removed from the
                    // scene rather than kept unsaved.
                    if (_isCreate)
                    {
                        _featureNode.Remove();
                        SceneGlobe.SetDefaultCur();
                    }
                }

                s.Restart();
                // The callback gets the save result whether it succeeded or not.
                saveOk?.Invoke(result);
                System.Diagnostics.Debug.WriteLine("保存回调耗时    " + s.ElapsedMilliseconds);
                s.Stop();
            }
            catch (Exception ex)
            {
                // An exception is logged and reported with the same message as a failed save.
                VelviVio.Instance.LogManager.Logger.Error(ex);
                XtraMessageBox.Show(this, "要素保存失败！", "提示");
            }
            finally
            {
                progressPanel.Hide();
                this.Enabled = true;
                if (!result)
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// 地物编辑窗口关闭
        /// </summary>
        private void FrmClose()
        {
            // Every page is deselected, and it is asked to cancel only when the dialog is not
            // closing with OK, so confirmed edits are kept.
            foreach (NavigationPageBase page in tabControlMain.Pages)
            {
                if (page.Controls.Count > 0)
                {
                    var tabFeaturesUc = page.Controls[0] as IFeaturesUc;
                    if (tabFeaturesUc != null)
                    {
                        tabFeaturesUc.UnSelected();
                        if (this.DialogResult != DialogResult.OK)
                            tabFeaturesUc.BtnCancel();
                    }
                }
            }
        }

        /// <summary>
        /// Non-null while the label window is open, so only one label window exists at a time.
        /// </summary>
        private FrmLabelSet frmLabelSet = null;

        /// <summary>
        /// 打开单标签设置窗口，支持快捷设置文本和FMG单标签效果样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLabelText_Click(object sender, EventArgs e)
        {
            // A second click only brings the open label window to the front.
            if (frmLabelSet != null)
            {
                frmLabelSet.Focus();
                return;
            }

            // A default label symbol is created first, so the label window always has a symbol to
            // edit.
            if (_featureNode.Fture.Style.LabelSymbol == null)
            {
                _featureNode.Fture.Style.LabelSymbol = new TxLabelSymbolStyle(true);
            }

            // The snapshot's label text is copied explicitly; FrmLabelSet_FormClosing restores the
            // label symbol and text from this snapshot on cancel.
            curLabelFeature = _featureNode.Fture.Clone();
            curLabelFeature.LabelText = _featureNode.Fture.LabelText;

            string testLabelText = _featureNode.Fture.LabelText;
            // The preview text falls back to the feature name when the feature has no label text.
            if (string.IsNullOrEmpty(testLabelText))
            {
                testLabelText = _featureNode.Fture.Name;
            }

            frmLabelSet = new FrmLabelSet(UpdateLabelSet, testLabelText);
            frmLabelSet.FormClosing += FrmLabelSet_FormClosing;
            frmLabelSet.Show(this);
        }

        /// <summary>
        /// 标签设置窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmLabelSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any advanced-style window, including one opened through a "style:" command, closes
            // together with the label window.
            formFeatureAdvancedStyle?.Close();
            // Any result other than OK undoes the label symbol and text changes made through
            // UpdateLabelSet.
            if ((sender as Form).DialogResult != DialogResult.OK)
            {
                _featureNode.Fture.Style.LabelSymbol = curLabelFeature.Style.LabelSymbol;
                _featureNode.Fture.LabelText = curLabelFeature.LabelText;
            }

            frmLabelSet = null;
        }

        /// <summary>
        /// Label snapshot taken when the label window opens and read only on its cancel path.
        /// </summary>
        private Feature curLabelFeature;

        /// <summary>
        /// 更新地物标签
        /// </summary>
        /// <param name="obj"></param>
        private void UpdateLabelSet(string obj)
        {
            // The label window may send commands before a symbol exists, so one is created as
            // needed.
            if (_featureNode.Fture.Style.LabelSymbol == null)
            {
                _featureNode.Fture.Style.LabelSymbol = new TxLabelSymbolStyle(true);
            }

            // Commands are prefixed strings: "text:Hello" sets the label text to "Hello". Replace
            // removes every occurrence of the prefix, so "text:a text:b" becomes "a b". Strings
            // without either prefix are ignored.
            if (obj.StartsWith("text:"))
            {
                //设置文本
                _featureNode.Fture.LabelText = obj.Replace("text:", "");
            }
            else if (obj.StartsWith("style:"))
            {
                // This window is not hooked to FormFeatureAdvancedStyle_FormClosed, so the panels
                // stay enabled while it is open.
                if (formFeatureAdvancedStyle == null)
                {
                    // A "style:" command opens the advanced-style window only when none is open.
                    formFeatureAdvancedStyle = new FormFeatureAdvancedStyle(this._manager, false);
                    formFeatureAdvancedStyle.FormClosed += (s, args) =>
                    {
                        // The reference is cleared only if it still points to this window, so
                        // closing an older window cannot clear a newer one.
                        if (ReferenceEquals(formFeatureAdvancedStyle, s)) formFeatureAdvancedStyle = null;
                    };
                    formFeatureAdvancedStyle.Show(this);
                }
            }
        }

        /// <summary>
        /// 设置具体的页面
        /// </summary>
        /// <param name="index"></param>
        public void SetSelectedPage(int index)
        {
            // Only stored; FrmFeatureEdit_Load applies it.
            selectedIndex = index;
        }

        /// <summary>
        /// 地物编辑窗口正在关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmFeatureEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK closes keep the live edits; any other close either discards a new feature or
            // restores an existing one from the snapshot.
            if (this.DialogResult != DialogResult.OK)
            {
                if (this._isCreate)
                {
                    // Choosing Cancel in the prompt keeps the dialog open with the new feature
                    // intact.
                    if (XtraMessageBox.Show("确定要撤销该数据吗？", "提示", MessageBoxButtons.OKCancel) ==
                        DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Pages cancel their edits before the new feature is removed from the scene.
                    FrmClose();
                    this._featureNode.Remove();
                    SceneGlobe.SetDefaultCur();
                    return;
                }

                // The name is restored separately before FeatureMethEx.Copy copies the snapshot
                // back into the live feature.
                this._featureNode.Fture.Name = this._oldFeature.Name;
                FeatureMethEx.Copy(this._featureNode.Fture, this._oldFeature);
            }

            FrmClose();
        }

        /// <summary>
        /// 地物编辑窗口关闭完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmFeatureEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Turns globe picking back on; the constructor turned it off for the whole editing
            // session.
            VelviVio.Instance.MainForm.GlobeControl.AllowPicking = true;
            //循环释放
            foreach (var featuresUc in featuresUcs)
            {
                (featuresUc as System.Windows.Forms.Control)?.Dispose();
            }

            // The page controls are disposed first, and then the list is cleared so no disposed
            // control stays registered.
            featuresUcs.Clear();
            this.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// 地物定位按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureFeatLoc_Click(object sender, EventArgs e)
        {
            // Flies the globe camera to the live feature, so it reflects any geometry edits not
            // yet saved.
            VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(_featureNode.Fture);
        }

    }
}
