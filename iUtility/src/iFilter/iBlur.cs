/*
 * Blurs images with a separable three-tap kernel. Each pass weights the centre by beta and its two
 * neighbours by one, first along x into a float buffer and then along y into the result, and the
 * sum is divided by the kernel's total weight. The 2D method works on a single plane. The 3D
 * method repeats the same two passes for every depth plane, and both methods derive beta from the
 * blur amount and scale in the same way.
 */
namespace iFilter
{
	/// <summary>
	/// ブラー処理
	/// </summary>
	public static class iBlur
	{
		/// <summary>
		/// １次元ガウスブラー
		/// </summary>
		/// <param name="data">画像</param>
		/// <param name="alpha">ぼかし値</param>
		/// <param name="scale"></param>
		/// <param name="no">予備</param>
		/// <returns></returns>
		public static iUtility.iImage BlurFilter2D(iUtility.iImage data, double alpha, double scale, int no)
		{
			int width = data.Width;
			int height = data.Height;
			float[][] tmp = iUtility.iMemory.CreateMemory<float>(width, height);
			iUtility.iImage ret = new iUtility.iImage(width, height);
			double sum = 0;
			double beta;
			double x, scale2;
			// The scale is turned into a percent and truncated to int, so only exactly 1.25, 1.5,
			// 2 and 4 pick a reduced factor; any other scale keeps 1.0.
			switch ((int)(scale * 100))
			{
				case 125:
					scale2 = 0.6;
					break;
				case 150:
					scale2 = 0.4;
					break;
				case 200:
					scale2 = 0.6;
					break;
				case 400:
					scale2 = 0.4;
					break;
				default:
					scale2 = 1.0;
					break;
			}
			// Smaller alpha gives a larger centre weight and so less blur: alpha 48 at scale 1
			// gives beta 3, and alpha 50 gives beta 1, a plain 3x3 box.
			beta = (50 - alpha) * scale2 + 1;

			// x equals (beta + 2) squared, the sum of all nine weights over both passes, so flat
			// areas keep their value; beta 3 gives 25.
			x = beta * 4 + beta * beta + 4;

			for (int py = 0; py < height; py++)
			{
				for (int px = 0; px < width; px++)
				{
					// Edge columns lack a left or right neighbour, so they are skipped and their
					// tmp entries are not written by this pass.
					if ((px > 0) && (px < width - 1))
					{
						sum = 0;
						sum += data[(px - 1), py];
						sum += data[px, py] * beta;
						sum += data[(px + 1), py];
						tmp[px][py] = (float)sum;
					}
				}
			}

			for (int ax = 0; ax < width; ax++)
			{
				for (int ay = 0; ay < height; ay++)
				{
					// The top and bottom rows are skipped the same way, so the result's border
					// rows are never written here.
					if ((ay > 0) && (ay < height - 1))
					{
						sum = 0;
						sum += tmp[ax][(ay - 1)];
						sum += tmp[ax][ay] * beta;
						sum += tmp[ax][(ay + 1)];
						ret[ax, ay] = (float)(sum / x);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// ３次元ガウスブラー
		/// </summary>
		/// <param name="data">画像</param>
		/// <param name="alpha">ぼかし値</param>
		/// <param name="scale"></param>
		/// <returns></returns>
		public static iUtility.iImage BlurFilter3D(iUtility.iImage data, double alpha, double scale)
		{
			int width = data.Width;
			int height = data.Height;
			int depth = data.Depth;
			float[][][] tmp = iUtility.iMemory.CreateMemory<float>(width, height, depth);
			iUtility.iImage ret = new iUtility.iImage(width, height, depth);
			double sum = 0;
			double beta;
			double x, scale2;
			switch ((int)(scale * 100))
			{
				case 125:
					scale2 = 0.6;
					break;
				case 150:
					scale2 = 0.4;
					break;
				case 200:
					scale2 = 0.6;
					break;
				case 400:
					scale2 = 0.4;
					break;
				default:
					scale2 = 1.0;
					break;
			}
			beta = (50 - alpha) * scale2 + 1;

			x = beta * 4 + beta * beta + 4;

			// Each plane d is blurred on its own, and values never mix across planes.
			for (int d = 0; d < depth; d++)
			{
				for (int py = 0; py < height; py++)
				{
					for (int px = 0; px < width; px++)
					{
						if ((px > 0) && (px < width - 1))
						{
							sum = 0;
							sum += data[(px - 1), py, d];
							sum += data[px, py, d] * beta;
							sum += data[(px + 1), py, d];
							tmp[px][py][d] = (float)sum;
						}
					}
				}
				for (int ax = 0; ax < width; ax++)
				{
					for (int ay = 0; ay < height; ay++)
					{
						if ((ay > 0) && (ay < height - 1))
						{
							sum = 0;
							sum += tmp[ax][(ay - 1)][d];
							sum += tmp[ax][ay][d] * beta;
							sum += tmp[ax][(ay + 1)][d];
							ret[ax, ay, d] = (float)(sum / x);
						}
					}
				}
			}
			return ret;
		}
	}
}
