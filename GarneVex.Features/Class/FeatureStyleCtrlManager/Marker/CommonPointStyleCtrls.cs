/*
 * Two obsolete subclasses of the point style controls. Each passes the feature to the base
 * constructor and only overrides CurrentTypeName with a fixed display string.
 */
using System;

namespace GarneVex.Features.Class.FeatureStyleCtrlManager.Marker
{
    [Obsolete("这个类已过时，请使用 CommonPointStyleCtrls 替代。")]
    public class CommonLabelStyleCtrls : FeatureStyle.Marker.CommonPointStyleCtrls
    {
        public CommonLabelStyleCtrls(Core.Scene.TxLayer.TxFeature fture) : base(fture)
        {

        }

        /// <summary>
        /// Fixed display name; all behaviour comes from the base class.
        /// </summary>
        public override string CurrentTypeName { get => "标签"; }
    }

    [Obsolete("这个类已过时，请使用 CommonPointStyleCtrls 替代。")]
    public class CommonMarkStyleCtrls : FeatureStyle.Marker.CommonPointStyleCtrls
    {
        public CommonMarkStyleCtrls(Core.Scene.TxLayer.TxFeature fture) : base(fture)
        {

        }
        public override string CurrentTypeName { get => "点"; }
    }
}
