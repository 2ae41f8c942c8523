using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarneVex.BasePlugin.Classes.Dig;
using GarneVex.Core.Interface.Control.TreeView;
using Moq;
using Xunit;

namespace BasePluginG.Tests
{
    /// <summary>Program G's hover buttons on a tree row: the picture a float button is given is what it shows.</summary>
    public class FloatButtonTests
    {
        [Fact]
        public void ADigRowsHoverButtonShowsItsPicture()
        {
            var pit = new Mock<ITxNode>();
            pit.Setup(n => n.FloatMenuKey).Returns("dig");
            var button = (Control)new DigTree().GetFloatMenus(pit.Object).First();
            ((GarneVex.Frame._FloatMenuButton)button).SetSize(20, 20);

            // What is seen at the button's middle is drawn, and the picture (编辑开挖面) is on it.
            var shown = button.GetChildAtPoint(new Point(10, 10)) ?? button;
            using (var bitmap = new Bitmap(shown.Width, shown.Height))
            {
                shown.DrawToBitmap(bitmap, new Rectangle(Point.Empty, shown.Size));
                Color back = bitmap.GetPixel(0, 0);
                Assert.Contains(Enumerable.Range(0, 400), i => bitmap.GetPixel(i % 20, i / 20).ToArgb() != back.ToArgb());
            }
        }
    }
}
