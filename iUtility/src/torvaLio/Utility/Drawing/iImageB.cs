/*
 * Holds an image as separate float planes, one per channel, each width*height long with pixel (x,
 * y) at index y*width+x, plus an int alpha plane and a colour-space tag for the whole image and
 * for each plane. Images are built from a size, from a Bitmap through FromImageP, which locks the
 * pixels as 32bpp ARGB and splits them into planes, or as deep copies of another iImageB. SetData
 * and DataChange replace planes, storing 255-v when exactly one of the image and the incoming
 * plane is Cmyk. GetOneDepthBitmap writes one plane back as a gray Bitmap; GetBitmap and
 * GetOneRgbBitmap go through ToRgb.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace torvaLio.Utility.Drawing {
	public class iImageB {

		// =========================================================================
		// 列挙値
		// -------------------------------------------------------------------------
            public enum ImageType {
            /// <summary>
            /// Returned by GetType for a channel index at or past the depth.
            /// </summary>
            None = -1,
			Rgb,
			Ycc,
			Hsl,
			Xyz,
			Lab,
			Cmyk,
			Gray,
		};
		// =========================================================================
		// フィールド
		// -------------------------------------------------------------------------
		protected int FWidth = 0;
		protected int FHeight = 0;
		protected int FDepth = 0;
		/// <summary>
		/// Indexed FData[channel][y*FWidth+x]; FromImageP fills it with 0-255 values, and
		/// GetOneDepthBitmap clamps to that range on output.
		/// </summary>
		protected float[][] FData;                  // ピクセル画像データ
		/// <summary>
		/// One alpha value per pixel, at the same flat index as the planes.
		/// </summary>
		protected int[]     FAlpha;					// α
		protected ImageType FType = ImageType.None;	// 先頭の情報
		protected ImageType[] FTypes;				// 色空間の情報
		// =========================================================================
		// プロパティ
		// -------------------------------------------------------------------------
		public int Width { get { return FWidth; } }
		public int Height { get { return FHeight; } }
		public int Depth { get { return FDepth; } }
		// -------------------------------------------------------------------------
		public virtual float this[int x, int y, int d] {
			get { 
				try {
					// Only the flat index is checked, so an x past the width reaches the next row:
					// (FWidth, 0) is read as (0, 1). An index outside the array throws
					// IndexOutOfRangeException.
					return FData[d][(y * FWidth) + x];
				} catch(System.IndexOutOfRangeException e) {
					throw(e);
				}
			}
			set { 
				try {
					FData[d][(y * FWidth) + x] = value;
				} catch(System.IndexOutOfRangeException e) {
					throw(e);
				}
			}
		}
		// -------------------------------------------------------------------------
		public virtual float this[int x, int y] {
			get { 
				try {
					// The two-argument indexer always uses channel 0.
					return FData[0][(y * FWidth) + x];
				} catch(System.IndexOutOfRangeException e) {
					throw(e);
				}
			}
			set { 
				try {
					FData[0][(y * FWidth) + x] = value;
				} catch(System.IndexOutOfRangeException e) {
					throw(e);
				}
			}
		}
		// -------------------------------------------------------------------------
		public int[] GetAlpha() { return FAlpha; }
		// -------------------------------------------------------------------------
		public ImageType Type { get { return FType; } set { FType = value; } }
		public ImageType GetType(int index) { 
			// Indices at or past the depth give None; a negative index throws.
			if(FDepth <= index) {
				return ImageType.None;
			}
			return FTypes[index]; 
		}
		public ImageType[] GetTypes() { return FTypes; }
		// =========================================================================
		// コンストラクタ
		// -------------------------------------------------------------------------
		public iImageB(int width, int height, int depth) {
			// Depth 1 is tagged Gray and any other depth Rgb; every pixel starts with alpha 255.
			FType = depth == 1 ? ImageType.Gray : ImageType.Rgb;
			FWidth = width;
			FHeight = height;
			FDepth = depth;
			FAlpha = new int[width * height];
			FTypes = new ImageType[depth];
			FData = new float[depth][];
			for (int i=0; i<depth; i++) {
				FTypes[i] = depth == 1 ? ImageType.Gray : ImageType.Rgb;
				FData[i] = new float[width * height];
			}
			AlphaFill(255);
		}
		// -------------------------------------------------------------------------
		public iImageB(int width, int height, ImageType type) {
			FType = type;
			FWidth = width;
			FHeight = height;
			int ld;
            // Gray gets 1 plane, Cmyk 4 and every other type 3.
            switch (type) {
				case ImageType.Gray: ld = 1; break;
				case ImageType.Cmyk: ld = 4; break;
				default: ld = 3; break;
			}
			FDepth = ld;
			FAlpha = new int[width * height];
			FTypes = new ImageType[ld];
			FData = new float[ld][];
			for (int i=0; i<ld; i++) {
				FTypes[i] = type;
				FData[i] = new float[width * height];
			}
			AlphaFill(255);
		}
		// -------------------------------------------------------------------------
		public iImageB(Bitmap bmp) {
			FromImageP(bmp, ImageType.Rgb);
		}
		public iImageB(Bitmap bmp, ImageType type) {
			FromImageP(bmp, type);
		}
		// -------------------------------------------------------------------------
		public iImageB(iImageB src) {
			Copy(src);
		}
		// -------------------------------------------------------------------------
		public virtual iImageB Clone() {
			return new iImageB(this);
		}
		// -------------------------------------------------------------------------
		public static iImageB FromFile(string filename) {
			// The pixels are copied into the float planes, so the Bitmap can be disposed as soon
			// as the constructor returns.
			using (Bitmap bmp = new Bitmap(filename)) {
				if (bmp == null) return null;
				return new iImageB(bmp);
			}
		}
		public static iImageB FromFile(string filename, ImageType type) {
			using (Bitmap bmp = new Bitmap(filename)) {
				if (bmp == null) return null;
				return new iImageB(bmp, type);
			}
		}
		// -------------------------------------------------------------------------
		public static iImageB FromImage(Image img) {
			if (img == null) return null;
			return new iImageB(new Bitmap(img));
		}
		public static iImageB FromImage(Image img, ImageType type) {
			if (img == null) return null;
			return new iImageB(new Bitmap(img), type);
		}
		// -------------------------------------------------------------------------
		public static iImageB FromImage(Bitmap bmp) {
			if (bmp == null) return null;
			return new iImageB(bmp);
		}
		public static iImageB FromImage(Bitmap bmp, ImageType type) {
			if (bmp == null) return null;
			return new iImageB(bmp, type);
		}
		// -------------------------------------------------------------------------
		unsafe private bool FromImageP(Bitmap bmp, ImageType type) {
			int ld;
            switch (type) {
				case ImageType.Gray: ld = 1; break;
				case ImageType.Cmyk: ld = 4; break;
				default: ld = 3; break;
			}
			FDepth = ld;

			FWidth = bmp.Width;
			FHeight = bmp.Height;
			FType = type;

			FAlpha = new int[FWidth * FHeight];
			FData = new float[FDepth][];
			FTypes = new ImageType[FDepth];
			for (int i=0; i<FDepth; i++) {
				FTypes[i] = type;
				FData[i] = new float[FWidth * FHeight];
			}

			int r, g, b;
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
			// Reading as 32bppArgb gives 4 bytes per pixel in B, G, R, A order. The pointer loops
			// assume the stride is exactly width * 4.
			var bmpData = bmp.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			byte* s = (byte*)(void*)bmpData.Scan0;
			switch(type) {
				// Cmyk is read exactly like Rgb: planes 2, 1, 0 get B, G, R, and plane 3 stays 0.
				case ImageType.Cmyk: {
					for (int y=0; y<FHeight; y++) {
						for (int x=0; x<FWidth; x++) {
							int i =(y*FWidth)+x;
							FData[2][i] = *s++;
							FData[1][i] = *s++;
							FData[0][i] = *s++;
							FAlpha[i] = *s++;
						}
					}
				} break;
				case ImageType.Gray: {
					for (int y=0; y<FHeight; y++) {
						for (int x=0; x<FWidth; x++) {
							int i = (y * FWidth) + x;
							b = *s++;
							g = *s++;
							r = *s++;
							// The weights sum to 256, so >> 8 divides by 256: white gives 255, and
							// pure red gives (77*255) >> 8 = 76.
							int gray = (77 * r + 150 * g + 29 * b) >>8;
							FData[0][i] = gray;
							FAlpha[i] = *s++;
						}
					}
				} break;
				// Rgb, Ycc, Hsl, Xyz and Lab all get raw R, G, B in planes 0, 1, 2, tagged with
				// the given type and not converted.
				default:{
					for (int y=0; y<FHeight; y++) {
						for (int x=0; x<FWidth; x++) {
							int i = (y * FWidth) + x;
							FData[2][i] = *s++;
							FData[1][i] = *s++;
							FData[0][i] = *s++;
							FAlpha[i] = *s++;
						}
					}
				} break;
			}
			// The lock is released before returning so the caller's Bitmap can be used or
			// disposed.
			bmp.UnlockBits(bmpData);
			bmpData = null;
			return true;

		}
		// -------------------------------------------------------------------------
		public void Copy(iImageB src) {
			FType = src.FType;
			FWidth = src.FWidth;
			FHeight = src.FHeight;
			FDepth = src.FDepth;
			// All arrays are cloned, so later changes to either image do not reach the other.
			FAlpha = (int[])src.FAlpha.Clone();
			FTypes = new ImageType[src.FDepth];
			FData = new float[src.FDepth][];
			for (int ch=0; ch<src.FDepth; ch++) {
				FTypes[ch] = src.FTypes[ch];
				FData[ch] = (float[])src.FData[ch].Clone();
			}
		}
		// -------------------------------------------------------------------------
		public float[][] GetData() { return FData; }
		public float[] GetData(int index) { return FData[index]; }
		public bool SetData(float[][] data, ImageType type) {
			// Only the plane count is checked, not the plane lengths; each plane is cloned.
			if (FDepth != data.Length) return false;
			FType = type;
			for (int i=0; i<FDepth; i++) {
				FTypes[i] = type;
				FData[i] = (float[])data[i].Clone();
			}
			return true;
		}
		public bool SetData(int index, float[] data, ImageType type) {
			if (FDepth <= index) return false;
			int len = FWidth * FHeight;
			if (len != data.Length) return false;
			FTypes[index] = type;
			float baseValue = 255;
			float direct = 1;
			// Values are stored as given when the image and the plane are both Cmyk or both not
			// Cmyk. Otherwise they become 255-v: the image Cmyk and the plane Rgb, with v = 200,
			// stores 55.
			if (FType == ImageType.Cmyk) {
				if (type == ImageType.Cmyk) {
					baseValue = 0;
					direct = -1;
				}
			} else {
				if (type != ImageType.Cmyk) {
					baseValue = 0;
					direct = -1;
				}
			}
			for (int i=0; i<len; i++) {
				FData[index][i] = (baseValue - data[i]) * direct;
			}
			return true;
		}
		// -------------------------------------------------------------------------
		public bool SetAlpha(int[] data){
			// The array is cloned, and its length is not compared with the pixel count.
			FAlpha = (int[])data.Clone();
			return true;
		}
		// -------------------------------------------------------------------------
		public bool AlphaFill(int value){
			for (int i=0; i<FAlpha.Length; i++) {
				FAlpha[i] = value;
			}
			return true;
		}
		// -------------------------------------------------------------------------
		public void DataChange(int sindex, int tindex, iImageB targetData) {
			// Copies plane tindex of targetData into plane sindex of this image, with SetData's
			// Cmyk rule applied.
			SetData(sindex, targetData.GetData(tindex), targetData.GetType(tindex));
		}
		// =========================================================================
		// メソッド
		// -------------------------------------------------------------------------
		public virtual Bitmap GetBitmap() {
			return GetBitmap(true);
		}
		/// <summary>
		/// In this class ToRgb returns null, so GetBitmap and GetOneRgbBitmap(int) return null
		/// unless a derived class overrides it.
		/// </summary>
		public virtual iImageRgb ToRgb() {
			return null;
		}
		// -------------------------------------------------------------------------
		public virtual Bitmap GetBitmap(bool alpha) {
			iImageRgb picDat = ToRgb();
			if (picDat == null) return null;

			return picDat.GetBitmap(alpha);
		}
		// -------------------------------------------------------------------------
		public virtual Bitmap GetOneRgbBitmap(int index) {
			iImageRgb picDat = ToRgb();
			if (picDat == null) return null;
			return picDat.GetOneRgbBitmap(index, true);
		}
		// -------------------------------------------------------------------------
		public virtual Bitmap GetOneRgbBitmap(int index, bool alpha) {
			return null;
		}
		// -------------------------------------------------------------------------
		public virtual Bitmap GetOneDepthBitmap(int index) {
			return GetOneDepthBitmap(index, true);
		}
		// -------------------------------------------------------------------------
		public virtual unsafe Bitmap GetOneDepthBitmap(int index, bool alpha) {
			Bitmap bmp;
            if (alpha) {
				bmp = new Bitmap(FWidth, FHeight, PixelFormat.Format32bppArgb);
			} else {
                bmp = new Bitmap(FWidth, FHeight, PixelFormat.Format24bppRgb);
			}

			int bytesParPixel = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;

			Rectangle rect = new Rectangle(0, 0, FWidth, FHeight);
			BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.WriteOnly, bmp.PixelFormat);

			try {
				int g, b, a;

				// When the image is not Cmyk, each value v becomes (int)(v+0.5), rounded to the
				// nearest integer. Cmyk gives (int)(254.5-v), so v = 0 writes 254 and v = 255
				// writes 0.
				float step = 0;
				float direct = ((-1));
			
				if (FType == ImageType.Cmyk) {
					step = 255;
					direct = 1;
				}

				byte* s = (byte*)(void*)bmpData.Scan0;  
				// 32bpp rows are width*4 bytes, already a multiple of 4, so no padding is skipped.
				if (bytesParPixel == 4) {
					for (int y=0; y<FHeight; y++) {
						for (int x=0; x<FWidth; x++) {
							int sp = (y * FWidth) + x;
							// One plane value goes to B, G and R alike, so the result is gray.
							int rVal = g= b = (int)((step - (FData[index][sp]+0.5)) * direct);
							a = FAlpha[sp];
							*s++ = (byte)(b > 255 ? 255 : (b < 0 ? 0 : b));
							*s++ = (byte)(g > 255 ? 255 : (g < 0 ? 0 : g));
							*s++ = (byte)(rVal > 255 ? 255 : (rVal < 0 ? 0 : rVal));
							*s++ = (byte)(a > 255 ? 255: (a < 0 ? 0 : a));
						}
					}
				} else {
					// 24bpp rows are padded to 4 bytes: width 3 gives 9 bytes, so pad = 3.
					int pad = (((FWidth * bytesParPixel) % 4 == 0) ? 0 : 4-((FWidth * bytesParPixel) % 4));
					for (int y=0; y<FHeight; y++) {
						for (int x=0; x<FWidth; x++) {
							int sp = (y * FWidth) + x;
							int rVal = g= b = (int)((step - (FData[index][sp]+0.5)) * direct);
							*s++ = (byte)(b > 255 ? 255 : (b < 0 ? 0 : b));
							*s++ = (byte)(g > 255 ? 255 : (g < 0 ? 0 : g));
							*s++ = (byte)(rVal > 255 ? 255 : (rVal < 0 ? 0 : rVal));
						}
						s += pad;
					}
				}
			} catch(IndexOutOfRangeException e) {
				Console.WriteLine("iImage::GetOneDepthBitmap()[{0}]", e.Message);
				throw(e);
			} catch(Exception e) {
				Console.WriteLine("iImage::GetOneDepthBitmap()[{0}]", e.Message);
				throw(e);
			} finally {
				// Unlocking in finally keeps the Bitmap usable even after an exception.
				bmp.UnlockBits(bmpData);
				bmpData = null;
			}
			return bmp;
		}
		// =========================================================================
	}
}
