// Program G's backstage tab, missing from GarneVex.Controls: the twin of DalnoLin.Frame._BackstageTab (DalnoLin.Controls), over GarneVex.Core.
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{

   /// <summary>
   /// Tab item of the full-screen application menu. Its content is the _BackstageClient most
   /// recently set as ContentControl, and only _BackstageClient children are kept in childControls.
   /// </summary>
   public class _BackstageTab : BackstageViewTabItem, IBackstageTab, IControl
   {
      private ToolTipItem toolTipItem;
      private _BackstageClient _BackstageClient;
      private CheckState _itemChecked;
      public BarItemLocation itemLocation { get; set; } = BarItemLocation.RighTop;
      public _BackstageTab()
      {
         // The base item may arrive without a SuperTip. One is created so the tooltip item below
         // always has a container.
         if (SuperTip == null)
         {
            SuperTip = new SuperToolTip();
         }
         toolTipItem = new ToolTipItem();
         // At this point tip and Caption are still empty, so the tooltip text starts out empty
         // until tip or setTip is assigned.
         toolTipItem.Text = tip;
         SuperTip.Items.Add(toolTipItem);
      }
      #region 接口
      /// <summary>
      /// Tab键
      /// </summary>
      public string tabKey { get; set; }

      /// <summary>
      /// 控件唯一Key
      /// </summary>
      public string controlKey { get { return base.Name; } set { base.Name = value; } }

      /// <summary>
      /// 相应动作
      /// </summary>
      public string actionKey { get; set; }

      public string args { get; set; }
      public EnumVipType? VipType { get; set; }
      public string VipMessage { get; set; }
      public string BuyVipBuriedCode { get; set; }

      /// <summary>
      /// 控件类型
      /// </summary>
      public ControlTypeEnum controlType { get { return ControlTypeEnum.BackstageTab; } }

      public IElement Element { get; set; } = null;
      /// <summary>
      /// 控件自带数据
      /// </summary>
      public object data { get; set; }
      /// <summary>
      /// 标题
      /// </summary>
      public string itemCaption
      {
         get
         {
            return base.Caption;
         }
         set
         {
            setCaption(value);
         }
      }
      /// <summary>
      /// 图片
      /// </summary>
      public System.Drawing.Image itemImage
      {
         get
         {
            return base.Glyph;
         }
         set
         {
            base.Glyph = value;
         }
      }

      /// <summary>
      /// 选中状态
      /// </summary>
      public CheckState itemChecked
      {
         get
         {
            return _itemChecked;
         }
         set
         {
            _itemChecked = value;
         }
      }

      /// <summary>
      /// 是否显示
      /// </summary>
      public bool itemVisible
      {
         get
         {
            return Visible;
         }
         set
         {
            setVisible(value);
         }
      }
      /// <summary>
      /// 是否允许使用
      /// </summary>
      public bool itemEnable
      {
         get
         {
            return base.Enabled;
         }
         set
         {
            setEnable(value);
         }
      }

      /// <summary>
      /// 开始添加组
      /// </summary>
      public bool itemBeginGroup { get; set; }

      /// <summary>
      /// 提示
      /// </summary>
      public string tip
      {
         get
         {
            return toolTipItem.Text;
         }
         set
         {
            // An empty or null tip falls back to the current caption. The fallback is taken when
            // tip is set, so a later caption change does not update it.
            if (!string.IsNullOrEmpty(value))
               toolTipItem.Text = value;
            else
               toolTipItem.Text = base.Caption;
         }
      }

      /// <summary>
      /// 快捷键
      /// </summary>
      public string shortcutKey { get; set; }
      /// <summary>
      /// 宽度
      /// </summary>
      public int width { get; set; }
      /// <summary>
      /// 高度
      /// </summary>
      public int height { get; set; }
      /// <summary>
      /// 主框架控件
      /// </summary>
      public IControl mainCtl { get; set; }
      /// <summary>
      /// 上一级控件
      /// </summary>
      public IControl parentControl { get; set; }

      /// <summary>
      /// 管理子节点
      /// </summary>
      public IList<IControl> childControls { get; set; }
      /// <summary>
      /// 索引
      /// </summary>
      public int index { get; set; }

      /// <summary>
      /// Explicit add and remove over a private delegate, so that only controlMouseClick can raise
      /// the event.
      /// </summary>
      private EventHandler<ControlClickArgs> itemMouseClick;
      public event EventHandler<ControlClickArgs> ItemMouseClick
      {
         add
         {
            itemMouseClick = (EventHandler<ControlClickArgs>)EventHandler.Combine(itemMouseClick, value);
         }
         remove
         {
            itemMouseClick = (EventHandler<ControlClickArgs>)EventHandler.Remove(itemMouseClick, value);
         }
      }

      /// <summary>
      /// 回调
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      public void controlMouseClick(object sender, EventArgs e)
      {
         // The event data is the current _BackstageClient field, not ContentControl. After
         // SetClientVisible switches the shown client, the two can differ.
         itemMouseClick?.Invoke(sender, new ControlClickArgs()
         {
            Control = this,
            Data = _BackstageClient
         });
      }

      /// <summary>
      /// 添加子控件
      /// </summary>
      /// <param name="control"></param>
      public void addChildItem(IControl control)
      {
         // The list is created lazily. Until a child is added, SetClientVisible(string) and
         // SetClientVisible(int) throw on the null list.
         if (childControls == null)
         {
            childControls = new List<IControl>();
         }

         // Parent and main control are assigned before the type check, so a child that is not a
         // _BackstageClient is still re-parented even though it is not stored.
         control.parentControl = this;
         control.mainCtl = mainCtl;
         // Each added client becomes the shown content immediately, so the last one added wins.
         if (control is _BackstageClient)
         {
            childControls.Add(control);
            this.ContentControl = (_BackstageClient)control;
            _BackstageClient = (_BackstageClient)control;
         }
      }

      /// <summary>
      /// 转换为接口类型
      /// </summary>
      /// <returns></returns>
      public IControl convertToControl()
      {
         return this;
      }

      /// <summary>
      /// 获取当前激活窗体
      /// </summary>
      /// <returns></returns>
      public IControl GetCurrentClient()
      {
         return ContentControl as IControl;
      }

      /// <summary>
      /// 移除子节点
      /// </summary>
      /// <param name="control"></param>
      public void removeChildItem(IControl control)
      {
         // The removed client is replaced by the last remaining child. If none remains, the
         // content is cleared to null.
         childControls?.Remove(control);

         if (GetCurrentClient() == control)
         {
            // The _BackstageClient field is left unchanged here, so click events keep carrying the
            // removed client.
            this.ContentControl = childControls.LastOrDefault() as _BackstageClient;
         }
      }

      /// <summary>
      /// 移除所有子节点
      /// </summary>
      public void removeChildItemAll()
      {
         childControls?.Clear();
         this.ContentControl = null;
      }

      /// <summary>
      /// 移除自己
      /// </summary>
      public void removeItem()
      {
         parentControl?.removeChildItem(this);
      }

      /// <summary>
      /// 设置显示
      /// </summary>
      /// <param name="caption"></param>
      public void setCaption(string caption)
      {
         Caption = caption;
      }

      /// <summary>
      /// 设置是否可用
      /// </summary>
      /// <param name="flag"></param>
      public void setEnable(bool flag)
      {
         Enabled = flag;
      }

      /// <summary>
      /// 设置tip
      /// </summary>
      /// <param name="_tip"></param>
      public void setTip(string _tip)
      {
         tip = _tip;
      }

      /// <summary>
      /// 设置是否显示
      /// </summary>
      /// <param name="flag"></param>
      public void setVisible(bool flag)
      {
         Visible = flag;
      }

      /// <summary>
      /// 切换界面
      /// </summary>
      /// <param name="control"></param>
      public void SetClientVisible(IControl control)
      {
         // Anything that is not a _BackstageClient is ignored, and the current content stays as it
         // is.
         if (control is _BackstageClient)
         {
            var client = control as _BackstageClient;
            this.ContentControl = client;
         }
      }

      public void SetClientVisible(string controlKey)
      {
         // Only the first child whose controlKey matches is used. Duplicate keys after it are
         // never shown.
         var control = childControls.Where(o => o.controlKey == controlKey).FirstOrDefault();

         if (control != null)
         {
            // A matched child that is not a _BackstageClient gives null, which clears the content.
            var client = control as _BackstageClient;
            this.ContentControl = client;
         }
      }

      public void SetClientVisible(int index)
      {
         // A negative index is not rejected here, and the indexer throws for it.
         if (childControls.Count > index)
         {
            var control = childControls[index];

            var client = control as _BackstageClient;
            this.ContentControl = client;
         }
      }

      /// <summary>
      /// 刷新控件状态
      /// </summary>
      public void refreshStatus()
      {
         VelviVio.Instance.RefreshControlStatus(this);
      }

      #endregion End
      /// <summary>
      /// Cloning is not supported. Callers always get null.
      /// </summary>
      public IControl CloneControl()
      {
         return null;
      }

      /// <summary>
      /// The shortcut key only acts when the main control is a _Backstage. The menu is opened
      /// first, then this tab is selected, then the click event is raised as if the user had
      /// clicked.
      /// </summary>
      public void OnShortcutKeyPress()
      {
         var bk = this.mainCtl as _Backstage;
         if (bk != null)
         {
            bk.OpenBackStage();
            bk.SetSelectedTab(this);
            controlMouseClick(this, EventArgs.Empty);
         }
      }
   }
}
