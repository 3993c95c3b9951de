namespace torvaLio
{
	namespace Utility
	{
		namespace Drawing
		{
			/// <summary>	
			/// 浮動小数点格納用1次元配列クラス
			/// </summary>
			public class iImageData
			{
				/// <summary>
				/// 幅 (pix)
				/// </summary>
				private int FWidth;
				/// <summary>
				/// 高さ (pix)
				/// </summary>
				private int FHeight;
				/// <summary>
				/// 画像データ配列
				/// </summary>
				private float [] FData;

				/// <summary>
				/// 幅 (pix)
				/// </summary>
				public int Width
				{
					// The width is fixed at construction; the flat array is laid out row by row at
					// this width.
					get { return FWidth; }
				}

				/// <summary>
				/// 高さ (pix)
				/// </summary>
				public int Height
				{
					get { return FHeight; }
				}

				/// <summary>
				/// データアクセス (ある座標から)
				/// </summary>
				/// <param name="x">X軸</param>
				/// <param name="y">Y軸</param>
				/// <returns></returns>
				public float this[int x, int y] 
				{
					// Row-major indexing: the pixel (x, y) sits at y * Width + x. Only the final
					// flat index is bounds-checked, so an x beyond the width wraps into the next
					// row.
					get  { return FData[y * this.FWidth + x]; }
					set { FData[y * this.FWidth + x] = value; }
				}

				/// <summary>
				/// データアクセス (一次元ベクトルから)
				/// </summary>
				/// <param name="index">添え字</param>
				/// <returns></returns>
				public float this[int index] 
				{
					get  { return FData[index]; }
					set { FData[index] = value; }
				}

				public int Length
				{
					// Length always equals Width * Height, since the array is only ever sized that
					// way.
					get { return FData.Length; }
				}

				/// <summary>
				/// 2次元配列 float [height][width] のクラスを初期化する
				/// </summary>
				/// <param name="width">幅 (pix)</param>
				/// <param name="height">高さ (pix)</param>
				public iImageData(int width, int height)
				{
					FWidth = width;
					FHeight = height;
					// A zero width or height gives an empty array; a negative product throws.
					FData = new float [width * height];
				}

				/// <summary>
				/// 2次元配列 float [height][width] のクラスを初期化する
				/// </summary>
				/// <param name="width">幅 (pix)</param>
				/// <param name="height">高さ (pix)</param>
				/// <param name="dType">画像のデータ型</param>
				public iImageData(int width, int height, iImageC.EmImageType dType)
				{
					// dType has no effect on storage; every type keeps one float per pixel.
					this.FWidth = width;
					this.FHeight = height;
					this.FData = new float [width * height];
				}

				/// <summary>
				/// iImageDataクラスのインスタンスのコピーを返す
				/// </summary>
				/// <returns></returns>
				public iImageData Clone()
				{
					iImageData clone = new iImageData(FWidth, FHeight);
					// The sizes are copied again here, and the array is replaced by its own copy
					// so that the clone never shares pixel storage with this instance.
					clone.FWidth = this.FWidth;
					clone.FHeight = this.FHeight;
					clone.FData = (float []) this.FData.Clone();
					return clone;
				}
			}
		}
	}
}
