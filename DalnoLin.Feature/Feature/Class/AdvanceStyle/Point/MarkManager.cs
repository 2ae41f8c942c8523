/*
 * Style manager for point features that reports Point as its template type and 点 as its default
 * type name, and holds two controllers built with this manager as owner.
 */
using GeoScene.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Feature.Class.AdvanceStyle.Point;
using DalnoLin.Feature.Class.TemplateStyle;

namespace DalnoLin.Feature.Class.AdvanceStyle.Point
{
    /// <summary>
    /// 点管理器
    /// </summary>
    public class MarkManager: BaseGeometryStyleManager
    {
        /// <summary>
        /// 地标的构造
        /// </summary>
        /// <param name="_feature"></param>
        public MarkManager(GSOFeature _feature) : base(_feature)
        {
            // Filled after the base constructor has received the feature; each controller gets a
            // reference to this manager.
            this.ControlCtrls = new List<BaseGeometryCtrls> { new CommonMarkStyleCtrls(this), new CommonLabelStyleCtrls(this) };
        }

        /// <summary>
        /// 当前几何类型名称
        /// </summary>
        public override string CurrentTypeName { get; set; } = "点";

        /// <summary>
        /// 模板类型
        /// </summary>
        public override TemplateType templateStyleType
        {
            get { return TemplateType.Point; }
        }

        /// <summary>
        /// 快速设置面板
        /// </summary>
        public override Control QuickStyleSettingPnl { get; set; }

        /// <summary>
        /// 内置控制列表
        /// </summary>
        public override List<BaseGeometryCtrls> ControlCtrls { get; set; }
    }
}
