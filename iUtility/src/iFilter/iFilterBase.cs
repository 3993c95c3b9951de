/*
 * Splits an image into frequency bands and recombines them under slider control. Create stores
 * radii, weights, sigma and slider values. Initialize then mirrors the RGB or YCbCr source, and
 * CreateInisiraizeData builds three bands as differences of successive blurs, plus the last blur
 * as a residual, with working copies in m_fin. On each slider change, DataChange stores the value
 * and, depending on interface and data type, calls CreateNoise only for the bands and channels
 * that slider affects. CreateUpdateImage then blends m_dest over the RGB source by the last
 * slider, and subclasses supply the blur and the radius handling.
 */
using System;

namespace iFilter
{
	/// <summary>
	/// レンダリング用の基底クラス
	/// </summary>
	public abstract class iFilterBase
	{
		/// <summary>
		/// Hige, Middle, Lowのスライダーのデータのオフセット
		/// All用とEach用で使う量が違うので両方使うようにしている
		/// </summary>
		protected int AlHML;

		/// <summary>
		/// These fields are slot indexes into m_alpha. Their initial values match the Type1 layout,
		/// and Initialize reassigns them, giving Type2 a shorter layout with one band slot, AlHML.
		/// </summary>
		protected int AlMi = 1;
		protected int AlLo = 2;
		protected int AlColA = 3;
		protected int AlCol1 = 4;
		protected int AlCol2 = 5;
		protected int AlCol3 = 6;
		protected int AlHc = 7;
		protected int AlLc = 8;
		protected int AlPa = 9;

		protected int AlHi = 0;

		/// <summary>
		/// 鏡像の画像
		/// </summary>
		protected iUtility.iMirrorImage m_image;

		/// <summary>
		/// RGBの元画像
		/// </summary>
		protected iUtility.iImage m_rgb;

		/// <summary>
		/// YCbCrの元画像
		/// </summary>
		protected iUtility.iImage m_ycc;

		/// <summary>
		/// 作った周波数のレイヤー合成の画像
		/// </summary>
		protected iUtility.iImage m_dest;

		/// <summary>
		/// ガウスブラーした画像(Lo面)
		/// </summary>
		protected iUtility.iImage[] m_blur;

		/// <summary>
		/// 作った周波数の画像(Hi, Mi, Lo面)
		/// </summary>
		protected iUtility.iImage[] m_freq;

		/// <summary>
		/// アルファ調整した周波数の画像(Hi, Mi, Lo面)
		/// </summary>
		protected iUtility.iImage[] m_fin;

		/// <summary>
		/// アルファ値
		/// </summary>
		protected float[] m_alpha;

		/// <summary>
		/// ブラーのサイズ
		/// </summary>
		protected float[] m_radius;

		/// <summary>
		/// 周波数ごとの重み
		/// </summary>
		protected float[] m_weight;

		/// <summary>
		/// シグマ値
		/// </summary>
		protected float m_sigma;

		/// <summary>
		/// レンダリングタイプ
		/// </summary>
		protected iUtility.iEnum.ImageType m_imageType;

		/// <summary>
		/// インぺースタイプ
		/// </summary>
		protected iUtility.iEnum.InterfaceType m_interfaceType;

		/// <summary>
		/// データタイプ
		/// </summary>
		protected iUtility.iEnum.DataType m_dataType;

		protected iUtility.iImage m_mirror;

		/// <summary>
		/// 画像の幅
		/// </summary>
		protected int m_width;

		/// <summary>
		/// 画像の高さ
		/// </summary>
		protected int m_height;

		/// <summary>
		/// 画像の奥行き
		/// </summary>
		protected int m_depth;

		/// <summary>
		/// 画像の幅
		/// </summary>
		public int Width { get { return m_width; } }

		/// <summary>
		/// 画像の高さ
		/// </summary>
		public int Height { get { return m_height; } }

		/// <summary>
		/// 画像の奥行き
		/// </summary>
		public int Depth { get { return m_depth; } }

		/// <summary>
		/// アルファのデータ仕様を変える
		/// </summary>
		/// <param name="dataType">アルファのデータ仕様</param>
		/// <returns></returns>
		public iUtility.iImage SetDataType(iUtility.iEnum.DataType dataType)
		{
			m_dataType = dataType;
			// Switching between All and Each changes which colour sliders scale each channel, so
			// every band is rebuilt through GetImage.
			return GetImage();
		}

		/// <summary>
		/// 画像作成
		/// </summary>
		/// <returns></returns>
		public virtual iUtility.iImage GetImage()
		{
			try
			{
				// AlHc is passed as the changed slot because it falls in the full-recompute branch
				// of all three paths, so every band and channel is rebuilt.
				if (m_interfaceType == iUtility.iEnum.InterfaceType.Type1)
				{
					if (m_dataType == iUtility.iEnum.DataType.All)
						return CreateUpdateImageType1All(AlHc);
					else
						return CreateUpdateImageType1Each(AlHc);
				}
				else
					return CreateUpdateImageType2(AlHc);
			}
			catch (Exception e)
			{
				// Errors are written to the console with the method name and then rethrown, as in
				// the other methods here.
				Console.WriteLine("iFilterBase::GetImage()[{0}]", e.Message);
				throw e;
			}
		}
		/// <summary>
		/// Bitmapの画像作成
		/// </summary>
		/// <returns></returns>
		public virtual System.Drawing.Bitmap GetBitmap()
		{
			// The full image is rebuilt first, so this costs as much as GetImage.
			return GetImage().GetBitmap();
		}

		/// <summary>
		/// 値を変えずにデータを変える
		/// </summary>
		/// <param name="no"></param>
		/// <param name="value"></param>
		public virtual void DataSet(int no, int value)
		{
			try
			{
				// Only stores the slot; no band is recomputed until DataChange or GetImage runs.
				m_alpha[no] = value;
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::DataSet(int, int)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// 値を変えずにアルファの値を変える
		/// </summary>
		/// <param name="values">アルファの値(数値は%で)</param>
		public virtual void DatasSet(int[] values)
		{
			try
			{
				// Copies slot by slot from index 0. More values than m_alpha holds (10 after
				// either typed constructor) throws, and the earlier slots stay written.
				for (int i = 0; i < values.Length; i++)
				{
					m_alpha[i] = values[i];
				}
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::DatasSet(int[])[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// アルファを変えて画像作成
		/// </summary>
		/// <param name="no">アルファの番号</param>
		/// <param name="value">アルファの値(数値は%で)</param>
		/// <returns></returns>
		public virtual iUtility.iImage DataChange(int no, int value)
		{
			try
			{
				// The value is stored before dispatch, and the slot number tells the Create
				// methods which bands and channels need recomputing.
				m_alpha[no] = value;
				if (m_interfaceType == iUtility.iEnum.InterfaceType.Type1)
				{
					if (m_dataType == iUtility.iEnum.DataType.All)
						return CreateUpdateImageType1All(no);
					else
						return CreateUpdateImageType1Each(no);
				}
				else
					return CreateUpdateImageType2(no);
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::DataChange(int, int)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::DataChange(int, int)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// CreateUpdateImageタイプ１全体用処理
		/// </summary>
		/// <param name="no"></param>
		/// <returns></returns>
		protected iUtility.iImage CreateUpdateImageType1All(int no)
		{
			float alpha = 0.0f;
			try
			{
				// The Hi, Mi and Lo slots each rebuild one band for all three channels, using the
				// shared colour slot AlColA. AlCol1 to AlCol3 and AlPa match no branch, so for
				// them only the overlay is redone.
				if (no == this.AlHi)
				{
					// Worked value: Hi 50, ColA 100 and weight 1 give 5000, which CreateNoise
					// scales by 0.01 to 50.
					alpha = m_alpha[AlHi] * m_alpha[AlColA] * m_weight[0];
					CreateNoise(0, 0, alpha);
					CreateNoise(0, 1, alpha);
					CreateNoise(0, 2, alpha);
				}
				else if (no == this.AlMi)
				{
					alpha = m_alpha[AlMi] * m_alpha[AlColA] * m_weight[1];
					CreateNoise(1, 0, alpha);
					CreateNoise(1, 1, alpha);
					CreateNoise(1, 2, alpha);
				}
				else if (no == this.AlLo)
				{
					alpha = m_alpha[AlLo] * m_alpha[AlColA] * m_weight[2];
					CreateNoise(2, 0, alpha);
					CreateNoise(2, 1, alpha);
					CreateNoise(2, 2, alpha);
				}
				else if (no == this.AlColA || no == this.AlHc || no == this.AlLc)
				{
					alpha = m_alpha[AlHi] * m_alpha[AlColA] * m_weight[0];
					CreateNoise(0, 0, alpha);
					CreateNoise(0, 1, alpha);
					CreateNoise(0, 2, alpha);
					
					alpha = m_alpha[AlMi] * m_alpha[AlColA] * m_weight[1];
					CreateNoise(1, 0, alpha);
					CreateNoise(1, 1, alpha);
					CreateNoise(1, 2, alpha);

					alpha = m_alpha[AlLo] * m_alpha[AlColA] * m_weight[2];
					CreateNoise(2, 0, alpha);
					CreateNoise(2, 1, alpha);
					CreateNoise(2, 2, alpha);
				}
				return CreateUpdateImage(m_alpha[AlPa]);
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::CreateUpdateImageType1All(int)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::CreateUpdateImageType1All(int)[{0}]", e.Message);
				throw e;
			}
		}
		/// <summary>
		/// CreateUpdateImageタイプ１個々用処理
		/// </summary>
		/// <param name="no"></param>
		/// <returns></returns>
		protected iUtility.iImage CreateUpdateImageType1Each(int no)
		{
			float alpha = 0.0f;
			try
			{
				// In Each mode every channel has its own colour slot. A band slot rebuilds that
				// band for three channels, a colour slot rebuilds its channel in all three bands,
				// and AlHc or AlLc rebuild all nine pairs.
				if (no == this.AlHi)
				{
					alpha = m_alpha[AlHi] * m_alpha[AlCol1] * m_weight[0];
					CreateNoise(0, 0, alpha);

					alpha = m_alpha[AlHi] * m_alpha[AlCol2] * m_weight[0];
					CreateNoise(0, 1, alpha);

					alpha = m_alpha[AlHi] * m_alpha[AlCol3] * m_weight[0];
					CreateNoise(0, 2, alpha);
				}
				else if (no == this.AlMi)
				{
					alpha = m_alpha[AlMi] * m_alpha[AlCol1] * m_weight[1];
					CreateNoise(1, 0, alpha);

					alpha = m_alpha[AlMi] * m_alpha[AlCol2] * m_weight[1];
					CreateNoise(1, 1, alpha);

					alpha = m_alpha[AlMi] * m_alpha[AlCol3] * m_weight[1];
					CreateNoise(1, 2, alpha);
				}
				else if (no == this.AlLo)
				{
					alpha = m_alpha[AlLo] * m_alpha[AlCol1] * m_weight[2];
					CreateNoise(2, 0, alpha);

					alpha = m_alpha[AlLo] * m_alpha[AlCol2] * m_weight[2];
					CreateNoise(2, 1, alpha);

					alpha = m_alpha[AlLo] * m_alpha[AlCol3] * m_weight[2];
					CreateNoise(2, 2, alpha);
				}
				else if (no == this.AlCol1)
				{
					alpha = m_alpha[AlHi] * m_alpha[AlCol1] * m_weight[0];
					CreateNoise(0, 0, alpha);

					alpha = m_alpha[AlMi] * m_alpha[AlCol1] * m_weight[1];
					CreateNoise(1, 0, alpha);

					alpha = m_alpha[AlLo] * m_alpha[AlCol1] * m_weight[2];
					CreateNoise(2, 0, alpha);
				}
				else if (no == this.AlCol2)
				{
					alpha = m_alpha[AlHi] * m_alpha[AlCol2] * m_weight[0];
					CreateNoise(0, 1, alpha);

					alpha = m_alpha[AlMi] * m_alpha[AlCol2] * m_weight[1];
					CreateNoise(1, 1, alpha);

					alpha = m_alpha[AlLo] * m_alpha[AlCol2] * m_weight[2];
					CreateNoise(2, 1, alpha);
				}
				else if (no == this.AlCol3)
				{
					alpha = m_alpha[AlHi] * m_alpha[AlCol3] * m_weight[0];
					CreateNoise(0, 2, alpha);

					alpha = m_alpha[AlMi] * m_alpha[AlCol3] * m_weight[1];
					CreateNoise(1, 2, alpha);

					alpha = m_alpha[AlLo] * m_alpha[AlCol3] * m_weight[2];
					CreateNoise(2, 2, alpha);
				}
				else if (no == this.AlHc || no == this.AlLc)
				{
					alpha = m_alpha[AlHi] * m_alpha[AlCol1] * m_weight[0];
					CreateNoise(0, 0, alpha);

					alpha = m_alpha[AlMi] * m_alpha[AlCol1] * m_weight[1];
					CreateNoise(1, 0, alpha);

					alpha = m_alpha[AlLo] * m_alpha[AlCol1] * m_weight[2];
					CreateNoise(2, 0, alpha);

					alpha = m_alpha[AlHi] * m_alpha[AlCol2] * m_weight[0];
					CreateNoise(0, 1, alpha);

					alpha = m_alpha[AlMi] * m_alpha[AlCol2] * m_weight[1];
					CreateNoise(1, 1, alpha);

					alpha = m_alpha[AlLo] * m_alpha[AlCol2] * m_weight[2];
					CreateNoise(2, 1, alpha);

					alpha = m_alpha[AlHi] * m_alpha[AlCol3] * m_weight[0];
					CreateNoise(0, 2, alpha);

					alpha = m_alpha[AlMi] * m_alpha[AlCol3] * m_weight[1];
					CreateNoise(1, 2, alpha);

					alpha = m_alpha[AlLo] * m_alpha[AlCol3] * m_weight[2];
					CreateNoise(2, 2, alpha);
				}
				// AlColA and AlPa match no branch in Each mode, so for them only the overlay is
				// redone.
				return CreateUpdateImage(m_alpha[AlPa]);
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::CreateUpdateImageType1Each(int)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::CreateUpdateImageType1Each(int)[{0}]", e.Message);
				throw e;
			}
		}
		/// <summary>
		/// CreateUpdateImageタイプ２用処理
		/// </summary>
		/// <param name="no"></param>
		/// <returns></returns>
		protected iUtility.iImage CreateUpdateImageType2(int no)
		{
			float alpha = 0.0f;
			try
			{
				// Type2 has a single band slider, AlHML, which scales band 0 with weight 0 only;
				// bands 1 to 3 of m_fin are not touched by this path.
				if (no == this.AlHML || no == this.AlLc || no == this.AlHc)
				{
					alpha = m_alpha[AlHML] * m_alpha[AlCol1] * m_weight[0];
					CreateNoise(0, 0, alpha);

					alpha = m_alpha[AlHML] * m_alpha[AlCol2] * m_weight[0];
					CreateNoise(0, 1, alpha);

					alpha = m_alpha[AlHML] * m_alpha[AlCol3] * m_weight[0];
					CreateNoise(0, 2, alpha);
				}
				else if (no == this.AlCol1)
				{
					alpha = m_alpha[AlHML] * m_alpha[AlCol1] * m_weight[0];
					CreateNoise(0, 0, alpha);
				}
				else if (no == this.AlCol2)
				{
					alpha = m_alpha[AlHML] * m_alpha[AlCol2] * m_weight[0];
					CreateNoise(0, 1, alpha);
				}
				else if (no == this.AlCol3)
				{
					alpha = m_alpha[AlHML] * m_alpha[AlCol3] * m_weight[0];
					CreateNoise(0, 2, alpha);
				}
				return CreateUpdateImage(m_alpha[AlPa]);
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::CreateUpdateImageType2(int)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::CreateUpdateImageType2(int)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// 周波数にアルファ計算して書き込み
		/// </summary>
		/// <param name="emNo"></param>
		/// <param name="yccNo"></param>
		/// <param name="alpha"></param>
		protected virtual unsafe void CreateNoise(int emNo, int yccNo, float alpha)
		{
			// alpha arrives as the product of two percent slots and a weight, but only one factor
			// of 0.01 is applied, so 50 percent times 100 percent with weight 1 yields 50.
			alpha *= 0.01f;
			try
			{
				// The contrast slots are percents, so 100 becomes 1.
				float hc = m_alpha[AlHc] * 0.01f;
				float lc = m_alpha[AlLc] * 0.01f;
				// With zero alpha the band plane is copied unchanged, which restores m_fin from
				// m_freq.
				if (alpha == 0)
				{
					// Planes are stored one after another, so channel yccNo starts
					// Width*Height*yccNo floats in; channel 2 of a 100x100 image starts at 20000.
					int no = Width * Height * yccNo;
					fixed (float* _dest = &m_fin[emNo].myData[no])
					fixed (float* _src = &m_freq[emNo].myData[no])
					{
						float* dest = _dest;
						float* src = _src;
						int length = Height * Width;
						for (int i = 0; i < length; i++)
						{
							*dest = *src;
							dest++;
							src++;
						}
					}
				}
				else
				{
					int no = Width * Height * yccNo;
					fixed (float* _dest = &m_fin[emNo].myData[no])
					fixed (float* _src = &m_freq[emNo].myData[no])
					{
						float* dest = _dest;
						float* src = _src;
						int length = Height * Width;
						for (int i = 0; i < length; i++)
						{
							// Positive and negative band values get separate gains from AlHc and
							// AlLc. With hc 1, alpha 50 and sigma 0.01, a positive value is
							// multiplied by 1.5.
							if (*src >= 0)
								*dest = *src * (1.0f + hc * alpha * m_sigma);
							else
								*dest = *src * (1.0f + lc * alpha * m_sigma);
							dest++;
							src++;
						}
					}
				}
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::CreateNoise(int, int, float)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::CreateNoise(int, int, float)[{0}]", e.Message);
				throw e;
			}

		}

		/// <summary>
		/// ぼかしを引いて周波数画像作成
		/// </summary>
		/// <param name="dataA"></param>
		/// <param name="dataB"></param>
		/// <returns></returns>
		protected virtual iUtility.iImage CreateFreqData(iUtility.iImage dataA, iUtility.iImage dataB)
		{
			// Sizes come from dataA, so dataB must be at least as large in every dimension or
			// indexing throws.
			int width = dataA.Width;
			int height = dataA.Height;
			int depth = dataA.Depth;
			iUtility.iImage ret = null;
			try
			{
				ret = new iUtility.iImage(width, height, depth);
				for (int d = 0; d < depth; d++)
				{
					for (int y = 0; y < height; y++)
					{
						for (int x = 0; x < width; x++)
						{
							// Each band value is the detail that the next, coarser image removed.
							ret[x, y, d] = dataA[x, y, d] - dataB[x, y, d];
						}
					}
				}
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::CreateFreqData(iImage, iImage)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::CreateFreqData(iImage, iImage)[{0}]", e.Message);
				throw e;
			}
			return ret;
		}

		/// <summary>
		/// 作った周波数情報を表示用に作成
		/// </summary>
		/// <param name="alpha">コントラストのアルファ値</param>
		/// <returns></returns>
		protected virtual iUtility.iImage CreateUpdateImage(float alpha)
		{
			try
			{
				// For YCbCr processing m_dest is converted to RGB before blending onto m_rgb, and
				// the AlPa percent becomes a 0 to 1 blend weight.
				if (m_imageType == iUtility.iEnum.ImageType.Ycc)
					return Overlay(m_rgb, iUtility.iImageUtils.Ycc2Rgb(m_dest), alpha * 0.01f);
				else
					return Overlay(m_rgb, m_dest, alpha * 0.01f);
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::CreateUpdateImage(int)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::CreateUpdateImage(int)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// ぼかし画像作成
		/// </summary>
		/// <param name="data">鏡像の画像</param>
		/// <param name="radius">ぼかしの大きさ</param>
		/// <returns></returns>
		protected abstract iUtility.iImage CreateBlurData(iUtility.iMirrorImage data, float radius);

		/// <summary>
		/// ぼかしの大きさを設定
		/// </summary>
		/// <param name="radius">配列の数が4つより少ないと失敗します</param>
		/// <returns>設定に成功したらtureを返す</returns>
		protected abstract bool RadiusSet(int[] radius);

		/// <summary>
		/// 実行時の周波数ごとの重みを変更する
		/// </summary>
		/// <param name="weight"></param>
		/// <returns></returns>
		public bool WeightSet(float[] weight)
		{
			//配列の数が4つより少ない場合は失敗
			if (weight.Length < 4)
				return false;
			// Cloning keeps later changes to the caller's array away from the stored weights. A
			// short array returns false and leaves the old weights in place.
			m_weight = (float[])weight.Clone();
			return true;
		}

		/// <summary>
		/// 実行時のノイズの強さを変更する
		/// </summary>
		/// <param name="sigma"></param>
		/// <returns></returns>
		public bool SigmaSet(float sigma)
		{
			// There is no range check; sigma multiplies every band gain in CreateNoise.
			m_sigma = sigma;
			return true;
		}

		/// <summary>
		/// レンダリングに必要な初期化
		/// </summary>
		protected iFilterBase()
		{
		}

		/// <summary>
		/// レンダリング用の基本クラス
		/// </summary>
		/// <param name="imagetype"></param>
		/// <param name="interfacetype"></param>
		protected iFilterBase(iUtility.iEnum.ImageType imagetype, iUtility.iEnum.InterfaceType interfacetype)
		{
			m_imageType = imagetype;
			m_interfaceType = interfacetype;
			try
			{
				// Four layers hold three bands and the low residual, and ten alpha slots cover the
				// longer Type1 layout.
				m_blur = new iUtility.iImage[4];
				m_fin = new iUtility.iImage[4];
				m_freq = new iUtility.iImage[4];
				m_alpha = new float[10];
				m_radius = new float[4];
				m_weight = new float[4];
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::iFilterBase(iEnum.ImageType, iEnum.InterfaceType)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::iFilterBase(iEnum.ImageType, iEnum.InterfaceType)[{0}]", e.Message);
				throw e;
			}
		}
		/// <summary>
		/// Same as the constructor above, but it also fixes All or Each for the Type1 dispatch.
		/// </summary>
		protected iFilterBase(iUtility.iEnum.ImageType imagetype, iUtility.iEnum.InterfaceType interfacetype, iUtility.iEnum.DataType datatype)
		{
			m_imageType = imagetype;
			m_interfaceType = interfacetype;
			m_dataType = datatype;
			try
			{
				m_blur = new iUtility.iImage[4];
				m_fin = new iUtility.iImage[4];
				m_freq = new iUtility.iImage[4];
				m_alpha = new float[10];
				m_radius = new float[4];
				m_weight = new float[4];
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::iFilterBase(iEnum.ImageType, iEnum.InterfaceType, iEnum.DataType)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::iFilterBase(iEnum.ImageType, iEnum.InterfaceType, iEnum.DataType)[{0}]", e.Message);
				throw e;
			}
		}
		/// <summary>
		/// Sets the three modes and then rebuilds the source data through Initialize; the bands are
		/// not rebuilt here.
		/// </summary>
		protected void SetImage(iUtility.iImage img, iUtility.iEnum.ImageType imagetype, iUtility.iEnum.InterfaceType interfacetype, iUtility.iEnum.DataType datatype)
		{
			m_imageType = imagetype;
			m_interfaceType = interfacetype;
			m_dataType = datatype;
			try
			{
				Initialize(img);
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::SetImage(iImage, iEnum.ImageType, iEnum.InterfaceType, iEnum.DataType)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::SetImage(iImage, iEnum.ImageType, iEnum.InterfaceType, iEnum.DataType)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// 各アルファ値の取得
		/// </summary>
		/// <param name="img"></param>
		protected void Initialize(iUtility.iImage img)
		{
			// Width, Height and Depth are taken from the source image and drive plane offsets and
			// sizes in CreateNoise, Overlay and ImageScaling.
			m_width = img.Width;
			m_height = img.Height;
			m_depth = img.Depth;
			if (m_interfaceType == iUtility.iEnum.InterfaceType.Type1)
			{
				AlHi = 0;
				AlMi = 1;
				AlLo = 2;
				AlColA = 3;
				AlCol1 = 4;
				AlCol2 = 5;
				AlCol3 = 6;
				AlHc = 7;
				AlLc = 8;
				AlPa = 9;
			}
			else
			{
				// In Type2, AlHi, AlMi, AlLo and AlColA keep their earlier values; the Type2 path
				// reads AlHML instead.
				AlHML = 0;
				AlCol1 = 1;
				AlCol2 = 2;
				AlCol3 = 3;
				AlHc = 4;
				AlLc = 5;
				AlPa = 6;
			}

			try
			{
				// m_rgb is the base layer of every overlay, whichever colour space the bands use.
				m_rgb = new iUtility.iImage(img);
				m_ycc = iUtility.iImageUtils.Rgb2Ycc(img);
				float max_radius = 0.0f;
				// The mirror border equals the largest radius, truncated to int, and a border of
				// 100 is used when there is no radius array. RadiusSet must therefore run first
				// for its radii to count.
				if (m_radius != null)
				{
					for (int i = 0; i < m_radius.Length; i++)
					{
						max_radius = Math.Max(max_radius, m_radius[i]);
					}
				}
				else
					max_radius = 100.0f;
				if (m_imageType == iUtility.iEnum.ImageType.Rgb)
					m_image = new iUtility.iMirrorImage(m_rgb, iUtility.iEnum.Direction.All, (int)max_radius, (int)max_radius);
				else
					m_image = new iUtility.iMirrorImage(m_ycc, iUtility.iEnum.Direction.All, (int)max_radius, (int)max_radius);
				// m_dest starts as the mirrored image and is the layer CreateUpdateImage blends.
				m_dest = m_image.GetImage();
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::Initialize(iImage)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::Initialize(iImage)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// 画像の拡大縮小
		/// </summary>
		/// <param name="data">元画像</param>
		/// <param name="scale">拡大縮小値</param>
		/// <param name="a">0なら拡大処理を行わない０以外なら拡大縮小処理を行う</param>
		/// <returns>処理後の画像</returns>
		protected iUtility.iImage ImageScaling(iUtility.iImage data, double scale, int a)
		{
			int width = data.Width;
			int height = data.Height;
			int depth = data.Depth;
			int dest_width;
			int dest_height;
			// An a of 0 keeps the filter's own Width and Height rather than those of data.
			// Otherwise both are divided by scale, so 1000 at scale 2 becomes 500.
			if (a == 0)
			{
				dest_width = Width;
				dest_height = Height;
			}
			else
			{
				dest_width = (int)((double)Width / scale);
				dest_height = (int)((double)Height / scale);
			}

			try
			{
				System.Drawing.Bitmap dest = null;
				// Three planes map to 24-bit RGB, and any other depth uses 32-bit ARGB.
				if (depth == 3)
					dest = new System.Drawing.Bitmap(dest_width, dest_height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				else
					dest = new System.Drawing.Bitmap(dest_width, dest_height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				System.Drawing.Bitmap src = data.GetBitmap();
				System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(dest);
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.DrawImage(src, 0, 0, dest_width, dest_height);
				g.Dispose();
				return new iUtility.iImage(dest);
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::ImageScaling(iImage, double, int)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// 画像のオーバーレイ処理
		/// </summary>
		/// <param name="src1">元画像</param>
		/// <param name="src2">オーバーレイする画像</param>
		/// <param name="alpha">オーバーレイ加減</param>
		/// <returns>オーバーレイ後画像</returns>
		protected unsafe iUtility.iImage Overlay(iUtility.iImage src1, iUtility.iImage src2, float alpha)
		{
			// The output takes the smaller of the two inputs in each dimension.
			int width = Math.Min(src1.Width, src2.Width);
			int height = Math.Min(src1.Height, src2.Height);
			int depth = Math.Min(src1.Depth, src2.Depth);
			iUtility.iImage dest = null;
			try
			{
				dest = new iUtility.iImage(width, height, depth);
				// A fourth plane is copied from src1 without blending, and depth is then cut to 3
				// so only the first three planes are mixed.
				if (depth >= 4)
				{
					int no = Width * Height * 3;
					fixed (float* _dest = &dest.myData[no])
					fixed (float* _src1 = &src1.myData[no])
					{
						float* dst = _dest;
						float* s1 = _src1;
						int length = Width * Height;
						for (int i = 0; i < length; i++)
						{
							*dst = *s1;
							dst++;
							s1++;
						}
					}
					depth = 3;
				}
				fixed (float* _dest = &dest.myData[0])
				fixed (float* _src1 = &src1.myData[0])
				fixed (float* _src2 = &src2.myData[0])
				{
					float* dst = _dest;
					float* s1 = _src1;
					float* s2 = _src2;
					// Each value becomes src1*(1-alpha) + src2*alpha, so alpha 0.3 keeps 70
					// percent of src1.
					int length = Width * Height * depth;
					for (int i = 0; i < length; i++)
					{
						*dst = *s1;
						*dst = *s1 * (1.0f - alpha) + *s2 * alpha;
						dst++;
						s1++;
						s2++;
					}
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::Overlay(iImage, iImage, float)[{0}]", e.Message);
				throw e;
			}
			return dest;
		}

		/// <summary>
		/// レンダリング用の初期化
		/// </summary>
		/// <param name="image">元画像</param>
		/// <param name="alpha">アルファ値</param>
		/// <param name="radius">ブラーの大きさ</param>
		/// <param name="weight">周波数ごとの重み</param>
		/// <param name="sigma">ノイズの大きさ</param>
		public void Create(iUtility.iImage image, int[] alpha, int[] radius, float[] weight, float sigma)
		{
			try
			{
				// Order matters: radii must be set before Initialize sizes the mirror border,
				// slots and weights before any band is scaled, and Initialize must run before the
				// bands are built from m_image. The results of RadiusSet and WeightSet are not
				// checked.
				RadiusSet(radius);
				WeightSet(weight);
				SigmaSet(sigma);
				DatasSet(alpha);
				Initialize(image);
				CreateInisiraizeData();
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::Create(iImage, int[], int[], float[][], float)[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::Create(iImage, int[], int[], float[][], float)[{0}]", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// 周波数レイヤー作成
		/// </summary>
		protected virtual void CreateInisiraizeData()
		{
			try
			{
				// Three blurs of the mirrored image use radius slots 0 to 2; slot 3 is not read
				// here.
				m_blur[0] = CreateBlurData(m_image, m_radius[0]);
				m_blur[1] = CreateBlurData(m_image, m_radius[1]);
				m_blur[2] = CreateBlurData(m_image, m_radius[2]);
				// The three differences and the last blur add back to the mirrored image: (I - b0)
				// + (b0 - b1) + (b1 - b2) + b2 = I.
				m_freq[0] = CreateFreqData(m_image.GetImage(), m_blur[0]);
				m_freq[1] = CreateFreqData(m_blur[0], m_blur[1]);
				m_freq[2] = CreateFreqData(m_blur[1], m_blur[2]);
				m_freq[3] = m_blur[2].Clone();
				// m_fin starts as copies, so any band that CreateNoise never touches stays at gain
				// 1.
				m_fin[0] = m_freq[0].Clone();
				m_fin[1] = m_freq[1].Clone();
				m_fin[2] = m_freq[2].Clone();
				m_fin[3] = m_freq[3].Clone();
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("iFilterBase::CreateInisiraizeData()[{0}]", e.Message);
				throw e;
			}
			catch (Exception e)
			{
				Console.WriteLine("iFilterBase::CreateInisiraizeData()[{0}]", e.Message);
				throw e;
			}
		}
	}
}
