/*
 * Renders one chat message row: a head picture, a label with time and nickname, and a rounded
 * content bubble whose inner control depends on the message type (text, system text, picture,
 * video thumbnail with a play button, file card or voice clip). The ChatInfo setter, or
 * SetChartCent for mixed text and pictures, fills the inner controls. SetInfoLocation then sizes
 * the bubble, places every part for sent, received or system rows, and recomputes the row height.
 * The inner controls are built the first time their property is read, so only the ones a message
 * needs exist. Clicks on the video button, voice item, pictures and head are passed to the hosting
 * BelvoTiaChatBox.
 */
using DSkin.DirectUI;
using BelvoTia.IHelper;
using BelvoTia.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using BelvoTia.IControl.ChatBox;
namespace BelvoTia.IControl.ChatBox
{
    /// <summary>
    /// 自定义聊天界面
    /// </summary>
    public class BelvoTiaChatBoxItem : DuiBaseControl
    {
        /// <summary>
        /// 是否可选
        /// </summary>
        private bool _isCanSelected;
        /// <summary>
        /// 是否显示头像
        /// </summary>
        private bool _isShowHead;
        /// <summary>
        /// 是否显示昵称
        /// </summary>
        private bool _isShowNickName;
        /// <summary>
        /// 聊天信息
        /// </summary>
        private ChatInfo _chatInfo;
        /// <summary>
        /// 视频播放按钮
        /// </summary>
        private DuiButton _btnPlayVideo = new DuiButton();
        /// <summary>
        /// 选择Box
        /// </summary>
        private DuiCheckBox _selectedMsgBox;

        /// <summary>
        /// 阅读状态Box
        /// </summary>
        private DuiCheckBox _readBox;
        /// <summary>
        /// 文本信息
        /// </summary>
        private DuiTextBox _txtMsg;
        /// <summary>
        /// 系统消息
        /// </summary>
        private DuiLabel _systemMsg;
        /// <summary>
        /// 图片
        /// </summary>
        private DuiPictureBox _picBox;
        /// <summary>
        /// 视频预览图
        /// </summary>
        private DuiPictureBox _picvideoBox;
        /// <summary>
        /// 文件项
        /// </summary>
        private DuiBaseControl _bcFileItem;
        /// <summary>
        /// 文件图片
        /// </summary>
        private DuiBaseControl _fileHead = new DuiBaseControl();
        /// <summary>
        /// 文件名称
        /// </summary>
        private DuiLabel _fileName = new DuiLabel();
        /// <summary>
        /// 文件大小
        /// </summary>
        private DuiLabel _fileinfo = new DuiLabel();
        /// <summary>
        /// 语音项
        /// </summary>
        private DuiBaseControl _bcvoiceItem;
        /// <summary>
        /// 语音按钮
        /// </summary>
        private DuiPictureBox _voiceButton = new DuiPictureBox();
        /// <summary>
        /// 语音时长
        /// </summary>
        private DuiLabel _voiceInfo = new DuiLabel();
        /// <summary>
        /// 是否播放语音
        /// </summary>
        public bool IsPlay;

        /// <summary>
        /// Disposed by Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds PicHead. Its width is the head column that GetInfoWidth and the row layout reserve
        /// while IsShowHead is true.
        /// </summary>
        private DuiBaseControl BcHead;
        private DuiBaseControl PicHead;
        private DuiLabel LblNicName;
        /// <summary>
        /// The message bubble. SetInfoLocation recomputes its size for each message type, and the
        /// type-specific controls are added to it.
        /// </summary>
        private DuiBaseControl BcContent;

        public BelvoTiaChatBoxItem()
        {
            // InitializeComponent must run before the handlers are attached, because it creates
            // PicHead. From then on every resize re-runs the layout.
            InitializeComponent();
            SizeChanged += BelvoTiaChatBoxItem_SizeChanged;
            PicHead.MouseDoubleClick += PicHead_MouseDoubleClick;
        }

        /// <summary>
        /// Hooked to the TextChanged of both TxtMsg and SystemMsg, so new text re-measures and
        /// re-places the bubble.
        /// </summary>
        private void TxtMsg_TextChanged(object sender, EventArgs e)
        {
            SetInfoLocation();
        }

        private void BelvoTiaChatBoxItem_SizeChanged(object sender, EventArgs e)
        {
            SetInfoLocation();
        }
        /// <summary>
        /// 设置控件位置
        /// </summary>
        public void SetInfoLocation()
        {
            // The content may use only the width left after the head column, the 15-pixel margin
            // and the 30-pixel selection column (see GetInfoWidth). ChatInfo must be set before
            // this runs, because every branch reads it.
            int maxwith = GetInfoWidth();
            // A scratch bitmap of the row's size supplies a Graphics object for text measurement.
            using (Bitmap pic = new Bitmap(Width, Height))
            using (var g = Graphics.FromImage(pic))
            {
                if (ChatInfo.MsgType == MsgType.Text)
                {
                    if (ChatInfo.ChatMsgType == ChatMsgType.System)
                    {
                        var size = g.MeasureString((string)ChatInfo.MsgValue, Font);
                        // System text sits in an auto-sized label, so the bubble is the label's
                        // width plus 10 pixels and exactly its height. A radius of the height
                        // minus 3 gives nearly round ends.
                        BcContent.Width = (int)(SystemMsg.Width + 10f);
                        BcContent.Height = SystemMsg.Height;
                        BcContent.BackgroundRender.Radius = BcContent.Height-3;
                        SystemMsg.Location = new Point(BcContent.Width / 2 - SystemMsg.Width / 2, BcContent.Height / 2 - SystemMsg.Height / 2);
                    }
                    else
                    {
                        // Text wider than the available width is clamped to maxwith. Example: with
                        // maxwith 300, a text box 420 wide becomes 300 and one 120 wide stays 120.
                        // The bubble then adds 5 pixels of padding on each side and centres the
                        // text.
                        TxtMsg.Width = TxtMsg.Width > maxwith ? maxwith : (int)(TxtMsg.Width+0.5f);
                        BcContent.Width = TxtMsg.Width+10;
                        BcContent.Height = TxtMsg.Height+10;
                        TxtMsg.Location = new Point(BcContent.Width / 2 - TxtMsg.Width / 2, BcContent.Height / 2 - TxtMsg.Height / 2);
                    }
                }
                else if (ChatInfo.MsgType == MsgType.Pictrue)
                {
                    int w, h;
                    w = PicBox.Image.Width;
                    h = PicBox.Image.Height;
                    // Pictures are scaled in proportion, first to at most 200 pixels wide and then
                    // to at most maxwith + 3. Example: an 800x600 image becomes 200x150; if
                    // maxwith is 150 it then becomes 153 wide and 114 high (153 / 200 * 150 =
                    // 114.75, truncated).
                    if (w >= 200)
                    {
                        h = (int)((200 * 1D) / w * h);
                        w = 200;
                    }
                    if (w > maxwith + 3)
                    {
                        h = (int)(((maxwith + 3) * 1D) / w * h);
                        w = (maxwith + 3);
                    }

                    PicBox.Size = new Size(w, h);
                    BcContent.Width = (int)(PicBox.Width + 6f);
                    BcContent.Height = (int)(PicBox.Height + 6f);
                    PicBox.Location = new Point(BcContent.Width / 2 - PicBox.Width / 2, BcContent.Height / 2 - PicBox.Height / 2);

                }
                else if (ChatInfo.MsgType == MsgType.Video)
                {
                    // With a thumbnail, the same two-step scaling as for pictures applies. Without
                    // one, the preview is a fixed 100x100 box on the black background the ChatInfo
                    // setter gives it.
                    if (PicvideoBox.Image != null)
                    {
                        int w, h;
                        w = PicvideoBox.Image.Width;
                        h = PicvideoBox.Image.Height;
                        if (w >= 200)
                        {
                            h = (int)((200 * 1D) / w * h);
                            w = 200;
                        }
                        if (w > maxwith + 3)
                        {
                            h = (int)(((maxwith + 3) * 1D) / w * h);
                            w = (maxwith + 3);
                        }
                        PicvideoBox.Size = new Size(w, h);
                    }
                    else
                    {
                        PicvideoBox.Size = new Size(100, 100);
                    }

                    BcContent.Width = (int)(PicvideoBox.Width + 6f);
                    BcContent.Height = (int)(PicvideoBox.Height + 6f);
                    PicvideoBox.Location = new Point(BcContent.Width / 2 - PicvideoBox.Width / 2, BcContent.Height / 2 - PicvideoBox.Height / 2);
                    // The 48x48 play button is centred over the thumbnail. Its size comes from the
                    // PicvideoBox getter, which has already run at the top of this branch.
                    _btnPlayVideo.Location = new Point(BcContent.Width / 2 - _btnPlayVideo.Width / 2, BcContent.Height / 2 - _btnPlayVideo.Height / 2);
                }
                else if (ChatInfo.MsgType == MsgType.File)
                {
                    // File cards are at most 250 pixels wide, and narrower rows get maxwith + 4.
                    // Example: maxwith 200 gives a 204 card in a 210 bubble. Setting the width
                    // fires the card's SizeChanged handler, which re-places its icon and labels.
                    BcFileItem.Width = maxwith < 250 ? maxwith+4 : 250;
                    BcContent.Width = BcFileItem.Width + 6;
                    BcContent.Height = BcFileItem.Height + 6;
                    BcFileItem.Location = new Point(BcContent.Width / 2 - BcFileItem.Width / 2, BcContent.Height / 2 - BcFileItem.Height / 2);
                }
                else if (ChatInfo.MsgType == MsgType.Voice)
                {
                    // Voice items have a fixed width of 100 pixels, and the bubble matches them
                    // with no extra padding.
                    BcVoiceItem.Width = 100;
                    BcContent.Width = BcVoiceItem.Width;
                    BcContent.Height = BcVoiceItem.Height;
                    BcVoiceItem.Location = new Point(BcContent.Width / 2 - BcVoiceItem.Width / 2, BcContent.Height / 2 - BcVoiceItem.Height / 2);
                    // For sent clips the speaker icon sits 3 pixels from the right edge with the
                    // duration to its left. For received clips the icon sits at the left and the
                    // duration follows after a 3-pixel gap.
                    _voiceButton.Location = new Point(ChatInfo.ChatMsgType == ChatMsgType.Send ? (BcVoiceItem.Width - _voiceButton.Width - 3) : (3), BcVoiceItem.Height / 2 - _voiceButton.Height / 2);
                    _voiceInfo.Location = new Point(ChatInfo.ChatMsgType == ChatMsgType.Send ? (BcVoiceItem.Width - _voiceButton.Width - _voiceInfo.Width - 6) : (3 + _voiceButton.Width + 3), BcVoiceItem.Height / 2 - _voiceButton.Height / 2);
                }
            }
            // Only sent messages show the read marker.
            ReadBox.Visible = this.ChatInfo.ChatMsgType == ChatMsgType.Send;
            switch (ChatInfo.ChatMsgType)
            {
                case ChatMsgType.Send:
                    // Sent rows are right-aligned. The head sits 10 pixels from the right edge,
                    // and the label and bubble sit to its left, or at that same edge when the head
                    // is hidden. The bubble starts below the label when the nickname is shown.
                    BcHead.Location = new Point(Width - BcHead.Width - 10, 0);
                    LblNicName.Location = new Point(Width - (IsShowHead ? BcHead.Width : 0) - 10 - LblNicName.Width, 9);
                    BcContent.Location = new Point(Width - (IsShowHead ? BcHead.Width : 0) - BcContent.Width - 10, 9 + (IsShowNickName ? LblNicName.Height : 0));
                    TxtMsg.ForeColor = Color.White;
                    BcContent.BackColor =BcContent.BackgroundRender.BorderColor= Color.FromArgb(0, 122, 204);
                    ReadBox.Checked = ChatInfo.IsRead;
                    // The read marker sits just left of the bubble and is centred vertically on
                    // the head picture.
                    ReadBox.Left = BcContent.Left - ReadBox.Width;
                    ReadBox.Top = PicHead.Top + PicHead.Height / 2 - ReadBox.Height / 2;
                    SelectedMsgBox.Location = new Point(2, Height / 2 - SelectedMsgBox.Height / 2);
                    SelectedMsgBox.Visible = _isCanSelected;
                    break;
                case ChatMsgType.Recive:
                    // Received rows are left-aligned and shift 30 pixels right when selection is
                    // on, so the selection box at x=2 keeps its own column.
                    BcHead.Location = new Point(IsCanSelected ? 30 : 0, 0);
                    LblNicName.Location = new Point(IsShowHead ? BcHead.Width + BcHead.Left : (IsCanSelected ? 30 : 0), 9);
                    BcContent.Location = new Point(IsShowHead ? BcHead.Width + BcHead.Left : (IsCanSelected ? 30 : 0), 9 + (IsShowNickName ? LblNicName.Height : 0));
                    TxtMsg.ForeColor = Color.Black;
                    BcContent.BackColor = BcContent.BackgroundRender.BorderColor = Color.FromArgb(222, 224, 227);
                    SelectedMsgBox.Location = new Point(2, Height / 2 - SelectedMsgBox.Height / 2);
                    SelectedMsgBox.Visible = _isCanSelected;
                    break;
                case ChatMsgType.System:
                    // System rows hide the head, move the label out of view and centre the bubble
                    // in the row.
                    BcHead.Visible = false;
                    LblNicName.Location = new Point(-100, -100);
                    BcContent.BackColor = BcContent.BackgroundRender.BorderColor = Color.FromArgb(222, 224, 227);
                    BcContent.Location = new Point(Width / 2 - BcContent.Width / 2, Height / 2 - BcContent.Height / 2);
                    break;
            }
            // The row takes the taller of the head and the label-plus-bubble, plus 9 pixels.
            // Example: head 43, label 17 and bubble 40 give 57 + 9 = 66.
            Height = (BcHead.Height > (IsShowNickName ? LblNicName.Height : 0) + BcContent.Height) ? (BcHead.Height + 9) : ((IsShowNickName ? LblNicName.Height : 0) + BcContent.Height + 9);
        }
        /// <summary>
        /// 消息显示区域宽度
        /// </summary>
        /// <returns></returns>
        public int GetInfoWidth()
        { 
            // Example: a width of 347 with the 46-pixel head shown and selection on gives 347 - 46
            // - 15 - 30 = 256.
            return Width - (IsShowHead ? BcHead.Width : 0)-15-(IsCanSelected?30:0);
        }
        /// <summary>
        /// 是否可选
        /// </summary>
        public bool IsCanSelected
        {
            set
            {
                // Each of these flag setters re-runs the full layout, so ChatInfo must be assigned
                // before any flag is changed.
                _isCanSelected = value;
                SetInfoLocation();
            }
            get { return _isCanSelected; }
        }
        /// <summary>
        /// 是否显示头像
        /// </summary>
        public bool IsShowHead
        {
            set
            {
                _isShowHead = value;
                // Visibility and Enabled follow the flag, and so does the head width that
                // GetInfoWidth and the layout reserve.
                BcHead.Visible = _isShowHead;
                BcHead.Enabled = _isShowHead;
                SetInfoLocation();
            }
            get { return _isShowHead; }
        }
        /// <summary>
        /// 是否显示昵称
        /// </summary>
        public bool IsShowNickName
        {
            set
            {
                _isShowNickName = value;
                // The label's height is added above the bubble and to the row height only while
                // this flag is true.
                LblNicName.Visible = _isShowNickName;
                LblNicName.Enabled = _isShowNickName;
               
                SetInfoLocation();
            }
            get { return _isShowNickName; }
        }
        /// <summary>
        /// 是否已读
        /// </summary>
        public bool IsRead
        {
            set
            {
               
                // Stored on the ChatInfo itself. The layout pass then copies it into
                // ReadBox.Checked for sent rows.
                ChatInfo.IsRead = value;
                SetInfoLocation();
            }
            get
            {
                return ChatInfo.IsRead;
            }
        }
        /// <summary>
        /// 聊天信息
        /// </summary>
        public ChatInfo ChatInfo
        {
            get { return _chatInfo; }
            set
            {
                // The field is assigned before anything else, because setting text below raises
                // TextChanged, whose handler lays out from ChatInfo. Assigning null stores it and
                // leaves the controls as they are.
                _chatInfo = value;
                if (_chatInfo == null)
                    return;
                // The head image is read from a local path or fetched by URL, depending on
                // IsLoaclPic. It is stored back on the ChatInfo so a double-click on the head can
                // show it.
                _chatInfo.Head= _chatInfo.UserInfo != null ?  (_chatInfo.UserInfo.IsLoaclPic ? BitMapHelper.GetBitMap(_chatInfo.UserInfo.picUrl) : BitMapHelper.GetImgForUrl(_chatInfo.UserInfo.picUrl)) : null;
                PicHead.BackgroundImage = _chatInfo.Head;
                // Sent rows read "time   nickname" and received rows "nickname   time", separated
                // by three spaces. Any other row type gets an empty label.
                if (_chatInfo.ChatMsgType == ChatMsgType.Send)
                {
                    LblNicName.Text = string.Format("{0}   {1}", _chatInfo.DateTime.ToString("HH:mm:ss"), _chatInfo.UserInfo == null ? "" : _chatInfo.UserInfo.NickName);
                }
                else if (_chatInfo.ChatMsgType == ChatMsgType.Recive)
                {
                    LblNicName.Text = string.Format("{1}   {0}", _chatInfo.DateTime.ToString("HH:mm:ss"), _chatInfo.UserInfo == null ? "" : _chatInfo.UserInfo.NickName);
                }
                else
                {
                    LblNicName.Text = "";
                }
                // The runtime type of MsgValue must match MsgType: a string for text and file
                // messages and a Bitmap for pictures, or the casts below throw.
                switch (_chatInfo.MsgType)
                {
                    case MsgType.Text:
                        // System text returns early, so this setter creates no TxtMsg for system
                        // rows.
                        if (_chatInfo.ChatMsgType == ChatMsgType.System)
                        {
                            SystemMsg.Text = (string)_chatInfo.MsgValue;
                            return;
                        }
                        TxtMsg.Text = (string)_chatInfo.MsgValue;
                        break;
                    case MsgType.Pictrue:
                        PicBox.Image = (Bitmap)ChatInfo.MsgValue;
                        break;
                    case MsgType.Video:
                        // Video rows show the thumbnail zoomed on black. Reading PicvideoBox here
                        // also sets up the play button.
                        PicvideoBox.BackColor = Color.Black;
                        PicvideoBox.Image = ChatInfo.VideoThumbnail;
                        PicvideoBox.SizeMode = PictureBoxSizeMode.Zoom;
                        break;
                    case MsgType.File:
                        // For files MsgValue is a path. The card shows the shell icon for that
                        // path, the bare file name (also as its tooltip) and the size text from
                        // IoHelper.CountSize.
                        var path = (string)_chatInfo.MsgValue;
                        var img = GetSystemIcon.GetIcon(path, true).ToBitmap();
                        _fileHead.BackgroundImage = img;
                        _fileName.Text = System.IO.Path.GetFileName(path);
                        _fileName.ToolTip = _fileName.Text;
                        _fileinfo.Text = IoHelper.CountSize(path);
                        break;
                }
            }
        }
        /// <summary>
        /// 设置消息
        /// </summary>
        /// <param name="chatinfos">消息集合</param>
        /// <param name="mssid">消息编号</param>
        /// <param name="chatMsgType">消息类型</param>
        /// <param name="time">发送时间</param>
        /// <param name="userinfo">用户信息</param>
        public void SetChartCent(List<ChatInfo> chatinfos, string mssid, ChatMsgType chatMsgType, DateTime time, UserInfo userinfo = null)
        {
            // Builds one text message out of mixed segments. Text is added to TxtMsg one DuiChar
            // per character, pictures are added as inline picture boxes, and the widest line is
            // tracked to size the text box. A null list does nothing.
            if (chatinfos == null)
                return;
            // The head is loaded the same way as in the ChatInfo setter.
            Image img = userinfo != null ? (userinfo.IsLoaclPic ? BitMapHelper.GetBitMap(userinfo.picUrl) : BitMapHelper.GetImgForUrl(userinfo.picUrl)) : null;
            PicHead.BackgroundImage = img;
            // Writes the field directly, which skips the ChatInfo setter's per-type filling.
            // MsgValue is filled at the end with the joined text.
            _chatInfo = new ChatInfo() { MsgType = MsgType.Text, ChatMsgType = chatMsgType, DateTime = time, UserInfo = userinfo, Head = img, MsgID = mssid };    
            if (chatMsgType == ChatMsgType.Send)
            {
                LblNicName.Text = string.Format("{0}   {1}", time.ToString("HH:mm:ss"), userinfo == null ? "" : userinfo.NickName);
            }
            else if (chatMsgType == ChatMsgType.Recive)
            {
                LblNicName.Text = string.Format("{1}   {0}", time.ToString("HH:mm:ss"), userinfo == null ? "" : userinfo.NickName);
            }
            else
            {
                LblNicName.Text = "";
            }
            // str collects each segment's plain text, and a picture contributes its Msg. "with"
            // holds the widest line so far and "lastwith" the width of the line being built.
            var str = "";
            TxtMsg.IsInsert = true;
            float with = 0;
            float lastwith = 0;
            TxtMsg.IsInsert = true;
            foreach (var item in chatinfos)
            {

                if (MsgType.Text == item.MsgType)
                {
                    for (int i = 0; i < item.MsgValue.ToString().Length; i++)
                    {
                        TxtMsg.Items.Add(new DuiChar(item.MsgValue.ToString()[i]));
                    }
                    // When a segment contains a newline, its first line ends the running width and
                    // the text before the last newline is measured and compared on its own. The
                    // rest from that newline onward then starts the running width of the new line.
                    int intStartIndex = item.MsgValue.ToString().LastIndexOf("\n");
                    // Example: a running width of 40 and the segment "ab\ncd\nef", where "ab"
                    // measures 12. The first line closes at 52, "ab\ncd" is measured as one string
                    // (MeasureString gives its widest line), "with" takes the largest of these,
                    // and "\nef" starts the next line.
                    if (intStartIndex >= 0)
                    {
                        lastwith = lastwith + GetoneWordWith(item.MsgValue.ToString().Substring(0, item.MsgValue.ToString().IndexOf("\n")));
                        with = Math.Max(with, GetoneWordWith(item.MsgValue.ToString().Substring(0, intStartIndex)));
                        if (lastwith > with)
                        {
                            with = lastwith;
                        }
                        lastwith = GetoneWordWith(item.MsgValue.ToString().Substring(intStartIndex));
                    }
                    else
                    {
                         lastwith = lastwith + GetoneWordWith(item.MsgValue.ToString());
                    }
                    // Re-layout after each segment and move the caret to the end, so the next
                    // segment is appended after this one.
                    TxtMsg.LayoutContent();
                    str += item.MsgValue.ToString();
                    TxtMsg.CaretIndex = TxtMsg.Items.Count;
                }
                else if (MsgType.Pictrue == item.MsgType)
                {
                    Bitmap t = (Bitmap)item.MsgValue;
                    // An inline picture keeps its natural size and adds its full width to the
                    // current line. A double-click on it opens the large view through the host.
                    var p = new DuiPictureBox { Image = t, Size = new Size(t.Width, t.Height)};
                    lastwith += t.Width;
                    p.BackColor = Color.Transparent;
                    p.SizeMode = PictureBoxSizeMode.StretchImage;
                    p.MouseDoubleClick += _pic_MouseDoubleClick;
                    str += item.Msg;
                    TxtMsg.Items.Add(p);
                    TxtMsg.LayoutContent();
                    TxtMsg.CaretIndex = TxtMsg.Items.Count;
                }
                // After every segment, the widest line takes the current line's width if that is
                // larger.
                if (lastwith > with)
                {
                    with = lastwith;
                }
            }
            // The text box is sized to the widest measured line, and SetInfoLocation later clamps
            // it to the available width.
            TxtMsg.Width = (int)with;
            ChatInfo.MsgValue = str;
        }

        /// <summary>
        /// Measures with the item's Font on a scratch bitmap of the row's size.
        /// </summary>
        private float GetoneWordWith(string text)
        {
          using (Bitmap pic = new Bitmap(Width, Height))
          using (var g = Graphics.FromImage(pic))
          {
              return g.MeasureString(text, Font).Width;
          }
        }

        public DuiCheckBox SelectedMsgBox
        {
            get
            {
                // Created when first read and again if disposed, with the tick images. It is added
                // directly to the row, not to the bubble, and its visibility follows
                // IsCanSelected.
                if (_selectedMsgBox == null || _selectedMsgBox.IsDisposed)
                {
                    _selectedMsgBox = new DuiCheckBox();
                   _selectedMsgBox.Visible = this.IsCanSelected;
                    _selectedMsgBox.CheckedNormal = _selectedMsgBox.CheckedHover = _selectedMsgBox.CheckedPressed = Resources.Ck_Yes;
                    _selectedMsgBox.UncheckedNormal = _selectedMsgBox.UncheckedHover = _selectedMsgBox.UncheckedPressed = Resources.Ck_No;
                    _selectedMsgBox.CheckRectWidth = 15;
                    Controls.Add(_selectedMsgBox);
                }
                return _selectedMsgBox;
            }
        }
        public DuiCheckBox ReadBox
        {
            get
            {
                // The read marker is disabled so the user cannot toggle it. It only mirrors
                // ChatInfo.IsRead during layout.
                if (_readBox == null || _readBox.IsDisposed)
                {
                    _readBox = new DuiCheckBox();
                    _readBox.Enabled = false;
                    _readBox.CheckedNormal = _readBox.CheckedHover = _readBox.CheckedPressed = Resources.Ck_Yes2;
                    _readBox.UncheckedNormal = _readBox.UncheckedHover = _readBox.UncheckedPressed = Resources.Ck_No2;
                    _readBox.CheckRectWidth = 14;
                    _readBox.Visible = false;
                    Controls.Add(_readBox);
                }
                return _readBox;
            }
        }
        public DuiTextBox TxtMsg
        {
            get
            {
                // A read-only multiline box with AutoHeight, so its Height follows the wrapped
                // text that the layout measures. It takes the item's Font, lives inside the
                // bubble, and its TextChanged re-runs the layout.
                if (_txtMsg == null || _txtMsg.IsDisposed)
                {
                    _txtMsg = new DuiTextBox();
                    _txtMsg.ReadOnly = true;
                    _txtMsg.Font = Font;
                    _txtMsg.Multiline = true;
                    _txtMsg.ForeColor = ForeColor;
                    _txtMsg.BackColor = Color.Transparent;
                    _txtMsg.SelectionBackColor = Color.DodgerBlue;
                    _txtMsg.AutoHeight = true;
                    _txtMsg.TextChanged += TxtMsg_TextChanged;
                    BcContent.Controls.Add(_txtMsg);
                }
                return _txtMsg;
            }
        }
        /// <summary>
        /// 系统消息
        /// </summary>
        public DuiLabel SystemMsg
        {
            get
            {
                // Auto-sized label, which is why the system-text layout can size the bubble
                // straight from its Width and Height.
                if (_systemMsg == null || _systemMsg.IsDisposed)
                {
                    _systemMsg = new DuiLabel();
                    _systemMsg.TextAlign = ContentAlignment.MiddleCenter;
                    _systemMsg.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    _systemMsg.BackColor = Color.Transparent;
                    _systemMsg.Font = Font;
                    _systemMsg.AutoSize=true;
                    _systemMsg.ForeColor = Color.DarkGray;
                    _systemMsg.TextChanged += TxtMsg_TextChanged;
                    BcContent.Controls.Add(_systemMsg);
                }
                return _systemMsg;
            }
        }
        /// <summary>
        /// 图片
        /// </summary>
        public DuiPictureBox PicBox
        {
            get
            {
                // Stretches its image to the size computed in SetInfoLocation. A double-click
                // shows the message's own bitmap in the host's large view.
                if (_picBox == null || _picBox.IsDisposed)
                {
                    _picBox = new DuiPictureBox();
                    _picBox.BackColor = Color.Transparent;
                    _picBox.SizeMode = PictureBoxSizeMode.StretchImage;
                    _picBox.MouseDoubleClick += _picBox_MouseDoubleClick;
                    BcContent.Controls.Add(_picBox);
                }
                return _picBox;
            }
        }
        /// <summary>
        /// 视频预览图
        /// </summary>
        public DuiPictureBox PicvideoBox
        {
            get
            {
                // The play button field is set up and added to the bubble each time the thumbnail
                // control is created, so the two always sit in the same bubble.
                if (_picvideoBox == null || _picvideoBox.IsDisposed)
                {
                    _picvideoBox = new DuiPictureBox();
                    _picvideoBox.BackColor = Color.Transparent;
                    _picvideoBox.SizeMode = PictureBoxSizeMode.StretchImage;
                    BcContent.Controls.Add(_picvideoBox);

                    _btnPlayVideo.NormalImage = Resources.Play_Normal;
                    _btnPlayVideo.HoverImage =Resources.Play_Hover;
                    _btnPlayVideo.PressedImage = Resources.Play_Press;
                    _btnPlayVideo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                    _btnPlayVideo.BaseColor = Color.Transparent;
                    _btnPlayVideo.ButtonBorderColor = Color.Transparent;
                    _btnPlayVideo.Text = "";

                    _btnPlayVideo.Size = new Size(48, 48);
                    BcContent.Controls.Add(_btnPlayVideo);
                    // When the host is not an BelvoTiaChatBox, the click is ignored.
                    _btnPlayVideo.MouseClick += (s, e) => { var chatBox = HostControl as BelvoTiaChatBox; if (chatBox != null) { chatBox.ItemPlayVideoChanged(new ItemClickEventArgs(chatBox.Items.IndexOf(this), this, e.Button, e.Clicks, e.X, e.Y, e.Delta)); } };
                }
                return _picvideoBox;
            }
        }
        /// <summary>
        /// 文件项
        /// </summary>
        public DuiBaseControl BcFileItem
        {
            get
            {
                if (_bcFileItem == null || _bcFileItem.IsDisposed)
                {
                    // The card holds the icon at the right and the name and size labels stacked at
                    // the left. The initial 250x60 size is set after the SizeChanged handler is
                    // attached, so that handler does the first layout of the card.
                    _bcFileItem = new DuiBaseControl();
                    _bcFileItem.BackColor = Color.White;
                    BcContent.Controls.Add(_bcFileItem);

                    _fileHead.Size = new Size(40, 40);
                    _fileHead.BackgroundImageLayout = ImageLayout.Center;
                    _bcFileItem.Controls.Add(_fileHead);
                    _fileName.Font = Font;
                    _fileName.AutoSize = false;
                    _fileName.AutoEllipsis = true;
                    _fileName.Height = 18;
                    _fileName.ForeColor = Color.Black;
                    _fileName.MouseClick += _fileName_MouseClick;
                    // Hovering the name turns its text and bottom border blue. Leaving restores
                    // black text and a transparent border.
                    _fileName.MouseEnter += (a, b) => { _fileName.Borders.BottomColor = Color.DodgerBlue; _fileName.ForeColor = Color.DodgerBlue; };
                    _fileName.MouseLeave += (a, b) => { _fileName.Borders.BottomColor = Color.Transparent; _fileName.ForeColor = Color.Black; };
                    _bcFileItem.Controls.Add(_fileName);
                    _fileinfo.Font = Font;
                    _fileinfo.AutoSize = false;
                    _fileinfo.AutoEllipsis = true;
                    _fileinfo.Height = 18;
                    _fileinfo.ForeColor = Color.Gray;
                    _bcFileItem.Controls.Add(_fileinfo);
                    _bcFileItem.SizeChanged += (a, b) =>
                                                   {
                                                       using (Bitmap pic = new Bitmap(Width, Height))
                                                       using (var g = Graphics.FromImage(pic))
                                                       {
                                                           var size = g.MeasureString(_fileName.Text, Font);
                                                           // The name label is as wide as its text, capped at
                                                           // the card width minus the 40-pixel icon and 15
                                                           // pixels. Example: a 250 card caps it at 195, and a
                                                           // name measuring 120.3 gets 120.
                                                           if (size.Width > _bcFileItem.Width - _fileHead.Width - 15)
                                                           {
                                                               _fileName.Width = _bcFileItem.Width - _fileHead.Width - 15;
                                                           }
                                                           else
                                                           {
                                                               _fileName.Width = (int)(size.Width+0.5f);
                                                           }
                                                           
                                                       }
                                                       _fileinfo.Width = _bcFileItem.Width - _fileHead.Width -15;
                                                       // The icon sits 5 pixels from the right edge,
                                                       // centred vertically. The name starts at x=5, level
                                                       // with the icon's top, and the size text sits
                                                       // directly under it.
                                                       _fileHead.Location = new Point(_bcFileItem.Width-_fileHead.Width-5,_bcFileItem.Height/2 - _fileHead.Height/2);
                                                       _fileName.Location = new Point(5, _fileHead.Top);
                                                       _fileinfo.Location = new Point(5,_fileName.Top+_fileName.Height);
                                                   };
                    _bcFileItem.Size = new Size(250, 60);
                }
                return _bcFileItem;
            }
        }
        /// <summary>
        /// 语音项
        /// </summary>
        public DuiBaseControl BcVoiceItem
        {
            get
            {
                if (_bcvoiceItem == null || _bcvoiceItem.IsDisposed)
                {
                    // The item and the duration label share a hover tint and a hand cursor, and
                    // both pass clicks to _bcvoiceItem_MouseClick. The duration text is read from
                    // ChatInfo here, so ChatInfo must be set before first access.
                    _bcvoiceItem = new DuiBaseControl();
                    _bcvoiceItem.BackColor = Color.Transparent;
                    _bcvoiceItem.MouseEnter += (a, b) => { _bcvoiceItem.Cursor = Cursors.Hand; _bcvoiceItem.BackColor = Color.FromArgb(50, 255, 255, 255); };
                    _bcvoiceItem.MouseLeave += (a, b) => { _bcvoiceItem.Cursor = Cursors.Default; _bcvoiceItem.BackColor = Color.Transparent; };
                    // Border setting and corner radius are copied from the bubble, so the hover
                    // tint follows its rounded shape.
                    _bcvoiceItem.BackgroundRender.RenderBorders = BcContent.BackgroundRender.RenderBorders;
                    _bcvoiceItem.BackgroundRender.Radius = BcContent.BackgroundRender.Radius;
                    _bcvoiceItem.BackgroundRender.BorderColor = Color.Transparent;
                    _voiceInfo.Font = Font;
                    _voiceInfo.AutoSize=true;
                    _voiceInfo.AutoEllipsis = true;
                    _voiceInfo.ForeColor = Color.Black;
                    _voiceInfo.MouseEnter += (a, b) => { _voiceInfo.Cursor = Cursors.Hand; _bcvoiceItem.BackColor = Color.FromArgb(50, 255, 255, 255); };
                    _voiceInfo.MouseLeave += (a, b) => { _voiceInfo.Cursor = Cursors.Default; _bcvoiceItem.BackColor = Color.Transparent; };
                    _voiceInfo.MouseClick += _bcvoiceItem_MouseClick;
                    _voiceInfo.Text = ChatInfo.VoiceTime;
                    BcContent.Controls.Add(_bcvoiceItem);
                    BcContent.Controls.Add(_voiceInfo);

                    _voiceButton.Size = new Size(20, 16);
                    _voiceButton.Enabled = false;
                    _voiceButton.SizeMode = PictureBoxSizeMode.StretchImage;
                    _bcvoiceItem.Controls.Add(_voiceButton);
                    // Sets the first frames from IsPlay. When playing, _voiceButton steps through
                    // its Images with an Interval of 300.
                    IsPlayVoice(this.IsPlay);
                    _bcvoiceItem.MouseClick += _bcvoiceItem_MouseClick;
                    _voiceButton.Interval = 300;
                    _voiceButton.BackColor = Color.Transparent;
                    _bcvoiceItem.Size =  new Size(100,32);
                }
                return _bcvoiceItem;
            }
        }

        /// <summary>
        /// Passes the click to the host along with this item's index in the host's Items and the
        /// mouse details. It is ignored when the host is not a BelvoTiaChatBox.
        /// </summary>
        void _bcvoiceItem_MouseClick(object sender, DuiMouseEventArgs e)
        {
            var chatBox = HostControl as BelvoTiaChatBox;
            if (chatBox != null)
            {
                chatBox.ItemPlayVoiceChanged(new ItemClickEventArgs(chatBox.Items.IndexOf(this), this, e.Button, e.Clicks, e.X, e.Y, e.Delta));
            }
        }
        public void IsPlayVoice(bool isPlay)
        {
            // Sent clips use the frames rotated 180 degrees so the speaker faces the opposite
            // side. Playing cycles four frames, starting with voice4. The rotated copies are this
            // item's own, so the replaced ones are disposed once new frames are shown.
            var oldFrames = ChatInfo.ChatMsgType == ChatMsgType.Send ? _voiceButton.Images : null;
            if (isPlay)
            {
                if (ChatInfo.ChatMsgType == ChatMsgType.Send)
                {
                    _voiceButton.Images = new[] {BitMapHelper.GetRotateImage(Resources.voice4,180), BitMapHelper.GetRotateImage(Resources.voice1,180), BitMapHelper.GetRotateImage(Resources.voice2,180),BitMapHelper.GetRotateImage(Resources.voice3,180)};
                }
                else
                {
                    _voiceButton.Images = new Image[] { Resources.voice4, Resources.voice1, Resources.voice2, Resources.voice3 };
                }
                _voiceButton.Play();
            }
            else
            {
                // When stopped, voice4 alone is shown as the still icon, rotated for sent clips as
                // when playing.
                _voiceButton.Stop();
                if (ChatInfo.ChatMsgType == ChatMsgType.Send)
                {
                    _voiceButton.Images = new[] {BitMapHelper.GetRotateImage(Resources.voice4,180)};
                    
                   
                }
                else
                {
                    _voiceButton.Images = new Image[] {Resources.voice4};
                }
            }
            if (oldFrames != null)
                foreach (var frame in oldFrames) frame.Dispose();
        }

        /// <summary>
        /// Shows the inline picture that was double-clicked, not the message value.
        /// </summary>
        private void _pic_MouseDoubleClick(object sender, DuiMouseEventArgs e)
        {
            (HostControl as BelvoTiaChatBox).ShowBigImage(((DuiPictureBox)sender).Image);
        }
        private void _picBox_MouseDoubleClick(object sender, DuiMouseEventArgs e)
        {
            (HostControl as BelvoTiaChatBox).ShowBigImage((Bitmap)ChatInfo.MsgValue); 
        }
        /// <summary>
        /// Does nothing when there is no hosting chat box or no head image.
        /// </summary>
        private void PicHead_MouseDoubleClick(object sender, DuiMouseEventArgs e)
        {
            var chatBox = HostControl as BelvoTiaChatBox;
            if (chatBox != null)
                if (ChatInfo.Head != null) chatBox.ShowBigImage(ChatInfo.Head); 
        }

        /// <summary>
        /// Shows the file path in a message box.
        /// </summary>
        private void _fileName_MouseClick(object sender, DuiMouseEventArgs e)
        {
            MessageBox.Show((string)ChatInfo.MsgValue);
        }

        /// <summary>
        /// Disposes the designer container when disposing, then runs the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed parts: the head container with its 30x30 rounded picture docked at the
        /// top, the auto-sized nickname label, the rounded bubble, and the item's font and default
        /// 347x178 size. SetInfoLocation later replaces these positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.BcHead = new DuiBaseControl();
            this.PicHead = new DuiBaseControl();
            this.BcContent = new DuiBaseControl();
            this.LblNicName = new DuiLabel();
            this.BcHead.SuspendLayout();
            // 
            // BcHead
            // 
            this.BcHead.AutoSize = false;
            this.BcHead.Controls.Add(this.PicHead);
            this.BcHead.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BcHead.Location = new Point(0, 0);
            this.BcHead.Name = "BcHead";
            this.BcHead.Size = new Size(46, 43);
            // 
            // PicHead
            // 
            this.PicHead.AutoSize = false;
            this.PicHead.BackgroundImage = Resources._1_100;
            this.PicHead.BackgroundImageLayout = ImageLayout.Stretch;
            this.PicHead.BackgroundRender.BorderColor = Color.White;
            this.PicHead.BackgroundRender.Radius = 10;
            this.PicHead.BackgroundRender.RenderBorders = true;
            this.PicHead.DesignModeCanMove = false;
            this.PicHead.DesignModeCanResize = false;
            this.PicHead.Dock = DockStyle.Top;
            this.PicHead.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.PicHead.Location = new Point(8, 8);
            this.PicHead.Margin = new Padding(8);
            this.PicHead.Name = "PicHead";
            this.PicHead.Size = new Size(30, 30);
            // 
            // LblNicName
            // 
            this.LblNicName.AutoSize = true;
            this.LblNicName.BackColor = Color.Transparent;
            this.LblNicName.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.LblNicName.Location = new Point(51, 5);
            this.LblNicName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.LblNicName.Name = "LblNicName";
            // 
            // BcContent
            // 
            this.BcContent.AutoSize = false;
            this.BcContent.BackColor = Color.FromArgb(0, 122, 204);
            this.BcContent.BackgroundRender.BorderColor = Color.FromArgb(0, 122, 204);
            this.BcContent.BackgroundRender.Radius = 10;
            this.BcContent.BackgroundRender.RenderBorders = true;
            this.BcContent.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BcContent.Location = new Point(51, 5);
            this.BcContent.Margin = new Padding(5);
            this.BcContent.Name = "BcContent";
            this.BcContent.Size = new Size(158, 60);
            // 
            // BelvoTiaChatBoxItem
            // 
            this.Controls.Add(this.BcHead);
            this.Controls.Add(this.LblNicName);
            this.Controls.Add(this.BcContent);
            this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = Color.Black;
            this.Size = new Size(347, 178);
            this.BcHead.ResumeLayout();
        }
    }
}
