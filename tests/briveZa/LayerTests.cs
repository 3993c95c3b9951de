/*
 * Checks that each colour space in the library converts back to RGB within one level per channel,
 * both through the iImageB subclasses and through iCLBox.ToRgb, and then drives iCLBox and the
 * change-layer dialog with synthetic mouse events. Colours supplies the 16×16 test picture for
 * every test. Mouse calls a control's protected mouse handlers by reflection, and Drag turns
 * channel numbers into tile centres for those calls. The dialog test needs the message loop to run
 * once before its tool window and box exist.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using briveZa;
using iUtility;
using mibeVio;
using torvaLio.Utility.Drawing;
using Xunit;

namespace Tests.briveZaTests
{
    public class LayerTests
    {
        /// <summary>
        /// Red is x*17 and green is y*17, so both run from 0 to 255 over the 16 steps. Blue is (x*7
        /// + y*11) % 256, which wraps near the far corner: at (15,15) it is 270 % 256 = 14.
        /// </summary>
        static Bitmap Colours()
        {
            var bmp = new Bitmap(16, 16);
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 16; x++)
                    bmp.SetPixel(x, y, Color.FromArgb(x * 17, y * 17, (x * 7 + y * 11) % 256));
            return bmp;
        }

        [Theory]
        [InlineData(iImageB.ImageType.Ycc)]
        [InlineData(iImageB.ImageType.Hsl)]
        [InlineData(iImageB.ImageType.Xyz)]
        [InlineData(iImageB.ImageType.Lab)]
        [InlineData(iImageB.ImageType.Cmyk)]
        public void EachColourSpaceGivesTheRgbPixelsBack(iImageB.ImageType type)
        {
            Bitmap src = Colours();
            var rgb = new iImageRgb(src);
            // Casting the Lab branch to iImageB gives the whole ?: chain a common type, so each
            // branch can be a different subclass.
            iImageB space = type == iImageB.ImageType.Ycc ? new iImageYcc(rgb)
                : type == iImageB.ImageType.Hsl ? new iImageHsl(rgb)
                : type == iImageB.ImageType.Xyz ? new iImageXyz(rgb)
                : type == iImageB.ImageType.Lab ? (iImageB)new iImageLab(rgb)
                : new iImageCmyk(rgb);
            Assert.Equal(type, space.Type);
            Bitmap back = space.GetBitmap();
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 16; x++)
                {
                    Color a = src.GetPixel(x, y), b = back.GetPixel(x, y);
                    // Only R, G and B are compared, allowing one level of drift from rounding in
                    // the forward and back conversions.
                    Assert.True(Math.Abs(a.R - b.R) <= 1 && Math.Abs(a.G - b.G) <= 1 && Math.Abs(a.B - b.B) <= 1,
                        type + " at " + x + "," + y + ": " + a + " came back as " + b);
                }
        }

        [Fact]
        public void ClBoxToRgbTurnsEachColourSpaceBackToRgb()
        {
            var rgb = new iImage(Colours());
            foreach (Func<iImage, iImage> to in new Func<iImage, iImage>[] {
                iImageUtils.Rgb2Ycc, iImageUtils.Rgb2Hsl, iImageUtils.Rgb2Xyz, iImageUtils.Rgb2Lab, iImageUtils.Rgb2Cmyk })
            {
                // A new box is used for each converter, and its result must come back typed as
                // RGB.
                iImage back = new iCLBox().ToRgb(to(rgb));
                Assert.Equal(iEnum.ImageType.Rgb, back.ImageType);
                for (int y = 0; y < 16; y++)
                    for (int x = 0; x < 16; x++)
                        for (int c = 0; c < 3; c++)
                            Assert.InRange(back[x, y, c] - rgb[x, y, c], -1, 1);
            }
        }

        /// <summary>
        /// Reflection is needed because these handlers are protected. Invoking Control's virtual
        /// method still dispatches to the iCLBox override.
        /// </summary>
        static void Mouse(Control c, string name, Point p)
        {
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
        }

        // Drags the tool's target tile of channel `from` onto the source tile of channel `to`.
        static void Drag(iCLBox box, int from, int to)
        {
            // The box lays its tiles out in two columns, 10 px apart, from its width at construction.
            int w = (217 - 30) / 2, h = w / 6 * 4;
            // With w = 187 / 2 = 93 and h = 93 / 6 * 4 = 60, channel 0's target centre is (159,
            // 40) and channel 2's source centre is (56, 180).
            Point target = new Point(10 + w + 10 + w / 2, 10 + from * (h + 10) + h / 2);
            Point source = new Point(10 + w / 2, 10 + to * (h + 10) + h / 2);
            Mouse(box, "OnMouseDown", target);
            Mouse(box, "OnMouseMove", source);
            Mouse(box, "OnMouseUp", source);
        }

        [Fact]
        public void ClBoxDragReleasesTheGhostEachMoveReplacesAndTheLastOnRelease()
        {
            var box = new iCLBox();
            box.SetSourceImage(new iImage(Colours()), iImageB.ImageType.Rgb);
            box.SetTargetImage(new iImage(Colours()), iImageB.ImageType.Rgb);
            FieldInfo ghost = typeof(iCLBox).GetField("FDragImage", BindingFlags.NonPublic | BindingFlags.Instance);
            // On the first target tile and within it, so the drop hits no source tile.
            Mouse(box, "OnMouseDown", new Point(150, 30));
            Mouse(box, "OnMouseMove", new Point(151, 30));
            var first = (Bitmap)ghost.GetValue(box);
            Mouse(box, "OnMouseMove", new Point(152, 30));
            var second = (Bitmap)ghost.GetValue(box);
            Mouse(box, "OnMouseUp", new Point(152, 30));
            // A disposed Bitmap throws ArgumentException when Width is read, so both ghosts must
            // have been disposed: the first by the second move, the second by the release.
            Assert.Throws<ArgumentException>(() => first.Width);
            Assert.Throws<ArgumentException>(() => second.Width);
        }

        [Fact]
        public void ClBoxShrunkToNoHeightDrawsItsTilesAgainWhenItGrows()
        {
            var box = new iCLBox();
            box.SetSourceImage(new iImage(Colours()), iImageB.ImageType.Rgb);
            box.SetTargetImage(new iImage(Colours()), iImageB.ImageType.Rgb);
            // As the tool window, to which the box is anchored on all sides, is made short.
            box.Height = 0;
            // Point (50, 30) lies inside the first source tile (x 10..102, y 10..69), so it
            // differs from the background only if the tiles are drawn again.
            box.Height = 171;
            var shot = new Bitmap(217, 171);
            box.DrawToBitmap(shot, new Rectangle(0, 0, 217, 171));
            Assert.NotEqual(box.BackColor.ToArgb(), shot.GetPixel(50, 30).ToArgb());    // the red tile
        }

        [Fact]
        public void DraggingRedOntoBlueAndBlueOntoRedSwapsThemAndKeepsTheUnselectedPixelTransparent()
        {
            Bitmap src = Colours();
            var work = new iImage(src);
            var mask = new iImage(16, 16);
            mask.Fill(0);
            // Only pixel (0,0) is set, and it is the pixel expected to come out with alpha 0.
            mask[0, 0] = 255;
            var dlg = new iPictExecChangeLayerForm(work, mask, new iPictExecTypes());
            dlg.Show();
            // The dialog shows its tool window from the message loop.
            Application.DoEvents();
            try
            {
                // Single throws unless the dialog owns exactly one form, which is the case only
                // once DoEvents has let the tool window open.
                Form tool = dlg.OwnedForms.Single();
                iCLBox box = tool.Controls.OfType<iCLBox>().Single();
                // The target column starts as YCC: it is turned to RGB like the source column.
                ((ComboBox)tool.Controls["cbTargetImage"]).SelectedIndex = 0;
                // Target red goes onto source blue, then target blue goes onto source red. Green
                // is untouched, so the output is the input with R and B exchanged.
                Drag(box, 0, 2);
                Drag(box, 2, 0);

                Bitmap output = dlg.OutputImage.GetBitmap();
                for (int y = 0; y < 16; y++)
                    for (int x = 0; x < 16; x++)
                    {
                        Color a = src.GetPixel(x, y), b = output.GetPixel(x, y);
                        if (x + y == 0) Assert.Equal(0, b.A);
                        else Assert.Equal(new[] { a.B, a.G, a.R }, new[] { b.R, b.G, b.B });
                    }
            }
            finally
            {
                // Closing in finally means a failed assertion does not leave the dialog open for
                // later tests.
                dlg.Close();
            }
        }
    }
}
