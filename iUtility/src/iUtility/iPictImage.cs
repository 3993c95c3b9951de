/*
 * Converts between System.Drawing Bitmaps and a planar float buffer in which each channel is a
 * full width*height plane, stored one plane after another. The constructor measures bytes per
 * pixel and hands the bitmap to the matching Bmp2Bit8/24/32 reader, which unpacks the interleaved
 * B,G,R(,A) bytes into planes 0=R, 1=G, 2=B, 3=A. GetBitmap and its region overload go back
 * through the matching Bit82Bmp/Bit242Bmp/Bit322Bmp writer, clamping each value to 0..255. The
 * indexers, GetOneColorBitmap and GetOneColorImage read single planes from the same buffer, and
 * SelectImage builds a masked four-channel iImage.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime;

namespace iUtility
{
    /// <summary>
    /// iPictImage class. It has additional functions about .NET Bitmap class.
    /// </summary>
    /// <remarks>
    /// The raw data are stored as planar float channels, as in the iImage class.
    /// </remarks>
    public class iPictImage
    {
        /// <summary>
        /// Channel no
        /// </summary>
        /// <remarks>
        /// <para>This enumurator defines channel no</para>
        /// </remarks>
        public enum ImageType
        {
            Rgb = 0,	//! 3 color, rgb--source channel is rgb, or color channel no == 3
            Ycc = 1,	//! 3 color, jfif file -- source channel is Ycc, or color channel no == 3
            Cmyk = 2,   //! 4 color, cmyk data 
            Gray = 3,	//! 1 color, gray data
        };
        const int DEFULT_MIRROR_SIZE = 10;

        int m_width;
        int m_height;
        /// <summary>
        /// Bytes per pixel of the source bitmap, which is also the number of planes in m_srcData
        /// (1, 3 or 4 when data was read).
        /// </summary>
        int m_depth;
        int m_mirrorWidth;
        int m_mirrorHeight;
        /// <summary>
        /// Plane-major pixel values: index = width*height*channel + width*y + x. Null when the
        /// pixel format was not 8, 24 or 32 bits.
        /// </summary>
        float[] m_srcData;
        Byte[] m_srcAlpha;
        Byte[] m_mask;
        /// <summary>
        /// Picks the colour conversion GetBitmap() applies before writing; the Bitmap constructor
        /// always sets Rgb.
        /// </summary>
        ImageType m_type;

        public int Width
        {
            get { return m_width; }
        }
        public int Height
        {
            get { return m_height; }
        }
        public int Depth
        {
            get { return m_depth; }
        }

        public virtual float this[int x, int y, int d]
        {
            get
            {
                try
                {
                    // Plane offset plus row-major position. Example: width 4, height 3, (x=1, y=2,
                    // d=1) gives 12 + 9 = 21. Coordinates are not checked one by one, so an
                    // out-of-range x can land in a neighbouring row or plane without an exception.
                    int shift = m_width * m_height * d + (m_width * y + x);
                    return m_srcData[shift];
                }
                catch (IndexOutOfRangeException e)
                {
                    // Only indexes past either end of m_srcData reach this catch, and they are
                    // rethrown.
                    throw e;
                }

            }
            set
            {
                try
                {
                    int shift = m_width * m_height * d + (m_width * y + x);
                    m_srcData[shift] = value;
                }
                catch (IndexOutOfRangeException e)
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
                    // Addresses plane 0 only, the gray plane for one-channel data and the red
                    // plane for colour data.
                    int shift = m_width * y + x;
                    return m_srcData[shift];
                }
                catch (IndexOutOfRangeException e)
                {
                    throw e;
                }
            }
            set
            {
                try
                {
                    int shift = m_width * y + x;
                    m_srcData[shift] = value;
                }
                catch (IndexOutOfRangeException e)
                {
                    throw e;
                }
            }
        }

        int m_mirrorSize = DEFULT_MIRROR_SIZE;
        /// <summary>
        /// Construct the image from .NET Bitmap object
        /// </summary>
        /// <remarks>
        /// <para>Construct the image from .NET Bitmap object</para>
        /// </remarks>
        /// <param name="bmp">.NET Bitmap object</param>
        public iPictImage(Bitmap bmp)
        {
            m_width = bmp.Width;
            m_height = bmp.Height;
            m_type = ImageType.Rgb;
            // Bits per pixel divided by 8: 24bpp gives 3, 32bpp gives 4, 8bpp gives 1; a 16bpp or
            // 1bpp format gives 2 or 0 and falls to the default case.
            m_depth = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;
            // m_srcData stays null for any other depth, and the indexers and GetBitmap then fail
            // on it.
            switch (m_depth)
            {
                case 1:
                    m_srcData = this.Bmp2Bit8(bmp);
                    break;
                case 3:
                    m_srcData = this.Bmp2Bit24(bmp);
                    break;
                case 4:
                    m_srcData = this.Bmp2Bit32(bmp);
                    break;
                default:
                    m_srcData = null;
                    break;
            }
        }

        private unsafe float[] Bmp2Bit8(Bitmap bmp)
        {
            int width = bmp.Width;
            int height = bmp.Height;
            float[] data = new float[width * height];

            Rectangle bmpRect =
                new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bmpData =
                bmp.LockBits(bmpRect, ImageLockMode.ReadOnly, bmp.PixelFormat);

            // Bytes skipped at each row end so the next row starts on a 4-byte boundary. Example:
            // width 5 leaves 5 % 4 = 1, so 3 padding bytes are skipped.
            int rem = (width % 4) == 0 ? 0 : 4 - (width % 4);	// 4 bytes align

            try
            {

                Byte* ptrBmp = (Byte*)bmpData.Scan0;
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        // The raw byte of each pixel is stored unchanged as a float.
                        data[width * j + i] = *ptrBmp++;
                    }
                    ptrBmp += rem;	//! set the boundary value for OWA check
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iPictImage::Bmp2Bit8(Bitmap)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e)
            {
                Console.WriteLine("iPictImage::Bmp2Bit8(Bitmap)[{0}]", e.Message);
                throw e;

            }
            finally
            {
                // Runs on success and on failure, so the bitmap is never left locked.
                bmp.UnlockBits(bmpData);
                bmpData = null;
            }

            return data;
        }

        private unsafe float[] Bmp2Bit24(Bitmap bmp)
        {
            int width = bmp.Width;
            int height = bmp.Height;
            float[] data = new float[width * height * 3];

            Rectangle bmpRect =
                new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bmpData =
                bmp.LockBits(bmpRect, ImageLockMode.ReadOnly, bmp.PixelFormat);

            // Same padding rule on the 3-byte-per-pixel row length. Example: width 5 is 15 bytes,
            // 15 % 4 = 3, so 1 byte is skipped.
            int rem = ((width * 3) % 4) == 0 ? 0 : 4 - ((width * 3) % 4);	// 4 bytes align

            try
            {

                Byte* ptrBmp = (Byte*)bmpData.Scan0;
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        int shift = width * j + i;
                        // Bitmap bytes arrive as B, G, R, so the first byte goes to plane 2 and
                        // the third to plane 0, leaving red in plane 0.
                        data[shift + width * height * 2] = *ptrBmp++;
                        data[shift + width * height * 1] = *ptrBmp++;
                        data[shift + width * height * 0] = *ptrBmp++;
                    }
                    ptrBmp += rem;	//! set the boundary value for OWA check
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iPictImage::Bmp2Bit24(Bitmap)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e)
            {
                Console.WriteLine("iPictImage::Bmp2Bit24(Bitmap)[{0}]", e.Message);
                throw e;
            }
            finally
            {
                bmp.UnlockBits(bmpData);
                bmpData = null;
            }

            return data;
        }

        private unsafe float[] Bmp2Bit32(Bitmap bmp)
        {
            int width = bmp.Width;
            int height = bmp.Height;
            float[] data = new float[width * height * 4];

            Rectangle bmpRect =
            new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bmpData =
                bmp.LockBits(bmpRect, ImageLockMode.ReadOnly, bmp.PixelFormat);

            try
            {

                // No row padding is skipped here: 4 bytes per pixel keeps every row a multiple of
                // 4 bytes.
                Byte* ptrBmp = (Byte*)bmpData.Scan0;
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        int shift = width * j + i;
                        data[shift + width * height * 2] = *ptrBmp++;
                        data[shift + width * height * 1] = *ptrBmp++;
                        data[shift + width * height * 0] = *ptrBmp++;
                        // The fourth byte of each pixel (alpha in ARGB formats) fills plane 3.
                        data[shift + width * height * 3] = *ptrBmp++;
                    }
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iPictImage::Bmp2Bit32(Bitmap)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e)
            {
                Console.WriteLine("iPictImage::Bmp2Bit32(Bitmap)[{0}]", e.Message);
                throw e;
            }
            finally
            {
                bmp.UnlockBits(bmpData);
                bmpData = null;
            }

            return data;
        }

        private Bitmap Bit82Bmp(float[] data, int dwidth, int dheight)
        {
            return Bit82Bmp(data, dwidth, dheight, 0, 0, dwidth, dheight);
        }

        /// <summary>
        /// Make the System::Drawing::Bitmap object from float data.
        /// </summary>
        /// <remarks>
        /// <para>Make the bitmap object from float data. This is for the access the clip board using .NET.</para>
        /// </remarks>
        ///<param name="data">image data</param>
        ///<param name="dwidth">image width</param>
        ///<param name="dheight">image height</param>
        ///<param name="startx">access x position</param>
        ///<param name="starty">access y position</param>
        ///<param name="width">image copy width</param>
        ///<param name="height">image copy height</param>
        ///<returns name="Bitmap">The constructed bitmap</returns>
        private unsafe Bitmap Bit82Bmp(float[] data, int dwidth, int dheight, int startx, int starty, int width, int height)
        {
            // Clips the copy region to the data bounds. Example: dwidth 100, startx 90, width 20
            // gives width 10. A negative startx or starty is not clipped.
            if (startx + width > dwidth) width = dwidth - startx;
            if (starty + height > dheight) height = dheight - starty;

            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            int bytePixel = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;

            Rectangle bmpRect = new Rectangle(0, 0, width, height);
            BitmapData bmpData = bmp.LockBits(bmpRect, ImageLockMode.ReadWrite, bmp.PixelFormat);

            try
            {

                float r, g, b;
                // Output is always 24bpp, so rows use the 3-byte padding rule.
                int rem = ((width * 3) % 4) == 0 ? 0 : 4 - ((width * 3) % 4);	// 4 bytes align

                Byte* ptrBmp = (Byte*)bmpData.Scan0;
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        int shift = dwidth * (starty + j) + (startx + i);
                        r = data[shift];
                        // One gray plane is repeated into all three output bytes, each clamped to
                        // 0..255 and truncated by the Byte cast: 300 becomes 255, -5 becomes 0,
                        // 12.7 becomes 12.
                        b = g = r;
                        *ptrBmp++ = (Byte)((r > 255) ? 255 : (r < 0) ? 0 : r);
                        *ptrBmp++ = (Byte)((g > 255) ? 255 : (g < 0) ? 0 : g);
                        *ptrBmp++ = (Byte)((b > 255) ? 255 : (b < 0) ? 0 : b);

                    }
                    ptrBmp += rem;	//! set the boundary value for OWA check
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iPictImage::Bit82Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e)
            {
                Console.WriteLine("iPictImage::Bit82Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
                throw e;
            }
            finally
            {
                bmp.UnlockBits(bmpData);
                bmpData = null;
            }
            return bmp;
        }

        private Bitmap Bit242Bmp(float[] data, int dwidth, int dheight)
        {
            return Bit242Bmp(data, dwidth, dheight, 0, 0, dwidth, dheight);
        }

        private unsafe Bitmap Bit242Bmp(float[] data, int dwidth, int dheight, int startx, int starty, int width, int height)
        {
            // Same clipping as Bit82Bmp; shift is still computed with the full dwidth so the
            // region is read out of the whole image.
            if (startx + width > dwidth) width = dwidth - startx;
            if (starty + height > dheight) height = dheight - starty;

            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            int bytePixel = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;

            Rectangle bmpRect = new Rectangle(0, 0, width, height);
            BitmapData bmpData = bmp.LockBits(bmpRect, ImageLockMode.ReadWrite, bmp.PixelFormat);

            float r, g, b;
            int rem = ((width * 3) % 4) == 0 ? 0 : 4 - ((width * 3) % 4);	// 4 bytes align
            try
            {


                Byte* ptrBmp = (Byte*)bmpData.Scan0;
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        int shift = dwidth * (starty + j) + (startx + i);
                        r = data[shift];
                        // Planes 1 and 2 are one and two plane sizes past plane 0, and the bytes
                        // are written B, G, R, reversing Bmp2Bit24 so a round trip keeps the
                        // colours.
                        g = data[shift + (dwidth * dheight)];
                        b = data[shift + (dwidth * dheight * 2)];
                        *ptrBmp++ = (Byte)((b > 255) ? 255 : (b < 0) ? 0 : b);
                        *ptrBmp++ = (Byte)((g > 255) ? 255 : (g < 0) ? 0 : g);
                        *ptrBmp++ = (Byte)((r > 255) ? 255 : (r < 0) ? 0 : r);
                    }
                    ptrBmp += rem;	//! set the boundary value for OWA check
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iPictImage::Bit242Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e)
            {
                Console.WriteLine("iPictImage::Bit242Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
                throw e;
            }
            finally
            {
                bmp.UnlockBits(bmpData);
                bmpData = null;
            }
            return bmp;
        }

        private Bitmap Bit322Bmp(float[] data, int dwidth, int dheight)
        {
            return Bit322Bmp(data, dwidth, dheight, 0, 0, dwidth, dheight);
        }
        private unsafe Bitmap Bit322Bmp(float[] data, int dwidth, int dheight, int startx, int starty, int width, int height)
        {
            if (startx + width > dwidth) width = dwidth - startx;
            if (starty + height > dheight) height = dheight - starty;

            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            int bytePixel = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;

            Rectangle bmpRect = new Rectangle(0, 0, width, height);
            BitmapData bmpData = bmp.LockBits(bmpRect, ImageLockMode.ReadWrite, bmp.PixelFormat);

            try
            {


                float r, g, b, a;
                // With bytePixel 4, width*4 is always a multiple of 4, so rem comes out 0.
                int rem = ((width * bytePixel) % 4) == 0 ? 0 : 4 - ((width * bytePixel) % 4);	// 4 bytes align

                Byte* ptrBmp = (Byte*)bmpData.Scan0;
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        int shift = dwidth * (starty + j) + (startx + i);
                        r = data[shift];
                        g = data[shift + (dwidth * dheight)];
                        b = data[shift + (dwidth * dheight * 2)];
                        // Plane 3 becomes the alpha byte, written last to match the B, G, R, A
                        // layout of Format32bppArgb.
                        a = data[shift + (dwidth * dheight * 3)];
                        *ptrBmp++ = (Byte)((b > 255) ? 255 : (b < 0) ? 0 : b);
                        *ptrBmp++ = (Byte)((g > 255) ? 255 : (g < 0) ? 0 : g);
                        *ptrBmp++ = (Byte)((r > 255) ? 255 : (r < 0) ? 0 : r);
                        *ptrBmp++ = (Byte)((a > 255) ? 255 : (a < 0) ? 0 : a);
                    }
                    ptrBmp += rem;	//! set the boundary value for OWA check
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iPictImage::Bit322Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e)
            {
                Console.WriteLine("iPictImage::Bit322Bmp(float[], int, int, int, int, int, int)[{0}]", e.Message);
                throw e;
            }
            finally
            {
                bmp.UnlockBits(bmpData);
                bmpData = null;
            }

            return bmp;
        }

        /// <summary>
        /// Get .NET System.Drawing.Bitmap object from iPictImage.
        /// </summary>
        /// <remarks>
        /// <para>Get .NET System.Drawing.Bitmap object from iPictImage.</para>
        /// </remarks>
        /// <returns name="bmp">created bitmap</returns>
        public Bitmap GetBitmap()
        {
            Bitmap bmp = null;
            float[] srcData = null;

            // Ycc and Cmyk data are converted to RGB planes by iImageUtils before writing; Rgb and
            // Gray fall to default.
            switch (m_type)
            {
                case ImageType.Ycc:
                    srcData = iImageUtils.Ycc2Rgb(m_srcData, m_width, m_height, m_depth);
                    break;
                case ImageType.Cmyk:
                    srcData = iImageUtils.Cmyk2Rgb(m_srcData, m_width, m_height);
                    break;
                default:
                    // Default gets a copy of the buffer so the writer works on a separate array
                    // from m_srcData.
                    srcData = (float[])m_srcData.Clone();
                    break;
            }


            // Unsupported depths return null.
            switch (m_depth)
            {
                case 1:
                    bmp = this.Bit82Bmp(srcData, m_width, m_height);
                    break;
                case 3:
                    bmp = this.Bit242Bmp(srcData, m_width, m_height);
                    break;
                case 4:
                    bmp = this.Bit322Bmp(srcData, m_width, m_height);
                    break;
                default:
                    return bmp;
            }
            return bmp;
        }

        public Bitmap GetBitmap(int x, int y, int width, int height)
        {
            Bitmap bmp = null;

            // Unlike GetBitmap(), this overload writes m_srcData directly with no Ycc or Cmyk
            // conversion, and the writer clips the region to the image.
            switch (m_depth)
            {
                case 1:
                    bmp = this.Bit82Bmp(m_srcData, m_width, m_height, x, y, width, height);
                    break;
                case 3:
                    bmp = this.Bit242Bmp(m_srcData, m_width, m_height, x, y, width, height);
                    break;
                case 4:
                    bmp = this.Bit322Bmp(m_srcData, m_width, m_height, x, y, width, height);
                    break;
                default:
                    return bmp;
            }
            return bmp;
        }

        /// <summary>
        /// Get image data using mask information(From textile image processing)
        /// </summary>
        /// <remarks>
        /// <para>Get image data using mask information</para>
        /// </remarks>
        ///<param name="src">src image</param>
        ///<param name="mask">mask image--black area of the mask is copied from the src image</param>
        ///<returns name="crop_image">Selected image</returns>
        static public iImage SelectImage(iImage src, iImage mask)
        {
            // A missing mask, or one whose size differs from src, returns src itself rather than a
            // new image.
            if (mask == null)
            {
                return src;
            }
            if (src.Width != mask.Width || src.Height != mask.Height)
            {
                return src;
            }

            int width = src.Width;
            int height = src.Height;
            int depth = src.Depth;
            // The result always has four channels, whatever the source depth.
            iImage crop_image = new iImage(width, height, 4);

            try
            {
                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width; j++)
                    {
                        if (depth == 1)
                        {
                            // j runs over width and i over height, passed as [j, i]; only a mask
                            // value of exactly 0 keeps the pixel, and the gray value is copied
                            // into all three colour channels.
                            if (mask[j, i] == 0f)
                            {
                                crop_image[j, i, 2] = crop_image[j, i, 1] = crop_image[j, i, 0] = src[j, i];
                                crop_image[j, i, 3] = 255;
                            }
                            else
                            {
                                crop_image[j, i, 2] = crop_image[j, i, 1] = crop_image[j, i, 0] = 255;
                                crop_image[j, i, 3] = 0;
                            }
                        }
                        else
                        {
                            if (mask[j, i] == 0f)
                            {
                                crop_image[j, i, 0] = src[j, i, 0];
                                crop_image[j, i, 1] = src[j, i, 1];
                                crop_image[j, i, 2] = src[j, i, 2];

                                // Four-channel sources keep their own alpha; three-channel sources
                                // become fully opaque.
                                if (depth == 4)
                                {
                                    crop_image[j, i, 3] = src[j, i, 3];
                                }
                                else
                                {
                                    crop_image[j, i, 3] = 255;
                                }
                            }
                            else
                            {
                                // Pixels outside the mask become white with alpha 0, so they are
                                // transparent in the output.
                                crop_image[j, i, 2] = crop_image[j, i, 1] = crop_image[j, i, 0] = 255;
                                crop_image[j, i, 3] = 0;

                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iImage::SelectImage(iImage, iImage)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e)
            {
                Console.WriteLine("iImage::SelectImage(iImage, iImage)[{0}]", e.Message);
                throw e;
            }

            return crop_image;
        }

        public unsafe Bitmap GetOneColorBitmap(int no)
        {
            // A channel outside 0..Depth-1 returns null instead of throwing.
            if (no >= Depth || no < 0) return null;

            Bitmap bmp = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            int bytePixel = Image.GetPixelFormatSize(bmp.PixelFormat) / 8;

            Rectangle bmpRect = new Rectangle(0, 0, Width, Height);
            BitmapData bmpData = bmp.LockBits(bmpRect, ImageLockMode.ReadWrite, bmp.PixelFormat);

            try
            {

                float r, g, b, a;
                int rem = ((Width * bytePixel) % 4) == 0 ? 0 : 4 - ((Width * bytePixel) % 4);	// 4 bytes align

                Byte* ptrBmp = (Byte*)bmpData.Scan0;
                // Pins m_srcData at the first element of plane no. Example: width 4, height 3, no
                // 2 starts at index 24.
                fixed (float* srcData = &m_srcData[Width * Height * no])
                {
                    float* ptrData = srcData;
                    for (int j = 0; j < Height; j++)
                    {
                        for (int i = 0; i < Width; i++)
                        {
                            r = *ptrData;
                            // The single plane value goes into B, G and R with alpha 255, giving
                            // an opaque gray bitmap of that channel; clamping and truncation match
                            // the writers above.
                            b = g = *ptrData;
                            a = 255;
                            *ptrBmp++ = (Byte)((g > 255) ? 255 : (g < 0) ? 0 : g);
                            *ptrBmp++ = (Byte)((b > 255) ? 255 : (b < 0) ? 0 : b);
                            *ptrBmp++ = (Byte)((r > 255) ? 255 : (r < 0) ? 0 : r);
                            *ptrBmp++ = (Byte)((a > 255) ? 255 : (a < 0) ? 0 : a);
                            ptrData++;
                        }
                        // rem is 0 for 4-byte pixels, so rows need no skip.
                        ptrBmp += rem;	//! set the boundary value for OWA check
                    }
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iImage::GetOneColorBitmap(int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e)
            {
                Console.WriteLine("iImage::GetOneColorBitmap(int)[{0}]", e.Message);
                throw e;
            }
            finally
            {
                bmp.UnlockBits(bmpData);
                bmpData = null;
            }

            return bmp;
        }

        public unsafe iImage GetOneColorImage(int no)
        {
            // Same channel range check as GetOneColorBitmap, returning null when it fails.
            if (no >= Depth || no < 0) return null;

            iImage dstImage = new iImage(Width, Height, 1);

            try
            {

                float b;

                fixed (float* srcData = &m_srcData[Width * Height * no])
                {
                    // Writes straight into the new image's myData buffer, pinned so the pointer
                    // stays valid.
                    fixed (float* dstData = &dstImage.myData[0])
                    {
                        float* ptrSrc = srcData;
                        float* ptrDst = dstData;
                        for (int j = 0; j < Height; j++)
                        {
                            for (int i = 0; i < Width; i++)
                            {
                                b = *ptrSrc;
                                // Values are clamped to 0..255 but stay float, so 300.5 becomes
                                // 255 while 12.7 is kept as 12.7.
                                b = (b > 255) ? 255 : (b < 0) ? 0 : b;
                                // Source walks plane no in order while the destination uses
                                // row-major x + width*y; both visit the same sequence of pixels.
                                ptrDst[Width * j + i] = b;
                                ptrSrc++;
                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iImage::GetOneColorBitmap(int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e)
            {
                Console.WriteLine("iImage::GetOneColorBitmap(int)[{0}]", e.Message);
                throw e;
            }

            return dstImage;
        }
    }
}
