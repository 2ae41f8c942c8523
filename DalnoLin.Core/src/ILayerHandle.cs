using GeoScene.Data;
using System.Collections.Generic;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.Core
{
    /// <summary>
    /// Ties one globe data item to its tree node; DataType tells which GlobeDataType it is.
    /// AddGroup and AddFeature each return a handle for the child they add. Init(appendNode)
    /// decides whether the item is added to GlobeXDocument.
    /// </summary>
    public interface ILayerHandle
    {
        /// <summary>
        /// 图层对象
        /// </summary>
        GlobeLayer XmlData { get; set; }

        /// <summary>
        /// 图层名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 图层标题
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// 图层图片
        /// </summary>
        string ImageKey { get; }

        /// <summary>
        /// 数据对象
        /// </summary>
        object Data { get; }

        /// <summary>
        /// 图层树对象类型
        /// </summary> 
        GlobeDataType DataType { get; }

        /// <summary>
        /// 图层初始化
        /// </summary>
        /// <param name="appendNode">是否添加到GlobeXDocument中</param>
        void Init(bool appendNode);

        /// <summary>
        /// 图层树节点
        /// </summary>
        ITreeNode TreeListNode { get; }

        /// <summary>
        /// Read-only here, unlike IDataHandle.GlobeControl.
        /// </summary>
        SceneControl GlobeControl { get; }

        /// <summary>
        /// 节点菜单
        /// </summary>
        List<string> MenuKey { get; set; }

        /// <summary>
        /// 悬浮工具栏
        /// </summary>
        string FloatMenuKey { get; set; }

        /// <summary>
        /// MenuKey, FloatMenuKey and TableGroupKey are string keys, so a mismatch with the
        /// configured keys shows up only at run time.
        /// </summary>
        string TableGroupKey { get; set; }

        /// <summary>
        /// 数据在globe中的序号
        /// </summary>
        int GlobeIndex { get; }

        /// <summary>
        /// 图层初始化
        /// </summary>
        void InitTreeNode();

        /// <summary>
        /// 图层初始化
        /// </summary>
        void UpdateXmlData();

        /// <summary>
        /// 图层定位
        /// </summary>
        void FlyTo();

        /// <summary>
        /// 移除图层
        /// </summary>
        void Remove();

        /// <summary>
        /// 添加图层组
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="visible"></param>
        ILayerHandle AddGroup(string caption, bool visible = true);

        /// <summary>
        /// 添加要素
        /// </summary>
        /// <param name="feature"></param>
        ILayerHandle AddFeature(GSOFeature feature);

        /// <summary>
        /// 获取是否可拖拽
        /// </summary> 
        /// <param name="layerHandle"></param> 
        bool GetCanDragEnable(ILayerHandle layerHandle);

        /// <summary>
        /// 获取最后节点
        /// </summary>
        ILayerHandle GetLastLayerHandle(GlobeDataType globeDataType);

        void RefreshTreeNode();

        /// <summary>
        /// 粘贴节点
        /// </summary>
        /// <param name="node"></param>
        ITreeNode Paste(ITreeNode node);

        /// <summary>
        /// 是否可剪切
        /// </summary>
        /// <param name="layerHandle"></param>
        bool GetCanPasteCut(ILayerHandle layerHandle);

        /// <summary>
        /// 是否可复制
        /// </summary>
        /// <param name="layerHandle"></param>
        bool GetCanPasteCutCopy(ILayerHandle layerHandle);

        /// <summary>
        /// 保存图层
        /// </summary>
        void SaveLayer();

        void RefreshFocusToolMenu();

        /// <summary>
        /// 绑定相关处理类
        /// </summary>
        void BindLayerHandle(ILayerHandle handle);
    }
}
