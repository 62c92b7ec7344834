/*
 * Holds two tab builders. DatesPage puts a calendar, a date picker, a tab bar bound to a tab
 * control and a file dialog button on one page. PicturesPage saves solid-colour images to a temp
 * folder and passes their paths to a dock menu and an image cropper. It also fades between
 * in-memory bitmaps, floats a dock window over a host panel and shows a small IME input box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BelvoTia.IControl;
using BelvoTia.IControl.CodeTextBox;
using BelvoTia.IControl.DockControl;
using BelvoTia.IControl.MacButton;
using DSkin.Controls;

namespace BelvoTia.Example
{
    /// <summary>The calendar, the date picker, the tab bar and the file-open dialog.</summary>
    internal static class DatesPage
    {
        public static TabPage Create(Action<string> say)
        {
            TabPage page = new TabPage("日期与标签");
            BelvoTiaCalendar calendar = new BelvoTiaCalendar { Location = new Point(10, 10) };
            // The button's Y comes from calendar.Bottom, so it sits 10 pixels under the calendar
            // at whatever height the calendar has once constructed.
            Button read = new Button { Text = "读取日期", Location = new Point(10, calendar.Bottom + 10), Size = new Size(100, 28) };
            // The date is shown with a 24-hour time.
            read.Click += (s, e) => say("日历: " + calendar.DateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            BelvoTiaDateTimePicker picker = new BelvoTiaDateTimePicker { Location = new Point(470, 10), Size = new Size(200, 30), Format = DateTimePickerFormat.Long };
            picker.ValueChanged += (s, e) => say("日期选择: " + picker.Text);

            DSkinTabControl tabs = new DSkinTabControl { Location = new Point(470, 100), Size = new Size(360, 160) };
            BelvoTiaDynamicTabBar bar = new BelvoTiaDynamicTabBar { Location = new Point(470, 60), Size = new Size(360, 36), PaintStyle = ControlPaintStyle.Style2, IsFullItem = true };
            // Each name adds one bar item and one tab page, so items and pages match by index.
            foreach (string name in new[] { "消息", "联系人", "收藏" })
            {
                bar.AddItem(name);
                TabPage tab = new TabPage(name);
                tab.Controls.Add(new Label { Text = name + " 页", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                tabs.TabPages.Add(tab);
            }
            // The bar is bound only after all three pages exist.
            bar.BandTabControl = tabs;
            bar.ItemClick += (s, e) => say("标签: " + e.Index);

            Button open = new Button { Text = "打开文件…", Location = new Point(470, 280), Size = new Size(120, 30) };
            open.Click += (s, e) =>
            {
                // The dialog is disposed when the handler ends; only an OK result reports
                // FullName.
                using (BelvoTiaFrmFileDialog dialog = new BelvoTiaFrmFileDialog())
                {
                    say(dialog.ShowDialog() == DialogResult.OK ? "选中文件: " + dialog.FullName : "未选择文件");
                }
            };
            page.Controls.AddRange(new Control[] { calendar, read, picker, bar, tabs, open });
            return page;
        }
    }

    /// <summary>The Mac-style dock menu, picture transitions, the image cropper, dock windows and IME input.</summary>
    internal static class PicturesPage
    {
        public static TabPage Create(Action<string> say)
        {
            TabPage page = new TabPage("图片与停靠");
            // Images go to a BelvoTiaExample folder under the temp path. CreateDirectory does
            // nothing if the folder exists, and each run saves to the same file names.
            string folder = Path.Combine(Path.GetTempPath(), "BelvoTiaExample");
            Directory.CreateDirectory(folder);

            BelvoTiaMacMenu dock = new BelvoTiaMacMenu { Location = new Point(10, 10), Size = new Size(560, 340) };
            Color[] colors = { Color.OrangeRed, Color.SeaGreen, Color.SteelBlue, Color.Goldenrod };
            // One 48x48 icon per colour, icon0.png to icon3.png, so four app items come before the
            // separator.
            for (int i = 0; i < colors.Length; i++)
            {
                dock.MacItems.Add(new BelvoTiaMacMenuItem { MenuInfo = new MacMenuItemInfo { ShowName = "应用" + i, IconPath = Picture(folder, "icon" + i + ".png", 48, 48, colors[i]) } });
            }
            // A separator item, then a folder item whose two sub-entries report through
            // TwoMenuItemClick.
            dock.MacItems.Add(new BelvoTiaMacMenuItem { MenuInfo = new MacMenuItemInfo { MenuItemType = MacMenuItemType.Separator } });
            dock.MacItems.Add(new BelvoTiaMacMenuItem
            {
                MenuInfo = new MacMenuItemInfo
                {
                    ShowName = "文件夹",
                    Items = new List<MacMenuItemInfo>
                    {
                        new MacMenuItemInfo { ShowName = "文档", IconPath = Picture(folder, "doc.png", 48, 48, Color.Purple) },
                        new MacMenuItemInfo { ShowName = "图片", IconPath = Picture(folder, "pic.png", 48, 48, Color.Teal) }
                    }
                }
            });
            dock.ItemClick += (s, e) => say("Dock: " + e.Index);
            dock.TwoMenuItemClick += (s, e) => say("文件夹项: " + e.Index);

            BelvoTiaPictureBox slides = new BelvoTiaPictureBox { Location = new Point(10, 360), Size = new Size(200, 150), EffectType = BelvoTiaPictureBox.AnimationTypesEx.FadeinFadeoutEffect };
            slides.EffectImages.Add(Fill(200, 150, Color.CornflowerBlue));
            slides.EffectImages.Add(Fill(200, 150, Color.Coral));
            // Starts on the second image; each click of next runs StartEffect with the fade effect
            // set above.
            slides.Image = slides.EffectImages[1];
            Button next = new Button { Text = "下一张", Location = new Point(10, 515), Size = new Size(100, 28) };
            next.Click += (s, e) => slides.StartEffect();

            BelvoTiaImageCropper cropper = new BelvoTiaImageCropper { Location = new Point(230, 360), Size = new Size(200, 200) };
            // The cropper reads a 300x300 file from disk, larger than its 200x200 box; the cropped
            // image's size goes to the status.
            cropper.ImgPath = Picture(folder, "photo.png", 300, 300, Color.DarkKhaki);
            cropper.OnSelectedImage += img => say("裁剪: " + img.Width + "x" + img.Height);

            BelvoTiaDockPanel host = new BelvoTiaDockPanel { Location = new Point(450, 360), Size = new Size(330, 220), BorderStyle = BorderStyle.FixedSingle };
            // content is not placed on the page; it reaches the floating window through
            // ContentDockPanel.
            BelvoTiaDockPanel content = new BelvoTiaDockPanel();
            content.Controls.Add(new Label { Text = "拖动标题栏使窗口浮动或停靠", Dock = DockStyle.Fill, ForeColor = Color.White });
            Button floatButton = new Button { Text = "停靠窗口", Location = new Point(450, 585), Size = new Size(100, 28) };
            // Each click creates a new window tied to host and hands it the same content panel.
            floatButton.Click += (s, e) => new FrmDockContentBase(host) { ContentDockPanel = content, Text = "停靠内容", Size = new Size(300, 200) }.Show();
            ImeBox ime = new ImeBox { Location = new Point(10, 590), Size = new Size(420, 40) };
            page.Controls.AddRange(new Control[] { dock, slides, next, cropper, host, floatButton, ime });
            return page;
        }

        /// <summary>A custom-drawn input that takes typed and IME-committed text through ImeComponent.</summary>
        private class ImeBox : UserControl
        {
            /// <summary>
            /// Set in the constructor; null while the base constructor is still running.
            /// </summary>
            private readonly ImeComponent ime;
            /// <summary>
            /// Starts as a prompt; committed text is appended and never cleared.
            /// </summary>
            private string text = "输入法: ";

            public ImeBox()
            {
                BackColor = Color.White;
                BorderStyle = BorderStyle.FixedSingle;
                // Committed text is appended and Invalidate triggers a repaint that draws it.
                ime = new ImeComponent(this);
                ime.InputText += s =>
                {
                    text += s;
                    Invalidate();
                };
            }

            /// <summary>
            /// Each message goes to ImmOperation before the base handler processes it.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                // Messages arrive while the base constructor creates the window, before ime is set.
                if (ime != null)
                {
                    ime.ImmOperation(m);
                }
                base.WndProc(ref m);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                // Taking focus on a click sends keyboard and IME messages to this control.
                Focus();
                base.OnMouseDown(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                // The text is drawn at one point without wrapping, so long input runs past the
                // right edge.
                e.Graphics.DrawString(text, Font, Brushes.Black, 4, 10);
            }
        }

        /// <summary>
        /// Fills the bitmap with one colour and draws a white ellipse over the middle half, using
        /// integer division: for 200x150 the ellipse box is at (50, 37) and 100x75. The caller owns
        /// the bitmap.
        /// </summary>
        private static Bitmap Fill(int w, int h, Color color)
        {
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
                g.DrawEllipse(Pens.White, w / 4, h / 4, w / 2, h / 2);
            }
            return bmp;
        }

        /// <summary>
        /// Saves a Fill image to folder/name and returns that path. The bitmap is disposed once
        /// saved, so only the file remains.
        /// </summary>
        private static string Picture(string folder, string name, int w, int h, Color color)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bmp = Fill(w, h, color))
            {
                bmp.Save(path);
            }
            return path;
        }
    }
}
