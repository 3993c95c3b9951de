/*
 * Extends iImageBase's pixel storage with a way to read a pixel as a Color, to paste a smaller
 * image centred into this one and to take a per-channel difference between two images, plus two
 * static routines that build 32bpp ARGB Bitmaps from double arrays. The constructors only forward
 * to the base class, and the instance methods work through the base indexer this[x, y, ch],
 * GetAlpha, and the Width, Height and Depth values. Each Double2Bmp locks the bitmap's bits,
 * writes bytes through an unsafe pointer with every value clamped to 0–255, and unlocks in a
 * finally block.
 */
using System;

using System.Drawing.Imaging;
using System.Drawing;

namespace iUtility
{
    public class iImage: iImageBase
    {
        // コンストラクタ

        /// <summary>
        /// 指定したWidth Height Depthおよびデータで初期化する．データ配列の始めから
        /// Height*Width*Depth個のデータがコピーされる．
        /// 保存されている順に以下のように渡す．
        /// R1,G1,B1,R2,G2,B2,...,R(Height*Width-1),G(Height*Width-1),B(Height*Width-1)
        /// </summary>
        /// <param name="data">データの配列</param>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        public iImage(byte[] data, int width, int height) : base(data, width, height) {}
        public iImage(byte[] data, int width, int height, int depth): base(data, width, height, depth){}

        /// <summary>
        /// 指定したWidth Height Depthで初期化する．
        /// </summary>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        public iImage(int width, int height) : base(width, height) { }
        public iImage(int width, int height, int depth):base(width, height, depth){}

        /// <summary>
        /// 指定したiImageをコピーして生成する．
        /// </summary>
        /// <param name="src">コピーするiImage</param>
        public iImage(iImage src) : base(src) { }

        /// <summary>
        /// BitmapからiImageを生成する．
        /// Format24bppnArgb，Format32bppArgb，Format8bppIndexedのみ対応
        /// </summary>
        /// <param name="bmp">生成に使用するBitmap</param>
        public iImage(Bitmap bmp): base(bmp){}


        // 出力系

        /// <summary>
        /// 自分自身のコピーを生成する．
        /// </summary>
        /// <returns>コピーしたiImage</returns>
        public iImage Clone()
        {
            // Goes through the copy constructor, so the clone has the same size, depth and pixel
            // data as this image.
            return new iImage(this);
        }

        /// <summary>
        /// Alpha always comes from GetAlpha; only the colour channels depend on Depth.
        /// </summary>
        public Color GetColor(int x, int y)
        {
            // A one-channel image is treated as grey, so its single value is copied into R, G and
            // B.
            if (Depth == 1)
            {
                int val = (int)this[x, y];
                return Color.FromArgb((int)this.GetAlpha(x, y), val, val, val);
            }
            else if (Depth == 3)
            {
                // Any depth other than 1 reads channels 0, 1 and 2 as R, G and B in the same way.
                return Color.FromArgb((int)GetAlpha(x, y), (int)this[x, y, 0], (int)this[x, y, 1], (int)this[x, y, 2]);
            }
            else
            {
                return Color.FromArgb((int)GetAlpha(x, y), (int)this[x, y, 0], (int)this[x, y, 1], (int)this[x, y, 2]);
            }
        }

        public void Append(iImage image)
        {
            // The integer difference is halved with integer division, then 0.5 is subtracted and
            // the cast truncates toward zero. For widths 100 and 50: 50/2=25, 24.5, so dx=24. For
            // widths 50 and 100: -50/2=-25, -25.5, so dx=-25.
            int dx = (int)((this.Width - image.Width) / 2 - 0.5);
            int dy = (int)((this.Height - image.Height) / 2 - 0.5);

            try
            {
                // Only image.Depth channels are copied, and the pixels of this image that fall
                // outside the pasted area are left unchanged.
                for (int ch = 0; ch < image.Depth; ch++)
                    for (int j = 0, y = dy; j < image.Height; j++, y++)
                        for (int i = 0, x = dx; i < image.Width; i++, x++)
                            this[x, y, ch] = image[i, j, ch];
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iImage::Append(iImage)[{0}]", e.Message);
                // The exception is logged and then rethrown, so callers still see the out-of-range
                // failure. Pixels copied before the failure stay written.
                throw e;
            }
        }

        /// <summary>
        /// 自分自身と画像を比較して差分画像を生成する．自分自身と比較画像で画素値がオーバーフローした場合，0か255になる．
        /// </summary>
        /// <param name="img">比較する画像</param>
        /// <returns>差分画像．サイズか深さが異なる場合はnull</returns>
        public iImage DiffImage(iImage img)
        {
            // The images must match in depth, width and height. Callers must check for null
            // instead of expecting an exception.
            if (this.myDepth != img.Depth || this.myWidth != img.Width || this.myHeight != img.Height)
            {
                return null;
            }

            iImage retImage = new iImage(img.Width, img.Height, img.Depth);

            try
            {
                for (int ch = 0; ch < this.myDepth; ch++)
                    for (int y = 0; y < this.myHeight; y++)
                        for (int x = 0; x < this.myWidth; x++)
                            retImage[x, y, ch] = this[x, y, ch] - img[x, y, ch];
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine("iImage::DiffImage(iImage)[{0}]", e.Message);
                throw e;
            }
            return retImage;
        }

        /* double型の配列から画像を作成する. */
        public static Bitmap Double2Bmp(double[][][] data)
        {
            // The array is indexed as data[channel][x][y], so the width is the length of channel 0
            // and the height is the length of its first column. At least four channels (R, G, B,
            // A) are needed.
            int w = data[0].Length;
            int h = data[0][0].Length;
            Bitmap img = new Bitmap(w, h,
              PixelFormat.Format32bppArgb);
            // Format32bppArgb is 32 bits per pixel, so bpp is 4.
            int bpp = Image.GetPixelFormatSize(img.PixelFormat) / 8;

            // Obtain pixel data as a sequence
            Rectangle recta = new Rectangle(0, 0, w, h);
            BitmapData data1 = img.LockBits(recta, ImageLockMode.ReadWrite, img.PixelFormat);

            unsafe
            {
                try
                {
                    // Scan through pixels
                    int r, g, b, a, padding;
                    // With 4 bytes per pixel, w*bpp is always a multiple of 4, so the padding here
                    // works out to 0. For example, w=3 gives 12 bytes per row.
                    padding = (w * bpp) % 4 == 0 ? 0 : 4 - (w * bpp) % 4;
                    byte* ptr = (byte*)(void*)data1.Scan0;
                    for (int y = 0; y < h; y++)
                    {
                        for (int x = 0; x < w; x++)
                        {
                            // The casts truncate toward zero before clamping, so 254.9 becomes 254
                            // and -0.7 becomes 0.
                            r = (int)data[0][x][y];
                            g = (int)data[1][x][y];
                            b = (int)data[2][x][y];
                            a = (int)data[3][x][y];

                            *ptr++ = (byte)(b > 255 ? 255 : b < 0 ? 0 : b);
                            *ptr++ = (byte)(g > 255 ? 255 : g < 0 ? 0 : g);
                            *ptr++ = (byte)(r > 255 ? 255 : r < 0 ? 0 : r);
                            *ptr++ = (byte)(a > 255 ? 255 : a < 0 ? 0 : a);
                        }

                        // padding
                        ptr += padding;
                    }
                }
                catch (IndexOutOfRangeException e)
                {
                    Console.WriteLine("Double2Bmp(double[])[{0}]", e.Message);
                    throw e;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Double2Bmp(double[])[{0}]", e.Message);
                    throw e;
                }
                finally
                {
                    // Unlock the pixels
                    img.UnlockBits(data1);
                    // The finally block always unlocks the bits, even when an exception is
                    // rethrown, so the Bitmap is never returned or left locked.
                    data1 = null;
                }
            }

            return img;
        }

        /* double型の配列から画像を作成する. */
        public static Bitmap Double2Bmp(double[] data, int width, int height, int depth)
        {
            Bitmap img;
            if (depth == 4)
            {
                img = new Bitmap(width, height,
                  PixelFormat.Format32bppArgb);
            }
            else
                return null;

            Rectangle recta = new Rectangle(0, 0, width, height);
            BitmapData data1 = img.LockBits(recta, ImageLockMode.ReadWrite, img.PixelFormat);

            unsafe
            {
                try
                {
                    // Scan through pixels
                    int r, g, b, a, padding;
                    // depth is always 4 at this point, so width*depth is a multiple of 4 and the
                    // padding is 0.
                    padding = (width * depth) % 4 == 0 ? 0 : 4 - (width * depth) % 4;
                    byte* ptr = (byte*)(void*)data1.Scan0;
                    // fixed pins the managed array so the garbage collector cannot move it while
                    // the raw pointer walks through it. data must hold at least width*height*4
                    // values, because the pointer walk does no bounds checking.
                    fixed (double* pData = data)
                    {
                        double* p = pData;
                        for (int y = 0; y < height; y++)
                        {
                            for (int x = 0; x < width; x++)
                            {
                                // The four values of each pixel are written to memory in the order
                                // they are read. In the B, G, R, A byte layout of Format32bppArgb,
                                // the first value of each group therefore lands in the blue byte.
                                r = (int)*p++;
                                g = (int)*p++;
                                b = (int)*p++;
                                a = (int)*p++;

                                *ptr++ = (byte)(r > 255 ? 255 : r < 0 ? 0 : r);
                                *ptr++ = (byte)(g > 255 ? 255 : g < 0 ? 0 : g);
                                *ptr++ = (byte)(b > 255 ? 255 : b < 0 ? 0 : b);
                                *ptr++ = (byte)(a > 255 ? 255 : a < 0 ? 0 : a);
                            }

                            // padding
                            ptr += padding;
                        }
                    }
                }
                catch (IndexOutOfRangeException e)
                {
                    Console.WriteLine("Double2Bmp(double[])[{0}]", e.Message);
                    throw e;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Double2Bmp(double[])[{0}]", e.Message);
                    throw e;
                }
                finally
                {
                    // Unlock the pixels
                    img.UnlockBits(data1);
                    // As in the jagged overload, UnlockBits in the finally block runs on both
                    // success and failure.
                    data1 = null;
                }
            }

            return img;
        }

    }
}
