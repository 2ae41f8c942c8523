// Stand-in for DevExpress.XtraBars.Alerter.AlertFormShowingEffect (DevExpress is not served): how an alert window appears (kept; the stand-in shows it at once).
namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormShowingEffect
    {
        FadeIn
    }
}
