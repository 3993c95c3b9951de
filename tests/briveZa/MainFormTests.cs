/*
 * Tests the main picture window. One test pastes a bitmap from the clipboard into the window's
 * picture box and copies the shown picture back out as PNG. Two tests cut a triangle and an
 * ellipse out of the capture overlay's bitmap, and check that a long square or circle drag is
 * capped. A last test pastes an edited work region back over a polygon selection. Each test builds
 * its own iPictMainForm, and every pixel comparison goes through AssertSamePixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using briveZa;
using iUtility;
using mibeVio;
using Xunit;

namespace Tests.briveZaTests
{
    // The clipboard stand-in reads BRIVEZA_CLIPBOARD_DIR, a process-wide setting, so the classes
    // that set it must not run side by side.
    [Collection("Clipboard")]
    public class MainFormTests
    {
        /// <summary>
        /// The form must hold exactly one iPictureBox among its direct controls, or Single throws.
        /// </summary>
        static iPictureBox Box(iPictMainForm main)
        {
            return main.Controls.OfType<iPictureBox>().Single();
        }

        static Bitmap Pattern(int w, int h)
        {
            // Each pixel's colour is set by its position, with red x * 6 and green y * 8. Pixels
            // on the diagonal (x == y) are fully transparent. FromArgb rejects values above 255,
            // so widths stay under 43 and heights under 32; the 40x30 picture used below tops out
            // at red 234 and green 232.
            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    bmp.SetPixel(x, y, Color.FromArgb(x == y ? 0 : 255, x * 6, y * 8, 100));
            return bmp;
        }

        // A transparent pixel's colour need not survive, only its alpha.
        static void AssertSamePixels(Bitmap expected, Bitmap actual)
        {
            Assert.Equal(expected.Size, actual.Size);
            for (int y = 0; y < expected.Height; y++)
                for (int x = 0; x < expected.Width; x++)
                {
                    Color e = expected.GetPixel(x, y), a = actual.GetPixel(x, y);
                    // Fully transparent pixels are compared as 0. For example, Pattern's pixel (3,
                    // 3) has alpha 0 and red 18, and any colour coming back at alpha 0 still
                    // matches.
                    Assert.Equal(e.A == 0 ? 0 : e.ToArgb(), a.A == 0 ? 0 : a.ToArgb());
                }
        }

        [Fact]
        public void PastedImageIsShownAndCopiedBack()
        {
            // A fresh folder per run means no clipboard file left by another test can be read
            // back.
            string dir = Path.Combine(Path.GetTempPath(), "briveza-clip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("BRIVEZA_CLIPBOARD_DIR", dir);
            try
            {
                using (iPictMainForm main = new iPictMainForm())
                {
                    Bitmap bmp = Pattern(16, 12);
                    main.ClipboardCopy(bmp);
                    main.ClipboardPaste();
                    // The paste must show exactly the copied picture in the box.
                    AssertSamePixels(bmp, (Bitmap)Box(main).Image);

                    // Overwriting the clipboard with a blank 2x2 bitmap shows that the
                    // parameterless copy takes the box's picture, not the last bitmap copied.
                    main.ClipboardCopy(new Bitmap(2, 2));
                    main.ClipboardCopy();
                    AssertSamePixels(bmp, new Bitmap((MemoryStream)iClipboard.GetDataObject().GetData("PNG")));
                }
            }
            finally
            {
                // The recursive delete runs even when an assertion fails, removing the files the
                // clipboard calls wrote.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CaptureTakesPolygonAndCircleCutToTheirShape()
        {
            using (iPictMainForm main = new iPictMainForm())
            {
                main.Show();
                ((ToolStripMenuItem)main.tsmExec.OwnerItem).DropDownItems[2].PerformClick();
                iPictSelectForm sel = main.OwnedForms.OfType<iPictSelectForm>().Single();
                Assert.True(sel.Visible);
                // Filling the overlay with one opaque green means every opaque captured pixel must
                // be that green.
                using (Graphics g = Graphics.FromImage(sel.PicBitmap))
                    g.Clear(Color.FromArgb(255, 10, 200, 30));

                // A triangle as the overlay hands it over: max is one past the furthest point.
                main.ClipCopy(new Point(100, 50), new Point(131, 81),
                    new List<Point> { new Point(100, 50), new Point(130, 50), new Point(100, 80) });
                Bitmap tri = (Bitmap)Box(main).Image;
                // The triangle spans 100..130 and 50..80, and max is exclusive, so the cut is
                // 31x31.
                Assert.Equal(new Size(31, 31), tri.Size);
                Assert.Equal(Color.FromArgb(255, 10, 200, 30).ToArgb(), tri.GetPixel(5, 5).ToArgb());
                // (5, 5) sits beside the right angle and is copied from the overlay. (28, 28) lies
                // past the hypotenuse, since 28 + 28 > 30, and comes out transparent.
                Assert.Equal(0, tri.GetPixel(28, 28).A);
                // Capturing hides the overlay.
                Assert.False(sel.Visible);

                sel.SelectType = iEnum.SelectType.Circle;
                sel.StartPoint = new Point(200, 100);
                sel.EndPoint = new Point(240, 120);
                // With no arguments, the shape comes from the overlay's SelectType, StartPoint and
                // EndPoint.
                main.ClipCopy();
                Bitmap circle = (Bitmap)Box(main).Image;
                // The ellipse's box (200, 100)..(240, 120) gives a 40x20 cut. Its centre (20, 10)
                // is opaque. The corner (1, 1) lies outside the ellipse, since 361/400 + 81/100 >
                // 1, so it is transparent.
                Assert.Equal(new Size(40, 20), circle.Size);
                Assert.Equal(255, circle.GetPixel(20, 10).A);
                Assert.Equal(0, circle.GetPixel(1, 1).A);
            }
        }

        [Fact]
        public void CaptureCapsALongSquareOrCircleDragOnTheCursorsSide()
        {
            using (iPictMainForm main = new iPictMainForm())
            {
                main.Show();
                ((ToolStripMenuItem)main.tsmExec.OwnerItem).DropDownItems[2].PerformClick();
                iPictSelectForm sel = main.OwnedForms.OfType<iPictSelectForm>().Single();
                foreach (iEnum.SelectType type in new[] { iEnum.SelectType.Squere, iEnum.SelectType.Circle })
                {
                    sel.SelectType = type;
                    foreach (var m in new[] { "Down 100 100", "Move 900 150", "Up 900 150" })
                    {
                        string[] a = m.Split(' ');
                        // The private handlers pictureBox1_MouseDown, MouseMove and MouseUp are
                        // called with a null sender and a left-button event at the listed point.
                        typeof(iPictSelectForm).GetMethod("pictureBox1_Mouse" + a[0], BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(sel, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, int.Parse(a[1]), int.Parse(a[2]), 0) });
                    }
                    // The drag runs 800 px across and 50 down. The end keeps the cursor's y of
                    // 150, x stops at 740 instead of 900, and both types give the same point.
                    Assert.Equal(new Point(740, 150), sel.EndPoint);
                }
            }
        }

        [Fact]
        public void WorkImageIsPastedBackWhereItWasCut()
        {
            using (iPictMainForm main = new iPictMainForm())
            {
                iPictureBox box = Box(main);
                box.Image = Pattern(40, 30);
                // The untouched copy is the reference for every pixel outside the pasted
                // rectangle.
                Bitmap src = (Bitmap)box.Image.Clone();
                main.Selected_Polygon();
                // The polygon is the rectangle 10..30 by 5..20 inside the 40x30 picture.
                box.SetPolygonData(new List<Point> { new Point(10, 5), new Point(30, 5), new Point(30, 20), new Point(10, 20) });

                // ShowNextForm's cut; the dialog's output is the work image with its colours inverted.
                iImage work, mask;
                Rectangle rect = box.GetWorkImage(0, out work, out mask);
                // The cut must be a proper part of the picture, not all of it.
                Assert.True(rect.Width > 0 && rect.Width < 40 && rect.Height > 0 && rect.Height < 30);
                iImage output = new iImage(work.Width, work.Height, 4);
                for (int y = 0; y < work.Height; y++)
                    for (int x = 0; x < work.Width; x++)
                    {
                        for (int c = 0; c < 3; c++) output[x, y, c] = 255 - work[x, y, c];
                        output[x, y, 3] = 255;
                    }
                // PasteWorkImage is private, so it is reached through reflection.
                typeof(iPictMainForm).GetMethod("PasteWorkImage", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(main, new object[] { rect, output });

                Bitmap expected = new Bitmap(src);
                for (int y = rect.Top; y < rect.Bottom; y++)
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        Color s = src.GetPixel(x, y);
                        // Inside the rectangle, even Pattern's transparent diagonal pixels such as
                        // (10, 10) must come back opaque and inverted.
                        expected.SetPixel(x, y, Color.FromArgb(255, 255 - s.R, 255 - s.G, 255 - s.B));
                    }
                AssertSamePixels(expected, (Bitmap)box.Image);
            }
        }
    }
}
