// Stand-in for DevExpress.Utils.Html.HtmlTemplate (DevExpress is not served): an HTML template and its CSS, kept as text (the stand-in's alert popups show its text and its id'd elements).
namespace DevExpress.Utils.Html
{
    public class HtmlTemplate
    {
        public string Template { get; set; }

        public string Styles { get; set; }

        public void Set(string template, string styles)
        {
            Template = template;
            Styles = styles;
        }
    }
}
