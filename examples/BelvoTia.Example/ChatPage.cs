/*
 * Builds the chat tab: a chat view, a list of message rows, a send box with a button, an action
 * bar and a contact list, each reporting events through say. Sample rows go in through AddRow
 * before the page is returned. Clicking send reads the send box's parts, adds them as a sent row,
 * writes a flattened text form into the chat view and clears the box. Each contact removes itself
 * from the list when its close is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BelvoTia.ICommon;
using BelvoTia.IControl;
using BelvoTia.IControl.ChatBox;
using DSkin.Controls;

namespace BelvoTia.Example
{
    /// <summary>The chat controls: the HTML chat view, the message list, the send box, the action bar and contact rows.</summary>
    internal static class ChatPage
    {
        public static TabPage Create(Action<string> say)
        {
            TabPage page = new TabPage("聊天");
            BelvoTiaChatMsgBox view = new BelvoTiaChatMsgBox { Location = new Point(10, 10), Size = new Size(330, 300) };
            BelvoTiaChatBox rows = new BelvoTiaChatBox { Location = new Point(350, 10), Size = new Size(420, 300) };
            BelvoTiaChatSendBox send = new BelvoTiaChatSendBox { Location = new Point(10, 320), Size = new Size(660, 90), BackColor = Color.White };
            Button sendButton = new Button { Text = "发送", Location = new Point(680, 320), Size = new Size(90, 30) };
            BelvoTiaChatInfoManage bar = new BelvoTiaChatInfoManage { Location = new Point(10, 420) };
            DSkinListBox contacts = new DSkinListBox { Location = new Point(500, 420), Size = new Size(330, 125) };
            UserInfo me = new UserInfo { NickName = "我" }, you = new UserInfo { NickName = "小张" };

            rows.ItemPlayVoice += (s, e) => say("语音消息 " + e.Index);
            // The sender is cast to Control, so the status shows the Text of whichever bar control
            // was clicked.
            bar.OnControlClick += (s, e) => say(((Control)s).Text);
            bar.OnControlClose += (s, e) => say("关闭多选");
            // Rows built from a ChatInfo take it as given, so fill is null here.
            AddRow(rows, new ChatInfo { MsgType = MsgType.Text, ChatMsgType = ChatMsgType.System, MsgValue = "你们已经是好友了" }, null);
            AddRow(rows, new ChatInfo { MsgType = MsgType.Voice, ChatMsgType = ChatMsgType.Recive, VoiceTime = "5\"", UserInfo = you }, null);
            // A 120x80 bitmap in one colour; the picture row holds the Bitmap itself in MsgValue,
            // as ChatInfo describes for pictures.
            Bitmap picture = new Bitmap(120, 80);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.SteelBlue);
            }
            AddRow(rows, new ChatInfo { MsgType = MsgType.Pictrue, ChatMsgType = ChatMsgType.Recive, MsgValue = picture, UserInfo = you }, null);
            view.ReceivedMsgData("你好！");
            sendButton.Click += (s, e) =>
            {
                List<ChatInfo> parts = send.GetSendMsgData();
                // An empty send box adds no row, writes nothing to the view and leaves the box as
                // it is.
                if (parts.Count == 0)
                {
                    return;
                }
                // Sent rows start without a ChatInfo. The fill callback lets SetChartCent load the
                // parts, a fresh Guid as id, the Send type, the current time and me, before AddRow
                // sizes the row and appends it.
                AddRow(rows, null, item => item.SetChartCent(parts, Guid.NewGuid().ToString(), ChatMsgType.Send, DateTime.Now, me));
                // The view gets one string: text parts keep their value and other parts become
                // their type in brackets, so "hi" followed by a picture gives "hi[Pictrue]".
                view.SendMsgData(string.Concat(parts.ConvertAll(p => p.MsgType == MsgType.Text ? (string)p.MsgValue : "[" + p.MsgType + "]")));
                // The box is cleared only after both the row and the view have taken the parts.
                send.ClearContent();
            };
            send.InsertText("在这里输入，然后点“发送”");
            foreach (string name in new[] { "小张", "小李" })
            {
                ContactsItem contact = new ContactsItem(new DUserInfo { MarkName = name });
                // The handler removes whichever item raised CloseClick, so each contact removes
                // itself.
                contact.CloseClick += (s, e) => contacts.Items.Remove((ContactsItem)s);
                contacts.Items.Add(contact);
            }
            page.Controls.AddRange(new Control[] { view, rows, send, sendButton, bar, contacts });
            return page;
        }

        /// <summary>
        /// Creates a row, empty or holding info, and lets fill set it up. It then gives the row the
        /// list's width less 20 (400 for the 420-wide list), turns on head and nickname, and
        /// appends it. Because fill runs first, these settings replace anything fill set for them.
        /// </summary>
        private static void AddRow(BelvoTiaChatBox rows, ChatInfo info, Action<BelvoTiaChatBoxItem> fill)
        {
            BelvoTiaChatBoxItem item = info == null ? new BelvoTiaChatBoxItem() : new BelvoTiaChatBoxItem { ChatInfo = info };
            if (fill != null)
            {
                fill(item);
            }
            item.Width = rows.Width - 20;
            item.IsShowHead = true;
            item.IsShowNickName = true;
            rows.Items.Add(item);
        }
    }
}
