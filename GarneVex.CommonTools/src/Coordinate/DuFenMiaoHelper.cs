/*
 * Converts longitude and latitude values between decimal degrees and degree-minute-second text.
 * IsDMS checks text against the degree-sign form (D°M′ or D°M′S″) or the colon form (D:M or
 * D:M:S). The string ConvertDMSToDecimal parses those forms, plain numbers and a trailing
 * hemisphere letter back into a double. The ConvertDecimalto* methods split a double into a
 * floored degree, minutes and seconds, round and carry 60 upward, and return text; the PointSpace
 * pair only fills out parameters, which the Format* methods then turn into text.
 */
using System;

namespace GarneVex.CommonTools.Coordinate;

/// <summary>
/// 度分秒格式工具类
/// </summary>
public class DuFenMiaoHelper
{
    /// <summary>
    /// 是否为度分秒格式
    /// </summary>
    /// <param name="lonlatText">度分秒格式字符串</param>
    /// <returns></returns>
    public static bool IsDMS(string lonlatText)
    {
        // lonlatText must not be null, since Contains is called on it directly. Hemisphere letters
        // are not accepted here: "30°15′20″N" ends with neither mark, so it returns false.
        if (lonlatText.Contains("°"))
        {
            if (lonlatText.EndsWith("′"))
            {
                // Exactly one degree sign is required; "30°15′" splits into "30" and "15′", and
                // splitting the minutes on ′ leaves an empty trailing part, so the length is 2.
                var dfslist = lonlatText.Split('°');
                if (dfslist.Length == 2)
                {
                    if (double.TryParse(dfslist[0], out var _))
                    {
                        var minutelist = dfslist[1].Split('′');
                        if (minutelist.Length == 2)
                            if (double.TryParse(minutelist[0], out var _))
                                return true;
                    }
                }
            }
            else if (lonlatText.EndsWith("″"))
            {
                var dfslist = lonlatText.Split('°');
                if (dfslist.Length == 2)
                    if (double.TryParse(dfslist[0], out var _))
                    {
                        var minutelist = dfslist[1].Split('′');
                        if (minutelist.Length == 2)
                            if (double.TryParse(minutelist[0], out _))
                            {
                                var secondlist = minutelist[1].Split('″');
                                if (secondlist.Length == 2)
                                    if (double.TryParse(secondlist[0], out _))
                                        return true;
                            }
                    }
            }
        }
        else if (lonlatText.Contains(":"))
        {
            // In the colon form, two parts are degree and minute and three add seconds; every part
            // must parse as a double, and any other count returns false.
            var dfslist = lonlatText.Split(':');
            if (dfslist.Length == 2)
            {
                if (double.TryParse(dfslist[0], out double _))
                    if (double.TryParse(dfslist[1], out double _))
                        return true;
            }
            else if (dfslist.Length == 3)
            {
                if (double.TryParse(dfslist[0], out double _))
                    if (double.TryParse(dfslist[1], out double _))
                        if (double.TryParse(dfslist[2], out double _))
                            return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 度分秒格式转为十进制格式
    /// </summary>
    /// <param name="du">度</param>
    /// <param name="fen">分</param>
    /// <param name="miao">秒</param>
    /// <returns></returns>
    public static double ConvertDMSToDecimal(double du, double fen, double miao)
    {
        double temp;
        // Signs are not propagated, so all three parts must share a sign: (30, 15, 36) gives
        // 30.26, but (-30, 15, 0) gives -29.75.
        temp = du + fen / 60 + miao / 3600;
        return temp;
    }

    /// <summary>
    /// 度分秒格式转为十进制格式
    /// </summary>
    /// <param name="lonlatText">度分秒格式字符串</param>
    /// <returns></returns>
    public static double? ConvertDMSToDecimal(string lonlatText)
    {
        double fDegree = 0.0;
        double fMintue = 0.0;
        double fMicSec = 0.0;
        // 直接转Double
        if (double.TryParse(lonlatText, out double xlon))
        {
            return xlon;
        }
        else
        {
            if (lonlatText.Contains("°"))
            {
                // Prime and double-prime marks are normalised to ASCII ' and " so the splits below
                // need only one set of characters.
                lonlatText = lonlatText.Replace("′", "'").Replace("″", "\"");
                string[] dlonStr = lonlatText.Split('°');
                // A failed TryParse writes 0, so a missing part counts as zero: "30°15′" yields
                // 30.25.
                double.TryParse(dlonStr[0], out fDegree);
                string[] mtemp = dlonStr[1].Split('\'');
                double.TryParse(mtemp[0], out fMintue);
                string[] stemp = (mtemp.Length > 1 ? mtemp[1] : "").Split('\"');
                // If the seconds do not parse, a hemisphere letter directly after the seconds
                // number is stripped. S or W negates all three parts, so "30°15′36S" gives -30.26,
                // while E or N keeps the sign.
                if (!double.TryParse(stemp[0], out fMicSec))
                {
                    string temp = stemp[0].ToLower();
                    if (temp.EndsWith("s") || temp.EndsWith("w"))
                    {
                        string sec = temp.Replace("s", "").Replace("w", "");
                        if (double.TryParse(sec, out fMicSec))
                        {
                            fDegree = -fDegree; fMintue = -fMintue; fMicSec = -fMicSec;
                        }
                    }
                    if (temp.EndsWith("e") || temp.EndsWith("n"))
                    {
                        string sec = temp.Replace("e", "").Replace("n", "");
                        double.TryParse(sec, out fMicSec);
                    }
                }
            }
            else if (lonlatText.Contains(":"))
            {
                // Split always returns at least one element, so the degree part is always read,
                // and missing minute or second parts stay 0.
                string[] dfs = lonlatText.Split(':');
                if (dfs.Length >= 1)
                    double.TryParse(dfs[0], out fDegree);
                if (dfs.Length >= 2)
                    double.TryParse(dfs[1], out fMintue);
                if (dfs.Length >= 3)
                {
                    string temp = dfs[2].ToLower();
                    if (temp.EndsWith("s") || temp.EndsWith("w"))
                    {
                        string sec = temp.Replace("s", "").Replace("w", "");
                        // For example, "30:15:36w" reads 36 seconds and, after negation, gives
                        // -30.26.
                        double.TryParse(sec, out fMicSec); fDegree = -fDegree; fMintue = -fMintue; fMicSec = -fMicSec;
                    }
                    if (temp.EndsWith("e") || temp.EndsWith("n"))
                    {
                        string sec = temp.Replace("e", "").Replace("n", "");
                        double.TryParse(sec, out fMicSec);
                    }
                }
            }
            else
                return null;
            // Text with neither ° nor : has already returned null, and this sum uses the same
            // formula as the numeric overload.
            return fDegree + fMintue / 60 + fMicSec / 3600;
        }
    }
    /// <summary>
    /// 十进制格式转为度分格式
    /// </summary>
    /// <param name="temp">十进制度数</param>
    /// <param name="d">度</param>
    /// <param name="m">分</param>
    /// <returns></returns>
    public static string ConvertDecimaltoDM(double temp, out int d, out double m)
    {
        // Math.Floor takes the next lower integer, so negative inputs keep positive minutes:
        // -30.25 becomes -31°45′.
        d = (int)Math.Floor(temp);
        // The fractional part is scaled to units of 1e-7 degree, and tempM turns it back into
        // minutes: 30.25 leaves 2500000, which times 60 over 1e7 is 15.
        double s = temp * 10000000 - d * 10000000;
        double tempM = s * 60 / 10000000;
        m = Math.Round(tempM, 7);

        // Rounding to seven decimals can reach exactly 60. For example, 30.99999999999 gives
        // 59.9999999994 minutes, which rounds to 60 and is carried as 31°0′.
        if (m == 60)
        {
            m = 0;
            d += 1;
        }

        return d.ToString() + "°" + m.ToString() + "′";
    }
    /// <summary>
    /// 十进制格式转为度分秒格式
    /// </summary>
    /// <param name="temp">十进制度数</param>
    /// <param name="d">度</param>
    /// <param name="m">分</param>
    /// <param name="s">秒</param>
    /// <returns></returns>
    public static string ConvertDecimaltoDMS(double temp, out int d, out int m, out double s)
    {
        d = (int)Math.Floor(temp);
        double t = temp * 10000000 - d * 10000000;
        double tempM = t * 60 / 10000000;
        // Whole minutes are floored and the remainder becomes seconds: 30.26 gives 15.6 minutes,
        // so m is 15 and s is 36 after rounding to five decimals.
        m = (int)Math.Floor(tempM);
        s = (tempM - m) * 60;
        s = Math.Round(s, 5);
        // Seconds that round to 60 carry into the minutes, and if the minutes then reach 60 they
        // carry into the degree.
        if (s == 60)
        {
            s = 0;
            m += 1;
            if (m == 60)
            {
                m = 0;
                d += 1;
            }
        }
        return d.ToString() + "°" + m.ToString() + "′" + s.ToString() + "″";
    }

    #region 空间定位格式
    /// <summary>
    /// 空间定位度分格式
    /// </summary>
    /// <param name="temp"></param>
    /// <param name="d"></param>
    /// <param name="m"></param>
    public static void ConvertDecimalToDmPointSpace(double temp, out int d, out double m)
    {
        d = (int)Math.Floor(temp);
        double s = temp * 10000000 - d * 10000000;
        // This is the same split as ConvertDecimaltoDM but with no rounding and no carry.
        m = s * 60 / 10000000;
    }

    /// <summary>
    /// 空间定位度分秒格式
    /// </summary>
    /// <param name="temp"></param>
    /// <param name="d"></param>
    /// <param name="m"></param>
    /// <param name="s"></param>
    public static void ConvertDecimalToDmsPointSpace(double temp, out int d, out int m, out double s)
    {
        d = (int)Math.Floor(temp);
        double t = temp - d;
        // Minutes are rounded to seven decimals and seconds to five by scaling, rounding to an
        // integer with Math.Round, which rounds half to even by default, and scaling back, with no
        // carry applied.
        double tempM = Math.Round(t * 60 * 10000000) / 10000000;
        m = (int)Math.Floor(tempM);
        s = Math.Round((tempM - m) * 60 * 100000) / 100000;
    }

    /// <summary>
    /// 度分格式空间定位格式转换
    /// </summary>
    /// <param name="decimalDegrees"></param>
    /// <returns></returns>
    public static string FormatDmPointSpace(double decimalDegrees)
    {
        ConvertDecimalToDmPointSpace(decimalDegrees, out int d, out double m);
        // f7 always prints seven decimals, so 30.25 becomes "30°15.0000000′".
        string dmStr = d.ToString() + "°" + m.ToString("f7") + "′";
        return dmStr;
    }

    /// <summary>
    /// 度分秒格式空间定位格式
    /// </summary>
    /// <param name="decimalDegrees"></param>
    /// <returns></returns>
    public static string FormatDmsPointSpace(double decimalDegrees)
    {
        ConvertDecimalToDmsPointSpace(decimalDegrees, out int d, out int m, out double s);
        string dmsStr = d.ToString() + "°" + m.ToString() + "′" + StringHelper.ToFormatSecond(s) + "″";
        return dmsStr;
    }
    #endregion

}
