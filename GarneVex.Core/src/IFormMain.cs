/*
 * Main-window contract that gathers the frame's parts: ribbon, backstage, context menus, layer
 * tree, dock bars, scene control, authority, workspace, progress and alert services, and config
 * handles. It also switches the window between MainFormType modes such as full screen, PPT and map
 * layout, and exposes events from ribbon setup through form closing. The asynchronous methods run
 * work off or onto the UI thread, and the output and message methods report to the user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Buried;
using GarneVex.Core.Interface.Control.Ribbon;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Scene;
using D = System.Drawing;
using GarneVex.CommonTools;

namespace GarneVex.Core
{
    #region 图形文件类型
    public interface IFormMain
    {

        event EventHandler<BeforeInitRibbonControlsEventArgs> BeforeInitRibbonControls;
        event EventHandler FormLoaded;
        event EventHandler AfterFormClosing;
        /// <summary>
        /// Uses the platform FormClosingEventArgs, whose Cancel property lets a handler keep the
        /// window open; AfterFormClosing carries no data.
        /// </summary>
        event EventHandler<FormClosingEventArgs> BeforeFormClosing;
        /// <summary>
        /// BeforeAddControl and BeforeClickControl give handlers FunctionPermitEventArgs and
        /// ClickControlEventArgs before a control is added or clicked.
        /// </summary>
        event EventHandler<FunctionPermitEventArgs> BeforeAddControl;
        event EventHandler<ClickControlEventArgs> BeforeClickControl;
        /// <summary>
        /// A plain EventHandler, so handlers read the new mode from MainFormType.
        /// </summary>
        event EventHandler MainFormTypeChanged;
        event EventHandler CoordinateInfoTextClick;

        /// <summary>
        /// 项目文档名称，最开始是项目名称
        /// </summary>
        String ApplicationDocumentCaption { get; set; }

        /// <summary>
        /// Has no setter; SetApplicationCaption takes new caption text.
        /// </summary>
        String ApplicationCaption { get; }

        IDockBarManager DockBarManager { get; }

        IRibbonControl RibbonManager { get; }

        IBackstage Backstage { get; }

        IMenuManager MenuManager { get; }

        ITxTree TreeView { get; }

        /// <summary>
        /// Same TxSceneControl type that ITxTree.GlobeControl holds.
        /// </summary>
        TxSceneControl GlobeControl { get; }
        /// <summary>
        /// 树型菜单停靠面板
        /// </summary>
        IDockbar TreeDockPanel { get; }

        /// <summary>
        /// The login and licensing service described by IAuthentication.
        /// </summary>
        IAuthentication Authority { get; }

        IWorkSpace WorkSpaceMgr { get; }

        IProgressBar ProgressBar { get; }

        IAlertMessage AlertMessage { get; }

        #region 应用于多窗体切换
        //当前主窗体类型与图标
        MainFormType MainFormType { get; set; }
        //全屏窗口窗体
        Form FormFullScreen { get; }
        #endregion



        IConfigHandle ConfigHandle { get; }
        //第三方配置文件
        List<IConfigHandle> ThirdConfigHandles { get; }

        ProxyConfigInfo ProxyInfo { get; set; }

        #region FullScreenMethods
        void HideRibbonPage();
        void ShowRibbonPage();

        /// <summary>
        /// Has no setter; the three full-screen methods below are the way in and out of that state.
        /// </summary>
        bool IsFullScreen { get; }
        /// <summary>
        /// 进入全屏前状态
        /// </summary>
        void SetFullScreenStat();
        /// <summary>
        /// 进入全屏状态
        /// </summary>
        void SetFullScreen();
        /// <summary>
        /// 退出全屏状态
        /// </summary>
        void ExitFillScreen();
        #endregion

        void SetOperationInfo(string text);

        /// <summary>
        /// flag defaults to true, so a bare call passes true.
        /// </summary>
        void ShowBackStageView(bool flag = true);

        void AddControl(IControl control, IControl parentControl);

        /// <summary>
        /// func is an optional predicate over IElement nodes and is null when omitted; its
        /// Func&lt;IElement, bool&gt; shape lets a caller accept or reject each element.
        /// </summary>
        void AddControls(IElement element, Func<IElement, bool> func = null);

        void SetProjectCaption(string caption);

        void SetApplicationCaption(string caption);

        void SetApplicationIcon(Icon image);

        #region 磁贴区

        /// <summary>
        /// Add, leave and read back the Control for the PPT area; MainFormType has a PPT value for
        /// this mode.
        /// </summary>
        void AddPPtControl(Control control);
        void ExitPPtControl();
        Control GetPPtControl();
        #endregion

        #region 图文区

        /// <summary>
        /// Same pattern for the map layout area, which MainFormType.MapLayout names.
        /// </summary>
        void AddMapLayoutControl(Control control);
        void ExitMapLayoutControl();
        Control GetMapLayoutControl();
        #endregion

		#region 异步操作

		/// <summary>
		/// 开启异步线程并加载进度条框
		/// </summary>
		/// <param name="action"></param>
		void ParallelTask(params Action[] actions);

        /// <summary>
        /// 当前线程未执行完毕，线程会等待结果执行，调用方会阻塞,相反如果是子线程更新UI信息会报错
        /// </summary>
        /// <param name="action"></param>
        void InvokeTask(Action action);
        /// <summary>
        /// 当前线程不会继续等待执行父线程，调用可以异步执行
        /// </summary>
        /// <param name="action"></param>
        IAsyncResult BeginInvokeTask(Action action);

        /// <summary>
        /// Takes the IAsyncResult that BeginInvokeTask returns, in the usual Begin/End pairing.
        /// </summary>
        void EndInvokeAction(IAsyncResult asyncResult);
        #endregion

        #region 应用于显示web网页的公用方法
        /// <summary>
        /// 信息反馈
        /// </summary>
        /// <param name="message"></param>
        /// <param name="Type"></param>
        void Output(string message, InfoType Type);

        /// <summary>
        /// Overload of Output that also takes an owner window, as IAlertMessage.AlertShow does.
        /// </summary>
        void Output(IWin32Window owner, string message, InfoType Type);

        void ShowWarningMessageBox(string v);

        /// <summary>
        /// The parameter names oK and warning are only names; any MessageBoxButtons and
        /// MessageBoxIcon values can be passed.
        /// </summary>
        void MessageBox(string text, string title, MessageBoxButtons oK, MessageBoxIcon warning);

        #endregion

        #region 进度窗口
        /// <summary>
        /// 批量功能界面
        /// </summary>
        /// <param name="path">当前form的key</param>
        /// <param name="parentNode">父节点</param>
        /// <param name="list">添加进列表的</param>
        void ShowFormBatchFunc(string path, ITxNode parentNode, List<DataExcute> list);
        #endregion

    }
    #endregion

}
