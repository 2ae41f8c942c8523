using System.Collections.Generic;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.TemplateStyle;

namespace DalnoLin.Feature.Class.FeatureStyleCtrlManager
{
    public interface IBacthManager
    {
           /// <summary>
           /// Decides which template category this manager accepts.
           /// </summary>
           TemplateType TemplateStyleType { get; }
        /// <summary>
        /// 几何类型名称
        /// </summary>
        string Kind { get; }

        /// <summary>
        /// 修改要素样式为模板样式
        /// </summary>
        /// <param name="featureInfos"></param>
        /// <param name="selectedTemp"></param>
        void ChangeFeatureStyleToThis(List<FeatureInfo> featureInfos, FeatureTemplate selectedTemp);

        /// <summary>
        /// 修改要素附件
        /// </summary>
        /// <param name="layerDirPath"></param>
        /// <param name="featureInfos"></param>
        /// <param name="feature"></param>
        void SaveFeatureAttachmentFile(string layerDirPath,List<FeatureInfo> featureInfos, FeatureTemplate feature);
    }
}
