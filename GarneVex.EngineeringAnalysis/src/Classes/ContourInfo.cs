/*
 * Holds the display settings of one contour entry: whether it is selected, its type text, line
 * colour and width.
 */
using System;
using System.Drawing;

namespace GarneVex.EngineeringAnalysis.Classes
{
    /// <summary>
    /// 等高线
    /// </summary>
    public class ContourInfo
    {
        public bool Selected { get; set; }
        public string Type { get; set; }
        public Color ColorValue { get; set; }
        public float Width { get; set; }
    }
}
