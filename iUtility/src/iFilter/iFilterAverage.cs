/*
 * Box (moving-average) blur: each channel is averaged horizontally into a temporary image, then
 * vertically into the result. Running sums keep the cost per pixel constant whatever the radius.
 * Near the borders the window is cut at the image edge, and the sum is divided by the number of
 * samples actually inside rather than by 2·radius + 1. RadiusSet stores cumulative radii and
 * CreateBlurData forwards to the static blur. CreateUpdateImage adds the four m_fin layers into
 * m_dest before the base class finishes the update.
 */
using System;

using iUtility;
using static iUtility.iEnum;

namespace iFilter
{
    /// <summary>
    /// ボックスフィルタのオブジェクト
    /// </summary>
    public class iFilterAverage : iFilterBase
    {
        #region - constructor -
        /// <summary>
        /// ボックスクラスのコンストラクタ
        /// </summary>
        /// <param name="imagetype"></param>
        /// <param name="interfacetype"></param>
        public iFilterAverage(ImageType imagetype, InterfaceType interfacetype)
            : base(imagetype, interfacetype)
        {
            return;
        }
        #endregion

        #region - Prombit -
        protected override bool RadiusSet(int[] radius)
        {
            // Needs at least four radii. Every slot i except the last gets radius[0] + … +
            // radius[i]. With {1, 2, 3, 4} and four slots this gives 1, 3, 6, and the last slot is
            // not touched.
            if (radius.Length < 4) return false;

            for (int i = 0; i < m_radius.Length - 1; i++)
            {
                m_radius[i] = 0;
                for (int n = 0; n < i + 1; n++)
                {
                    m_radius[i] += radius[n];
                }
            }
            return true;
        }
        #endregion

        #region - create blur image -
        // ぼかし画像生成
        protected override iImage CreateBlurData(iMirrorImage data, float radius)
        {
            // The float radius is truncated, so 2.9 blurs with radius 2.
            return CreateAvarageBlurData(data, (int)radius);
        }
        #endregion

        #region - フィルタ関数 -
        /// <summary>
        /// ボックスフィルターによる平均化
        /// </summary>
        /// <param name="data"></param>
        /// <param name="radius"></param>
        public static iImage CreateAvarageBlurData(iMirrorImage data, int radius)
        {
            int Width = data.Width;
            int Height = data.Height;
            int Depth = data.Depth;

            iImage val = null;

            try
            {
                int x, y, d;

                // These hold the running window sum. Entry x depends only on entry x − 1, and each
                // row or column restarts at index 0.
                float[] MemoryX = iMemory.CreateMemory<float>(Width);
                float[] MemoryY = iMemory.CreateMemory<float>(Height);

                iMirrorImage tempA = new iMirrorImage(Width, Height, Depth);

                val = new iImage(Width, Height, Depth);

                int WidthBlurMask = radius * 2 + 1;								/* WidthBlurMask = 2*veilWidth+1 */

                for (d = 0; d < Depth; d++)
                {
                    for (y = 0; y < Height; y++)			/* 横方向 */
                    {
                        for (x = 0; x < Width; x++)
                        {
                            // Trace for radius 1, Width 5: x = 0 sums data 0..1 and divides by 2;
                            // x = 1 adds data 2 and divides by 3. x = 2 and 3 drop x − 2, add x +
                            // 1 and divide by 3. x = 4 only drops data 2 and divides by 1 + (5 −
                            // 4) = 2. At x = radius nothing has left the window yet, which keeps
                            // that column in this branch.
                            if (x <= radius)
                            {
                                if (x == 0)
                                {
                                    MemoryX[x] = data[0, y, d];
                                    // Reads data up to index radius, or up to the row end when the
                                    // row is narrower.
                                    for (int i = 1; i <= radius && i < Width; i++) MemoryX[x] += data[x + i, y, d];
                                    tempA[x, y, d] = MemoryX[x] / Math.Min(radius + x + 1, Width);
                                }
                                else
                                {
                                    MemoryX[x] = MemoryX[x - 1];
                                    if (x + radius < Width) MemoryX[x] += data[x + radius, y, d];
                                    tempA[x, y, d] = MemoryX[x] / Math.Min(radius + x + 1, Width);
                                }
                            }
                            else if (x + radius >= Width)
                            {
                                // Right edge: no sample enters, the sample x − 1 − radius leaves,
                                // and radius + (Width − x) samples remain.
                                MemoryX[x] = MemoryX[x - 1];
                                MemoryX[x] -= data[x - 1 - radius, y, d];
                                tempA[x, y, d] = MemoryX[x] / (radius + (Width - x));
                            }
                            else
                            {
                                MemoryX[x] = MemoryX[x - 1];
                                MemoryX[x] -= data[x - 1 - radius, y, d];
                                MemoryX[x] += data[x + radius, y, d];
                                tempA[x, y, d] = MemoryX[x] / WidthBlurMask;
                            }
                        }
                    }

                    // This pass reads the horizontal result tempA with the same three cases.
                    // Together the two passes average a (2r + 1) × (2r + 1) square, cut at the
                    // borders.
                    for (x = 0; x < Width; x++)				/* 縦方向 */
                    {
                        for (y = 0; y < Height; y++)
                        {
                            if (y <= radius)
                            {
                                if (y == 0)
                                {
                                    MemoryY[y] = tempA[x, 0, d];
                                    for (int i = 1; i <= radius && i < Height; i++) MemoryY[y] += tempA[x, y + i, d];
                                    val[x, y, d] = MemoryY[y] / Math.Min(radius + y + 1, Height);
                                }
                                else
                                {
                                    MemoryY[y] = MemoryY[y - 1];
                                    if (y + radius < Height) MemoryY[y] += tempA[x, y + radius, d];
                                    val[x, y, d] = MemoryY[y] / Math.Min(radius + y + 1, Height);
                                }
                            }
                            else if (y + radius >= Height)
                            {
                                MemoryY[y] = MemoryY[y - 1];
                                MemoryY[y] -= tempA[x, y - 1 - radius, d];
                                val[x, y, d] = MemoryY[y] / (radius + (Height - y));
                            }
                            else
                            {
                                MemoryY[y] = MemoryY[y - 1];
                                MemoryY[y] -= tempA[x, y - 1 - radius, d];
                                MemoryY[y] += tempA[x, y + radius, d];
                                val[x, y, d] = MemoryY[y] / WidthBlurMask;
                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine("iFilterAverage::CreateAvarageBlurData(iMirrorImage, int)[{0}]", ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("iFilterAverage::CreateAvarageBlurData(iMirrorImage, int)[{0}]", ex.Message);
                throw ex;
            }


            return val;
        }
        #endregion

        #region - create update image -
        /// <summary>
        /// Adds the four m_fin layers element by element into m_dest through pinned pointers over
        /// Height·Width·Depth floats. All five buffers must hold at least that many values in the
        /// same layout. The sum then goes to the base CreateUpdateImage with alpha.
        /// </summary>
        protected override unsafe iImage CreateUpdateImage(float alpha)
        {
            try
            {
                fixed (float* dest = &m_dest.myData[0])
                fixed (float* smal = &m_fin[0].myData[0])
                fixed (float* nMed = &m_fin[1].myData[0])
                fixed (float* nMax = &m_fin[2].myData[0])
                fixed (float* nMin = &m_fin[3].myData[0])
                {
                    float* tempD = dest;
                    float* tempS = smal, tempM = nMed, tempU = nMax, tempL = nMin;
                    int n = Height * Width * Depth;
                    for (int i = 0; i < n; i++)
                    {
                        *tempD = *tempS + *tempM + *tempU + *tempL;
                        tempD++; tempS++; tempM++; tempU++; tempL++;
                    }
                }

                return base.CreateUpdateImage(alpha);
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine("iFilterAverage::CreateUpdateImage(int)[{0}]", ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("iFilterAverage::CreateUpdateImage(int)[{0}]", ex.Message);
                throw ex;
            }
        }
        #endregion
    }
}
