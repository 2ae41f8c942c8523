/*
 * Fallback handler, marked as the default, that accepts every extension in HandleManager's data
 * and model lists, sends model files to AddModel and loads everything else as a layer.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Core
{
    /// <summary>
    /// 默认可解析的数据处理 例如：Model
    /// </summary>
    [DataHandle(IsDefault = true)]
    public class DefaultDataHandle : IDataHandle
    {
        /// <summary>
        /// Taken from the main form when the instance is created, so the main form must already
        /// exist by then.
        /// </summary>
        private SceneControl _globeControl = GarneVex.Instance.MainForm.GlobeControl;

        public SceneControl GlobeControl
        {
            get
            {
                return _globeControl;
            }
            set
            {
                _globeControl = value;
            }
        }

        /// <summary>
        /// 默认全部都处理
        /// </summary>
        public string SupportDataExt
        {
            get
            {
                //默认支持的
                List<string> values = new List<string>();
                // Data extensions come first, then model extensions, joined with commas into one
                // string.
                values.AddRange(HandleManager.supportDataExt);
                values.AddRange(HandleManager.supportModelExt);
                string value = string.Join(",", values);
                return value;
            }
        }
        /// <summary>
        /// 数据完整路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 后缀
        /// </summary>
        public string Extension { get; set; }

        public DataHandLevel HandLevel => DataHandLevel.Default;

        /// <summary>
        /// 父节点
        /// </summary>
        public ITree ParentNode { get; set; }

        /// <summary>
        /// 是否要添加到工作空间中
        /// </summary>
        public bool AppendNode { get; set; }

        /// <summary>
        /// 是否要蹦着飞
        /// </summary>
        public bool FlyTo { get; set; }
        /// <summary>
        /// 添加到地球场景上
        /// </summary>
        /// <returns></returns>
        public ILayerHandle AddToGlobe(ITree parentNode, bool appendNode = true, bool flyTo = true)
        {
            // The extension is lower-cased before the lookup, so the match ignores case as long as
            // supportModelExt holds lower-case entries; model files go to AddModel, which is not
            // given appendNode, and other files load as a LayerHandle.
            string extension = System.IO.Path.GetExtension(FilePath).ToLower();
            if (HandleManager.supportModelExt.Contains(extension))
                return _globeControl.AddModel(FilePath, parentNode, flyTo);
            else
            {
                return _globeControl.AddLayerToGlobe<LayerHandle>(FilePath, appendNode, parentNode, flyTo);
            }
        }

        /// <summary>
        /// Both checks always return true, so this handler never rejects a file on its own.
        /// </summary>
        public bool Excute()
        {
            return true;
        }

        public bool IsCanDeal()
        {
            return true;
        }
    }
}
