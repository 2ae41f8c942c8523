// Stand-in for DevExpress.XtraGrid.Views.Grid.GridViewAppearances (DevExpress is not served): the appearances of a GridView's parts.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridViewAppearances
    {
        internal event EventHandler Changed;

        public GridViewAppearances()
        {
            foreach (var a in new[] { HeaderPanel, Row, EvenRow, OddRow, FocusedRow, FocusedCell, SelectedRow, EmptySpace, HideSelectionRow })
                a.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject EmptySpace { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
    }
}
