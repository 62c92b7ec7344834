/*
 * Produces the frames of a right-to-left sliding fade for a DSkin animation. Each DoEffect call
 * shrinks a remaining-width counter, redraws Original into one reused bitmap at an opacity taken
 * from that counter, and returns it with a horizontal offset. The counter, the buffer and IsFinal
 * carry over between calls, so Original must be set before the first call, and Reset starts a new
 * run.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BelvoTia.IAnimation
{
    public class SlideInRightEffect : DSkin.Animations.IEffects
    {
        private bool isAsc = true;

        /// <summary>
        /// 渐变名称
        /// </summary>
        public string Name
        {
            get
            {
                return "从右往左渐变滑行显示";
            }
        }
        /// <summary>
        /// 可以降序
        /// </summary>
        public bool CanDesc
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// 升序
        /// </summary>
        public bool IsAsc
        {
            get { return isAsc; }
            set { isAsc = value; }
        }
        private bool isFinal = false;
        /// <summary>
        /// 渐变是否结束
        /// </summary>
        public bool IsFinal
        {
            get { return isFinal; }
            set { isFinal = value; }
        }
        private Bitmap original;
        /// <summary>
        /// 原始图像
        /// </summary>
        public Bitmap Original
        {
            get { return original; }
            set { original = value; }
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            this.IsFinal = false;
            width = 0;
            // Clearing the buffer reference makes the next DoEffect allocate a fresh bitmap.
            bmp = null;
        }

        Bitmap bmp;
        /// <summary>
        /// Remaining distance in pixels; 0 means not started, so the next call begins from
        /// Original.Width.
        /// </summary>
        int width;
        float Opacity;

        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        public Bitmap DoEffect(out Point offset)
        {
            // Reallocated only when there is no buffer yet or its size differs from Original;
            // otherwise each frame redraws the same bitmap.
            if (bmp == null || bmp.Size != Original.Size)
                bmp = new Bitmap(Original.Width, Original.Height);
            width = width == 0 ? Original.Width : width;
            // Takes off (width + 5) / 5 pixels, at least 1, so width reaches exactly 0: for 100
            // pixels the steps are 100, 79, 63, 50, 39.
            width -= (width + 5) / 5;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                if (width > 0)
                {
                    // Ascending fades in as width shrinks; descending uses width / Original.Width
                    // and fades out.
                    if (IsAsc)
                        Opacity = 1 - 1f * width / Original.Width;
                    else
                        Opacity = 1f * width / Original.Width; //渐变知道完全显示的效果
                    g.DrawImage(Original, new Rectangle(0, 0, Original.Width, Original.Height), 0, 0,
                        Original.Width, Original.Height, GraphicsUnit.Pixel,
                        DSkin.ImageEffects.ChangeOpacity(Opacity));
                }
                else
                {
                    // Last frame at full opacity; width is now 0, so a further call begins a new
                    // run.
                    isFinal = true;
                    g.DrawImage(Original, 0, 0);
                }
            }
            // Ascending enters from +width on the right and ends at 0; descending moves left from
            // near 0 to -Original.Width.
            if (IsAsc)
                offset = new Point(width, 0);
            else
                offset = new Point(-(Original.Width - width), 0);
            return bmp;
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
            if (bmp != null)
                bmp.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
