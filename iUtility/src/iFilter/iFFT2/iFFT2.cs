/*
 * Holds a square complex spectrum as paired real and imaginary jagged arrays and reshapes it with
 * radial frequency masks and Gaussian weights. Callers load m_Re and m_Im, call FFT, apply filters
 * and call IFFT; no method checks or records which domain the arrays currently hold. Every filter
 * turns an index into a normalized distance from index 0 that mirrors at the middle index, so each
 * mask treats the two halves of an axis alike. iFourier2D keeps its own fields, while iFourier3D
 * takes them from abstract iFourier; the two carry identical filter bodies.
 */
using System;
using iUtility;

namespace iFilter.iFFT2
{
    /// <summary>
    /// Base that holds the size fields and spectrum arrays used by iFourier3D; the protected
    /// constructor sets nothing, so the subclass must fill the fields itself.
    /// </summary>
    public abstract class iFourier
    {
        protected int m_height;
        protected int m_width;
        protected int m_depth;
        /// <summary>
        /// Side length of the square arrays: the larger of width and height in both subclasses'
        /// constructors.
        /// </summary>
        protected int m_size;

        /// <summary>
        /// Public so callers can load data before FFT and read it after IFFT; every filter indexes
        /// both dimensions from 0 to m_size-1, so any replacement array must be at least that
        /// large.
        /// </summary>
        public double[][] m_Re;
        public double[][] m_Im;

        public int Height
        {
            get { return m_height; }
        }
        public int Width
        {
            get { return m_width; }
        }
        public int Detph
        {
            get { return m_depth; }
        }

        protected iFourier()
        {
        }
    }
    /// <summary>
    /// Has the same fields and methods as iFourier3D but does not derive from iFourier, so the two
    /// cannot be used through a common base.
    /// </summary>
    public class iFourier2D
    {
        private int m_height;
        private int m_width;
        private int m_size;

        public double[][] m_Re;
        public double[][] m_Im;

        public int Height
        {
            get { return m_height; }
        }
        public int Width
        {
            get { return m_width; }
        }

        /// <summary>
        /// Passes both arrays to iFourierBase.FastFourier2D; the filters below then treat index 0
        /// of each dimension as zero frequency.
        /// </summary>
        public void FFT()
        {
            iFourierBase.FastFourier2D(m_Re, m_Im);
        }

        public void IFFT()
        {
            iFourierBase.InvFastFourier2D(m_Re, m_Im);
        }

        /// <summary>
        /// Allocates two m_size x m_size arrays through iMemory.CreateMemory with m_size =
        /// max(width, height); for 640x480 both are 640x640, while Width and Height keep the
        /// requested sizes.
        /// </summary>
        public iFourier2D(int width, int height)
        {
            m_height = height;
            m_width = width;
            m_size = Math.Max(width, height);

            m_Re = iMemory.CreateMemory<double>(m_size, m_size);
            m_Im = iMemory.CreateMemory<double>(m_size, m_size);
        }
        /// <summary>
        /// Zeroes every coefficient whose normalized distance from zero frequency exceeds r and
        /// keeps the disc of radius r. Per axis the distance is 2i/m_size for the first half of the
        /// indices and 2(m_size-i)/m_size for the rest, peaking at 1.0 at m_size/2. Example with
        /// m_size 256 and r 0.5: [40][40] has 0.3125 per axis and a squared sum of 0.195, so it is
        /// kept, as is [216][40]; [50][50] sums to 0.305 and is zeroed.
        /// </summary>
        public void FreqFilterCutFrom(double r) //周波数低くする
        {
            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    // r is squared, so its sign is ignored; with an even m_size the largest
                    // squared distance is 2, so any r of sqrt(2) or more keeps everything.
                    if ((r1 * r1 + r2 * r2) > (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((r1 * r1 + r2 * r2) > (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
            // Second half of the rows: row i is mirrored to m_size - i, so row m_size-1 counts as
            // the same distance as row 1.
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    if ((r1 * r1 + r2 * r2) > (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((r1 * r1 + r2 * r2) > (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
        }
        /// <summary>
        /// Opposite mask: zeroes coefficients strictly inside radius r and keeps the rest. Any
        /// nonzero r removes [0][0], the zero-frequency term; r = 0 changes nothing because no
        /// squared distance is below 0.
        /// </summary>
        public void FreqFilterCutTo(double r)
        {
            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    if ((r1 * r1 + r2 * r2) < (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((r1 * r1 + r2 * r2) < (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    if ((r1 * r1 + r2 * r2) < (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((r1 * r1 + r2 * r2) < (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
        }
        /// <summary>
        /// Zeroes the ring strictly between radius r1 and radius r2 and keeps both the inner disc
        /// and the outer part; if r1 &gt;= r2, no point passes both tests and nothing changes.
        /// Example with m_size 256, r1 0.2 and r2 0.4: [0][40] at 0.3125 is zeroed, while [0][20]
        /// at 0.156 and [0][64] at 0.5 are kept.
        /// </summary>
        public void FreqFilterCutFromTo(double r1, double r2)
        {
            // 小→1、大→2
            for (int i = 0; i < m_size / 2; i++)
            {
                // x and y play the roles that r1 and r2 play in the other filters, since those
                // names are taken by the parameters here.
                double x = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double y = 2.0 * (double)j / (double)m_size;
                    if ((x * x + y * y) > (r1 * r1) && (x * x + y * y) < (r2 * r2))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double y = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((x * x + y * y) > (r1 * r1) && (x * x + y * y) < (r2 * r2))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double x = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double y = 2.0 * (double)j / (double)m_size;
                    if ((x * x + y * y) > (r1 * r1) && (x * x + y * y) < (r2 * r2))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double y = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((x * x + y * y) > (r1 * r1) && (x * x + y * y) < (r2 * r2))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
        }
        /// <summary>
        /// Multiplies each coefficient by v = exp(-d^2 / (2 sgm)), where d is the normalized
        /// distance, so sgm acts as the variance rather than the width. Zero frequency is
        /// multiplied by 1. Example with sgm 0.1 and d 0.5: v = exp(-1.25) = 0.287. An sgm of 0
        /// gives factor 0 everywhere except [0][0], where 0/0 yields NaN.
        /// </summary>
        public void FreqFilterGauss(double sgm) //ぼかし
        {
            double v;
            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
            }
        }
        /// <summary>
        /// The spectrum is copied into rre and rim, blurred in place by the same v as
        /// FreqFilterGauss, then rebuilt as original + (original - blurred) * weight, which equals
        /// original * (1 + weight * (1 - v)). The copy is needed because the blur overwrites m_Re
        /// and m_Im. Example with sgm 0.1, d 0.5 and weight 1: factor 1.713. Zero frequency keeps
        /// factor 1, and a weight of 0 leaves the spectrum unchanged.
        /// </summary>
        public void FreqFilterGaussSharp(double sgm, double weight)
        {
            double v;
            double[][] rre = new double[m_size][];
            double[][] rim = new double[m_size][];
            for (int i = 0; i < m_size; i++)
            {
                rre[i] = new double[m_size];
                rim[i] = new double[m_size];
            }
            for (int i = 0; i < m_size; i++)
            {
                for (int j = 0; j < m_size; j++)
                {
                    rre[i][j] = m_Re[i][j];
                    rim[i][j] = m_Im[i][j];
                }
            }
            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
            }
            for (int i = 0; i < m_size; i++)
            {
                for (int j = 0; j < m_size; j++)
                {
                    // Re and Im are scaled by the same real factor, so each coefficient's phase is
                    // unchanged wherever that factor is positive.
                    m_Re[i][j] = rre[i][j] + (rre[i][j] - m_Re[i][j]) * weight;
                    m_Im[i][j] = rim[i][j] + (rim[i][j] - m_Im[i][j]) * weight;
                }
            }
        }
        /// <summary>
        /// Multiplies by 1 - v, with v as in FreqFilterGauss, so [0][0] becomes 0 and the factor
        /// rises toward 1 with distance. Example with sgm 0.1 and d 0.5: factor 0.713.
        /// </summary>
        public void FreqFilterHighPassGauss(double sgm) //はっきりさせる
        {
            double v;
            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 - v);
                    m_Im[i][j] *= (1.0 - v);
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 - v);
                    m_Im[i][j] *= (1.0 - v);
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 - v);
                    m_Im[i][j] *= (1.0 - v);
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 - v);
                    m_Im[i][j] *= (1.0 - v);
                }
            }
        }
        /// <summary>
        /// Applies 1 + (1 - v) * 0.8: the factor is 1 at zero frequency and rises toward 1.8 far
        /// from it, the same result as FreqFilterGaussSharp with weight 0.8 but without the copy.
        /// Example with sgm 0.1 and d 0.5: 1.571.
        /// </summary>
        public void FreqFilterLowPassGauss(double sgm)
        {
            double v;
            double weight = 0.8;

            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 + (1.0 - v) * weight);
                    m_Im[i][j] *= (1.0 + (1.0 - v) * weight);
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 + (1.0 - v) * weight);
                    m_Im[i][j] *= (1.0 + (1.0 - v) * weight);
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 + (1.0 - v) * weight);
                    m_Im[i][j] *= (1.0 + (1.0 - v) * weight);
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 + (1.0 - v) * weight);
                    m_Im[i][j] *= (1.0 + (1.0 - v) * weight);
                }
            }
        }
    }
    /// <summary>
    /// Offers the same filter set as iFourier2D, working on the fields inherited from iFourier; its
    /// constructor sets m_height, m_width, m_size and both arrays.
    /// </summary>
    public class iFourier3D : iFourier
    {
        /// <summary>
        /// Same call as iFourier2D.FFT, made on the inherited arrays.
        /// </summary>
        public void FFT()
        {
            iFourierBase.FastFourier2D(m_Re, m_Im);
        }

        public void IFFT()
        {
            iFourierBase.InvFastFourier2D(m_Re, m_Im);
        }

        /// <summary>
        /// Sizes the arrays as iFourier2D does: a 300x500 request gives 500x500 arrays.
        /// </summary>
        public iFourier3D(int width, int height)
        {
            m_height = height;
            m_width = width;
            m_size = Math.Max(width, height);

            m_Re = iMemory.CreateMemory<double>(m_size, m_size);
            m_Im = iMemory.CreateMemory<double>(m_size, m_size);
        }
        /// <summary>
        /// Same disc mask as iFourier2D.FreqFilterCutFrom. Example with m_size 100 and r 0.3:
        /// [10][10] has 0.2 per axis and a squared sum of 0.08, below 0.09, so it is kept; [90][15]
        /// has 0.2 and 0.3, sums to 0.13 and is zeroed.
        /// </summary>
        public void FreqFilterCutFrom(double r) //周波数低くする
        {
            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    if ((r1 * r1 + r2 * r2) > (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((r1 * r1 + r2 * r2) > (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    if ((r1 * r1 + r2 * r2) > (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((r1 * r1 + r2 * r2) > (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
        }
        /// <summary>
        /// Same inner-zeroing mask as iFourier2D.FreqFilterCutTo. Example with m_size 100 and r
        /// 0.3: [0][10] at 0.2 is zeroed and [0][20] at 0.4 is kept.
        /// </summary>
        public void FreqFilterCutTo(double r)
        {
            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    if ((r1 * r1 + r2 * r2) < (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((r1 * r1 + r2 * r2) < (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    if ((r1 * r1 + r2 * r2) < (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((r1 * r1 + r2 * r2) < (r * r))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
        }
        /// <summary>
        /// Same ring mask as iFourier2D.FreqFilterCutFromTo; both comparisons are strict, so
        /// coefficients lying exactly at r1 or r2 survive.
        /// </summary>
        public void FreqFilterCutFromTo(double r1, double r2)
        {
            // 小→1、大→2
            for (int i = 0; i < m_size / 2; i++)
            {
                double x = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double y = 2.0 * (double)j / (double)m_size;
                    if ((x * x + y * y) > (r1 * r1) && (x * x + y * y) < (r2 * r2))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double y = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((x * x + y * y) > (r1 * r1) && (x * x + y * y) < (r2 * r2))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double x = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double y = 2.0 * (double)j / (double)m_size;
                    if ((x * x + y * y) > (r1 * r1) && (x * x + y * y) < (r2 * r2))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double y = 2.0 * (double)(m_size - j) / (double)m_size;
                    if ((x * x + y * y) > (r1 * r1) && (x * x + y * y) < (r2 * r2))
                    {
                        m_Re[i][j] = 0.0;
                        m_Im[i][j] = 0.0;
                    }
                }
            }
        }
        /// <summary>
        /// Same Gaussian weighting as iFourier2D.FreqFilterGauss. Example with sgm 0.02 and d 0.2:
        /// exp(-0.04 / 0.04) = 0.368.
        /// </summary>
        public void FreqFilterGauss(double sgm) //ぼかし
        {
            double v;
            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
            }
        }
        /// <summary>
        /// Same sharpening as iFourier2D.FreqFilterGaussSharp, including the full copy. Example
        /// with sgm 0.02, d 0.2 and weight 2: 1 + 2 * 0.632 = 2.264.
        /// </summary>
        public void FreqFilterGaussSharp(double sgm, double weight)
        {
            double v;
            double[][] rre = new double[m_size][];
            double[][] rim = new double[m_size][];
            for (int i = 0; i < m_size; i++)
            {
                rre[i] = new double[m_size];
                rim[i] = new double[m_size];
            }
            for (int i = 0; i < m_size; i++)
            {
                for (int j = 0; j < m_size; j++)
                {
                    rre[i][j] = m_Re[i][j];
                    rim[i][j] = m_Im[i][j];
                }
            }
            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= v;
                    m_Im[i][j] *= v;
                }
            }
            for (int i = 0; i < m_size; i++)
            {
                for (int j = 0; j < m_size; j++)
                {
                    m_Re[i][j] = rre[i][j] + (rre[i][j] - m_Re[i][j]) * weight;
                    m_Im[i][j] = rim[i][j] + (rim[i][j] - m_Im[i][j]) * weight;
                }
            }
        }
        /// <summary>
        /// Same 1 - v weighting as iFourier2D.FreqFilterHighPassGauss. Example with sgm 0.02 and d
        /// 0.2: factor 0.632; [0][0] becomes 0.
        /// </summary>
        public void FreqFilterHighPassGauss(double sgm) //はっきりさせる
        {
            double v;
            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 - v);
                    m_Im[i][j] *= (1.0 - v);
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 - v);
                    m_Im[i][j] *= (1.0 - v);
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 - v);
                    m_Im[i][j] *= (1.0 - v);
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 - v);
                    m_Im[i][j] *= (1.0 - v);
                }
            }
        }
        /// <summary>
        /// Same fixed 0.8 boost as iFourier2D.FreqFilterLowPassGauss. Example with sgm 0.02 and d
        /// 0.2: 1 + 0.632 * 0.8 = 1.506.
        /// </summary>
        public void FreqFilterLowPassGauss(double sgm)
        {
            double v;
            double weight = 0.8;

            for (int i = 0; i < m_size / 2; i++)
            {
                double r1 = 2.0 * (double)i / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 + (1.0 - v) * weight);
                    m_Im[i][j] *= (1.0 + (1.0 - v) * weight);
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 + (1.0 - v) * weight);
                    m_Im[i][j] *= (1.0 + (1.0 - v) * weight);
                }
            }
            for (int i = m_size / 2; i < m_size; i++)
            {
                double r1 = 2.0 * (double)(m_size - i) / (double)m_size;
                for (int j = 0; j < m_size / 2; j++)
                {
                    double r2 = 2.0 * (double)j / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 + (1.0 - v) * weight);
                    m_Im[i][j] *= (1.0 + (1.0 - v) * weight);
                }
                for (int j = m_size / 2; j < m_size; j++)
                {
                    double r2 = 2.0 * (double)(m_size - j) / (double)m_size;
                    v = Math.Exp(-(r1 * r1 + r2 * r2) / (2.0 * sgm));
                    m_Re[i][j] *= (1.0 + (1.0 - v) * weight);
                    m_Im[i][j] *= (1.0 + (1.0 - v) * weight);
                }
            }
        }

    }
}
