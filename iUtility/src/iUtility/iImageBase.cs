/*
 * Holds a multi-channel image as floats in planar order, where each channel is one contiguous W×H
 * plane at offset W*H*channel, plus a separate W×H alpha array, and converts between that layout
 * and GDI+ bitmaps. Constructors fill the planes from a Bitmap through the Bmp2Bit readers, from
 * interleaved bytes, or leave them zeroed; every constructor except the copy one sets all alpha
 * values to 255. The Get methods go the other way: RgbData converts non-RGB colour models first,
 * then myDepth picks a Bit2Bmp writer that rounds or truncates, clamps each value to 0–255 and
 * writes BGR(A) bytes. The indexers, GetImage, SelectImage and ReDepth all assume the same planar
 * layout with planes in R, G, B order and plane 3 used as bitmap alpha.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace iUtility
{
	/// <summary>
	/// データ構造用のクラス
	/// ENVI#のImageに相当する
	/// </summary>
	public abstract class iImageBase
	{
		#region 変数
		/// <summary>
		/// X方向ピクセル数
		/// </summary>
		protected int myWidth;

		/// <summary>
		/// Y方向ピクセル数
		/// </summary>
		protected int myHeight;

		/// <summary>
		/// Z方向ピクセル数
		/// </summary>
		protected int myDepth;

		/// <summary>
		/// データ構造
		/// </summary>
		public float[] myData = null;

		/// <summary>
		/// 透明情報保持用
		/// </summary>
		protected float[] myAlphaData = null;

		/// <summary>
		/// Rgb, Gray, Ycc, Cmyk, Lab, Xyz, Hsl
		/// </summary>
		protected iEnum.ImageType m_type;
		#endregion
		#region メソッド
		#region Bmp2Bitメソッド

		/// <summary>
		/// 透明度なしDIB画像からデータ構造に変換．
		/// </summary>
		/// <param name="bmp"></param>
		/// <returns></returns>
		private unsafe float[] Bmp2Bit8(Bitmap bmp)
		{
			// Reads one byte per pixel into a single plane; for an indexed 8-bit bitmap these
			// bytes are palette indices, not colours.
			int X = bmp.Width;
			int Y = bmp.Height;
			float[] data = new float[X*Y];
			Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
			BitmapData bmpd = bmp.LockBits(rect, ImageLockMode.ReadOnly, bmp.PixelFormat);
			// Rows are taken to be padded to a multiple of 4 bytes: with X = 5 a row holds 5 pixel
			// bytes plus padding 3, so the pointer skips 3 bytes after each row.
			int padding = X % 4 == 0 ? 0 : 4 - X % 4;

			try {
				// The pointer walks the locked buffer in memory order, row by row, and data is
				// filled row-major, so both advance together.
				byte* p = (byte*)bmpd.Scan0.ToPointer();
				for (int yy = 0; yy < Y; ++yy) {
					for (int xx = 0; xx < X; ++xx) {
						data[X*yy+xx] = *p++;
					}
					p += padding;
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImage::Bmp2Bit8(Bitmap)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImage::Bmp2Bit8(Bitmap)[{0}]", e.Message);
				throw e;
			}
			finally {
				// UnlockBits sits in finally so the bitmap is unlocked whether the copy succeeds
				// or throws; the catch blocks only log and rethrow.
				bmp.UnlockBits(bmpd);
				bmpd = null;
			}
			return data;
		}

		/// <summary>
		/// //透明度なしDIB画像からデータ構造に変換．
		/// </summary>
		/// <param name="bmp"></param>
		/// <returns></returns>
		private unsafe float[] Bmp2Bit24(Bitmap bmp)
		{
			// Output has three planes of X*Y floats: R at offset 0, G at X*Y and B at 2*X*Y.
			int X = bmp.Width; 
			int Y = bmp.Height;
			float[] data = new float[X*Y*3];
			Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
			BitmapData bmpd = bmp.LockBits(rect, ImageLockMode.ReadOnly, bmp.PixelFormat);
			// A 24-bit row is X*3 bytes padded to a multiple of 4: X = 5 gives 15 bytes and
			// padding 1, X = 4 gives 12 bytes and padding 0.
			int padding = X * 3 % 4 == 0 ? 0 : 4 - X * 3 % 4;

			try {
				byte* p = (byte*)bmpd.Scan0.ToPointer();
				for (int yy = 0; yy < Y; ++yy) {
					for (int xx = 0; xx < X; ++xx) {
						int index = X*yy+xx;
						// Bitmap memory holds each pixel as B, G, R, so the first byte goes to the
						// third plane and the third byte to the first, leaving the planes in R, G,
						// B order.
						data[index + X*Y*2] = *p++;	//B
						data[index + X*Y]   = *p++;	//G
						data[index]         = *p++;	//R
					}
					p += padding;
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImage::Bmp2Bit24(Bitmap)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImage::Bmp2Bit24(Bitmap)[{0}]", e.Message);
				throw e;
			}
			finally {
				bmp.UnlockBits(bmpd);
				bmpd = null;
			}
			return data;
		}

		/// <summary>
		/// 透明度ありDIB画像からデータ構造に変換．
		/// </summary>
		/// <param name="bmp"></param>
		/// <returns></returns>
		private unsafe float[] Bmp2Bit32(Bitmap bmp)
		{
			// Produces four planes: R, G, B and the bitmap's own alpha as plane 3; this method
			// does not touch myAlphaData.
			int X = bmp.Width; 
			int Y = bmp.Height;
			float[] data = new float[X*Y*4];
			Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
			BitmapData bmpd = bmp.LockBits(rect, ImageLockMode.ReadOnly, bmp.PixelFormat);

			try {
				byte* p = (byte*)bmpd.Scan0.ToPointer();
				// No padding step: a 32-bit row is X*4 bytes, already a multiple of 4.
				for (int yy = 0; yy < Y; ++yy) {
					for (int xx = 0; xx < X; ++xx) {
						int index = X*yy+xx;
						data[index + X*Y*2] = *p++;	//B
						data[index + X*Y]   = *p++;	//G
						data[index]         = *p++;	//R
						// The fourth byte of each pixel is alpha and lands three plane sizes past
						// index.
						data[index + X*Y*3] = *p++;	//A
					}
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImage::Bmp2Bit32(Bitmap)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImage::Bmp2Bit32(Bitmap)[{0}]", e.Message);
				throw e;
			}
			finally {
				bmp.UnlockBits(bmpd);
				bmpd = null;
			}
			return data;
		}
		#endregion

		#region Bit2Bmpメソッド
		/// <summary>
		/// データを透明度なしDIB画像に変換
		/// </summary>
		/// <param name="data"></param>
		/// <param name="dwidth"></param>
		/// <param name="dheight"></param>
		/// <returns></returns>
		private Bitmap Bit82Bmp(float[] data, int dwidth, int dheight)
		{
			// Whole-image form: starts at (0, 0) and asks for the full dwidth×dheight region.
			return Bit82Bmp(data, dwidth, dheight, 0, 0, dwidth, dheight);
		}

		/// <summary>
		/// データを透明度なしDIB画像に変換
		/// </summary>
		/// <param name="data"></param>
		/// <param name="dwidth"></param>
		/// <param name="dheight"></param>
		/// <param name="startx"></param>
		/// <param name="starty"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		private unsafe Bitmap Bit82Bmp(float[] data, int dwidth, int dheight, int startx, int starty, int width, int height)
		{
			// Clamps the requested width and height so the copied region stays inside the source.
			if (startx + width > dwidth) width = dwidth - startx;
			if (starty + height > dheight) height = dheight - starty;
			// Output is always 24-bit; the single plane is repeated into B, G and R, giving a gray
			// picture.
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			int pixelSize = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;
			Rectangle rect = new Rectangle(0, 0, width, height);
			BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
			// Padding follows the width of the new bitmap, not the source: width 5 gives 15 bytes
			// per row and padding 1.
			int padding = width * 3 % 4 == 0 ? 0 : 4 - width * 3 % 4;
			int R, G, B;

			try {
				byte* p = (byte*)bmpData.Scan0.ToPointer();
				for (int yy = 0; yy < height; ++yy) {
					for (int xx = 0; xx < width; ++xx) {
						// The index uses the full source width dwidth, not the region width, so
						// each region row is read at its offset inside the source row.
						int index = dwidth * (starty+yy) + (startx+xx);
						// Math.Round then clamp: 300.4 becomes 300 and is written as 255, -2.6
						// becomes -3 and is written as 0; a midpoint such as 2.5 rounds to the
						// even value 2.
						int v     = (int)Math.Round(data[index]);
						R = v;
						G = v;
						B = v;
						*p++ = (byte)(B > 255 ? 255 : (B < 0 ? 0 : B));
						*p++ = (byte)(G > 255 ? 255 : (G < 0 ? 0 : G));
						*p++ = (byte)(R > 255 ? 255 : (R < 0 ? 0 : R));
					}
					// Skips the row padding so the next row starts on its 4-byte boundary.
					p += padding;
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImage::Bit82Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImage::Bit82Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			finally {
				bmp.UnlockBits(bmpData);
				bmpData = null;
			}
			return bmp;
		}

		/// <summary>
		/// Whole-image form of the three-plane writer below.
		/// </summary>
		private Bitmap Bit242Bmp(float[] data, int dwidth, int dheight)
		{
			return Bit242Bmp(data, dwidth, dheight, 0, 0, dwidth, dheight);
		}

		/// <summary>
		/// データを透明度なしDIB画像に変換
		/// </summary>
		/// <param name="data"></param>
		/// <param name="dwidth"></param>
		/// <param name="dheight"></param>
		/// <param name="startx"></param>
		/// <param name="starty"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		private unsafe Bitmap Bit242Bmp(float[] data, int dwidth, int dheight, int startx, int starty, int width, int height)
		{
			// Clamps the region to the source the same way as Bit82Bmp; startx and starty
			// themselves are used as given.
			if (startx + width > dwidth) width = dwidth - startx;
			if (starty + height > dheight) height = dheight - starty;
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			int pixelSize = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;
			Rectangle rect = new Rectangle(0, 0, width, height);
			BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
			int padding = width * 3 % 4 == 0 ? 0 : 4 - width * 3 % 4;
			int R, G, B;

			try {
				byte* p = (byte*)bmpData.Scan0.ToPointer();
				for (int yy = 0; yy < height; ++yy) {
					for (int xx = 0; xx < width; ++xx) {
						// The source planes are dwidth*dheight apart, so G and B are read one and
						// two plane sizes past the R index.
						int index = dwidth * (starty+yy) + (startx+xx);
						R = (int)Math.Round(data[index]);
						G = (int)Math.Round(data[index+dwidth*dheight]);
						B = (int)Math.Round(data[index+dwidth*dheight*2]);
						*p++ = (byte)(B > 255 ? 255 : (B < 0 ? 0 : B));
						*p++ = (byte)(G > 255 ? 255 : (G < 0 ? 0 : G));
						*p++ = (byte)(R > 255 ? 255 : (R < 0 ? 0 : R));
					}
					// Same 24-bit row padding as in Bit82Bmp.
					p += padding;
				}
			}
			catch (IndexOutOfRangeException e) {
				Console.WriteLine("iImage::Bit242Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e) {
				Console.WriteLine("iImage::Bit242Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			finally {
				bmp.UnlockBits(bmpData);
				bmpData = null;
			}
			return bmp;
		}

		/// <summary>
		/// Whole-image form of the gray writer below.
		/// </summary>
		private Bitmap Bit242GrayBmp(float[] data, int dwidth, int dheight)
		{
			return Bit242GrayBmp(data, dwidth, dheight, 0, 0, dwidth, dheight);
		}

		/// <summary>
		/// データを透明度なしDIB画像に変換
		/// </summary>
		/// <param name="data"></param>
		/// <param name="dwidth"></param>
		/// <param name="dheight"></param>
		/// <param name="startx"></param>
		/// <param name="starty"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		private unsafe Bitmap Bit242GrayBmp(float[] data, int dwidth, int dheight, int startx, int starty, int width, int height)
		{
			// Region clamping as in the other writers: startx = 6 with width 10 on an 8-wide
			// source leaves width 2.
			if (startx + width > dwidth) width = dwidth - startx;
			if (starty + height > dheight) height = dheight - starty;
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			int pixelSize = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;
			Rectangle rect = new Rectangle(0, 0, width, height);
			BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
			int padding = width * 3 % 4 == 0 ? 0 : 4 - width * 3 % 4;
			int R, G, B, v;

			try {
				byte* p = (byte*)bmpData.Scan0.ToPointer();
				for (int yy = 0; yy < height; ++yy) {
					for (int xx = 0; xx < width; ++xx) {
						int index = dwidth * (starty+yy) + (startx+xx);
						// Values are truncated by the int cast here, not rounded as in Bit242Bmp,
						// so 199.9 becomes 199.
						R = (int)data[index];
						G = (int)data[index+dwidth*dheight];
						B = (int)data[index+dwidth*dheight*2];
						// Integer luma: the weights 77, 150 and 29 sum to 256, so the shift by 8
						// divides by 256. R = G = B = 200 gives 51200 >> 8 = 200; pure red 255
						// gives 19635 >> 8 = 76.
						v = (77 * R + 150 * G + 29 * B) >> 8;
						// Only the weighted sum is clamped, not each channel: R = 400 with G = B =
						// 0 gives 30800 >> 8 = 120, which passes unchanged.
						v = v > 255 ? 255 : (v < 0 ? 0 : v);
						*p++ = (byte)v;
						*p++ = (byte)v;
						*p++ = (byte)v;
					}
					p += padding;
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImage::Bit242Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImage::Bit242Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			finally {
				bmp.UnlockBits(bmpData);
				bmpData = null;
			}
			return bmp;
		}

		/// <summary>
		/// データを透明度付きDIB画像に変換
		/// </summary>
		/// <param name="data"></param>
		/// <param name="dwidth"></param>
		/// <param name="dheight"></param>
		/// <returns></returns>
		///
		private Bitmap Bit322Bmp(float[] data, int dwidth, int dheight)
		{
			// Whole-image form of the four-plane writer below.
			return Bit322Bmp(data, dwidth, dheight, 0, 0, dwidth, dheight);
		}

		/// <summary>
		/// データを透明度付きDIB画像に変換
		/// </summary>
		/// <param name="data"></param>
		/// <param name="dwidth"></param>
		/// <param name="dheight"></param>
		/// <param name="startx"></param>
		/// <param name="starty"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		private unsafe Bitmap Bit322Bmp(float[] data, int dwidth, int dheight, int startx, int starty, int width, int height)
		{
			if (startx + width > dwidth) width = dwidth - startx;
			if (starty + height > dheight) height = dheight - starty;
			// 32-bit ARGB output; plane 3 of the source becomes each pixel's alpha byte, and
			// myAlphaData is not read.
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			int pixelSize = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;
			Rectangle rect = new Rectangle(0, 0, width, height);
			BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
			// With pixelSize 4 a row is width*4 bytes, so padding always comes out 0.
			int padding = width * pixelSize % 4 == 0 ? 0 : 4 - width * pixelSize % 4;
			int B=0, G=0, R=0, A=0;

			try {
				byte* p = (byte*)bmpData.Scan0.ToPointer();
				for (int yy = 0; yy < height; ++yy) {
					for (int xx = 0; xx < width; ++xx) {
						int index = dwidth * (starty+yy) + (startx+xx);
						R = (int)Math.Round(data[index]);
						G = (int)Math.Round(data[index+dwidth*dheight]);
						B = (int)Math.Round(data[index+dwidth*dheight*2]);
						// Plane 3 is read three plane sizes past index, so the source must hold at
						// least 4*dwidth*dheight floats or the read throws.
						A = (int)Math.Round(data[index+dwidth*dheight*3]);
						*p++ = (byte)(B > 255 ? 255 : (B < 0 ? 0 : B));
						*p++ = (byte)(G > 255 ? 255 : (G < 0 ? 0 : G));
						*p++ = (byte)(R > 255 ? 255 : (R < 0 ? 0 : R));
						*p++ = (byte)(A > 255 ? 255 : (A < 0 ? 0 : A));
					}
					p += padding;
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImage::Bit322Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImage::Bit322Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			finally {
				bmp.UnlockBits(bmpData);
				bmpData = null;
			}
			return bmp;
		}

		/// <summary>
		/// Whole-image form of the gray writer with alpha below.
		/// </summary>
		private Bitmap Bit322GrayBmp(float[] data, int dwidth, int dheight)
		{
			return Bit322GrayBmp(data, dwidth, dheight, 0, 0, dwidth, dheight);
		}

		/// <summary>
		/// データを透明度付きDIB画像に変換
		/// </summary>
		/// <param name="data"></param>
		/// <param name="dwidth"></param>
		/// <param name="dheight"></param>
		/// <param name="startx"></param>
		/// <param name="starty"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		private unsafe Bitmap Bit322GrayBmp(float[] data, int dwidth, int dheight, int startx, int starty, int width, int height)
		{
			if (startx + width > dwidth) width = dwidth - startx;
			if (starty + height > dheight) height = dheight - starty;
			// Gray goes into B, G and R while plane 3 is still written as the alpha byte.
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			int pixelSize = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;
			Rectangle rect = new Rectangle(0, 0, width, height);
			BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
			int padding = width * pixelSize % 4 == 0 ? 0 : 4 - width * pixelSize % 4;
			int B, G, R, A, v;

			try {
				byte* p = (byte*)bmpData.Scan0.ToPointer();
				for (int yy = 0; yy < height; ++yy) {
					for (int xx = 0; xx < width; ++xx) {
						int index = dwidth * (starty+yy) + (startx+xx);
						// Channels are truncated by the int cast before the luma step, as in
						// Bit242GrayBmp.
						R = (int)data[index];
						G = (int)data[index+dwidth*dheight];
						B = (int)data[index+dwidth*dheight*2];
						A = (int)data[index+dwidth*dheight*3];
						// Same 77/150/29 luma as the three-plane gray writer; alpha is clamped
						// separately and not mixed in.
						v = (77 * R + 150 * G + 29 * B) >> 8;
						v = v > 255 ? 255 : (v < 0 ? 0 : v);
						*p++ = (byte)v;
						*p++ = (byte)v;
						*p++ = (byte)v;
						*p++ = (byte)(A > 255 ? 255 : (A < 0 ? 0 : A));
					}
					p += padding;
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImage::Bit322Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImage::Bit322Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			finally {
				bmp.UnlockBits(bmpData);
				bmpData = null;
			}
			return bmp;
		}
		#endregion
		#region Getメソッド
		/// <summary>
		/// The planes in RGB for the drawing methods: non-RGB colour models are converted, and Rgb
		/// and Gray give myData itself, which the drawing methods only read.
		/// </summary>
		private float[] RgbData()
		{
			// Gray and Rgb both fall to the default branch; Ycc is the only conversion that is
			// also given myDepth.
			switch (m_type) {
				case iEnum.ImageType.Ycc:
					return iImageUtils.Ycc2Rgb(myData, myWidth, myHeight, myDepth);
				case iEnum.ImageType.Cmyk:
					return iImageUtils.Cmyk2Rgb(myData, myWidth, myHeight);
				case iEnum.ImageType.Lab:
					return iImageUtils.Lab2Rgb(myData, myWidth, myHeight);
				case iEnum.ImageType.Xyz:
					return iImageUtils.Xyz2Rgb(myData, myWidth, myHeight);
				case iEnum.ImageType.Hsl:
					return iImageUtils.Hsl2Rgb(myData, myWidth, myHeight);
				default:
					return myData;
			}
		}

		/// <summary>
		/// 全画像をビットマップで返す
		/// </summary>
		/// <returns></returns>
		public Bitmap GetBitmap()
		{
			// The result stays null for a depth other than 1, 3, 4 or 5.
			Bitmap bmp = null;
			float[] datas = RgbData();

			// myDepth, not the colour model, picks the writer; the model only decides whether
			// RgbData converts first.
			switch (myDepth) {
				case 1:
					bmp = Bit82Bmp(datas, myWidth, myHeight);
					break;
				case 3:
					bmp = Bit242Bmp(datas, myWidth, myHeight);
					break;
				case 4:
					bmp = Bit322Bmp(datas, myWidth, myHeight);
					break;
				case 5:	//CMYK + Alpha専用
					// Bit322Bmp reads only the first four planes of datas, so anything beyond
					// plane 3 has no effect on the bitmap.
					bmp = Bit322Bmp(datas, myWidth, myHeight);
					break;
				default:
					return bmp;
			}
			return bmp;
		}

		/// <summary>
		/// データから指定領域をビットマップで返す
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public Bitmap GetBitmap(int x, int y, int width, int height)
		{
			// x and y are passed on unchecked; the writers clamp only width and height to the
			// source.
			Bitmap bmp = null;
			// The whole image goes through RgbData even when only a small region is requested.
			float[] datas = RgbData();

			switch (myDepth) {
				case 1:
					bmp = Bit82Bmp(datas, myWidth, myHeight, x, y, width, height);
					break;
				case 3:
					bmp = Bit242Bmp(datas, myWidth, myHeight, x, y, width, height);
					break;
				case 4:
					bmp = Bit322Bmp(datas, myWidth, myHeight, x, y, width, height);
					break;
				case 5:	//CMYK + Alpha専用
					bmp = Bit322Bmp(datas, myWidth, myHeight, x, y, width, height);
					break;
				default:
					return bmp;
			}
			return bmp;
		}

		/// <summary>
		/// データをモノクロビットマップに変換して返す
		/// </summary>
		/// <returns></returns>
		public Bitmap GetGrayBitmap()
		{
			// A one-plane image needs no luma step, so it uses the same writer as GetBitmap.
			Bitmap bmp = null;
			float[] datas = RgbData();

			switch (myDepth) {
				case 1:
					bmp = Bit82Bmp(datas, myWidth, myHeight);
					break;
				case 3:
					// Three-plane data goes through the luma writer; depths 4 and 5 use the writer
					// that keeps plane 3 as alpha.
					bmp = Bit242GrayBmp(datas, myWidth, myHeight);
					break;
				case 4:
					bmp = Bit322GrayBmp(datas, myWidth, myHeight);
					break;
				case 5: //CMYK + Alpha専用
					bmp = Bit322GrayBmp(datas, myWidth, myHeight);
					break;
				default:
					return bmp;
			}
			return bmp;
		}

		/// <summary>
		/// src, maskを受取り、maskで境界を区切る
		/// </summary>
		/// <param name="src"></param>
		/// <param name="mask"></param>
		/// <returns></returns>
		public static iImage SelectImage(iImage src, iImage mask)
		{
			// A null mask, or one whose width or height differs, returns src itself, not a copy.
			if (mask == null) return src;
			else if (src.Width != mask.Width || src.Height != mask.Height) return src;

			int width = src.Width;
			int height = src.Height;
			int depth = src.Depth;
			// The result always has four channels, and transparency is written both to plane 3 and
			// to its alpha array.
			iImage ret = new iImage(width, height, 4);
			try {
				for (int yy = 0; yy < height; yy++) {
					for (int xx = 0; xx < width; xx++) {
						if (depth == 1) {
							// mask[xx, yy] reads plane 0 of the mask; exactly 0 keeps the source
							// pixel, while any other value, even 0.5, makes it transparent white.
							if (mask[xx,yy] == 0) {
								// A one-channel source is repeated into R, G and B and made fully
								// opaque.
								ret[xx, yy, 2] = ret[xx, yy, 1] = ret[xx, yy, 0] = src[xx, yy];
								ret[xx, yy, 3] = 255;
								ret.SetAlpha(xx, yy, 255);
							}
							else {
								ret[xx, yy, 2] = ret[xx, yy, 1] = ret[xx, yy, 0] = 255;
								ret[xx, yy, 3] = 0;
								ret.SetAlpha(xx, yy, 0);
							}
						}
						else {
							if (mask[xx, yy] == 0) {
								ret[xx, yy, 0] = src[xx, yy, 0];
								ret[xx, yy, 1] = src[xx, yy, 1];
								ret[xx, yy, 2] = src[xx, yy, 2];
								// Only a four-channel source keeps its own plane 3 and alpha
								// values; other depths become opaque 255.
								if (depth == 4) {
									ret[xx, yy, 3] = src[xx, yy, 3];
									ret.SetAlpha(xx, yy, src.GetAlpha(xx, yy));
								}
								else {
									ret[xx, yy, 3] = 255;
									ret.SetAlpha(xx, yy, 255);
								}
							}
							else {
								// Masked-out pixel: white, with alpha 0 in both plane 3 and the
								// alpha array.
								ret[xx, yy, 2] = ret[xx, yy, 1] = ret[xx, yy, 0] = 255;
								ret[xx, yy, 3] = 0;
								ret.SetAlpha(xx, yy, 0);
							}
						}
					}
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImage::SelectImage(iImage, iImage)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImage::SelectImage(iImage, iImage)[{0}]", e.Message);
				throw e;
			}
			return ret;
		}

		/// <summary>
		/// 指定した番号画像をモノクロビットマップで返す
		/// </summary>
		public Bitmap GetOneColorBitmap(int no)
		{
			// Defaults flg to true, so CMYK planes come out inverted.
			return GetOneColorBitmap(no, true);
		}

		/// <summary>
		/// 指定した番号画像をモノクロビットマップで返す
		/// </summary>
		public unsafe Bitmap GetOneColorBitmap(int no, bool flg)
		{
			// An out-of-range channel number gives null rather than throwing.
			if (no >= this.Depth || no < 0) return null;
			Bitmap bmp = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppArgb);
			int pixelSize = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;
			Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
			BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
			int padding = this.Width * pixelSize % 4 == 0 ? 0 : 4 - this.Width * pixelSize % 4;
			// bibun and magic give value = (bibun - v) * magic: by default (0 - v) * -1 = v, the
			// value itself; for a Cmyk image with flg set it is 255 - v, so v = 200 shows as 55
			// and full ink shows black.
			float bibun = 0;
			float magic = -1;

			if (flg) {
				if (m_type == iEnum.ImageType.Cmyk) {
					bibun = 255;
					magic = 1;
				}
			}

			try {
				float B, G, R, A;
				byte* p = (byte*)bmpData.Scan0.ToPointer();
				// The plane is read straight from myData, not through RgbData; the fixed pointer
				// starts at plane no and walks W*H floats in row order.
				fixed (float* inP = &myData[this.Width*this.Height*no]) {
					float* inP2 = inP;
					for (int yy = 0; yy < this.Height; ++yy) {
						for (int xx = 0; xx < this.Width; ++xx) {
							R = (bibun - *inP2) * magic;
							G = (bibun - *inP2) * magic;
							B = (bibun - *inP2) * magic;
							// Alpha is always opaque; each float is clamped to 0–255 and then
							// truncated by the byte cast, so 127.8 is written as 127.
							A = 255;
							*p++ = (byte)(B > 255 ? 255 : (B < 0 ? 0 : B));
							*p++ = (byte)(G > 255 ? 255 : (G < 0 ? 0 : G));
							*p++ = (byte)(R > 255 ? 255 : (R < 0 ? 0 : R));
							*p++ = (byte)(A > 255 ? 255 : (A < 0 ? 0 : A));
							++inP2;
						}
						// Padding is always 0 for this 32-bit format.
						p += padding;
					}
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImage::GetOneColorBitmap(int)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImage::GetOneColorBitmap(int)[{0}]", e.Message);
				throw e;
			}
			finally {
				bmp.UnlockBits(bmpData);
				bmpData = null;
			}
			return bmp;
		}

		/// <summary>
		/// 指定した番号画像をビットマップで返す
		/// </summary>
		public Bitmap GetOneColorBitmap(int no, System.Drawing.Color col)
		{
			// Defaults flg to true, as the gray overload does.
			return GetOneColorBitmap (no, col, true);
		}

		/// <summary>
		/// 指定した番号画像をビットマップで返す
		/// </summary>
		public unsafe Bitmap GetOneColorBitmap(int no, System.Drawing.Color col, bool flg)
		{
			// The channel check, the bibun/magic mapping and the plane walk are the same as in the
			// gray GetOneColorBitmap.
			if (no >= this.Depth || no < 0) return null;
			Bitmap bmp = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppArgb);
			int pixelSize = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;
			Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
			BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
			int padding = this.Width * pixelSize % 4 == 0 ? 0 : 4 - this.Width * pixelSize % 4;
			float bibun = 0;
			float magic = -1;

			if (flg) {
				if (m_type == iEnum.ImageType.Cmyk) {
					bibun = 255;
					magic = 1;
				}
			}

			try {
				float B, G, R, A;
				byte* p = (byte*)bmpData.Scan0.ToPointer();
				fixed (float* inP = &myData[this.Width*this.Height*no]) {
					float* inP2 = inP;
					for (int yy = 0; yy < this.Height; ++yy) {
						for (int xx = 0; xx < this.Width; ++xx) {
							// Colour equality in System.Drawing also compares the known-colour
							// identity, so a colour built with Color.FromArgb(255, 0, 0) does not
							// match Color.Red and falls to the gray branch.
							if (col == System.Drawing.Color.Red) {
								R = (bibun - *inP2) * magic;
								G = B = 0;
							}
							else if (col == System.Drawing.Color.Green) {
								G = (bibun - *inP2) * magic;
								R = B = 0;
							}
							else if (col == System.Drawing.Color.Blue) {
								B = (bibun - *inP2) * magic;
								R = G = 0;
							}
							else if (col == System.Drawing.Color.Magenta) {
								// Mixed colours light two channels: Magenta fills R and B, Cyan G
								// and B, Yellow R and G, each with the same mapped value.
								R = B = (bibun - *inP2) * magic;
								G = 0;
							}
							else if (col == System.Drawing.Color.Cyan) {
								G = B = (bibun - *inP2) * magic;
								R = 0;
							}
							else if (col == System.Drawing.Color.Yellow) {
								R = G = (bibun - *inP2) * magic;
								B = 0;
							}
							else {
								// Any colour not listed gives a gray pixel, the same as the
								// overload without a colour.
								R = G = B = (bibun - *inP2) * magic;
							}
							A = 255;
							*p++ = (byte)(B > 255 ? 255 : (B < 0 ? 0 : B));
							*p++ = (byte)(G > 255 ? 255 : (G < 0 ? 0 : G));
							*p++ = (byte)(R > 255 ? 255 : (R < 0 ? 0 : R));
							*p++ = (byte)(A > 255 ? 255 : (A < 0 ? 0 : A));
							++inP2;
						}
						p += padding;
					}
				}
			}
			catch (IndexOutOfRangeException e) {
				Console.WriteLine("iImage::GetOneColorBitmap(int)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e) {
				Console.WriteLine("iImage::GetOneColorBitmap(int)[{0}]", e.Message);
				throw e;
			}
			finally {
				bmp.UnlockBits(bmpData);
				bmpData = null;
			}
			return bmp;
		}

		/// <summary>
		/// 指定した番号画像を返す
		/// </summary>
		public iImage GetOneColorImage(int no)
		{
			// Defaults flg to true, so a CMYK plane is inverted.
			return GetOneColorImage(no, true);
		}

		/// <summary>
		/// 指定した番号画像を返す
		/// </summary>
		public unsafe iImage GetOneColorImage(int no, bool flg)
		{
			// Returns a new one-channel iImage rather than a bitmap; values are clamped to 0–255
			// but stay floats, so 127.8 stays 127.8.
			if (no >= this.Depth || no < 0) return null;
			iImage ret = new iImage(this.Width, this.Height, 1);
			float bibun = 0;
			float magic = -1;

			if (flg) {
				if (m_type == iEnum.ImageType.Cmyk) {
					bibun = 255;
					magic = 1;
				}
			}

			try {
				float v;
				fixed(float* inP = &myData[this.Width*this.Height*no]) {
					// Writing through ret.myData needs the new image to hold at least Width*Height
					// floats in plane 0.
					fixed(float* otP = &ret.myData[0]) {
						float* inP2 = inP;
						float* otP2 = otP;
						for (int yy = 0; yy < this.Height; ++yy) {
							for (int xx = 0; xx < this.Width; ++xx) {
								v = (bibun - *inP2) * magic;
								v = v > 255 ? 255 : (v < 0 ? 0 : v);
								// otP2 is indexed by row and column while inP2 steps by one; both
								// visit the plane in the same row-major order.
								otP2[this.Width * yy + xx] = v;
								++inP2;
							}
						}
					}
				}
			}
			catch (IndexOutOfRangeException e) {
				Console.WriteLine("iImage::GetOneColorBitmap(int)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e) {
				Console.WriteLine("iImage::GetOneColorBitmap(int)[{0}]", e.Message);
				throw e;
			}
			return ret;
		}
		#endregion

		#region Propaty
		/// <summary>
		/// 画像の幅プロパティ
		/// </summary>
		public int Width
		{
			get { return myWidth; }
		}

		/// <summary>
		/// 画像の高さプロパティ
		/// </summary>
		public int Height
		{
			get { return myHeight; }
		}

		/// <summary>
		/// 画像の深さプロパティ
		/// </summary>
		public int Depth
		{
			get { return myDepth; }
		}

		/// <summary>
		/// 座標[x, y, d]にある値を返す
		/// </summary>
		public virtual float this[int x, int y, int d]
		{
			get
			{
				try {
					// Plane d starts at W*H*d: with W = 4 and H = 3, [1, 2, 1] reads 12 + 9 = 21.
					// Coordinates are not checked one by one, so x = W reads the first pixel of
					// the next row; only an index past the array end throws.
					int index = myWidth * myHeight * d + (myWidth * y + x);
					return myData[index];
				}
				catch(IndexOutOfRangeException e) {
					throw e;
				}
			}
			set
			{
				try {
					int index = myWidth * myHeight * d + (myWidth * y + x);
					myData[index] = value;
				}
				catch(IndexOutOfRangeException e) {
					throw e;
				}
			}
		}

		/// <summary>
		/// 座標[x, y]にある値を返す
		/// </summary>
		public virtual float this[int x, int y]
		{
			get
			{
				try {
					// The two-index form always addresses plane 0, which for data loaded from a
					// Bitmap is the R plane.
					int index = myWidth * y + x;
					return myData[index];
				}
				catch(IndexOutOfRangeException e) {
					throw e;
				}
			}
			set
			{
				try {
					int index = myWidth * y + x;
					myData[index] = value;
				}
				catch(IndexOutOfRangeException e) {
					throw e;
				}
			}
		}

		/// <summary>
		/// αデータを返す
		/// </summary>
		public float[] Alpha
		{
			// Gives the alpha array itself, so changes through it change this image; the setter
			// takes any array without a length check.
			get { return myAlphaData; }
			set { myAlphaData = value; }
		}

		/// <summary>
		/// α値を返す
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public float GetAlpha(int x, int y)
		{
			// Alpha is one W×H plane with no channel offset, indexed y*W + x.
			return myAlphaData[y * myWidth + x];
		}

		/// <summary>
		/// α値をセットする
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="value"></param>
		public void SetAlpha(int x, int y, float value)
		{
			myAlphaData[y * myWidth + x] = value;
		}

		/// <summary>
		/// Rgb, Gray, Ycc, Cmyk, Lab, Xyz, Hsl
		/// </summary>
		public iEnum.ImageType ImageType
		{
			get { return m_type; }
			set { m_type = value;}
		}
		#endregion
		#region コンストラクタ
		/// <summary>
		/// Depth 1 but type Rgb, unlike the (width, height) constructor, which marks one channel as
		/// Gray.
		/// </summary>
		public iImageBase(byte[] data, int width, int height)
		{
			myWidth = width;
			myHeight = height;
			myDepth = 1;
			m_type = iEnum.ImageType.Rgb;
			try {
				myData = new float[myWidth * myHeight * myDepth];
				for (int cc = 0; cc < myDepth; ++cc) {
					for (int yy = 0; yy < myHeight; ++yy) {
						for (int xx = 0; xx < myWidth; ++xx) {
							int index =  myWidth * yy + xx + myWidth * myHeight * cc;
							// ni addresses interleaved input, pixel-major with channels adjacent;
							// index addresses the planar store.
							int ni    = (yy * myWidth + xx) * myDepth + cc;
							// data must hold at least width*height bytes, or the
							// IndexOutOfRangeException is logged and rethrown.
							myData[index] = data[ni];
						}
					}
				}
				// Alpha starts fully opaque in every constructor that builds new arrays.
				myAlphaData = new float[myWidth * myHeight];
				for (int yy = 0; yy < myHeight; ++yy) {
					for (int xx = 0; xx < myWidth; ++xx) {
						int index = myWidth * yy + xx;
						myAlphaData[index] = 255;
					}
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImageBase::iImageBase(byte[], int, int)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImageBase::iImageBase(byte[], int, int)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// Converts interleaved bytes to planes: with W = 2, H = 2 and depth 3, pixel (1, 0)
		/// channel 2 is read from ni = (0*2+1)*3+2 = 5 and stored at index = 1 + 4*2 = 9.
		/// </summary>
		public iImageBase(byte[] data, int width, int height, int depth)
		{
			myWidth = width;
			myHeight = height;
			// Type is Rgb for any depth, including 1 and 4.
			myDepth = depth;
			m_type = iEnum.ImageType.Rgb;
			try {
				myData = new float[myWidth * myHeight * myDepth];
				for (int cc = 0; cc < myDepth; ++cc) {
					for (int yy = 0; yy < myHeight; ++yy) {
						for (int xx = 0; xx < myWidth; ++xx) {
							int index =  myWidth * yy + xx + myWidth * myHeight * cc;
							int ni    = (yy * myWidth + xx) * myDepth + cc;
							// Each byte widens to a float from 0 to 255; data needs at least
							// width*height*depth bytes.
							myData[index] = data[ni];
						}
					}
				}
				myAlphaData = new float[myWidth * myHeight];
				for (int yy = 0; yy < myHeight; ++yy) {
					for (int xx = 0; xx < myWidth; ++xx) {
						int index = myWidth * yy + xx;
						myAlphaData[index] = 255;
					}
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImageBase::iImageBase(byte[], int, int, int)[{0}]", e.Message);
				throw e;
			}
			catch(Exception e) {
				Console.WriteLine("iImageBase::iImageBase(byte[], int, int, int)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// One zeroed plane marked Gray; only the alpha array is filled, with 255.
		/// </summary>
		public iImageBase(int width, int height)
		{
			myWidth = width;
			myHeight = height;
			myDepth = 1;
			m_type = iEnum.ImageType.Gray;
			try {
				myData = new float[myWidth * myHeight * myDepth];
				myAlphaData = new float[myWidth * myHeight];
				for (int yy = 0; yy < myHeight; ++yy) {
					for (int xx = 0; xx < myWidth; ++xx) {
						int index = myWidth * yy + xx;
						myAlphaData[index] = 255;
					}
				}
			}
			catch (Exception e) {
				Console.WriteLine("iImageBase::iImageBase(int, int)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// Type follows depth: Gray for one channel, Rgb for any other count, including 4.
		/// </summary>
		public iImageBase(int width, int height, int depth)
		{
			myWidth = width;
			myHeight = height;
			myDepth = depth;
			if (depth == 1) m_type = iEnum.ImageType.Gray;
			else m_type = iEnum.ImageType.Rgb;
			try {
				// Every plane of myData starts at 0; only alpha is set to 255.
				myData = new float[myWidth * myHeight * myDepth];
				myAlphaData = new float[myWidth * myHeight];
				for (int yy = 0; yy < myHeight; ++yy) {
					for (int xx = 0; xx < myWidth; ++xx) {
						int index = myWidth * yy + xx;
						myAlphaData[index] = 255;
					}
				}
			}
			catch (Exception e) {
				Console.WriteLine("iImageBase::iImageBase(int, int, int)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// Takes size, depth and type straight from src and both arrays through iMemory.CopyMemory;
		/// alpha is not reset to 255 here.
		/// </summary>
		public iImageBase(iImageBase src)
		{
			myWidth = src.myWidth;
			myHeight = src.myHeight;
			myDepth = src.myDepth;
			m_type = src.m_type;
			myData = iMemory.CopyMemory<float>(src.myData);
			myAlphaData = iMemory.CopyMemory<float>(src.myAlphaData);
		}

		/// <summary>
		/// Depth is bytes per pixel, so 8bpp gives 1, 24bpp 3 and 32bpp 4; any other size, such as
		/// 16 or 48 bits, leaves myData null while width, height and alpha are still set.
		/// </summary>
		public iImageBase(Bitmap bmp)
		{
			myWidth = bmp.Width;
			myHeight = bmp.Height;
			// Type is Rgb even for an 8-bit bitmap.
			m_type = iEnum.ImageType.Rgb;
			myDepth = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;
			// Alpha is 255 even for a 32-bit bitmap; that bitmap's alpha goes to plane 3 instead.
			myAlphaData = new float[myWidth * myHeight];
			for (int yy = 0; yy < myHeight; ++yy) {
				for (int xx = 0; xx < myWidth; ++xx) {
					int index = myWidth * yy + xx;
					myAlphaData[index] = 255;
				}
			}
			switch (myDepth) {
				case 1:
					myData = Bmp2Bit8(bmp);
					break;
				case 3:
					myData = Bmp2Bit24(bmp);
					break;
				case 4:
					myData = Bmp2Bit32(bmp);
					break;
				default:
					myData = null;
					break;
			}
		}
		#endregion

		#region 関数
		/// <summary>
		/// 指定した値で初期化する
		/// </summary>
		/// <param name="fill"></param>
		public void Fill(int fill)
		{
			// Fills only myData through iMemory; the alpha array keeps its values.
			iMemory.FillMemory<float>(ref myData, fill);
		}

		/// <summary>
		/// データのコピーを返す
		/// </summary>
		/// <returns></returns>
		public float[] GetData()
		{
			// Clone gives a new float array, so changes to the result do not reach myData; it
			// throws if myData is null.
			return (float[])myData.Clone();
		}

		/// <summary>
		/// コピーした画像を返す
		/// </summary>
		/// <returns></returns>
		public iImage GetImage()
		{
			// Full-size copy through the region overload.
			return GetImage(0, 0, Width, Height);
		}

		/// <summary>
		/// 指定した座標からサイズ分をコピーした画像を返す
		/// </summary>
		/// <param name="startx"></param>
		/// <param name="starty"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public iImage GetImage(int startx, int starty, int width, int height)
		{
			// Clamps like the Bit2Bmp writers: startx = 6 with width 10 on an 8-wide image gives
			// width 2.
			if (startx + width > Width) width = Width - startx;
			if (starty + height > Height) height = Height - starty;
			iImage img = new iImage(width, height, Depth);
			// The colour model carries over so the copy converts the same way in RgbData; this
			// image's alpha array is not copied.
			img.ImageType = ImageType;
			try {
				for (int cc = 0; cc < Depth; ++cc) {
					for (int yy = 0; yy < height; ++yy) {
						for (int xx = 0; xx < width; ++xx) {
							// Copies through the virtual indexers, so overrides in a derived class
							// take part.
							img[xx, yy, cc] = this[startx + xx, starty + yy, cc];
						}
					}
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImageBase::GetImage(int, int, int, int)[{0}]", e.Message);
				throw e;
			}
			return img;
		}

		/// <summary>
		/// チャンネル数を変更する
		/// </summary>
		/// <param name="depth"></param>
		public void ReDepth(int depth)
		{
			// The same depth returns at once without copying; ReDepth never touches the alpha
			// array or the colour model.
			if (myDepth == depth) return;
			int copyDepth = myDepth < depth ? myDepth : depth;
			bool up = depth > myDepth ? true : false;
			// myDepth changes before the new array is allocated, so the allocation uses the new
			// depth.
			myDepth = depth;
			// temp holds the old planes; because width and height are unchanged, a plane below
			// copyDepth has the same index in the old and new layouts.
			float[] temp = (float[])myData.Clone();
			myData = new float[myWidth * myHeight * myDepth];

			try {
				if (up) {	//先頭チャンネルの値で埋める
					for (int yy = 0; yy < myHeight; ++yy) {
						for (int xx = 0; xx < myWidth; ++xx) {
							int cc;
							for (cc = 0; cc < copyDepth; ++cc) {
								int index = myWidth * myHeight * cc + (myWidth * yy + xx);
								myData[index] = temp[index];
							}
							// lindex is the pixel's place in plane 0, whose value fills every
							// added plane: going from 1 to 3 channels turns a gray plane into
							// equal R, G and B.
							int lindex = (myWidth * yy + xx);
							for (; cc < depth; ++cc) {
								int index = myWidth * myHeight * cc + (myWidth * yy + xx);
								myData[index] = temp[lindex];
							}
						}
					}
				}
				else {
					// Shrinking keeps the first depth planes and drops the rest; going from 4 to 3
					// drops plane 3.
					for (int yy = 0; yy < myHeight; ++yy) {
						for (int xx = 0; xx < myWidth; ++xx) {
							for (int cc = 0; cc < copyDepth; ++cc) {
								int index = myWidth * myHeight * cc + (myWidth * yy + xx);
								myData[index] = temp[index];
							}
						}
					}
				}
			}
			catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImageBase::ReDepth(int)[{0}]", e.Message);
				throw e;
			}
		}
		#endregion
		#endregion
	}
}
