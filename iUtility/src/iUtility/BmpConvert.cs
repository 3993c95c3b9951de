/*
 * Converts images between a System.Drawing Bitmap and four in-memory forms: a Color[x, y] grid, a
 * flat row-major byte buffer in R,G,B(,A) order, a byte[channel, x, y] block and a jagged
 * byte[channel][x][y] array. Reading from a Bitmap locks its bits, walks every pixel through Scan0
 * and Stride, and unlocks in finally. Writing to a Bitmap always builds a Format32bppArgb image
 * the same way. Conversions between the in-memory forms are plain loops. In both array forms,
 * channels 0 to 3 are R, G, B and A.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

/**********************************************************
 * Desc  : bitmap変換クラス
 * 
 * bitmapとbyte[]配列として色情報を変換する。
 * 　画像処理はビット配列でないと出来ないと思うので。
 */
namespace iUtility
{
  public class BmpConvert
  {
    // 色をビットで扱うとき表現によって、変わる。
    public enum EmColorBpp
    {
      /// <summary>
      /// The numeric value is the byte count per pixel in flat buffers: it sizes the array and
      /// steps the index, so RGB packs three bytes per pixel with no alpha slot.
      /// </summary>
      RGB  = 3,   // Bpp = (red, green, blue) 3Bpp
      ARGB = 4,  // Bpp = (red, green, blue, alpha) 4Bpp
    };

    /// <summary>
    /// Returns a width-by-height grid indexed [x, y]; only 3- and 4-byte-per-pixel formats are
    /// read, others come back as a grid of default Color values.
    /// </summary>
    public static Color[,] Bitmap2ColorArray(Bitmap bmp)
    {
      Color[,] col = new Color[bmp.Width, bmp.Height];

      // GetPixelFormatSize gives bits per pixel, so 24-bit formats give 3 and 32-bit formats give
      // 4; an 8-bit or 48-bit format gives 1 or 6 and is rejected below.
      int Bpp = Bitmap.GetPixelFormatSize(bmp.PixelFormat) / 8;
      if (Bpp != 4 && Bpp != 3)
      {
        return col;
      }

      Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
      // The lock must be released in the finally block, or later use of the bitmap fails while it
      // stays locked.
      BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);      
      try
      {
        IntPtr ptr = bmpData.Scan0;  // 0番目から

        // Scanlineを計算するのが面倒なので、Stideを使う。
        int BytesPerScanline = bmpData.Stride;
        for (int iy = 0; iy < bmp.Height; ++iy)
        {
          for (int ix = 0; ix < bmp.Width; ++ix)
          {
            // Byte offset of pixel (ix, iy) from Scan0, using Stride because rows can be padded;
            // e.g. width 10 at 3 bytes gives 30 bytes of pixels, Stride 32, and pixel (2, 1) sits
            // at 2*3 + 32 = 38.
            int pix = ix * Bpp + BytesPerScanline * iy;

            // アンマネージドメモリに直接代入可能な型に格納する
            int b = Marshal.ReadByte(ptr, pix);
            int g = Marshal.ReadByte(ptr, pix + 1);
            int r = Marshal.ReadByte(ptr, pix + 2);
            // A 3-byte pixel has no alpha byte, so it is treated as fully opaque.
            int a = 255;
            if (Bpp == 4)
            {
              a = Marshal.ReadByte(ptr, pix + 3);
            }
            col[ix, iy] = Color.FromArgb(a, r, g, b);
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        // Every catch in this class writes the method name and message to the console and then
        // throws the same exception again.
        System.Console.WriteLine("BmpConvert::Bitmap2ColorArray(Bitmap)[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::Bitmap2ColorArray(Bitmap)[{0}]", e.Message);
        throw e;
      }
      finally
      {
        // Runs on success and on failure, so the bitmap is always unlocked once LockBits has
        // succeeded.
        bmp.UnlockBits(bmpData);  // Bitmapをアンロック
        bmpData = null;
      }
      return col;
    }

    // Bitmap2Byte
    public static byte[] Bitmap2Byte(Bitmap bmp)
    {
      // The default output has four bytes per pixel, and for 3-byte images the alpha slot is
      // filled with 255.
      return Bitmap2Byte(bmp, EmColorBpp.ARGB);    // ARGBの場合、透明情報が入ってしまう。BGR3の方がよさそう
    }
    public static byte[] Bitmap2Byte(Bitmap bmp, EmColorBpp bpp)
    {
      // Sized from the requested layout, not the image's own format, so a 32-bit image can be
      // packed into 3 bytes per pixel and a 24-bit image into 4.
      byte[] data = new byte[bmp.Width * bmp.Height * (int)bpp];

      int Bpp = Bitmap.GetPixelFormatSize(bmp.PixelFormat) / 8;
      if (Bpp != 4 && Bpp != 3)
      {
        // Unsupported formats return a zero-filled buffer of the full size rather than failing.
        return data;
      }

      Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
      BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);      
      try
      {
        IntPtr ptr = bmpData.Scan0;  // 0番目から

        // Scanlineを計算するのが面倒なので、Stideを使う。
        int BytesPerScanline = bmpData.Stride;
        for (int iy = 0; iy < bmp.Height; ++iy)
        {
          for (int ix = 0; ix < bmp.Width; ++ix)
          {
            // Source bytes at pix, pix+1 and pix+2 are taken as blue, green and red and are stored
            // reversed as R,G,B at (iy*width + ix)*bpp; e.g. width 10, ARGB, pixel (2, 1) starts
            // at (10 + 2)*4 = 48.
            int pix = ix * Bpp + BytesPerScanline * iy;

            // アンマネージドメモリに直接代入可能な型に格納する
            data[(iy*bmp.Width+ix) * (int)bpp   ] = Marshal.ReadByte(ptr, pix+2);
            data[(iy*bmp.Width+ix) * (int)bpp +1] = Marshal.ReadByte(ptr, pix+1);
            data[(iy*bmp.Width+ix) * (int)bpp +2] = Marshal.ReadByte(ptr, pix);
            // The fourth slot exists only in the ARGB layout; it copies the source alpha or uses
            // 255 when the source has none.
            if (bpp == EmColorBpp.ARGB)
            {
              if (Bpp == 4)
              {
                data[(iy * bmp.Width + ix) * 4 + 3] = Marshal.ReadByte(ptr, pix + 3);
              }
              else
              {
                data[(iy * bmp.Width + ix) * 4 + 3] = 255;
              }
            }
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::Bitmap2Byte(Bitmap, EmColorBpp)[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::Bitmap2Byte(Bitmap, EmColorBpp)[{0}]", e.Message);
        throw e;
      }
      finally
      {
        bmp.UnlockBits(bmpData);  // Bitmapをアンロック
        bmpData = null;
      }
      return data;
    }

    // Bitmap2ByteT
    public static byte[,,] Bitmap2ByteT(Bitmap bmp)
    {
      // Channel-first layout [channel, x, y] with 0=R, 1=G, 2=B, 3=A; on an unsupported format all
      // four planes stay zero, alpha included.
      byte[,,] col = new byte[4, bmp.Width, bmp.Height];

      int Bpp = Bitmap.GetPixelFormatSize(bmp.PixelFormat) / 8;
      if (Bpp != 4 && Bpp != 3)
      {
        return col;
      }

      Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
      BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);      
      try
      {
        IntPtr ptr = bmpData.Scan0;  // 0番目から

        // Scanlineを計算するのが面倒なので、Stideを使う。
        int BytesPerScanline = bmpData.Stride;
        for (int iy = 0; iy < bmp.Height; ++iy)
        {
          for (int ix = 0; ix < bmp.Width; ++ix)
          {
            int pix = ix * Bpp + BytesPerScanline * iy;

            // アンマネージドメモリに直接代入可能な型に格納する
            col[0, ix, iy] = Marshal.ReadByte(ptr, pix + 2);
            col[1, ix, iy] = Marshal.ReadByte(ptr, pix + 1);
            // Channels are stored in R,G,B order while memory holds B,G,R, hence the reversed
            // offsets.
            col[2, ix, iy] = Marshal.ReadByte(ptr, pix);
            if (Bpp == 4)
            {
              col[3, ix, iy] = Marshal.ReadByte(ptr, pix + 3);
            }
            else
            {
              col[3, ix, iy] = 255;
            }
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::Bitmap2ByteT(Bitmap)[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::Bitmap2ByteT(Bitmap)[{0}]", e.Message);
        throw e;
      }
      finally
      {
        bmp.UnlockBits(bmpData);  // Bitmapをアンロック
        bmpData = null;
      }
      return col;
    }

    // Bitmap2ByteA
    public static byte[][][] Bitmap2ByteA(Bitmap bmp)
    {
      // Allocates four channel planes of Width columns, each column Height bytes long, so the
      // result is indexed [channel][x][y].
      byte[][][] col = new byte[4][][];
      for (int i = 0; i < 4; ++i)
      {
        col[i] = new byte[bmp.Width][];
        for (int j = 0; j < bmp.Width; ++j)
        {
          col[i][j] = new byte[bmp.Height];
        }
      }

      int Bpp = Bitmap.GetPixelFormatSize(bmp.PixelFormat) / 8;
      if (Bpp != 4 && Bpp != 3)
      {
        // Returns the all-zero planes, alpha included, for formats other than 3 or 4 bytes per
        // pixel.
        return col;
      }
      Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
      BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat); 
      try
      {
        IntPtr ptr = bmpData.Scan0;  // 0番目から

        // Scanlineを計算するのが面倒なので、Stideを使う。
        int BytesPerScanline = bmpData.Stride;
        for (int iy = 0; iy < bmp.Height; ++iy)
        {
          for (int ix = 0; ix < bmp.Width; ++ix)
          {
            int pix = ix * Bpp + BytesPerScanline * iy;

            // アンマネージドメモリに直接代入可能な型に格納する
            col[2][ix][iy] = Marshal.ReadByte(ptr, pix);
            // Same channel order as Bitmap2ByteT, written into the jagged arrays.
            col[1][ix][iy] = Marshal.ReadByte(ptr, pix + 1);
            col[0][ix][iy] = Marshal.ReadByte(ptr, pix + 2);
            if (Bpp == 4)
            {
              col[3][ix][iy] = Marshal.ReadByte(ptr, pix + 3);
            }
            else
            {
              col[3][ix][iy] = 255;
            }
          }
        }
      }

      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::Bitmap2ByteA(Bitmap)[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::Bitmap2ByteA(Bitmap)[{0}]", e.Message);
        throw e;
      }
      finally
      {
        bmp.UnlockBits(bmpData);  // Bitmapをアンロック
        bmpData = null;
      }
      return col;
    }

    // ColorArray2Bitmap
    public static Bitmap ColorArray2Bitmap(Color[,] colImage)
    {
      // The first dimension is x (width) and the second is y (height), matching the [x, y] grids
      // produced above.
      int sz1 = colImage.GetLength(0);
      int sz2 = colImage.GetLength(1);

      // Output is always 32-bit ARGB, so each pixel takes four bytes and alpha is kept.
      Bitmap bmp = new Bitmap(sz1, sz2, PixelFormat.Format32bppArgb);      // アルファ値(透過情報)を含んだ形式
      Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
      BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);  
      int Bpp = 4;                       // 4Byte per Pixel

      try
      {
        IntPtr ptr = bmpData.Scan0;  // 0番目から

        for (int iy = 0; iy < bmp.Height; ++iy)
        {
          for (int ix = 0; ix < bmp.Width; ++ix)
          {
            // Stride is read from the locked data, so any row padding is skipped.
            int pix = ix * Bpp + bmpData.Stride * iy;

            // Bytes are written as B, G, R, A from offset 0, the reverse of the R,G,B order used
            // in the flat buffers.
            Marshal.WriteByte(ptr, pix, colImage[ix, iy].B);
            Marshal.WriteByte(ptr, pix + 1, colImage[ix, iy].G);
            Marshal.WriteByte(ptr, pix + 2, colImage[ix, iy].R);
            Marshal.WriteByte(ptr, pix + 3, colImage[ix, iy].A);
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::ColorArray2Bitmap(Color[,])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::ColorArray2Bitmap(Color[,])[{0}]", e.Message);
        throw e;
      }
      finally
      {
        bmp.UnlockBits(bmpData);  // Bitmapをアンロック
        bmpData = null;
      }

      return bmp;
    }

    // ColorArray2Byte
    public static byte[] ColorArray2Byte(Color[,] col)
    {
      int sz1 = col.GetLength(0);
      int sz2 = col.GetLength(1);

      // Always four bytes per pixel in R,G,B,A order, the layout Byte2Bitmap and Byte2ByteT read.
      byte[] data = new byte[sz1 * sz2 * 4];

      try
      {
        for (int iy = 0; iy < sz2; ++iy)
        {
          for (int ix = 0; ix < sz1; ++ix)
          {
            // Row-major index: for a 10-wide grid, pixel (2, 1) starts at (1*10 + 2)*4 = 48.
            int idx = (iy * sz1 + ix) * 4;   // 4Byte per Pixel    
            data[idx]   = col[ix, iy].R;
            data[idx+1] = col[ix, iy].G;
            data[idx+2] = col[ix, iy].B;
            data[idx+3] = col[ix, iy].A;
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::ColorArray2Byte(Color[,])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::ColorArray2Byte(Color[,])[{0}]", e.Message);
        throw e;
      }

      return data;
    }

    // ColorArray2ByteT
    public static byte[,,] ColorArray2ByteT(Color[,] col)
    {
      int sz1 = col.GetLength(0);
      int sz2 = col.GetLength(1);
      // Same [channel, x, y] layout as Bitmap2ByteT.
      byte[,,] data = new byte[4, sz1, sz2];

      try
      {
        for (int iy = 0; iy < sz2; ++iy)
        {
          for (int ix = 0; ix < sz1; ++ix)
          {
            data[0, ix, iy] = col[ix, iy].R;
            data[1, ix, iy] = col[ix, iy].G;
            data[2, ix, iy] = col[ix, iy].B;
            data[3, ix, iy] = col[ix, iy].A;
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::ColorArray2ByteT(Color[,])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::ColorArray2ByteT(Color[,])[{0}]", e.Message);
        throw e;
      }

      return data;
    }

    // Byte2Bitmap
    public static Bitmap Byte2Bitmap(int width, int height, byte[] data)
    {
      // data must hold R,G,B,A for each pixel, row by row, at four bytes per pixel, so at least
      // width*height*4 bytes; a three-byte RGB buffer does not fit this layout.
      Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);      // アルファ値(透過情報)を含んだ形式
      Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
      BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);  
      int Bpp = 4;                       // 4Byte per Pixel

      try
      {
        IntPtr ptr = bmpData.Scan0;  // 0番目から

        for (int iy = 0; iy < bmp.Height; ++iy)
        {
          for (int ix = 0; ix < bmp.Width; ++ix)
          {
            int pix = ix * Bpp + bmpData.Stride * iy;

            // Each pixel's R,G,B,A bytes at (iy*width + ix)*4 are written to memory as B,G,R,A.
            Marshal.WriteByte(ptr, pix,     data[(iy * bmp.Width + ix) * 4 + 2]);
            Marshal.WriteByte(ptr, pix + 1, data[(iy * bmp.Width + ix) * 4 + 1]);
            Marshal.WriteByte(ptr, pix + 2, data[(iy * bmp.Width + ix) * 4    ]);
            Marshal.WriteByte(ptr, pix + 3, data[(iy * bmp.Width + ix) * 4 + 3]);
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::Byte2Bitmap(int, int, Byte[])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::Byte2Bitmap(int, int, Byte[])[{0}]", e.Message);
        throw e;
      }
      finally
      {
        bmp.UnlockBits(bmpData);  // Bitmapをアンロック
        bmpData = null;
      }
      return bmp;
    }

    // Byte2ColorArray
    public static Color[,] Byte2ColorArray(int width, int height, byte[] data)
    {
      // Assumes four bytes per pixel with alpha.
      return Byte2ColorArray(width, height, EmColorBpp.ARGB, data);
    }
    public static Color[,] Byte2ColorArray(int width, int height, EmColorBpp bpp, byte[] data)
    {
      // With RGB each pixel reads three bytes and gets alpha 255; with ARGB it reads four.
      Color[,] col = new Color[width, height];
      try
      {
        for (int iy = 0; iy < height; ++iy)
        {
          for (int ix = 0; ix < width; ++ix)
          {
            // e.g. RGB, width 10, pixel (2, 1) gives idx (10 + 2)*3 = 36, so r, g and b come from
            // bytes 36, 37 and 38.
            int idx = (iy * width + ix) * (int)bpp;   // 色情報の表現によってBpp変わる
            int r = data[idx    ];
            int g = data[idx + 1];
            int b = data[idx + 2];
            int a = 255;
            if (bpp == EmColorBpp.ARGB)
            {
              a = data[idx + 3];
            }
            col[ix, iy] = Color.FromArgb(a, r, g, b);
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::Byte2ColorArray(int, int, EmColorBpp, Byte[])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::Byte2ColorArray(int, int, EmColorBpp, Byte[])[{0}]", e.Message);
        throw e;
      }
      return col;
    }

    // Byte2ByteT
    public static byte[,,] Byte2ByteT(int width, int height, byte[] data)
    {
      // Copies a four-byte-per-pixel buffer into the [channel, x, y] block with no reordering, so
      // byte order R,G,B,A becomes channels 0 to 3.
      byte[, ,] col = new byte[4, width, height];      
      try
      {
        for (int iy = 0; iy < height; ++iy)
        {
          for (int ix = 0; ix < width; ++ix)
          {
            int idx = (iy * width + ix) * 4;   // 4Byte per Pixel    
            // ByteT2Byte uses the same index, so the two methods undo each other.
            col[0, ix, iy] = data[idx    ];
            col[1, ix, iy] = data[idx + 1];
            col[2, ix, iy] = data[idx + 2];
            col[3, ix, iy] = data[idx + 3];
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::Byte2ByteT(int, int, Byte[])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::Byte2ByteT(int, int, Byte[])[{0}]", e.Message);
        throw e;
      }
      return col;
    }

    // ByteT2Bitmap
    public static Bitmap ByteT2Bitmap(byte[, ,] data)
    {
      // Width and height come from dimensions 1 and 2; dimension 0 must have at least four
      // channels.
      int width = data.GetLength(1);
      int height = data.GetLength(2);
      Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);      // アルファ値(透過情報)を含んだ形式
      Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
      BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);  
      int Bpp = 4;                       // 4Byte per Pixel

      try
      {
        IntPtr ptr = bmpData.Scan0;  // 0番目から

        for (int iy = 0; iy < bmp.Height; ++iy)
        {
          for (int ix = 0; ix < bmp.Width; ++ix)
          {
            int pix = ix * Bpp + bmpData.Stride * iy;

            // Channels 2, 1, 0, 3 (B, G, R, A) go to offsets 0 to 3.
            Marshal.WriteByte(ptr, pix,     data[2, ix, iy]);
            Marshal.WriteByte(ptr, pix + 1, data[1, ix, iy]);
            Marshal.WriteByte(ptr, pix + 2, data[0, ix, iy]);
            Marshal.WriteByte(ptr, pix + 3, data[3, ix, iy]);
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::ByteT2Bitmap(Byte[,,])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::ByteT2Bitmap(Byte[,,])[{0}]", e.Message);
        throw e;
      }
      finally
      {
        bmp.UnlockBits(bmpData);  // Bitmapをアンロック
        bmpData = null;
      }

      return bmp;
    }

    // ByteA2Bitmap
    public static Bitmap ByteA2Bitmap(byte[][][] data)
    {
      // Size is taken from channel 0's first column, so every channel and column is expected to
      // have the same lengths.
      int width = data[0].Length;
      int height = data[0][0].Length;
      Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);      // アルファ値(透過情報)を含んだ形式
      Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
      BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);  
      int Bpp = 4;                       // 4Byte per Pixel

      try
      {
        IntPtr ptr = bmpData.Scan0;  // 0番目から

        for (int iy = 0; iy < bmp.Height; ++iy)
        {
          for (int ix = 0; ix < bmp.Width; ++ix)
          {
            int pix = ix * Bpp + bmpData.Stride * iy;

            // Same channel-to-offset order as ByteT2Bitmap.
            Marshal.WriteByte(ptr, pix,     data[2][ix][iy]);
            Marshal.WriteByte(ptr, pix + 1, data[1][ix][iy]);
            Marshal.WriteByte(ptr, pix + 2, data[0][ix][iy]);
            Marshal.WriteByte(ptr, pix + 3, data[3][ix][iy]);
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::ByteA2Bitmap(Byte[][][])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::ByteA2Bitmap(Byte[][][])[{0}]", e.Message);
        throw e;
      }
      finally
      {
        bmp.UnlockBits(bmpData);  // Bitmapをアンロック
        bmpData = null;
      }

      return bmp;
    }

    // BtyeT2ColorArray
    public static Color[,] ByteT2ColorArray(byte[, ,] data)
    {
      // The inverse of ColorArray2ByteT: channel 0 is R, 1 is G, 2 is B, 3 is A.
      int width = data.GetLength(1);
      int height = data.GetLength(2);
      Color[,] col = new Color[width,height];
      try
      {
        for (int iy = 0; iy < height; ++iy)
        {
          for (int ix = 0; ix < width; ++ix)
          {
            // Alpha comes from channel 3, so a block whose alpha plane is all zero gives fully
            // transparent colors.
            int r = data[0, ix, iy];
            int g = data[1, ix, iy];
            int b = data[2, ix, iy];
            int a = data[3, ix, iy];
            col[ix, iy] = Color.FromArgb(a, r, g, b);
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::ByteT2ColorArray(Byte[,,])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::ByteT2ColorArray(Byte[,,])[{0}]", e.Message);
        throw e;
      }
      return col;
    }

    // ByteA2ColorArray
    public static Color[,] ByteA2ColorArray(byte[][][] data)
    {
      // Dimensions come from channel 0 and its first column, as in ByteA2Bitmap.
      int width = data[0].Length;
      int height = data[0][0].Length;
      Color[,] col = new Color[width, height];
      try
      {
        for (int iy = 0; iy < height; ++iy)
        {
          for (int ix = 0; ix < width; ++ix)
          {
            int r = data[0][ix][iy];
            int g = data[1][ix][iy];
            int b = data[2][ix][iy];
            int a = data[3][ix][iy];
            col[ix, iy] = Color.FromArgb(a, r, g, b);
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::ByteA2ColorArray(Byte[][][])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::ByteA2ColorArray(Byte[][][])[{0}]", e.Message);
        throw e;
      }
      return col;
    }

    // DoubleA2ByteA
    public static byte[][][] DoubleA2ByteA(double[][][] data)
    {
      // 計算結果の格納用
      int sz0 = data.Length;
      // Inner sizes come from the first element only; any shorter inner array raises
      // IndexOutOfRangeException, which is logged and thrown again.
      int sz1 = data[0].Length;
      int sz2 = data[0][0].Length;
      byte[][][] ret = new byte[sz0][][];

      try
      {
        for (int i = 0; i < sz0; ++i)
        {
          ret[i] = new byte[sz1][];
          for (int j = 0; j < sz1; ++j)
          {
            ret[i][j] = new byte[sz2];
            for (int k = 0; k < sz2; ++k)
            {
              // The cast drops the fractional part, so 12.7 becomes 12.
              ret[i][j][k] = (byte)data[i][j][k];
            }
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::DoubleA2ByteA(double[][][])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::DoubleA2ByteA(double[][][])[{0}]", e.Message);
        throw e;
      }
      return ret;
    }

    // ByteT2Byte
    public static byte[] ByteT2Byte(byte[,,] data)
    {
      // Output has four bytes per pixel, so dimension 0 must hold at least four channels.
      int sz1 = data.GetLength(1);
      int sz2 = data.GetLength(2);
      byte[] ret = new byte[sz1 * sz2 * 4];

      try
      {
        for (int iy = 0; iy < sz2; ++iy)
        {
          for (int ix = 0; ix < sz1; ++ix)
          {
            int idx = (iy * sz1 + ix) * 4;   // 4Byte per Pixel    
            // Channels 0 to 3 are stored in order, giving the R,G,B,A buffer that Byte2Bitmap and
            // Byte2ColorArray expect.
            ret[idx]     = data[0, ix, iy];
            ret[idx + 1] = data[1, ix, iy];
            ret[idx + 2] = data[2, ix, iy];
            ret[idx + 3] = data[3, ix, iy];
          }
        }
      }
      catch (IndexOutOfRangeException e)
      {
        System.Console.WriteLine("BmpConvert::ByteT2Byte(Byte[,,])[{0}]", e.Message);
        throw e;
      }
      catch (Exception e)
      {
        System.Console.WriteLine("BmpConvert::ByteT2Byte(Byte[,,])[{0}]", e.Message);
        throw e;
      }

      return ret;
    }
  }
}
