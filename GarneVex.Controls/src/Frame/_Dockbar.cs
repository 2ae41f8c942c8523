// Program G's dock panel, missing from GarneVex.Controls: the twin of DalnoLin.Frame._Dockbar (DalnoLin.Controls), over GarneVex.Core.IDockbar.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using GarneVex.Core;
namespace GarneVex.Frame
{
   /// <summary>
   /// Dock side panel adapter. Panel events are turned into DockBar events, and custom header
   /// buttons are mapped to HeaderButton entries by Id.
   /// </summary>
   public class _Dockbar : DockPanel, IDockbar
   {
      private Boolean _isTabled;
      private int _width;
      private int _heighth;
      private Size _barFloatSize;
      private List<HeaderButton> headerButtons = new List<HeaderButton>();
      /// <summary>
      /// The handlers are attached once here. Every event that has a cancel argument copies the
      /// subscriber's Cancel flag back to the panel.
      /// </summary>
      public _Dockbar()
      {
         this.Expanding += _Dockbar_Expanding;
         this.Expanded += _Dockbar_Expanded;
         this.ClosingPanel += _Dockbar_ClosingPanel;
         this.ClosedPanel += _Dockbar_ClosedPanel;
         this.Collapsing += _Dockbar_Collapsing;
         this.Collapsed += _Dockbar_Collapsed;
         this.ActiveChildChanged += _Dockbar_ActiveChildChanged;
         this.CustomButtonClick += Dockbar_CustomButtonClick;
         this.CustomButtonChecked += _Dockbar_CustomButtonChecked;
         this.CustomButtonUnchecked += _Dockbar_CustomButtonUnchecked;
         this.headerButtons.Clear();
      }

      #region 接口

      /// <summary>
      /// 面板停靠方式
      /// </summary>
      public DockStyle DockStyle { get; set; }

      /// <summary>
      /// 面板状态
      /// </summary>
      public UIPanelDockState DockState { get; set; }

      /// <summary>
      /// 面板显示标题
      /// </summary>
      public string Title { get { return this.Text; } set { this.Text = value; } }

      /// <summary>
      /// 面板显示内容的控件名
      /// </summary>
      public string ControlName { get; set; }

      /// <summary>
      /// 是否自动隐藏
      /// </summary>
      public bool AutoHide { get; set; }

      /// <summary>
      /// 面板显示内容控件
      /// </summary>
      public Control Control { get; set; }

      /// <summary>
      /// 面板内容控件所属控件管理器
      /// </summary>
      public IDockBarManager DockBarManager { get; set; }

      /// <summary>
      /// 面板初始停靠位置
      /// </summary>
      public Point DockLocation { get { return Location; } set { Location = value; } }

      /// <summary>
      /// 是否改为标签页
      /// </summary>
      public bool IsTabled
      {
         get
         {
            return _isTabled;
         }
         set
         {
            _isTabled = value;
            // Both the cached flag and the panel's Tabbed property are set. The getter reads only
            // the cached flag, so it can drift from Tabbed if Tabbed is changed directly.
            Tabbed = value;
         }
      }

      /// <summary>
      /// 是否激活面板
      /// </summary>
      public bool IsEnabled { get { return Enabled; } set { Enabled = value; } }

      /// <summary>
      /// 面板宽度
      /// </summary>
      public int BarWidth
      {
         get { return _width; }
         set
         {
            _width = value;
            // The getter returns the last value assigned here, not the current Width. A user
            // resize is not reflected.
            Width = value;
         }
      }

      /// <summary>
      /// 面板高度
      /// </summary>
      public int BarHeight
      {
         get
         {
            return _heighth;
         }
         set
         {
            _heighth = value;
            // The same applies to height. The getter returns the cached value, not the live
            // Height.
            Height = value;
         }
      }

      /// <summary>
      /// 面板浮动尺寸
      /// </summary>
      public Size BarFloatSize
      {
         get
         {
            return _barFloatSize;
         }
         set
         {
            _barFloatSize = value;
            // The same applies to the float size. The getter returns the cached value, not the
            // live FloatSize.
            FloatSize = value;
         }
      }

      /// <summary>
      /// 是否显示自动隐藏按钮
      /// </summary>
      public bool ShowAutoHideButton
      {
         get
         {
            return Options.ShowAutoHideButton;
         }
         set
         {
            Options.ShowAutoHideButton = value;
         }
      }

      /// <summary>
      /// 是否显示关闭按钮
      /// </summary>
      public bool ShowCloseButton
      {
         get
         {
            return Options.ShowCloseButton;
         }
         set
         {
            Options.ShowCloseButton = value;
         }
      }

      /// <summary>
      /// 是否允许浮动
      /// </summary>
      public bool AllowFloating
      {
         get
         {
            return Options.AllowFloating;
         }
         set
         {
            Options.AllowFloating = value;
         }
      }
      /// <summary>
      /// 面板初始停靠位置
      /// </summary>
      public Point FloatDockLocation { get { return FloatLocation; } set { FloatLocation = value; } }
      public List<HeaderButton> HeaderButtons { get { return headerButtons; } }
      #region 右面板事件

      #region 面板事件

      public event EventHandler<DockBarArgs> Loaded;
      public event EventHandler<DockBarCancelArgs> BarExpanding; //开始展开
      public event EventHandler<DockBarArgs> BarExpanded; //展开了
      public event EventHandler<DockBarCancelArgs> BarClosing; //正在关闭
      public event EventHandler<DockBarArgs> BarClosed; //已经关闭
      public event EventHandler<DockBarArgs> BarCollapsed; //收缩起来了
      public event EventHandler<DockBarArgs> BarCollapsing; //收缩中
      public event EventHandler<DockBarArgs> BarActived; //面板被切换（标签面板）
      public event EventHandler<DockBarClickArgs> BarMouseClick;
      #endregion 面板事件

      #endregion 右面板事件

      #endregion 接口

      /// <summary>
      /// 构建面板
      /// </summary>
      public void BarBuild(Control control)
      {
         // A null control leaves the panel unchanged.
         if (control != null)
         {
            Control = control;
            ControlName = control.Name;
            // The width is read before Dock is set to Fill, because filling the container would
            // change it. For example, a 300 px control gives a 305 px panel.
            var ctrlWidth = control.Width;
            control.Dock = DockStyle.Fill;
            control.Location = new Point(0, 0);
            // Any earlier content is cleared. The control is placed inside a fresh
            // ControlContainer, which the dock panel needs to host content.
            Controls.Clear();
            var containers = new ControlContainer();
            Controls.Add(containers);
            containers.Controls.Add(control);
            BarWidth = ctrlWidth + 5;
         }
      }

      /// <summary>
      /// 隐藏面板
      /// </summary>
      public void BarHide()
      {
         // The dock manager is initialized before hiding or showing, so a panel that is toggled
         // early does not force initialization in the middle of the operation.
         DockBarManagerForceInitialize();
         base.Hide();
      }

      /// <summary>
      /// 显示面板
      /// </summary>
      public void BarShow()
      {
         DockBarManagerForceInitialize();
         base.Show();
      }

      /// <summary>
      /// 移除面板
      /// </summary>
      public void Remove()
      {
         DockBarManager?.RemoveDockBar(this);
      }

      public void AddHeaderButton(HeaderButton button)
      {
         // The HeaderButton Id is stored in Tag. The click and check handlers find the matching
         // HeaderButton through this Id.
         var btn = new CustomHeaderButton()
         {
            Caption = button.Caption,
            ToolTip = button.ToolTip,
            UseCaption = button.UseCaption,
            ImageLocation = ConvertToImageLocation(button.ImageLocation),
            Style = ConvertToButtonStyle(button.Style),
            Tag = button.Id,
            Checked = button.IsChecked,
         };
         // An Image object takes precedence over ImageUri. The file at ImageUri is loaded from
         // disk each time a button is added.
         if (button.Image != null)
         {
            btn.Image = button.Image;
         }
         else if (!string.IsNullOrEmpty(button.ImageUri))
         {
            btn.Image = Image.FromFile(button.ImageUri);
         }
         button.Data = btn;
         // Both lists are filled together on a later pass of the message loop, so they stay the
         // same length. Handle creation is required for BeginInvoke. Until the deferred code runs,
         // a lookup by Id does not find the button.
         this.BeginInvoke(new MethodInvoker(() =>
         {
            CustomHeaderButtons.Add(btn);
            headerButtons.Add(button);
         }));
      }

      private void Dockbar_CustomButtonClick(object sender, ButtonEventArgs e)
      {
         var id = e.Button.Properties.Tag?.ToString();
         if (!string.IsNullOrEmpty(id))
         {
            // Only the first HeaderButton with this Id gets the click. Later duplicates are
            // ignored.
            var btn = headerButtons.Where(o => o.Id == id).FirstOrDefault();
            btn?.BtnClick();
         }
      }

      private void _Dockbar_CustomButtonUnchecked(object sender, ButtonEventArgs e)
      {
         var id = e.Button.Properties.Tag?.ToString();
         // A Tag that does not match any HeaderButton gives null, and the next line throws.
         var btn = headerButtons.Where(o => o.Id == id).FirstOrDefault();
         // A button still marked checked is forced back to checked. It can only be turned off by
         // its model state, or when another check button is checked.
         if (btn.IsChecked)
         {
            e.Button.Properties.Checked = true;
         }
         else
         {
            btn.IsChecked = false;
         }
      }
      private void _Dockbar_CustomButtonChecked(object sender, ButtonEventArgs e)
      {
         var id = e.Button.Properties.Tag?.ToString();
         var btn = headerButtons.Where(o => o.Id == id).FirstOrDefault();
         // Radio-style group: checking one check button clears every other check button, both in
         // the model and on screen, and only then raises its click. A button that is already
         // checked does not fire again.
         if (!btn.IsChecked)
         {
            foreach (var b in headerButtons)
            {
               // Every entry's Data is expected to be the CustomHeaderButton set in
               // AddHeaderButton.
               if ((b.Data as CustomHeaderButton).Style == DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton)
               {
                  if (btn != b)
                  {
                     var cb = b.Data as CustomHeaderButton;
                     b.IsChecked = false;
                     cb.Checked = false;
                  }
               }
            }
            btn.IsChecked = true;
            btn?.BtnClick();
         }
      }
      private HorizontalImageLocation ConvertToImageLocation(HorImageLocation imageLocation)
      {
         HorizontalImageLocation location = HorizontalImageLocation.Default;
         switch (imageLocation)
         {
            // An unlisted value falls back to Default.
            case HorImageLocation.Default:
               location = HorizontalImageLocation.Default;
               break;
            case HorImageLocation.AfterText:
               location = HorizontalImageLocation.AfterText;
               break;
            case HorImageLocation.BeforeText:
               location = HorizontalImageLocation.BeforeText;
               break;
         }
         return location;
      }
      private DevExpress.XtraBars.Docking2010.ButtonStyle ConvertToButtonStyle(BtnStyle style)
      {
         DevExpress.XtraBars.Docking2010.ButtonStyle dStyle = DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton;
         switch (style)
         {
            case BtnStyle.PushButton:
               dStyle = DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton;
               break;
            case BtnStyle.CheckButton:
               dStyle = DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton;
               break;
         }
         return dStyle;
      }
      /// <summary>
      /// 触发加载
      /// </summary>
      public void TriggerLoad()
      {
         Loaded?.Invoke(this, new DockBarArgs() { Args = this });
      }

      #region 右面板事件回调

      private void _Dockbar_Expanding(object sender, DockPanelCancelEventArgs e)
      {
         // DockBarArgs wraps the library event data. Subscribers cancel through args.Cancel.
         DockBarCancelArgs args = new DockBarCancelArgs() { Args = e };
         BarExpanding?.Invoke(this, args);
         e.Cancel = args.Cancel;
      }

      private void _Dockbar_Expanded(object sender, DockPanelEventArgs e)
      {
         // The sender is passed on as received, unlike the expanding event, which passes this
         // panel.
         BarExpanded?.Invoke(sender, new DockBarArgs() { Args = e });
      }

      private void _Dockbar_ClosingPanel(object sender, DockPanelCancelEventArgs e)
      {
         //当面板管理器未初始化时，关闭右面板时，导致面板管理器初始化
         DockBarManagerForceInitialize();
         // Dockbar is null when the sender is not a _Dockbar.
         DockBarCancelArgs args = new DockBarCancelArgs() { Args = e, Dockbar = sender as _Dockbar };
         BarClosing?.Invoke(sender, args);
         e.Cancel = args.Cancel;

      }

      private void _Dockbar_ClosedPanel(object sender, DockPanelEventArgs e)
      {
         BarClosed?.Invoke(sender, new DockBarArgs() { Args = e });
         // A closed panel is removed from its manager, so it cannot be reshown through that
         // manager afterwards.
         Remove();
      }

      private void _Dockbar_Collapsing(object sender, DockPanelEventArgs e)
      {
         BarCollapsing?.Invoke(sender, new DockBarArgs() { Args = e });
      }

      private void _Dockbar_Collapsed(object sender, DockPanelEventArgs e)
      {
         BarCollapsed?.Invoke(sender, new DockBarArgs() { Args = e });
      }

      private void _Dockbar_ActiveChildChanged(object sender, DockPanelEventArgs e)
      {
         // In a tab container, the newly active child panel raises its own BarActived. A child
         // that is not an IDockbar is ignored.
         var bar = this.ActiveChild as IDockbar;
         if (bar == null) return;
         bar.Actived();
      }

      public void Actived()
      {
         BarActived?.Invoke(this, new DockBarArgs() { Args = this });
      }
      #endregion 右面板事件回调


      /// <summary>
      /// 设置面板尺寸模式
      /// </summary>
      /// <param name="sizeMode"></param>
      public void SetSizeMode(BarSizeMode sizeMode)
      {
         // Auto size lets the panel grow and shrink with its content. Fixed size still allows it
         // to grow, but never to shrink below the set size.
         if (sizeMode == BarSizeMode.GrowAndShrink)
         {
            SetAutoSizeMode(AutoSizeMode.GrowAndShrink);
         }
         else if (sizeMode == BarSizeMode.GrowOnly)
         {
            SetAutoSizeMode(AutoSizeMode.GrowOnly);
         }
      }

      /// <summary>
      /// 设为标签显示
      /// </summary>
      /// <param name="baseRightBar"></param>
      public void SetAsTable(IDockbar baseRightBar)
      {
         // A bar that is not a _Dockbar is passed as null.
         DockAsTab(baseRightBar as _Dockbar);
      }

      private void DockBarManagerForceInitialize()
      {
         // When no custom manager is assigned, or it is not a _DockBarManager, the panel's own
         // dock manager is used. In the second case nothing is initialized.
         if (DockBarManager != null)
            (DockBarManager as _DockBarManager)?.ForceInitialize();
         else
            DockManager.ForceInitialize();
      }
   }
}
