using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;
using GeoScene.Data;
using Xunit;

namespace DalnoLinCore.Tests
{
    /// <summary>
    /// Stands for an interface of the program that a test needs but does not exercise: every call
    /// returns the default value, and an interface-typed result is again such an object. It also
    /// passes for any other interface the program casts it to (a tree node read as a control).
    /// </summary>
    public class NullObject : RealProxy, IRemotingTypeInfo
    {
        public NullObject(Type type) : base(type) { }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o) { return fromType.IsInterface; }

        public static T Create<T>() { return (T)new NullObject(typeof(T)).GetTransparentProxy(); }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            object value = null;
            if (type.IsInterface)
                value = new NullObject(type).GetTransparentProxy();
            else if (type.IsValueType && type != typeof(void))
                value = Activator.CreateInstance(type);
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// A layer tree as the handles use it: appending gives a node that knows its handle and its
    /// parent node; everything else answers as a NullObject.
    /// </summary>
    public class TreeObject : NullObject
    {
        private readonly object handle;
        private readonly object parent;

        public TreeObject(Type type, object handle = null, object parent = null) : base(type)
        {
            this.handle = handle;
            this.parent = parent;
        }

        public static ITree Create() { return (ITree)new TreeObject(typeof(ITree)).GetTransparentProxy(); }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object value;
            switch (call.MethodName)
            {
                case "AppendNode":
                    value = new TreeObject(typeof(ITreeNode), call.Args[2], GetTransparentProxy()).GetTransparentProxy();
                    break;
                case "get_LayerHandle":
                    value = handle;
                    break;
                case "get_ParentTreeNode":
                    value = parent as ITreeNode;
                    break;
                default:
                    return base.Invoke(msg);
            }
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>A tree node whose caption the user has just edited: it answers with the new name.</summary>
    public class RenamedNode : NullObject
    {
        private readonly string caption;

        public RenamedNode(string caption) : base(typeof(ITreeNode)) { this.caption = caption; }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            return call.MethodName == "get_itemCaption" ? new ReturnMessage(caption, null, 0, call.LogicalCallContext, call) : base.Invoke(msg);
        }
    }

    public class CountingAction : _CtrlAction
    {
        public List<object[]> Runs = new List<object[]>();

        public override void Run(params object[] data)
        {
            Runs.Add(data);
        }

        public override object RunAction(object obj)
        {
            return "ran " + obj;
        }
    }

    public class DalnoLinCoreTests
    {
        static DalnoLinCoreTests()
        {
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = NullObject.Create<ILogManager>();
                app.Init();
                app._mainForm = NullObject.Create<IFormMain>();
            }
        }

        [Fact]
        public void RegisteredActionRunsThroughTheApplication_AndASecondRegistrationOfTheKeyIsIgnored()
        {
            var app = DalnoLin.Core.GarneVex.Instance;
            var first = new CountingAction { Key = "DalnoLinCore.Tests.CountingAction" };
            var second = new CountingAction { Key = "DalnoLinCore.Tests.CountingAction" };
            app.AddCtlAction(first);
            app.AddCtlAction(second);

            Assert.Same(first, app.GetControlActionBykey(first.Key));
            var sender = new object();
            app.RunLockAction(sender, first.Key, 7, "x");
            Assert.Single(first.Runs);
            Assert.Equal(new object[] { 7, "x" }, first.Runs[0]);
            Assert.Same(sender, first.ActionControl);
            Assert.Empty(second.Runs);

            Assert.Equal("ran 5", app.RunAction(null, first.Key, 5));
            // An unknown key runs nothing and returns nothing.
            Assert.Null(app.RunAction(null, "DalnoLinCore.Tests.None"));
        }

        [Fact]
        public void DataHandlersOfAFileComeHighestLevelFirst()
        {
            // A file added to the layer tree goes to the first handler: the system handler of
            // its kind, before the default handler that takes any data.
            List<IDataHandle> handles = HandleManager.GetDataHandleByPath("C:\\data\\scene.LRP");
            Assert.Equal(2, handles.Count);
            Assert.IsType<PribeVikCustomDataHandle>(handles[0]);
            Assert.IsType<DefaultDataHandle>(handles[1]);
            Assert.Equal("C:\\data\\scene.LRP", handles[0].FilePath);
        }

        [Fact]
        public void ALayerOfAKindNoHandlerTakesIsNotAdded()
        {
            // A file the open dialog offers (*.mif) but no data handler reads: nothing is added.
            Assert.Null(new SceneControl().AddData(new Layer { DataPath = "C:\\data\\roads.mif" }, TreeObject.Create()));
        }

        [Fact]
        public void AHiddenTerrainEntryWithoutDataDoesNotStopTheProjectLoading()
        {
            // A project's terrain entry, hidden, whose data is missing: its handle is made, with no terrain.
            var handle = new TerrainHandle(new Terrain { DataPath = "", Visible = false, HandleKey = "TerrainHandle" }, new SceneControl(), TreeObject.Create());
            Assert.Null(handle.Data);
        }

        [Fact]
        public void ALayerSavedThroughItsHandleOpensAgainWithTheSameFoldersAndFeatures()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dlc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string path = Path.Combine(dir, "roads.kml");
                ITree tree = TreeObject.Create();
                var handle = new LayerHandle(new Layer { DataPath = path }, new SceneControl(), tree);

                var folder = new GSOFeatureFolder { Name = "站点" };
                var marker = new GSOFeature
                {
                    Name = "A&B <1>",
                    Description = "[Picture]files\\p1.jpg ",
                    Geometry = new GSOGeoMarker(113.25, 23.125, 12.5, "A&B <1>") { AltitudeMode = EnumAltitudeMode.Absolute, Style = new GSOMarkerStyle3D { IconPath = "files/p1_icon.png" } },
                };
                marker.AddUserDefine("{\"Template\":1}");
                folder.Features.Add(marker);
                var line = new GSOGeoPolyline3D(new GSOPoint3ds(new[] { new GSOPoint3d(113.1, 23.1, 5), new GSOPoint3d(113.2, 23.15, 7.5) }))
                {
                    AltitudeMode = EnumAltitudeMode.RelativeToGround,
                    Style = new GSOSimpleLineStyle3D { LineColor = Color.FromArgb(200, 255, 0, 0), LineWidth = 3 },
                };
                var polygon = new GSOGeoPolygon3D(new GSOPoint3ds(new[] { new GSOPoint3d(113, 23, 0), new GSOPoint3d(113.1, 23, 0), new GSOPoint3d(113.1, 23.1, 0) }))
                {
                    AltitudeMode = EnumAltitudeMode.ClampToGround,
                    Style = new GSOSimplePolygonStyle3D { Fill = true, FillColor = Color.FromArgb(128, 0, 0, 255) },
                };
                handle.AddFeature(folder);
                handle.AddFeature(new GSOFeature { Name = "路线", Geometry = line, Visible = false });
                handle.AddFeature(new GSOFeature { Name = "地块", Geometry = polygon });
                handle.SaveLayer();

                // Reopened as the program opens a layer of a project: a new handle on the path.
                var reopened = new LayerHandle(new Layer { DataPath = path }, new SceneControl(), tree);
                GSOFeatures top = ((GeoScene.Globe.GSOLayer)reopened.Data).GetAllFeatures();
                Assert.Equal(3, top.Length);
                var folderBack = Assert.IsType<GSOFeatureFolder>(top[0]);
                Assert.Equal("站点", folderBack.Name);
                GSOFeature markerBack = folderBack.Features[0];
                Assert.Equal("A&B <1>", markerBack.Name);
                Assert.Equal("[Picture]files\\p1.jpg ", markerBack.Description);
                Assert.Equal("{\"Template\":1}", markerBack.GetUserDefine(0));
                var point = Assert.IsType<GSOGeoMarker>(markerBack.Geometry);
                Assert.Equal(new GSOPoint3d(113.25, 23.125, 12.5), point.Position);
                Assert.Equal(EnumAltitudeMode.Absolute, point.AltitudeMode);
                Assert.Equal("files/p1_icon.png", ((GSOMarkerStyle3D)point.Style).IconPath);

                Assert.False(top[1].Visible);
                var lineBack = Assert.IsType<GSOGeoPolyline3D>(top[1].Geometry);
                Assert.Equal(line[0].ToArray(), lineBack[0].ToArray());
                Assert.Equal(EnumAltitudeMode.RelativeToGround, lineBack.AltitudeMode);
                var lineStyle = (GSOSimpleLineStyle3D)lineBack.Style;
                Assert.Equal(Color.FromArgb(200, 255, 0, 0).ToArgb(), lineStyle.LineColor.ToArgb());
                Assert.Equal(3, lineStyle.LineWidth);

                var polygonBack = Assert.IsType<GSOGeoPolygon3D>(top[2].Geometry);
                Assert.Equal(polygon[0].ToArray(), polygonBack[0].ToArray());
                Assert.Equal(Color.FromArgb(128, 0, 0, 255).ToArgb(), ((GSOSimplePolygonStyle3D)polygonBack.Style).FillColor.ToArgb());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AFeatureArchivedWithTwoDifferentPicturesOfOneNameKeepsBoth()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dlc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "a"));
            Directory.CreateDirectory(Path.Combine(dir, "b"));
            try
            {
                // A placemark's icon and its label's background: two pictures named 1.png from two folders.
                string icon = Path.Combine(dir, "a", "1.png"), background = Path.Combine(dir, "b", "1.png");
                File.WriteAllText(icon, "icon");
                File.WriteAllText(background, "background");
                var style = new GSOMarkerStyle3D { IconPath = icon };
                var feature = new GSOFeature { Name = "A", Geometry = new GSOGeoMarker(116, 39, 0, "A") { Style = style }, Label = new GSOLabel { BKImage = background } };

                DalnoLin.Core.Scene.FeatureAnalysis.FeatureMethEx.FeatureArchive(feature, Path.Combine(dir, "roads.kml"), Path.Combine(dir, "out", "copy.kml"));

                Assert.NotEqual(style.IconPath, feature.Label.BKImage);
                Assert.Equal("icon", File.ReadAllText(style.IconPath));
                Assert.Equal("background", File.ReadAllText(feature.Label.BKImage));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TwoFeaturesArchivedWithDifferentModelsOfOneNameKeepBoth()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dlc-" + Guid.NewGuid().ToString("N"));
            try
            {
                // Two models named tree.obj, each in a folder named tree, of other content.
                var features = new List<GSOFeature>();
                foreach (string part in new[] { "a", "b" })
                {
                    string model = Path.Combine(dir, part, "tree", "tree.obj");
                    Directory.CreateDirectory(Path.GetDirectoryName(model));
                    File.WriteAllText(model, part);
                    features.Add(new GSOFeature { Name = part, Geometry = new GSOGeoModel { FilePath = model } });
                    DalnoLin.Core.Scene.FeatureAnalysis.FeatureMethEx.FeatureArchive(features.Last(), Path.Combine(dir, "roads.kml"), Path.Combine(dir, "out", "copy.kml"));
                }

                string[] archived = features.Select(f => ((GSOGeoModel)f.Geometry).FilePath).ToArray();
                Assert.All(archived, path => Assert.StartsWith(Path.Combine(dir, "out"), path));
                Assert.Equal("a", File.ReadAllText(archived[0]));
                Assert.Equal("b", File.ReadAllText(archived[1]));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ARenamedSHPLayerKeepsItsExtensionAndItsOtherFilesAndReloads()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dlc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string shp = Path.Combine(dir, "polys.shp");
                var ring = new NetTopologySuite.Geometries.GeometryFactory().CreatePolygon(new[] { new NetTopologySuite.Geometries.Coordinate(116, 39), new NetTopologySuite.Geometries.Coordinate(116.5, 39), new NetTopologySuite.Geometries.Coordinate(116, 39.5), new NetTopologySuite.Geometries.Coordinate(116, 39) });
                NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(new[] { new NetTopologySuite.Features.Feature(ring, new NetTopologySuite.Features.AttributesTable { { "NAME", "A" } }) }, shp);
                string[] parts = Directory.GetFiles(dir).Select(Path.GetExtension).OrderBy(x => x).ToArray();
                var scene = new SceneControl();
                var handle = new LayerHandle(new Layer { DataPath = shp }, scene, TreeObject.Create());

                handle.TreeListNodeRenameCtrAction(null, new TreeNodeArgs { Node = (ITreeNode)new RenamedNode("parcels").GetTransparentProxy(), OldCaption = "polys.shp" });

                Assert.Equal(parts.Select(x => "parcels" + x), Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(x => x));
                Assert.Equal(1, scene.Globe.Layers.GetLayerByPath(Path.Combine(dir, "parcels.shp")).GetAllFeatures().Length);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
