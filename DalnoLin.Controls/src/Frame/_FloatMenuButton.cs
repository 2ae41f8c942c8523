/*
 * A DevExpress button used as a float-menu item that implements IControl. A click first raises
 * BeforeClick, then ItemMouseClick carrying the button's data. Hovering enlarges the button by 2
 * pixels in each direction, and leaving restores the size recorded by SetSize. CloneControl builds
 * a new button from the IControl properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    public class _FloatMenuButton : SimpleButton, IControl
    {
        public event EventHandler BeforeClick;

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.None;

        /// <summary>
        /// Baseline size restored on MouseLeave. Both start at 0, so without a SetSize call,
        /// leaving the button shrinks it to 0 by 0.
        /// </summary>
        private int rheight,rwidth;

        public _FloatMenuButton()
        {
            this.Click += new EventHandler(_ContextMenuButton_Click);
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;

            //按钮的高亮变化
            this.MouseHover += _FloatMenuButton_MouseHover;

            this.MouseLeave += _FloatMenuButton_MouseLeave;
        }

        /// <summary>
        /// Records the baseline as well as applying it. Setting Width and Height directly would
        /// leave MouseLeave restoring an old size.
        /// </summary>
        public void SetSize(int width,int height)
        {
            this.rheight = height;
            this.rwidth = width;
            this.Width = width;
            this.Height = height;
        }

        private void _FloatMenuButton_MouseLeave(object sender, EventArgs e)
        {
            this.Width = this.rwidth;
            this.Height = this.rheight;
        }

        private void _FloatMenuButton_MouseHover(object sender, EventArgs e)
        {
            // SetSize(32, 32) gives 34 by 34 on hover, and MouseLeave returns it to 32 by 32.
            this.Height = this.Height + 2;
            this.Width = this.Width + 2;
        }

        private void _ContextMenuButton_Click(object sender, EventArgs e)
        {
            // BeforeClick runs first, with the button as sender, so handlers can update data
            // before ItemMouseClick reads it.
            BeforeClick?.Invoke(this, EventArgs.Empty);
            ItemMouseClick?.Invoke(sender, new ControlClickArgs
            {
                Control = this,
                Data = this.data
            });
        }

        #region IControl Implements

        public string tabKey { get; set; }

        public string controlKey { get => this.Name; set => this.Name = value; }

        public string actionKey { get; set; }

        public string args { get; set; }

        public string shortcutKey { get; set; }
        public IElement Element { get ; set; }

        public ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.FloatMenu; }
        }

        public object data { get; set; }

        /// <summary>
        /// Stored only; setCaption does nothing and the button's Text is not changed.
        /// </summary>
        public string itemCaption { get; set; }

        public CheckState itemChecked { get; set; }

        public bool itemVisible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.setVisible(value);
            }
        }

        public bool itemEnable
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.setEnable(value);
            }
        }

        public bool itemBeginGroup { get; set; }

        public string tip
        {
            get
            {
                // Maps to the DevExpress ToolTip, so tip and setTip share one value.
                return base.ToolTip;
            }
            set
            {
                setTip(value);
            }
        }

        /// <summary>
        /// Kept apart from Width and Height; neither SetSize nor hovering changes these.
        /// </summary>
        public int width { get; set; }

        public int height { get; set; }

        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public int index { get; set; }

        public Image itemImage
        {
            get
            {
                // Drawn as the background image, centered by the layout set in the constructor.
                return this.BackgroundImage;
            }
            set
            {
                this.BackgroundImage = value;
            }
        }

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs
            {
                Control = this,
                Data = e
            });
        }

        /// <summary>
        /// A float button holds no children, so these child operations do nothing.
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

        public void removeItem()
        {
            parentControl?.removeChildItem(this);
        }

        public void setCaption(string caption)
        {

        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string tip)
        {
            this.ToolTip = tip;
        }

        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }

        public void refreshStatus()
        {
            GarneVex.Instance.RefreshControlStatus(this);
        }

        public IControl CloneControl()
        {
            // Copies the IControl state. The parent, the mainCtl and the ItemMouseClick handlers
            // are shared with the source. BeforeClick handlers, the Width and Height, and the
            // SetSize baseline are not copied, so call SetSize on the clone.
            _FloatMenuButton control = new _FloatMenuButton
            {
                tabKey = this.tabKey,
                actionKey = this.actionKey,
                args = this.args,
                controlKey = this.controlKey,
                shortcutKey = this.shortcutKey,
                data = this.data,
                itemCaption = this.itemCaption,
                itemChecked = this.itemChecked,
                itemLocation = this.itemLocation,
                itemVisible = this.itemVisible,
                itemEnable = this.itemEnable,
                itemBeginGroup = this.itemBeginGroup,
                tip = this.tip,
                width = this.width,
                height = this.height,
                mainCtl = this.mainCtl,
                parentControl = this.parentControl,
                index = this.index,
                itemImage = this.itemImage,
                ItemMouseClick = this.ItemMouseClick,
            };
            control.BackgroundImageLayout = ImageLayout.Center;
            return control;
        }

        public void OnShortcutKeyPress()
        {

        }
        #endregion
    }
}
