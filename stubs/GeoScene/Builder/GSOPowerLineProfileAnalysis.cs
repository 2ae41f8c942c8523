// Stand-in for GeoScene.Builder.GSOPowerLineProfileAnalysis (GeoScene globe engine, not served): a section of point cloud, vector and terrain data along a power line; the data are not read, so there is nothing in the section.
using GeoScene.Data;
using GeoScene.Globe;

namespace GeoScene.Builder
{
    public class GSOPowerLineProfileAnalysis
    {
        private GSOLayer _pointCloud, _vector;
        private GSOTerrain _terrain;
        private double _terrainStep;
        private GSOPoint3ds _rectangle, _centerLine;
        private string _error = string.Empty;

        public void SetPointCloudLayer(GSOLayer layer) => _pointCloud = layer;

        public void SetVectorLayer(GSOLayer layer) => _vector = layer;

        public void SetTerrainLayer(GSOTerrain terrain, double step)
        {
            _terrain = terrain;
            _terrainStep = step;
        }

        public void SetRectangleAndCenterLine(GSOPoint3ds rectangle, GSOPoint3ds centerLine)
        {
            _rectangle = rectangle;
            _centerLine = centerLine;
        }

        /// <summary>Reading the layers' data is the engine's work; false, with the reason kept.</summary>
        public bool StartAnalysis()
        {
            _error = "The section analysis of the globe engine is not available.";
            return false;
        }

        public string GetErrorInfo() => _error;

        public void GetPointCloudResult(out GSOPlanePoint[] points) => points = new GSOPlanePoint[0];

        public void GetVectorResult(out GSOPlanePoint[] points) => points = new GSOPlanePoint[0];

        public void GetTerrainResult(out GSOPlanePoint[] points) => points = new GSOPlanePoint[0];

        /// <summary>Section-plane X (metres along the centre line from its start) and Y (height) back to lon/lat/height.</summary>
        public void PlaneCoorToLalonCoor(GSOPoint2d plane, out GSOPoint3d lonLat)
        {
            lonLat = GSOPoint3d.Empty;
            if (_centerLine == null || _centerLine.Count < 2)
                return;
            GSOGeoPolyline3D line = new GSOGeoPolyline3D(_centerLine);
            GSOGeoPolyline3D piece = line.GetSegment(plane.X, plane.X);
            if (piece.PartCount > 0 && piece[0].Count > 0)
                lonLat = new GSOPoint3d(piece[0][0].X, piece[0][0].Y, plane.Y);
        }
    }
}
