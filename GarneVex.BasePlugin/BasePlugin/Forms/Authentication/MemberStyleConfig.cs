/*
 * Holds the display settings for one membership tier: tier text, label and time colours,
 * background image, content description and button texts, all set by the constructor and writable
 * afterwards.
 */
using System.Drawing;

namespace GarneVex.BasePlugin.Forms.Authentication
{
    public class MemberStyleConfig
    {
        public string VipTypeDescription { get; set; }
        public Color LabelColor { get; set; }
        public Color TimeLabelColor { get; set; }
        public Image BackgroundImage {get;set;}
        public string VipContentDescription { get; set; }
        public string VipBtnText { get; set; }
        public string  UpgradeVipText { get; set; }  // 非vip升级按钮文本
        /// <summary>
        /// upgradeVipText defaults to an empty string when it is omitted.
        /// </summary>
        public MemberStyleConfig(string vipTypeText, Color labelColor, Color timeLabelColor,Image backgroundImage,string description ,string vipBtnText,string upgradeVipText = "")
        {
            this.VipTypeDescription = vipTypeText;
            this.LabelColor = labelColor;
            this.TimeLabelColor = timeLabelColor;
            this.BackgroundImage = backgroundImage;
            this.VipContentDescription = description;
            this.VipBtnText = vipBtnText;
            this.UpgradeVipText = upgradeVipText;
        }
    }
}
