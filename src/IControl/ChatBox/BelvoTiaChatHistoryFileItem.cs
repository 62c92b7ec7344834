/*
 * Displays one file message in a chat history list as a row with the file's icon, name, size and
 * sender, time sent, and a "view original message" link that shows on hover. Assigning ChatInfo
 * fills the row's text and icon. Reading BcFileItem for the first time builds the row, adds it to
 * BcContent and wires its layout and hover handlers. SetInfoLocation runs on every size change of
 * the control: it stretches BcContent and the row to the control's width and then sets the
 * control's height to the row's height.
 */
using DSkin.DirectUI;
using BelvoTia.IHelper;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;

namespace BelvoTia.IControl.ChatBox
{
    public class BelvoTiaChatHistoryFileItem : DuiBaseControl
    {
        public BelvoTiaChatHistoryFileItem()
        {
            InitializeComponent();
            // The handler is attached only after InitializeComponent, so the Size set there does
            // not call SetInfoLocation while ChatInfo is still null.
            SizeChanged += BelvoTiaChatHistoryFileItem_SizeChanged;
        }

        private void BelvoTiaChatHistoryFileItem_SizeChanged(object sender, EventArgs e)
        {
            SetInfoLocation();
        }

        public void SetInfoLocation()
        {
            // The bitmap and Graphics made here are not used for measuring; only the File branch
            // changes the layout.
            using (var bitmap = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    if (ChatInfo.MsgType == MsgType.File)
                    {
                        BcContent.Width = Width;
                        // Reading BcFileItem here creates the row on first use, so file rows are
                        // built through this call.
                        BcFileItem.Width = BcContent.Width;
                        BcContent.Height = BcFileItem.Height;
                        BcFileItem.Location = new Point(0, 0);
                        BcContent.Location = new Point(0, 0);
                    }
                }
            }
            // The control takes the height of BcContent, which for file messages equals the row
            // height (55 unless it is resized).
            Height = BcContent.Height;
        }
        /// <summary>
        /// Raised when the hover link is clicked, with the ChatInfo passed as sender.
        /// </summary>
        public event EventHandler<EventArgs> OnToOriginalMsg;
        #region   ChatInfo信息
        // 原始信息
        private ChatInfo _chatInfo;
        /// <summary>
        /// 聊天信息
        /// </summary>
        public ChatInfo ChatInfo
        {
            get
            {
                return _chatInfo;
            }
            set
            {
                // The value is stored before the null check, so assigning null clears the message
                // and leaves the labels showing their last text.
                _chatInfo = value;
                if (_chatInfo == null)
                {
                    return;
                }
                if (_chatInfo.UserInfo != null)
                {
                    // IsLoaclPic chooses between loading the avatar from a local file path and
                    // downloading it from picUrl.
                    if (_chatInfo.UserInfo.IsLoaclPic)
                    {
                        _chatInfo.Head = BitMapHelper.GetBitMap(_chatInfo.UserInfo.picUrl);
                    }
                    else
                    {
                        _chatInfo.Head = BitMapHelper.GetImgForUrl(_chatInfo.UserInfo.picUrl);
                    }
                }
                switch (_chatInfo.MsgType)
                {
                    case MsgType.File:
                        {
                            TimeSpan span = DateTime.Now - ChatInfo.DateTime;
                            // span.Days counts only whole days, so the result depends on age. A
                            // message 10 days old shows "M/d", for example "3/5". One 3 days old
                            // shows its weekday name. One 1 day and 20 hours old has Days = 1 and
                            // shows "HH:mm:ss".
                            if (span.Days > 7)
                            {
                                _fileDatetime.Text = ChatInfo.DateTime.ToString("M/d");
                            }
                            else if (span.Days > 1)
                            {
                                _fileDatetime.Text = GetChineNumber(ChatInfo.DateTime.DayOfWeek);
                            }
                            else
                            {
                                _fileDatetime.Text = ChatInfo.DateTime.ToString("HH:mm:ss");
                            }
                            // For file messages MsgValue must hold the file path as a string; the
                            // icon, name, size and click action all derive from it.
                            string path = (string)_chatInfo.MsgValue;
                            Bitmap icon = GetSystemIcon.GetIcon(path, true).ToBitmap();
                            _fileHead.BackgroundImage = icon;
                            _fileName.Text = Path.GetFileName(path);
                            _fileName.ToolTip = _fileName.Text;
                            // The info line reads "size | nickname", with an empty nickname when
                            // there is no UserInfo.
                            _fileinfo.Text = string.Format("{0} | {1}", IoHelper.CountSize(path),
                                ChatInfo.UserInfo != null ? ChatInfo.UserInfo.NickName : "");
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Maps a weekday to its Chinese name. The default branch returns "" and can only be
        /// reached by a DayOfWeek value cast from outside 0–6.
        /// </summary>
        public string GetChineNumber(DayOfWeek week)
        {
            switch (week)
            {
                case DayOfWeek.Monday:
                    return "星期一";
                case DayOfWeek.Tuesday:
                    return "星期二";
                case DayOfWeek.Wednesday:
                    return "星期三";
                case DayOfWeek.Thursday:
                    return "星期四";
                case DayOfWeek.Friday:
                    return "星期五";
                case DayOfWeek.Saturday:
                    return "星期六";
                case DayOfWeek.Sunday:
                    return "星期日";
                default:
                    return "";
            }
        }
        private DuiBaseControl BcContent;
        private readonly DuiBaseControl _fileHead = new DuiBaseControl();
        private readonly DuiLabel _fileName = new DuiLabel();
        private readonly DuiLabel _fileinfo = new DuiLabel();
        private readonly DuiLabel _fileDatetime = new DuiLabel();
        private readonly DuiLabel _filecontrol = new DuiLabel();
        /// <summary>
        /// Backing field for the lazily built row; the getter rebuilds the row if this field is
        /// null or disposed.
        /// </summary>
        private DuiBaseControl _bcFileItem;
        public DuiBaseControl BcFileItem
        {
            get
            {
                // Each rebuild reuses the same readonly child controls, re-adding them and
                // attaching their handlers again.
                if (_bcFileItem == null || _bcFileItem.IsDisposed)
                {
                    _bcFileItem = new DuiBaseControl();
                    BcContent.Controls.Add(_bcFileItem);

                    _fileHead.Size = new Size(40, 40);
                    _fileHead.BackgroundImageLayout = ImageLayout.Center;

                    _bcFileItem.Controls.Add(_fileHead);
                    _fileName.Font = Font;
                    _fileName.AutoSize = false;
                    _fileName.AutoEllipsis = true;
                    _fileName.Height = 18;
                    _fileName.ForeColor = Color.Black;
                    _fileName.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
                    _fileName.MouseClick += _fileName_MouseClick;
                    _fileName.MouseEnter += (a, b) =>
                    {
                        _fileName.ForeColor = Color.DodgerBlue;
                    };
                    _fileName.MouseLeave += (a, b) =>
                    {
                        _fileName.ForeColor = Color.Black;
                    };
                    _bcFileItem.Controls.Add(_fileName);

                    _fileinfo.Font = Font;
                    _fileinfo.AutoSize = false;
                    _fileinfo.AutoEllipsis = true;
                    _fileinfo.Height = 18;
                    _fileinfo.ForeColor = Color.Gray;
                    _fileinfo.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
                    _bcFileItem.Controls.Add(_fileinfo);

                    _fileDatetime.AutoSize = true;
                    _fileDatetime.Font = Font;
                    _fileDatetime.ForeColor = Color.Gray;
                    _fileDatetime.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
                    _bcFileItem.Controls.Add(_fileDatetime);
                    _filecontrol.Visible = false;
                    _filecontrol.AutoSize = true;
                    _filecontrol.Text = "查看原消息";
                    _filecontrol.Font = Font;
                    _filecontrol.ForeColor = Color.DodgerBlue;
                    _filecontrol.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
                    _bcFileItem.Controls.Add(_filecontrol);

                    _filecontrol.MouseClick += (a, b) =>
                    {
                        OnToOriginalMsg?.Invoke(ChatInfo, new EventArgs());
                    };
                    // Lays the row out from its current size. The icon is centred vertically at x
                    // = 5. The name and info labels sit just above and below the middle line, and
                    // the time and link labels are right-aligned 15 px from the edge.
                    _bcFileItem.SizeChanged += (a, b) =>
                    {
                        using (var bitmap = new Bitmap(Width, Height))
                        {
                            using (Graphics g = Graphics.FromImage(bitmap))
                            {
                                SizeF text_size = g.MeasureString(_fileName.Text, Font);
                                if (text_size.Width > _bcFileItem.Width - _fileHead.Width - 15)
                                {
                                    _fileName.Width = _bcFileItem.Width - _fileHead.Width - 15;
                                }
                                else
                                    _fileName.Width = (int)(text_size.Width + 0.5f);
                            }
                        }
                        // This assignment sets the final name width, replacing the measured width
                        // from the block above. For a 250-wide row with the icon at x = 5, the
                        // width is 250 − 40 − 5 − time width − 25.
                        _fileName.Width = _bcFileItem.Width - _fileHead.Width - _fileHead.Left
                        - _fileDatetime.Width - 25;
                        _fileinfo.Width = _bcFileItem.Width - _fileHead.Width - 15;
                        // For the default 250×55 row, the icon is at (5, 27 − 20 = 7), the name at
                        // (50, 27 − 18 − 2 = 7) and the info at (50, 29).
                        _fileHead.Location = new Point(5, _bcFileItem.Height / 2 - _fileHead.Height / 2);
                        _fileName.Location = new Point(5 + _fileHead.Width + _fileHead.Left,
                            _bcFileItem.Height / 2 - _fileName.Height - 2);
                        _fileinfo.Location = new Point(5 + _fileHead.Width + _fileHead.Left, _bcFileItem.Height / 2 + 2);
                        _fileDatetime.Location = new Point(BcFileItem.Width - _fileDatetime.Width - 15, _bcFileItem.Height / 2 - _fileDatetime.Height - 2);
                        _filecontrol.Location = new Point(BcFileItem.Width - _filecontrol.Width - 15, _bcFileItem.Height / 2 + 2);
                    };
                    // The size is set after the SizeChanged handler is attached, so that this
                    // change runs the layout.
                    _bcFileItem.Size = new Size(250, 55);
                    _bcFileItem.MouseEnter += (a, b) =>
                    {
                        // Hovering tints the row with black at alpha 20 and shows the link;
                        // leaving restores a transparent background and hides it.
                        _bcFileItem.BackColor = Color.FromArgb(20, 0, 0, 0);
                        _filecontrol.Visible = true;
                    };
                    _bcFileItem.MouseLeave += (a, b) =>
                    {
                        _bcFileItem.BackColor = Color.Transparent;
                        _filecontrol.Visible = false;
                    };
                }
                return _bcFileItem;
            }
        }
        private void _picBox_MouseDoubleClick(object sender, DuiMouseEventArgs e)
        {
        }
        private void _fileName_MouseClick(object sender, DuiMouseEventArgs e)
        {
            try
            {
                // Opens the path with the shell's associated program. Any exception, such as a
                // missing file, is swallowed, so the click then does nothing.
                Process.Start((string)ChatInfo.MsgValue);
            }
            catch
            {

            }
        }
        #endregion
        #region   生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container before the base class releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.BcContent = new DSkin.DirectUI.DuiBaseControl();
            // 
            // BcContent
            // 
            this.BcContent.AutoSize = false;
            this.BcContent.BackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
            this.BcContent.BackgroundRender.Radius = 10;
            this.BcContent.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BcContent.Location = new System.Drawing.Point(10, 26);
            this.BcContent.Margin = new System.Windows.Forms.Padding(10, 5, 15, 5);
            this.BcContent.Name = "BcContent";
            this.BcContent.Size = new System.Drawing.Size(153, 78);
            this.Controls.Add(this.BcContent);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Size = new System.Drawing.Size(209, 141);

        }
        #endregion
    }
}
