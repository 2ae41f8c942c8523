/*
 * Lets the user choose a popup content type and popup window size for a feature, then saves them.
 * When the control loads, it creates one instance of each BasePopUpContent subclass in the
 * executing assembly, passing the feature, and lists them sorted by Index. It then restores the
 * saved choice from PopUpContentFactory.GetDescriptionParams, or falls back to the constructor's
 * selected index. Picking a type puts that type's TopRightControl and BubbleControl into the
 * panels and rebuilds its size list. The width and height boxes are filled from a preset or from
 * the images' sizes, and Save passes them with the size name to SaveDescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.PopupContent;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.Data.Mask;
using GarneVex.Features.Class;
using System.Data;

namespace GarneVex.Features.UserControl
{
    /// <summary>
    /// 要素弹窗内容
    /// </summary>
    public partial class CtrlFeatureBubbleContent : DevExpress.XtraEditors.XtraUserControl, IFeaturesUc
    {
        private ILog logger;
        /// <summary>
        /// Index into the sorted content list, used only when no saved description params exist;
        /// null means the first item.
        /// </summary>
        private int? selected;

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="feature"></param>
        /// <param name="_selected">选中类型</param>
        /// <param name="_selectedAction">选中操作</param>
        public CtrlFeatureBubbleContent(DalnoLin.Data.Feature feature, TxSceneControl globeControl, int? _selected = null, Action<int> _selectedAction = null)
        {
            // The constructor only stores its arguments; the combo boxes stay empty until Load
            // runs.
            logger = VelviVio.Instance.LogManager.CreateLog(this.GetType());
            m_GlobeControl = globeControl;
            m_Feature = feature;
            selected = _selected;
            selectedAction = _selectedAction;
            InitializeComponent();
        }
        #region 事件
        #region 属性
        /// <summary>
        /// One content instance per discovered subclass for the current feature. InitCbxContentMode
        /// refills it, SetSelected searches it and DestroyHandle disposes it.
        /// </summary>
        List<BasePopUpContent> popUpContents = new List<BasePopUpContent>();
        /// <summary>
        /// 地球控件
        /// </summary>
        TxSceneControl m_GlobeControl = null;
        /// <summary>
        /// 要素
        /// </summary>
        DalnoLin.Data.Feature m_Feature = null;
        /// <summary>
        /// 内容参数
        /// </summary>
        DescriptionParams m_DescriptionParams = null;
        /// <summary>
        /// 当前类型
        /// </summary>
        BasePopUpContent CurrentBasePopUpContent;
        /// <summary>
        /// 选中操作
        /// </summary>

        Action<int> selectedAction = null;
        #endregion
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlFeatureBubbleContent_Load(object sender, EventArgs e)
        {
            // Order matters: the content list must exist before SetSelected searches it. On first
            // load CurrentBasePopUpContent is still null, so InitCbWindowSize only empties the
            // size list; the later selection rebuilds it.
            InitCbxContentMode();
            InitCbWindowSize();
            SetSelected();
            // Attached after the initial selection, so the width and height limits apply to later
            // edits but not to the values written while restoring.
            txtw.EditValueChanging += txtw_EditValueChanging;
            txth.EditValueChanging += txth_EditValueChanging;
        }
        /// <summary>
        /// 设置选中值
        /// </summary>
        private void SetSelected()
        {
            // A null result or null DicParams means nothing is saved. Selection then uses the
            // selected argument; for example, 2 picks the third item in Index order.
            var dic = PopUpContentFactory.GetDescriptionParams(m_Feature, m_Feature.Layer.Url);
            m_DescriptionParams = dic?.DicParams;
            if (m_DescriptionParams == null)
            {
                if (selected == null)
                {
                    this.cbxContentMode.SelectedIndex = 0;
                }
                else
                {
                    var index = (int)selected;
                    this.cbxContentMode.SelectedIndex = index;
                }
            }
            else
            {
                // Every content gets the saved Description text, but only the one whose
                // Identificatiom matches parses it with AnalysisDescription.
                foreach (var item in popUpContents)
                {
                    item.Description = dic.Description;
                }
                var v = popUpContents.Where(o => o.Identificatiom == m_DescriptionParams.Identificatiom).FirstOrDefault();
                if (v != null)
                {
                    v.AnalysisDescription();
                    // Setting SelectedItem raises cbxContentMode_SelectedIndexChanged, which loads
                    // the description and reapplies the saved size.
                    this.cbxContentMode.SelectedItem = v;
                }
                else
                    this.cbxContentMode.SelectedIndex = 0;

            }
        }
        /// <summary>
        /// 初始化窗口尺寸集合
        /// </summary>
        private void InitCbWindowSize()
        {
            // The list is cleared on each call so it holds only the current content's WindowSizes;
            // with no current content it stays empty.
            this.cbxContentSize.Properties.Items.Clear();
            if (CurrentBasePopUpContent != null)
            {
                foreach (var item in CurrentBasePopUpContent.WindowSizes)
                {
                    this.cbxContentSize.Properties.Items.Add(item);
                }
                // Selecting the first size raises cbxContentSize_SelectedIndexChanged, which may
                // write that preset's dimensions into the boxes before the saved values below.
                cbxContentSize.SelectedIndex = 0;


                // Saved size and dimensions are restored only when the saved Identificatiom equals
                // the current type; any other type keeps its first size.
                if (m_DescriptionParams != null && m_DescriptionParams.Identificatiom == CurrentBasePopUpContent.Identificatiom)
                {
                    foreach (var item in this.cbxContentSize.Properties.Items)
                    {
                        var windowsize = item as WindowSize;
                        if (windowsize.Name == m_DescriptionParams.WindowSizeName)
                        {
                            this.cbxContentSize.SelectedItem = item;
                            break;
                        }
                    }
                    // The saved width and height are written after the size selection, so they
                    // replace whatever the selection handler wrote.
                    if (m_DescriptionParams.WindowSizeName != "自定义" || m_DescriptionParams.WindowSizeName != "自适应")
                    {
                        this.txtw.Text = m_DescriptionParams.Width.ToString();
                        this.txth.Text = m_DescriptionParams.Height.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// 初始化内容类型集合
        /// </summary>
        private void InitCbxContentMode()
        {
            // Both lists are emptied first, so a second call from RefreshManager builds instances
            // for the new feature instead of appending to the old ones.
            popUpContents.Clear();
            this.cbxContentMode.Properties.Items.Clear();

            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Each matching type is constructed with m_Feature as its single constructor argument.
            List<Type> list_types = assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(BasePopUpContent))).ToList();
            foreach (var item in list_types)
            {
                var i = Activator.CreateInstance(item, m_Feature) as BasePopUpContent;
                if (i != null)
                {
                    // MultipleImages is initialised and its ImageContentChanged is wired to
                    // Cc_ContentChanged, so the "自适应" size can be recomputed when the images
                    // change.
                    if (i is MultipleImages)
                    {
                        (i as MultipleImages).Init();
                        (i as MultipleImages).ImageContentChanged += Cc_ContentChanged;
                    }
                    popUpContents.Add(i);
                }
            }
            // Combo order follows each content's Index, not discovery order. SelectedIndex,
            // selected and selectedAction all refer to this sorted order.
            var orderList = popUpContents.OrderBy(o => o.Index);
            foreach (var item in orderList)
            {
                this.cbxContentMode.Properties.Items.Add(item);
            }
            // Blocks typing, so only listed contents can be chosen.
            this.cbxContentMode.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }
        private void cbxContentMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            var basePopUpContent = this.cbxContentMode.SelectedItem as BasePopUpContent;
            // The tool and content panels are emptied and then filled with the new type's
            // controls; an undocked TopRightControl is docked to the right.
            this.panelTool.Controls.Clear();
            if (basePopUpContent.TopRightControl != null)
            {
                if (basePopUpContent.TopRightControl.Dock == DockStyle.None)
                    basePopUpContent.TopRightControl.Dock = DockStyle.Right;
                this.panelTool.Controls.Add(basePopUpContent.TopRightControl);
            }
            this.panelContent.Controls.Clear();
            if (basePopUpContent.BubbleControl != null)
            {
                basePopUpContent.BubbleControl.Dock = DockStyle.Fill;
                this.panelContent.Controls.Add(basePopUpContent.BubbleControl);
            }
            this.panelWindwoSet.Visible = basePopUpContent.WindowSizeSetShow;
            // The previous content is cleared before the switch, which is why the CloseUp handler
            // asks for confirmation first.
            CurrentBasePopUpContent?.Clear();
            CurrentBasePopUpContent = basePopUpContent;
            InitCbWindowSize();
            // For the saved type, the saved description is loaded and the size is reselected by
            // name.
            if (m_DescriptionParams != null && m_DescriptionParams.Identificatiom == basePopUpContent.Identificatiom)
            {
                CurrentBasePopUpContent.LoadDescription();
                if (!string.IsNullOrEmpty(m_DescriptionParams.WindowSizeName))
                {
                    var wSize = CurrentBasePopUpContent.WindowSizes.Where(o => o.Name == m_DescriptionParams.WindowSizeName).FirstOrDefault();
                    if (wSize != null)
                        this.cbxContentSize.SelectedItem = wSize;
                }
            }
            // Reports the index in the sorted list, on the same scale as the selected constructor
            // argument.
            selectedAction?.Invoke(cbxContentMode.SelectedIndex);
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            if (CurrentBasePopUpContent != null)
            {
                int w = 0;
                // Nothing is saved unless both boxes hold integers; for example, "800" and an
                // empty height skip the save.
                if (int.TryParse(this.txtw.Text, out w))
                {
                    int h = 0;
                    if (int.TryParse(this.txth.Text, out h))
                    {
                        // A size may be missing; InitCbWindowSize selects index 0, so an
                        // empty WindowSizes list leaves nothing selected here.
                        var sSize = cbxContentSize.SelectedItem as WindowSize;
                        var sName = sSize?.Name;
                        CurrentBasePopUpContent.SaveDescription(w, h, sName);
                    }
                }
            }
        }
        /// <summary>
        /// 图片内容改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cc_ContentChanged(object sender, EventArgs e)
        {
            var content = sender as BasePopUpContent;
            // Recomputation happens only for the "MultipleImages" content, and only while the size
            // named "自适应" is selected.
            if (content != null && content.Identificatiom == "MultipleImages")
            {
                var size = cbxContentSize.SelectedItem as WindowSize;
                if (size.Name == "自适应")
                {
                    var imageControl = content as MultipleImages;
                    var max = imageControl.GetMaxSize();
                    // The height gets 30 added: GetFormWH returning (640, 480) writes "640" and
                    // "510". A non-positive dimension writes "0" to both boxes.
                    var formWH = imageControl.GetFormWH(max.Item1, max.Item2);
                    if (formWH.Item1 > 0 && formWH.Item2 > 0)
                    {
                        this.txtw.Text = formWH.Item1.ToString("0");
                        this.txth.Text = (formWH.Item2 + 30).ToString("0");
                    }
                    else
                    {
                        this.txtw.Text = "0";
                        this.txth.Text = "0";
                    }
                }
            }
        }
        private void cbxContentSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            var size = cbxContentSize.SelectedItem as WindowSize;
            // Named presets copy their dimensions into the boxes, "自定义" leaves the boxes as they
            // are, and "自适应" recomputes from the images.
            if (size != null && size.Name != "自定义" && size.Name != "自适应")
            {
                this.txtw.Text = size.Width.ToString();
                this.txth.Text = size.Height.ToString();
            }
            else if (size != null && size.Name == "自适应")
            {
                Cc_ContentChanged(CurrentBasePopUpContent, null);
            }
        }
        private void txtw_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed in the width box selects the last listed size, even when the text is
            // unchanged.
            if (this.cbxContentSize.Properties.Items.Count > 0)
                cbxContentSize.SelectedIndex = this.cbxContentSize.Properties.Items.Count - 1;
        }

        private void txth_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as the width box: any key selects the last listed size.
            if (this.cbxContentSize.Properties.Items.Count > 0)
                cbxContentSize.SelectedIndex = this.cbxContentSize.Properties.Items.Count - 1;
        }
        private void cbxContentMode_Properties_CloseUp(object sender, CloseUpEventArgs e)
        {
            var basePopUpContent = this.cbxContentMode.SelectedItem as BasePopUpContent;
            // SelectedItem still holds the old choice here. Confirmation is asked only when that
            // type has content and differs from the saved type.
            if (!basePopUpContent.Identificatiom.Equals(m_DescriptionParams?.Identificatiom) && basePopUpContent.HasContent)
            {
                // The prompt appears only for a normal close that picked a different item; Cancel
                // restores e.Value, so no change event fires and the content is not cleared.
                if (e.CloseMode == DevExpress.XtraEditors.PopupCloseMode.Normal && e.Value != this.cbxContentMode.SelectedItem)
                {
                    var result = DevExpress.XtraEditors.XtraMessageBox.Show(this, "切换后当前内容将清空，是否继续切换", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Cancel)
                    {
                        e.Value = this.cbxContentMode.SelectedItem;
                    }
                }

            }
        }
        private void txtw_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            long v;
            // Widths above 4096 are rejected and the old value stays; for example, typing 5000 is
            // refused. Null or non-numeric values pass this check.
            if (e.NewValue != null && long.TryParse(e.NewValue.ToString(), out v) && v > 4096)
            {
                e.Cancel = true;
            }
        }

        private void txth_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            long v;
            // Heights above 2160 are rejected the same way.
            if (e.NewValue != null && long.TryParse(e.NewValue.ToString(), out v) && v > 2160)
            {
                e.Cancel = true;
            }
        }
        #region 接口
        /// <summary>
        /// 取消
        /// </summary>
        public void BtnCancel()
        {
        }
        /// <summary>
        /// 完成
        /// </summary>
        public void BtnOk()
        {
            // Completing the dialog saves; cancelling does nothing.
            this.Save();
        }
        /// <summary>
        /// 选中
        /// </summary>
        public void Selected()
        {
        }
        /// <summary>
        /// 取消选中
        /// </summary>
        public void UnSelected()
        {
        }
        public void RefreshManager(BaseGeometryCtrls manager)
        {
            // 改变feature对象
            m_Feature = manager.TxFtureNode.Fture;
            InitCbxContentMode();
            SetSelected();
        }

        protected override void DestroyHandle()
        {
            base.DestroyHandle();
            // Each content's Dispoise runs after the base handle is destroyed, and the list is
            // then emptied.
            foreach (var item in popUpContents)
            {
                item.Dispoise();
            }
            popUpContents.Clear();
        }

        public bool GetValidate()
        {
            // Always reports valid; the width and height limits act only while editing.
            return true;
        }
        #endregion
        #endregion
    }
}
