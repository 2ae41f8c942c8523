// Program G's backstage separator, missing from GarneVex.Controls: the twin of DalnoLin.Frame._BackstageSeparator (DalnoLin.Controls, in PluginToolbar.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    public class _BackstageSeparator:BackstageViewItemSeparator,IControl
    {
        public string tabKey { get; set; }
        public string controlKey { get; set; }
        public string actionKey { get; set; }
        public string args { get; set; }
        public EnumVipType? VipType { get; set; }
        public string VipMessage { get; set; }
        public string BuyVipBuriedCode { get; set; }
        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType { get { return ControlTypeEnum.BackstageSeparator; } }
        public object data { get; set; }
        public string itemCaption { get; set; }
        public Image itemImage { get; set; }
        public CheckState itemChecked { get; set; }
        public bool itemVisible { get; set; }
        public bool itemEnable { get; set; }
        public bool itemBeginGroup { get; set; }
        public string tip { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public IElement Element { get; set; }
        public BarItemLocation itemLocation { get; set; }
        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }
        public IList<IControl> childControls { get; set; }
        public int index { get; set; }

        public event EventHandler<ControlClickArgs> ItemMouseClick;
        public void addChildItem(IControl control)
        {
        }

        public void controlMouseClick(object sender, EventArgs e)
        {
        }

        public IControl CloneControl()
        {
            return null;
        }

        public void refreshStatus()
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
        }

        public void setCaption(string caption)
        {
        }

        public void setEnable(bool flag)
        {
        }

        public void setTip(string tip)
        {
        }

        public void setVisible(bool flag)
        {
        }

        public void OnShortcutKeyPress()
        {
        }
    }
}
