/*
 * Performs the same row-column radix-2 two-dimensional FFT as iFFT but in double precision, with
 * an OPT option passed to the constructor and an inverse that can normalise. The constructor fixes
 * width, height, option and stage counts. One DataSet overload must then fill m_ar and m_ai and
 * set m_depth before fft2, the mask filters or any output method is called. fft2 transforms rows
 * with fft1core, transposes through rvmtx1, transforms columns and transposes back with rvmtx2.
 * GetSpectrum and GetIsoh turn the coefficients into log-magnitude or phase colours, and BmpFilter
 * and BmpFilterIso zero coefficients chosen by a bitmap mask.
 */
using System;
using System.Drawing;
using iUtility;

namespace iFilter
{
	/// <summary>
	/// Fast Fourier transform.
	/// </summary>
	public class iFFT3
	{
		/// <summary>
		/// exponent along x axis.
		/// </summary>
		private int X_EXP;

		/// <summary>
		/// Exponent along y axaix.
		/// </summary>
		private int Y_EXP;

		/// <summary>
		/// Width
		/// </summary>
		private int m_width;

		/// <summary>
		/// Height.
		/// </summary>
		private int m_height;

		/// <summary>
		/// Channel
		/// </summary>
		private int m_depth;

		/// <summary>
		/// Real part of FFT.
		/// </summary>
		private double[][] m_ar;

		/// <summary>
		/// Imaginary part of FFT.
		/// </summary>
		private double[][] m_ai;

		public double[][] RE
		{
			get{return m_ar;}
		}

		public double[][] IM
		{
			get{return m_ai;}
		}

		/// <summary>
		/// FFT option.
		/// </summary>
		private int OPT = 1;

		/// <summary>
		/// Constructor
		/// </summary>
		public iFFT3(int width, int height, int opt)
		{
			// No power-of-two check is made here; width and height must be powers of two for the
			// butterflies and bit reversal to cover every sample. m_depth starts at 1, but no
			// arrays exist until DataSet runs.
			m_width = width;
			m_height = height;
			m_depth = 1;			
			OPT = opt;
			X_EXP = (int)Math.Log(m_width, 2);
			Y_EXP = (int)Math.Log(m_height, 2);
		}
		
		/// <summary>
		/// Always produces three channels from the bitmap's red, green and blue values, ignoring
		/// alpha; the bitmap must be at least m_width by m_height or GetPixel throws.
		/// </summary>
		public void DataSet(Bitmap bmp)
		{
			m_depth = 3;
			m_ar = new double[m_depth][];
			for(int i=0; i<m_depth; i++)
			{
				m_ar[i] = new double[m_width * m_height];
			}
			m_ai = new double[m_depth][];
			for(int i=0; i<m_depth; i++)
			{
				m_ai[i] = new double[m_width * m_height];
			}
			int px, py;
			for(py=0; py<m_height; py++)
			{
				for(px=0; px<m_width; px++)
				{
					Color c = bmp.GetPixel(px, py);
					m_ar[0][m_width * py + px] = c.R;
					m_ai[0][m_width * py + px] = 0;
					m_ar[1][m_width * py + px] = c.G;
					m_ai[1][m_width * py + px] = 0;
					m_ar[2][m_width * py + px] = c.B;
					m_ai[2][m_width * py + px] = 0;
				}
			}
		}

		public void DataSet(iImage image)
		{
			// Channels beyond three are dropped, and every imaginary part is set to zero.
			if(image.Depth > 3) m_depth = 3;
			else m_depth = image.Depth;
			m_ar = new double[m_depth][];
			for(int i=0; i<m_depth; i++)
			{
				m_ar[i] = new double[m_width * m_height];
			}
			m_ai = new double[m_depth][];
			for(int i=0; i<m_depth; i++)
			{
				m_ai[i] = new double[m_width * m_height];
			}
			int px, py;
			for(py=0; py<m_height; py++)
			{
				for(px=0; px<m_width; px++)
				{
					for(int d=0; d<m_depth; d++)
					{
						m_ar[d][m_width * py + px] = image[px, py, d];
						m_ai[d][m_width * py + px] = 0;
					}
				}
			}
		}

		public void DataSet(double[][] ar, double[][] ai)
		{
			// Depth follows ar with no cap, and each channel is a clone, so later transforms leave
			// the caller's arrays unchanged. ai must have as many channels, and each array should
			// hold m_width*m_height values.
			m_depth = ar.Length;
			m_ar = new double[m_depth][];
			for(int i=0; i<m_depth; i++)
			{
				m_ar[i] = new double[m_width * m_height];
				m_ar[i] = (double[])ar[i].Clone();
			}
			m_ai = new double[m_depth][];
			for(int i=0; i<m_depth; i++)
			{
				m_ai[i] = new double[m_width * m_height];
				m_ai[i] = (double[])ai[i].Clone();
			}
		}

		public void DataSet(iImage ar, iImage ai)
		{
			// Depth is taken from ar without a cap; ai must have the same size and at least that
			// many channels.
			m_depth = ar.Depth;
			m_ar = new double[m_depth][];
			for(int i=0; i<m_depth; i++)
			{
				m_ar[i] = new double[m_width * m_height];
			}
			m_ai = new double[m_depth][];
			for(int i=0; i<m_depth; i++)
			{
				m_ai[i] = new double[m_width * m_height];
			}
			int px, py;
			for(py=0; py<m_height; py++)
			{
				for(px=0; px<m_width; px++)
				{
					for(int d=0; d<m_depth; d++)
					{
						m_ar[d][m_width * py + px] = ar[px, py, d];
						m_ai[d][m_width * py + px] = ai[px, py, d];
					}
				}
			}
		}

		/// <summary>
		/// Per channel, computes ln|F| (half the log of re²+im², with zero power mapped to 0) and
		/// scales so the channel maximum becomes 255, e.g. max 6 and value 3 give 127.5. The colour
		/// pass reads channels 0 to 2, so m_depth must be at least 3 or tmp_rl throws. Values are
		/// clamped to 0..255 and truncated by the int cast, and image_out must be indexable as [x,
		/// y] over the full size. The method always returns true.
		/// </summary>
		public bool GetSpectrum(ref Color[,] image_out)
		{
			int d, px, py;
			double[,] tmp_rl = new double[m_depth, m_width* m_height];
			for(d=0; d<m_depth; d++)
			{
				double rl = 0, max = 0;
				for(py=0; py<m_height; py++)
				{
					for(px=0; px<m_width; px++)
					{
						rl = m_ar[d][m_width * py + px]*m_ar[d][m_width * py + px] + m_ai[d][m_width * py + px]*m_ai[d][m_width * py + px];
						if(rl != 0) rl = (double)System.Math.Log(rl) / 2.0;
						else rl = 0;
						tmp_rl[d, m_width * py + px] = rl;
						if(rl > max) max = rl;
					}
				}
				for(py=0; py<m_height; py++)
				{
					for(px=0; px<m_width; px++)
					{
						if(max != 0) tmp_rl[d, m_width * py + px] = tmp_rl[d, m_width * py + px] * 255.0 / max;
					}
				}
			}
			double[] rgb = new double[3];
			for(py=0; py<m_height; py++)
			{
				for(px=0; px<m_width; px++)
				{
					for(d=0; d<3; d++)
					{
						rgb[d] = tmp_rl[d, m_width* py + px];
						if(rgb[d] > 255.0) rgb[d] = 255.0;
						if(rgb[d] < 0.0) rgb[d] = 0.0;
					}
					image_out[px, py] = Color.FromArgb((int)rgb[0], (int)rgb[1], (int)rgb[2]);
				}
			}
			return true;
		}

		/// <summary>
		/// Builds a phase picture: Atan(im/re) lies between -π/2 and π/2, and pixels with a zero
		/// real part get 0. Each channel is scaled so its largest phase becomes 255, while negative
		/// phases end up clamped to 0. Example: max 1.2 and phase 0.6 give 127.5, written as 127.
		/// </summary>
		public bool GetIsoh(ref Color[,] image_out)
		{
			int d, px, py;
			double[,] tmp_im = new double[m_depth, m_width* m_height];
			for(d=0; d<m_depth; d++)
			{
				double im = 0, max = 0;
				for(py=0; py<m_height; py++)
				{
					for(px=0; px<m_width; px++)
					{
						if(m_ar[d][m_width * py + px] == 0)
						{
							tmp_im[d, m_width * py + px] = 0;
						}
						else
						{
							im = (double)System.Math.Atan(m_ai[d][m_width * py + px] / m_ar[d][m_width * py + px]);
							tmp_im[d, m_width * py + px] = im;
						}
						if(im > max) max = im;
					}
				}
				for(py=0; py<m_height; py++)
				{
					for(px=0; px<m_width; px++)
					{
						if(max != 0) tmp_im[d, m_width * py + px] = tmp_im[d, m_width * py + px] * 255.0 / max;
					}
				}
			}
			double[] rgb = new double[3];
			for(py=0; py<m_height; py++)
			{
				for(px=0; px<m_width; px++)
				{
					// With fewer than three channels the remaining rgb entries are never set and
					// stay 0, so those colour components are dark.
					for(d=0; d<m_depth && d<3; d++)
					{
						rgb[d] = tmp_im[d, m_width* py + px];
						if(rgb[d] > 255.0) rgb[d] = 255.0;
						if(rgb[d] < 0.0) rgb[d] = 0.0;
					}
					image_out[px, py] = Color.FromArgb((int)rgb[0], (int)rgb[1], (int)rgb[2]);
				}
			}
			return true;
		}

		public iImage GetImage()
		{
			int d, px, py;
			iImage img = new iImage(m_width, m_height, m_depth);
			for(py=0; py<m_height; py++)
			{
				for(px=0; px<m_width; px++)
				{
					for(d=0; d<m_depth; d++)
					{
						// Only the real part is returned, narrowed to float.
						img[px, py, d] = (float)m_ar[d][m_width * py + px];
					}
				}
			}
			return img;
		}

		/// <summary>
		/// inv chooses the twiddle sign through cstb; any negative value gives the inverse kernel,
		/// but only -1 also triggers the scaling below.
		/// </summary>
		public void fft2(int inv)
		{
			int i;
			double[][] rl_w = new double[m_depth][];
			for(i=0; i<m_depth; i++)
			{
				rl_w[i] = new double[m_width * m_height];
			}
			double[][] im_w = new double[m_depth][];
			for(i=0; i<m_depth; i++)
			{
				im_w[i] = new double[m_width * m_height];
			}
			double[] x_sin = new double[m_width];
			double[] x_cos = new double[m_width];
			double[] y_sin = new double[m_height];
			double[] y_cos = new double[m_height];
			cstb(m_width, inv, ref x_sin, ref x_cos);
			cstb(m_height, inv, ref y_sin , ref y_cos);
			for(i=0; i<m_height; i++)
			{
				fft1core(ref m_ar, ref m_ai, m_width * i, m_width, X_EXP, x_sin, x_cos);
			}
			rvmtx1(ref m_ar, ref rl_w);
			rvmtx1(ref m_ai, ref im_w);
			for(i=0; i<m_width; i++)
			{
				fft1core(ref rl_w, ref im_w, m_height * i, m_height, Y_EXP, y_sin, y_cos);
			}
			rvmtx2(ref rl_w, ref m_ar);
			rvmtx2(ref im_w, ref m_ai);
			// Only an inv of exactly -1 normalises. It divides by W*H and clamps to 0..255.
			if(inv == -1)
			{
				// Example: for 8x8, a real value of 6400 becomes 100. A negative result becomes 0
				// and anything above 255 becomes 255, and the imaginary part is treated the same
				// way.
				float size = (float)(m_width * m_height);
				int pix;
				for(int d=0; d<m_depth; d++)
				{
					for(int py=0; py<m_height; py++)
					{
						for(int px=0; px<m_width; px++)
						{
							pix = (m_width*py+px);
							float tmp = (float)m_ar[d][pix] / size;
							m_ar[d][pix] = (double)Math.Min(Math.Max(tmp,0),255);
						
							float tmp2 = (float)m_ai[d][pix]/ size;
							m_ai[d][pix] = (double)Math.Min(Math.Max(tmp2,0),255);
						}
					}
				}
			}
		}

		public void rvmtx1(ref double[][] src, ref double[][] dest)
		{
			for(int d=0; d<m_depth; d++)
			{
				for(int y = 0; y<m_height; y++)
				{
					for(int x=0; x<m_width; x++)
					{
						// Transposes to column-major order so each column of m_height values is
						// contiguous for fft1core.
						dest[d][(m_height)*x + y] = src[d][(m_width)*y + x];
					}
				}
			}
		}
		
		public void rvmtx2(ref double[][] src, ref double[][] dest)
		{
			for(int d=0; d<m_depth; d++)
			{
				for(int y = 0; y<m_height; y++)
				{
					for(int x=0; x<m_width; x++)
					{
						// Restores row-major order after the column pass.
						dest[d][(m_width)*y + x] = src[d][(m_height)*x + y];
					}
				}
			}
		}

		public void cstb(int length, int inv, ref double[] sin_tbl, ref double[] cos_tbl)
		{
			// Angle -2π/length, flipped for inv < 0; entry j holds the sine and cosine of j times
			// it.
			double theta = (-6.283185307179586) / length;
		
			if(inv < 0)
			{
				theta = -theta;
			}
			double z;
			for(int j=0; j<length; j++)
			{
				z = j * theta;
				sin_tbl[j] = System.Math.Sin(z);
				cos_tbl[j] = System.Math.Cos(z);
			}
		}
		
		/// <summary>
		/// Same bit-reversal gather as in iFFT, e.g. with ex 3 index 1 reads from 4 and index 6
		/// reads from 3. Copying through w keeps every source value intact until all are read.
		/// </summary>
		public void birv(ref double[] data, int start, int length, int ex)
		{
			int j, i, n, l;
			double[] w = new double[length];
			for(j=0; j<length; j++)
			{
				n = 0;
				i = j;
				l = 0;
			
				while(true)
				{
					l = (i&0x01) | l;
					n++;
					if(n >= ex) break;
					l = l << 1;
					i = i >> 1;
				}
				w[j] = data[start + l];
			}
			for(j=0; j<length; j++)
			{
				data[start + j] = w[j];
			}
		}

		/// <summary>
		/// Array-indexed form of the decimation-in-frequency butterfly: ex stages halve the span
		/// and double the group count, with twiddle index k*l, then birv restores natural order.
		/// OPT 1 negates odd samples before and after, multiplying by (-1)^n so the zero frequency
		/// moves to length/2.
		/// </summary>
		public void fft1core(ref double[][] a_rl, ref double[][] a_im, int start, int length, int ex, double[] sin_tbl, double[] cos_tbl)
		{
			for(int d=0; d<m_depth; d++)
			{
				int j, I, h, i, l, jj, j2, half;
				double rl_sj, rl_i, im_sj, im_i;
				if(OPT == 1)
				{
					for(j=1; j<length; j+=2)
					{
						a_rl[d][start+j] = -a_rl[d][start+j];
						a_im[d][start+j] = -a_im[d][start+j];
					}
				}
				l = 1;
				half = length;
				for(j=0; j<ex; j++)
				{	//butterfly
					half /= 2;
					j2 = 0;
					for(I=0; I<l; I++)
					{
						h = 0;
						for(int k=0; k<half; k++)
						{
							jj = j2 + k;
							i = jj + half;
							rl_sj = a_rl[d][start+jj];
							im_sj = a_im[d][start+jj];
							rl_i = a_rl[d][start+i];
							im_i = a_im[d][start+i];
							a_rl[d][start+jj] = rl_sj + rl_i;
							a_im[d][start+jj] = im_sj + im_i;
							rl_sj = rl_sj - rl_i;
							im_sj = im_sj - im_i;
							a_rl[d][start+i] = rl_sj*cos_tbl[h] - im_sj*sin_tbl[h];
							a_im[d][start+i] = rl_sj*sin_tbl[h] + im_sj*cos_tbl[h];
							h += l;
						}
						j2 += 2 * half;
					}
					l *= 2;
				}
				birv(ref a_rl[d], start, length, ex);
				birv(ref a_im[d], start, length, ex);
				if(OPT == 1)
				{
					for(j=1; j<length; j+=2)
					{
						a_rl[d][start+j] = -a_rl[d][start+j];
						a_im[d][start+j] = -a_im[d][start+j];
					}
				}
			}
		}

		/// <summary>
		/// Keeps coefficients whose mask pixel has a non-zero red value and zeroes the rest, in
		/// every channel. It acts on whatever m_ar and m_ai currently hold, e.g. the spectrum after
		/// a forward fft2.
		/// </summary>
		public void BmpFilter(Bitmap bmp)
		{
			int d, px, py;
			for(py=0; py<m_height; py++)
			{
				for(px=0; px<m_width; px++)
				{
					for(d=0; d<m_depth; d++)
					{
						if(bmp.GetPixel(px, py).R == 0)
						{
							m_ar[d][m_width * py + px] = 0.0;
							m_ai[d][m_width * py + px] = 0.0;
						}
						else
						{
							m_ar[d][m_width * py + px] = m_ar[d][m_width * py + px];
							m_ai[d][m_width * py + px] = m_ai[d][m_width * py + px];
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Complement of BmpFilter: coefficients under a non-zero red mask value are zeroed and the
		/// rest are kept.
		/// </summary>
		public void BmpFilterIso(Bitmap bmp)
		{
			int d, px, py;
			for(py=0; py<m_height; py++)
			{
				for(px=0; px<m_width; px++)
				{
					for(d=0; d<m_depth; d++)
					{
						if(bmp.GetPixel(px, py).R != 0)
						{
							m_ar[d][m_width * py + px] = 0.0;
							m_ai[d][m_width * py + px] = 0.0;
						}
						else
						{
							m_ar[d][m_width * py + px] = m_ar[d][m_width * py + px];
							m_ai[d][m_width * py + px] = m_ai[d][m_width * py + px];
						}
					}
				}
			}
		}
	}
}
