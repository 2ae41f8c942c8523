// Stand-in for DevExpress.XtraBars.Docking.DockPanel (DevExpress is not served): a captioned panel docked to a form edge (or floating in a tool window) by its dock manager; it draws its caption, caption buttons and, as a tab container, its tabs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;

namespace DevExpress.XtraBars.Docking
{
    public class DockPanel : Control
    {
        private const int CaptionHeight = 22;
        private const int TabHeight = 22;
        private readonly List<DockPanel> childPanels = new List<DockPanel>();
        private readonly List<KeyValuePair<object, Rectangle>> hotSpots = new List<KeyValuePair<object, Rectangle>>();
        private readonly ToolTip toolTip = new ToolTip();
        private DockingStyle dock = DockingStyle.Left;
        private DockVisibility visibility = DockVisibility.Visible;
        private DockPanel activeChild;
        private bool tabbed;
        private Form floatForm;
        private object hoverSpot;
        private Size floatSize;
        private Point floatLocation;
        private static readonly object CloseSpot = new object();

        public DockPanel()
        {
            CustomHeaderButtons = new CustomHeaderButtonCollection(this);
            Options.Changed += (s, e) => Invalidate();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Padding = new Padding(1, CaptionHeight, 1, 1);
            Size = new Size(200, 200);
            base.Dock = DockStyle.Left;
        }

        /// <summary>
        /// Expanding, Expanded, Collapsing and Collapsed are declared but never raised in this
        /// stub, while DevExpress raises them when an auto-hidden panel slides out and back in.
        /// </summary>
        public event DockPanelCancelEventHandler Expanding;

        public event DockPanelEventHandler Expanded;

        public event DockPanelEventHandler Collapsing;

        public event DockPanelEventHandler Collapsed;

        /// <summary>Raised before the panel closes; setting Cancel keeps it open.</summary>
        public event DockPanelCancelEventHandler ClosingPanel;

        public event DockPanelEventHandler ClosedPanel;

        /// <summary>Raised on a tab container when another tab becomes active.</summary>
        public event DockPanelEventHandler ActiveChildChanged;

        /// <summary>Raised when a push-style caption button is clicked.</summary>
        public event ButtonEventHandler CustomButtonClick;

        public event ButtonEventHandler CustomButtonChecked;

        public event ButtonEventHandler CustomButtonUnchecked;

        public DockPanelOptions Options { get; } = new DockPanelOptions();

        public CustomHeaderButtonCollection CustomHeaderButtons { get; }

        public DockManager DockManager { get; private set; }

        /// <summary>The container panel this panel was docked into (split or tabs), or null.</summary>
        public DockPanel ParentPanel { get; private set; }

        public Guid ID { get; set; } = Guid.NewGuid();

        /// <summary>The client size of the panel's tool window while floating.</summary>
        public Size FloatSize
        {
            get { return floatSize; }
            set
            {
                floatSize = value;
                if (floatForm != null && !value.IsEmpty) floatForm.ClientSize = value;
            }
        }

        /// <summary>The screen location of the panel's tool window while floating.</summary>
        public Point FloatLocation
        {
            get { return floatLocation; }
            set
            {
                floatLocation = value;
                if (floatForm != null) floatForm.Location = value;
            }
        }

        public bool FloatVertical { get; set; }

        public Size OriginalSize { get; set; }

        public DockingStyle SavedDock { get; set; }

        public int SavedIndex { get; set; }

        /// <summary>Where the panel is docked; Float shows it in its own tool window.</summary>
        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                ApplyDock();
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                bool show = value == DockVisibility.Visible;
                if (show && Parent == null && ParentPanel == null && floatForm == null && dock != DockingStyle.Float)
                    DockManager?.PlaceOnForm(this, dock);
                if (floatForm != null)
                {
                    Visible = true;
                    if (show && !floatForm.Visible) ShowFloatForm();
                    else if (!show && floatForm.Visible) floatForm.Hide();
                }
                else
                    Visible = show;
                ParentPanel?.LayoutChildren();
            }
        }

        /// <summary>Whether this container shows its child panels as tabs (otherwise side by side).</summary>
        public bool Tabbed
        {
            get { return tabbed; }
            set
            {
                tabbed = value;
                LayoutChildren();
            }
        }

        /// <summary>The shown tab of a tab container.</summary>
        public DockPanel ActiveChild
        {
            get { return activeChild; }
            set
            {
                if (activeChild == value || (value != null && !childPanels.Contains(value))) return;
                activeChild = value;
                LayoutChildren();
                ActiveChildChanged?.Invoke(this, new DockPanelEventArgs(value));
            }
        }

        /// <summary>The container holding the panel's content, created when the panel has none.</summary>
        public ControlContainer ControlContainer
        {
            get
            {
                var container = Controls.OfType<ControlContainer>().FirstOrDefault();
                if (container == null)
                {
                    container = new ControlContainer();
                    Controls.Add(container);
                }
                return container;
            }
        }

        /// <summary>Whether the panel draws a caption: not for a split container (its children have theirs) nor for a tab (its container shows it).</summary>
        private bool HasCaption
        {
            get { return !(childPanels.Count > 0 && !tabbed) && !(ParentPanel != null && ParentPanel.tabbed); }
        }

        private void UpdatePadding()
        {
            Padding = new Padding(1, HasCaption ? CaptionHeight : 0, 1, tabbed && childPanels.Count > 0 ? TabHeight + 1 : 1);
        }

        /// <summary>The area left for content: below the caption (and above a tab container's tabs).</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                var r = ClientRectangle;
                var p = Padding;
                return new Rectangle(r.X + p.Left, r.Y + p.Top, Math.Max(0, r.Width - p.Horizontal), Math.Max(0, r.Height - p.Vertical));
            }
        }

        public new void Show()
        {
            Visibility = DockVisibility.Visible;
        }

        public new void Hide()
        {
            Visibility = DockVisibility.Hidden;
        }

        /// <summary>Hides the panel unless a ClosingPanel handler cancels, then raises ClosedPanel.</summary>
        public void Close()
        {
            var e = new DockPanelCancelEventArgs(this);
            ClosingPanel?.Invoke(this, e);
            if (e.Cancel) return;
            Visibility = DockVisibility.Hidden;
            ClosedPanel?.Invoke(this, new DockPanelEventArgs(this));
        }

        /// <summary>Makes the panel belong to a dock manager.</summary>
        public void Register(DockManager manager)
        {
            DockManager = manager;
            if (manager != null && !manager.Panels.Contains(this))
                manager.Panels.Add(this);
        }

        /// <summary>Docks this panel beside another one, inside a shared container.</summary>
        public void DockTo(DockPanel panel)
        {
            if (panel == null || panel == this) return;
            var container = panel.childPanels.Count > 0 && !panel.tabbed ? panel : MakeContainer(panel, false);
            container.AddChild(this);
        }

        /// <summary>Docks this panel as a tab of another panel's tab container (created when needed).</summary>
        public void DockAsTab(DockPanel panel)
        {
            if (panel == null || panel == this) return;
            DockPanel container;
            if (panel.ParentPanel != null && panel.ParentPanel.tabbed) container = panel.ParentPanel;
            else if (panel.childPanels.Count > 0 && panel.tabbed) container = panel;
            else container = MakeContainer(panel, true);
            container.AddChild(this);
            container.ActiveChild = this;
        }

        /// <summary>Puts a new container panel where the given panel is, and moves the panel into it.</summary>
        private DockPanel MakeContainer(DockPanel panel, bool asTabs)
        {
            var container = new DockPanel { tabbed = asTabs, Text = panel.Text };
            container.Register(panel.DockManager ?? DockManager);
            var host = panel.Parent;
            container.Size = panel.Size;
            container.dock = panel.dock;
            container.ApplyDock();
            if (host != null && panel.floatForm == null)
            {
                int index = host.Controls.GetChildIndex(panel);
                host.Controls.Add(container);
                host.Controls.SetChildIndex(container, index);
            }
            container.AddChild(panel);
            return container;
        }

        private void AddChild(DockPanel panel)
        {
            panel.ParentPanel?.RemoveChild(panel);
            panel.CloseFloatForm();
            panel.ParentPanel = this;
            panel.dock = DockingStyle.Fill;
            childPanels.Add(panel);
            if (panel.Parent != this) Controls.Add(panel);
            if (tabbed && activeChild == null) activeChild = panel;
            LayoutChildren();
        }

        private void RemoveChild(DockPanel panel)
        {
            childPanels.Remove(panel);
            if (panel.Parent == this) Controls.Remove(panel);
            panel.ParentPanel = null;
            panel.UpdatePadding();
            if (activeChild == panel) activeChild = childPanels.FirstOrDefault();
            LayoutChildren();
        }

        internal void Detach()
        {
            ParentPanel?.RemoveChild(this);
            CloseFloatForm();
            Parent?.Controls.Remove(this);
        }

        /// <summary>Shows a tab container's active child, or a split container's children one after another.</summary>
        internal void LayoutChildren()
        {
            if (childPanels.Count == 0) return;
            SuspendLayout();
            UpdatePadding();
            foreach (var child in childPanels)
                child.UpdatePadding();
            var shown = childPanels.Where(c => c.visibility == DockVisibility.Visible).ToList();
            if (tabbed)
            {
                foreach (var child in childPanels)
                {
                    child.SetDock(DockStyle.Fill);
                    child.Visible = child == activeChild && child.visibility == DockVisibility.Visible;
                }
            }
            else
            {
                bool vertical = dock == DockingStyle.Left || dock == DockingStyle.Right || dock == DockingStyle.Fill || dock == DockingStyle.Float;
                var area = DisplayRectangle;
                for (int i = 0; i < shown.Count; i++)
                {
                    var child = shown[i];
                    if (i == shown.Count - 1)
                        child.SetDock(DockStyle.Fill);
                    else if (vertical)
                    {
                        child.SetDock(DockStyle.Top);
                        child.Height = Math.Max(40, area.Height / shown.Count);
                    }
                    else
                    {
                        child.SetDock(DockStyle.Left);
                        child.Width = Math.Max(40, area.Width / shown.Count);
                    }
                    Controls.SetChildIndex(child, shown.Count - 1 - i);
                }
            }
            ResumeLayout(true);
            Invalidate();
        }

        private void SetDock(DockStyle style)
        {
            base.Dock = style;
        }

        /// <summary>Docks the control to its form edge, or moves it into a floating tool window.</summary>
        private void ApplyDock()
        {
            if (ParentPanel != null) return;
            if (dock == DockingStyle.Float)
            {
                if (floatForm == null)
                {
                    var owner = DockManager?.Form?.FindForm();
                    floatForm = new Form
                    {
                        FormBorderStyle = FormBorderStyle.SizableToolWindow,
                        ShowInTaskbar = false,
                        StartPosition = FormStartPosition.Manual,
                        Text = Text,
                        ClientSize = FloatSize.IsEmpty ? Size : FloatSize,
                        Location = FloatLocation,
                        Owner = owner
                    };
                    floatForm.FormClosing += (s, e) =>
                    {
                        if (e.CloseReason != CloseReason.UserClosing) return;
                        e.Cancel = true;
                        Close();
                    };
                }
                base.Dock = DockStyle.Fill;
                floatForm.Controls.Add(this);
                if (visibility == DockVisibility.Visible) ShowFloatForm();
                return;
            }
            CloseFloatForm();
            switch (dock)
            {
                case DockingStyle.Top: base.Dock = DockStyle.Top; break;
                case DockingStyle.Bottom: base.Dock = DockStyle.Bottom; break;
                case DockingStyle.Right: base.Dock = DockStyle.Right; break;
                case DockingStyle.Fill: base.Dock = DockStyle.Fill; break;
                default: base.Dock = DockStyle.Left; break;
            }
            LayoutChildren();
        }

        /// <summary>Shows the floating tool window, once its owner form is shown.</summary>
        private void ShowFloatForm()
        {
            var form = floatForm;
            var owner = form?.Owner;
            if (form == null) return;
            if (owner != null && !owner.Visible)
            {
                EventHandler shown = null;
                shown = (s, e) =>
                {
                    owner.Shown -= shown;
                    if (floatForm == form && visibility == DockVisibility.Visible) form.Show(owner);
                };
                owner.Shown += shown;
                return;
            }
            form.Show();
        }

        private void CloseFloatForm()
        {
            if (floatForm == null) return;
            var form = floatForm;
            floatForm = null;
            if (Parent == form) form.Controls.Remove(this);
            form.Dispose();
        }

        internal void OnHeaderButtonChanged(object sender, EventArgs e)
        {
            Invalidate();
            ParentPanel?.Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (floatForm != null) floatForm.Text = Text;
            ParentPanel?.Invalidate();
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer && childPanels.Count == 0)
                e.Control.Dock = DockStyle.Fill;
        }

        /// <summary>Computes where the caption buttons and tabs are, right to left from the close button.</summary>
        private void LayoutHotSpots(Graphics g)
        {
            // Only the close button and the custom header buttons are placed in the caption here,
            // so Options.ShowAutoHideButton and the maximize button are never shown, unlike
            // DevExpress, whose docked panels show an auto-hide pin button next to the close
            // button by default.
            hotSpots.Clear();
            int right = Width - 2;
            var owner = CaptionOwner;
            if (!HasCaption)
                right = -1;
            else if (owner.Options.ShowCloseButton)
            {
                hotSpots.Add(new KeyValuePair<object, Rectangle>(CloseSpot, new Rectangle(right - 18, 2, 18, CaptionHeight - 4)));
                right -= 20;
            }
            foreach (var button in owner.CustomHeaderButtons.OrderBy(b => b.VisibleIndex).Reverse())
            {
                if (!HasCaption) break;
                int w = 8;
                if (button.Image != null) w += Math.Min(button.Image.Width, 16) + 2;
                if (button.UseCaption && !string.IsNullOrEmpty(button.Caption)) w += TextRenderer.MeasureText(g, button.Caption, Font).Width;
                w = Math.Max(w, 20);
                hotSpots.Add(new KeyValuePair<object, Rectangle>(button, new Rectangle(right - w, 2, w, CaptionHeight - 4)));
                right -= w + 2;
            }
            if (tabbed)
            {
                int x = 2;
                foreach (var child in childPanels.Where(c => c.visibility == DockVisibility.Visible))
                {
                    int w = Math.Max(TextRenderer.MeasureText(g, child.Text ?? string.Empty, Font).Width + 12, 40);
                    hotSpots.Add(new KeyValuePair<object, Rectangle>(child, new Rectangle(x, Height - TabHeight - 1, w, TabHeight)));
                    x += w;
                }
            }
        }

        /// <summary>
        /// Paints the caption, buttons and tabs with plain system colours, while DevExpress draws
        /// dock panels through its skins and look-and-feel settings.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(SystemColors.Control);
            LayoutHotSpots(g);
            if (HasCaption)
            {
                var caption = new Rectangle(0, 0, Width, CaptionHeight);
                using (var brush = new SolidBrush(SystemColors.ControlLight))
                    g.FillRectangle(brush, caption);
                string title = tabbed && activeChild != null ? activeChild.Text : Text;
                int textRight = hotSpots.Where(h => h.Value.Top < CaptionHeight && !(h.Key is DockPanel)).Select(h => h.Value.Left).DefaultIfEmpty(Width).Min();
                TextRenderer.DrawText(g, title, Font, new Rectangle(6, 0, Math.Max(0, textRight - 8), CaptionHeight), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
            foreach (var spot in hotSpots)
            {
                var r = spot.Value;
                if (spot.Key == CloseSpot)
                {
                    TextRenderer.DrawText(g, "\u00D7", Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    continue;
                }
                var button = spot.Key as CustomHeaderButton;
                if (button != null)
                {
                    if (button.Checked || spot.Key == hoverSpot)
                        using (var brush = new SolidBrush(button.Checked ? SystemColors.ControlDark : SystemColors.ControlLightLight))
                            g.FillRectangle(brush, r);
                    int x = r.X + 4;
                    if (button.Image != null)
                    {
                        int size = Math.Min(button.Image.Width, 16);
                        g.DrawImage(button.Image, x, r.Y + (r.Height - size) / 2, size, size);
                        x += size + 2;
                    }
                    if (button.UseCaption && !string.IsNullOrEmpty(button.Caption))
                        TextRenderer.DrawText(g, button.Caption, Font, new Rectangle(x, r.Y, r.Right - x, r.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                    continue;
                }
                var child = spot.Key as DockPanel;
                if (child != null)
                {
                    using (var brush = new SolidBrush(child == activeChild ? SystemColors.Window : SystemColors.Control))
                        g.FillRectangle(brush, r);
                    g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(g, child.Text, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
        }

        /// <summary>The panel whose caption buttons are shown: a tab container shows its active tab's.</summary>
        private DockPanel CaptionOwner
        {
            get { return tabbed && activeChild != null ? activeChild : this; }
        }

        /// <summary>Clicks a caption button: a check button toggles and raises checked/unchecked, a push button raises its click.</summary>
        private void PressHeaderButton(CustomHeaderButton button)
        {
            if (button.Style == ButtonStyle.CheckButton)
            {
                button.Checked = !button.Checked;
                if (button.Checked) CustomButtonChecked?.Invoke(this, new ButtonEventArgs(button));
                else CustomButtonUnchecked?.Invoke(this, new ButtonEventArgs(button));
            }
            else
                CustomButtonClick?.Invoke(this, new ButtonEventArgs(button));
        }

        private object SpotAt(Point point)
        {
            foreach (var spot in hotSpots)
                if (spot.Value.Contains(point)) return spot.Key;
            return null;
        }

        /// <summary>
        /// Mouse input here only tracks hovering over caption spots and clicks them; dragging a
        /// caption never floats or re-docks the panel and double-clicking it does nothing, unlike
        /// DevExpress, where a caption drag moves the panel and, with FloatOnDblClick, a
        /// double-click floats it.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var spot = SpotAt(e.Location);
            if (spot == hoverSpot) return;
            hoverSpot = spot;
            toolTip.SetToolTip(this, (spot as CustomHeaderButton)?.ToolTip);
            Invalidate(new Rectangle(0, 0, Width, CaptionHeight));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hoverSpot = null;
            Invalidate(new Rectangle(0, 0, Width, CaptionHeight));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            var spot = SpotAt(e.Location);
            if (spot == CloseSpot)
            {
                CaptionOwner.Close();
                return;
            }
            var button = spot as CustomHeaderButton;
            if (button != null)
            {
                CaptionOwner.PressHeaderButton(button);
                Invalidate();
                return;
            }
            var child = spot as DockPanel;
            if (child != null) ActiveChild = child;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
                CloseFloatForm();
            }
            base.Dispose(disposing);
        }
    }
}
