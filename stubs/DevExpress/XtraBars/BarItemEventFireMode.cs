// Stand-in for DevExpress.XtraBars.BarItemEventFireMode (DevExpress is not served): when a bar item's click is raised (kept, the stand-in always raises it at once).
namespace DevExpress.XtraBars
{
    public enum BarItemEventFireMode
    {
        Default,
        Immediate
    }
}
