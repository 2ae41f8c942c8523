/*
 * Lets a polygon feature's breathing effect be switched on and its period set in seconds per
 * breath from a compact strip, writing straight into the current feature's PolygonStyle.
 * RefreshCtrlValue copies the style into the check box and spin editor while the change handlers
 * are detached. Either handler then calls SetBreath, which converts the seconds back into the
 * stored rate. It then copies the flag and rate from the main polygon material to the outline and
 * to any extrusion tail and body symbols. The feature is read afresh from the manager on each
 * call, so the panel acts on whatever node the manager holds at that moment.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Data;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon
{
    /// <summary>
    /// 面状要素快捷设置风格控制面板(编辑)
    /// </summary>
    public partial class PolygonQuickFootStylePnl : DevExpress.XtraEditors.XtraUserControl, ISettingStylePnl
    {
        /// <summary>
        /// 风格管理器
        /// </summary>
        private BaseGeometryCtrls _manager;

        public PolygonQuickFootStylePnl(BaseGeometryCtrls manager)
        {
            // The manager has to be set before the control loads, because the Load handler reads
            // the feature style through it.
            _manager = manager;
            InitializeComponent();
        }
        private void PolygonQuickFootStylePnl_Load(object sender, EventArgs e)
        {
            //当前面状要素
            RefreshCtrlValue();
        }
        /// <summary>
        /// 刷新控件风格
        /// </summary>
        public void RefreshCtrlValue()
        {
            // Handlers are detached while the controls are filled so that setting them does not
            // call SetBreath and write the rounded display value back into the style; detaching
            // first also keeps repeated calls from subscribing twice.
            checkbreathe.CheckedChanged -= Checkbreathe_CheckedChanged;
            this.spinbreathTime.EditValueChanged -= SpinbreathTime_EditValueChanged;

            PolygonStyle curStyle = _manager.TxFtureNode.Fture.Style as PolygonStyle;
            if (curStyle != null && curStyle.PolygonSymbol != null)
            {
                //呼吸效果
                this.checkbreathe.Checked = curStyle.PolygonSymbol.Material.EnableBreathing;
                // The stored rate is seconds times 60, so it is divided by 60 and rounded to one
                // decimal for the f1 editor: a stored 100 shows as 1.7, and only a later edit
                // would store 102.
                this.spinbreathTime.EditValue = Math.Round((curStyle.PolygonSymbol.Material.BreathingRate / 60), 1);
            }

            checkbreathe.CheckedChanged += Checkbreathe_CheckedChanged;
            this.spinbreathTime.EditValueChanged += SpinbreathTime_EditValueChanged;


        }

        private void SpinbreathTime_EditValueChanged(object sender, EventArgs e)
        {
            SetBreath();
        }

        private void Checkbreathe_CheckedChanged(object sender, EventArgs e)
        {
            //呼吸  
            SetBreath();
        }
        /// <summary>
        /// Converts the editor's seconds into the stored rate (1.5 s gives 90) and makes the main
        /// polygon material the source that the outline and extrusion symbols copy, so each part of
        /// the polygon gets the same flag and rate; any part that is null or, for tail and body,
        /// not a PolygonSymbol is skipped.
        /// </summary>
        private void SetBreath()
        {
            PolygonStyle curStyle = _manager.TxFtureNode.Fture.Style as PolygonStyle;
            if (curStyle != null && curStyle.PolygonSymbol != null)
            {
                float flash = (float)this.spinbreathTime.Value;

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

    }
}
