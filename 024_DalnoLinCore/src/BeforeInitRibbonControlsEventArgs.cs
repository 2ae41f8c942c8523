namespace DalnoLin.Core
{
    /// <summary>
    /// Argument of IFormMain.BeforeInitRibbonControls, raised before the ribbon controls are built.
    /// </summary>
    public class BeforeInitRibbonControlsEventArgs
    {
        public BeforeInitRibbonControlsEventArgs() { }

        public BeforeInitRibbonControlsEventArgs(int StyleSheetIndex)
        {
            this.StyleSheetIndex = StyleSheetIndex;
        }

        public int StyleSheetIndex { get; set; }
    }
}
