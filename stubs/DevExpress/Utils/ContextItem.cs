// Stand-in for DevExpress.Utils.ContextItem (DevExpress is not served): a button shown over an item of a view, raising Click with the item.
using System;

namespace DevExpress.Utils
{
    public class ContextItem
    {
        private readonly ContextItemAlignmentOptions alignmentOptions = new ContextItemAlignmentOptions();

        public string Name { get; set; } = string.Empty;

        public Guid Id { get; set; } = Guid.NewGuid();

        public string ToolTip { get; set; } = string.Empty;

        public ContextItemVisibility Visibility { get; set; }

        public ContextItemAlignmentOptions AlignmentOptions { get { return alignmentOptions; } }

        public event ContextItemClickEventHandler Click;

        /// <summary>Raises Click for the item (data item or row handle) the button was clicked on.</summary>
        internal void RaiseClick(object dataItem)
        {
            Click?.Invoke(this, new ContextItemClickEventArgs(this, dataItem));
        }
    }
}
