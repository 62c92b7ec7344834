/*
 * Shows one message of a chat history list as a direct-UI control: a header label with sender name
 * and time sits above a content panel whose children depend on the message type (text, system
 * notice, picture, video thumbnail, file card or voice placeholder). Assigning ChatInfo fills in
 * the child controls the message needs; each is created lazily by its property and added to the
 * content panel on first access. SetInfoLocation runs on every size change, sizes and places those
 * children, and sets the item's own height to fit them. KeyString colours matches of a search term
 * inside the text body. Double-clicking a picture or video thumbnail raises OnShowBigImage, and
 * file items can open the file or its folder through the shell.
 */
using BelvoTia.IHelper;
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using System.IO;

namespace BelvoTia.IControl.ChatBox
{
    public class BelvoTiaChatHistoryAllMsgItem : DuiBaseControl
    {
        public event EventHandler<EventArgs> OnShowBigImage;//图片被双击事件

        /// <summary>
        /// Message shown by this item; every layout branch and click handler reads its MsgType,
        /// ChatMsgType and MsgValue.
        /// </summary>
        private ChatInfo _chatInfo;
        /// <summary>
        /// Search term last given to KeyString, whose characters are coloured red in the text body.
        /// </summary>
        private string _key = "";
        private DuiTextBox _txtMsg;
        private DuiLabel _systemMsg;
        private DuiPictureBox _picBox;
        private DuiPictureBox _picvideoBox;
        /// <summary>
        /// Created eagerly but only configured and added to the content panel inside PicvideoBox,
        /// so it stays off-screen for non-video messages.
        /// </summary>
        private DuiButton _btnPlayVideo = new DuiButton();//视频播放按钮
        private DuiBaseControl _bcFileItem;//文件容器
        /// <summary>
        /// The file icon and the two file labels are created with the item; BcFileItem sizes them
        /// and adds them to its container.
        /// </summary>
        private DuiBaseControl _fileHead = new DuiBaseControl();//文件类型图标
        private DuiLabel _fileName = new DuiLabel();//文件名
        private DuiLabel _fileinfo = new DuiLabel();//文件信息
        private DuiBaseControl _bcFileControl;//文件操作
        private DuiButton _btnOpenfile = new DuiButton();//打开文件
        private DuiButton _btnOpenDir = new DuiButton();//打开文件所在目录

        /// <summary>
        /// Designer container; InitializeComponent never fills it, so Dispose only releases it when
        /// it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Header line with nickname and time, docked to the top; every branch places BcContent
        /// relative to its bottom edge.
        /// </summary>
        private DuiLabel LblInfo;
        private DuiBaseControl BcContent;

        public BelvoTiaChatHistoryAllMsgItem()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent, so the initial designer size does
            // not trigger a layout before ChatInfo exists.
            SizeChanged += new EventHandler(BelvoTiaChatHistoryAllMsgItem_SizeChanged);
        }

        void BelvoTiaChatHistoryAllMsgItem_SizeChanged(object sender, EventArgs e)
        {
            this.SetInfoLocation();
        }

        /// <summary>
        /// Fits the content panel and its children to the current width, then sets this item's
        /// height. ChatInfo is read without a null check, so it must be assigned before the item is
        /// resized.
        /// </summary>
        public void SetInfoLocation()
        {
            // Usable width for content, with a 25 px margin; for example, the designer width 178
            // gives 153.
            int widthSet = this.Width - 25;
            // The bitmap exists only to obtain a Graphics object for MeasureString; nothing is
            // drawn on it.
            using (Bitmap bit = new Bitmap(this.Width, this.Height))
            using (Graphics g = Graphics.FromImage(bit))
            {
                if (this.ChatInfo.MsgType == MsgType.Text)
                {
                    // Measures the message as one unwrapped line, so the width can be compared
                    // with the available width below.
                    SizeF sizef = g.MeasureString((string)this.ChatInfo.MsgValue, this.Font);
                    if (this.ChatInfo.ChatMsgType == ChatMsgType.System)
                    {
                        // System notices hide the header and are drawn as a centred, rounded strip
                        // instead of a normal bubble.
                        this.LblInfo.Visible = false;
                        this.BcContent.Width = this.Width - 25;
                        this.BcContent.Height = this.SystemMsg.Height;
                        this.BcContent.Location = new Point(0, this.LblInfo.Height + this.LblInfo.Top + 5);
                        // The rounding radius follows the strip's height, so the ends become fully
                        // rounded.
                        this.BcContent.BackgroundRender.Radius = this.BcContent.Height - 3;
                        this.SystemMsg.Location = new Point(this.BcContent.Width / 2 - this.SystemMsg.Width / 2, this.BcContent.Height / 2 - this.SystemMsg.Height / 2);
                        // This return skips the height update at the end, so the item height is
                        // fitted to the notice here.
                        this.Height = this.BcContent.Height + this.BcContent.Top + 15;
                        return;
                    }
                    // Short text keeps its measured width, rounded to the nearest pixel (80.4
                    // becomes 80); longer text is clamped to widthSet and wraps, because TxtMsg is
                    // multiline with AutoHeight.
                    this.TxtMsg.Width = sizef.Width > widthSet ? widthSet : (int)(sizef.Width + 0.5f);
                    this.BcContent.Width = this.Width - 25;
                    // Read after the width is set, so the panel picks up the height the text box
                    // has for that width.
                    this.BcContent.Height = this.TxtMsg.Height;
                    this.BcContent.Location = new Point(10, this.LblInfo.Height + this.LblInfo.Top + 5);
                    this.TxtMsg.Location = new Point(0, 0);
                }
                else if (this.ChatInfo.MsgType == MsgType.Pictrue)
                {
                    // PcBox.Image is dereferenced directly, so picture messages need a non-null
                    // Bitmap in MsgValue. Both steps keep the aspect ratio.
                    int width = this.PcBox.Image.Width;
                    int height = this.PcBox.Image.Height;
                    // Example: with a 400x300 image and widthSet 153, the width is capped at 156
                    // and the height becomes 156/400*300 = 117. A 200 px cap is applied next.
                    if (width > widthSet + 3)
                    {
                        height = (int)((widthSet + 3) * 1.0 / width * height);
                        width = widthSet + 3;
                    }
                    // Example with widthSet 375: 400x300 first becomes 378x283, then 200x149
                    // (200/378*283 = 149.7, truncated).
                    if (width >= 200)
                    {
                        height = (int)(200 * 1.0 / width * height);
                        width = 200;
                    }
                    this.PcBox.Size = new Size(width, height);
                    this.BcContent.Width = this.Width - 25;
                    // Adds 6 px around the picture inside the panel.
                    this.BcContent.Height = this.PcBox.Height + 6;
                    this.BcContent.Location = new Point(10, this.LblInfo.Height + this.LblInfo.Top + 5);
                    this.PcBox.Location = new Point(0, 0);
                }
                else if (this.ChatInfo.MsgType == MsgType.Video)
                {
                    // A missing thumbnail falls back to a fixed 100x100 black box (see the Video
                    // case of the ChatInfo setter).
                    if (this.PicvideoBox.Image != null)
                    {
                        int width = this.PicvideoBox.Image.Width;
                        int height = this.PicvideoBox.Image.Height;
                        // The same two caps as for pictures, in the other order. A 640x360
                        // thumbnail becomes 200x112, and it shrinks further if widthSet+3 is below
                        // 200.
                        if (width >= 200)
                        {
                            height = (int)(200 * 1.0 / width * height);
                            width = 200;
                        }
                        if (width > widthSet + 3)
                        {
                            height = (int)((widthSet + 3) * 1.0 / width * height);
                            width = widthSet + 3;
                        }
                        this.PicvideoBox.Size = new Size(width, height);
                    }
                    else
                    {
                        this.PicvideoBox.Size = new Size(100, 100);
                    }
                    // Unlike the other branches, the panel width follows the thumbnail and not the
                    // item width, and the panel's location is left where it already was.
                    this.BcContent.Width = this.PicvideoBox.Width + 6;
                    this.BcContent.Height = this.PicvideoBox.Height + 6;
                    this.PicvideoBox.Location = new Point(this.BcContent.Width / 2 - this.PicvideoBox.Width / 2, this.BcContent.Height / 2 - this.PicvideoBox.Height / 2);
                    // The 48x48 play button is centred on the same point as the thumbnail, so it
                    // overlays the middle of the frame.
                    this._btnPlayVideo.Location = new Point(this.BcContent.Width / 2 - this._btnPlayVideo.Width / 2, this.BcContent.Height / 2 - this._btnPlayVideo.Height / 2);
                }
                else if (this.ChatInfo.MsgType == MsgType.File) //文件
                {
                    // Caps the file card at 261 px. Example: widthSet 153 gives 133, and widthSet
                    // 275 gives 261.
                    this.BcContent.Width = widthSet < 261 ? widthSet - 20 : 261;
                    // Setting this width runs BcFileItem's SizeChanged handler, which re-lays out
                    // the icon, name and info labels.
                    BcFileItem.Width = BcContent.Width;
                    BcFileControl.Width = BcContent.Width;
                    BcFileItem.Location = new Point(0, 0);
                    // The action bar is stacked directly under the card, so the panel height is 55
                    // + 20 = 75 with the default child heights.
                    BcFileControl.Location = new Point(0, BcFileItem.Height);
                    BcContent.Height = BcFileItem.Height + BcFileControl.Height;
                }
                else if (this.ChatInfo.MsgType == MsgType.Voice)
                {
                    // Voice messages are not playable here; a fixed notice replaces them and is
                    // measured the same way as text.
                    SizeF sizef = g.MeasureString("[这是一段语音消息，请在聊天窗口中点击查看]", this.Font);
                    this.TxtMsg.Width = sizef.Width > widthSet ? widthSet : (int)(sizef.Width + 0.5f);
                    this.TxtMsg.Text = "[这是一段语音消息，请在聊天窗口中点击查看]";
                    // Disabled so the placeholder cannot be selected or interacted with.
                    this.TxtMsg.Enabled = false;
                    this.BcContent.Width = this.Width - 25;
                    this.BcContent.Height = this.TxtMsg.Height;
                    this.BcContent.Location = new Point(10, this.LblInfo.Height + this.LblInfo.Top + 5);
                    this.TxtMsg.Location = new Point(0, 0);
                }
            }
            // Final item height is the panel's bottom plus 15 px padding. With the designer values
            // 26 + 78 this gives 119.
            this.Height = this.BcContent.Height + this.BcContent.Top + 15;
        }

        public ChatInfo ChatInfo
        {
            get
            {
                return _chatInfo;
            }
            set
            {
                // Stored before the null check, so assigning null clears the reference but leaves
                // the existing child controls as they were.
                _chatInfo = value;
                if (_chatInfo == null) return;
                // The avatar is loaded from a local path or from a URL, depending on the user's
                // IsLoaclPic flag.
                if (_chatInfo.UserInfo != null)
                    _chatInfo.Head = _chatInfo.UserInfo.IsLoaclPic ? BitMapHelper.GetBitMap(_chatInfo.UserInfo.picUrl) : BitMapHelper.GetImgForUrl(_chatInfo.UserInfo.picUrl);
                // Sent messages get a blue header; received and system messages get grey.
                this.LblInfo.ForeColor = this.ChatInfo.ChatMsgType == ChatMsgType.Send ? Color.FromArgb(32, 92, 171) : Color.FromArgb(87, 88, 90);
                // Produces "nickname  HH:mm:ss"; without UserInfo only the time is shown, after
                // the two spaces.
                this.LblInfo.Text = string.Format("{0}  {1}", this.ChatInfo.UserInfo != null ? this.ChatInfo.UserInfo.NickName : "", this.ChatInfo.DateTime.ToString("HH:mm:ss"));
                // Each case touches only the lazy property it needs, so only those child controls
                // are created and added. No layout happens here; sizes are applied in
                // SetInfoLocation.
                switch (_chatInfo.MsgType)
                {
                    case MsgType.Text:
                        if (_chatInfo.ChatMsgType == ChatMsgType.System)
                        {
                            // Text and file messages expect a string in MsgValue; picture messages
                            // expect a Bitmap.
                            this.SystemMsg.Text = (string)_chatInfo.MsgValue;
                            break;
                        }
                        this.TxtMsg.Text = (string)_chatInfo.MsgValue;
                        break;
                    case MsgType.Pictrue:
                        // A MsgValue of another type fails with an InvalidCastException here.
                        this.PcBox.Image = (Bitmap)_chatInfo.MsgValue;
                        break;
                    case MsgType.Video:
                        this.PicvideoBox.BackColor = Color.Black;
                        this.PicvideoBox.Image = this.ChatInfo.VideoThumbnail;
                        this.PicvideoBox.SizeMode = PictureBoxSizeMode.Zoom;
                        break;
                    case MsgType.File: //文件
                        string filepath = (string)_chatInfo.MsgValue;
                        // The shell icon for the file path becomes the card's icon.
                        Bitmap icon = GetSystemIcon.GetIcon(filepath, true).ToBitmap();
                        this._fileHead.BackgroundImage = icon;
                        this._fileName.Text = Path.GetFileName(filepath);
                        this._fileName.ToolTip = _fileName.Text;
                        // Second card line: the file size from IoHelper.CountSize, then the
                        // sender's nickname.
                        this._fileinfo.Text = string.Format("{0} | {1}", IHelper.IoHelper.CountSize(filepath), this.ChatInfo.UserInfo != null ? this.ChatInfo.UserInfo.NickName : "");
                        // File cards get a thin bordered panel with small corner rounding, instead
                        // of the default radius.
                        this.BcContent.BackgroundRender.RenderBorders = true;
                        this.BcContent.BackgroundRender.BorderColor = Color.FromArgb(207, 219, 226);
                        this.BcContent.BackgroundRender.Radius = 6;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Assigning a search term colours every occurrence of it in TxtMsg red. Earlier highlights
        /// are not reset.
        /// </summary>
        public string KeyString
        {
            get
            {
                return this._key;
            }
            set
            {
                _key = value;
                // Splitting removes the term. Each piece except the last then gets it back, so
                // piece lengths add up to character offsets in the text.
                string[] ss = this.TxtMsg.Text.Split(new string[] { _key }, StringSplitOptions.None);
                for (int i = 0; i < ss.Length - 1; i++)
                {
                    ss[i] += _key;
                }
                int k = 0;
                // Example: "abXYcdXY" with key "XY" gives pieces "abXY", "cdXY" and "". The first
                // piece colours indices 4-2+0 and 4-2+1, that is 2 and 3. k then becomes 4, and
                // the second piece colours 6 and 7.
                for (int i = 0; i < ss.Length - 1; i++)
                {
                    for (int j = 0; j < _key.Length; j++)
                    {
                        // Relies on TxtMsg.Items holding one entry per character of Text, in
                        // order.
                        TxtMsg.Items[k + ss[i].Length - _key.Length + j].ForeColor = Color.Red;
                    }
                    k += ss[i].Length;
                }
            }
        }

        /// <summary>
        /// Lazily creates a read-only, multiline, auto-height text body; a disposed instance is
        /// replaced by a new one added to BcContent.
        /// </summary>
        public DuiTextBox TxtMsg
        {
            get
            {
                if (_txtMsg == null || _txtMsg.IsDisposed)
                {
                    _txtMsg = new DuiTextBox();
                    _txtMsg.ReadOnly = true;
                    _txtMsg.Font = this.Font;
                    _txtMsg.Multiline = true;
                    _txtMsg.ForeColor = this.ForeColor;
                    _txtMsg.BackColor = Color.Transparent;
                    _txtMsg.SelectionBackColor = Color.DodgerBlue;
                    _txtMsg.AutoHeight = true;
                    this.BcContent.Controls.Add(_txtMsg);
                }
                return _txtMsg;
            }
        }

        /// <summary>
        /// Lazily created centred grey label for system notices; AutoSize lets SetInfoLocation
        /// centre it using its own size.
        /// </summary>
        public DuiLabel SystemMsg
        {
            get
            {
                if (_systemMsg == null || _systemMsg.IsDisposed)
                {
                    _systemMsg = new DuiLabel();
                    _systemMsg.TextAlign = ContentAlignment.MiddleCenter;
                    _systemMsg.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    _systemMsg.BackColor = Color.Transparent;
                    _systemMsg.Font = this.Font;
                    _systemMsg.AutoSize = true;
                    _systemMsg.ForeColor = Color.DarkGray;
                    this.BcContent.Controls.Add(_systemMsg);
                }
                return _systemMsg;
            }
        }

        /// <summary>
        /// Lazily created picture control; StretchImage makes the image fill whatever size
        /// SetInfoLocation computes.
        /// </summary>
        public DuiPictureBox PcBox
        {
            get
            {
                if (_picBox == null || _picBox.IsDisposed)
                {
                    _picBox = new DuiPictureBox();
                    _picBox.BackColor = Color.Transparent;
                    _picBox.SizeMode = PictureBoxSizeMode.StretchImage;
                    _picBox.MouseDoubleClick += new EventHandler<DuiMouseEventArgs>(_picBox_MouseDoubleClick);
                    this.BcContent.Controls.Add(_picBox);
                }
                return _picBox;
            }
        }

        /// <summary>
        /// Creating the thumbnail also configures the play button and adds it to the panel, so both
        /// appear together for video messages.
        /// </summary>
        public DuiPictureBox PicvideoBox
        {
            get
            {
                if (_picvideoBox == null || _picvideoBox.IsDisposed)
                {
                    _picvideoBox = new DuiPictureBox();
                    _picvideoBox.BackColor = Color.Transparent;
                    _picvideoBox.SizeMode = PictureBoxSizeMode.StretchImage;
                    // Shares the picture's double-click handler, so double-clicking a thumbnail
                    // also raises OnShowBigImage.
                    _picvideoBox.MouseDoubleClick += new EventHandler<DuiMouseEventArgs>(_picBox_MouseDoubleClick);
                    this.BcContent.Controls.Add(_picvideoBox);

                    this._btnPlayVideo.NormalImage = Properties.Resources.Play_Normal;
                    this._btnPlayVideo.HoverImage = Properties.Resources.Play_Hover;
                    this._btnPlayVideo.PressedImage = Properties.Resources.Play_Press;
                    this._btnPlayVideo.BackgroundImageLayout = ImageLayout.Zoom;
                    this._btnPlayVideo.BaseColor = Color.Transparent;
                    this._btnPlayVideo.ButtonBorderColor = Color.Transparent;
                    this._btnPlayVideo.Text = "";
                    this._btnPlayVideo.Size = new Size(48, 48);
                    this.BcContent.Controls.Add(this._btnPlayVideo);
                    this._btnPlayVideo.MouseClick += (s, e) =>
                    {
                        var host = this.HostControl;
                    };
                }
                return _picvideoBox;
            }
        }


        /// <summary>
        /// 文件item容器
        /// </summary>
        public DuiBaseControl BcFileItem
        {
            get
            {
                // Builds the white card with icon, name and info once, then relies on its
                // SizeChanged handler for all later positioning.
                if (_bcFileItem == null || _bcFileItem.IsDisposed)
                {
                    _bcFileItem = new DuiBaseControl();
                    _bcFileItem.BackColor = Color.White;
                    this.BcContent.Controls.Add(_bcFileItem);

                    _fileHead.Size = new Size(40, 40);
                    _fileHead.BackgroundImageLayout = ImageLayout.Center;
                    _bcFileItem.Controls.Add(_fileHead);
                    _fileName.Font = this.Font;
                    _fileName.AutoSize = false;
                    _fileName.AutoEllipsis = true;
                    _fileName.Height = 18;
                    _fileName.ForeColor = Color.Black;
                    _fileName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    _fileName.MouseClick += _fileName_MouseClick;
                    // Hovering the name shows it in blue with a blue underline, as a cue that it
                    // opens the file on click.
                    _fileName.MouseEnter += (a, b) => { _fileName.Borders.BottomColor = Color.DodgerBlue; _fileName.ForeColor = Color.DodgerBlue; };
                    _fileName.MouseLeave += (a, b) => { _fileName.Borders.BottomColor = Color.Transparent; _fileName.ForeColor = Color.Black; };
                    _bcFileItem.Controls.Add(_fileName);
                    _fileinfo.Font = this.Font;
                    _fileinfo.AutoSize = false;
                    _fileinfo.AutoEllipsis = true;
                    _fileinfo.Height = 18;
                    _fileinfo.ForeColor = Color.Gray;
                    _fileinfo.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    _bcFileItem.Controls.Add(_fileinfo);
                    _bcFileItem.SizeChanged += (a, b) =>
                    {
                        using (Bitmap bit = new Bitmap(this.Width, this.Height))
                        using (Graphics g = Graphics.FromImage(bit))
                        {
                            SizeF sizef = g.MeasureString(_fileName.Text, this.Font);
                            // Example: on a 250 px card with a 40 px icon, the name gets at most
                            // 250-40-15 = 195 px. Longer names are clipped with an ellipsis, and
                            // shorter ones keep their measured width.
                            if (sizef.Width > this._bcFileItem.Width - _fileHead.Width - 15)
                            {
                                this._fileName.Width = this._bcFileItem.Width - _fileHead.Width - 15;
                            }
                            else
                            {
                                _fileName.Width = (int)(sizef.Width + 0.5f);
                            }
                        }
                        // The info line always takes the full remaining width.
                        _fileinfo.Width = this._bcFileItem.Width - _fileHead.Width - 15;
                        this._fileHead.Location = new Point(5, this._bcFileItem.Height / 2 - this._fileHead.Height / 2);
                        // Uses _fileHead.Left, so it must come after the icon is placed; the text
                        // starts at 5+40+5 = 50. The name sits just above the vertical middle and
                        // the info just below it.
                        _fileName.Location = new Point(5 + _fileHead.Width + _fileHead.Left, this._bcFileItem.Height / 2 - _fileName.Height - 2);
                        _fileinfo.Location = new Point(5 + _fileHead.Width + _fileHead.Left, this._bcFileItem.Height / 2 + 2);
                    };
                    // Sized only after the handler is attached, so this size change lays out the
                    // children already configured above.
                    _bcFileItem.Size = new Size(250, 55);
                }
                return _bcFileItem;
            }
        }

        /// <summary>
        /// 文件操作
        /// </summary>
        public DuiBaseControl BcFileControl
        {
            get
            {
                // Builds the action bar once; its SizeChanged handler keeps both buttons
                // vertically centred.
                if (_bcFileControl == null || _bcFileControl.IsDisposed)
                {
                    _bcFileControl = new DuiBaseControl();
                    _bcFileControl.BackColor = Color.White;
                    this.BcContent.Controls.Add(_bcFileControl);
                    _bcFileControl.SizeChanged += (a, b) =>
                    {
                        // The first button starts at the same x as the file name (50 with the
                        // default icon), so the bar lines up with the card text. The second
                        // follows directly after it, at 5+30+50 = 85.
                        this._btnOpenfile.Location = new Point(5 + _fileHead.Width + _fileHead.Left, this.BcFileControl.Height / 2 - this._btnOpenfile.Height / 2);
                        this._btnOpenDir.Location = new Point(5 + _btnOpenfile.Width + _btnOpenfile.Left, this.BcFileControl.Height / 2 - this._btnOpenDir.Height / 2);
                    };
                    _btnOpenfile.Text = "打开";
                    _btnOpenDir.Text = "打开所在文件夹";
                    _btnOpenfile.ButtonBorderColor = Color.Transparent;
                    _btnOpenDir.ButtonBorderColor = Color.Transparent;
                    _btnOpenfile.ForeColor = Color.DodgerBlue;
                    _btnOpenDir.ForeColor = Color.DodgerBlue;
                    _btnOpenfile.Font = this.Font;
                    _btnOpenDir.Font = this.Font;
                    _btnOpenfile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    _btnOpenDir.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    _btnOpenfile.Size = new Size(30, 20);
                    _btnOpenDir.Size = new Size(100, 20);
                    _btnOpenfile.MouseClick += (a, b) =>
                    {
                        // Starts the file path through the shell, which opens it with its
                        // associated program.
                        System.Diagnostics.Process.Start((string)this.ChatInfo.MsgValue);
                    };
                    _btnOpenDir.MouseClick += (a, b) =>
                    {
                        string filePath = (string)this.ChatInfo.MsgValue;
                        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("Explorer.exe");//打开文件资源管理器
                        // Explorer's /select switch opens the containing folder with the file
                        // highlighted; the path is quoted so spaces survive.
                        info.Arguments = "/e,/select,\"" + filePath + "\"";
                        System.Diagnostics.Process.Start(info);//定位到文件
                    };
                    _bcFileControl.Controls.Add(_btnOpenfile);
                    _bcFileControl.Controls.Add(_btnOpenDir);
                    // The top border draws the divider between the card and the action bar.
                    _bcFileControl.Borders.TopColor = Color.FromArgb(207, 219, 226);
                    _bcFileControl.Size = new Size(250, 20);
                }
                return _bcFileControl;
            }
        }

        /// <summary>
        /// Passes the message's ChatInfo as the sender rather than the control, so subscribers get
        /// the image or video data directly.
        /// </summary>
        private void _picBox_MouseDoubleClick(object sender, DuiMouseEventArgs e)
        {
            if (OnShowBigImage != null)
            {
                OnShowBigImage(this.ChatInfo, new EventArgs());
            }
        }

        /// <summary>
        /// Clicking the file name does the same as the open button.
        /// </summary>
        void _fileName_MouseClick(object sender, DuiMouseEventArgs e)
        {
            System.Diagnostics.Process.Start((string)this.ChatInfo.MsgValue);
        }

        /// <summary>
        /// Releases the designer container if present, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the header is docked at the top and the content panel starts at (10,
        /// 26). SetInfoLocation later moves the panel to 5 px below the header and resizes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.LblInfo = new DuiLabel();
            this.BcContent = new DuiBaseControl();
            this.SuspendLayout();
            // 
            // LblInfo
            // 
            this.LblInfo.DesignModeCanMove = false;
            this.LblInfo.DesignModeCanResize = false;
            this.LblInfo.Dock = DockStyle.Top;
            this.LblInfo.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.LblInfo.Location = new Point(10, 5);
            this.LblInfo.Margin = new Padding(10, 5, 10, 0);
            this.LblInfo.Name = "LblInfo";
            this.LblInfo.Size = new Size(158, 16);
            this.LblInfo.Text = "ZhangSan(我) 10:00:00";
            // 
            // BcContent
            // 
            this.BcContent.AutoSize = false;
            this.BcContent.BackgroundRender.BorderColor = Color.FromArgb(0, 122, 204);
            this.BcContent.BackgroundRender.Radius = 10;
            this.BcContent.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BcContent.Location = new Point(10, 26);
            this.BcContent.Margin = new Padding(10, 5, 15, 5);
            this.BcContent.Name = "BcContent";
            this.BcContent.Size = new Size(153, 78);
            // 
            // BelvoTiaChatHistoryAllMsgItem
            // 
            this.BackColor = Color.FromArgb(240, 243, 245);
            this.Controls.Add(this.LblInfo);
            this.Controls.Add(this.BcContent);
            this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Size = new Size(178, 135);
            this.ResumeLayout();
        }
    }
}
