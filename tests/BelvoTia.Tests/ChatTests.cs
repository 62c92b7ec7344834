/*
 * Tests the chat controls: contact rows, history rows, chat bubbles, the HTML chat page, the send
 * box, the action bar and the bubble template. Each test builds its control, shows it on a form,
 * fires its protected mouse and key handlers by name through Ui, and then checks layout numbers,
 * texts and raised events. Small static helpers wrap DirectUI items in a host, fire clicks, read
 * private fields by reflection, and write throwaway pictures and files into the temp folder for
 * messages that refer to paths. Tests that open a picture look up the viewer among all open forms
 * and dispose it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using BelvoTia.ICommon;
using BelvoTia.IControl;
using BelvoTia.IControl.ChatBox;
using BelvoTia.IHelper;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using Xunit;

namespace BelvoTia.Tests
{
    /// <summary>
    /// The xUnit "UI" collection keeps this class from running in parallel with other classes in
    /// that collection, which matters because Viewer searches every open form of the application.
    /// </summary>
    [Collection("UI")]
    public class ChatTests
    {
        /// <summary>
        /// DirectUI items are not WinForms controls, so they are placed in a 400x300
        /// DSkinBaseControl in the given order before Ui.Show can put them on a form.
        /// </summary>
        private static DSkinBaseControl Host(params DuiBaseControl[] items)
        {
            var host = new DSkinBaseControl { Size = new Size(400, 300) };
            host.DUIControls.AddRange(items);
            return host;
        }

        /// <summary>
        /// Fires a click at client point (2, 2). A count of 2 selects the double-click handler and
        /// any other count selects the single-click one; the count is also passed in the mouse
        /// arguments.
        /// </summary>
        private static void Click(Control c, int clicks = 1)
        {
            Ui.Call(c, clicks == 2 ? "OnMouseDoubleClick" : "OnMouseClick", Ui.Mouse(2, 2, clicks));
        }

        /// <summary>
        /// Reads a private instance field by its exact name and casts it. A wrong name makes
        /// GetField return null, so the call throws and the test fails instead of checking the
        /// wrong thing.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Writes a blank PNG of the given size under a fixed name in the temp folder, replacing
        /// the file from any earlier run. Callers use its size, not its pixels, to tell pictures
        /// apart.
        /// </summary>
        private static string TempPicture(string name, int width, int height)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            using (var bmp = new Bitmap(width, height))
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        /// <summary>
        /// Returns the last picture browser opened, or null if none is open. Callers wrap the
        /// result in using so the window is gone before the next test searches again.
        /// </summary>
        private static PictureBrowseForm Viewer()
        {
            return Application.OpenForms.OfType<PictureBrowseForm>().LastOrDefault();
        }

        /// <summary>
        /// The file holds only zero bytes, so just its name and length matter to the rows: 2048
        /// bytes shows as "2.00 KB" and 100 bytes as "100 B".
        /// </summary>
        private static string TempFile(string name, int bytes)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllBytes(path, new byte[bytes]);
            return path;
        }

        // J8
        [Fact]
        public void ContactRowShowsCloseOnHoverRaisesCloseClickAndHasASmallLayout()
        {
            var item = new ContactsItem(new DUserInfo { MarkName = "Ann" });
            var list = new DSkinListBox { Size = new Size(330, 300) };
            list.Items.Add(item);
            using (var form = Ui.Show(list))
            {
                // Children are read by position: index 1 holds the name and index 2 the close
                // button, which stays hidden until the pointer enters.
                var close = (DuiButton)item.Controls[2];
                Assert.NotNull(item.HeadPicControl.BackgroundImage);
                Assert.Equal("Ann", item.Controls[1].Text);
                Assert.False(close.Visible);

                // Entering switches the row to its hover colour and shows the close button.
                // Leaving restores the normal colour and hides the button again.
                Ui.Call(item, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(item.ItemMoveBackColor, item.BackColor);
                Assert.True(close.Visible);
                object sender = null;
                item.CloseClick += (s, e) => sender = s;
                // The close click must reach CloseClick with the row itself as sender, not the
                // inner button.
                Click(close);
                Assert.Same(item, sender);
                Ui.Call(item, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(item.ItemNomalBackColor, item.BackColor);
                Assert.False(close.Visible);

                // Small mode takes effect only after HeadSizeChanged. The row becomes 35 high and
                // the avatar 25x25, inset 5 px on both axes, with a render radius of 22.
                item.IsSmall = true;
                item.HeadSizeChanged();
                Assert.Equal(35, item.Height);
                Assert.Equal(new Rectangle(5, 5, 25, 25), item.HeadPicControl.Bounds);
                Assert.Equal(22, item.HeadPicControl.BackgroundRender.Radius);
            }
        }

        // J5 (file row)
        [Fact]
        public void HistoryFileRowShowsTheFileAndItsLinkRaisesToOriginalMsg()
        {
            // A 2048-byte file gives "2.00 KB | Ann" as the size and sender text. Because the date
            // is three days old, the date cell shows whatever GetChineNumber returns for that day
            // of the week.
            string path = TempFile("chat report.txt", 2048);
            var info = new ChatInfo { MsgType = MsgType.File, ChatMsgType = ChatMsgType.Recive, MsgValue = path, DateTime = DateTime.Now.AddDays(-3), UserInfo = new UserInfo { NickName = "Ann" } };
            var item = new BelvoTiaChatHistoryFileItem { ChatInfo = info };
            item.Width = 320;
            using (var form = Ui.Show(Host(item)))
            {
                // The file row's children in order: icon, file name, size with sender, date, and
                // the link back to the original message.
                var row = item.BcFileItem.Controls;
                Assert.NotNull(row[0].BackgroundImage);
                Assert.Equal("chat report.txt", row[1].Text);
                Assert.Equal("2.00 KB | Ann", row[2].Text);
                Assert.Equal(item.GetChineNumber(info.DateTime.DayOfWeek), row[3].Text);
                Assert.Equal(55, item.Height);

                // The link is hidden until the pointer enters the file row. Clicking it raises
                // OnToOriginalMsg with the ChatInfo as sender, not a control.
                var link = row[4];
                Assert.False(link.Visible);
                Ui.Call(item.BcFileItem, "OnMouseEnter", EventArgs.Empty);
                Assert.True(link.Visible);
                object sender = null;
                item.OnToOriginalMsg += (s, e) => sender = s;
                Click(Ui.Hit(link));
                Assert.Same(info, sender);
            }
        }

        [Fact]
        public void HistoryFileRowDatesAreRelativeToToday()
        {
            string path = TempFile("chat dates.txt", 10);
            // Builds a row without showing it and returns its date cell, so the text is already
            // set once ChatInfo is assigned.
            Func<DateTime, string> shown = when =>
            {
                var item = new BelvoTiaChatHistoryFileItem { ChatInfo = new ChatInfo { MsgType = MsgType.File, MsgValue = path, DateTime = when } };
                return item.BcFileItem.Controls[3].Text;
            };
            // Together with the three-day case above, this pins the formats: 47 hours back shows
            // the time of day, three days the weekday, and nine days month/day.
            DateTime nineDays = DateTime.Now.AddDays(-9), almostTwo = DateTime.Now.AddHours(-47);
            Assert.Equal(nineDays.ToString("M/d"), shown(nineDays));
            Assert.Equal(almostTwo.ToString("HH:mm:ss"), shown(almostTwo));
        }

        // J3
        [Fact]
        public void ChatRowsLayOutEachKindOfMessageAndReachTheHostsEvents()
        {
            // The sender's avatar is a local path flagged IsLoaclPic and the receiver's is a file
            // URI, so both ways of loading a head picture are checked, by their 30x30 and 40x40
            // sizes.
            var me = new UserInfo { NickName = "Me", picUrl = TempPicture("chat me.png", 30, 30), IsLoaclPic = true };
            var you = new UserInfo { NickName = "You", picUrl = new Uri(TempPicture("chat you.png", 40, 40)).AbsoluteUri };
            // A fixed time makes the nickname labels predictable, as "10:20:30".
            var time = new DateTime(2020, 5, 1, 10, 20, 30);
            var list = new BelvoTiaChatBox { Size = new Size(420, 380) };
            // Each row from this helper gets the fixed time, a width of 400, and both head and
            // nickname shown, and is appended to the list. The text row is added first, so list
            // indexes are text 0, picture 1, video 2, file 3, voice 4, notice 5.
            Func<ChatInfo, BelvoTiaChatBoxItem> row = info =>
            {
                info.DateTime = time;
                var item = new BelvoTiaChatBoxItem { ChatInfo = info };
                item.Width = 400;
                item.IsShowHead = true;
                item.IsShowNickName = true;
                list.Items.Add(item);
                return item;
            };
            using (var form = Ui.Show(list))
            {
                var text = new BelvoTiaChatBoxItem();
                // SetChartCent joins the parts into one message, using a picture's Msg in the
                // combined MsgValue: "hello" plus "[pic]" gives "hello[pic]". "hello" is five
                // characters, so the picture element sits at item index 5.
                text.SetChartCent(new List<ChatInfo> { new ChatInfo { MsgType = MsgType.Text, MsgValue = "hello" }, new ChatInfo { MsgType = MsgType.Pictrue, MsgValue = new Bitmap(24, 24), Msg = "[pic]" } }, "m1", ChatMsgType.Send, time, me);
                text.Width = 400;
                text.IsShowHead = true;
                text.IsShowNickName = true;
                text.IsRead = true;
                list.Items.Add(text);
                var picture = row(new ChatInfo { MsgType = MsgType.Pictrue, ChatMsgType = ChatMsgType.Recive, MsgValue = new Bitmap(400, 300), UserInfo = you });
                var video = row(new ChatInfo { MsgType = MsgType.Video, ChatMsgType = ChatMsgType.Recive, VideoThumbnail = new Bitmap(320, 240), UserInfo = you });
                var file = row(new ChatInfo { MsgType = MsgType.File, ChatMsgType = ChatMsgType.Send, MsgValue = TempFile("chat notes.txt", 100), UserInfo = me });
                var voice = row(new ChatInfo { MsgType = MsgType.Voice, ChatMsgType = ChatMsgType.Recive, VoiceTime = "5\"", UserInfo = you });
                var notice = row(new ChatInfo { MsgType = MsgType.Text, ChatMsgType = ChatMsgType.System, MsgValue = "You joined" });
                // Lets queued layout run before any position is measured.
                Application.DoEvents();

                // Sent: "time   name", bubble right of centre next to the avatar, read mark on.
                var bubble = text.TxtMsg.Parent;
                Assert.Equal("10:20:30   Me", Field<DuiLabel>(text, "LblNicName").Text);
                Assert.Equal(new Size(30, 30), Field<DuiBaseControl>(text, "PicHead").BackgroundImage.Size);
                // The sent bubble's right edge is the row width 400 less 46 and a further 10,
                // giving 344. The bubble is 10 px wider and taller than its text box.
                Assert.Equal(400 - 46 - 10, bubble.Right);
                Assert.Equal(text.TxtMsg.Width + 10, bubble.Width);
                Assert.Equal("hello", text.TxtMsg.Text);
                Assert.Equal("hello[pic]", text.ChatInfo.MsgValue);
                Assert.IsType<DuiPictureBox>(text.TxtMsg.Items[5]);
                Assert.Equal(text.TxtMsg.Height + 10, bubble.Height);
                Assert.Single(text.TxtMsg.Lines);
                Assert.True(text.ReadBox.Visible && text.ReadBox.Checked);
                // Received: "name   time", on the left after the avatar; pictures at most 200 wide.
                Assert.Equal("You   10:20:30", Field<DuiLabel>(picture, "LblNicName").Text);
                Assert.Equal(new Size(40, 40), Field<DuiBaseControl>(picture, "PicHead").BackgroundImage.Size);
                // The 400x300 picture is scaled to the 200 cap and keeps its 4:3 ratio, giving
                // 200x150. The 320x240 video thumbnail comes out at the same size. The received
                // bubble starts at x 46.
                Assert.Equal(new Size(200, 150), picture.PicBox.Size);
                Assert.Equal(46, picture.PicBox.Parent.Left);
                Assert.False(picture.ReadBox.Visible);
                Assert.Equal(new Size(200, 150), video.PicvideoBox.Size);
                Assert.Equal("chat notes.txt", file.BcFileItem.Controls[1].Text);
                Assert.Equal("100 B", file.BcFileItem.Controls[2].Text);
                // System notice: centred, no avatar.
                Assert.Equal("You joined", notice.SystemMsg.Text);
                // The notice's centre must fall on 199 or 200, the middle of the 400-wide row,
                // which allows for a half pixel lost to integer division.
                Assert.InRange(notice.SystemMsg.Parent.Left + notice.SystemMsg.Parent.Width / 2, 199, 200);
                // Rows stack with no gap: the picture row starts exactly where the text row ends.
                Assert.Equal(text.Bottom, picture.Top);

                // The play events come from the list, not from the rows. Each carries the row's
                // list index and the row itself: video is at 2 and voice at 4.
                ItemClickEventArgs played = null, heard = null;
                list.ItemPlayVideo += (s, e) => played = e;
                list.ItemPlayVoice += (s, e) => heard = e;
                Click(Ui.Hit(Field<DuiButton>(video, "_btnPlayVideo")));
                Click(voice.BcVoiceItem);
                Assert.Equal(2, played.Index);
                Assert.Same(video, played.Control);
                Assert.Equal(4, heard.Index);

                // The selection box can be seen, and a click on it ticks it.
                video.IsCanSelected = true;
                Click(Ui.Hit(video.SelectedMsgBox));
                Assert.True(video.SelectedMsgBox.Checked);

                // The speaker icon has four frames while playing and a single still frame once
                // playing stops.
                var speaker = (DuiPictureBox)voice.BcVoiceItem.Controls[0];
                voice.IsPlayVoice(true);
                Assert.Equal(4, speaker.Images.Length);
                voice.IsPlayVoice(false);
                Assert.Single(speaker.Images);

                // A double-click on the picture opens the viewer, which must show the same Image
                // object that is held in MsgValue.
                Click(picture.PicBox, 2);
                using (var viewer = Viewer())
                    Assert.Same(picture.ChatInfo.MsgValue, ((PictureBox)viewer.Controls[0]).Image);
            }
        }

        // J2
        [Fact]
        public void ChatViewPagesSentAndReceivedBubblesAndOpensPicturesFromThePage()
        {
            var box = new BelvoTiaChatMsgBox { Dock = DockStyle.Fill };
            using (var form = Ui.Show(box))
            {
                // The browser's first child holds the rendered page, and its Text is searched as
                // page source.
                var page = box.ChatBrowser.Controls[0];
                // The newline in the sent text must appear as <br/> in the page.
                box.SendMsgData("hello\nthere");
                box.ReceivedMsgData("hi");
                string sent = ChatBoxTool.GetSendHtml("hello<br/>there", box.MyHeadUrl), received = ChatBoxTool.GetReceivedHtml("hi", box.YouHeadUrl);
                // The sent block must be found (index 0 or more) and must come no later than the
                // received block.
                Assert.InRange(page.Text.IndexOf(sent), 0, page.Text.IndexOf(received));
                // Each render ends with a live script that sets the location hash to #ok.
                Assert.Contains("<script type=\"text/javascript\">window.location.hash = \"#ok\";</script>", page.Text);

                // After ReloadChatMsg the page holds only the added history. The earlier bubbles
                // are gone, " a " is matched as the HTML for "a", and the received "a" comes
                // before the sent "b".
                box.AddChatInfo(" a ", "a", ChatMsgType.Recive);
                box.AddChatInfo("b", "b", ChatMsgType.Send);
                box.ReloadChatMsg();
                Assert.DoesNotContain(sent, page.Text);
                Assert.True(page.Text.IndexOf(ChatBoxTool.GetReceivedHtml("a", box.YouHeadUrl)) < page.Text.IndexOf(ChatBoxTool.GetSendHtml("b", box.MyHeadUrl)));

                // The page hands the picture path back base64-encoded as UTF-8. The viewer must
                // open the decoded file, which the test checks by its 64x48 size.
                string picture = TempPicture("chat page.png", 64, 48);
                box.ChatBrowser.CallJsFunction("BackImageFilePath", Convert.ToBase64String(Encoding.UTF8.GetBytes(picture)));
                using (var viewer = Viewer())
                    Assert.Equal(new Size(64, 48), ((PictureBox)viewer.Controls[0]).Image.Size);
            }
        }

        [Fact]
        public void ChatViewShowsTheNewestShowMsgCountMessagesAndGetMoreMsgShowsTenMore()
        {
            var box = new BelvoTiaChatMsgBox { Dock = DockStyle.Fill };
            using (var form = Ui.Show(box))
            {
                var page = box.ChatBrowser.Controls[0];
                // Twelve messages against a window of ten: msg0 and msg1 are cut and msg2 onward
                // show. The trailing "!" stops "msg1!" from matching inside "msg10!" or "msg11!".
                for (int i = 0; i < 12; i++)
                    box.ReceivedMsgData("msg" + i + "!");
                Assert.DoesNotContain("msg1!", page.Text);
                Assert.Contains("msg2!", page.Text);
                Assert.Contains("href=\"javascript:GetMoreMsg();\"", page.Text);

                // GetMoreMsg raises the window by ten to 20, which covers all twelve. The
                // more-link disappears and the hash script is written as a comment.
                box.ChatBrowser.CallJsFunction("GetMoreMsg");
                Assert.Equal(20, box.ShowMsgCount);
                Assert.Contains("msg0!", page.Text);
                Assert.DoesNotContain("GetMoreMsg", page.Text);
                Assert.Contains("<!--script type=\"text/javascript\">window.location.hash", page.Text);

                // A newly sent message brings the hash script back as a live script.
                box.SendMsgData("new");
                Assert.Contains("<script type=\"text/javascript\">window.location.hash", page.Text);
                Assert.DoesNotContain("<!--script", page.Text);
            }
        }

        [Fact]
        public void SetChartCentMakesAMultiLineMessageAsWideAsItsWidestLine()
        {
            // Returns the text box width of a fresh received message built from the given parts.
            Func<List<ChatInfo>, int> width = parts =>
            {
                var item = new BelvoTiaChatBoxItem();
                item.SetChartCent(parts, "m", ChatMsgType.Recive, DateTime.Now);
                return ((DuiBaseControl)item.TxtMsg).Width;
            };
            Func<string, ChatInfo> text = t => new ChatInfo { MsgType = MsgType.Text, MsgValue = t };
            var picture = new ChatInfo { MsgType = MsgType.Pictrue, MsgValue = new Bitmap(30, 10), Msg = "[p]" };
            // Baseline: the width of the long line on its own.
            int line = width(new List<ChatInfo> { text("a rather long line") });

            // A short line before or after the long line leaves the width unchanged. A 30-wide
            // picture on the same line as the long text adds 30. A picture on a line of its own,
            // or on the short first line, adds nothing.
            Assert.Equal(line, width(new List<ChatInfo> { text("a rather long line\nab") }));
            Assert.Equal(line, width(new List<ChatInfo> { text("ab\na rather long line") }));
            Assert.Equal(line + 30, width(new List<ChatInfo> { text("ab\na rather long line"), picture }));
            Assert.Equal(line, width(new List<ChatInfo> { picture, text("\na rather long line") }));
            Assert.Equal(line, width(new List<ChatInfo> { picture, text("ab\na rather long line\nab") }));
        }

        // J4
        [Fact]
        public void SendBoxHandsOverTextPicturesAndFilesInOrderAndCopiesThem()
        {
            var box = new BelvoTiaChatSendBox { Size = new Size(400, 120) };
            using (var form = Ui.Show(box))
            {
                string picturePath = TempPicture("chat send.png", 20, 16), filePath = TempFile("chat send.txt", 5);
                var bitmap = new Bitmap(12, 12);
                // Text, a picture by path, a picture by bitmap, a file and text make seven items:
                // a, b, the two pictures, the file chip, c and d.
                box.InsertText("ab");
                box.InsertImage(picturePath);
                box.InsertImage(bitmap);
                box.InsertFile(filePath);
                box.InsertText("cd");
                var items = box.TxtSendBox.Items;
                Assert.Equal(7, items.Count);
                // The file chip is at index 4 and its parent is the text box itself.
                var chip = (BelvoTiaChatSendFIieItemTemplate)items[4];
                Assert.Same(box.TxtSendBox, chip.Parent);
                Assert.Equal("chat send.txt", chip.Controls[1].Text);

                // Each part is described as type and value, with a picture reduced to its width,
                // so the path picture (20) and the bitmap (12) can be told apart.
                Func<List<ChatInfo>, string> describe = list => string.Join(",", list.Select(c => c.MsgType + ":" + (c.MsgValue is Image ? ((Image)c.MsgValue).Width.ToString() : c.MsgValue)));
                // Adjacent characters merge into one text part, and parts keep the order in which
                // they were inserted.
                Assert.Equal("Text:ab,Pictrue:20,Pictrue:12,File:" + filePath + ",Text:cd", describe(box.GetSendMsgData()));
                Assert.True(box.GetSendMsgData().All(c => c.ChatMsgType == ChatMsgType.Send));
                // A selection of four items starting at index 1 covers "b", both pictures and the
                // file chip, and leaves out "a", "c" and "d".
                box.TxtSendBox.SelectionStart = 1;
                box.TxtSendBox.SelectionLength = 4;
                Assert.Equal("Text:b,Pictrue:20,Pictrue:12,File:" + filePath, describe(box.GetSelectedSendData()));

                // Ctrl+C copies the selection. After clearing, Ctrl+V in the empty box must
                // restore exactly the copied parts.
                Ui.Call(box.TxtSendBox, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                box.ClearContent();
                Assert.Empty(items);
                Ui.Call(box.TxtSendBox, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.V));
                Assert.Equal("Text:b,Pictrue:20,Pictrue:12,File:" + filePath, describe(box.GetSendMsgData()));
                // Pasted again after the "b": the whole copy goes in at the caret, in order.
                box.TxtSendBox.CaretIndex = 1;
                Ui.Call(box.TxtSendBox, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.V));
                // The pasted "b" joins the existing "b" into one text part "bb", and the copied
                // pictures and file follow it.
                Assert.Equal("Text:bb,Pictrue:20,Pictrue:12,File:" + filePath + ",Pictrue:20,Pictrue:12,File:" + filePath, describe(box.GetSendMsgData()));
                // The caret was at 1 and four items were pasted, which puts it at 5.
                Assert.Equal(5, box.TxtSendBox.CaretIndex);
            }
        }

        // J5 (message row)
        [Fact]
        public void HistoryRowShowsTheMessageUnderItsSenderAndPicturesRaiseOnShowBigImage()
        {
            var info = new ChatInfo { MsgType = MsgType.Text, ChatMsgType = ChatMsgType.Send, MsgValue = "find the key", DateTime = new DateTime(2020, 1, 2, 3, 4, 5), UserInfo = new UserInfo { NickName = "Ann" } };
            var item = new BelvoTiaChatHistoryAllMsgItem { ChatInfo = info };
            item.Width = 325;
            // SetInfoLocation is called after the width is set, for both rows, before they are
            // shown.
            item.SetInfoLocation();
            var pictureInfo = new ChatInfo { MsgType = MsgType.Pictrue, ChatMsgType = ChatMsgType.Recive, MsgValue = new Bitmap(400, 100) };
            var picture = new BelvoTiaChatHistoryAllMsgItem { ChatInfo = pictureInfo };
            picture.Width = 325;
            picture.SetInfoLocation();
            using (var form = Ui.Show(Host(item, picture)))
            {
                var sender = Field<DuiLabel>(item, "LblInfo");
                // The sender line is the nickname, two spaces, then the time as HH:mm:ss.
                Assert.Equal("Ann  03:04:05", sender.Text);
                Assert.Equal("find the key", item.TxtMsg.Text);
                // The message text, measured in its parent's frame, must start below the sender
                // line. The row height is the bottom of the message container plus 15.
                Assert.True(item.TxtMsg.Top + item.TxtMsg.Parent.Top >= sender.Bottom);
                Assert.Equal(item.TxtMsg.Parent.Bottom + 15, item.Height);
                // In "find the key", "key" starts at character 9, so item 9 turns red.
                item.KeyString = "key";
                Assert.Equal(Color.Red, item.TxtMsg.Items[9].ForeColor);

                // The 400x100 picture is shown at 200x49 in the history row.
                Assert.Equal(new Size(200, 49), picture.PcBox.Size);
                object shown = null;
                picture.OnShowBigImage += (s, e) => shown = s;
                // A double-click on the picture raises OnShowBigImage with the picture's ChatInfo
                // as sender.
                Click(picture.PcBox, 2);
                Assert.Same(pictureInfo, shown);
            }
        }

        /// <summary>
        /// Each mark string lines up with its text character for character, with '#' for red.
        /// "keys" and "monkey" also match, "keykey" gives two hits side by side, and no match
        /// leaves every character unmarked.
        /// </summary>
        [Theory]
        [InlineData("the key, keys and a monkey", "key", "    ###  ###           ###")]
        [InlineData("keykey", "key", "######")]
        [InlineData("no match", "key", "        ")]
        public void KeyStringColoursEveryOccurrenceRed(string text, string key, string marks)
        {
            var item = new BelvoTiaChatHistoryAllMsgItem { ChatInfo = new ChatInfo { MsgType = MsgType.Text, MsgValue = text } };
            item.KeyString = key;
            // Assumes one item per character, so the item list maps straight onto the text.
            Assert.Equal(marks, new string(item.TxtMsg.Items.Select(c => c.ForeColor == Color.Red ? '#' : ' ').ToArray()));
        }

        // J6
        [Fact]
        public void ActionBarButtonsRaiseOnControlClickAndTheCrossOnControlClose()
        {
            var bar = new BelvoTiaChatInfoManage();
            using (var form = Ui.Show(bar))
            {
                var buttons = bar.Controls.OfType<DSkinButton>().ToList();
                // The close cross is the only button with empty text. The others are the four
                // action buttons, checked in the order of the bar's Controls.
                var close = buttons.Single(b => b.Text == "");
                var actions = buttons.Where(b => b != close).ToList();
                Assert.Equal(new[] { "删除", "收藏", "合并发送", "逐条转发" }, actions.Select(b => b.Text));
                var clicked = new List<object>();
                object closed = null;
                bar.OnControlClick += (s, e) => clicked.Add(s);
                bar.OnControlClose += (s, e) => closed = s;
                // Each action click raises OnControlClick with its own button as sender and never
                // OnControlClose. The cross raises only OnControlClose, so the click count stays
                // at four.
                foreach (var button in actions)
                    Ui.Call(button, "OnClick", EventArgs.Empty);
                Assert.Equal(actions, clicked);
                Assert.Null(closed);
                Ui.Call(close, "OnClick", EventArgs.Empty);
                Assert.Same(close, closed);
                Assert.Equal(4, clicked.Count);
            }
        }

        // J7
        [Fact]
        public void BubbleTemplateSizesItselfToTheTextOrTheImage()
        {
            var bubble = new BelvoTiaChatBoxMsgTemplate();
            using (var form = Ui.Show(Host(bubble)))
            {
                // Setting Msg sizes the bubble to its text box plus 20 in each direction, with the
                // short message kept on one line.
                bubble.Msg = "a short message";
                var box = Field<DuiTextBox>(bubble, "duiTextBox1");
                Assert.Equal("a short message", bubble.Msg);
                Assert.Equal(box.Width + 20, bubble.Width);
                Assert.Equal(box.Height + 20, bubble.Height);
                Assert.Single(box.Lines);

                // An image sizes the bubble from the image: 60x40 gives 85x50, which is 25 wider
                // and 10 taller.
                bubble.Img = new Bitmap(60, 40);
                Assert.Equal(new Size(85, 50), bubble.Size);
            }
        }
    }
}
