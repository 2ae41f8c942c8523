/*
 * Adapts a DevExpress BarEditItem holding a text editor to the application's IRibbon and IControl
 * contracts. The constructor builds a RepositoryItemTextEdit, kept in edit, that also backs
 * nullValuePrompt. width maps to EditWidth, and caption, glyphs, visibility and enabled state map
 * onto the bar item. The item takes no children: the child methods have empty bodies or return
 * null. Clicks from DevExpress and calls to controlMouseClick both surface as ItemMouseClick.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    public class _RibbonEdit : DevExpress.XtraBars.BarEditItem, IRibbon, IControl
    {
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.RibbonButton;
        /// <summary>
        /// Editor assigned to Edit and read by nullValuePrompt; created once in the constructor.
        /// </summary>
        private RepositoryItemTextEdit edit;

        /// <summary>
        /// EditValueChanged is buffered with a delay of 0. The prompt text also shows when the
        /// value is empty, not only when it is null.
        /// </summary>
        public _RibbonEdit()
        {
            edit = new RepositoryItemTextEdit();
            edit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            edit.EditValueChangedDelay = 0;
            edit.NullValuePromptShowForEmptyValue = true;
            Edit = edit;

            this.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            // UseFont lets the font in the item's normal appearance take effect.
            ItemAppearance.Normal.Options.UseFont = true;

            this.ItemClick += _RibbonEdit_ItemClick;
        }

        #region 接口
        public string tabKey { get; set; }

        public bool checkStyle { get; set; }

        /// <summary>
        /// Stored only; setting it does not change how the item looks.
        /// </summary>
        public CheckState itemChecked { get; set; }


        public bool itemVisible
        {
            get
            {
                // Only BarItemVisibility.Always counts as visible; setVisible produces only Always
                // or Never.
                return this.Visibility == BarItemVisibility.Always;
            }
            set
            {
                setVisible(value);
            }
        }
        public IElement Element { get; set; }
        public bool itemEnable
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                setEnable(value);
            }
        }

        public bool itemBeginGroup { get; set; }
        public IControl parentControl { get; set; }
        public IList<IControl> childControls { get; set; }
        public IControl mainCtl { get; set; }
        public object data { get; set; }
        public string controlKey
        {
            get => base.Name;
            set => base.Name = value;
        }
        public string actionKey { get; set; }
        public string args { get; set; }
        public string shortcutKey { get; set; }
        public ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.ComboEdit;
            }
        }

        public System.Drawing.Color CheckedColor { get; set; }
        /// <summary>
        /// Stored only; no tooltip is built from it.
        /// </summary>
        public string tip { get; set; }
        public string itemCaption
        {
            get
            {
                return this.Caption;
            }
            set
            {
                setCaption(value);
            }
        }

        public int index { get; set; }
        public int height { get; set; }
        public Image itemImage
        {
            get
            {
                return this.Glyph;
            }
            set
            {
                // Null is passed through and clears Glyph.
                this.Glyph = value;
            }
        }
        public Image itemLargeImage
        {
            get
            {
                return this.LargeGlyph;
            }
            set
            {
                this.LargeGlyph = value;
            }
        }
        #endregion

        /// <summary>
        /// Maps straight to EditWidth, the width of the editor area.
        /// </summary>
        public int width
        {
            get { return EditWidth; }
            set
            {
                EditWidth = value;
            }
        }

        /// <summary>
        /// Text the editor shows when its value is null or, given the constructor's settings,
        /// empty.
        /// </summary>
        public string nullValuePrompt
        {
            get { return edit.NullValuePrompt; }
            set { edit.NullValuePrompt = value; }
        }

        public RibbonStyles itemRibbonStyle
        {
            get => RibbonWrap.ConvertToRibbonStyles(RibbonStyle);
            set => RibbonStyle = RibbonWrap.ConvertToRibbonItemStyles(value);
        }

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        /// <summary>
        /// Raises ItemMouseClick as a real click does, with the supplied EventArgs as Data.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }

        private void _RibbonEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }

        /// <summary>
        /// No children are kept: this method and the other child methods leave childControls
        /// untouched.
        /// </summary>
        public void addChildItem(IControl control)
        {

        }

        public void removeChildItem(IControl control)
        {

        }

        public void removeChildItemAll()
        {

        }
        /// <summary>
        /// Detaches this item through the parent's removeChildItem; with no parent nothing happens.
        /// </summary>
        public void removeItem()
        {
            if (parentControl is not null)
            {
                parentControl.removeChildItem(this);
            }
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
            tip = _tip;
        }

        public void setVisible(bool flag)
        {
            this.Visibility = flag ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        public IControl convertToControl()
        {
            return this;
        }

        /// <summary>
        /// Passes this control to GarneVex.Instance.RefreshControlStatus.
        /// </summary>
        public void refreshStatus()
        {
            GarneVex.Instance.RefreshControlStatus(this);
        }

        /// <summary>
        /// Always null, so callers must handle a missing child.
        /// </summary>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            return null;
        }

        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            return null;
        }



        public IControl CloneControl()
        {
            return null;
        }
        /// <summary>
        /// Shortcut keys have no effect on this item.
        /// </summary>
        public void OnShortcutKeyPress()
        {

        }
    }
}
