// Stand-in for DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton (DevExpress is not served): a button in a group box caption.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    public class GroupBoxButton : IBaseButton, IButtonProperties
    {
        private readonly ButtonImageOptions imageOptions;

        /// <summary>
        /// This stub drops the width, superTip, useImage and groupIndex arguments, while the
        /// DevExpress GroupBoxButton keeps them as button settings.
        /// </summary>
        public GroupBoxButton(string caption, bool useCaption, ButtonImageOptions imageOptions, ButtonStyle style, string toolTip, int width,
            bool enabled, SuperToolTip superTip, bool useImage, bool isChecked, bool visible, object tag, int groupIndex)
        {
            Caption = caption;
            UseCaption = useCaption;
            this.imageOptions = imageOptions ?? new ButtonImageOptions();
            Style = style;
            ToolTip = toolTip;
            Enabled = enabled;
            Checked = isChecked;
            Visible = visible;
            Tag = tag;
        }

        public string Caption { get; set; }

        public bool UseCaption { get; set; }

        public ButtonStyle Style { get; set; }

        public string ToolTip { get; set; }

        public bool Enabled { get; set; }

        public bool Checked { get; set; }

        public bool Visible { get; set; }

        public object Tag { get; set; }

        public ButtonImageOptions ImageOptions { get { return imageOptions; } }

        public Image Image { get { return imageOptions.Image; } }

        public IButtonProperties Properties { get { return this; } }
    }
}
