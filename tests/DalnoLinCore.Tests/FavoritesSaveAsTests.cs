using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Xml.Linq;
using DalnoLin.Core;
using DalnoLin.Core.Scene;
using DalnoLin.Core.Scene.Description.DescContent;
using DalnoLin.Core.WorkSpace;
using DalnoLin.Feature.Class.PopupContent;
using DalnoLin.Feature.Class.PopupContent.Class;
using GarneVex.CommonTools;
using GeoScene.Data;
using GeoScene.Globe;
using Xunit;

// A test below puts its own main form in the application object, which the other tests read too.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalnoLinCore.Tests
{
    /// <summary>
    /// A main form whose work space has the paths WorkSpace gives while it saves: the cache project
    /// (ConfigPath.TempDirPath) until RealWorkPath is set.
    /// </summary>
    public class WorkSpaceForm : NullObject
    {
        public string RealWorkPath, PreviewWorkPath, CachePath;

        public WorkSpaceForm() : base(typeof(IFormMain)) { }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object value;
            switch (call.MethodName)
            {
                case "get_WorkSpaceMgr":
                    value = GetTransparentProxy();
                    break;
                case "get_RealWorkPath":
                    value = RealWorkPath;
                    break;
                case "get_PreviewWorkPath":
                    value = PreviewWorkPath;
                    break;
                case "get_WorkPath":
                    value = RealWorkPath ?? CachePath;
                    break;
                default:
                    return base.Invoke(msg);
            }
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }

    public class FavoritesSaveAsTests
    {
        [Fact]
        public void AnEditAfterTheFirstSaveAsLeavesTheCacheFavouritesNamingItsPictureRelativeToItself()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dlc-" + Guid.NewGuid().ToString("N"));
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = NullObject.Create<ILogManager>();
                app.Init();
                app._mainForm = NullObject.Create<IFormMain>();
            }
            IFormMain main = app._mainForm;
            try
            {
                string pic = Path.Combine(dir, "photos", "photo1.png");
                Directory.CreateDirectory(Path.GetDirectoryName(pic));
                using (var bmp = new Bitmap(4, 4))
                    bmp.Save(pic, System.Drawing.Imaging.ImageFormat.Png);
                var form = new WorkSpaceForm { CachePath = Path.Combine(dir, "BIN", "TempDir", "default.tpz") };
                app._mainForm = (IFormMain)form.GetTransparentProxy();
                string cacheKml = Path.Combine(dir, "BIN", "TempDir", "defaultFavorites.kml");
                PopUpContentFactory.Register();
                var favorites = new FavoritesLayerHandle(new Favorites { DataPath = cacheKml }, new SceneControl(), TreeObject.Create());

                // 标注内容 names the picture relative to the cache project's favourites file, which is saved.
                var feature = new GSOFeature { Name = "新建地标1", Geometry = new GSOGeoMarker(116.39, 39.9, 0, "新建地标1") };
                favorites.AddFeature(feature);
                var content = (BasePopUpContent)FeatureDescHelp.GetDescOntentObj("MultipleImages", feature);
                content.Description = "<html><body style='margin:0;padding:0;'><img src=\"" + PathWrap.GetRelativePath(Path.GetDirectoryName(cacheKml), pic) + "\" /></body></html>";
                feature.Description = content.SetWindowParams(300, 200, null);
                favorites.SaveLayer();

                // Ctrl+S to a deeper folder, as WorkSpace.Save asks the favourites to write their file.
                form.PreviewWorkPath = form.CachePath;
                form.RealWorkPath = Path.Combine(dir, "proj", "deep", "a", "b", "s10.tpz");
                favorites.UpdateXmlData();
                form.PreviewWorkPath = null;

                // The next edit is saved as the feature window saves it: through the layer's dataset.
                ((GSOLayer)favorites.Data).Dataset.Save();

                // The favourites file D opens at the next start names the picture.
                string desc = XDocument.Load(cacheKml).Descendants().First(e => e.Name.LocalName == "description").Value;
                IBaseDescContent saved = FeatureDescHelp.GetDescOntentObj(new GSOFeature { Description = desc });
                saved.GsoLayerPath = cacheKml;
                Assert.Equal(new[] { pic }, saved.GetResources());
            }
            finally
            {
                app._mainForm = main;
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }
    }
}
