/*
 * Defines a CAD-to-tpkg job that reuses the vector-to-CAD builder and can switch its output to one
 * tpkg per layer, plus the abstract base shared by the processing jobs. The base holds a Status
 * and declares Start and Escape. It also exposes success, error and progress events that derived
 * classes raise through the On… methods. ReadMetadata is a static helper over DataProcessing.
 */
using System;
using System.IO;
using GarneVex.DataProcessingBuilder;
using CalreRix.Engine;

namespace DalnoLin.DataProcessingBuilder.Class.TxDataProcessing
{
    /// <summary>
    /// kml转tpkg可以保留层级
    /// </summary>
    public class TxCADToTpkgBuild : TxVectorToLcadBuild
    {
        /// <summary>
        /// The base constructor runs first, so builder already has source, destination and arc
        /// angle when the layer option changes its output.
        /// </summary>
        public TxCADToTpkgBuild(string srcPath, string destPath, double angle, bool layerchecked) : base(srcPath, destPath, angle)
        {
            if (layerchecked)
            {
                var srcDirectory = Path.GetDirectoryName(srcPath);
                var srcName = Path.GetFileNameWithoutExtension(srcPath);
                var destPathPath = Path.Combine(srcDirectory, srcName);

                // The layer folder sits next to the source and is named after the source file
                // without extension; an existing folder gets a 14-digit local timestamp appended
                // to the name.
                if (Directory.Exists(destPathPath))
                {
                    //重复生成需要保存为一个新文件
                    destPathPath += DateTime.Now.ToString("yyyyMMddHHmmss");
                }
                // The single output file name is cleared before per-layer output is set.
                builder.SetOutputFileName("");
                //参考总部案例图层信息到另外一个输出文件夹中，缺点就是输出暂时不能单个物体导出到指定的文件中
                builder.SetOutputFileByLayer(destPathPath, "tpkg");
            }
        }

    }


    /// <summary>
    /// Status starts as No; derived jobs update it and raise the events below.
    /// </summary>
    public abstract class TxDataProcessingBase
    {
        /// <summary>
        /// 处理类型
        /// </summary>
        public ProcessStatus Status { get; set; } = ProcessStatus.No;
        /// <summary>
        /// 开始制作
        /// </summary>
        public abstract void Start();
        /// <summary>
        /// 中断制作
        /// </summary>
        public abstract void Escape();


        #region 实现从文件处理模块传递出消息事件
        /// <summary>
        /// 转换成功　利用索引通过消息传递进度
        /// </summary>
        public event DataProcessingSucessEventHandler SuccessEventHandler;
        /// <summary>
        /// 转换成功
        /// </summary>
        /// <param name="args"></param>
        public void OnSuccess(DataProcessingSucessEventArgs args)
        {
            // Raising does nothing when no handler is subscribed.
            SuccessEventHandler?.Invoke(this, args);
        }

        /// <summary>
        /// 转换失败　利用索引通过消息传递进度
        /// </summary>
        public event DataProcessingErrorEventHandler ErrorEventHandler;
        /// <summary>
        /// 转换失败
        /// </summary>
        /// <param name="args"></param>
        public void OnError(DataProcessingErrorEventArgs args)
        {
            ErrorEventHandler?.Invoke(this, args);
        }

        /// <summary>
        /// 转换进度出现 利用索引通过消息传递进度
        /// </summary>
        public event DataProcessingBarEventHandler ProcessBarEventHandler;
        /// <summary>
        /// 转换进度信息
        /// </summary>
        /// <param name="args"></param>
        public void OnProcessBar(DataProcessingBarEventArgs args)
        {
            ProcessBarEventHandler?.Invoke(this, args);
        }

        #endregion

        /// <summary>
        /// Creates a DataProcessing instance, lets it fill metaData from the file at metadataPath
        /// and returns the center point it reports.
        /// </summary>
        public static DalnoLin.Data.Point3d ReadMetadata(ref GarneVex.DataProcessingBuilder.MetaData metaData,string metadataPath)
        {
            var dataProcessing = new GarneVex.DataProcessingBuilder.DataProcessing();
            var center = dataProcessing.ReadMetadata(ref metaData, metadataPath);

            return center;
        }
    }
}
