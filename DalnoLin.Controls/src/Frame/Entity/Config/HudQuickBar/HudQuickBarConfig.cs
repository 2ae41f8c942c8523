/*
 * Describes a HUD quick bar in XML as a three-level tree: a HudQuickBar holds Group elements, and
 * each group holds Button elements. InitChildElement on each level initializes the children, sets
 * their ParentElement and adds them to ChildElement, so the tree is linked top to bottom once the
 * root is initialized. CreateItemControl turns each level into its matching _HudQuickBarControl,
 * _HudGroupControl or _HudButtonControl. A button reads its group's Align when building its
 * control, so the button must have been linked under a HudGroup first.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using GarneVex.CommonTools;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;
using DalnoLin.Frame.Entity.Control.HudQuickBar;

namespace DalnoLin.Frame.Entity.Config.HudQuickBar
{
    [XmlRoot("HudQuickBar")]
    public class HudQuickBar : ElementBase, IElement
    {
        [XmlElement("Group")]
        public List<HudGroup> Group { get; set; }
        public override IControl CreateItemControl()
        {
            var control = new _HudQuickBarControl();
            return control;
        }

        public override void InitChildElement()
        {
            base.InitChildElement();
            // XmlSerializer leaves Group null when the bar has no Group elements, so the loop is
            // skipped.
            if (Group != null)
            {             
               
                foreach (var item in Group)
                {
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
        }
    }

    [XmlRoot("Group")]
    public class HudGroup : ElementBase, IElement
    {
        /// <summary>
        /// Integer alignment code that each child button casts to EnumAlign for its own control.
        /// </summary>
        [XmlAttribute]
        public int Align { get; set; }
        [XmlElement("Button")]
        public List<HudButton> Button { get; set; }
        
        public override IControl CreateItemControl()
        {
            var control = new _HudGroupControl();
            return control;
        }
        public override void InitChildElement()
        {
            base.InitChildElement();
            if (Button != null)
            {
                foreach (var item in Button)
                {
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
        }
    }

    [XmlRoot("Button")]
    public class HudButton : ElementBase, IElement
    {
        [XmlAttribute]
        public string BigImage { get; set; }
        [XmlAttribute]
        public int OffsetX
        {
            get;set;
            
        }
        [XmlAttribute]
        public int OffsetY
        {
            get; set;
        }
        public override IControl CreateItemControl()
        {
            var textStyle = new GSOTextStyle()
            {
                ForeColor = Color.White,
                FontSize = 9
            };
            var button = new _HudButtonControl();
            // The named icon is found by ICONHelper, converted to bytes by ImgHelper and handed to
            // the button as image data.
            button.SetImageData(ImgHelper.GetByteByImage(ICONHelper.FindImage(this.Image)));
            // Requires ParentElement to be a HudGroup, as HudGroup.InitChildElement sets it; any
            // other parent makes the as-cast yield null, and this line then throws.
            button.Align = (EnumAlign)(ParentElement as HudGroup).Align;
            button.tip = this.Tip;
            button.TextAlign = EnumAlign.BottomCenter;
            // The caption sits bottom-centre, moved by (0, -10) through TextOffset.
            button.TextOffset = new GSOPoint2d(0,-10);
            // Name becomes the control's key, which _HudQuickBarControl matches against the
            // clicked HUD control's name.
            button.Name = Name;
            // The offset is derived from the alignment and then applied with SetOffset.
            var offset = GetOffsetPointByAlign(button.Align);
            button.SetOffset(offset.X,offset.Y);
            return button;
        }
        /// <summary>
        /// Every alignment case, and the default, leaves the point unchanged, so the result is
        /// always (OffsetX, OffsetY); OffsetX 20 and OffsetY 5 give (20, 5) whatever the alignment.
        /// </summary>
        private Point GetOffsetPointByAlign(EnumAlign align)
        {
            var pt = new Point(OffsetX,OffsetY);
            switch (align)
            {
                case EnumAlign.BottomCenter:
                    break;
                case EnumAlign.BottomLeft:
                    break;
                case EnumAlign.BottomRight:
                    break;
                case EnumAlign.CenterCenter:
                    break;
                case EnumAlign.CenterLeft:
                    break;
                case EnumAlign.CenterRight:
                    break;
                case EnumAlign.TopCenter:
                    break;
                case EnumAlign.TopLeft:
                    break;
                case EnumAlign.TopRight:
                    break;
                default:
                    break;
            }
            return pt;
        }
    }

}
