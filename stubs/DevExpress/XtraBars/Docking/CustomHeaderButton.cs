// Stand-in for DevExpress.XtraBars.Docking.CustomHeaderButton (DevExpress is not served): a button in a dock panel's caption; a check-style one keeps a checked state.
using System;
using System.Drawing;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraBars.Docking
{
    public class CustomHeaderButton : IBaseButton, IButtonProperties
    {
        private string caption;
        private bool isChecked;
        private Image image;
        private int visibleIndex;

        internal event EventHandler Changed;

        public string Caption
        {
            get { return caption; }
            set { caption = value; OnChanged(); }
        }

        public string ToolTip { get; set; }

        public bool UseCaption { get; set; } = true;

        public HorizontalImageLocation ImageLocation { get; set; }

        public ButtonStyle Style { get; set; }

        public object Tag { get; set; }

        /// <summary>The button's position among the caption buttons (lower first).</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; OnChanged(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                OnChanged();
            }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; OnChanged(); }
        }

        public IButtonProperties Properties { get { return this; } }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
