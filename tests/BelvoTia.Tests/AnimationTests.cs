/*
 * Checks the frame effects only through IEffects. Each effect gets a picture in Original and a
 * direction in IsAsc, and each DoEffect call returns the next frame and the offset to draw it at
 * until IsFinal turns true. Playing in must end on the whole, unmoved picture, and Reset must
 * start the same run again. Slide-ins are also checked for exact offsets and fade, slide-outs for
 * where they stop, and the zoom out for opacity and frame disposal.
 */
using System;
using System.Drawing;
using System.Linq;
using BelvoTia.IAnimation;
using DSkin.Animations;
using Xunit;

namespace BelvoTia.Tests
{
    public class AnimationTests
    {
        /// <summary>
        /// A solid red picture is opaque everywhere, so any alpha below 255 in a frame can only
        /// come from the effect's fading.
        /// </summary>
        private static Bitmap Picture(int width, int height)
        {
            var bmp = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bmp))
                g.Clear(Color.Red);
            return bmp;
        }

        [Theory]
        [InlineData(typeof(SlideInDownEffect))]
        [InlineData(typeof(SlideInUpEffect))]
        [InlineData(typeof(SlideInLeftEffect))]
        [InlineData(typeof(SlideInRightEffect))]
        [InlineData(typeof(ZoonBigToNormalEffects))]
        public void PlaysInToTheWholePictureAndResetStartsAgain(Type type)
        {
            using (var picture = Picture(120, 90))
            using (var effect = (IEffects)Activator.CreateInstance(type))
            {
                effect.Original = picture;
                effect.IsAsc = true;
                Point offset;
                Bitmap frame = effect.DoEffect(out offset);
                Point firstOffset = offset;
                Size firstSize = frame.Size;
                Assert.False(effect.IsFinal);
                Assert.True(frame.GetPixel(frame.Width / 2, frame.Height / 2).A < 255);

                // The bound of 100 frames turns an effect that never finishes into a failed assert
                // below instead of a hung test.
                for (int i = 0; i < 100 && !effect.IsFinal; i++)
                    frame = effect.DoEffect(out offset);

                Assert.True(effect.IsFinal);
                Assert.Equal(Point.Empty, offset);
                Assert.Equal(picture.Size, frame.Size);
                // (60, 45) is the centre of the 120 by 90 picture, and the last frame must show it
                // unchanged.
                Assert.Equal(Color.Red.ToArgb(), frame.GetPixel(60, 45).ToArgb());

                effect.Reset();
                frame = effect.DoEffect(out offset);
                Assert.False(effect.IsFinal);
                Assert.Equal(firstOffset, offset);
                Assert.Equal(firstSize, frame.Size);
            }
        }

        [Fact]
        public void SlideInClosesAFifthOfTheGapEachFrameWhileFadingIn()
        {
            using (var picture = Picture(100, 100))
            using (var effect = new SlideInDownEffect { Original = picture })
            {
                Point offset;
                var alpha = effect.DoEffect(out offset).GetPixel(50, 50).A;
                var ys = new[] { offset.Y }.ToList();
                while (!effect.IsFinal)
                {
                    effect.DoEffect(out offset);
                    ys.Add(offset.Y);
                }

                // A 100 px picture starts 79 px above its place, and each frame the gap shrinks to
                // about four fifths of itself: 79, 63, 50, 39 and on down to 0.
                Assert.Equal(new[] { -79, -63, -50, -39, -31, -24, -19, -15, -11, -8, -6, -4, -3, -2, -1, 0 }, ys);
                Assert.InRange(alpha, 52, 56); // opacity 0.21
            }
        }

        [Fact]
        public void ZoomOutStartsOpaqueFadesAndFreesEachPassedFrame()
        {
            using (var picture = Picture(120, 90))
            using (var effect = new ZoonBigToNormalEffects { Original = picture, IsAsc = false })
            {
                effect.Reset();
                Point offset;
                Bitmap first = effect.DoEffect(out offset);
                Assert.False(effect.IsFinal);
                Assert.Equal(255, first.GetPixel(first.Width / 2, first.Height / 2).A);

                Bitmap frame = effect.DoEffect(out offset);
                // Reading Width of a disposed Bitmap throws ArgumentException, so this shows that
                // the effect disposed the previous frame when it made the next one; callers must
                // not keep a frame past the next DoEffect call.
                Assert.Throws<ArgumentException>(() => first.Width);
                for (int i = 0; i < 15; i++)
                    frame = effect.DoEffect(out offset);
                Assert.False(effect.IsFinal);
                // Seventeen frames in, the zoom out is still running and its centre has faded to
                // an alpha between 1 and 60.
                Assert.InRange(frame.GetPixel(frame.Width / 2, frame.Height / 2).A, 1, 60);
            }
        }

        /// <summary>
        /// A slide-out ends a whole picture size away on its axis: 90 px up for Down, 90 px down
        /// for Up, 120 px right for Left and 120 px left for Right.
        /// </summary>
        [Theory]
        [InlineData(typeof(SlideInDownEffect), 0, -90)]
        [InlineData(typeof(SlideInUpEffect), 0, 90)]
        [InlineData(typeof(SlideInLeftEffect), 120, 0)]
        [InlineData(typeof(SlideInRightEffect), -120, 0)]
        public void SlideOutFadesAndEndsAWholeSizeAway(Type type, int x, int y)
        {
            using (var picture = Picture(120, 90))
            using (var effect = (IEffects)Activator.CreateInstance(type))
            {
                effect.Original = picture;
                effect.IsAsc = false;
                Point offset;
                var first = effect.DoEffect(out offset).GetPixel(60, 45).A;
                while (!effect.IsFinal)
                    effect.DoEffect(out offset);

                Assert.InRange(first, 180, 220); // opacity 0.79
                Assert.Equal(new Point(x, y), offset);
            }
        }
    }
}
