/*
 * Converts between Unix timestamps and DateTime values anchored on the "China Standard Time" zone.
 * It also parses compact date strings, gives month lengths and formats the current time as a
 * compact stamp. StampToDateTime and DateTimeToStamp look that zone up by ID, so both depend on it
 * being installed. The parsing helpers catch errors, write them to the console and fall back to
 * 1970-01-01.
 */
using System;
using System.Globalization;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 时间转化基础类
    /// </summary>
    public class TimeHelper
    {
        #region Unix时间戳处理
        /// <summary>
        /// 时间戳转换我们能明白的时间格式
        /// </summary>
        /// <param name="stamp">时间戳</param>
        /// <returns></returns>
        public static DateTime StampToDateTime(string stamp)
        {
            // The base is the Unix epoch in UTC, converted to China Standard Time, which gives
            // 1970-01-01 08:00 in UTC+8 on any machine.
            // The zone lookup sits outside the try, so a missing zone ID throws.
            DateTime dtStart = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), TimeZoneInfo.FindSystemTimeZoneById("China Standard Time"));
            // Only 10-character strings (seconds) and 13-character strings (milliseconds) are
            // converted. Null or any other length gives the base time itself.
            if (stamp == null || (stamp.Length != 10 && stamp.Length != 13))
            {
                return dtStart;
            }
            try
            {
                // "1000000000" adds one billion seconds. The 13-character "1000000000000" adds the
                // same span read as milliseconds.
                if (stamp.Length == 10)
                {
                    return dtStart.AddSeconds(long.Parse(stamp));
                }
                return dtStart.AddMilliseconds(long.Parse(stamp));
            }
            catch (Exception ex)
            {
                // Non-numeric text of the right length makes long.Parse throw. The error is
                // printed and the base time is returned.
                System.Console.Write(ex);
                return dtStart;
            }
        }

        /// <summary>
        /// 日期转时间戳
        /// </summary>
        /// <param name="datetime">.net中的DateTime</param>
        /// <returns></returns>
        public static long DateTimeToStamp(DateTime datetime)
        {
            try
            {
                // ToUniversalTime treats a value of Unspecified kind as local time.
                DateTime temp = datetime.ToUniversalTime();
                long ticks = temp.Ticks;
                // A value of Unspecified kind is read as local time by ConvertTime. On a machine
                // whose local zone is UTC+8, this line and the next give 1970-01-01 00:00 UTC, the
                // Unix epoch.
                temp = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 8, 0, 0), TimeZoneInfo.FindSystemTimeZoneById("China Standard Time"));
                temp = temp.ToUniversalTime();
                // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds, truncated
                // toward zero. The result is a seconds stamp, not milliseconds.
                return (ticks - temp.Ticks) / 10000000;
            }
            catch (Exception ex)
            {
                System.Console.Write(ex);
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// 格式化日期
        /// </summary>
        /// <param name="strDt"></param>
        /// <returns></returns>
        public static DateTime getDateTimeFromStr(string strDt)
        {
            try
            {
                // Accepts only yyyyMMdd (8 chars) and yyyyMMddHHmmss (14 chars). The digits are
                // rejoined with dashes and colons and parsed by Convert.ToDateTime under the
                // current culture.
                if (strDt.Length == 8)
                    return Convert.ToDateTime(strDt.Substring(0, 4) + "-" + strDt.Substring(4, 2) + "-" + strDt.Substring(6, 2));
                else if (strDt.Length == 14)
                {
                    var tmp = strDt.Substring(0, 4) + "-" + strDt.Substring(4, 2) + "-" + strDt.Substring(6, 2) + " " + strDt.Substring(8, 2) + ":" + strDt.Substring(10, 2) + ":" + strDt.Substring(12, 2);
                    return Convert.ToDateTime(tmp);
                }
            }
            catch (Exception ex)
            {
                System.Console.Write(ex);
            }
            // Any other length, an unparsable value, or a null string, which throws and is logged,
            // gives 1970-01-01 00:00.
            return new System.DateTime(1970, 1, 1);
        }

        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="strDt"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static DateTime getDateTimeFromStr(string strDt, string format)//yyyy-mm-dd hh24:mi:ss
        {
            // The exact format is tried first. If it fails, Convert.ToDateTime parses loosely with
            // these format settings. If that also throws, the 1970-01-01 default set just below is
            // returned.
            var myDtFormat = new DateTimeFormatInfo();
            myDtFormat.FullDateTimePattern = format;
            DateTime result = new DateTime(1970, 1, 1);
            try
            {
                DateTime parsed;
                result = DateTime.TryParseExact(strDt, format, myDtFormat, DateTimeStyles.None, out parsed) ? parsed : Convert.ToDateTime(strDt, myDtFormat);
            }
            catch (Exception ex)
            {
                System.Console.Write(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取月天数
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int getMonthLength(DateTime dt)
        {
            DateTime nextMonthStart;
            // December moves to January of the next year, so the constructor is never given month
            // 13.
            if (dt.Month == 12)
            {
                nextMonthStart = new DateTime(dt.Year + 1, 1, 1);
            }
            else
            {
                nextMonthStart = new DateTime(dt.Year, dt.Month + 1, 1);
            }
            // Counts the days from the first of this month to the first of the next, so February
            // of a leap year gives 29.
            return (int)(nextMonthStart - new DateTime(dt.Year, dt.Month, 1)).TotalDays;
        }


        /// <summary>
        /// 获取当前时间的字符串表示
        /// </summary>
        /// <returns></returns>
        public static string getCurrentDateTime()
        {
            // Local time to the millisecond as 17 digits without separators, year first.
            return System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }
    }
}
