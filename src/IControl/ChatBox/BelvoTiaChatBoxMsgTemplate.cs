/*
 * A chat message bubble that shows either text or an image inside a rounded blue panel and resizes
 * itself to fit its content. Setting Msg measures the text with a throwaway Graphics, then sizes
 * the text box and the bubble from that measurement. Setting Img shows the image as the panel
 * background and sizes the bubble from the image instead. The _img field decides which rule the
 * SizeChanged handler follows, so an image bubble keeps its image-based size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace BelvoTia.IControl.ChatBox
{
    public partial class BelvoTiaChatBoxMsgTemplate : DuiBaseControl
    {
        


        #region 变量

        #region 图片
        private Bitmap _img;

        #endregion 
        #endregion

        #region 初始化
        public BelvoTiaChatBoxMsgTemplate()
        {
            InitializeComponent();
            // AutoHeight lets the text box set its own height, so the Height + 20 rules below
            // follow that height rather than the designer's 12 pixels.
            duiTextBox1.AutoHeight = true;
            this.SizeChanged += new EventHandler(BelvoTiaChatBoxMsgTemplate_SizeChanged);
        }

        /// <summary>
        /// Sizes the bubble to the text box plus a 20-pixel margin unless it shows an image;
        /// setting Width and Height here raises SizeChanged again, so the size is settled once it
        /// stops changing.
        /// </summary>
        private void BelvoTiaChatBoxMsgTemplate_SizeChanged(object sender, EventArgs e)
        {
            if (_img != null) return;
            this.Width = duiTextBox1.Width + 20;
            this.Height = duiTextBox1.Height + 20;
        }

        private void BelvoTiaChatBoxMsgTemplate_TextChanged(object sender, EventArgs e)
        {
            using (Bitmap bp = new Bitmap(this.Width, this.Height))
            {
                using (Graphics g = Graphics.FromImage(bp))
                {
                    // Same measuring and sizing as the Msg setter, but without hiding or moving
                    // the text box; Left = 0 then pins the bubble to its parent's left edge.
                    SizeF size = g.MeasureString(duiTextBox1.Text, duiTextBox1.Font);
                    duiTextBox1.Width = (int)(size.Width + 0.5);
                    Width = (int)(size.Width + 20);
                    Height = duiTextBox1.Height + 20;
                }
            }
            Left = 0;
        }

        public string Msg
        {
            get
            {
                return duiTextBox1.Text;
            }
            set
            {
                duiTextBox1.Text = value;
                // Null or empty text hides the text box, leaving only the panel and any image.
                duiTextBox1.Visible = !string.IsNullOrEmpty(duiTextBox1.Text);
                // The bitmap exists only to supply a Graphics for MeasureString; with no layout
                // width given, its size does not limit the measurement.
                using (Bitmap bp = new Bitmap(this.Width, this.Height))
                {
                    using (Graphics g = Graphics.FromImage(bp))
                    {
                        SizeF size = g.MeasureString(duiTextBox1.Text, duiTextBox1.Font);
                        // Rounds to the nearest pixel: a measured width of 83.6 gives a text box
                        // 84 wide, and the next line gives a bubble (int)103.6 = 103 wide.
                        duiTextBox1.Width = (int)(size.Width + 0.5);
                        Width = (int)(size.Width + 20);
                        Height = duiTextBox1.Height + 20;
                        duiTextBox1.Location = new Point(5, 5);
                    }

                }
            }
        }



        
        public Bitmap Img
        {
            get
            {
                return _img;

            }
            set
            {
                _img = value;
                this.duiBaseControl1.BackgroundImage=_img;
                if (_img!=null)
                {
                    // For example, a 200×100 image gives a 225×110 bubble; a null image leaves the
                    // current size unchanged.
                    this.Width=_img.Width+25;
                    this.Height = _img.Height + 10;
                }


            }
        }

        #endregion

        #region 绘图

        /// <summary>
        /// 圆角矩形
        /// </summary>
        /// <param name="x">矩形的左上角x</param>
        /// <param name="y">矩形的左上角Y</param>
        /// <param name="width">路径的宽</param>
        /// <param name="height">路径的高</param>
        /// <param name="radius">弧的半。小为 0</param>
        /// <returns></returns>
        public static GraphicsPath DrawRoundRect(int x,int y,int width,int height,int radius)
        {
            // The right and bottom arcs are placed at x + width - radius and y + height - radius;
            // radius is the arc's bounding square, so 0 makes AddArc throw.
            GraphicsPath gp = new GraphicsPath();
            // The arcs run clockwise from top-left (180°), to top-right (270°), bottom-right (0°)
            // and bottom-left (90°), and AddArc joins each arc to the one before it with a
            // straight edge. For example, (0, 0, 100, 40, 10) puts the arc squares at (0,0),
            // (90,0), (90,30) and (0,30).
            gp.AddArc(x, y, radius, radius, 180, 90);
            gp.AddArc(x + width - radius, y, radius, radius, 270, 90);
            gp.AddArc(x + width - radius, y + height - radius, radius, radius, 0, 90);
            gp.AddArc(x, y + height - radius, radius, radius, 90, 90);
            gp.CloseAllFigures();
            return gp;
        }
        



       

        #endregion

        protected override void OnPrePaint(PaintEventArgs e)
        {
            base.OnPrePaint(e);
            // Set after the base call so the painting that follows is drawn with antialiasing.
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
        }
    }
}
