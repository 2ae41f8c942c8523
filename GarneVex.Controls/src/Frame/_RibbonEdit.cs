/*
 * Wraps a DevExpress text editor as a ribbon bar edit item that implements IRibbon and IControl.
 * The constructor builds one RepositoryItemTextEdit, configures it and assigns it as the item's
 * editor, and nullValuePrompt reads and writes that same repository item. Caption, Name, Glyph,
 * LargeGlyph, EditWidth, Enabled and Visibility back the matching IControl properties, while other
 * properties such as tip, height and itemChecked are plain storage. Clicks on the item are
 * forwarded through ItemMouseClick as ControlClickArgs.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using GarneVex.Core;
using System.Drawing;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    public class _RibbonEdit : BarEditItem, IRibbon, IControl
    {
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Page;
        /// <summary>
        /// Created once in the constructor and kept after it becomes Edit, so that nullValuePrompt
        /// can reach it.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edit;
        public _RibbonEdit()
        {
            edit = new RepositoryItemTextEdit();
            // Buffered firing with EditValueChangedDelay set to 0, so no waiting time is
            // configured before EditValueChanged fires.
            edit.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            edit.EditValueChangedDelay = 0;
            // The prompt text also shows when the value is an empty string, not only when it is
            // null.
            this.edit.NullValuePromptShowForEmptyValue = true;
            Edit = edit;
            this.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            ItemAppearance.Normal.Options.UseFont = true;
            ItemClick += _RibbonEdit_ItemClick;
        }

        #region IRibbon 成员

        public string tabKey { get; set; }

        public bool checkStyle { get; set; }

        /// <summary>
        /// Stored only; unlike _RibbonDropDown, setting it does not change the item's appearance.
        /// </summary>
        public System.Windows.Forms.CheckState itemChecked
        {
            get; set;
        }

        public bool itemVisible
        {
            // Only BarItemVisibility.Always reads as visible; setVisible writes Always or Never.
            get { return Visibility == BarItemVisibility.Always; }
            set
            {
                setVisible(value);
            }
        }

        public IElement Element { get; set; }

        public bool itemEnable
        {
            get { return Enabled; }
            set
            {
                setEnable(value);
            }
        }

        public bool itemBeginGroup { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public IControl mainCtl { get; set; }

        public Object data { get; set; }

        public string controlKey { get { return Name; } set { Name = value; } }

        public string actionKey { get; set; }

        public EnumVipType? VipType
        {
            get;
            set;
        }
        public string VipMessage
        {
            get;

            set;
        }
        public string args { get; set; }

        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType { get { return ControlTypeEnum.Edit; } }

        public Color CheckedColor { get; set; }

        /// <summary>
        /// Plain storage that setTip writes to; no tooltip is built from it, unlike
        /// _RibbonDropDown.
        /// </summary>
        public string tip { get; set; }

        public string itemCaption { get { return Caption; } set { setCaption(value); } }

        public int index { get; set; }

        /// <summary>
        /// A null image is passed straight to Glyph, unlike _RibbonDropDown, which keeps the old
        /// image.
        /// </summary>
        public Image itemImage { get { return Glyph; } set { Glyph = value; } }

        public Image itemLargeImage { get { return LargeGlyph; } set { LargeGlyph = value; } }

        /// <summary>
        /// width maps to EditWidth, the editor's width, while height below is stored only.
        /// </summary>
        public int width { get { return EditWidth; } set { EditWidth = value; } }

        public int height { get; set; }

        public string nullValuePrompt { get { return edit.NullValuePrompt; }set { edit.NullValuePrompt = value; } }

        public RibbonStyles itemRibbonStyle
        {
            get
            {
                return RibbonWrap.ConvertToRibbonStyles(RibbonStyle);

            }
            set
            {
                RibbonStyle = RibbonWrap.ConvertToRibbonItemStyles(value);

            }
        }

        public string BuyVipBuriedCode
        {
            get;
            set;
        }

        public event EventHandler<ControlClickArgs> ItemMouseClick;
        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }
        /// <summary>
        /// Forwards the DevExpress ItemClickEventArgs as Data.
        /// </summary>
        private void _RibbonEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }
        public void addChildItem(IControl control)
        {

        }

        public void removeChildItem(IControl control)
        {

        }

        public void removeChildItemAll()
        {

        }

        public void removeItem()
        {
            // Asks the parent to drop this item; with no parent nothing happens.
            parentControl?.removeChildItem(this);
        }

        public void setCaption(string caption)
        {
            Caption = caption;
        }

        public void setChecked(bool flag)
        {

        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string _tip)
        {
            this.tip = _tip;
        }

        public void setVisible(bool flag)
        {
            Visibility = flag ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
        #endregion
        public IControl convertToControl()
        {
            return this;
        }

        public void refreshStatus()
        {
            VelviVio.Instance.RefreshControlStatus(this);
        }
        /// <summary>
        /// 创建子菜单对象
        /// </summary>
        /// <param name="controlType"></param>
        /// <returns></returns>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            return null;
        }
        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            return null;
        }

        public  IControl CloneControl()
        {
            return null;
        }

        public void OnShortcutKeyPress()
        {
        }

        public void InsertChildByIndex(IControl control)
        {
        }

    }
}
