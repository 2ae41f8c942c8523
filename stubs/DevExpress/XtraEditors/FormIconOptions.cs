// Stand-in for DevExpress.XtraEditors.FormIconOptions (DevExpress is not served): a form's icon settings, applied to the Windows Forms form.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class FormIconOptions
    {
        private readonly Form form;
        private Image image;

        internal FormIconOptions(Form form)
        {
            this.form = form;
        }

        public bool ShowIcon
        {
            get { return form.ShowIcon; }
            set { form.ShowIcon = value; }
        }

        public Icon Icon
        {
            get { return form.Icon; }
            set { form.Icon = value; }
        }

        /// <summary>An image used as the form's icon.</summary>
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                if (value is Bitmap bitmap) form.Icon = Icon.FromHandle(bitmap.GetHicon());
            }
        }

        public DefaultBoolean ColorizeInactiveIcon { get; set; }
    }
}
