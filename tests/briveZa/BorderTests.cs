using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using briveZa;
using iUtility;
using Xunit;

namespace Tests.briveZaTests
{
    public class BorderTests
    {
        // The dialog as ShowNextForm opens it (work image cut through an all-selected mask), read
        // after its Load has traced the edges with the tool window's starting values.
        static Bitmap Output(Color back, Rectangle square, iEnum.PictBorderType type, int width = 30)
        {
            var bmp = new Bitmap(width, 26);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(back);
                g.FillRectangle(Brushes.LightGray, square);
            }
            var mask = new iImage(bmp.Width, bmp.Height);
            mask.Fill(0);
            var dlg = new iPictBorderForm(iImageBase.SelectImage(new iImage(bmp), mask), new iPictExecTypes { borderType = type });
            dlg.Show();
            try { return dlg.OutputImage.GetBitmap(); }
            finally { dlg.Close(); }
        }

        static bool Dark(Bitmap b, int x, int y) { return b.GetPixel(x, y).R < 128; }

        // The noise slider B (DataNo.Data2) filters as many spectrum channels as the picture has:
        // a one-channel picture gets a new output image and no error box.
        [Fact]
        public void NoiseBOfAOneChannelPictureMakesAnImage()
        {
            iImage src = new iImage(16, 16, 1);
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 16; x++)
                    src[x, y] = x >= 5 && x < 11 && y >= 5 && y < 11 ? 200 : 60;
            var dlg = new iPictBorderForm(src, new iPictExecTypes { borderType = iEnum.PictBorderType.QLT_GR });
            bool error = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Text == "Error") { error = true; f.Close(); break; } };
            timer.Start();
            dlg.Show();
            var box = (mibeVio.iPictureBox)typeof(iPictBorderForm).GetField("ipbOutputImage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
            Image before = box.Image;
            dlg.DataChange(iEnum.DataNo.Data2, 10);
            timer.Stop();
            dlg.Close();
            Assert.False(error);
            Assert.NotSame(before, box.Image);
        }

        // QLT pads the picture to powers of two: a width of 31 gets one new column, past the mirror.
        [Theory]
        [InlineData(iEnum.PictBorderType.SPD_GR, 30)]
        [InlineData(iEnum.PictBorderType.QLT_GR, 30)]
        [InlineData(iEnum.PictBorderType.QLT_GR, 31)]
        public void FlatImageGivesNoBorder(iEnum.PictBorderType type, int width)
        {
            Bitmap o = Output(Color.FromArgb(90, 120, 60), Rectangle.Empty, type, width);
            for (int y = 0; y < o.Height; y++)
                for (int x = 0; x < o.Width; x++)
                    Assert.Equal(Color.White.ToArgb(), o.GetPixel(x, y).ToArgb());
        }

        [Theory]
        [InlineData(iEnum.PictBorderType.SPD_GR)]
        [InlineData(iEnum.PictBorderType.QLT_GR)]
        public void SquareGivesItsEdgeOnEverySide(iEnum.PictBorderType type)
        {
            // The square covers x 9..20 and y 7..18; each side is looked for within two pixels.
            Bitmap o = Output(Color.FromArgb(60, 60, 60), new Rectangle(9, 7, 12, 12), type);
            bool top = false, bottom = false, left = false, right = false;
            for (int d = -2; d <= 2; d++)
            {
                top |= Dark(o, 15, 7 + d);
                bottom |= Dark(o, 15, 18 + d);
                left |= Dark(o, 9 + d, 13);
                right |= Dark(o, 20 + d, 13);
            }
            Assert.True(top && bottom && left && right, type + ": top " + top + ", bottom " + bottom + ", left " + left + ", right " + right);
            Assert.False(Dark(o, 15, 13) || Dark(o, 3, 3) || Dark(o, 26, 22));
        }
    }
}
