// Stand-in for DevExpress.XtraEditors.Mask.MaskSettings (DevExpress is not served): mask options set by name; "mask" and "MaskManagerType" set the editor's MaskProperties, other options have no effect here.
using System;
using DevExpress.Data.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public class MaskSettings
    {
        private readonly MaskProperties mask;

        internal MaskSettings(MaskProperties mask)
        {
            this.mask = mask;
        }

        /// <summary>The type numeric input is converted to (decimal when not set).</summary>
        public Type DataType { get; set; }

        public void Set(string name, object value)
        {
            if (name == "mask")
            {
                mask.EditMask = value as string ?? string.Empty;
            }
            else if (name == "MaskManagerType")
            {
                var type = value as Type;
                if (type == typeof(NumericMaskManager)) mask.MaskType = MaskType.Numeric;
                else if (type == typeof(RegExpMaskManager)) mask.MaskType = MaskType.RegEx;
            }
        }
    }
}
