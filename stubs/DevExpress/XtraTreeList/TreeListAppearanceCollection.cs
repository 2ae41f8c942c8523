// Stand-in for DevExpress.XtraTreeList.TreeListAppearanceCollection (DevExpress is not served): the appearances of a TreeList's parts.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// This stub models only these eleven appearances, while the DevExpress class has more, such as
    /// FooterPanel and TreeLine.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        internal event EventHandler Changed;

        public TreeListAppearanceCollection()
        {
            foreach (var a in new[] { Row, FocusedRow, FocusedCell, SelectedRow, HideSelectionRow, HeaderPanel, Empty, EvenRow, OddRow, HorzLine, VertLine })
                a.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }
}
