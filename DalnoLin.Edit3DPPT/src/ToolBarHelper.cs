/*
 * Builds a floating HUD tool bar over the 3D globe and runs a command for each of its buttons:
 * page back and forward, exit, hide or show the page overlay, fly around the center, browse mode,
 * measuring and terrain analysis tools, BIM property lookup and a fly route list. The bar is one
 * static group control, built on the first setVisible call, and that same build hooks the globe's
 * HUD mouse into, out and up events. Hover events set and clear a label chosen by button Name.
 * Clicks are dispatched by Name in two switch handlers: one on the globe's mouse-up event and one
 * on each button's own click event. These handlers run named actions through GarneVex, inject page
 * keys, or flip shared static state such as the BIM flag.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Edit3DPPT;
using DalnoLin.Frame.Entity;
using DalnoLin.Frame.Entity.Control.HudQuickBar;

namespace DalnoLin.Edit3DPPT
{
    /// <summary>
    /// All members are static, so the bar, the BIM flag and the hooked handlers are shared by every
    /// caller in the process and are never rebuilt once created.
    /// </summary>
    public class ToolBarHelper
    {
        /// <summary>
        /// Win32 keybd_event injects a synthetic keyboard event into the system input stream; it
        /// returns nothing, so a failed injection cannot be seen from here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        public static extern void keybd_event(
  byte bVk,    //虚拟键值
  byte bScan,// 一般为0
  int dwFlags,  //这里是整数类型  0 为按下，2为释放
  int dwExtraInfo  //这里是整数类型 一般情况下设成为 0
                );
        #region 构造3D工具条
        /// <summary>
        /// This flag tracks whether BIM property lookup is on. Each click on the BIMProperties
        /// button flips it.
        /// </summary>
        public static bool isOpenBIMProperties = false;

        /// <summary>
        /// Shows or hides the whole bar, then reapplies the fly route rule to the FlyLine button so
        /// that this button can stay hidden while the rest of the bar is shown.
        /// </summary>
        public static void setVisible(bool visible)
        {
            // The bar is built on first use, so the first call to setVisible also hooks the globe
            // mouse events; later calls only change visibility.
            if (globeQuickBar == null)
            {
                // initToolBar runs only while the group is null, and it assigns the group on its
                // first line, so the event handlers it adds are attached once per process.
                initToolBar();
            }
            // The group's visibility is set first and the FlyLine button is adjusted afterwards,
            // so the button's final state always comes from the check below.
            globeQuickBar.setVisible(visible);
            // The cast inside the lambda runs on every child, so every child added to
            // globeQuickBar must be a _HudButtonControl or this query throws.
            _HudButtonControl hudButtonControl = globeQuickBar?.childControls.Where(a => ((_HudButtonControl)a).Name.Equals("FlyLine")).FirstOrDefault() as _HudButtonControl;
            // FirstOrDefault returns null when no child is named FlyLine, and the as cast also
            // gives null for another type; either way the fly route check is skipped.
            if (hudButtonControl != null)
            {
                // The fly route button is shown only when this action returns true; a null result
                // or false keeps it hidden even when the bar itself is shown.
                var flyLineCount = GarneVex.Instance.RunAction(null, "DalnoLin.BasePlugin.CtrlActions.OnCheckPPTPlayFlyLineCountCtrlAction", "");
                // The result is unboxed with a (bool) cast, so the action must return a bool or
                // null; any other non-null type throws here, and setVisible has no catch.
                if (flyLineCount != null && (bool)flyLineCount)
                {
                    // When the check passes, the button follows the bar: setVisible(false) hides
                    // it and setVisible(true) shows it.
                    hudButtonControl.Visible = visible;
                }
                else
                {
                    hudButtonControl.Visible = false;
                }
            }
        }

        /// <summary>
        /// Null means the bar has not been built yet; setVisible uses this as its build-once
        /// marker, and every addItem method depends on it being set first.
        /// </summary>
        private static _HudGroupControl globeQuickBar { get; set; }
        /// <summary>
        /// Builds every button and then hooks the globe's HUD mouse events. Indexes 2 and 12 are
        /// skipped, which leaves gaps in the bottom row. Exit takes no index because it has its own
        /// corner.
        /// </summary>
        private static void initToolBar()
        {
            // The group is created and bound to the main form's globe control before any button is
            // added, so each addChildItem call has a group that already has its globe.
            globeQuickBar = new _HudGroupControl();
            globeQuickBar.GlobeControl = GarneVex.Instance.MainForm.GlobeControl;
            // Exit is added first and is the only button placed at the top right.
            addItemExitPPT();
            // Bottom-row x offsets come from 170 + 37 * index: index 0 is at 170 px, index 1 at
            // 207 px, and index 3 at 281 px after the gap at index 2.
            addItemPrePPT(0);
            addItemNextPPT(1);
            addItemActionNull(3);
            addCheckBIMProperties(4);
            addItemMeasureSpaceDistance(5);
            addItemMeasureSpaceArea(6);
            addItemMeasureSpaceHeight(7);
            addItemMeasureHVS(8);

            // Index 9 starts at 170 + 37 * 9 = 503 px; the row then steps 37 px per slot up to 577
            // px at index 11.
            addItemAnalysisContourRendering(9);
            addItemAnalysisSlopeRendering(10);
            addItemMeasureClear(11);
            // Index 13 lands at 170 + 37 * 13 = 651 px. The gap at 12 sits between Clear at 577 px
            // and this button.
            addItemFlylineList(13);
            addItemFlyAround(14);
            // Index 15 is the last slot, at 170 + 37 * 15 = 725 px. Right after it, the three
            // globe HUD handlers are attached; the mouse-up event is bound to the method named for
            // mouse down.
            addItemVisiblePPT(15);
            ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).HudControlMouseUpEvent += GlobeControl_HudControlMouseDownEvent; ;
            ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).HudControlMouseIntoEvent += GlobeControl_HudControlMouseIntoEvent;
            ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).HudControlMouseOutEvent += GlobeControl_HudControlMouseOutEvent;
        }

        /// <summary>
        /// Handles the pointer leaving a HUD control. Controls that are not GSOHudButton are
        /// ignored.
        /// </summary>
        private static void GlobeControl_HudControlMouseOutEvent(object sender, HudControlMouseOutEventArgs e)
        {
            // A null control returns early before the type test, so neither a missing control nor
            // another control type changes any text.
            if (e.HudControl == null)
            {
                return;
            }
            GSOHudButton hudbutton = e.HudControl as GSOHudButton;
            if (hudbutton == null)
            {
                return;
            }
            // Clearing the text on mouse out means a button shows its label only while the pointer
            // is over it.
            hudbutton.Text = "";
        }

        /// <summary>
        /// Sets the hover label text and its position from the button Name. Controls that are not
        /// GSOHudButton are ignored, and names not listed here keep their current text.
        /// </summary>
        private static void GlobeControl_HudControlMouseIntoEvent(object sender, HudControlMouseIntoEventArgs e)
        {
            // The same two guards as the mouse-out handler, so only GSOHudButton controls get a
            // hover label.
            if (e.HudControl == null)
            {
                return;
            }
            GSOHudButton hudbutton = e.HudControl as GSOHudButton;
            if (hudbutton == null)
            {
                return;
            }
            // The scale is truncated to an int, so a 1.5 scale gives 1 and the offset stays at
            // -25.
            int scale = (int)WinFormCommonHelper.GetComputerScreenScale();
            // Top alignment and the scaled offset are applied to every button before the switch,
            // so only the Exit case has to override them.
            hudbutton.TextAlign = EnumAlign.Top;
            // The label sits above the button, and the offset scales with the screen scale: at
            // scale 2 it is -50 rather than -25.
            hudbutton.TextOffset = new GSOPoint2d(0, -25 * scale);
           
            // Each case string must equal a Name set in an addItem method; a name with no case
            // here still gets the alignment and offset above but keeps whatever text it had.
            switch (hudbutton.Name)
            {
                case "PPT_Preview":
                    hudbutton.Text = "上一页";
                    break;
                case "PPT_Next":
                    hudbutton.Text = "下一页";

                    break;
                case "PPT_Exit":
                    // Exit is anchored at the top right of the globe, so its label goes below the
                    // button instead of above it.
                    hudbutton.TextAlign = EnumAlign.Bottom;
                    // The offset is the same -25 * scale value as the default; only the alignment
                    // flips, so at scale 2 the Exit label uses (0, -50) below the button.
                    hudbutton.TextOffset = new GSOPoint2d(0, -25 * scale);
                    hudbutton.Text = "退出";

                    break;
                case "PPT_Visible":
                    hudbutton.Text = "隐藏页面要素";

                    break;
                case "PPT_FlyAround":
                    hudbutton.Text = "绕中心点旋转";

                    break;
                case "PPT_ActionNull":
                    hudbutton.Text = "浏览模式";
                    break;
                case "PPT_MeasureSpaceDistance":
                    hudbutton.Text = "距离测量";

                    break;
                case "PPT_MeasureSpaceArea":
                    hudbutton.Text = "面积测量";
                    break;
                case "PPT_MeasureSpaceHeight":
                    hudbutton.Text = "高度测量";

                    break;
                case "PPT_MeasureHVS":

                    hudbutton.Text = "三角测量";
                    break;
                case "PPT_AnalysisContourRendering":
                    hudbutton.Text = "实时等高线";

                    break;
                case "PPT_AnalysisSlopeRendering":
                    hudbutton.Text = "坡度分析";

                    break;
                case "PPT_MeasureClear":
                    hudbutton.Text = "清除测量";

                    break;
                // BIMProperties and FlyLine have no PPT_ prefix, unlike the other names, so their
                // case strings must be matched exactly as they are written in their addItem
                // methods.
                case "BIMProperties":
                    hudbutton.Text = "BIM属性查看";
                    break;
                case "FlyLine":
                    hudbutton.Text = "漫游路径";
                    break;
            }
        }

        /// <summary>
        /// Bound to the globe's mouse-up event for every HUD control. Buttons are told apart only
        /// by Name, so these case strings must match the Name values set in the addItem methods.
        /// </summary>
        private static void GlobeControl_HudControlMouseDownEvent(object sender, HudControlMouseUpEventArgs e)
        {
            try
            {
                // Everything that follows sits inside the try, so an exception from any action,
                // cast or key call is logged rather than passed to the globe's event source.
                switch (e.HudControl.Name)
                {
                    case "PPT_Preview":
                        // Win32 virtual key 33 is Page Up and flag 0x0002 is KEYEVENTF_KEYUP, so
                        // only a key-up event is injected here; the slide view reacts to it as a
                        // page change.
                        keybd_event(33, 0, 0x0002, 0);
                        break;
                    case "PPT_Next":
                        // Virtual key 34 is Page Down, sent the same way as a key-up event only.
                        keybd_event(34, 0, 0x0002, 0);
                        break;
                    // Exit builds the exit action and runs it with a null argument; the info log
                    // is written only after Run returns, so a throwing exit leaves only the error
                    // log from the catch.
                    case "PPT_Exit":
                        //修改成集成直接调用
                        OnExitPPTPlayFullScreenCtrlAction OnExitJoinPlayFullScreenCtrlAction = new OnExitPPTPlayFullScreenCtrlAction();
                        OnExitJoinPlayFullScreenCtrlAction.Run(null);
                        GarneVex.Instance.LogManager.Logger.Info("退出PPT播放");
                        break;
                    case "PPT_Visible":
                        // Each click toggles the page overlay between shown and hidden.
                        PPTWebViewHelper.setVisible(!PPTWebViewHelper.getVisible());
                        break;
                    case "PPT_FlyAround":
                        ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.FlyAroundCenter();
                        break;
                    case "PPT_ActionNull":
                        // Browse mode clears the current key and mouse action rather than starting
                        // a new one.
                        MouseActionType.ActionType.ClearKeyAndAction();
                        break;
                    case "PPT_MeasureSpaceDistance":
                        // Each measuring or analysis button passes a fixed action name and a null
                        // first argument to RunLockAction; these case-to-action pairs exist only
                        // in this switch and the per-button one.
                        GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnSpaceMeasureDistanceCtrlAction");
                        break;
                    case "PPT_MeasureSpaceArea":
                        GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnSpaceAreaMeasureCtrlAction");
                        break;
                    case "PPT_MeasureSpaceHeight":
                        GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnMeasureHeightDistanceCtrlAction");
                        break;
                    case "PPT_MeasureHVS":
                        GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnHVSMeasureCtrlAction");
                        break;
                    // Two names here, for profile line and dig-fill polygon, have cases in both
                    // click handlers but no hover label.
                    case "PPT_AnalysisProfileDrawLine":
                        GarneVex.Instance.RunLockAction(null, "AnalysisDigFillDrawLine");
                        break;
                    case "PPT_AnalysisDigFillDrawPolygon":
                        GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnDigFillPolygonCtrlAction");
                        break;
                    case "PPT_AnalysisContourRendering":
                        GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnOpenContourLineCtrlAction");
                        break;
                    case "PPT_AnalysisSlopeRendering":
                        GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnSlopeAnalysisCtrlAction");

                        break;
                    case "PPT_MeasureClear":
                        GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnClearMeasureCtrlAction");
                        break;
                    case "BIMProperties":
                        // The flag changes only after the action call returns; if the action
                        // throws, the catch below leaves the flag as it was.
                        if (isOpenBIMProperties)
                        {
                            GarneVex.Instance.RunLockAction(null, "DalnoLin.Feature.CtrlActions.OnExitBIMModelPropertiesCtrlAction");
                            isOpenBIMProperties = false;
                        }
                        else
                        {
                            GarneVex.Instance.RunLockAction(null, "DalnoLin.Feature.CtrlActions.OnCheckBIMModelPropertiesCtrlAction");
                            isOpenBIMProperties = true;
                        }
                        break;
                    case "FlyLine":
                        // Fly route is started with the same RunLockAction call as the tools, so a
                        // failure here is also logged under the button name by the catch below.
                        GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnPPTPlayFlyLineCtrlAction");
                        break;
                }
            }
            catch (Exception ex)
            {
                // The button name is logged with the error so a failing action can be traced to
                // the button that started it.
                GarneVex.Instance.LogManager.Logger.Error(e.HudControl.Name + " " + ex?.ToString());

            }
        }
        #region addItem

        /// <summary>
        /// Image paths are resolved next to the running assembly, under 3DPPT/tool.
        /// </summary>
        private static string imageRootPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Buttons along the bottom are placed from the left edge at startX + 37 * index, 30 px up.
        /// For example, index 5 gives 170 + 185 = 355 px.
        /// </summary>
        private static int startX = 170;
        /// <summary>
        /// Every addItem method follows this pattern: it resolves an image under the assembly
        /// folder, sets the Name the handlers match on, places the button with the startX rule at
        /// 30 px from the bottom, wires the per-button click handler and adds it to globeQuickBar,
        /// which must already exist. Index 0 gives x = 170 px.
        /// </summary>
        private static void addItemPrePPT(int index)
        {
            // Path.Combine only joins strings, so a missing image file is not detected here.
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/上一页.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_Preview",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "上一页",
                Visible = true
            };
            // The handler is attached once per button because initToolBar runs only once; a second
            // build would attach it again to the new buttons.
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// This is the per-button click handler, attached to each button when it is built. Like the
        /// globe-level handler, it dispatches on Name.
        /// </summary>
        private static void HudButton_ItemMouseClick(object sender, DalnoLin.Core.ControlClickArgs e)
        { 
            // The sender must be a _HudButtonControl: for anything else the as cast gives null and
            // reading Name throws, and this method has no try/catch.
            switch ((sender as _HudButtonControl).Name)
            {
                case "PPT_Preview":
                    // SendKeys.Send delivers a full press and release to the window that has
                    // focus, unlike the key-up-only keybd_event call in the globe-level handler.
                    SendKeys.Send("{PgUp}");
                    break;
                case "PPT_Next":
                    SendKeys.Send("{PgDn}");
                    break;
                case "PPT_Exit":
                    // Exit here sends an Esc key to the focused window instead of running the exit
                    // action directly as the globe-level handler does.
                    SendKeys.Send("{Esc}");
                    break;
                case "PPT_Visible":
                    // Each click toggles the page overlay between shown and hidden, the same as in
                    // the globe-level handler.
                    PPTWebViewHelper.setVisible(!PPTWebViewHelper.getVisible());
                    break;
                case "PPT_FlyAround":
                    ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.FlyAroundCenter();
                    break;
                case "PPT_ActionNull":
                    MouseActionType.ActionType.ClearKeyAndAction();
                    break;
                case "PPT_MeasureSpaceDistance":
                    // The measuring cases in this handler pass action names under
                    // DalnoLin.Measure, while the globe-level handler passes BasePlugin names for
                    // the same buttons, so a change to one mapping does not carry over to the
                    // other.
                    GarneVex.Instance.RunLockAction(null, "DalnoLin.Measure.CtrlActions.DistanceMeasure.OnSpaceMeasureDistanceCtrlAction");
                    break;
                case "PPT_MeasureSpaceArea":
                    GarneVex.Instance.RunLockAction(null, "DalnoLin.Measure.CtrlActions.AreaMeasure.OnSpaceAreaMeasureCtrlAction");
                    break;
                case "PPT_MeasureSpaceHeight":
                    GarneVex.Instance.RunLockAction(null, "DalnoLin.Measure.CtrlActions.HeigthMeasure.OnMeasureDistanceCtrlAction");
                    break;
                case "PPT_MeasureHVS":
                    GarneVex.Instance.RunLockAction(null, "DalnoLin.Measure.CtrlActions.DistanceMeasure.OnHVSMeasureCtrlAction");
                    break;
                case "PPT_AnalysisProfileDrawLine":
                    GarneVex.Instance.RunLockAction(null, "AnalysisDigFillDrawLine");
                    break;
                case "PPT_AnalysisDigFillDrawPolygon":
                    GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnDigFillPolygonCtrlAction");
                    break;
                // The contour and slope names match those in the globe-level handler, so these two
                // tools start the same action whichever handler runs.
                case "PPT_AnalysisContourRendering":
                    GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnOpenContourLineCtrlAction");
                    break;
                case "PPT_AnalysisSlopeRendering":
                    GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnSlopeAnalysisCtrlAction");

                    break;
                case "PPT_MeasureClear":
                    GarneVex.Instance.RunLockAction(null, "DalnoLin.Measure.CtrlActions.OnClearMeasureCtrlAction");
                    break;

            }
        }

        /// <summary>
        /// Index 1 gives x = 170 + 37 = 207 px. Visible is not set here, unlike the previous-page
        /// button, so it keeps the control's default.
        /// </summary>
        private static void addItemNextPPT(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/下一页.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_Next",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "下一页"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }


        /// <summary>
        /// Exit takes no index: it is aligned to the top right with a fixed (10, 10) offset, and no
        /// TextAlign is set because the hover handler sets bottom alignment for it.
        /// </summary>
        private static void addItemExitPPT()
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/退出.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_Exit",
                ImagePath = imagepath,
                Align = EnumAlign.TopRight,
                Offset = new GSOPoint2d(10, 10),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                tip = "退出"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Called with index 15, this is the rightmost bottom button, at 725 px.
        /// </summary>
        private static void addItemVisiblePPT(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/隐藏.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_Visible",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "隐藏/显示"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Called with index 14, this gives x = 170 + 37 * 14 = 688 px, one slot left of the
        /// Visible button.
        /// </summary>
        private static void addItemFlyAround(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/环绕.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_FlyAround",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "环绕飞行"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }

        /// <summary>
        /// Called with index 3, this gives 281 px. It is the first button after the gap at index 2.
        /// </summary>
        private static void addItemActionNull(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/浏览.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_ActionNull",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "浏览对象"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Called with index 5. Its name is matched by the hover handler as well as by both click
        /// handlers.
        /// </summary>
        private static void addItemMeasureSpaceDistance(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/距离.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_MeasureSpaceDistance",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "距离测量"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Called with index 6, this gives x = 170 + 222 = 392 px.
        /// </summary>
        private static void addItemMeasureSpaceArea(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/面积.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_MeasureSpaceArea",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "面积测量"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Called with index 7, this gives 429 px. Its Name, PPT_MeasureSpaceHeight, is what both
        /// click handlers match.
        /// </summary>
        private static void addItemMeasureSpaceHeight(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/高度.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_MeasureSpaceHeight",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "高度测量"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Called with index 8, this gives 466 px, the last slot before the analysis buttons.
        /// </summary>
        private static void addItemMeasureHVS(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/三角.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_MeasureHVS",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "三角测量"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Both click handlers map this button's name to the AnalysisDigFillDrawLine action, and
        /// the hover handler has no label for it.
        /// </summary>
        private static void addItemAnalysisProfileDrawLine(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/剖面.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_AnalysisProfileDrawLine",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "剖面分析"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Both click handlers map this button's name to the same BasePlugin dig-fill polygon
        /// action.
        /// </summary>
        private static void addItemAnalysisDigFillDrawPolygon(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/土方.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_AnalysisDigFillDrawPolygon",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "方量分析"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Called with index 9, this gives 503 px.
        /// </summary>
        private static void addItemAnalysisContourRendering(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/等高线.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_AnalysisContourRendering",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "等高线"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Called with index 10, this gives 540 px. The hover label and the tip text for this
        /// button differ, because each is set separately.
        /// </summary>
        private static void addItemAnalysisSlopeRendering(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/坡向.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_AnalysisSlopeRendering",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "坡向分析"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Called with index 11, this gives 577 px. It sits just before the empty slot at index 12.
        /// </summary>
        private static void addItemMeasureClear(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/删除.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "PPT_MeasureClear",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "清除测量"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }

        /// <summary>
        /// Called with index 4, this gives 318 px. Its clicks switch between the BIM check and exit
        /// actions according to isOpenBIMProperties.
        /// </summary>
        private static void addCheckBIMProperties(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/bim属性.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "BIMProperties",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "BIM属性查看"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);
        }
        /// <summary>
        /// Called with index 13, this gives 651 px. It is the only button whose visibility is
        /// decided by an action result at creation time.
        /// </summary>
        private static void addItemFlylineList(int index)
        {
            string imagepath = Path.Combine(imageRootPath, "3DPPT/tool/漫游路径.png");
            _HudButtonControl hudButtonControl = new _HudButtonControl
            {
                Name = "FlyLine",
                ImagePath = imagepath,
                Align = EnumAlign.BottomLeft,
                Offset = new GSOPoint2d(startX + 37 * index, 30),
                MinOpaque = 0.3f,
                MaxOpaque = 1f,
                TextAlign = EnumAlign.Top,
                tip = "漫游路径"
            };
            hudButtonControl.ItemMouseClick += HudButton_ItemMouseClick;
            globeQuickBar.addChildItem(hudButtonControl);

            // The fly route button's visibility is also decided when it is created, using the same
            // check as setVisible. A null or false result hides it.
            var flyLineCount = GarneVex.Instance.RunAction(null, "DalnoLin.BasePlugin.CtrlActions.OnCheckPPTPlayFlyLineCountCtrlAction", "");
            // The same unboxing rule as in setVisible applies: a non-bool, non-null result throws
            // here, and that exception leaves initToolBar before the globe handlers are hooked.
            if (flyLineCount != null && (bool)flyLineCount)
            {
                hudButtonControl.Visible = true;
            }
            else
            {
                hudButtonControl.Visible = false; 
            }
        }




        #endregion
        #endregion


    }
}
