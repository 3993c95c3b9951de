/*
 * Removes noise from a colour image by non-local means. Each output pixel becomes a weighted
 * average of the pixels within radius of it, weighted by how alike the gray windows of half-size
 * sampling around the two pixels are. Create sharpens the image with CreateSharpImage, fills a
 * per-pixel table of those window SSDs with CreateSumData2m, then passes both to NLMeans. Every
 * SSD builder and NLMeans share the table layout: row n_y*width+n_x, column
 * (j_y+radius)*(2*radius+1)+(j_x+radius). A table must therefore be read with the radius and image
 * size it was built with.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using iUtility;
using Real = System.Double;

namespace iFilter
{
    ///<summary>
    ///非局部平均法によるノイズ除去を行うクラスです．
    ///</summary>
    public class iNLMeans
    {
        /// <summary>
        /// Image filtered by Create(rad, smp, alp) and Create(sumdata, ...); only the constructors
        /// assign it.
        /// </summary>
        private iImage image;

        public iImage Image
        {
            get { return image; }
        }

        /// <summary>
        /// Hold the arguments of the last Create call (1, 1 and 1.0 before any call); each Create
        /// overload stores them here and then passes these fields on to NLMeans.
        /// </summary>
        private int radius = 1;
        private int sampling = 1;
        private double alpha = 1.0;

        ///<summary>
        ///非局部平均法を行うクラスを作成します．
        ///このコンストラクタは使用しないことが推奨されます．
        ///他のコンストラクタを使ってください．
        ///</summary>
        public iNLMeans(Bitmap bmp)
        {
            image = new iImage(bmp);
        }

        ///<summary>
        ///非局部平均法を行うクラスを作成します．
        ///</summary>
        public iNLMeans(iImage data)
        {
            image = new iImage(data);

            // Copies every channel value at every x, y, z from data into the new image, so the
            // filter works on its own copy.
            for (int z = 0; z < data.Depth; z++)
                for (int y = 0; y < data.Height; y++)
                    for (int x = 0; x < data.Width; x++)
                    {
                        image[x, y, z] = data[x, y, z];
                    }
        }

        ///<summary>
        ///非局部平均法によって処理された画像を返します．
        ///</summary>
        ///<returns>>非局部平均法によって処理された画像</returns>
        public Bitmap GetBitmap()
        {
            return image.GetBitmap();
        }

        /// <summary>
        /// Unsharp masking. It blurs with a 3x3 binomial kernel, 1-2-1 along each axis, and then
        /// moves each pixel away from that blur by 1.5 times its difference from it.
        /// </summary>
        public iImage CreateSharpImage(iImage ori)///打切り差分フィルタを作成します．
        {
            int depth = ori.Depth;
            int yline = ori.Width;
            // yline holds the width and xline the height, so n_y walks the first (x) index of ori
            // and n_x the second; the output iImage(yline, xline, depth) thus has ori's width and
            // height.
            int xline = ori.Height;


            // First-pass sums along the x axis; entries at n_y = 0 and n_y = yline-1 are never
            // written and keep the array default of 0.
            double[][] hokan = new double[yline][];

            int i; for (i = 0; i < yline; i++) hokan[i] = new double[xline];

            // This local shadows the image field, which stays unchanged; the caller gets a new
            // image.
            iImage image = new iImage(yline, xline, depth);

            double hosei = 1.5;

            double result, sum, jyushi;

            for (int z = 0; z < depth; z++)
            {
                for (int n_x = 0; n_x < xline; n_x++)
                {
                    for (int n_y = 0; n_y < yline; n_y++)
                    {
                        if ((n_y > 0) && (n_y < yline - 1))//変数によって、2方向平滑化
                        {
                            sum = 0;
                            sum += ori[n_y - 1, n_x, z];
                            sum += ori[n_y, n_x, z] * 2;
                            sum += ori[n_y + 1, n_x, z];
                            hokan[n_y][n_x] = sum;
                        }
                    }
                }

                for (int n_y = 0; n_y < yline; n_y++)
                {
                    for (int n_x = 0; n_x < xline; n_x++)
                    {
                        // Output pixels with n_x equal to 0 or xline-1 are not written.
                        if ((n_x > 0) && (n_x < xline - 1))//もさ、2方向平滑化
                        {
                            sum = 0;
                            sum += hokan[n_y][n_x - 1];
                            sum += hokan[n_y][n_x] * 2;
                            sum += hokan[n_y][n_x + 1];
                            // The kernel weights add up to (1+2+1)^2 = 16, so jyushi is a weighted
                            // mean; a flat area of 50 gives a sum of 800 and jyushi 50.
                            jyushi = sum / 16.0;
                            float c = ori[n_y, n_x, z];
                            if (c >= jyushi)
                            {
                                // Either branch gives c + (c - jyushi) * 1.5: c = 100 and jyushi =
                                // 90 give 115, and c = 80 with jyushi = 90 gives 65. The value is
                                // not clamped, so it can leave the input range.
                                result = c + (c - jyushi) * hosei;
                            }
                            else
                            {
                                result = c + (c - jyushi) * hosei;
                            }
                            image[n_y, n_x, z] = (float)result;

                        }
                    }
                }
            }
            return image;

        }
        ///<summary>
        ///非局部平均法によるノイズを除去した画像を作成します．
        ///</summary>
        ///<param name="rad">比較処理に用いるパッチの半径(pixel)</param>
        ///<param name="smp">参照処理時に画素毎に平均化するパッチの移動量(pixel)</param>
        ///<param name="alp">フィルタのパラメータ</param>
        ///<returns>非局部平均法によるノイズを除去した画像</returns>
        public iImage Create(int rad, int smp, double alp)
        {
            this.radius = rad;
            this.sampling = smp;
            this.alpha = alp;

            // Sharpens the field image; the overloads taking sharpImage skip this for a caller
            // that already has one.
            iImage sharpimage = CreateSharpImage(this.image);

            float[][] sumdata = CreateSumData2m(sharpimage, radius, sampling);

            // The sharpened image is both the source of the SSD table and the image whose pixels
            // are averaged.
            return NLMeans(sharpimage, sumdata, radius, sampling, alpha);
        }

        ///<summary>
        ///非局部平均法によるノイズを除去した画像を作成します．
        ///</summary>
        ///<param name="sharpImage">打ち切り差分法を適用した画像データ</param>
        ///<param name="rad">比較処理に用いるパッチの半径(pixel)</param>
        ///<param name="smp">参照処理時に画素毎に平均化するパッチの移動量(pixel)</param>
        ///<param name="alp">フィルタのパラメータ</param>
        ///<returns>非局部平均法によるノイズを除去した画像</returns>
        public iImage Create(iImage sharpImage, int rad, int smp, double alp)
        {
            this.radius = rad;
            this.sampling = smp;
            this.alpha = alp;

            float[][] sumdata = CreateSumData2m(sharpImage, radius, sampling);

            return NLMeans(sharpImage, sumdata, radius, sampling, alpha);
        }

        ///<summary>
        ///非局部平均法によるノイズを除去した画像を作成します．
        ///</summary>
        ///<param name="sumdata">予め作成したSSD</param>
        ///<param name="rad">比較処理に用いるパッチの半径(pixel)</param>
        ///<param name="smp">参照処理時に画素毎に平均化するパッチの移動量(pixel)</param>
        ///<param name="alp">フィルタのパラメータ</param>
        ///<returns>非局部平均法によるノイズを除去した画像</returns>
        public iImage Create(float[][] sumdata, int rad, int smp, double alp)
        {
            this.radius = rad;
            this.sampling = smp;
            this.alpha = alp;

            // Averages the field image without sharpening it, so sumdata must have width*height
            // rows built for an image of this size.
            return NLMeans(image, sumdata, radius, sampling, alpha);
        }

        ///<summary>
        ///非局部平均法によって処理された画像を取得します．
        ///</summary>
        ///<param name="sharpImage">打ち切り差分法を適用した画像データ</param>
        ///<param name="sumdata">予め作成したSSD</param>
        ///<param name="rad">比較処理に用いるパッチの半径(pixel)</param>
        ///<param name="smp">参照処理時に画素毎に平均化するパッチの移動量(pixel)</param>
        ///<param name="alp">フィルタのパラメータ</param>
        ///<returns>非局部平均法によるノイズを除去した画像</returns>
        public iImage Create(iImage sharpImage, float[][] sumdata, int rad, int smp, double alp)
        {
            this.radius = rad;
            this.sampling = smp;
            this.alpha = alp;

            // Lets one SSD table and one sharpened image serve several alpha values, as the
            // manager does.
            return NLMeans(sharpImage, sumdata, radius, sampling, alpha);
        }


        ///<summary>
        ///あらかじめ ssd(差分を二乗した値)の画像を作っておき、メモリ参照で高速化した方
        ///CreateSumData2mを使用したほうが処理時間を抑えられる場合がある
        ///</summary>
        ///<param name="radius">探索に用いるパッチの半径=５ ７ or ９ pixel</param>
        ///<param name="sampling">参照処理に用いるパッチのＳＳＤ値参照時のパッチ移動量</param>
        public float[][] CreateSumData(iImage im, int radius, int sampling)
        {
            //グレイスケール画像を作る
            iImage gray = iImageUtils.Rgb2Gray(im);

            int width = im.Width;
            int height = im.Height;

            // Keeps every read at n ± (radius + sampling) inside the image. With radius 2,
            // sampling 1 and width 10, borders is 3, n_x runs 3 to 6 and reads reach 0 to 9.
            int borders = radius + sampling;
            int patch_width = (radius << 1) + 1;

            int pixcels = width * height;

            int index_pixcel;

            int j;

            // Rows for pixels within borders of an edge are not written here; NLMeans reads only
            // the interior rows.
            float[][] sumdata = iMemory.CreateMemory<float>(pixcels, patch_width * patch_width);

            //Ｓｕｍｏｆ　ｓｑｕａｒ　ｄｉｆｆｅｒｅｎｃｅ　ｄａｔａ
            for (int n_y = borders; n_y < height - borders; n_y++)
            {
                for (int n_x = borders; n_x < width - borders; n_x++)
                {
                    index_pixcel = n_y * width + n_x;

                    for (int j_y = -radius; j_y <= radius; j_y++)//相対的なピクセルのインデックス
                    {
                        for (int j_x = -radius; j_x <= radius; j_x++)
                        {
                            // Offset (j_x, j_y) maps to a column; with radius 1 the width is 3, so
                            // (-1,-1) is 0, (0,0) is 4 and (1,1) is 8.
                            j = (j_y + radius) * patch_width + (j_x + radius);

                            Double summ = 0;
                            // Costs (2*radius+1)^2 * (2*sampling+1)^2 squared differences per
                            // pixel, with no reuse between neighbouring pixels.
                            for (int s_y = -sampling; s_y <= sampling; s_y++)
                                for (int s_x = -sampling; s_x <= sampling; s_x++)
                                {
                                    var f = gray[n_x + s_x, n_y + s_y, 0];
                                    var h = gray[n_x + j_x + s_x, n_y + j_y + s_y, 0];
                                    summ += (f - h) * (f - h);
                                }
                            sumdata[index_pixcel][j] = (float)summ;
                        }
                    }
                }
            }
            return sumdata;
        }

        ///<summary>
        ///二乗差分和をあらかじめ求めておく関数．
        ///高速だがメモリを多く消費する．
        ///</summary>
        ///<param name="radius">比較処理に用いるパッチの半径(pixel)</param>
        ///<param name="sampling">参照処理時に画素毎に平均化するパッチの移動量(pixel)</param>
        ///<returns>SSDの配列</returns>
        public float[][] CreateSumData2m(int radius, int sampling)
        {
            // Reads the image field, not a parameter, so it builds the table for the image the
            // class was constructed with.
            iImage gray = iImageUtils.Rgb2Gray(image);


            int width = image.Width;
            int height = image.Height;
            int borders = radius + sampling;
            int patch_width = (radius << 1) + 1;
            // The loop steps by block width, so only one pixel per (2s+1)-sized block serves as an
            // anchor. The anchors' blocks tile every pixel from radius to the far edge less radius,
            // all that the windows NLMeans reads can cover.
            int samp_width = (sampling << 1) + 1;
            int pixcels = width * height;

            float[][] sumdata = iMemory.CreateMemory<float>(pixcels, patch_width * patch_width);

            // With radius 2 and sampling 1, borders and the step are both 3, so anchors sit at 3,
            // 6, 9, ... and their blocks cover source pixels 2-4, 5-7, 8-10 and so on.
            for (int n_y = borders; n_y < height - radius + sampling; n_y += samp_width)
            {
                for (int n_x = borders; n_x < width - radius + sampling; n_x += samp_width)
                {
                    for (int j_y = -radius; j_y <= radius; j_y++)   //相対的なピクセルのインデックス
                    {
                        for (int j_x = -radius; j_x <= radius; j_x++)
                        {
                            int j = (j_y + radius) * patch_width + (j_x + radius);
                            for (int s_y = -sampling; s_y <= sampling; s_y++)
                            {
                                for (int s_x = -sampling; s_x <= sampling; s_x++)
                                {
                                    // Source pixels at or past the far edge minus radius are
                                    // skipped, so the offset read at source + j, with j up to
                                    // radius, stays inside the image.
                                    if (n_y + s_y >= height - radius || n_x + s_x >= width - radius) continue;
                                    float temp = (float)((gray[n_x + s_x, n_y + s_y, 0] - gray[n_x + j_x + s_x, n_y + j_y + s_y, 0]) * (gray[n_x + s_x, n_y + s_y, 0] - gray[n_x + j_x + s_x, n_y + j_y + s_y, 0]));
                                    // Each squared difference is added to every pixel whose
                                    // (2s+1)^2 window covers it, so each entry is the full-window
                                    // SSD, as in CreateSumData.
                                    for (int y = s_y - sampling; y <= s_y + sampling; y++)
                                    {
                                        for (int x = s_x - sampling; x <= s_x + sampling; x++)
                                        {
                                            // Targets off the image are dropped, because the
                                            // scatter window of a source near an edge reaches past
                                            // it.
                                            if (n_y + y < 0 || n_y + y >= height || n_x + x < 0 || n_x + x >= width) continue;
                                            // Adds with +=, so it relies on CreateMemory giving
                                            // rows that start at zero.
                                            sumdata[(n_y + y) * width + (n_x + x)][j] += temp;

                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
            return sumdata;
        }

        ///<summary>
        ///二乗差分和をあらかじめ求めておく関数．
        ///高速だがメモリを多く消費する．
        ///</summary>
        ///<param name="im">ノイズ除去を行いたい画像</param>
        ///<param name="radius"> 比較処理に用いるパッチの半径(pixel)</param>
        ///<param name="sampling">参照処理に用いるパッチのＳＳＤ値参照時のパッチ移動量</param>
        ///<returns>SSDの配列</returns>
        public float[][] CreateSumData2m(iImage im, int radius, int sampling)
        {
            int width = im.Width;
            int height = im.Height;
            int borders = radius + sampling;
            int patch_width = (radius << 1) + 1;
            int pixcels = width * height;

            int index_pixcel;

            float[][] sumdata = iMemory.CreateMemory<float>(pixcels, patch_width * patch_width);

            iImage gray = iImageUtils.Rgb2Gray(im);

            // n starts at radius - sampling, which is negative when sampling exceeds radius; the
            // pixel used is always n + sampling, so no read falls below 0.
            for (int n_y = radius - sampling; n_y < height - borders; n_y += 1)
            {
                for (int n_x = radius - sampling; n_x < width - borders; n_x += 1)
                {
                    int j;
                    // The +sampling shift makes the scatter centre run from radius to
                    // width-radius-1, every source pixel whose offsets stay inside, so each
                    // window that NLMeans reads is complete.
                    var f = gray[n_x + sampling, n_y + sampling, 0];
                    for (int j_y = -radius; j_y <= radius; j_y++)//相対的なピクセルのインデックス [ -radius , radius ]
                    {
                        for (int j_x = -radius; j_x <= radius; j_x++)
                        {
                            j = (j_y + radius) * patch_width + (j_x + radius);
                            var f2 = gray[n_x + j_x + sampling, n_y + j_y + sampling, 0];
                            // Each difference is worked out once per source pixel and offset, then
                            // scattered. Target t thus gets the sum of (g[t+d] - g[t+d+j])^2 over
                            // its window d, the same value CreateSumData finds by re-reading the
                            // window each time.
                            var temp = (f - f2) * (f - f2);
                            for (int s_y = -sampling; s_y <= sampling; s_y++)
                            {
                                for (int s_x = -sampling; s_x <= sampling; s_x++)
                                {
                                    // With sampling above radius the window can reach past the image edge,
                                    // where there is no pixel to add to.
                                    if (n_y + s_y + sampling < 0 || n_y + s_y + sampling >= height || n_x + s_x + sampling < 0 || n_x + s_x + sampling >= width) continue;
                                    // Adds with +=, so it relies on CreateMemory giving zeroed
                                    // rows.
                                    index_pixcel = (n_y + s_y + sampling) * width + (n_x + s_x + sampling);
                                    //Ｓｕｍｏｆ　ｓｑｕａｒ　ｄｉｆｆｅｒｅｎｃｅ　のＤｉｆｆｒｎｃｅ部分のみ取得
                                    sumdata[index_pixcel][j] += temp;
                                }
                            }
                        }
                    }
                }
            }

            return sumdata;
        }

        ///<summary>
        ///非局所平均法を使用しノイズを除去した画像を作成する．
        ///</summary>
        ///<param name="im">ノイズ除去を行いたい画像</param>
        ///<param name="sumd">SSD配列</param>
        ///<param name="radius">比較処理に用いるパッチの半径(pixel)</param>
        ///<param name="sampling">参照処理時に画素毎に平均化するパッチの移動量(pixel)</param>
        ///<param name="alpha">フィルタのパラメータ</param>
        ///<returns>ノイズを除去した画像</returns>
        public iImage NLMeans(iImage im, float[][] sumd, int radius, int sampling, double alpha)
        {
            int width = im.Width;
            int height = im.Height;
            int depth = im.Depth;
            // Only pixels at least borders from every edge are written; the rest of im2 is left as
            // new iImage creates it.
            int borders = radius + sampling;
            int patch_width = (radius << 1) + 1;


            int index_pixcel;


            // alpha 0 gives h = 20, alpha 1 gives 30 and alpha 2 gives 40; a larger h flattens the
            // weights, so more distant matches count.
            double h = 20.0 + (alpha) * 10.0;//パラメータ　大きいほどノイズ除去率は高くなるが細部の情報が薄れる（カラー向け）


            // With h = 30, a = -1/900: an SSD of 900 gives weight e^-1 ≈ 0.37, and an SSD of 0
            // gives weight 1.
            double a = -1.0 / (h * h);

            iImage im2 = new iImage(width, height, depth);

            Real data1, data2, data3;

            for (int n_y = borders; n_y < height - borders; n_y++)
            {
                for (int n_x = borders; n_x < width - borders; n_x++)
                {
                    index_pixcel = n_y * width + n_x;
                    double weight, weightSum;

                    data1 = data2 = data3 = weightSum = weight = 0;
                    for (int j_y = -radius; j_y <= radius; j_y++)//相対的なピクセルのインデックス
                    {
                        for (int j_x = -radius; j_x <= radius; j_x++)
                        {
                            // k lines up with the column CreateSumData2m wrote for the same
                            // offset, so the table must use the same radius.
                            Int32 k = (j_y + radius) * patch_width + (j_x + radius);

                            weight = Math.Exp(sumd[index_pixcel][k] * a);
                            // The centre offset compares a window with itself, so its SSD is 0 and
                            // its weight is 1; weightSum is therefore at least 1 and the division
                            // below cannot be by zero.
                            weightSum += weight;

                            // Only channels 0 to 2 are filtered, so the image must have a depth
                            // of at least 3. Any channel beyond 2 (alpha) is copied from the input.
                            data1 += im[n_x + j_x, n_y + j_y, 0] * weight;
                            data2 += im[n_x + j_x, n_y + j_y, 1] * weight;
                            data3 += im[n_x + j_x, n_y + j_y, 2] * weight;

                        }
                    }
                    // One set of weights from the gray SSD is used for all three colour channels.
                    im2[n_x, n_y, 0] = (float)(( data1 / weightSum)+0.5);
                    im2[n_x, n_y, 1] = (float)(( data2 / weightSum) + 0.5);
                    im2[n_x, n_y, 2] = (float)(( data3 / weightSum) + 0.5);
                    for (int c = 3; c < depth; c++) im2[n_x, n_y, c] = im[n_x, n_y, c];
                }
            }
            return im2;
        }

    }
}
