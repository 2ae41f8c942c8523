// Stand-in for the native data-processing engine's objects (txb.*): opaque blocks that the builders
// only pass around by pointer; the stand-in allocates them zeroed.
using System.Runtime.InteropServices;

namespace txb
{
    /// <summary>
    /// Opaque blocks that the wrapper passes by pointer. In this stub, each setter only records its
    /// argument in BuilderState, keyed by the block's own address. The build and convert calls
    /// return 0, and most of them first raise one NoBuild progress notice. The file-info readers
    /// report nothing known: 0, false or -1.
    /// </summary>
    internal enum GSImportType
    {
        Image = 0,
        Terrain = 1
    }

    internal enum enumUnit
    {
        unknown = 0,
        mm = 1,
        cm = 2,
        meters = 3
    }

    [StructLayout(LayoutKind.Sequential)] internal struct GSRasterImporter { private long _storage; }
    [StructLayout(LayoutKind.Sequential)] internal struct GSPointCloudTo3DTilesBuilder { private long _storage; }
    [StructLayout(LayoutKind.Sequential)] internal struct GS3DTilesBuilderQuadtree { private long _storage; }
    [StructLayout(LayoutKind.Sequential)] internal struct GSMergeOpRoot { private long _storage; }
    [StructLayout(LayoutKind.Sequential)] internal struct GSMergeRasterBuilder { private long _storage; }
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct GSVectorCacheBuilder
    {
        private long _storage;

        private long Self
        {
            get
            {
                // The address of the block itself is the owner key, so a value set through one
                // pointer is found again only through that same pointer.
                fixed (GSVectorCacheBuilder* p = &this)
                {
                    return (long)p;
                }
            }
        }

        /// <summary>The stand-in builds nothing, so the build reports failure.</summary>
        internal int build()
        {
            return 0;
        }

        internal void setBottomHeight(double value)
        {
            BuilderState.Set(Self, "setBottomHeight", value);
        }

        internal void setCloseBottom(byte value)
        {
            BuilderState.Set(Self, "setCloseBottom", value);
        }

        internal void setExtrudeHeight(double value)
        {
            BuilderState.Set(Self, "setExtrudeHeight", value);
        }

        internal void setUseNormals(byte value)
        {
            BuilderState.Set(Self, "setUseNormals", value);
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct GSPointsTo3DTilesModelBuilder
    {
        private long _storage;

        private long Self
        {
            get
            {
                fixed (GSPointsTo3DTilesModelBuilder* p = &this)
                {
                    return (long)p;
                }
            }
        }

        /// <summary>The stand-in builds nothing, so the build reports failure.</summary>
        internal int build()
        {
            return 0;
        }

        internal void setLod(byte value)
        {
            BuilderState.Set(Self, "setLod", value);
        }

        internal void setMaxLevel(int value)
        {
            BuilderState.Set(Self, "setMaxLevel", value);
        }

        internal void setMinLevel(int value)
        {
            BuilderState.Set(Self, "setMinLevel", value);
        }

        internal void setTextureLength(double value)
        {
            BuilderState.Set(Self, "setTextureLength", value);
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct GSPipeLineBuilder
    {
        private long _storage;

        private long Self
        {
            get
            {
                fixed (GSPipeLineBuilder* p = &this)
                {
                    return (long)p;
                }
            }
        }

        /// <summary>The stand-in builds nothing, so the build reports failure.</summary>
        internal int build()
        {
            return 0;
        }

        internal void setLevel(int minLevel, int maxLevel)
        {
            BuilderState.Set(Self, "setLevel", new[] { minLevel, maxLevel });
        }

        internal void setPipeLineRadius(double value)
        {
            BuilderState.Set(Self, "setPipeLineRadius", value);
        }

        internal void setPipeLineSlice(int value)
        {
            BuilderState.Set(Self, "setPipeLineSlice", value);
        }

        internal void setRemoveNearPoints(byte value)
        {
            BuilderState.Set(Self, "setRemoveNearPoints", value);
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct GSLCDConvertor
    {
        private long _storage;

        private long Self
        {
            get
            {
                fixed (GSLCDConvertor* p = &this)
                {
                    return (long)p;
                }
            }
        }

        /// <summary>The stand-in converts nothing, so the conversion reports failure, also through the progress event.</summary>
        internal int convert()
        {
            CalreRix.Engine.PribeVikVector2LCADBuilder.OnBIDGetProgressInfo(BuilderState.NoBuild());
            return 0;
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct GS3DGaussianTo3DTilesBuilder
    {
        private long _storage;

        private long Self
        {
            get
            {
                fixed (GS3DGaussianTo3DTilesBuilder* p = &this)
                {
                    return (long)p;
                }
            }
        }

        /// <summary>The stand-in builds nothing, so the build reports failure, also through the progress event.</summary>
        internal int build()
        {
            CalreRix.Engine.PribeVikPlyTo3DTilesBuilder.OnBIDGetProgressInfo(BuilderState.NoBuild());
            return 0;
        }

        internal void setAutoBuildLod(bool value)
        {
            BuilderState.Set(Self, "setAutoBuildLod", value);
        }

        internal void setLodScale(float value)
        {
            BuilderState.Set(Self, "setLodScale", value);
        }

        /// <summary>
        /// Gives what setLodScale last stored for this block, or 0 if setLodScale was never called
        /// on it.
        /// </summary>
        internal float getLodScale()
        {
            return BuilderState.Get<float>(Self, "setLodScale");
        }
    }
    [StructLayout(LayoutKind.Sequential)] internal struct GSPanoramaCoordTransform { private long _storage; }

    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct GSBuilderBase
    {
        private long _storage;

        /// <summary>The stand-in runs no build, so none is ever finished.</summary>
        internal int getIsFinised()
        {
            return 0;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct GSPlyFileInfo
    {
        private long _storage;

        /// <summary>The stand-in reads no .ply header, so no EPSG code is known.</summary>
        internal int getEPSG()
        {
            return 0;
        }

        /// <summary>
        /// Returns the given memory unchanged and writes nothing into it, so the block stays as it
        /// was allocated.
        /// </summary>
        internal static GSPlyFileInfo* Construct(GSPlyFileInfo* memory)
        {
            return memory;
        }

        internal static void Destruct(GSPlyFileInfo* info)
        {
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct GSTifFileInfo
    {
        private long _storage;

        /// <summary>The stand-in reads no GeoTIFF, so the check fails and nothing is known of the file.</summary>
        internal bool startCheck()
        {
            return false;
        }

        internal int getBandNum()
        {
            return 0;
        }

        /// <summary>-1: no georeference data was read.</summary>
        internal int GetGeoReferenceType()
        {
            return -1;
        }

        internal static GSTifFileInfo* Construct(GSTifFileInfo* memory)
        {
            return memory;
        }

        internal static void Destruct(GSTifFileInfo* info)
        {
        }
    }
}
