/*
 * DevExpress BarCheckItem adapted to the application's IRibbon and IControl interfaces. The
 * lower-case properties map onto the bar item's Checked, Visibility, Enabled, Caption, Glyph,
 * LargeGlyph and RibbonStyle; the others are stored values. A click from the ribbon and a shortcut
 * press through controlMouseClick are both raised again as ItemMouseClick, carrying this control.
 * removeItem hands removal to the parent control, and refreshStatus hands it to GarneVex.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.Controls.Entity.Control.Ribbon
{
    /// <summary>
    /// 功能区多选按钮
    /// </summary>
    public class _RibbonCheckButton : BarCheckItem, IRibbon, IControl
    {
        /// <summary>
        /// The tooltip entry added to SuperTip in the constructor; tip reads and writes its text.
        /// </summary>
        private ToolTipItem toolTipItem;
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.ToolStrip;
        public _RibbonCheckButton()
        {
            // An existing SuperTip is kept, and the new item is added to it.
            if (SuperTip == null)
            {
                SuperTip = new SuperToolTip();
            }
            toolTipItem = new ToolTipItem();
            SuperTip.Items.Add(toolTipItem);
            ItemClick += _RibbonButton_ItemClick;
        }

        /// <summary>
        /// True selects the Check style and false the Default style; any other ButtonStyle reads as
        /// false.
        /// </summary>
        public bool checkStyle
        {
            get { return ButtonStyle == BarButtonStyle.Check; }
            set
            {
                if (value)
                    ButtonStyle = BarButtonStyle.Check;
                else
                    ButtonStyle = BarButtonStyle.Default;
            }
        }

        /// <summary>
        /// Only two states are used: Indeterminate, or any value other than Checked, clears
        /// Checked.
        /// </summary>
        public CheckState itemChecked
        {
            get
            {
                if (Checked)
                    return CheckState.Checked;
                return CheckState.Unchecked;
            }
            set
            {
                if (value == CheckState.Checked)
                {
                    Checked = true;
                }
                else
                {
                    Checked = false;
                }
            }
        }

        public bool itemVisible
        {
            // Reads true only for Always; the setter maps true to Always and false to Never.
            get { return Visibility == BarItemVisibility.Always; }
            set
            {
                setVisible(value);
            }
        }

        public string tabKey { get; set; }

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

        public IElement Element { get; set; }

        public IControl mainCtl { get; set; }

        public object data { get; set; }

        /// <summary>
        /// The key is stored as the bar item's Name, so both change together.
        /// </summary>
        public string controlKey { get { return Name; } set { Name = value; } }

        public string actionKey { get; set; }

        public string args { get; set; }

        public string shortcutKey { get; set; }

        /// <summary>
        /// Reports Button even though this is a check item, so code that branches on controlType
        /// treats the two alike.
        /// </summary>
        public ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.Button;
            }
        }

        public Color CheckedColor { get; set; }

        public string tip
        {
            get
            {
                return toolTipItem.Text;
            }
            set
            {
                // A null or empty tip falls back to the current Caption, copied now, so a later
                // caption change does not update the tooltip.
                if (!string.IsNullOrEmpty(value))
                    toolTipItem.Text = value;
                else
                    toolTipItem.Text = Caption;
            }
        }

        public int index { get; set; }

        public Image itemImage
        {
            get
            {
                return Glyph;
            }
            set
            {
                // CaptionGlyph is set even for null, and a null image keeps the previous Glyph.
                PaintStyle = BarItemPaintStyle.CaptionGlyph;
                if (value != null)
                    Glyph = value;
            }
        }

        public string itemCaption
        {
            get
            {
                return Caption;
            }
            set
            {
                setCaption(value);
            }
        }

        public Image itemLargeImage
        {
            get
            {
                return LargeGlyph;
            }
            // A null image leaves the previous LargeGlyph in place.
            set
            {
                if (value != null)
                    LargeGlyph = value;
            }
        }

        public int width { get; set; }

        public int height { get; set; }

        /// <summary>
        /// Both directions convert between the application's RibbonStyles and DevExpress item
        /// styles through RibbonWrap.
        /// </summary>
        public RibbonStyles itemRibbonStyle
        {
            get { return RibbonWrap.ConvertToRibbonStyles(RibbonStyle); }
            set { RibbonStyle = RibbonWrap.ConvertToRibbonItemStyles(value); }
        }

        public event EventHandler<ControlClickArgs> ItemMouseClick;
        /// <summary>
        /// Data carries the original EventArgs, and nothing is raised when no handler is attached.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            if (ItemMouseClick != null)
            {
                ItemMouseClick(sender, new ControlClickArgs { Control = this, Data = e });
            }
        }

        private void _RibbonButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ItemMouseClick != null)
            {
                ItemMouseClick(sender, new ControlClickArgs { Control = this, Data = e });
            }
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

        /// <summary>
        /// Does nothing when there is no parent.
        /// </summary>
        public void removeItem()
        {
            if (parentControl != null)
                parentControl.removeChildItem(this);
        }

        public void setCaption(string caption)
        {
            Caption = caption;
        }

        public void setEnable(bool flag)
        {
            Enabled = flag;
        }

        public void setTip(string _tip)
        {
            tip = _tip;
        }

        public void setVisible(bool flag)
        {
            if (!flag)
                Visibility = BarItemVisibility.Never;
            else
                Visibility = BarItemVisibility.Always;
        }

        public IControl convertToControl()
        {
            return this;
        }

        public void refreshStatus()
        {
            GarneVex.Instance.RefreshControlStatus(this);
        }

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
        /// A shortcut raises ItemMouseClick with this control as sender and EventArgs.Empty as
        /// data, unlike a ribbon click, which passes ItemClickEventArgs.
        /// </summary>
        public void OnShortcutKeyPress()
        {
            controlMouseClick(this, System.EventArgs.Empty);
        }
    }
}
