using System;
using System.Windows.Forms;
using DSkin.Controls;

namespace BelvoTia.IControl
{
    /// <summary>
    /// Pop-up content of BelvoTiaDateTimePicker: a month calendar above a 清空 (clear) button.
    /// Picking a day or clearing raises DateSelected; the picker then reads DateTime and IsClear.
    /// </summary>
    public class BelvoTiaDateTimeChoser : DSkinUserControl
    {
        private MonthCalendar monthCalendar;
        private BelvoTiaButton btnClear;
        /// <summary>
        /// The calendar drops the time of day, so the chosen value is kept here: its date follows
        /// the calendar's selection and its time is kept until a day is picked.
        /// </summary>
        private DateTime _dateTime = DateTime.Now;

        /// <summary>
        /// 在选择日期或清空时发生
        /// </summary>
        public event EventHandler DateSelected;

        public BelvoTiaDateTimeChoser()
        {
            InitializeComponent();
            this.monthCalendar.DateChanged += (s, e) =>
            {
                _dateTime = e.Start.Date + _dateTime.TimeOfDay;
            };
            // A picked day takes the clock's time, like the month view of BelvoTiaCalendar.
            this.monthCalendar.DateSelected += (s, e) =>
            {
                _dateTime = e.Start.Date + DateTime.Now.TimeOfDay;
                IsClear = false;
                OnDateSelected(EventArgs.Empty);
            };
            this.btnClear.Click += (s, e) =>
            {
                IsClear = true;
                OnDateSelected(EventArgs.Empty);
            };
        }

        /// <summary>
        /// 日历
        /// </summary>
        public MonthCalendar MonthCalendar
        {
            get { return monthCalendar; }
        }

        /// <summary>
        /// 选择的时间
        /// </summary>
        public DateTime DateTime
        {
            get { return _dateTime; }
        }

        /// <summary>
        /// 是否已清空
        /// </summary>
        public bool IsClear { get; private set; }

        protected virtual void OnDateSelected(EventArgs e)
        {
            if (DateSelected != null)
            {
                DateSelected(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.monthCalendar = new System.Windows.Forms.MonthCalendar();
            this.btnClear = new BelvoTia.IControl.BelvoTiaButton();
            this.SuspendLayout();
            // 
            // monthCalendar
            // 
            this.monthCalendar.Location = new System.Drawing.Point(0, 0);
            this.monthCalendar.MaxSelectionCount = 1;
            this.monthCalendar.Name = "monthCalendar";
            // 
            // btnClear
            // 
            this.btnClear.BaseColor = System.Drawing.Color.DodgerBlue;
            this.btnClear.ForeColor = System.Drawing.Color.White;
            this.btnClear.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(55, 24);
            this.btnClear.Text = "清空";
            // 
            // BelvoTiaDateTimeChoser
            // 
            // The pop-up hosts this control in a drop-down menu, whose font it takes; with that font
            // set first, the calendar has its final size before the pop-up is sized from it.
            this.BackColor = System.Drawing.Color.White;
            this.Font = System.Drawing.SystemFonts.MenuFont;
            this.Controls.Add(this.monthCalendar);
            this.Controls.Add(this.btnClear);
            this.btnClear.Location = new System.Drawing.Point(this.monthCalendar.Width - 58, this.monthCalendar.Height + 3);
            this.Name = "BelvoTiaDateTimeChoser";
            this.Size = new System.Drawing.Size(this.monthCalendar.Width, this.monthCalendar.Height + 30);
            this.ResumeLayout(false);
        }
    }
}
