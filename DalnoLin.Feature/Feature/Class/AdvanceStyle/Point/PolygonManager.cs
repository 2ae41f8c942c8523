/*
 * Style manager for polygon features that reports Polygon as its template type and 面 as its
 * default type name, and holds the controllers that work on polygon styles.
 */
using GeoScene.Data;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Feature.Class.AdvanceStyle.Point;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.UserControl.AdvancedStyle;
using ThreadTask = System.Threading.Tasks.Task;

namespace DalnoLin.Feature.Class.AdvanceStyle.Point
{
    /// <summary>
    /// 面要素管理器
    /// </summary>
    public class PolygonManager : BaseGeometryStyleManager
    {
        /// <summary>
        /// The feature goes to the base class; this constructor only fills ControlCtrls.
        /// </summary>
        public PolygonManager( GSOFeature _feature) : base(_feature)
        {
            // CommonPolygonStyleCtrls comes first and accepts only unextruded Polygon3D geometry;
            // the second entry is also built with this manager as owner.
            this.ControlCtrls = new List<BaseGeometryCtrls> {
                new CommonPolygonStyleCtrls(this),
                 new CommonStrechPolygonStyleCtrls(this)
            };
        }

        /// <summary>
        /// 当前几何类型名称
        /// </summary>
        public override string CurrentTypeName { get; set; } = "面";

        /// <summary>
        /// 模板类型
        /// </summary>
        public override TemplateType templateStyleType
        {
            get { return TemplateType.Polygon; }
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
