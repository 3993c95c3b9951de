using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using iUtility;
using mibeVio;
using Xunit;

namespace Tests.briveZaTests
{
    // The Color dialogs hand all their work to iAreaCurveBox; these drive it as the dialog does
    // (type, then image) and drag its handles with the mouse. The box is as wide and high as the
    // image, so at the Normal zoom a screen point is an image point.
    public class ColorTests
    {
        class Box : iAreaCurveBox
        {
            public Box(iEnum.ColorExecType type, Bitmap bmp)
            {
                Size = bmp.Size;
                ColorExecType = type;
                SetImage(new iImage(bmp), iEnum.ImageType.Rgb);
            }

            public void Drag(int x0, int y0, int x1, int y1)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x0, y0, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x1, y1, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            }

            public int Grey(int x)
            {
                return GetImage().GetBitmap().GetPixel(x, 0).R;
            }
        }

        static Bitmap Ramp(int width, int height, Func<int, int> grey)
        {
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    bmp.SetPixel(x, y, Color.FromArgb(grey(x), grey(x), grey(x)));
            return bmp;
        }

        [Fact]
        public void GammaOfTwoMapsGrey64ToItsSquareRoot()
        {
            // The handle starts mid-image on row 128 (gamma 1) and slides along the diagonal: at
            // column 166 of 256 it stands on row 89, which the box reads as a gamma of 1.993.
            Box box = new Box(iEnum.ColorExecType.AllGamma, Ramp(256, 4, x => 64));
            box.Drag(128, 2, 166, 2);
            Assert.InRange(box.Grey(0), 127, 128);    // 255 * (64/255)^(1/2) = 127.75
        }

        [Fact]
        public void DragReleasesThePreviewItReplacesAndDisposeReleasesTheLast()
        {
            Box box = new Box(iEnum.ColorExecType.AllGamma, Ramp(256, 4, x => 64));
            Bitmap before = box.Image;
            box.Drag(128, 2, 166, 2);
            Bitmap after = box.Image;
            Assert.Throws<ArgumentException>(() => before.Width);
            Assert.Equal(256, after.Width);
            box.Dispose();
            Assert.Throws<ArgumentException>(() => after.Width);
        }

        [Fact]
        public void BinaryLevelSplitsAtItsThreshold()
        {
            // Handle 2 starts at column 32 on row 128 (threshold 127); at column 50 of 64 it
            // stands on row 55, so greys up to 255 - 55 = 200 turn black and the rest white.
            Box box = new Box(iEnum.ColorExecType.AllBinaryLevel, Ramp(64, 4, x => 150 + x));
            box.Drag(32, 2, 50, 2);
            Assert.Equal(new[] { 0, 0, 255, 255 }, new[] { box.Grey(0), box.Grey(50), box.Grey(51), box.Grey(63) });
        }

        [Fact]
        public void AreaBinaryModesThresholdTheColourPlanesNotAlpha()
        {
            // As from the dialog, the image has an alpha plane (255). Dragging the first curve's
            // left end onto itself (row 128) keeps the threshold: greys up to 127 turn black.
            Func<iEnum.ColorExecType, Box> box = t => new Box(t, new Bitmap(Ramp(64, 257, x => 100 + x)));
            Box gamma = box(iEnum.ColorExecType.AreaBinaryGamma), level = box(iEnum.ColorExecType.AreaBinaryLevel);
            gamma.Drag(0, 128, 0, 128);
            level.Drag(0, 128, 0, 128);
            Assert.Equal(new[] { 0, 255, 0, 255 }, new[] { gamma.Grey(27), gamma.Grey(28), level.Grey(27), level.Grey(28) });
        }

        [Fact]
        public void SpectrumOfOpaqueBlackIsFlat()
        {
            // Fed as the Spectrum dialog feeds its picture box: an RGBA image, alpha 255.
            iPictureBox box = new iPictureBox();
            box.SetExecType(iEnum.PictColorType.Spectrum);
            box.SetExecImage(new iImage(new Bitmap(Ramp(8, 4, x => 0))));
            object window = typeof(iPictureBox).GetField("m_SpectrumWindow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            float[][][] band = (float[][][])window.GetType().GetField("m_SpData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
            Assert.Equal(new float[] { 0, 0 }, new[] { band[0][0][3], band[1][0][3] });
        }

        [Fact]
        public void SpectrumOfACmykImageShowsItsKeyPlate()
        {
            // As the Spectrum dialog feeds a CMYK image and picks the KeyPlate picture (index 4).
            iImage cmyk = iImageUtils.Rgb2Cmyk(new iImage(new Bitmap(Ramp(8, 4, x => 0))));
            iPictureBox box = new iPictureBox();
            box.SetExecType(iEnum.PictColorType.Spectrum);
            box.SetExecImage(cmyk);
            box.SelectIndex(4);
            object window = typeof(iPictureBox).GetField("m_SpectrumWindow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            float[][][] band = (float[][][])window.GetType().GetField("m_SpData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
            Assert.Equal(new[] { -cmyk[3, 0, 3], cmyk[3, 0, 3] }, new[] { band[0][4][3], band[1][4][3] });
        }

        [Fact]
        public void ToneCurveMapsGreysThroughTheSplineOfItsPoints()
        {
            // A press on the diagonal at input 64 adds a point and the drag takes it to row 128
            // (output 127). Between the points the box takes the mean of the natural cubic spline
            // and the Lagrange polynomial through (0,255), (64,128), (255,0) in rows.
            Box box = new Box(iEnum.ColorExecType.AllTone, Ramp(64, 4, x => 4 * x));
            box.Drag(16, 3, 16, 2);
            double z1 = 6 * ((0 - 128) / 191.0 - (128 - 255) / 64.0) / (2 * (64 + 191));
            Func<double, double> spline = t => (64 - t) / 64 * 255 + t / 64 * 128
                + (Math.Pow(t / 64, 3) - t / 64) * z1 * 64 * 64 / 6;
            Func<double, double> lagrange = t => 255 * (t - 64) * (t - 255) / (64 * 255)
                + 128 * t * (t - 255) / (64 * -191.0);
            int row32 = ((int)spline(32) + (int)lagrange(32)) / 2;
            Assert.Equal(new[] { 0, 255 - row32, 127 }, new[] { box.Grey(0), box.Grey(8), box.Grey(16) });
        }
    }
}
