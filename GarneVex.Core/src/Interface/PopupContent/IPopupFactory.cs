/*
 * Builds popups for a feature: PackageDesc takes a data string and a PopupType, and FeatureAnaly
 * takes a layer path.
 */
using DalnoLin.Data;
using GarneVex.Core.Interface.PopupContent;

namespace GarneVex.Core.Interface.PopupContent
{
    public interface IPopupFactory
    {
        //解析明暗弹窗数据
        void PackageDesc(string data, Feature feature, PopupType popupType);
        //矢量属性分析弹窗--内置
        void FeatureAnaly(Feature feature, string _layerPath);
    }
}
