using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using iFilter;
using iUtility;
using Xunit;

namespace Tests.iUtilityTests
{
    [Collection("WinForms")]
    public class FilterTests
    {
        // A vertical step: 64 left of x = 16, 192 from there on.
        static iImage Step(int w, int h)
        {
            var img = new iImage(w, h, 3);
            for (int d = 0; d < 3; d++)
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++) img[x, y, d] = x < w / 2 ? 64 : 192;
            return img;
        }

        [Fact]
        public void SharpenFiltersRaiseStepContrastWithTheBoost()
        {
            // As the sharpen dialog drives them: Gauss and Average with the ten-slider layout
            // (Type1), Integral with the radius layout (Type2); slot 0 is the boost slider.
            var type1 = new[] { 0, 0, 0, 50, 50, 50, 50, 100, 100, 100 };
            var type2 = new[] { 0, 50, 50, 50, 100, 100, 100, 0, 0, 0 };
            var runs = new[] {
                Tuple.Create((iFilterBase)new iFilterGauss(iEnum.ImageType.Rgb, iEnum.InterfaceType.Type1), type1, 20, 40),
                Tuple.Create((iFilterBase)new iFilterAverage(iEnum.ImageType.Ycc, iEnum.InterfaceType.Type1), type1, 20, 40),
                Tuple.Create((iFilterBase)new iFilterIntegral(iEnum.ImageType.Rgb, iEnum.InterfaceType.Type2), type2, 4, 8) };
            foreach (var run in runs)
            {
                var f = run.Item1;
                f.Create(Step(32, 16), run.Item2, new[] { 1, 1, 1, 0 }, new[] { 0.12f, 0.08f, 0.04f, 0.04f }, 4f);
                float plain = Contrast(f.GetImage());
                float lowC = Contrast(f.DataChange(0, run.Item3));
                var high = f.DataChange(0, run.Item4);
                // Without boost the frequency layers add back to the step; the boost widens the
                // jump, more for the larger slider, and leaves flat ground far from it alone.
                Assert.InRange(plain, 127.5f, 128.5f);
                Assert.True(lowC > plain + 10 && Contrast(high) > lowC, f.GetType().Name);
                Assert.InRange(high[1, 8, 0], 63f, 65f);
                Assert.InRange(high[30, 8, 0], 191f, 193f);
                // A second Create on the same object gives the same picture.
                f.Create(Step(32, 16), run.Item2, new[] { 1, 1, 1, 0 }, new[] { 0.12f, 0.08f, 0.04f, 0.04f }, 4f);
                Assert.Equal(high[16, 8, 0], f.DataChange(0, run.Item4)[16, 8, 0]);
            }
        }

        static float Contrast(iImage o) { return o[16, 8, 0] - o[15, 8, 0]; }

        [Fact]
        public void CenterFilterBoostsASpeckButNotACleanStep()
        {
            var img = Step(20, 12);
            for (int d = 0; d < 3; d++) img[4, 6, d] = 120;
            var f = new iFilterCenter(iEnum.ImageType.Rgb, iEnum.InterfaceType.Type1);
            f.Create(img, new[] { 0, 0, 0, 50, 50, 50, 50, 100, 100, 100 }, new[] { 1, 2, 3, 0 }, new[] { 0.12f, 0.08f, 0.04f, 0.04f }, 4f);
            var o = f.DataChange(0, 20);
            // The median keeps the step, so its detail is zero; the speck is all detail.
            Assert.Equal(64f, o[9, 6, 0]);
            Assert.Equal(192f, o[10, 6, 0]);
            Assert.True(o[4, 6, 0] > 200);
        }

        // Images no wider or taller than the radius: the median and the box mean take the window
        // clipped to the image, row by row and then column by column, as on larger images.
        [Fact]
        public void BlursOfImagesNarrowerThanTheirRadiusUseTheClippedWindow()
        {
            Func<List<float>, float> median = w => { w.Sort(); return w[w.Count / 2]; };
            foreach (var size in new[] { new Size(5, 2), new Size(3, 7) })
            {
                var img = Ramp(size.Width, size.Height);
                var m = iFilterCenter.CreateCenterBlurData(new iMirrorImage(img, iEnum.Direction.All, 3, 3), 3);
                AssertSame(Clipped(img, 3, median), m, size + " median");
            }
            var sq = Ramp(4, 4);
            var a = iFilterAverage.CreateAvarageBlurData(new iMirrorImage(sq, iEnum.Direction.All, 2, 2), 2);
            AssertSame(Clipped(sq, 2, w => w.Average()), a, "4x4 mean");
        }

        // Distinct levels everywhere: 10x^2 + 7y.
        static iImage Ramp(int w, int h)
        {
            var img = new iImage(w, h, 1);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++) img[x, y] = 10 * x * x + 7 * y;
            return img;
        }

        // Applies f to the window of radius r clipped to the image, along x and then along y.
        static iImage Clipped(iImage src, int r, Func<List<float>, float> f)
        {
            for (int pass = 0; pass < 2; pass++)
            {
                var dst = new iImage(src.Width, src.Height, 1);
                for (int y = 0; y < src.Height; y++)
                    for (int x = 0; x < src.Width; x++)
                    {
                        var w = new List<float>();
                        for (int k = -r; k <= r; k++)
                        {
                            int xx = pass == 0 ? x + k : x, yy = pass == 0 ? y : y + k;
                            if (xx >= 0 && xx < src.Width && yy >= 0 && yy < src.Height) w.Add(src[xx, yy]);
                        }
                        dst[x, y] = f(w);
                    }
                src = dst;
            }
            return src;
        }

        static void AssertSame(iImage expected, iImage actual, string what)
        {
            for (int y = 0; y < expected.Height; y++)
                for (int x = 0; x < expected.Width; x++)
                    Assert.True(Math.Abs(expected[x, y] - actual[x, y]) < 1e-3, what + " at " + x + "," + y + ": " + expected[x, y] + " != " + actual[x, y]);
        }

        [Fact]
        public void BlurSpreadsAnImpulseByItsKernelAndKeepsFlatGround()
        {
            // alpha 40 at scale 1 gives beta 11: the 3x3 kernel (1, 11, 1)^2 / 169.
            var imp = new iImage(9, 9);
            imp[4, 4] = 169;
            var b = iBlur.BlurFilter2D(imp, 40, 1.0, 0);
            Assert.Equal(121f, b[4, 4], 3);
            Assert.Equal(11f, b[5, 4], 3);
            Assert.Equal(1f, b[3, 3], 3);
            var flat = new iImage(9, 9, 3);
            flat.Fill(80);
            Assert.Equal(80f, iBlur.BlurFilter3D(flat, 10, 1.25)[4, 4, 2], 3);
        }

        [Fact]
        public void FocusBlurKernelIsARingAroundTheCentre()
        {
            var fb = new FocusBlur { radius = 6, edgeFeather = 30, correctionStrength = 0 };
            var k = iImageUtils.buildKernelImage(fb);
            int c = k.Width / 2;
            double sx = 0, sy = 0, n = 0;
            for (int y = 0; y < k.Height; y++)
                for (int x = 0; x < k.Width; x++)
                    if (k[x, y, 0] > 0)
                    {
                        double r = Math.Sqrt((x - c) * (x - c) + (y - c) * (y - c));
                        Assert.InRange(r, 5.0, 7.1);
                        sx += x; sy += y; n++;
                    }
            Assert.InRange(sx / n, c - 0.5, c + 0.5);
            Assert.InRange(sy / n, c - 0.5, c + 0.5);
        }

        [Fact]
        public void CannyMarksOneLineAlongAStepEdge()
        {
            var img = new iImage(16, 16, 1);
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 16; x++) img[x, y, 0] = x < 8 ? 0 : 200;
            var e = new iCunny(img).Create();
            for (int y = 2; y < 14; y++)
                for (int x = 1; x < 15; x++)
                    Assert.Equal(x == 7 ? 255f : 0f, e[x, y]);
            // The overload that hands back its buffers gives the same edge map.
            new iCunny(img).Create(out _, out _, out _, out _, out byte[] edge);
            for (int i = 0; i < edge.Length; i++) Assert.Equal(e[i % 16, i / 16], edge[i]);
        }

        [Fact]
        public void NLMeansManagerDenoisesOncePerAlphaOnThreads()
        {
            var rnd = new Random(5);
            var img = new iImage(24, 24, 3);
            for (int d = 0; d < 3; d++)
                for (int y = 0; y < 24; y++)
                    for (int x = 0; x < 24; x++) img[x, y, d] = 128 + rnd.Next(-20, 21);
            // Both fast patch-distance tables equal the direct sums wherever the filter reads them,
            // also with a sampling wider than the radius.
            var nl = new iNLMeans(img);
            foreach (var rs in new[] { new[] { 2, 1 }, new[] { 1, 2 } })
            {
                float[][] slow = nl.CreateSumData(img, rs[0], rs[1]);
                new iNLMeans(new iImage(22, 22, 3)).CreateSumData2m(rs[0], rs[1]);
                foreach (float[][] fast in new[] { nl.CreateSumData2m(img, rs[0], rs[1]), nl.CreateSumData2m(rs[0], rs[1]) })
                for (int y = 3; y < 21; y++)
                    for (int x = 3; x < 21; x++)
                        for (int j = 0; j < slow[0].Length; j++)
                            Assert.True(Math.Abs(slow[y * 24 + x][j] - fast[y * 24 + x][j]) <= 1e-3 * (1 + slow[y * 24 + x][j]), x + "," + y);
            }
            var m = new iNLMeansManager(img, 2, 1, new double[] { 4, 8 });
            double v0 = Variance(img, out double m0), v1 = Variance(m[0], out double m1), v2 = Variance(m[1], out double m2);
            // Stronger alpha smooths more; the mean grey stays (plus the code's 0.5 rounding).
            Assert.True(v1 < v0 / 3 && v2 < v1, v0 + " " + v1 + " " + v2);
            Assert.InRange(m2 - m0, -1.5, 1.5);
            // An opaque 32bpp bitmap comes back opaque.
            var opaque = new Bitmap(12, 12);
            using (var g = Graphics.FromImage(opaque)) g.Clear(Color.Gray);
            Assert.Equal(255, new iNLMeansManager(opaque, 2, 1, new double[] { 4 }).GetNLBitmap(0).GetPixel(6, 6).A);
        }

        static double Variance(iImage im, out double mean)
        {
            double s = 0, s2 = 0;
            int n = 0;
            for (int y = 3; y < im.Height - 3; y++)
                for (int x = 3; x < im.Width - 3; x++) { s += im[x, y, 0]; s2 += im[x, y, 0] * im[x, y, 0]; n++; }
            mean = s / n;
            return s2 / n - mean * mean;
        }
    }
}
