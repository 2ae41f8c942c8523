/*
 * Reads coordinate-system definitions from a semicolon-separated SRID.csv, with one code and one
 * WKT string per line, into WKTstring records. A line is kept only if it splits into exactly two
 * parts, its first part is an integer and its WKT starts with PROJCS[ or GEOGCS[. Display fields
 * are then taken from the WKT by position after splitting it on commas. GetSRIDs yields every such
 * entry lazily, while GetSRIDsEx and GetCGCSSRIDs keep only codes in fixed ranges, and GetSRIDsEx
 * builds its whole list up front. The ID lookups scan GetSRIDs for the first match, and the
 * parameterless overloads look for the file under the startup folder, trying a second location
 * when the first is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// 坐标系读取
    /// <para>SRID.csv  取自EPSG.New  https://epsg.io</para>
    /// </summary>
    public static class SRIDReader
    {

        /// <summary>
        /// 包含CGCS2000 坐标系
        /// </summary>
        private const string filename = @"packages\DalnoLinDll\DataBuilder\SRID.csv";
        /// <summary>
        /// Appended to Application.StartupPath by plain concatenation, which is why it starts with
        /// a backslash, unlike filename, which goes through Path.Combine.
        /// </summary>
        private const string bakFileName = @"\Resource\GDAL_DATA\SRID.csv";

        public static IEnumerable<CoordinateSystem.WKTstring> GetSRIDs()
        {
            string path = string.Empty;
            // The fallback path is used without checking that it exists. If it is missing too,
            // GetSRIDsEx(string) returns an empty list, while GetSRIDs(string) and
            // GetCGCSSRIDs(string) throw once enumerated.
            path = Path.Combine(Application.StartupPath, filename);
            if (!File.Exists(path))
            {
                path = Application.StartupPath + bakFileName;
            }
            return GetSRIDs(path);
        }

        /// <summary>
        /// 返回国家常用坐标系
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<CoordinateSystem.WKTstring> GetSRIDsEx()
        {
            string path = string.Empty;
            path = Path.Combine(Application.StartupPath, filename);
            if (!File.Exists(path))
            {
                path = Application.StartupPath + bakFileName;
            }
            // Same path lookup as GetSRIDs; the filtered list is built in full before it is
            // returned.
            return GetSRIDsEx(path);
        }

        public static IEnumerable<CoordinateSystem.WKTstring> GetCGCSSRIDs()
        {
            string path = string.Empty;
            path = Path.Combine(Application.StartupPath, filename);
            if (!File.Exists(path))
            {
                path = Application.StartupPath + bakFileName;
            }
            // Same path lookup; the result is lazy, so the file is opened only when the caller
            // enumerates it.
            return GetCGCSSRIDs(path);
        }

        public static string GetCSbyID(int id)
        {
            // Rereads the file on every call and stops at the first matching WKID; leaving the
            // foreach early disposes the iterator, which closes the reader. Null is returned when
            // no entry has this ID.
            foreach (var WKT in SRIDReader.GetSRIDs())
            {
                if (WKT.WKID == id)
                {
                    return WKT.WKT;
                }
            }
            return null;
        }


        /// <summary>
        /// 返回国家常用坐标系
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static IEnumerable<CoordinateSystem.WKTstring> GetSRIDsEx(string fileName)
        {
            List<CoordinateSystem.WKTstring> lists = new List<CoordinateSystem.WKTstring>();
            // Unlike the other readers, this one returns an empty list for a blank or missing path
            // instead of failing.
            if (string.IsNullOrWhiteSpace(fileName) || !System.IO.File.Exists(fileName)) return lists;

            using (System.IO.StreamReader sr = System.IO.File.OpenText(fileName))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();

                    int split = line.IndexOf(';');

                    // Requiring exactly two parts skips empty lines and any line whose WKT itself
                    // contains a semicolon; a header row with a non-numeric first column is
                    // dropped by the TryParse below.
                    string[] lineArray = line.Split(';');
                    if (lineArray.Length == 2)
                    {
                        int wkid = -1;

                        if (!int.TryParse(lineArray[0], out wkid))
                        {
                            continue;
                        }


                        // Only codes inside these inclusive ranges are kept: 4500 passes through
                        // the 4491–4554 range, but 4490 does not. This list also has the three
                        // 214xx ranges that GetCGCSSRIDs leaves out.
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

                        CoordinateSystem.WKTstring wkt = new CoordinateSystem.WKTstring();
                        wkt.WKID = wkid;
                        wkt.WKT = lineArray[1];
                        // Fields are picked by comma position, so they depend on the exact WKT
                        // layout: for PROJCS["A",GEOGCS["B",DATUM["C",... piece 0 gives PROJCS A
                        // and piece 2 gives DATUM C.
                        string[] strLine = wkt.WKT.Split(',');
                        string projcsStr = "PROJCS[";
                        if (!strLine[0].StartsWith(projcsStr))
                        {
                            projcsStr = "GEOGCS[";
                            if (!strLine[0].StartsWith(projcsStr))
                            {
                                // WKT strings starting with neither keyword are skipped and never
                                // appear in the result.
                                continue;
                            }
                            // For a geographic WKT the name comes from piece 0 and the datum from
                            // piece 1, since there is no enclosing GEOGCS piece to step over; the
                            // name is stored in PROJCS here too.
                            wkt.PROJCS = strLine[0].Replace(projcsStr, "").Replace("\"", "");
                            wkt.DATUM = strLine[1].Replace("DATUM[", "").Replace("\"", "");

                            // The other fields are set only when the WKT has more than 15 comma
                            // pieces, and otherwise stay unset. Latitude and Meridian are wrapped
                            // in degree(...) and Greenwich(...) text, and Factor has SPHEROID[ and
                            // quotes removed. Easting and Northing are stored as raw pieces.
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
                            // Projected entries need more than 30 pieces before every second
                            // position from 22 to 30 is read with closing brackets stripped;
                            // shorter WKT keeps only name and datum.
                            if (strLine.Length > 30)
                            {
                                wkt.Latitude = strLine[22].Replace("]", "");
                                wkt.Meridian = strLine[24].Replace("]", "");
                                wkt.Factor = strLine[26].Replace("]", "");
                                wkt.Easting = strLine[28].Replace("]", "");
                                wkt.Northing = strLine[30].Replace("]", "");
                            }

                        }

                        lists.Add(wkt);
                    }
                }
                return lists;
            }
        }

        /// <summary>
        /// Like GetCSbyID, but it returns the whole record; each call rereads the file.
        /// </summary>
        public static CoordinateSystem.WKTstring GetWKTstringSbyID(int id)
        {
            foreach (var WKT in SRIDReader.GetSRIDs())
            {
                if (WKT.WKID == id)
                {
                    return WKT;
                }
            }
            return null;
        }

        /// <summary>
        /// 读取所有坐标系
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static IEnumerable<CoordinateSystem.WKTstring> GetSRIDs(string fileName)
        {
            // As an iterator this opens the file only when enumeration starts and keeps it open
            // between items; the using block closes it when enumeration ends or is abandoned
            // through Dispose.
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

                        CoordinateSystem.WKTstring wkt = new CoordinateSystem.WKTstring();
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

                        // Each record is yielded as soon as its line is parsed, so a caller that
                        // stops early never reads the rest of the file.
                        yield return wkt;
                    }
                }
                sr.Close();
            }
        }

        public static IEnumerable<CoordinateSystem.WKTstring> GetCGCSSRIDs(string fileName)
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

                        // Same selection idea as GetSRIDsEx with different ranges: this one starts
                        // at 4490 and has no 214xx ranges. Because && binds tighter than ||, the
                        // last clause still means 32701 to 32760 inclusive.
                        if (!((wkid >= 2327 && wkid <= 2390) ||
                            (wkid >= 2401 && wkid <= 2442) ||
                            (wkid >= 4490 && wkid <= 4554) ||
                            (wkid >= 32601 && wkid <= 32660) || (wkid >= 32701) && wkid <= 32760))
                        { continue; }

                        CoordinateSystem.WKTstring wkt = new CoordinateSystem.WKTstring();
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

                        // Yielded lazily like GetSRIDs, so the file is opened on first enumeration
                        // and a missing path throws then, not at the call.
                        yield return wkt;
                    }
                }
                sr.Close();
            }
        }

        public static string GetCSbyID(int id, string fileName)
        {
            // Same first-match scan as GetCSbyID, but over a file the caller names; null when the
            // ID is absent.
            foreach (var WKT in SRIDReader.GetSRIDs(fileName))
            {
                if (WKT.WKID == id)
                {
                    return WKT.WKT;
                }
            }
            return null;
        }
    }
}
