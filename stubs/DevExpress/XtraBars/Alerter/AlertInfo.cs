// Stand-in for DevExpress.XtraBars.Alerter.AlertInfo (DevExpress is not served): the caption and text of one alert message.
namespace DevExpress.XtraBars.Alerter
{
    public class AlertInfo
    {
        public AlertInfo(string caption, string text)
        {
            Caption = caption;
            Text = text;
        }

        public string Caption { get; set; }

        public string Text { get; set; }

        public object Tag { get; set; }
    }
}
