// Stand-in for DevExpress.Utils.Animation.WaitingAnimatorType (DevExpress is not served): the animation of a wait indicator.
namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType
    {
        Default,
        Bar,
        Line,
        Ring,
        Bars,
        DoubleCircle
    }
}
