/*
 * Splits an image into connected regions of equal pixel value and measures each region. A
 * constructor gets a binary image, either by converting and thresholding the input or by taking
 * the one it is given. It fills FLabel with -1, then scans in raster order and flood-fills every
 * still-unlabeled pixel with a new number, so every pixel, foreground or background, ends up in
 * some region. Features then works on a separate copy of FLabel to compute area, share of the
 * image, centroid and bounding box for each region of ten or more pixels, and sorts and numbers
 * the results. calcLength and trace hold an outline walk that sums step lengths around a region.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace iUtility
{
    /// <summary>
    /// ラベリングのプロパティクラス
    /// </summary>
    public class LabelingProperty
    {
        /// <summary>
        /// Features sets FLNo, FSVm, FSRt, FXW, FYW, the four bounding-box fields, FXC and FYC, and
        /// after sorting FNo and FSNo; the remaining fields keep their default of zero there.
        /// </summary>
        public int FLNo;    // ラベル番号
        public int FNo;     // ShirarabeSNoと同一
        /// <summary>
        /// Holds the region's pixel count, stored as a double.
        /// </summary>
        public double FSVm; // area Sｖｍ
        /// <summary>
        /// A percentage, not a fraction: 500 pixels of a 100x100 image gives 5.0.
        /// </summary>
        public double FSRt; // Sｖｍ/Total S 割合
        public int FSNo;    // 面積番号
        public int FHL;     // height length  最小長さ
        public int FXL;     // 最左
        public int FXR;     // 最右
        public int FYT;     // 最上
        public int FYB;     // 最下
        /// <summary>
        /// Set to FXR - FXL, so a region spanning x = 2..6 gets 4, one less than the pixel count
        /// across; FYC works the same way vertically.
        /// </summary>
        public int FXC;     // 幅
        public int FYC;     // 高さ
        /// <summary>
        /// The mean x of the region's pixels, truncated to int; FYW is the same for y.
        /// </summary>
        public int FXW;     // 重心
        public int FYW;     // 重心
        public double FPmr; // ピア率
        public double FRnd; // 円形度
        public int FR;      // ラベル色
        public int FG;      // ラベル色
        public int FB;      // ラベル色
  }

    /// <summary>
    /// ラベリングを行うためのクラス
    /// </summary>
    public class iImageLabeling
    {
        /// <summary>
        /// 　定数
        /// </summary>
        public const int LOW = 0;
        /// <summary>
        /// trace writes this value into the label array it walks.
        /// </summary>
        public const int HIGH = 255;
        public const double PI = 3.14159265; //   定数  π
        /// <summary>
        /// Length added by trace for each diagonal step; straight steps add 1.
        /// </summary>
        public const double ROOT2 = 1.41421356;

        /// <summary>
        /// 　プロパティ　FGrayImage　グレーイメージの取得
        /// </summary>
        public iImage GrayImage
        {
            // The two-argument constructor never assigns FGrayImage, so this returns null for
            // objects built that way.
            get { return FGrayImage; }
        }
        /// <summary>
        /// 　プロパティ　FBinaryImage バイナリーイメージの取得
        /// </summary>
        public iImage BinaryImage
        {
            get { return FBinaryImage; }
        }
        /// <summary>
        /// プロパティ　FWidth　画像の幅の取得
        /// </summary>
        public int Width
        {
            get { return FWidth; }
        }
        /// <summary>
        /// プロパティ　FHeight　画像の高さの取得
        /// </summary>
        public int Height
        {
            get { return FHeight; }
        }


        /// <summary>
        /// プロパティリストを面積の大きい順で並び替える
        /// </summary>
        /// <param name="a">Ａのオブジェクト</param>
        /// <param name="b">Ｂのオブジェクト</param>
        /// <returns>比較結果</returns>
        private static int CompareBySRt(LabelingProperty a, LabelingProperty b)
        {
            // Orders by descending share, since it returns b minus a. Shares are scaled by 10000
            // and truncated: for a = 5.0 and b = 2.5, this gives 25000 - 50000 = -25000, so a
            // sorts first. Shares differing by less than 0.0001 percent compare equal, and
            // List.Sort does not keep their input order.
            return ((int)(b.FSRt * 10000)) - ((int)(a.FSRt * 10000));
        }

        /// <summary>
        /// ラベリングの結果を保持する
        /// </summary>
        public List<LabelingProperty> FPropertyList = new List<LabelingProperty>();

        private iImage FSrcImage;

        /// <summary>
        /// グレーイメージを保持する
        /// </summary>
        private iImage FGrayImage;

        /// <summary>
        /// バイナリイメージを保持する
        /// </summary>
        private iImage FBinaryImage;

        /// <summary>
        /// Taken from the source image; ImageRectangleCheck bounds every neighbor access against
        /// these two values.
        /// </summary>
        private int FWidth;     // 幅
        private int FHeight;    // 高さ

        /// <summary>
        /// ラベル番号を保持する配列
        /// </summary>
        public int[][] FLabel;

        /// <summary>
        /// ラベリングを実施するクラスのコンストラクタ
        /// </summary>
        /// <param name="img">対象の画像</param>
        public iImageLabeling(iImage img)
        {
            // Width and Height come from img and bound all labeling, so the binary image made from
            // it must have the same size.
            FHeight = img.Height;
            FWidth = img.Width;
            FSrcImage = img;

            //１.初期化処理
            //1.1. 作業用ラベリング画像生成 
            FLabel = new int[Height][];//縦サイズ初期化
            int y, x;
            for (y = 0; y < Height; y++)
            {
                FLabel[y] = new int[Width];//横サイズ初期化
                //1.2. ラベリング結果を保持する配列を初期化
                for (x = 0; x < Width; x++)
                {
                    // -1 marks unvisited pixels; label numbers start at 0, so -1 never collides
                    // with a real label.
                    FLabel[y][x] = -1; //　ラべリングしていないのは-1をセットする
                }
            }//for

            //1.3. グレースケール画像に変換
            FGrayImage = iImageUtils.Rgb2Gray(img);

            //1.4. 画像二値化
            FBinaryImage = iImageUtils.AutoBinary(FGrayImage);

            //2.ラベリング
            int no = 0;/* 現在のラベル番号 */
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // Labeling only runs for pixels still at -1, so each call fills one whole new
                    // region and no rises by one per region. Labels are therefore 0, 1, 2 and so
                    // on, in raster order of each region's first pixel.
                    if (FLabel[y][x] == -1)
                    {
                        Labeling(FBinaryImage, FLabel, x, y, no++);
                    }
                }// for (x = 0; x < FBinaryImage.Width; x++)
            }// for (y = 0; y < FBinaryImage.Height; y++)

            //3.特徴量抽出
            FPropertyList = Features(FLabel);
        }//public iImageLabeling(iImage img)

        /// <summary>
        /// ラベリングを実施するクラスのコンストラクタ
        /// ２値画像を引数に持つ
        /// </summary>
        /// <param name="img">　対象の画像</param>
        /// <param name="binary">　２値化された画像</param>
        public iImageLabeling(iImage img, iImage binary)
        {
            // binary is read with img's Width and Height, so it must be at least that large;
            // FGrayImage is left unassigned by this constructor.
            FHeight = img.Height;
            FWidth = img.Width;
            FSrcImage = img;

            //１.初期化処理
            //1.1. 作業用ラベリング画像生成 
            FLabel = new int[Height][];//縦サイズ初期化
            int y, x;
            for (y = 0; y < Height; y++)
            {
                FLabel[y] = new int[Width];//横サイズ初期化
                //1.2. ラベリング結果を保持する配列を初期化
                for (x = 0; x < Width; x++)
                {
                    FLabel[y][x] = -1; //　ラべリングしていないのは-1をセットする
                }
            }//for

            //1.3. 画像二値化
            FBinaryImage = binary.Clone();

            //2.ラベリング
            int no = 0;/* 現在のラベル番号 */
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    if (FLabel[y][x] == -1)
                    {
                        Labeling(FBinaryImage, FLabel, x, y, no++);
                    }
                }// for (x = 0; x < FBinaryImage.Width; x++)
            }// for (y = 0; y < FBinaryImage.Height; y++)

            //3.特徴量抽出      
            FPropertyList = Features(FLabel);
        }//public iImageLabeling(iImage img, iImage binary)


        /// <summary>
        /// ラベリングを行う
        /// </summary>
        /// <param name="src">対象の画像</param>
        /// <param name="label">ラベリングの結果が入る配列</param>
        /// <param name="x">横位置</param>
        /// <param name="y">縦位置</param>
        /// <param name="no">ラべリング番号</param>
        private void Labeling(iImage src, int[][] label, int x, int y, int no)
        {
            int h = src.Height;
            int w = src.Width;
            // 矩形チェック
            if (!ImageRectangleCheck(x, y)) { return; }

            // Returns without effect if the start pixel already belongs to a region.
            if (label[y][x] != -1) { return; }//中止へジャンプ

            // The region is every pixel 4-connected to the start that has exactly this value,
            // whatever the value is.
            double l = src[x, y];

            Queue q = new Queue();
            // Packs both coordinates into one int: x = 3, y = 5 gives (3 << 16) | 5 = 196613. This
            // needs y below 65536 and x below 32768 to unpack correctly.
            q.Enqueue((x << 16) | y);

            // Each pixel is labeled before it is enqueued, so it is enqueued at most once and the
            // queue never holds more entries than there are pixels.
            label[y][x] = no;

            while (q.Count != 0)
            {
                //取り込んで上下左右の画素を調べる
                int ti = (int)q.Dequeue();
                // Reverses the packing: 196613 >> 16 = 3 and 196613 & 0xFFFF = 5.
                x = ti >> 16;
                y = ti & 0xFFFF;

                // Only the four direct neighbors (up, right, down, left) are tested, so regions
                // touching only at a corner get separate labels.
                if (ImageRectangleCheck(x, y - 1) && label[y - 1][x] == -1 && src[x, y - 1] == l)
                {
                    label[y - 1][x] = no;
                    q.Enqueue((x << 16) | (y - 1));
                }
                if (ImageRectangleCheck(x + 1, y) && label[y][x + 1] == -1 && src[x + 1, y] == l)
                {
                    label[y][x + 1] = no;
                    q.Enqueue(((x + 1) << 16) | y);
                }
                if (ImageRectangleCheck(x, y + 1) && label[y + 1][x] == -1 && src[x, y + 1] == l)
                {
                    label[y + 1][x] = no;
                    q.Enqueue((x << 16) | (y + 1));
                }
                if (ImageRectangleCheck(x - 1, y) && label[y][x - 1] == -1 && src[x - 1, y] == l)
                {
                    label[y][x - 1] = no;
                    q.Enqueue(((x - 1) << 16) | y);
                }
            }
        } //  private void Labeling(iImage src, int[][] label, int x, int y, int no)

        /// <summary>
        /// 対象の座標が画像内にあることを確認する
        /// </summary>
        /// <param name="x">確認するx位置</param>
        /// <param name="y">確認するy位置</param>
        /// <returns>画像内の位置ならばtrue　それ以外はfalse</returns>
        private bool ImageRectangleCheck(int x, int y)
        {
            // Bounds are taken from the stored image size, not from the array or image passed to
            // Labeling.
            return (0 <= x && 0 <= y && FWidth > x && FHeight > y);
        }

        /// <summary>
        /// ラベリング結果から特徴量を抽出する
        /// </summary>
        /// <param name="label">ラべリングされた配列</param>
        /// <returns>プロパティーのリスト</returns>
        private List<LabelingProperty> Features(int[][] label)
        {
            //1. 幅と高さを求める
            int w = label[0].Length;
            // label[0] requires at least one row.
            int h = label.Length;

            List<LabelingProperty> retList = new List<LabelingProperty>();
            //2. Label画像を複製
            int[][] x1 = new int[h][];
            for (int y = 0; y < h; y++)
            {
                x1[y] = new int[w];
                for (int x = 0; x < w; x++)
                {
                    // x1 is a separate array, so anything later done to it leaves FLabel
                    // untouched.
                    x1[y][x] = label[y][x];
                }
            }

            //3. Label画像からIndexリストを作成する
            List<int> indexs = new List<int>();
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // Because labels were assigned in raster order, indexs ends up as 0, 1, 2 and
                    // so on in order. Each Contains call scans the whole list.
                    if (!indexs.Contains(x1[y][x]))
                    {
                        indexs.Add(x1[y][x]);
                    }
                }
            }

            //4. プロパティを生成する
            //４.１ 総数の算出
            double total = (double)(w * h);   // ４.２全体の面積を算出　

            for (int i = 0; i < indexs.Count; i++)
            {
                //４.３ Ｓｖｍ算出
                int centerX, centerY;
                // calcSize and calcRectangle each scan the whole array for one label, so the cost
                // grows with the number of labels times the pixel count.
                double svm = calcSize(x1, indexs[i], out centerX, out centerY);
                // Regions under 10 pixels get no property. Their label numbers simply do not
                // appear, so FLNo values in the list can have gaps.
                if (svm < 10) { continue; }      //　指定以下のものを取り除く

                LabelingProperty p = new LabelingProperty();

                p.FLNo = indexs[i];
                p.FSVm = svm;
                p.FXW = centerX;
                p.FYW = centerY;

                //４.４　Ｓｖｍ／Ｔｔｌ算出
                p.FSRt = (double)(p.FSVm / total) * 100;
                // The region has at least 10 pixels here, so every bound is a real pixel
                // coordinate and not the int.MaxValue or int.MinValue start value.
                calcRectangle(x1, indexs[i], out p.FXL, out p.FYT, out p.FXR, out p.FYB);
                p.FXC = p.FXR - p.FXL;
                p.FYC = p.FYB - p.FYT;

                //５．リストに追加
                retList.Add(p);
            }

            // After sorting, ranks start at 1 for the largest share, and FNo and FSNo receive the
            // same rank.
            retList.Sort(CompareBySRt);
            int tn = 1;
            foreach (LabelingProperty p in retList)
            {
                p.FNo = tn;
                p.FSNo = tn;
                tn++;
            }
            return retList;
        }

        /// <summary>
        /// 指定のラべリング番号の外接長方形（Bounding Box）を求める
        /// </summary>
        /// <param name="label">ラべリングされた配列</param>
        /// <param name="no">対象のラべリング番号</param>
        /// <param name="left">左</param>
        /// <param name="top">上</param>
        /// <param name="right">右</param>
        /// <param name="bottom">下</param>
        private void calcRectangle(int[][] label, int no, out int left, out int top, out int right, out int bottom)
        {
            // Bounds are inclusive pixel coordinates. If no pixel carries the label, left and top
            // stay int.MaxValue and right and bottom stay int.MinValue.
            int w = label[0].Length;
            int h = label.Length;
            left = int.MaxValue;
            top = int.MaxValue;
            right = int.MinValue;
            bottom = int.MinValue;
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    if (label[y][x] == no)
                    {
                        if (left > x) { left = x; }
                        if (top > y) { top = y; }
                        if (right < x) { right = x; }
                        if (bottom < y) { bottom = y; }
                    }
                }
            }
        }

        /// <summary>
        /// 指定のラベルの面積を求める
        /// </summary>
        /// <param name="label">ラべリングされた配列</param>
        /// <param name="no">対象のラベル番号</param>
        /// <param name="centerX">重心のx位置</param>
        /// <param name="centerY">重心のy位置</param>
        /// <returns>面積</returns>
        private double calcSize(int[][] label, int no, out int centerX, out int centerY)
        {
            // The centroid is the truncated mean of coordinates: pixels at x = 1, 2 and 4 sum to
            // 7, 7/3 = 2.33 gives centerX = 2. Sums are accumulated in float.
            int w = label[0].Length;
            int h = label.Length;
            float x = 0;
            float y = 0;
            float sum = 0;
            float area = 0;

            for (int yy = 0; yy < h; yy++)
            {
                for (int xx = 0; xx < w; xx++)
                {
                    if (label[yy][xx] == no)
                    {
                        x = x + (float)xx;
                        y = y + (float)yy;
                        sum = sum + 1f;
                    }
                }
            }

            // A label with no pixels reports area 0 and centroid (-1, -1).
            if (sum == 0)
            {
                centerX = -1;
                centerY = -1;
                return 0;
            }

            // The area is the plain pixel count.
            area = sum; //注：本当はピクセルを局所化させる処理が必要だがここでは省略する
            centerX = (int)(x / area);
            centerY = (int)(y / area);
            return (double)area;
        }

        /// <summary>
        /// ７近傍法で指定のラベリングの末端を求める
        /// </summary>
        /// <param name="label">ラべリングされた配列</param>
        /// <param name="no">対象のラベル番号</param>
        /// <returns>末端</returns>
        private double calcLength(int[][] label, int no)
        {
            // For the label's first pixel in raster order, the left neighbor comes earlier in the
            // scan and so holds another label; the walk starts on that neighbor. If that pixel is
            // at x = 0, the scan moves on to later pixels of the label. Returns 0 if no pixel
            // qualifies.
            int w = label[0].Length;
            int h = label.Length;
            for (int yy = 0; yy < h; yy++)
            {
                for (int xx = 0; xx < w; xx++)
                {
                    if (label[yy][xx] == no)
                    {
                        if (RectangleCheck(label, xx - 1, yy))
                        {
                            return trace(label, xx - 1, yy);
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same test as ImageRectangleCheck, but the bounds come from the array passed in.
        /// </summary>
        private bool RectangleCheck(int[][] label, int x, int y)
        {
            int w = label[0].Length;
            int h = label.Length;
            if (0 <= x && 0 <= y && w > x && h > y)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks the cells around a region from (xs, ys) and returns the summed step lengths, 1 per
        /// straight step and ROOT2 per diagonal step, once it returns to the start.
        /// </summary>
        private double trace(int[][] label, int xs, int ys)
        {
            int x, y, wlno;
            // fb selects the direction the neighbor search starts from; 5 starts at the cell
            // above.
            int fb = 5;
            double length = 0;

            x = xs;
            y = ys;
            // The region being circled is the label to the right of the start cell, which
            // calcLength guarantees by starting one cell left of a labeled pixel.
            wlno = label[y][x + 1];

            while (true)
            {
                // length != 0 keeps the loop from stopping on its first pass, while it is still at
                // the start.
                if (x == xs && y == ys && length != 0)
                {
                    return length;
                }

                // Writes HIGH into the array it was given, so the caller's array is changed;
                // calcLength passes its own argument straight through.
                label[y][x] = HIGH;
                // Cases 3, 4, 5, 6, 7, 0, 1, 2 test right, up-right, up, up-left, left, down-left,
                // down and down-right, running counterclockwise on screen. A case moves when its
                // own neighbor is not wlno and the next neighbor in that order is wlno, keeping
                // the walk beside the region. Otherwise goto case tries the next direction.
                switch (fb)
                {
                    case 3:
                        if (label[y][x + 1] != wlno && label[y - 1][x + 1] == wlno && RectangleCheck(label, x + 1, y))
                        {
                            x = x + 1;
                            length = length + 1;
                            // After a move in direction d, fb becomes (d + 5) mod 8: moving right
                            // (3) gives 0, so the next search begins at down-left.
                            fb = 0;
                            break;
                        }
                        else
                        {
                            goto case 4;
                        }
                    case 4:
                        if (label[y - 1][x + 1] != wlno && label[y - 1][x] == wlno && RectangleCheck(label, x + 1, y - 1))
                        {
                            x = x + 1;
                            y = y - 1;
                            length = length + ROOT2;
                            fb = 1;
                            break;
                        }
                        else
                        {
                            goto case 5;
                        }
                    case 5:
                        if (label[y - 1][x] != wlno && label[y - 1][x - 1] == wlno && RectangleCheck(label, x, y - 1))
                        {
                            y = y - 1;
                            length = length + 1;
                            fb = 2;
                            break;
                        }
                        else
                        {
                            goto case 6;
                        }
                    case 6:
                        if ((label[y - 1][x - 1] != wlno) && (label[y][x - 1] == wlno) && RectangleCheck(label, x - 1, y - 1))
                        {
                            x = x - 1;
                            y = y - 1;
                            length = length + ROOT2;
                            fb = 3;
                            break;
                        }
                        else
                        {
                            goto case 7;
                        }
                    case 7:
                        if (label[y][x - 1] != wlno && label[y + 1][x - 1] == wlno && RectangleCheck(label, x - 1, y))
                        {
                            x = x - 1;
                            length = length + 1;
                            fb = 4;
                            break;
                        }
                        else
                        {
                            goto case 0;
                        }
                    case 0:
                        if (label[y + 1][x - 1] != wlno && label[y + 1][x] == wlno && RectangleCheck(label, x - 1, y + 1))
                        {
                            x = x - 1;
                            y = y + 1;
                            length = length + ROOT2;
                            fb = 5;
                            break;
                        }
                        else
                        {
                            goto case 1;
                        }
                    case 1:
                        if (label[y + 1][x] != wlno && label[y + 1][x + 1] == wlno && RectangleCheck(label, x, y + 1))
                        {
                            y = y + 1;
                            length = length + 1;
                            fb = 6;
                            break;
                        }
                        else
                        {
                            goto case 2;
                        }
                    case 2:
                        if (label[y + 1][x + 1] != wlno && label[y][x + 1] == wlno && RectangleCheck(label, x + 1, y + 1))
                        {
                            x = x + 1;
                            y = y + 1;
                            length = length + ROOT2;
                            fb = 7;
                            break;
                        }
                        else
                        {
                            // When every direction from the starting case through case 2 fails, fb
                            // resets to 3 and the while loop searches again from the right without
                            // moving.
                            fb = 3;
                            break;
                        }
                }//end switch
            }//end while
        }
    }
}   // namespace
