/*
 * Reads a spatial reference file in which each line is an integer ID and a WKT string separated by
 * one semicolon, and turns each line into a WKTstring with the PROJCS or GEOGCS name, the datum
 * and a few parameters picked out by comma position. The parameterless entry points look for the
 * file under the startup folder, fall back to a second location, and pass the path to the matching
 * overload that takes a file name. GetSRIDs(string) lazily yields every parsable line,
 * GetCGCSSRIDs(string) lazily yields only IDs inside its ranges, and GetSRIDsEx(string) eagerly
 * builds a list using ranges of its own. The ID lookups scan GetSRIDs from the start on every
 * call.
 */
using System.Collections.Generic;
using System.IO;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.DataProcessingBuilder
{
    public static class SRIDReader
    {
        const string filename = "packages\\GarneVexDll\\DataBuilder\\SRID.csv";
        const string bakFileName = "\\Resource\\GDAL_DATA\\SRID.csv";
        public static IEnumerable<WKTstring> GetSRIDs()
        {
            string dllPath = string.Empty;
            dllPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, filename);
            // The fallback is not checked; if it is missing too, File.OpenText throws, and because
            // GetSRIDs(string) is an iterator that happens on the first enumeration, not here.
            if (!File.Exists(dllPath))
            {
                // Concatenated rather than passed to Path.Combine because bakFileName starts with
                // a backslash, which Path.Combine would treat as rooted and return without the
                // startup folder.
                dllPath = System.Windows.Forms.Application.StartupPath + bakFileName;
            }
            return GetSRIDs(dllPath);
        }

        /// <summary>
        /// 获取坐标系统信息集合
        /// </summary>
        /// <returns>返回集合对象</returns>
        public static IEnumerable<WKTstring> GetSRIDsEx()
        {
            string dllPath = string.Empty;
            dllPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, filename);
            if (!File.Exists(dllPath))
            {
                // A missing fallback gives an empty list here rather than an exception, because
                // GetSRIDsEx(string) checks for the file.
                dllPath = System.Windows.Forms.Application.StartupPath + bakFileName;
            }
            return GetSRIDsEx(dllPath);
        }

        /// <summary>
        /// 获取国家坐标系统信息集合
        /// </summary>
        /// <returns>返回国家坐标系统信息集合对象</returns>
        public static IEnumerable<WKTstring> GetCGCSSRIDs()
        {
            string dllPath = string.Empty;
            dllPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, filename);
            if (!File.Exists(dllPath))
            {
                dllPath = System.Windows.Forms.Application.StartupPath + bakFileName;
            }
            // The returned sequence is lazy, so the file is opened only when the caller starts
            // enumerating.
            return GetCGCSSRIDs(dllPath);
        }

        /// <summary>
        /// 通过ID获取一个坐标系统信息
        /// </summary>
        /// <param name="id">坐标系统ID</param>
        /// <returns>返回坐标系统信息</returns>
        public static string GetCSbyID(int id)
        {
            // Each call rereads and reparses the file until the first match; with duplicate IDs
            // the earliest line wins, and null means no line had the ID.
            foreach (WKTstring item in GetSRIDs())
            {
                if (item.WKID == id)
                {
                    // Leaving the foreach early disposes the iterator, which closes the file
                    // through its using block.
                    return item.WKT;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取坐标系统信息集合
        /// </summary>
        public static IEnumerable<WKTstring> GetSRIDsEx(string fileName)
        {
            List<WKTstring> srids = new List<WKTstring>();
            // A null, blank or missing path gives an empty list instead of an exception.
            if (string.IsNullOrWhiteSpace(fileName) || !File.Exists(fileName))
                return srids;

            // The whole file is read and the list filled before returning, unlike the lazy
            // overloads below.
            using (System.IO.StreamReader sr = System.IO.File.OpenText(fileName))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    int split = line.IndexOf(';');

                    string[] lineArray = line.Split(';');
                    // Only lines with exactly one semicolon count, so a header without one, or a
                    // WKT that itself contains a semicolon, is dropped.
                    if (lineArray.Length == 2)
                    {
                        int wkid = -1;
                        // A non-numeric ID column skips the line; the -1 above is always
                        // overwritten by TryParse.
                        if (!int.TryParse(lineArray[0], out wkid))
                        {
                            continue;
                        }

                        // Keeps only IDs inside these inclusive ranges; for example 2390 and 2401
                        // pass, while 2391 through 2400 are skipped.
                        if (!((wkid >= 2327 && wkid <= 2390) ||
                            (wkid >= 2401 && wkid <= 2442) ||
                            (wkid >= 21413 && wkid <= 21423) ||
                            (wkid >= 21453 && wkid <= 21463) ||
                            (wkid >= 21473 && wkid <= 21483) ||
                            (wkid >= 4491 && wkid <= 4554) ||
                            (wkid >= 32601 && wkid <= 32660) ||
                            (wkid >= 32701 && wkid <= 32760)))
                        {
                            continue;
                        }

                        WKTstring wkt = new WKTstring();
                        wkt.WKID = wkid;
                        wkt.WKT = lineArray[1];

                        // Fields are picked by position after splitting on every comma, so a name
                        // or value containing a comma shifts all later positions.
                        string[] strLine = wkt.WKT.Split(',');
                        string projcsStr = "PROJCS[";
                        // strLine[0] always exists because Split returns at least one element;
                        // text starting with neither prefix is skipped.
                        if (!strLine[0].StartsWith(projcsStr))
                        {
                            projcsStr = "GEOGCS[";
                            if (!strLine[0].StartsWith(projcsStr))
                            {
                                continue;
                            }
                            // Strips the prefix and all quotes, so a first item GEOGCS["X" becomes
                            // X.
                            wkt.PROJCS = strLine[0].Replace(projcsStr, "").Replace("\"", "");
                            wkt.DATUM = strLine[1].Replace("DATUM[", "").Replace("\"", "");
                            // The length check guards the highest index read, 14; shorter WKT
                            // keeps only the name and datum.
                            if (strLine.Length > 15)
                            {
                                wkt.Latitude = "degree(" + strLine[14] + ")";
                                wkt.Meridian = "Greenwich(" + strLine[10] + ")";
                                // In a geographic WKT item 2 is the SPHEROID item and items 3 and
                                // 4 follow it, and those are what Factor, Easting and Northing
                                // receive here.
                                wkt.Factor = strLine[2].Replace("SPHEROID[", "").Replace("\"", "");
                                wkt.Easting = strLine[3];
                                wkt.Northing = strLine[4];
                            }
                        }
                        else
                        {
                            wkt.PROJCS = strLine[0].Replace(projcsStr, "").Replace("\"", "");
                            // Item 2 rather than 1 because the nested GEOGCS name occupies item 1
                            // in a projected WKT.
                            wkt.DATUM = strLine[2].Replace("DATUM[", "").Replace("\"", "");
                            // Requires more than 30 items so that index 30 exists; the even
                            // positions 22 to 30 have their closing brackets removed.
                            if (strLine.Length > 30)
                            {
                                wkt.Latitude = strLine[22].Replace("]", "");
                                wkt.Meridian = strLine[24].Replace("]", "");
                                wkt.Factor = strLine[26].Replace("]", "");
                                wkt.Easting = strLine[28].Replace("]", "");
                                wkt.Northing = strLine[30].Replace("]", "");
                            }
                        }
                        srids.Add(wkt);
                    }
                }
                sr.Close();
            }
            return srids;
        }

        /// <summary>
        /// 通过ID获取一个坐标系统信息
        /// </summary>
        /// <param name="id">坐标系统ID</param>
        public static WKTstring GetWKTstringSbyID(int id)
        {
            // Same scan as GetCSbyID, but returns the whole parsed entry, or null when no ID
            // matches.
            foreach (WKTstring item in GetSRIDs())
            {
                if (item.WKID == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取坐标系统信息集合
        /// </summary>
        /// <param name="fileName">坐标系统信息文件全名称</param>
        /// <returns>返回坐标系统对象集合</returns>
        public static IEnumerable<WKTstring> GetSRIDs(string fileName)
        {
            // No check on the path: a null or missing file throws from File.OpenText when
            // enumeration begins, since the body of an iterator runs only then.
            using (StreamReader sr = File.OpenText(fileName))
            {
                // The file stays open while the caller enumerates and closes when the loop ends or
                // the enumerator is disposed.
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    int split = line.IndexOf(';');

                    string[] lineArray = line.Split(';');
                    if (lineArray.Length == 2)
                    {
                        int wkid = -1;
                        if (!int.TryParse(lineArray[0], out wkid))
                        {
                            continue;
                        }

                        WKTstring wkt = new WKTstring();
                        wkt.WKID = wkid;
                        wkt.WKT = lineArray[1];

                        string[] strLine = wkt.WKT.Split(',');
                        string projcsStr = "PROJCS[";
                        if (!strLine[0].StartsWith(projcsStr))
                        {
                            projcsStr = "GEOGCS[";
                            if (!strLine[0].StartsWith(projcsStr))
                            {
                                continue;
                            }
                            wkt.PROJCS = strLine[0].Replace(projcsStr, "").Replace("\"", "");
                            wkt.DATUM = strLine[1].Replace("DATUM[", "").Replace("\"", "");
                            if (strLine.Length > 15)
                            {
                                wkt.Latitude = "degree(" + strLine[14] + ")";
                                wkt.Meridian = "Greenwich(" + strLine[10] + ")";
                                wkt.Factor = strLine[2].Replace("SPHEROID[", "").Replace("\"", "");
                                wkt.Easting = strLine[3];
                                wkt.Northing = strLine[4];
                            }
                        }
                        else
                        {
                            wkt.PROJCS = strLine[0].Replace(projcsStr, "").Replace("\"", "");
                            wkt.DATUM = strLine[2].Replace("DATUM[", "").Replace("\"", "");
                            if (strLine.Length > 30)
                            {
                                wkt.Latitude = strLine[22].Replace("]", "");
                                wkt.Meridian = strLine[24].Replace("]", "");
                                wkt.Factor = strLine[26].Replace("]", "");
                                wkt.Easting = strLine[28].Replace("]", "");
                                wkt.Northing = strLine[30].Replace("]", "");
                            }
                        }

                        // No ID filter here; every line that parses is yielded.
                        yield return wkt;
                    }
                }
                sr.Close();
            }
        }

        /// <summary>
        /// 获取国家坐标系统信息集合
        /// </summary>
        /// <param name="fileName">坐标系统信息文件全名称</param>
        /// <returns>返回坐标系统对象集合</returns>
        public static IEnumerable<WKTstring> GetCGCSSRIDs(string fileName)
        {
            using (StreamReader sr = File.OpenText(fileName))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    int split = line.IndexOf(';');

                    string[] lineArray = line.Split(';');
                    if (lineArray.Length == 2)
                    {
                        int wkid = -1;
                        if (!int.TryParse(lineArray[0], out wkid))
                        {
                            continue;
                        }

                        // Differs from the filter in GetSRIDsEx: the three 214xx ranges are absent
                        // and the third range starts at 4490 rather than 4491.
                        if (!((wkid >= 2327 && wkid <= 2390) ||
                            (wkid >= 2401 && wkid <= 2442) ||
                            (wkid >= 4490 && wkid <= 4554) ||
                            (wkid >= 32601 && wkid <= 32660) ||
                            (wkid >= 32701 && wkid <= 32760)))
                        {
                            continue;
                        }

                        WKTstring wkt = new WKTstring();
                        wkt.WKID = wkid;
                        wkt.WKT = lineArray[1];

                        // Parsing below matches GetSRIDs(string) item for item.
                        string[] strLine = wkt.WKT.Split(',');
                        string projcsStr = "PROJCS[";
                        if (!strLine[0].StartsWith(projcsStr))
                        {
                            projcsStr = "GEOGCS[";
                            if (!strLine[0].StartsWith(projcsStr))
                            {
                                continue;
                            }
                            wkt.PROJCS = strLine[0].Replace(projcsStr, "").Replace("\"", "");
                            wkt.DATUM = strLine[1].Replace("DATUM[", "").Replace("\"", "");
                            if (strLine.Length > 15)
                            {
                                wkt.Latitude = "degree(" + strLine[14] + ")";
                                wkt.Meridian = "Greenwich(" + strLine[10] + ")";
                                wkt.Factor = strLine[2].Replace("SPHEROID[", "").Replace("\"", "");
                                wkt.Easting = strLine[3];
                                wkt.Northing = strLine[4];
                            }
                        }
                        else
                        {
                            wkt.PROJCS = strLine[0].Replace(projcsStr, "").Replace("\"", "");
                            wkt.DATUM = strLine[2].Replace("DATUM[", "").Replace("\"", "");
                            if (strLine.Length > 30)
                            {
                                wkt.Latitude = strLine[22].Replace("]", "");
                                wkt.Meridian = strLine[24].Replace("]", "");
                                wkt.Factor = strLine[26].Replace("]", "");
                                wkt.Easting = strLine[28].Replace("]", "");
                                wkt.Northing = strLine[30].Replace("]", "");
                            }
                        }

                        // Yielded one at a time, so a caller that stops early leaves the rest of
                        // the file unread.
                        yield return wkt;
                    }
                }
                sr.Close();
            }
        }


        /// <summary>
        /// 获取坐标系统
        /// </summary>
        /// <param name="id">坐标系统ID</param>
        /// <param name="fileName">文件名</param>
        public static string GetCSbyID(int id, string fileName)
        {
            // Like the parameterless GetCSbyID but on a given file; a missing file throws here, on
            // the first loop step.
            foreach (WKTstring item in GetSRIDs(fileName))
            {
                if (item.WKID == id)
                {
                    return item.WKT;
                }
            }
            return null;
        }
    }
}
