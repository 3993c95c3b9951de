/*
 * Median blur: each channel gets a horizontal median pass into tempA, then a vertical median pass
 * over tempA into the result. The output is therefore a median of row medians, not the median of
 * the full square. Each pass keeps the current window in a sorted List<float>. The first pixel of
 * a row or column sorts its initial window; later pixels remove the value that leaves, insert the
 * one that enters and take the middle element. Border windows are cut at the image edge and hold
 * fewer samples. RadiusSet copies the radii unchanged, and CreateUpdateImage sums the four m_fin
 * layers into m_dest.
 */
using System;
using System.Collections.Generic;

using iUtility;
using static iUtility.iEnum;

namespace iFilter
{
    public class iFilterCenter : iFilterBase
    {
        #region - constructor -
        public iFilterCenter(ImageType imagetype, InterfaceType interfacetype) : base(imagetype, interfacetype) { }
        #endregion

        #region - Prombit -
        protected override bool RadiusSet(int[] radius)
        {
            // Needs at least four radii. Every entry is copied, so m_radius must be at least as
            // long as radius.
            if (radius.Length < 4) return false;

            for (int i = 0; i < radius.Length; i++)
                m_radius[i] = radius[i];

            return true;
        }
        #endregion

        #region - create blur image -
        // ぼかし画像生成
        protected override iImage CreateBlurData(iMirrorImage data, float radius)
        {
            return CreateCenterBlurData(data, (int)radius);
        }
        #endregion

        #region - フィルタ関数 -
        public static iImage CreateCenterBlurData(iMirrorImage data, int radius)
        {
            int Width = data.Width;
            int Height = data.Height;
            int Depth = data.Depth;

            iImage val = new iImage(Width, Height, Depth);
            iImage tempA = new iImage(Width, Height, Depth);

            List<float> list = new List<float>();

            for (int d = 0; d < Depth; d++)
            {
                for (int y = 0; y < Height; y++)			/* 横方向 */
                {
                    list.Clear();
                    for (int x = 0; x < Width; x++)
                    {
                        if (x == 0)
                        {
                            list.Add(data[x, y, d]);
                            // The first window covers indices 0..radius, or up to the row end when
                            // the row is narrower.
                            for (int i = 0; i < radius && i + 1 < Width; i++) list.Add(data[i + 1, y, d]);
                            list.Sort();
                            // Count / 2 picks the middle of an odd window and the upper of the two
                            // middle values of an even one: {1, 2, 3} gives 2 and {1, 5} gives 5.
                            tempA[x, y, d] = list[(list.Count) / 2];
                        }
                        else
                        {
                            if (x + radius >= Width)
                            {
                                // Past the right edge nothing enters. A value leaves only once x >
                                // radius, when x − 1 − radius is a valid index. Remove deletes one
                                // occurrence of an equal float, so duplicate values in the window
                                // stay counted.
                                if (radius < x) list.Remove(data[x - 1 - radius, y, d]);
                            }
                            else
                            {
                                if (radius < x && Width > x + radius)
                                {
                                    list.Remove(data[x - 1 - radius, y, d]);
                                }

                                // Inserts the entering value in sorted order: at the front if it
                                // is smaller than all, after the last element not greater than it,
                                // or at the end. {1, 3, 5} + 4 stops at i = 1 and gives {1, 3, 4,
                                // 5}. {1, 3, 5} + 7 finds no slot, leaves i = Count − 1 and
                                // appends.
                                if (list[0] > data[x + radius, y, d])
                                {
                                    list.Insert(0, data[x + radius, y, d]);
                                }
                                else
                                {
                                    int i;
                                    for (i = 0; i < list.Count - 1; i++)
                                    {
                                        if (list[i] <= data[x + radius, y, d] && list[i + 1] > data[x + radius, y, d])
                                        {
                                            list.Insert(i + 1, data[x + radius, y, d]);
                                            break;
                                        }
                                    }
                                    if (i == list.Count - 1)
                                    {
                                        list.Add(data[x + radius, y, d]);
                                    }
                                }
                            }
                            // The row pass sorts again before reading the middle; the column pass
                            // relies on the sorted insert alone.
                            list.Sort();
                            tempA[x, y, d] = list[(list.Count) / 2];
                        }
                    }
                }
                // Column pass over tempA, mirroring the row pass; the list is cleared at the start
                // of each column.
                for (int x = 0; x < Width; x++)				/* 縦方向 */
                {
                    list.Clear();
                    for (int y = 0; y < Height; y++)
                    {
                        if (y == 0)
                        {
                            list.Add(tempA[x, y, d]);
                            for (int i = 0; i < radius && i + 1 < Height; i++) list.Add(tempA[x, i + 1, d]);
                            list.Sort();
                            val[x, y, d] = list[(list.Count) / 2];
                        }
                        else
                        {
                            if (y + radius >= Height)
                            {
                                if (radius < y) list.Remove(tempA[x, y - 1 - radius, d]);
                            }
                            else
                            {
                                if (radius < y && Height > y + radius)
                                {
                                    list.Remove(tempA[x, y - 1 - radius, d]);
                                }

                                if (list[0] > tempA[x, y + radius, d])
                                {
                                    list.Insert(0, tempA[x, y + radius, d]);
                                }
                                else
                                {
                                    int i;
                                    for (i = 0; i < list.Count - 1; i++)
                                    {
                                        if (list[i] <= tempA[x, y + radius, d] && list[i + 1] > tempA[x, y + radius, d])
                                        {
                                            list.Insert(i + 1, tempA[x, y + radius, d]);
                                            break;
                                        }
                                    }
                                    if (i == list.Count - 1)
                                    {
                                        list.Add(tempA[x, y + radius, d]);
                                    }
                                }
                            }
                            val[x, y, d] = list[(list.Count) / 2];
                        }
                    }
                }
            }
            return val;
        }
        #endregion

        #region - create update image -
        protected override unsafe iImage CreateUpdateImage(float alpha)
        {
            // Same layer sum as the box filter, over Height·Width·Depth floats with no exception
            // handling, before passing alpha to the base CreateUpdateImage.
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
        #endregion
    }
}
