// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemColorEdit (DevExpress is not served): colour editor settings.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        /// <summary>The colour the "automatic" choice stands for.</summary>
        public Color AutomaticColor { get; set; } = Color.Black;

        public override string GetDisplayText(object editValue)
        {
            if (editValue is Color color)
                return color.IsEmpty ? NullText : color.IsNamedColor ? color.Name : string.Format("{0},{1},{2},{3}", color.A, color.R, color.G, color.B);
            return base.GetDisplayText(editValue);
        }
    }
}
