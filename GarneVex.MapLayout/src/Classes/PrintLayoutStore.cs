/*
 * Stores a print layout in a folder beside a work file: the work file's directory plus its name
 * without extension, then PrintLayout, holding layout.json and an Image folder with a bake
 * subfolder. SaveLayout parses the editor JSON and fills in missing defaults. It then turns each
 * image item's src and each map item's bakeDataUrl into files under Image/, decoding data URLs and
 * copying outside files, and writes layout.json atomically. Last, it deletes files that no item
 * references, in both the project Image folder and the page LayoutMedia folder. ResolveMediaUrls
 * works the other way for display: it copies referenced project files into LayoutMedia under the
 * resources directory and points src or bakeDataUrl at LayoutMedia/...?t= URLs. The public methods
 * report failure through short error code strings such as "IOError", "DiskFull" or "AccessDenied"
 * rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GarneVex.Core;

namespace GarneVex.MapLayout.Classes
{
    /// <summary>
    /// PrintLayout 专属存储：
    /// 使用「人类可读」路径 {项目名}/PrintLayout/，不依赖 UUID。
    /// </summary>
    public class PrintLayoutStore
    {
        /// <summary>第一层目录名：PrintLayout</summary>
        public const string FolderName = "PrintLayout";
        /// <summary>布局 JSON 文件名（不含 bake，bake 存 Image/bake/）</summary>
        public const string LayoutFileName = "layout.json";
        /// <summary>图片子目录名</summary>
        public const string ImageFolderName = "Image";
        /// <summary>地图烘焙子目录（altPath / 替代图）</summary>
        public const string BakeSubFolderName = "bake";
        /// <summary>外部图片导入上限（100MB）</summary>
        public const long MaxImportImageBytes = 100L * 1024 * 1024;

        /// <summary>
        /// 项目正式侧车根目录：{工作目录}\{工作名.pcmp}（只读，用于定位 PrintLayout）
        /// </summary>
        public static string GetSidecarRoot(string workPath)
        {
            // Example: "D:\maps\city.pcmp" gives directory "D:\maps" and base name "city", so the
            // result is "D:\maps\city". A path with no directory part or no file name gives null,
            // and the other path getters pass that null on.
            if (string.IsNullOrEmpty(workPath)) return null;
            var dir = Path.GetDirectoryName(workPath);
            var baseName = Path.GetFileNameWithoutExtension(workPath);
            if (string.IsNullOrEmpty(dir) || string.IsNullOrEmpty(baseName)) return null;
            return Path.Combine(dir, baseName);
        }

        /// <summary>
        /// PrintLayout 固定子目录：{工作名.pcmp}\PrintLayout
        /// </summary>
        public static string GetPrintLayoutRoot(string workPath)
        {
            // Null flows through unchanged, so this and GetLayoutJsonPath return null whenever
            // GetSidecarRoot does; for the example above this gives "D:\maps\city\PrintLayout".
            var sidecar = GetSidecarRoot(workPath);
            if (string.IsNullOrEmpty(sidecar)) return null;
            return Path.Combine(sidecar, FolderName);
        }

        /// <summary>
        /// 独立布局 JSON 绝对路径
        /// </summary>
        public static string GetLayoutJsonPath(string workPath)
        {
            // For the example work path this gives "D:\maps\city\PrintLayout\layout.json".
            var root = GetPrintLayoutRoot(workPath);
            if (string.IsNullOrEmpty(root)) return null;
            return Path.Combine(root, LayoutFileName);
        }

        /// <summary>
        /// The only gate before writing is whether the work file exists on disk right now; any
        /// exception from the check counts as "cannot save".
        /// </summary>
        public static bool CanSave(string workPath)
        {
            if (string.IsNullOrEmpty(workPath)) return false;
            try { return File.Exists(workPath); }
            catch { return false; }
        }

        /// <summary>另存为后复制侧车（旧/新路径不同时）</summary>
        public static void CopyOnSaveAs(string oldWorkPath, string newWorkPath)
        {
            // Only the PrintLayout folder is copied, not the whole sidecar root. The roots are
            // compared ignoring case, so a save-as to the same directory and base name copies
            // nothing.
            if (string.IsNullOrEmpty(oldWorkPath) || string.IsNullOrEmpty(newWorkPath)) return;
            var oldRoot = GetPrintLayoutRoot(oldWorkPath);
            var newRoot = GetPrintLayoutRoot(newWorkPath);
            if (string.IsNullOrEmpty(oldRoot) || string.IsNullOrEmpty(newRoot)) return;
            if (string.Equals(oldRoot, newRoot, StringComparison.OrdinalIgnoreCase)) return;
            if (!Directory.Exists(oldRoot)) return;
            // Files that already exist in the destination are overwritten, files found only in the
            // destination are left alone, and exceptions from copying are not caught here.
            CopyDirectory(oldRoot, newRoot);
        }

        /// <summary>
        /// A missing file returns null with corrupt false, so callers can tell "no layout yet"
        /// apart from "layout present but unreadable". The text is not parsed, so corrupt says
        /// nothing about whether the JSON is valid.
        /// </summary>
        public static string LoadLayoutJson(string workPath, out bool corrupt)
        {
            corrupt = false;
            string jsonPath = GetLayoutJsonPath(workPath);
            if (string.IsNullOrEmpty(jsonPath) || !File.Exists(jsonPath)) return null;
            try
            {
                string json = File.ReadAllText(jsonPath, Encoding.UTF8);
                return json;
            }
            catch (Exception ex)
            {
                corrupt = true;
                // The null-conditional chain skips logging when the instance, log manager or
                // logger is not available, and the method still returns null.
                VelviVio.Instance?.LogManager?.Logger?.Warn(
                    "读取 PrintLayout 失败: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 从独立 JSON 读取
        /// </summary>
        public static string LoadLayoutJson(string workPath)
        {
            // Same lookup with the corrupt flag dropped, so a read failure and a missing file both
            // come back as null.
            return LoadLayoutJson(workPath, out _);
        }

        /// <summary>
        /// 判断 layout JSON 是否存在且至少含一个地图要素
        /// </summary>
        public static bool IsReadableLayoutJson(string layoutJson)
        {
            // Returns true at the first items entry that is an object whose "type" is "map",
            // ignoring case. A missing or empty items array, non-object entries, a root that is
            // not an object, or malformed JSON all give false.
            if (string.IsNullOrWhiteSpace(layoutJson)) return false;
            try
            {
                var root = JObject.Parse(layoutJson);
                if (!(root["items"] is JArray items) || items.Count == 0) return false;
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i] as JObject;
                    if (item == null) continue;
                    if (string.Equals(item.Value<string>("type"), "map", StringComparison.OrdinalIgnoreCase))
                        return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 导入用户选中的 PNG/JPG 到 PrintLayout/Image/，返回 "Image/{itemId}_{uuid}.{ext}"。
        /// </summary>
        public static string ImportExternalImage(string workPath, string sourceFilePath, string itemId, out string error)
        {
            // Checks run in a fixed order: work file, then source file, then extension, then size.
            // Each failure returns null with one error code, and nothing is created on disk until
            // all checks pass.
            error = null;
            if (!CanSave(workPath))
            {
                error = "NoWorkPath";
                return null;
            }
            if (string.IsNullOrEmpty(sourceFilePath) || !File.Exists(sourceFilePath))
            {
                error = "IOError";
                return null;
            }

            var ext = Path.GetExtension(sourceFilePath);
            if (string.IsNullOrEmpty(ext))
            {
                error = "BadType";
                return null;
            }
            // The extension is judged by name only and the file content is never inspected; for
            // example "photo.JPEG" becomes "jpeg" and is accepted.
            ext = ext.TrimStart('.').ToLowerInvariant();
            if (ext != "png" && ext != "jpg" && ext != "jpeg")
            {
                error = "BadType";
                return null;
            }

            try
            {
                // The limit is 104,857,600 bytes, and a file of exactly that size passes because
                // the test is strictly greater than.
                long len = new FileInfo(sourceFilePath).Length;
                if (len > MaxImportImageBytes)
                {
                    error = "TooLarge";
                    return null;
                }
            }
            catch (Exception sizeEx)
            {
                error = ClassifyIoError(sizeEx);
                VelviVio.Instance?.LogManager?.Logger?.Warn("读取插图文件信息失败: " + sizeEx.Message);
                return null;
            }

            var root = GetPrintLayoutRoot(workPath);
            if (string.IsNullOrEmpty(root))
            {
                error = "NoWorkPath";
                return null;
            }
            string imageDir = Path.Combine(root, ImageFolderName);
            try
            {
                // Because the target folder is named Image and not bake, CopyExternalFile returns
                // "Image/{id}_{8 hex}.{ext}" with the source's extension kept in its original
                // case, for example "Image/pic_1a2b3c4d.JPEG".
                if (!Directory.Exists(root)) Directory.CreateDirectory(root);
                if (!Directory.Exists(imageDir)) Directory.CreateDirectory(imageDir);
                string relativeImagePath = CopyExternalFile(sourceFilePath, imageDir, itemId);
                if (string.IsNullOrEmpty(relativeImagePath))
                {
                    error = "IOError";
                    return null;
                }
                return relativeImagePath;
            }
            catch (Exception ex)
            {
                error = ClassifyIoError(ex);
                // Unlike the size check, this failure is logged as an error with the full
                // exception, and the error code again comes from ClassifyIoError.
                VelviVio.Instance?.LogManager?.Logger?.Error("导入 PrintLayout 插图失败", ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the indented JSON exactly as written to disk, or null with an error code. Unlike
        /// ImportExternalImage, a missing work file is reported here as "IOError" and not
        /// "NoWorkPath".
        /// </summary>
        public static string SaveLayout(string workPath, string editJson, out string error)
        {
            error = null;
            if (!CanSave(workPath))
            {
                error = "IOError";
                return null;
            }
            if (string.IsNullOrEmpty(editJson))
            {
                error = "EmptyPayload";
                return null;
            }

            string root = GetPrintLayoutRoot(workPath);
            string imageDir = Path.Combine(root, ImageFolderName);
            // The bake folder is not created here; PersistMediaValue creates it only when a map
            // item actually has bake media to write.
            string bakeDir = Path.Combine(imageDir, BakeSubFolderName);
            string jsonPath = Path.Combine(root, LayoutFileName);

            try
            {
                if (!Directory.Exists(root)) Directory.CreateDirectory(root);
                if (!Directory.Exists(imageDir)) Directory.CreateDirectory(imageDir);

                // A root that is not a JSON object, or malformed text, throws here and lands in
                // the catch below. Defaults are filled in only for keys the indexer reports as
                // absent.
                var rootObj = JObject.Parse(editJson);
                if (rootObj["schemaVersion"] == null) rootObj["schemaVersion"] = 1;
                if (rootObj["id"] == null) rootObj["id"] = "default";
                if (rootObj["name"] == null) rootObj["name"] = "默认布局";
                var meta = rootObj["meta"] as JObject;
                if (meta == null)
                {
                    meta = new JObject();
                    rootObj["meta"] = meta;
                }
                // savedAt is overwritten on every save with an ISO 8601 round-trip UTC timestamp.
                meta["savedAt"] = DateTime.UtcNow.ToString("o");

                var items = rootObj["items"] as JArray;
                if (items != null)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        var item = items[i] as JObject;
                        if (item == null) continue;
                        // An item without an id is named by its index, so the third item becomes
                        // "item2"; the id is used only to build media file names.
                        string itemId = item.Value<string>("id") ?? "item" + i;
                        // The first media failure ends the save before layout.json is written, so
                        // the previous layout stays on disk. Files already written for earlier
                        // items in this pass remain until a later successful save cleans them up.
                        if (!PersistItemMedia(item, itemId, root, imageDir, bakeDir, out var itemError))
                        {
                            error = itemError ?? "IOError";
                            return null;
                        }
                    }
                }

                string jsonOut = rootObj.ToString(Formatting.Indented);
                // The JSON is written before any cleanup, so files are deleted only once the
                // layout that drops them is on disk; if the write throws, nothing is deleted.
                AtomicWriteText(jsonPath, jsonOut);

                // Project images are pruned only when an items array exists. Page media is always
                // pruned, and with no items the keep set is empty, so every file under LayoutMedia
                // is deleted.
                if (items != null) RemoveUnreferencedImages(root, items);
                RemoveUnreferencedPageMedia(items);
                return jsonOut;
            }
            catch (Exception ex)
            {
                error = ClassifyIoError(ex);
                VelviVio.Instance?.LogManager?.Logger?.Error("保存 PrintLayout 失败", ex);
                return null;
            }
        }

        /// <summary>
        /// 将布局 JSON 中的相对媒体路径替换为前端展示用 URL。
        /// </summary>
        public static string ResolveMediaUrls(string workPath, string layoutJson)
        {
            // The input is returned unchanged when it is empty, when there is no PrintLayout root,
            // when there is no items array, or when parsing fails; otherwise the result is compact
            // JSON.
            if (string.IsNullOrEmpty(layoutJson)) return layoutJson;
            string root = GetPrintLayoutRoot(workPath);
            if (string.IsNullOrEmpty(root)) return layoutJson;
            try
            {
                var rootObj = JObject.Parse(layoutJson);
                var items = rootObj["items"] as JArray;
                if (items == null) return layoutJson;
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i] as JObject;
                    if (item == null) continue;
                    string type = item.Value<string>("type");
                    if (string.Equals(type, "image", StringComparison.OrdinalIgnoreCase))
                    {
                        // A src that is already "Image/..." wins over mediaRel. If neither is
                        // usable, an absolute path or file: URL in src is mapped back to a path
                        // relative to the PrintLayout root.
                        string src = item.Value<string>("src");
                        string mediaRel = item.Value<string>("mediaRel");
                        if (IsRelativeImagePath(src)) mediaRel = src;
                        if (string.IsNullOrEmpty(mediaRel))
                        {
                            string abs = ToAbsoluteMediaPath(root, src) ?? TryLocalPath(src);
                            if (!string.IsNullOrEmpty(abs)) mediaRel = ToRelativeImagePath(root, abs);
                        }
                        // A path under the root but outside Image/, such as a file sitting
                        // directly in PrintLayout, fails this check, and the item is left as it
                        // was.
                        if (!IsRelativeImagePath(mediaRel)) continue;
                        // mediaRel keeps the project-relative path after src is replaced by a
                        // LayoutMedia URL, so later saves and cleanups can still find the original
                        // file.
                        item["mediaRel"] = mediaRel;
                        string display = ToDisplayMediaUrl(workPath, mediaRel);
                        if (!string.IsNullOrEmpty(display)) item["src"] = display;
                    }
                    else if (string.Equals(type, "map", StringComparison.OrdinalIgnoreCase))
                    {
                        // Only a relative bakePath is resolved. The display URL goes into
                        // bakeDataUrl, which a later save reads as the bake source.
                        string bakePath = item.Value<string>("bakePath");
                        if (!IsRelativeImagePath(bakePath)) continue;
                        string display = ToDisplayMediaUrl(workPath, bakePath);
                        if (!string.IsNullOrEmpty(display)) item["bakeDataUrl"] = display;
                    }
                }
                return rootObj.ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Warn(
                    "解析 PrintLayout 媒体路径失败: " + ex.Message);
                return layoutJson;
            }
        }

        /// <summary>
        /// Image items keep their media in the same field, src. Map items read bakeDataUrl, store
        /// the result in bakePath under the bake folder and then drop bakeDataUrl, so saved JSON
        /// never carries inline or display bake URLs. Other item types pass through untouched.
        /// </summary>
        private static bool PersistItemMedia(JObject item, string itemId, string printLayoutRoot,
            string imageDir, string bakeDir, out string error)
        {
            error = null;
            string type = item.Value<string>("type");
            if (string.Equals(type, "image", StringComparison.OrdinalIgnoreCase))
                return PersistMediaValue(item, "src", "src", itemId, printLayoutRoot, imageDir, false, out error);
            if (string.Equals(type, "map", StringComparison.OrdinalIgnoreCase))
            {
                if (!PersistMediaValue(item, "bakeDataUrl", "bakePath", itemId, printLayoutRoot, bakeDir, true, out error))
                    return false;
                item.Remove("bakeDataUrl");
                return true;
            }
            return true;
        }

        /// <summary>
        /// Tries four cases in order: decode a data URL into a new file; copy an existing local
        /// file that lies outside the project Image folder; keep a value that is already
        /// "Image/..."; or resolve either field to an existing file and make it relative or copy it
        /// in. If nothing matches, the item is left unchanged and true is returned.
        /// </summary>
        private static bool PersistMediaValue(JObject item, string sourceField, string targetField,
            string itemId, string printLayoutRoot, string destDir, bool isBake, out string error)
        {
            error = null;
            string raw = item.Value<string>(sourceField);
            string altRaw = item.Value<string>(targetField);

            if (IsDataUrl(raw))
            {
                if (!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
                // Example: bakeDataUrl "data:image/png;base64,..." for item "map1" is written as
                // Image/bake/map1_xxxxxxxx.png, and bakePath is set to that relative path.
                var rel = WriteDataUrl(raw, destDir, itemId, isBake);
                // WriteDataUrl returns null only when the URL has no comma; bad base64 throws
                // instead and is classified by SaveLayout's catch.
                if (rel == null) { error = "IOError"; return false; }
                item[targetField] = rel;
                return true;
            }

            string abs = TryLocalPath(raw) ?? TryResolvePageRelativeMedia(raw);
            // Sources are absolute paths, file: URLs, or GlobePicture/ and LayoutMedia/ page
            // paths. LayoutMedia display URLs are excluded here so display copies are not imported
            // through this branch.
            if (!string.IsNullOrEmpty(abs) && File.Exists(abs)
                && !IsUnderPrintLayoutImage(printLayoutRoot, abs)
                && !IsPageLayoutMediaUrl(raw))
            {
                if (!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
                var rel = CopyExternalFile(abs, destDir, itemId);
                if (string.IsNullOrEmpty(rel)) { error = "IOError"; return false; }
                item[targetField] = rel;
                return true;
            }

            // For map items the key is bakePath. Example: bakeDataUrl
            // "LayoutMedia/Image/bake/m_ab.png?t=123" is skipped by the branch above, bakePath
            // "Image/bake/m_ab.png" is relative, and it is kept as is.
            string mediaKey = string.Equals(sourceField, targetField, StringComparison.Ordinal)
                ? raw : altRaw;
            if (IsRelativeImagePath(mediaKey))
                return true;

            // Both fields are tried, local paths first and page-relative paths second, so a value
            // that is already inside the project is turned back into a relative path instead of
            // being copied again.
            string absKey = TryLocalPath(raw) ?? TryLocalPath(altRaw)
                ?? TryResolvePageRelativeMedia(raw) ?? TryResolvePageRelativeMedia(altRaw);
            if (!string.IsNullOrEmpty(absKey) && File.Exists(absKey))
            {
                if (IsUnderPrintLayoutImage(printLayoutRoot, absKey))
                {
                    var rel = ToRelativeImagePath(printLayoutRoot, absKey);
                    if (rel != null) item[targetField] = rel;
                    return true;
                }
                if (!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
                var rel2 = CopyExternalFile(absKey, destDir, itemId);
                if (string.IsNullOrEmpty(rel2)) { error = "IOError"; return false; }
                item[targetField] = rel2;
            }

            return true;
        }

        /// <summary>
        /// The text is written to "layout.json.tmp" as UTF-8 without a BOM and then swapped in with
        /// File.Replace, with no backup, or moved when no layout exists yet. Readers never see a
        /// half-written layout.json, and a failed write leaves the old file in place.
        /// </summary>
        private static void AtomicWriteText(string layoutPath, string jsonOut)
        {
            string dir = Path.GetDirectoryName(layoutPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            string tmp = layoutPath + ".tmp";
            File.WriteAllText(tmp, jsonOut, new UTF8Encoding(false));
            if (File.Exists(layoutPath))
                File.Replace(tmp, layoutPath, null);
            else
                File.Move(tmp, layoutPath);
        }

        /// <summary>
        /// Walks from the outer exception inward and returns on the first match, checking in this
        /// order: UnauthorizedAccessException, the two HRESULT values treated as disk full, then
        /// English or Chinese message text. A null exception or no match gives "IOError".
        /// </summary>
        private static string ClassifyIoError(Exception ex)
        {
            if (ex == null) return "IOError";
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (e is UnauthorizedAccessException) return "AccessDenied";
                int hr = e.HResult;
                if (hr == unchecked((int)0x80070070) || hr == unchecked((int)0x80070027)) return "DiskFull";
                string msg = e.Message ?? string.Empty;
                if (msg.IndexOf("not enough space", StringComparison.OrdinalIgnoreCase) >= 0
                    || msg.IndexOf("磁盘空间", StringComparison.Ordinal) >= 0)
                    return "DiskFull";
                if (msg.IndexOf("Access to the path", StringComparison.OrdinalIgnoreCase) >= 0
                    || msg.IndexOf("拒绝访问", StringComparison.Ordinal) >= 0
                    || msg.IndexOf("没有权限", StringComparison.Ordinal) >= 0)
                    return "AccessDenied";
            }
            return "IOError";
        }

        /// <summary>
        /// 布局保存时清理 PrintLayout/Image 下未被 JSON 引用的残留文件。
        /// </summary>
        private static void RemoveUnreferencedImages(string printLayoutRoot, JArray items)
        {
            // The keep set holds the full paths of existing files named by src, mediaRel or
            // bakePath when they start with "Image/". All other files under Image, including bake,
            // are deleted, and failures are only logged so the save still succeeds.
            try
            {
                string imageDir = Path.Combine(printLayoutRoot, ImageFolderName);
                if (!Directory.Exists(imageDir)) return;

                var keep = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                if (items != null)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        var item = items[i] as JObject;
                        if (item == null) continue;
                        AddKeepMediaPath(keep, printLayoutRoot, item.Value<string>("src"));
                        AddKeepMediaPath(keep, printLayoutRoot, item.Value<string>("mediaRel"));
                        AddKeepMediaPath(keep, printLayoutRoot, item.Value<string>("bakePath"));
                    }
                }

                // Both the referenced paths and the files found on disk go through
                // Path.GetFullPath and are compared ignoring case, so "Image/a.png" matches the
                // file listed on disk.
                string[] files = Directory.GetFiles(imageDir, "*", SearchOption.AllDirectories);
                for (int f = 0; f < files.Length; f++)
                {
                    string full = Path.GetFullPath(files[f]);
                    if (keep.Contains(full)) continue;
                    try { File.Delete(full); }
                    catch (Exception ex)
                    {
                        VelviVio.Instance?.LogManager?.Logger?.Warn(
                            "清理 PrintLayout 未引用图片失败: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Warn(
                    "清理 PrintLayout 未引用图片失败: " + ex.Message);
            }
        }

        /// <summary>
        /// 清理 resources/打印出图/LayoutMedia 下未被 JSON 引用的残留文件。
        /// </summary>
        private static void RemoveUnreferencedPageMedia(JArray items)
        {
            // The LayoutMedia root comes from the resources directory and not from workPath, so
            // this removes any staged file that this layout does not reference.
            try
            {
                string mediaRoot = GetPageMediaRoot();
                if (string.IsNullOrEmpty(mediaRoot) || !Directory.Exists(mediaRoot)) return;

                var keep = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                if (items != null)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        var item = items[i] as JObject;
                        if (item == null) continue;
                        AddKeepPageMediaPath(keep, mediaRoot, item.Value<string>("mediaRel"));
                        AddKeepPageMediaPath(keep, mediaRoot, item.Value<string>("src"));
                        AddKeepPageMediaPath(keep, mediaRoot, item.Value<string>("bakePath"));
                        AddKeepPageMediaPath(keep, mediaRoot, item.Value<string>("bakeDataUrl"));
                    }
                }

                string[] files = Directory.GetFiles(mediaRoot, "*", SearchOption.AllDirectories);
                for (int f = 0; f < files.Length; f++)
                {
                    string full = Path.GetFullPath(files[f]);
                    if (keep.Contains(full)) continue;
                    try { File.Delete(full); }
                    catch (Exception ex)
                    {
                        VelviVio.Instance?.LogManager?.Logger?.Warn(
                            "清理 LayoutMedia 未引用图片失败: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Warn(
                    "清理 LayoutMedia 未引用图片失败: " + ex.Message);
            }
        }

        private static void AddKeepPageMediaPath(HashSet<string> keep, string pageMediaRoot, string relativeOrUrl)
        {
            // Example: "LayoutMedia/Image/a.png?t=5" loses its query and prefix to become
            // "Image/a.png". A plain "Image/a.png" maps to the same file, which matches where
            // StageAbsoluteToPageMedia puts copies.
            if (string.IsNullOrEmpty(relativeOrUrl) || keep == null || string.IsNullOrEmpty(pageMediaRoot)) return;
            string rel = relativeOrUrl.Trim().Replace('\\', '/');
            int q = rel.IndexOf('?');
            if (q >= 0) rel = rel.Substring(0, q);
            rel = rel.TrimStart('/');
            string sub;
            if (rel.StartsWith("LayoutMedia/", StringComparison.OrdinalIgnoreCase))
                sub = rel.Substring("LayoutMedia/".Length);
            else if (IsRelativeImagePath(rel))
                sub = rel;
            else
                return;
            string abs = Path.Combine(pageMediaRoot, sub.Replace('/', Path.DirectorySeparatorChar));
            if (File.Exists(abs)) keep.Add(Path.GetFullPath(abs));
        }

        /// <summary>
        /// 打印出图页面媒体根：{页面资源路径}\资源\打印出图\LayoutMedia
        /// </summary>
        public static string GetPageMediaRoot()
        {
            // Gives {resources}\打印出图\LayoutMedia, or null when no resources directory is set;
            // TryResolvePageRelativeMedia and StageAbsoluteToPageMedia build the same base path
            // inline.
            string res = ConfigPath.CurrentResourcesDirPath;
            if (string.IsNullOrEmpty(res)) return null;
            return Path.Combine(res, "打印出图", PageMediaFolderName);
        }

        /// <summary>
        /// 清理页面 LayoutMedia 目录。
        /// </summary>
        public static void ClearPageMediaFolder()
        {
            // Deletes files only and leaves the folder structure in place; a file that cannot be
            // deleted is skipped silently, and only a failure to list the folder is logged.
            try
            {
                string root = GetPageMediaRoot();
                if (string.IsNullOrEmpty(root) || !Directory.Exists(root)) return;
                string[] files = Directory.GetFiles(root, "*", SearchOption.AllDirectories);
                for (int f = 0; f < files.Length; f++)
                {
                    try { File.Delete(files[f]); } catch { }
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Warn("清理 LayoutMedia 失败: " + ex.Message);
            }
        }

        /// <summary>
        /// This one name is both the disk folder under 打印出图 and the URL prefix sent to the front
        /// end, so changing it changes both.
        /// </summary>
        public const string PageMediaFolderName = "LayoutMedia";

        private static void AddKeepMediaPath(HashSet<string> keep, string printLayoutRoot, string relativeOrUrl)
        {
            // Only "Image/..." values count, so LayoutMedia display URLs in src protect nothing
            // here; mediaRel is what keeps the original file.
            if (!IsRelativeImagePath(relativeOrUrl)) return;
            string abs = Path.Combine(printLayoutRoot, relativeOrUrl.Replace('/', Path.DirectorySeparatorChar));
            if (File.Exists(abs)) keep.Add(Path.GetFullPath(abs));
        }

        // ---------- 读取侧 ----------

        /// <summary>
        /// 解析相对路径为绝对路径（项目 PrintLayout 目录）。
        /// </summary>
        private static string ToAbsoluteMediaPath(string printLayoutRoot, string relativeOrUrl)
        {
            // data: and file: values give null. An existing rooted path is returned as given,
            // without normalizing. A relative "Image/..." path is resolved under the PrintLayout
            // root and returned only if the file exists.
            if (string.IsNullOrEmpty(relativeOrUrl)) return null;

            if (relativeOrUrl.StartsWith("data:", StringComparison.OrdinalIgnoreCase)) return null;
            if (relativeOrUrl.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) return null;

            if (Path.IsPathRooted(relativeOrUrl) && File.Exists(relativeOrUrl))
                return relativeOrUrl;

            if (!IsRelativeImagePath(relativeOrUrl)) return null;

            string abs = Path.Combine(printLayoutRoot,
                relativeOrUrl.Replace('/', Path.DirectorySeparatorChar));
            if (File.Exists(abs)) return Path.GetFullPath(abs);

            return null;
        }

        // ---------- 工具 ----------

        private static bool IsRelativeImagePath(string path)
        {
            // A prefix test after turning backslashes into slashes: "Image\bake\x.png" and
            // "image/x.png" both pass, while "./Image/x.png" does not.
            if (string.IsNullOrEmpty(path)) return false;
            var norm = path.Replace('\\', '/');
            return norm.StartsWith("Image/", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsDataUrl(string s)
        {
            // Only the "data:" prefix is checked, ignoring case; the payload is checked later by
            // WriteDataUrl.
            return !string.IsNullOrEmpty(s)
                   && s.StartsWith("data:", StringComparison.OrdinalIgnoreCase);
        }

        private static string TryLocalPath(string pathOrUri)
        {
            if (string.IsNullOrEmpty(pathOrUri)) return null;
            if (pathOrUri.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                try { return new Uri(pathOrUri).LocalPath; } catch { return null; }
            }
            if (Path.IsPathRooted(pathOrUri)) return pathOrUri;
            return null;
        }

        /// <summary>
        /// 解析页面相对路径（GlobePicture/... 或 LayoutMedia/...）为绝对路径。
        /// </summary>
        private static string TryResolvePageRelativeMedia(string pathOrUri)
        {
            // Drops the query, fragment and leading slashes, then accepts only GlobePicture/ or
            // LayoutMedia/ paths. Example: "/LayoutMedia/Image/a.png?t=9" gives
            // {resources}\打印出图\LayoutMedia\Image\a.png, but only if that file exists.
            if (string.IsNullOrEmpty(pathOrUri)) return null;
            if (pathOrUri.StartsWith("data:", StringComparison.OrdinalIgnoreCase)) return null;
            if (pathOrUri.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) return null;
            if (Path.IsPathRooted(pathOrUri)) return null;

            string rel = pathOrUri.Trim().Replace('\\', '/');
            int q = rel.IndexOf('?');
            if (q >= 0) rel = rel.Substring(0, q);
            int h = rel.IndexOf('#');
            if (h >= 0) rel = rel.Substring(0, h);
            rel = rel.TrimStart('/');

            if (!rel.StartsWith("GlobePicture/", StringComparison.OrdinalIgnoreCase)
                && !rel.StartsWith("LayoutMedia/", StringComparison.OrdinalIgnoreCase))
                return null;

            string res = ConfigPath.CurrentResourcesDirPath;
            if (string.IsNullOrEmpty(res)) return null;
            string abs = Path.Combine(res, "打印出图", rel.Replace('/', Path.DirectorySeparatorChar));
            if (File.Exists(abs)) return Path.GetFullPath(abs);
            return null;
        }

        private static bool IsPageLayoutMediaUrl(string pathOrUri)
        {
            // Same normalization as the page-path resolver but without the fragment step or any
            // file check, so a LayoutMedia URL is recognized even when its file is gone.
            if (string.IsNullOrEmpty(pathOrUri)) return false;
            string rel = pathOrUri.Trim().Replace('\\', '/');
            int q = rel.IndexOf('?');
            if (q >= 0) rel = rel.Substring(0, q);
            rel = rel.TrimStart('/');
            return rel.StartsWith("LayoutMedia/", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 将任意绝对路径复制到页面 LayoutMedia 并返回 LayoutMedia/...?t= 相对 URL（ResolveMediaUrls 展示用）。
        /// </summary>
        private static string StageAbsoluteToPageMedia(string absolutePath, string relativeImagePath)
        {
            // The staged path mirrors the relative image path under LayoutMedia. A source with no
            // usable relative path falls back to "Image/" plus its file name, for example
            // "Image/bake/m_ab.png" is staged as "LayoutMedia/Image/bake/m_ab.png?t=<ticks>".
            string res = ConfigPath.CurrentResourcesDirPath;
            if (string.IsNullOrEmpty(res) || string.IsNullOrEmpty(absolutePath) || !File.Exists(absolutePath))
                return null;

            string sub = relativeImagePath;
            if (string.IsNullOrEmpty(sub) || !IsRelativeImagePath(sub))
                sub = "Image/" + Path.GetFileName(absolutePath);
            sub = sub.Replace('\\', '/').TrimStart('/');

            string mediaRel = PageMediaFolderName + "/" + sub;
            string dest = Path.Combine(res, "打印出图", mediaRel.Replace('/', Path.DirectorySeparatorChar));
            string dir = Path.GetDirectoryName(dest);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            try
            {
                var srcInfo = new FileInfo(absolutePath);
                if (File.Exists(dest))
                {
                    var dstInfo = new FileInfo(dest);
                    // The copy is skipped when the staged file has the same length and is not
                    // older than the source; its existing timestamp is reused, so the URL stays
                    // the same.
                    if (srcInfo.Length == dstInfo.Length && srcInfo.LastWriteTimeUtc <= dstInfo.LastWriteTimeUtc)
                    {
                        long ticks = dstInfo.LastWriteTimeUtc.Ticks;
                        return mediaRel.Replace('\\', '/') + "?t=" + ticks;
                    }
                }
                // Copying overwrites the staged file, and any failure here is logged and gives
                // null, which leaves the caller's src or bakeDataUrl unchanged.
                File.Copy(absolutePath, dest, true);
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Warn(
                    "暂存 PrintLayout 展示媒体失败: " + ex.Message);
                return null;
            }

            // The ?t= value is the staged file's last-write ticks and changes when the file
            // changes, which makes a repeated URL point at fresh content; if reading it fails, the
            // current time is used instead.
            long t = DateTime.UtcNow.Ticks;
            try
            {
                var fi = new FileInfo(dest);
                t = fi.LastWriteTimeUtc.Ticks;
            }
            catch { }

            return mediaRel.Replace('\\', '/') + "?t=" + t;
        }

        /// <summary>
        /// 将媒体相对路径解析为前端展示用 URL（含暂存复制）。
        /// 项目 Image 路径经 LayoutMedia 提供。
        /// </summary>
        public static string ToDisplayMediaUrl(string workPath, string relativeImagePath)
        {
            // Returns null when the relative path cannot be found on disk, and callers then keep
            // the old value.
            string printLayoutRoot = GetPrintLayoutRoot(workPath);
            string abs = ToAbsoluteMediaPath(printLayoutRoot, relativeImagePath);
            if (abs == null) return null;
            return StageAbsoluteToPageMedia(abs, relativeImagePath);
        }

        private static bool IsUnderPrintLayoutImage(string printLayoutRoot, string absolutePath)
        {
            // Any exception while building or comparing the paths, such as invalid characters,
            // counts as "not inside Image".
            try
            {
                string imageDir = Path.Combine(printLayoutRoot, ImageFolderName);
                return PathIsUnderDir(absolutePath, imageDir);
            }
            catch { return false; }
        }

        private static bool PathIsUnderDir(string absolutePath, string directory)
        {
            // A trailing separator is added before the prefix test, so "C:\a\Image2\x.png" is not
            // counted as being under "C:\a\Image".
            string full = Path.GetFullPath(directory);
            if (!full.EndsWith(Path.DirectorySeparatorChar.ToString())
                && !full.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                full += Path.DirectorySeparatorChar;
            string af = Path.GetFullPath(absolutePath);
            return af.StartsWith(full, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>绝对路径 → 相对路径（仅当位于 printLayoutRoot 下）</summary>
        private static string ToRelativeImagePath(string printLayoutRoot, string absolutePath)
        {
            // Example: with root "D:\maps\city\PrintLayout", the file
            // "D:\maps\city\PrintLayout\Image\a.png" gives "Image/a.png"; a file outside the root
            // gives null. Exceptions are not caught here.
            if (!PathIsUnderDir(absolutePath, printLayoutRoot)) return null;
            string root = Path.GetFullPath(printLayoutRoot);
            string full = Path.GetFullPath(absolutePath);
            string rel = full.Substring(root.Length)
                .TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return rel.Replace('\\', '/');
        }

        private static string WriteDataUrl(string dataUrl, string directory,
            string itemId, bool isBake)
        {
            // Splits at the first comma and decodes the rest as base64 whatever the header says.
            // The file is named "{safeId}_{8 hex of a new GUID}.{ext}", and the bake prefix comes
            // from isBake.
            int comma = dataUrl.IndexOf(',');
            if (comma < 0) return null;
            string header = dataUrl.Substring(0, comma);
            string b64 = dataUrl.Substring(comma + 1);
            byte[] bytes = Convert.FromBase64String(b64);
            string ext = GuessExt(header, isBake);
            string safeId = SanitizeFilePart(itemId);
            string uuid = Guid.NewGuid().ToString("N").Substring(0, 8);
            string fileName = safeId + "_" + uuid + "." + ext;
            string absPath = Path.Combine(directory, fileName);
            File.WriteAllBytes(absPath, bytes);
            if (isBake)
                return "Image/bake/" + fileName;
            return "Image/" + fileName;
        }

        private static string CopyExternalFile(string srcPath, string directory, string itemId)
        {
            // Keeps the source extension as written, and overwrite is allowed, with the GUID
            // fragment keeping names apart.
            string ext = Path.GetExtension(srcPath);
            if (string.IsNullOrEmpty(ext)) ext = ".bin";
            else ext = ext.TrimStart('.');
            string safeId = SanitizeFilePart(itemId);
            string uuid = Guid.NewGuid().ToString("N").Substring(0, 8);
            string fileName = safeId + "_" + uuid + "." + ext;
            string destAbs = Path.Combine(directory, fileName);
            File.Copy(srcPath, destAbs, true);
            // The returned prefix depends on the target folder's last segment, so the bake folder
            // gives "Image/bake/" and any other folder gives "Image/".
            string folder = Path.GetFileName(directory);
            if (string.Equals(folder, BakeSubFolderName, StringComparison.OrdinalIgnoreCase))
                return "Image/bake/" + fileName;
            return "Image/" + fileName;
        }

        private static string GuessExt(string dataUrlHeader, bool isBake)
        {
            // Matches by substring in the header, checking jpeg/jpg, webp, gif and png in that
            // order. An unknown type gives "png" for bake files and "bin" otherwise, for example
            // "data:image/svg+xml;base64" on an image item gives "bin".
            string h = dataUrlHeader.ToLowerInvariant();
            if (h.Contains("image/jpeg") || h.Contains("image/jpg")) return "jpg";
            if (h.Contains("image/webp")) return "webp";
            if (h.Contains("image/gif")) return "gif";
            if (h.Contains("image/png") || isBake) return "png";
            return isBake ? "png" : "bin";
        }

        private static string SanitizeFilePart(string id)
        {
            // Each character that is invalid in a file name becomes '_', and the result is cut to
            // 40 characters; on Windows "a/b:c" becomes "a_b_c", and an empty id becomes "item".
            if (string.IsNullOrEmpty(id)) return "item";
            char[] invalid = Path.GetInvalidFileNameChars();
            var sb = new StringBuilder(id.Length);
            for (int i = 0; i < id.Length; i++)
            {
                char c = id[i];
                bool inv = false;
                for (int j = 0; j < invalid.Length; j++)
                {
                    if (c == invalid[j]) { inv = true; break; }
                }
                sb.Append(inv ? '_' : c);
            }
            string s = sb.ToString();
            if (s.Length > 40) s = s.Substring(0, 40);
            return s;
        }

        /// <summary>
        /// Copies files first and then recurses into each subfolder, creating folders as needed;
        /// I/O exceptions reach the caller.
        /// </summary>
        private static void CopyDirectory(string sourceDir, string destDir)
        {
            if (!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
            string[] files = Directory.GetFiles(sourceDir);
            for (int i = 0; i < files.Length; i++)
            {
                string name = Path.GetFileName(files[i]);
                File.Copy(files[i], Path.Combine(destDir, name), true);
            }
            string[] dirs = Directory.GetDirectories(sourceDir);
            for (int i = 0; i < dirs.Length; i++)
            {
                string name = Path.GetFileName(dirs[i]);
                CopyDirectory(dirs[i], Path.Combine(destDir, name));
            }
        }
    }
}
