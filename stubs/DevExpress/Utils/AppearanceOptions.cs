// Stand-in for DevExpress.Utils.AppearanceOptions (DevExpress is not served): which appearance values are in use.
namespace DevExpress.Utils
{
    /// <summary>
    /// Keeps six use flags. Each setter and Assign raise Changed even when nothing changes, and
    /// AppearanceObject passes that on as its own Changed.
    /// </summary>
    public class AppearanceOptions
    {
        private bool useFont, useForeColor, useBackColor, useBorderColor, useTextOptions, useImage;
        internal event System.EventHandler Changed;

        public bool UseFont { get { return useFont; } set { useFont = value; OnChanged(); } }
        public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; OnChanged(); } }
        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; OnChanged(); } }
        public bool UseBorderColor { get { return useBorderColor; } set { useBorderColor = value; OnChanged(); } }
        public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; OnChanged(); } }
        public bool UseImage { get { return useImage; } set { useImage = value; OnChanged(); } }

        private void OnChanged()
        {
            Changed?.Invoke(this, System.EventArgs.Empty);
        }

        internal void Assign(AppearanceOptions source)
        {
            useFont = source.useFont;
            useForeColor = source.useForeColor;
            useBackColor = source.useBackColor;
            useBorderColor = source.useBorderColor;
            useTextOptions = source.useTextOptions;
            useImage = source.useImage;
            OnChanged();
        }
    }
}
