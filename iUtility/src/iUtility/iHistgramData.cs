/*
 * Builds one 256-bin histogram per image channel from a float image and keeps, for each channel,
 * its counts, a smoothed copy, its largest count and the sum of its values. The constructor does
 * all the work in a single pass per channel: each sample is rounded, clamped to 0..255 and
 * counted, then the counts are scanned for the maximum and neighbour-averaged. The getters only
 * read these lists by channel index. GetDifferentialData returns null for an index past the end,
 * while the other getters leave that case to the List indexer, which throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace iUtility
{
    // ヒストグラム
    public class iHistgramData
    {
        private const int COLOR_NUM = 256;

        private int FWidth, FHeight, FDepth, FLength;

        public int Width { get { return FWidth; } }
        public int Height { get { return FHeight; } }
        public int Depth { get { return FDepth; } }
        public int Length { get { return FLength; } }

        private List<int[]> m_dataList = new List<int[]>();				// ヒストグラムの値
        private List<int[]> m_dataDifferentialList = new List<int[]>();		// ヒストグラムの値
        private List<int> m_dataMax = new List<int>();						// 値最大値
        private List<long> m_dataSum = new List<long>();						// Gamma/Fillter用に保持

        public unsafe iHistgramData(iImage image)
        {
            FWidth = image.Width;
            FHeight = image.Height;
            FDepth = image.Depth;
            FLength = FWidth * FHeight;

            for( int z = 0; z < Depth; z++ )
            {
                int max = 0;
                long sum = 0;
                int[] sp_tankai = new int[COLOR_NUM];
                int[] sp_diff = new int[COLOR_NUM];

                // Channels are stored one after another, so channel z starts at offset Length * z.
                // Pinning lets the loop walk the plane with a pointer.
                fixed(float* pSrc = &image.myData[Length * z])
                {
                    float* pSp = pSrc;
                    for( int ii = 0; ii < Length; ii++, pSp++ )
                    {
                        // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5
                        // becomes 4.
                        int iii = (int)Math.Round(*pSp);
                        // Clamping keeps the bin index in range, for example -3.2 goes to bin 0
                        // and 300.0 goes to bin 255.
                        iii = iii > 255 ? 255 : iii < 0 ? 0 : iii;
                        sp_tankai[iii]++;
                        // The sum uses the clamped values and is held in a long so that large
                        // images cannot overflow it.
                        sum += iii;
                    }
                }
                max = sp_tankai[0];
                sp_diff[0] = sp_tankai[0];
                for( int ii = 1; ii < COLOR_NUM; ii++ ){
                    if( max < sp_tankai[ii] ){
                        max = sp_tankai[ii];
                    }
                    // Each bin is the truncated mean of itself and the bin below, for example
                    // counts 3 and 4 give 3. Bin 0 keeps its raw count.
                    sp_diff[ii] = (sp_tankai[ii - 1] + sp_tankai[ii]) / 2;
                }

                this.m_dataList.Add(sp_tankai);
                this.m_dataDifferentialList.Add(sp_diff);
                this.m_dataMax.Add(max);
                this.m_dataSum.Add(sum);
            }
        }

        public int[] GetData(int index){
            return m_dataList[index];
        }
        public long GetSum(int index){
            return m_dataSum[index];
        }
        public int[] GetDifferentialData(int index){
            if( m_dataDifferentialList.Count <= index ) {
                return null;
            }
            return m_dataDifferentialList[index];
        }
        public int GetMax(int index){
            return m_dataMax[index];
        }
    }
}
