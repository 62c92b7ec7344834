/*
 * Exercises the basic BelvoTia controls on shown forms. It covers button clicks that arrive
 * through the surface covering the button, check box toggling, label painting, the switch's knob
 * slide and its state event, keyboard toggling, track bar value mapping and clamping, style images
 * under both orientations, the group panel's title and shadow padding, and where the bubble tip
 * sits. Input is delivered by invoking the controls' protected On... handlers. Drawing is checked
 * by reading pixels from a snapshot. The "UI" collection makes xUnit run these tests one after
 * another with the other UI tests.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelvoTia.IControl;
using DSkin.DirectUI;
using Xunit;

namespace BelvoTia.Tests
{
    [Collection("UI")]
    public class BasicControlsTests
    {
        [Fact]
        public void ButtonClickReachesItsEventsAndCheckBoxTogglesOnEachClick()
        {
            var button = new BelvoTiaButton { Text = "OK", Location = new Point(10, 10) };
            var label = new BelvoTiaLabel { Text = "标签", Location = new Point(10, 60), Size = new Size(100, 30) };
            var check = new BelvoTiaCheckBox { Text = "选中", Location = new Point(10, 100), Size = new Size(80, 20) };
            using (Form form = Ui.Show(button, label, check))
            {
                int clicks = 0, mouseClicks = 0;
                button.Click += (s, e) => clicks++;
                button.MouseClick += (s, e) => mouseClicks++;
                // The click lands on the Dui surface that covers the button, as a real click would.
                Ui.Call(button.InnerDuiControl, "OnMouseClick", Ui.Mouse(5, 5));
                Assert.Equal(1, clicks);
                Assert.Equal(1, mouseClicks);

                Ui.Call(check, "OnClick", EventArgs.Empty);
                Assert.True(check.Checked);
                Ui.Call(check, "OnClick", EventArgs.Empty);
                Assert.False(check.Checked);

                // A fresh button that is never shown reports its default size of 80 by 40.
                Assert.Equal(new Size(80, 40), new BelvoTiaButton().Size);
                using (Bitmap shot = Ui.Snap(label))
                {
                    Assert.True(CountDark(shot) > 0, "the label's text is drawn");
                }
            }
        }

        /// <summary>
        /// Counts pixels whose HSB brightness is below 0.3, reading each one with GetPixel; a 100
        /// by 30 label means 3000 reads. A result of zero means nothing dark was painted, so any
        /// dark pixel counts as drawn text.
        /// </summary>
        private static int CountDark(Bitmap b)
        {
            int n = 0;
            for (int x = 0; x < b.Width; x++)
            {
                for (int y = 0; y < b.Height; y++)
                {
                    if (b.GetPixel(x, y).GetBrightness() < 0.3f)
                    {
                        n++;
                    }
                }
            }
            return n;
        }

        [Theory]
        [InlineData(Orientation.Horizontal)]
        [InlineData(Orientation.Vertical)]
        public void SwitchClickSlidesTheKnobToTheOtherEndAndRaisesTheEvent(Orientation orientation)
        {
            // The size is then set so that its long side runs along the slide: 60 against 30,
            // swapped for vertical.
            var sw = new BelvoTiaSwitchButton { Orientation = orientation, StrockSpeed = 60 };
            sw.Size = orientation == Orientation.Horizontal ? new Size(60, 30) : new Size(30, 60);
            using (Form form = Ui.Show(sw))
            {
                int raised = 0;
                sw.StrockStateChanged += (s, e) => raised++;
                // Returns the knob's offset along the slide axis: Left when horizontal, Top when
                // vertical.
                Func<int> pos = () => orientation == Orientation.Horizontal ? sw.StrockButton.Left : sw.StrockButton.Top;
                // The open end is the track length minus the knob width and one stroke width. For
                // example, a width of 60, a knob 20 wide and a stroke of 2 would give 60 - 20 - 2
                // = 38.
                int open = (orientation == Orientation.Horizontal ? sw.Width : sw.Height) - sw.StrockButton.Width - sw.SwitchViewStrockWidth;
                // While closed, the knob rests one stroke width in from the start of the track.
                Assert.Equal(sw.SwitchViewStrockWidth, pos());

                // The knob is disabled, so a click on it reaches the surface under it and then the switch.
                Ui.Call(sw.InnerDuiControl, "OnMouseClick", Ui.Mouse(sw.StrockButton.Left + 3, sw.StrockButton.Top + 3));
                Assert.Equal(StrockState.Open, sw.StrockState);
                Assert.Equal(1, raised);
                // Opening also switches BaseColor to the open colour at once, before the knob has
                // finished moving.
                Assert.Equal(sw.SwitchViewStrockOpenColor, sw.BaseColor);
                Assert.True(Ui.Pump(() => pos() == open));
                Ui.Pump(() => false, 100);
                // Checked again after further pumping: the knob must still sit exactly at the open
                // end, so the slide stops there and does not overshoot.
                Assert.Equal(open, pos());

                // Set in code: the knob moves back without the event.
                sw.StrockState = StrockState.Close;
                Assert.True(Ui.Pump(() => pos() == sw.SwitchViewStrockWidth));
                Assert.Equal(sw.SwitchViewStrockCloseColor, sw.BaseColor);
                Assert.Equal(1, raised);
            }
        }

        [Fact]
        public void SwitchTogglesOnEnterOnly()
        {
            // The switch is never shown or given a parent, so key handling is checked on the bare
            // control.
            var sw = new BelvoTiaSwitchButton { Size = new Size(60, 30) };
            int raised = 0;
            sw.StrockStateChanged += (s, e) => raised++;
            // A space leaves the switch closed and only a carriage return opens it; a count of 1
            // shows that the space raised nothing.
            Ui.Call(sw, "OnKeyPress", new KeyPressEventArgs(' '));
            Assert.Equal(StrockState.Close, sw.StrockState);
            Ui.Call(sw, "OnKeyPress", new KeyPressEventArgs('\r'));
            Assert.Equal(StrockState.Open, sw.StrockState);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void TrackBarClickAndDragSetTheValueWithinItsRange()
        {
            // The value checks assume the default range puts about 50 at half the width and about
            // 75 at three quarters of the travel.
            var bar = new BelvoTiaTrackBar { Width = 220 };
            using (Form form = Ui.Show(bar))
            {
                int changes = 0;
                bar.OnValueChanged += (s, e) => changes++;
                // _track is the private knob control, read by reflection so the drag can be sent
                // to it directly.
                DuiBaseControl knob = (DuiBaseControl)typeof(BelvoTiaTrackBar).GetField("_track", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(bar);
                // travel is how far the knob's left edge can move, and the value maps onto this
                // distance rather than the full width.
                int travel = bar.Width - knob.Width;

                Ui.Call(bar, "OnMouseClick", Ui.Mouse(bar.Width / 2, bar.Height / 2));
                // A click at mid width gives a value near 50 and centres the knob within 2 pixels
                // of the click.
                Assert.InRange(bar.Value, 48, 52);
                Assert.Equal(1, changes);
                Assert.InRange(knob.Left + knob.Width / 2, bar.Width / 2 - 2, bar.Width / 2 + 2);

                // Drag the knob a quarter of the travel to the right.
                Ui.Call(knob, "OnMouseDown", Ui.Mouse(2, 2));
                Ui.Call(knob, "OnMouseMove", Ui.Mouse(2 + travel / 4, 2));
                Ui.Call(knob, "OnMouseUp", Ui.Mouse(2, 2));
                // Moving travel/4 from the grab point adds a quarter of the range, so 50 + 25 = 75
                // within 2; the mouse-up position does not move the knob back.
                Assert.InRange(bar.Value, 73, 77);
                Assert.Equal(2, changes);

                // Out-of-range values are clamped and each clamp raises the event: 500 gives
                // Maximum (3 changes), -5 gives Minimum (4) and puts the knob at the left edge.
                // Setting Minimum again changes nothing, so the count stays at 4.
                bar.Value = 500;
                Assert.Equal(bar.Maximum, bar.Value);
                bar.Value = -5;
                Assert.Equal(bar.Minimum, bar.Value);
                Assert.Equal(0, knob.Left);
                bar.Value = bar.Minimum;
                Assert.Equal(4, changes);
            }
        }

        [Theory]
        [InlineData(TrackStyleEnum.Style1)]
        [InlineData(TrackStyleEnum.Style2)]
        [InlineData(TrackStyleEnum.Style3)]
        [InlineData(TrackStyleEnum.Style4)]
        [InlineData(TrackStyleEnum.Style5)]
        [InlineData(TrackStyleEnum.Style6)]
        [InlineData(TrackStyleEnum.Style7)]
        public void TrackBarStyleLoadsItsImagesRotatedWhenVertical(TrackStyleEnum style)
        {
            // Each style loads a horizontal background image. Turning vertical must swap its width
            // and height, which is how the quarter turn is detected.
            var bar = new BelvoTiaTrackBar { TrackStyle = style };
            Size horizontal = bar.BackgroundImage.Size;
            bar.Orientation = Orientation.Vertical;
            Assert.Equal(new Size(horizontal.Height, horizontal.Width), bar.BackgroundImage.Size);
        }

        [Fact]
        public void GroupPanelDrawsItsTitleAndKeepsChildrenBelowIt()
        {
            // Both gradient ends are red, so any sampled pixel in the title bar should be red
            // whatever the gradient does.
            var panel = new BelvoTiaGroupPanel { Size = new Size(200, 150), TitleName = "标题", TitleStartColor = Color.Red, TitleEndColor = Color.Red };
            var child = new Button { Dock = DockStyle.Fill };
            panel.Controls.Add(child);
            using (Form form = Ui.Show(panel))
            {
                // The filled child must start at or below the title bar.
                Assert.True(child.Top >= panel.TitleHeight);
                using (Bitmap shot = Ui.Snap(panel))
                {
                    Color title = shot.GetPixel(150, 5);
                    // Red is accepted with a tolerance (R over 200, G under 60) instead of an
                    // exact match.
                    Assert.True(title.R > 200 && title.G < 60, "the title bar is painted with its colours: " + title);
                }

                // With the shadow on, a background image is created and the padding grows by
                // ShadowWidth, with the top taking the title height plus the shadow. PerformLayout
                // re-docks the child so it moves down too. Turning the shadow off drops the image
                // again.
                panel.IsShadow = true;
                Assert.NotNull(panel.BackgroundImage);
                Assert.Equal(panel.TitleHeight + panel.ShadowWidth, panel.Padding.Top);
                Assert.Equal(panel.ShadowWidth, panel.Padding.Left);
                form.PerformLayout();
                Assert.True(child.Top >= panel.TitleHeight + panel.ShadowWidth);
                panel.IsShadow = false;
                Assert.Null(panel.BackgroundImage);
            }
        }

        [Fact]
        public void PopoBoxIsABubbleWhosePointerIsAtTheGivenPoint()
        {
            using (Form form = Ui.Show())
            {
                // A black form shows through wherever the bubble leaves a pixel unpainted.
                form.BackColor = Color.Black;
                // (300, 100) is where the pointer must touch: the bubble's top edge ends up at y
                // 100 and its horizontal centre at x 300.
                var tip = new BelvoTiaPopoBox("提示信息", new Point(300, 100), form);
                form.Controls.Add(tip);
                Application.DoEvents();
                Assert.Equal(100, tip.Top);
                Assert.Equal(300, tip.Left + tip.Width / 2);
                using (Bitmap shot = Ui.Snap(tip))
                {
                    // (1, 1) lies outside the bubble and shows the black form. The centre pixel at
                    // row 4 belongs to the pointer and is painted, and (5, 10) is inside the white
                    // body.
                    Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(1, 1).ToArgb());
                    Assert.NotEqual(Color.Black.ToArgb(), shot.GetPixel(tip.Width / 2, 4).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), shot.GetPixel(5, 10).ToArgb());
                }
            }
        }
    }
}
