// Missing from program G's feature plug-in: a row of the feature attribute grids (field, value, type), written from
// CtrlFeatureAttributeInfo and FrmCustomBalloon.
using System;
using DalnoLin.Data;

namespace GarneVex.Features.Class
{
    /// <summary>
    /// One attribute of a feature as a grid row. Setting <see cref="FieldValue"/> to a different value (for example by
    /// editing the cell) raises <see cref="FieldValueChanged"/>.
    /// </summary>
    public class FeatureAttr
    {
        private object fieldValue;

        public FeatureAttr(string fieldName, object fieldValue)
        {
            FieldName = fieldName;
            this.fieldValue = fieldValue;
        }

        public event EventHandler FieldValueChanged;

        public string FieldName { get; set; }

        public AttributeType AttriType { get; set; }

        public object FieldValue
        {
            get { return fieldValue; }
            set
            {
                if (Equals(fieldValue, value)) return;
                fieldValue = value;
                FieldValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
