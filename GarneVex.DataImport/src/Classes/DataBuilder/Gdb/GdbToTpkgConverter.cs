/*
 * Turns the geometry layers of a File Geodatabase into TPKG feature layer files, with coordinates
 * converted to geographic longitude and latitude. Each public entry point first calls
 * EnsureGdalEnv, which points GDAL and PROJ at bundled data folders and registers the drivers once
 * per instance. ListVectorLayers opens the database and builds one GdbLayerItem per geometry
 * layer, holding its field names, aliases, default name field and coordinate system text. A caller
 * can adjust those items and then call ConvertLayer for each one. ConvertLayer reopens the source,
 * mirrors the schema, picks a coordinate transform and streams the features through geometry,
 * style and attribute conversion before saving, deleting the output on any failure. The Escape
 * flag is shared state that lets another caller stop a running conversion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ookii.Dialogs.WinForms;
using OSGeo.GDAL;
using OSGeo.OGR;
using OSGeo.OSR;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataImport.Properties;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.Features.Forms.LayerAttributeEdit;
using Feature = OSGeo.OGR.Feature;
using Geometry = OSGeo.OGR.Geometry;
using Layer = OSGeo.OGR.Layer;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Classes.DataBuilder.Gdb
{
    /// <summary>
    /// File GDB（*.gdb）矢量图层转本项目 TPKG（FeatureLayer），投影坐标转为 WGS84 经纬度。
    /// </summary>
    public class GdbToTpkgConverter
    {
        #region 字段成员

        /// <summary>
        /// Set once the environment variables, config options and driver registration in
        /// EnsureGdalEnv have run, so later calls return at once.
        /// </summary>
        private bool _gdalEnvReady;
        /// <summary>
        /// Cancellation flag read once per feature inside ConvertLayer's read loop; ConvertLayer
        /// clears it at its start, so it must be set after the conversion begins to take effect.
        /// </summary>
        private bool _escape;

        /// <summary>
        /// Setting this to true while ConvertLayer runs makes it stop before the next feature,
        /// delete the partial output and report a cancelled error.
        /// </summary>
        public bool Escape
        {
            get => _escape;
            set => _escape = value;
        }

        #endregion

        #region GDAL 环境

        /// <summary>
        /// Must run before any OGR open: the data paths and the UTF-8 filename option are set
        /// before drivers are registered, and UseExceptions makes later GDAL/OGR failures throw
        /// instead of returning null codes.
        /// </summary>
        public void EnsureGdalEnv()
        {
            if (_gdalEnvReady) return;

            // All bundled native libraries and data are expected under the packages/GlobeDll
            // folder of the current configuration path.
            var simulationPath = Path.Combine(ConfigPath.CurrentPath, "packages", "GlobeDll");
            var dataPath = Path.Combine(simulationPath, "Resource");

            // GDAL_DATA 优先使用无后缀目录，不存在时取带后缀目录中排序最大的一个
            var gdalData = Path.Combine(dataPath, "GDAL_DATA");
            if (!Directory.Exists(gdalData) && Directory.Exists(dataPath))
            {
                // When several suffixed folders exist, they are sorted and then reversed so the
                // name that sorts last wins; for example GDAL_DATA_a and GDAL_DATA_b give
                // GDAL_DATA_b.
                var gdalDirs = Directory.GetDirectories(dataPath, "GDAL_DATA*");
                Array.Sort(gdalDirs);
                Array.Reverse(gdalDirs);
                if (gdalDirs.Length > 0) gdalData = gdalDirs[0];
            }

            // PROJ_LIB / PROJ_DATA 须指向含 proj.db 的 share 目录
            var projRoot = Path.Combine(dataPath, "proj");
            var projData = Path.Combine(projRoot, "share");
            // The search is layered: proj/share first, then a fixed list of named share folders in
            // order, then any folder matching proj* that has a share folder with proj.db. Each
            // step only runs if the previous one found no proj.db.
            if (!HasProjDb(projData))
            {
                var projShareCandidates = new[]
                {
                    Path.Combine(dataPath, "proj_981", "share"),
                    Path.Combine(dataPath, "proj6", "share"),
                };
                for (var p = 0; p < projShareCandidates.Length; p++)
                {
                    if (!HasProjDb(projShareCandidates[p])) continue;
                    projData = projShareCandidates[p];
                    break;
                }

                // Reached only when none of the fixed candidates held proj.db; the first matching
                // proj* folder in enumeration order is taken.
                if (!HasProjDb(projData) && Directory.Exists(dataPath))
                {
                    var projDirs = Directory.GetDirectories(dataPath, "proj*");
                    for (var d = 0; d < projDirs.Length; d++)
                    {
                        var candidate = Path.Combine(projDirs[d], "share");
                        if (!HasProjDb(candidate)) continue;
                        projData = candidate;
                        break;
                    }
                }
            }

            var pathEnv = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            // The bundle folder is prepended only when PATH does not already contain it, compared
            // case-insensitively as a substring, so repeated instances do not keep growing PATH.
            if (pathEnv.IndexOf(simulationPath, StringComparison.OrdinalIgnoreCase) < 0)
            {
                Environment.SetEnvironmentVariable("PATH", simulationPath + Path.PathSeparator + pathEnv);
            }

            // If no GDAL_DATA folder exists, neither the variable nor the config option is touched
            // and GDAL keeps whatever setting it already had.
            if (Directory.Exists(gdalData))
            {
                Environment.SetEnvironmentVariable("GDAL_DATA", gdalData);
                Gdal.SetConfigOption("GDAL_DATA", gdalData);
            }

            // PROJ settings are applied both as process environment variables and as GDAL config
            // options, so they reach PROJ whichever source it reads.
            if (HasProjDb(projData))
            {
                Environment.SetEnvironmentVariable("PROJ_LIB", projData);
                Environment.SetEnvironmentVariable("PROJ_DATA", projData);
                Gdal.SetConfigOption("PROJ_LIB", projData);
                Gdal.SetConfigOption("PROJ_DATA", projData);
                try
                {
                    // A failure here is only logged, so the environment is still marked ready and
                    // later opens continue with the variables set above.
                    Osr.SetPROJSearchPath(projData);
                }
                catch (Exception ex)
                {
                    VelviVio.Instance?.LogManager?.Logger?.Warn("SetPROJSearchPath 失败: " + projData + " — " + ex.Message);
                }
            }
            else
            {
                // Without proj.db the environment still counts as ready; projected layers may then
                // fail later when their spatial reference is read or exported.
                VelviVio.Instance?.LogManager?.Logger?.Warn("未找到 PROJ 数据目录（需含 proj.db）: " + projData);
            }

            // Set before AllRegister so drivers see UTF-8 file names; OpenGdbDataSource later
            // switches this option temporarily while trying to open a database.
            Gdal.SetConfigOption("GDAL_FILENAME_IS_UTF8", "YES");
            Gdal.AllRegister();
            Ogr.RegisterAll();
            Gdal.UseExceptions();
            Ogr.UseExceptions();
            _gdalEnvReady = true;
        }

        /// <summary>
        /// True only when the folder exists and directly contains proj.db; a null or missing folder
        /// gives false.
        /// </summary>
        private bool HasProjDb(string projShareDir)
        {
            return Directory.Exists(projShareDir) && File.Exists(Path.Combine(projShareDir, "proj.db"));
        }

        /// <summary>
        /// 打开 File GDB。
        /// 依次以 GDAL_FILENAME_IS_UTF8 为 YES / NO 遍历候选路径（原路径、带结尾分隔符、带「OpenFileGDB:」前缀），
        /// 返回第一个含图层的数据源；全部失败时抛出带最后错误信息的异常。
        /// </summary>
        private DataSource OpenGdbDataSource(string gdbPath)
        {
            // The current UTF-8 filename option is saved here and restored on both the success and
            // failure paths, so the YES/NO trial below does not leak into later GDAL calls.
            EnsureGdalEnv();

            string prevUtf8 = null;
            try
            {
                prevUtf8 = Gdal.GetConfigOption("GDAL_FILENAME_IS_UTF8", null);
            }
            catch
            {
                /* ignore */
            }

            // With one input path there are at most four candidates tried under two UTF-8
            // settings, giving up to eight open attempts, in the order YES first and NO second.
            var candidates = BuildGdbOpenCandidates(gdbPath);
            string lastErr = null;
            var utf8Order = new[] { "YES", "NO" };

            for (var u = 0; u < utf8Order.Length; u++)
            {
                try
                {
                    Gdal.SetConfigOption("GDAL_FILENAME_IS_UTF8", utf8Order[u]);
                }
                catch
                {
                    /* ignore */
                }

                for (var i = 0; i < candidates.Count; i++)
                {
                    var path = candidates[i];
                    DataSource ds = null;
                    try
                    {
                        // The error state is cleared before each attempt so the message read after
                        // a failed open belongs to this candidate and not to an earlier one.
                        Gdal.ErrorReset();
                        // Opened read-only (update flag 0); with exceptions enabled a failed open
                        // normally throws, and the catch keeps the message as the latest error.
                        ds = Ogr.Open(path, 0);
                    }
                    catch (Exception ex)
                    {
                        lastErr = ex.Message;
                        ds = null;
                    }

                    // A source that opens but has no layers is treated as a failure: it is
                    // disposed below and the next candidate is tried.
                    if (ds != null && ds.GetLayerCount() > 0)
                    {
                        RestoreFilenameIsUtf8(prevUtf8);
                        return ds;
                    }

                    try
                    {
                        // GDAL's own last error message, when not blank, replaces the exception
                        // text, so the final exception carries the most specific reason available.
                        var gm = Gdal.GetLastErrorMsg();
                        if (!string.IsNullOrWhiteSpace(gm))
                            lastErr = gm;
                    }
                    catch
                    {
                        /* ignore */
                    }

                    if (ds != null)
                    {
                        try
                        {
                            ds.Dispose();
                        }
                        catch
                        {
                            /* ignore */
                        }
                    }
                }
            }

            RestoreFilenameIsUtf8(prevUtf8);

            // When every attempt failed without any message, only the path is reported; otherwise
            // the last recorded error is appended on a new line.
            if (string.IsNullOrWhiteSpace(lastErr))
                throw new Exception("无法打开 File GDB：" + gdbPath);
            throw new Exception("无法打开 File GDB：" + gdbPath + "\r\n" + lastErr);
        }

        /// <summary>
        /// Example: "D:\data\city.gdb\" is trimmed to "D:\data\city.gdb", giving that path, the
        /// path with a trailing separator, and both forms with the OpenFileGDB: prefix. A blank
        /// path gives an empty list, so the open loop does nothing and an exception is thrown.
        /// </summary>
        private List<string> BuildGdbOpenCandidates(string gdbPath)
        {
            var list = new List<string>();
            if (string.IsNullOrWhiteSpace(gdbPath))
                return list;

            var norm = gdbPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            AddGdbOpenCandidate(list, norm);
            AddGdbOpenCandidate(list, norm + Path.DirectorySeparatorChar);
            AddGdbOpenCandidate(list, "OpenFileGDB:" + norm);
            AddGdbOpenCandidate(list, "OpenFileGDB:" + norm + Path.DirectorySeparatorChar);
            return list;
        }

        /// <summary>
        /// Skips blank paths and any path already in the list, compared case-insensitively, so the
        /// candidate order is kept without duplicates.
        /// </summary>
        private void AddGdbOpenCandidate(List<string> list, string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return;
            for (var i = 0; i < list.Count; i++)
            {
                if (string.Equals(list[i], path, StringComparison.OrdinalIgnoreCase))
                    return;
            }

            list.Add(path);
        }

        /// <summary>
        /// Passing null, when no earlier value was stored, resets the option to GDAL's default; any
        /// exception from the binding is ignored.
        /// </summary>
        private void RestoreFilenameIsUtf8(string prevUtf8)
        {
            try
            {
                Gdal.SetConfigOption("GDAL_FILENAME_IS_UTF8", prevUtf8);
            }
            catch
            {
                /* ignore */
            }
        }

        #endregion

        #region 图层列举

        /// <summary>
        /// The data source is disposed when enumeration ends, so returned items hold only copied
        /// strings and numbers, not live OGR layer handles.
        /// </summary>
        public List<GdbLayerItem> ListVectorLayers(string gdbPath)
        {
            var list = new List<GdbLayerItem>();
            using (var ds = OpenGdbDataSource(gdbPath))
            {
                var n = ds.GetLayerCount();
                for (var i = 0; i < n; i++)
                {
                    var lyr = ds.GetLayerByIndex(i);
                    if (lyr == null) continue;

                    var rawGeomType = lyr.GetGeomType();
                    // 跳过无几何的属性表
                    var family = (int)rawGeomType & 0xFF;
                    if (family == (int)OSGeo.OGR.wkbGeometryType.wkbNone) continue;

                    // Every listed layer starts selected. FeatureCount uses GetFeatureCount with
                    // force off, so GDAL may return -1 when the count is not cheap to get.
                    var item = new GdbLayerItem
                    {
                        Selected = true,
                        LayerName = lyr.GetName(),
                        GeomTypeText = FormatGeomType(rawGeomType),
                        FeatureCount = lyr.GetFeatureCount(0)
                    };

                    Dictionary<string, string> fieldAliases;
                    // Field names are built with the same renaming and uniqueness rules as
                    // BuildSchema, so NameField and the alias keys match the field names
                    // ConvertLayer will create in the TPKG.
                    item.FieldNames = ReadFieldNames(lyr, out fieldAliases);
                    item.FieldAliases = fieldAliases;
                    item.NameField = PickDefaultNameField(item.FieldNames, item.FieldAliases);

                    try
                    {
                        // A CRS read failure does not drop the layer; it is listed without a layer
                        // CRS and ConvertLayer will refuse it unless a coordinate system is
                        // supplied another way.
                        FillCrsInfo(lyr, item);
                    }
                    catch (Exception ex)
                    {
                        VelviVio.Instance?.LogManager?.Logger?.Warn("读取图层坐标系失败「" + item.LayerName + "」: " + ex.Message);
                        item.HasLayerCrs = false;
                        item.LayerSrsWkt = null;
                    }

                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// 根据选中的 .gdb 推荐输出文件夹（父目录/同名去掉 .gdb 的文件夹路径）。
        /// </summary>
        public string BuildDefaultOutputDir(string gdbPath)
        {
            // Trailing separators are stripped first, because Path.GetDirectoryName and
            // GetFileNameWithoutExtension would otherwise see an empty last segment. Example:
            // "D:\x\city.gdb\" gives parent "D:\x" and base "city", so the result is "D:\x\city".
            var parent = Path.GetDirectoryName(
                gdbPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            var baseName = Path.GetFileNameWithoutExtension(
                gdbPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            // A drive root such as "C:\" has no parent or base name, so null is returned and the
            // caller has to supply its own folder.
            if (string.IsNullOrWhiteSpace(parent) || string.IsNullOrWhiteSpace(baseName))
                return null;
            return Path.Combine(parent, baseName);
        }

        /// <summary>
        /// Each character that Windows forbids in file names becomes an underscore, then leading
        /// and trailing dots and spaces are trimmed. Example: "  a:b. " is trimmed to "a:b.",
        /// mapped to "a_b." and ends as "a_b". Blank input or a result such as "..." that trims to
        /// nothing gives "layer".
        /// </summary>
        public string SanitizeFileName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return "layer";
            var invalid = Path.GetInvalidFileNameChars();
            var sb = new System.Text.StringBuilder(name.Length);
            var trimmed = name.Trim();
            for (var i = 0; i < trimmed.Length; i++)
            {
                var c = trimmed[i];
                var bad = false;
                for (var j = 0; j < invalid.Length; j++)
                {
                    if (c == invalid[j])
                    {
                        bad = true;
                        break;
                    }
                }

                sb.Append(bad ? '_' : c);
            }

            var safe = sb.ToString().Trim('.', ' ');
            return string.IsNullOrWhiteSpace(safe) ? "layer" : safe;
        }

        #endregion

        #region 转换

        /// <summary>
        /// Returns true only after a non-empty TPKG was saved. Every false return sets error, and
        /// every failure after the overwrite check deletes tpkgPath, so no partial file remains.
        /// Any existing file at that path is deleted before writing.
        /// </summary>
        public bool ConvertLayer(string gdbPath, GdbLayerItem item, string tpkgPath, Action<double> progressCallback, out string error)
        {
            error = null;
            // The cancel flag is cleared at the start, so a cancel left over from an earlier run
            // does not stop this one.
            _escape = false;
            if (item == null)
            {
                error = "图层为空";
                return false;
            }

            // Checked before the source is opened, so a layer without a usable coordinate system
            // fails fast without touching any output file.
            if (!item.HasEffectiveCrs)
            {
                error = "图层「" + item.LayerName + "」缺少坐标系";
                return false;
            }

            if (File.Exists(tpkgPath))
            {
                try
                {
                    File.Delete(tpkgPath);
                }
                catch (Exception ex)
                {
                    error = "无法覆盖已存在文件：" + ex.Message;
                    return false;
                }
            }

            FeatureLayer layerSave = null;
            try
            {
                using (var ds = OpenGdbDataSource(gdbPath))
                {
                    var srcLayer = ds.GetLayerByName(item.LayerName);
                    if (srcLayer == null)
                        throw new Exception("找不到图层：" + item.LayerName);

                    // The output is created before the schema is built, and BuildSchema adds its
                    // fields to this layer; it is disposed in the finally block on every path.
                    layerSave = new FeatureLayer(tpkgPath);

                    Dictionary<string, string> fieldAliases;
                    var fieldMaps = BuildSchema(srcLayer, layerSave, out fieldAliases);

                    CoordinateInfo coordInfo;
                    string proj4;
                    bool alreadyGeographic;
                    // ResolveTransform writes its own message into error, so this branch only
                    // removes the output and returns.
                    if (!ResolveTransform(item, out coordInfo, out proj4, out alreadyGeographic, out error))
                    {
                        TryDeleteFile(tpkgPath);
                        return false;
                    }

                    // GetFeatureCount without force may return -1 or 0, so the total is clamped to
                    // at least 1 to keep the progress division below defined.
                    var total = srcLayer.GetFeatureCount(0);
                    if (total < 1) total = 1;
                    long done = 0;

                    srcLayer.ResetReading();
                    Feature ogrFt;
                    // Features are read strictly one at a time in source order after ResetReading,
                    // and each OGR feature is disposed in the finally block whether it is kept or
                    // skipped.
                    while ((ogrFt = srcLayer.GetNextFeature()) != null)
                    {
                        if (_escape)
                        {
                            // Cancellation disposes the current OGR feature itself because this
                            // return happens before the try/finally that would normally do it.
                            ogrFt.Dispose();
                            error = "操作已取消";
                            TryDeleteFile(tpkgPath);
                            return false;
                        }

                        try
                        {
                            var ogrGeom = ogrFt.GetGeometryRef();
                            // Features with no geometry or an empty geometry are skipped. The
                            // continue jumps past the done counter, so skipped features do not
                            // advance progress.
                            if (ogrGeom == null || ogrGeom.IsEmpty())
                            {
                                continue;
                            }

                            // The geometry is cloned so conversion works on an object owned here;
                            // the clone is disposed in the inner finally while the original stays
                            // owned by the OGR feature.
                            var cloneGeom = ogrGeom.Clone();
                            try
                            {
                                var geom = ConvertGeometry(cloneGeom, coordInfo, proj4, alreadyGeographic);
                                // ConvertGeometry returns null for unsupported types and for parts
                                // with too few vertices; such features are left out of the output.
                                if (geom == null)
                                {
                                    continue;
                                }

                                var ft = new DalnoLin.Data.Feature
                                {
                                    Geometry = geom,
                                    Show = true,
                                    Name = ""
                                };
                                ApplyDefaultStyle(ft, geom.Type);
                                WriteAttributes(ogrFt, fieldMaps, ft);

                                // NameField holds a TPKG field name chosen by ListVectorLayers. If
                                // that attribute was never set on this feature, the name stays
                                // empty.
                                if (!string.IsNullOrEmpty(item.NameField))
                                {
                                    var nameVal = ft.GetAttributeValue(item.NameField);
                                    if (nameVal != null)
                                        ft.Name = nameVal.ToString();
                                }

                                layerSave.Root.Add(ft);
                                // The feature is first added to the root and then passed to
                                // MoveFeature with the root as target and position 0.
                                layerSave.MoveFeature(ft, layerSave.Root, 0);
                            }
                            finally
                            {
                                cloneGeom.Dispose();
                            }
                        }
                        finally
                        {
                            ogrFt.Dispose();
                        }

                        done++;
                        if (progressCallback != null)
                            progressCallback(Math.Min(1.0, done / (double)total));
                    }

                    // A source where every feature was skipped produces no file: the still empty
                    // output is deleted and an error is returned.
                    if (layerSave.Root.Length == 0)
                    {
                        error = "图层「" + item.LayerName + "」无可导入要素";
                        TryDeleteFile(tpkgPath);
                        return false;
                    }

                    // Aliases are stored as user-defined layer info keyed by TPKG field name; an
                    // existing info object is reused when present, otherwise a new one is made for
                    // this layer.
                    if (fieldAliases != null && fieldAliases.Count > 0)
                    {
                        var userDefInfo = layerSave.GetUserDefineInfo() ?? new FeatureLayerUserDefInfo(layerSave);
                        userDefInfo.FeatLayer = layerSave;
                        userDefInfo.FieldAliases = fieldAliases;
                        layerSave.SaveUserDefineInfo(userDefInfo);
                    }

                    var saved = layerSave.Save();
                    if (!saved)
                    {
                        error = "tpkg 保存失败";
                        TryDeleteFile(tpkgPath);
                        return false;
                    }

                    // A final 1.0 is reported after a successful save, since skipped features mean
                    // the loop may end below 1.0.
                    if (progressCallback != null)
                        progressCallback(1.0);

                    return true;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                TryDeleteFile(tpkgPath);
                return false;
            }
            finally
            {
                if (layerSave != null)
                    layerSave.Dispose();
            }
        }

        /// <summary>
        /// Links one OGR field index to the TPKG field name and attribute type chosen for it, so
        /// WriteAttributes can copy values without looking the schema up again.
        /// </summary>
        private class FieldMap
        {
            public int OgrIndex;
            public string FieldName;
            public AttributeType AttrType;
            public FieldType OgrType;
        }

        /// <summary>
        /// Fields with a null definition or a blank name are left out. Indices stay the original
        /// OGR positions, so a skipped field leaves a gap in OgrIndex values rather than shifting
        /// the later ones.
        /// </summary>
        private List<FieldMap> BuildSchema(Layer srcLayer, FeatureLayer layerSave, out Dictionary<string, string> aliases)
        {
            aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var maps = new List<FieldMap>();
            var defn = srcLayer.GetLayerDefn();
            if (defn == null) return maps;

            var usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var fieldCount = defn.GetFieldCount();
            for (var i = 0; i < fieldCount; i++)
            {
                var fd = defn.GetFieldDefn(i);
                if (fd == null) continue;
                var srcName = fd.GetNameRef();
                if (string.IsNullOrWhiteSpace(srcName)) continue;

                // Names are trimmed and passed through the helper's reserved-field renaming before
                // the uniqueness check, the same sequence ReadFieldNames uses.
                var destName = FeatureNameFieldPickHelper.RenameReservedFidFieldForTpkg(srcName.Trim());
                // Uniqueness is checked case-insensitively, so "Name" and "NAME" cannot both
                // become TPKG fields.
                destName = EnsureUniqueFieldName(destName, usedNames);
                usedNames.Add(destName);

                var attrType = MapAttributeType(fd.GetFieldType());
                layerSave.AddAttributeField(destName, attrType);

                var aliasRaw = ReadFieldAlias(fd);
                // Aliases are keyed by the final TPKG name, so a renamed or suffixed field keeps
                // the alias of its source field.
                if (!string.IsNullOrWhiteSpace(aliasRaw))
                    aliases[destName] = aliasRaw.Trim();

                maps.Add(new FieldMap
                {
                    OgrIndex = i,
                    FieldName = destName,
                    AttrType = attrType,
                    OgrType = fd.GetFieldType()
                });
            }

            return maps;
        }

        /// <summary>
        /// The alias getters are looked up by reflection, so this works whether or not the loaded
        /// GDAL binding exposes them. The first non-blank result wins; a missing method, an
        /// exception or no alias gives null.
        /// </summary>
        private string ReadFieldAlias(FieldDefn field)
        {
            if (field == null) return null;
            try
            {
                var names = new[] { "GetAlternativeNameRef", "GetAlternativeName" };
                for (var i = 0; i < names.Length; i++)
                {
                    var method = field.GetType().GetMethod(names[i], Type.EmptyTypes);
                    if (method == null) continue;
                    var result = method.Invoke(field, null) as string;
                    if (!string.IsNullOrWhiteSpace(result))
                        return result.Trim();
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// On success exactly one mode is chosen, tried in this order: an explicit CoordinateInfo
        /// on the item, no transform for geographic layers, the layer's PROJ.4 string, then
        /// CoordinateInfo decoded from the layer WKT. ReadPoint checks the three outputs in the
        /// order alreadyGeographic, coordInfo, proj4.
        /// </summary>
        private bool ResolveTransform(GdbLayerItem item, out CoordinateInfo coordInfo, out string proj4, out bool alreadyGeographic, out string error)
        {
            coordInfo = null;
            proj4 = null;
            alreadyGeographic = false;
            error = null;

            // A coordinate system set on the item takes precedence over anything read from the
            // layer, even when the layer is already geographic.
            if (item.CoordinateInfo != null)
            {
                coordInfo = item.CoordinateInfo;
                return true;
            }

            if (item.HasLayerCrs && item.IsGeographic)
            {
                alreadyGeographic = true;
                return true;
            }

            if (item.HasLayerCrs && !item.IsGeographic)
            {
                if (!string.IsNullOrWhiteSpace(item.LayerSrsProj4))
                {
                    proj4 = item.LayerSrsProj4;
                    return true;
                }

                if (!string.IsNullOrWhiteSpace(item.LayerSrsWkt))
                {
                    try
                    {
                        // Used only when no PROJ.4 string could be exported; a decode failure is
                        // logged and falls through to the error below.
                        var sql = CoordinateHelper.decodeWKTstr(item.LayerSrsWkt);
                        coordInfo = sql?.ToCoordinateInfo();
                        if (coordInfo != null)
                            return true;
                    }
                    catch (Exception ex)
                    {
                        VelviVio.Instance?.LogManager?.Logger?.Warn("decodeWKTstr 失败: " + ex.Message);
                    }
                }

                error = "图层「" + item.LayerName + "」投影坐标系无法自动转换，请手动配置坐标系";
                return false;
            }

            error = "图层「" + item.LayerName + "」缺少坐标系";
            return false;
        }

        /// <summary>
        /// Appends the first free numeric suffix starting at 2. Example: with "NAME" and "NAME_2"
        /// already used, "NAME" becomes "NAME_3". The caller adds the returned name to the set
        /// itself.
        /// </summary>
        private string EnsureUniqueFieldName(string name, HashSet<string> used)
        {
            if (!used.Contains(name))
                return name;
            var i = 2;
            while (used.Contains(name + "_" + i))
                i++;
            return name + "_" + i;
        }

        /// <summary>
        /// Only OGR integer, 64-bit integer and real fields keep a numeric type; every other type,
        /// including dates and lists, is stored as a string.
        /// </summary>
        private AttributeType MapAttributeType(FieldType ogrType)
        {
            switch (ogrType)
            {
                case FieldType.OFTInteger:
                    return AttributeType.Int;
                case FieldType.OFTInteger64:
                    return AttributeType.INT64;
                case FieldType.OFTReal:
                    return AttributeType.Double;
                default:
                    return AttributeType.String;
            }
        }

        private void WriteAttributes(Feature ogrFt, List<FieldMap> maps, DalnoLin.Data.Feature feature)
        {
            for (var i = 0; i < maps.Count; i++)
            {
                var map = maps[i];
                // Unset (null) source fields are skipped, so the TPKG attribute is left unset
                // rather than filled with 0 or an empty string.
                if (!ogrFt.IsFieldSet(map.OgrIndex))
                    continue;

                try
                {
                    switch (map.AttrType)
                    {
                        case AttributeType.Int:
                            feature.SetAttribute(map.FieldName, ogrFt.GetFieldAsInteger(map.OgrIndex));
                            break;
                        case AttributeType.INT64:
                            feature.SetAttribute(map.FieldName, ogrFt.GetFieldAsInteger64(map.OgrIndex));
                            break;
                        case AttributeType.Double:
                            feature.SetAttribute(map.FieldName, ogrFt.GetFieldAsDouble(map.OgrIndex));
                            break;
                        default:
                            // String-mapped types use GDAL's text form of the value; null is
                            // turned into an empty string before storing.
                            var s = ogrFt.GetFieldAsString(map.OgrIndex);
                            feature.SetAttribute(map.FieldName, s ?? "");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    VelviVio.Instance?.LogManager?.Logger?.Warn("写属性失败 " + map.FieldName + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// 将 OGR 几何转为 DalnoLin 几何（点/线/面及其多部件），其余类型返回 null。
        /// </summary>
        private DalnoLin.Data.Geometry ConvertGeometry(Geometry ogrGeom, CoordinateInfo coordInfo, string proj4, bool alreadyGeographic)
        {
            if (ogrGeom == null) return null;

            var geomType = ogrGeom.GetGeometryType();
            // Flattening removes the Z/M variants, so 3D types follow the same branches as their
            // 2D forms; z values are still read per vertex in ReadPoint.
            var flat = (int)Ogr.GT_Flatten(geomType);

            switch (flat)
            {
                case (int)wkbGeometryType.wkbPoint:
                    {
                        var p = ReadPoint(ogrGeom, 0, coordInfo, proj4, alreadyGeographic);
                        return new PointGeometry { Position = p };
                    }

                case (int)wkbGeometryType.wkbMultiPoint:
                    {
                        var points = new List<DalnoLin.Data.Geometry>();
                        var n = ogrGeom.GetGeometryCount();
                        for (var i = 0; i < n; i++)
                        {
                            var sub = ogrGeom.GetGeometryRef(i);
                            var p = ReadPoint(sub, 0, coordInfo, proj4, alreadyGeographic);
                            points.Add(new PointGeometry { Position = p });
                        }
                        // A multipoint with one member collapses to a plain point, and one with no
                        // members yields null so the feature is skipped.
                        if (points.Count == 1) return points[0];
                        if (points.Count == 0) return null;
                        return new MultiGeometry(points.ToArray());
                    }

                case (int)wkbGeometryType.wkbLineString:
                    {
                        var positions = ReadLinePoints(ogrGeom, coordInfo, proj4, alreadyGeographic);
                        // A line with fewer than two vertices cannot be drawn, so it yields null;
                        // in the multi-line case such parts are dropped one by one instead.
                        if (positions == null || positions.Length < 2) return null;
                        return new PolylineGeometry { Positions = positions };
                    }

                case (int)wkbGeometryType.wkbMultiLineString:
                    {
                        var parts = new List<DalnoLin.Data.Geometry>();
                        var n = ogrGeom.GetGeometryCount();
                        for (var i = 0; i < n; i++)
                        {
                            var sub = ogrGeom.GetGeometryRef(i);
                            var positions = ReadLinePoints(sub, coordInfo, proj4, alreadyGeographic);
                            if (positions != null && positions.Length >= 2)
                                parts.Add(new PolylineGeometry { Positions = positions });
                        }
                        // Same collapsing rule as multipoints: one surviving part returns that
                        // part alone, none returns null.
                        if (parts.Count == 1) return parts[0];
                        if (parts.Count == 0) return null;
                        return new MultiGeometry(parts.ToArray());
                    }

                case (int)wkbGeometryType.wkbPolygon:
                    {
                        // 读取为环并区分外环和内环
                        var hierarchy = ReadPolygonHierarchy(ogrGeom, coordInfo, proj4, alreadyGeographic);
                        // A polygon whose outer ring has fewer than three vertices, or no rings at
                        // all, is rejected; holes do not rescue it.
                        if (hierarchy.Positions == null || hierarchy.Positions.Length < 3) return null;
                        return new PolygonGeometry { Hierarchy = hierarchy };
                    }

                case (int)wkbGeometryType.wkbMultiPolygon:
                    {
                        var parts = new List<DalnoLin.Data.Geometry>();
                        var n = ogrGeom.GetGeometryCount();
                        for (var i = 0; i < n; i++)
                        {
                            var sub = ogrGeom.GetGeometryRef(i);
                            var hierarchy = ReadPolygonHierarchy(sub, coordInfo, proj4, alreadyGeographic);
                            if (hierarchy.Positions != null && hierarchy.Positions.Length >= 3)
                                parts.Add(new PolygonGeometry { Hierarchy = hierarchy });
                        }
                        if (parts.Count == 1) return parts[0];
                        if (parts.Count == 0) return null;
                        return new MultiGeometry(parts.ToArray());
                    }

                default:
                    return null;
            }
        }

        /// <summary>
        /// 从 OGR 多边形读取重建层级结构。
        /// 第一个部分（Part 0）为外环，其余部分为洞（孔洞）。
        /// </summary>
        private PolygonHierarchy ReadPolygonHierarchy(Geometry polygon, CoordinateInfo coordInfo, string proj4, bool alreadyGeographic)
        {
            // Holes with fewer than three vertices are dropped, and Holes is left unset when none
            // survive.
            var result = new PolygonHierarchy();
            var n = polygon.GetGeometryCount();
            if (n < 1) return result;

            // Part 0 = 外环
            var outerRing = polygon.GetGeometryRef(0);
            result.Positions = ReadLinePoints(outerRing, coordInfo, proj4, alreadyGeographic);

            // Part 1+ = 内环（孔洞）
            if (n > 1)
            {
                var holes = new List<PolygonHierarchy>();
                for (var i = 1; i < n; i++)
                {
                    var hole = polygon.GetGeometryRef(i);
                    var holePoints = ReadLinePoints(hole, coordInfo, proj4, alreadyGeographic);
                    if (holePoints != null && holePoints.Length >= 3)
                    {
                        holes.Add(new PolygonHierarchy { Positions = holePoints });
                    }
                }
                if (holes.Count > 0)
                {
                    result.Holes = holes.ToArray();
                }
            }
            return result;
        }

        /// <summary>
        /// 从 OGR 线几何顶点序列读取并转换为地理坐标。
        /// </summary>
        private GeoPoint[] ReadLinePoints(Geometry line, CoordinateInfo coordInfo, string proj4, bool alreadyGeographic)
        {
            if (line == null) return null;

            // An empty or null line yields null, which the callers treat as an invalid part;
            // otherwise every vertex is converted in order.
            var n = line.GetPointCount();
            if (n < 1) return null;

            var result = new GeoPoint[n];
            for (var i = 0; i < n; i++)
            {
                result[i] = ReadPoint(line, i, coordInfo, proj4, alreadyGeographic);
            }
            return result;
        }

        private GeoPoint ReadPoint(Geometry geom, int index, CoordinateInfo coordInfo, string proj4, bool alreadyGeographic)
        {
            // GDAL fills x, y and z; for 2D geometries z comes back as 0.
            double[] coords = new double[3];
            geom.GetPoint(index, coords);
            var x = coords[0];
            var y = coords[1];
            var z = (coords.Length > 2 ? coords[2] : 0);

            GeoPoint ll = default;
            // Geographic layers are passed through unchanged as x=longitude, y=latitude.
            if (alreadyGeographic)
                return new GeoPoint(x, y, z);

            if (coordInfo != null)
            {
                // If the projection call reports failure, the code falls through and returns the
                // raw projected coordinates instead of throwing.
                if (CoordinateHelper.Prj2LatLong(coordInfo, new DalnoLin.Data.Point3d(x, y, z), out ll))
                    return ll;
            }
            else if (!string.IsNullOrWhiteSpace(proj4))
            {
                if (CoordinateHelper.Prj2LatLong(proj4, new DalnoLin.Data.Point3d(x, y, z), out ll))
                    return ll;
            }

            // Also reached when no transform is set at all, which keeps the source coordinates as
            // they are.
            return new GeoPoint(x, y, z);
        }

        /// <summary>
        /// Styles are chosen from the converted geometry's type; types not listed here keep
        /// whatever style the feature was created with.
        /// </summary>
        private void ApplyDefaultStyle(DalnoLin.Data.Feature feature, GeometryType type)
        {
            switch (type)
            {
                case GeometryType.Point:
                case GeometryType.MultiPoint:
                    var mark = new TxMarkStyle();
                    // Point features use the bundled point image as a billboard and are placed
                    // relative to the ground.
                    mark.BillboardSymbol.Image = Resources.shpPoint;
                    feature.Style = mark;
                    if (feature.Style != null)
                        feature.Style.HeightReference = HeightReference.RelativeToGround;
                    break;

                case GeometryType.Polyline:
                case GeometryType.MultiPolyline:
                    var polyline = new TxPolyLineStyle();
                    // Lines are drawn 3 units wide in a fully opaque colour; polygons below get
                    // the same colour for the outline.
                    polyline.LineSymbol.Material = new DalnoLin.Data.ColorMaterial { Color = System.Drawing.Color.FromArgb(255, 250, 84, 28) };
                    polyline.LineSymbol.Width = 3f;
                    feature.Style = polyline;
                    break;

                case GeometryType.Polygon:
                case GeometryType.MultiPolygon:
                    var polygon = new TxPolygonStyle();
                    // The fill colour uses an alpha of 38 out of 255, so polygon interiors are
                    // mostly transparent while the opaque outline stays clearly visible.
                    polygon.PolygonSymbol.Material = new DalnoLin.Data.ColorMaterial { Color = System.Drawing.Color.FromArgb(38, 247, 150, 70) };
                    polygon.PolygonSymbol.OutLineSymbol.Material = new DalnoLin.Data.ColorMaterial { Color = System.Drawing.Color.FromArgb(255, 250, 84, 28) };
                    feature.Style = polygon;
                    break;
            }
        }

        #endregion

        #region 辅助

        /// <summary>
        /// All four CRS fields are reset first, so an item reused across calls keeps nothing from
        /// an earlier layer. A layer CRS counts only when its WKT export is non-blank.
        /// </summary>
        private void FillCrsInfo(Layer layer, GdbLayerItem item)
        {
            item.HasLayerCrs = false;
            item.IsGeographic = false;
            item.LayerSrsWkt = null;
            item.LayerSrsProj4 = null;
            try
            {
                var srs = layer.GetSpatialRef();
                if (srs == null) return;
                string wkt;
                srs.ExportToWkt(out wkt, null);
                if (string.IsNullOrWhiteSpace(wkt)) return;
                item.HasLayerCrs = true;
                item.LayerSrsWkt = wkt;
                // IsGeographic returns an int through the binding, so 1 is compared explicitly.
                item.IsGeographic = srs.IsGeographic() == 1;
                try
                {
                    string p4;
                    // PROJ.4 export is optional: if it fails or is blank, ResolveTransform falls
                    // back to decoding the WKT.
                    srs.ExportToProj4(out p4);
                    if (!string.IsNullOrWhiteSpace(p4))
                        item.LayerSrsProj4 = p4.Trim();
                }
                catch (Exception ex)
                {
                    VelviVio.Instance?.LogManager?.Logger?.Warn("ExportToProj4 失败「" + item.LayerName + "」: " + ex.Message);
                }
            }
            catch
            {
                // Any failure while reading the spatial reference marks the layer as having no
                // CRS, so conversion will require a coordinate system from elsewhere.
                item.HasLayerCrs = false;
            }
        }

        /// <summary>
        /// Matches BuildSchema's naming exactly, in the same field order, so list positions and
        /// names line up with the TPKG fields ConvertLayer creates.
        /// </summary>
        private List<string> ReadFieldNames(Layer layer, out Dictionary<string, string> aliases)
        {
            aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var list = new List<string>();
            var defn = layer.GetLayerDefn();
            if (defn == null) return list;
            var n = defn.GetFieldCount();
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (var i = 0; i < n; i++)
            {
                var fd = defn.GetFieldDefn(i);
                if (fd == null) continue;
                var nm = fd.GetNameRef();
                if (string.IsNullOrWhiteSpace(nm)) continue;
                var dest = FeatureNameFieldPickHelper.RenameReservedFidFieldForTpkg(nm.Trim());
                dest = EnsureUniqueFieldName(dest, used);
                used.Add(dest);
                list.Add(dest);

                var aliasRaw = ReadFieldAlias(fd);
                if (!string.IsNullOrWhiteSpace(aliasRaw))
                    aliases[dest] = aliasRaw.Trim();
            }
            return list;
        }

        /// <summary>
        /// 名称字段默认值：先按别名（无别名用字段名）挑选，其次按字段名挑选，最后取字段列表第一项。
        /// </summary>
        private string PickDefaultNameField(List<string> fields, Dictionary<string, string> aliases)
        {
            // Candidates are compared by their display text, the alias when one exists and the
            // field name otherwise, and the pick is mapped back to the real field name by list
            // position.
            if (fields == null || fields.Count == 0) return null;

            var displays = new List<string>(fields.Count);
            for (var i = 0; i < fields.Count; i++)
            {
                var display = fields[i];
                string a;
                if (aliases != null && aliases.TryGetValue(fields[i], out a) && !string.IsNullOrWhiteSpace(a))
                    display = a;
                displays.Add(display);
            }

            // When two fields share the same display text, the first one in list order is
            // returned.
            var pick = FeatureNameFieldPickHelper.PickDefaultNameField(displays);
            if (!string.IsNullOrEmpty(pick))
            {
                for (var i = 0; i < displays.Count; i++)
                {
                    if (string.Equals(displays[i], pick, StringComparison.Ordinal))
                        return fields[i];
                }
            }

            // If nothing matched by display text, the raw field names are tried; failing that the
            // first field is used, so any non-empty list always yields a name.
            var rawPick = FeatureNameFieldPickHelper.PickDefaultNameField(fields);
            if (!string.IsNullOrEmpty(rawPick))
                return rawPick;
            return fields[0];
        }

        /// <summary>
        /// Point, line and polygon families, single or multi, give the labels 点, 线 and 面. Other
        /// types show the enum name without its "wkb" prefix, e.g. wkbGeometryCollection becomes
        /// "GeometryCollection".
        /// </summary>
        private string FormatGeomType(wkbGeometryType geomType)
        {
            var family = (int)Ogr.GT_Flatten(geomType);
            switch (family)
            {
                case (int)wkbGeometryType.wkbPoint:
                case (int)wkbGeometryType.wkbMultiPoint:
                    return "点";
                case (int)wkbGeometryType.wkbLineString:
                case (int)wkbGeometryType.wkbMultiLineString:
                    return "线";
                case (int)wkbGeometryType.wkbPolygon:
                case (int)wkbGeometryType.wkbMultiPolygon:
                    return "面";
                default:
                    return geomType.ToString().Replace("wkb", "");
            }
        }

        /// <summary>
        /// Cleanup errors are logged and never thrown, so a failed delete does not replace the
        /// error message the caller is about to return.
        /// </summary>
        private void TryDeleteFile(string path)
        {
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
            }
        }


        #endregion
    }
}
