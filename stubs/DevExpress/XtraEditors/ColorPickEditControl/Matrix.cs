// Stand-in for DevExpress.XtraEditors.ColorPickEditControl.Matrix (DevExpress is not served): a grid of colours (a colour picker's recent colours).
using System.Drawing;

namespace DevExpress.XtraEditors.ColorPickEditControl
{
    public class Matrix
    {
        private readonly Color[,] colors;

        public Matrix(int rowCount, int columnCount)
        {
            colors = new Color[rowCount, columnCount];
        }

        public int RowCount { get { return colors.GetLength(0); } }

        public int ColumnCount { get { return colors.GetLength(1); } }

        public Color this[int row, int column]
        {
            get { return colors[row, column]; }
            set { colors[row, column] = value; }
        }

        /// <summary>Puts a colour first, moving the others one place on (the last one drops out).</summary>
        public void InsertColor(Color color)
        {
            int count = RowCount * ColumnCount;
            if (count == 0) return;
            for (int i = count - 1; i > 0; i--)
                colors[i / ColumnCount, i % ColumnCount] = colors[(i - 1) / ColumnCount, (i - 1) % ColumnCount];
            colors[0, 0] = color;
        }

        public void Clear()
        {
            System.Array.Clear(colors, 0, colors.Length);
        }
    }
}
