// Stand-in for DevExpress.XtraBars.BarCheckItem (DevExpress is not served): a bar button whose checked state a click toggles.
namespace DevExpress.XtraBars
{
    public class BarCheckItem : BarBaseButtonItem
    {
        public bool Checked
        {
            get { return Down; }
            set { Down = value; }
        }

        internal override bool IsCheckButton
        {
            get { return true; }
        }
    }
}
