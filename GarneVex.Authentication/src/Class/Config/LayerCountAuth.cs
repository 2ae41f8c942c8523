using GarneVex.Controls.Entity.Authority;

namespace GarneVex.Authentication.Class.Config
{
    /// <summary>
    /// 图层数量控制: the most layers the user's member level allows (read by the layer tree's IsBeyondMaxLayerCount).
    /// </summary>
    public class LayerCountAuth : FuncitionDic
    {
        public override string Key => "LayerCountAuth";

        public int MaxLayerCount { get; set; } = int.MaxValue;
    }
}
