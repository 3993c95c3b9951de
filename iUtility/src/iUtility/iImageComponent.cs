/*
 * Splits an image into connected regions of equal pixel value and measures each one. A constructor
 * builds a binary image in one of two ways: it thresholds the source automatically when min and
 * max are both 0, thresholds it by range otherwise, or copies a given binary image. It then
 * flood-fills every unlabelled pixel with Labeling, giving each region an AreaProperty with its
 * pixel list, area and a scaled area FSVm100, and sorts the list with AreaListComparer.BySVm.
 * CreateList must be called afterwards so that Features fills in the centroid, perimeter,
 * circularity, bounding box and FNo. FLabel is shared by all steps: -1 marks a pixel no fill
 * reached, and any other value is the label number of its region.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace iUtility
{
	/// <summary>
	/// Holds one region's measurements. The constructors fill FLNo, FSVm, FSVm100 and FPointList,
	/// and Features fills the rest.
	/// </summary>
	public class AreaProperty
	{
		/// <summary>
		/// Label value written into FLabel for this region's pixels. It is assigned from 0 in scan
		/// order, so it stays the key to FLabel after sorting reorders the list.
		/// </summary>
		public int FLNo;
		// 面積比較用
		public int FNo;
		// 面積(ピクセル数)
		public double FSVm;
		// 画像全体に占める各図形の割合（パーセント）
		public double FSRt;
		// 画像面積に占める各図形の比(100倍)
		public double FSVm100;

		// bounding box:幅
		public int FWLen;
		// bounding box:高さ
		public int FHLen;
		// bounding box:中心X
		public int FXC;
		// bounding box:中心Y
		public int FYC;
		// 重心:X
		public int FXW;
		// 重心:Y
		public int FYW;
		// 周囲長
		public double FPmr;
		// 周囲長と面積から求めた円形度
		public double FRnd;
		/// <summary>
		/// Pixels of the region in the order the flood fill reached them, starting with the seed
		/// pixel.
		/// </summary>
		public List<Point> FPointList;
	}

	public class iImageArea
	{
		#region 定数
		public const int LOW = 0;
		public const int HIGH = 255;
		/// <summary>
		/// trace adds ROOT2 for each diagonal step of the contour, and PI is used in the
		/// circularity formula.
		/// </summary>
		public const double PI = 3.14159265;
		public const double ROOT2 = 1.41421356;
		#endregion

		#region 変数
		// ラベリング結果
		public int[][] FLabel;

		// 各図形情報
		public List<AreaProperty> FPropertyList = new List<AreaProperty>();

		// 処理対象の画像
		private iImage FSrcImage;
		/// <summary>
		/// Set only by the first constructor in automatic mode, so GrayImage is null in every other
		/// case.
		/// </summary>
		private iImage FGrayImage;
		private iImage FBinaryImage;

		/// <summary>
		/// FLabel and FPropertyListNo are sized Height rows by Width columns and indexed [y][x].
		/// </summary>
		private int FWidth;
		private int FHeight;

		/// <summary>
		/// Filled only by the second constructor. It maps each pixel to the index of its region in
		/// the sorted FPropertyList. Pixels left at -1 match no entry and keep the default 0.
		/// </summary>
		public int[][] FPropertyListNo;
		#endregion

		#region プロパティ
		public iImage GrayImage { get { return FGrayImage; } }
		public iImage BinaryImage { get { return FBinaryImage; } }
		public int Width { get { return FWidth; } }
		public int Height { get { return FHeight; } }
		#endregion

		#region コンストラクタ
		public iImageArea(iImage img, int min, int max)
		{
			FHeight = img.Height;
			FWidth = img.Width;

			FSrcImage = img;

			// Every cell starts at -1 so the scan below can tell which pixels still need a flood
			// fill.
			FLabel = new int[Height][];
			int y, x;
			for (y = 0; y < Height; y++)
			{
				FLabel[y] = new int[Width];
				for (x = 0; x < Width; x++)
				{
					FLabel[y][x] = -1;
				}
			}

			// 範囲を指定せずに、自動的に二値化します
			if (min == 0 && max == 0)
			{
				FGrayImage = iImageUtils.Rgb2Gray(img);
				FBinaryImage = iImageUtils.AutoBinary(FGrayImage);
			}
			// 指定された範囲内で二値化します
			else
			{
				FBinaryImage = iImageUtils.CreateThresholdRange(FSrcImage, min, max, 0);
			}

			FPropertyList = new List<AreaProperty>();

			// LNo counts stored regions, and SVmMin and SVmMax track the smallest and largest raw
			// pixel counts.
			int LNo = 0;
			int SVmMin = Int32.MaxValue;
			int SVmMax = Int32.MinValue;

			for (y = 0; y < Height; y++)
			{
				for (x = 0; x < Width; x++)
				{
					// A pixel reached by an earlier fill is skipped, and an unreached one seeds a
					// new region. Labeling returns 0 for transparent pixels, so these are not
					// stored and use no label number.
					if (FLabel[y][x] == -1)
					{
						List<Point> points = new List<Point>();
						int area = Labeling(FBinaryImage, FLabel, points, x, y, LNo);
						if (area != 0)
						{
							AreaProperty Area = new AreaProperty();
							Area.FPointList = points;
							Area.FLNo = LNo;
							Area.FSVm = area;
							FPropertyList.Add(Area);
							LNo++;
							if (area < SVmMin)
							{
								SVmMin = area;
							}
							if (area > SVmMax)
							{
								SVmMax = area;
							}
						}
					}
				}
			}

			// Areas up to 20 keep their value, and larger ones become 20 + ln(area)*80/(max-min).
			// For example, with areas 10 and 1010 the range is 1000, and 1010 gives 20 +
			// 6.918*80/1000 ≈ 20.55. If all areas are equal the range is 0, and 100 is used
			// instead of dividing.
			foreach (AreaProperty Area in FPropertyList)
			{
				if (Area.FSVm <= 20.0)
				{
					Area.FSVm100 = Area.FSVm;
				}
				else if (SVmMax - SVmMin != 0)
				{
					Area.FSVm100 = 20.0 + (Math.Log(Area.FSVm) * 80.0) / (SVmMax - SVmMin);
				}
				else
				{
					Area.FSVm100 = 100;
				}
			}
			// After sorting, the list index no longer matches FLNo, which is why FLNo is kept for
			// lookups in FLabel.
			FPropertyList.Sort(AreaListComparer.BySVm);
		}

		/// <summary>
		/// 指定された二値画像に対して、ラベリングを実施します
		/// 減算クラスへ渡す画像に適しています
		/// </summary>
		/// <param name="src">元画像</param>
		/// <param name="image">ラベリング対象の二値画像</param>
		public iImageArea(iImage src, iImage image)
		{
			// The size comes from src, but Labeling checks bounds against image. Because FLabel is
			// indexed with those coordinates, image must be no larger than src.
			FHeight = src.Height;
			FWidth = src.Width;

			FSrcImage = src;

			FLabel = new int[Height][];
			int y, x;
			for (y = 0; y < Height; y++)
			{
				FLabel[y] = new int[Width];
				for (x = 0; x < Width; x++)
				{
					FLabel[y][x] = -1;
				}
			}

			FBinaryImage = image.Clone();

			FPropertyList = new List<AreaProperty>();

			// Here min and max track 20 + log10(area), so the divisor is log10(largest/smallest).
			// For areas 10 and 1000 these are 21 and 23, a range of 2, so 1000 gets 20 + 3*80/2 =
			// 140.
			int LNo = 0;
			double SVmMin = Double.MaxValue;
			double SVmMax = Double.MinValue;

			for (y = 0; y < Height; y++)
			{
				for (x = 0; x < Width; x++)
				{
					if (FLabel[y][x] == -1)
					{
						List<Point> points = new List<Point>();
						int area = Labeling(FBinaryImage, FLabel, points, x, y, LNo);
						if (area != 0)
						{
							AreaProperty Area = new AreaProperty();
							Area.FPointList = points;
							Area.FLNo = LNo;
							Area.FSVm = area;
							FPropertyList.Add(Area);
							LNo++;
							double logArea = 20.0 + Math.Log10((double)area);
							if (logArea < SVmMin)
							{
								SVmMin = logArea;
							}
							if (logArea > SVmMax)
							{
								SVmMax = logArea;
							}
						}
					}
				}
			}

			foreach (AreaProperty Area in FPropertyList)
			{
				if (Area.FSVm <= 20.0)
				{
					Area.FSVm100 = Area.FSVm;
				}
				else if (SVmMax - SVmMin != 0)
				{
					Area.FSVm100 = 20.0 + (Math.Log10(Area.FSVm) * 80.0) / (SVmMax - SVmMin);
				}
				else
				{
					Area.FSVm100 = 100;
				}
			}
			FPropertyList.Sort(AreaListComparer.BySVm);

			//
			// 逆引き用に配列を用意しておく。
			//
			FPropertyListNo = new int[Height][];
			// For each pixel, a linear search finds the list entry with the matching FLNo, so this
			// costs pixels × regions comparisons.
			for (int j = 0; j < Height; j++)
			{
				FPropertyListNo[j] = new int[Width];
				for (int i = 0; i < Width; i++)
				{
					for (int l = 0; l < FPropertyList.Count; l++)
					{
						if (FPropertyList[l].FLNo == FLabel[j][i])
						{
							FPropertyListNo[j][i] = l;
							break;
						}
					}
				}
			}
		}
		#endregion

		#region パブリックメソッド
		/// <summary>
		/// Call this after construction. It fills the remaining measurements for up to the first
		/// 100 sorted entries and numbers every entry.
		/// </summary>
		public void CreateList()
		{
			Features(FLabel);
		}

		/// <summary>
		/// ラベリング結果から各図形の特徴量を算出します
		/// </summary>
		/// <param name="label"></param>
		private void Features(int[][] label)
		{
			// Assumes at least one row, since label[0] throws on an image of height 0.
			int width = label[0].Length;
			int height = label.Length;

			int[][] data = new int[height][];
			int y, x;
			for (y = 0; y < height; y++)
			{
				data[y] = new int[width];
				for (x = 0; x < width; x++)
				{
					data[y][x] = FLabel[y][x];
				}
			}
			int i;
			// Total pixel count, used for the percentage. For example, a 500-pixel region in a
			// 100×50 image gives FSRt 10.
			double sr = width * height;
			// Only the first 100 sorted entries are measured. Later entries keep zeros in these
			// fields, though they still get an FNo.
			for (i = 0; i < FPropertyList.Count && i < 100; i++)
			{
				// 画像中に占める割合をパーセンテージで取得する
				FPropertyList[i].FSRt = (double)(FPropertyList[i].FSVm / sr) * 100;
				// 重心を取得する
				calcSize(data, FPropertyList[i].FLNo, out FPropertyList[i].FXW, out FPropertyList[i].FYW);
				// 周囲長
				FPropertyList[i].FPmr = calcLength(data, FPropertyList[i].FLNo);
				// 周囲長、面積から割合を出す
				FPropertyList[i].FRnd = (4 * PI * FPropertyList[i].FSVm) / (FPropertyList[i].FPmr * FPropertyList[i].FPmr);
				// Circularity is 4πA/P², and values above 1 are inverted to keep FRnd in (0,1].
				// For example, A=100 and P=40 give about 0.785. trace never returns 0 for a region
				// present in data, so P is never 0 here.
				FPropertyList[i].FRnd = (1.0 < FPropertyList[i].FRnd) ? 1.0 / FPropertyList[i].FRnd : FPropertyList[i].FRnd;

				// 矩形で切り分けを実行する
				int left;
				int top;
				int right;
				int bottom;
				// The edges are inclusive pixel coordinates, so the width is right-left. For
				// example, left 2 and right 7 give FWLen 5 and FXC 2+2=4, and a single pixel gives
				// 0.
				calcRectangle(data, FPropertyList[i].FLNo, out left, out top, out right, out bottom);
				FPropertyList[i].FWLen = right - left;
				FPropertyList[i].FHLen = bottom - top;
				FPropertyList[i].FXC = left + FPropertyList[i].FWLen / 2;
				FPropertyList[i].FYC = top + FPropertyList[i].FHLen / 2;
			}
			// FNo is the 1-based position in the sorted list.
			int r = 1;
			foreach (AreaProperty Area in FPropertyList)
			{
				Area.FNo = r;
				r++;
			}
		}


		/// <summary>
		/// 指定した値の面積の矩形（左上の座標、右下の座標）を取得する
		/// </summary>
		private void calcRectangle(int[][] label, int no, out int left, out int top, out int right, out int bottom)
		{
			int width = label[0].Length;
			int height = label.Length;

			// If no pixel has label no, left and top stay at MaxValue and right and bottom at
			// MinValue.
			left = Int32.MaxValue;
			top = Int32.MaxValue;
			right = Int32.MinValue;
			bottom = Int32.MinValue;
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					if (label[y][x] == no)
					{
						if (left > x)
						{
							left = x;
						}
						if (top > y)
						{
							top = y;
						}
						if (right < x)
						{
							right = x;
						}
						if (bottom < y)
						{
							bottom = y;
						}
					}
				}
			}
		}

		/// <summary>
		/// 指定した値の面積を求める
		/// </summary>
		/// <param name="label"></param>
		/// <param name="no"></param>
		/// <param name="centerX"></param>
		/// <param name="centerY"></param>
		/// <returns></returns>
		private double calcSize(int[][] label, int no, out int centerX, out int centerY)
		{
			int width = label[0].Length;
			int height = label.Length;
			int x, y;
			float sx = 0, sy = 0, n = 0;
			for (y = 0; y < height; y++)
			{
				for (x = 0; x < width; x++)
				{
					if (label[y][x] == no)
					{
						sx += x;
						sy += y;
						n++;
					}
				}
			}
			// If no pixel carries the label, the centroid is (-1,-1) and the area is 0.
			if (n == 0)
			{
				centerX = -1;
				centerY = -1;
				return 0.0;
			}
			// The centroid is truncated. For example, x values 1 and 2 average to 1.5, giving 1.
			centerX = (int)(sx / n);
			centerY = (int)(sy / n);
			return n;
		}

		//面積
		private double calcSize(int[][] label, int no)
		{
			int width = label[0].Length;
			int height = label.Length;
			int x, y;
			float sx = 0, sy = 0, n = 0;
			for (y = 0; y < height; y++)
			{
				for (x = 0; x < width; x++)
				{
					if (label[y][x] == no)
					{
						sx += x;
						sy += y;
						n++;
					}
				}
			}

			return n;
		}

		/// <summary>
		/// The first match in raster order is the region's topmost, then leftmost pixel, which is
		/// where trace must start. Returns 0 when the label is absent.
		/// </summary>
		private double calcLength(int[][] label, int no)
		{
			int width = label[0].Length;
			int height = label.Length;
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					if (label[y][x] == no)
					{
						return trace(label, x, y);
					}
				}
			}

			return 0.0;
		}

		/// <summary>
		/// Checks bounds only. Unlike ImageRectangleCheck, it ignores alpha.
		/// </summary>
		private bool RectangleCheck(int[][] label, int x, int y)
		{
			int width = label[0].Length;
			int height = label.Length;
			if ((0 <= x) && (0 <= y) && ((width > x) && (height > y)))
			{
				return (true);
			}
			return (false);
		}

		/// <summary>
		/// Follows the region's outer contour using 8 neighbours. Direction codes are 0 up-left, 1
		/// left, 2 down-left, 3 down, 4 down-right, 5 right, 6 up-right and 7 up. From d the search
		/// tries higher codes through goto, and a failed 7 wraps to 0. Each move adds 1 for a
		/// straight step or ROOT2 for a diagonal one, then resets d so the next search restarts
		/// beside the step just taken. Tracing ends on returning to the start with n nonzero.
		/// </summary>
		private double trace(int[][] label, int xs, int ys)
		{
			int x, y, no;
			// Starting at 2 suits the start pixel, because nothing of the region lies above it or
			// to its left.
			int d = 2;
			double n = 0;
			x = xs;
			y = ys;
			no = label[y][x];

			while (true)
			{
				if (((x == xs) && (y == ys)) && (n != 0))
				{
					return (n);
				}

				switch (d)
				{
					case 0:
						if (RectangleCheck(label, x - 1, y - 1) && (label[y - 1][x - 1] == no))
						{
							x--;
							y--;
							n += ROOT2;
							d = 6;
						}
						else
						{
							goto case 1;
						}
						break;
					case 1:
						if (RectangleCheck(label, x - 1, y) && (label[y][x - 1] == no))
						{
							x--;
							n += 1;
							d = 0;
						}
						else
						{
							goto case 2;
						}
						break;
					case 2:
						if (RectangleCheck(label, x - 1, y + 1) && (label[y + 1][x - 1] == no))
						{
							x--;
							y++;
							n += ROOT2;
							d = 0;
						}
						else
						{
							goto case 3;
						}
						break;
					case 3:
						if (RectangleCheck(label, x, y + 1) && (label[y + 1][x] == no))
						{
							y++;
							n += 1;
							d = 2;
						}
						else
						{
							goto case 4;
						}
						break;
					case 4:
						if (RectangleCheck(label, x + 1, y + 1) && (label[y + 1][x + 1] == no))
						{
							x++;
							y++;
							n += ROOT2;
							d = 2;
						}
						else
						{
							goto case 5;
						}
						break;
					case 5:
						if (RectangleCheck(label, x + 1, y) && (label[y][x + 1] == no))
						{
							x++;
							n += 1;
							d = 4;
						}
						else if (n == 0)
						{
							// Only a single-pixel region reaches here with n at 0, since cases 2
							// to 5 all fail. n becomes 1, so the next pass ends at the start with
							// a perimeter of 1.
							n += 1;
						}
						else
						{
							goto case 6;
						}
						break;
					case 6:
						if (RectangleCheck(label, x + 1, y - 1) && (label[y - 1][x + 1] == no))
						{
							x++;
							y--;
							n += ROOT2;
							d = 4;
						}
						else
						{
							goto case 7;
						}
						break;
					case 7:
						if (RectangleCheck(label, x, y - 1) && (label[y - 1][x] == no))
						{
							y--;
							n += 1;
							d = 6;
						}
						else
						{
							d = 0;
						}
						break;
				}
			}
		}
		#endregion

		#region プライベートメソッド
		//
		// 自身の幅を使用してラベリングを実施する方法
		//
		private int Labeling(iImage src, int[][] label, List<Point> pointlist, int x, int y, int no)
		{
			// Breadth-first 4-connected fill. A neighbour joins if it is inside the image, not
			// transparent, unlabelled and exactly equal to the seed's value. Returns the number of
			// pixels labelled, or 0 if the seed is out of range, transparent or already labelled.
			if (!ImageRectangleCheck(src, x, y))
			{
				return 0;
			}
			if (label[y][x] != -1)
			{
				return 0;
			}

			// 対象画素の輝度値を取得する
			double value = src[x, y];

			// スタック生成内部からPoint構造体は扱えないし、dequeでは不便なので格納・取出の処理が簡潔なQuequeを使用する
			Queue queue = new Queue();
			// リストに対象画素の座標を求めて、追加しておく
			queue.Enqueue(x << 16 | y);
			// ラベリングを開始する「まずは自分をラベリング」
			label[y][x] = no;
			pointlist.Add(new Point(x, y));
			// カウントを1にして、探査回数を０にする
			int count = 1;

			int tx;
			int ty;
			// Each pixel is labelled when it is enqueued, so it enters the queue at most once, and
			// count equals the length of pointlist.
			while (queue.Count != 0)
			{
				// セルの客待ちを引いて、それをラベリングする
				int index = (int)queue.Dequeue();
				// xとyの座標をビットシフトを用いて復元します
				tx = (index >> 16);
				// Coordinates are packed as x<<16|y, so y must fit in 16 bits. For example, (3,5)
				// packs to 196613, and >>16 gives 3 while &0xffff gives 5.
				ty = (index & 0xffff);
				// 上にセルがあるかを確認する
				if (ImageRectangleCheck(src, tx, (ty - 1))
					// かつ、未探査のセルである
					&& (label[ty - 1][tx] == -1)
					// かつ、今見ているセルと色が同じであれば…
					&& (src[tx, (ty - 1)] == value))
				{
					// ラベリングしていく
					label[ty - 1][tx] = no;
					// 結果をリストに追加しておく
					// どんなサイズのが検出されているのか追いかけるため
					pointlist.Add(new Point(tx, (ty - 1)));

					// 今度は、ここのセルを見ないといけないので、順番待ちのところにくわえておく
					queue.Enqueue((tx) << 16 | (ty - 1));
					count++;
				}
				// 右にセルがあるか確認する
				if (ImageRectangleCheck(src, tx + 1, ty)
					// かつ、未探査のセルである
					&& (label[ty][tx + 1] == -1)
					// かつ、今見ているセルと色が同じであれば…
					&& (src[tx + 1, ty] == value))
				{
					// ラベリングしていく
					label[ty][tx + 1] = no;
					// 結果をリストに追加しておく
					// どんなサイズのが検出されているのか追いかけるため
					pointlist.Add(new Point(tx + 1, ty));
					// 今度は、ここのセルを見ないといけないので、順番待ちのところにくわえておく
					queue.Enqueue((tx + 1) << 16 | ty);
					count++;
				}
				// 下にセルがあるかを確認する
				if (ImageRectangleCheck(src, tx, (ty + 1))
					// かつ、未探査のセルである
					&& (label[ty + 1][tx] == -1)
					// かつ、今見ているセルと色が同じであれば…
					&& (src[tx, ty + 1] == value))
				{
					// ラベリングしていく
					label[ty + 1][tx] = no;
					// 結果をリストに追加しておく
					// どんなサイズのが検出されているのか追いかけるため
					pointlist.Add(new Point(tx, (ty + 1)));
					// 今度は、ここのセルを見ないといけないので、順番待ちのところにくわえておく
					queue.Enqueue((tx) << 16 | (ty + 1));
					count++;
				}
				// 左にセルがあるかを確認する
				if (ImageRectangleCheck(src, tx - 1, ty)
					// かつ、未探査のセルである
					&& (label[ty][tx - 1] == -1)
					// かつ、今見ているセルと色が同じであれば…
					&& (src[tx - 1, ty] == value))
				{
					// ラベリングしていく
					label[ty][tx - 1] = no;
					// 結果をリストに追加しておく
					// どんなサイズのが検出されているのか追いかけるため
					pointlist.Add(new Point(tx - 1, ty));
					// 今度は、ここのセルを見ないといけないので、順番待ちのところにくわえておく
					queue.Enqueue((tx - 1) << 16 | ty);
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// ラベリングに使用する範囲のチェックをします（透明度があるかないかをチェックします）
		/// </summary>
		/// <param name="img"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		private bool ImageRectangleCheck(iImage img, int x, int y)
		{
			// A pixel with alpha 0 counts as outside the image, so it is never labelled and stays
			// -1 in FLabel.
			return ((0 <= x) && (x < img.Width))
						 && ((0 <= y) && (y < img.Height))
						 && (!(img.GetAlpha(x, y) == 0));
		}
		#endregion
	}

}
