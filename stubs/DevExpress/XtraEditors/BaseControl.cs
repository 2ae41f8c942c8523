// Stand-in for DevExpress.XtraEditors.BaseControl (DevExpress is not served): base of the editor controls; tool tips, look-and-feel and a hosted Windows Forms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class BaseControl : Control, ISupportInitialize
    {
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private string toolTip = string.Empty;
        private SuperToolTip superTip;
        private ToolTipController toolTipController;
        private Control innerControl;
        private int initCount;

        /// <summary>The Windows Forms control this control hosts (null when it draws itself).</summary>
        internal Control InnerControl { get { return innerControl; } }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        private static int screenDpi;

        /// <summary>DPI of the display, 96 when it cannot be read (shared by the stand-ins that hide Control.DeviceDpi).</summary>
        internal static int ScreenDpi
        {
            get
            {
                if (screenDpi > 0) return screenDpi;
                try
                {
                    using (var g = Graphics.FromHwnd(IntPtr.Zero))
                        screenDpi = g.DpiX > 0 ? (int)Math.Round(g.DpiX) : 96;
                }
                catch (Exception)
                {
                    screenDpi = 96;
                }
                return screenDpi;
            }
        }

        /// <summary>Control.DeviceDpi, which Mono's Windows Forms does not have: the display's DPI.</summary>
        public new int DeviceDpi { get { return ScreenDpi; } }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value ?? string.Empty; UpdateToolTip(); }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; UpdateToolTip(); }
        }

        public ToolTipIconType ToolTipIconType { get; set; }

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set
            {
                if (toolTipController == value) return;
                toolTipController?.SetToolTip(this, null);
                toolTipController = value;
                UpdateToolTip();
            }
        }

        /// <summary>The visibility last asked for (Visible reads false while a parent is hidden).</summary>
        internal bool OwnVisible { get; private set; } = true;

        protected override void SetVisibleCore(bool value)
        {
            OwnVisible = value;
            base.SetVisibleCore(value);
        }

        /// <summary>True between BeginInit and EndInit.</summary>
        protected bool IsInitializing { get { return initCount > 0; } }

        public virtual void BeginInit()
        {
            initCount++;
        }

        public virtual void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) OnEndInit();
        }

        protected virtual void OnEndInit()
        {
        }

        private void UpdateToolTip()
        {
            string text = superTip != null && superTip.Items.Count > 0 ? superTip.PlainText : toolTip;
            var controller = toolTipController ?? ToolTipController.DefaultController;
            controller.SetToolTip(this, text);
            if (innerControl != null) controller.SetToolTip(innerControl, text);
        }

        /// <summary>Hosts a Windows Forms control filling this one, and passes its mouse and key events on as this control's.</summary>
        protected void SetInnerControl(Control inner)
        {
            innerControl = inner;
            SetStyle(ControlStyles.Selectable, false);
            inner.Dock = DockStyle.Fill;
            // Mono may give a hosted window its own preferred size when it is created; lay it out again afterwards.
            inner.HandleCreated += (s, e) =>
            {
                if (IsHandleCreated) BeginInvoke(new MethodInvoker(() => PerformLayout()));
            };
            HostControl(inner);
            UpdateToolTip();
        }

        /// <summary>Adds a Windows Forms control to this one and passes its mouse and key events on as this control's.</summary>
        internal void HostControl(Control inner)
        {
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseClick += (s, e) => OnMouseClick(Translate(e));
            inner.MouseDoubleClick += (s, e) => OnMouseDoubleClick(Translate(e));
            inner.MouseDown += (s, e) => OnMouseDown(Translate(e));
            inner.MouseUp += (s, e) => OnMouseUp(Translate(e));
            inner.MouseMove += (s, e) => OnMouseMove(Translate(e));
            inner.MouseWheel += (s, e) => OnMouseWheel(Translate(e));
            inner.MouseEnter += (s, e) => OnMouseEnter(e);
            inner.MouseLeave += (s, e) => OnMouseLeave(e);
            inner.MouseHover += (s, e) => OnMouseHover(e);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.DragEnter += (s, e) => OnDragEnter(e);
            inner.DragOver += (s, e) => OnDragOver(e);
            inner.DragDrop += (s, e) => OnDragDrop(e);
            inner.DragLeave += (s, e) => OnDragLeave(e);
            inner.AllowDrop = AllowDrop;
            inner.TabStop = true;
            Controls.Add(inner);

            MouseEventArgs Translate(MouseEventArgs e)
            {
                return new MouseEventArgs(e.Button, e.Clicks, e.X + inner.Left, e.Y + inner.Top, e.Delta);
            }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                if (innerControl != null) innerControl.AllowDrop = value;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (innerControl != null && innerControl.CanFocus && !innerControl.Focused) innerControl.Focus();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }
    }
}
