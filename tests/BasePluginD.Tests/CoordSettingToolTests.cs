using DalnoLin.BasePlugin.Classes;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using GeoScene.Data;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>Program D's conversion of a drawing's local plane coordinates to longitude and latitude (微地 CAD to model).</summary>
    public class CoordSettingToolTests
    {
        /// <summary>A point on the central meridian of a 3-degree zone, with a four-parameter shift that moves nothing: it lands on that meridian.</summary>
        [Fact]
        public void APlanePointWithFourParametersLandsAtItsLongitudeAndLatitude()
        {
            var info = new CoordinateInfo
            {
                Project = new DalnoLin.DataProcessingBuilder.CoordinateSystem.Project { Param = "+proj=tmerc +lat_0=0 +lon_0=117 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" },
                EllipsoidTransParam = new EllipsoidTransParam { Enabled = 1, Type = EllipsoidTransParamType.FourParam, InversParam = "0,0,0,1" },
            };

            GSOPoint3d lonLat = CLS_PrjInfo_Config.Local2LonLat(new GSOPoint3d(500000, 3500000, 12), info);

            Assert.Equal(117, lonLat.X, 6);
            Assert.InRange(lonLat.Y, 31.5, 31.7);
            Assert.Equal(12, lonLat.Z, 6);
        }
    }
}
