/*
 * Panels implementing this reload their control values from a GSOStyle.
 */
using GeoScene.Data;

namespace DalnoLin.Feature.Class.FeatureStyleCtrlManager
{
    public interface IQuickSettingStylePnl
    {
        void RefreshCtrlValue(GSOStyle geometryStyle);
    }
}
