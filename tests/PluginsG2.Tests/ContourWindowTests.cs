using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface;
using GarneVex.Core.Interface.Buried;
using GarneVex.EngineeringAnalysis.Forms;
using Moq;
using Xunit;

// The tests share the application object (VelviVio.Instance), so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PluginsG2.Tests
{
    public class ContourWindowTests
    {
        /// <summary>
        /// 提取等高线: after 生成等高线 (its message closed) the window's grid has laid itself out and stays
        /// still, so the window answers; the colour column shows each line's colour.
        /// </summary>
        [Fact]
        public void ContourGridSettlesAfterGeneratingAndShowsTheLineColours()
        {
            var log = new Mock<ILog>();
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.Logger).Returns(log.Object);
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(log.Object);
            VelviVio.Instance._logManager = logManager.Object;
            VelviVio.Instance.BuriedMgr = new Mock<IBuried>().Object;
            var main = new Mock<IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            var polygon = new Feature
            {
                Geometry = new PolygonGeometry
                {
                    Hierarchy = new PolygonHierarchy
                    {
                        Positions = new[] { new GeoPoint(116.30, 39.90, 0), new GeoPoint(116.32, 39.90, 0), new GeoPoint(116.32, 39.92, 0), new GeoPoint(116.30, 39.92, 0) }
                    }
                }
            };
            int messages = 0;
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box != null) { messages++; box.Close(); }
            };
            try
            {
                using (var form = new FormGenerateContour(polygon, new List<Layer> { new TerrainLayer("dem.lrc") }) { RestoreRibbonTreeOnClose = false })
                {
                    form.Show();
                    var grid = form.Controls.Find("dataGridView", true).Single().Controls.OfType<DataGridView>().Single();
                    int paints = 0;
                    // A grid that keeps laying itself out is hidden at the 300th paint, so the test ends.
                    grid.Paint += (s, e) => { if (++paints == 300) grid.Visible = false; };
                    closer.Start();
                    ((IButtonControl)form.Controls.Find("generateButton", true).Single()).PerformClick();
                    for (var until = DateTime.Now.AddSeconds(1.5); DateTime.Now < until;) Application.DoEvents();

                    Assert.Equal(1, messages);
                    Assert.InRange(paints, 1, 30);
                    int colour = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "线色").Index;
                    var cell = grid.GetCellDisplayRectangle(colour, 1, false);
                    using (var shot = new Bitmap(grid.Width, grid.Height))
                    {
                        grid.DrawToBitmap(shot, new Rectangle(Point.Empty, grid.Size));
                        // 计曲线 (the second row) is drawn in #FFEE5A.
                        Assert.Equal(Color.FromArgb(0xFF, 0xEE, 0x5A).ToArgb(), shot.GetPixel(cell.X + cell.Width / 2, cell.Y + cell.Height / 2).ToArgb());
                    }
                }
            }
            finally
            {
                closer.Dispose();
                VelviVio.Instance._mainForm = null;
                VelviVio.Instance.BuriedMgr = null;
            }
        }
    }
}
