/*
 * Three template categories; several batch managers share one category.
 */
namespace DalnoLin.Feature.Class.TemplateStyle
{
    /// <summary>
    /// 模板类型
    /// </summary>
    public enum TemplateType
    {
        Point, Polygon, PolyLine
    }
}
