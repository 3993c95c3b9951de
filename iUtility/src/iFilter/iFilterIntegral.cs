/*
 * Local-contrast filter built on integral images. CreateInisiraizeData stores the integral image
 * of the source and of an all-ones image, so a box sum and the count of pixels it covers come from
 * a few lookups. For each pixel of one channel, CreateNoise computes the box mean around it. It
 * stores (pixel − mean) scaled by one gain at or above the mean and by another below it.
 * CreateUpdateImage adds layer 0 back onto the source, so where CreateNoise filled that layer the
 * result is pixel + k·(pixel − mean). Alpha slot 0 is rescaled by the combined radius in
 * m_radius[0].
 */
using System;

using iUtility;
using static iUtility.iEnum;

namespace iFilter
{
    public class iFilterIntegral : iFilterBase
    {
        /// <summary>
        /// 積分画像(ファクタ0 = Integral)
        /// </summary>
        public const int Integral = 0;
        /// <summary>
        /// Slot indices into m_blur. Integral holds the source integral image and also indexes the
        /// m_fin layer for the result. CalcIntegral holds the integral of the all-ones image, whose
        /// box sum is the number of pixels summed.
        /// </summary>
        public const int CalcIntegral = 1;

        #region - コンストラクタ -
        /// <summary>
        /// 積分画像のコンストラクタ
        /// </summary>
        /// <param name="imagetype"></param>
        /// <param name="interfacetype"></param>
        public iFilterIntegral(ImageType imagetype, InterfaceType interfacetype) : base(imagetype, interfacetype) { }
        #endregion

        #region - Prombit -
        protected override bool RadiusSet(int[] radius)
        {
            if (radius.Length < 4) return false;

            // When m_radius has four slots, slot 0 becomes 2.5·radius[0] + 5·radius[1] +
            // 6·radius[2]; for example {2, 4, 6, …} gives 5 + 20 + 36 = 61.
            float[] fector = new float[] { 2.5f, 5.0f, 6.0f };

            m_radius[0] = 0;
            for (int i = 0; i < m_radius.Length - 1; i++)
            {
                // Adds radius[i]·factor into slot 0 only, from 0 on each call.
                m_radius[0] = m_radius[0] + (float)(radius[i] * fector[i]);
            }
            return true;
        }
        #endregion

        #region - data set and change -
        /// <summary>
        /// エフェクト効果のアルファ値
        /// </summary>
        /// <param name="no"></param>
        /// <param name="value"></param>
        public override void DataSet(int no, int value)
        {
            try
            {
                // Slot 0 becomes value·m_radius[0]/50, so value 50 with m_radius[0] = 61 gives 61.
                // With m_radius[0] = 0 the float division yields infinity, and the alpha becomes
                // 0. Other slots take the value unchanged.
                if (no != 0) m_alpha[no] = value;
                else m_alpha[no] = ((float)value / ((float)50.0 / m_radius[0]));
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine("iFilterBase::DataSet(int, int)[{0}]", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// エフェクト効果のアルファ値
        /// </summary>
        /// <param name="values"></param>
        public override void DatasSet(int[] values)
        {
            try
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Same rescaling of slot 0 as DataSet.
                    if (i != 0) m_alpha[i] = (float)values[i];
                    else m_alpha[i] = ((float)values[i] / ((float)50.0 / m_radius[0]));
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine("iFilterBase::DatasSet(int[])[{0}]", ex.Message);
                throw ex;
            }
        }

        public override iImage DataChange(int no, int value)
        {
            try
            {
                if (no != 0) m_alpha[no] = value;
                else m_alpha[no] = ((float)value / ((float)50.0 / m_radius[0]));

                // After storing the alpha, rebuilds the output through the base routine chosen by
                // interface type and, for Type1, by data type, passing the changed slot.
                if (InterfaceType.Type1 == m_interfaceType)
                {
                    if (DataType.All == m_dataType)
                        return CreateUpdateImageType1All(no);
                    else
                        return CreateUpdateImageType1Each(no);
                }
                else
                {
                    return CreateUpdateImageType2(no);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine("iFilterBase::DataChange(int, int)[{0}]", ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("iFilterBase::DataChange(int, int)[{0}]", ex.Message);
                throw ex;
            }
        }
        #endregion

        #region - Private function -
        /// <summary>
        /// 画像データから積分画像の初期化を行う
        /// </summary>
        protected override void CreateInisiraizeData()
        {
            try
            {
                // Must run before CreateNoise, which reads both m_blur slots and writes
                // m_fin[Integral]. The ones image is built from width and height only, and
                // CreateNoise reads its channel 0.
                m_blur[Integral] = iImageUtils.CreateIntegral(m_image.GetImage());
                iImage image = new iImage(m_image.Width, m_image.Height);
                image.Fill(1);
                m_blur[CalcIntegral] = iImageUtils.CreateIntegral(image);
                m_fin[Integral] = new iImage(Width, Height, Depth);
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine("iFilterIntegral::CreateInisiraizeData()[{0}]", ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("iFilterIntegral::CreateInisiraizeData()[{0}]", ex.Message);
                throw ex;
            }
        }
        /// <summary>
        /// 画像から積分画像を生成
        /// </summary>
        /// <param name="data"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        protected override iImage CreateBlurData(iMirrorImage data, float radius)
        {
            // No blur image is produced; the local means come from the integral images in
            // CreateNoise.
            return null;
        }
        #endregion

        #region - create update image -
        protected override iImage CreateUpdateImage(float alpha)
        {
            try
            {
                for (int y = 0; y < Height; y++)
                {
                    for (int x = 0; x < Width; x++)
                    {
                        // Adds the contrast layer m_fin[0] onto the source for channels 0 to 2
                        // only.
                        m_dest[x, y, 0] = m_image[x, y, 0] + m_fin[0][x, y, 0];
                        m_dest[x, y, 1] = m_image[x, y, 1] + m_fin[0][x, y, 1];
                        m_dest[x, y, 2] = m_image[x, y, 2] + m_fin[0][x, y, 2];
                    }
                }
                return base.CreateUpdateImage(alpha);
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine("iFilterIntegral::CreateUpdateImage(int)[{0}]", ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("iFilterIntegral::CreateUpdateImage(int)[{0}]", ex.Message);
                throw ex;
            }
        }
        #endregion

        #region - noise -
        /// <summary>
        /// ノイズ付加関数
        /// </summary>
        /// <param name="emNo">(アルファ値の指定)</param>
        /// <param name="yccNo">(Yの指定)</param>
        /// <param name="alpha">(フィルタ半径)</param>
        protected override unsafe void CreateNoise(int emNo, int yccNo, float alpha)
        {
            // Gains for the two signs of pixel − mean, taken as percentages of the AlHc and AlLc
            // alpha slots, so 50 becomes 0.5.
            float ks = (float)(m_alpha[AlHc] * 0.01f);
            float kb = (float)(m_alpha[AlLc] * 0.01f);

            try
            {
                float temp;

                // Zero radius clears this channel's layer, so nothing is added to it.
                if (0 == alpha)
                {
                    for (int y0 = 0; y0 < Height; y0++)
                    {
                        for (int x0 = 0; x0 < Width; x0++)
                        {
                            m_fin[emNo][x0, y0, yccNo] = 0;
                        }
                    }
                    return;
                }

                float cal;
                int cal2;
                // Box side and top-left offset: alpha 2 gives width 5 starting at x − 2, covering
                // x − 2..x + 2. Alpha 1.5 gives width 4 starting at x − 1, so the box reaches one
                // pixel further right and down.
                int width = (int)(alpha * 2 + 1);
                int y, x;

                // Channels are stored one plane after another, so channel yccNo starts at
                // Width·Height·yccNo. The pointers walk that plane row by row, matching y = j /
                // Width and x = j % Width.
                int i = Width * Height * yccNo;
                fixed (float* fin = &m_fin[emNo].myData[i])
                fixed (float* image = &m_image.myData[i])
                {
                    float* tempF = fin;
                    float* tempI = image;

                    int n = Height * Width;

                    for (int j = 0; j < n; j++)
                    {
                        y = j / Width;
                        x = j % Width;
                        // cal is the source sum over the box and cal2 the pixel count from the
                        // ones image, so temp is the local mean. Trace: pixel 120, mean 100 and ks
                        // 0.5 store +10; pixel 80, mean 100 and kb 0.3 store −6.
                        cal = iUtility.iImageUtils.BoxIntegral(m_blur[0], yccNo,
                            x - (int)alpha, y - (int)alpha, width, width);
                        cal2 = (int)iUtility.iImageUtils.BoxIntegral(m_blur[1], 0,
                            x - (int)alpha, y - (int)alpha, width, width);
                        temp = (float)(cal / cal2);

                        if (*tempI >= temp)
                        {
                            *tempF = (*tempI - temp) * ks;
                        }
                        else
                        {
                            *tempF = (*tempI - temp) * kb;
                        }
                        tempI++; tempF++;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine("iFilterIntegral::CreateNoise(int, int, float)[{0}]", ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("iFilterIntegral::CreateNoise(int, int, float)[{0}]", ex.Message);
                throw ex;
            }
        }
        #endregion
    }
}
