/*
 * Style manager for polyline features that reports PolyLine as its template type and 线 as its
 * default type name, and holds the controllers that work on line styles.
 */
using GeoScene.Data;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Feature.Class.AdvanceStyle.Point;
using DalnoLin.Feature.Class.TemplateStyle;
using ThreadTask = System.Threading.Tasks.Task;

namespace DalnoLin.Feature.Class.AdvanceStyle.Point
{
    /// <summary>
    /// 线要素管理器
    /// </summary>
    public class PolylineManager : BaseGeometryStyleManager
    {
        /// <summary>
        /// The feature goes to the base class; this constructor only fills ControlCtrls.
        /// </summary>
        public PolylineManager( GSOFeature _feature) : base(_feature)
        {
            // Three controllers share this manager. The first, CommonPolylineStyleCtrls, accepts
            // any unextruded Polyline3D whether or not it has an arrow style, and
            // CommonDynamicPolylineStyleCtrls reports the same Polyline3D geometry type.
            this.ControlCtrls = new List<BaseGeometryCtrls> {
                new CommonPolylineStyleCtrls(this),
                new CommonDynamicPolylineStyleCtrls(this),
                  new CommonStrechPolylineStyleCtrls(this)
            };
        }

        /// <summary>
        /// 当前几何类型名称
        /// </summary>
        public override string CurrentTypeName { get; set; } = "线";

        /// <summary>
        /// 模板类型
        /// </summary>
        public override TemplateType templateStyleType
        {
            get { return TemplateType.PolyLine; }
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
