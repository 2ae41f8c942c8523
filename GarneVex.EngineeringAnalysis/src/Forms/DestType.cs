/*
 * Names where target data is sent: elevation point extraction, earthwork volume calculation,
 * earthwork comparison check, or contour generation, each listed as one enum value.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DalnoLin.Data;
using GarneVex.EngineeringAnalysis.Classes.EarthWork;
using GarneVex.GlobeEngineExtension.Classes;

namespace GarneVex.EngineeringAnalysis.Forms
{
    /// <summary>
    /// 目标数据去向
    /// </summary>
    public enum DestType
    {
        ExtractElevation, // 提取高程点
        EarthworkCalculation, // 提取土方量
        EarthworkCalculationCompare,//土方复核
        GenerateContour  // 生成等高线
    }
}
