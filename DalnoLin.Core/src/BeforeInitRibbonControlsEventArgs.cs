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

        /// <summary>
        /// The ribbon configuration (program D's main window passes it before the controls are built).
        /// </summary>
        public IElement Data { get; set; }
    }
}
