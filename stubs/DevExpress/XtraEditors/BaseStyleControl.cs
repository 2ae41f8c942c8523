// Stand-in for DevExpress.XtraEditors.BaseStyleControl (DevExpress is not served): a control with an Appearance and a border style.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class BaseStyleControl : BaseControl
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private BorderStyles borderStyle = BorderStyles.Default;

        public BaseStyleControl()
        {
            appearance.Changed += (s, e) => OnAppearanceChanged();
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnAppearanceChanged(); }
        }

        /// <summary>Shows the appearance's colours and font on this control (and the control it hosts).</summary>
        protected virtual void OnAppearanceChanged()
        {
            ApplyAppearance(this, appearance);
            if (InnerControl != null) ApplyAppearance(InnerControl, appearance);
            Invalidate();
        }

        internal static void ApplyAppearance(Control control, AppearanceObject appearance)
        {
            if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty)
            {
                try
                {
                    control.BackColor = appearance.BackColor;
                }
                catch (ArgumentException)
                {
                    // A see-through colour on a control that cannot show one: the control keeps its own back colour.
                }
            }
            if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty) control.ForeColor = appearance.ForeColor;
            var font = appearance.FontOrNull;
            if (font != null) control.Font = font;
        }

        /// <summary>Draws the border chosen by BorderStyle.</summary>
        internal static void DrawBorder(Graphics g, Rectangle bounds, BorderStyles style, Color borderColor)
        {
            if (style == BorderStyles.NoBorder) return;
            var color = borderColor.IsEmpty ? SystemColors.ControlDark : borderColor;
            ControlPaint.DrawBorder(g, bounds, color, ButtonBorderStyle.Solid);
        }
    }
}
