// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit (DevExpress is not served): picture editor settings (size mode, menu, caption).
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private readonly PictureEditCaption caption = new PictureEditCaption();
        private PictureSizeMode sizeMode = PictureSizeMode.Clip;
        private bool showMenu = true;

        public RepositoryItemPictureEdit()
        {
            caption.Changed += (s, e) => OnPropertiesChanged();
        }

        public PictureSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; OnPropertiesChanged(); }
        }

        /// <summary>Whether right-clicking offers the copy/paste/load/save menu.</summary>
        public bool ShowMenu
        {
            get { return showMenu; }
            set { showMenu = value; OnPropertiesChanged(); }
        }

        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }

        public DefaultBoolean ShowEditMenuItem { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean ShowZoomSubMenu { get; set; } = DefaultBoolean.Default;

        public PictureEditCaption Caption { get { return caption; } }
    }
}
