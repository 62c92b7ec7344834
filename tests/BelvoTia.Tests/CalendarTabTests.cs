/*
 * Covers the dynamic tab bar, the month calendar and the date-time picker on real forms. Send
 * invokes Control's protected On... handlers by reflection, Click replays the handler calls of a
 * left click, and Field reads private fields so the tests can reach inner parts. Drawing is
 * verified by comparing snapshot pixels before and after a change, and the sliding markers by
 * polling their position. NewBar builds the 300 by 40 bar with three tabs that most tab tests
 * share, and NewPicker adds a picker at (10, 10).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelvoTia.IControl;
using BelvoTia.IHelper;
using BelvoTia.ITemplate;
using DSkin.Controls;
using Xunit;

namespace BelvoTia.Tests
{
    [Collection("UI")]
    public class CalendarTabTests
    {
        private static Form NewForm()
        {
            // Moves the cursor to the screen origin, away from the form placed at (200, 200), so
            // the pointer does not rest over a control under test.
            Cursor.Position = new Point(0, 0);
            return new Form { ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = new Point(200, 200), Size = new Size(520, 420) };
        }

        /// <summary>Calls a Control's protected input method (On...) as WinForms would.</summary>
        private static void Send(Control c, string method, EventArgs e)
        {
            // The method is taken from Control, so an override in a subclass still runs through
            // virtual dispatch. In Click, OnClick(EventArgs) is found for a MouseEventArgs, so the
            // lookup also accepts a parameter of a base type.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        private static void Click(Control c, int x = 5, int y = 5)
        {
            // All four handlers get the same left-button arguments at (x, y), which default to (5,
            // 5), in the order down, up, click, mouse click.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            Send(c, "OnMouseDown", e);
            Send(c, "OnMouseUp", e);
            Send(c, "OnClick", e);
            Send(c, "OnMouseClick", e);
        }

        private static T Field<T>(object o, string name)
        {
            // Finds private fields declared on the object's runtime type itself; a private field
            // declared only on a base class is not found.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Compares over a's area only, so b must be at least as large as a.
        /// </summary>
        private static int Differences(Bitmap a, Bitmap b)
        {
            int n = 0;
            for (int x = 0; x < a.Width; x++)
            {
                for (int y = 0; y < a.Height; y++)
                {
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                    {
                        n++;
                    }
                }
            }
            return n;
        }

        private static BelvoTiaDynamicTabBar NewBar(Form form, ControlPaintStyle style)
        {
            // Three items in a bar 300 wide; with full-width items each gets 100, as the layout
            // test checks.
            BelvoTiaDynamicTabBar bar = new BelvoTiaDynamicTabBar { Location = Point.Empty, Size = new Size(300, 40), PaintStyle = style };
            form.Controls.Add(bar);
            bar.AddItem("消息");
            bar.AddItem("联系人");
            bar.AddItem("设置");
            return bar;
        }

        // J11: a click on a tab selects and restyles it, draws the marker, raises ItemClick and switches the linked page.
        [Fact]
        public void J11_TabBarClickSelectsTabAndSwitchesPage()
        {
            using (Form form = NewForm())
            {
                DSkinTabControl pages = new DSkinTabControl { Location = new Point(0, 50), Size = new Size(300, 200) };
                pages.TabPages.Add("a");
                pages.TabPages.Add("b");
                pages.TabPages.Add("c");
                form.Controls.Add(pages);
                BelvoTiaDynamicTabBar bar = NewBar(form, ControlPaintStyle.Style1);
                bar.BandTabControl = pages;
                int clicked = -1;
                bar.ItemClick += (s, e) => clicked = e.Index;
                form.Show();
                Application.DoEvents();
                Bitmap before = Ui.Snap(bar);

                Click(bar.Items[2]);

                Assert.Equal(2, clicked);
                Assert.Equal(2, bar.SelectedIndex);
                Assert.Same(bar.Items[2], bar.SelectedItem);
                Assert.Equal(2, pages.SelectedIndex);
                Assert.Equal(bar.Style1SelectedFontNormalColor, bar.Items[2].ForeColor);
                // The selected tab takes the selected colour and a font 4 points larger than
                // Style1Font, while the first tab returns to the normal colour and size.
                Assert.Equal(bar.Style1Font.Size + 4, bar.Items[2].Font.Size);
                Assert.Equal(bar.Style1FontNormalColor, bar.Items[0].ForeColor);
                Assert.Equal(bar.Style1Font.Size, bar.Items[0].Font.Size);
                // The triangle now stands under the middle of the third tab instead of the first.
                Bitmap after = Ui.Snap(bar);
                // x 250 and x 50 are the centres of tabs 2 and 0, each 100 wide, and y 37 lies
                // near the bottom edge where the triangle is drawn.
                Assert.NotEqual(before.GetPixel(250, 37), after.GetPixel(250, 37));
                Assert.NotEqual(before.GetPixel(50, 37), after.GetPixel(50, 37));
            }
        }

        [Theory]
        [InlineData(ControlPaintStyle.Style2)]
        [InlineData(ControlPaintStyle.Style3)]
        [InlineData(ControlPaintStyle.Style5)]
        [InlineData(ControlPaintStyle.Style7)]
        [InlineData(ControlPaintStyle.Style8)]
        [InlineData(ControlPaintStyle.Style9)]
        public void TabBarMarkerFollowsSelection(ControlPaintStyle style)
        {
            using (Form form = NewForm())
            {
                BelvoTiaDynamicTabBar bar = NewBar(form, style);
                form.Show();
                Application.DoEvents();
                Bitmap first = Ui.Snap(bar);
                bar.SelectedIndex = 2;
                // Style 9's underline slides to the tab frame by frame.
                Ui.Pump(() =>
                {
                    Point line = bar.DrawLine9Start;
                    // The underline reaches the third tab at x 200 in this bar.
                    return line.X == bar.Items[2].Location.X;
                });
                // Any changed pixel counts: the assertion shows only that the marker drawing
                // changed, not where it went.
                Assert.True(Differences(first, Ui.Snap(bar)) > 0);
            }
        }

        [Fact]
        public void TabBarStyles4And6RestyleTheSelectedItem()
        {
            using (Form form = NewForm())
            {
                // Two distinct blank bitmaps let Assert.Same tell which image each item received.
                Image normal = new Bitmap(4, 4), hover = new Bitmap(4, 4);
                BelvoTiaDynamicTabBar bar = NewBar(form, ControlPaintStyle.Style4);
                bar.Style4NomalBackImage = normal;
                bar.Style4HoverBackImage = hover;
                bar.SelectedIndex = 1;
                Assert.Same(hover, bar.Items[1].NormalImage);
                Assert.Same(normal, bar.Items[0].NormalImage);

                // After switching to Style6, a new selection gets the Style6 bottom border, and
                // the tab selected before loses it to a transparent colour.
                bar.PaintStyle = ControlPaintStyle.Style6;
                bar.SelectedIndex = 2;
                Assert.Equal(bar.Style6lineWidth, bar.Items[2].Borders.BottomWidth);
                Assert.Equal(bar.Style6lineColor, bar.Items[2].Borders.BottomColor);
                Assert.Equal(Color.Transparent, bar.Items[1].Borders.BottomColor);
            }
        }

        [Fact]
        public void TabBarLayoutSharesWidthAndFollowsOrientation()
        {
            using (Form form = NewForm())
            {
                BelvoTiaDynamicTabBar bar = NewBar(form, ControlPaintStyle.Style2);
                // 300 / 3 = 100 per tab, laid end to end from 0. Widening the bar to 360 lays them
                // out again at 120 each.
                Assert.Equal(new[] { 0, 100, 200 }, new[] { bar.Items[0].Left, bar.Items[1].Left, bar.Items[2].Left });
                Assert.All(bar.Items, i => Assert.Equal(new Size(100, 40), i.Size));
                bar.Width = 360;
                Assert.Equal(new[] { 0, 120, 240 }, new[] { bar.Items[0].Left, bar.Items[1].Left, bar.Items[2].Left });

                // Without IsFullItem new tabs keep their own width and simply follow the others.
                bar.IsFullItem = false;
                ITabBarItem extra = bar.AddItem("更多");
                extra.Width = 50;
                // The extra tab starts at 360, just after the three 120-wide tabs, and keeps its
                // width of 50 at the bar's height of 40.
                Assert.Equal(new Rectangle(360, 0, 50, 40), extra.Bounds);

                BelvoTiaDynamicTabBar side = new BelvoTiaDynamicTabBar { Size = new Size(80, 300) };
                side.Orientation = Orientation.Vertical;
                form.Controls.Add(side);
                side.AddItem("一");
                side.AddItem("二");
                side.AddItem("三");
                // Vertical tabs are stacked from the top at 300 / 3 = 100 each, every one as wide
                // as the bar's 80.
                Assert.Equal(new Rectangle(0, 100, 80, 100), side.Items[1].Bounds);
                Assert.Equal(200, side.Items[2].Top);
            }
        }

        [Fact]
        public void TabBarDrivesLinkedTabControlWithHiddenHeaders()
        {
            using (Form form = NewForm())
            {
                DSkinTabControl pages = new DSkinTabControl { Size = new Size(300, 200) };
                pages.TabPages.Add("a");
                pages.TabPages.Add("b");
                pages.TabPages.Add("c");
                form.Controls.Add(pages);
                BelvoTiaDynamicTabBar bar = NewBar(form, ControlPaintStyle.Style2);
                bar.SelectedIndex = 1;
                bar.BandTabControl = pages;
                // Linking after index 1 was selected moves the page to 1 at once. The headers are
                // hidden by a fixed size mode with a 1-pixel item height.
                Assert.Equal(1, pages.SelectedIndex);
                Assert.Equal(TabSizeMode.Fixed, pages.SizeMode);
                Assert.Equal(1, pages.ItemSize.Height);
                bar.SelectedIndex = 2;
                Assert.Equal(2, pages.SelectedIndex);
                // An index past the tabs selects no item; the underline slides still running for
                // the earlier selections stop instead of reading a tab that is not there.
                bar.SelectedIndex = 5;
                Assert.Null(bar.SelectedItem);
                Ui.Pump(() => false, 300);
            }
        }

        private static List<DateTimeDayItemTemplate> Days(BelvoTiaCalendar calendar)
        {
            // Day cells are the DateTimeDayItemTemplate items in the private MonthBaseControl,
            // sorted top to bottom and then left to right, so index i holds day i + 1.
            return Field<BelvoTiaBaseControl>(calendar, "MonthBaseControl").DUIControls.OfType<DateTimeDayItemTemplate>().OrderBy(d => d.Top).ThenBy(d => d.Left).ToList();
        }

        // J12: the month grid with weekdays, lunar days and today; picking a month, clicking a day, and 今日.
        [Fact]
        public void J12_CalendarShowsMonthAndReturnsClickedDay()
        {
            using (Form form = NewForm())
            {
                BelvoTiaCalendar calendar = new BelvoTiaCalendar();
                form.Controls.Add(calendar);
                form.Show();
                Application.DoEvents();
                DateTime today = DateTime.Today;
                List<DateTimeDayItemTemplate> days = Days(calendar);
                Assert.Equal(DateTime.DaysInMonth(today.Year, today.Month), days.Count);
                foreach (DateTimeDayItemTemplate day in days)
                {
                    DateTime date = new DateTime(today.Year, today.Month, int.Parse(day.Value));
                    // Columns are 40 wide behind a 10-pixel inset, starting with Sunday: a
                    // Wednesday (DayOfWeek 3) sits at 3 * 40 + 10 = 130.
                    Assert.Equal((int)date.DayOfWeek * 40 + 10, day.Left);
                    // Value2 holds the lunar day name that ChineseCalendarHelper gives for the
                    // same date.
                    Assert.Equal(new ChineseCalendarHelper(date).ChineseDayString, day.Value2);
                }
                Assert.Equal(Color.FromArgb(45, 151, 222), days[today.Day - 1].ValueForeColor);
                // Today's cell is blue and the next day's is grey. The modulo wraps past the
                // month's end, so the 31st of a 31-day month compares against index 0, the 1st.
                Assert.Equal(Color.FromArgb(150, 150, 150), days[today.Day % days.Count].ValueForeColor);

                BelvoTiaComboBoxEx years = Field<BelvoTiaComboBoxEx>(calendar, "belvoTiaComboBoxEx1");
                BelvoTiaComboBoxEx months = Field<BelvoTiaComboBoxEx>(calendar, "belvoTiaComboBoxEx2");
                // The year list starts at 1990, so index 30 is 2020; month index 1 is February,
                // which has 29 days in that leap year.
                years.SelectedIndex = 2020 - 1990;
                months.SelectedIndex = 1;
                days = Days(calendar);
                Assert.Equal(29, days.Count);
                Click(days[9]);
                Click(days[11]);
                // Clicking day 10 and then day 12 leaves only 12 checked, so each click clears the
                // earlier choice.
                Assert.Equal(new[] { "12" }, days.Where(d => d.IsChecked).Select(d => d.Value));
                Control clock = Field<Control>(calendar, "belvoTiaLabel1");
                Ui.Pump(() => clock.Text != "00:00:00");
                // The clock label starts at 00:00:00 and is polled until it shows a time; DateTime
                // combines the checked day with that time of day.
                Assert.Equal(new DateTime(2020, 2, 12) + TimeSpan.Parse(clock.Text), calendar.DateTime);

                // belvoTiaButton2 resets both combos to the current year and month, in the forms
                // year + 年 and two-digit month + 月, and rebuilds the grid.
                Click(Field<Control>(calendar, "belvoTiaButton2"));
                Assert.Equal(today.Year + "年", years.SelectedText);
                Assert.Equal(today.Month.ToString("00") + "月", months.SelectedText);
                Assert.Equal(DateTime.DaysInMonth(today.Year, today.Month), Days(calendar).Count);
                // The new grid has no checked day, so DateTime falls back to now.
                Assert.Equal(today, calendar.DateTime.Date);
            }
        }

        [Fact]
        public void CalendarGridFollowsMonthLengthWeekdaysAndLunarDays()
        {
            using (BelvoTiaCalendar calendar = new BelvoTiaCalendar())
            {
                // RefreshMonth builds the grid without the control ever being shown.
                calendar.RefreshMonth(new DateTime(2024, 2, 1));
                List<DateTimeDayItemTemplate> days = Days(calendar);
                Assert.Equal(29, days.Count);
                // 2024-02-01 is a Thursday; Saturday the 3rd closes the first row.
                Assert.Equal(new Point(4 * 40 + 10, 40), days[0].Location);
                Assert.Equal(new Point(6 * 40 + 10, 40), days[2].Location);
                // The 4th, a Sunday, wraps to column 0 of the second row; rows are 40 apart
                // starting at y 40, so the 29th, a Thursday, lands in the fifth row at y 200.
                Assert.Equal(new Point(10, 80), days[3].Location);
                Assert.Equal(new Point(4 * 40 + 10, 5 * 40), days[28].Location);
                // The lunar new year fell on 2024-02-10, the lantern festival on the 24th.
                Assert.Equal("初一", days[9].Value2);
                Assert.Equal("十五", days[23].Value2);
                // The 9th, the day before the lunar new year, is the 30th of the previous lunar
                // month.
                Assert.Equal("三十", days[8].Value2);

                calendar.ItemWidth = 30;
                // ItemWidth sets both the width and the height of each cell.
                Assert.Equal(new Size(30, 30), Days(calendar)[0].Size);
            }
        }

        private static BelvoTiaDateTimePicker NewPicker(Form form)
        {
            BelvoTiaDateTimePicker picker = new BelvoTiaDateTimePicker { Location = new Point(10, 10) };
            form.Controls.Add(picker);
            return picker;
        }

        /// <summary>Presses the mouse on a day of the month calendar, as a user picks it.</summary>
        private static void PickDay(MonthCalendar calendar, DateTime day)
        {
            // Scans each row top to bottom with HitTest until the wanted day is hit, then presses
            // 3 pixels right of and below that first hit so the click lands inside the cell. It
            // throws if the day is not in view.
            for (int y = 0; y < calendar.Height; y++)
            {
                for (int x = 0; x < calendar.Width; x++)
                {
                    MonthCalendar.HitTestInfo hit = calendar.HitTest(x, y);
                    if (hit.HitArea == MonthCalendar.HitArea.Date && hit.Time.Date == day)
                    {
                        MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x + 3, y + 3, 0);
                        Send(calendar, "OnMouseDown", e);
                        Send(calendar, "OnMouseUp", e);
                        return;
                    }
                }
            }
            throw new InvalidOperationException("day not shown");
        }

        // J13: a click drops the calendar below the field; picking a day closes it, shows the date and raises ValueChanged.
        [Fact]
        public void J13_DatePickerDropsCalendarAndTakesPickedDay()
        {
            using (Form form = NewForm())
            {
                BelvoTiaDateTimePicker picker = NewPicker(form);
                // The custom yyyy-MM-dd format keeps the text checks independent of the culture.
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = "yyyy-MM-dd";
                picker.DateTime = new DateTime(2021, 3, 4, 10, 0, 0);
                Assert.Equal("2021-03-04", picker.Text);
                int drops = 0, changes = 0;
                object sender = null;
                picker.DropDown += (s, e) => drops++;
                picker.ValueChanged += (s, e) => { changes++; sender = s; };
                form.Show();
                Application.DoEvents();

                // BtnText is the private button that opens the drop-down.
                Click(Field<DSkinButton>(picker, "BtnText"));
                Application.DoEvents();
                ToolStripDropDown drop = Field<ToolStripDropDown>(picker, "toolStripDropDown");
                Assert.Equal(1, drops);
                Assert.True(drop.Visible);
                // The drop-down opens at the picker's bottom-left corner, given in screen
                // coordinates.
                Assert.Equal(picker.PointToScreen(new Point(0, picker.Height)), drop.Location);

                // The day is picked on the MonthCalendar inside the private chooser.
                PickDay(Field<BelvoTiaDateTimeChoser>(picker, "_dateTimeChoser").MonthCalendar, new DateTime(2021, 3, 15));
                Application.DoEvents();

                Assert.False(drop.Visible);
                Assert.Equal("2021-03-15", picker.Text);
                Assert.Equal(new DateTime(2021, 3, 15), picker.DateTime.Date);
                Assert.Equal(1, changes);
                // ValueChanged is raised with the inner DateTimePicker as sender, not the wrapper.
                Assert.Same(picker.DateTimePicker, sender);

                // Disposing the form disposes the picker, its drop-down and the calendar in it.
                form.Dispose();
                Assert.True(drop.IsDisposed);
                Assert.True(Field<BelvoTiaDateTimeChoser>(picker, "_dateTimeChoser").IsDisposed);
            }
        }

        [Fact]
        public void DatePickerFormatsTheValue()
        {
            using (Form form = NewForm())
            {
                BelvoTiaDateTimePicker picker = NewPicker(form);
                // With no format set, the text shows the time as HH:mm:ss.
                Assert.Equal(picker.DateTime.ToString("HH:mm:ss"), picker.Text);
                DateTime value = new DateTime(2022, 11, 5, 8, 7, 6);
                picker.DateTime = value;
                Assert.Equal("08:07:06", picker.Text);
                picker.Format = DateTimePickerFormat.Short;
                // Short and Long follow the current culture's short and long date strings.
                Assert.Equal(value.ToShortDateString(), picker.Text);
                picker.Format = DateTimePickerFormat.Long;
                Assert.Equal(value.ToLongDateString(), picker.Text);
            }
        }

        [Fact]
        public void DatePickerClearShowsEmptyTextAndClosingKeepsCalendarDate()
        {
            using (Form form = NewForm())
            {
                BelvoTiaDateTimePicker picker = NewPicker(form);
                picker.Format = DateTimePickerFormat.Short;
                picker.DateTime = new DateTime(2021, 3, 4);
                form.Show();
                BelvoTiaDateTimeChoser choser = Field<BelvoTiaDateTimeChoser>(picker, "_dateTimeChoser");
                ToolStripDropDown drop = Field<ToolStripDropDown>(picker, "toolStripDropDown");

                // Closing without picking writes the calendar's date back.
                picker.ShowDateSelected();
                // The drop-down is open, the calendar's date is changed directly, and the
                // drop-down is closed without a pick.
                choser.MonthCalendar.SetDate(new DateTime(2021, 4, 9));
                drop.Close();
                Application.DoEvents();
                Assert.Equal(new DateTime(2021, 4, 9), picker.DateTime.Date);
                Assert.Equal(new DateTime(2021, 4, 9).ToShortDateString(), picker.Text);

                picker.ShowDateSelected();
                Control clear = null;
                // The clear button is found by its text, 清空, among the chooser's controls; if
                // several match, the last one is used.
                foreach (Control c in choser.Controls)
                {
                    if (c.Text == "清空")
                    {
                        clear = c;
                    }
                }
                Click(clear);
                Application.DoEvents();
                // Clearing sets IsClear, closes the drop-down and leaves the text empty.
                Assert.True(choser.IsClear);
                Assert.False(drop.Visible);
                Assert.Equal("", picker.Text);
            }
        }

        [Fact]
        public void DatePickerRangeReachesCalendarAndDropsValuesOutside()
        {
            using (Form form = NewForm())
            {
                BelvoTiaDateTimePicker picker = NewPicker(form);
                picker.DateTime = new DateTime(2021, 6, 10);
                DateTime min = new DateTime(2021, 6, 1), max = new DateTime(2021, 6, 30);
                picker.MinDate = min;
                picker.MaxDate = max;
                MonthCalendar calendar = Field<BelvoTiaDateTimeChoser>(picker, "_dateTimeChoser").MonthCalendar;
                // MinDate and MaxDate are passed on to the inner MonthCalendar.
                Assert.Equal(min, calendar.MinDate);
                Assert.Equal(max, calendar.MaxDate);
                picker.DateTime = new DateTime(2021, 7, 2);
                // 2 July lies past MaxDate and is dropped, so both the picker and the calendar
                // selection keep 10 June.
                Assert.Equal(new DateTime(2021, 6, 10), picker.DateTime);
                Assert.Equal(new DateTime(2021, 6, 10), calendar.SelectionStart);
            }
        }
    }
}
