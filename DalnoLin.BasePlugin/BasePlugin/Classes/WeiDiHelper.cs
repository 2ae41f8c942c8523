/*
 * Turns a road design project into 3D features on the globe. readPrjFile parses a project text
 * file into file paths and a station interval. getHintCadPoints feeds those to a native library in
 * a fixed call order, copies the computed station points out of unmanaged memory, and attaches
 * left and right cross-section points read from a section file. CalculateRoadHDMLonLat converts
 * the projected coordinates with a proj4 string, and save2Kml writes a layer of centerline,
 * station markers and section lines. Each step reads fields the previous one filled, so they must
 * run in that order.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// The native functions take no handles, so their inputs and results live inside the library
    /// between calls. getHintCadPoints shows the order they need: load the files, calculate, then
    /// read the length and the data.
    /// </summary>
    public class WeiDiHelper
    {
        #region 调用方法
        /// <summary>
        /// 初始化平面线形文件，即do文件
        /// </summary>
        /// <param name="strPmFileName"></param>
        [DllImport("HintCADLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern void InitPmFile(string strPmFileName);

        /// <summary>
        /// 初始化坐标转换文件,即大地椭球信息和投影信息
        /// </summary>
        /// <param name="strPrjFileName"></param>
        [DllImport("HintCADLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern void InitPrjFile(string strPrjFileName);

        /// <summary>
        /// 初始化纵面线形文件
        /// </summary>
        /// <param name="strSqxFileName"></param>
        [DllImport("HintCADLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern void InitSqxFile(string strSqxFileName);

        /// <summary>
        /// 计算桩号
        /// </summary>
        /// <param name="kDistance">桩号计算间距</param>
        [DllImport("HintCADLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern void CalculateStation(float kDistance);

        /// <summary>
        /// 计算坐标转换，
        /// </summary>
        [DllImport("HintCADLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern void CalculatePlaneCoordinate();

        /// <summary>
        /// 计算高程，调用此方法先要调用CalculateStation、CalculatePlaneCoordinate两个函数
        /// </summary>
        [DllImport("HintCADLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern void CalculateHeight();

        /// <summary>
        /// 获取计算结果的数据长度
        /// </summary>
        /// <param name="nResultLength">传入0，返回计算结果数组长度</param>
        [DllImport("HintCADLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern void GetResultLength(ref int nResultLength);

        /// <summary>
        /// 返回计算结果的数据指针
        /// </summary>
        [DllImport("HintCADLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern void GetResultData(IntPtr resultIntPtr);

        #endregion
        /// <summary>
        /// One shared coordinate settings instance, created when the type loads and replaceable
        /// through CoordConfigData.
        /// </summary>
        static configData coordConfigData = new configData();
        public static configData CoordConfigData { get => coordConfigData; set => coordConfigData = value; }


        /// <summary>
        /// 读取微地工程文件
        /// </summary>
        /// <param name="weidiPrjFilePath"></param>
        /// <returns></returns>
        public static WeiDiPrjEntity readPrjFile(string weidiPrjFilePath)
        {
            WeiDiPrjEntity weidiPrj = new WeiDiPrjEntity();
            // The file is read as GB2312, and the keys are matched as Chinese text, so reading it
            // with another encoding would keep the keys from matching.
            using (StreamReader sr = new StreamReader(weidiPrjFilePath, Encoding.GetEncoding("GB2312")))
            {
                string strLine = null;
                while ((strLine = sr.ReadLine()) != null)
                {
                    // Each field keeps the first value found: once it is non-blank its test is
                    // skipped, so later duplicate keys are ignored.
                    if (string.IsNullOrWhiteSpace(weidiPrj.strGSKDistance))
                        weidiPrj.strGSKDistance = getFilePath(strLine, "205桩号间隔");
                    if (string.IsNullOrWhiteSpace(weidiPrj.strGSPmFileName))
                        weidiPrj.strGSPmFileName = getFilePath(strLine, "101平面线形文件", weidiPrjFilePath);
                    if (string.IsNullOrWhiteSpace(weidiPrj.strGSSqxFileName))
                        weidiPrj.strGSSqxFileName = getFilePath(strLine, "104纵断面设计文件", weidiPrjFilePath);
                    if (string.IsNullOrWhiteSpace(weidiPrj.strGS3drFileName))
                        weidiPrj.strGS3drFileName = getFilePath(strLine, "118横断面三维数据文件", weidiPrjFilePath);

                    // The interval is parsed again on each following line, and KDistance becomes 0
                    // when the text is not a number. strPrjFilePath is not set anywhere in this
                    // method.
                    if (!string.IsNullOrWhiteSpace(weidiPrj.strGSKDistance))
                    {
                        weidiPrj.KDistance = 0;
                        float.TryParse(weidiPrj.strGSKDistance, out weidiPrj.KDistance);
                    }
                }
            }
            return weidiPrj;
        }

        /// <summary>
        /// Returns the trimmed text after the first '=' in a line that contains strKey anywhere,
        /// with backslashes turned into forward slashes. That '=' may even come before the key.
        /// Returns empty when the key or '=' is missing. When strPrjFilePath names an existing
        /// file, a relative value is resolved against that file's folder, and Path.Combine keeps an
        /// absolute value unchanged. Example: project dir/a.prj with value pm\x.do gives the full
        /// path of dir/pm/x.do.
        /// </summary>
        private static string getFilePath(string strLine, string strKey, string strPrjFilePath = "")
        {
            String strValue = "";
            if (strLine != null && strKey != null)
            {
                int nIndex = strLine.IndexOf(strKey);
                if (nIndex >= 0)
                {
                    int nIndex1 = strLine.IndexOf("=");
                    if (nIndex1 >= 0)
                    {
                        strValue = strLine.Substring(nIndex1 + 1).Trim();
                        strValue = strValue.Replace(@"\", @"/");
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(strValue) && !string.IsNullOrWhiteSpace(strPrjFilePath)
                && System.IO.File.Exists(strPrjFilePath))
            {
                strValue = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(strPrjFilePath), strValue));
            }
            return strValue;
        }

        /// <summary>
        /// 通过微地工程文件，计算桩号结果信息
        /// </summary>
        /// <param name="weidiPrj"></param>
        /// <returns></returns>
        public static List<Point_HintCAD> getHintCadPoints(WeiDiPrjEntity weidiPrj)
        {
            // The three files are loaded first, then stations are generated at KDistance spacing,
            // then plane coordinates, then heights, which need the first two. The caller must set
            // strPrjFilePath, because readPrjFile does not set it.
            InitPmFile(weidiPrj.strGSPmFileName);
            InitPrjFile(weidiPrj.strPrjFilePath);
            InitSqxFile(weidiPrj.strGSSqxFileName);
            CalculateStation(weidiPrj.KDistance);
            CalculatePlaneCoordinate();
            CalculateHeight();
            int nResultLen = 0;
            // GetResultLength reports how many points the last calculation produced, and the
            // buffer below is sized from it.
            GetResultLength(ref nResultLen);

            int nSize = Marshal.SizeOf(typeof(RoadPointEx));
            // The buffer holds nResultLen structs laid end to end. The native side writes into it,
            // and the loop copies each struct out before the block is freed. Element i starts i
            // times the struct size past the start, so for a struct of s bytes element 3 starts at
            // offset 3s.
            IntPtr destIntPtr = Marshal.AllocHGlobal(nSize * nResultLen);
            RoadPointEx[] arryResult = new RoadPointEx[nResultLen];
            GetResultData(destIntPtr);
            for (int i = 0; i < nResultLen; i++)
            {
                IntPtr pt = new IntPtr(destIntPtr.ToInt64() + Marshal.SizeOf(typeof(RoadPointEx)) * i);     //第i个结构体所在的内存地址
                arryResult[i] = (RoadPointEx)Marshal.PtrToStructure(pt, typeof(RoadPointEx));
            }
            Marshal.FreeHGlobal(destIntPtr);

            List<Point_HintCAD> points_Local_HintCAD = new List<Point_HintCAD>();
            for (int i = 0; i < nResultLen; i++)
            {
                Point_HintCAD point_HintCAD = new Point_HintCAD();

                point_HintCAD.Point_hint = new GSOPoint3d(arryResult[i].x, arryResult[i].y, arryResult[i].h);

                // K is a fixed byte array. It is decoded with Encoding.Default and its NUL padding
                // is removed, giving the station text that CalculateRoadHDM matches against.
                point_HintCAD.strK = System.Text.Encoding.Default.GetString(arryResult[i].K).Replace("\0", ""); ;
                point_HintCAD.dAZ = arryResult[i].Az;
                points_Local_HintCAD.Add(point_HintCAD);
            }
            // Section points are added in place to the list just built, and a missing section file
            // leaves every side list empty.
            CalculateRoadHDM(weidiPrj.strGS3drFileName, ref points_Local_HintCAD);
            return points_Local_HintCAD;
        }


        /// <summary>
        /// 通过Hintcad【【三维模型文件】】，计算左右路肩平面坐标，该地址在微地工程文件的118横断面三维数据文件处进行获取
        /// </summary>
        /// <param name="str3drFilePath"></param>
        /// <param name="arryResult"></param>
        private static void CalculateRoadHDM(string str3drFilePath, ref List<Point_HintCAD> arryResult)
        {
            if (!File.Exists(str3drFilePath))
                return;
            using (StreamReader sr = new StreamReader(str3drFilePath))
            {
                string strLine = sr.ReadLine();
                int index = 0;
                int referindex = -1;
                while ((strLine = sr.ReadLine()) != null)
                {
                    index++;
                    if (string.IsNullOrWhiteSpace(strLine)) { index = 0; }
                    else
                    {
                        // referindex is reset for each block and stays -1 when no station matches,
                        // so that block's section lines are skipped.
                        if (index == 1)
                        {
                            referindex = -1;
                            for (int i = 0; i < arryResult.Count; i++)
                            {
                                // Stations match by exact string equality with the decoded native
                                // text, and the first match wins.
                                if (arryResult[i].strK == strLine)
                                {
                                    referindex = i;
                                    break;
                                }
                            }
                        }
                        else if (index == 2 && referindex >= 0)
                        {
                            // Splitting on spaces and tabs and dropping the blanks lets columns be
                            // separated by any mix of whitespace.
                            string[] arryInfo = strLine.Split(new[] { ' ', '\t' });
                            arryInfo = arryInfo.Where(str => !string.IsNullOrWhiteSpace(str)).ToArray();
                            for (int i = 0; i < arryInfo.Length; i++)
                            {
                                arryInfo[i] = arryInfo[i].Replace("\t", "");
                            }
                            // int.Parse and double.Parse throw FormatException on malformed text,
                            // and fewer than 2n values after the count throws
                            // IndexOutOfRangeException; neither is caught here. Example: 2 -3.5
                            // 10.1 -7.0 9.8 gives two points at distances 3.5 and 7.0 with heights
                            // 10.1 and 9.8.
                            var pointnum = int.Parse(arryInfo[0]);
                            for (int i = 1; i <= pointnum * 2; i = i + 2)
                            {
                                double dOffset = double.Parse(arryInfo[i]);
                                // Only the distance is used: the sign in the file is dropped, and
                                // the side comes from which block line is being read.
                                dOffset = Math.Abs(dOffset);
                                double dheight = double.Parse(arryInfo[i + 1]);
                                double xOffset = 0; double yOffset = 0;
                                Point_HintCAD pt = arryResult[referindex];
                                double ptX = pt.Point_hint.X;
                                double ptY = pt.Point_hint.Y;
                                double k = 0;
                                //确定象限
                                if (pt.dAZ > 0 && pt.dAZ <= Math.PI / 2)
                                {
                                    k = pt.dAZ;
                                    k = Math.PI / 2 - k;
                                    xOffset = ptX + Math.Cos(k) * dOffset;
                                    yOffset = ptY - Math.Sin(k) * dOffset;
                                }
                                else if (pt.dAZ > Math.PI / 2 && pt.dAZ <= Math.PI)
                                {
                                    k = pt.dAZ;
                                    k = Math.PI - k;
                                    xOffset = ptX + Math.Sin(k) * dOffset;
                                    yOffset = ptY + Math.Cos(k) * dOffset;
                                }
                                else if (pt.dAZ > Math.PI && pt.dAZ <= Math.PI * 3 / 2)
                                {
                                    k = pt.dAZ;
                                    k = Math.PI / 2 - (k - Math.PI);
                                    xOffset = ptX - Math.Cos(k) * dOffset;
                                    yOffset = ptY + Math.Sin(k) * dOffset;
                                }
                                else if (pt.dAZ > Math.PI * 3 / 2 && pt.dAZ <= Math.PI * 2)
                                {
                                    k = pt.dAZ;
                                    k = Math.PI / 2 - (Math.PI * 2 - k);
                                    xOffset = ptX - Math.Cos(k) * dOffset;
                                    yOffset = ptY - Math.Sin(k) * dOffset;
                                }
                                arryResult[referindex].arrayHDMLeftPoint.Add(new GSOPoint3d(xOffset, yOffset, dheight));
                            }
                        }
                        else if (index == 3 && referindex >= 0)
                        {
                            string[] arryInfo = strLine.Split(new[] { ' ', '\t' });
                            arryInfo = arryInfo.Where(str => !string.IsNullOrWhiteSpace(str)).ToArray();
                            for (int i = 0; i < arryInfo.Length; i++)
                            {
                                arryInfo[i] = arryInfo[i].Replace("\t", "");
                            }
                            var pointnum = int.Parse(arryInfo[0]);
                            for (int i = 1; i <= pointnum * 2; i = i + 2)
                            {
                                double dOffset = double.Parse(arryInfo[i]);
                                dOffset = Math.Abs(dOffset);
                                double dheight = double.Parse(arryInfo[i + 1]);
                                double xOffset = 0; double yOffset = 0;
                                Point_HintCAD pt = arryResult[referindex];
                                double ptX = pt.Point_hint.X;
                                double ptY = pt.Point_hint.Y;
                                double k = 0;
                                //确定象限
                                if (pt.dAZ > 0 && pt.dAZ <= Math.PI / 2)
                                {
                                    k = pt.dAZ;
                                    k = Math.PI / 2 - k;
                                    xOffset = ptX - Math.Cos(k) * dOffset;
                                    yOffset = ptY + Math.Sin(k) * dOffset;
                                }
                                else if (pt.dAZ > Math.PI / 2 && pt.dAZ <= Math.PI)
                                {
                                    k = pt.dAZ;
                                    k = Math.PI - k;
                                    xOffset = ptX - Math.Sin(k) * dOffset;
                                    yOffset = ptY - Math.Cos(k) * dOffset;
                                }
                                else if (pt.dAZ > Math.PI && pt.dAZ <= Math.PI * 3 / 2)
                                {
                                    k = pt.dAZ;
                                    k = Math.PI / 2 - (k - Math.PI);
                                    xOffset = ptX + Math.Cos(k) * dOffset;
                                    yOffset = ptY - Math.Sin(k) * dOffset;
                                }
                                else if (pt.dAZ > Math.PI * 3 / 2 && pt.dAZ <= Math.PI * 2)
                                {
                                    k = pt.dAZ;
                                    k = Math.PI / 2 - (Math.PI * 2 - k);
                                    xOffset = ptX + Math.Cos(k) * dOffset;
                                    yOffset = ptY + Math.Sin(k) * dOffset;
                                }
                                arryResult[referindex].arrayHDMRightPoint.Add(new GSOPoint3d(xOffset, yOffset, dheight));
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 计算左右线的经纬图层信息
        /// </summary>
        /// <param name="proj4Text"></param>
        /// <param name="points_Local_HintCAD"></param>
        public static void CalculateRoadHDMLonLat(string proj4Text, ref List<Point_HintCAD> points_Local_HintCAD)
        {
            // Converts in place. A point whose projected X or Y is −1 is skipped entirely, so its
            // LonLat point and lists stay as they were. The lists are not cleared, so a second
            // call appends the converted section points again.
            for (int i = 0; i < points_Local_HintCAD.Count; i++)
            {
                Point_HintCAD point_Local_HintCAD = points_Local_HintCAD[i];
                GSOPoint3d point = point_Local_HintCAD.Point_hint;

                if (point.Y == -1 || point.X == -1)//平面线形达到最大范围
                {
                    continue;
                }

                point_Local_HintCAD.Point_hintLonLat = pointProjectedToGeodetic(point, proj4Text);

                for (int j = 0; j < point_Local_HintCAD.arrayHDMLeftPoint.Count; j++)
                {
                    GSOPoint3d pointLeft = point_Local_HintCAD.arrayHDMLeftPoint[j];
                    point_Local_HintCAD.arrayHDMLeftPointLonLat.Add(pointProjectedToGeodetic(pointLeft, proj4Text));
                }
                for (int j = 0; j < point_Local_HintCAD.arrayHDMRightPoint.Count; j++)
                {

                    GSOPoint3d pointRight = point_Local_HintCAD.arrayHDMRightPoint[j];
                    point_Local_HintCAD.arrayHDMRightPointLonLat.Add(pointProjectedToGeodetic(pointRight, proj4Text));
                }
            }
        }

        /// <summary>
        /// Swaps X and Y before the conversion, so the incoming Y is passed as the first coordinate
        /// and X as the second, while Z is kept. proj4Text is trimmed, so a null text throws
        /// NullReferenceException.
        /// </summary>
        public static GSOPoint3d pointProjectedToGeodetic(GSOPoint3d point, string proj4Text)
        {
            GSOPoint3d outputPoint;

            //HintCAD导出的proj4Text  +proj=tmerc +lat_0=0 +lon_0=119.5 +k=1 +x_0=39500 +y_0=0 +ellps=GRS80 +towgs84=0,0,0,0,0,0,0 +units=m +no_defs
            //注意WGS84也存在自己的投影系统，希望导出对应的【proj4Text】，与HintCAD导出的proj4Text一致，例如：
            //+proj=tmerc +lat_0=0 +lon_0=119.5  +k=1 +x_0=39500 +y_0=0 +ellps=WGS84 +towgs84=0,0,0,0,0,0,0 +units=m +no_defs
            GSOPoint3d inputPonit = new GSOPoint3d(point.Y, point.X, point.Z);
            GSOGeoTransform.ProjectedToGeodetic(inputPonit, proj4Text.Trim(), out outputPoint);
            return outputPoint;
        }

        /// <summary>
        /// 根据HintCAD工程文件，将信息保存到kml数据中,相关图标在Pic中进行引用
        /// </summary>
        /// <param name="points_Local_HintCAD"></param>
        public static string save2Kml(List<Point_HintCAD> points_Local_HintCAD, string strSavePath, Color lineColor, double lineWidth, double dStationDist)
        {
            GSOFeatureLayer pLayer;
            // The layer is added to the globe from strSavePath, filled, saved and then removed
            // again along with its dataset, so the saved file is the only lasting result.
            pLayer = ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.Layers.Add(strSavePath) as GSOFeatureLayer;

            GSOPoint3ds arrypoints = new GSOPoint3ds();
            for (int i = 0; i < points_Local_HintCAD.Count; i++)
            {
                GSOPoint3d point = points_Local_HintCAD[i].Point_hintLonLat;
                // Here a point is skipped when its converted X or Y is 0, while the side-line
                // loops below test the projected X and Y for −1.
                if (point.X == 0 || point.Y == 0)//平面线形达到最大范围
                {
                    continue;
                }
                arrypoints.Add(point);
            }
            GSOFeatureFolder folderMiddle = pLayer.addFolder("中线");
            // The centerline is one polyline through all kept stations in list order.
            pLayer.AddFeatureToFolder(folderMiddle, getLine(arrypoints, "中线", lineColor, lineWidth));

            string strDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The marker icon is taken from a Pic folder next to this assembly, with the path
            // built using backslash separators.
            string markImagePath = strDir + @"\Pic\Mileage.png";

            GSOFeatureFolder folderZH = pLayer.addFolder("桩号");
            for (int i = 0; i < points_Local_HintCAD.Count; i++)
            {
                Point_HintCAD point_HintCAD = points_Local_HintCAD[i];
                GSOPoint3d point = point_HintCAD.Point_hintLonLat;
                if (point.X == 0 || point.Y == 0)//平面线形达到最大范围
                {
                    continue;
                }
                GSOMarkerStyle3D styleReceiver = new GSOMarkerStyle3D();
                styleReceiver.IconPath = markImagePath;

                // Each kept station gets a marker at its converted position, labelled and named
                // with its station text. Absolute altitude mode uses the height as given.
                GSOGeoMarker gSOGeoMarker = new GSOGeoMarker();
                gSOGeoMarker.AltitudeMode = EnumAltitudeMode.Absolute;
                gSOGeoMarker.Position = points_Local_HintCAD[i].Point_hintLonLat;
                gSOGeoMarker.Text = point_HintCAD.strK;
                gSOGeoMarker.Style = styleReceiver;


                GSOFeature newFeatureSectionReceiver = new GSOFeature();
                newFeatureSectionReceiver.Geometry = gSOGeoMarker;
                newFeatureSectionReceiver.Name = gSOGeoMarker.Text;
                pLayer.AddFeatureToFolder(folderZH, newFeatureSectionReceiver);
            }

            GSOFeatureFolder folderLeft = pLayer.addFolder("左线");
            for (int i = 0; i < points_Local_HintCAD.Count; i++)
            {
                Point_HintCAD point_HintCAD = points_Local_HintCAD[i];
                if (point_HintCAD.Point_hint.X == -1 || point_HintCAD.Point_hint.Y == -1)//平面线形达到最大范围
                {
                    continue;
                }
                // Each station with section points becomes its own short polyline named by its
                // station text, so this folder holds one line per cross-section.
                if (point_HintCAD.arrayHDMLeftPointLonLat.Count == 0)
                    continue;
                GSOPoint3ds leftPoints = new GSOPoint3ds();
                for (int j = 0; j < point_HintCAD.arrayHDMLeftPointLonLat.Count; j++)
                {
                    leftPoints.Add(point_HintCAD.arrayHDMLeftPointLonLat[j]);
                }
                pLayer.AddFeatureToFolder(folderLeft, getLine(leftPoints, point_HintCAD.strK, lineColor, lineWidth));
            }

            GSOFeatureFolder folderRight = pLayer.addFolder("右线");
            for (int i = 0; i < points_Local_HintCAD.Count; i++)
            {
                Point_HintCAD point_HintCAD = points_Local_HintCAD[i];
                if (point_HintCAD.Point_hint.X == -1 || point_HintCAD.Point_hint.Y == -1)//平面线形达到最大范围
                {
                    continue;
                }
                if (point_HintCAD.arrayHDMRightPointLonLat.Count == 0)
                    continue;
                GSOPoint3ds rightPoints = new GSOPoint3ds();
                for (int j = 0; j < point_HintCAD.arrayHDMRightPointLonLat.Count; j++)
                {
                    rightPoints.Add(point_HintCAD.arrayHDMRightPointLonLat[j]);
                }
                pLayer.AddFeatureToFolder(folderRight, getLine(rightPoints, point_HintCAD.strK, lineColor, lineWidth));
            }
            // Save writes the features to strSavePath before the layer is taken off the globe.
            pLayer.Save();
            ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.Layers.RemoveLayerAndDataset(pLayer);
            return strSavePath;
        }

        /// <summary>
        /// Builds a polyline feature from one point list, using the given color and width, visible
        /// vertices, absolute altitude and the AboveTerrain line type.
        /// </summary>
        private static GSOFeature getLine(GSOPoint3ds ps, string lineName, Color lineColor, double lineWidth)
        {
            GSOSimpleLineStyle3D lineStyleSystem = new GSOSimpleLineStyle3D();
            lineStyleSystem.LineColor = lineColor;                          //线颜色
            lineStyleSystem.LineWidth = lineWidth;                          //线宽
            lineStyleSystem.VertexVisible = true;                           //是否显示顶点
            lineStyleSystem.LineType = EnumLineType.AboveTerrain;     //线型

            GSOGeoPolyline3D linePath = new GSOGeoPolyline3D();
            linePath.AltitudeMode = EnumAltitudeMode.Absolute;
            linePath.AddPart(ps);
            linePath.Style = (GSOStyle)lineStyleSystem;

            GSOFeature newFeatureSectionPath = new GSOFeature();
            newFeatureSectionPath.Name = lineName;
            newFeatureSectionPath.Geometry = linePath;
            return newFeatureSectionPath;
        }
    }
    /// <summary>
    /// Holds one computed station: its projected point, station text and azimuth from the native
    /// results, plus its left and right cross-section points in projected and in converted
    /// coordinates. The constructor creates all four lists so later steps can add to them without
    /// null checks.
    /// </summary>
    public class Point_HintCAD
    {
        public GSOPoint3d Point_hint;
        public GSOPoint3d Point_hintLonLat;
        public string strK;
        public double dAZ;
        public List<GSOPoint3d> arrayHDMLeftPoint;
        public List<GSOPoint3d> arrayHDMLeftPointLonLat;
        public List<GSOPoint3d> arrayHDMRightPoint;
        public List<GSOPoint3d> arrayHDMRightPointLonLat;
        public Point_HintCAD()
        {
            arrayHDMLeftPoint = new List<GSOPoint3d>();
            arrayHDMRightPoint = new List<GSOPoint3d>();
            arrayHDMLeftPointLonLat = new List<GSOPoint3d>();
            arrayHDMRightPointLonLat = new List<GSOPoint3d>();
        }
    }
    public class WeiDiProject
    {

    }

    /// <summary>
    /// Holds the coordinate conversion settings kept in WeiDiHelper.CoordConfigData. Each field
    /// starts with the default shown, and the seven-parameter and four-parameter sets each come in
    /// a source-to-target and a target-to-source direction.
    /// </summary>
    [Serializable]
    public class configData
    {
        public string HintCAD_Prj_FilePath = "";
        public string HintCAD_Pm_FilePath = "";
        public string HintCAD_ZDM_FilePath = "";
        public string HintCAD_3DR_FilePath = "";
        public string HintCAD_Wid_FilePath = "";
        public string KUAZHANG = "1.0";
        public string DIBIAO_TOUMING = "100";
        public string PRJ_Path = string.Empty;
        public string PRJ_Name = "";
        public string Coord_PRJ_FILE = "";
        public bool USE_Global_Setting = false;
        public double Prj_Buffer_Dis = 100;
        public bool USE_COORD_Para = false;
        public bool USE_ESRI_PRJ = false;
        public bool USE_USER_DEF = false;
        public Coord_Para_Type Para_Type = Coord_Para_Type.empty;
        public Coord_Format Source_Coord_format = Coord_Format.DU_FEN_MIAO;
        public CLS_Seven_Para SEVEN_PARA_Src2Target = new CLS_Seven_Para();
        public CLS_Seven_Para SEVEN_PARA_Target2Src = new CLS_Seven_Para();
        public CLS_Four_Para Four_PARA_Src2Target = new CLS_Four_Para();
        public CLS_Four_Para Four_PARA_Target2Src = new CLS_Four_Para();
        public string KML_PM_FilePath = "";
        public string TargetWKT = "";
        public string TargetEPSG = "";
        public string SourceTuoQIU_WKT = CLS_WKTS.WGS84_WKT_STRING;
        public string TargetTuoQIU_WKT = CLS_WKTS.CGCS2000_WKT_STRING;
        public int FenDai = 3;
        public double Central_Meridian = 0;
        public double False_Easting = 0;
        public double False_Northing = 0;
        /// <summary>
        /// The table is named Para_Coords, and no columns are defined for it here.
        /// </summary>
        public DataTable DT_PARA_COORDS = new DataTable("Para_Coords");
    }
}
