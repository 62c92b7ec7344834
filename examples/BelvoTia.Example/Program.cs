/*
 * Entry point and main window. Main turns on visual styles and runs MainForm. MainForm fills a tab
 * control with six pages, one built here and five by the page classes. Each page gets Say, so
 * every event ends up in one status label under the tabs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelvoTia.IControl;

namespace BelvoTia.Example
{
    /// <summary>One window that puts the library's controls to use with a little sample data.</summary>
    internal static class Program
    {
        /// <summary>
        /// Windows Forms runs its UI on a single-threaded apartment thread, which COM-based parts
        /// such as dialogs need.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }

    internal class MainForm : Form
    {
        /// <summary>
        /// The shared status line; Say overwrites it, so only the latest event shows.
        /// </summary>
        private readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 24, Text = "BelvoTia" };

        public MainForm()
        {
            Text = "BelvoTia example";
            Size = new Size(1100, 760);
            TabControl pages = new TabControl { Dock = DockStyle.Fill };
            pages.TabPages.Add(BasicsPage());
            pages.TabPages.Add(ListsPage.Create(Say));
            pages.TabPages.Add(GridPage.Create(Say));
            pages.TabPages.Add(DatesPage.Create(Say));
            pages.TabPages.Add(PicturesPage.Create(Say));
            pages.TabPages.Add(ChatPage.Create(Say));
            // The last control added docks first, so status takes its 24 pixels at the bottom and
            // the tabs fill the rest.
            Controls.Add(pages);
            Controls.Add(status);
        }

        private void Say(string text)
        {
            status.Text = text;
        }

        private TabPage BasicsPage()
        {
            TabPage page = new TabPage("基础控件");
            BelvoTiaButton button = new BelvoTiaButton { Text = "按钮", Location = new Point(20, 20) };
            button.Click += (s, e) => Say("按钮 clicked");
            BelvoTiaLabel label = new BelvoTiaLabel { Text = "BelvoTia 标签", Location = new Point(120, 30), Size = new Size(140, 24) };
            BelvoTiaCheckBox check = new BelvoTiaCheckBox { Text = "记住我", Location = new Point(280, 30), Size = new Size(90, 20) };
            check.CheckedChanged += (s, e) => Say("记住我: " + check.Checked);
            BelvoTiaSwitchButton sw = new BelvoTiaSwitchButton { Location = new Point(20, 80), Size = new Size(60, 30) };
            sw.StrockStateChanged += (s, e) => Say("开关: " + sw.StrockState);
            // The bar starts at 30; each change puts the new value in the status.
            BelvoTiaTrackBar track = new BelvoTiaTrackBar { Location = new Point(120, 85), Width = 240, TrackStyle = TrackStyleEnum.Style2, Value = 30 };
            track.OnValueChanged += (s, e) => Say("滑块: " + track.Value);
            BelvoTiaGroupPanel group = new BelvoTiaGroupPanel { Location = new Point(20, 140), Size = new Size(340, 160), TitleName = "分组面板", IsShadow = true };
            group.Controls.Add(new Label { Text = "面板内容", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            BelvoTiaButton tipButton = new BelvoTiaButton { Text = "提示", Location = new Point(20, 320) };
            tipButton.Click += (s, e) =>
            {
                // Each click creates a new tip at a fixed point under the button, attached to the
                // main form from FindForm. It is added to the page and brought to the front so it
                // shows above the other controls; earlier tips stay on the page.
                BelvoTiaPopoBox tip = new BelvoTiaPopoBox("这是一个提示气泡", new Point(60, 365), FindForm());
                page.Controls.Add(tip);
                tip.BringToFront();
            };
            page.Controls.AddRange(new Control[] { button, label, check, sw, track, group, tipButton });
            return page;
        }
    }
}
