// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Text;
using System.Windows.Forms;
using DSkin.Common;

namespace DSkin.DirectUI
{
    /// <summary>
    /// A text box whose content is a list of elements: a DuiChar per character, pictures and other
    /// elements inline. It lays them out into lines (wrapping words when Multiline), paints the
    /// characters itself and places the other elements as its child controls. Caret and
    /// selection are item indexes.
    /// </summary>
    public class DuiTextBox : DuiBaseControl
    {
        private const string ClipboardFormat = "DSkin.DirectUI.DuiTextBox";
        private readonly Collection<DuiBaseControl> items = new Collection<DuiBaseControl>();
        private readonly List<TextLine> lines = new List<TextLine>();
        private readonly List<Rectangle> boxes = new List<Rectangle>();
        private readonly List<int> lineOf = new List<int>();
        private readonly List<int> lineTops = new List<int>();
        private readonly Dictionary<char, float> charWidths = new Dictionary<char, float>();
        private readonly StringFormat format;
        private readonly DuiScrollBar scrollBar = new DuiScrollBar();
        private int caretIndex, anchor, selectionStart, selectionLength, contentHeight, scrollX;
        private bool multiline, autoHeight, dirty = true, laying, batch, selecting, barShown;
        private HorizontalAlignment textAlign;
        private Color selectionBackColor = SystemColors.Highlight;

        public DuiTextBox()
        {
            format = new StringFormat(StringFormat.GenericTypographic);
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            items.ItemAdded += ItemAdded;
            items.ItemRemoved += ItemRemoved;
            scrollBar.Visible = false;
            scrollBar.Width = 10;
            scrollBar.ValueChanged += (s, e) => Scrolled();
            Controls.Add(scrollBar);
        }

        /// <summary>Raised when the box gains or loses keyboard focus.</summary>
        public event EventHandler FocusedChanged;

        /// <summary>The content: a DuiChar per character, any other element inline.</summary>
        public Collection<DuiBaseControl> Items
        {
            get { return items; }
        }

        /// <summary>The laid-out lines; each holds its elements, whose Location is in content coordinates.</summary>
        public List<TextLine> Lines
        {
            get { EnsureLayout(); return lines; }
        }

        /// <summary>Height of all laid-out lines.</summary>
        public int ContentHeight
        {
            get { EnsureLayout(); return contentHeight; }
        }

        /// <summary>Vertical scroll bar; for a text box its Value is 0–100 % of the scrollable range.</summary>
        public DuiScrollBar InnerScrollBar
        {
            get { return scrollBar; }
        }

        public override string Text
        {
            get
            {
                StringBuilder sb = new StringBuilder(items.Count);
                foreach (DuiBaseControl item in items)
                {
                    DuiChar c = item as DuiChar;
                    if (c != null)
                    {
                        sb.Append(c.Char);
                    }
                }
                return sb.ToString();
            }
            set
            {
                value = value ?? string.Empty;
                if (value == Text)
                {
                    return;
                }
                batch = true;
                items.Clear();
                foreach (char c in value)
                {
                    items.Add(new DuiChar(c));
                }
                batch = false;
                caretIndex = anchor = selectionStart = items.Count;
                selectionLength = 0;
                scrollX = 0;
                Changed(true);
            }
        }

        /// <summary>Enter inserts line breaks, and lines wrap at the width.</summary>
        public bool Multiline
        {
            get { return multiline; }
            set { multiline = value; LayoutContent(); }
        }

        /// <summary>True (the default): a change of the content sets the width to its widest line; false keeps the width given.</summary>
        public override bool AutoSize { get; set; } = true;

        /// <summary>The height follows the laid-out content for the current width.</summary>
        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; LayoutContent(); }
        }

        /// <summary>No typing, deleting or pasting; the text can still be selected and copied.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Set by callers; typing always inserts at the caret.</summary>
        public bool IsInsert { get; set; }

        /// <summary>Most items that typing and pasting may bring the box to; 0 = no limit.</summary>
        public int MaxLength { get; set; }

        public HorizontalAlignment TextAlign
        {
            get { return textAlign; }
            set { if (textAlign != value) { textAlign = value; LayoutContent(); } }
        }

        public TextRenderingHint TextRenderMode { get; set; }

        public Color SelectionBackColor
        {
            get { return selectionBackColor; }
            set { selectionBackColor = value; Invalidate(); }
        }

        public int CaretIndex
        {
            get { return caretIndex; }
            set { SetSelection(value, 0); }
        }

        public int SelectionStart
        {
            get { return selectionStart; }
            set { SetSelection(value, selectionLength); }
        }

        public int SelectionLength
        {
            get { return selectionLength; }
            set { SetSelection(selectionStart, value); }
        }

        /// <summary>Puts a picture of the image into the content at the item index; the caret stays.</summary>
        public void InsertImage(int index, Image image)
        {
            DuiPictureBox picture = new DuiPictureBox();
            picture.Image = image;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            int room = TextWidth;
            picture.Size = room <= 0 || image.Width <= room ? image.Size : new Size(room, Math.Max(1, image.Height * room / image.Width));
            items.Insert(Math.Max(0, Math.Min(index, items.Count)), picture);
        }

        /// <summary>Puts the selection on the clipboard: its characters as text, its pictures as images, and all in order for Paste.</summary>
        public void Copy()
        {
            if (selectionLength == 0)
            {
                return;
            }
            List<object> parts = new List<object>();
            StringBuilder text = new StringBuilder();
            Image firstImage = null;
            for (int i = selectionStart; i < selectionStart + selectionLength; i++)
            {
                DuiChar c = items[i] as DuiChar;
                DuiPictureBox picture = items[i] as DuiPictureBox;
                if (c != null)
                {
                    text.Append(c.Char);
                    if (parts.Count > 0 && parts[parts.Count - 1] is string)
                    {
                        parts[parts.Count - 1] = (string)parts[parts.Count - 1] + c.Char;
                    }
                    else
                    {
                        parts.Add(c.Char.ToString());
                    }
                }
                else if (picture != null && picture.Image != null)
                {
                    parts.Add(picture.Image);
                    firstImage = firstImage ?? picture.Image;
                }
            }
            DataObject data = new DataObject();
            data.SetData(ClipboardFormat, parts);
            if (text.Length > 0)
            {
                data.SetText(text.ToString().Replace("\n", Environment.NewLine));
            }
            if (firstImage != null)
            {
                data.SetImage(firstImage);
            }
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>Inserts the clipboard's content at the caret in place of the selection: what Copy put there, else its text, else its image.</summary>
        public void Paste()
        {
            if (ReadOnly)
            {
                return;
            }
            List<object> parts = Clipboard.GetData(ClipboardFormat) as List<object>;
            if (parts == null)
            {
                parts = new List<object>();
                if (Clipboard.ContainsText())
                {
                    parts.Add(Clipboard.GetText());
                }
                else if (Clipboard.GetImage() != null)
                {
                    parts.Add(Clipboard.GetImage());
                }
            }
            batch = true;
            bool textChanged = DeleteSelection();
            foreach (object part in parts)
            {
                string s = part as string;
                if (s != null)
                {
                    foreach (char c in s)
                    {
                        if (c != '\r' && (c != '\n' || multiline) && Room())
                        {
                            items.Insert(caretIndex++, new DuiChar(c));
                            textChanged = true;
                        }
                    }
                }
                else if (part is Image && Room())
                {
                    InsertImage(caretIndex++, (Image)part);
                }
            }
            batch = false;
            anchor = selectionStart = caretIndex;
            Changed(textChanged);
        }

        /// <summary>Lays the items out into lines, wrapping at the width when Multiline, and updates Lines, ContentHeight, the height (AutoHeight), the scroll bar and the child elements.</summary>
        public void LayoutContent()
        {
            if (laying)
            {
                return;
            }
            laying = true;
            dirty = false;
            Arrange();
            if (barShown != (multiline && !autoHeight && contentHeight > Height))
            {
                barShown = !barShown;
                Arrange();
            }
            scrollBar.Visible = barShown;
            if (autoHeight)
            {
                Height = contentHeight;
            }
            if (contentHeight <= Height)
            {
                scrollBar.Value = 0;
            }
            scrollBar.Bounds = new Rectangle(Width - scrollBar.Width, 0, scrollBar.Width, Height);
            scrollBar.ThumbFraction = Height / (double)contentHeight;
            laying = false;
            Place();
        }

        private int TextWidth
        {
            get { return Width - (barShown ? scrollBar.Width : 0); }
        }

        /// <summary>Pixels the content is scrolled up by, as the line-number gutter computes them.</summary>
        private int ScrollY
        {
            get { return multiline && contentHeight > Height ? scrollBar.Value * (contentHeight - Height) / 100 : 0; }
        }

        /// <summary>Where the content's top-left corner is drawn in the box.</summary>
        private Point Origin
        {
            get
            {
                return new Point(-scrollX, multiline ? -ScrollY : (Height - contentHeight) / 2);
            }
        }

        private float ItemWidth(DuiBaseControl item)
        {
            DuiChar c = item as DuiChar;
            if (c == null)
            {
                return item.Width;
            }
            if (c.Char == '\n' || c.Char == '\r')
            {
                return 0;
            }
            float w;
            if (!charWidths.TryGetValue(c.Char, out w))
            {
                using (Bitmap bmp = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    w = g.MeasureString(c.Char.ToString(), Font, int.MaxValue, format).Width;
                }
                charWidths[c.Char] = w;
            }
            return w;
        }

        private static bool IsNewLine(DuiBaseControl item)
        {
            DuiChar c = item as DuiChar;
            return c != null && c.Char == '\n';
        }

        /// <summary>A character that belongs to a word which wrapping keeps whole (not a space, not CJK).</summary>
        private static bool IsWordChar(DuiBaseControl item)
        {
            DuiChar c = item as DuiChar;
            return c != null && !char.IsWhiteSpace(c.Char) && c.Char < '\u2E80';
        }

        /// <summary>Breaks the items into lines and gives each its place in content coordinates.</summary>
        private void Arrange()
        {
            lines.Clear();
            boxes.Clear();
            lineOf.Clear();
            lineTops.Clear();
            int room = TextWidth;
            TextLine line = new TextLine();
            float x = 0;
            foreach (DuiBaseControl item in items)
            {
                float w = ItemWidth(item);
                DuiChar c = item as DuiChar;
                if (multiline && line.Count > 0 && x + w > room && !(c != null && char.IsWhiteSpace(c.Char)))
                {
                    int cut = line.Count;
                    if (IsWordChar(item))
                    {
                        while (cut > 0 && IsWordChar(line[cut - 1]))
                        {
                            cut--;
                        }
                        cut = cut == 0 ? line.Count : cut;
                    }
                    TextLine next = new TextLine();
                    next.AddRange(line.GetRange(cut, line.Count - cut));
                    line.RemoveRange(cut, line.Count - cut);
                    lines.Add(line);
                    line = next;
                    x = 0;
                    foreach (DuiBaseControl moved in line)
                    {
                        x += ItemWidth(moved);
                    }
                }
                line.Add(item);
                x += w;
                if (IsNewLine(item))
                {
                    lines.Add(line);
                    line = new TextLine();
                    x = 0;
                }
            }
            lines.Add(line);
            int fontHeight = Font.Height;
            int y = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                line = lines[i];
                int h = fontHeight;
                float width = 0;
                foreach (DuiBaseControl item in line)
                {
                    h = item is DuiChar ? h : Math.Max(h, item.Height);
                    width += ItemWidth(item);
                }
                x = textAlign == HorizontalAlignment.Center ? Math.Max(0, (room - width) / 2)
                    : textAlign == HorizontalAlignment.Right ? Math.Max(0, room - width) : 0;
                foreach (DuiBaseControl item in line)
                {
                    float w = ItemWidth(item);
                    int left = (int)Math.Round(x), right = (int)Math.Round(x + w);
                    int itemHeight = item is DuiChar ? fontHeight : item.Height;
                    Rectangle box = new Rectangle(left, y + h - itemHeight, right - left, itemHeight);
                    boxes.Add(box);
                    lineOf.Add(i);
                    if (item is DuiChar)
                    {
                        item.Bounds = box;
                    }
                    x += w;
                }
                line.Height = h;
                lineTops.Add(y);
                y += h;
            }
            contentHeight = y;
        }

        /// <summary>Puts the child elements where the scrolled content shows them and repaints.</summary>
        private void Place()
        {
            Point o = Origin;
            for (int i = 0; i < items.Count && i < boxes.Count; i++)
            {
                if (!(items[i] is DuiChar))
                {
                    items[i].Location = new Point(boxes[i].X + o.X, boxes[i].Y + o.Y);
                }
            }
            Invalidate();
        }

        private void EnsureLayout()
        {
            if (dirty)
            {
                LayoutContent();
            }
        }

        private void Scrolled()
        {
            if (!laying)
            {
                Place();
            }
        }

        private void ItemAdded(object sender, CollectionEventArgs<DuiBaseControl> e)
        {
            DuiChar c = e.Item as DuiChar;
            if (c != null)
            {
                c.Owner = this;
            }
            else
            {
                Controls.Add(e.Item);
            }
            if (!batch)
            {
                Changed(c != null);
            }
        }

        private void ItemRemoved(object sender, CollectionEventArgs<DuiBaseControl> e)
        {
            DuiChar c = e.Item as DuiChar;
            if (c != null)
            {
                c.Owner = null;
            }
            else if (e.Item.Parent == this)
            {
                Controls.Remove(e.Item);
            }
            if (!batch)
            {
                Changed(c != null);
            }
        }

        /// <summary>Sets the width to the widest line of the content, lines ending only at line breaks.</summary>
        private void FitWidth()
        {
            float widest = 0, x = 0;
            foreach (DuiBaseControl item in items)
            {
                x = IsNewLine(item) ? 0 : x + ItemWidth(item);
                widest = Math.Max(widest, x);
            }
            Width = (int)Math.Ceiling(widest);
        }

        /// <summary>After a content change: keeps caret and selection inside the items, lays out again and tells of a text change.</summary>
        private void Changed(bool textChanged)
        {
            caretIndex = Math.Min(caretIndex, items.Count);
            anchor = Math.Min(anchor, items.Count);
            selectionStart = Math.Min(selectionStart, items.Count);
            selectionLength = Math.Min(selectionLength, items.Count - selectionStart);
            dirty = true;
            if (AutoSize && textChanged)
            {
                FitWidth();
            }
            if (autoHeight)
            {
                LayoutContent();
            }
            Invalidate();
            if (textChanged)
            {
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>Selects length items from start (negative length: backwards) with the caret at the far end.</summary>
        private void SetSelection(int start, int length)
        {
            start = Math.Max(0, Math.Min(start, items.Count));
            int end = Math.Max(0, Math.Min(start + length, items.Count));
            anchor = start;
            MoveCaret(end, true);
        }

        /// <summary>Moves the caret; with extend the selection runs from the anchor to it, else it is cleared.</summary>
        private void MoveCaret(int index, bool extend)
        {
            caretIndex = Math.Max(0, Math.Min(index, items.Count));
            if (!extend)
            {
                anchor = caretIndex;
            }
            selectionStart = Math.Min(anchor, caretIndex);
            selectionLength = Math.Abs(caretIndex - anchor);
            ScrollToCaret();
            Invalidate();
        }

        private bool Room()
        {
            return MaxLength == 0 || items.Count < MaxLength;
        }

        /// <summary>Removes the selected items; true when characters were among them.</summary>
        private bool DeleteSelection()
        {
            bool chars = false;
            for (int i = selectionStart + selectionLength - 1; i >= selectionStart; i--)
            {
                chars |= items[i] is DuiChar;
                items.RemoveAt(i);
            }
            caretIndex = anchor = selectionStart;
            selectionLength = 0;
            return chars;
        }

        /// <summary>Removes the selection, or else the item at index, as the Back and Delete keys do.</summary>
        private void Delete(int index)
        {
            if (ReadOnly)
            {
                return;
            }
            batch = true;
            bool chars = false;
            if (selectionLength > 0)
            {
                chars = DeleteSelection();
            }
            else if (index >= 0 && index < items.Count)
            {
                chars = items[index] is DuiChar;
                items.RemoveAt(index);
                caretIndex = anchor = selectionStart = index;
            }
            batch = false;
            Changed(chars);
            ScrollToCaret();
        }

        private void TypeChar(char c)
        {
            if (ReadOnly)
            {
                return;
            }
            batch = true;
            DeleteSelection();
            if (Room())
            {
                items.Insert(caretIndex++, new DuiChar(c));
            }
            batch = false;
            anchor = selectionStart = caretIndex;
            Changed(true);
            ScrollToCaret();
        }

        /// <summary>Line of the caret: that of the item after it, or the last line.</summary>
        private int CaretLine
        {
            get { return caretIndex < lineOf.Count ? lineOf[caretIndex] : lines.Count - 1; }
        }

        /// <summary>The caret's place in content coordinates: left of the item after it, else at the end of the content.</summary>
        private Rectangle CaretBox()
        {
            EnsureLayout();
            int line = CaretLine;
            int x;
            if (caretIndex < boxes.Count)
            {
                x = boxes[caretIndex].X;
            }
            else if (lines[line].Count > 0)
            {
                x = boxes[caretIndex - 1].Right;
            }
            else
            {
                x = textAlign == HorizontalAlignment.Center ? TextWidth / 2 : textAlign == HorizontalAlignment.Right ? TextWidth - 1 : 0;
            }
            return new Rectangle(x, lineTops[line], 1, lines[line].Height);
        }

        /// <summary>Item index nearest to a point in content coordinates.</summary>
        private int IndexAt(Point p)
        {
            EnsureLayout();
            int line = 0;
            while (line < lines.Count - 1 && p.Y >= lineTops[line] + lines[line].Height)
            {
                line++;
            }
            int first = LineStart(line);
            int end = first + lines[line].Count;
            for (int i = first; i < end; i++)
            {
                if (p.X < boxes[i].X + boxes[i].Width / 2 || IsNewLine(items[i]))
                {
                    return i;
                }
            }
            return end;
        }

        private int LineStart(int line)
        {
            int first = 0;
            for (int i = 0; i < line; i++)
            {
                first += lines[i].Count;
            }
            return first;
        }

        /// <summary>Scrolls so that the caret is in view.</summary>
        private void ScrollToCaret()
        {
            Rectangle caret = CaretBox();
            if (multiline)
            {
                int range = contentHeight - Height;
                if (range <= 0)
                {
                    return;
                }
                int top = ScrollY;
                if (caret.Y < top)
                {
                    scrollBar.Value = caret.Y * 100 / range;
                }
                else if (caret.Bottom > top + Height)
                {
                    scrollBar.Value = (int)Math.Ceiling((caret.Bottom - Height) * 100.0 / range);
                }
            }
            else
            {
                int room = TextWidth;
                int old = scrollX;
                scrollX = caret.X < scrollX ? caret.X : caret.X > scrollX + room - 1 ? caret.X - room + 1 : scrollX;
                if (old != scrollX)
                {
                    Place();
                }
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                    return true;
                case Keys.Enter:
                    return multiline;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            EnsureLayout();
            bool shift = e.Shift;
            e.Handled = true;
            switch (e.KeyCode)
            {
                case Keys.Left:
                    MoveCaret(!shift && selectionLength > 0 ? selectionStart : caretIndex - 1, shift);
                    break;
                case Keys.Right:
                    MoveCaret(!shift && selectionLength > 0 ? selectionStart + selectionLength : caretIndex + 1, shift);
                    break;
                case Keys.Up:
                case Keys.Down:
                    int line = CaretLine + (e.KeyCode == Keys.Up ? -1 : 1);
                    if (line >= 0 && line < lines.Count)
                    {
                        MoveCaret(IndexAt(new Point(CaretBox().X, lineTops[line])), shift);
                    }
                    break;
                case Keys.Home:
                    MoveCaret(LineStart(CaretLine), shift);
                    break;
                case Keys.End:
                    int last = LineStart(CaretLine) + lines[CaretLine].Count;
                    MoveCaret(lines[CaretLine].Count > 0 && IsNewLine(items[last - 1]) ? last - 1 : last, shift);
                    break;
                case Keys.Back:
                    Delete(caretIndex - 1);
                    break;
                case Keys.Delete:
                    Delete(caretIndex);
                    break;
                case Keys.C:
                    e.Handled = e.Control;
                    if (e.Control)
                    {
                        Copy();
                    }
                    break;
                case Keys.V:
                    e.Handled = e.Control;
                    if (e.Control)
                    {
                        Paste();
                    }
                    break;
                default:
                    e.Handled = false;
                    break;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled)
            {
                return;
            }
            if (e.KeyChar == '\r' && multiline)
            {
                TypeChar('\n');
            }
            else if (!char.IsControl(e.KeyChar))
            {
                TypeChar(e.KeyChar);
            }
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Focus();
                Point o = Origin;
                selecting = true;
                MoveCaret(IndexAt(new Point(e.X - o.X, e.Y - o.Y)), (ModifierKeys & Keys.Shift) != 0);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (selecting && e.Button == MouseButtons.Left)
            {
                Point o = Origin;
                MoveCaret(IndexAt(new Point(e.X - o.X, e.Y - o.Y)), true);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            selecting = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (multiline && contentHeight > Height)
            {
                int step = Math.Max(1, Font.Height * 3 * 100 / (contentHeight - Height));
                scrollBar.Value -= Math.Sign(e.Delta) * step;
            }
            base.OnMouseWheel(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
            if (FocusedChanged != null)
            {
                FocusedChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            selecting = false;
            Invalidate();
            if (FocusedChanged != null)
            {
                FocusedChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (!laying)
            {
                LayoutContent();
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            charWidths.Clear();
            base.OnFontChanged(e);
            LayoutContent();
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            EnsureLayout();
            Graphics g = e.Graphics;
            Point o = Origin;
            Region clip = g.Clip;
            g.SetClip(new Rectangle(0, 0, TextWidth, Height), System.Drawing.Drawing2D.CombineMode.Intersect);
            if (selectionLength > 0)
            {
                using (SolidBrush b = new SolidBrush(selectionBackColor))
                {
                    for (int i = selectionStart; i < selectionStart + selectionLength; i++)
                    {
                        Rectangle r = new Rectangle(boxes[i].X + o.X, lineTops[lineOf[i]] + o.Y, Math.Max(boxes[i].Width, IsNewLine(items[i]) ? 4 : 0), lines[lineOf[i]].Height);
                        g.FillRectangle(b, r);
                    }
                }
            }
            g.TextRenderingHint = TextRenderMode;
            for (int i = 0; i < items.Count; i++)
            {
                DuiChar c = items[i] as DuiChar;
                Rectangle r = boxes[i];
                r.Offset(o);
                if (c == null || r.Width == 0 || char.IsWhiteSpace(c.Char) || r.Bottom < 0 || r.Top > Height)
                {
                    continue;
                }
                using (SolidBrush b = new SolidBrush(c.ForeColor))
                {
                    g.DrawString(c.Char.ToString(), Font, b, r.X, r.Y, format);
                }
            }
            if (Focused && selectionLength == 0)
            {
                Rectangle caret = CaretBox();
                caret.Offset(o);
                using (SolidBrush b = new SolidBrush(ForeColor))
                {
                    g.FillRectangle(b, caret);
                }
            }
            g.Clip = clip;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                format.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>One character of a DuiTextBox; the box paints it.</summary>
    public class DuiChar : DuiBaseControl
    {
        private Color color;

        public DuiChar(char c)
        {
            Char = c;
        }

        public char Char { get; private set; }

        /// <summary>The colour of this character; unset, that of its text box.</summary>
        public override Color ForeColor
        {
            get { return !color.IsEmpty ? color : Owner != null ? Owner.ForeColor : base.ForeColor; }
            set { color = value; if (Owner != null) { Owner.Invalidate(); } }
        }

        internal DuiTextBox Owner { get; set; }
    }

    /// <summary>A laid-out line of a DuiTextBox: its elements in order, and its height.</summary>
    public class TextLine : List<DuiBaseControl>
    {
        public int Height { get; set; }
    }
}
