using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GeoScene.Data;
using GarneVex.CommonTools.Xml;
using DalnoLin.Core.Entity.EventArgs;
using DalnoLin.Core.WorkSpace;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.Core
{
    /// <summary>
    /// 工作空间
    /// </summary>
    public interface IWorkSpace
    {

        /// <summary>
        /// 场景控件
        /// </summary>
        SceneControl SceneControl { get; set; }

        /// <summary>
        /// 工作空间状态
        /// </summary>
        WorKSpaceStatus WorKSpaceStatus { get; set; }

        /// <summary>
        /// 系统处务总数
        /// <para>提供给系统消息释放，显示</para>
        /// </summary>
        int SystemTaskNum { get; set; }

        /// <summary>
        /// Project currently open. HistoryProjects and GetHistoryProjects list the recently opened
        /// ones.
        /// </summary>
        ProjectInfo CurrentProjectInfo { get; set; }

        /// <summary>
        /// Caption text for the favorites and root layer entries.
        /// </summary>
        string FavoritesCaption { get; set; }

        string RootLayerCaption { get; set; }

        /// <summary>
        /// 打开的项目
        /// </summary>
        List<ProjectInfo> HistoryProjects { get; }

        /// <summary>
        /// 项目设置
        /// </summary>
        ProjectSetting ProjectSettingConfig { get; }

        /// <summary>
        /// 图层信息
        /// </summary>
        GlobeLayers GlobeLayersConfig { get; }

        /// <summary>
        /// 设置信息
        /// </summary>
        BaseSetting BaseSettingConfig { get; }

        /// <summary>
        /// 应用程序配置
        /// </summary>
        GlobeWorkSpace WorkSpaceConfig { get; }

        /// <summary>
        /// 应用程序配置
        /// </summary>
        XmlConfigNode ToolSettingNode { get; }

        /// <summary>
        /// 应用程序配置
        /// </summary>
        XmlNodeMgr ToolSettingMgr { get; }

        /// <summary>
        /// 当前地图的投影信息
        /// </summary>
        CoordinateInfo CurrentCoordinateInfo { get; set; }

        /// <summary>
        /// 应用程序配置
        /// </summary>
        XmlConfigNodeMgr ProjectMgr { get; }

        /// <summary>
        /// 当前工作空间真实路径
        /// </summary>
        string RealWorkPath { get; set; }

        /// <summary>
        /// 预览路径[背景模式下]
        /// </summary>
        string PreviewWorkPath { get; set; }

        /// <summary>
        /// 当前工作空间路径
        /// </summary>
        string WorkPath { get; }

        /// <summary>
        /// 同步打开工程历史
        /// </summary>
        void SyncHistory();

        /// <summary>
        /// 删除历史工程面板
        /// </summary>
        /// <param name="path"></param>
        void DeleteHistory(string path);

        /// <summary>
        /// 是否可以打开
        /// </summary>
        /// <param name="url"></param>
        bool CanOpen(string url);

        /// <summary>
        /// 界面关闭时是否需要保存
        /// </summary>
        bool GetNeedSave();

        /// <summary>
        /// Property form beside GetNeedSave, which decides whether saving is needed when the window
        /// closes.
        /// </summary>
        bool NeedSave { get; }

        /// <summary>
        /// T appears in no parameter, so it cannot be inferred and must be written at the call
        /// site.
        /// </summary>
        void RegisterConfig<T>(string key, Action<XmlConfigNode> action);

        #region 工程操作

        /// <summary>
        /// 新建工程
        /// </summary>
        /// <param name="url"></param>
        void Create(string url);

        /// <summary>
        /// 创建缓存
        /// </summary>
        void CreateCache();

        /// <summary>
        /// 打开工程
        /// </summary>
        /// <param name="url"></param>
        bool Open(string url);

        /// <summary>
        /// 保存工程
        /// </summary> 
        void Save();

        /// <summary>
        /// Saves to the given path. The save events pass WorkSpaceEventArgs with old and new paths
        /// and IsSaveAs, so handlers can tell this case apart.
        /// </summary>
        void Save(string url);

        /// <summary>
        /// 关闭工程
        /// </summary>
        void CloseWorkSpace();

        /// <summary>
        /// Sets WorKSpaceStatus to Edit; status changes are reported by WorKSpaceStatusChanged.
        /// </summary>
        void SetWorKSpaceStatusEdit();
        #endregion

        #region 数据和工程操作

        /// <summary>
        /// 重置
        /// </summary>
        void Reset();
        #endregion

        /// <summary>
        /// 返回最近打开的工作空间
        /// </summary>
        List<ProjectInfo> GetHistoryProjects();

        /// <summary>
        /// 打开工程前发生
        /// </summary>
        event EventHandler BeforeOpenProject;

        /// <summary>
        /// 打开工程后发生
        /// </summary>
        event EventHandler AfterOpenProject;

        /// <summary>
        /// Separate from AfterOpenProject, and tied to the point where project data has loaded.
        /// </summary>
        event EventHandler AfterOpenProjectDataLoaded;

        /// <summary>
        /// 保存工程前发生
        /// </summary>
        event WorkSpaceEventHandler BeforeSaveProject;

        /// <summary>
        /// 保存工程后发生
        /// </summary>
        event WorkSpaceEventHandler AfterSaveProject;

        /// <summary>
        /// Close has plain before and after events. The save events use WorkSpaceEventHandler
        /// instead, to pass old and new paths.
        /// </summary>
        event EventHandler BeforeCloseProject;

        event EventHandler AfterCloseProject;

        /// <summary>
        /// 状态发生改变
        /// </summary>
        event EventHandler WorKSpaceStatusChanged;
    }
}
