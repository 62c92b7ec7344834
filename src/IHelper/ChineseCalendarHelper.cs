using System;
using System.Globalization;

namespace BelvoTia.IHelper
{
    /// <summary>
    /// 农历帮助类：一个公历日期的星期、农历日等信息
    /// </summary>
    public class ChineseCalendarHelper
    {
        private static readonly ChineseLunisolarCalendar Calendar = new ChineseLunisolarCalendar();

        private static readonly string[] WeekDays = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };

        private static readonly string[] DayTens = { "初", "十", "廿", "三" };

        private static readonly string[] DayUnits = { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dt">公历日期</param>
        public ChineseCalendarHelper(DateTime dt)
        {
            Date = dt;
        }

        /// <summary>
        /// 公历日期
        /// </summary>
        public DateTime Date { get; private set; }

        /// <summary>
        /// 公历年是否闰年
        /// </summary>
        public bool IsLeapYear
        {
            get { return DateTime.IsLeapYear(Date.Year); }
        }

        /// <summary>
        /// 星期几，如“星期日”
        /// </summary>
        public string WeekDayStr
        {
            get { return WeekDays[(int)Date.DayOfWeek]; }
        }

        /// <summary>
        /// 农历日，如“初一”、“十五”、“廿三”、“三十”；超出农历可换算的范围时为空
        /// </summary>
        public string ChineseDayString
        {
            get
            {
                if (Date < Calendar.MinSupportedDateTime || Date > Calendar.MaxSupportedDateTime)
                {
                    return "";
                }
                int day = Calendar.GetDayOfMonth(Date);
                switch (day)
                {
                    case 10: return "初十";
                    case 20: return "二十";
                    case 30: return "三十";
                    default: return DayTens[day / 10] + DayUnits[day % 10 - 1];
                }
            }
        }
    }
}
