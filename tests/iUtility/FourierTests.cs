/*
 * Round-trips noise images and small signals through the Fourier classes and checks that the
 * forward transform followed by its inverse gives the input back within a few decimals. iFFT3 is
 * run with both option values, and iFourier2D and iFourier3D are filled from the same samples so
 * their results can be compared directly. iFFT is run on a background thread with a time limit, so
 * a transform that never ends fails the test instead of stalling the test run. iFourierBase's
 * direct sums and fast transforms are checked against each other and against their inverses.
 */
using System;
using System.Threading;
using iFilter;
using iFilter.iFFT2;
using iUtility;
using Xunit;

namespace Tests.iUtilityTests
{
    public class FourierTests
    {
        static iImage Noise(int w, int h, int depth)
        {
            // A fixed seed gives the same samples on every run, so a failure can be repeated.
            var rnd = new Random(1);
            var img = new iImage(w, h, depth);
            for (int d = 0; d < depth; d++)
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++) img[x, y, d] = rnd.Next(256);
            return img;
        }

        [Fact]
        public void FFT3ForwardThenInverseGivesTheImageBack()
        {
            var img = Noise(16, 8, 3);
            foreach (int opt in new[] { 0, 1 })
            {
                var f = new iFFT3(16, 8, opt);
                f.DataSet(img);
                // The sign picks the direction: 1 is the forward transform and -1 the inverse,
                // which must undo it to two decimal places.
                f.fft2(1);
                f.fft2(-1);
                var back = f.GetImage();
                for (int d = 0; d < 3; d++)
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 16; x++) Assert.Equal(img[x, y, d], back[x, y, d], 2);
            }
        }

        // A one-pixel-wide image: each row is a single sample, so the result is the unscaled DFT
        // of the column, (1, 2, 3, 4) -> (10, -2+2i, -2, -2-2i). A side that is not a power of two
        // is refused.
        [Fact]
        public void FFT2DOfAOnePixelWideImageEndsWithTheColumnSpectrum()
        {
            var img = new iImage(1, 4, 1);
            for (int y = 0; y < 4; y++) img[0, y] = y + 1;
            var f = new iFFT(img);
            Exception error = null;
            // IsBackground keeps a thread that never ends from holding the process open after Join
            // gives up.
            var t = new Thread(() => { try { f.FFT2D(1); } catch (Exception e) { error = e; } }) { IsBackground = true };
            t.Start();
            Assert.True(t.Join(5000), "FFT2D of a 1x4 image did not end");
            Assert.Null(error);
            float[] re = { 10, -2, -2, -2 }, im = { 0, 2, 0, -2 };
            // Real and Imaginary are indexed by column first and then by row, so [0][y] is the
            // only column's y-th term.
            for (int y = 0; y < 4; y++) { Assert.Equal(re[y], f.Real[0][y], 4); Assert.Equal(im[y], f.Imaginary[0][y], 4); }
            // A width of 3 is not a power of two, so the object is left with Width 0.
            Assert.Equal(0, new iFFT(new iImage(3, 4, 1)).Width);
        }

        [Fact]
        public void Fourier2DAnd3DForwardThenInverseGiveTheImageBack()
        {
            var img = Noise(16, 8, 1);
            double sum = 0;
            var f2 = new iFourier2D(16, 8);
            var f3 = new iFourier3D(16, 8);
            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 16; x++) { f2.m_Re[y][x] = f3.m_Re[y][x] = img[x, y, 0]; sum += img[x, y, 0]; }
            f2.FFT(); f3.FFT();
            // The zero-frequency term is the sum of the samples.
            Assert.Equal(sum, f2.m_Re[0][0], 6);
            Assert.Equal(sum, f3.m_Re[0][0], 6);
            f2.IFFT(); f3.IFFT();
            // The buffers hold 16 rows although the image fills only 8, so rows 8 to 15 must come
            // back as zero.
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 16; x++)
                {
                    double v = y < 8 ? img[x, y, 0] : 0;
                    Assert.Equal(v, f2.m_Re[y][x], 6);
                    Assert.Equal(v, f3.m_Re[y][x], 6);
                    Assert.Equal(0, f3.m_Im[y][x], 6);
                }
        }

        [Fact]
        public void FourierBaseSumAndFFTAgreeAndTheInversesUndoThem()
        {
            const int N = 8;
            var rnd = new Random(2);
            double[] s = new double[N], si = new double[N], Fr = new double[N], Fi = new double[N];
            double[] fr = new double[N], fi = new double[N];
            // s and fr start out equal because FastFourier overwrites fr and fi in place with the
            // spectrum, while fi starts at zero.
            for (int i = 0; i < N; i++) { s[i] = fr[i] = rnd.Next(100); si[i] = rnd.Next(100); }
            iFourierBase.Fourier(N, s, Fr, Fi);
            iFourierBase.FastFourier(N, fr, fi);
            for (int i = 0; i < N; i++) { Assert.Equal(Fr[i], fr[i], 9); Assert.Equal(Fi[i], fi[i], 9); }

            var back = new double[N];
            iFourierBase.IFourier(N, back, Fr, Fi);
            for (int i = 0; i < N; i++) Assert.Equal(s[i], back[i], 9);

            // Complex signal through the complex sum and its inverse.
            iFourierBase.Fourier(N, s, si, Fr, Fi);
            double[] br = new double[N], bi = new double[N];
            iFourierBase.IFourier(N, br, bi, Fr, Fi);
            for (int i = 0; i < N; i++) { Assert.Equal(s[i], br[i], 9); Assert.Equal(si[i], bi[i], 9); }

            // fr and fi still hold FastFourier's spectrum, so the in-place inverse must turn fr
            // back into s.
            iFourierBase.InvFastFourier(N, fr, fi);
            for (int i = 0; i < N; i++) Assert.Equal(s[i], fr[i], 9);
        }
    }
}
