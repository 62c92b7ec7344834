/*
 * Tests the Mac-style dock menu, the slideshow picture box, the square image cropper, and the
 * docking panel with its floating windows. Each control is shown on a real form and driven through
 * its mouse handlers, the real cursor and the message loop. Every test gets a fresh temp folder
 * for generated PNGs, and every form shown through Show is recorded so Dispose can close them all
 * and delete the folder. Solid-colour images let a test check, by sampling single pixels, which
 * part of a picture ended up where.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelvoTia.IControl;
using BelvoTia.IControl.DockControl;
using BelvoTia.IControl.MacButton;
using DSkin.Controls;
using DSkin.DirectUI;
using Xunit;

namespace BelvoTia.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so the constructor and Dispose wrap every test.
    /// The "UI" collection keeps it from running in parallel with other classes in that collection.
    /// </summary>
    [Collection("UI")]
    public class DockTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder keeps each test's files apart from those of any other instance.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "docktests-" + Guid.NewGuid().ToString("N"));
        private readonly List<Form> forms = new List<Form>();

        public DockTests()
        {
            Directory.CreateDirectory(dir);
            // Parks the real pointer at the screen corner, away from forms placed at (200, 200),
            // so tests start with a known pointer position.
            Cursor.Position = new Point(0, 0);
        }

        public void Dispose()
        {
            foreach (var f in forms)
                f.Dispose();
            // Any deletion error is swallowed, so cleanup never fails a test.
            try { Directory.Delete(dir, true); } catch { }
        }

        // ---- helpers ----

        private Form Show(Control c, int width = 700, int height = 420)
        {
            // Forms go to a fixed screen position, (200, 200), so screen coordinates are
            // predictable. DoEvents lets the first layout run before the test measures anything.
            var f = new Form { ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = new Point(200, 200), ClientSize = new Size(width, height) };
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            forms.Add(f);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Saves a solid-colour image into the test folder and returns its path.
        /// </summary>
        private string Png(string name, int w, int h, Color color)
        {
            string path = Path.Combine(dir, name);
            using (var b = Solid(w, h, color))
                b.Save(path);
            return path;
        }

        /// <summary>
        /// Returns a new bitmap filled with one colour. The caller owns it and must dispose it.
        /// </summary>
        private static Bitmap Solid(int w, int h, Color color)
        {
            var b = new Bitmap(w, h);
            using (var g = Graphics.FromImage(b))
                g.Clear(color);
            return b;
        }

        /// <summary>
        /// One press of the given button at (x, y), left by default.
        /// </summary>
        private static MouseEventArgs Mouse(int x, int y, MouseButtons button = MouseButtons.Left)
        {
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        /// <summary>
        /// Yields matches depth-first, each control before its descendants, so results come out in
        /// the order the items were added.
        /// </summary>
        private static IEnumerable<T> Find<T>(Control root) where T : Control
        {
            // Dui elements list their children in the order they were added.
            foreach (Control c in root is DuiBaseControl ? (IEnumerable)((DuiBaseControl)root).Controls : root.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (var d in Find<T>(c))
                    yield return d;
            }
        }

        /// <summary>
        /// Each item gets a 16x16 green icon file. Passing sub-items makes the item a folder even
        /// though the type says Shortcut, as the first test checks.
        /// </summary>
        private BelvoTiaMacMenuItem MacItem(string name, MacMenuItemType type = MacMenuItemType.Shortcut, List<MacMenuItemInfo> items = null)
        {
            return new BelvoTiaMacMenuItem { MenuInfo = new MacMenuItemInfo { ShowName = name, MenuItemType = type, IconPath = Png(name + ".png", 16, 16, Color.Green), Items = items } };
        }

        /// <summary>
        /// Shows the menu first and then adds four items: shortcut "a", a separator at index 1,
        /// shortcut "b", and folder "dir" holding "x" and "y".
        /// </summary>
        private BelvoTiaMacMenu Menu()
        {
            var menu = new BelvoTiaMacMenu();
            Show(menu);
            menu.MacItems.Add(MacItem("a"));
            menu.MacItems.Add(MacItem("sep", MacMenuItemType.Separator));
            menu.MacItems.Add(MacItem("b"));
            menu.MacItems.Add(MacItem("dir", MacMenuItemType.Shortcut, new List<MacMenuItemInfo> { new MacMenuItemInfo { ShowName = "x", IconPath = Png("x.png", 8, 8, Color.Red) }, new MacMenuItemInfo { ShowName = "y", IconPath = Png("y.png", 8, 8, Color.Red) } }));
            Application.DoEvents();
            return menu;
        }

        // ---- J9: Mac dock menu ----

        [Fact]
        public void MacMenuLaysOutItemsGrowsOnHoverBouncesOnClickAndOpensFolders()
        {
            var menu = Menu();
            var items = menu.MacItems;
            // Neighbouring items are Spacing apart: for each of the three pairs, the right item's
            // Left equals the left item's Right plus Spacing.
            Assert.True(items.Take(3).Zip(items.Skip(1), (l, r) => r.Left == l.Right + menu.Spacing).All(x => x));
            Assert.Equal(menu.MacSeparatorImg.Width, items[1].Width);
            Assert.Equal(menu.ContainerControl.Height, items[1].Bottom);
            // The separator is as wide as its image and bottom-aligned with the container. Icons
            // rest at MinSize wide and MinSize + 30 high.
            Assert.All(new[] { items[0], items[2], items[3] }, i => Assert.Equal(new Size(menu.MinSize, menu.MinSize + 30), i.Size));

            // The pointer on the first icon grows it to MaxSize; leaving shrinks every icon back.
            var a = items[0];
            Ui.Call(a, "OnMouseEnter", EventArgs.Empty);
            // Hover needs both the enter and a move over the icon's centre. That icon reaches
            // MaxSize, while "b", one icon away, ends strictly between MinSize and MaxSize.
            Ui.Call(menu.ContainerControl, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, a.Left + a.Width / 2, a.Top + a.Height / 2, 0));
            Assert.Equal(menu.MaxSize, a.Width);
            Assert.InRange(items[2].Width, menu.MinSize + 1, a.Width - 1);
            Ui.Call(a, "OnMouseLeave", EventArgs.Empty);
            // Shrinking is animated, so the loop runs until every item other than the separator is
            // back at MinSize.
            Assert.True(Ui.Pump(() => items.All(i => i.MenuItemType == MacMenuItemType.Separator || i.Width == menu.MinSize)));

            // A click bounces the icon 20 px down and back and reports its index.
            ItemClickEventArgs clicked = null;
            menu.ItemClick += (s, e) => clicked = e;
            var b = items[2];
            int top = b.Top, lowest = top;
            // Tracks the lowest Top seen while isDown stays set. The bounce must reach exactly 20
            // px below the start and then come back to it.
            Ui.Call(b, "OnMouseClick", Mouse(5, 5));
            Assert.Equal(2, clicked.Index);
            Assert.True(Ui.Pump(() => { lowest = Math.Max(lowest, b.Top); return !b.isDown; }));
            Assert.Equal(top + 20, lowest);
            Assert.True(Ui.Pump(() => b.Top == top));

            // Hovering the folder opens its sub-menu above the dock; a click there is reported.
            var dir = items[3];
            Assert.Equal(MacMenuItemType.Folder, dir.MenuItemType);
            Ui.Call(dir, "OnMouseEnter", EventArgs.Empty);
            // Hovering the folder shows the sub-menu with the folder's name as caption and its
            // bottom touching the container's top.
            Ui.Call(menu.ContainerControl, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, dir.Left + 10, dir.Top + 10, 0));
            var sub = menu.MacTwoMenuContainer;
            Assert.True(sub.Visible);
            Assert.Equal("dir", sub.Caption);
            Assert.Equal(menu.ContainerControl.Top, sub.Bottom);
            var subItems = Find<MacTwoMenuItem>(sub).ToList();
            Assert.Equal(new[] { "x", "y" }, subItems.Select(i => i.Caption));
            object sender = null;
            ItemClickEventArgs two = null;
            menu.TwoMenuItemClick += (s, e) => { sender = s; two = e; };
            // A sub-item click raises TwoMenuItemClick with the sub-item as sender and its
            // position as Index, which is 1 for "y".
            Ui.Call(subItems[1], "OnMouseClick", Mouse(5, 5));
            Assert.Same(subItems[1], sender);
            Assert.Equal(1, two.Index);
        }

        [Fact]
        public void MacMenuThemeImagesReplaceTheDefaultsAndMissingFilesFallBack()
        {
            var menu = Menu();
            var defaultBg = menu.MacBackGroudImg.Size;
            // A 400x60 background replaces the default and becomes the bottom bar's image. Its
            // SudokuPartitionWidth must be 100, 1, 100, 59, where 100 is a quarter of the width.
            menu.MacMenuTheme = new MacMenuTheme { MenuBackGroudImgPath = Png("bg.png", 400, 60, Color.Blue), MenuSeparatorImgPath = Png("s.png", 6, 50, Color.Blue) };
            Assert.Equal(new Size(400, 60), menu.MacBackGroudImg.Size);
            Assert.Same(menu.MacBackGroudImg, menu.BottonControl.BackgroundImage);
            Assert.Equal(new Padding(100, 1, 100, 59), menu.BottonControl.SudokuPartitionWidth);
            // The separator item takes the theme's 6x50 separator as its icon, and the test
            // samples the icon to confirm it is blue.
            Assert.Equal(new Size(6, 50), menu.MacItems[1].Icon.Size);
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)menu.MacItems[1].Icon).GetPixel(3, 3).ToArgb());

            // This theme points at a missing file and sets no separator path. The background falls
            // back to the default size, and the separator icon is no longer the 6x50 image.
            menu.MacMenuTheme = new MacMenuTheme { MenuBackGroudImgPath = Path.Combine(dir, "none.png") };
            Assert.Equal(defaultBg, menu.MacBackGroudImg.Size);
            Assert.NotEqual(new Size(6, 50), menu.MacItems[1].Icon.Size);
        }

        [Fact]
        public void MacMenuFindsItemsByIndexAndRenumbersSlotsOnRemoval()
        {
            var menu = Menu();
            // FindItemFroIndex returns null, not an exception, for indexes outside 0 to 3.
            Assert.Same(menu.MacItems[2], menu.FindItemFroIndex(2));
            Assert.Null(menu.FindItemFroIndex(-1));
            Assert.Null(menu.FindItemFroIndex(4));

            var first = menu.MacItems[0];
            var separator = menu.MacItems[1];
            // Removing the separator renumbers NewIndex to 0, 1, 2, moves "b" to sit Spacing after
            // "a", and detaches the removed item.
            menu.MacItems.RemoveAt(1);
            Assert.Equal(new[] { 0, 1, 2 }, menu.MacItems.Select(i => i.NewIndex));
            Assert.Equal(first.Right + menu.Spacing, menu.MacItems[1].Left);
            Assert.Null(separator.Parent);
        }

        [Fact]
        public void MacMenuIconSizeFallsOffWithPointerDistance()
        {
            var menu = Menu();
            var a = menu.MacItems[0];
            Point centre = new Point(a.Left + a.Width / 2, a.Top + a.Height / 2);
            // With the pointer level with the first icon's centre and 130 px to its right, the
            // icon is MinSize + 25 wide and keeps its extra 30 in height.
            menu.EnterAnimotion(new Point(centre.X + 130, centre.Y));
            Assert.Equal(menu.MinSize + 25, a.Width);
            Assert.Equal(a.Width + 30, a.Height);
            centre = new Point(a.Left + a.Width / 2, a.Top + a.Height / 2);
            // Measured from the icon's new centre, a point 400 px below it sets the icon back to
            // MinSize.
            menu.EnterAnimotion(new Point(centre.X, centre.Y + 400));
            Assert.Equal(menu.MinSize, a.Width);
        }

        // ---- J22: picture transitions ----

        private static void PlayTo(BelvoTiaPictureBox box, Color expected, List<bool> sawOther)
        {
            var before = box.BackgroundImage;
            bool other = false;
            box.StartEffect();
            Assert.True(Ui.Pump(() =>
            {
                var img = box.Image as Bitmap;
                if (img != null && new[] { new Point(1, 1), new Point(30, 2), new Point(58, 38), new Point(2, 20) }.Any(p => img.GetPixel(p.X, p.Y).ToArgb() != expected.ToArgb()))
                    other = true;
                return box.BackgroundImage != before && box.BackgroundImage != null;
            }));
            // At the end, Image and BackgroundImage are the same object and its centre pixel has
            // the target colour.
            Assert.Same(box.Image, box.BackgroundImage);
            Assert.Equal(expected.ToArgb(), ((Bitmap)box.Image).GetPixel(30, 20).ToArgb());
            sawOther.Add(other);
        }

        [Fact]
        public void PictureBoxShowsNextImageThroughTransitionAndWrapsRound()
        {
            var box = new BelvoTiaPictureBox();
            Show(box, 60, 40);
            box.EffectImages.Add(Solid(60, 40, Color.Red));
            box.EffectImages.Add(Solid(60, 40, Color.Blue));
            var frames = new List<bool>();
            // Each transition in turn; the two images alternate, wrapping round after the last.
            foreach (BelvoTiaPictureBox.AnimationTypesEx type in Enum.GetValues(typeof(BelvoTiaPictureBox.AnimationTypesEx)))
            {
                box.EffectType = type;
                // The target colour alternates by how many transitions have already run, starting
                // with red, because the two images follow each other and wrap round.
                PlayTo(box, frames.Count % 2 == 0 ? Color.Red : Color.Blue, frames);
            }
            // Five transition types are played, and each must have shown in-between frames.
            Assert.Equal(5, frames.Count);
            Assert.All(frames, f => Assert.True(f));
        }

        // ---- J21: image cropper ----

        private BelvoTiaImageCropper Cropper(List<Bitmap> cuts)
        {
            // Left half red, right half blue.
            string path = Path.Combine(dir, "pic.png");
            using (var b = Solid(200, 200, Color.Red))
            {
                using (var g = Graphics.FromImage(b))
                    g.FillRectangle(Brushes.Blue, 100, 0, 100, 200);
                b.Save(path);
            }
            // OnSelectedImage appends every cut to the list. ImgPath is set after the form is
            // shown, and tests count from the list's current size rather than from zero.
            var cropper = new BelvoTiaImageCropper();
            Show(cropper, 200, 200);
            cropper.OnSelectedImage += cuts.Add;
            cropper.ImgPath = path;
            return cropper;
        }

        /// <summary>
        /// A plain move comes first so the cropper sees what lies under the start point. Then it
        /// presses, makes one move to the end point and releases.
        /// </summary>
        private static void Drag(Control c, Point from, Point to)
        {
            Ui.Call(c, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, from.X, from.Y, 0));
            Ui.Call(c, "OnMouseDown", Mouse(from.X, from.Y));
            Ui.Call(c, "OnMouseMove", Mouse(to.X, to.Y));
            Ui.Call(c, "OnMouseUp", Mouse(to.X, to.Y));
        }

        /// <summary>
        /// Reads the private SelectImageRect property by reflection. The rectangle is in control
        /// coordinates.
        /// </summary>
        private static Rectangle Selection(BelvoTiaImageCropper c)
        {
            return (Rectangle)typeof(BelvoTiaImageCropper).GetProperty("SelectImageRect", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c);
        }

        [Fact]
        public void CropperDrawsMovesAndResizesASquareSelectionAndHandsOutTheCut()
        {
            var cuts = new List<Bitmap>();
            var cropper = Cropper(cuts);
            Assert.Equal(new Size(200, 200), cropper.SourceImg.Size);
            Assert.NotNull(cropper.Image);
            int reported = cuts.Count;

            // Dragging from 20,20 to 80,60 makes a square from the larger delta, 60x60 at (20,
            // 20), and the cut is taken from the red half.
            Drag(cropper, new Point(20, 20), new Point(80, 60));
            Assert.Equal(new Rectangle(20, 20, 60, 60), Selection(cropper));
            Assert.Equal(new Size(60, 60), cuts.Last().Size);
            Assert.Equal(Color.Red.ToArgb(), cuts.Last().GetPixel(30, 30).ToArgb());

            // A drag that starts inside the square moves it by the drag delta (100, 10) to (120,
            // 30), which is over the blue half.
            Drag(cropper, new Point(50, 50), new Point(150, 60));
            Assert.Equal(new Rectangle(120, 30, 60, 60), Selection(cropper));
            Assert.Equal(Color.Blue.ToArgb(), cuts.Last().GetPixel(30, 30).ToArgb());

            // (180, 90) is the bottom-right corner of the square spanning 120 to 180 and 30 to 90.
            // Dragging it by (10, 20) keeps the top-left corner and grows the side by the larger
            // delta to 80.
            Drag(cropper, new Point(180, 90), new Point(190, 110));
            Assert.Equal(new Rectangle(120, 30, 80, 80), Selection(cropper));
            Assert.Equal(new Size(80, 80), cuts.Last().Size);
            Assert.Equal(reported + 3, cuts.Count);

            // The picture is dimmed outside the selection: a sample below the square must be less
            // than half as bright as one inside it.
            using (var shot = new Bitmap(200, 200))
            {
                cropper.DrawToBitmap(shot, cropper.ClientRectangle);
                var inside = shot.GetPixel(160, 70);
                var outside = shot.GetPixel(160, 150);
                Assert.True(outside.GetBrightness() < inside.GetBrightness() / 2, inside + " " + outside);
            }

            // A quarter turn of a 3x2 image gives 2x3 and moves the top-left pixel to (1, 0), the
            // top-right, which is a clockwise turn.
            using (var bmp = new Bitmap(3, 2))
            {
                bmp.SetPixel(0, 0, Color.Red);
                var turned = cropper.KiRotate90(bmp);
                Assert.Equal(new Size(2, 3), turned.Size);
                Assert.Equal(Color.Red.ToArgb(), turned.GetPixel(1, 0).ToArgb());
            }
        }

        [Fact]
        public void CropperKeepsTheSelectionInsideAndSquaresBackwardDrags()
        {
            var cuts = new List<Bitmap>();
            var cropper = Cropper(cuts);

            // A backward drag from 90,90 to 40,70 still gives a square: side 50 from the larger
            // delta, with its top-left at (40, 70).
            Drag(cropper, new Point(90, 90), new Point(40, 70));
            Assert.Equal(new Rectangle(40, 70, 50, 50), Selection(cropper));

            // Dragging the inside far past the bottom-right stops the square at (150, 150), flush
            // with the 200 edge.
            Drag(cropper, new Point(65, 95), new Point(300, 400));
            Assert.Equal(new Rectangle(150, 150, 50, 50), Selection(cropper));

            // Dragging far past the top-left stops the square at (1, 1).
            Drag(cropper, new Point(170, 170), new Point(-100, -100));
            Assert.Equal(new Rectangle(1, 1, 50, 50), Selection(cropper));

            // However a corner drag near the edge resizes the square, it must stay inside the
            // 200x200 box, and the cut must match its size.
            Drag(cropper, new Point(150, 10), new Point(199, 199));
            Assert.True(new Rectangle(0, 0, 200, 200).Contains(Selection(cropper)), Selection(cropper).ToString());
            Assert.Equal(Selection(cropper).Size, cuts.Last().Size);

            int count = cuts.Count;
            // A right-button release also reports one cut.
            Ui.Call(cropper, "OnMouseUp", Mouse(5, 5, MouseButtons.Right));
            Assert.Equal(count + 1, cuts.Count);
        }

        [Fact]
        public void CropperSideGripsMoveOnlyTheirOwnEdge()
        {
            var cropper = Cropper(new List<Bitmap>());
            // Each grip check starts from a fresh 60x60 square, with the grip at the middle of a
            // side: (50, 20) is on the top and (100, 130) on the left. Each 20 px drag must
            // produce the rectangle asserted after it.
            Drag(cropper, new Point(20, 20), new Point(80, 80));
            Drag(cropper, new Point(50, 20), new Point(50, 40)); // top grip
            Assert.Equal(new Rectangle(20, 40, 60, 60), Selection(cropper));

            Drag(cropper, new Point(100, 100), new Point(160, 160));
            Drag(cropper, new Point(100, 130), new Point(120, 130)); // left grip
            Assert.Equal(new Rectangle(120, 100, 60, 60), Selection(cropper));
        }

        [Fact]
        public void CropperCutsThePartOfTheZoomedPictureUnderTheSelection()
        {
            var cuts = new List<Bitmap>();
            var cropper = Cropper(cuts);
            // 200x100, red with a blue bottom quarter: zoomed into the 200x200 box it fills y 50 to 150.
            string path = Path.Combine(dir, "wide.png");
            using (var b = Solid(200, 100, Color.Red))
            {
                using (var g = Graphics.FromImage(b))
                    g.FillRectangle(Brushes.Blue, 0, 75, 200, 25);
                b.Save(path);
            }
            cropper.ImgPath = path;

            // The 20x20 selection at (20, 130) covers control y 130 to 150, inside the blue strip,
            // which occupies y 125 to 150 after zooming, so the cut is blue.
            Drag(cropper, new Point(20, 130), new Point(40, 145));
            Assert.Equal(new Size(20, 20), cuts.Last().Size);
            Assert.Equal(Color.Blue.ToArgb(), cuts.Last().GetPixel(10, 10).ToArgb());
        }

        // ---- J26: dock windows ----

        private BelvoTiaDockPanel DockHost()
        {
            // A 400x400 docking host on a shown form.
            var panel = new BelvoTiaDockPanel();
            Show(panel, 400, 400);
            return panel;
        }

        /// <summary>
        /// Opens a floating window at screen (700, 100), to the right of the host, with the content
        /// panel inside. The caller records the form for disposal.
        /// </summary>
        private static FrmDockContentBase DockForm(BelvoTiaDockPanel parent, BelvoTiaDockPanel content)
        {
            var f = new FrmDockContentBase(parent) { ContentDockPanel = content, ShowInTaskbar = false, Location = new Point(700, 100) };
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Presses at (10, 10) and moves the real cursor to the target before sending a move,
        /// because the form follows the cursor and not the event point. It then allows up to two
        /// seconds for the fade to 0.3, and releases unless asked not to.
        /// </summary>
        private static void DragForm(Form f, Point screen, bool release = true)
        {
            Ui.Call(f, "OnMouseDown", Mouse(10, 10));
            Cursor.Position = screen;
            Assert.True(Ui.Pump(() => Control.MousePosition == screen, 1000));
            Ui.Call(f, "OnMouseMove", Mouse(10, 10));
            Ui.Pump(() => f.Opacity <= 0.3, 2000);
            if (release)
                Ui.Call(f, "OnMouseUp", Mouse(10, 10));
        }

        [Fact]
        public void DockWindowFadesWhileDraggedAndDocksWhereReleased()
        {
            var host = DockHost();
            var content = new BelvoTiaDockPanel();
            var f = DockForm(host, content);
            forms.Add(f);
            // Assigning ContentDockPanel puts the panel inside the form, docked to Fill.
            Assert.Same(f, content.Parent);
            Assert.Equal(DockStyle.Fill, content.Dock);

            // Released outside the panel: the window floats where it was dragged and fades back in.
            DragForm(f, new Point(900, 300), false);
            Assert.True(f.Opacity <= 0.3);
            Assert.Equal(new Point(890, 290), f.Location);
            Ui.Call(f, "OnMouseUp", Mouse(10, 10));
            Assert.Equal(DockStyle.None, host.DockStyle);
            // After release, opacity climbs back to 1 and the window stays open and holding the
            // content.
            Assert.True(Ui.Pump(() => f.Opacity >= 1));
            Assert.False(f.IsDisposed);
            Assert.Same(f, content.Parent);

            // Released over the panel's left zone: the content is docked there and the window closes.
            DragForm(f, host.PointToScreen(new Point(20, 200)));
            Assert.Same(host, content.Parent);
            Assert.Equal(DockStyle.Left, content.Dock);
            Assert.Equal(100, content.Width);
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void DockPanelFindsTheZoneUnderThePointAndDocksThere()
        {
            var host = DockHost();
            // Points near each side map to that edge and the middle maps to Fill. Points outside
            // the panel, even by 5 px, map to None. IsContainPoint also leaves the zone it found
            // in DockStyle.
            var zones = new Dictionary<Point, DockStyle>
            {
                { new Point(10, 200), DockStyle.Left }, { new Point(390, 200), DockStyle.Right },
                { new Point(200, 10), DockStyle.Top }, { new Point(200, 390), DockStyle.Bottom },
                { new Point(200, 200), DockStyle.Fill }, { new Point(-5, 200), DockStyle.None },
                { new Point(200, 405), DockStyle.None },
            };
            foreach (var z in zones)
            {
                Assert.Equal(z.Value != DockStyle.None, host.IsContainPoint(host.PointToScreen(z.Key)));
                Assert.Equal(z.Value, host.DockStyle);
            }

            // An edge takes a quarter of the panel; Fill, docked after it, takes what is left.
            host.IsContainPoint(host.PointToScreen(new Point(200, 390)));
            var bottom = new BelvoTiaDockPanel();
            host.AddMidForm(bottom);
            host.IsContainPoint(host.PointToScreen(new Point(200, 200)));
            var fill = new BelvoTiaDockPanel();
            host.AddMidForm(fill);
            Application.DoEvents();
            Assert.Equal(new Rectangle(0, 300, 400, 100), bottom.Bounds);
            Assert.Equal(new Rectangle(0, 0, 400, 300), fill.Bounds);
        }

        [Fact]
        public void DraggingADockedWindowTearsOffAFloatingCopyWithTheContent()
        {
            var host = DockHost();
            var content = new BelvoTiaDockPanel();
            // A docked window that is not top-level, living inside the host.
            var docked = new FrmDockContentBase(host) { ContentDockPanel = content, TopLevel = false, Visible = true };
            host.Controls.Add(docked);
            Application.DoEvents();

            // Pressing and then moving by (20, 10) tears the window off. A new top-level form now
            // holds the content and keeps the host as ParentDockPanel, while the docked form is
            // disposed.
            Ui.Call(docked, "OnMouseDown", Mouse(10, 10));
            Ui.Call(docked, "OnMouseMove", Mouse(30, 20));
            var floating = content.Parent as FrmDockContentBase;
            Assert.NotNull(floating);
            forms.Add(floating);
            Assert.NotSame(docked, floating);
            Assert.True(docked.IsDisposed);
            Assert.True(floating.Visible && floating.TopLevel);
            Assert.Same(host, floating.ParentDockPanel);
        }
    }
}
