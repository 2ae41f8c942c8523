/*
 * Provides the effects tab of a polygon style editor, where breathing can be enabled and its
 * period entered in seconds per breath, applied at once to the current feature's PolygonStyle. On
 * Load the controls are filled from the style, the spin editor is enabled only while the check box
 * is ticked, and the change handlers are attached afterwards. Each handler first writes the new
 * values through SetBreath, which mirrors the main polygon material onto the outline and any
 * extrusion tail and body symbols. It then raises BreathEditValueChanged or CheckBreathChanged so
 * listeners can read EnableBreathing and BreathingRate.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DalnoLin.Data;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon
{
    public partial class PolygonSpecialEffectsUc : DevExpress.XtraEditors.XtraUserControl, IStyleControl, IFeaturesUc
    {
        #region 字段

        /// <summary>
        /// 风格管理器
        /// </summary>
        private BaseGeometryCtrls _manager;
        #endregion

        #region 属性
        /// <summary>
        /// 选项卡名称
        /// </summary>
        public string TabCaption { get; set; } = "特效";
        /// <summary>
        /// 要素类型
        /// </summary>
        public TxFeatureType FeatureType { get; set; } = TxFeatureType.Polygon;
        /// <summary>
        /// 闪烁
        /// </summary>
        public bool EnableBreathing
        {
            // Reports the check box itself rather than the style; after Load and after each
            // handler has run, the two hold the same value.
            get { return this.checkbreathe.Checked; }
        }
        /// <summary>
        /// 闪烁间隔时间
        /// </summary>
        public float BreathingRate
        {
            get
            {
                // Reads the stored rate from the feature's polygon material in the units SetBreath
                // writes, seconds times 60, not the seconds shown in the spin editor; 2.5 s in the
                // editor reads back as 150.
                PolygonStyle curStyle = _manager.TxFtureNode.Fture.Style as PolygonStyle;
                return curStyle.PolygonSymbol.Material.BreathingRate;
            }
        }
        /// <summary>
        /// 闪烁时间变化的事件
        /// </summary>
        public event EventHandler BreathEditValueChanged;
        /// <summary>
        /// 闪烁状态变化的事件
        /// </summary>
        public event EventHandler CheckBreathChanged;
        #endregion

        #region 构造函数
        public PolygonSpecialEffectsUc(BaseGeometryCtrls manager)
        {
            // The manager must be set before the control loads, because Load and every later
            // handler reach the feature style through it.
            _manager = manager;
            InitializeComponent();
        }
        #endregion
        private void PolygonSpecialEffectsUc_Load(object sender, EventArgs e)
        {
            PolygonStyle curStyle = _manager.TxFtureNode.Fture.Style as PolygonStyle;
            if (curStyle != null && curStyle.PolygonSymbol != null)
            {
                //闪烁
                this.checkbreathe.Checked = curStyle.PolygonSymbol.Material.EnableBreathing;
                // Dividing by 60 turns the stored rate into seconds per breath, rounded to the
                // editor's one decimal; a stored 100 shows as 1.7. The handlers are not attached
                // yet, so this assignment does not write 102 back.
                this.spinBreathTime.EditValue = Math.Round((curStyle.PolygonSymbol.Material.BreathingRate / 60), 1);
            }
            // Matches the spin editor's enabled state to the loaded flag; from here on the check
            // box handler keeps it in step.
            SetTrackEnable();
            this.checkbreathe.CheckedChanged += checkbreathe_CheckedChanged;
            this.spinBreathTime.EditValueChanged += SpinBreathTime_EditValueChanged;
        }
        private void SpinBreathTime_EditValueChanged(object sender, EventArgs e)
        {
            // The style is updated before the event is raised so a listener reading BreathingRate
            // already gets the new stored value.
            SetBreath();
            BreathEditValueChanged?.Invoke(this, new EventArgs());
        }
        private void checkbreathe_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking only disables the spin editor; SetBreath still stores its current seconds,
            // so the rate is kept for when breathing is turned back on.
            SetTrackEnable();
            SetBreath();            
            CheckBreathChanged?.Invoke(this, new EventArgs());
        }
        private void SetTrackEnable()
        {
            this.spinBreathTime.Enabled = this.checkbreathe.Checked;
        }
        /// <summary>
        /// Same conversion and propagation as the quick panel: the editor's seconds times 60 become
        /// the main material's rate (0.1 s, the editor minimum, gives 6). The flag and rate are
        /// then copied to the outline and to the extrusion tail and body symbols and their
        /// outlines, skipping any that are null or not a PolygonSymbol.
        /// </summary>
        private void SetBreath()
        {
            PolygonStyle curStyle = _manager.TxFtureNode.Fture.Style as PolygonStyle;
            if (curStyle != null && curStyle.PolygonSymbol != null)
            {
                float flash = (float)this.spinBreathTime.Value;
                curStyle.PolygonSymbol.Material.BreathingRate = flash * 60;
                curStyle.PolygonSymbol.Material.EnableBreathing = this.checkbreathe.Checked;
                //对外轮廓样式进行同步
                if (curStyle.PolygonSymbol.OutLineSymbol?.Material != null)
                {
                    curStyle.PolygonSymbol.OutLineSymbol.Material.EnableBreathing = curStyle.PolygonSymbol.Material.EnableBreathing;
                    curStyle.PolygonSymbol.OutLineSymbol.Material.BreathingRate = curStyle.PolygonSymbol.Material.BreathingRate;
                }
                //如果是拉伸，需要对拉伸的样式也进行设置
                if (curStyle.ExtrusionSymbol != null)
                {
                    if (curStyle.ExtrusionSymbol.TailSymbol != null)
                    {
                        PolygonSymbol tailSymbol = curStyle.ExtrusionSymbol.TailSymbol as PolygonSymbol;
                        if (tailSymbol?.Material != null)
                        {
                            tailSymbol.Material.EnableBreathing = curStyle.PolygonSymbol.Material.EnableBreathing;
                            tailSymbol.Material.BreathingRate = curStyle.PolygonSymbol.Material.BreathingRate;
                            if (tailSymbol?.OutLineSymbol?.Material != null)
                            {
                                tailSymbol.OutLineSymbol.Material.EnableBreathing = curStyle.PolygonSymbol.Material.EnableBreathing;
                                tailSymbol.OutLineSymbol.Material.BreathingRate = curStyle.PolygonSymbol.Material.BreathingRate;
                            }
                        }
                    }
                    if (curStyle.ExtrusionSymbol.BodySymbol != null)
                    {
                        PolygonSymbol boadySymbol = curStyle.ExtrusionSymbol.BodySymbol as PolygonSymbol;
                        if (boadySymbol?.Material != null)
                        {
                            boadySymbol.Material.EnableBreathing = curStyle.PolygonSymbol.Material.EnableBreathing;
                            boadySymbol.Material.BreathingRate = curStyle.PolygonSymbol.Material.BreathingRate;
                            if (boadySymbol?.OutLineSymbol?.Material != null)
                            {
                                boadySymbol.OutLineSymbol.Material.EnableBreathing = curStyle.PolygonSymbol.Material.EnableBreathing;
                                boadySymbol.OutLineSymbol.Material.BreathingRate = curStyle.PolygonSymbol.Material.BreathingRate;
                            }
                        }
                    }

                }
            }
        }
        #region IFeaturesUc 接口方法
        /// <summary>
        /// 判断
        /// </summary>
        public bool GetValidate()
        {
            // No check is made: the tab always reports valid input, and its values are already in
            // the style from the change handlers.
            return true;
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        public void BtnCancel()
        {
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        public void BtnOk()
        {
        }
        /// <summary>
        /// 刷新管理器
        /// </summary>
        public void RefreshManager(BaseGeometryCtrls manager)
        {
        }
        /// <summary>
        /// 获取焦点
        /// </summary>
        public void Selected()
        {
        }
        /// <summary>
        /// 失去焦点
        /// </summary>
        public void UnSelected()
        {
        }
        #endregion
    }
}
