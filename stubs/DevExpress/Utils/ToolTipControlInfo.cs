// Stand-in for DevExpress.Utils.ToolTipControlInfo (DevExpress is not served): the tool tip a controller shows for an object.
namespace DevExpress.Utils
{
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo()
        {
        }

        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; set; }

        public string Text { get; set; }

        public SuperToolTip SuperTip { get; set; }
    }
}
