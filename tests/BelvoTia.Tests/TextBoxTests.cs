/*
 * Tests the text boxes: the search box with a hint, editing at the caret, the line editor's
 * numbered gutter and wrapping, and the file dialog's hint and border colours. Type copies real
 * key order: a key-down, then a key-press unless the key-down was handled. The gutter is checked
 * pixel by pixel against Numbers, an image drawn here. Screen, Plain and Corner read real screen
 * pixels, so those checks need the window on screen and uncovered.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;
using System.Windows.Forms;
using BelvoTia.IControl;
using DSkin.Controls;
using DSkin.DirectUI;
using Xunit;

namespace BelvoTia.Tests
{
    [Collection("UI")]
    public class TextBoxTests
    {
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>Types into the box through its key handlers; '\n' is the Enter key, '\b' Backspace.</summary>
        private static void Type(DuiTextBox box, string keys)
        {
            foreach (char c in keys)
            {
                // Character keys send Keys.None on key-down, so only their key-press adds text.
                Keys key = c == '\n' ? Keys.Enter : c == '\b' ? Keys.Back : Keys.None;
                var down = new KeyEventArgs(key);
                Ui.Call(box, "OnKeyDown", down);
                // Backspace gets no key-press, and a key-down the box marks handled skips the
                // key-press as well; Enter arrives as '\r'.
                if (key != Keys.Back && !down.Handled)
                {
                    Ui.Call(box, "OnKeyPress", new KeyPressEventArgs(c == '\n' ? '\r' : c));
                }
            }
        }

        private static void Press(DuiTextBox box, Keys key)
        {
            Ui.Call(box, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>The gutter as it should look: each number right-aligned at its line's top, moved by the scroll offset.</summary>
        private static Bitmap Numbers(Control gutter, Font font, int scroll, params int[] tops)
        {
            Bitmap bmp = new Bitmap(gutter.Width, gutter.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The comparison is exact, so this background, smoothing and text hint must give
                // the same pixels the gutter draws.
                g.Clear(gutter.BackColor);
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                for (int i = 0; i < tops.Length; i++)
                {
                    string n = (i + 1).ToString();
                    // Each number is right-aligned by subtracting its measured width, and sits at
                    // its line's top minus the scroll offset.
                    g.DrawString(n, font, Brushes.Black, new PointF(gutter.Width - g.MeasureString(n, font).Width, tops[i] - scroll));
                }
            }
            return bmp;
        }

        private static void SameImage(Bitmap expected, Bitmap actual)
        {
            Assert.Equal(expected.Size, actual.Size);
            for (int y = 0; y < expected.Height; y++)
            {
                for (int x = 0; x < expected.Width; x++)
                {
                    Assert.True(expected.GetPixel(x, y) == actual.GetPixel(x, y), "pixel " + x + "," + y);
                }
            }
        }

        /// <summary>The screen's pixels in a rectangle of the control.</summary>
        private static Bitmap Screen(Control c, Rectangle r)
        {
            Bitmap bmp = new Bitmap(r.Width, r.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // CopyFromScreen reads what is on screen, so another window or the cursor over the
                // area changes the result.
                g.CopyFromScreen(c.PointToScreen(r.Location), Point.Empty, r.Size);
            }
            return bmp;
        }

        private static bool Plain(Control c, Rectangle r)
        {
            using (Bitmap bmp = Screen(c, r))
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        // Any pixel whose ARGB differs from the back colour means something is
                        // drawn in the rectangle.
                        if (bmp.GetPixel(x, y).ToArgb() != c.BackColor.ToArgb())
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        private static Color Corner(Control c)
        {
            using (Bitmap bmp = Screen(c, new Rectangle(0, 0, 1, 1)))
            {
                return bmp.GetPixel(0, 0);
            }
        }

        [Fact]
        public void SearchBoxShowsItsHintOnlyWhileEmptyAndRaisesTextChanged()
        {
            var search = new BelvoTiaTextBoxEx { Location = new Point(10, 10), WaterText = "搜索功能关键词", WaterTextColor = Color.Gray };
            var plain = new BelvoTiaTextBoxEx { Location = new Point(10, 80), WaterText = "搜索功能关键词" };
            using (Ui.Show(search, plain))
            {
                // Without WaterTextColor set, the hint shows at once in the default grey.
                Assert.Equal(Color.Gray, Field<BelvoTiaLabel>(plain, "TxtWater").ForeColor);
                Assert.False(Plain(plain, new Rectangle(0, 0, plain.Width, plain.Height)));
                var box = Field<DuiTextBox>(search, "TxtBox1");
                var hint = Field<BelvoTiaLabel>(search, "TxtWater");
                int changed = 0;
                search.TextChanged += (s, e) => changed++;
                Assert.Equal(Color.Gray, hint.ForeColor);

                Type(box, "ab");
                Assert.Equal("ab", search.TextInfo);
                // Each typed character raises TextChanged once, and any text hides the hint by
                // making it Transparent.
                Assert.Equal(2, changed);
                Assert.Equal(Color.Transparent, hint.ForeColor);
                Assert.Equal("搜索功能关键词", search.WaterText);

                Type(box, "\b\b");
                Assert.Equal("", search.TextInfo);
                Assert.Equal(Color.Gray, hint.ForeColor);

                search.TextInfo = "key";
                Assert.Equal("key", box.Text);
                // 2 typed characters + 2 backspaces + 1 assignment give 5 changes.
                Assert.Equal(5, changed);
                Assert.Equal(Color.Transparent, hint.ForeColor);
            }
        }

        [Fact]
        public void TypingEditsAtTheCaretAndReplacesTheSelection()
        {
            var search = new BelvoTiaTextBoxEx { Location = new Point(10, 10) };
            using (Ui.Show(search))
            {
                var box = Field<DuiTextBox>(search, "TxtBox1");
                // Trace: "acd"; Home puts the caret at 0; Delete gives "cd"; Right moves to 1; "b"
                // gives "cbd" with the caret at 2.
                Type(box, "acd");
                Press(box, Keys.Home);
                Press(box, Keys.Delete);
                Press(box, Keys.Right);
                Type(box, "b");
                Assert.Equal("cbd", search.TextInfo);
                Assert.Equal(2, box.CaretIndex);

                Press(box, Keys.End);
                // From End (caret 3), two Shift+Left select from 1 with length 2, and typing "x"
                // replaces "bd", giving "cx".
                Ui.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Left | Keys.Shift));
                Ui.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Left | Keys.Shift));
                Assert.Equal(1, box.SelectionStart);
                Assert.Equal(2, box.SelectionLength);
                Type(box, "x");
                Assert.Equal("cx", search.TextInfo);

                box.ReadOnly = true;
                // Read-only ignores both typing and Backspace.
                Type(box, "y\b");
                Assert.Equal("cx", search.TextInfo);
            }
        }

        [Fact]
        public void LineEditorNumbersEachLineInTheGutterAndFollowsScrolling()
        {
            var editor = new BelvoTiaTextBoxLine { Location = new Point(10, 10), Size = new Size(300, 60) };
            using (Ui.Show(editor))
            {
                DuiTextBox box = editor.InnertTextBox;
                var gutter = Field<DuiBaseControl>(editor, "duiBaseControl1");
                // Six lines, the third one empty, are taller than the 60 px box, so the scroll bar
                // appears.
                Type(box, "a\nb\n\nc\nd\ne");
                Assert.Equal(6, box.Lines.Count);
                int h = box.Lines[0].Height;
                int[] tops = { 0, h, 2 * h, 3 * h, 4 * h, 5 * h };
                Assert.Equal(6 * h, box.ContentHeight);
                Assert.True(box.InnerScrollBar.Visible);
                // The caret is on the last line, so the box has scrolled to the bottom.
                Assert.Equal(100, box.InnerScrollBar.Value);
                using (Bitmap expected = Numbers(gutter, box.Font, 6 * h - 60, tops))
                using (Bitmap shot = Ui.Snap(gutter))
                {
                    SameImage(expected, shot);
                }

                // One notch up returns to the top, and the numbers return to the unshifted tops.
                Ui.Call(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 5, 5, 120));
                Assert.Equal(0, box.InnerScrollBar.Value);
                using (Bitmap expected = Numbers(gutter, box.Font, 0, tops))
                using (Bitmap shot = Ui.Snap(gutter))
                {
                    SameImage(expected, shot);
                }
            }
        }

        [Fact]
        public void AnEmptyLastLineIsNumberedByItsOwnIndex()
        {
            var editor = new BelvoTiaTextBoxLine { Location = new Point(10, 10), Size = new Size(300, 100) };
            using (Ui.Show(editor))
            {
                DuiTextBox box = editor.InnertTextBox;
                var gutter = Field<DuiBaseControl>(editor, "duiBaseControl1");
                // The trailing newline makes an empty third line; it has no character to read a
                // top from, so its top is the second line's top plus that line's height.
                Type(box, "a\nb\n");
                Assert.Equal(3, box.Lines.Count);
                Assert.Empty(box.Lines[2]);
                int second = box.Lines[1][0].Location.Y;
                using (Bitmap expected = Numbers(gutter, box.Font, 0, 0, second, second + box.Lines[1].Height))
                using (Bitmap shot = Ui.Snap(gutter))
                {
                    SameImage(expected, shot);
                }
            }
        }

        [Fact]
        public void LongTextWrapsAtWordsIntoLines()
        {
            var editor = new BelvoTiaTextBoxLine { Location = new Point(10, 10), Size = new Size(300, 100) };
            using (Ui.Show(editor))
            {
                DuiTextBox box = editor.InnertTextBox;
                Type(box, "aa ");
                // Right of the third item, the space, is the width of "aa "; the box is made 2.5
                // such widths wide, so "aa bb " fits and "cc" wraps.
                int word = box.Items[2].Right;
                // Room for two words and a bit: the third word moves whole to the next line.
                editor.Width += 2 * word + word / 2 - box.Width;
                Type(box, "bb cc");
                Assert.Equal(2, box.Lines.Count);
                Assert.Equal("aa bb ", string.Concat(box.Lines[0].ConvertAll(c => ((DuiChar)c).Char)));
                Assert.Equal("cc", string.Concat(box.Lines[1].ConvertAll(c => ((DuiChar)c).Char)));
                int h = box.Lines[0].Height;
                Assert.Equal(h, box.Lines[1][0].Location.Y);
                Assert.Equal(0, box.Lines[1][0].Location.X);

                // Characters without spaces (here CJK) break anywhere.
                box.Text = "中文中文中文中文中文中文中文中文";
                Assert.True(box.Lines.Count > 1);
                Assert.True(box.Lines[0].Count > 1);
            }
        }

        [Fact]
        public void FileDialogBoxesShowTheSearchHintWhileEmptyAndABorderByState()
        {
            // The cursor is moved to a corner so hovering does not change the border colours being
            // checked.
            Cursor.Position = new Point(0, 0);
            using (var dialog = new BelvoTiaFrmFileDialog { StartPosition = FormStartPosition.Manual, Location = new Point(200, 200) })
            {
                dialog.Show();
                var search = Field<DSkinTextBox>(dialog, "TxtServerPort");
                var path = Field<DSkinTextBox>(dialog, "TxtPath");
                // The hint "关键词查找" runs well past where a typed "1" ends.
                Rectangle hintArea = new Rectangle(20, 1, 40, search.Height - 2);
                search.Text = "1";
                Assert.True(Ui.Pump(() => Plain(search, hintArea)));
                search.Text = "";
                Assert.True(Ui.Pump(() => !Plain(search, hintArea)));

                Ui.Call(path, "OnMouseEnter", EventArgs.Empty);
                // Expected top-left border colour: dark grey on hover, the blue while focused, and
                // the box's back colour once the mouse has left and focus has moved away.
                Assert.True(Ui.Pump(() => Corner(path).ToArgb() == Color.DarkGray.ToArgb()));
                path.Focus();
                Assert.True(Ui.Pump(() => Corner(path).ToArgb() == Color.FromArgb(86, 157, 229).ToArgb()));
                Ui.Call(path, "OnMouseLeave", EventArgs.Empty);
                search.Focus();
                Assert.True(Ui.Pump(() => Corner(path).ToArgb() == path.BackColor.ToArgb()));
                Ui.Pump(() => false, 200);
            }
        }
    }
}
