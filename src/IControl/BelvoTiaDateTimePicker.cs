/*
 * Builds a date picker from a hidden DSkin date time picker, which holds the value, and a button
 * that shows the value as formatted text. Clicking the button or the control opens a
 * ToolStripDropDown below the control, hosting a BelvoTiaDateTimeChoser. Picking a date copies the
 * chooser's DateTime into the hidden picker, refreshes the text and closes the drop-down. The
 * hidden picker's ValueChanged handler refreshes the text, raises the public ValueChanged field
 * and closes the drop-down again. Closing the drop-down by any other means also copies the
 * chooser's date into the hidden picker.
 */
using DSkin.Controls;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;
using BelvoTia;
using System;
using BelvoTia.IControl; 

namespace BelvoTia.IControl
{
    public class BelvoTiaDateTimePicker : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// 代表日历下拉菜单
        /// </summary>
        private ToolStripDropDown toolStripDropDown = new ToolStripDropDown();
        /// <summary>
        /// 用于存储日历
        /// </summary>
        private ToolStripControlHost toolStripControlHost;
        /// <summary>
        /// 日历选择控件
        /// </summary>
        private BelvoTiaDateTimeChoser _dateTimeChoser;

        /// <summary>
        /// 在选定日历日期改变时发生。
        /// </summary>
        /// 
        [Description("在日历日期改变时发生")]
        public EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// 在日历将要下拉时发生。
        /// </summary>


        [Description("在日历将要下拉时发生")]
        public EventHandler<EventArgs> DropDown;

        public BelvoTiaDateTimePicker()
        {
            InitializeComponent();
            SetLocation();


            // The chooser must exist before SetDataTimeInfo runs at the end of the constructor,
            // because that method reads the chooser's IsClear flag.
            _dateTimeChoser = new BelvoTiaDateTimeChoser();


            _dateTimeChoser.DateSelected += (s, e) =>
            {
                // When the date differs, assigning it raises the hidden picker's ValueChanged,
                // which already closes the drop-down. The explicit Close covers an unchanged date,
                // and the catch closes the drop-down when the assignment throws, for example for a
                // date outside MinDate and MaxDate.
                try
                {
                    DateTimePicker.Value = _dateTimeChoser.DateTime;
                    SetDataTimeInfo();
                    toolStripDropDown.Close();
                }
                catch
                {
                    toolStripDropDown.Close();
                }
            };
            //初始化日历Host
            toolStripControlHost = new ToolStripControlHost(_dateTimeChoser);
            toolStripControlHost.Margin = Padding.Empty;
            toolStripControlHost.Padding = Padding.Empty;
            toolStripControlHost.AutoSize = false;
            //初始化日历下拉菜单
            toolStripDropDown.Padding = Padding.Empty;
            toolStripDropDown.Items.Add(toolStripControlHost);
            // Any close copies the chooser's current date again; the empty catch drops a date the
            // hidden picker rejects.
            toolStripDropDown.Closed += (s, e) =>
            {
                try
                {
                    DateTimePicker.Value = _dateTimeChoser.DateTime;
                }
                catch
                {

                }

            };

            this.SizeChanged += (s, e) =>
            {
                SetLocation();

            };
            // Fills the button from the initial value, replacing the designer's sample text.
            SetDataTimeInfo();
        }

        /// <summary>
        /// Keeps the button 8 pixels narrower than the control and centered vertically: at the
        /// designer size of 154 by 37 it becomes 146 by 28 at (3, 18 - 14 = 4).
        /// </summary>
        private void SetLocation()
        {
            BtnText.Size = new Size(Width - 8, 28);
            BtnText.Location = new Point(3, Height / 2 - BtnText.Height / 2);
        }

        /// <summary>
        /// 获取控件的文本。
        /// </summary>
        public override string Text
        {
            // Read-only; returns what the button shows, which is empty while the chooser is
            // cleared.
            get { return BtnText.Text; }
        }


        public System.Windows.Forms.DateTimePicker DateTimePicker
        {
            get { return dateTimePicker; }
        }


        public ContentAlignment TextAlignment
        {
            get { return BtnText.TextAlign; }
            set { BtnText.TextAlign = value; }
        }

        /// <summary>
        /// 选择的时间，默认当前系统时间
        /// </summary>

        public DateTime DateTime
        {
            get
            { return DateTimePicker.Value; }
            // Sets the hidden picker, which refreshes the text through its ValueChanged handler
            // when the date differs, then moves the chooser's calendar to match. An out-of-range
            // value is dropped by the catch, and both stay unchanged.
            set
            {
                try
                {
                    DateTimePicker.Value = value;

                    if (_dateTimeChoser != null)
                    {
                        _dateTimeChoser.MonthCalendar.SetDate(value);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 最大时间范围，默认系统最大时间
        /// </summary>
        [Description("最大时间")]
        public DateTime MaxDate
        {
            get { return DateTimePicker.MaxDate; }
            set
            {
                // The limit goes to both the hidden picker and the chooser's calendar so that both
                // reject the same dates.
                DateTimePicker.MaxDate = value;
                _dateTimeChoser.MonthCalendar.MaxDate = value;
            }
        }

        /// <summary>
        /// 最小时间范围，默认系统最小时间
        /// </summary>
        /// 
        [Description("最小时间")]
        public DateTime MinDate
        {
            get { return DateTimePicker.MinDate; }
            set
            {
                DateTimePicker.MinDate= value;
                _dateTimeChoser.MonthCalendar.MinDate = value;
            }
        }
        /// <summary>
        /// 获取或者设置日期不时间格式字符串
        /// </summary>
        public string CustomFormat
        {
            get { return DateTimePicker.CustomFormat; }
            // The text is refreshed here because changing the format does not change the value, so
            // no ValueChanged refresh follows.
            set { DateTimePicker.CustomFormat = value; SetDataTimeInfo(); }
        }
        /// <summary>
        /// 获取或者设置日期不时间格式
        /// </summary>
        public DateTimePickerFormat Format
        {
            get { return DateTimePicker.Format; }
            set { DateTimePicker.Format = value; SetDataTimeInfo(); }
        }

        /// <summary>
        /// 选择日期发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _dSkinDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            SetDataTimeInfo();
            OnValueChanged(e);
            toolStripDropDown.Close();     
        }
        /// <summary>
        /// 设置时间信息
        /// </summary>
        public void SetDataTimeInfo()
        {


            // A cleared chooser empties the text whatever the stored value is.
            if (_dateTimeChoser.IsClear) {
                this.BtnText.Text = "";
                return;
            }


            // Time uses a 24-hour pattern, so 1:05:09 PM shows as 13:05:09; Custom uses
            // CustomFormat, which the designer sets to "yyyy-MM-dd".
            switch (Format)
            {
                case DateTimePickerFormat.Long: 
                    BtnText.Text = DateTimePicker.Value.ToLongDateString();
                    break;
                case DateTimePickerFormat.Short:  BtnText.Text = DateTimePicker.Value.ToShortDateString();
                    break;
                case DateTimePickerFormat.Time: BtnText.Text = DateTimePicker.Value.ToString("HH:mm:ss");
                    break;
                case DateTimePickerFormat.Custom: BtnText.Text = DateTimePicker.Value.ToString(CustomFormat);
                    break;
            }

        }

        private void BelvoTiaDateTimePicker_MouseClick(object sender, MouseEventArgs e)
        {
            ShowDateSelected();
        }

        private void BtnShowDataSelectedClick(object sender, EventArgs e)
        {
            ShowDateSelected();
        }

        public void ShowDateSelected()
        {
            OnDropDown(new EventArgs());
            // DropDown is raised before the drop-down opens, at the control's left edge directly
            // below it.
            toolStripDropDown.Show(this, 0, this.Height);
            toolStripDropDown.Focus();
        }

        /// <summary>
        /// ValueChanged and DropDown are public delegate fields, not events; both raisers pass the
        /// hidden picker as sender and do nothing while no handler is attached.
        /// </summary>
        public void OnValueChanged(EventArgs e)
        {
            if (ValueChanged!= null)
            {
                ValueChanged(DateTimePicker, e);
            }
        }

        public void OnDropDown(EventArgs e)
        {
            if (DropDown != null)
            {
                DropDown(DateTimePicker, e);
            }
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BelvoTiaDateTimePicker));
            this.dateTimePicker = new DSkin.Controls.DSkinDateTimePicker();
            this.BtnText = new DSkin.Controls.DSkinButton();
            this.SuspendLayout();
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker.Location = new System.Drawing.Point(3, 11);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(140, 21);
            this.dateTimePicker.TabIndex = 8;
            this.dateTimePicker.Visible = false;
            this.dateTimePicker.ValueChanged += new System.EventHandler(this._dSkinDateTimePicker_ValueChanged);
            // 
            // BtnText
            // 
            this.BtnText.AdaptImage = false;
            this.BtnText.AutoEllipsis = true;
            this.BtnText.BaseColor = System.Drawing.Color.Transparent;
            this.BtnText.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.BtnText.ButtonBorderWidth = 1;
            this.BtnText.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnText.DrawButtonSudoku = true;
            this.BtnText.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.BtnText.HoverColor = System.Drawing.Color.Empty;
            this.BtnText.HoverImage = null;
            this.BtnText.Image = ((System.Drawing.Image)(resources.GetObject("BtnText.Image")));
            this.BtnText.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnText.ImageOffset = new System.Drawing.Point(-10, 0);
            this.BtnText.IsPureColor = true;
            this.BtnText.Location = new System.Drawing.Point(3, 4);
            this.BtnText.Name = "BtnText";
            this.BtnText.NormalImage = null;
            this.BtnText.PressColor = System.Drawing.Color.Empty;
            this.BtnText.PressedImage = null;
            this.BtnText.Radius = 10;
            this.BtnText.ShowButtonBorder = true;
            this.BtnText.Size = new System.Drawing.Size(140, 28);
            this.BtnText.TabIndex = 0;
            this.BtnText.Text = "2016-07-01 11:00:11";
            this.BtnText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnText.TextInnerPadding = new System.Windows.Forms.Padding(5, 5, 25, 5);
            this.BtnText.TextPadding = 0;
            this.BtnText.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.BtnText.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.BtnText.Click += new System.EventHandler(this.BtnShowDataSelectedClick);
            // 
            // BelvoTiaDateTimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.BtnText);
            this.Controls.Add(this.dateTimePicker);
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.Silver;
            this.DuiBackgroundRender.Radius = 6;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Name = "BelvoTiaDateTimePicker";
            this.Size = new System.Drawing.Size(154, 37);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(BelvoTiaDateTimePicker_MouseClick);
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private DSkinButton BtnText;
        private DSkinDateTimePicker dateTimePicker;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The drop-down is not in the components container, so it is disposed separately here.
            if (disposing)
            {
                toolStripDropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
