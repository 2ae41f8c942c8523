/*
 * Funnels the scene control's mouse, drag, tracking, drawing, layer and terrain events into one
 * dispatch table keyed by EventTypeEnum, so callers register callbacks instead of subscribing to
 * the control themselves. The constructor hooks each forwarded control event to a small handler
 * that calls RunFunAction with a fixed enum value. RunFunAction walks the list registered for that
 * type, stores the incoming event arguments on each EventInfo and invokes its FuncAction, dropping
 * entries flagged NeedRemove after they run. The RegisterEvent overloads build EventInfo objects,
 * append them to EventDics and may switch the globe's current action, and UnRegisterEvent takes
 * entries out again.
 */
namespace DalnoLin.Core
{
    using GeoScene.Data;
    using GeoScene.Globe;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// 目前设计的事件类型是
    /// 1、图层新增/删除
    /// 2、地球新增/删除
    /// 3、地图打开/关闭/保存/另存为/参数修改
    /// 4、图斑添加事件，在ref文件中添加一个新的图斑之后，再触发一次
    /// 5、鼠标点击地图，选中图斑/图层/地球
    /// </summary>
    public class EventManager
    {
        /// <summary>
        /// 球事件定义
        /// </summary>
        private SceneControl _sceneControl;

        /// <summary>
        /// Used only in RunFunAction, to record exceptions thrown by registered callbacks.
        /// </summary>
        private ILog logger;

        /// <summary>
        /// 事件列表
        /// </summary>
        private Dictionary<EventTypeEnum, List<EventInfo>> EventDics = new Dictionary<EventTypeEnum, List<EventInfo>>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public EventManager(SceneControl sceneControl)
        {
            // GarneVex.Instance and its LogManager are read here, so the application instance
            // must be set up before this manager is built.
            logger = GarneVex.Instance.LogManager.CreateLog(GetType());
            // Kept so RegisterEvent can later set Globe.Action on this same control.
            this._sceneControl = sceneControl;

            // WinForms raises DragEnter and DragDrop only when AllowDrop is true, so without this
            // line the two drag handlers below would never run.
            _sceneControl.AllowDrop = true;

            _sceneControl.DragEnter += new System.Windows.Forms.DragEventHandler(_sceneControl_DragEnter);
            _sceneControl.DragDrop += new DragEventHandler(_sceneControl_DragDrop);

            // Raw WinForms mouse events are forwarded too; each one, including every MouseMove,
            // costs a dictionary lookup in EventDics.
            _sceneControl.MouseUp += _sceneControl_MouseUp;
            _sceneControl.MouseDown += _sceneControl_MouseDown;
            _sceneControl.MouseDoubleClick += _sceneControl_MouseDoubleClick;
            _sceneControl.MouseClick += _sceneControl_MouseClick;
            _sceneControl.MouseMove += _sceneControl_MouseMove;
            // Completion of traced polylines, polygons and rectangles is reported through these
            // events; a callback registered with a non-default ActionType switches the globe's
            // action in RegisterEvent.
            _sceneControl.TrackPolylineEndEvent += new TrackPolylineEndEventHandler(_sceneControl_TrackPolylineEndEvent);
            _sceneControl.TrackPolygonEndEvent += new TrackPolygonEndEventHandler(_sceneControl_TrackPolygonEndEvent);

            _sceneControl.FeatureSelectedEvent += new FeatureSelectedEventHandler(_sceneControl_FeatureSelectedEvent);

            _sceneControl.AfterTerrainAddEvent += new AfterTerrainAddEventHandler(SceneControl_AfterTerrainAddEvent);
            _sceneControl.AfterLayerAddEvent += new AfterLayerAddEventHandler(SceneControl_AfterLayerAddEvent);
            // Local and network additions share one type each, TerrainAdd or LayerAdd; the network
            // handlers below re-wrap their payload so subscribers see a single argument type.
            _sceneControl.AfterNetTerrainAddEvent += new AfterNetTerrainAddEventHandler(SceneControl_AfterNetTerrainAddEvent);
            _sceneControl.AfterNetLayerAddEvent += new AfterNetLayerAddEventHandler(SceneControl_AfterNetLayerAddEvent);
            _sceneControl.AfterLayerGroupAddEvent += _sceneControl_AfterLayerGroupAddEvent;
            _sceneControl.AfterAddFeatureEvent += _sceneControl_AfterAddFeatureEvent;
            // The argument is typed as AddHandleArgs; the BeforeTerrainAddHandleArgs,
            // BeforeLayerAddHandleArgs and BeforeLayerGroupHandleArgs subclasses carry the item as
            // Data, so subscribers can test Args for them.
            _sceneControl.BeforeAddHandle += _sceneControl_BeforeAddHandle;

            // Removals are hooked only through these Before...Remove events and dispatched as
            // LayerRemove and TerrainRemove; no other removal type is raised here.
            _sceneControl.BeforeLayerRemoveEvent += new BeforeLayerRemoveEventHandler(SceneControl_BeforeLayerRemoveEvent);
            _sceneControl.BeforeTerrainRemoveEvent += new BeforeTerrainRemoveEventHandler(SceneControl_BeforeTerrainRemoveEvent);

            _sceneControl.FlyOverEvent += new FlyOverEventHandler(_sceneControl_FlyOverEvent);
            _sceneControl.DrawAddFeatureEvent += new DrawAddFeatureEventHandler(_sceneControl_DrawAddFeatureEvent);
            _sceneControl.TrackRectEndEvent += new TrackRectEndEventHandler(_sceneControl_TrackRectEndEvent);
            // Subscribed on the Globe rather than on the control itself, unlike the other events.
            _sceneControl.Globe.OutputHighPicStepped += new SteppedEventHandler(Globe_OutputHighPicStepped);
            // 添加HudControl处理
            _sceneControl.HudControlMouseDownEvent += _sceneControl_HudControlMouseDownEvent;
            _sceneControl.HudControlMouseIntoEvent += _sceneControl_HudControlMouseIntoEvent;
            _sceneControl.HudControlMouseOutEvent += _sceneControl_HudControlMouseOutEvent;
        }


        #region 方法

        #region 事件的方法
        /// <summary>
        /// Each handler in this region follows one pattern: sender is discarded and the raw event
        /// arguments go to RunFunAction with a fixed EventTypeEnum, which puts them on
        /// EventInfo.Args.
        /// </summary>
        private void _sceneControl_BeforeAddHandle(object sender, AddHandleArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.BeforeAddHandle);
        }


        private void _sceneControl_AfterAddFeatureEvent(object sender, AfterAddFeatureArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.FeatureAdd);
        }

        private void _sceneControl_AfterLayerGroupAddEvent(object sender, AfterAddLayerGroupEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.LayerGroupAdd);
        }

        private void _sceneControl_DragEnter(object sender, DragEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.DragEnter);
        }

        private void _sceneControl_DragDrop(object sender, DragEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.DragDrop);
        }

        /// <summary>
        /// 鼠标离开HudControl时判断
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件的参数</param>
        private void _sceneControl_HudControlMouseOutEvent(object sender, HudControlMouseOutEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.HudControlMouseOut);
        }
        /// <summary>
        /// 鼠标进入HudControl时判断
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件的参数</param>
        private void _sceneControl_HudControlMouseIntoEvent(object sender, HudControlMouseIntoEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.HudControlMouseInto);
        }
        /// <summary>
        /// 在地图上确定鼠标按下的位置是否正在显示的HudControl上
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件的参数</param>
        private void _sceneControl_HudControlMouseDownEvent(object sender, HudControlMouseDownEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.HudControlMouseDown);
        }

        private void Globe_OutputHighPicStepped(object sender, SteppedEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.OutputHighPicStepped);
        }

        /// <summary>
        /// Fires on every mouse movement and dispatch is synchronous, so MouseMove callbacks run
        /// inside the control's own event and delay it while they work.
        /// </summary>
        private void _sceneControl_MouseMove(object sender, MouseEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.MouseMove);
        }

        private void _sceneControl_TrackRectEndEvent(object sender, TrackRectEndEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.TrackRectEnd);
        }
        private void _sceneControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.MouseDoubleClick);
        }

        private void _sceneControl_DrawAddFeatureEvent(object sender, DrawAddFeatureEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.DrawAddFeature);
        }

        /// <summary>
        /// 左键点击的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _sceneControl_MouseClick(object sender, MouseEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.MouseClick);
        }

        private void _sceneControl_FlyOverEvent(object sender, FlyOverEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.FlyOver);
        }

        private void SceneControl_AfterNetLayerAddEvent(object sender, AfterNetLayerAddEventArgs e)
        {
            // Network layers are wrapped in a new AfterLayerAddEventArgs built from e.Layer, so
            // LayerAdd callbacks can cast Args to that one type whatever the source.
            this.RunFunAction(new AfterLayerAddEventArgs(e.Layer), EventTypeEnum.LayerAdd);
        }

        private void SceneControl_AfterNetTerrainAddEvent(object sender, AfterNetTerrainAddEventArgs e)
        {
            // Same wrapping for terrains: TerrainAdd callbacks always receive an
            // AfterTerrainAddEventArgs.
            this.RunFunAction(new AfterTerrainAddEventArgs(e.Terrain), EventTypeEnum.TerrainAdd);
        }

        private void SceneControl_AfterLayerAddEvent(object sender, AfterLayerAddEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.LayerAdd);
        }

        private void SceneControl_AfterTerrainAddEvent(object sender, AfterTerrainAddEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.TerrainAdd);
        }

        private void SceneControl_BeforeTerrainRemoveEvent(object sender, BeforeTerrainRemoveEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.TerrainRemove);
        }

        private void SceneControl_BeforeLayerRemoveEvent(object sender, BeforeLayerRemoveEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.LayerRemove);
        }

        private void _sceneControl_FeatureSelectedEvent(object sender, FeatureSelectedEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.FeatureSelected);
        }

        private void _sceneControl_TrackPolygonEndEvent(object sender, TrackPolygonEndEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.TrackPolygonEnd);
        }

        private void _sceneControl_TrackPolylineEndEvent(object sender, TrackPolylineEndEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.TrackPolylineEnd);
        }

        private void _sceneControl_MouseDown(object sender, MouseEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.MouseDown);
        }

        private void _sceneControl_MouseUp(object sender, MouseEventArgs e)
        {
            this.RunFunAction(e, EventTypeEnum.MouseUp);
        }
        #endregion


        /// <summary>
        /// 运行Fun方法
        /// </summary>
        private void RunFunAction(object args, EventTypeEnum eventType)
        {
            // Types with no registration are ignored, at the cost of only this lookup.
            if (this.EventDics.ContainsKey(eventType))
            {
                // The live list is used, not a copy, so callbacks that register or unregister
                // during dispatch change it while this loop runs.
                List<EventInfo> eventList = this.EventDics[eventType];
                // 2024-5-30 可能运行EventInfo里面的方法的时候，又会注册新的事件，导致集合被修改的问题，这里简单解决一下：
                int i = 0;
                // An index loop is used instead of foreach because callbacks may change this list
                // mid-dispatch, which would make foreach throw; Count is re-read each pass, so
                // entries appended during dispatch run in the same pass.
                while (i < eventList.Count)
                {
                    EventInfo eventInfo = eventList[i];
                    // The list is filed under eventType, so this only skips an entry whose
                    // EventType was changed after it was registered.
                    if (eventInfo.EventType == eventType)
                    {
                        // Args is overwritten on the shared EventInfo before each call, so it
                        // holds only the latest event's arguments.
                        eventInfo.Args = args;
                        try
                        {
                            // The bool returned by FuncAction is not used; a null FuncAction is
                            // skipped but still counts as a run, so a one-shot entry is removed
                            // anyway.
                            eventInfo.FuncAction?.Invoke(eventInfo);
                        }
                        catch (Exception ex)
                        {
                            // A failing callback is reported and logged, then dispatch goes on
                            // with the rest of the list, and a one-shot entry is still removed
                            // below.
                            GarneVex.Instance.MainForm.Output(ex);
                            logger.Error($"【球事件注册】，【{eventInfo.EventType}】,运行异常", ex);
                        }

                        // After a removal the next entry slides into index i, so i is not
                        // advanced; otherwise i moves on only if the entry still sits at i.
                        // Example: list [A,B,C] with B one-shot: at i=1 B runs and is removed, the
                        // list becomes [A,C], and C runs at i=1. If a callback unregistered
                        // itself, its follower is already at i and is handled the same way.
                        if (eventInfo.NeedRemove) // 2024/3/25 如果运行之后要删除这个Action，就在字典里面删除
                            eventList.Remove(eventInfo);

                        else if (i < eventList.Count && eventList[i] == eventInfo)
                            i++;
                    }
                    else
                        i++;
                }
            }
        }

        /// <summary>
        /// 注册全局单个事件类
        /// </summary>
        /// <param name="eventInfo"></param>
        public void RegisterEvent(EventInfo eventInfo)
        {
            // The entry is filed under EventType as it stands now; changing EventType later leaves
            // it in its old list.
            EventTypeEnum eventType = eventInfo.EventType;
            if (this.EventDics.ContainsKey(eventType))
            {
                List<EventInfo> eventList = this.EventDics[eventType];
                // Duplicates are not checked: adding the same EventInfo twice makes it run twice
                // per event.
                eventList.Add(eventInfo);
            }
            else
            {
                List<EventInfo> eventList = new List<EventInfo> { eventInfo };
                this.EventDics.Add(eventType, eventList);
            }
            // A non-default ActionType switches the globe's action as soon as the entry is
            // registered; the default value leaves it unchanged, and UnRegisterEvent never
            // restores it.
            if (eventInfo.ActionType != default(EnumAction3D)) _sceneControl.Globe.Action = eventInfo.ActionType;
        }

        /// <summary>
        /// 注册全局事件，执行完毕自动删除
        /// </summary>
        /// <param name="eventTypeEnum"></param>
        /// <param name="func"></param>
        /// <param name="data"></param>
        /// <param name="actionType"></param>
        public EventInfo RegisterEventAfterDelete(EventTypeEnum eventTypeEnum, Func<EventInfo, bool> func, object data, EnumAction3D actionType = default(EnumAction3D))
        {
            // Returned so the caller can unregister it before it fires; NeedRemove set to true
            // makes RunFunAction drop it after its first run, even when the callback threw.
            EventInfo eventInfo = new EventInfo { ActionType = actionType, EventType = eventTypeEnum, FuncAction = func, NeedRemove = true, Data = data };
            this.RegisterEvent(eventInfo);
            return eventInfo;
        }

        /// <summary>
        /// 注册全局事件，执行完毕自动删除
        /// </summary>
        /// <param name="eventTypeEnum"></param>
        /// <param name="func"></param>
        /// <param name="actionType"></param>
        public EventInfo RegisterEventAfterDelete(EventTypeEnum eventTypeEnum, Func<EventInfo, bool> func, EnumAction3D actionType = default(EnumAction3D))
        {
            // Same as the overload above except Data, which stays null.
            EventInfo eventInfo = new EventInfo { ActionType = actionType, EventType = eventTypeEnum, FuncAction = func, NeedRemove = true };
            this.RegisterEvent(eventInfo);
            return eventInfo;
        }

        /// <summary>
        /// 注册全局单个事件类
        /// </summary>
        public EventInfo RegisterEvent(EventTypeEnum eventTypeEnum, Func<EventInfo, bool> func, object data, EnumAction3D actionType = default(EnumAction3D))
        {
            // NeedRemove is set to false explicitly because EventInfo defaults it to true; such
            // entries stay until UnRegisterEvent removes them.
            EventInfo eventInfo = new EventInfo { ActionType = actionType, EventType = eventTypeEnum, FuncAction = func, NeedRemove = false, Data = data };
            this.RegisterEvent(eventInfo);
            return eventInfo;
        }

        /// <summary>
        /// 注册全局单个事件类
        /// </summary>
        public EventInfo RegisterEvent(EventTypeEnum eventTypeEnum, Func<EventInfo, bool> func, EnumAction3D actionType = default(EnumAction3D))
        {
            EventInfo eventInfo = new EventInfo { ActionType = actionType, EventType = eventTypeEnum, FuncAction = func, NeedRemove = false };
            this.RegisterEvent(eventInfo);
            return eventInfo;
        }

        /// <summary>
        /// 注销全局单个事件类
        /// </summary>
        /// <param name="eventInfo"></param>
        public void UnRegisterEvent(EventInfo eventInfo)
        {
            // Searches the list for the entry's current EventType; unknown types or absent entries
            // are ignored, and Remove drops only the first match, so an entry added twice keeps
            // one copy.
            EventTypeEnum eventType = eventInfo.EventType;
            if (this.EventDics.ContainsKey(eventType))
            {
                List<EventInfo> eventList = this.EventDics[eventType];
                if (eventList.Contains(eventInfo))
                {
                    eventList.Remove(eventInfo);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// One registration: the type it is filed under, an optional globe action, caller Data, the
    /// latest dispatch Args and the callback; EventManager never sets Sender.
    /// </summary>
    public class EventInfo
    {
        /// <summary>
        /// 集合类型
        /// </summary>
        public EventTypeEnum EventType { get; set; }

        /// <summary>
        /// 球的操作类型
        /// </summary>
        public EnumAction3D ActionType { get; set; }

        /// <summary>
        /// 关联数据
        /// 初衷：原本的球事件函数，第一个参数是Sender。但是实际使用中，发现Sender有时候不好取，尤其是子图层里面的图斑。当根据图斑操作的时候，Func接收到的Sender就不是图斑图层，对于这类场景，方便找的另一个变量是关联数据
        /// 比如：TracePolygonEnd，关联数据可以理解为当前进行中的操作的数据。在原始场景，如果是加油站图层右击菜单里面选择“绘制”操作，关联数据是这个图层，如果是选择“挖掘”，关联数据就是这个
        /// </summary>
        public Object Data { get; set; }

        /// <summary>
        /// 消息发送者
        /// </summary>
        public Object Sender { get; set; }

        /// <summary>
        /// 两个参数，后一个
        /// </summary>
        public Object Args { get; set; }

        /// <summary>
        /// 函数方法
        /// </summary>
        public Func<EventInfo, bool> FuncAction { get; set; }

        /// <summary>
        /// 执行之后是否为一次性
        /// </summary>
        public Boolean NeedRemove { get; set; } = true;

    }
}
