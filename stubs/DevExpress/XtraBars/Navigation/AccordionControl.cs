// Stand-in for DevExpress.XtraBars.Navigation.AccordionControl (DevExpress is not served): a vertical list of element headers (drawn by the control); clicking a header expands or collapses it, showing its elements or its content container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public class AccordionControl : Control, ISupportInitialize
    {
        private readonly List<KeyValuePair<AccordionControlElement, Rectangle>> headers = new List<KeyValuePair<AccordionControlElement, Rectangle>>();
        private readonly List<KeyValuePair<ContextItem, KeyValuePair<AccordionControlElement, Rectangle>>> buttons = new List<KeyValuePair<ContextItem, KeyValuePair<AccordionControlElement, Rectangle>>>();
        private readonly HashSet<AccordionControlElement> watched = new HashSet<AccordionControlElement>();
        private int itemHeight = 32;
        private bool initializing;
        private bool layingOut;

        public AccordionControl()
        {
            Elements.Changed += (s, e) => LayoutElements();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>Raised before an element expands or collapses; setting Cancel keeps its state.</summary>
        public event ExpandStateChangingEventHandler ExpandStateChanging;

        public AccordionControlElementCollection Elements { get; } = new AccordionControlElementCollection();

        public int ItemHeight
        {
            get { return itemHeight; }
            set { itemHeight = value > 0 ? value : 32; LayoutElements(); }
        }

        /// <summary>
        /// Stored but never read in this stub, so the control never scrolls and headers or
        /// containers below the bottom edge are cut off; the real AccordionControl shows a scroll
        /// bar when its elements overflow, as this mode directs.
        /// </summary>
        public ScrollBarMode ScrollBarMode { get; set; }

        public void ExpandElement(AccordionControlElement element)
        {
            RequestState(element, AccordionElementState.Expanded);
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            LayoutElements();
        }

        /// <summary>Asks handlers, then changes the element's state; expanding an item collapses the other expanded items.</summary>
        private void RequestState(AccordionControlElement element, AccordionElementState state)
        {
            if (element == null || element.Expanded == (state == AccordionElementState.Expanded)) return;
            var e = new ExpandStateChangingEventArgs(element, state);
            ExpandStateChanging?.Invoke(this, e);
            if (e.Cancel) return;
            element.Expanded = state == AccordionElementState.Expanded;
            if (state == AccordionElementState.Expanded && element.Style == ElementStyle.Item)
            {
                foreach (var other in AllElements(Elements).Where(o => o != element && o.Style == ElementStyle.Item && o.Expanded).ToList())
                    RequestState(other, AccordionElementState.Collapsed);
            }
        }

        private static IEnumerable<AccordionControlElement> AllElements(IEnumerable<AccordionControlElement> elements)
        {
            foreach (var element in elements)
            {
                yield return element;
                foreach (var child in AllElements(element.Elements))
                    yield return child;
            }
        }

        /// <summary>Places the visible headers top to bottom and the expanded items' content containers under them.</summary>
        private void LayoutElements()
        {
            if (initializing || layingOut) return;
            layingOut = true;
            try
            {
                foreach (var element in AllElements(Elements))
                {
                    if (watched.Add(element)) element.Changed += (s, e) => LayoutElements();
                }
                headers.Clear();
                var shown = new List<AccordionContentContainer>();
                int fixedHeight = 0;
                Measure(Elements, shown, ref fixedHeight);
                int stretchCount = shown.Count(c => c.SizeMode == AccordionContentContainerSizeMode.Stretch);
                int free = Math.Max(0, ClientSize.Height - fixedHeight);
                int y = 0;
                Place(Elements, shown, stretchCount > 0 ? free / stretchCount : 0, ref y);
                foreach (var container in AllElements(Elements).Select(o => o.ContentContainer).Where(c => c != null).Distinct())
                {
                    if (container.Parent != this) Controls.Add(container);
                    container.Visible = shown.Contains(container);
                }
            }
            finally
            {
                layingOut = false;
            }
            Invalidate();
        }

        private void Measure(IEnumerable<AccordionControlElement> elements, List<AccordionContentContainer> shown, ref int height)
        {
            foreach (var element in elements)
            {
                if (element.HeaderVisible) height += itemHeight;
                if (!element.Expanded) continue;
                if (element.ContentContainer != null)
                {
                    shown.Add(element.ContentContainer);
                    if (element.ContentContainer.SizeMode == AccordionContentContainerSizeMode.Fixed) height += element.ContentContainer.Height;
                }
                else
                    Measure(element.Elements, shown, ref height);
            }
        }

        private void Place(IEnumerable<AccordionControlElement> elements, List<AccordionContentContainer> shown, int stretchHeight, ref int y)
        {
            foreach (var element in elements)
            {
                if (element.HeaderVisible)
                {
                    headers.Add(new KeyValuePair<AccordionControlElement, Rectangle>(element, new Rectangle(0, y, ClientSize.Width, itemHeight)));
                    y += itemHeight;
                }
                if (!element.Expanded) continue;
                var container = element.ContentContainer;
                if (container != null)
                {
                    int h = container.SizeMode == AccordionContentContainerSizeMode.Stretch ? stretchHeight : container.Height;
                    container.SetBounds(0, y, ClientSize.Width, h);
                    y += h;
                }
                else
                    Place(element.Elements, shown, stretchHeight, ref y);
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutElements();
        }

        /// <summary>
        /// Headers are drawn flat with system colors, the Default appearance and a text arrow only;
        /// the real control paints skinned headers with element images and hover and pressed
        /// states.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackColor);
            buttons.Clear();
            foreach (var header in headers)
            {
                var element = header.Key;
                var r = header.Value;
                var appearance = element.Appearance.Default;
                using (var brush = new SolidBrush(appearance.Options.UseBackColor ? appearance.BackColor : SystemColors.ControlLight))
                    g.FillRectangle(brush, r);
                g.DrawLine(SystemPens.ControlDark, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                var font = appearance.FontOrNull ?? Font;
                var fore = appearance.Options.UseForeColor ? appearance.ForeColor : ForeColor;
                int right = r.Right - 4;
                TextRenderer.DrawText(g, element.Expanded ? "\u25B4" : "\u25BE", font, new Rectangle(right - 14, r.Y, 14, r.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                right -= 18;
                foreach (var item in element.ContextButtons.Reverse())
                {
                    var button = item as ContextButton;
                    if (item.Visibility == ContextItemVisibility.Hidden || button == null) continue;
                    var image = button.ImageOptionsCollection.ItemNormal.Image;
                    int w = 6 + (image != null ? Math.Min(image.Width, 16) + 2 : 0) + (string.IsNullOrEmpty(button.Caption) ? 0 : TextRenderer.MeasureText(g, button.Caption, font).Width);
                    var br = new Rectangle(right - w, r.Y + 2, w, r.Height - 4);
                    int x = br.X + 3;
                    if (image != null)
                    {
                        int size = Math.Min(image.Width, 16);
                        g.DrawImage(image, x, br.Y + (br.Height - size) / 2, size, size);
                        x += size + 2;
                    }
                    if (!string.IsNullOrEmpty(button.Caption))
                        TextRenderer.DrawText(g, button.Caption, font, new Rectangle(x, br.Y, br.Right - x, br.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                    buttons.Add(new KeyValuePair<ContextItem, KeyValuePair<AccordionControlElement, Rectangle>>(item, new KeyValuePair<AccordionControlElement, Rectangle>(element, br)));
                    right = br.Left - 4;
                }
                TextRenderer.DrawText(g, element.Text, font, new Rectangle(r.X + 8, r.Y, Math.Max(0, right - r.X - 8), r.Height), fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            foreach (var button in buttons)
            {
                if (button.Value.Value.Contains(e.Location))
                {
                    button.Key.RaiseClick(button.Value.Key);
                    return;
                }
            }
            foreach (var header in headers)
            {
                if (header.Value.Contains(e.Location))
                {
                    var element = header.Key;
                    RequestState(element, element.Expanded ? AccordionElementState.Collapsed : AccordionElementState.Expanded);
                    return;
                }
            }
        }
    }
}
