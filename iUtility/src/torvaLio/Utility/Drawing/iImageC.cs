/*
 * Holds an image as separate float planes of Width*Height values plus one alpha plane. The number
 * of planes comes from the colour type: four for Cmyk, one for Gray and three otherwise. Pixels
 * come in from a Bitmap through FromImageP, which locks the bits as 32bpp and splits them into
 * planes, or through SetData. They go out through GetBitmap, which hands the planes to iImageRgb,
 * or through GetOneDepthBitmap, which draws one plane as grey. The ImageType tag decides whether
 * values are written and drawn inverted as Cmyk.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace torvaLio.Utility.Drawing
{
	public class iImageC
	{
		/// <summary>
		/// None is -1 and the rest count up from Rgb at 0; only Cmyk and Gray change the plane
		/// count or the handling below.
		/// </summary>
		public enum EmImageType{
			None = -1,
			Rgb = 0,
			Ycc,
			Hsl,
			Xyz,
			Lab,
			Cmyk,
			Gray
		};
		
		/// <summary>
		/// GetOneDepthBitmap and SetData compare this tag against Cmyk to decide whether values are
		/// inverted.
		/// </summary>
		protected EmImageType	FImageType;
		protected int	FWidth;
		protected int	FHeight;
		protected int	FDepth;
		/// <summary>
		/// FDepth planes, one per channel; each is indexed either by (x, y) or by the flat offset
		/// y*Width+x.
		/// </summary>
		protected iImageData[]	FData;
		/// <summary>
		/// One alpha plane shared by all channels; the size-based constructors fill it with 255.
		/// </summary>
		protected iImageData FAlphaData;

		/// <summary>
		/// Returns a full copy made by the copy constructor; no colour conversion is done.
		/// </summary>
		public static iImageC ToRgb(iImageC img)
		{
			return new iImageC(img);
		}

		/// <summary>
		/// Setting this only retags the image; the planes are not converted, but GetOneDepthBitmap
		/// and SetData then treat them by the new type.
		/// </summary>
		public EmImageType	ImageType
		{
			set{ FImageType = value; }
			get{ return FImageType;  }
		}

		public int	Width
		{
			get{ return FWidth; }
		}

		public int	Height
		{
			get{ return FHeight; }
		}

		public int	Depth
		{
			get{ return FDepth; }
		}

		/// <summary>
		/// Reads or writes plane d at (x, y); an out-of-range index rethrows the
		/// IndexOutOfRangeException.
		/// </summary>
		public virtual float  this[int x, int y, int d]
		{
			get {
				try{
					return FData[d][x, y];
				}
				catch(IndexOutOfRangeException e){
					throw e;
				}
			}
			set {
				try{
					FData[d][x, y] = value;
				}
				catch(IndexOutOfRangeException e){
					throw e;
				}
			}
		}

		/// <summary>
		/// Always uses plane 0, which is the only plane of a Gray image.
		/// </summary>
		public virtual float  this[int x, int y]
		{
			get {
				try{
					return FData[0][x, y];
				}
				catch(IndexOutOfRangeException e){
					throw e;
				}
			}
			set {
				try{
					FData[0][x, y] = value;
				}
				catch(IndexOutOfRangeException e){
					throw e;
				}
			}
		}

		public iImageData	AlphaData
		{
			get { return FAlphaData; }
		}
		
		public virtual Bitmap GetBitmap()
		{
			return GetBitmap(true);
		}

		/// <summary>
		/// Copies each plane through the flat index i, up to Width*Height, into an iImageRgb and
		/// lets it build the Bitmap; alpha is truncated to int on the way.
		/// </summary>
		public virtual Bitmap GetBitmap(bool alpha)
		{
			iImageC rgb = iImageC.ToRgb(this);
			if(rgb==null) return null;
			// The planes are drawn through an iImageRgb; a grey image's one plane goes to all three.
			iImageRgb picDat = new iImageRgb(FWidth, FHeight);
			for(int i=0; i<FWidth*FHeight; i++)
			{
				for(int d=0; d<3; d++) picDat.GetData(d)[i] = rgb.FData[(rgb.FDepth==1) ? 0 : d][i];
				picDat.GetAlpha()[i] = (int)rgb.FAlphaData[i];
			}
			return picDat.GetBitmap( alpha );
		}

		public virtual Bitmap GetOneRgbBitmap(int index)
		{
			iImageC rgb = iImageC.ToRgb(this);
			if(rgb==null) return null;
			return rgb.GetOneRgbBitmap( index, true);
		}
		
		public virtual Bitmap GetOneRgbBitmap(int index, bool alpha)
		{
			return null;
		}
		
		public virtual Bitmap GetOneDepthBitmap(int index)
		{
			return GetOneDepthBitmap(index, true);
		}

		/// <summary>
		/// Draws plane index as grey, writing the same clamped 0..255 value to B, G and R. With
		/// alpha the bitmap is 32bpp and carries the alpha plane; without alpha it is 24bpp and the
		/// alpha plane is dropped.
		/// </summary>
		public virtual unsafe Bitmap GetOneDepthBitmap(int index, bool alpha)
		{
			Bitmap returnValue;
			if(alpha) returnValue = new Bitmap(FWidth, FHeight, PixelFormat.Format32bppArgb);
			else      returnValue = new Bitmap(FWidth, FHeight, PixelFormat.Format24bppRgb);

			// Gives 4 for Format32bppArgb and 3 for Format24bppRgb, which chooses the loop below.
			int pixelSize = Image.GetPixelFormatSize(returnValue.PixelFormat)/8;    // バイト数
			Rectangle rct = new Rectangle(0, 0, FWidth, FHeight);
			BitmapData bitmapData = returnValue.LockBits(rct, ImageLockMode.WriteOnly, returnValue.PixelFormat);
			try{
				int R, G, B, A;
				// For non-Cmyk images W = (0-(v+0.5))*-1 = v+0.5, so v = 100.4 gives 100; for Cmyk
				// W = 255-(v+0.5), so v = 100 gives 154, and more ink draws darker.
				float cyanBase = 0f;
				float cyanBias = -1f;
				if(FImageType==EmImageType.Cmyk)
				{
					cyanBase = 255f;
					cyanBias = +1f;
				}
				byte* pBase	= (byte*)bitmapData.Scan0;
				// A 32bpp row is Width*4 bytes, already a multiple of four, so no padding is
				// skipped here.
				if(pixelSize==4)
				{
					for(int y=0; y<FHeight; y++)
					{
						for(int x=0; x<FWidth; x++)
						{
							int pixelOffset = y*FWidth+x;
							int W = (int)((cyanBase-(this.FData[index][pixelOffset]+0.5))*cyanBias);
							
							B = W;
							G = W;
							R = W;

							A = (int)(this.FAlphaData[pixelOffset]);

							*pBase = ( (B>255) ? (byte)255 : ((B<0)?(byte)0:(byte)B) );  ++pBase;
							*pBase = ( (G>255) ? (byte)255 : ((G<0)?(byte)0:(byte)G) );  ++pBase;
							*pBase = ( (R>255) ? (byte)255 : ((R<0)?(byte)0:(byte)R) );  ++pBase;
							*pBase = ( (A>255) ? (byte)255 : ((A<0)?(byte)0:(byte)A) );  ++pBase;
						}
					}
				}
				else {
					int pixelmod = 0;
					// 24bpp rows are padded to a multiple of four bytes; a width of 5 gives 15
					// bytes, so 1 byte is stepped over after each row.
					if((FWidth*pixelSize)%4 != 0) pixelmod = (4 - (FWidth*pixelSize)%4);
					for(int y=0; y<FHeight; y++)
					{
						for(int x=0; x<FWidth; x++)
						{
							int pixelOffset = y*FWidth+x;
							int W = (int)((cyanBase-(this.FData[index][pixelOffset]+0.5))*cyanBias);
							
							B = W;
							G = W;
							R = W;

							*pBase = ( (B>255) ? (byte)255 : ((B<0)?(byte)0:(byte)B) );  ++pBase;
							*pBase = ( (G>255) ? (byte)255 : ((G<0)?(byte)0:(byte)G) );  ++pBase;
							*pBase = ( (R>255) ? (byte)255 : ((R<0)?(byte)0:(byte)R) );  ++pBase;
						}
						pBase+=pixelmod;
					}
				}
			}
			catch(IndexOutOfRangeException e){ 
				// Logs the message and rethrows; the finally block still unlocks the bits.
				Console.WriteLine("iImage::GetOneDepthBitmap()[{0}]", e.Message ); 
				throw e;
			}
			catch(Exception e){ 
				Console.WriteLine("iImage::GetOneDepthBitmap()[{0}]", e.Message ); 
				throw e;
			}
			finally{
				returnValue.UnlockBits( bitmapData );
				bitmapData = null;
			}
			return returnValue;
		}

		/// <summary>
		/// Allocates depth planes and an alpha plane of width*height, then sets alpha to 255; depth
		/// is taken as given, with no tie to a colour type.
		/// </summary>
		public iImageC(int width, int height, int depth)
		{
			FWidth = width;
			FHeight = height;
			FDepth = depth;
			FAlphaData = new iImageData( width, height );
			FData = new iImageData[depth];
			for(int i=0; i<depth; i++){
				FData[i] = new iImageData(width, height, EmImageType.Rgb );
			}
			AlphaFill( 0xff );
		}
		
		/// <summary>
		/// Derives depth from type: 4 for Cmyk, 1 for Gray and 3 for any other value.
		/// </summary>
		public iImageC(int width, int height, EmImageType type)
		{
			FWidth = width;
			FHeight = height;
			int depth;
			switch(type)
			{
				case iImageC.EmImageType.Cmyk:
				depth = 4;
				break;
				case iImageC.EmImageType.Gray:
				depth = 1;
				break;
				default:
				depth = 3;
				break;
			}
			FDepth = depth;
			FAlphaData = new iImageData( width, height );
			FData = new iImageData[depth];
			for(int i=0; i<depth; i++){
				FData[i] = new iImageData(width, height, EmImageType.Rgb );
			}
			AlphaFill( 0xff );
		}

		public iImageC(Bitmap bmp)
		{
			FromImageP(bmp, EmImageType.Rgb);
		}
		
		public iImageC(Bitmap bmp, EmImageType type)
		{
			FromImageP(bmp, type);
		}
		
		/// <summary>
		/// Deep copy through Copy; Clone uses the same path.
		/// </summary>
		public iImageC(iImageC src)
		{
			Copy( src );
		}

		public virtual iImageC Clone()
		{
			return new iImageC(this);
		}

		/// <summary>
		/// The Bitmap is disposed at the end of the using block, after the constructor has copied
		/// its pixels into float planes.
		/// </summary>
		public static iImageC FromFile(string filename)
		{
			using (Bitmap bmp = new Bitmap(filename)) {
				if(bmp==null) return null;
				return new iImageC( bmp );
			}
		}
		
		public static iImageC FromFile(string filename, EmImageType type)
		{
			using (Bitmap bmp = new Bitmap(filename)) {
				if(bmp==null) return null;
				return new iImageC( bmp, type );
			}
		}
		
		/// <summary>
		/// Wraps the Image in a new Bitmap so its pixels can be locked; a null image gives null.
		/// </summary>
		public static iImageC FromImage(Image img){
			if(img==null) return null;
			return new iImageC(new Bitmap(img) );
		}
		
		public static iImageC FromImage(Image img, EmImageType type)
		{
			if(img==null) return null;
			return new iImageC(new Bitmap(img), type );
		}
		
		/// <summary>
		/// An argument typed as Bitmap binds here rather than to the Image overload, so no extra
		/// Bitmap is made.
		/// </summary>
		public static iImageC FromImage(Bitmap bmp)
		{
			if(bmp==null) return null;
			return new iImageC(bmp, EmImageType.Rgb );
		}
		
		public static iImageC FromImage(Bitmap bmp, EmImageType type)
		{
			if(bmp==null) return null;
			return new iImageC(bmp, type );
		}
		
		/// <summary>
		/// Sizes the planes from type and bmp, then walks the bitmap locked as 32bpp ARGB row by
		/// row. Bytes arrive as B, G, R, A, so B goes to plane 2, G to plane 1 and R to plane 0.
		/// Failure comes out as an exception, never as false.
		/// </summary>
		private unsafe bool FromImageP(Bitmap bmp, EmImageType type)
		{
			int i;
			switch(type)
			{
				case iImageC.EmImageType.Cmyk:
				FDepth = 4;
				break;
				case iImageC.EmImageType.Gray:
				FDepth = 1;
				break;
				default:
				FDepth = 3;
				break;
			}
			FWidth = bmp.Width;
			FHeight = bmp.Height;
			
			FAlphaData = new iImageData( FWidth, FHeight );
			FData = new iImageData[FDepth];
			for(i=0; i<FDepth; i++){
				FData[i] = new iImageData(FWidth, FHeight, type );
			}

			Rectangle rct = new Rectangle(0, 0, bmp.Width, bmp.Height);
			// The bits are read as 32bpp with bytes in B, G, R, A order. Each row is
			// Width*4 bytes, so the loops need no padding skip.
			BitmapData bitmapData = bmp.LockBits( rct, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
			byte * pbase = (byte *)bitmapData.Scan0; 
			switch(type)
			{
				// Cmyk is read like Rgb into planes 0 to 2; plane 3 stays as it was created.
				case iImageC.EmImageType.Cmyk:
                    for (int py = 0; py < FHeight; py++ )
					{
						for(int px=0; px<FWidth; px++)
						{
							FData[2][px, py] = (float)(*pbase); ++pbase; 
							FData[1][px, py] = (float)(*pbase); ++pbase; 
							FData[0][px, py] = (float)(*pbase); ++pbase; 
							FAlphaData[px, py] = (float)(*pbase); ++pbase;
						}
					}
				break;
				case iImageC.EmImageType.Gray:
				{
					int R;
					int G;
					int B;
                    int W;
					for (int py = 0; py < FHeight; py++ )
					{
						for(int px=0; px<FWidth; px++)
						{
							B = *pbase; ++pbase; 
							G = *pbase; ++pbase; 
							R = *pbase; ++pbase; 
							// The weights sum to 256, so >>8 divides by 256: R = G = B = 200 gives
							// 51200>>8 = 200, and pure red 255 gives 19635>>8 = 76.
							W = (((77*R)+(150*G)+(29*B))>>8);
							FData[0][px, py] = (float)W;
							FAlphaData[px, py] = (float)(*pbase); ++pbase; 
						}
					}
				}
				break;
				default:
					for (int py = 0; py < FHeight; py++ )
					{
						for(int px=0; px<FWidth; px++)
						{
							FData[2][px, py] = (float)(*pbase); ++pbase; 
							FData[1][px, py] = (float)(*pbase); ++pbase; 
							FData[0][px, py] = (float)(*pbase); ++pbase; 
							FAlphaData[px, py] = (float)(*pbase); ++pbase;
						}
					}
				break;
			}
			bmp.UnlockBits( bitmapData );
			bitmapData = null;

			return true;
		}
	
		/// <summary>
		/// Replaces every field with those of src, taking Clone() of the alpha plane and of each
		/// data plane; src must not be null.
		/// </summary>
		public void Copy(iImageC src)
		{
			FImageType = src.FImageType;
			FWidth = src.FWidth;
			FHeight = src.FHeight;
			FDepth = src.FDepth;
			FAlphaData = src.FAlphaData.Clone();
			FData = new iImageData[src.FDepth];
			for(int i=0; i<src.FDepth; i++){
				FData[i] = src.FData[i].Clone();
			}
		}

		/// <summary>
		/// Returns the live plane array, not a copy, so writes through it change this image.
		/// </summary>
		public iImageData[] GetData()
		{
			return FData;
		}

		public iImageData GetData(int index)
		{
			return FData[index];
		}
 
		/// <summary>
		/// Returns false and changes nothing if the plane count differs. FImageType is set before
		/// the per-plane calls, so each call sees matching types and stores values unchanged. A
		/// plane with the wrong length is skipped while true is still returned.
		/// </summary>
		public bool SetData(float[][] data, EmImageType type)
		{
			if(FDepth != data.Length) return false;
			FImageType = type;
			for(int i=0; i<FDepth; i++)
			{
				SetData(i, data[i], type);
			}
			return true;
		}

		/// <summary>
		/// Returns false for an index at or past Depth or for a length other than Width*Height.
		/// When exactly one of the image type and type is Cmyk, each value is stored as 255 - v, so
		/// 55 becomes 200; otherwise (0 - v) * -1 stores v unchanged.
		/// </summary>
		public bool SetData(int index, float[] data, EmImageType type)
		{
			if(FDepth<=index) return false;
			int length = FWidth*FHeight;
			if(length != data.Length ) return false;
			float cyanBase = 255f;
			float cyanBias = 1f;
			if(FImageType==EmImageType.Cmyk)
			{
				if(type==EmImageType.Cmyk)
				{
					cyanBase = 0f;
					cyanBias = -1f;
				}
			}
			else{
				if(type!=EmImageType.Cmyk)
				{
					cyanBase = 0f;
					cyanBias = -1f;
				}
			}
			for(int i=0; i<length; i++)
			{
				FData[index][i] = (cyanBase-data[i])*cyanBias;
			}
			return true;
		}

		/// <summary>
		/// Replaces the alpha plane with data.Clone(); its size is not checked against Width and
		/// Height.
		/// </summary>
		public bool SetAlpha(iImageData data)
		{
			FAlphaData = data.Clone();
			return true;
		}

		/// <summary>
		/// Writes value as a float to every alpha entry; nothing limits it to 0..255, but
		/// GetOneDepthBitmap clamps when drawing.
		/// </summary>
		public bool AlphaFill(int value)
		{
			for(int i=0; i<this.FAlphaData.Length; i++)
			{
				FAlphaData[i] = (float)value;
			}
			return true;
		}
		
		public void DataChange(int sindex, int tindex, iImageC targetData)
		{
		}	
	}
}
