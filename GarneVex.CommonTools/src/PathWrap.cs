/*
 * Converts paths between absolute and relative form against a root directory, by default the
 * application base directory, and tests whether one path contains another. The relative-path
 * methods split both paths on both separator characters and compare segments from the start to
 * find the last common one. From there they build the result with backslashes. When the first
 * segments already differ, pathName is returned unchanged.
 */
using System;
using System.IO;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 路径操作方法封装类
    /// </summary>
    public class PathWrap
    {
        /// <summary>
        /// 根据根目录获取绝对路径
        /// </summary>
        /// <param name="rootPath">根目录</param>
        /// <param name="pathName">待转换路径</param>
        /// <returns>绝对路径</returns>
        public static string GetFullPathName(string rootPath, string pathName)
        {
            var returnString = pathName;
            try
            {
                // An empty pathName is returned as is. If Path throws, for example on invalid
                // characters, the catch returns pathName unchanged; a rooted pathName makes
                // Combine ignore rootPath.
                if(pathName!= string.Empty) 
                {
                    // Resolves pathName against rootPath without changing the process-wide
                    // current directory.
                    returnString = Path.GetFullPath(Path.Combine(rootPath, pathName));
                }               
            }
            catch (System.Exception )
            {
                return returnString;
            }
            return returnString;
        }

        /// <summary>
        /// 获取绝对路径
        /// </summary>
        /// <param name="pathName">待转换路径</param>
        /// <returns>绝对路径</returns>
        public static string GetFullPathName(string pathName)
        {
            return PathWrap.GetFullPathName(AppDomain.CurrentDomain.BaseDirectory, pathName);
        }

        /// <summary>
        /// 根据根目录获取相对路径
        /// </summary>
        /// <param name="rootPath">根目录路径</param>
        /// <param name="pathName">待转换路径</param>
        /// <returns>相对路径</returns>
        public static string GetRelativePath(string rootPath, string pathName)
        {
            var returnString = pathName;
            try
            {
                 char[] charSeparators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
                 // Example: root "C:\App\bin\" and path "C:\App\data\a.txt" give [C:,App,bin,""]
                 // and [C:,App,data,a.txt], so Index is 1, "bin" adds one "..\", and the result is
                 // "..\data\a.txt".
                 string[] FNameArray1 = rootPath.Split(charSeparators);//参考路径
                  string[] FNameArray2 =pathName.Split(charSeparators);//实际路径
                int maxLen = Math.Min(FNameArray1.Length, FNameArray2.Length);
                int Index = -1;
                for (int i = 0; i < maxLen; i++)
                {
                    // Segments are compared with case-sensitive string equality, so "c:" and "C:"
                    // count as different and leave pathName unchanged.
                    if (!FNameArray1[i].Equals(FNameArray2[i]))
                    {
                        break;
                    }
                    else
                    {
                        Index = i;
                    }
                }
                if (Index > -1)
                {
                    string Parent = string.Empty;
                    for (int j = (Index + 1); j < FNameArray1.Length; j++)
                    {
                        // Empty segments from trailing or doubled separators do not add a parent
                        // level.
                        if (!FNameArray1[j].Equals(""))
                        {
                            Parent += @"..\";
                        }
                    }
                    string child = "";
                    if ((Index + 1) < FNameArray2.Length)
                    {
                        child = FNameArray2[Index + 1];
                        for (int j = (Index + 2); j < FNameArray2.Length; j++)
                        {
                            child += @"\" + FNameArray2[j];
                        }
                    }
                    // When no root segments remain, the target lies under the root and gets a ".\"
                    // prefix; root "C:\App\" and path "C:\App\data" give ".\data".
                    returnString = (string.IsNullOrEmpty(Parent) ? ".\\" : Parent) + child;
                }
            }
            catch (Exception ex)
            {
                throw  ex;
            }
            return returnString;
        }

        /// <summary>
        /// 判断路径中是否包含给定路径
        /// </summary>
        /// <param name="path1">原始路径</param>
        /// <param name="path2">给定路径</param>
        /// <returns>是或否</returns>
        public static bool IsPathContains(string path1, string path2)
        {
            // Case-insensitive substring test after trimming one trailing separator from each path
            // and turning alternate separators in path2 into the primary one. A match may occur
            // anywhere in path1, not only at its start.
            var returnBool = false;
            try
            {
                if (!string.IsNullOrEmpty(path1) && !string.IsNullOrEmpty(path2))
                {
                    if (path1.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        path1 = path1.Remove(path1.Length - 1);
                    }
                    path2 = path2.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                    if (path2.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        path2 = path2.Remove(path2.Length - 1);
                    }
                    returnBool = path1.ToLower().Contains(path2.ToLower());
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return returnBool;
        }

        /// <summary>
        /// 特殊处理 如果给定路径pathName位于根目录之下，则返回以.\开头的相对路径，否则返回给定路径pathName
        /// </summary>
        /// <param name="rootPath"></param>
        /// <param name="pathName"></param>
        /// <returns></returns>
        public static string GetEuqalParentRelativePath(string rootPath, string pathName)
        {
            // Uses the same segment matching as GetRelativePath but only produces ".\" plus the
            // remainder when the target lies under the root. For example, root "C:\App\" with
            // "C:\App\data\a.txt" gives ".\data\a.txt", while "C:\Other\a.txt" is returned
            // unchanged.
            string returnString = pathName;
            try
            {
                char[] charSeparators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
                string[] FNameArray1 = rootPath.Split(charSeparators);//参考路径
                string[] FNameArray2 = pathName.Split(charSeparators);//实际路径
                int maxLen = Math.Min(FNameArray1.Length, FNameArray2.Length);//较小的那一个
                int Index = -1;
                for (int i = 0; i < maxLen; i++)
                {
                    if (!FNameArray1[i].Equals(FNameArray2[i]))
                    {
                        break;
                    }
                    else
                    {
                        Index = i;
                    }
                }
                if (Index > -1)
                {
                    string Parent = string.Empty;
                    for (int j = (Index + 1); j < FNameArray1.Length; j++)
                    {
                        if (!FNameArray1[j].Equals(""))
                        {
                            Parent += @"..\";
                            // Only whether some non-empty root segment remains matters here, so
                            // the loop stops at the first one.
                            break;
                        }
                    }
                    string child = "";
                    if ((Index + 1) < FNameArray2.Length)
                    {
                        child = FNameArray2[Index + 1];
                        for (int j = (Index + 2); j < FNameArray2.Length; j++)
                        {
                            child += @"\" + FNameArray2[j];
                        }
                    }
                    // When root segments remain beyond the common prefix, the computed child is
                    // discarded and the original pathName is returned.
                    returnString = string.IsNullOrEmpty(Parent) ? (".\\" + child) : pathName;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return returnString;
        }
        /// <summary>
        /// 根据当前目录获取相对路径
        /// </summary>
        /// <param name="pathName">待转换路径</param>
        /// <returns>相对路径</returns>
        public static string GetRelativePath(string pathName)
        {
            // Resolves against the application base directory, with the same segment rules as the
            // two-argument overload.
            return PathWrap.GetRelativePath(AppDomain.CurrentDomain.BaseDirectory, pathName);
        }
    }
}
