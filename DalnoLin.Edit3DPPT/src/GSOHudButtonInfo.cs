/*
 * Builds heads-up display buttons for the globe view that share one look: a white size-9 caption
 * placed bottom-centre, fixed opacity, an image path resolved to a full path and passed to
 * SetImage, and an offset that is both stored and passed to SetOffset. The constructors differ
 * only in how alignment, offset, opacity and caption placement are supplied. Besides the base
 * button state, each instance keeps a tooltip, a click action and a large image path for other
 * code to read. Dispose drops these references before the base class disposes the button.
 */
using GeoScene.Data;
using GeoScene.Globe;

using System;
using System.Drawing;

using GarneVex.CommonTools;

namespace DalnoLin.Edit3DPPT
{
    public class GSOHudButtonInfo : GSOHudButton
    {
        public string toolTip { get;set; }
        public Action action { get; set; }
        public string bigImagePath { get; set; }
        public string imagePath { get; set; }
        /// <summary>
        /// Holds the same values that were passed to SetOffset, so the offset stays readable on
        /// this object.
        /// </summary>
        public Point offset { get; set; }

        /// <summary>
        /// Holds BottomCenter before any constructor body runs; the first constructor passes this
        /// field's value on to Align.
        /// </summary>
        public EnumAlign HudButtonAlign = EnumAlign.BottomCenter;

        public GSOHudButtonInfo(string name, Action action, string imagePath, string bigImagePath, int offsetX, int offsetY, string toolTip) : base()
        {
            if (HudButtonAlign == EnumAlign.TopLeft)
            {
                int ox = offsetX;
                int oy = offsetY;
                offsetX = oy;
                offsetY = ox;
            }
            else
            {
                HudButtonAlign = EnumAlign.BottomCenter;
            }

            // Every constructor uses this caption style: white text of size 9, offset from the
            // button by TextOffset.
            var textStyle = new GSOTextStyle();
            textStyle.ForeColor = Color.White;
            textStyle.FontSize = 9;

            TextAlign = EnumAlign.BottomCenter;
            TextStyle = textStyle;
            TextOffset = new GSOPoint2d(0, -10);

            // Setting MinOpaque and MaxOpaque both to 1.0 pins the opacity at full, so it cannot
            // vary between its two bounds.
            MinOpaque = 1.0f;
            MaxOpaque = 1.0f;
            Align = HudButtonAlign;
            
            Name = name;
            // The path is resolved once, and that resolved path is both stored and used to load
            // the image.
            this.imagePath = PathWrap.GetFullPathName(imagePath);
            SetImage(this.imagePath);
            this.offset = new Point(offsetX, offsetY);
            SetOffset(offsetX, offsetY);

            this.toolTip = toolTip;
            this.action = action;
            // The large image path is only resolved and stored here; this class never loads an
            // image from it.
            this.bigImagePath= PathWrap.GetFullPathName(bigImagePath);
        }

        /// <summary>
        /// Same as the first constructor, except that the alignment comes from the caller instead
        /// of the field.
        /// </summary>
        public GSOHudButtonInfo(string name, Action action, string imagePath, string bigImagePath, EnumAlign align, int offsetX, int offsetY, string toolTip) : base()
        {
            var textStyle = new GSOTextStyle();
            textStyle.ForeColor = Color.White;
            textStyle.FontSize = 9;

            TextAlign = EnumAlign.BottomCenter;
            TextStyle = textStyle;
            TextOffset = new GSOPoint2d(0, -10);

            MinOpaque = 1.0f;
            MaxOpaque = 1.0f;
            Align = align;

            Name = name;
            this.imagePath = PathWrap.GetFullPathName(imagePath);
            SetImage(this.imagePath);
            this.offset = new Point(offsetX, offsetY);
            SetOffset(offsetX, offsetY);

            this.toolTip = toolTip;
            this.action = action;
            this.bigImagePath = PathWrap.GetFullPathName(bigImagePath);
        }


         /// <summary>
         /// Takes the offset as a Point and stores it as given; the alignment is always
         /// BottomCenter.
         /// </summary>
         public GSOHudButtonInfo(string name, Action action, string imagePath, string bigImagePath, Point offsetPoint, string toolTip) : base()
        {
            var textStyle = new GSOTextStyle();
            textStyle.ForeColor = Color.White;
            textStyle.FontSize = 9;

            TextAlign = EnumAlign.BottomCenter;
            TextStyle = textStyle;
            TextOffset = new GSOPoint2d(0, -10);

            MinOpaque = 1.0f;
            MaxOpaque = 1.0f;
            Align = EnumAlign.BottomCenter;

            Name = name;
            this.imagePath = PathWrap.GetFullPathName(imagePath);
            SetImage(this.imagePath);
            this.offset = offsetPoint;
            SetOffset(offsetPoint.X, offsetPoint.Y);

            this.toolTip = toolTip;
            this.action = action;
            this.bigImagePath = PathWrap.GetFullPathName(bigImagePath);
        }

        public GSOHudButtonInfo(string name, Action action, string imagePath, string bigImagePath, EnumAlign enumAlign, Point offsetPoint, string toolTip) : base()
        {
            var textStyle = new GSOTextStyle();
            textStyle.ForeColor = Color.White;
            textStyle.FontSize = 9;

            TextAlign = EnumAlign.BottomCenter;
            TextStyle = textStyle;
            TextOffset = new GSOPoint2d(0, -10);

            MinOpaque = 1.0f;
            MaxOpaque = 1.0f;
            Align = enumAlign;

            Name = name;
            this.imagePath = PathWrap.GetFullPathName(imagePath);
            SetImage(this.imagePath);
            this.offset = offsetPoint;
            SetOffset(offsetPoint.X, offsetPoint.Y);

            this.toolTip = toolTip;
            this.action = action;
            this.bigImagePath = PathWrap.GetFullPathName(bigImagePath);
        }

        /// <summary>
        /// Variant with no separate large image, so bigImagePath ends up as the same full path as
        /// imagePath. The opacity bounds come from the caller, the caption is offset by 15 instead
        /// of 10, and its alignment defaults to BottomCenter.
        /// </summary>
        public GSOHudButtonInfo(string name, Action action, string imagePath, EnumAlign enumAlign, int offsetX, int offsetY, float minOpaque, float maxOpaque, string toolTip, EnumAlign enumAlignText = EnumAlign.BottomCenter)
            : base()
        {
            var textStyle = new GSOTextStyle();
            textStyle.ForeColor = Color.White;
            textStyle.FontSize = 9;

            TextAlign = enumAlignText;
            TextStyle = textStyle;
            TextOffset = new GSOPoint2d(0, -15);

            MinOpaque = minOpaque;
            MaxOpaque = maxOpaque;
            Align = enumAlign;

            Name = name;
            this.imagePath = PathWrap.GetFullPathName(imagePath);
            this.bigImagePath = this.imagePath;
            SetImage(this.imagePath);
            this.offset = new Point(offsetX, offsetY);
            SetOffset(offsetX, offsetY);

            this.toolTip = toolTip;
            this.action = action;
            this.bigImagePath= PathWrap.GetFullPathName(this.bigImagePath);
        }

        /// <summary>
        /// Clears the extra references, resets the offset to Point.Empty and runs a garbage
        /// collection, then lets the base class dispose with the same flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.toolTip = null;
            this.action = null;
            this.bigImagePath = null;
            this.imagePath = null;
            this.offset = Point.Empty;
            GC.Collect();
            base.Dispose(disposing);
        }
    }
}
