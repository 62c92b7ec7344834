/*
 * Shows a month grid with a year list, a month list, a ticking clock label and a button that jumps
 * to the current month. Changing either list, the button, or ItemWidth all end in the shared
 * SelectedIndexChanged handler, which parses the chosen year and month and calls RefreshMonth to
 * rebuild the grid of day cells. Font1 and Font2 are pushed to existing day cells through
 * InvatedFont and to new ones as RefreshMonth creates them. The DateTime property reads the
 * checked day cell back, combining it with the list texts and the clock label.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using BelvoTia.IHelper;
using BelvoTia.ITemplate;
namespace BelvoTia.IControl
{
    public partial class BelvoTiaCalendar : DSkinUserControl
    {
        public BelvoTiaCalendar()
        {
            InitializeComponent();
            // The year list holds 59 entries, 1990 through 2048; if the current year falls outside
            // that range the year index stays 0 and 1990 is preselected.
            string[] years = new string[59];
            int year = 0;
            int month = 0;
            for (int i = 0; i < years.Length; i++)
            {
                years[i] = (i + 1990).ToString() + "年";
                if (i == DateTime.Now.Year - 1990)
                {
                    year = i;
                }
            }
            string[] months = new string[12];
            for (int i = 0; i < months.Length; i++)
            {
                // Months are zero-padded, e.g. index 2 becomes "03月", so stripping "月" later
                // yields a two-digit month for parsing.
                months[i] = string.Format("{0}月", (i + 1).ToString().PadLeft(2, '0'));
                if (i == DateTime.Now.Month - 1)
                {
                    month = i;
                }
            }
            belvoTiaComboBoxEx1.Items = years;
            belvoTiaComboBoxEx2.Items = months;
            belvoTiaComboBoxEx1.SelectedIndex = year;
            belvoTiaComboBoxEx2.SelectedIndex = month;
        }
        /// <summary>
        /// Static, so one week-header font is shared by every calendar instance, unlike Font1 and
        /// Font2.
        /// </summary>
        public static Font WeekFont = new Font("微软雅黑", 9f);
        /// <summary>
        /// Each calendar has its own Font1 and Font2, so setting them changes only this instance's
        /// day cells.
        /// </summary>
        public Font font1 = new Font("微软雅黑", 9f);
        public Font font2 = new Font("微软雅黑", 9f);
        public Font Font1
        {
            get
            {
                return font1;
            }
            set
            {
                font1 = value;
                InvatedFont();
            }
        }
        public Font Font2
        {
            get
            {
                return font2;
            }
            set
            {
                font2 = value;
                InvatedFont();
            }
        }
        private int _itemWidth = 40;
        public int ItemWidth
        {
            get
            {
                return _itemWidth;
            }
            set
            {
                _itemWidth = value;
                // This rebuilds the grid for the month chosen in the lists.
                belvoTiaComboBox1_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Walks the grid and updates only the day cells; header and filler controls are skipped by
        /// the type test.
        /// </summary>
        public void InvatedFont()
        {
            for (int i = 0; i < MonthBaseControl.DUIControls.Count; i++)
            {
                var item = MonthBaseControl.DUIControls[i] as DateTimeDayItemTemplate;
                if (item != null)
                {
                    item.Font1 = Font1;
                    item.Font2 = Font2;
                }
            }
        }
        /// <summary>
        /// Clears the grid and rebuilds it for the month of dt: a header row at y = 0, then day
        /// rows starting at y = ItemWidth, with every column offset 10 pixels from the left.
        /// </summary>
        public void RefreshMonth(DateTime dt)
        {
            MonthBaseControl.DUIControls.Clear();
            ChineseCalendarHelper chc = new ChineseCalendarHelper(dt);
            int iDays = 0;
            switch (dt.Month)
            {
                case 1:
                    iDays = 31;
                    break;
                case 2:
                    // February's length comes from the helper's IsLeapYear; every other month uses
                    // a fixed count.
                    iDays = chc.IsLeapYear ? 29 : 28;
                    break;
                case 3:
                    iDays = 31;
                    break;
                case 4:
                    iDays = 30;
                    break;
                case 5:
                    iDays = 31;
                    break;
                case 6:
                    iDays = 30;
                    break;
                case 7:
                    iDays = 31;
                    break;
                case 8:
                    iDays = 31;
                    break;
                case 9:
                    iDays = 30;
                    break;
                case 10:
                    iDays = 31;
                    break;
                case 11:
                    iDays = 30;
                    break;
                case 12:
                    iDays = 31;
                    break;
            }
            int iRowIndex = 0;
            DuiBaseControl duicontroltop = new DuiBaseControl();
            duicontroltop.BackColor = Color.Transparent;
            duicontroltop.Location = new Point(0, 0);
            string[] headers = new string[] { "日", "一", "二", "三", "四", "五", "六" };
            for (int i = 0; i < headers.Length; i++)
            {
                DuiLabel dl = new DuiLabel();
                dl.Text = headers[i];
                dl.Font = WeekFont;
                dl.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
                dl.ForeColor = Color.FromArgb(45, 151, 222);
                dl.Size = new Size(ItemWidth, ItemWidth);
                dl.Location = new Point(i * ItemWidth + 10, 0);
                dl.TextAlign = ContentAlignment.MiddleCenter;
                duicontroltop.Controls.Add(dl);
            }
            // Width covers seven columns plus the 10-pixel margin on each side, e.g. 7 * 40 + 20 =
            // 300 for the default ItemWidth.
            duicontroltop.Size = new Size(7 * ItemWidth + 20, ItemWidth);
            MonthBaseControl.DUIControls.Add(duicontroltop);
            for (int i = 1; i <= iDays; i++)
            {
                chc = new ChineseCalendarHelper(DateTime.Parse(dt.ToString("yyyy-MM-") + i.ToString("00")));
                if (i == 1)
                {
                    // Pads the first row with empty cells before day 1; if the 1st is a Wednesday
                    // (index 3), columns 0 to 2 get fillers.
                    for (int w = 0; w < Index(chc.WeekDayStr); w++)
                    {
                        DuiBaseControl duicontrol = new DuiBaseControl();
                        duicontrol.Size = new Size(ItemWidth, ItemWidth);
                        duicontrol.Location = new Point(w * ItemWidth + 10, ItemWidth);
                        // Day 1 is odd and so gets the darker shade; this choice makes the filler
                        // shading alternate continuously into it, e.g. with the 1st at index 3,
                        // columns 0 and 2 get Gainsboro and column 1 the darker shade.
                        duicontrol.BackColor = Index(chc.WeekDayStr) % 2 == 0 ? (w % 2 != 0 ? Color.FromArgb(30, Color.Gainsboro) : Color.FromArgb(10, Color.Black)) : (w % 2 == 0 ? Color.FromArgb(30, Color.Gainsboro) : Color.FromArgb(10, Color.Black));
                        MonthBaseControl.DUIControls.Add(duicontrol);
                    }
                }
                if (i == iDays)
                {
                    // Fills the rest of the last row after the final day, with shading that
                    // continues the alternation from iDays onward.
                    for (int w = Index(chc.WeekDayStr) + 1; w < 7; w++)
                    {
                        DuiBaseControl duicontrol = new DuiBaseControl();
                        duicontrol.Size = new Size(ItemWidth, ItemWidth);
                        duicontrol.Location = new Point(w * ItemWidth + 10, iRowIndex * ItemWidth + ItemWidth);
                        duicontrol.BackColor = (w - Index(chc.WeekDayStr) + iDays) % 2 == 0 ? Color.FromArgb(30, Color.Gainsboro) : Color.FromArgb(10, Color.Black);
                        MonthBaseControl.DUIControls.Add(duicontrol);
                    }
                }
                DateTimeDayItemTemplate iDTemplate = new DateTimeDayItemTemplate();
                iDTemplate.Size = new Size(ItemWidth, ItemWidth);
                // Column comes from the weekday and row from iRowIndex, shifted down one ItemWidth
                // to sit below the header.
                iDTemplate.Location = new Point(Index(chc.WeekDayStr) * ItemWidth + 10, iRowIndex * ItemWidth + ItemWidth);
                iDTemplate.BackColor = i % 2 == 0 ? Color.FromArgb(30, Color.Gainsboro) : Color.FromArgb(10, Color.Black);
                iDTemplate.IsSelected = false;
                // The helper is kept on the cell so the lunar data stays with each day.
                iDTemplate.Tag = chc;
                iDTemplate.Value = i.ToString();
                iDTemplate.Value2 = chc.ChineseDayString;
                iDTemplate.Font1 = Font1;
                iDTemplate.Font2 = Font2;
                iDTemplate.ValueForeColor = Color.FromArgb(150, 150, 150);
                // Year, month and day are folded into one number so only the date, not the time,
                // is compared; e.g. 2024-03-05 gives 2024*372 + 93 + 5.
                if (chc.Date.Year * 12 * 31 + chc.Date.Month * 31 + chc.Date.Day == DateTime.Now.Year * 12 * 31 + DateTime.Now.Month * 31 + DateTime.Now.Day)
                {
                    iDTemplate.ValueForeColor = Color.FromArgb(45, 151, 222);
                }
                MonthBaseControl.DUIControls.Add(iDTemplate);
                // A Saturday ends a row, but not on the month's last day, so trailing fillers stay
                // on that row.
                if (chc.WeekDayStr == "星期六" && i != iDays)
                {
                    iRowIndex++;
                }
            }
        }
        /// <summary>
        /// Maps the weekday names used by the helper to grid columns, Sunday first; any other
        /// string maps to 7.
        /// </summary>
        public int Index(string str)
        {
            switch (str)
            {
                case "星期日": return 0;
                case "星期一": return 1;
                case "星期二": return 2;
                case "星期三": return 3;
                case "星期四": return 4;
                case "星期五": return 5;
                case "星期六": return 6;
                default: return 7;
            }
        }
        /// <summary>
        /// Inverse of Index; indices outside 0 to 6 give an empty string.
        /// </summary>
        public string WeekStr(int index)
        {
            switch (index)
            {
                case 0: return "星期日";
                case 1: return "星期一";
                case 2: return "星期二";
                case 3: return "星期三";
                case 4: return "星期四";
                case 5: return "星期五";
                case 6: return "星期六";
                default: return "";
            }
        }
        /// <summary>
        /// Returns the current time unless a day cell is checked; then the date is built from the
        /// list texts, the cell's day number and the clock label's time, and the last checked cell
        /// found wins.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                DateTime dt = DateTime.Now;
                for (int i = 0; i < MonthBaseControl.DUIControls.Count; i++)
                {
                    var item = MonthBaseControl.DUIControls[i] as DateTimeDayItemTemplate;
                    if (item != null)
                    {
                        if (item.IsChecked)
                        {
                            dt = DateTime.Parse(string.Format("{0}-{1}-{2} {3}",
                                belvoTiaComboBoxEx1.SelectedText.Replace("年", ""),
                                belvoTiaComboBoxEx2.SelectedText.Replace("月", ""),
                                item.Value, this.belvoTiaLabel1.Text));
                        }
                    }
                }
                return dt;
            }
        }
        /// <summary>
        /// Shared by both lists and by the ItemWidth setter; it rebuilds only when both lists have
        /// a selection, e.g. "2024年" and "03月" parse as 2024-03-01 00:00:00, and any exception from
        /// parsing or rebuilding is swallowed.
        /// </summary>
        private void belvoTiaComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (belvoTiaComboBoxEx1.SelectedIndex >= 0 && belvoTiaComboBoxEx2.SelectedIndex >= 0)
                    RefreshMonth(DateTime.Parse(string.Format("{0}-{1}-01 00:00:00",
                        belvoTiaComboBoxEx1.Items[belvoTiaComboBoxEx1.SelectedIndex].Replace("年", ""),
                        belvoTiaComboBoxEx2.Items[belvoTiaComboBoxEx2.SelectedIndex].Replace("月", ""))));
            }
            catch { }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The designer sets a 1000 ms interval, so the label shows the time to the second, and
            // the DateTime property reads that text back.
            belvoTiaLabel1.Text = DateTime.Now.ToString("HH:mm:ss");
        }
        private void belvoTiaButton2_Click(object sender, EventArgs e)
        {
            // Index i in the year list is year 1990 + i, so the list is moved only when it is not
            // already on the current year.
            if (belvoTiaComboBoxEx1.SelectedIndex + 1990 != DateTime.Now.Year)
            {
                belvoTiaComboBoxEx1.SelectedIndex = DateTime.Now.Year - 1990;
            }
            // Month index is zero-based, so the current month is at Month - 1.
            if (belvoTiaComboBoxEx2.SelectedIndex + 1 != DateTime.Now.Month)
            {
                belvoTiaComboBoxEx2.SelectedIndex = DateTime.Now.Month - 1;
            }
        }
    }
}
