/*
 * Stores pictures as base64 text in a SQLite icon library and resolves image references either
 * from disk or from that library. ICON is the table row, ICONSearch builds filter clauses for
 * queries, and ICONHelper holds one shared SQLiteHelper that its static constructor opens only
 * when the library file exists. Every library query below is guarded by a null check on that
 * helper and falls back to null, false or an empty list. A reference is tried first as a path
 * resolved against ConfigPath.CurrentPath, then as a "module:name.ext" key whose extension-less
 * name is queried and whose module is matched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GarneVex.CommonTools;
using GarneVex.CommonTools.DataBase;
using GarneVex.CommonTools.DataBase.Sqlite;
using GarneVex.CommonTools.DecEncry;
using GarneVex.Core;

namespace GarneVex.Controls.Entity.ImageIcon
{
    /// <summary>
    /// A row of the icon library. Id is the key column and Image holds the picture as base64 text;
    /// ImageName is stored without its extension and ImageFormat with the leading dot (see
    /// InsertImageFromFile).
    /// </summary>
    public class ICON : BaseEntity
    {
        public ICON()
        { }

        #region Model
        private string _id;
        /// <summary>
        /// ID('')
        /// </summary>
        [Key]
        [ColumnPro("")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _image;
        /// <summary>
        /// 图片('')
        /// </summary>
        [ColumnPro("")]
        public string Image
        {
            get { return _image; }
            set { _image = value; }
        }
        /// <summary>
        /// 图标名称('')
        /// </summary>
        [ColumnPro("")]
        public string ImageName {
            get; set;
        }
        /// <summary>
        /// 图片格式('')
        /// </summary>
        [ColumnPro("")]
        public string ImageFormat
        {
            get; set;
        }
        /// <summary>
        /// 所属模块('')
        /// </summary>
        [ColumnPro("")]
        public string ImageModule
        {
            get; set;
        }
        #endregion Model

        /// <summary>
        /// Calls ImgHelper.Base64ToImage on every access. This class caches no decoded result.
        /// </summary>
        public Image Img
        {
            get
            {
                Image bitmap = ImgHelper.Base64ToImage(Image);
                return bitmap;
            }
        }
    }

    /// <summary>
    /// A query filter for ICON rows. Each property carries a Search clause whose {0} receives the
    /// stored value, and values are escaped as they are set.
    /// </summary>
    public class ICONSearch : BaseSearch
    {
        private string _imageName;

        private string _imageModule;

        [Search(" and ImageName = '{0}'")]
        public string ImageName
        {
            get { return _imageName; }
            set { _imageName = EscapeLiteral(value); }
        }

        [Search(" and ImageModule = '{0}'")]
        public string ImageModule
        {
            get { return _imageModule; }
            set { _imageModule = EscapeLiteral(value); }
        }

        /// <summary>
        /// Null stays null. Otherwise every single quote is doubled, the SQL way of writing a quote
        /// inside a literal, so a'b becomes a''b.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }
    }

    public class ICONHelper
    {
        //图标库Sqlite对象
        static SQLiteHelper _sqliteHelper;

        private static string ICondbPath
        {
            get => ConfigPath.ICONDBPath;
        }


        /// <summary>
        /// Runs once, before first use of ICONHelper. If the library file is missing, _sqliteHelper
        /// stays null for the rest of the process, even if the file appears later.
        /// Register&lt;ICON&gt; is called before any query can run.
        /// </summary>
        static ICONHelper()
        {
            _sqliteHelper = null;
            if (File.Exists(ICondbPath))
            {
                _sqliteHelper = new SQLiteHelper(ICondbPath);
                _sqliteHelper.Register<ICON>();
            }
        }

        /// <summary>
        /// 通过图标参数查找图片对象
        /// </summary>
        /// <param name="imageParam"></param>
        /// <returns></returns>
        public static Image FindImage(string imageParam)
        {

            // Returns null for a null parameter, for a key with no matching row, and when the
            // matching row has empty base64. For example, "NodeImage:folder.png" splits into
            // module "NodeImage" and file "folder.png". The query asks for ImageName "folder", and
            // the first returned row whose ImageModule is exactly "NodeImage" is decoded.
            if (imageParam != null)
            {
                //通过图片文件路径读取图片
                var fullPath = PathWrap.GetFullPathName(ConfigPath.CurrentPath, imageParam);
                // Only a rooted path that exists on disk is read from a file. Anything else,
                // including a drive path such as C:\x.png that does not exist, falls through to
                // the key lookup because it contains a colon.
                if (Path.IsPathRooted(fullPath) && File.Exists(fullPath))
                {
                    // GetBitmap receives the base directory and the original parameter, not
                    // fullPath.
                    return ImgHelper.GetBitmap(ConfigPath.CurrentPath, imageParam);
                }
                //通过图标路径读取图片
                if (imageParam.Contains(":") && _sqliteHelper != null)
                {
                    // The split is on every colon, but only the first two parts are used, so
                    // "a:b:c" means module "a" and name "b".
                    var param = imageParam.Split(':');
                    if (param.Length > 1)
                    {
                        // The extension is dropped because rows store ImageName without it, so
                        // "icon.png" and "icon.bmp" both query "icon".
                        var p = Path.GetFileNameWithoutExtension(param[1]);
                        var list = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageName = p });
                        if (list.Count > 0)
                        {
                            // The module is compared in memory, exactly and case-sensitively. When
                            // several rows match, the first one returned wins.
                            var imgBase64 = list.Where(o => o.ImageModule == param[0]).FirstOrDefault()?.Image;
                            if (!string.IsNullOrEmpty(imgBase64))
                            {
                                return ImgHelper.Base64ToImage(imgBase64);
                            }
                        }
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Uses the same lookup order as FindImage, but reads a disk file through
        /// DecEncryHelp.DecImage on fullPath. UpdateSystemIcon and UpdateGlobaImage write such
        /// files through DecEncryHelp.EnImage. Library rows are decoded as plain base64, as in
        /// FindImage.
        /// </summary>
        public static Image FindImageDec(string imageParam)
        {
            if (imageParam != null)
            {
                //通过图片文件路径读取图片
                var fullPath = PathWrap.GetFullPathName(ConfigPath.CurrentPath, imageParam);
                if (Path.IsPathRooted(fullPath) && File.Exists(fullPath))
                {
                    return DecEncryHelp.DecImage(fullPath);
                }
                //通过图标路径读取图片
                if (imageParam.Contains(":") && _sqliteHelper != null)
                {
                    var param = imageParam.Split(':');
                    if (param.Length > 1)
                    {
                        var list = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageName = Path.GetFileNameWithoutExtension(param[1]) });
                        if (list.Count > 0)
                        {
                            var imgBase64 = list.Where(o => o.ImageModule == param[0]).FirstOrDefault()?.Image;
                            if (!string.IsNullOrEmpty(imgBase64))
                            {
                                return ImgHelper.Base64ToImage(imgBase64);
                            }
                        }
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Like FindImageDec, except that a disk file is read as an icon through
        /// DecEncryHelp.DecIcon and returned as a bitmap via ToBitmap. Library rows still decode as
        /// base64 images.
        /// </summary>
        public static Image FindIconDec(string imageParam)
        {
            if (imageParam != null)
            {
                //通过图片文件路径读取图片
                var fullPath = PathWrap.GetFullPathName(ConfigPath.CurrentPath, imageParam);
                if (Path.IsPathRooted(fullPath) && File.Exists(fullPath))
                {
                    var icon = DecEncryHelp.DecIcon(fullPath);
                    return icon.ToBitmap();
                }
                //通过图标路径读取图片
                if (imageParam.Contains(":") && _sqliteHelper != null)
                {
                    var param = imageParam.Split(':');
                    if (param.Length > 1)
                    {
                        var list = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageName = Path.GetFileNameWithoutExtension(param[1]) });
                        if (list.Count > 0)
                        {
                            var imgBase64 = list.Where(o => o.ImageModule == param[0]).FirstOrDefault()?.Image;
                            if (!string.IsNullOrEmpty(imgBase64))
                            {
                                return ImgHelper.Base64ToImage(imgBase64);
                            }
                        }
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// 获取某个模块的图标
        /// </summary>
        /// <param name="modName"></param>
        /// <returns></returns>
        public static List<ICON> FindByModule(string modName)
        {
            // When there is no library this returns a new empty list; otherwise it returns every
            // row whose ImageModule matches modName in the SQL filter.
            if (_sqliteHelper == null) return new List<ICON>();
            var list = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageModule = modName });
            return list;
        }

        /// <summary>
        /// 获取所有图库模块名称（去重，升序）
        /// </summary>
        public static List<string> ListImageModules()
        {
            var modules = new List<string>();
            if (_sqliteHelper == null) return modules;

            // An empty ICONSearch sets no filter, so every row is loaded, and duplicates are
            // removed in memory.
            var list = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch());
            if (list == null || list.Count == 0) return modules;

            foreach (var icon in list)
            {
                // Null rows and rows with an empty module name are skipped, so they never appear
                // in the result.
                if (icon == null || string.IsNullOrEmpty(icon.ImageModule)) continue;
                if (!modules.Contains(icon.ImageModule)) modules.Add(icon.ImageModule);
            }

            // The ordinal sort compares by character code and is case-sensitive, so "B" comes
            // before "a".
            modules.Sort(StringComparer.Ordinal);
            return modules;
        }

        /// <summary>
        /// 图库中是否存在指定模块+图片名称的图片
        /// </summary>
        /// <param name="module">模块名</param>
        /// <param name="imageName">图片名，可同时传入已去扩展名的名称</param>
        public static bool HasImage(string module, string imageName)
        {
            // Unlike the Find methods, this puts both the module and the name into the SQL filter
            // instead of matching the module in memory.
            if (_sqliteHelper == null || string.IsNullOrEmpty(module) || string.IsNullOrEmpty(imageName)) return false;
            var name = Path.GetFileNameWithoutExtension(imageName);
            // A name that is only an extension, such as ".png", strips down to empty and returns
            // false.
            if (string.IsNullOrEmpty(name)) return false;
            var list = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch { ImageName = name, ImageModule = module });
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// 将磁盘中的图片写入图库（Icon.db）。相同模块中禁止同名图片。
        /// </summary>
        /// <param name="module">目标模块名</param>
        /// <param name="filePath">图片完整路径</param>
        /// <param name="imageFileName">含扩展名的图片文件名（用于计算图标名称）</param>
        /// <param name="imageKey">成功时返回统一名称，形如 module:xxx.png</param>
        /// <param name="error">失败时返回的错误信息</param>
        public static bool InsertImageFromFile(string module, string filePath, string imageFileName, out string imageKey, out string error)
        {
            // The out values are set first, so every return path leaves them defined. On success
            // error stays null, and on failure imageKey stays null.
            imageKey = null;
            error = null;

            if (_sqliteHelper == null) { error = "未找到图标库 Icon.db，无法写入。"; return false; }
            if (string.IsNullOrEmpty(module)) { error = "请先选择图标模块。"; return false; }
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) { error = "图片文件不存在。"; return false; }
            if (string.IsNullOrEmpty(imageFileName)) { error = "图片名称无效。"; return false; }

            // The extension comes from imageFileName and falls back to the file on disk. For
            // example, "logo" with filePath "D:\img\logo.png" gives name "logo" and ext ".png".
            var imageName = Path.GetFileNameWithoutExtension(imageFileName);     // 不带扩展名
            var ext = Path.GetExtension(imageFileName);                          // 带点的后缀
            if (string.IsNullOrEmpty(ext)) ext = Path.GetExtension(filePath);
            if (string.IsNullOrEmpty(imageName)) { error = "图片名称无效。"; return false; }
            // A second image with the same name in the same module is rejected before the file is
            // read.
            if (HasImage(module, imageName)) { error = "同模块下已存在同名图片。"; return false; }

            try
            {
                string base64;
                // using disposes the loaded image after encoding, which releases the lock that
                // Image.FromFile holds on the file.
                using (var bmp = Image.FromFile(filePath))
                {
                    base64 = ImgHelper.ImageToBase64(bmp);
                }
                if (string.IsNullOrEmpty(base64)) { error = "图片转换失败。"; return false; }

                var fullImageName = imageName + (ext ?? string.Empty);
                // Gets a fresh Guid key. ImageName is stored without the extension and ImageFormat
                // keeps the leading dot.
                var icon = new ICON
                {
                    Id = Guid.NewGuid().ToString(),
                    ImageName = imageName,
                    ImageFormat = ext ?? string.Empty,
                    ImageModule = module,
                    Image = base64
                };
                _sqliteHelper.Insert(icon);

                // The key uses the module:name.ext form that FindImage splits. For example,
                // "NodeImage" and "logo.png" give "NodeImage:logo.png".
                imageKey = module + ":" + fullImageName;
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 更新系统图标（加密）
        /// </summary>
        /// <param name="imageParam"></param>
        /// <param name="icon"></param>
        public static void UpdateSystemIcon(string imageParam, Image icon)
        {
            // An existing disk file is replaced with the encrypted image text. Otherwise a
            // module:name key updates the matching library row, and nothing is written when no row
            // matches, whereas UpdateGlobaImage inserts one.
            if (imageParam != null)
            {
                var fullPath = PathWrap.GetFullPathName(ConfigPath.CurrentPath, imageParam);
                if (Path.IsPathRooted(fullPath) && File.Exists(fullPath))
                {
                    var str = DecEncryHelp.EnImage(icon);
                    // The old file is deleted first, then the encrypted string is written to the
                    // same path.
                    File.Delete(fullPath);
                    FileHelper.WriteStrToFile(fullPath, str);
                }
                else if (imageParam.Contains(":") && _sqliteHelper != null)
                {
                    var param = imageParam.Split(':');
                    if (param.Length > 1)
                    {
                        var list = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageName = Path.GetFileNameWithoutExtension(param[1]) });
                        if (list.Count > 0)
                        {
                            var ic = list.Where(o => o.ImageModule == param[0]).FirstOrDefault();
                            if (ic != null)
                            {
                                // Only Image is replaced; the row keeps its Id, name, format and
                                // module.
                                var imgBase64 = ImgHelper.ImageToBase64(icon);
                                ic.Image = imgBase64;
                                _sqliteHelper.Update(ic);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 修改图标文件夹中的图片（旧的api）
        /// </summary>
        /// <param name="imageParam"></param>
        /// <param name="icon"></param>
        public static void UpdateGlobaImage(string imageParam, Image icon)
        {
            // Uses the same file branch as UpdateSystemIcon. For a key, it updates the first row
            // of that module with that name, or inserts a new row with a fresh Guid when none
            // exists.
            if (imageParam != null)
            {
                var fullPath = PathWrap.GetFullPathName(ConfigPath.CurrentPath, imageParam);
                if (Path.IsPathRooted(fullPath) && File.Exists(fullPath))
                {
                    var s = DecEncryHelp.EnImage(icon);
                    File.Delete(fullPath);
                    FileHelper.WriteStrToFile(fullPath, s);
                }
                else if (imageParam.Contains(":") && _sqliteHelper != null)
                {
                    var param = imageParam.Split(':');
                    if (param.Length > 1)
                    {
                        // Encoded once before the query so both the update and the insert branch
                        // use it.
                        var imgBase64 = ImgHelper.ImageToBase64(icon);
                        var icoName = Path.GetFileNameWithoutExtension(param[1]);
                        var list = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageName = icoName });

                        if (list.Any(o => o.ImageModule == param[0]))
                        {
                            var ic = list.Where(o => o.ImageModule == param[0]).FirstOrDefault();
                            if (ic != null)
                            {
                                ic.Image = imgBase64;
                                _sqliteHelper.Update(ic);
                            }
                        }
                        else
                        {
                            var ic = new ICON();
                            ic.Id = Guid.NewGuid().ToString();
                            ic.ImageName = icoName;
                            // Keeps the dot from the key's extension, so "NodeImage:x.png" stores
                            // ".png", the same form InsertImageFromFile writes.
                            ic.ImageFormat = Path.GetExtension(param[1]);
                            ic.ImageModule = param[0];
                            ic.Image = imgBase64;//图片base64编码
                            _sqliteHelper.Insert(ic);
                        }
                    }
                }
            }
        }
    }
}
