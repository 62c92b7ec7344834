/*
 * Produces the frames of a top-to-bottom sliding fade for a DSkin animation. Each DoEffect call
 * shrinks a distance counter, repaints Original into one reused bitmap at an opacity taken from
 * that counter, and returns the bitmap with a vertical offset to draw it at. The counter, the
 * buffer and IsFinal persist between calls, so Original must be set before the first DoEffect, and
 * Reset starts a new run.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BelvoTia.IAnimation
{
    public class SlideInDownEffect : DSkin.Animations.IEffects
    {
        private bool isAsc = true;

        /// <summary>
        /// 渐变名称
        /// </summary>
        public string Name
        {
            get
            {
                return "从上往下渐变滑行显示";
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
            height = 0;
            // Clearing the buffer reference makes the next DoEffect allocate a fresh bitmap.
            bmp = null;
        }

        Bitmap bmp;
        /// <summary>
        /// Remaining distance in pixels; 0 means not started, so the next DoEffect begins from
        /// Original.Height.
        /// </summary>
        int height;
        float Opacity;

        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        public Bitmap DoEffect(out Point offset)
        {
            // The buffer is reused across frames and reallocated only when it is missing or its
            // size differs from Original.
            if (bmp == null || bmp.Size != Original.Size)
                bmp = new Bitmap(Original.Width, Original.Height);
            height = height == 0 ? Original.Height : height;
            // Removes about a fifth of the remaining distance, never less than 1 pixel, so the
            // slide slows near the end: for a 100-pixel image the counter runs 100, 79, 63, 50, 39
            // and then reaches exactly 0.
            height -= (height + 5) / 5;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                if (height > 0)
                {
                    // Ascending fades in as the counter falls, starting at 0.21 for a 100-pixel
                    // image; descending uses the complement and fades out.
                    if (IsAsc)
                        Opacity = 1 - 1f * height / Original.Height;
                    else
                        Opacity = 1f * height / Original.Height; //渐变知道完全显示的效果
                    g.DrawImage(Original, new Rectangle(0, 0, Original.Width, Original.Height), 0, 0,
                        Original.Width, Original.Height, GraphicsUnit.Pixel,
                        DSkin.ImageEffects.ChangeOpacity(Opacity));
                }
                else
                {
                    // The last frame is drawn at full opacity in either direction. Because height
                    // is then 0, a further call starts a new run.
                    isFinal = true;
                    g.DrawImage(Original, 0, 0);
                }
            }
            // Ascending begins height pixels above the target and ends at 0; descending moves from
            // near 0 up to -Original.Height.
            if (IsAsc)
                offset = new Point(0, -height);
            else
                offset = new Point(0, -(Original.Height - height));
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
