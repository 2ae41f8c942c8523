// Stand-in for the missing parts of the data-processing builders (CalreRix.Engine.PribeVik*): each
// keeps the files and settings it is given; the native engine that would build from them is absent,
// so builds report failure and file probes report that nothing was read.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using CalreRix.Parameter;
using txb;

namespace CalreRix.Engine
{
    public partial class PribeVikRasterImporter
    {
        public unsafe PribeVikRasterImporter()
        {
            m_pRasterImporter = (GSRasterImporter*)BuilderHeap.Alloc(0UL);
        }

        public string SourceFile { get; private set; }

        public string OutputFileName { get; private set; }

        public string SRSFile { get; private set; }

        public Color FilterColor { get; private set; }

        public double FilterTolerance { get; private set; }

        public int FilterMode { get; private set; }

        public void SetSourceFile(string path) => SourceFile = path;

        public void SetOutputFileName(string path) => OutputFileName = path;

        public void SetSRSFile(string path) => SRSFile = path;

        public void SetFilterParament(Color color, double tolerance, int mode)
        {
            FilterColor = color;
            FilterTolerance = tolerance;
            FilterMode = mode;
        }

        private unsafe void ReleaseNativeObject()
        {
            m_pRasterImporter = null;
        }
    }

    public partial class PribeVikPointCloudTo3DTilesBuilder
    {
        public unsafe PribeVikPointCloudTo3DTilesBuilder()
        {
            m_lasTo3Dtiles = (GSPointCloudTo3DTilesBuilder*)BuilderHeap.Alloc(0UL);
        }

        public string SourceFile { get; private set; }

        public string OutputFileName { get; private set; }

        public string SRSFile { get; private set; }

        public void SetSourceFile(string path) => SourceFile = path;

        public void SetOutputFileName(string path) => OutputFileName = path;

        public void SetSRSFile(string path) => SRSFile = path;

        private unsafe void ReleaseNativeObject()
        {
            m_lasTo3Dtiles = null;
        }
    }

    public partial class PribeVik3DTilesBuilder
    {
        public unsafe PribeVik3DTilesBuilder()
        {
            m_p3DTilesBuilder = (GS3DTilesBuilderQuadtree*)BuilderHeap.Alloc(0UL);
        }

        public string SourceFile { get; private set; }

        public string OutputFileName { get; private set; }

        public string SRSFile { get; private set; }

        public void SetSourceFile(string path) => SourceFile = path;

        public void SetOutputFileName(string path) => OutputFileName = path;

        public void SetSRSFile(string path) => SRSFile = path;

        private unsafe void ReleaseNativeObject()
        {
            m_p3DTilesBuilder = null;
        }
    }

    public partial class PribeVikMergeRoot
    {
        public unsafe PribeVikMergeRoot()
        {
            m_pMergeOpRoot = (GSMergeOpRoot*)BuilderHeap.Alloc(0UL);
        }

        private unsafe void ReleaseNativeObject()
        {
            m_pMergeOpRoot = null;
        }
    }

    public partial class PribeVikMergeRasterBuilder
    {
        public unsafe PribeVikMergeRasterBuilder()
        {
            m_pMergeRasterBuilder = (GSMergeRasterBuilder*)BuilderHeap.Alloc(0UL);
        }

        private unsafe void ReleaseNativeObject()
        {
            m_pMergeRasterBuilder = null;
        }
    }

    public unsafe partial class PribeVikPanoramaCoordTransform
    {
        public PribeVikPanoramaCoordTransform()
        {
            m_CoordTransform = (GSPanoramaCoordTransform*)BuilderHeap.Alloc(0UL);
        }

        private void ReleaseNative()
        {
            m_CoordTransform = null;
        }
    }

    public unsafe partial class PribeVikPipeLineBuilder
    {
        public PribeVikPipeLineBuilder()
        {
            m_pPipeLineBuilder = (GSPipeLineBuilder*)BuilderHeap.Alloc(0UL);
        }

        private void ReleaseNative()
        {
            m_pPipeLineBuilder = null;
        }
    }

    public unsafe partial class PribeVikPlyTo3DTilesBuilder
    {
        public PribeVikPlyTo3DTilesBuilder()
        {
            m_plyTo3Dtiles = (GS3DGaussianTo3DTilesBuilder*)BuilderHeap.Alloc(0UL);
        }

        public List<string> SourceFiles { get; private set; } = new List<string>();

        public string OutputFileName { get; private set; }

        public string SRSFile { get; private set; }

        public void SetSourceFile(List<string> paths) => SourceFiles = paths == null ? new List<string>() : new List<string>(paths);

        public void SetOutputFileName(string path) => OutputFileName = path;

        public void SetSRSFile(string path) => SRSFile = path;

        private void ReleaseNative()
        {
            m_plyTo3Dtiles = null;
        }
    }

    public unsafe partial class PribeVikPointsTo3DTilesModelBuilder
    {
        public PribeVikPointsTo3DTilesModelBuilder()
        {
            m_pBuilder = (GSPointsTo3DTilesModelBuilder*)BuilderHeap.Alloc(0UL);
        }

        private void ReleaseNative()
        {
            m_pBuilder = null;
        }
    }

    public unsafe partial class PribeVikVector2LCADBuilder
    {
        public PribeVikVector2LCADBuilder()
        {
            m_pLCADConvertor = (GSLCDConvertor*)BuilderHeap.Alloc(0UL);
        }

        public string SourceFile { get; private set; }

        public string OutputFileName { get; private set; }

        public void SetSourceFile(string path) => SourceFile = path;

        public void SetOutputFileName(string path) => OutputFileName = path;

        private void ReleaseNative()
        {
            m_pLCADConvertor = null;
        }
    }

    public unsafe partial class PribeVikVectorCacheBuilder
    {
        public PribeVikVectorCacheBuilder()
        {
            m_pVectorCacheBuilder = (GSVectorCacheBuilder*)BuilderHeap.Alloc(0UL);
        }

        private void ReleaseNative()
        {
            m_pVectorCacheBuilder = null;
        }
    }

    /// <summary>Converts a CAD drawing to the engine's vector format; the stand-in has no converter.</summary>
    public class PribeVikCADBuilder : IDisposable
    {
        private static BIDGetProgressInfoEventHandler _progress;

        public event BIDGetProgressInfoEventHandler BIDGetProgressInfoEvent
        {
            add => _progress += value;
            remove => _progress -= value;
        }

        public bool Escape { get; set; }

        public string OutputLayer { get; private set; }

        public void SetOutputFileByLayer(string path, string layer)
        {
            OutputFileName = path;
            OutputLayer = layer;
        }

        /// <summary>Nothing is converted, so the conversion reports failure, also through the progress event.</summary>
        public bool Convert()
        {
            _progress?.Invoke(null, BuilderState.NoBuild());
            return false;
        }

        public string SourceFile { get; private set; }

        public string OutputFileName { get; private set; }

        public double ArcStepAngle { get; private set; }

        public void SetSourceFile(string path) => SourceFile = path;

        public void SetOutputFileName(string path) => OutputFileName = path;

        public void SetArcStepAngle(double angle) => ArcStepAngle = angle;

        /// <summary>Nothing is converted, so the build reports failure.</summary>
        public bool Build()
        {
            return false;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A model placed in the scene: keeps its position and origin; the stand-in loads no model, so its extent is empty.</summary>
    public class PribeVikGeoModel : IDisposable
    {
        public string FilePath { get; set; }

        public bool IsAsynLoaded { get; set; }

        /// <summary>The stand-in reads no model file.</summary>
        public void Load()
        {
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        public double OriginX { get; private set; }

        public double OriginY { get; private set; }

        public double OriginZ { get; private set; }

        public void SetPosition(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public void SetOriginPosition(double x, double y, double z)
        {
            OriginX = x;
            OriginY = y;
            OriginZ = z;
        }

        public bool GetDataRange(out double west, out double east, out double south, out double north, out double minZ)
        {
            west = east = X;
            south = north = Y;
            minZ = Z;
            return false;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Header of a .las point-cloud file; the stand-in reads no LAS header, so the check fails.</summary>
    public class PribeVikLasFileInfo : IDisposable
    {
        public string FilePath { get; set; }

        /// <summary>True only when the file can be read as LAS, which the stand-in cannot do.</summary>
        public bool startCheck()
        {
            return false;
        }

        public int getEPSGCode()
        {
            return 0;
        }

        public string getWKTGeoInfo()
        {
            return string.Empty;
        }

        public void getDataRange(out double xmin, out double xmax, out double ymin, out double ymax, out double zmin, out double zmax)
        {
            xmin = xmax = ymin = ymax = zmin = zmax = 0.0;
        }

        public void Dispose()
        {
        }
    }
}

namespace CalreRix.Engine
{
    public unsafe partial class PribeVikPlyDataInfo
    {
        public string FilePath { get; set; }

        /// <summary>The stand-in reads no .ply header, so the origin is unknown (Empty).</summary>
        public TXBPoint3d GetOrigin()
        {
            return TXBPoint3d.Empty;
        }
    }

    public unsafe partial class PribeVikTifFileInfo
    {
        public string FilePath { get; set; }

        /// <summary>The stand-in reads no GeoTIFF, so no no-data value is found.</summary>
        public bool GetNoData(double[] values)
        {
            return false;
        }
    }
}
