/*
 * Drives the drop-down button, the filtering combo box, the side menu and the dynamic list box on
 * shown forms by calling their protected input handlers through Ui.Call and reflection. The tests
 * then check layout in pixels, selection state, raised events and sampled screen pixels. Field
 * reads private members by name. Type, Wheel, Notch and Click make input, and Ink counts dark
 * pixels. Each test shows its control inside a using block, so the form is disposed even when an
 * assert fails.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelvoTia.IControl;
using BelvoTia.IFrmPart;
using BelvoTia.ITemplate;
using DSkin.Controls;
using DSkin.DirectUI;
using Xunit;

namespace BelvoTia.Tests
{
    [Collection("UI")]
    public class ListsTests
    {
        private static T Field<T>(object o, string name)
        {
            // Only non-public instance fields of the runtime type are found; if the name does not
            // match, GetField returns null and the call throws a NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Type(DuiTextBox box, string text)
        {
            // Only key presses are sent, one character at a time, so the box runs its
            // per-keystroke handling after each character.
            foreach (char c in text)
            {
                Ui.Call(box, "OnKeyPress", new KeyPressEventArgs(c));
            }
        }

        private static void Wheel(Control c, int delta)
        {
            // OnMouseWheel is called directly and skips message dispatch, unlike Notch, so it
            // works on a control that was never shown.
            Ui.Call(c, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 5, 5, delta));
        }

        /// <summary>Sends one wheel notch to the control as the window system does, as a message.</summary>
        private static void Notch(Control c, int delta)
        {
            // The wheel delta goes in the high word of wParam, so -120 << 16 keeps its sign and
            // reads back as -120.
            Message m = Message.Create(c.Handle, 0x020A, new IntPtr(delta << 16), IntPtr.Zero);
            // Invoking WndProc through reflection runs the control's own message dispatch, as a
            // real wheel notch would; DoEvents lets queued work finish before the asserts run.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
            Application.DoEvents();
        }

        /// <summary>Pixels dark enough to be text on white.</summary>
        private static int Ink(Bitmap bmp)
        {
            // The cut-off is a brightness below 0.6, so anti-aliased text edges count as well as
            // solid strokes.
            int ink = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    ink += bmp.GetPixel(x, y).GetBrightness() < 0.6 ? 1 : 0;
            return ink;
        }

        private static BelvoTiaComboBoxEx DropDownButton(params string[] items)
        {
            return new BelvoTiaComboBoxEx { Items = items, Location = new Point(20, 20) };
        }

        /// <summary>Clicks the button and returns the list of the pop-up it opens.</summary>
        private static DSkinListBox Open(BelvoTiaComboBoxEx box)
        {
            // The click goes to the inner element at (20, 10); Pump waits until the pop-up exists
            // and is visible, and its list is then read from a private field.
            Ui.Call(box.InnerDuiControl, "OnMouseClick", Ui.Mouse(20, 10));
            Assert.True(Ui.Pump(() => box.FrmComboBoxList != null && box.FrmComboBoxList.Visible));
            return Field<DSkinListBox>(box.FrmComboBoxList, "dSkinListBox1");
        }

        [Fact]
        public void J14_DropDownButtonOpensAListOfAtMostFiveRowsAndChoosingAnItemSelectsItAndCloses()
        {
            // Eight items are more than five, so the pop-up height must stop at five rows.
            var box = DropDownButton("一", "二", "三", "四", "五", "六", "七", "八");
            using (Form form = Ui.Show(box))
            {
                int changed = 0;
                box.SelectedIndexChanged += (s, e) => changed++;
                DSkinListBox list = Open(box);
                FrmComboBoxList popup = box.FrmComboBoxList;
                Point corner = box.PointToScreen(Point.Empty);
                // The pop-up starts 8 px left of the box and is 16 px wider, so it overhangs the
                // box by 8 px on each side.
                Assert.Equal(new Point(corner.X - 8, corner.Y), popup.Location);
                // 30 + 16 + 5 * 30 = 196: a 30 px band, 16 px of frame and five 30 px rows,
                // although there are eight items.
                Assert.Equal(30 + 16 + 5 * 30, popup.Height);
                Assert.Equal(box.Width + 16, popup.Width);
                // The pop-up draws its own frame, so its list shows all five rows, in readable text.
                Assert.Equal(5 * 30, list.Height);
                using (Bitmap row = Ui.Snap(list.Items[2]))
                    Assert.True(Ink(row) > 5, "the row's text shows on the white list");
                Assert.Equal(8, list.Items.Count);
                Assert.Equal("三", list.Items[2].Text);
                // Rows are stacked every 30 px, so the row at index 2 starts at 60.
                Assert.Equal(60, list.Items[2].Top);

                Ui.Call(list.Items[2], "OnMouseClick", Ui.Mouse(5, 5));
                Assert.Equal(2, box.SelectedIndex);
                Assert.Equal("三", box.SelectedText);
                Assert.Equal(1, changed);
                // Choosing an item must dispose the pop-up, not only hide it.
                Assert.True(Ui.Pump(() => popup.IsDisposed));

                // One notch to the element that has the focus after the click steps once.
                box.InnerDuiControl.Focus();
                // A negative delta moves down one item (2 to 3), raises SelectedIndexChanged a
                // second time, and the positive notch moves back to index 2.
                Notch(box.InnerDuiControl, -120);
                Assert.Equal(3, box.SelectedIndex);
                Assert.Equal("四", box.Text);
                Assert.Equal(2, changed);
                Notch(box.InnerDuiControl, 120);
                Assert.Equal("三", box.Text);
            }
        }

        [Fact]
        public void J14_WithIsCanEditTypingFiltersTheListAndRefitsItsHeight()
        {
            // Two of the four items contain the first typed text, and one of them contains the
            // character typed next.
            var box = DropDownButton("苹果", "香蕉", "苹果派", "梨");
            box.IsCanEdit = true;
            using (Form form = Ui.Show(box))
            {
                DSkinListBox list = Open(box);
                FrmComboBoxList popup = box.FrmComboBoxList;
                var text = Field<DuiTextBox>(popup, "InnertTextBox");
                // Four items are fewer than five, so the height is 30 + 16 + 4 * 30 = 166.
                Assert.Equal(30 + 16 + 4 * 30, popup.Height);
                Assert.Equal("请选择", text.Text);

                // The box starts with the initial text asserted above; it is cleared first,
                // otherwise the typed characters would be added to it.
                text.Text = "";
                Type(text, "苹果");
                Assert.Equal(new[] { true, false, true, false }, list.Items.Select(i => i.Visible).ToArray());
                // Two matches give 30 + 16 + 2 * 30 = 106, and the list itself is two rows, 60 px.
                Assert.Equal(30 + 16 + 2 * 30, popup.Height);
                Assert.Equal(2 * 30, list.Height);
                // The hidden banana leaves no gap: the pie follows the first apple.
                Assert.Equal(30, list.Items[2].Top);

                Type(text, "派");
                Assert.Equal(new[] { false, false, true, false }, list.Items.Select(i => i.Visible).ToArray());
                Assert.Equal(30, list.Height);

                // With no match every row hides and the pop-up shrinks to 30 + 16 = 46 px.
                Type(text, "x");
                Assert.True(list.Items.All(i => !i.Visible));
                Assert.Equal(30 + 16, popup.Height);
                // No item was chosen, so the pop-up is closed here.
                popup.Close();
            }
        }

        [Fact]
        public void J14_WheelStepsWithoutWrappingAndSelectedIndexPastTheEndClears()
        {
            // The box is never shown; Wheel calls the handler directly.
            var box = DropDownButton("a", "b", "c");
            int itemClicks = 0;
            box.ItemClick += (s, e) => itemClicks++;
            // A step up from -1 stays at -1: the index does not wrap to the last item.
            Wheel(box, 120);
            Assert.Equal(-1, box.SelectedIndex);
            Wheel(box, -120);
            Assert.Equal(0, box.SelectedIndex);
            Wheel(box, 120);
            Assert.Equal(0, box.SelectedIndex);
            // Three steps down from 0 go 0 → 1 → 2, and the third stays at 2, the last index.
            Wheel(box, -120);
            Wheel(box, -120);
            Wheel(box, -120);
            Assert.Equal(2, box.SelectedIndex);
            Assert.Equal("c", box.SelectedText);

            // ItemClick fires on every assignment, even an unchanged one.
            itemClicks = 0;
            box.SelectedIndex = 2;
            // An index past the end clears the selection to -1 and empty text, and still counts as
            // an ItemClick.
            box.SelectedIndex = 5;
            Assert.Equal(2, itemClicks);
            Assert.Equal(-1, box.SelectedIndex);
            Assert.Equal("", box.SelectedText);
        }

        private static BelvoTiaComboBox Combo(int count)
        {
            var combo = new BelvoTiaComboBox { Location = new Point(20, 20) };
            for (int i = 0; i < count; i++)
            {
                // Tag holds each item's index, so a handler can tell which item is selected.
                combo.Items.Add(new DuiLabel { AutoSize = false, Text = "item" + i, Size = new Size(108, 25), Tag = i });
            }
            return combo;
        }

        [Fact]
        public void J15_TypingScrollsToAndShadesTheFirstContainingItemAndSelecteItemSelectsByText()
        {
            BelvoTiaComboBox combo = Combo(10);
            using (Form form = Ui.Show(combo))
            {
                Assert.Equal("请选择", combo.InnerTextBox.Text);
                combo.InnerTextBox.Text = "";
                Type(combo.InnerTextBox, "item7");
                Assert.Equal("item7", combo.Text);
                // For ten items, typing item7 is expected to set the list position to 0.7, and
                // item9 later gives 0.9: here the position is index / count.
                Assert.Equal(0.7, combo.InnerListBox.Value, 6);

                // The drop-down opens under the combo; the row of item 7 is shaded, the next one is not.
                Ui.Call(combo.InnerDuiControl, "OnMouseClick", Ui.Mouse(100, 10));
                Assert.True(Ui.Pump(() => combo.ToolStripDropDown.Visible));
                using (Bitmap shaded = Ui.Snap(combo.Items[7]))
                using (Bitmap plain = Ui.Snap(combo.Items[8]))
                {
                    // At (100, 3) a shaded row has blue more than 40 above red, while an unshaded
                    // row stays near grey or white, with blue less than 10 above red.
                    Color shade = shaded.GetPixel(100, 3);
                    Assert.True(shade.B > shade.R + 40, "item 7 is shaded with the hover colour");
                    Color white = plain.GetPixel(100, 3);
                    Assert.True(white.B < white.R + 10, "item 8 is not shaded");
                }
                combo.ToolStripDropDown.Close();

                combo.SelecteItem("item3");
                Assert.Equal(3, combo.SelectedIndex);
                Assert.Same(combo.Items[3], combo.SelectedDuiControl);
                Assert.Equal("item3", combo.InnerTextBox.Text);
                // IsContains returns the index of the matching item, and the 0.9 position asserted
                // after it shows the call also moves the list.
                Assert.Equal(9, combo.IsContains("item9"));
                Assert.Equal(0.9, combo.InnerListBox.Value, 6);
            }
        }

        [Fact]
        public void J15_TextThatMatchesNothingIsClearedAndChoosingFromTheListSelectsBeforeTheItemsOwnHandlers()
        {
            BelvoTiaComboBox combo = Combo(3);
            using (Form form = Ui.Show(combo))
            {
                combo.InnerTextBox.Text = "";
                Type(combo.InnerTextBox, "q");
                // Text that matches no item is cleared as soon as it is typed.
                Assert.Equal("", combo.InnerTextBox.Text);
                Assert.Equal(-1, combo.IsContains("zz"));
                combo.SelecteItem("nothing");
                Assert.Equal(-1, combo.SelectedIndex);

                object seen = null;
                // The item's own handler reads SelectedDuiControl, so seeing Tag 1 proves the
                // combo selected the item before that handler ran.
                combo.Items[1].MouseClick += (s, e) => seen = combo.SelectedDuiControl.Tag;
                Ui.Call(combo.InnerDuiControl, "OnMouseClick", Ui.Mouse(100, 10));
                Assert.True(Ui.Pump(() => combo.ToolStripDropDown.Visible));
                Ui.Call(combo.Items[1], "OnMouseClick", Ui.Mouse(5, 5));
                Assert.Equal(1, seen);
                Assert.Equal("item1", combo.Text);
                Assert.True(Ui.Pump(() => !combo.ToolStripDropDown.Visible));
            }
        }

        private static IBootStrapItem Group(string caption, object value, int subItems)
        {
            var group = new IBootStrapItem { MenuText = caption, Value = value };
            var head = new Bitmap(16, 16);
            for (int i = 0; i < subItems; i++)
            {
                // Each sub-item row is 30 px high, so an open group grows by 30 px per sub-item;
                // one bitmap is used for all three images.
                group.AddSubMenuItem(caption + i, new Point(10, 0), new Padding(40, 0, 0, 0), head, head, head, new Size(275, 30), new Font("微软雅黑", 9F), Color.Gray);
            }
            return group;
        }

        private static void Click(DuiBaseControl element)
        {
            Ui.Call(element, "OnMouseClick", Ui.Mouse(60, 10));
        }

        [Fact]
        public void J10_SideMenuSelectsExclusivelyOpensGroupsAndReportsEachClick()
        {
            var menu = new BelvoTiaBootStrap { Size = new Size(275, 400), Location = new Point(10, 10) };
            IBootStrapItem g1 = Group("常用", 1, 2), g2 = Group("设置", 2, 3);
            // A PopCount of 3 is expected to turn on IsPop and show "3" as PopInfo.
            g1.PopCount = 3;
            menu.MenuItems.Add(g1);
            menu.MenuItems.Add(g2);
            using (Form form = Ui.Show(menu))
            {
                var clicks = new System.Collections.Generic.List<MenuItemArge>();
                menu.MenuItemClick += (s, e) => clicks.Add(e);
                int title = g1.TitleHeight;
                // Groups keep insertion order, and closed groups are one title high and stacked.
                Assert.Equal(new DuiBaseControl[] { g1, g2 }, menu.Items.ToArray());
                Assert.Equal(title, g1.Height);
                Assert.Equal(title, g2.Top);
                Assert.True(g1.IsPop);
                Assert.Equal("3", g1.PopInfo);
                Assert.False(g2.IsPop);

                Click(g1.MenuControl);
                Assert.True(g1.IsSelected);
                Assert.Same(g1, clicks[0].Sender);
                Assert.Same(g1.MenuControl, clicks[0].MenuItem);
                Assert.Equal("常用", clicks[0].MenuCaption);
                Assert.Equal(MenuItemType.MenuItem, clicks[0].MenuItemType);
                Assert.Equal(1, clicks[0].Value);
                Assert.True(g1.IsOpen);
                // Opening is animated, so Pump waits until the two sub-items add 60 px; g2 then
                // follows g1's new bottom.
                Assert.True(Ui.Pump(() => g1.Height == title + 60));
                Assert.Equal(g1.Height, g2.Top);

                var sub = (IbootStrapSubItemTemplate)g1.SubItems.Items[1];
                Click(sub);
                Assert.Same(sub, clicks[1].SubMenuItem);
                Assert.Equal("常用1", clicks[1].MenuCaption);
                Assert.Equal(MenuItemType.SubMenuType, clicks[1].MenuItemType);
                // Selecting a sub-item takes the selection off its group's title.
                Assert.Same(sub, g1.SelectedSubItem);
                Assert.False(g1.IsSelected);

                Click(g2.MenuControl);
                Assert.True(g2.IsSelected);
                Assert.False(g1.IsSelected);
                // Selecting another group clears g1's sub-item selection but, without auto-close,
                // leaves g1 open.
                Assert.Null(g1.SelectedSubItem);
                Assert.True(Ui.Pump(() => g2.Height == title + 90));
                Assert.True(g1.IsOpen, "without isAotuClose the first group stays open");

                // A second click on an open group's title closes it and shrinks it back to one
                // title.
                Click(g2.MenuControl);
                Assert.False(g2.IsOpen);
                Assert.True(Ui.Pump(() => g2.Height == title));
            }
        }

        [Fact]
        public void J10_AutoCloseClosesOtherGroupsAndIsSmallCollapsesAllAndKeepsThemClosed()
        {
            // isAotuClose is on, so opening one group closes the others.
            var menu = new BelvoTiaBootStrap { Size = new Size(275, 400), isAotuClose = true };
            IBootStrapItem g1 = Group("一", null, 2), g2 = Group("二", null, 1), empty = Group("三", null, 0);
            menu.MenuItems.Add(g1);
            menu.MenuItems.Add(g2);
            menu.MenuItems.Add(empty);
            using (Form form = Ui.Show(menu))
            {
                int title = g1.TitleHeight;
                Click(g1.MenuControl);
                Assert.True(Ui.Pump(() => g1.Height == title + 60));
                // A group with no sub-items can be clicked without closing anything.
                Click(empty.MenuControl);
                Assert.True(g1.IsOpen, "a group with no sub-items does not close the others");
                Click(g2.MenuControl);
                Assert.False(g1.IsOpen);
                // g1 shrinks to a title while g2 grows by one 30 px row, and g2 moves up to
                // directly under g1.
                Assert.True(Ui.Pump(() => g1.Height == title && g2.Height == title + 30));
                Assert.Equal(title, g2.Top);

                // IsSmall closes every group and sets IsPopInfo; clicks do not reopen a group
                // afterwards.
                menu.IsSmall = true;
                Assert.True(menu.Items.Cast<IBootStrapItem>().All(g => !g.IsOpen && g.IsPopInfo));
                Assert.True(Ui.Pump(() => g2.Height == title));
                Click(g1.MenuControl);
                Assert.False(g1.IsOpen);

                // Removing g2 restacks the rest, so the empty group moves up to one title below
                // the top.
                menu.MenuItems.Remove(g2);
                Assert.Equal(2, menu.Items.Count);
                Assert.Equal(title, empty.Top);
            }
        }

        [Fact]
        public void J10_HoveringATitleWithTipInfoShowsTheTipBesideTheMenuAndLeavingClosesIt()
        {
            var menu = new BelvoTiaBootStrap { Size = new Size(275, 300) };
            IBootStrapItem g1 = Group("消息", 7, 1);
            g1.TipInfo = "三条新消息";
            menu.MenuItems.Add(g1);
            using (Form form = Ui.Show(menu))
            {
                MenuItemArge entered = null, left = null;
                menu.MenuItemMoseEnter += (s, e) => entered = e;
                menu.MenuItemMoseLeave += (s, e) => left = e;
                Ui.Call(g1.MenuControl, "OnMouseEnter", EventArgs.Empty);
                FrmTip tip = Field<FrmTip>(g1, "tip");
                Assert.True(Ui.Pump(() => tip.Visible));
                Assert.Equal("三条新消息", tip.Text);
                Assert.False(tip.ActiveFocus);
                // The tip's left edge is the picture box's screen X plus the group's width, so it
                // appears beside the menu.
                Assert.Equal(Field<DuiPictureBox>(g1, "duiPictureBox1").LocationToScreen.X + g1.Width, tip.Location.X);
                Assert.Equal(7, entered.Value);

                Ui.Call(g1.MenuControl, "OnMouseLeave", EventArgs.Empty);
                // Leaving disposes the tip rather than hiding it.
                Assert.True(tip.IsDisposed);
                Assert.Equal("消息", left.MenuCaption);
            }
        }

        [Fact]
        public void J28_DynamicListBoxHoldsLabelItemsThatKeepTheirTextCentredAndTheirObjectValue()
        {
            var list = new BelvoTiaDynamicListBox { Size = new Size(200, 100), BackColor = Color.White };
            object data = new object();
            var first = new LableItemTemplate { Text = "第一项", ObjectValue = data, Size = new Size(200, 40) };
            var second = new LableItemTemplate { Text = "第二项", Size = new Size(200, 60) };
            list.Items.Add(first);
            list.Items.Add(second);
            using (Form form = Ui.Show(list))
            {
                Assert.Equal(2, list.Items.Count);
                Assert.Same(data, ((LableItemTemplate)list.Items[0]).ObjectValue);
                Assert.Equal(40, second.Top);
                // At a height of 40 the vertical padding is 11 + 11, and at 50 it is 16 + 16: in
                // both cases it is the height minus 18, split evenly, so the text stays centred.
                Assert.Equal(new Padding(5, 11, 10, 11), first.TextInnerPadding);
                first.Height = 50;
                Assert.Equal(new Padding(5, 16, 10, 16), first.TextInnerPadding);
                // The second item follows the first item's new height.
                Assert.Equal(50, second.Top);
                using (Bitmap shot = Ui.Snap(first))
                {
                    // Rows with any dark pixel in the first 100 columns form the text band; its
                    // midpoint must fall within 4 px of 25, the centre of the 50 px item.
                    int[] rows = Enumerable.Range(0, shot.Height).Where(y => Enumerable.Range(0, 100).Any(x => shot.GetPixel(x, y).GetBrightness() < 0.5f)).ToArray();
                    Assert.NotEmpty(rows);
                    Assert.InRange((rows.First() + rows.Last()) / 2, 21, 29);
                }
            }
        }

        [Fact]
        public void J10_AMenuTallerThanTheControlScrollsByTheWheelAndThePositionIsAFractionOfTheRange()
        {
            var menu = new BelvoTiaBootStrap { Size = new Size(275, 100) };
            for (int i = 0; i < 10; i++)
            {
                menu.MenuItems.Add(Group("组" + i, i, 1));
            }
            using (Form form = Ui.Show(menu))
            {
                // range is the height of ten closed groups minus the 100 px view; with a 30 px
                // title it is 200.
                int title = menu.MenuItems[0].TitleHeight, range = 10 * title - 100;
                // Two notches of 30 px each.
                Wheel(menu.MenuItems[3], -240);
                Assert.Equal(60, -menu.MenuItems[0].Parent.Top);
                // Value is the scroll offset as a fraction of the range, here 60 / range.
                Assert.Equal(60.0 / range, menu.Value, 6);
                // Three notches up would pass the top, so the offset stops at 0.
                Wheel(menu, 360);
                Assert.Equal(0, menu.MenuItems[0].Parent.Top);
                menu.Value = 1;
                // Value 1 scrolls to the end, where the last group's bottom meets the view's 100
                // px bottom.
                Assert.Equal(100 - title, menu.MenuItems[9].LocationToControl.Y);
            }
        }
    }
}
