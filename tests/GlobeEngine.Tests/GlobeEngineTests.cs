using System;
using System.Collections.Generic;
using System.IO;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using Xunit;
using Path = System.IO.Path;

namespace GlobeEngine.Tests
{
    public class GlobeEngineTests
    {
        // Program G tells its own orbit apart from other flights by the fly id: the completion
        // event of an orbit must carry the id the orbit was started with, and only when it ends.
        [Fact]
        public void OrbitCompletionCarriesItsFlyId()
        {
            using (var control = new SceneControl())
            {
                var completed = new List<int>();
                control.GlobeManipulator.FlyCompletedEvent += e => completed.Add(e.FlyID);

                var options = new GlobeManipulator.FlyAroundPointOptions { flyId = 42, alwaysFly = true };
                control.GlobeManipulator.FlyAroundPoint(new GeoPoint(116.39, 39.91, 50.0), options);
                Assert.Empty(completed);

                control.GlobeManipulator.StopFlight();
                Assert.Equal(new[] { 42 }, completed);
                Assert.Equal(116.39, control.GlobeManipulator.Viewpoint.FocalPoint.Longitude, 6);
            }
        }

        // A feature layer saved to a .tpkg (the stand-in's own JSON) and opened again from that
        // path gives back its fields and the feature: name, attribute, polygon with heights, style.
        [Fact]
        public void FeatureLayerSavedToTpkgReopensWithItsFeature()
        {
            string path = Path.Combine(Path.GetTempPath(), "engfile_" + Guid.NewGuid().ToString("N") + ".tpkg");
            try
            {
                var layer = new FeatureLayer(path);
                layer.AddAttributeField("CODE", AttributeType.Int);
                var ring = new[] { new GeoPoint(114, 30, 5), new GeoPoint(114.1, 30, 6), new GeoPoint(114.1, 30.1, 7) };
                var polygon = new Feature
                {
                    Name = "地块",
                    Geometry = new PolygonGeometry(new PolygonHierarchy { Positions = ring }),
                    Style = new PolygonStyle { PolygonSymbol = new PolygonSymbol { Material = new ColorMaterial(System.Drawing.Color.FromArgb(38, 247, 150, 70)) } }
                };
                polygon.SetAttribute("CODE", 7);
                layer.Root.Add(polygon);
                Assert.True(layer.Save());

                var reopened = new FeatureLayer(path);

                Assert.Equal(new[] { "CODE" }, Array.ConvertAll(reopened.AttributeSchema, f => f.name));
                Feature back = Assert.Single(reopened.Root);
                Assert.Equal(polygon.Id, back.Id);
                Assert.Equal("地块", back.Name);
                Assert.Equal(7, back.GetAttributeValue("CODE"));
                Assert.Equal(ring, ((PolygonGeometry)back.Geometry).Hierarchy.Positions);
                var material = ((PolygonStyle)back.Style).PolygonSymbol.Material;
                Assert.Equal(System.Drawing.Color.FromArgb(38, 247, 150, 70).ToArgb(), Assert.IsType<ColorMaterial>(material).Color.ToArgb());
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
