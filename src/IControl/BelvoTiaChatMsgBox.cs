/*
 * Shows a chat transcript in an embedded Wke browser by splicing HTML message fragments into a
 * page template held in HtmlInfo and reloading the whole page after every change. Sending or
 * receiving appends one fragment to HistoryMsgList and re-renders. The render shows only the
 * newest ShowMsgCount fragments and adds a "more messages" link; its JavaScript call GetMoreMsg is
 * bound back to BackMsgCount, which raises the limit. OnLoad sets things up: it copies the
 * template from ChatBoxTool, adds the browser, renders once and binds three JavaScript functions.
 * ChatList holds structured records that ReloadChatMsg replays into fresh fragments, and every
 * state change relies on exact marker-string replacements in HtmlInfo.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DSkin.Controls;
using BelvoTia.IHelper;
using System.Drawing;
using DSkin.DirectUI;
using DSkin.Forms;

namespace BelvoTia.IControl
{
    /// <summary>
    /// 聊天信息展示
    /// </summary>
    public class BelvoTiaChatMsgBox : DSkinUserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BelvoTiaChatMsgBox()
        {
            InitializeComponent();
        }

        #region 聊天展示控件

        private DSkinWkeBrowser _chatBrowser;

        /// <summary>
        /// 聊天展示控件
        /// </summary>
        public DSkinWkeBrowser ChatBrowser
        {
            get
            {
                // A missing or disposed browser is replaced by a new one, but this getter does not
                // add it to Controls or bind any JavaScript functions; OnLoad does that once.
                if (_chatBrowser == null || _chatBrowser.IsDisposed)
                {
                    _chatBrowser = new DSkinWkeBrowser();
                    _chatBrowser.Dock = DockStyle.Fill;
                }
                return _chatBrowser;
            }
        }

        #endregion 聊天展示控件

        #region Js事件

        /// <summary>
        /// The callback delegates are kept in fields so they stay reachable for as long as the
        /// control lives and the native browser can still call them.
        /// </summary>
        private DuiWkeBrowser.jsNativeFunction _moreMsgjs;
        private DuiWkeBrowser.jsNativeFunction _openFilejs;
        private DuiWkeBrowser.jsNativeFunction _imageFilejs;

        /// <summary>
        /// 绑定Js方法
        /// </summary>
        void BandMoreMsgjs()
        {
            // This is bound with zero arguments, so the callback ignores its argument handle and
            // only triggers the "more messages" path.
            _moreMsgjs = new DuiWkeBrowser.jsNativeFunction(a => { BackMsgCount(); return 0; });
            ChatBrowser.JsBindFun("GetMoreMsg", _moreMsgjs, 0);
        }

        /// <summary>
        /// 绑定Js方法
        /// </summary>
        void BandOpenFilejs()
        {
            // Argument 0 of the JavaScript call is read as a string holding a Base64 path, which
            // BackFilePath decodes.
            _openFilejs = new DuiWkeBrowser.jsNativeFunction(b => { BackFilePath(new DuiWkeBrowser.JsValue(b, 0).ToString()); return 0; });
            ChatBrowser.JsBindFun("BackFilePath", _openFilejs, 1);
        }

        /// <summary>
        /// 绑定Js方法
        /// </summary>
        void BandImageFilejs()
        {
            _imageFilejs = new DuiWkeBrowser.jsNativeFunction(b => { BackImageFilePath(new DuiWkeBrowser.JsValue(b, 0).ToString()); return 0; });
            ChatBrowser.JsBindFun("BackImageFilePath", _imageFilejs, 1);
        }

        /// <summary>
        /// 显示更多聊天记录方法
        /// </summary>
        public void BackMsgCount()
        {
            // The scroll script is commented out so the reload does not jump to the #ok anchor
            // after the newest message. SendMsgData and ReceivedMsgData turn it back on.
            HtmlInfo = HtmlInfo.Replace("<script type=\"text/javascript\">window.location.hash = \"#ok\";</script>", "<!--script type=\"text/javascript\">window.location.hash = \"#ok\";</script-->");
            // With 25 stored fragments, the limit goes from 10 to 20 and the link stays. One more
            // click sets it to 30, 25 <= 30 holds, and the link is swapped back for the title
            // placeholder.
            ShowMsgCount += 10;
            ReLoadChatBoxMsgInfo();
        }

        /// <summary>
        /// 图片打开方法
        /// </summary>
        /// <param name="filepath"></param>
        public void BackImageFilePath(string filepath)
        {
            // The decoded path is loaded as a Bitmap and shown alone in the picture viewer,
            // starting at index 0.
            string f = Base64.DecodeBase64(filepath);
            Image img = new Bitmap(f);
            List<Image> itemList = new List<Image>();
            itemList.Add(img);
            PictureBrowseForm picform = new PictureBrowseForm(itemList, 0);
            picform.Show();
        }

        /// <summary>
        /// 文件打开方法
        /// </summary>
        /// <param name="filepath"></param>
        public void BackFilePath(string filepath)
        {
            MessageBox.Show(Base64.DecodeBase64(filepath));
        }

        #endregion Js事件

        #region 窗体加载方法

        /// <summary>
        /// 显示聊天记录条数
        /// </summary>
        public int ShowMsgCount = 10;

        /// <summary>
        /// 重写窗体Load方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The template is copied before the DesignMode check, so HtmlInfo is filled even
            // inside the designer.
            HtmlInfo = ChatBoxTool.HtmlInfo;
            if (!base.DesignMode)
            {
                this.Controls.Add(ChatBrowser);
                ReLoadChatBoxMsgInfo();
                // The JavaScript functions are bound after the first LoadHTML.
                BandMoreMsgjs();
                BandOpenFilejs();
                BandImageFilejs();
            }
            base.OnLoad(e);
        }

        #region 设置聊天记录存储

        /// <summary>
        /// 聊天记录显示数据
        /// </summary>
        public List<string> HistoryMsgList = new List<string>();

        #endregion 设置聊天记录存储

        /// <summary>
        /// 刷新显示聊天记录
        /// </summary>
        public void ReLoadChatBoxMsgInfo()
        {
            try
            {
                int movecount = 0;
                // For example, with 15 fragments and a limit of 10, movecount is 5, so fragments 5
                // to 14 are rendered. Each Replace does nothing when its marker is missing, so
                // calling this repeatedly only switches between the link and the placeholder.
                if (HistoryMsgList.Count > ShowMsgCount)
                {

                    HtmlInfo = HtmlInfo.Replace("<a id='title'></a>", "<p style=\"text-align:center\"><a id='top' href=\"javascript:GetMoreMsg();\">点击查看更多消息</a></p>");
                    movecount = HistoryMsgList.Count - ShowMsgCount;
                }
                else
                {
                    HtmlInfo = HtmlInfo.Replace("<p style=\"text-align:center\"><a id='top' href=\"javascript:GetMoreMsg();\">点击查看更多消息</a></p>", "<a id='title'></a>");
                }
                //循环添加聊天信息
                string mView = "";
                for (int i = movecount; i < HistoryMsgList.Count; i++)
                {
                    // The ok anchor is stripped from each fragment so that the page has just the
                    // one anchor appended after the last fragment.
                    mView += HistoryMsgList[i].Replace("<a id='ok'></a>", "");
                }
                mView += "<a id='ok'></a>";
                //加载聊天记录
                ChatBrowser.LoadHTML(HtmlInfo.Replace("<a id='ok'></a>", mView));
            }
            catch
            {
            }
        }

        #endregion 窗体加载方法

        #region 处理对外公开接口

        /// <summary>
        /// 设置接收的消息
        /// </summary>
        /// <param name="msg">消息内容</param>
        public void ReceivedMsgData(string msg)
        {
            // This re-enables the scroll-to-#ok script that BackMsgCount comments out, so a new
            // message brings the view to the bottom.
            HtmlInfo = HtmlInfo.Replace("<!--script type=\"text/javascript\">window.location.hash = \"#ok\";</script-->", "<script type=\"text/javascript\">window.location.hash = \"#ok\";</script>");
            // Line breaks become <br/>. "\r\n" is replaced before "\n", so a Windows line ending
            // yields one break, not a stray "\r" plus a break.
            string mStr = ChatBoxTool.GetReceivedHtml(msg, YouHeadUrl).Replace("\r\n", "<br/>").Replace("\n", "<br/>").Replace("\n", "<br/>");
            HistoryMsgList.Add(mStr);
            ReLoadChatBoxMsgInfo();
        }

        /// <summary>
        /// 我的头像
        /// </summary>
        public string MyHeadUrl = Application.StartupPath + "\\DataCache\\Avatar\\Bin.png";
        /// <summary>
        /// 对方的头像
        /// </summary>
        public string YouHeadUrl = Application.StartupPath + "\\DataCache\\Avatar\\Bin.png";

        /// <summary>
        /// 设置发送的消息
        /// </summary>
        /// <param name="msg">消息内容</param>
        public void SendMsgData(string msg)
        {
            HtmlInfo = HtmlInfo.Replace("<!--script type=\"text/javascript\">window.location.hash = \"#ok\";</script-->", "<script type=\"text/javascript\">window.location.hash = \"#ok\";</script>");
            string mStr = ChatBoxTool.GetSendHtml(msg, MyHeadUrl).Replace("\r\n", "<br/>").Replace("\n", "<br/>");
            HistoryMsgList.Add(mStr);
            ReLoadChatBoxMsgInfo();
        }

        /// <summary>
        /// 聊天记录HTML字符串
        /// </summary>
        public string HtmlInfo = "";

        /// <summary>
        /// 聊天信息集合
        /// </summary>
        public List<ChatInfo> ChatList = new List<ChatInfo>();

        /// <summary>
        /// 添加聊天信息
        /// </summary>
        /// <param name="msg">消息内容</param>
        /// <param name="value">值</param>
        /// <param name="chatMsgType">收发类型</param>
        /// <param name="msgType">消息类型</param>
        public void AddChatInfo(string msg, object value, ChatMsgType chatMsgType, MsgType msgType = MsgType.Text)
        {
            // This only records the message and renders nothing. The text is trimmed, and MsgValue
            // and MsgType are stored, but ReloadChatMsg reads just Msg and ChatMsgType.
            ChatInfo chatInfo = new ChatInfo
            {
                MsgType = msgType,
                ChatMsgType = chatMsgType,
                Msg = msg.Trim(),
                MsgValue = value
            };
            ChatList.Add(chatInfo);
        }

        /// <summary>
        /// 重绘制聊天记录
        /// </summary>
        public void ReloadChatMsg()
        {
            // The template is reset and the fragments are cleared, but ShowMsgCount keeps its
            // current value. The first render draws an empty transcript, then each replayed record
            // renders again, so N records cause N+1 page loads.
            HtmlInfo = ChatBoxTool.HtmlInfo;
            HistoryMsgList.Clear();
            ReLoadChatBoxMsgInfo();
            for (int i = 0; i < ChatList.Count; i++)
            {
                // Only Send and Recive records are replayed, each through the same path a live
                // message takes.
                if (ChatList[i].ChatMsgType == ChatMsgType.Send)
                {
                    SendMsgData(ChatList[i].Msg);
                }
                else if (ChatList[i].ChatMsgType == ChatMsgType.Recive)
                {
                    ReceivedMsgData(ChatList[i].Msg);
                }
            }
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器生成的代码
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BelvoTiaChatMsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BelvoTiaChatMsgBox";
            this.ResumeLayout(false);

        }
        #endregion 处理对外公开接口
    }
}
