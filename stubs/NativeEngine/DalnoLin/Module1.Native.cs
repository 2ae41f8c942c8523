// Stand-in for the native engine functions behind the wrapper (Module1, dalnolin, NativeModule):
// plain bodies that keep what they are given (per native object), draw nothing and free nothing.
internal unsafe partial class Module1
{
    internal static void* hoo()
    {
        return (void*)EngineState.Child(0L, "hoo");
    }

    internal static DalnoLin.Utility.EnumLicType hvp(void* a0)
    {
        return default;
    }

    internal static void hvt(void* a0)
    {
    }

    internal static void hvv(void* a0)
    {
    }

    internal static void hvu(void* a0)
    {
    }

    internal static void gam()
    {
    }

    internal static double gez(txe.Degree* a0)
    {
        return default;
    }

    internal static void htm(txe.TpkgUtils.FeatureProcessor* a0)
    {
    }

    internal static void _app_exit_callback()
    {
    }

    internal static void fcr(NativeLayout.NativeOwnedPointer* a0)
    {
    }

    internal static void frj(NativeLayout.NativeBlock58* a0)
    {
    }

    internal static void _exit_callback()
    {
    }

    internal static double gew(txe.PointClampTerrain* a0, double a1, double a2)
    {
        return default;
    }

    internal static void ges(txe.PointClampTerrain* a0)
    {
    }

    internal static void* gcs(bool a0)
    {
        return (void*)EngineState.Child(0L, "gcs" + "|" + a0);
    }

    internal static int* gbp(txe.Measure* a0)
    {
        return (int*)EngineState.Child(EngineState.Handle(a0), "gbp");
    }

    internal static int gcr(txe.Measure* a0)
    {
        return EngineState.Get<int>(EngineState.Handle(a0), "DistanceMeasure.DecimalPlaces");
    }

    internal static void scr(txe.Measure* a0, int a1)
    {
        EngineState.Set(EngineState.Handle(a0), "DistanceMeasure.DecimalPlaces", a1);
    }

    internal static void* gee(bool a0)
    {
        return (void*)EngineState.Child(0L, "gee" + "|" + a0);
    }

    internal static void gef(void* a0, bool a1, bool a2)
    {
    }

    internal static void gei(void* a0)
    {
    }

    internal static void hxg(txe.GregorianDate* a0, int a1, int a2, int a3, int a4, int a5, int a6, double a7, bool a8, int a9)
    {
    }

    internal static bool gek(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "HvsDistanceMeasure.UseSnapping");
    }

    internal static void gej(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "HvsDistanceMeasure.UseSnapping", a1);
    }

    internal static float gem(void* a0)
    {
        return EngineState.Get<float>(EngineState.Handle(a0), "HvsDistanceMeasure.FontSize");
    }

    internal static void gel(void* a0, float a1)
    {
        EngineState.Set(EngineState.Handle(a0), "HvsDistanceMeasure.FontSize", a1);
    }

    internal static void gct(void* a0, bool a1, bool a2)
    {
    }

    internal static void gcw(void* a0)
    {
    }

    internal static void geo(txe.PointClampPageLod* a0)
    {
    }

    internal static bool gcz(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "DistanceMeasure.UseSnapping");
    }

    internal static void gcy(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "DistanceMeasure.UseSnapping", a1);
    }

    internal static float gdb(void* a0)
    {
        return EngineState.Get<float>(EngineState.Handle(a0), "DistanceMeasure.FontSize");
    }

    internal static void gda(void* a0, float a1)
    {
        EngineState.Set(EngineState.Handle(a0), "DistanceMeasure.FontSize", a1);
    }

    internal static bool hnl(long a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "Pit.Enabled");
    }

    internal static void hnr(long a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Pit.Enabled", a1);
    }

    internal static void gnk(txe.Color* a0, float a1, float a2, float a3, float a4)
    {
        // The native colour holds red, green, blue and alpha as four floats.
        float* c = (float*)a0;
        c[0] = a1;
        c[1] = a2;
        c[2] = a3;
        c[3] = a4;
    }

    internal static void goq(txe.TpkgImporter* a0)
    {
    }

    internal static double hwe(double a0, double a1, double a2, double a3)
    {
        return Geodesy.VincentyDistance(a0, a1, a2, a3);
    }

    internal static void* gdx(bool a0)
    {
        return (void*)EngineState.Child(0L, "gdx" + "|" + a0);
    }

    internal static void gdy(void* a0, bool a1, bool a2)
    {
    }

    internal static void geb(void* a0)
    {
    }

    internal static float ged(void* a0)
    {
        return EngineState.Get<float>(EngineState.Handle(a0), "HeightMeasure.FontSize");
    }

    internal static void gec(void* a0, float a1)
    {
        EngineState.Set(EngineState.Handle(a0), "HeightMeasure.FontSize", a1);
    }

    internal static void* @new(ulong a0)
    {
        return EngineHeap.Alloc(a0);
    }

    internal static txe.GeoPhotoCoordTransform* huj(txe.GeoPhotoCoordTransform* a0)
    {
        return (txe.GeoPhotoCoordTransform*)EngineHeap.Alloc(0UL);
    }

    internal static void huk(txe.GeoPhotoCoordTransform* a0)
    {
    }

    internal static void gpd(txe.LcadToVectorFile* a0)
    {
    }

    internal static void huq(txe.GeoPhotoCoordTransform* a0)
    {
    }

    internal static void gph(txe.LcadToVectorFile* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "VectorConvertor.Escape", a1);
    }

    internal static NativeLayout.NativeString* hnm(long a0)
    {
        return (NativeLayout.NativeString*)EngineState.Child(EngineState.Handle(a0), "Pit.Name");
    }

    internal static ulong hnn(long a0)
    {
        return EngineState.Get<ulong>(EngineState.Handle(a0), "Pit.Id");
    }

    internal static bool gpj(txe.LcadToVectorFile* a0)
    {
        return default;
    }

    internal static bool hid(long a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "FlattenRegion.Enabled");
    }

    internal static void gds(txe.ExtractElevation* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "ExtractElevationFromFile.Escape", a1);
    }

    internal static void hij(long a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "FlattenRegion.Enabled", a1);
    }

    internal static NativeLayout.NativeString* hie(long a0)
    {
        return (NativeLayout.NativeString*)EngineState.Child(EngineState.Handle(a0), "FlattenRegion.Name");
    }

    internal static void gdm(txe.ExtractElevation* a0)
    {
    }

    internal static ulong hif(long a0)
    {
        return EngineState.Get<ulong>(EngineState.Handle(a0), "FlattenRegion.Id");
    }

    internal static void gdr(txe.ExtractElevation* a0, int a1)
    {
    }

    internal static void gow(txe.TpkgImporter* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "TpkgImporter.Escape", a1);
    }

    internal static void gdv(txe.ExtractElevation* a0)
    {
    }

    internal static bool goy(txe.TpkgImporter* a0)
    {
        return default;
    }

    internal static bool hmw(long a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "OverlayModelCollection.Enabled");
    }

    internal static void hmx(long a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "OverlayModelCollection.Enabled", a1);
    }

    internal static int hmy(long a0)
    {
        return EngineState.Get<int>(EngineState.Handle(a0), "OverlayModelCollection.TextureSize");
    }

    internal static void* gbt(bool a0)
    {
        return (void*)EngineState.Child(0L, "gbt" + "|" + a0);
    }

    internal static void goe(txe.TpkgConvertor* a0)
    {
    }

    internal static void gbu(void* a0, bool a1, bool a2)
    {
    }

    internal static void gol(txe.TpkgConvertor* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "TpkgConvertor.Escape", a1);
    }

    internal static void gbx(void* a0)
    {
    }

    internal static bool gca(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "AreaMeasure.UseSnapping");
    }

    internal static void gbz(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "AreaMeasure.UseSnapping", a1);
    }

    internal static float gcc(void* a0)
    {
        return EngineState.Get<float>(EngineState.Handle(a0), "AreaMeasure.FontSize");
    }

    internal static void gcb(void* a0, float a1)
    {
        EngineState.Set(EngineState.Handle(a0), "AreaMeasure.FontSize", a1);
    }

    internal static bool gon(txe.TpkgConvertor* a0)
    {
        return default;
    }

    internal static txe.ExtractBIMIntersection* gdc(txe.ExtractBIMIntersection* a0)
    {
        return (txe.ExtractBIMIntersection*)EngineHeap.Alloc(0UL);
    }

    internal static void gdd(txe.ExtractBIMIntersection* a0)
    {
    }

    internal static void hmz(long a0, int a1)
    {
        EngineState.Set(EngineState.Handle(a0), "OverlayModelCollection.TextureSize", a1);
    }

    internal static double hna(long a0)
    {
        return EngineState.Get<double>(EngineState.Handle(a0), "OverlayModelCollection.MaximumDistance");
    }

    internal static void hnb(long a0, double a1)
    {
        EngineState.Set(EngineState.Handle(a0), "OverlayModelCollection.MaximumDistance", a1);
    }

    internal static double hnd(long a0)
    {
        return EngineState.Get<double>(EngineState.Handle(a0), "OverlayModelCollection.OverrideDistance");
    }

    internal static void hnc(long a0, double a1)
    {
        EngineState.Set(EngineState.Handle(a0), "OverlayModelCollection.OverrideDistance", a1);
    }

    internal static int hmt(long a0)
    {
        return EngineState.Get<int>(EngineState.Handle(a0), "OverlayModelCollection.Length");
    }

    internal static void hni(long a0)
    {
    }

    internal static void gdg(txe.ExtractBIMIntersection* a0)
    {
    }

    internal static void hqj(txe.TsdAccessor* a0)
    {
    }

    internal static void fve(void* a0, void* a1)
    {
    }

    internal static void* GetCurrentProcess()
    {
        return (void*)EngineState.Child(0L, "GetCurrentProcess");
    }

    internal static void TerminateProcess(void* a0, uint a1)
    {
    }

    internal static uint hta()
    {
        return EngineState.Get<uint>(0L, "Txe3DTilesLayer.MaximumMemoryUsage");
    }

    internal static void htb(uint a0)
    {
        EngineState.Set(0L, "Txe3DTilesLayer.MaximumMemoryUsage", a0);
    }

    internal static bool hri(txe.Txe3DTileFeature* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "Txe3DTileFeature.Show");
    }

    internal static void hrj(txe.Txe3DTileFeature* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Txe3DTileFeature.Show", a1);
    }

    internal static bool hml(long a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "OverlayImageryCollection.Enabled");
    }

    internal static void hmm(long a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "OverlayImageryCollection.Enabled", a1);
    }

    internal static int hmn(long a0)
    {
        return EngineState.Get<int>(EngineState.Handle(a0), "OverlayImageryCollection.TextureSize");
    }

    internal static void hmo(long a0, int a1)
    {
        EngineState.Set(EngineState.Handle(a0), "OverlayImageryCollection.TextureSize", a1);
    }

    internal static int hmi(long a0)
    {
        return EngineState.Get<int>(EngineState.Handle(a0), "OverlayImageryCollection.Length");
    }

    internal static void hms(long a0)
    {
    }

    internal static bool hjc(txe.GlobeTranslucency* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "GlobeTranslucency.Enabled");
    }

    internal static void hjd(txe.GlobeTranslucency* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "GlobeTranslucency.Enabled", a1);
    }

    internal static float hje(txe.GlobeTranslucency* a0)
    {
        return EngineState.Get<float>(EngineState.Handle(a0), "GlobeTranslucency.FrontFaceAlpha");
    }

    internal static void hjf(txe.GlobeTranslucency* a0, float a1)
    {
        EngineState.Set(EngineState.Handle(a0), "GlobeTranslucency.FrontFaceAlpha", a1);
    }

    internal static float hji(txe.GlobeTranslucency* a0)
    {
        return EngineState.Get<float>(EngineState.Handle(a0), "GlobeTranslucency.BackFaceAlpha");
    }

    internal static bool hnx(long a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "PitCollection.Enabled");
    }

    internal static void hjj(txe.GlobeTranslucency* a0, float a1)
    {
        EngineState.Set(EngineState.Handle(a0), "GlobeTranslucency.BackFaceAlpha", a1);
    }

    internal static txe.GlobeTranslucency* hjp(txe.Globe* a0)
    {
        return (txe.GlobeTranslucency*)EngineHeap.Alloc(0UL);
    }

    internal static bool hko(txe.Globe* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "Globe.Show");
    }

    internal static bool hip(long a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "FlattenRegionCollection.Enabled");
    }

    internal static void hkp(txe.Globe* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Globe.Show", a1);
    }

    internal static void hiq(long a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "FlattenRegionCollection.Enabled", a1);
    }

    internal static bool hjq(txe.Globe* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "Globe.ShowSkirts");
    }

    internal static bool him(long a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "FlattenRegionCollection.FlattenTest");
    }

    internal static void hjr(txe.Globe* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Globe.ShowSkirts", a1);
    }

    internal static float hjs(txe.Globe* a0)
    {
        return EngineState.Get<float>(EngineState.Handle(a0), "Globe.SkirtHeightScale");
    }

    internal static void hir(long a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "FlattenRegionCollection.FlattenTest", a1);
    }

    internal static void hjt(txe.Globe* a0, float a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Globe.SkirtHeightScale", a1);
    }

    internal static int his(long a0)
    {
        return EngineState.Get<int>(EngineState.Handle(a0), "FlattenRegionCollection.TextureSize");
    }

    internal static int hkj(txe.Globe* a0)
    {
        return EngineState.Get<int>(EngineState.Handle(a0), "Globe.TileCacheSize");
    }

    internal static void hkk(txe.Globe* a0, int a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Globe.TileCacheSize", a1);
    }

    internal static void hit(long a0, int a1)
    {
        EngineState.Set(EngineState.Handle(a0), "FlattenRegionCollection.TextureSize", a1);
    }

    internal static txe.ShadowMode.Mode hkq(txe.Globe* a0)
    {
        return EngineState.Get<txe.ShadowMode.Mode>(EngineState.Handle(a0), "Globe.Shadows");
    }

    internal static void hkr(txe.Globe* a0, txe.ShadowMode.Mode a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Globe.Shadows", a1);
    }

    internal static double hiu(long a0)
    {
        return EngineState.Get<double>(EngineState.Handle(a0), "FlattenRegionCollection.MaximumDistance");
    }

    internal static bool hju(txe.Globe* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "Globe.EnableLighting");
    }

    internal static void hiv(long a0, double a1)
    {
        EngineState.Set(EngineState.Handle(a0), "FlattenRegionCollection.MaximumDistance", a1);
    }

    internal static void hjv(txe.Globe* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Globe.EnableLighting", a1);
    }

    internal static double hjw(txe.Globe* a0)
    {
        return EngineState.Get<double>(EngineState.Handle(a0), "Globe.LightingFadeOutDistance");
    }

    internal static int hil(long a0)
    {
        return NativeModule.FlattenRegions(a0).Count;
    }

    internal static void hjx(txe.Globe* a0, double a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Globe.LightingFadeOutDistance", a1);
    }

    internal static void hja(long a0)
    {
        NativeModule.FlattenRegions(a0).Clear();
    }

    internal static double hjy(txe.Globe* a0)
    {
        return EngineState.Get<double>(EngineState.Handle(a0), "Globe.LightingFadeInDistance");
    }

    internal static void hjz(txe.Globe* a0, double a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Globe.LightingFadeInDistance", a1);
    }

    internal static double hka(txe.Globe* a0)
    {
        return EngineState.Get<double>(EngineState.Handle(a0), "Globe.NightFadeOutDistance");
    }

    internal static void hkb(txe.Globe* a0, double a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Globe.NightFadeOutDistance", a1);
    }

    internal static double hkc(txe.Globe* a0)
    {
        return EngineState.Get<double>(EngineState.Handle(a0), "Globe.NightFadeInDistance");
    }

    internal static void hkd(txe.Globe* a0, double a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Globe.NightFadeInDistance", a1);
    }

    internal static void hrd(txe.TxeLDBBuilder* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "TsdBuilder.Escape", a1);
    }

    internal static void gbd()
    {
    }

    internal static void* hfc()
    {
        return (void*)EngineState.Child(0L, "hfc");
    }

    internal static int hfe(void* a0)
    {
        return EngineState.Get<int>(EngineState.Handle(a0), "DelaySnapping.DelayTime");
    }

    internal static void hfd(void* a0, int a1)
    {
        EngineState.Set(EngineState.Handle(a0), "DelaySnapping.DelayTime", a1);
    }

    internal static bool hre(txe.TxeLDBBuilder* a0)
    {
        return false;
    }

    internal static float hfg(void* a0)
    {
        return EngineState.Get<float>(EngineState.Handle(a0), "DelaySnapping.TolerancePixels");
    }

    internal static float hff(void* a0, float a1)
    {
        return default;
    }

    internal static txe.Color* hfi(void* a0)
    {
        return (txe.Color*)EngineState.Child(EngineState.Handle(a0), "DelaySnapping.SnapPointColor");
    }

    internal static float hfk(void* a0)
    {
        return EngineState.Get<float>(EngineState.Handle(a0), "DelaySnapping.SnapPointSize");
    }

    internal static void hfj(void* a0, float a1)
    {
        EngineState.Set(EngineState.Handle(a0), "DelaySnapping.SnapPointSize", a1);
    }

    internal static void hny(long a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PitCollection.Enabled", a1);
    }

    internal static bool hnu(long a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "PitCollection.DigTest");
    }

    internal static void hnz(long a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PitCollection.DigTest", a1);
    }

    internal static int hoa(long a0)
    {
        return EngineState.Get<int>(EngineState.Handle(a0), "PitCollection.TextureSize");
    }

    internal static void hob(long a0, int a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PitCollection.TextureSize", a1);
    }

    internal static double hoc(long a0)
    {
        return EngineState.Get<double>(EngineState.Handle(a0), "PitCollection.MaximumDistance");
    }

    internal static void hod(long a0, double a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PitCollection.MaximumDistance", a1);
    }

    internal static int hnt(long a0)
    {
        return EngineState.Get<int>(EngineState.Handle(a0), "PitCollection.PitLength");
    }

    internal static void hoi(long a0)
    {
        NativeModule.Pits(EngineState.Handle(a0)).Clear();
        EngineState.Set(EngineState.Handle(a0), "PitCollection.PitLength", 0);
    }

    internal static void gba(CrtImplementationDetails.LanguageSupport* a0)
    {
    }

    internal static void _atexit_m(delegate*<void> a0)
    {
    }

    internal static void DestroyBn(NativeLayout.BnBuffer* a0)
    {
    }

    internal static void DestroyBl(NativeLayout.Block16A* a0)
    {
    }

    internal static void DestroyBv(NativeLayout.BvBuffer* a0)
    {
    }

    internal static void DestroyBsTarget(void* a0, uint a1)
    {
    }

    internal static void DestroyCr(NativeLayout.NativeRecord73* a0)
    {
    }

    internal static void ThrowBadArrayNewLength()
    {
        throw new System.OutOfMemoryException();
    }

    internal static void* AllocateLargeBlock(ulong a0)
    {
        return EngineHeap.Alloc(a0);
    }

    internal static void DestroyDgTarget(void* a0)
    {
    }

    internal static void ConstructNativeStringCopy(NativeLayout.NativeString* a0, NativeLayout.NativeString* a1)
    {
    }

    internal static void ConstructNativeStringMove(NativeLayout.NativeString* a0, NativeLayout.NativeString* a1)
    {
    }

    internal static void DestroyFj(NativeLayout.NativeRecord101* a0)
    {
    }

    internal static void DestroyGc(NativeLayout.NativeRecord74* a0)
    {
    }

    internal static void DestroyGb(NativeLayout.NativeRecord72* a0)
    {
    }

    internal static void DestroyGj(NativeLayout.NativeRecord107* a0)
    {
    }

    internal static void DestroyHa(NativeLayout.HaBuffer* a0)
    {
    }

    internal static void DestroyHf(NativeLayout.NativeRecord87* a0)
    {
    }

    internal static void DestroyHo(NativeLayout.HoBuffer* a0)
    {
    }

    internal static void DestroyHsTarget(void* a0, uint a1)
    {
    }

    internal static void DestroyJl(NativeLayout.NativeBlock56* a0)
    {
    }

    internal static void DestroyJf(NativeLayout.JfBuffer* a0)
    {
    }

    internal static void DestroyJnTarget(void* a0, uint a1)
    {
    }

    internal static void DestroyJjTarget(void* a0, uint a1)
    {
    }

    internal static void DestroyLj(NativeLayout.LjBuffer* a0)
    {
    }

    internal static void DestroyMm(NativeLayout.MmBuffer* a0)
    {
    }

    internal static void DestroyMg(NativeLayout.MgBuffer* a0)
    {
    }

    internal static void DestroyMqTarget(void* a0, uint a1)
    {
    }

    internal static void DestroyMkTarget(void* a0, uint a1)
    {
    }

    internal static void DestroyPf(NativeLayout.NativeBlock59* a0)
    {
    }

    internal static void DestroyOz(NativeLayout.OzBuffer* a0)
    {
    }

    internal static void DestroyPjTarget(void* a0, uint a1)
    {
    }

    internal static void DestroyPdTarget(void* a0, uint a1)
    {
    }

    internal static void ConstructQz(NativeLayout.QzBuffer* a0, NativeLayout.LvTag a1, NativeLayout.NativeString* a2)
    {
    }

    internal static void DestroyRv(NativeLayout.NativeBlock57* a0)
    {
    }

    internal static void DestroyRz(NativeLayout.RzBuffer* a0)
    {
    }

    internal static void DestroySa(NativeLayout.SaBuffer* a0)
    {
    }

    internal static void DestroySb(NativeLayout.NativeBlock55* a0)
    {
    }

    internal static void DestroyRxTarget(void* a0, uint a1)
    {
    }

    internal static void DestroyTt(NativeLayout.NativeRecord93* a0)
    {
    }

    internal static void DestroyTs(NativeLayout.NativeRecord99* a0)
    {
    }

    internal static void DestroyTyObject(NativeLayout.NativeRecord89* a0)
    {
    }

    internal static void DestroyTyObject(ulong a0)
    {
    }

    internal static void ThrowBadArrayLength()
    {
        throw new System.OutOfMemoryException();
    }

    internal static void* AllocateAligned(ulong a0)
    {
        return EngineHeap.Alloc(a0);
    }

    internal static void DestroyAnyObject(NativeLayout.NativeAnyHandle* a0)
    {
    }

    internal static void DestroyVsObject(ulong a0)
    {
    }

    internal static void DestroyTrObject(NativeLayout.Block16A2* a0)
    {
    }

    internal static void DestroyVlObject(NativeLayout.BaseRecordA* a0)
    {
    }

    internal static void DestroyWtObject(NativeLayout.NativeBlock54* a0)
    {
    }

    internal static void DestroyWoObject(NativeLayout.NativeRecord106* a0)
    {
    }

    internal static void DestroyWoObject(ulong a0)
    {
    }

    internal static void DeleteWvObject(ulong a0, uint a1)
    {
    }

    internal static void DestroyYqObject(ulong a0)
    {
    }

    internal static void DestroyXsObject(NativeLayout.NativeRecord94* a0)
    {
    }

    internal static void DestroyXsObject(ulong a0)
    {
    }

    internal static void DestroyAadObject(NativeLayout.NativeRecord108* a0)
    {
    }

    internal static void DestroyAadObject(ulong a0)
    {
    }

    internal static void DestroyFzObject(NativeLayout.NativeRecord90* a0)
    {
    }

    internal static void DestroyVzObject(NativeLayout.NativeRecord100* a0)
    {
    }

    internal static void DestroyVyObject(NativeLayout.NativeRecord109* a0)
    {
    }

    internal static void DestroyVhObject(NativeLayout.NativeRecord88* a0)
    {
    }

    internal static void DestroyVhObject(ulong a0)
    {
    }

    internal static void DestroyAbtObject(NativeLayout.BaseRecordB* a0)
    {
    }

    internal static void DestroyAbzObject(NativeLayout.NativeRecord95* a0)
    {
    }

    internal static void DestroyGrObject(NativeLayout.BaseRecordC* a0)
    {
    }

    internal static void DestroyAccObject(NativeLayout.NativeRecord104* a0)
    {
    }

    internal static void DestroyJqObject(NativeLayout.BaseRecordD* a0)
    {
    }

    internal static void DestroyAdfObject(NativeLayout.BaseRecordE* a0)
    {
    }

    internal static void DeleteAdhObject(ulong a0, uint a1)
    {
    }

    internal static void DestroyAcvObject(NativeLayout.NativeRecord96* a0)
    {
    }

    internal static void DestroyGqObject(NativeLayout.BaseRecordF* a0)
    {
    }

    internal static void DestroyGsObject(NativeLayout.BaseRecordG* a0)
    {
    }

    internal static void DestroyAeiObject(NativeLayout.BaseRecordH* a0)
    {
    }

    internal static void DestroyAelObject(NativeLayout.NativeRecord98* a0)
    {
    }

    internal static void DestroyGtObject(NativeLayout.BaseRecordI* a0)
    {
    }

    internal static void DestroyAeuObject(NativeLayout.BaseRecordJ* a0)
    {
    }

    internal static void DeleteAeyObject(ulong a0, uint a1)
    {
    }

    internal static void DestroyTsdAccessorObject(txe.TsdAccessor* a0)
    {
    }

    internal static void DestroyAggObject(NativeLayout.NativeRecord92* a0)
    {
    }

    internal static void DestroyAgjObject(NativeLayout.BaseRecordK* a0, NativeLayout.Block56Allocator* a1)
    {
    }

    internal static void DestroyAgpObject(NativeLayout.NativeBlock14* a0)
    {
    }

    internal static void DestroyAgxObject(NativeLayout.NativeBlock58* a0)
    {
    }

    internal static void DestroyOgrGeometry(NativeLayout.OGRGeometry* a0)
    {
    }

    internal static void DestroyOgrSimpleCurve(NativeLayout.OGRSimpleCurve* a0)
    {
    }

    internal static void DestroyAhcObject(NativeLayout.NativeRecord70* a0)
    {
    }

    internal static void DestroyAhlObject(NativeLayout.NativeRecord111* a0)
    {
    }

    internal static void DestroyAhdObject(NativeLayout.NativeRecord103* a0)
    {
    }

    internal static void ReportUnhandledException(_EXCEPTION_POINTERS* a0, void* a1)
    {
    }

    internal static void DestroyAieObject(ulong a0)
    {
    }

    internal static txe.GLConstants GetImageInternalFormat(txe.Image* a0)
    {
        return default;
    }

    internal static void* GetImageData(txe.Image* a0)
    {
        return (void*)EngineState.Child(EngineState.Handle(a0), "GetImageData");
    }

    internal static int GetImageWidth(txe.Image* a0)
    {
        return default;
    }

    internal static int GetImageHeight(txe.Image* a0)
    {
        return default;
    }

    internal static int GetImageBytesPerLine(txe.Image* a0)
    {
        return default;
    }

    internal static void DestroyLgObject(NativeLayout.NativeRecord91* a0)
    {
    }

    internal static void DestroyAinObject(ulong a0)
    {
    }

    internal static void StoreHandleValue(object a0)
    {
    }

    internal static object GetLockObject()
    {
        return default;
    }

    internal static void ClearStoredHandle()
    {
    }

    internal static delegate*<void>* EncodePointer(void* a0)
    {
        return (delegate*<void>*)EngineState.Child(EngineState.Handle(a0), "EncodePointer");
    }

    internal static bool IsManagedCodeAllowed()
    {
        return default;
    }

    internal static bool IsStartupDoneWritable()
    {
        return default;
    }

    internal static bool ddz;

    internal static bool dec;

    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    internal static bool def;

    internal static int czd;

    internal static int czc;

    internal static void* cze;

    internal static int dea;

    internal static void AreaMeasureExit()
    {
    }

    internal static void FeatureExit()
    {
    }

    internal static void HeightExit()
    {
    }

    internal static void HvsExit()
    {
    }

    internal static NativeLayout.LvTag LvDefault;


    internal static int UnhandledExceptionReported;

    internal static void* FatalErrorContext;

    internal static void* StoredHandleValue;

    internal static int LockRefCount;

    internal static delegate*<void>* ExitListBegin;

    internal static delegate*<void>* ExitListEnd;

    internal static ulong ExitListSize;

    internal static delegate*<void>* __onexitbegin_app_domain;

    internal static delegate*<void>* __onexitend_app_domain;

    internal static ulong __exit_list_size_app_domain;

    internal static uint __scrt_native_dllmain_reason;

    internal static bool ManagedInitDone;

    internal static bool NativeStartupDone;

    internal static bool ManagedStateReady;

    internal static bool ModuleStateFlag;

    internal static CrtImplementationDetails.Progress InitializationProgress;
}

internal static unsafe partial class dalnolin
{
    internal static void* PolygonEditor_GetImpl(bool a0)
    {
        return (void*)EngineState.Child(0L, "PolygonEditor_GetImpl" + "|" + a0);
    }

    internal static void PolygonEditor_AddPointEnabled_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PolygonEditor.AddPointEnabled", a1);
    }

    internal static void PolygonEditor_DeletePointEnabled_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PolygonEditor.DeletePointEnabled", a1);
    }

    internal static void PolygonEditor_StopEditing_boolean_boolean_(void* a0, bool a1, bool a2)
    {
        DalnoLin.Controls.EditorState.Stop((long)a0);
    }

    internal static void PolygonEditor_ResetStyle(void* a0)
    {
    }

    internal static void PolygonEditor_Undo(void* a0)
    {
    }

    internal static bool PolygonEditor_MiddlePointVisible_get(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "PolygonEditor.MiddlePointVisible");
    }

    internal static void PolygonEditor_MiddlePointVisible_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PolygonEditor.MiddlePointVisible", a1);
    }

    internal static bool PolygonEditor_MovingEnabled_get(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "PolygonEditor.MovingEnabled");
    }

    internal static void PolygonEditor_MovingEnabled_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PolygonEditor.MovingEnabled", a1);
    }

    internal static bool PolygonEditor_UseSnapping_get(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "PolygonEditor.UseSnapping");
    }

    internal static void PolygonEditor_UseSnapping_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PolygonEditor.UseSnapping", a1);
    }

    internal static void PolygonEditor_DeleteSelectedVertex_long_(void* a0, uint a1)
    {
    }

    internal static bool ScaleBar_Show_get(txe.ScaleBar* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "ScaleBar.Show");
    }

    internal static void ScaleBar_Show_set(txe.ScaleBar* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "ScaleBar.Show", a1);
    }

    internal static void* PolylineEditor_GetImpl(bool a0)
    {
        return (void*)EngineState.Child(0L, "PolylineEditor_GetImpl" + "|" + a0);
    }

    internal static void PolylineEditor_AddPointEnabled_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PolylineEditor.AddPointEnabled", a1);
    }

    internal static void* RectangleEditor_GetImpl(bool a0)
    {
        return (void*)EngineState.Child(0L, "RectangleEditor_GetImpl" + "|" + a0);
    }

    internal static void RectangleEditor_StopEditing_boolean_boolean_(void* a0, bool a1, bool a2)
    {
        DalnoLin.Controls.EditorState.Stop((long)a0);
    }

    internal static bool RectangleEditor_EqualScale_get(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "RectangleEditor.EqualScale");
    }

    internal static void RectangleEditor_EqualScale_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "RectangleEditor.EqualScale", a1);
    }

    internal static void ScaleBar_Offset_set(txe.ScaleBar* a0, double a1, double a2)
    {
        EngineState.Set(EngineState.Handle(a0), "ScaleBar.Offset", new object[] { a1, a2 });
    }

    internal static double ScaleBar_FontSize_get(txe.ScaleBar* a0)
    {
        return EngineState.Get<double>(EngineState.Handle(a0), "ScaleBar.FontSize");
    }

    internal static void ScaleBar_FontSize_set(txe.ScaleBar* a0, double a1)
    {
        EngineState.Set(EngineState.Handle(a0), "ScaleBar.FontSize", a1);
    }

    internal static void* PointEditor_GetImpl(bool a0)
    {
        return (void*)EngineState.Child(0L, "PointEditor_GetImpl" + "|" + a0);
    }

    internal static void PointEditor_StopEditing_boolean_boolean_(void* a0, bool a1, bool a2)
    {
        DalnoLin.Controls.EditorState.Stop((long)a0);
    }

    internal static void PointEditor_ResetStyle(void* a0)
    {
    }

    internal static bool PointEditor_MovingEnabled_get(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "PointEditor.MovingEnabled");
    }

    internal static void PointEditor_MovingEnabled_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PointEditor.MovingEnabled", a1);
    }

    internal static bool PointEditor_UseSnapping_get(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "PointEditor.UseSnapping");
    }

    internal static void PointEditor_UseSnapping_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PointEditor.UseSnapping", a1);
    }

    internal static void PolylineEditor_DeletePointEnabled_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PolylineEditor.DeletePointEnabled", a1);
    }

    internal static void PolylineEditor_StopEditing_boolean_boolean_(void* a0, bool a1, bool a2)
    {
        DalnoLin.Controls.EditorState.Stop((long)a0);
    }

    internal static void PolylineEditor_ResetStyle(void* a0)
    {
    }

    internal static void PolylineEditor_Undo(void* a0)
    {
    }

    internal static bool PolylineEditor_MiddlePointVisible_get(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "PolylineEditor.MiddlePointVisible");
    }

    internal static void PolylineEditor_MiddlePointVisible_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PolylineEditor.MiddlePointVisible", a1);
    }

    internal static bool PolylineEditor_MovingEnabled_get(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "PolylineEditor.MovingEnabled");
    }

    internal static void PolylineEditor_MovingEnabled_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PolylineEditor.MovingEnabled", a1);
    }

    internal static bool PolylineEditor_UseSnapping_get(void* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "PolylineEditor.UseSnapping");
    }

    internal static void PolylineEditor_UseSnapping_set(void* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "PolylineEditor.UseSnapping", a1);
    }

    internal static void PolylineEditor_DeleteSelectedVertex_long_(void* a0, uint a1)
    {
    }

    internal static DalnoLin.Data.HeightReference Style_HeightReference_get(long a0)
    {
        return EngineState.Get<DalnoLin.Data.HeightReference>(EngineState.Handle(a0), "Style.HeightReference");
    }

    internal static void Style_HeightReference_set(long a0, txe.HeightReference a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Style.HeightReference", a1);
    }

    internal static byte Style_Type_get(long a0)
    {
        return EngineState.Get<byte>(EngineState.Handle(a0), "Style.Type");
    }
}

internal static unsafe partial class NativeModule
{
    /// <summary>The regions held by a native flatten-region collection.</summary>
    internal static System.Collections.Generic.List<DalnoLin.Scene.FlattenRegion> FlattenRegions(long collection)
    {
        var regions = EngineState.Get<System.Collections.Generic.List<DalnoLin.Scene.FlattenRegion>>(collection, "FlattenRegionCollection.Regions");
        if (regions == null)
        {
            regions = new System.Collections.Generic.List<DalnoLin.Scene.FlattenRegion>();
            EngineState.Set(collection, "FlattenRegionCollection.Regions", regions);
        }
        return regions;
    }

    internal static void FlattenRegionSetName(long region, string name)
    {
        NativeStrings.Write((NativeLayout.NativeString*)EngineState.Child(region, "FlattenRegion.Name"), name);
    }

    internal static void PitSetName(long pit, string name)
    {
        NativeStrings.Write((NativeLayout.NativeString*)EngineState.Child(pit, "Pit.Name"), name);
    }

    /// <summary>The pits a pit collection holds, in the order they were added.</summary>
    internal static System.Collections.Generic.List<DalnoLin.Scene.Pit> Pits(long collection)
    {
        var pits = EngineState.Get<System.Collections.Generic.List<DalnoLin.Scene.Pit>>(collection, "PitCollection.Pits");
        if (pits == null)
        {
            pits = new System.Collections.Generic.List<DalnoLin.Scene.Pit>();
            EngineState.Set(collection, "PitCollection.Pits", pits);
        }
        return pits;
    }

    internal static void* @new(ulong a0)
    {
        return EngineHeap.Alloc(a0);
    }

    internal static txe.VisibilityAnalyseBaseFile* VisibilityAnalyseBaseFileConstruct(txe.VisibilityAnalyseBaseFile* a0)
    {
        return a0;
    }

    internal static void delete(void* a0, ulong a1)
    {
    }

    internal static void VisibilityAnalyseBaseFileDestruct(txe.VisibilityAnalyseBaseFile* a0)
    {
    }

    internal static void VisibilityAnalyseBaseFileDeleteResource(txe.VisibilityAnalyseBaseFile* a0)
    {
    }

    internal static void ViewshedBindViewer(long a0, txe.Viewer* a1)
    {
    }

    internal static double ViewshedGetDistance(long a0)
    {
        return EngineState.Get<double>(EngineState.Handle(a0), "Viewshed3DAnalysis.AnalysisDistance");
    }

    internal static void ViewshedSetDistance(long a0, double a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Viewshed3DAnalysis.AnalysisDistance", a1);
    }

    internal static void* GetLogOutputLevel()
    {
        return (void*)EngineState.Child(0L, "Settings.LogOutputLevel");
    }

    internal static DalnoLin.Controls.LogMessageLevel ToLogMessageLevelValue(void* a0)
    {
        return EngineState.Get<DalnoLin.Controls.LogMessageLevel>(EngineState.Handle(a0), "Settings.LogOutputLevel");
    }

    internal static void SetLogOutputLevel(void* a0, DalnoLin.Controls.LogMessageLevel a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Settings.LogOutputLevel", a1);
    }

    internal static ulong GetMaximumCacheSize()
    {
        return EngineState.Get<ulong>(0L, "Settings.MaximumCacheSize");
    }

    internal static void SetMaximumCacheSize(ulong a0)
    {
        EngineState.Set(0L, "Settings.MaximumCacheSize", a0);
    }

    internal static void ResetCache()
    {
    }

    internal static bool CompassGetShow(txe.Compass* a0)
    {
        return EngineState.Get<bool>(EngineState.Handle(a0), "Compass.Show");
    }

    internal static void CompassSetShow(txe.Compass* a0, bool a1)
    {
        EngineState.Set(EngineState.Handle(a0), "Compass.Show", a1);
    }

    internal static void* GetModelEditorInstance(bool a0)
    {
        return (void*)EngineState.Child(0L, "GetModelEditorInstance" + "|" + a0);
    }

    internal static void ModelEditorStopEditing(void* a0)
    {
    }
}


internal unsafe partial class Module1
{
    // Bodies for the two native functions that Module1.cs declares as partial.
    internal unsafe static partial int _Mtx_unlock(void* p0)
    {
        return 0;
    }

    /// <summary>The stand-in never frees native blocks, so a block deleted twice or still referenced stays valid.</summary>
    internal unsafe static partial void delete(void* p0, ulong p1)
    {
    }
}
