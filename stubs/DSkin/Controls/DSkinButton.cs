// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>A button drawn with state colours or state images, an optional icon and its text.</summary>
    public class DSkinButton : DSkinBaseControl
    {
        private bool pressed, hover;

        public DSkinButton()
        {
            BackColor = Color.Transparent;
            BaseColor = Color.FromArgb(0, 122, 204);
            HoverColor = Color.Empty;
            PressColor = Color.Empty;
            ButtonBorderColor = Color.FromArgb(0, 92, 170);
            ButtonBorderWidth = 1;
            RoundStyle = RoundStyle.All;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleCenter;
            Size = new Size(100, 30);
        }

        public Color BaseColor { get; set; }
        public Color HoverColor { get; set; }
        public Color PressColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public int ButtonBorderWidth { get; set; }
        public Pen ButtonBorderPen { get; set; }
        public bool ShowButtonBorder { get; set; }
        public DialogResult DialogResult { get; set; }
        public bool IsPureColor { get; set; }
        public int Radius { get; set; }
        public RoundStyle RoundStyle { get; set; }
        public bool AutoEllipsis { get; set; }
        public bool AdaptImage { get; set; }
        public bool DrawButtonSudoku { get; set; }
        public Image Image { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public Point ImageOffset { get; set; }
        public Size ImageSize { get; set; }
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public int TextPadding { get; set; }
        public Padding TextInnerPadding { get; set; }
        public TextRenderingHint TextRenderMode { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
        /// <summary>
        /// In this stub, TextEffect, TextRenderingHint and ButtonBorderPen are only stored, and the
        /// face draws its text with TextRenderMode and no effect, whereas DSkin's button draws the
        /// chosen text effect around its text.
        /// </summary>
        public TextEffects TextEffect { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (DialogResult != DialogResult.None && form != null)
            {
                form.DialogResult = DialogResult;
            }
            base.OnClick(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        /// <summary>Whether the face draws Text.</summary>
        protected virtual bool DrawsText
        {
            get { return true; }
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            Image state = pressed && PressedImage != null ? PressedImage : hover && HoverImage != null ? HoverImage : NormalImage;
            Color fill = pressed && !PressColor.IsEmpty ? PressColor : hover && !HoverColor.IsEmpty ? HoverColor : BaseColor;
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(r, Radius, RoundStyle, true))
            {
                DuiPaint.Face(g, r, path, state, AdaptImage, DrawButtonSudoku, fill, IsPureColor, ShowButtonBorder ? ButtonBorderColor : Color.Empty,
                    ButtonBorderWidth, Image, ImageSize, ImageAlign, ImageOffset);
            }
            Rectangle text = new Rectangle(TextInnerPadding.Left + TextPadding, TextInnerPadding.Top,
                Width - TextInnerPadding.Horizontal - 2 * TextPadding, Height - TextInnerPadding.Vertical);
            if (DrawsText)
            {
                DuiPaint.Text(g, Text, Font, Enabled ? ForeColor : SystemColors.GrayText, text, TextAlign, AutoEllipsis, TextRenderMode);
            }
        }
    }

    /// <summary>A label drawn with its text effect; a transparent ForeColor hides the text.</summary>
    public class DSkinLabel : DSkinBaseControl
    {
        private ContentAlignment textAlign = ContentAlignment.TopLeft;
        private Padding textInnerPadding;

        public DSkinLabel()
        {
            BackColor = Color.Transparent;
            EffectColor = Color.White;
        }

        public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; Invalidate(); } }
        public TextRenderingHint TextRenderMode { get; set; }
        public Padding TextInnerPadding { get { return textInnerPadding; } set { textInnerPadding = value; Invalidate(); } }
        public TextEffects TextEffect { get; set; }
        public Color EffectColor { get; set; }
        public int EffectValue { get; set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size s = DuiPaint.Measure(Text, Font);
            return new Size(s.Width + textInnerPadding.Horizontal + Padding.Horizontal, s.Height + textInnerPadding.Vertical + Padding.Vertical);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (AutoSize)
            {
                Size = GetPreferredSize(Size.Empty);
            }
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(textInnerPadding.Left + Padding.Left, textInnerPadding.Top + Padding.Top,
                Width - textInnerPadding.Horizontal - Padding.Horizontal, Height - textInnerPadding.Vertical - Padding.Vertical);
            if (TextEffect != TextEffects.None && EffectValue > 0 && ForeColor.A > 0)
            {
                Rectangle shade = r;
                shade.Offset(1, 1);
                DuiPaint.Text(e.Graphics, Text, Font, Color.FromArgb(Math.Min(255, EffectValue * 40), EffectColor), shade, textAlign, false, TextRenderMode);
            }
            DuiPaint.Text(e.Graphics, Text, Font, Enabled ? ForeColor : SystemColors.GrayText, r, textAlign, false, TextRenderMode);
        }
    }

    /// <summary>A container for ordinary controls and Dui elements, with an image at its bottom-right corner.</summary>
    public class DSkinPanel : DSkinBaseControl
    {
        private Image rightBottom;

        public Image RightBottom
        {
            get { return rightBottom; }
            set { rightBottom = value; Invalidate(); }
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            if (rightBottom != null)
            {
                e.Graphics.DrawImage(rightBottom, Width - rightBottom.Width, Height - rightBottom.Height, rightBottom.Width, rightBottom.Height);
            }
        }
    }

    /// <summary>A picture drawn by SizeMode over the control's background.</summary>
    public class DSkinPictureBox : DSkinBaseControl
    {
        private Image image;
        private PictureBoxSizeMode sizeMode;

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public PictureBoxSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; Invalidate(); }
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            if (image == null)
            {
                return;
            }
            DuiPaint.Picture(e.Graphics, image, ClientRectangle, sizeMode);
        }
    }

    /// <summary>A WinForms check box carrying the glyph colours of the DSkin look.</summary>
    public class DSkinCheckBox : CheckBox
    {
        /// <summary>
        /// In this stub, these check-box colours and sizes and TextRenderingHint are only stored,
        /// and the control paints as a plain WinForms CheckBox, whereas DSkin's check box draws its
        /// box and check mark with them.
        /// </summary>
        public TextRenderingHint TextRenderingHint { get; set; }
        public Color CheckFlagColor { get; set; }
        public Color CheckFlagColorDisabled { get; set; }
        public Color CheckRectBackColorDisabled { get; set; }
        public Color CheckRectBackColorHighLight { get; set; }
        public Color CheckRectBackColorNormal { get; set; }
        public Color CheckRectBackColorPressed { get; set; }
        public Color CheckRectColor { get; set; }
        public Color CheckRectColorDisabled { get; set; }
        public int CheckRectWidth { get; set; }
        public int InnerPaddingWidth { get; set; }
        public int InnerRectInflate { get; set; }
        public int SpaceBetweenCheckMarkAndText { get; set; }
        public Color TextColorDisabled { get; set; }
    }

    /// <summary>A user control that hosts Dui elements, with a rounded background and outline.</summary>
    public class DSkinUserControl : UserControl
    {
        private DuiBaseControl surface;

        public DSkinUserControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            DuiBackgroundRender = new DuiBackgroundRender(this);
        }

        /// <summary>Dui elements, on a surface that covers the control below its ordinary child controls and lays them out in the order they were added.</summary>
        public DuiControlCollection DUIControls
        {
            get
            {
                if (surface == null)
                {
                    surface = new DuiBaseControl { Bounds = ClientRectangle };
                    Controls.Add(surface);
                }
                return surface.Controls;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (surface != null)
            {
                surface.SendToBack();
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            if (surface != null)
            {
                surface.Bounds = ClientRectangle;
            }
            base.OnLayout(e);
        }

        public DuiBackgroundRender DuiBackgroundRender { get; private set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (DuiBackgroundRender.Radius <= 1)
            {
                base.OnPaintBackground(e);
                return;
            }
            DuiPaint.ParentThrough(this, e, InvokePaintBackground, InvokePaint);
            DuiPaint.Background(e.Graphics, Size, BackColor, BackgroundImage, BackgroundImageLayout, false, Padding.Empty, DuiBackgroundRender.Radius);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DuiBackgroundRender.DrawOutline(e.Graphics, Size);
        }
    }
}
