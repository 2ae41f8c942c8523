using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.FeatureStyle.Marker;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;
using GarneVex.Features.UserControl.FeatureStyleControl.Point;
using GarneVex.Features.UserControls;
using Moq;
using Xunit;

namespace FeaturesG.Tests
{
    public class StylePageTests
    {
        private static T Find<T>(Control page, string name) where T : Control
        {
            return page.Controls.Find(name, true).OfType<T>().Single();
        }

        [Fact]
        public void ANewExtrusionHeightOnTheStretchPageOfAnAreaReachesItsStyle()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(new TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            var fill = new PolygonSymbol { Fill = true, Enabled = true, Material = new ColorMaterial(Color.LightGreen), OutLineSymbol = new LineSymbol { Material = new ColorMaterial(Color.Purple) } };
            var area = new Feature
            {
                Name = "面",
                Geometry = new PolygonGeometry(new PolygonHierarchy { Positions = new[] { new GeoPoint(120, 30, 0), new GeoPoint(120.01, 30, 0), new GeoPoint(120.01, 30.01, 0) } }),
                Style = new PolygonStyle { PolygonSymbol = fill, LabelSymbol = new LabelSymbol() },
            };
            var page = new CtrlStretchPolygonStylePage(new CommonPolygonStyleCtrls(new TxFeature(area))) { Dock = DockStyle.Fill };
            var form = new Form();
            form.Controls.Add(page);
            try
            {
                form.Show();
                Application.DoEvents();
                Find<DevExpress.XtraEditors.SpinEdit>(page, "spinExtrudeValueEdit").Value = 25;
                Assert.Equal(25, ((PolygonStyle)area.Style).ExtrusionSymbol.Height, 6);
            }
            finally
            {
                form.Close();
                VelviVio.Instance._mainForm = null;
            }
        }

        [Fact]
        public void TickingTheParticleBoxOnTheModelPageGivesThePointAParticleSymbol()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(new TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            var point = new Feature { Name = "p", Geometry = new PointGeometry(new GeoPoint(120, 30, 0)), Style = new PointStyle { LabelSymbol = new LabelSymbol() } };
            var page = new PointModel(new CommonPointStyleCtrls(new TxFeature(point))) { Dock = DockStyle.Fill };
            var form = new Form();
            form.Controls.Add(page);
            try
            {
                form.Show();
                Application.DoEvents();
                Find<DevExpress.XtraEditors.CheckEdit>(page, "checkParticle").Checked = true;
                Assert.True(((PointStyle)point.Style).ParticleSystemSymbol?.Enabled);
            }
            finally
            {
                form.Close();
                VelviVio.Instance._mainForm = null;
            }
        }

        [Fact]
        public void ANewTimeOnTheRoutePageOfAPointWithNoRouteYetLeavesThePointWhereItIs()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(new TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            var point = new Feature { Name = "p", Geometry = new PointGeometry(new GeoPoint(120, 30, 0)), Style = new PointStyle { LabelSymbol = new LabelSymbol() } };
            var page = new PointRoute(new CommonPointStyleCtrls(new TxFeature(point))) { Dock = DockStyle.Fill };
            var form = new Form();
            form.Controls.Add(page);
            try
            {
                form.Show();
                page.Selected();
                Application.DoEvents();
                Find<DevExpress.XtraEditors.SpinEdit>(page, "txtTime").Value = 60;
                Assert.Equal(120, ((PointGeometry)point.Geometry).Position.GetValue().Longitude, 6);
            }
            finally
            {
                form.Close();
                VelviVio.Instance._mainForm = null;
            }
        }

        [Fact]
        public void TickingTheSmoothingPreviewOnTheRouteModelPageShowsTheRouteLineOnTheGlobe()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            var globe = new TxSceneControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            var route = new[] { new GeoPoint(120, 30, 0), new GeoPoint(120.01, 30, 0) };
            var point = new Feature { Name = "p", Geometry = new PointGeometry { Position = new AlongRoutePositionProperty(route) }, Style = new PointStyle { ModelSymbol = new ModelSymbol() } };
            var page = new GarneVex.Features.UserControl.Point.CtrlRouteModelStyleInfo(point) { Dock = DockStyle.Fill };
            var form = new Form();
            form.Controls.Add(page);
            try
            {
                form.Show();
                Application.DoEvents();
                Find<DevExpress.XtraEditors.CheckButton>(page, "checkBtnSmoothPre").Checked = true;
                Assert.Equal(route, ((PolylineGeometry)globe.MeneryLayer.Root.Single().Geometry).Positions);
            }
            finally
            {
                form.Close();
                VelviVio.Instance._mainForm = null;
            }
        }
    }
}
