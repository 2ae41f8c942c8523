// Stand-in for the native data-processing engine functions (NativeMethods, NativeHeap): plain bodies
// that keep the settings given per native object; no build runs, so builds report failure (0).
internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// Setters with a body keep their value in BuilderState under a per-object key, and the
    /// matching getters give it back, or the type's default when it was never set. Setters with an
    /// empty body, such as this one, drop their argument. The build and import calls return 0 or
    /// nothing, most of them after raising one NoBuild progress notice on the matching wrapper
    /// class.
    /// </summary>
    internal static void MergeRasterBuilderSetImportType(txb.GSMergeRasterBuilder* a0, txb.GSImportType a1)
    {
    }

    internal static void MergeRasterBuilderSetMaxMergeLevel(txb.GSMergeRasterBuilder* a0, int a1)
    {
    }

    internal static int MergeRasterBuilderBuild(txb.GSMergeRasterBuilder* a0)
    {
        return default;
    }

    internal static int MergeRootBuild(txb.GSMergeOpRoot* a0)
    {
        return default;
    }

    internal static int TilesBuilderGetMinLevel(txb.GS3DTilesBuilderQuadtree* a0)
    {
        return BuilderState.Get<int>(BuilderState.Handle(a0), "PribeVik3DTilesBuilder.MinLevel");
    }

    internal static void TilesBuilderSetMinLevel(txb.GS3DTilesBuilderQuadtree* a0, int a1)
    {
        BuilderState.Set(BuilderState.Handle(a0), "PribeVik3DTilesBuilder.MinLevel", a1);
    }

    internal static int TilesBuilderGetMaxLevel(txb.GS3DTilesBuilderQuadtree* a0)
    {
        return BuilderState.Get<int>(BuilderState.Handle(a0), "PribeVik3DTilesBuilder.MaxLevel");
    }

    internal static void TilesBuilderSetMaxLevel(txb.GS3DTilesBuilderQuadtree* a0, int a1)
    {
        BuilderState.Set(BuilderState.Handle(a0), "PribeVik3DTilesBuilder.MaxLevel", a1);
    }

    internal static int TilesBuilderGetOutputProperty(txb.GS3DTilesBuilderQuadtree* a0)
    {
        return BuilderState.Get<int>(BuilderState.Handle(a0), "PribeVik3DTilesBuilder.OutputProperty");
    }

    internal static void TilesBuilderSetOutputProperty(txb.GS3DTilesBuilderQuadtree* a0, byte a1)
    {
        BuilderState.Set(BuilderState.Handle(a0), "PribeVik3DTilesBuilder.OutputProperty", a1);
    }

    internal static int TilesBuilderBuild(txb.GS3DTilesBuilderQuadtree* a0)
    {
        CalreRix.Engine.PribeVik3DTilesBuilder.OnBIDGetProgressInfo(BuilderState.NoBuild());
        return default;
    }

    internal static bool TilesBuilderGetUseAddRefine(txb.GS3DTilesBuilderQuadtree* a0)
    {
        return BuilderState.Get<bool>(BuilderState.Handle(a0), "PribeVik3DTilesBuilder.UseAddRefine");
    }

    internal static void TilesBuilderSetUseAddRefine(txb.GS3DTilesBuilderQuadtree* a0, bool a1)
    {
        BuilderState.Set(BuilderState.Handle(a0), "PribeVik3DTilesBuilder.UseAddRefine", a1);
    }

    internal static void TilesBuilderSetUnit(txb.GS3DTilesBuilderQuadtree* a0, txb.enumUnit a1)
    {
    }

    internal static void PointCloudBuilderSetFlag(txb.GSPointCloudTo3DTilesBuilder* a0, bool a1)
    {
    }

    internal static int PointCloudBuilderBuild(txb.GSPointCloudTo3DTilesBuilder* a0)
    {
        CalreRix.Engine.PribeVikPointCloudTo3DTilesBuilder.OnBIDGetProgressInfo(BuilderState.NoBuild());
        return default;
    }

    internal static int RasterImporterGetMinLevel(txb.GSRasterImporter* a0)
    {
        return BuilderState.Get<int>(BuilderState.Handle(a0), "PribeVikRasterImporter.MinLevel");
    }

    internal static void RasterImporterSetMinLevel(txb.GSRasterImporter* a0, int a1)
    {
        BuilderState.Set(BuilderState.Handle(a0), "PribeVikRasterImporter.MinLevel", a1);
    }

    internal static int RasterImporterGetMaxLevel(txb.GSRasterImporter* a0)
    {
        return BuilderState.Get<int>(BuilderState.Handle(a0), "PribeVikRasterImporter.MaxLevel");
    }

    internal static void RasterImporterSetMaxLevel(txb.GSRasterImporter* a0, int a1)
    {
        BuilderState.Set(BuilderState.Handle(a0), "PribeVikRasterImporter.MaxLevel", a1);
    }

    internal static void RasterImporterSetImportType(txb.GSRasterImporter* a0, txb.GSImportType a1)
    {
    }

    internal static void RasterImporterImport(txb.GSRasterImporter* a0)
    {
        CalreRix.Engine.PribeVikRasterImporter.OnBIDGetProgressInfo(BuilderState.NoBuild());
    }

    internal static void RasterImporterSetMaxThreadNum(txb.GSRasterImporter* a0, int a1)
    {
        BuilderState.Set(BuilderState.Handle(a0), "PribeVikRasterImporter.MaxThreadNum", a1);
    }

    internal static int RasterImporterIsNoValueFilterUsed(txb.GSRasterImporter* a0)
    {
        return BuilderState.Get<int>(BuilderState.Handle(a0), "PribeVikRasterImporter.NoValueFilterUsed");
    }
}

internal static unsafe partial class NativeHeap
{
    internal static void* New(ulong size)
    {
        return BuilderHeap.Alloc(size);
    }

    /// <summary>The stand-in never frees native blocks.</summary>
    internal static void Delete(void* block, ulong size)
    {
    }
}
