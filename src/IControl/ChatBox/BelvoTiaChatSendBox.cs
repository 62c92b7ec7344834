/*
 * Hosts one multiline DuiTextBox in which a chat message is built as a sequence of items: one
 * DuiChar per character, picture items and file items. The insert methods place content at the
 * caret and move the caret past it. The key handler routes Ctrl+C and Ctrl+V through a clipboard
 * format named "ChatInfo", so selections that contain files can be copied and replayed.
 * GetSendMsgData and GetSelectedSendData walk the items in order and merge runs of characters into
 * text ChatInfo entries, splitting at each picture or file. Font and ForeColor live on the box,
 * which is created the first time TxtSendBox is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Controls;
using BelvoTia.IControl.ChatBox;

namespace BelvoTia.IControl.ChatBox
{
    public class BelvoTiaChatSendBox : DSkinBaseControl
    {
        /// <summary>
        /// Backing field for TxtSendBox; the getter replaces it with a fresh box whenever it is
        /// null or disposed.
        /// </summary>
        private DuiTextBox _sendBox;
        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;
        public BelvoTiaChatSendBox()
        {
            // InitializeComponent runs first so that components exists; reading TxtSendBox next
            // builds the box, which is then registered as a DUI child of this control.
            InitializeComponent();
            this.DUIControls.Add(TxtSendBox);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }
        #region 属性

        public override Font Font
        {
            // Reading or writing the font goes through TxtSendBox, so it builds the box if none
            // exists yet; ForeColor below works the same way.
            get => TxtSendBox.Font;

            set
            {
                TxtSendBox.Font = value;
            }
        }

        public override Color ForeColor
        {
            get => TxtSendBox.ForeColor;

            set
            {
                TxtSendBox.ForeColor = value;
            }
        }
        public DuiTextBox TxtSendBox
        {
            get
            {
                // Builds a new box on first access and again after the previous one has been
                // disposed; otherwise every call returns the same instance.
                if (_sendBox == null || _sendBox.IsDisposed)
                {
                    // On first creation old is null, so the new box copies its own font and colour
                    // and keeps its defaults.
                    var old = _sendBox;
                    _sendBox = new DuiTextBox();

                    _sendBox.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(205, 205, 205);
                    _sendBox.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(153, 153, 153);
                    _sendBox.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(153, 153, 153);
                    _sendBox.InnerScrollBar.ArrowNormalColor = Color.FromArgb(205, 205, 205);
                    _sendBox.InnerScrollBar.ArrowHoverColor = Color.FromArgb(153, 153, 153);
                    _sendBox.InnerScrollBar.ArrowPressColor = Color.FromArgb(153, 153, 153);
                    _sendBox.InnerScrollBar.ShowArrow = false;
                    _sendBox.InnerScrollBar.Width = 10;
                    _sendBox.InnerScrollBar.Fillet = true;
                    // Copied from the previous box, which holds the control's font and colour; later
                    // changes go through the Font and ForeColor overrides, which write straight to
                    // the box.
                    _sendBox.Font = (old ?? _sendBox).Font;
                    _sendBox.ForeColor = (old ?? _sendBox).ForeColor;
                    _sendBox.DesignModeCanSelect = false;
                    _sendBox.Multiline = true;
                    _sendBox.Margin = new Padding(3);
                    // Handlers are attached to each box built here, so a recreated box gets its
                    // own subscriptions.
                    _sendBox.KeyDown += _sendBox_KeyDown;
                    _sendBox.KeyPress += _sendBox_KeyPress;
                    // Fill docking makes the box take up the whole client area of this control.
                    _sendBox.Dock = DockStyle.Fill;
                }

                return _sendBox;
            }
        }
        #endregion

        #region 接口
       /// <summary>
       /// Removes every item, whether characters, pictures or file entries, in one call.
       /// </summary>
       public void ClearContent()
        {
            TxtSendBox.Items.Clear();
        }

        void _sendBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C: the box first copies its selection itself, and the "ChatInfo" list replaces
            // that only when the selection contains a file.
            if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
            {
                e.Handled = true;
                TxtSendBox.Copy();
                // When MaxLength is set, a box already holding that many items with nothing
                // selected stops after the plain copy.
                if (TxtSendBox.MaxLength > 0 && TxtSendBox.Items.Count >= TxtSendBox.MaxLength && TxtSendBox.SelectionLength == 0)
                {
                    return;
                }
                var data = GetSelectedSendData();
                bool hasFile = false;
                for (int i = 0; i < data.Count; i++)
                {
                    if (data[i].MsgType == MsgType.File)
                    {
                        hasFile = true;
                        break;
                    }
                }
                // A selection made only of text and pictures keeps the box's own copy on the
                // clipboard.
                if (!hasFile)
                {
                    TxtSendBox.Copy();
                    return;
                }
                // The list is stored under the "ChatInfo" format name, which Ctrl+V checks first.
                Clipboard.SetData("ChatInfo", data);
            }
            else if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
            {
                // Ctrl+V: this is null when the clipboard holds no "ChatInfo" data, which sends
                // control to the file-drop branch below.
                var data = (List<ChatInfo>)Clipboard.GetData("ChatInfo");

                if (data != null)
                {
                    e.Handled = true;
                    for (int i = 0; i < data.Count; i++)
                    {
                        // Entries are replayed in their copied order through the insert methods,
                        // each landing after the one before it; entry types other than these three
                        // are skipped.
                        switch (data[i].MsgType)
                        {
                            case MsgType.Text:
                                {
                                    // Text goes in at the caret, and the caret moves past it.
                                    InsertText((string)data[i].MsgValue);
                                }
                                break;

                            case MsgType.Pictrue:
                                {
                                    InsertImage((Bitmap)data[i].MsgValue);
                                }
                                break;

                            case MsgType.File:
                                {
                                    // Files also go in at the caret, which moves past them.
                                    InsertFile((string)data[i].MsgValue);
                                }
                                break;
                        }

                    }
                }
                else
                {
                    e.Handled = true;
                    IDataObject dataObj = Clipboard.GetDataObject();
                    // Files copied outside the program arrive as a file-drop list, and each path
                    // becomes a file item at the caret.
                    if (dataObj != null && dataObj.GetDataPresent(DataFormats.FileDrop))
                    {
                        string[] filePaths = new string[Clipboard.GetFileDropList().Count];
                        Clipboard.GetFileDropList().CopyTo(filePaths, 0);
                        for (int i = 0; i < filePaths.Length; i++)
                        {
                            InsertFile(filePaths[i]);
                        }
                    }

                    // The box's own paste then handles whatever else the clipboard holds.
                    TxtSendBox.Paste();
                }
                // Layout is recomputed once, after either paste path.
                TxtSendBox.LayoutContent();
            }
        }

        void _sendBox_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// Loads the file into a Bitmap and keeps the path in its Tag, then inserts it the same way
        /// InsertImage(Bitmap) does.
        /// </summary>
        public void InsertImage(string filename)
        {

            var d = new Bitmap(filename)
            {
                Tag = filename
            };
            TxtSendBox.InsertImage(TxtSendBox.CaretIndex, d);
            // A picture takes up one item, so the caret moves by one to sit after it.
            TxtSendBox.CaretIndex += 1;

        }
        public void InsertText(string txt)
        {
            // Each character becomes its own item at the caret, so a string of n characters adds n
            // items and moves the caret past them.
            int caret = TxtSendBox.CaretIndex;
            for (int i = 0; i < txt.Length; i++)
            {
                TxtSendBox.Items.Insert(caret + i, new DuiChar(txt[i]));
            }
            // Layout is recomputed once, after all characters are in. The caret then goes to the
            // index after the last one, so caret 4 with "abc" leaves it at 7.
            TxtSendBox.LayoutContent();
            TxtSendBox.CaretIndex = caret + txt.Length;
        }
        /// <summary>
        /// 插入图片
        /// </summary>
        /// <param name="captrueBitmap"></param>
        public void InsertImage(Bitmap captrueBitmap)
        {
            // Inserted at the current caret index as a single item, shifting later items one place
            // right.
            TxtSendBox.InsertImage(TxtSendBox.CaretIndex, captrueBitmap);
            TxtSendBox.CaretIndex += 1;
        }
        /// <summary>
        /// 插入文件
        /// </summary>
        /// <param name="filepath"></param>
        public void InsertFile(string filepath)
        {
            // Like images, file items go in at the caret, and the caret moves past the new item.
            TxtSendBox.Items.Insert(TxtSendBox.CaretIndex, new BelvoTiaChatSendFIieItemTemplate
            {
                FilePath = filepath
            });
            TxtSendBox.CaretIndex += 1;
            // Focus returns to the box so that typing continues right after the new file item.
            TxtSendBox.Focus();
            TxtSendBox.LayoutContent();
        }

        /// <summary>
        /// 获取待发送的按顺序的消息
        /// </summary>
        /// <returns></returns>
        public List<ChatInfo> GetSendMsgData()
        {
            // Consecutive characters collect in msg and are flushed as one Text entry whenever a
            // picture or file item is reached. Items 'h', 'i', picture, 'x' give Text "hi",
            // Pictrue, Text "x". Items of any other type are skipped and do not break a text run,
            // and an empty box gives an empty list.
            List<ChatInfo> chatInfo = new List<ChatInfo>();
            string msg = "";
            for (int i = 0; i < TxtSendBox.Items.Count; i++)
            {

                if (TxtSendBox.Items[i] is DuiChar)
                {
                    msg += ((DuiChar)TxtSendBox.Items[i]).Char.ToString();

                }
                else if (TxtSendBox.Items[i] is DuiPictureBox)
                {
                    if (!string.IsNullOrEmpty(msg))
                    {
                        chatInfo.Add(new ChatInfo
                        {
                            ChatMsgType = ChatMsgType.Send,
                            MsgType = MsgType.Text,
                            MsgValue = msg
                        });
                        msg = "";
                    }
                    // Picture entries carry the item's Name in Msg and its Image in MsgValue,
                    // while file entries carry the path as MsgValue.
                    chatInfo.Add(new ChatInfo
                    {
                        ChatMsgType = ChatMsgType.Send,
                        MsgType = MsgType.Pictrue,
                        Msg = ((DuiPictureBox)TxtSendBox.Items[i]).Name,

                        MsgValue = ((DuiPictureBox)TxtSendBox.Items[i]).Image
                    });

                }
                else if (TxtSendBox.Items[i] is BelvoTiaChatSendFIieItemTemplate)
                {
                    if (!string.IsNullOrEmpty(msg))
                    {
                        chatInfo.Add(new ChatInfo
                        {
                            ChatMsgType = ChatMsgType.Send,
                            MsgType = MsgType.Text,
                            MsgValue = msg
                        });
                        msg = "";
                    }
                    chatInfo.Add(new ChatInfo
                    {
                        ChatMsgType = ChatMsgType.Send,
                        MsgType = MsgType.File,
                        MsgValue = ((BelvoTiaChatSendFIieItemTemplate)TxtSendBox.Items[i]).FilePath
                    });
                }
            }
            // Characters after the last picture or file are flushed here as the final Text entry.
            if (!string.IsNullOrEmpty(msg))
            {
                chatInfo.Add(new ChatInfo
                {
                    ChatMsgType = ChatMsgType.Send,
                    MsgType = MsgType.Text,
                    MsgValue = msg
                });
                msg = "";
            }
            return chatInfo;
        }
        /// <summary>
        /// 获取选中的按顺序的消息
        /// </summary>
        /// <returns></returns>
        public List<ChatInfo> GetSelectedSendData()
        {
            List<ChatInfo> chatInfo = new List<ChatInfo>();
            string msg = "";
            // Reads only the SelectionLength items starting at SelectionStart, so an empty
            // selection yields an empty list; runs are grouped as in GetSendMsgData.
            for (int i = TxtSendBox.SelectionStart; i < TxtSendBox.SelectionStart + TxtSendBox.SelectionLength; i++)
            {
                if (TxtSendBox.Items[i] is DuiChar)
                {
                    msg += ((DuiChar)TxtSendBox.Items[i]).Char.ToString();

                }
                else if (TxtSendBox.Items[i] is DuiPictureBox)
                {
                    if (!string.IsNullOrEmpty(msg))
                    {
                        chatInfo.Add(new ChatInfo
                        {
                            ChatMsgType = ChatMsgType.Send,
                            MsgType = MsgType.Text,
                            MsgValue = msg
                        });
                        msg = "";
                    }
                    // Unlike GetSendMsgData, picture entries here carry only the image, and Msg is
                    // not assigned.
                    chatInfo.Add(new ChatInfo
                    {
                        ChatMsgType = ChatMsgType.Send,
                        MsgType = MsgType.Pictrue,
                        MsgValue = ((DuiPictureBox)TxtSendBox.Items[i]).Image
                    });

                }
                else if (TxtSendBox.Items[i] is BelvoTiaChatSendFIieItemTemplate)
                {
                    if (!string.IsNullOrEmpty(msg))
                    {
                        chatInfo.Add(new ChatInfo
                        {
                            ChatMsgType = ChatMsgType.Send,
                            MsgType = MsgType.Text,
                            MsgValue = msg
                        });
                        msg = "";
                    }
                    chatInfo.Add(new ChatInfo
                    {
                        ChatMsgType = ChatMsgType.Send,
                        MsgType = MsgType.File,
                        MsgValue = ((BelvoTiaChatSendFIieItemTemplate)TxtSendBox.Items[i]).FilePath
                    });
                }
            }
            if (!string.IsNullOrEmpty(msg))
            {
                chatInfo.Add(new ChatInfo
                {
                    ChatMsgType = ChatMsgType.Send,
                    MsgType = MsgType.Text,
                    MsgValue = msg
                });
                msg = "";
            }
            return chatInfo;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the container created by InitializeComponent before the base control cleans
            // up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the components container; the text box itself is built on demand by
        /// TxtSendBox.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
