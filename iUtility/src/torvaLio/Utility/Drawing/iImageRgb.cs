/*
 * Holds an image as red, green and blue float planes plus a per-pixel integer alpha; the other
 * image types convert to and from this form. GetBitmap packs the planes into a System.Drawing
 * Bitmap with rounding and clamping. ToRgb returns the same instance. The constructors and Clone
 * pass their arguments to the base class.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace torvaLio
{
	namespace Utility
	{
		namespace Drawing
		{
			/// <summary> 
			/// iImageB派生、RGB形式の画像を表す
			/// </summary>
			public class iImageRgb : iImageB
			{
				/// <summary>
				/// Creates a blank image of the given size; the ToRgb methods of the CMYK, HSL and
				/// Lab types create their result with it.
				/// </summary>
				public iImageRgb(int width, int height)
					: base(width, height, iImageB.ImageType.Rgb) { }

				/// <summary>
				/// RGB画像クラスを初期化
				/// </summary>
				/// <param name="bmp">Bitmapクラスから初期化します</param>
				public iImageRgb(System.Drawing.Bitmap bmp)
					: base(bmp, iImageB.ImageType.Rgb) { }

				/// <summary>
				/// RGB画像クラスを初期化
				/// </summary>
				/// <param name="src">iImageBクラスから初期化します</param>
				public iImageRgb(iImageB src) : base(src) { }

				/// <summary>
				/// このインスタンスの現在の値と同じ値を持つImageRgbの新しいインスタンスを初期化
				/// </summary>
				/// <returns>ImageRgb</returns>
				public override iImageB Clone()
				{
					return new iImageRgb(this);
				}

				/// <summary>
				/// Bitmapクラスを返す
				/// </summary>
				unsafe public override Bitmap GetBitmap(bool alpha)
				{
					Bitmap bitmap;
					if (alpha)
						bitmap = new Bitmap(FWidth, FHeight,
							PixelFormat.Format32bppArgb);
					else
						bitmap = new Bitmap(FWidth, FHeight,
							PixelFormat.Format24bppRgb);
					// This is 4 for the ARGB format and 3 for 24-bit RGB, and it selects which
					// loop below runs.
					int bytesPerPixel = Image.GetPixelFormatSize(bitmap.PixelFormat) / 8;
					// Lock Bitmap data.
					Rectangle rect = new Rectangle(0, 0, FWidth, FHeight);
					BitmapData data = bitmap.LockBits(rect,
						System.Drawing.Imaging.ImageLockMode.WriteOnly,
						bitmap.PixelFormat);
					unsafe
					{
						try {
							int r, g, b, a;

							// Bytes are written in blue, green, red (then alpha) order. Each float
							// gets 0.5 added, is truncated and then clamped to 0–255, so 254.6
							// becomes 255 and -3 becomes 0.
							byte* bptr = (byte*) (void *) data.Scan0;
							if (bytesPerPixel == 4) {
								for(int j = 0;j < FHeight;j ++)    {
									for(int i = 0;i < FWidth;i ++) {
										int index = j * FWidth + i;
										r = (int) (FData[0][index] + 0.5);
										g = (int) (FData[1][index] + 0.5);
										b = (int) (FData[2][index] + 0.5);
										a = (FAlpha[index]);
										*(bptr ++) = (byte) (b > 255 ? 255 : (b < 0 ? 0 : b));
										*(bptr ++) = (byte) (g > 255 ? 255 : (g < 0 ? 0 : g));
										*(bptr ++) = (byte) (r > 255 ? 255 : (r < 0 ? 0 : r));
										*(bptr ++) = (byte) (a > 255 ? 255 : (a < 0 ? 0 : a));
									}
								}
							} else {
								// Each 24-bit row is padded to a multiple of 4 bytes. Width 5
								// gives 15 bytes, so 1 byte is skipped after each row; 32-bit rows
								// need no padding.
								int remain = FWidth *
									bytesPerPixel % 4 == 0 ? 0 :
										4 - (FWidth * bytesPerPixel % 4);

								for(int j = 0;j < FHeight;j ++)    {
									for(int i = 0;i < FWidth;i ++) {
										int index = j * FWidth + i;
										r = (int) (FData[0][index] + 0.5);
										g = (int) (FData[1][index] + 0.5);
										b = (int) (FData[2][index] + 0.5);
										*(bptr ++) = (byte) (b > 255 ? 255 : (b < 0 ? 0 : b));
										*(bptr ++) = (byte) (g > 255 ? 255 : (g < 0 ? 0 : g));
										*(bptr ++) = (byte) (r > 255 ? 255 : (r < 0 ? 0 : r));
									}
									bptr += remain;
								}
							}
						}
						catch (IndexOutOfRangeException e1) {
							Console.WriteLine("iImageRgb::GetBitmap()[{0}]", e1.Message);
							throw e1;
						}
						catch (Exception e2) {
							Console.WriteLine("iImageRgb::GetBitmap()[{0}]", e2.Message);
							throw e2;
						}
						finally {
							// Unlocking in finally releases the bitmap's bits even when the copy
							// throws.
							bitmap.UnlockBits(data);
							data = null;
						}
					}
					return bitmap;
				}

				/// <summary>
				/// iImageRgb画像のインスタンスを返す
				/// </summary>
				public override iImageRgb ToRgb()
				{
					// This returns this instance, not a copy, so changes to the result also change
					// this image.
					return this;
				}

				/// <summary>
				/// 指定インデックスの色深度を変えたBitmapを返す
				/// </summary>
				/// <param name="index">0~2までの整数</param>
				/// <returns>Bitmap</returns>
				public override Bitmap GetOneRgbBitmap(int index, bool alpha)
				{
					return GetOneDepthBitmap(index, alpha);
				}
			}
		}
	}
}
