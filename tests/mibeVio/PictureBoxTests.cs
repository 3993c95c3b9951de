/*
 * Exercises selection in iPictureBox and the drawing of the spectrum and histogram windows.
 * Synthetic mouse and key events are sent through reflection, and private fields are read where
 * results are not public. Box gives every pixel a colour that encodes its position, so a value
 * read back from a cut image shows where it came from. Rectangle and polygon selections are
 * checked through GetWorkImage's rectangle, cut image and mask, and fuzzy selection through
 * GetMaskImage.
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
    public class PictureBoxTests
    {
        /// <summary>
        /// Red is 4x and green is 4y, with blue fixed at 100; sizes up to 64 keep the channels at
        /// or below 255 (4 times 63 is 252), which Color.FromArgb requires. At Normal zoom, screen
        /// positions equal image positions.
        /// </summary>
        static iPictureBox Box(int w, int h)
        {
            var box = new iPictureBox { Size = new Size(w, h), ZoomMode = iPictureBox.EmZoomMode.Normal };
            var bmp = new Bitmap(w, h);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    bmp.SetPixel(x, y, Color.FromArgb(x * 4, y * 4, 100));
            box.Image = bmp;
            return box;
        }

        /// <summary>
        /// Invokes a protected mouse handler with a left-button single click at (x, y).
        /// </summary>
        static void Mouse(Control c, string name, int x, int y)
        {
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void RectangleDragCutsTheDraggedRectangleWithItsMaskSelected()
        {
            var box = Box(40, 30);
            box.SelectType = iEnum.SelectType.Squere;
            // At Normal zoom, dragging from (5, 4) to (15, 12) selects 10 by 8 image pixels
            // starting at (5, 4).
            Mouse(box, "OnMouseDown", 5, 4);
            Mouse(box, "OnMouseMove", 15, 12);
            Mouse(box, "OnMouseUp", 15, 12);

            iImage work, mask;
            // A margin of 0 cuts exactly the selected rectangle.
            Rectangle rect = box.GetWorkImage(0, out work, out mask);

            Assert.Equal(new Rectangle(5, 4, 10, 8), rect);
            Assert.Equal(10, work.Width);
            Assert.Equal(8, work.Height);
            // work[0, 0] comes from image pixel (5, 4), whose red is 5 times 4 = 20; work[9, 7]
            // comes from (14, 11), whose red is 56.
            Assert.Equal(5 * 4, work[0, 0, 0]);
            Assert.Equal(14 * 4, work[9, 7, 0]);
            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 10; x++)
                    Assert.Equal(0, mask[x, y]);
        }

        [Fact]
        public void PolygonSelectionMasksOnlyTheInsideOfItsBoundingBox()
        {
            var box = Box(40, 30);
            box.SelectType = iEnum.SelectType.Polygon;
            // A right triangle with its right angle at (10, 5) and legs of 20 pixels.
            box.SetPolygonData(new List<Point> { new Point(10, 5), new Point(30, 5), new Point(10, 25) });

            iImage work, mask;
            // A margin of 2 moves the rectangle to (10 - 2, 5 - 2) = (8, 3) and widens the 20 or
            // 21 pixel span by 4.
            Rectangle rect = box.GetWorkImage(2, out work, out mask);

            // The bounding box of the filled triangle (its far edge pixels depend on rasterising),
            // grown by the margin.
            Assert.Equal(new Point(8, 3), rect.Location);
            Assert.InRange(rect.Width, 23, 24);
            Assert.InRange(rect.Height, 23, 24);
            Assert.Equal(0, mask[4, 4]);      // (12, 7): inside, near the right angle
            Assert.Equal(255, mask[20, 20]);  // (28, 23): beyond the hypotenuse
            Assert.Equal(255, mask[0, 0]);    // margin
        }

        [Fact]
        public void PolygonOfThreeClickedVerticesIsFixedByEnter()
        {
            var box = Box(40, 30);
            box.SelectType = iEnum.SelectType.Polygon;
            // Each press and release is a click that places one vertex.
            foreach (Point p in new[] { new Point(5, 5), new Point(30, 5), new Point(5, 25) })
            {
                Mouse(box, "OnMouseDown", p.X, p.Y);
                Mouse(box, "OnMouseUp", p.X, p.Y);
            }
            // The key goes through the box's key preview, as a key press on the form does.
            var args = new object[] { Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero) };
            typeof(iPictureBox).GetMethod("ProcessKeyPreview", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, args);
            Assert.True(box.IsFixed());
        }

        [Fact]
        public void FuzzyThresholdChangedAfterZoomRefloodsFromTheClickedImagePixel()
        {
            var box = Box(40, 30);
            var bmp = new Bitmap(40, 30);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Blue);
                // The left 10 columns are red and the rest are blue.
                g.FillRectangle(Brushes.Red, 0, 0, 10, 30);
            }
            box.Image = bmp;
            box.SelectType = iEnum.SelectType.Fuzzy;
            // The click is on image pixel (5, 5), inside the red band.
            Point p = box.Image2ScreenPos(5, 5);
            Mouse(box, "OnMouseDown", p.X, p.Y);
            Mouse(box, "OnMouseUp", p.X, p.Y);
            box.ImageScale = 2;
            box.Refresh();
            // The threshold change comes after zooming to 2, so the flood must restart from image
            // pixel (5, 5) and not from the old screen point.
            box.SetFuzzyThresh(50);

            iImage mask = box.GetMaskImage();
            Assert.Equal(new float[] { 0, 255 }, new[] { mask[2, 2, 0], mask[30, 2, 0] });    // red selected, blue not
        }

        [Fact]
        public void ColorPointHighlightsByTheMeanOfTheColourPlanesOnly()
        {
            // Opaque grey 86 at x 0 and opaque grey 128 at x 1.
            var image = new iImage(2, 1, 4);
            for (int c = 0; c < 4; c++)
            {
                image[0, 0, c] = c < 3 ? 86 : 255;
                image[1, 0, c] = c < 3 ? 128 : 255;
            }
            var box = new iPictureBox { Size = new Size(2, 1) };
            box.SetExecImage(image);
            // If the alpha plane were averaged in, x 0 would give (3 times 86 + 255) / 4 = 128.25
            // and be highlighted too; only x 1 should be.
            box.SetColorPoint(128, 128);
            // The highlight is read from the private colour map's alpha at each pixel.
            var map = (Bitmap)typeof(iPictureBox).GetField("m_colorMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Assert.Equal(new[] { 0, 128 }, new int[] { map.GetPixel(0, 0).A, map.GetPixel(1, 0).A });
        }

        [Fact]
        public void SpectrumWindowSetWhileAChannelIsSelectedDrawsThatChannel()
        {
            // Red 255, green 0, blue 255: a red or blue band reaches row 60 of the 250-pixel box,
            // a green one stays a line on row 125.
            var image = new iImage(8, 4, 3);
            for (int y = 0; y < 4; y++)
                for (int x = 0; x < 8; x++)
                {
                    image[x, y, 0] = 255;
                    image[x, y, 2] = 255;
                }
            // A new window per index, with the selection set before the image so the first drawing
            // already uses it.
            Color Band(int index)
            {
                var window = new iSpectrumWindow();
                window.SetSelectIndex(index);
                window.SetSpectrumImage(image);
                var box = (PictureBox)typeof(iSpectrumWindow).GetField("pbSpectrum", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // Samples row 60 in the middle column, where only a red or blue band reaches.
                return ((Bitmap)box.Image).GetPixel(box.Width / 2, 60);
            }
            // Indexes 1, 2 and 3 draw red, green and blue; the green line leaves row 60 gray.
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Gray.ToArgb(), Color.Blue.ToArgb() },
                new[] { Band(1).ToArgb(), Band(2).ToArgb(), Band(3).ToArgb() });
        }

        [Fact]
        public void SpectrumWindowPressedBeforeItsImageSelectsNothing()
        {
            var window = new iSpectrumWindow();
            var box = (PictureBox)typeof(iSpectrumWindow).GetField("pbSpectrum", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
            // The press and move come before any image is set and must not start a selection.
            Mouse(box, "OnMouseDown", 50, 50);
            Mouse(box, "OnMouseMove", 80, 50);
            window.SetSpectrumImage(new iImage(8, 4, 3));
            // The title stays plain, showing that no range was picked from the early drag.
            Assert.Equal("Spectrum", window.Text);
        }

        [Fact]
        public void SpectrumWindowDragReleasesTheBandBitmapEachMoveReplacesAndDisposeTheLast()
        {
            var window = new iSpectrumWindow();
            window.SetSpectrumImage(new iImage(8, 4, 3));
            var box = (PictureBox)typeof(iSpectrumWindow).GetField("pbSpectrum", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
            Mouse(box, "OnMouseDown", 50, 50);
            // The bitmap shown after the press; the next move replaces it.
            var before = box.Image;
            Mouse(box, "OnMouseMove", 80, 50);
            // A disposed GDI+ Bitmap throws ArgumentException on Width, which shows the replaced
            // bitmap was released.
            Assert.Throws<ArgumentException>(() => before.Width);
            var last = box.Image;
            Assert.Equal(box.Width, last.Width);
            window.Dispose();
            // Disposing the window also releases the bitmap that is still shown.
            Assert.Throws<ArgumentException>(() => last.Width);
        }

        [Fact]
        public void HistgramWindowBarsFollowTheCounts()
        {
            // 48 pixels at level 0 and 16 at level 255, in every channel.
            var image = new iImage(8, 8, 3);
            for (int c = 0; c < 3; c++)
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                        image[x, y, c] = y < 6 ? 0 : 255;
            // Client width of 256 gives one column per level from 0 to 255.
            var window = new iHistgramWindow(null) { ClientSize = new Size(256, 100) };
            window.SetSelectIndex(1);
            window.SetHistgramImage(image);

            var bmp = (Bitmap)((PictureBox)window.Controls[0]).Image;
            // Counts non-gray pixels upward from the bottom row until the first gray background
            // pixel, which gives the bar height in that column.
            int Height(int column)
            {
                int h = 0;
                for (int y = bmp.Height - 1; y >= 0 && bmp.GetPixel(column, y).ToArgb() != Color.Gray.ToArgb(); y--) h++;
                return h;
            }
            // Level 0 has the largest count, 48, so its bar fills the whole height.
            Assert.Equal(bmp.Height, Height(0));
            // Level 255 has 16, one third of 48, so its bar is about a third of the height,
            // allowing one pixel for rounding.
            Assert.InRange(Height(bmp.Width - 1), bmp.Height / 3 - 1, bmp.Height / 3 + 1);
            // The middle level has no pixels, so it draws no bar.
            Assert.Equal(0, Height(bmp.Width / 2));
        }
    }
}
