/*
 * Builds the lists-and-input tab. It holds a city combo with six cities, a fruit combo filled with
 * label items, a side menu of three groups with three sub-items each, a list of label templates, a
 * search box with watermark text and a multi-line editor. Selection changes, menu clicks and
 * search text changes go to say as status text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelvoTia.IControl;
using BelvoTia.ITemplate;
using DSkin.DirectUI;

namespace BelvoTia.Example
{
    /// <summary>The drop-down list button, the filtering combo, the side menu, a list of label items and the text boxes.</summary>
    internal static class ListsPage
    {
        public static TabPage Create(Action<string> say)
        {
            TabPage page = new TabPage("列表与输入");
            BelvoTiaComboBoxEx city = new BelvoTiaComboBoxEx { Items = new[] { "北京", "上海", "广州", "深圳", "杭州", "成都" }, Location = new Point(320, 10), IsCanEdit = true };
            // The status shows the combo's SelectedText after each index change.
            city.SelectedIndexChanged += (s, e) => say("城市: " + city.SelectedText);

            BelvoTiaComboBox fruit = new BelvoTiaComboBox { Location = new Point(320, 70), Size = new Size(160, 30) };
            foreach (string name in new[] { "苹果", "香蕉", "橙子", "葡萄" })
            {
                // Each label is 158 wide, two pixels narrower than the 160-wide combo.
                fruit.Items.Add(new DuiLabel { AutoSize = false, Text = name, Size = new Size(158, 25) });
            }

            BelvoTiaBootStrap menu = new BelvoTiaBootStrap { Location = new Point(10, 10), Size = new Size(275, 420), isAotuClose = true };
            // One blank 16x16 bitmap is shared as all three images of every sub-item.
            Bitmap head = new Bitmap(16, 16);
            foreach (string group in new[] { "系统设置", "用户管理", "报表" })
            {
                IBootStrapItem item = new IBootStrapItem { MenuText = group, Value = group, TipInfo = group + " 菜单" };
                // i runs from 1 to 3, so a group gets sub-items such as "报表 1" to "报表 3".
                for (int i = 1; i <= 3; i++)
                {
                    // Sub-items are placed 10 pixels right, with 40 pixels of left padding, the
                    // full menu width of 275 and a height of 30.
                    item.AddSubMenuItem(group + " " + i, new Point(10, 0), new Padding(40, 0, 0, 0), head, head, head, new Size(275, 30), new Font("微软雅黑", 9F), Color.Gray);
                }
                menu.MenuItems.Add(item);
            }
            menu.MenuItemClick += (s, e) => say("菜单: " + e.MenuCaption);

            BelvoTiaDynamicListBox list = new BelvoTiaDynamicListBox { Location = new Point(320, 130), Size = new Size(200, 120), BackColor = Color.White };
            foreach (string name in new[] { "第一项", "第二项", "第三项" })
            {
                // ObjectValue holds the same string as the item's text.
                list.Items.Add(new LableItemTemplate { Text = name, ObjectValue = name, Size = new Size(200, 36) });
            }

            BelvoTiaTextBoxEx search = new BelvoTiaTextBoxEx { Location = new Point(540, 10), WaterText = "搜索功能关键词" };
            search.TextChanged += (s, e) => say("搜索: " + search.TextInfo);
            BelvoTiaTextBoxLine editor = new BelvoTiaTextBoxLine { Location = new Point(540, 70), Size = new Size(300, 200) };
            // The third line is empty, so the editor starts with four lines, one of them blank.
            editor.InnertTextBox.Text = "第一行\n第二行\n\n第四行";
            page.Controls.AddRange(new Control[] { city, fruit, menu, list, search, editor });
            return page;
        }
    }
}
