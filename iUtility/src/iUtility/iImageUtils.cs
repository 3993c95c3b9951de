using System;

using System.Linq;

using System.Drawing;
using System.Drawing.Imaging;

namespace iUtility
{
    /// <summary>
    /// Imageの便利メソッド群
    /// </summary>
    public static class iImageUtils
    {
        /// <summary>定義値</summary>
        private const int M_E = 2;

        #region arithmeticMethods

        /// <summary>
        /// 行と列を入れ替える
        /// </summary>
        /// <param name="image">元となるiImage</param>
        /// <returns>変換後</returns>
        public static iImage Transform(iImage image)
        {
            int width = image.Width;
            int height = image.Height;
            int depth = image.Depth;

            iImage result = new iImage(height, width, depth);
            result.Alpha = (float[])image.Alpha.Clone();

            for (int k = 0; k < depth; k++) {
                for (int i = 0; i < height; i++) {
                    for (int j = 0; j < width; j++) {
                        result[i, j, k] = image[j, i, k];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 単純な二値化を行う
        /// </summary>
        /// <param name="image">元となるiImage</param>
        /// <param name="threshold">閾値</param>
        /// <returns>二値化したiImage</returns>
        public static unsafe iImage CreateThreshold(iImage image, int threshold)
        {
            int width = image.Width;
            int height = image.Height;
            // Planes are stored one after another, each width*height floats long, so plane n
            // starts at imgSize*n.
            int imgSize = width * height;

            iImage result = null;
            try {
                result = new iImage(width, height);
                result.Alpha = (float[])image.Alpha.Clone();

                fixed (float* srcDataPtrG = &image.myData[0])
                fixed (float* srcDataPtrB = &image.myData[imgSize])
                fixed (float* srcDataPtrR = &image.myData[imgSize * 2])
                fixed (float* dstDataPtr = &result.myData[0])
                {

                    float* ptrG = srcDataPtrG;
                    float* ptrB = srcDataPtrB;
                    float* ptrR = srcDataPtrR;
                    float* destPtr = dstDataPtr;

                    for (int i = 0; i < imgSize; i++) {

                        int value = (int)((*ptrG + *ptrB + *ptrR) / 3);
                        if (value <= threshold) {
                            *destPtr = 0F;
                        }
                        else {
                            *destPtr = 255F;
                        }

                        ptrG++;
                        ptrB++;
                        ptrR++;
                        destPtr++;
                    }

                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::CreateThreshold(iImage, int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e) {
                Console.WriteLine("iImageUtils::CreateThreshold(iImage, int)[{0}]", e.Message);
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Same rule as CreateThreshold, but applied to plane number index alone.
        /// </summary>
        public static unsafe iImage CreateThresholdOneColor(iImage image, int threshold, int index)
        {
            int width = image.Width;
            int height = image.Height;
            int imgSize = width * height;

            iImage result = null;
            try {
                result = new iImage(width, height);
                result.Alpha = (float[])image.Alpha.Clone();

                // index selects a plane. Its first element is at imgSize*index, so index must be
                // below the depth.
                fixed (float* srcDataPtr = &image.myData[imgSize * index])
                fixed (float* dstDataPtr = &result.myData[0]) {

                    float* srcPtr = srcDataPtr;
                    float* dstPtr = dstDataPtr;

                    for (int i = 0; i < imgSize; i++) {
                        if (*srcPtr <= threshold) {
                            *dstPtr = 0F;
                        }
                        else {
                            *dstPtr = 255F;
                        }

                        srcPtr++;
                        dstPtr++;
                    }

                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::CreateThresholdOneColor(iImage, int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e) {
                Console.WriteLine("iImageUtils::CreateThresholdOneColor(iImage, int)[{0}]", e.Message);
                throw e;
            }

            return result;
        }
        

        /// <summary>
        /// 閾値の範囲を指定して、それを満たしたところは0,違うところは255にする(opt=0)
        /// </summary>
        /// <param name="image">入力画像</param>
        /// <param name="threshold_s">閾値始まり</param>
        /// <param name="threshold_e">閾値終わり</param>
        /// <param name="opt">0:範囲内は白,それ以外は黒,1:範囲内はは黒,それ以外は白</param>
        /// <returns>二値化した画像</returns>
        public static unsafe iImage CreateThresholdRange(iImage image, int threshold_s, int threshold_e, int opt = 0)
        {
            int width = image.Width;
            int height = image.Height;
            int depth = image.Depth;
            bool inFlag = false;

            iImage result = null;
            try {
                result = new iImage(width, height);
                result.Alpha = (float[])image.Alpha.Clone();

                // inFlag picks the plain interval when the end is at least the start. Otherwise
                // the two-part wrapped range below is used.
                if (threshold_e >= threshold_s) {
                    inFlag = true;
                }

                int chageColor0, chageColor255;
                if (opt == 0) {
                    chageColor0 = 0;
                    chageColor255 = 255;
                }
                else {
                    chageColor0 = 255;
                    chageColor255 = 0;
                }

                int imgSize = width * height;

                // The value tested depends on the type. For Cmyk it is the truncated mean of four
                // planes, for Gray it is plane 0, and for any other type it is luma from planes 0
                // to 2.
                if (image.ImageType == iEnum.ImageType.Cmyk) {

                    fixed (float* srcDataPtrC = &image.myData[0])
                    fixed (float* srcDataPtrM = &image.myData[imgSize])
                    fixed (float* srcDataPtrY = &image.myData[imgSize * 2])
                    fixed (float* srcDataPtrK = &image.myData[imgSize * 3])
                    fixed (float* dstDataPtr = &result.myData[0])
                    {
                        float* cPtr = srcDataPtrC;
                        float* mPtr = srcDataPtrM;
                        float* yPtr = srcDataPtrY;
                        float* kPtr = srcDataPtrK;
                        float* destPtr = dstDataPtr;

                        for (int i = 0; i < imgSize; i++) {
                            int value = (int)((*cPtr + *mPtr + *yPtr + *kPtr) / 4);
                            if (inFlag) {
                                if (value >= threshold_s && value <= threshold_e) {
                                    *destPtr = chageColor0;
                                }
                                else {
                                    *destPtr = chageColor255;
                                }
                            }
                            else {
                                // Wrapped case. For example, s = 200 and e = 50 accept 0..50 and
                                // 200..255, so a value of 100 is outside.
                                if (value >= 0 && value <= threshold_e ||
                                    value >= threshold_s && value <= 255) {
                                    *destPtr = chageColor0;
                                }
                                else {
                                    *destPtr = chageColor255;
                                }
                            }

                            cPtr++;
                            mPtr++;
                            yPtr++;
                            kPtr++;
                            destPtr++;
                        }
                    }
                }
                else if (image.ImageType == iEnum.ImageType.Gray) {

                    fixed (float* srcDataPtr = &image.myData[0])
                    fixed (float* dstDataPtr = &result.myData[0])
                    {
                        float* srcPtr = srcDataPtr;
                        float* dstPtr = dstDataPtr;

                        for (int i = 0; i < imgSize; i++) {
                            int value = (int)(*srcPtr);

                            if (inFlag) {
                                if (value >= threshold_s && value <= threshold_e) {
                                    *dstPtr = chageColor0;
                                }
                                else {
                                    *dstPtr = chageColor255;
                                }
                            }
                            else {
                                if (value >= 0 && value <= threshold_e ||
                                    value >= threshold_s && value <= 255) {
                                    *dstPtr = chageColor0;
                                }
                                else {
                                    *dstPtr = chageColor255;
                                }
                            }

                            srcPtr++;
                            dstPtr++;
                        }
                    }
                }
                else {

                    fixed (float* srcDataPtrR = &image.myData[0])
                    fixed (float* srcDataPtrG = &image.myData[imgSize])
                    fixed (float* srcDataPtrB = &image.myData[imgSize * 2])
                    fixed (float* dstDataPtr = &result.myData[0])
                    {

                        float* rPtr = srcDataPtrR;
                        float* gPtr = srcDataPtrG;
                        float* bPtr = srcDataPtrB;
                        float* destPtr = dstDataPtr;

                        for (int i = 0; i < imgSize; i++) {
                            // Uses the 0.299/0.587/0.114 luma weights with truncation toward zero.
                            // For example, (255, 0, 0) gives 76.
                            int value = (int)((0.299) * (*rPtr) + (0.587) * (*gPtr) + (0.114) * (*bPtr));
                            if (inFlag) {
                                if (value >= threshold_s && value <= threshold_e) {
                                    *destPtr = chageColor0;
                                }
                                else {
                                    *destPtr = chageColor255;
                                }
                            }
                            else {
                                if (value >= 0 && value <= threshold_e ||
                                    value >= threshold_s && value <= 255) {
                                    *destPtr = chageColor0;
                                }
                                else {
                                    *destPtr = chageColor255;
                                }
                            }

                            rPtr++;
                            gPtr++;
                            bPtr++;
                            destPtr++;
                        }
                    }
                }
            } 
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::CreateImageRange(iImage, int, int, int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e) {
                Console.WriteLine("iImageUtils::CreateImageRange(iImage, int, int, int)[{0}]", e.Message);
                throw e;
            }

            return result;
        }

        /// <summary>
        /// 閾値の範囲を指定して、それを満たしたところは0,違うところは255にする(1カラーのみ)
        /// </summary>
        /// <param name="image">入力画像</param>
        /// <param name="threshold_s">閾値始まり</param>
        /// <param name="threshold_e">閾値終わり</param>
        /// <param name="index">選択する色番号</param>
        /// <param name="opt">0:範囲内は白,それ以外は黒,1:範囲内はは黒,それ以外は白</param>
        /// <returns>二値化した画像</returns>
        public static unsafe iImage CreateThresholdRengeOneColor(iImage image, int threshold_s, int threshold_e, int index, int opt = 0)
        {
            int width = image.Width;
            int height = image.Height;
            int depth = image.Depth;
            bool inFlag = false;

            iImage result = null;
            try {
                result = new iImage(width, height);
                result.Alpha = (float[])image.Alpha.Clone();

                if (threshold_e >= threshold_s) {
                    inFlag = true;
                }

                int chageColor0, chageColor255;
                if (opt == 0) {
                    chageColor0 = 0;
                    chageColor255 = 255;
                }
                else {
                    chageColor0 = 255;
                    chageColor255 = 0;
                }

                int imgSize = width * height;
                fixed (float* srcDataPtr = &image.myData[imgSize * index])
                fixed (float* dstDataPtr = &result.myData[0])
                {
                    float* srcPtr = srcDataPtr;
                    float* dstPtr = dstDataPtr;

                    for (int i = 0; i < imgSize; i++) {
                        int value = (int)(*srcPtr);

                        if (inFlag) {
                            if (value >= threshold_s && value <= threshold_e) {
                                *dstPtr = chageColor0;
                            }
                            else {
                                *dstPtr = chageColor255;
                            }
                        }
                        else {
                            if (value >= 0 && value <= threshold_e ||
                                value >= threshold_s && value <= 255) {
                                *dstPtr = chageColor0;
                            }
                            else {
                                *dstPtr = chageColor255;
                            }
                        }
                        
                        srcPtr++;
                        dstPtr++;
                    }
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::CreateThresholdRengeOneColor(iImage, int, int, int, int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e) {
                Console.WriteLine("iImageUtils::CreateThresholdRengeOneColor(iImage, int, int, int, int)[{0}]", e.Message);
                throw e;
            }
            return result;
        }

        /// <summary>
        /// Builds each output pixel from src1 or src2, chosen by plane 0 of srcThreshold. With opt
        /// = 0, a mask value at or below binary takes src1 and a higher value takes src2. Any other
        /// opt swaps the two sources. All images must share src1's width and height, and src2 needs
        /// at least src1's depth.
        /// </summary>
        public static unsafe iImage CreateMixedImage(iImage srcThreshold, iImage src1, iImage src2, int binary, int opt)
        {
            int width = src1.Width;
            int height = src1.Height;
            int depth = src1.Depth;

            iImage result = null;
            try {
                result = new iImage(width, height, depth);
                result.Alpha = (float[])src1.Alpha.Clone();


                int imgSize = width * height;
                for (int k = 0; k < depth; k++) {

                    fixed (float* src1DataPtr = &src1.myData[imgSize * k])
                        fixed (float* src2DataPtr = &src2.myData[imgSize * k])
                            fixed (float* dstDataPtr = &result.myData[imgSize * k])
                                fixed (float* srcThrDataPtr = &srcThreshold.myData[0])
                    {
                    float* src1Ptr = src1DataPtr;
                    float* src2Ptr = src2DataPtr;
                    float* dstPtr = dstDataPtr;
                    float* srcTPtr = srcThrDataPtr;

                     for (int i = 0; i < imgSize; i++) {
                            if (opt == 0) {
                                if (*srcTPtr <= binary) {
                                    *dstPtr = *src1Ptr;
                                }
                                else {
                                    *dstPtr = *src2Ptr;
                                }
                            }
                            else {
                                if (*srcTPtr <= binary) {
                                    *dstPtr = *src2Ptr;
                                }
                                else {
                                    *dstPtr = *src1Ptr;
                                }
                            }

                            src1Ptr++;
                            src2Ptr++;
                            dstPtr++;
                            srcTPtr++;
                        }
                        

                    }
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::CreateMixedImage(iImage, iImage, iImage, int, int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e) {
                Console.WriteLine("iImageUtils::CreateMixedImage(iImage, iImage, iImage, int, int)[{0}]", e.Message);
                throw e;
            }
            return result;
        }

        /// <summary>
        /// Builds a summed-area table per plane. Each output cell holds the sum of all inputs with
        /// an x and a y no greater than its own. An earlier cell must already be filled before a
        /// later one reads it, which is why the loop order matters.
        /// </summary>
        public static iImage CreateIntegral(iImage data)
        {
            int width = data.Width;
            int height = data.Height;
            int depth = data.Depth;

            iImage result = null;
            try {
                iImage sumR = new iImage(width, height, depth);
                result = new iImage(width, height, depth);

                // Pass one takes cumulative sums along x within each row. For example, the row 1,
                // 2, 3 becomes 1, 3, 6.
                for (int k = 0; k < depth; k++) {
                    for (int u = 0; u < height; u++) {
                        for (int v = 0; v < width; v++) {
                            if (v == 0) {
                                sumR[v, u, k] = data[v, u, k];
                            }
                            else {
                                sumR[v, u, k] = data[v, u, k] + sumR[v - 1, u, k];
                            }
                        }
                    }

                    // Pass two accumulates the row sums down each column. It reads result[v, u-1],
                    // so u must run upward.
                    for (int v = 0; v < width; v++) {
                        for (int u = 0; u < height; u++) {
                            if (u == 0) {
                                result[v, u, k] = sumR[v, u, k];
                            }
                            else {
                                result[v, u, k] = sumR[v, u, k] + result[v, u - 1, k];
                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::CreateIntegral(iImage)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e) {
                Console.WriteLine("iImageUtils::CreateIntegral(iImage)[{0}]", e.Message);
                throw e;
            }

            return result;
        }
         

        /// <summary>
        /// Returns the sum over a rectangle, read from an integral image such as the one
        /// CreateIntegral builds. row indexes the width axis and col indexes the height axis. The
        /// box starts at (row, col) and spans rows×cols. The result is clamped at 0.
        /// </summary>
        public static float BoxIntegral(iImage data, int no, int row, int col, int rows, int cols)
        {
            int sample_width = data.Width;
            int sample_height = data.Height;

            // サンプリング点を取る
            int r1 = (row < sample_width) ? (row) - 1 : sample_width - 1;
            int c1 = (col < sample_height) ? (col) - 1 : sample_height - 1;
            int r2 = (row + rows < sample_width) ? (row + rows) - 1 : sample_width - 1;
            int c2 = (col + cols < sample_height) ? (col + cols) - 1 : sample_height - 1;

            // サンプリング点の領域内の原点では値に0を使う。
            float A = 0f, B = 0f, C = 0f, D = 0f;
            try {
                if (r1 >= 0 && c1 >= 0) {
                    A = data[r1, c1, no];
                }

                if (r1 >= 0 && c2 >= 0) {
                    B = data[r1, c2, no];
                }

                if (r2 >= 0 && c1 >= 0) {
                    C = data[r2, c1, no];
                }

                if (r2 >= 0 && c2 >= 0) {
                    D = data[r2, c2, no];
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::BoxIntegral(iImage)[{0}]", e.Message);
                throw e;
            }

            // D + A - B - C is the box sum. For example, on the integral of a 4×4 all-ones image,
            // row = 1, col = 1, rows = 2, cols = 2 give A = 1, B = 3, C = 3, D = 9, which is 4. A
            // negative result is returned as 0.
            if (A + D - B - C > 0) {
                return A + D - B - C;
            }
            else {
                return 0;
            }
        }

        

        /// <summary>
        /// 入力された画像を自動閾値化する
        /// </summary>
        /// <param name="img">入力画像</param>
        /// <returns>出力画像</returns>
        public static iImage AutoBinary(iImage img)
        {
            if (img == null) {
                return null;
            }

            int width = img.Width, height = img.Height;
            iImage result;

            result = new iImage(width, height, 1);

            // グレースケールに変換
            iImage gray;
            // Non-gray input goes through Rgb2Gray, which returns null for anything that is not
            // Rgb. Such input then makes this method return null too.
            if (img.ImageType != iEnum.ImageType.Gray) {
                gray = Rgb2Gray(img);
            }
            else {
                gray = img.Clone();
            }
            if (gray == null) {
                return null;
            }

            // ヒストグラム解析
            iHistgramData histData = new iHistgramData(gray);
            // mean is an integer division, so any fraction is dropped. It is the reference point
            // for the between-class term.
            int mean = (int)(histData.GetSum(0) / histData.Length);

            // 閾値決定
            double numerator = -1.0;
            double m0;    // 閾値以下(0〜Lー１)の濃淡値の平均(m_0)
            double m1;    // 閾値以上(L〜M)の濃淡値の平均(m_1)
            double sigma0;  // 閾値以下(0〜Lー１)の分散
            double sigma1;   // 閾値以上(L〜M)の分散
            double value0; // 濃淡値の総和
            int threshold = 0;
            int[] data = histData.GetData(0);

            for (int i = 0; i < 256; i++) {
                int num0 = 0, num1 = 0;
                m0 = 0;
                m1 = 0;
                sigma0 = 0;
                sigma1 = 0;
                value0 = 0;

                // 閾値iを満たす濃淡値の計算
                for (int j = 0; j < i; j++) {
                    num0 += data[j];
                    value0 += (double)data[j] * j;
                }
                if (num0 != 0) {
                    m0 = value0 / num0;
                }
                // σ_0計算
                for (int j = 0; j < i; j++) {
                    sigma0 += (j - m0) * (j - m0) * data[j];
                }
                if (num0 != 0) {
                    sigma0 /= num0;
                }

                value0 = 0;

                for (int j = i; j < 256; j++) {
                    num1 += data[j];
                    value0 += (double)data[j] * j;
                }
                if (num1 != 0) {
                    m1 = value0 / num1;
                }

                for (int j = i; j < 256; j++) {
                    sigma1 += (j - m1) * (j - m1) * data[j];
                }
                if (num1 != 0) {
                    sigma1 /= num1;
                }

                // Within-class weighted variance is the denominator. When it is 0 the division
                // gives infinity, or NaN when the numerator is 0 too. A NaN ratio never compares
                // greater, so it is never chosen.
                double bunsi = num0 * sigma0 + num1 * sigma1;
                double bunbo = num0 * (m0 - mean) * (m0 - mean) + num1 * (m1 - mean) * (m1 - mean);

                double sigmaT = bunbo / bunsi;

                // Strict greater-than keeps the lowest i among equal ratios.
                if (sigmaT > numerator) {
                    numerator = sigmaT;
                    threshold = i;
                }
            }

            // 二値化イメージの作成
            for (int y = 0; y < height; y++) {
                for (int x = 0; x < width; x++) {
                    // Pixels equal to the threshold go to the upper class and become 255, matching
                    // class 1, which starts at i.
                    if (gray[x, y] >= threshold) {
                        result[x, y] = 255;
                    }
                    else {
                        result[x, y] = 0;
                    }
                    // Carries alpha over pixel by pixel from the gray image.
                    result.SetAlpha(x, y, gray.GetAlpha(x, y));
                }
            }
            return result;
        }

        /// <summary>
        /// RGBをグレースケールに変換する
        /// </summary>
        /// <param name="img">変換する画像</param>
        /// <returns>グレースケールに変換した画像</returns>
        public static iImage Rgb2Gray(iImage img)
        {
            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Rgb) {
                return null;
            }
            
            iImage im = null;
            try {
                im = new iImage(img.Width, img.Height, 1);
                im.ImageType = iEnum.ImageType.Gray;

                for (int row = 0; row < img.Height; row++) {
                    for (int col = 0; col < img.Width; col++) {
                        im[col, row, 0] = (float)(0.299 * img[col, row, 0] + 0.587 * img[col, row, 1] + 0.114 * img[col, row, 2]);
                        im.SetAlpha(col, row, img.GetAlpha(col, row));
                    }
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::Rgb2Gray(iImage)[{0}]", e.Message);
                throw e;
            }

            return im;
        }

        /// <summary>
        /// Copies the gray plane into all three Rgb planes and keeps alpha, in the alpha data and in
        /// plane 3, where the other Rgb conversions read it. Input that is not Gray gives null.
        /// </summary>
        public static iImage Gray2Rgb(iImage img)
        {
            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Gray) {
                return null;
            }

            iImage im = null;
            try {
                im = new iImage(img.Width, img.Height, 4);
                im.ImageType = iEnum.ImageType.Rgb;

                for (int row = 0; row < img.Height; row++) {
                    for (int col = 0; col < img.Width; col++) {
                        im[col, row, 0] = img[col, row, 0];
                        im[col, row, 1] = img[col, row, 0];
                        im[col, row, 2] = img[col, row, 0];
                        im[col, row, 3] = img.GetAlpha(col, row);
                        im.SetAlpha(col, row, img.GetAlpha(col, row));
                    }
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::Gray2Rgb(iImage)[{0}]", e.Message);
                throw e;
            }

            return im;
        }

        /// <summary>
        /// RGBをYcc表色系に変換
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static iImage Rgb2Ycc(iImage img)
        {
            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Rgb) {
                return null;
            }

            iImage im = null;
            try {
                im = new iImage(img.Width, img.Height, img.Depth);
                im.ImageType = iEnum.ImageType.Ycc;

                for (int row = 0; row < img.Height; row++) {
                    for (int col = 0; col < img.Width; col++) {
                        im[col, row, 0] = (float)(0.299 * img[col, row, 0] + 0.587 * img[col, row, 1] + 0.114 * img[col, row, 2]);
                        // For example, (255, 0, 0) gives plane 1 = 255.5 and plane 2 ≈ 84.97, so
                        // values can fall outside 0..255.
                        im[col, row, 1] = (float)(0.500 * img[col, row, 0] - 0.41869 * img[col, row, 1] - 0.08131 * img[col, row, 2] + 128);
                        im[col, row, 2] = (float)(-0.16874 * img[col, row, 0] - 0.33126 * img[col, row, 1] + 0.500 * img[col, row, 2] + 128);
                        if (img.Depth == 4) {
                            im[col, row, 3] = img[col, row, 3];
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::Rgb2Ycc(iImage)[{0}]", e.Message);
                throw e;
            }

            return im;
        }

        /// <summary>
        /// RGBをYcc表色系に変換
        /// </summary>
        /// <param name="data"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public static float[] Rgb2Ycc(float[] data, int width, int height, int depth)
        {
            if (data == null) {
                return null;
            }

            float[] ycc = new float[width * height * depth];
            try {
                for (int row = 0; row < height; row++) {
                    for (int col = 0; col < width; col++) {
                        int rr = width * row + col;
                        int gg = width * height + width * row + col;
                        int bb = width * height * 2 + width * row + col;
                        ycc[rr] = (float)(0.299 * data[rr] + 0.587 * data[gg] + 0.114 * data[bb]);
                        ycc[gg] = (float)(0.500 * data[rr] - 0.41869 * data[gg] - 0.08131 * data[bb] + 128);
                        ycc[bb] = (float)(-0.16874 * data[rr] - 0.33126 * data[gg] + 0.500 * data[bb] + 128);

                        if (depth == 4) {
                            int aa = width * height * 3 + width * row + col;
                            ycc[aa] = data[aa];
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::Ycc2Rgb(float[], int, int, int)[{0}]", e.Message);
                throw e;
            }

            return ycc;
        }

        /// <summary>
        /// Yccをrgb表色系に変換
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static iImage Ycc2Rgb(iImage img)
        {
            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Ycc) {
                return null;
            }

            iImage im = null;
            try {
                im = new iImage(img.Width, img.Height, img.Depth);
                im.ImageType = iEnum.ImageType.Rgb;

                for (int row = 0; row < img.Height; row++) {
                    for (int col = 0; col < img.Width; col++) {
                        im[col, row, 0] = (float)(img[col, row, 0] + 1.402 * (img[col, row, 1] - 128));
                        im[col, row, 1] = (float)(img[col, row, 0] - 0.71414 * (img[col, row, 1] - 128) - 0.34414 * (img[col, row, 2] - 128));
                        im[col, row, 2] = (float)(img[col, row, 0] + 1.772 * (img[col, row, 2] - 128));
                        if (img.Depth == 4) {
                            im[col, row, 3] = img[col, row, 3];
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::Ycc2Rgb(iImage)[{0}]", e.Message);
                throw e;
            }

            return im;
        }

        /// <summary>
        /// Yccをrgb表色系に変換
        /// </summary>
        /// <param name="data"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public static float[] Ycc2Rgb(float[] data, int width, int height, int depth)
        {
            if (data == null) {
                return null;
            }

            float[] rgb = new float[width * height * depth];
            try {
                for (int row = 0; row < height; row++) {
                    for (int col = 0; col < width; col++) {
                        int rr = width * row + col;
                        int gg = width * height + width * row + col;
                        int bb = width * height * 2 + width * row + col;
                        rgb[rr] = (float)(data[rr] + 1.402 * (data[gg] - 128));
                        rgb[gg] = (float)(data[rr] - 0.71414 * (data[gg] - 128) - 0.34414 * (data[bb] - 128));
                        rgb[bb] = (float)(data[rr] + 1.772 * (data[bb] - 128));

                        if (depth == 4) {
                            int aa = width * height * 3 + width * row + col;
                            rgb[aa] = data[aa];
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("iImageUtils::Ycc2Rgb(float[], int, int, int)[{0}]", e.Message);
                throw e;
            }

            return rgb;
        }

        /// <summary>
        /// Rgbをcmyk表色系に変換
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static unsafe iImage Rgb2Cmyk(iImage img)
        {
            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Rgb) {
                return null;
            }

            int width = img.Width;
            int height = img.Height;
            int imgSize = width * height;

            iImage im = new iImage(width, height, 5); // depth=5
            im.ImageType = iEnum.ImageType.Cmyk;

            // 63.75 is a quarter of 255 and 0xcc is 204. K is taken from the smallest inverted
            // channel minus 63.75, then clamped to the range 0..204.
            float invMaxColor = 63.75F;
            float invMaxCmyk = 0xcc;    
            float invRate = 0xff;

            fixed (float* srcDataPtrR = &img.myData[0])
            fixed (float* srcDataPtrG = &img.myData[width * height])
            fixed (float* srcDataPtrB = &img.myData[width * height * 2])
            fixed (float* srcDataPtrAlpha = &img.myData[width * height * 3])
            fixed (float* dstDataPtrC = &im.myData[0])
            fixed (float* dstDataPtrM = &im.myData[width * height])
            fixed (float* dstDataPtrY = &im.myData[width * height * 2])
            fixed (float* dstDataPtrK = &im.myData[width * height * 3])
            fixed (float* dstDataPtrAlpha = &im.myData[width * height * 4])

            {
                float* rPtr = srcDataPtrR;
                float* gPtr = srcDataPtrG;
                float* bPtr = srcDataPtrB;
                float* aaPtr = srcDataPtrAlpha;
                float* cPtr = dstDataPtrC;
                float* mPtr = dstDataPtrM;
                float* yPtr = dstDataPtrY;
                float* kPtr = dstDataPtrK;
                float* aPtr = dstDataPtrAlpha;

                float cc, mm, yy;
                float kk, new_kk;

                for (int i = 0; i < imgSize; i++) {
                    cc = (invRate - (*rPtr));
                    mm = (invRate - (*gPtr));
                    yy = (invRate - (*bPtr));

                    if (cc < mm) {
                        if (cc < yy) {
                            kk = cc;
                        }
                        else {
                            kk = yy;
                        }
                    }
                    else {
                        if (mm < yy) {
                            kk = mm;
                        }
                        else {
                            kk = yy;
                        }
                    }

                    kk -= invMaxColor;
                    if (kk < 0) {
                        kk = 0;
                    }
                    if (kk > invMaxCmyk) {
                        kk = invMaxCmyk;
                    }
                    // Light pixels, where the inverted sum is under 255, get no K.
                    if (cc + mm + yy < invRate) {
                        kk = 0;
                    }

                    // new_kk rescales the remaining chroma. For example, black (0, 0, 0) gives kk
                    // = 191.25 and new_kk = 0.2, so C = M = Y = 318.75 and K = 239.0625.
                    new_kk = (invRate - kk) * 0.8F / invRate;

                        *cPtr = (cc - kk) / new_kk;
                        *mPtr = (mm - kk) / new_kk;
                        *yPtr = (yy - kk) / new_kk;
                        *kPtr = kk * 1.25F;
                        *aPtr = *aaPtr;

                        rPtr++;
                        gPtr++;
                        bPtr++;
                        aaPtr++;
                        cPtr++;
                        mPtr++;
                        yPtr++;
                        kPtr++;
                        aPtr++;
                    
                }
                
            }

            return im;
        }

        /// <summary>
        /// Cmykをrgb表色系に変換
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static unsafe iImage Cmyk2Rgb(iImage img)
        {
            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Cmyk) {
                return null;
            }

            int width = img.Width;
            int height = img.Height;
            int imgSize = width * height;

            iImage im = new iImage(width, height, 4); 
            im.ImageType = iEnum.ImageType.Rgb;

            fixed (float* srcDataPtrC = &img.myData[0])
            fixed (float* srcDataPtrM = &img.myData[width * height])
            fixed (float* srcDataPtrY = &img.myData[width * height * 2])
            fixed (float* srcDataPtrK = &img.myData[width * height*3])
            fixed (float* srcDataPtrAlpha = &img.myData[width * height * 4])
            fixed (float* dstDataPtrR = &im.myData[0])
            fixed (float* dstDataPtrG = &im.myData[width * height])
            fixed (float* dstDataPtrB = &im.myData[width * height * 2])
            fixed (float* dstDataPtrAlpha = &im.myData[width * height * 3])
            
            {
                float* rPtr = srcDataPtrC;
                float* gPtr = srcDataPtrM;
                float* bPtr = srcDataPtrY;
                float* kPtr = srcDataPtrK;
                float* aaPtr = srcDataPtrAlpha;
                float* rrPtr = dstDataPtrR;
                float* ggPtr = dstDataPtrG;
                float* bbPtr = dstDataPtrB;
                float* aPtr = dstDataPtrAlpha;

                float cr, mr, yr, kr, rate;

                for (int i = 0; i < imgSize; i++) {
                    // Undoes the 1.25 scaling of K and the rate that Rgb2Cmyk applied. For
                    // example, K = 239.0625 gives kr = 191.25 and rate = 0.2, so C = 318.75
                    // becomes 255 and the red output is 0.
                    kr = (float)(*kPtr * 0.8F);
                    rate = (1 - kr / 0xff) * 0.8F;

                    cr = *rPtr;
                    mr = *gPtr;
                    yr = *bPtr;

                    cr *= rate;
                    mr *= rate;
                    yr *= rate;
                    cr += kr;
                    mr += kr;
                    yr += kr;

                        *rrPtr = 0xff - cr;
                        *ggPtr = 0xff - mr;
                        *bbPtr = 0xff - yr;
                        *aPtr = *aaPtr;
                    
                            rPtr++;
                            gPtr++;
                            bPtr++;
                            kPtr++;
                            aaPtr++;
                            rrPtr++;
                            ggPtr++;
                            bbPtr++;
                            aPtr++;
                }
                
            }

            return im;
        }

        /// <summary>
        /// Cmykをrgb表色系に変換
        /// </summary>
        /// <param name="data"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static unsafe float[] Cmyk2Rgb(float[] data, int width, int height)
        {

            if (data == null) {
                return null;
            }
            int imgSize = width * height;

            float[] rgb = new float[width * height * 4]; 

            fixed (float* srcDataPtrC = &data[0])
            fixed (float* srcDataPtrM = &data[width * height])
            fixed (float* srcDataPtrY = &data[width * height * 2])
            fixed (float* srcDataPtrK = &data[width * height * 3])
            fixed (float* srcDataPtrAlpha = &data[width * height * 4])
            fixed (float* dstDataPtrR = &rgb[0])
            fixed (float* dstDataPtrG = &rgb[width * height])
            fixed (float* dstDataPtrB = &rgb[width * height * 2])
            fixed (float* dstDataPtrAlpha = &rgb[width * height * 3])

            {
                float* rPtr = srcDataPtrC;
                float* gPtr = srcDataPtrM;
                float* bPtr = srcDataPtrY;
                float* kPtr = srcDataPtrK;
                float* aaPtr = srcDataPtrAlpha;
                float* rrPtr = dstDataPtrR;
                float* ggPtr = dstDataPtrG;
                float* bbPtr = dstDataPtrB;
                float* aPtr = dstDataPtrAlpha;

                float cr, mr, yr, kr, rate;

                for (int i = 0; i < imgSize; i++) {
                    kr = (float)(*kPtr * 0.8F);
                    rate = (1 - kr / 0xff) * 0.8F;

                    cr = *rPtr;
                    mr = *gPtr;
                    yr = *bPtr;

                    cr *= rate;
                    mr *= rate;
                    yr *= rate;
                    cr += kr;
                    mr += kr;
                    yr += kr;

                    *rrPtr = 0xff - cr;
                    *ggPtr = 0xff - mr;
                    *bbPtr = 0xff - yr;
                    *aPtr = *aaPtr;


                    rPtr++;
                    gPtr++;
                    bPtr++;
                    kPtr++;
                    aaPtr++;
                    rrPtr++;
                    ggPtr++;
                    bbPtr++;
                    aPtr++;
                }

            }

            return rgb;
        }

        /// <summary>
        /// Rgbをxyz表色系に変換
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static unsafe iImage Rgb2Xyz(iImage img)
        {
            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Rgb) {
                return null;
            }

            int width = img.Width;
            int height = img.Height;
            int imgSize = width * height;

            iImage im = new iImage(width, height, 4);
            im.ImageType = iEnum.ImageType.Xyz;

            fixed (float* srcDataPtrR = &img.myData[0])
            fixed (float* srcDataPtrG = &img.myData[width * height])
            fixed (float* srcDataPtrB = &img.myData[width * height * 2])
            fixed (float* srcDataPtrAlpha = &img.myData[width * height * 3])
            fixed (float* dstDataPtrX = &im.myData[0])
            fixed (float* dstDataPtrY = &im.myData[width * height])
            fixed (float* dstDataPtrZ = &im.myData[width * height * 2])
            fixed (float* dstDataPtrAlpha = &im.myData[width * height * 3])

            {
                float* rPtr = srcDataPtrR;
                float* gPtr = srcDataPtrG;
                float* bPtr = srcDataPtrB;
                float* aaPtr = srcDataPtrAlpha;
                float* xPtr = dstDataPtrX;
                float* yPtr = dstDataPtrY;
                float* zPtr = dstDataPtrZ;
                float* aPtr = dstDataPtrAlpha;
                
                for (int i = 0; i < imgSize; i++) {
                    double rr;
                    // For 255, the squared term is exactly 1. At 10.31475 and below, a linear
                    // segment is used.
                    if (*rPtr > 10.31475) {
                        rr = ((*rPtr + 14.025) / 269.025) * ((*rPtr + 14.025) / 269.025);
                    }
                    else {
                        rr = *rPtr / 3294.6;
                    }

                    double gg;
                    if (*gPtr > 10.31475) {
                        gg = ((*gPtr + 14.025) / 269.025) * ((*gPtr + 14.025) / 269.025);
                    }
                    else {
                        gg = *gPtr / 3294.6;
                    }

                    double bb;
                    if (*bPtr > 10.31475) {
                        bb = ((*bPtr + 14.025) / 269.025) * ((*bPtr + 14.025) / 269.025);
                    }
                    else {
                        bb = *bPtr / 3294.6;
                    }

                        *xPtr = ((float)(rr * 105.162 + gg * 91.188 + bb * 46.0275) * 1.25F) + 32F;
                        *yPtr = ((float)(rr * 54.213 + gg * 182.376 + bb * 18.411) * 1.25F) + 32F;
                        *zPtr = ((float)(rr * 4.9215 + gg * 30.396 + bb * 242.3775) * 1.25F) + 32F;
                        *aPtr = *aaPtr;
                    

                    rPtr++;
                    gPtr++;
                    bPtr++;
                    aaPtr++;
                    xPtr++;
                    yPtr++;
                    zPtr++;
                    aPtr++;
                }

            }

            return im;
         
        }

        /// <summary>
        /// Xyzをrgb表色系に変換
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static unsafe iImage Xyz2Rgb(iImage img)
        {
            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Xyz) {
                return null;
            }

            int width = img.Width;
            int height = img.Height;
            int imgSize = width * height;

            iImage im = new iImage(width, height, 4);
            im.ImageType = iEnum.ImageType.Rgb;

            fixed (float* srcDataPtrX = &img.myData[0])
            fixed (float* srcDataPtrY = &img.myData[width * height])
            fixed (float* srcDataPtrZ = &img.myData[width * height * 2])
            fixed (float* srcDataPtrAlpha = &img.myData[width * height * 3])
            fixed (float* dstDataPtrR = &im.myData[0])
            fixed (float* dstDataPtrG = &im.myData[width * height])
            fixed (float* dstDataPtrB = &im.myData[width * height * 2])
            fixed (float* dstDataPtrAlpha = &im.myData[width * height * 3])

            {
                float* xPtr = srcDataPtrX;
                float* yPtr = srcDataPtrY;
                float* zPtr = srcDataPtrZ;
                float* aaPtr = srcDataPtrAlpha;
                float* rPtr = dstDataPtrR;
                float* gPtr = dstDataPtrG;
                float* bPtr = dstDataPtrB;
                float* aPtr = dstDataPtrAlpha;

                for (int i = 0; i < imgSize; i++) {

                    float uu = (*xPtr) - 32F;
                    float vv = (*yPtr) - 32F;
                    float ww = (*zPtr) - 32F;
                    double pow = 0.06607;

                    double rr = ((3.240479 * uu - 1.53715 * vv - 0.498535 * ww) * 0.8);
                    double gg = ((-0.969256 * uu + 1.875991 * vv + 0.041556 * ww) * 0.8);
                    double bb = ((0.055648 * uu - 0.204043 * vv + 1.057311 * ww) * 0.8);


                        if (rr <= 0.798354)
                            *rPtr = (float)(rr * 12.92) + 0.5F;

                        else
                            *rPtr = (float)(Math.Sqrt(rr) * pow - 0.055) * 255 + 0.5F;

                        if (gg <= 0.798354)
                            *gPtr = (float)(gg * 12.92) + 0.5F;
                        else
                            *gPtr = (float)(Math.Sqrt(gg) * pow - 0.055) * 255 + 0.5F;

                        if (bb <= 0.798354)
                            *bPtr = (float)(bb * 12.92) + 0.5F;

                        else
                            *bPtr = (float)(Math.Sqrt(bb) * pow - 0.055) * 255 + 0.5F;


                        *aPtr = *aaPtr;
                            

                    xPtr++;
                    yPtr++;
                    zPtr++;
                    aaPtr++;
                    rPtr++;
                    gPtr++;
                    bPtr++;
                    aPtr++;
                }

            }

            return im;
        }

        /// <summary>
        /// Xyzをrgb表色系に変換
        /// </summary>
        /// <param name="data"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static unsafe float[] Xyz2Rgb(float[] data, int width, int height)
        {

            if (data == null) {
                return null;
            }
            int imgSize = width * height;

            float[] rgb = new float[width * height * 4];

            fixed (float* srcDataPtrX = &data[0])
                fixed (float* srcDataPtrY = &data[width * height])
                    fixed (float* srcDataPtrZ = &data[width * height * 2])
                    fixed (float* srcDataPtrAlpha = &data[width * height * 3])
                        fixed (float* dstDataPtrR = &rgb[0])
                            fixed (float* dstDataPtrG = &rgb[width * height])
                                fixed (float* dstDataPtrB = &rgb[width * height * 2])
                    fixed (float* dstDataPtrAlpha = &rgb[width * height * 3])

                        {
                            float* xPtr = srcDataPtrX;
                            float* yPtr = srcDataPtrY;
                            float* zPtr = srcDataPtrZ;
                            float* aaPtr = srcDataPtrAlpha;
                            float* rPtr = dstDataPtrR;
                            float* gPtr = dstDataPtrG;
                            float* bPtr = dstDataPtrB;
                            float* aPtr = dstDataPtrAlpha;

                            for (int i = 0; i < imgSize; i++) {

                                float uu = (*xPtr) - 32F;
                                float vv = (*yPtr) - 32F;
                                float ww = (*zPtr) - 32F;
                                double pow = 0.06607;

                                double rr = ((3.240479 * uu - 1.53715 * vv - 0.498535 * ww) * 0.8);
                                double gg = ((-0.969256 * uu + 1.875991 * vv + 0.041556 * ww) * 0.8);
                                double bb = ((0.055648 * uu - 0.204043 * vv + 1.057311 * ww) * 0.8);

                                if (rr <= 0.798354)
                                    *rPtr = (float)(rr * 12.92) + 0.5F;

                                else
                                    *rPtr = (float)(Math.Sqrt(rr) * pow - 0.055) * 255 + 0.5F;

                                if (gg <= 0.798354)
                                    *gPtr = (float)(gg * 12.92) + 0.5F;
                                else
                                    *gPtr = (float)(Math.Sqrt(gg) * pow - 0.055) * 255 + 0.5F;

                                if (bb <= 0.798354)
                                    *bPtr = (float)(bb * 12.92) + 0.5F;

                                else
                                    *bPtr = (float)(Math.Sqrt(bb) * pow - 0.055) * 255 + 0.5F;
                                

                                *aPtr = *aaPtr;


                                xPtr++;
                                yPtr++;
                                zPtr++;
                                aaPtr++;
                                rPtr++;
                                gPtr++;
                                bPtr++;
                                aPtr++;
                            }

                            
                        }

            return rgb;
        }

        /// <summary>
        /// Rgbをlab表色系に変換
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static unsafe iImage Rgb2Lab(iImage img)
        {
            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Rgb) {
                return null;
            }

            int width = img.Width;
            int height = img.Height;
            int imgSize = width * height;

            iImage im = new iImage(width, height, 4);
            im.ImageType = iEnum.ImageType.Lab;

            fixed (float* srcDataPtrR = &img.myData[0])
            fixed (float* srcDataPtrG = &img.myData[width * height])
            fixed (float* srcDataPtrB = &img.myData[width * height * 2])
            fixed (float* srcDataPtrAlpha = &img.myData[width * height * 3])
            fixed (float* dstDataPtrL = &im.myData[0])
            fixed (float* dstDataPtrA = &im.myData[width * height])
            fixed (float* dstDataPtrB = &im.myData[width * height * 2])
            fixed (float* dstDataPtrAlpha = &im.myData[width * height * 3])

            {

                float* rPtr = srcDataPtrR;
                float* gPtr = srcDataPtrG;
                float* bPtr = srcDataPtrB;
                float* aaPtr = srcDataPtrAlpha;
                float* lPtr = dstDataPtrL;
                float* aPtr = dstDataPtrA;
                float* bbPtr = dstDataPtrB;
                float* alphaPtr = dstDataPtrAlpha;


                // White-point divisors. Y0 = 255 makes the Y ratio 1 at full scale.
                float X0 = 242.36629F;
                float Y0 = 255F;
                float Z0 = 277.63226F;
                float rr, gg, bb, XX, YY, ZZ;


                for (int i = 0; i < imgSize; i++) {
                    if (*rPtr > 10.31475) {
                        rr = (float)((*rPtr + 14.025) / 269.025 * (*rPtr + 14.025) / 269.025);
                    }
                    else {
                        rr = (*rPtr) / 3294.6F;
                    }
                    if (*gPtr > 10.31475) {
                        gg = (float)((*gPtr + 14.025) / 269.025 * (*gPtr + 14.025) / 269.025);
                    }
                    else {
                        gg = (*gPtr) / 3294.6F;
                    }
                    if (*bPtr > 10.31475) {
                        bb = (float)((*bPtr + 14.025) / 269.025 * (*bPtr + 14.025) / 269.025);
                    }
                    else {
                        bb = (*bPtr) / 3294.6F;
                    }

                    XX = (rr * 105.162F + gg * 91.188F + bb * 46.0275F) * 1.25F + 32F;
                    YY = (rr * 54.213F + gg * 182.376F + bb * 18.411F) * 1.25F + 32F;
                    ZZ = (rr * 4.9215F + gg * 30.396F + bb * 242.3775F) * 1.25F + 32F;

                    *lPtr = (float)((116.0 * Fxyz(YY / Y0) - 16.0) * 2.5 - 64.0);
                    *aPtr = (float)(500.0 * (Fxyz(XX / X0) - Fxyz(YY / Y0)) + 128.0);
                    *bbPtr = (float)(200.0 * (Fxyz(YY / Y0) - Fxyz(ZZ / Z0)) + 128.0);
                    *alphaPtr = *aaPtr;

                    rPtr++;
                    gPtr++;
                    bPtr++;
                    aaPtr++;
                    lPtr++;
                    aPtr++;
                    bbPtr++;
                    alphaPtr++;
                }
            }
           
            return im;

        }

        /// <summary>
        /// 補正値を計算するのに使う関数
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private static double Fxyz(double t)
        {
            double ret;
            if (t > 0.008856) {
                ret = Math.Pow(t, 1.0 / 3.0);
            }
            else {
                ret = 7.787 * t + 16.0 / 116.0;
            }
            return ret;
        }


        /// <summary>
        /// Labをrgb表色系に変換
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static unsafe iImage Lab2Rgb(iImage img)
        {

            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Lab) {
                return null;
            }

            int width = img.Width;
            int height = img.Height;
            int imgSize = width * height;

            iImage im = new iImage(width, height, 4);
            im.ImageType = iEnum.ImageType.Rgb;

            fixed (float* srcDataPtrL = &img.myData[0])
            fixed (float* srcDataPtrA = &img.myData[width * height])
            fixed (float* srcDataPtrB = &img.myData[width * height * 2])
            fixed (float* srcDataPtrAlpha = &img.myData[width * height * 3])
            fixed (float* dstDataPtrR = &im.myData[0])
            fixed (float* dstDataPtrG = &im.myData[width * height])
            fixed (float* dstDataPtrB = &im.myData[width * height * 2])
            fixed (float* dstDataPtrAlpha = &im.myData[width * height * 3])

            {
                float* lPtr = srcDataPtrL;
                float* aPtr = srcDataPtrA;
                float* bPtr = srcDataPtrB;
                float* aaPtr = srcDataPtrAlpha;
                float* rPtr = dstDataPtrR;
                float* gPtr = dstDataPtrG;
                float* bbPtr = dstDataPtrB;
                float* alphaPtr = dstDataPtrAlpha;

                float X0 = 242.36629F;
                float Y0 = 255F;
                float Z0 = 277.63226F;
                double pow = 0.06607;

                float YY, XX, ZZ, uu, vv, ww, ustart;

                for (int i = 0; i < imgSize; i++) {
                    XX = ((*lPtr) + 64F) * 0.4F;
                    YY = (*aPtr) - 128F;
                    ZZ = (*bPtr) - 128F;

                    // 0.20689656 is 6/29 and 0.13793103 is 4/29, the CIELAB breakpoint and offset
                    // for the inverse curve.
                    ustart = 0.20689656F;

                    uu = (XX + 16F) / 116F + YY / 500F;
                    vv = (XX + 16F) / 116F;
                    ww = (XX + 16F) / 116F - ZZ / 200F;

                    if (uu > ustart) {
                        uu = X0 * (float)Math.Pow((double)uu, 3.0);
                    }
                    else {
                        uu = (uu - 0.13793103F) * 3 * ustart * ustart;
                    }
                    if (vv > ustart) {
                        vv = Y0 * (float)Math.Pow((double)vv, 3.0);
                    }
                    else {
                        vv = (vv - 0.13793103F) * 3 * ustart * ustart;
                    }
                    if (ww > ustart) {
                        ww = Z0 * (float)Math.Pow((double)ww, 3.0);
                    }
                    else {
                        ww = (ww - 0.13793103F) * 3 * ustart * ustart;
                    }

                    // Removes the same 32 offset that Rgb2Xyz added before the matrix and gamma
                    // step.
                    uu -= 32F;
                    vv -= 32F;
                    ww -= 32F;

                    float rr = (3.240479F * uu - 1.53715F * vv - 0.498535F * ww) * 0.8F;
                    float gg = (-0.969256F * uu + 1.875991F * vv + 0.041556F * ww) * 0.8F;
                    float bb = (0.055648F * uu - 0.204043F * vv + 1.057311F * ww) * 0.8F;


                    if (rr <= 0.798354F)

                        *rPtr = (float)(rr * 12.92F) + 0.5F;

                    else
                        *rPtr = (float)(Math.Sqrt((double)rr) * pow - 0.055) * 255 + 0.5F;

                    if (gg <= 0.798354)
                        *gPtr = (float)(gg * 12.92) + 0.5F;
                    else
                        *gPtr = (float)(Math.Sqrt((double)gg) * pow - 0.055) * 255 + 0.5F;

                    if (bb <= 0.798354)
                        *bbPtr = (float)(bb * 12.92) + 0.5F;

                    else
                        *bbPtr = (float)(Math.Sqrt((double)bb) * pow - 0.055) * 255 + 0.5F;


                    *alphaPtr = *aaPtr;

                    lPtr++;
                    aPtr++;
                    bPtr++;
                    aaPtr++;
                    rPtr++;
                    gPtr++;
                    bbPtr++;
                    alphaPtr++;
                }
            }

            return im;

        }

        /// <summary>
        /// Labをrgb表色系に変換
        /// </summary>
        /// <param name="data"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static unsafe float[] Lab2Rgb(float[] data, int width, int height)
        {
            if (data == null) {
                return null;
            }
            int imgSize = width * height;

            float[] rgb = new float[width * height * 4];

            fixed (float* srcDataPtrL = &data[0])
            fixed (float* srcDataPtrA = &data[width * height])
            fixed (float* srcDataPtrB = &data[width * height * 2])
            fixed (float* srcDataPtrAlpha = &data[width * height * 3])
            fixed (float* dstDataPtrR = &rgb[0])
            fixed (float* dstDataPtrG = &rgb[width * height])
            fixed (float* dstDataPtrB = &rgb[width * height * 2])
            fixed (float* dstDataPtrAlpha = &rgb[width * height * 3])

            {
                float* lPtr = srcDataPtrL;
                float* aPtr = srcDataPtrA;
                float* bPtr = srcDataPtrB;
                float* aaPtr = srcDataPtrAlpha;
                float* rPtr = dstDataPtrR;
                float* gPtr = dstDataPtrG;
                float* bbPtr = dstDataPtrB;
                float* alphaPtr = dstDataPtrAlpha;

                float X0 = 242.36629F;
                float Y0 = 255F;
                float Z0 = 277.63226F;
                double pow = 0.06607;

                float YY, XX, ZZ, uu, vv, ww, ustart;

                for (int i = 0; i < imgSize; i++) {
                    XX = ((*lPtr) + 64F) * 0.4F;
                    YY = (*aPtr) - 128F;
                    ZZ = (*bPtr) - 128F;

                    ustart = 0.20689656F;

                    uu = (XX + 16F) / 116F + YY / 500F;
                    vv = (XX + 16F) / 116F;
                    ww = (XX + 16F) / 116F - ZZ / 200F;

                    if (uu > ustart) {
                        uu = X0 * (float)Math.Pow((double)uu, 3.0);
                    }
                    else {
                        uu = (uu - 0.13793103F) * 3 * ustart * ustart;
                    }
                    if (vv > ustart) {
                        vv = Y0 * (float)Math.Pow((double)vv, 3.0);
                    }
                    else {
                        vv = (vv - 0.13793103F) * 3 * ustart * ustart;
                    }
                    if (ww > ustart) {
                        ww = Z0 * (float)Math.Pow((double)ww, 3.0);
                    }
                    else {
                        ww = (ww - 0.13793103F) * 3 * ustart * ustart;
                    }

                    uu -= 32F;
                    vv -= 32F;
                    ww -= 32F;

                    float rr = (3.240479F * uu - 1.53715F * vv - 0.498535F * ww) * 0.8F;
                    float gg = (-0.969256F * uu + 1.875991F * vv + 0.041556F * ww) * 0.8F;
                    float bb = (0.055648F * uu - 0.204043F * vv + 1.057311F * ww) * 0.8F;


                    if (rr <= 0.798354F)

                        *rPtr = (float)(rr * 12.92F) + 0.5F;

                    else
                        *rPtr = (float)(Math.Sqrt((double)rr) * pow - 0.055) * 255 + 0.5F;

                    if (gg <= 0.798354)
                        *gPtr = (float)(gg * 12.92) + 0.5F;
                    else
                        *gPtr = (float)(Math.Sqrt((double)gg) * pow - 0.055) * 255 + 0.5F;

                    if (bb <= 0.798354)
                        *bbPtr = (float)(bb * 12.92) + 0.5F;

                    else
                        *bbPtr = (float)(Math.Sqrt((double)bb) * pow - 0.055) * 255 + 0.5F;


                    *alphaPtr = *aaPtr;

                    lPtr++;
                    aPtr++;
                    bPtr++;
                    aaPtr++;
                    rPtr++;
                    gPtr++;
                    bbPtr++;
                    alphaPtr++;
                }
            }

            return rgb;

        }

        /// <summary>
        /// rgbをhsl表色系に変換
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static unsafe iImage Rgb2Hsl(iImage img)
        {

            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Rgb) {
                return null;
            }

            int width = img.Width;
            int height = img.Height;
            int imgSize = width * height;

            iImage im = new iImage(width, height, 4);
            im.ImageType = iEnum.ImageType.Hsl;
            // 42.5 is 255/6, the width of one hue sector.
            float pi = 42.5F;

            fixed (float* srcDataPtrR = &img.myData[0])
            fixed (float* srcDataPtrG = &img.myData[width * height])
            fixed (float* srcDataPtrB = &img.myData[width * height * 2])
            fixed (float* srcDataPtrAlpha = &img.myData[width * height * 3])
            fixed (float* dstDataPtrH = &im.myData[0])
            fixed (float* dstDataPtrS = &im.myData[width * height])
            fixed (float* dstDataPtrL = &im.myData[width * height * 2])
            fixed (float* dstDataPtrAlpha = &im.myData[width * height * 3])

            {
                float* rPtr = srcDataPtrR;
                float* gPtr = srcDataPtrG;
                float* bPtr = srcDataPtrB;
                float* aaPtr = srcDataPtrAlpha;
                float* hPtr = dstDataPtrH;
                float* sPtr = dstDataPtrS;
                float* lPtr = dstDataPtrL;
                float* aPtr = dstDataPtrAlpha;

                for (int i = 0; i < imgSize; i++) {
                    *aPtr = *aaPtr;
                    // Equal channels give S = 0 and also copy the gray value into H, so H carries
                    // no hue for such pixels.
                    if (*rPtr == *gPtr && *rPtr == *bPtr) {
                        *hPtr = *rPtr;
                        *sPtr = 0F;
                        *lPtr = *rPtr;
                    }
                    else if (*rPtr >= *gPtr && *rPtr >= *bPtr) {
                        *lPtr = *rPtr;
                        // For example, (255, 128, 0) gives S ≈ 255 and H ≈ 42.5 + 128/255*42.5 ≈
                        // 63.8. The tiny 0.00001 keeps the divisor away from 0.
                        if (*gPtr >= *bPtr) {
                            *sPtr = ((*rPtr) - (*bPtr)) / ((*rPtr) + 0.00001F) * 255.0F;
                            *hPtr = pi * 1 + ((*gPtr) - (*bPtr)) / (*rPtr - *bPtr + 0.00001F) * pi;
                        }
                        else {
                            *sPtr = ((*rPtr) - (*gPtr)) / ((*rPtr) + 0.00001F) * 255.0F;
                            *hPtr = pi * 1 - ((*bPtr) - (*gPtr)) / (*rPtr - *gPtr + 0.00001F) * pi;
                        }
                    }
                    else if (*gPtr > *rPtr && *gPtr >= *bPtr) {
                        *lPtr = *gPtr;
                        if (*bPtr >= *rPtr) {
                            *sPtr = ((*gPtr) - (*rPtr)) / ((*gPtr) + 0.00001F) * 255.0F;
                            *hPtr = pi * 3 + ((*bPtr) - (*rPtr)) / (*gPtr - *rPtr + 0.00001F) * pi;
                        }
                        else {
                            *sPtr = ((*gPtr) - (*bPtr)) / ((*gPtr) + 0.00001F) * 255.0F;
                            *hPtr = pi * 3 - ((*rPtr) - (*bPtr)) / (*gPtr - *bPtr + 0.00001F) * pi;
                        }
                    }
                    else {
                        *lPtr = *bPtr;
                        if (*rPtr >= *gPtr) {
                            *sPtr = ((*bPtr) - (*gPtr)) / ((*bPtr) + 0.00001F) * 255.0F;
                            *hPtr = pi * 5 + ((*rPtr) - (*gPtr)) / (*bPtr - *gPtr + 0.00001F) * pi;
                        }
                        else {
                            *sPtr = ((*bPtr) - (*rPtr)) / (*bPtr) * 255.0F;
                            *hPtr = pi * 5 - ((*gPtr) - (*rPtr)) / (*bPtr - *rPtr + 0.00001F) * pi;
                        }
                    }

                    rPtr++;
                    gPtr++;
                    bPtr++;
                    aaPtr++;
                    hPtr++;
                    sPtr++;
                    lPtr++;
                    aPtr++;
                }

            }

            return im;

        }

        /// <summary>
        /// Rgb配列をHsl配列に変換
        /// </summary>
        /// <param name="data"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static unsafe float[] Rgb2Hsl(float[] data, int width, int height)
        {
            if (data == null) {
                return null;
            }
            int imgSize = width * height;

            float[] hsl = new float[width * height * 4];
            float pi = 42.5F;

            fixed (float* srcDataPtrR = &data[0])
            fixed (float* srcDataPtrG = &data[width * height])
            fixed (float* srcDataPtrB = &data[width * height * 2])
            fixed (float* srcDataPtrAlpha = &data[width * height * 3])
            fixed (float* dstDataPtrH = &hsl[0])
            fixed (float* dstDataPtrS = &hsl[width * height])
            fixed (float* dstDataPtrL = &hsl[width * height * 2])
            fixed (float* dstDataPtrAlpha = &hsl[width * height * 3])

            {
                float* rPtr = srcDataPtrR;
                float* gPtr = srcDataPtrG;
                float* bPtr = srcDataPtrB;
                float* aaPtr = srcDataPtrAlpha;
                float* hPtr = dstDataPtrH;
                float* sPtr = dstDataPtrS;
                float* lPtr = dstDataPtrL;
                float* aPtr = dstDataPtrAlpha;

                for (int i = 0; i < imgSize; i++) {
                    *aPtr = *aaPtr;
                    if (*rPtr == *gPtr && *rPtr == *bPtr) {
                        *hPtr = *rPtr;
                        *sPtr = 0F;
                        *lPtr = *rPtr;
                    }
                    else if (*rPtr >= *gPtr && *rPtr >= *bPtr) {
                        *lPtr = *rPtr;
                        if (*gPtr >= *bPtr) {
                            *sPtr = ((*rPtr) - (*bPtr)) / ((*rPtr) + 0.00001F) * 255.0F;
                            *hPtr = pi * 1 + ((*gPtr) - (*bPtr)) / (*rPtr - *bPtr + 0.00001F) * pi;
                        }
                        else {
                            *sPtr = ((*rPtr) - (*gPtr)) / ((*rPtr) + 0.00001F) * 255.0F;
                            *hPtr = pi * 1 - ((*bPtr) - (*gPtr)) / (*rPtr - *gPtr + 0.00001F) * pi;
                        }
                    }
                    else if (*gPtr > *rPtr && *gPtr >= *bPtr) {
                        *lPtr = *gPtr;
                        if (*bPtr >= *rPtr) {
                            *sPtr = ((*gPtr) - (*rPtr)) / ((*gPtr) + 0.00001F) * 255.0F;
                            *hPtr = pi * 3 + ((*bPtr) - (*rPtr)) / (*gPtr - *rPtr + 0.00001F) * pi;
                        }
                        else {
                            *sPtr = ((*gPtr) - (*bPtr)) / ((*gPtr) + 0.00001F) * 255.0F;
                            *hPtr = pi * 3 - ((*rPtr) - (*bPtr)) / (*gPtr - *bPtr + 0.00001F) * pi;
                        }
                    }
                    else {
                        *lPtr = *bPtr;
                        if (*rPtr >= *gPtr) {
                            *sPtr = ((*bPtr) - (*gPtr)) / ((*bPtr) + 0.00001F) * 255.0F;
                            *hPtr = pi * 5 + ((*rPtr) - (*gPtr)) / (*bPtr - *gPtr + 0.00001F) * pi;
                        }
                        else {
                            *sPtr = ((*bPtr) - (*rPtr)) / (*bPtr) * 255.0F;
                            *hPtr = pi * 5 - ((*gPtr) - (*rPtr)) / (*bPtr - *rPtr + 0.00001F) * pi;
                        }
                    }

                    rPtr++;
                    gPtr++;
                    bPtr++;
                    aaPtr++;
                    hPtr++;
                    sPtr++;
                    lPtr++;
                    aPtr++;
                }

            }

            return hsl;

        }

        /// <summary>
        /// Hslをrgb表色系に変換
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static unsafe iImage Hsl2Rgb(iImage img)
        {

            if (img == null) {
                return null;
            }
            if (img.ImageType != iEnum.ImageType.Hsl) {
                return null;
            }

            int width = img.Width;
            int height = img.Height;
            int imgSize = width * height;

            iImage im = new iImage(width, height, 4);
            im.ImageType = iEnum.ImageType.Rgb;
            float pi = 42.5F;

            fixed (float* srcDataPtrH = &img.myData[0])
            fixed (float* srcDataPtrS = &img.myData[width * height])
            fixed (float* srcDataPtrL = &img.myData[width * height * 2])
            fixed (float* srcDataPtrAlpha = &img.myData[width * height * 3])
            fixed (float* dstDataPtrR = &im.myData[0])
            fixed (float* dstDataPtrG = &im.myData[width * height])
            fixed (float* dstDataPtrB = &im.myData[width * height * 2])
            fixed (float* dstDataPtrAlpha = &im.myData[width * height * 3])
            {
                float* hPtr = srcDataPtrH;
                float* sPtr = srcDataPtrS;
                float* lPtr = srcDataPtrL;
                float* aaPtr = srcDataPtrAlpha;
                float* rPtr = dstDataPtrR;
                float* gPtr = dstDataPtrG;
                float* bPtr = dstDataPtrB;
                float* aPtr = dstDataPtrAlpha;

                for (int i = 0; i < imgSize; i++) {
                    *aPtr = *aaPtr;
                    // S = 0 returns gray at L, whatever H holds.
                    if ((*sPtr) == 0) {
                        *rPtr = *lPtr;
                        *gPtr = *lPtr;
                        *bPtr = *lPtr;
                    }
                    else {
                        int hs = (int)((*hPtr) / pi);
                        float p = 0;
                        p = (float)((*lPtr) - (*sPtr) * (*lPtr) / 255.0);
                        // For example, H ≈ 63.8, S = 255 and L = 255 give sector 1, so R = 255, B
                        // = 0, and G ≈ (63.8 - 42.5)*255/42.5 ≈ 128.
                        switch (hs) {
                            case 1:
                                *rPtr = (*lPtr);
                                *bPtr = (p);
                                *gPtr = (float)(p + ((*hPtr) - pi * 1) * ((*lPtr) - p) / pi);
                                break;
                            case 2:
                                *gPtr = (*lPtr);
                                *bPtr = (p);
                                *rPtr = (float)((*lPtr) - ((*hPtr) - pi * 2) * ((*lPtr) - p) / pi);
                                break;
                            case 3:
                                *gPtr = (*lPtr);
                                *rPtr = (p);
                                *bPtr = (float)(p + ((*hPtr) - pi * 3) * ((*lPtr) - p) / pi);
                                break;
                            case 4:
                                *bPtr = (*lPtr);
                                *rPtr = (p);
                                *gPtr = (float)((*lPtr) - ((*hPtr) - pi * 4) * ((*lPtr) - p) / pi);
                                break;
                            case 5:
                                *bPtr = (*lPtr);
                                *gPtr = (p);
                                *rPtr = (float)(p + ((*hPtr) - pi * 5) * ((*lPtr) - p) / pi);
                                break;
                            // Sector 0, and any H at or above 255, takes this branch, measured
                            // from 0.
                            default:
                                *rPtr = (*lPtr);
                                *gPtr = (p);
                                *bPtr = (float)((*lPtr) - ((*hPtr) - pi * 0) * ((*lPtr) - p) / pi);
                                break;
                        }

                    }

                    hPtr++;
                    sPtr++;
                    lPtr++;
                    aaPtr++;
                    rPtr++;
                    gPtr++;
                    bPtr++;
                    aPtr++;
                }
            }
            
            return im;

        }

        /// <summary>
        /// Hsl配列をRgb配列に変換　
        /// </summary>
        /// <param name="data"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static unsafe float[] Hsl2Rgb(float[] data, int width, int height)
        {
            if (data == null) {
                return null;
            }
            int imgSize = width * height;

            float[] rgb = new float[width * height * 4];
            float pi = 42.5F;

            fixed (float* srcDataPtrH = &data[0])
            fixed (float* srcDataPtrS = &data[width * height])
            fixed (float* srcDataPtrL = &data[width * height * 2])
            fixed (float* srcDataPtrAlpha = &data[width * height * 3])
            fixed (float* dstDataPtrR = &rgb[0])
            fixed (float* dstDataPtrG = &rgb[width * height])
            fixed (float* dstDataPtrB = &rgb[width * height * 2])
            fixed (float* dstDataPtrAlpha = &rgb[width * height * 3])
            {
                float* hPtr = srcDataPtrH;
                float* sPtr = srcDataPtrS;
                float* lPtr = srcDataPtrL;
                float* aaPtr = srcDataPtrAlpha;
                float* rPtr = dstDataPtrR;
                float* gPtr = dstDataPtrG;
                float* bPtr = dstDataPtrB;
                float* aPtr = dstDataPtrAlpha;

                for (int i = 0; i < imgSize; i++) {
                    *aPtr = *aaPtr;
                    if ((*sPtr) == 0) {
                        *rPtr = *lPtr;
                        *gPtr = *lPtr;
                        *bPtr = *lPtr;
                    }
                    else {
                        int hs = (int)((*hPtr) / pi);
                        float p = 0;
                        p = (float)((*lPtr) - (*sPtr) * (*lPtr) / 255.0);
                        switch (hs) {
                            case 1:
                                *rPtr = (*lPtr);
                                *bPtr = (p);
                                *gPtr = (float)(p + ((*hPtr) - pi * 1) * ((*lPtr) - p) / pi);
                                break;
                            case 2:
                                *gPtr = (*lPtr);
                                *bPtr = (p);
                                *rPtr = (float)((*lPtr) - ((*hPtr) - pi * 2) * ((*lPtr) - p) / pi);
                                break;
                            case 3:
                                *gPtr = (*lPtr);
                                *rPtr = (p);
                                *bPtr = (float)(p + ((*hPtr) - pi * 3) * ((*lPtr) - p) / pi);
                                break;
                            case 4:
                                *bPtr = (*lPtr);
                                *rPtr = (p);
                                *gPtr = (float)((*lPtr) - ((*hPtr) - pi * 4) * ((*lPtr) - p) / pi);
                                break;
                            case 5:
                                *bPtr = (*lPtr);
                                *gPtr = (p);
                                *rPtr = (float)(p + ((*hPtr) - pi * 5) * ((*lPtr) - p) / pi);
                                break;
                            default:
                                *rPtr = (*lPtr);
                                *gPtr = (p);
                                *bPtr = (float)((*lPtr) - ((*hPtr) - pi * 0) * ((*lPtr) - p) / pi);
                                break;
                        }

                    }

                    hPtr++;
                    sPtr++;
                    lPtr++;
                    aaPtr++;
                    rPtr++;
                    gPtr++;
                    bPtr++;
                    aPtr++;
                }
            }

            return rgb;

        }
        
        /// <summary>
        /// Writes max into whichever of the three output planes match the channels that are at max.
        /// A pixel where r and g tie at max fills planes 0 and 1, for example. Black stays 0 and
        /// gray copies max into all three.
        /// </summary>
        public static unsafe System.Drawing.Bitmap GetHueColorBitmap(iImage img)
        {
            iImage hslImg = new iImage(img.Width, img.Height, img.Depth);

            fixed (float* rDataPtr = &(img.myData[0]))
            fixed (float* gDataPtr = &(img.myData[img.Width * img.Height]))
            fixed (float* bDataPtr = &(img.myData[img.Width * img.Height * 2]))

            fixed (float* hDataPtr = &(hslImg.myData[0]))
            fixed (float* sDataPtr = &(hslImg.myData[hslImg.Width * hslImg.Height]))
            fixed (float* lDataPtr = &(hslImg.myData[hslImg.Width * hslImg.Height * 2]))
            {
                float* rPtr = rDataPtr;
                float* gPtr = gDataPtr;
                float* bPtr = bDataPtr;
                float* hPtr = hDataPtr;
                float* sPtr = sDataPtr;
                float* lPtr = lDataPtr;

                float max;
                float min;
                for (int y = 0; y < img.Height; y++) {
                    for (int x = 0; x < img.Width; x++) {

                        max = Math.Max(*rPtr, Math.Max(*gPtr, *bPtr));
                        min = Math.Min(*rPtr, Math.Min(*gPtr, *bPtr));
                        if (max == min && max == 0.0F) {
                            *hPtr = 0F;
                            *sPtr = 0F;
                            *lPtr = 0F;
                        }
                        else if (max == min) {
                            *hPtr = max;
                            *sPtr = max;
                            *lPtr = max;
                        }
                        else if ((max == *rPtr) && (max == *gPtr)) {
                            // Yellow between Red and Green.
                            *hPtr = max;
                            *sPtr = max;
                            *lPtr = 0F;
                        }
                        else if ((max == *gPtr) && (max == *bPtr)) {
                            // Cyan between Green and Blue.
                            *hPtr = 0F;
                            *sPtr = max;
                            *lPtr = max;
                        }
                        else if ((max == *rPtr) && (max == *bPtr)) {
                            // Magenta between Blue and Red.
                            *hPtr = max;
                            *sPtr = 0F;
                            *lPtr = max;
                        }
                        else if (max == *rPtr) {
                            *hPtr = max;
                            *sPtr = 0F;
                            *lPtr = 0F;
                        }
                        else if (max == *gPtr) {
                            *hPtr = 0F;
                            *sPtr = max;
                            *lPtr = 0F;
                        }
                        else {
                            *hPtr = 0F;
                            *sPtr = 0F;
                            *lPtr = max;
                        }

                        rPtr++;
                        gPtr++;
                        bPtr++;
                        hPtr++;
                        sPtr++;
                        lPtr++;

                    }
                }

            }

            // Alpha is copied only for four-plane input.
            if (img.Depth == 4) {

                fixed (float* apPtr = &(img.myData[img.Width * img.Height * 3])) 
                fixed (float* haPtr = &(hslImg.myData[hslImg.Width * img.Height * 3]))
                {
                    float* ap = apPtr;
                    float* ha = haPtr;

                    for (int y = 0; y < img.Height; y++) {
                        for (int x = 0; x < img.Width; x++) {
                            *ha = *ap;
                            ap++;
                            ha++;
                        }
                    }
                }
            }

            return hslImg.GetBitmap();
        }

        /// <summary>
        /// Like GetHueColorBitmap, but it writes the chroma ratio c = (max - min)/max*255 instead
        /// of max. Gray or black pixels become 0.
        /// </summary>
        public static unsafe System.Drawing.Bitmap GetSatColorBitmap(iImage img)
        {

            iImage hslImg = new iImage(img.Width, img.Height, img.Depth);

            fixed (float* rDataPtr = &(img.myData[0]))
            fixed (float* gDataPtr = &(img.myData[img.Width * img.Height]))
            fixed (float* bDataPtr = &(img.myData[img.Width * img.Height * 2]))

            fixed (float* hDataPtr = &(hslImg.myData[0]))
            fixed (float* sDataPtr = &(hslImg.myData[hslImg.Width * hslImg.Height]))
            fixed (float* lDataPtr = &(hslImg.myData[hslImg.Width * hslImg.Height * 2])) {

                float* rPtr = rDataPtr;
                float* gPtr = gDataPtr;
                float* bPtr = bDataPtr;
                float* hPtr = hDataPtr;
                float* sPtr = sDataPtr;
                float* lPtr = lDataPtr;

                float max;
                float min;
                float c;

                for (int y = 0; y < img.Height; y++) {
                    for (int x = 0; x < img.Width; x++) {

                        max = Math.Max(*rPtr, Math.Max(*gPtr, *bPtr));
                        min = Math.Min(*rPtr, Math.Min(*gPtr, *bPtr));

                        if (max == min) {
                            *hPtr = 0f;
                            *sPtr = 0f;
                            *lPtr = 0f;
                        }
                        else {
                            // max is nonzero here, because max == min catches the all-zero case.
                            // For example, (200, 100, 100) gives c = 127.5 in plane 0.
                            c = (max - min) / max * 255f;

                            if (max == *rPtr && max == *gPtr) {
                                // Yellow between Red and Green.
                                *hPtr = c;
                                *sPtr = c;
                                *lPtr = 0f;
                            }
                            else if (max == *gPtr && max == *bPtr) {
                                // Cyan between Green and Blue.
                                *hPtr = 0F;
                                *sPtr = c;
                                *lPtr = c;
                            }
                            else if (max == *rPtr && max == *bPtr) {
                                // Magenta between Blue and Red.
                                *hPtr = c;
                                *sPtr = 0f;
                                *lPtr = c;
                            }
                            else if (max == *rPtr) {
                                *hPtr = c;
                                *sPtr = 0f;
                                *lPtr = 0f;
                            }
                            else if (max == *gPtr) {
                                *hPtr = 0f;
                                *sPtr = c;
                                *lPtr = 0f;
                            }
                            else {
                                *hPtr = 0f;
                                *sPtr = 0f;
                                *lPtr = c;
                            }
                        }

                        rPtr++;
                        gPtr++;
                        bPtr++;
                        hPtr++;
                        sPtr++;
                        lPtr++;
                    }
                }

                if (img.Depth == 4) {

                    fixed (float* apPtr = &(img.myData[img.Width * img.Height * 3]))
                    fixed (float* haPtr = &(hslImg.myData[hslImg.Width * img.Height * 3]))
                    {

                        float* ap = apPtr;
                        float* ha = haPtr;
                        for (int y = 0; y < img.Height; y++) {
                            for (int x = 0; x < img.Width; x++) {
                                *ha = *ap;

                                ap++;
                                ha++;
                            }
                        }
                    }
                }
            }

            return hslImg.GetBitmap();
        }

        /// <summary>
        /// 赤の色相に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetHueRedBitmap(iImage img) { return GetHueImage(img, 0).GetBitmap(); }

        /// <summary>
        /// 黄色の色相に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetHueYellowBitmap(iImage img) { return GetHueImage(img, 1).GetBitmap(); }

        /// <summary>
        /// 緑の色相に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetHueGreenBitmap(iImage img) { return GetHueImage(img, 2).GetBitmap(); }

        /// <summary>
        /// 水色の色相に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetHueCyanBitmap(iImage img) { return GetHueImage(img, 3).GetBitmap(); }

        /// <summary>
        /// 青の色相に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetHueBlueBitmap(iImage img) { return GetHueImage(img, 4).GetBitmap(); }

        /// <summary>
        /// マゼンダの色相に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetHueMagentaBitmap(iImage img) { return GetHueImage(img, 5).GetBitmap(); }

        /// <summary>
        /// 赤の彩度に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetSatRedBitmap(iImage img) { return GetSatImage(img, 0).GetBitmap(); }

        /// <summary>
        /// 黄色の彩度に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetSatYellowBitmap(iImage img) { return GetSatImage(img, 1).GetBitmap(); }

        /// <summary>
        /// 緑の彩度に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetSatGreenBitmap(iImage img) { return GetSatImage(img, 2).GetBitmap(); }

        /// <summary>
        /// 水色の彩度に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetSatCyanBitmap(iImage img) { return GetSatImage(img, 3).GetBitmap(); }

        /// <summary>
        /// 青の彩度に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetSatBlueBitmap(iImage img) { return GetSatImage(img, 4).GetBitmap(); }

        /// <summary>
        /// マゼンダの彩度に対する特徴画像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetSatMagentaBitmap(iImage img) { return GetSatImage(img, 5).GetBitmap(); }
        
        /// <summary>
        /// Makes a response image for one hue sector, No from 0 to 5, which is clamped. Plane 0 is
        /// read as hue, and planes 1 and 2 as the other two values of an Hsl-ordered image. The
        /// response is drawn in that sector's display color.
        /// </summary>
        private static unsafe iImage GetHueImage(iImage img, int No)
        {
            if (No > 5) {
                No = 5;
            }
            if (No < 0) {
                No = 0;
            }

            iImage img2 = new iImage(img.Width, img.Height, img.Depth);
            float paintint_1 = 255.0F / 6.0F; // １色を表現する範囲

            fixed (float* rDataPtr = &(img.myData[0]))
            fixed (float* gDataPtr = &(img.myData[img.Width * img.Height]))
            fixed (float* bDataPtr = &(img.myData[img.Width * img.Height * 2]))

            fixed (float* rrDataPtr = &(img2.myData[0]))
            fixed (float* ggDataPtr = &(img2.myData[img2.Width * img2.Height]))
            fixed (float* bbDataPtr = &(img2.myData[img2.Width * img2.Height * 2]))
            {
                float* rPtr = rDataPtr;
                float* gPtr = gDataPtr;
                float* bPtr = bDataPtr;
                float* rrPtr = rrDataPtr;
                float* ggPtr = ggDataPtr;
                float* bbPtr = bbDataPtr;

                float red;
                float green;
                float blue;
                float hue;

                for (int y = 0; y < img.Height; y++) {
                    for (int x = 0; x < img.Width; x++) {

                        // Plane 1 = 0 with plane 2 = 255 gives white, and both at 0 give black,
                        // whatever the hue is.
                        if ((*gPtr == 0) && (*bPtr == 255)) {
                            red = 255F;

                            green = 255F;
                            blue = 255F;

                        }
                        else if (*gPtr == 0 && *bPtr == 0) {
                            red = 0F;

                            green = 0F;
                            blue = 0F;

                        }
                        else {
                            hue = *rPtr;
                            // Shifts the hue so that sector No lands at 0, wrapping by 255. The
                            // response peaks at 255 at the shift and falls linearly. For example,
                            // with No = 0, a hue of 42.5 gives 255 and a hue of 106.25 gives
                            // 127.5.
                            hue -= paintint_1 * (No + 1);
                            if (hue < 0) {
                                hue += 255;
                            }
                            if (hue < 128F) {
                                blue = 255 - hue * 2.0F;
                            }
                            else {
                                blue = (hue * 255.0F / 128.0F) - 255;
                            }
                            switch (No) {
                                case 0:
                                    red = blue;
                                    green = 0;
                                    blue = 0;
                                    break;
                                case 1:
                                    red = blue;
                                    green = blue;
                                    blue = 0;
                                    break;
                                case 2:
                                    red = 0;
                                    green = blue;
                                    blue = 0;
                                    break;
                                case 3:
                                    red = 0;
                                    green = blue;
                                    blue = blue;
                                    break;

                                case 4:
                                    red = 0;
                                    green = 0;
                                    blue = blue;
                                    break;
                                case 5:
                                    red = blue;
                                    green = 0;
                                    blue = blue;
                                    break;
                                default:
                                    red = blue;
                                    green = blue;
                                    blue = blue;
                                    break;
                            }
                        }
                        *rrPtr = red > 255 ? 255 : red < 0 ? 0 : red;
                        *ggPtr = green > 255 ? 255 : green < 0 ? 0 : green;
                        *bbPtr = blue > 255 ? 255 : blue < 0 ? 0 : blue;

                        rPtr++;
                        gPtr++;
                        bPtr++;
                        rrPtr++;
                        ggPtr++;
                        bbPtr++;
                    }
                }
            }
            if (img.Depth == 4) {
                fixed (float* apPtr = &(img.myData[img.Width * img.Height * 3]))
                fixed (float* haPtr = &(img2.myData[img2.Width * img2.Height * 3]))
                {

                    float* ap = apPtr;
                    float* ha = haPtr;

                    for (int y = 0; y < img.Height; y++) {
                        for (int x = 0; x < img.Width; x++) {
                            float alpha = *ap;
                            *ha = (alpha > 255 ? 255 : alpha < 0 ? 0 : alpha);

                            ap++;
                            ha++;
                        }
                    }
                }
            }

            return img2;
        }

        /// <summary>
        /// Makes a saturation-like image for one color, No from 0 to 5, which is clamped. The
        /// tested channel, or the mean of two channels, has min subtracted, is divided by max, and
        /// is scaled to 255.
        /// </summary>
        private static unsafe iImage GetSatImage(iImage img, int No)
        {
            if (No > 5) {
                No = 5;
            }
            if (No < 0) {
                No = 0;
            }

            iImage img2 = new iImage(img.Width, img.Height, img.Depth);

            fixed (float* rDataPtr = &(img.myData[0]))
            fixed (float* gDataPtr = &(img.myData[img.Width * img.Height]))
            fixed (float* bDataPtr = &(img.myData[img.Width * img.Height * 2]))

            fixed (float* rrDataPtr = &(img2.myData[0]))
            fixed (float* ggDataPtr = &(img2.myData[img2.Width * img2.Height]))
            fixed (float* bbDataPtr = &(img2.myData[img2.Width * img2.Height * 2]))
            {
                float* rPtr = rDataPtr;
                float* gPtr = gDataPtr;
                float* bPtr = bDataPtr;
                float* rrPtr = rrDataPtr;
                float* ggPtr = ggDataPtr;
                float* bbPtr = bbDataPtr;

                float red;
                float green;
                float blue;

                float max; float min;
                float sat, tmp;

                for (int y = 0; y < img.Height; y++) {
                    for (int x = 0; x < img.Width; x++) {

                        max = Math.Max(*rPtr, Math.Max(*gPtr, *bPtr));
                        min = Math.Min(*rPtr, Math.Min(*gPtr, *bPtr));
                        // All-zero pixels give black, which avoids dividing by max = 0.
                        if (max == 0) {
                            red = 0;
                            green = 0;
                            blue = 0;
                        }
                        else {
                            switch (No) {
                                case 0:
                                    tmp = *rPtr;
                                    // For example, (200, 100, 100) with No = 0 gives (200 -
                                    // 100)/200*255 = 127.5.
                                    sat = (tmp - min) / max * 255.0F;
                                    red = sat;
                                    green = 0;
                                    blue = 0;
                                    break;
                                case 1:
                                    tmp = (*rPtr + *gPtr) * 0.5F;
                                    sat = (tmp - min) / max * 255.0F;
                                    red = sat;
                                    green = sat;
                                    blue = 0;
                                    break;
                                case 2:
                                    tmp = *gPtr;
                                    sat = (tmp - min) / max * 255.0F;
                                    red = 0;
                                    green = sat;
                                    blue = 0;
                                    break;
                                case 3:
                                    tmp = (*gPtr + *bPtr) * 0.5F;
                                    sat = (tmp - min) / max * 255.0F;
                                    red = 0;
                                    green = sat;
                                    blue = sat;
                                    break;
                                case 4:
                                    tmp = *bPtr;
                                    sat = (tmp - min) / max * 255.0F;
                                    red = 0;
                                    green = 0;
                                    blue = sat;
                                    break;
                                case 5:
                                    tmp = (*rPtr + *bPtr) * 0.5F;
                                    sat = (tmp - min) / max * 255.0F;
                                    red = sat;
                                    green = 0;
                                    blue = sat;
                                    break;
                                default:
                                    tmp = ((*rPtr) + (*gPtr) + (*bPtr)) / 3.0F;
                                    sat = (tmp - min) / max * 255.0F;
                                    red = sat;
                                    green = sat;
                                    blue = sat;
                                    break;
                            }
                        }
                        *rrPtr = red > 255 ? 255 : red < 0 ? 0 : red;
                        *ggPtr = green > 255 ? 255 : green < 0 ? 0 : green;
                        *bbPtr = blue > 255 ? 255 : blue < 0 ? 0 : blue;

                        rPtr++;
                        gPtr++;
                        bPtr++;
                        rrPtr++;
                        ggPtr++;
                        bbPtr++;
                    }
                }

                if (img.Depth == 4) {
                    fixed (float* apPtr = &(img.myData[img.Width * img.Height * 3]))
                    fixed (float* haPtr = &(img2.myData[img2.Width * img2.Height * 3]))
                    {

                        float* ap = apPtr;
                        float* ha = haPtr;

                        for (int y = 0; y < img.Height; y++) {
                            for (int x = 0; x < img.Width; x++) {
                                *ha = *ap;

                                ap++;
                                ha++;
                            }
                        }
                    }
                }
            }

            return img2;
        }

        /// <summary>
        /// Returns (-1)^(x+y) as a checkerboard. Multiplying an image by it before an FFT moves the
        /// zero frequency to the center of the spectrum.
        /// </summary>
        public static int centerFFTKoef(int x, int y)
        {
            return ((x + y) & 1) != 0 ? -1 : 1;
        }

        /// <summary>
        /// Draws a blur kernel as a gray bitmap. Pixels within radius of the center get a curve
        /// that peaks at the rim, added to a scaled copy of the drawn pixel, and are clamped to the
        /// range 0..255.
        /// </summary>
        public static iImage buildKernelImage(FocusBlur focusBlur)
        {
            double _radius = focusBlur.radius;
            double _edgeFeather = focusBlur.edgeFeather;
            double _correctionStrength = focusBlur.correctionStrength;
            System.Drawing.Bitmap kernelImage = null;
            try {
                // The size is 2r + 6, rounded up to an even number. For example, r = 10 gives 26
                // and r = 10.5 gives 28.
                int imageSize = (int)(2 * _radius + 6);
                imageSize += (imageSize % 2);
                kernelImage = new System.Drawing.Bitmap(imageSize, imageSize, PixelFormat.Format24bppRgb);
                using (Graphics gra = Graphics.FromImage(kernelImage)) {
                    gra.DrawEllipse(Pens.White, new Rectangle((int)(0.5 + (kernelImage.Width / 2.0) - _radius), (int)(0.5 + (kernelImage.Height / 2.0) - _radius), (int)(2 * _radius), (int)(2 * _radius)));
                }

                int halfSize = imageSize / 2;
                for (int i = 0; i < imageSize; i++) {
                    for (int j = 0; j < imageSize; j++) {
                        double dist = Math.Pow((j - halfSize), 2) + Math.Pow((i - halfSize), 2);
                        dist = Math.Sqrt(dist);

                        if (dist <= _radius) {
                            double rinka_r = _radius;
                            double rinka_p = _radius * _edgeFeather / 100.0;

                            // Base 2 makes the value exactly 1 at dist = r and halves it when the
                            // distance from the rim equals rinka_p. It is then scaled by
                            // 255*strength/100.
                            double value = Math.Pow(2, -Math.Pow((dist - rinka_r) / rinka_p, 2) / 2);
                            value *= (255 * _correctionStrength / 100);

                            int col = kernelImage.GetPixel(j, i).R;
                            if (_correctionStrength >= 0) {
                                // A nonnegative strength fades the drawn pixel by (100 -
                                // strength)%. For example, 40 keeps 60%.
                                col = (int)(col * ((100.0 - _correctionStrength) / 100.0));
                            }

                            col += (int)value;
                            if (col < 0) {
                                col = 0;
                            }
                            if (col > 255) {
                                col = 255;
                            }

                            kernelImage.SetPixel(j, i, Color.FromArgb(col, col, col));
                        }
                    }
                }
            }
            catch (Exception e) {
                Console.WriteLine("iImageUtils::buildKernelImage(FocusBlur)[{0}]", e.Message);
                throw e;
            }
            // The result is built from the finished bitmap.
            return new iImage(kernelImage);
        }

        /// <summary>
        /// Null is ignored. The form is shown modeless, so this returns at once.
        /// </summary>
        public static void ImShow(iImage img)
        {
            if (img == null) {
                return;
            }
            iShowForm showForm = new iShowForm(img);
            showForm.Show();
        }

        #endregion

        #region image_methods

        /// <summary>
        /// Copies a width×height block from src starting at (x, y) into a new bitmap of the same
        /// pixel format. A negative x or y is clamped to 0, and its magnitude becomes an offset
        /// into the destination instead, so the block lands shifted inside the result.
        /// </summary>
        public static unsafe Bitmap BitmapCut(Bitmap src, int x, int y, int width, int height)
        {
            // Bytes per pixel come from the format's bit count, for example 24bpp gives 3 and
            // 32bpp gives 4. The byte-wise copy below relies on this being whole bytes.
            int pixelSize = System.Drawing.Image.GetPixelFormatSize(src.PixelFormat) / 8;

            Bitmap img = new Bitmap(width, height, src.PixelFormat);

            int overLayout_x = 0;
            int overLayout_y = 0;

            // The magnitude of a negative x is kept as a destination offset. For example, x = -5
            // gives overLayout_x = 5, and reading starts at source column 0.
            if (x < 0) {
                overLayout_x = x * (-1);
                x = 0;
            }

            if (y < 0) {
                overLayout_y = y * (-1);
                y = 0;
            }

            System.Drawing.Rectangle rctSrc = new System.Drawing.Rectangle(0, 0, src.Width, src.Height);
            // Both bitmaps stay locked until the finally block, so Scan0 stays valid for the whole
            // pointer walk.
            System.Drawing.Imaging.BitmapData srcData = src.LockBits(rctSrc, System.Drawing.Imaging.ImageLockMode.ReadOnly, src.PixelFormat);

            System.Drawing.Rectangle rctDst = new System.Drawing.Rectangle(0, 0, width, height);
            System.Drawing.Imaging.BitmapData dstData = img.LockBits(rctDst, System.Drawing.Imaging.ImageLockMode.WriteOnly, img.PixelFormat);

            try {
                int srcPadding;
                // GDI+ pads each scan line to a multiple of 4 bytes. For example, a 24bpp row that
                // is 3 pixels wide is 9 bytes, which gives a padding of 3 and a stride of 12.
                if (src.Width * pixelSize % 4 != 0) {
                    srcPadding = 4 - (src.Width * pixelSize % 4);
                }
                else {
                    srcPadding = 0;
                }

                int dstPadding;
                if (width * pixelSize % 4 != 0) {
                    dstPadding = 4 - (width * pixelSize % 4);
                }
                else {
                    dstPadding = 0;
                }

                byte* srcPtr = (byte*)srcData.Scan0;
                byte* dstPtr = (byte*)dstData.Scan0;

                // Skips the y whole source rows, each being pixel bytes plus padding.
                srcPtr += (src.Width * pixelSize + srcPadding) * y;
                // Skips overLayout_y destination rows so a negative y pushes the copied block
                // down.
                dstPtr += (width * pixelSize + dstPadding) * overLayout_y;

                // Copies height minus twice the vertical offset rows. The same offset is therefore
                // trimmed at both the top and the bottom.
                for (int i = 0; i < height - overLayout_y * 2; i++) {

                    // Moves to column x within the current source row and to column overLayout_x
                    // within the destination row.
                    srcPtr += x * pixelSize;
                    dstPtr += overLayout_x * pixelSize;

                    // Copies width minus twice the horizontal offset pixels, one byte at a time,
                    // and advances both pointers.
                    for (int j = 0; j < width - overLayout_x * 2; j++) {
                        for (int k = 0; k < pixelSize; k++) {
                            *dstPtr++ = *srcPtr++;
                        }
                    }
                    // Steps over the right-hand offset and the padding so dstPtr sits at the start
                    // of the next destination row.
                    dstPtr += overLayout_x * pixelSize + dstPadding;
                    // Steps over the rest of the source row after the copied span, plus its
                    // padding, so srcPtr sits at column 0 of the next row.
                    srcPtr += (src.Width - (x + width - overLayout_x * 2)) * pixelSize + srcPadding;
                }
            }
            catch (IndexOutOfRangeException e) {
                Console.WriteLine("ImageCut(Bitmap, int, int, int, int)[{0}]", e.Message);
                throw e;
            }
            catch (Exception e) {
                Console.WriteLine("ImageCut(Bitmap, int, int, int, int)[{0}]", e.Message);
                throw e;
            }
            finally {
                // Runs even when the copy throws, so neither bitmap is left locked.
                src.UnlockBits(srcData);
                srcData = null;
                img.UnlockBits(dstData);
                dstData = null;
            }

            return img;
        }

        #endregion
    }
}
