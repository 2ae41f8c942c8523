/*
 * Resolves image references either to files on disk or to base64 rows in an SQLite icon database,
 * and writes updated images back the same two ways. A reference is first resolved against
 * ConfigPath.CurrentPath, and if that gives an existing rooted file, the file is used. Otherwise a
 * reference containing a colon is read as module:name: the extension is dropped from the name,
 * rows with that ImageName are queried, and the first row whose ImageModule matches is taken. The
 * database helper is opened once, in the static constructor, and only if the database file exists
 * at that moment. Without it every database branch is skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarneVex.CommonTools;
using GarneVex.CommonTools.DataBase.Sqlite;
using GarneVex.CommonTools.DecEncry;
using DalnoLin.Core;

namespace DalnoLin.Controls.Entity.ImageIcon
{
    /// <summary>
    /// 图标辅助操作类
    /// </summary>
    public class ICONHelper
    {
        /// <summary>
        /// Stays null for the life of the process when the database file is missing at type
        /// initialization. Every method checks it before querying.
        /// </summary>
        private static SQLiteHelper _sqliteHelper;

        /// <summary>
        /// 模块数据库当地位置
        /// </summary>
        private static string ICondbPath { get => ConfigPath.ICONDBPath; }

        /// <summary>
        /// 转义查询条件中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes because ICONSearch values are formatted into the query text
            // through their SearchAttribute patterns. For example, a'b becomes a''b. A null value
            // stays null.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// A static constructor runs once, before the class is first used, so an icon database file
        /// created later is not picked up while the process keeps running.
        /// </summary>
        static ICONHelper()
        {
            _sqliteHelper = null;
            if (File.Exists(ICondbPath))
            {
                _sqliteHelper = new SQLiteHelper(Controls.Entity.ImageIcon.ICONHelper.ICondbPath);
                _sqliteHelper.Register<ICON>();
            }
        }

        /// <summary>
        /// 查找图片对象
        /// </summary>
        /// <param name="imageParam"></param>
        /// <returns></returns>
        public static System.Drawing.Image FindImage(string imageParam)
        {
            if (imageParam != null)
            {
                // The file check must come first. An absolute path such as C:\img\a.png also
                // contains a colon, and it would otherwise be split as a module reference.
                var filename = PathWrap.GetFullPathName(ConfigPath.CurrentPath,imageParam);
                if (Path.IsPathRooted(filename) && File.Exists(filename))
                {
                    return ImgHelper.GetBitmap(ConfigPath.CurrentPath,imageParam);
                }
                else if (imageParam.Contains(":") && _sqliteHelper != null)
                {
                    // Example: Map:flag.png splits into module Map and file flag.png, which is
                    // looked up by the name flag. Parts after a second colon are ignored, so a:b:c
                    // looks up the name b in module a.
                    var param = imageParam.Split(':');
                    if (param.Length > 1)
                    {
                        // The name is matched in the query and the module in memory. When several
                        // rows share the name, the first row whose module equals the part before
                        // the colon wins, and that comparison is case-sensitive.
                        var searchRes = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageName = EscapeLiteral(Path.GetFileNameWithoutExtension(param[1])) });
                        //筛选模块
                        if (searchRes.Count > 0)
                        {
                            var findRes = searchRes.Where(o=>o.ImageModule==param[0]).FirstOrDefault()?.Image;
                            // A matching row with an empty Image counts as not found and falls
                            // through to null.
                            if (!string.IsNullOrEmpty(findRes))
                            {
                                return ImgHelper.Base64ToImage(findRes);
                            }
                        }
                    }
                }
            }
            // Reached for a null reference, a missing file whose reference has no colon, an absent
            // database, or no row matching both name and module.
            return null;
        }
        /// <summary>
        /// 查找图片对象加密
        /// </summary>
        /// <param name="imageParam"></param>
        /// <returns></returns>
        public static System.Drawing.Image FindImageDec(string imageParam)
        {
            if (imageParam != null)
            {
                var filename = PathWrap.GetFullPathName(ConfigPath.CurrentPath,imageParam);
                if (Path.IsPathRooted(filename) && File.Exists(filename))
                {
                    // Unlike FindImage, the file is read through DecEncryHelp.DecImage. Database
                    // rows below are still decoded as plain base64, with no DecEncryHelp step.
                    return DecEncryHelp.DecImage(filename);
                }
                else if (imageParam.Contains(":") && _sqliteHelper != null)
                {
                    var param = imageParam.Split(':');
                    if (param.Length > 1)
                    {
                        var searchRes = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageName = EscapeLiteral(Path.GetFileNameWithoutExtension(param[1])) });
                        //筛选模块
                        if (searchRes.Count > 0)
                        {
                            var findRes = searchRes.Where(o => o.ImageModule == param[0]).FirstOrDefault()?.Image;
                            if (!string.IsNullOrEmpty(findRes))
                            {
                                return ImgHelper.Base64ToImage(findRes);
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 查找图片（Icon）对象加密
        /// </summary>
        /// <param name="imageParam"></param>
        /// <returns></returns>
        public static System.Drawing.Image FindIconDec(string imageParam)
        {
            if (imageParam != null)
            {
                var filename = PathWrap.GetFullPathName(ConfigPath.CurrentPath,imageParam);
                if (Path.IsPathRooted(filename) && File.Exists(filename))
                {
                    // The file is decoded as an icon and converted to a bitmap, so callers get the
                    // same Image type as the other finders return.
                    var icon = DecEncryHelp.DecIcon(filename);
                    return icon.ToBitmap();
                }
                else if (imageParam.Contains(":") && _sqliteHelper != null)
                {
                    var param = imageParam.Split(':');
                    if (param.Length > 1)
                    {
                        var searchRes = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageName = EscapeLiteral(Path.GetFileNameWithoutExtension(param[1])) });
                        //筛选模块
                        if (searchRes.Count > 0)
                        {
                            var findRes = searchRes.Where(o => o.ImageModule == param[0]).FirstOrDefault()?.Image;
                            if (!string.IsNullOrEmpty(findRes))
                            {
                                return ImgHelper.Base64ToImage(findRes);
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据模块查找图标
        /// </summary>
        /// <param name="modName"></param>
        /// <returns></returns>
        public static List<ICON> FindByModule(string modName)
        {
            // Without a database an empty list is returned instead of null.
            if (_sqliteHelper == null)
                return new List<ICON>();
            // Only ImageModule is set on the search, so the query filters by module alone.
            var searchRes = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageModule = EscapeLiteral(modName) });
            return searchRes;
        }

        /// <summary>
        /// 更新系统图标(文件、数据库)
        /// </summary>
        /// <param name="imageParam"></param>
        /// <param name="icon"></param>
        public static void UpdateSystemIcon(string imageParam, System.Drawing.Image icon)
        {
            if (imageParam != null)
            {
                var filename = PathWrap.GetFullPathName(ConfigPath.CurrentPath,imageParam);
                if (Path.IsPathRooted(filename) && File.Exists(filename))
                {
                    // The encoded string is built before the delete, so a failure inside EnImage
                    // leaves the original file in place.
                    string str = DecEncryHelp.EnImage(icon);
                    File.Delete(filename);
                    FileHelper.WriteStrToFile(filename, str);
                }
                else if (imageParam.Contains(":") && _sqliteHelper != null)
                {
                    var param = imageParam.Split(':');
                    if (param.Length > 1)
                    {
                        // Unlike UpdateGlobaImage, a name or module with no matching row changes
                        // nothing, and no row is inserted.
                        var searchRes = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageName = EscapeLiteral(Path.GetFileNameWithoutExtension(param[1])) });
                        if (searchRes.Count > 0)
                        {
                            var findRes = searchRes.Where(o => o.ImageModule == param[0]).FirstOrDefault();
                            if (findRes != null)
                            {
                                //base64编码的图标
                                string imgbase64 = ImgHelper.ImageToBase64(icon);
                                // Only Image is replaced. The found row keeps its Id, name, format
                                // and module.
                                findRes.Image = imgbase64;
                                _sqliteHelper.Update(findRes);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 更新地图图片(数据库)
        /// </summary>
        /// <param name="imageParam"></param>
        /// <param name="icon"></param>
        public static void UpdateGlobaImage(string imageParam, System.Drawing.Image icon)
        {
            if (imageParam != null)
            {
                var filename = PathWrap.GetFullPathName(ConfigPath.CurrentPath,imageParam);
                if (Path.IsPathRooted(filename) && File.Exists(filename))
                {
                    string str = DecEncryHelp.EnImage(icon);
                    File.Delete(filename);
                    FileHelper.WriteStrToFile(filename, str);
                }
                else if (imageParam.Contains(":") && _sqliteHelper != null)
                {
                    var param = imageParam.Split(':');
                    if (param.Length > 1)
                    {
                        //base64编码的图标
                        string imgbase64 = ImgHelper.ImageToBase64(icon);
                        var keyName = Path.GetFileNameWithoutExtension(param[1]);
                        var searchRes = _sqliteHelper.QueryList<ICON, ICONSearch>(new ICONSearch() { ImageName = EscapeLiteral(keyName) });
                        // When the name matches rows but none in this module, a new row is inserted.
                        if (searchRes.Any(o => o.ImageModule == param[0]))
                        {
                            var findRes = searchRes.Where(o => o.ImageModule == param[0]).FirstOrDefault();
                            if (findRes != null)
                            {
                                findRes.Image = imgbase64;
                                _sqliteHelper.Update(findRes);
                            }
                        }
                        else
                        {
                            // A new row is inserted only when no row of that name exists in this
                            // module.
                            ICON newIcon = new ICON();
                            // The new row gets a fresh GUID as its Id and stores the extension
                            // separately. For example, Map:flag.png is stored with name flag,
                            // format .png and module Map.
                            newIcon.Id = Guid.NewGuid().ToString();
                            newIcon.ImageName = keyName;
                            newIcon.ImageFormat = Path.GetExtension(param[1]);
                            newIcon.ImageModule = param[0];
                            newIcon.Image = imgbase64;
                            _sqliteHelper.Insert(newIcon);
                        }
                    }
                }
            }
        }
    }
}
