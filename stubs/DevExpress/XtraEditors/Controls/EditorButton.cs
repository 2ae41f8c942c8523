// Stand-in for DevExpress.XtraEditors.Controls.EditorButton (DevExpress is not served): a button shown at the side of a button editor.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        private readonly EditorButtonImageOptions imageOptions;
        private readonly SerializableAppearanceObject appearance;
        private string caption = string.Empty;
        private bool enabled = true;
        private bool visible = true;
        private string toolTip = string.Empty;
        internal event EventHandler Changed;

        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
            : this(kind, string.Empty, -1, true, true, false, new EditorButtonImageOptions())
        {
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft)
            : this(kind, caption, width, enabled, visible, isLeft, new EditorButtonImageOptions())
        {
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions)
        {
            Kind = kind;
            this.caption = caption ?? string.Empty;
            Width = width;
            this.enabled = enabled;
            this.visible = visible;
            IsLeft = isLeft;
            this.imageOptions = imageOptions ?? new EditorButtonImageOptions();
            this.imageOptions.Changed += (s, e) => OnChanged();
            appearance = new SerializableAppearanceObject();
            appearance.Changed += (s, e) => OnChanged();
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions,
            KeyShortcut shortcut, SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered,
            SerializableAppearanceObject appearancePressed, SerializableAppearanceObject appearanceDisabled, string toolTip, object tag,
            SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
            : this(kind, caption, width, enabled, visible, isLeft, imageOptions)
        {
            // This stub drops the shortcut, the hovered, pressed and disabled appearances and the
            // tool-tip anchor, while DevExpress keeps each of them as a property of the button.
            if (appearance != null) this.appearance.Assign(appearance);
            this.toolTip = toolTip ?? string.Empty;
            Tag = tag;
            SuperTip = superTip;
        }

        public ButtonPredefines Kind { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        public int Width { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        public bool IsLeft { get; set; }

        public EditorButtonImageOptions ImageOptions { get { return imageOptions; } }

        public SerializableAppearanceObject Appearance { get { return appearance; } }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value ?? string.Empty; OnChanged(); }
        }

        public object Tag { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public event EventHandler Click;

        /// <summary>Raises Click, as pressing the button does.</summary>
        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
