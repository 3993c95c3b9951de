/*
 * Gaussian blur: FilterGauss builds a normalised 1D kernel of 2·radius + 1 weights.
 * CreateGaussBlurData applies that kernel horizontally into tempA, then vertically into the
 * result, for each channel. RadiusSet copies the radii, and CreateUpdateImage sums the four m_fin
 * layers into m_dest for channels 0 to 2.
 */
using System;

using iUtility;
using static iUtility.iEnum;

namespace iFilter
{
    public class iFilterGauss : iFilterBase
    {
        #region - constructor -
        /// <summary>
        /// ガウスフィルタのコンストラクタ
        /// </summary>
        /// <param name="imagetype"></param>
        /// <param name="interfacetype"></param>
        public iFilterGauss(ImageType imagetype, InterfaceType interfacetype) : base(imagetype, interfacetype) { }
        #endregion

        #region - Prombit -
        protected override bool RadiusSet(int[] radius)
        {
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
            // The kernel and the blur both use the truncated radius.
            float[] gaussMatrix = FilterGauss((int)radius);
            return CreateGaussBlurData(data, (int)radius, gaussMatrix);
        }
        #endregion

        #region - フィルタ関数 -
        public static iImage CreateGaussBlurData(iMirrorImage data, int radius, float[] gaussMatrix)
        {
            int Width = data.Width;
            int Height = data.Height;
            int Depth = data.Depth;
            iImage val = new iImage(Width, Height, Depth);
            iMirrorImage tempA = new iMirrorImage(data);
            float tempB;

            for (int d = 0; d < Depth; d++)
            {
                for (int y = 0; y < Height; y++)			/* 横方向 */
                    for (int x = 0; x < Width; x++)
                    {
                        tempB = 0;
                        tempB += data[x, y, d] * gaussMatrix[radius];
                        // At the borders x − n and x + n run outside 0..Width − 1, and those reads
                        // go through the iMirrorImage indexer. The weighted sum is truncated and
                        // converted to byte before storing, so fractions are dropped.
                        for (int n = 1; n <= radius; n++) tempB += (data[x - n, y, d] + data[x + n, y, d]) * gaussMatrix[radius + n];

                        tempA[x, y, d] = (byte)tempB;		/* 一時配列に格納 */
                    }

                for (int x = 0; x < Width; x++)			/* 縦方向 */
                    for (int y = 0; y < Height; y++)
                    {
                        tempB = 0;
                        tempB += tempA[x, y, d] * gaussMatrix[radius];
                        for (int n = 1; n <= radius; n++) tempB += (tempA[x, y - n, d] + tempA[x, y + n, d]) * gaussMatrix[radius + n];

                        val[x, y, d] = (byte)tempB;		/* 一時配列から出力配列へ */
                    }
            }
            return val;
        }
        #endregion

        #region - private function -
        /// <summary>
        /// Weights are exp(−x²/r²) with a centre weight of 1, then all are divided by their sum so
        /// the kernel adds to 1. For r = 1: {0.368, 1, 0.368} sums to 1.736 and becomes about
        /// {0.212, 0.576, 0.212}. A radius of 0 or below is raised to 1, so the array always has at
        /// least three entries.
        /// </summary>
        private float[] FilterGauss(int radius)
        {
            if (radius <= 0) radius = 1;

            float sum;
            int x;

            float[] gauss = new float[radius * 2 + 1];

            sum = 0;
            gauss[radius] = 1;
            sum = gauss[radius];

            for (x = 1; x <= radius; x++)
            {
                gauss[radius + x] = (float)Math.Exp(- (x * x) / (1.0 * radius * radius));
                gauss[radius - x] = (float)Math.Exp(- (x * x) / (1.0 * radius * radius));

                sum += gauss[radius + x] + gauss[radius - x];
            }

            gauss[radius] /= sum;
            for (x = 1; x <= radius; x++)
            {
                gauss[radius + x] /= sum;
                gauss[radius - x] /= sum;
            }

            return gauss;
        }
        #endregion

        #region - create update image -
        protected override iImage CreateUpdateImage(float alpha)
        {
            // Unlike the box and median filters, this sums through the indexers and covers
            // channels 0, 1 and 2 only.
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                {
                    m_dest[x, y, 0] = m_fin[0][x, y, 0] + m_fin[1][x, y, 0] + m_fin[2][x, y, 0] + m_fin[3][x, y, 0];
                    m_dest[x, y, 1] = m_fin[0][x, y, 1] + m_fin[1][x, y, 1] + m_fin[2][x, y, 1] + m_fin[3][x, y, 1];
                    m_dest[x, y, 2] = m_fin[0][x, y, 2] + m_fin[1][x, y, 2] + m_fin[2][x, y, 2] + m_fin[3][x, y, 2];
                }

            return base.CreateUpdateImage(alpha);
        }
        #endregion
    }
}
