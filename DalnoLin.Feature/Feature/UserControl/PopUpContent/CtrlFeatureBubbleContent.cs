/*
 * Lets the user pick how a feature's popup bubble is presented and how large its window is. On
 * Load it finds every subclass of BasePopUpContent in the executing assembly, builds one instance
 * per type around the feature, and lists them in the mode combo sorted by Index. It then selects
 * the entry that matches the description already stored on the feature, or else the caller's
 * index. Selecting a mode swaps that content's controls into panelTool and panelContent, rebuilds
 * the size list and reports the combo index through the callback. Save writes the width, height
 * and size name back through SetDescription on the current content.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.PopupContent;
using DalnoLin.Feature.Class.PopupContent.Class;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.UserControl.PopUpContent
{
    public partial class CtrlFeatureBubbleContent : UCBase
    {
        private readonly ILog logger;

        /// <summary>
        /// _selected is the combo position to show when the feature carries no stored description,
        /// and _selectedAction receives the combo position after every mode switch.
        /// </summary>
        public CtrlFeatureBubbleContent(GSOFeature feature, GSOGlobeControl globeControl, int? _selected = null, Action<int> _selectedAction = null)
        {
            logger = GarneVex.Instance.LogManager.CreateLog(GetType());
            m_GlobeControl = globeControl;
            m_Feature = feature;
            selected = _selected;
            selectedAction = _selectedAction;
            InitializeComponent();
        }
        /// <summary>
        /// Holds one instance per discovered content type, filled once during Load. The combo items
        /// are these same objects in Index order, while this list keeps reflection order.
        /// </summary>
        private List<BasePopUpContent> popUpContents = new List<BasePopUpContent>();
        private GSOGlobeControl m_GlobeControl = null;
        private GSOFeature m_Feature = null;
        /// <summary>
        /// Parameters parsed from the feature's stored description; null means nothing is stored,
        /// so selection falls back to the index.
        /// </summary>
        private DescriptionParams m_DescriptionParams = null;
        private int? selected;
        Action<int> selectedAction = null;
        BasePopUpContent CurrentBasePopUpContent { get; set; } = null;

        /// <summary>
        /// The order matters: the content list must exist before SetSelected searches it.
        /// InitCbWindowSize runs here while no content is current, so it only empties the size
        /// list. The range checks are attached after the stored values have been written.
        /// </summary>
        private void CtrlFeatureBubbleContent_Load(object sender, EventArgs e)
        {
            InitCbxContentMode();
            InitCbWindowSize();
            SetSelected();
            txtw.EditValueChanging += txtw_EditValueChanging;
            txth.EditValueChanging += txth_EditValueChanging;
        }
        void SetSelected()
        {
            // Every content receives the raw description so that whichever one matches can parse
            // it. AnalysisDescription runs before SelectedItem is assigned because that assignment
            // fires cbxContentMode_SelectedIndexChanged, which calls LoadDescription.
            BasePopUpContent basePopUpContent = PopUpContentFactory.GetDescriptionParams(m_Feature);
            m_DescriptionParams = basePopUpContent?.DicParams;
            if (m_DescriptionParams == null)
            {
                if (selected == null)
                {
                    cbxContentMode.SelectedIndex = 0;
                }
                else
                {
                    var index = selected.Value;
                    cbxContentMode.SelectedIndex = index;
                }
            }
            else
            {
                foreach (var item in popUpContents)
                {
                    item.Description = basePopUpContent.Description;
                }
                BasePopUpContent popUpContent = popUpContents.Where(o => o.Identificatiom == m_DescriptionParams.Identificatiom).FirstOrDefault();
                if (popUpContent != null)
                {
                    popUpContent.AnalysisDescription();
                    cbxContentMode.SelectedItem = popUpContent;
                }
                else cbxContentMode.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Rebuilds the size list from the current content and defaults to its first entry.
        /// Selecting an entry fires cbxContentSize_SelectedIndexChanged, which overwrites the text
        /// boxes for preset sizes. When the current content is the stored type, the stored size
        /// name is reselected and the stored width and height are written into the text boxes
        /// afterwards.
        /// </summary>
        void InitCbWindowSize()
        {
            cbxContentSize.Properties.Items.Clear();
            if (CurrentBasePopUpContent != null)
            {
                foreach (var item in CurrentBasePopUpContent.WindowSizes)
                {
                    cbxContentSize.Properties.Items.Add(item);
                }
                cbxContentSize.SelectedIndex = 0;
                if (m_DescriptionParams != null && m_DescriptionParams.Identificatiom == CurrentBasePopUpContent.Identificatiom)
                {
                    foreach (var item in cbxContentSize.Properties.Items)
                    {
                        var windowSize = item as WindowSize;
                        if (windowSize.Name == m_DescriptionParams.WindowSizeName)
                        {
                            cbxContentSize.SelectedItem = item;
                            break;
                        }
                    }
                    if (m_DescriptionParams.WindowSizeName != "自定义" || m_DescriptionParams.WindowSizeName != "自适应")
                    {
                        txtw.Text = m_DescriptionParams.Width.ToString();
                        txth.Text = m_DescriptionParams.Height.ToString();
                    }
                }
            }
        }

        void InitCbxContentMode()
        {
            // Each found type is created with the feature as its single constructor argument. Only
            // instances that actually derive from BasePopUpContent are kept.
            Assembly assembly = Assembly.GetExecutingAssembly();
            var arr = assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(BasePopUpContent)))?.ToList() ?? new List<Type>();
            foreach (var type in arr)
            {
                if (Activator.CreateInstance(type, m_Feature) is BasePopUpContent popUpContent)
                {
                    // MultipleImages is initialised and watched so that an adaptive window size
                    // can be recomputed whenever its images change.
                    if (popUpContent is MultipleImages images)
                    {
                        images.Init();
                        images.ContentChanged += Cc_ContentChanged;
                    }
                    
                    popUpContents.Add(popUpContent);
                }
            }
            var newList = popUpContents.OrderBy(o => o.Index);
            foreach (var item in newList)
            {
                cbxContentMode.Properties.Items.Add(item);
            }
            // With the text editor disabled, only the listed entries can be chosen.
            this.cbxContentMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        }




        /// <summary>
        /// Both panels are emptied before the new content's controls are added. TopRightControl
        /// docks right only if it has no dock of its own, while BubbleControl always fills its
        /// panel. The previous content is cleared before CurrentBasePopUpContent is replaced, and
        /// InitCbWindowSize runs after the replacement because it reads that property.
        /// LoadDescription runs only when the stored type matches, so switching to any other type
        /// starts empty.
        /// </summary>
        private void cbxContentMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            BasePopUpContent basePopUpContent = cbxContentMode.SelectedItem as BasePopUpContent;
            panelTool.Controls.Clear();
            if (basePopUpContent.TopRightControl != null)
            {
                if (basePopUpContent.TopRightControl.Dock == DockStyle.None)
                    basePopUpContent.TopRightControl.Dock = DockStyle.Right;
                panelTool.Controls.Add(basePopUpContent.TopRightControl);
            }
            panelContent.Controls.Clear();
            if (basePopUpContent.BubbleControl != null)
            {
                basePopUpContent.BubbleControl.Dock = DockStyle.Fill;
                panelContent.Controls.Add(basePopUpContent.BubbleControl);
            }
            panelWindwoSet.Visible = basePopUpContent.WindowsSetShow;
            CurrentBasePopUpContent?.Clear();
            CurrentBasePopUpContent = basePopUpContent;
            InitCbWindowSize();
            if (m_DescriptionParams != null && m_DescriptionParams.Identificatiom == basePopUpContent.Identificatiom)
            {
                CurrentBasePopUpContent.LoadDescription();
                if (!string.IsNullOrEmpty(m_DescriptionParams.WindowSizeName))
                {
                    var windowSize = CurrentBasePopUpContent.WindowSizes.Where(o => o.Name == m_DescriptionParams.WindowSizeName).FirstOrDefault();
                    if (windowSize != null)
                        cbxContentSize.SelectedItem = windowSize;
                }
            }
            // The callback receives the position in the sorted combo, which is the same kind of
            // value the constructor's _selected expects.
            selectedAction?.Invoke(cbxContentMode.SelectedIndex);
        }
        /// <summary>
        /// Writes only when both text boxes parse as integers. For example, a width of "800" with
        /// an empty height saves nothing.
        /// </summary>
        public override void Save()
        {
            if (CurrentBasePopUpContent != null)
            {
                if (int.TryParse(txtw.Text, out int width))
                {
                    if (int.TryParse(txth.Text, out int height))
                    {
                        WindowSize windowSize = cbxContentSize.SelectedItem as WindowSize;
                        string windowSizename = windowSize.Name;
                        CurrentBasePopUpContent.SetDescription(width, height, windowSizename);
                    }
                }
            }
        }
        /// <summary>
        /// Acts only for MultipleImages while the "自适应" size is selected. It takes the largest
        /// image size, passes it through GetFormWH and shows that width, with the height plus 30.
        /// For instance, a result of (640, 480) shows "640" and "510", and any non-positive
        /// dimension shows 0 and 0.
        /// </summary>
        private void Cc_ContentChanged(object sender, EventArgs e)
        {
            if (sender is BasePopUpContent popUpContent && popUpContent.Identificatiom == nameof(MultipleImages))
            {
                WindowSize windowSize = cbxContentSize.SelectedItem as WindowSize;
                if (windowSize.Name == "自适应")
                {
                    var mult = popUpContent as MultipleImages;
                    var tuple = mult.GetMaxSize();
                    var tuple2 = mult.GetFormWH(tuple.Item1, tuple.Item2);
                    if (tuple2.Item1 > 0 && tuple2.Item2 > 0)
                    {
                        txtw.Text = tuple2.Item1.ToString("0");
                        txth.Text = (tuple2.Item2 + 30).ToString("0");
                    }
                    else
                    {
                        txtw.Text = "0";
                        txth.Text = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Preset sizes copy their width and height into the text boxes. "自适应" recomputes them from
        /// the current content, which has an effect only for MultipleImages. "自定义" leaves the typed
        /// values alone.
        /// </summary>
        private void cbxContentSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            var windowSize = cbxContentSize.SelectedItem as WindowSize;
            if (windowSize != null && windowSize.Name != "自定义" && windowSize.Name != "自适应")
            {
                txtw.Text = windowSize.Width.ToString();
                txth.Text = windowSize.Height.ToString();
            }
            else if (windowSize != null && windowSize.Name == "自适应")
            {
                Cc_ContentChanged(CurrentBasePopUpContent, null);
            }
        }

        /// <summary>
        /// Any key pressed in a dimension box moves the size combo to its last entry, so typing
        /// takes the selection off the preset sizes.
        /// </summary>
        private void txtw_KeyDown(object sender, KeyEventArgs e)
        {
            if (cbxContentSize.Properties.Items.Count > 0) cbxContentSize.SelectedIndex = cbxContentSize.Properties.Items.Count - 1;
        }
        private void txth_KeyDown(object sender, KeyEventArgs e)
        {
            if (cbxContentSize.Properties.Items.Count > 0) cbxContentSize.SelectedIndex = cbxContentSize.Properties.Items.Count - 1;
        }

        /// <summary>
        /// At close-up, SelectedItem is still the old entry and e.Value is the one just picked. The
        /// warning appears only when the old entry is not the stored type and has content, and only
        /// on a normal close to a different item. Cancelling puts the old item back into e.Value,
        /// so the switch never happens.
        /// </summary>
        private void cbxContentMode_Properties_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            BasePopUpContent basePopUpContent = cbxContentMode.SelectedItem as BasePopUpContent;
            if (!basePopUpContent.Identificatiom.Equals(m_DescriptionParams?.Identificatiom) && basePopUpContent.HasContent)
            {
                if (e.CloseMode == DevExpress.XtraEditors.PopupCloseMode.Normal && e.Value != cbxContentMode.SelectedItem)
                {
                    var dr = DevExpress.XtraEditors.XtraMessageBox.Show(this, "切换后当前内容将清空，是否继续切换", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (dr == DialogResult.Cancel)
                    {
                        e.Value = cbxContentMode.SelectedItem;
                    }
                }
            }
        }

        /// <summary>
        /// Rejects any width edit above 4096 by cancelling the change, so the previous text stays;
        /// values that do not parse as integers are not blocked here.
        /// </summary>
        private void txtw_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (int.TryParse(e.NewValue?.ToString(), out int val) && val > 4096)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Rejects any height edit above 2160 in the same way as the width check.
        /// </summary>
        private void txth_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (int.TryParse(e.NewValue?.ToString(), out int val) && val > 2160)
            {
                e.Cancel = true;
            }
        }
    }
}
