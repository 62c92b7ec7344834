using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BelvoTia.IAnimation
{
    /// <summary>
    /// Fades the picture in while its width eases from 500 pixels wider, dips 30 below normal, then
    /// returns to normal. The aspect ratio is kept throughout.
    /// </summary>
    public class ZoonBigToNormalEffects:DSkin.Animations.IEffects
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
        private bool isFinal=false;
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
            w = 500;
            opacity = 0;
            this.IsFinal = false;
            bmp = null;
        }
        private int w=500;
        float opacity = 0;
        float opacityChange = 0.05f;
        Bitmap bmp;
        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        public Bitmap DoEffect(out Point offset)
        {
            if (w > 0) //透明度渐变
            {
                // A run starts at 500: ascending fades in from 0, descending fades out from 1.
                if (w == 500)
                    opacity = isAsc ? 0 : 1;
                // From 500, w steps 460, 420 … 20. The next step would give -20, which is replaced
                // by -30.
                w -= 40;
                if (w < 0)
                    w = -30;
            }
            else if (w < 0) //放大渐变
            {
                // w then climbs -24 … 0 and stays at 0, where the frame matches Original's size.
                // That takes 18 calls from Reset.
                w += 6;
            }

            int newWidth = Original.Width + w;
            // Height follows width to keep the aspect ratio. For example, 800×600 with w = 460
            // gives 1260×945.
            int newheight = newWidth * Original.Height / Original.Width;

            // The buffer only matches Original's size once w is 0, so until then every call
            // creates a new bitmap. The frame it replaces was a passing one and is freed; a final
            // frame may still be shown by the caller and is left alone.
            if (bmp == null || bmp.Size!=original.Size)
            {
                if (bmp != null && !isFinal)
                    bmp.Dispose();
                bmp = new Bitmap(newWidth, newheight);
            }
            // Centers the scaled frame over the original. The example above gives (-230, -172),
            // since integer division truncates toward zero.
            offset = new Point((Original.Width - newWidth) / 2, (Original.Height - newheight) / 2);

            using (Graphics g=Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                // Completion depends only on opacity, which steps by 0.05 from 0 (or down from 1)
                // and takes about 20 calls, so a few full-size frames follow the end of the resize.
                if (opacity < 1-opacityChange && isAsc || opacity > opacityChange && !isAsc) //渐变知道完全显示的效果
                {
                    isFinal = false;
                    g.DrawImage(Original, new Rectangle(0,0,newWidth,newheight), 0, 0, 
                        Original.Width, Original.Height, GraphicsUnit.Pixel, DSkin.ImageEffects.ChangeOpacity(opacity));
                    if (isAsc)
                        opacity += opacityChange;
                    else
                        opacity -= opacityChange;
                }
                else
                {
                    // The final frame is drawn unscaled at full opacity.
                    g.DrawImage(Original, 0, 0);
                    isFinal = true;
                }
            }
            return bmp;
        }
        public void Dispose()
        {
            if (bmp != null)
                bmp.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
