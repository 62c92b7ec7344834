// Stands in for DSkin's ImageEffects; written from this project's callers (src/IAnimation).
using System.Drawing.Imaging;

namespace DSkin
{
    public static class ImageEffects
    {
        /// <summary>
        /// Attributes for Graphics.DrawImage that multiply each pixel's alpha by opacity (0 to 1).
        /// </summary>
        public static ImageAttributes ChangeOpacity(float opacity)
        {
            var matrix = new ColorMatrix();
            matrix.Matrix33 = opacity;
            var attributes = new ImageAttributes();
            attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            return attributes;
        }
    }
}
