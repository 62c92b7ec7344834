// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Forms
{
    /// <summary>
    /// A borderless window that draws its own caption and system buttons, moves when its caption is
    /// dragged and, with CanResize, resizes from its right and bottom edges.
    /// </summary>
    public class DSkinForm : Form
    {
        private const int Edge = 4;
        private Point dragStart;
        private Size sizeStart;
        private Point locationStart;
        private int dragMode; // 0 none, 1 move, 2 resize right, 3 resize bottom, 4 both
        private DSkinFormSystemButton pressedBox;
        private int captionHeight = 24;

        public DSkinForm()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            FormBorderStyle = FormBorderStyle.None;
            CloseBox = new DSkinFormSystemButton();
            MaxBox = new DSkinFormSystemButton();
            MinBox = new DSkinFormSystemButton();
            NormalBox = new DSkinFormSystemButton();
            CaptionBackColors = new Color[0];
            CaptionColor = Color.Black;
            CaptionFont = SystemFonts.CaptionFont;
            BorderColor = Color.Transparent;
            ShowSystemButtons = true;
            CanResize = true;
            MoveMode = MoveModes.Title;
            DoubleClickMaximized = true;
        }

        public AnimationTypes AnimationType { get; set; }
        public bool CanResize { get; set; }
        public Color[] CaptionBackColors { get; set; }
        public Color CaptionColor { get; set; }
        public Font CaptionFont { get; set; }
        public Point CaptionOffset { get; set; }
        public TextShowModes CaptionShowMode { get; set; }
        public Color BorderColor { get; set; }
        public bool DoubleClickMaximized { get; set; }
        public Color ShadowColor { get; set; }
        public bool ShowShadow { get; set; }
        public bool ShowSystemButtons { get; set; }
        public bool SudokuDrawBackImage { get; set; }
        public Padding SudokuPartitionWidth { get; set; }
        public MoveModes MoveMode { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DSkinFormSystemButton CloseBox { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DSkinFormSystemButton MaxBox { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DSkinFormSystemButton MinBox { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DSkinFormSystemButton NormalBox { get; private set; }

        /// <summary>A DSkin form draws its own frame, so it stays borderless whatever border style is set.</summary>
        public new FormBorderStyle FormBorderStyle
        {
            get { return base.FormBorderStyle; }
            set { base.FormBorderStyle = FormBorderStyle.None; }
        }

        /// <summary>Without the dialog frame that Mono gives a window that shows no icon.</summary>
        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_EX_DLGMODALFRAME = 0x1;
                CreateParams cp = base.CreateParams;
                cp.ExStyle &= ~WS_EX_DLGMODALFRAME;
                return cp;
            }
        }

        /// <summary>Height of the drawn caption; the content starts below it.</summary>
        public int CaptionHeight
        {
            get { return captionHeight; }
            set { captionHeight = value; PerformLayout(); Invalidate(); }
        }

        /// <summary>The content area: inside a frame of 4 px and below the caption, then the form's Padding.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Size c = ClientSize;
                Padding p = Padding;
                return new Rectangle(Edge + p.Left, captionHeight + p.Top, c.Width - 2 * Edge - p.Horizontal, c.Height - captionHeight - Edge - p.Vertical);
            }
        }

        /// <summary>Calls the step on the UI thread once a frame until it returns false.</summary>
        public void DoEffect(Func<bool> step)
        {
            EffectTimer.Run(this, step);
        }

        /// <summary>The system buttons shown now, from the right edge leftwards.</summary>
        private DSkinFormSystemButton[] VisibleBoxes()
        {
            if (!ShowSystemButtons || !ControlBox)
            {
                return new DSkinFormSystemButton[0];
            }
            System.Collections.Generic.List<DSkinFormSystemButton> boxes = new System.Collections.Generic.List<DSkinFormSystemButton> { CloseBox };
            if (MaximizeBox)
            {
                boxes.Add(WindowState == FormWindowState.Maximized ? NormalBox : MaxBox);
            }
            if (MinimizeBox)
            {
                boxes.Add(MinBox);
            }
            int right = ClientSize.Width;
            foreach (DSkinFormSystemButton box in boxes)
            {
                right -= box.Size.Width;
                box.Bounds = new Rectangle(right, 0, box.Size.Width, box.Size.Height);
            }
            return boxes.ToArray();
        }

        private DSkinFormSystemButton BoxAt(Point p)
        {
            foreach (DSkinFormSystemButton box in VisibleBoxes())
            {
                if (box.Bounds.Contains(p))
                {
                    return box;
                }
            }
            return null;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (BackgroundImage != null && SudokuDrawBackImage)
            {
                e.Graphics.Clear(BackColor);
                DuiPaint.Sudoku(e.Graphics, BackgroundImage, ClientRectangle, SudokuPartitionWidth);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle caption = new Rectangle(0, 0, ClientSize.Width, captionHeight);
            if (CaptionBackColors != null && CaptionBackColors.Length > 0 && caption.Height > 0)
            {
                using (LinearGradientBrush b = new LinearGradientBrush(caption, CaptionBackColors[0], CaptionBackColors[CaptionBackColors.Length - 1], LinearGradientMode.Vertical))
                {
                    g.FillRectangle(b, caption);
                }
            }
            if (captionHeight > 0)
            {
                DuiPaint.Text(g, Text, CaptionFont ?? Font, CaptionColor, new Rectangle(CaptionOffset.X + Edge, CaptionOffset.Y, caption.Width, caption.Height),
                    ContentAlignment.MiddleLeft, true, System.Drawing.Text.TextRenderingHint.SystemDefault);
            }
            foreach (DSkinFormSystemButton box in VisibleBoxes())
            {
                Image image = box == pressedBox ? box.PressImage : box.Bounds.Contains(PointToClient(Cursor.Position)) ? box.HoverImage : box.NormalImage;
                if (image != null)
                {
                    g.DrawImage(image, box.Bounds);
                }
            }
            if (BorderColor.A > 0)
            {
                using (Pen pen = new Pen(BorderColor))
                {
                    g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
                }
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            pressedBox = BoxAt(e.Location);
            if (pressedBox != null)
            {
                Invalidate();
                return;
            }
            bool right = CanResize && e.X >= ClientSize.Width - Edge;
            bool bottom = CanResize && e.Y >= ClientSize.Height - Edge;
            dragMode = right && bottom ? 4 : right ? 2 : bottom ? 3 : MoveMode != MoveModes.None && e.Y < captionHeight ? 1 : 0;
            dragStart = Control.MousePosition;
            sizeStart = Size;
            locationStart = Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragMode == 0)
            {
                Invalidate(new Rectangle(0, 0, ClientSize.Width, captionHeight));
                return;
            }
            Point now = Control.MousePosition;
            int dx = now.X - dragStart.X, dy = now.Y - dragStart.Y;
            if (dragMode == 1)
            {
                Location = new Point(locationStart.X + dx, locationStart.Y + dy);
            }
            else
            {
                Size = new Size(sizeStart.Width + (dragMode != 3 ? dx : 0), sizeStart.Height + (dragMode != 2 ? dy : 0));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragMode = 0;
            DSkinFormSystemButton box = pressedBox;
            pressedBox = null;
            Invalidate();
            if (box == null || box != BoxAt(e.Location))
            {
                return;
            }
            if (box == CloseBox)
            {
                Close();
            }
            else if (box == MinBox)
            {
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (DoubleClickMaximized && MaximizeBox && e.Y < captionHeight && BoxAt(e.Location) == null)
            {
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
        }
    }

    /// <summary>A caption button of a DSkinForm: its images for each state and its size.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DSkinFormSystemButton
    {
        public DSkinFormSystemButton()
        {
            Size = new Size(30, 27);
        }

        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressImage { get; set; }
        public Size Size { get; set; }

        internal Rectangle Bounds { get; set; }
    }

    public enum AnimationTypes
    {
        VertGradientCenter
    }

    /// <summary>What dragging moves the form by: nothing, or its caption.</summary>
    public enum MoveModes
    {
        None,
        Title
    }
}
