using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GeoScene.Data;
using DalnoLin.Core.Entity.EventArgs;
using DalnoLin.Core.Interface;
using DalnoLin.Core.Interface.Control.Ribbon;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.Core
{
    /// <summary>
    /// Main window contract handed to plugins. BeforeAddControl and BeforeClickControl pass a form
    /// ID; each handler must fetch that form's permission object before using it, or permissions
    /// mix across forms. ConfigHandle is null until the main form has finished loading.
    /// </summary>
    public interface IFormMain
    {
        /// <summary>
        /// Ribbon加载完成前执行
        /// </summary>
        event EventHandler<BeforeInitRibbonControlsEventArgs> BeforeInitRibbonControls;

        /// <summary>
        /// 界面加载完成后会调用
        /// </summary>
        event EventHandler FormLoaded;

        /// <summary>
        /// 主界面关闭后调用
        /// </summary>
        event EventHandler AfterFormClosing;

        /// <summary>
        /// 主界面关闭前调用
        /// </summary>
        event EventHandler<FormClosingEventArgs> BeforeFormClosing;

        /// <summary>
        /// 每一个界面控制添加，如菜单，内部处理权限控制
        /// <para>考虑到多界面权限不同，也做了传相关ID，进来此方法必须先获取相关权限对象再使用，避免权限错乱</para>
        /// </summary>
        event EventHandler<FunctionPermitEventArgs> BeforeAddControl;

        /// <summary>
        /// 每一个界面的点击控件控制，如菜单，内部处理权限控制
        /// <para>考虑到多界面权限不同，也做了传相关ID，进来此方法必须先获取相关权限对象再使用，避免权限错乱</para>
        /// </summary>
        event EventHandler<ClickControlEventArgs> BeforeClickControl;

        /// <summary>
        /// 主控界面类型改变后执行此方法
        /// </summary>
        event EventHandler MainFormTypeChanged;

        /// <summary>
        /// 文档标题
        /// </summary>
        string ApplicationDocumentCaption { get; }

        /// <summary>
        /// 标题
        /// </summary> 
        string ApplicationCaption { get; }

        /// <summary>
        /// 是否为调试状态
        /// </summary>
        bool IsDebugger { get; }

        /// <summary>
        /// 停靠管理
        /// </summary> 
        IDockBarManager DockBarManager { get; }

        /// <summary>
        /// Ribbon管理
        /// </summary>
        IRibbonControl RibbonManager { get; }

        /// <summary>
        /// Backstage管理
        /// </summary>
        IBackstage Backstage { get; }

        /// <summary>
        /// 菜单管理
        /// </summary>
        IMenuManager MenuManager { get; }

        /// <summary>
        /// 项目窗视图
        /// </summary>
        ITreeList TreeView { get; }

        /// <summary>
        /// 双屏时项目树视图
        /// </summary>
        ITreeList DoubleTreeView { get; }

        /// <summary>
        /// 双屏时项目树视图
        /// </summary>
        IDockbar DoubleTreeDockPanel { get; }


        /// <summary>
        /// 快捷条界面对象
        /// </summary>
        IHudQuickBar ToolButton { get; }

        /// <summary>
        /// 背景模式下主控件
        /// </summary>
        SceneControl GlobeControl { get; }

        /// <summary>
        /// 双屏时从地球视图
        /// </summary>
        SceneControl DoubleGlobeControl { get; }

        /// <summary>
        /// 项目树
        /// </summary>
        IDockbar TreeDockPanel { get; }

        /// <summary>
        /// 系统消息展示
        /// </summary>
        IAlertMessage AlertMessage { get; }

        /// <summary>
        /// 地球界面
        /// </summary>
        IPanelControl GlobeDockPanel { get; }

        /// <summary>
        /// 工作空间管理器
        /// </summary>
        IWorkSpace WorkSpaceMgr { get; }

        /// <summary>
        /// 进度条
        /// </summary>
        IProgressBar ProgressBar { get; }

        /// <summary>
        /// 权限管理
        /// </summary>
        IAuthentication Authority { get; }

        /// <summary>
        /// Form used for full-screen display; see SetFullScreen and ExitFillScreen.
        /// </summary>
        Form FormFullScreen { get; }

        /// <summary>
        /// 配置文件
        /// <para>在FormMain界面所有加载以后获取，加载之前为空</para>
        /// </summary>
        IConfigHandle ConfigHandle { get; }
        
        /// <summary>
        /// Configuration handles kept in addition to ConfigHandle.
        /// </summary>
        List<IConfigHandle> ThirdConfigHandles { get;}

        /// <summary>
        /// 添加三维PPT控件
        /// </summary>
        /// <param name="control"></param>
        void AddPPtControl(Control control);

        /// <summary>
        /// 退出三维PPT
        /// </summary>
        void ExitPPtControl();

        /// <summary>
        /// 获取当前ppt控件
        /// </summary>  
        Control GetPPtControl();

        /// <summary>
        /// 主框架类型
        /// </summary>
        MainFormType MainFormType { get; set; }
        
        /// <summary>
        /// 隐藏Ribbon主页卡
        /// </summary>
        void HideRibbonPage();

        /// <summary>
        /// 显示Ribbon主页卡
        /// </summary>
        void ShowRibbonPage();

        /// <summary>
        /// 老的背景模式允许过老功能，会导致单屏模式下SceneControl控件崩溃.增加此属性确保CEF功能只初始化一次
        /// </summary>
        bool IsInitCef { get; set; }

        /// <summary>
        /// 是否全屏
        /// </summary>
        bool IsFullScreen { get; }

        void SetFullScreenStat();

        /// <summary>
        /// 显示全屏
        /// </summary>
        void SetFullScreen();

        /// <summary>
        /// 退出全屏
        /// </summary>
        void ExitFillScreen();

        /// <summary>
        /// 全屏后双屏展示
        /// </summary>
        void SetDoubleScreen();

        /// <summary>
        /// 退出多屏展示
        /// </summary>
        void OutDoubleScreen();

        /// <summary>
        /// 设置操作信息
        /// </summary>
        /// <param name="text"></param>
        void SetOperationInfo(string text);

        /// <summary>
        /// 控制Backstage界面打开
        /// </summary>
        void ShowBackStageView(bool flag = true);

        /// <summary>
        /// 添加控件
        /// </summary>
        void AddControl(IControl control, IControl parentControl);

        /// <summary>
        /// 批量添加控件
        /// </summary>
        void AddControls(IElement element, Func<IElement, bool> func = null);

        /// <summary>
        /// 根据Key初始化TabControl
        /// </summary>
        /// <param name="tabKey"></param>
        IControl InitTabControl(string tabKey);

        /// <summary>
        /// 设置工程标题
        /// </summary>
        /// <param name="caption"></param>
        void SetProjectCaption(string caption);

        /// <summary>
        /// Sets the application caption. SetProjectCaption sets the project caption separately.
        /// </summary>
        void SetApplicationCaption(string caption);

        /// <summary>
        /// 设置Icon
        /// </summary>
        /// <param name="image"></param>
        void SetApplicationIcon(System.Drawing.Icon image);

        /// <summary>
        /// 并行任务
        /// </summary>
        /// <param name="actions"></param>
        void ParallelTask(params Action[] actions);

        void InvokeTask(Action action);

        void BeginInvoleTask(Action action);

        /// <summary>
        /// 在应用程序主界面提示信息
        /// </summary>
        /// <param name="message">信息</param>
        void Output(string message);

        /// <summary>
        /// 在应用程序主界面提示信息
        /// </summary>
        /// <param name="message">信息</param>
        /// <param name="Type">信息类型</param>
        void Output(string message, InfoType Type);

        /// <summary>
        /// 在应用程序主界面提示信息
        /// </summary>
        /// <param name="message">信息</param>
        /// <param name="Type">信息类型</param>
        void Output(IWin32Window owner, string message, InfoType Type);

        /// <summary>
        /// Output accepts a message alone, a message with an InfoType, an owner window with a
        /// message and InfoType, or an exception.
        /// </summary>
        void Output(Exception ex);

        void ResetAction();

        /// <summary>
        /// 弹出提示框
        /// </summary>
        /// <param name="message"></param>
        void ShowWarningMessageBox(string message);

        /// <summary>
        /// Accepts any MessageBoxButtons and MessageBoxIcon value; the parameter names oK and
        /// warning do not restrict them.
        /// </summary>
        void MessageBox(string text, string title, MessageBoxButtons oK, MessageBoxIcon warning);

        /// <summary>
        /// BindClick accepts either a configuration element or an existing control.
        /// </summary>
        void BindClick(IElement item);
                        
        void BindClick(IControl item);
    }
}
