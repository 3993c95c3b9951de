/*
 * Computes a two-dimensional discrete Fourier transform of one or more float channels with a
 * radix-2 butterfly over power-of-two widths and heights. A constructor or DataSet fills FReal and
 * FImaginary with one row-major plane per channel, and the DataSet overloads keep at most three
 * channels. FFT2D transforms every row in place with FFT1D, then transposes into work buffers with
 * rvmtx1 so each column is contiguous. It transforms the columns and transposes back with rvmtx2.
 * cstb builds the twiddle tables, birv puts each butterfly's bit-reversed output into natural
 * order, and GetImage and GetPowerSpectrumImage read the result back as iImage data.
 */
using System;
using iUtility;

namespace iFilter
{
	/// <summary>
	/// Holds a float volume stored one plane after another, each plane row-major; the indexers
	/// compute the flat offset themselves.
	/// </summary>
	public class iMirrorData
	{
		/// <summary>
		/// Width of the mirroring data.
		/// </summary>
		int FWidth;

		/// <summary>
		/// Height of the mirroring data.
		/// </summary>
		int FHeight;

		/// <summary>
		/// Depth of the minrroring data.
		/// </summary>
		int FDepth;

		/// <summary>
		/// Mirroring data.
		/// </summary>
		float[] FData;

		/// <summary>
		/// Get width of the mirroring data.
		/// </summary>
		public int Width
		{
			get {return FWidth;}
		}

		/// <summary>
		/// Get height of the mirroring data.
		/// </summary>
		public int Height
		{
			get {return FHeight;}
		}

		/// <summary>
		/// Get depth of the mirroring data.
		/// </summary>
		public int Depth
		{
			get {return FDepth;}
		}

		public virtual float this[int x, int y, int d]
		{
			get
			{
				try
				{
					// Example: with FWidth 4 and FHeight 2, (x 1, y 1, d 1) maps to 4*2*1 + 4*1 +
					// 1 = 13. x and y are not checked against the width and height, so an
					// out-of-row x lands in a neighbouring row or plane; only running past the
					// array end raises.
					int coord = FWidth * FHeight * d + (FWidth * y + x);
					return FData[coord];
				}
				catch(IndexOutOfRangeException e)
				{
					throw e;
				}
			}
			set
			{
				try
				{
					int coord = FWidth * FHeight * d + (FWidth * y + x);
					FData[coord] = value;
				}
				catch(IndexOutOfRangeException e)
				{
					throw e;
				}
			}
		}

		public virtual float this[int x, int y]
		{
			get
			{
				try
				{
					// Same layout restricted to plane 0, so (x, y) addresses the same element as
					// (x, y, 0).
					int coord = FWidth * y + x;
					return FData[coord];
				}
				catch(IndexOutOfRangeException e)
				{
					throw e;
				}
			}
			set
			{
				try
				{
					int coord = FWidth * y + x;
					FData[coord] = value;
				}
				catch(IndexOutOfRangeException e)
				{
					throw e;
				}
			}
		}
	}

	/// <summary>
	/// Direction passed to iFFT.FFT2D as an int: a negative value gives the inverse transform.
	/// </summary>
	public enum FFTDirection
	{
		FORWARD = 1,
		INVERSE = -1,
	}

	/// <summary>
	/// Fast Fourier transform.
	/// </summary>
	public class iFFT
	{
		/// <summary>
		/// The option of FFT.
		/// </summary>
		int OPT;

		/// <summary>
		/// The exponent along x axis.
		/// </summary>
		int X_EXP;

		/// <summary>
		/// The exponent along y axis.
		/// </summary>
		int Y_EXP;

		/// <summary>
		/// The width of FFT.
		/// </summary>
		int FWidth;

		/// <summary>
		/// The height of FFT.
		/// </summary>
		int FHeight;

		/// <summary>
		/// The depth of FFT.
		/// </summary>
		int FDepth;

		/// <summary>
		/// The real part of FFT.
		/// </summary>
		float[][] FReal;

		/// <summary>
		/// The imaginary part of FFT.
		/// </summary>
		float[][] FImaginary;

		/// <summary>
		/// Set only by the single-image constructor and copied by the copy constructor; the
		/// transform methods never read it.
		/// </summary>
		iImage FSrcImage;

		/// <summary>
		/// Width
		/// </summary>
		public int Width
		{
			get {return FWidth;}
		}

		/// <summary>
		/// Height
		/// </summary>
		public int Height
		{
			get {return FHeight;}
		}

		/// <summary>
		/// Depth
		/// </summary>
		public int Depth
		{
			get {return FDepth;}
		}

		/// <summary>
		/// Real part of FFT.
		/// </summary>
		public float[][] Real
		{
			get {return FReal;}
		}

		/// <summary>
		/// Imaginary part of FFT.
		/// </summary>
		public float[][] Imaginary
		{
			get {return FImaginary;}			
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public iFFT(iImage image)
		{
			// An early return leaves every field at its default, so FReal and FImaginary stay null
			// and methods that read them throw.
			if(image == null) return;
			// IsPowerOfTwo also accepts 0, so a zero-sized image passes this check.
			if(!IsPowerOfTwo(image.Width) || !IsPowerOfTwo(image.Height)) return;
			FSrcImage = image;
			DataSet(image);
		}

		public iFFT(iImage re, iImage im)
		{
			// Sizes must match exactly; otherwise the instance is left empty, as in the
			// constructor above.
			if(re.Width != im.Width || re.Height != im.Height) return;
			if(!IsPowerOfTwo(re.Width) || !IsPowerOfTwo(re.Height)) return;
			DataSet(re, im);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public iFFT(int width, int height, int depth)
		{
			if(!IsPowerOfTwo(width) || !IsPowerOfTwo(height)) return;
			FWidth = width;
			FHeight = height;
			FDepth = depth;
			// Stage counts for the butterflies, e.g. width 256 gives X_EXP 8.
			X_EXP = (int)Math.Log((double)FWidth, 2);
			Y_EXP = (int)Math.Log((double)FHeight, 2);
			// Depth is not capped here as in DataSet; each channel gets its own zeroed real and
			// imaginary plane.
			FReal = new float[FDepth][];
			FImaginary = new float[FDepth][];
			for(int d=0; d<FDepth; d++)
			{
				FReal[d] = new float[FWidth * FHeight];
				FImaginary[d] = new float[FWidth * FHeight];
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public iFFT(float[][] re, float[][] im, int width, int height)
		{
			if(!IsPowerOfTwo(width) || !IsPowerOfTwo(height)) return;
			DataSet(re, im, width, height);
		}

		/// <summary>
		/// Constructor (copy).
		/// </summary>
		public iFFT(iFFT src)
		{
			// Deep copy: the channel arrays are cloned so the copy can be transformed without
			// altering src.
			FWidth = src.FWidth;
			FHeight = src.FHeight;
			FDepth = src.FDepth;
			X_EXP = src.X_EXP;
			Y_EXP = src.Y_EXP;
			FSrcImage = new iImage(src.FSrcImage);
			FReal = new float[FDepth][];
			FImaginary = new float[FDepth][];
			for(int d=0; d<FDepth; d++)
			{
				FReal[d] = (float[])src.FReal[d].Clone();
				FImaginary[d] = (float[])src.FImaginary[d].Clone();
			}
		}

		/// <summary>
		/// Get an instance.
		/// </summary>
		public iFFT Clone()
		{
			return new iFFT(this);
		}

		/// <summary>
		/// Get an image.
		/// </summary>
		public iImage GetImage()
		{
			int x, y, d;
			iImage img = new iImage(FWidth , FHeight , FDepth);
			for(y=0; y<img.Height; y++)
			{
				for(x=0; x<img.Width; x++)
				{
					for(d=0; d<img.Depth; d++)
					{
						// Only the real part is returned; no 1/(W*H) scaling is applied anywhere
						// in this class, so values after an inverse FFT2D still carry that factor.
						img[x, y, d] = FReal[d][FWidth * y + x];
					}
				}
			}
			return img;
		}

		/// <summary>
		/// Get power spectrum image.
		/// </summary>
		public iImage GetPowerSpectrumImage()
		{
			int x, y, d;
			float thr, max;
			iImage img = new iImage(FWidth, FHeight, FDepth);
			for(d=0; d<FDepth; d++)
			{
				thr = 0.0f;
				max = 0.0f;
				for(y=0; y<FHeight; y++)
				{
					for(x=0; x<FWidth; x++)
					{
						// Power is re²+im², and half its natural log is the log of the magnitude,
						// e.g. re 3 and im 4 give power 25 and ln 5 ≈ 1.61.
						thr = FReal[d][FWidth * y + x] * FReal[d][FWidth * y + x] + FImaginary[d][FWidth * y + x] * FImaginary[d][FWidth * y + x];
						// A zero power would give negative infinity, so it maps to 0 instead;
						// magnitudes below 1 still give negative values.
						if(thr != 0.0f)
						{
							thr = (float)Math.Log(thr) / 2.0f;
						}
						else
						{
							thr = 0.0f;
						}
						img[x, y, d] = thr;
						if(thr > max) max = thr;
					}
				}
				for(y=0; y<FHeight; y++)
				{
					for(x=0; x<FWidth; x++)
					{
						// Each channel is scaled so its largest log magnitude becomes 255, e.g.
						// max 5 and value 2.5 give 127.5. When max stays 0 (no value above 0) the
						// plane is left unscaled.
						if(max != 0)
						{
							img[x, y, d] = img[x, y, d] * 255 / max;
						}
					}
				}
			}
			return img;
		}

		/// <summary>
		/// Loads a real image: channels beyond three are dropped and every imaginary part is zero.
		/// This method does not check that the size is a power of two.
		/// </summary>
		public void DataSet(iImage image)
		{
			FWidth = image.Width;
			FHeight = image.Height;
			X_EXP = (int)Math.Log((double)FWidth, 2);
			Y_EXP = (int)Math.Log((double)FHeight, 2);
			if(image.Depth > 3) FDepth = 3;
			else FDepth = image.Depth;
			FReal = new float[FDepth][];
			FImaginary = new float[FDepth][];
			for(int d=0; d<FDepth; d++)
			{
				FReal[d] = new float[FWidth * FHeight];
				FImaginary[d] = new float[FWidth * FHeight];
			}
			int x, y;
			for(y=0; y<FHeight; y++)
			{
				for(x=0; x<FWidth; x++)
				{
					for(int d=0; d<FDepth; d++)
					{
						FReal[d][FWidth * y + x] = image[x, y, d];
						FImaginary[d][FWidth * y + x] = 0.0f;
					}
				}
			}
		}

		/// <summary>
		/// Same as the single-image form but takes the imaginary parts from im, which must be the
		/// same size with at least FDepth channels.
		/// </summary>
		public void DataSet(iImage re, iImage im)
		{
			int x, y, d;
			int dep = re.Depth;
			FWidth = re.Width;
			FHeight = re.Height;
			X_EXP = (int)Math.Log(FWidth , 2);
			Y_EXP = (int)Math.Log(FHeight , 2);
			if(dep > 3) FDepth = 3;
			else FDepth = dep;
			FReal = new float[FDepth][];
			FImaginary = new float[FDepth][];
			for(x=0; x<FDepth; x++)
			{
				FReal[x] = new float[FWidth * FHeight];
				FImaginary[x] = new float[FWidth * FHeight];
			}
			for(x=0; x<Width; x++)
			{
				for(y=0; y<Height; y++)
				{
					for(d=0; d<FDepth; d++)
					{
						FReal[d][FWidth * y + x] = re[x, y, d];
						FImaginary[d][FWidth * y + x] = im[x, y, d];
					}
				}
			}
		}

		public void DataSet(float[][] re, float[][] im, int width, int height)
		{
			int x, d;
			int dep = re.Length;
			FWidth = width;
			FHeight = height;
			X_EXP = (int)Math.Log((double)FWidth, 2);
			Y_EXP = (int)Math.Log((double)FHeight, 2);
			if(dep > 3) FDepth = 3;
			else FDepth = dep;
			FReal = new float[FDepth][];
			FImaginary = new float[FDepth][];
			for(x=0; x<FDepth; x++)
			{
				FReal[x] = new float[FWidth * FHeight];
				FImaginary[x] = new float[FWidth * FHeight];
			}
			for(d=0; d<FDepth; d++)
			{
				// Each kept channel becomes a clone of the caller's array, so transforms do not
				// alter re or im; the arrays are assumed to hold width*height values.
				FReal[d] = (float[])re[d].Clone();
				FImaginary[d] = (float[])im[d].Clone();
			}
		}
		
		/// <summary>
		/// For every channel, transforms in place the length samples starting at start with a
		/// decimation-in-frequency radix-2 butterfly. It runs ex stages, each halving the span half
		/// and doubling the group count l, with twiddles at table index k*l. Results come out in
		/// bit-reversed order and birv restores natural order. length must be 2^ex, and the tables
		/// must hold at least length/2 entries built by cstb for the same length.
		/// </summary>
		public unsafe void FFT1D(ref float[][] re, ref float[][] im, int start, int length, int ex, float[] sinTbl, float[] cosTbl)
		{
			unsafe
			{
				for(int d=0; d<FDepth; d++)
				{
					// The channel rows are pinned so the butterfly can index them through pointers
					// relative to start.
					fixed(float* a_rl = &re[d][start])
					{
						fixed(float* a_im = &im[d][start])
						{
							float* rl = a_rl;
							float* imag = a_im;

							int j, k, l, h, i, I, j2, half;
							int jj;
							float rl_sj, rl_i, im_sj, im_i;
							
							// With OPT 1, negating odd samples multiplies the row by (-1)^n, which
							// shifts the spectrum by length/2 so the zero frequency sits in the
							// middle; the same negation is applied to the outputs after
							// reordering.
							if(OPT == 1)
							{
								for(j=1; j<length; j+=2)
								{
									rl[j] = -rl[j];
									imag[j] = -imag[j];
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
									for(k=0; k<half; k++)
									{
										jj = j2 + k;
										i = jj + half;
										rl_sj = rl[jj];
										im_sj = imag[jj];
										rl_i = rl[i];
										im_i = imag[i];
										rl[jj] = rl_sj + rl_i;
										imag[jj] = im_sj + im_i;
										rl_sj = rl_sj - rl_i;
										im_sj = im_sj - im_i;
										// Upper element of each pair: (a-b) times the twiddle cos
										// h + i sin h as a complex product. With length 8, the
										// first stage has half 4 and h runs 0, 1, 2, 3.
										rl[i] = rl_sj*cosTbl[h] - im_sj*sinTbl[h];
										imag[i] = rl_sj*sinTbl[h] + im_sj*cosTbl[h];
										h += l;
									}
									j2 += 2 * half;
								}
								l *= 2;
							}
							// birv rewrites the pinned arrays through their managed references, so
							// the pointers rl and imag see the reordered data in the final
							// negation.
							birv(ref re[d], start, length, ex);
							birv(ref im[d], start, length, ex);
							if(OPT == 1)
							{
								for(j=1; j<length; j+=2)
								{
									rl[j] = -rl[j];
									imag[j] = -imag[j];
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// inv picks the sign of the twiddle angle through cstb, and a negative value gives the
		/// inverse kernel. No division by FWidth*FHeight is done for either direction. The row pass
		/// works in place on FReal/FImaginary; the column pass works on the transposed copies in
		/// rl_w/im_w, where column x starts at FHeight*x.
		/// </summary>
		public void FFT2D(int inv)
		{
			int i;
			float[][] rl_w = new float[FDepth][];
			for(i=0; i<FDepth; i++)
			{
				rl_w[i] = new float[FWidth * FHeight];
			}
			float[][] im_w = new float[FDepth][];
			for(i=0; i<FDepth; i++)
			{
				im_w[i] = new float[FWidth * FHeight];
			}
			float[] x_sin = new float[FWidth];
			float[] x_cos = new float[FWidth];
			float[] y_sin = new float[FHeight];
			float[] y_cos = new float[FHeight];
			cstb(FWidth, inv, ref x_sin, ref x_cos);
			cstb(FHeight, inv, ref y_sin, ref y_cos);
			for(i=0; i<FHeight; i++)
			{
				FFT1D(ref FReal, ref FImaginary, FWidth * i, FWidth, X_EXP, x_sin, x_cos);
			}
			rvmtx1(ref FReal, ref rl_w);
			rvmtx1(ref FImaginary, ref im_w);
			for(i=0; i<FWidth; i++)
			{
				FFT1D(ref rl_w, ref im_w, FHeight * i, FHeight, Y_EXP, y_sin, y_cos);
			}
			rvmtx2(ref rl_w, ref FReal);
			rvmtx2(ref im_w, ref FImaginary);			
		}
	
		public static bool IsPowerOfTwo(int x)
		{
			// Clears the lowest set bit; the result is 0 only when at most one bit is set, so 0
			// also counts as a power of two.
			return (x & (x-1)) == 0;
		}
		
		public static int PowerOfTwo(int x)
		{
			// Smallest power of two not below x, starting at 2: 5 gives 8, 8 gives 8, and 0 or 1
			// give 2.
			int p = 2;
			while(x > p) p *= 2;
			return p;
		}

		public void rvmtx1(ref float[][] src, ref float[][] dest)
		{
			for(int d=0; d<FDepth; d++)
			{
				for(int y=0; y<FHeight; y++)
				{
					for(int x=0; x<FWidth; x++)
					{
						// Transpose: element (x, y) moves to column-major offset FHeight*x + y, so
						// each column becomes a contiguous run of FHeight values for FFT1D.
						dest[d][FHeight * x + y] = src[d][FWidth * y + x];
					}
				}
			}
		}
		
		public void rvmtx2(ref float[][] src, ref float[][] dest)
		{
			for(int d=0; d<FDepth; d++)
			{
				for(int y=0; y<FHeight; y++)
				{
					for(int x=0; x<FWidth; x++)
					{
						// Inverse of rvmtx1, back to row-major offset FWidth*y + x.
						dest[d][FWidth * y + x] = src[d][FHeight * x + y];
					}
				}
			}
		}

		public void cstb(int length, int inv, ref float[] sinTbl, ref float[] cosTbl)
		{
			// Base angle -2π/length for the forward kernel, made positive for inv < 0; entry j
			// holds the sine and cosine of j times that angle.
			float theta = (float)((-6.283185307179586) / length);
		
			if(inv < 0)
			{
				theta = -theta;
			}
			float z;
			for(int j=0; j<length; j++)
			{
				z = j * theta;
				sinTbl[j] = (float)Math.Sin(z);
				cosTbl[j] = (float)Math.Cos(z);
			}
		}
		
		/// <summary>
		/// Reorders length values at start into bit-reversed index order using ex bits. Example
		/// with ex 3: j 1 (001) reads from 4 (100), and j 6 (110) reads from 3 (011). Values are
		/// gathered into w first so none is overwritten before it is read.
		/// </summary>
		public void birv(ref float[] data, int start, int length, int ex)
		{
			int j, i, n, l;
			float[] w = new float[length];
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
	}
}
