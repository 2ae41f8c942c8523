namespace DalnoLin.BasePlugin
{
    public class Viewshed3DData
    {
        //3D视域分析属性类
        public GeoScene.Data.GSOFeature marker { get; set; }
        public BindingViewshed Viewshed3D { get; set; }
        //3D视域分析名称
        public string Caption { get; set; }

        public int ID { get; set; }
    }
}
