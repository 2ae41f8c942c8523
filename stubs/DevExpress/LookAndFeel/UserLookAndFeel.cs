// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel (DevExpress is not served): a control's skin settings; kept, nothing is repainted.
namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();
        private string skinName = "DevExpress Style";
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;

        /// <summary>The application-wide settings that controls use by default.</summary>
        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }

        public string SkinName
        {
            get { return skinName; }
            set { skinName = value; }
        }

        public LookAndFeelStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public bool UseDefaultLookAndFeel { get; set; } = true;

    }
}
