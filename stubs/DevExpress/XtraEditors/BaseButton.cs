// Stand-in for DevExpress.XtraEditors.BaseButton (DevExpress is not served): a push button hosting a Windows Forms Button.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class BaseButton : BaseStyleControl, IButtonControl
    {
        private readonly Button button = new Button();
        private readonly AppearanceObject appearanceHovered = new AppearanceObject();
        private readonly AppearanceObject appearancePressed = new AppearanceObject();
        private readonly AppearanceObject appearanceDisabled = new AppearanceObject();
        private BorderStyles buttonStyle = BorderStyles.Default;

        public BaseButton()
        {
            button.UseVisualStyleBackColor = true;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            SetInnerControl(button);
            appearanceHovered.Changed += (s, e) => OnAppearanceChanged();
            appearancePressed.Changed += (s, e) => OnAppearanceChanged();
            appearanceDisabled.Changed += (s, e) => OnAppearanceChanged();
        }

        /// <summary>The Windows Forms button shown.</summary>
        internal Button Button { get { return button; } }

        public AppearanceObject AppearanceHovered { get { return appearanceHovered; } }

        public AppearanceObject AppearancePressed { get { return appearancePressed; } }

        public AppearanceObject AppearanceDisabled { get { return appearanceDisabled; } }

        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set { buttonStyle = value; OnAppearanceChanged(); }
        }

        public DialogResult DialogResult
        {
            get { return button.DialogResult; }
            set { button.DialogResult = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                button.Text = value;
                if (AutoSize) Size = GetPreferredSize(Size.Empty);
            }
        }

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                base.AutoSize = value;
                if (value) Size = GetPreferredSize(Size.Empty);
            }
        }

        /// <summary>The size that fits the caption and image.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            var text = TextRenderer.MeasureText(button.Text ?? string.Empty, button.Font);
            int width = text.Width + 16, height = Math.Max(text.Height + 10, 23);
            var image = button.Image;
            if (image != null)
            {
                if (button.TextImageRelation == TextImageRelation.ImageAboveText || button.TextImageRelation == TextImageRelation.TextAboveImage)
                {
                    width = Math.Max(width, image.Width + 16);
                    height += image.Height + 4;
                }
                else
                {
                    width += image.Width + 4;
                    height = Math.Max(height, image.Height + 8);
                }
            }
            return new Size(width, height);
        }

        void IButtonControl.NotifyDefault(bool value)
        {
            button.NotifyDefault(value);
        }

        void IButtonControl.PerformClick()
        {
            if (Enabled && Visible) button.PerformClick();
        }

        protected override void OnAppearanceChanged()
        {
            base.OnAppearanceChanged();
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) button.UseVisualStyleBackColor = false;
            bool flat = buttonStyle == BorderStyles.NoBorder || buttonStyle == BorderStyles.HotFlat
                || buttonStyle == BorderStyles.Flat || Appearance.Options.UseBorderColor
                || appearanceHovered.Options.UseBackColor || appearancePressed.Options.UseBackColor;
            button.FlatStyle = flat ? FlatStyle.Flat : FlatStyle.Standard;
            if (!flat) return;
            button.FlatAppearance.BorderSize = buttonStyle == BorderStyles.NoBorder || buttonStyle == BorderStyles.HotFlat ? 0 : 1;
            // A see-through border (which a flat button refuses as a colour) is no border.
            if (Appearance.Options.UseBorderColor && Appearance.BorderColor.A == 0) button.FlatAppearance.BorderSize = 0;
            else if (Appearance.Options.UseBorderColor) button.FlatAppearance.BorderColor = Appearance.BorderColor;
            if (appearanceHovered.Options.UseBackColor) button.FlatAppearance.MouseOverBackColor = appearanceHovered.BackColor;
            if (appearancePressed.Options.UseBackColor) button.FlatAppearance.MouseDownBackColor = appearancePressed.BackColor;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (appearanceDisabled.Options.UseForeColor)
                button.ForeColor = Enabled ? (Appearance.Options.UseForeColor ? Appearance.ForeColor : ForeColor) : appearanceDisabled.ForeColor;
        }
    }
}
