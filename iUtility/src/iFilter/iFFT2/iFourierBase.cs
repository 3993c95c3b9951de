/*
 * Computes discrete Fourier transforms of one-dimensional signals and of two-dimensional jagged
 * arrays, both as a direct O(N²) sum and as a radix-2 in-place FFT. Every forward routine uses the
 * kernel e^{+i2πab/N}: cosine sums go to the real part and +sine sums go to the imaginary part.
 * Each inverse reuses its forward routine: it conjugates, divides by N, transforms and conjugates
 * again. The FFT paths reorder the separate real and imaginary arrays through InvartBit, then run
 * butterfly stages. The 2D versions apply the 1D transform to every row and then to every column.
 */
using System;

namespace iFilter.iFFT2
{
    public static class iFourierBase
    {
        /// <summary>
        /// フーリエ変換
        /// </summary>
        /// <param name="N">要素数</param>
        /// <param name="f"></param>
        /// <param name="Fr"></param>
        /// <param name="Fi"></param>
        public static void Fourier(int N, double[] f, double[] Fr, double[] Fi)
        {
            // Term b of output a uses the angle freqOmega·a·b. For N = 4 and f = {1, 0, 0, 0},
            // every Fr[a] is 1 and every Fi[a] is 0.
            double freqOmega = 2 * Math.PI / N;
            int a, b;
            
            for (a = 0; a <= N - 1; a++)
            {
                // Outputs are reset before accumulating, so callers need not clear them. f is
                // reread for every a, so Fr and Fi must be arrays distinct from f.
                Fr[a] = 0;
                Fi[a] = 0;
                for(b = 0; b <= N - 1; b++)
                {
                    Fr[a] += f[b] * Math.Cos(freqOmega * b * a);
                    Fi[a] += f[b] * Math.Sin(freqOmega * b * a);
                }
            }
        }

        /// <summary>
        /// フーリエ変換
        /// </summary>
        /// <param name="N">要素数</param>
        /// <param name="fr">実部0</param>
        /// <param name="fi">虚部0</param>
        /// <param name="Fr">実部</param>
        /// <param name="Fi">虚部</param>
        public static void Fourier(int N, double[] fr, double[] fi, double[] Fr, double[] Fi)
        {
            double freqOmega = 2 * Math.PI / N;
            int a, b;

            for (a = 0; a <= N - 1; a++)
            {
                Fr[a] = 0;
                Fi[a] = 0;
                for (b = 0; b <= N - 1; b++)
                {
                    Fr[a] += fr[b] * Math.Cos(freqOmega * b * a) - fi[b] * Math.Sin(freqOmega * b * a);
                    Fi[a] += fr[b] * Math.Sin(freqOmega * b * a) + fi[b] * Math.Cos(freqOmega * b * a);
                }
            }
        }

        /// <summary>
        /// 高速フーリエ変換
        /// </summary>
        /// <param name="N">要素数</param>
        /// <param name="fr">実部0</param>
        /// <param name="fi">虚部0</param>
        public static void FastFourier(int N, double[] fr, double[] fi)
        {
            // For N = 8 the loop runs K = 4, 2, 1 and leaves bit = 3, which is log2 N for a power
            // of two.
            int K = N;
            int bit = 0; 

            // ビット数を求める
            while (K >= 2)
            {
                K = K / 2;
                bit++;
            }

            // ビットを反転した位置ににあるデータで置き換える
            for (int n = 0; n < N; n++)
            {
                // Each pair is exchanged once, from its smaller index, because swapping at both
                // indices would undo it. With bit = 3, 1 (001) pairs with 4 (100) and 3 (011)
                // pairs with 6 (110), while 2 (010) and 5 (101) stay put.
                if (n < InvartBit(n, bit))
                {
                    iUtility.iData.Swap(ref fr[n], ref fr[InvartBit(n, bit)]);
                    iUtility.iData.Swap(ref fi[n], ref fi[InvartBit(n, bit)]);
                }
            }
            
            double pi = Math.PI;
            // k is the length of the sub-transforms being merged (2, 4, …, N) and l is the
            // position inside their first half. w = e^{+iπl/(k/2)} is the twiddle factor shared by
            // all N/k blocks.
            for (int k = 2; k <= N; k *= 2)
            {
                for (int l = 0; l < k / 2; l++)
                {
                    double wr = Math.Cos(pi * ((1.0 * l) / (k / 2)));
                    double wi = Math.Sin(pi * ((1.0 * l) / (k / 2)));

                    for (int n = 0; n < N / k; n++)
                    {
                        double re, ie, ro, io;
                        
                        // With t = w·(value at k·n + l + k/2), the first slot becomes even + t and
                        // the second becomes even − t. All four results are computed before either
                        // slot is written, because each needs the old values of both. For k = 2
                        // and w = 1 this is the sum and difference of neighbours.
                        re = fr[k * n + l] + (wr * fr[k * n + l + k / 2] - wi * fi[k * n + l + k / 2]);
                        ie = fi[k * n + l] + (wr * fi[k * n + l + k / 2] + wi * fr[k * n + l + k / 2]);

                        ro = fr[k * n + l] - (wr * fr[k * n + l + k / 2] - wi * fi[k * n + l + k / 2]);
                        io = fi[k * n + l] - (wr * fi[k * n + l + k / 2] + wi * fr[k * n + l + k / 2]);


                        fr[k * n + l] = re;
                        fi[k * n + l] = ie;

                        fr[k * n + l + k / 2] = ro;
                        fi[k * n + l + k / 2] = io;
                    }
                }
            }            
        }

        /// <summary>
        /// 逆フーリエ変換
        /// </summary>
        /// <param name="N">要素数</param>
        /// <param name="f"></param>
        /// <param name="Fr"></param>
        /// <param name="Fi"></param>
        public static void IFourier(int N, double[] f, double[] Fr, double[] Fi)
        {
            // Conjugates the spectrum and divides it by N in place, so the caller's Fr and Fi are
            // modified.
            for (int a = 0; a <= N - 1; a++)
            {
                Fr[a] = Fr[a] / N;
                Fi[a] = - Fi[a] / N;
            }
            // The forward sum of the conjugated spectrum Fr, Fi gives the signal in f; its real
            // part is unchanged by the final conjugation, so the imaginary output is dropped.
            Fourier(N, Fr, Fi, f, new double[N]);

            // This loop works on the spectrum, not on f. It flips Fi back, so on return Fr and Fi
            // hold the input spectrum divided by N.
            for (int a = 0; a <= N - 1; a++)
            {
                Fr[a] = Fr[a];
                Fi[a] = - Fi[a];
            }
        }

        /// <summary>
        /// 逆フーリエ変換
        /// </summary>
        /// <param name="N">要素数</param>
        /// <param name="fr">実部0</param>
        /// <param name="fi">虚部0</param>
        /// <param name="Fr">実部</param>
        /// <param name="Fi">虚部</param>
        public static void IFourier(int N, double[] fr, double[] fi, double[] Fr, double[] Fi)
        {
            // Same conjugation trick, writing the complex signal into fr and fi. Fr and Fi are
            // left scaled by 1/N and conjugated.
            for (int a = 0; a <= N - 1; a++)
            {
                Fr[a] = Fr[a] / N;
                Fi[a] = -Fi[a] / N;
            }
            Fourier(N, Fr, Fi, fr, fi);

            for (int a = 0; a <= N - 1; a++)
            {
                fr[a] = fr[a];
                fi[a] = -fi[a];
            }
        }

        /// <summary>
        /// 逆高速フーリエ変換
        /// </summary>
        /// <param name="N">要素数</param>
        /// <param name="fr">実部0</param>
        /// <param name="fi">虚部0</param>
        public static void InvFastFourier(int N, double[] fr, double[] fi)
        {
            // Trace for N = 2 and spectrum {2, 0} with zero imaginary parts: scaling gives {1, 0},
            // the FFT gives {1, 1}, and conjugation leaves the signal {1, 1}.
            for (int a = 0; a <= N - 1; a++)
            {
                fr[a] = fr[a] / N;
                fi[a] = -fi[a] / N;
            }

            FastFourier(N, fr, fi);

            for (int a = 0; a <= N - 1; a++)
            {
                fr[a] = fr[a];
                fi[a] = -fi[a];
            }
        }

        /// <summary>
        /// Reverses the lowest bit bits of val. The first loop stores them least significant first,
        /// and the second rebuilds tempS reading temp[0] as the most significant bit. For val = 6
        /// (110) and bit = 3, temp is {0, 1, 1} and tempS goes 0, 1, 3, giving 3 (011). Higher bits
        /// of val are ignored, and bit can be at most 32.
        /// </summary>
        public static int InvartBit(int val, int bit)
        {
            int[] temp = new int[32];
            int tempS;
            int i;

            for (i = 0; i < bit; i++)
            {
                temp[i] = val % 2;
                val >>= 1;
            }

            tempS = 0;
            for (i = 0; i < bit; i++)
            {
                tempS <<= 1;
                if (temp[i] == 1) tempS++;
            }
            return tempS;
        }

        /// <summary>
        /// 一次元高速フーリエ変換
        /// </summary>
        /// <param name="vfr">実部0</param>
        /// <param name="vfi">虚部0</param>
        public static void FastFourier(double[] vfr, double[] vfi)
        {
            // N comes from vfr, so vfi must be at least as long as vfr. The results are copied
            // back, so both arrays change in place.
            int N = vfr.GetLength(0);
            double[] fr = new double[N];
            double[] fi = new double[N];
            for (int i = 0; i < N; i++)
            {
                fr[i] = vfr[i];
                fi[i] = vfi[i];
            }

            FastFourier(N, fr, fi);

            for (int i = 0; i < N; i++)
            {
                vfr[i] = fr[i];
                vfi[i] = fi[i];
            }
        }
        /// <summary>
        /// 一次元高速フーリエ逆変換
        /// </summary>
        /// <param name="vfr">実部0</param>
        /// <param name="vfi">虚部0</param>
        public static void InvFastFourier(double[] vfr, double[] vfi)
        {
            int N = vfr.GetLength(0);
            double[] fr = new double[N];
            double[] fi = new double[N];
            for (int i = 0; i < N; i++)
            {
                fr[i] = vfr[i];
                fi[i] = vfi[i];
            }

            InvFastFourier(N, fr, fi);

            for (int i = 0; i < N; i++)
            {
                vfr[i] = fr[i];
                vfi[i] = fi[i];
            }
        }

        /// <summary>
        /// 二次元高速フーリエ変換
        /// </summary>
        /// <param name="vfr">実部0</param>
        /// <param name="vfi">虚部0</param>
        public static void FastFourier2D(double[][] vfr, double[][] vfi)
        {
            // W is read from row 0, so every row must have length W. The buffers of length H are
            // reused for each column, and the column FFTs need H to suit the radix-2 transform as
            // well.
            int H = vfr.Length;
            int W = vfr[0].Length;

            for (int j = 0; j < H; j++)
            {
                FastFourier(vfr[j], vfi[j]);
            }
            double[] fr = new double[H];
            double[] fi = new double[H];
            for (int i = 0; i < W; i++)
            {
                for (int j = 0; j < H; j++)
                {
                    fr[j] = vfr[j][i];
                    fi[j] = vfi[j][i];
                }

                FastFourier(fr, fi);

                for (int j = 0; j < H; j++)
                {
                    vfr[j][i] = fr[j];
                    vfi[j][i] = fi[j];
                }
            }
        }
        /// <summary>
        /// 二次元高速フーリエ逆変換
        /// </summary>
        /// <param name="vfr">実部0</param>
        /// <param name="vfi">虚部0</param>
        public static void InvFastFourier2D(double[][] vfr, double[][] vfi)
        {
            // Each 1D inverse divides by its own length, so the total scale is 1/(H·W).
            int H = vfr.GetLength(0);
            int W = vfr[0].GetLength(0);

            for (int j = 0; j < H; j++)
            {
                InvFastFourier(vfr[j], vfi[j]);
            }
            double[] fr = new double[H];
            double[] fi = new double[H];
            for (int i = 0; i < W; i++)
            {
                for (int j = 0; j < H; j++)
                {
                    fr[j] = vfr[j][i];
                    fi[j] = vfi[j][i];
                }

                InvFastFourier(fr, fi);

                for (int j = 0; j < H; j++)
                {
                    vfr[j][i] = fr[j];
                    vfi[j][i] = fi[j];
                }
            }
        }
    }
}
