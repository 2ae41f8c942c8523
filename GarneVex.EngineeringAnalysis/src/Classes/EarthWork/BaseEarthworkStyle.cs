using System.Drawing;
using DalnoLin.Data;
using DalnoLin.Utility;
using DalnoLin.Scene;
using GarneVex.Core.Scene.FeatureStyle;

namespace GarneVex.EngineeringAnalysis.Classes.EarthWork
{
    /// <summary>
    /// 基础的土方量计算样式
    /// </summary>
    public static class BaseEarthworkStyle
    {
        //零线的样式
        public static DalnoLin.Data.PolylineStyle zerolineStyle = new TxPolyLineStyle(Color.FromArgb(255, 187, 0));
        //填方正方体面的样式
        public static DalnoLin.Data.PolygonStyle fillPolygonStyle = new TxPolygonStyle(Color.FromArgb(51, 0, 255, 0), Color.FromArgb(0, 255, 0));
        //挖方多边形面的样式
        public static DalnoLin.Data.PolygonStyle excavationPolygonStyle = new TxPolygonStyle(Color.FromArgb(51, 255, 0, 0), Color.FromArgb(0, 255, 0));
        //零线穿过的多边形面的样式
        public static DalnoLin.Data.PolygonStyle zeroPolygonStyle = new TxPolygonStyle(Color.FromArgb(51, 255, 187, 0), Color.FromArgb(255, 187, 0));
        //区域标注样式
        //1.区域编号
        public static DalnoLin.Data.PointStyle orderNumPntStyle = new DalnoLin.Data.PointStyle()
        {
            LabelSymbol = new LabelSymbol()
            {
                HorizontalOrigin = HorizontalOrigin.Center,
                VerticalOrigin = VerticalOrigin.Bottom,
                FontSize = 12,
                FontName = "黑体",
                FillColor = Color.White,
                PixelOffset = new PointF(0,-20),
                Avoidance = false
            },
            HeightReference = HeightReference.RelativeToGround
        };
        //2.实际高程
        public static DalnoLin.Data.PointStyle actualHPntStyle = new DalnoLin.Data.PointStyle()
        {
            LabelSymbol = new DalnoLin.Data.LabelSymbol()
            {
                HorizontalOrigin = HorizontalOrigin.Right,
                VerticalOrigin = VerticalOrigin.Bottom,
                FontSize = 12,
                FontName = "黑体",
                FillColor = Color.Yellow,
                PixelOffset = new PointF(0, -20),
                Avoidance = false
            },
            HeightReference = HeightReference.RelativeToGround
        };
        //3.高差
        public static DalnoLin.Data.PointStyle heightDifPntStyle = new DalnoLin.Data.PointStyle()
        {
            LabelSymbol = new DalnoLin.Data.LabelSymbol()
            {
                HorizontalOrigin = DalnoLin.Data.HorizontalOrigin.Center,
                VerticalOrigin = VerticalOrigin.Center,
                FontSize = 12,
                FontName = "黑体",
                FillColor = Color.FromArgb(255, 0, 255),
                PixelOffset = new PointF(0, -20),
                Avoidance = false
            },
            HeightReference = HeightReference.RelativeToGround
        };
        //4.设计高程
        public static DalnoLin.Data.PointStyle designHPntStyle = new DalnoLin.Data.PointStyle()
        {
            LabelSymbol = new DalnoLin.Data.LabelSymbol()
            {
                HorizontalOrigin = HorizontalOrigin.Right,
                VerticalOrigin = VerticalOrigin.Center,
                FontSize = 12,
                FontName = "黑体",
                FillColor = Color.FromArgb(0, 255, 255),
                PixelOffset = new PointF(0, -20),
                Avoidance = false
            },
            HeightReference = HeightReference.RelativeToGround
        };
        //5.填方量
        public static DalnoLin.Data.PointStyle fillVolumePntStyle = new DalnoLin.Data.PointStyle()
        {
            LabelSymbol = new DalnoLin.Data.LabelSymbol()
            {
                HorizontalOrigin = DalnoLin.Data.HorizontalOrigin.Left,
                VerticalOrigin = VerticalOrigin.Center,
                FontSize = 12,
                FontName = "黑体",
                FillColor = Color.Green,
                PixelOffset = new PointF(0, -20),
                Avoidance = false
            },
            HeightReference = HeightReference.RelativeToGround
        };
        //6.挖方量
        public static DalnoLin.Data.PointStyle cutVolumePntStyle = new DalnoLin.Data.PointStyle()
        {
            LabelSymbol = new DalnoLin.Data.LabelSymbol()
            {
                HorizontalOrigin = DalnoLin.Data.HorizontalOrigin.Left,
                VerticalOrigin = VerticalOrigin.Center,
                FontSize = 12,
                FontName = "黑体",
                FillColor = Color.FromArgb(255, 0, 0),
                PixelOffset = new PointF(0, -20),
                Avoidance = false
            },
            HeightReference = HeightReference.RelativeToGround
        };
    }
}
