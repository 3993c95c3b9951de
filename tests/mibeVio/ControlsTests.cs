/*
 * Drives the library's WinForms editing controls without real input. Private On* handlers are
 * invoked through reflection with synthetic mouse and key events, and private fields are read the
 * same way to reach inner controls. The tests cover the binary image editor's square, pen and
 * polygon tools with undo and redo, layer blending and dragging in the layer box, click and key
 * selection with scrolling in the owner-draw list box, and value clamping in both track bar
 * classes. Each test builds its own controls, so no state is shared between them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using iUtility;
using mibeVio;
using Xunit;

namespace Tests.mibeVioTests
{
    public class ControlsTests
    {
        /// <summary>
        /// Invokes a protected Control handler by name, passing a single-click MouseEventArgs at
        /// client position (x, y) with no wheel delta; name must be a handler that takes one
        /// MouseEventArgs, such as OnMouseDown.
        /// </summary>
        static void Mouse(Control c, string name, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>
        /// Looks up a non-public instance field on the object's runtime type only, so the field
        /// must be declared on that exact class and not inherited from a base class.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // A press, moves and a release through the given image positions.
        static void Stroke(iPictureBox box, params Point[] image)
        {
            for (int i = 0; i < image.Length; i++)
            {
                // Each image position is mapped to the box's screen coordinates, so the stroke
                // lands on the same image pixels whatever the box's zoom and scroll.
                Point p = box.Image2ScreenPos(image[i]);
                // The first point is a press and every later point is a move with the button held.
                Mouse(box, i == 0 ? "OnMouseDown" : "OnMouseMove", p.X, p.Y);
            }
            // The release is at the last point, so a single point gives a press and a release in
            // one place, which is a click.
            Point end = box.Image2ScreenPos(image[image.Length - 1]);
            Mouse(box, "OnMouseUp", end.X, end.Y);
        }

        [Fact]
        public void BinaryEditerPaintsSquareAndPenInBlackAndUndoRedoStepThroughThem()
        {
            using (var form = new Form { ClientSize = new Size(200, 200) })
            {
                // Docking into a shown 200 by 200 form gives the editor a real size before the
                // image is set.
                var editer = new BinaryImageEditer { Dock = DockStyle.Fill };
                form.Controls.Add(editer);
                form.Show();    // Load picks black and the square tool
                var white = new iImage(30, 30, 3);
                for (int y = 0; y < 30; y++)
                    for (int x = 0; x < 30; x++)
                        for (int c = 0; c < 3; c++)
                            white[x, y, c] = 255;
                editer.SetImage(white);
                var box = (iPictureBox)Field(editer, "ipbBinary");

                // A square dragged from (4, 4) to (12, 10): the asserts show (4, 4) and (11, 9)
                // black but (12, 9) and (3, 4) white, so the square covers x 4 to 11 and y 4 to 9,
                // with the end point excluded.
                Stroke(box, new Point(4, 4), new Point(12, 10));
                iImage im = editer.GetImage();
                Assert.Equal(new float[] { 0, 0, 255, 255 }, new[] { im[4, 4, 0], im[11, 9, 2], im[12, 9, 0], im[3, 4, 0] });

                // The pen leaves the image at x 40 and starts again where it comes back at x 20.
                ((ToolStripButton)Field(editer, "tsbPen")).PerformClick();
                Stroke(box, new Point(2, 20), new Point(10, 20), new Point(40, 20), new Point(20, 20), new Point(28, 20));
                im = editer.GetImage();
                // (6, 20) lies on the first segment and (24, 20) on the segment after re-entry;
                // (15, 20) stays white because no line is drawn toward the outside point, and (4,
                // 4) shows the square is kept.
                Assert.Equal(new float[] { 0, 255, 0, 0 }, new[] { im[6, 20, 0], im[15, 20, 0], im[24, 20, 0], im[4, 4, 0] });

                // The first Undo removes only the pen stroke, so (6, 20) is white again while the
                // square stays black.
                editer.Undo();
                Assert.Equal(new float[] { 255, 0 }, new[] { editer.GetImage()[6, 20, 0], editer.GetImage()[4, 4, 0] });
                // The second Undo removes the square as well, which returns the image to all
                // white.
                editer.Undo();
                Assert.Equal(255, editer.GetImage()[4, 4, 0]);
                // Redo replays one step, bringing back the square but not the pen stroke.
                editer.Redo();
                Assert.Equal(new float[] { 255, 0 }, new[] { editer.GetImage()[6, 20, 0], editer.GetImage()[4, 4, 0] });
            }
        }

        [Fact]
        public void BinaryEditerPolygonFillsAllOfItsCornersOnARightClickInside()
        {
            using (var form = new Form { ClientSize = new Size(200, 200) })
            {
                var editer = new BinaryImageEditer { Dock = DockStyle.Fill };
                form.Controls.Add(editer);
                form.Show();
                // 60 by 50 white image, large enough to hold the 50 by 40 rectangle with a margin
                // on each side.
                var white = new iImage(60, 50, 3);
                white.Fill(255);
                editer.SetImage(white);
                var box = (iPictureBox)Field(editer, "ipbBinary");
                ((ToolStripButton)Field(editer, "tsbPolygon")).PerformClick();
                // Four corners of a 50x40 rectangle, then the first again to close it.
                foreach (Point corner in new[] { new Point(5, 5), new Point(55, 5), new Point(55, 45), new Point(5, 45), new Point(5, 5) })
                    Stroke(box, corner);
                // The right press and release inside the closed outline ends the polygon and fills
                // it.
                Point inside = box.Image2ScreenPos(new Point(30, 25));
                Mouse(box, "OnMouseDown", inside.X, inside.Y, MouseButtons.Right);
                Mouse(box, "OnMouseUp", inside.X, inside.Y, MouseButtons.Right);

                iImage im = editer.GetImage();
                int black = 0;
                for (int y = 0; y < 50; y++)
                    for (int x = 0; x < 60; x++)
                        if (im[x, y, 0] == 0) black++;
                // 50 times 40 is 2000, so the fill covers exactly the rectangle's area and nothing
                // outside it is black.
                Assert.Equal(2000, black);
            }
        }

        [Fact]
        public void LayerBoxBlendsAHalfAlphaLayerAndDragsItWithTheMouse()
        {
            // Builds a square bitmap cleared to one colour, used for each layer.
            Bitmap Filled(int size, Color colour)
            {
                var bmp = new Bitmap(size, size);
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(colour);
                return bmp;
            }
            var box = new iLayerBox { Size = new Size(40, 40) };
            box.SetCanvas(20, 20);    // centred: the canvas origin is at (10, 10)
            // Red layer 0 covers the whole 20 by 20 canvas, which lies at (10, 10) to (30, 30) in
            // the box.
            box.AddBitmap(Filled(20, Color.Red));
            // Blue layer 1 is 10 by 10 and sits at the canvas origin, covering box pixels (10, 10)
            // to (20, 20).
            box.AddBitmap(Filled(10, Color.Blue));
            // Layer 1 at alpha 50 lets half of the red show through, giving about 127 red and 127
            // blue where the layers overlap.
            box.SetAlpha(1, 50);
            Bitmap Shot()
            {
                var bmp = new Bitmap(40, 40);
                box.DrawToBitmap(bmp, new Rectangle(0, 0, 40, 40));
                return bmp;
            }
            void AssertHalf(Color c)
            {
                // The range of 126 to 129 allows for rounding in the half-alpha blend.
                Assert.InRange(c.R, 126, 129);
                Assert.Equal(0, c.G);
                Assert.InRange(c.B, 126, 129);
            }

            Bitmap shot = Shot();
            AssertHalf(shot.GetPixel(15, 15));
            // (25, 25) lies outside the blue layer, so only the opaque red shows there.
            Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(25, 25).ToArgb());

            // The press at (14, 14) lands on the blue layer, and the drag to (22, 20) moves it by
            // (8, 6), to box pixels (18, 16) to (28, 26).
            Mouse(box, "OnMouseDown", 14, 14);
            Mouse(box, "OnMouseMove", 22, 20);
            Mouse(box, "OnMouseUp", 22, 20);
            shot = Shot();
            // After the move (15, 15) is outside the blue layer and (25, 25) is inside it.
            Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(15, 15).ToArgb());
            AssertHalf(shot.GetPixel(25, 25));

            // At scale 2 the canvas fills the box and the blue layer at (8, 6) covers (16, 12)-(36, 32).
            box.ImageScale = 2;
            box.SetCanvas(20, 20);
            // (34, 30) falls inside the scaled blue layer's area of (16, 12) to (36, 32).
            AssertHalf(Shot().GetPixel(34, 30));
            Mouse(box, "OnMouseDown", 34, 30);
            // Pressing over the blue layer, which lies above the red one, selects layer 1.
            Assert.Equal(1, box.GetSelectedImageNo());
        }

        [Fact]
        public void LayerBoxAddedBeforeItsCanvasPaintsOnceTheCanvasIsSet()
        {
            var box = new iLayerBox { Size = new Size(40, 40) };
            var red = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(red))
                g.Clear(Color.Red);
            // The bitmap is added while the box has no canvas yet.
            box.AddBitmap(red);
            var shot = new Bitmap(40, 40);
            // A paint before the canvas exists must not throw.
            box.DrawToBitmap(shot, new Rectangle(0, 0, 40, 40));
            box.SetCanvas(20, 20);
            box.DrawToBitmap(shot, new Rectangle(0, 0, 40, 40));
            // (15, 15) lies inside the canvas, which is centred at (10, 10) to (30, 30).
            Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(15, 15).ToArgb());
        }

        [Fact]
        public void OwnerDrawListBoxSelectsByClickAndKeysAndKeepsTheSelectionInView()
        {
            var list = new iOwnerDrawListBox { Size = new Size(100, 62) };    // 5 rows of 12 pixels
            for (int i = 0; i < 20; i++)
                list.ItemAdd("item" + i);
            // The vertical scroll bar is the list's first child control; its Value is the top
            // visible row.
            var bar = (VScrollBar)list.Controls[0];
            var changes = new List<int>();
            // Records the selected index at every change event, so the asserts can check both the
            // order of changes and that none were missed.
            list.SelectedIndexChanged += (s, e) => changes.Add(list.SelectIndex);
            void Key(Keys key)
            {
                typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(list, new object[] { new PreviewKeyDownEventArgs(key) });
            }

            // y 30 falls in row 2 (pixels 24 to 35 at 12 per row), so the click selects item 2.
            Mouse(list, "OnMouseDown", 5, 30);
            Key(Keys.Down);
            Key(Keys.Down);
            // Two Downs select items 3 and 4, which are still within rows 0 to 4, so the list has
            // not scrolled.
            Assert.Equal(0, bar.Value);
            Key(Keys.Down);
            Assert.Equal(1, bar.Value);    // rows 1 to 5 show the selected row 5
            Key(Keys.End);
            // End selects item 19, and keeping it as the bottom of five visible rows puts the top
            // at 19 - 4 = 15.
            Assert.Equal(15, bar.Value);
            Key(Keys.Down);
            // Down on the last item changes nothing and raises no event, so the list ends at 19.
            Assert.Equal(new List<int> { 2, 3, 4, 5, 19 }, changes);
        }

        [Fact]
        public void OwnerDrawListBoxIgnoresEndWhileEmpty()
        {
            var list = new iOwnerDrawListBox { Size = new Size(100, 62) };
            typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list, new object[] { new PreviewKeyDownEventArgs(Keys.End) });
            // With no items, End must leave the selection at -1 rather than selecting a row.
            Assert.Equal(-1, list.SelectIndex);
        }

        [Fact]
        public void OwnerDrawListBoxShrunkToNoHeightShowsFiveRowsAgainWhenItGrows()
        {
            var list = new iOwnerDrawListBox { Size = new Size(100, 62) };
            for (int i = 0; i < 20; i++)
                list.ItemAdd("item" + i);
            list.Size = new Size(10, 0);
            list.Size = new Size(100, 62);
            // After the zero-height resize, growing back to 62 pixels gives 62 / 12 = 5 full rows,
            // which becomes the scroll bar's page size.
            Assert.Equal(5, ((VScrollBar)list.Controls[0]).LargeChange);
        }

        [Fact]
        public void TrackBarsClampSetValuesToTheTicksAndKeepMinBelowMaxInSection()
        {
            // Runs the same clamp sequence on either track bar class; each setter returns the
            // value it actually applied, with 11 ticks giving the range 0 to 10.
            void Check(Func<int, int> setMin, Func<int, int> setMax, Action<bool> section)
            {
                // 50 is clamped to the top tick, 10.
                Assert.Equal(10, setMax(50));
                // With Section on, Min is held one below Max, so 50 becomes 9.
                Assert.Equal(9, setMin(50));
                Assert.Equal(0, setMin(-5));
                // Max is held one above Min, which is 0 after the previous step, so 0 becomes 1.
                Assert.Equal(1, setMax(0));
                section(false);
                // With Section off, only the range applies, so Min can reach 10 and Max can reach
                // 0.
                Assert.Equal(10, setMin(12));
                Assert.Equal(0, setMax(-1));
            }
            var one = new TrackBarEx { Ticks = 11 };
            Check(one.SetMinValue, one.SetMaxValue, on => one.Section = on);
            var two = new TrackBarEx2 { Ticks = 11 };
            Check(two.SetMinValue, two.SetMaxValue, on => two.Section = on);

            // Fewer ticks pull Min back into the range and, with Section on (the default), below Max.
            one = new TrackBarEx { Ticks = 11 };
            one.SetMinValue(8);
            one.Ticks = 5;
            two = new TrackBarEx2 { Ticks = 11 };
            two.SetMinValue(8);
            two.Ticks = 5;
            // With 5 ticks the top value is 4, so Min 8 drops below it to 3 in both classes.
            Assert.Equal(new[] { 3, 3 }, new[] { one.GetMinValue(), two.GetMinValue() });
        }
    }
}
