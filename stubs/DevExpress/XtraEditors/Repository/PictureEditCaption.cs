// Stand-in for DevExpress.XtraEditors.Repository.PictureEditCaption (DevExpress is not served): a caption drawn over a picture editor's image.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class PictureEditCaption
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private string text = string.Empty;
        internal event EventHandler Changed;

        public PictureEditCaption()
        {
            appearance.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public AppearanceObject Appearance { get { return appearance; } }
    }
}
