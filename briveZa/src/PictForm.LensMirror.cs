/*
 * Builds mirrored, lens-corrected images and handles the warp grid's resize, mouse-down and
 * centre-line updates for this form. The two mirror methods split the image at its middle and flip
 * one half so a lens routine can process it. Each takes its geometry from one slot of a pair (0/1
 * for the vertical split, 2/3 for the horizontal split) and reflects that geometry into the other
 * half's coordinates before joining the halves again. LensUpdateImage4 resamples each row to a
 * width found where that row meets a circle or a line. The warp code shares FPaintPoint,
 * FBaseOutPoint, FBezierPoint and FOutPoint with the rest of the class: mouse-down decides what a
 * drag will move, resize resets FMapAdr, and CenterLineCalc rebuilds one grid row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using mibeVio;
using iUtility;
using static iUtility.iEnum;


namespace briveZa
{
    public partial class PictForm : iStickParentWindow
    {
        //---------------------------------------------
        // レンズ画像処理
        //---------------------------------------------
        private iImage LensUpdateImage4(iImage data, Point center, double radius, Point[] line)
        {
            // Returns a 4-channel image, maxOutWidth wide and as tall as the source, in which row
            // y is the source row resampled to output[y] pixels.
            int Width = data.Width;
            int Height = data.Height;
            // output[y] is the target width of row y in pixels, kept as a float.
            float[] output = new float[Height];
            // Starts at int.MinValue so the first row always raises it; with zero rows it stays
            // there.
            int maxOutWidth = int.MinValue;

            // 出力画像のWidthの最大値を求める
            iCircle circleLine;
            iLine outLine;
            PointF[] crossPoints;

            // FLine[3] picks the boundary: false uses the circle from center and radius, true uses
            // the segment from line[0] to line[2]; LensUpdateImageWidthMirror copies FLine[2] into
            // it beforehand.
            if (FLine[3] == false)
            {
                circleLine = new iCircle((float)radius, (float)center.X, (float)center.Y);
                for (int y = 0; y < Height; y++)
                {
                    // One line per row, built from y, is intersected with the circle to find where
                    // this row meets the lens edge.
                    outLine = new iLine(0, -1, (float)y);
                    crossPoints = circleLine.intersectionByLine(outLine);
                    // A row that misses the circle (null or no crossings) keeps the full source
                    // width.
                    if (crossPoints == null)
                        output[y] = Width;
                    else if (crossPoints.GetLength(0) > 0)
                    {
                        if (crossPoints.GetLength(0) == 2)
                        {
                            // Of two crossings, the one nearer line[1] in x wins: crossings at 40
                            // and 160 with line[1].X of 150 give 160. The variable holds a
                            // position, not a distance.
                            float abs = (Math.Abs(line[1].X - crossPoints[0].X) < Math.Abs(line[1].X - crossPoints[1].X) ? crossPoints[0].X : crossPoints[1].X);
                            output[y] = abs;
                        }
                        else
                        {
                            output[y] = crossPoints[0].X;
                        }
                    }
                    else
                        output[y] = Width;
                    // The maximum is rounded to nearest here (149.6 gives 150); the segment branch
                    // truncates instead.
                    if (maxOutWidth < output[y])
                        maxOutWidth = (int)(output[y] + 0.5);
                }
            }
            else
            {
                for (int y = 0; y < Height; y++)
                {
                    Point point1 = new Point(0, y);
                    Point point2 = new Point(Width, y);
                    // The row's width is the x where the segment from line[0] to line[2] crosses
                    // the horizontal from (0,y) to (Width,y), in whole pixels because Point holds
                    // ints.
                    Point point = intersectionTo(line[0], line[2], point1, point2);
                    output[y] = point.X;
                    if (maxOutWidth < output[y])
                        maxOutWidth = (int)output[y];
                }
            }

            // 出力画像を作成する
            double input, interpolate;
            // src receives the horizontal pass and dest the vertical pass; both share the widest
            // row width and the source height.
            iImage src = new iImage(maxOutWidth, Height, 4);
            iImage dest = new iImage(maxOutWidth, Height, 4);
            // Only channels 0 to 2 are resampled; channel 3 is set after the loops.
            for (int k = 0; k < 3; k++)
            {
                for (int y = 0; y < Height; y++)
                {
                    input = 0;
                    // The row is copied to a double buffer so CubicConvolution can sample it at
                    // fractional positions.
                    double[] buffer = new double[Width];
                    for (int x = 0; x < Width; x++)
                        buffer[x] = data[x, y, k];
                    for (int x = 0; x < maxOutWidth; x++)
                    {
                        interpolate = CubicConvolution(buffer, input);
                        // The interpolated value is truncated to int and clamped to 0..255 before
                        // the byte cast, so cubic overshoot cannot wrap around.
                        src[x, y, k] = (float)(byte)Math.Max(0, Math.Min(255, (int)(interpolate)));
                        // The step is Width / output[y], so output pixel x samples source position
                        // x*Width/output[y]. With Width 200 and output[y] 100 the step is 2 and
                        // pixel 30 reads source 60, halving the row; output[y] 400 gives step 0.5
                        // and doubles it.
                        input += (double)Width / (double)output[y];
                    }
                }
                for (int x = 0; x < maxOutWidth; x++)
                {
                    input = 0;
                    double[] buffer = new double[Height];
                    for (int y = 0; y < Height; y++)
                        buffer[y] = src[x, y, k];
                    for (int y = 0; y < Height; y++)
                    {
                        interpolate = CubicConvolution(buffer, input);
                        dest[x, y, k] = (float)(byte)Math.Max(0, Math.Min(255, (int)(interpolate)));
                        // The vertical pass steps by exactly 1 over the same row count, so each
                        // column keeps its height and is sampled at whole-row positions.
                        input += 1;
                    }
                }
            }
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < maxOutWidth; x++)
                {
                    // Every pixel becomes fully opaque, since the alpha channel is not written by
                    // the resampling loops.
                    dest[x, y, 3] = 255;
                }
            return dest;
        }
        private iImage LensUpdateImageHeightMirror(iImage data, int index)
        {
            // data1 gets rows 0..yHalf-1 and data2 the rest; an odd height gives data2 the extra
            // row (401 splits into 200 and 201).
            int yHalf = data.Height / 2;
            // For a non-negative height, halving already keeps yHalf within 0..Height, so these
            // clamps leave it unchanged.
            if (yHalf < 0)
                yHalf = 0;
            if (yHalf >= data.Height)
                yHalf = data.Height;
            iImage data1 = new iImage(data.Width, yHalf, data.Depth);
            iImage data2 = new iImage(data.Width, data.Height - yHalf, data.Depth);
            // 下半分切り出し
            for (int y = 0; y < yHalf; y++)
                for (int x = 0; x < data.Width; x++)
                    for (int k = 0; k < data.Depth; k++)
                        data1[x, y, k] = data[x, y, k];
            // 上半分切り出し
            for (int y = 0; y < data.Height - yHalf; y++)
                for (int x = 0; x < data.Width; x++)
                    for (int k = 0; k < data.Depth; k++)
                        data2[x, y, k] = data[x, yHalf + y, k];

            iImage input, output;
            Point center;
            Point[] line = new Point[3];
            int Depth;
            int Width;
            int Height;
            iImage flip;
            // Index 0 processes the top half with slot 0's centre, radius and line, then reflects
            // that geometry onto the bottom half; any other index starts from slot 1 on the bottom
            // half and reflects it onto the top.
            if (index == 0)
            {
                Depth = data1.Depth;
                Width = data1.Width;
                Height = data1.Height;
                // The top half is flipped upside down so the row touching the split becomes row 0;
                // the result is flipped back afterwards.
                flip = new iImage(Width, Height, Depth);
                for (int y = 0; y < Height; y++)
                    for (int x = 0; x < Width; x++)
                        for (int k = 0; k < Depth; k++)
                            flip[x, Height - 1 - y, k] = data1[x, y, k];
                flip = LensUpdateImage(flip, FPointCenter[0], FRadius[0], FPointLine[0]);
                // Sizes are read from the returned image rather than from data1.
                Width = flip.Width;
                Height = flip.Height;
                input = new iImage(Width, Height, Depth);
                for (int y = 0; y < Height; y++)
                    for (int x = 0; x < Width; x++)
                        for (int k = 0; k < Depth; k++)
                            input[x, Height - 1 - y, k] = flip[x, y, k];
                // Reflects slot 0's points across the split into data2's local rows with y' =
                // data.Height - y - yHalf. With height 400 and yHalf 200, a point at y 150, 50
                // rows above the split, lands on row 50 of the bottom half.
                center = new Point(FPointCenter[0].X, data.Height - FPointCenter[0].Y - yHalf);
                line[0] = new Point(FPointLine[0][0].X, data.Height - FPointLine[0][0].Y - yHalf);
                line[1] = new Point(FPointLine[0][1].X, data.Height - FPointLine[0][1].Y - yHalf);
                line[2] = new Point(FPointLine[0][2].X, data.Height - FPointLine[0][2].Y - yHalf);
                // Slot 1's mode flag is made equal to slot 0's before the bottom half is
                // processed, so both halves share one boundary type.
                FLine[1] = FLine[0];
                output = LensUpdateImage2(data2, center, FRadius[0], line);
            }
            else
            {
                // Slot 1's points are shifted into data2's local rows: y 250 with yHalf 200
                // becomes 50.
                center = new Point(FPointCenter[1].X, FPointCenter[1].Y - yHalf);
                line[0] = new Point(FPointLine[1][0].X, FPointLine[1][0].Y - yHalf);
                line[1] = new Point(FPointLine[1][1].X, FPointLine[1][1].Y - yHalf);
                line[2] = new Point(FPointLine[1][2].X, FPointLine[1][2].Y - yHalf);
                output = LensUpdateImage2(data2, center, FRadius[1], line);

                Depth = data1.Depth;
                Width = data1.Width;
                Height = data1.Height;
                flip = new iImage(Width, Height, Depth);
                for (int y = 0; y < Height; y++)
                    for (int x = 0; x < Width; x++)
                        for (int k = 0; k < Depth; k++)
                            flip[x, Height - 1 - y, k] = data1[x, y, k];
                // Reflection for the flipped top half uses y' = data.Height - y without
                // subtracting yHalf: with height 400, y 250 becomes 150.
                center = new Point(FPointCenter[1].X, data.Height - FPointCenter[1].Y);
                line[0] = new Point(FPointLine[1][0].X, data.Height - FPointLine[1][0].Y);
                line[1] = new Point(FPointLine[1][1].X, data.Height - FPointLine[1][1].Y);
                line[2] = new Point(FPointLine[1][2].X, data.Height - FPointLine[1][2].Y);
                // The reverse of the index 0 copy: slot 0 takes slot 1's mode flag before the top
                // half is processed.
                FLine[0] = FLine[1];
                flip = LensUpdateImage(flip, center, FRadius[1], line);
                Width = flip.Width;
                Height = flip.Height;
                input = new iImage(Width, Height, Depth);
                for (int y = 0; y < Height; y++)
                    for (int x = 0; x < Width; x++)
                        for (int k = 0; k < Depth; k++)
                            input[x, Height - 1 - y, k] = flip[x, y, k];
            }

            // The processed top half is stacked above the processed bottom half; the width comes
            // from the top half alone, and output is read at every x of that width.
            iImage result = new iImage(input.Width, input.Height + output.Height, data.Depth);
            for (int y = 0; y < result.Height; y++)
                for (int x = 0; x < result.Width; x++)
                    for (int k = 0; k < result.Depth; k++)
                    {
                        if (y < input.Height)
                            result[x, y, k] = input[x, y, k];
                        else
                        {
                            int dy = y - input.Height;
                            if (dy < 0) dy = 0;
                            result[x, y, k] = output[x, dy, k];
                        }
                    }
            return result;
        }
        private iImage LensUpdateImageWidthMirror(iImage data, int index)
        {
            // data1 gets columns 0..xHalf-1 and data2 the rest; an odd width gives the right half
            // the extra column.
            int xHalf = data.Width / 2;
            if (xHalf < 0)
                xHalf = 0;
            if (xHalf >= data.Width)
                xHalf = data.Width;
            iImage data1 = new iImage(xHalf, data.Height, data.Depth);
            iImage data2 = new iImage(data.Width - xHalf, data.Height, data.Depth);
            int x, y;
            // 左半分切り出し
            for (y = 0; y < data.Height; y++)
                for (x = 0; x < xHalf; x++)
                    for (int k = 0; k < data.Depth; k++)
                        data1[x, y, k] = data[x, y, k];
            // 右半分切り出し
            for (y = 0; y < data.Height; y++)
                for (x = 0; x < data.Width - xHalf; x++)
                    for (int k = 0; k < data.Depth; k++)
                        data2[x, y, k] = data[xHalf + x, y, k];

            iImage dataX, outputX;
            Point centerX;
            Point[] lineX = new Point[3];
            int DepthX;
            int WidthX;
            int HeightX;
            iImage flipX;
            // Index 2 processes the left half with slot 2's geometry and reflects it onto the
            // right half; any other index starts from slot 3 on the right half and reflects it
            // onto the left.
            if (index == 2)
            {
                DepthX = data1.Depth;
                WidthX = data1.Width;
                HeightX = data1.Height;
                // The left half is mirrored so the column touching the split becomes column 0; the
                // result is mirrored back afterwards.
                flipX = new iImage(WidthX, HeightX, DepthX);
                for (y = 0; y < HeightX; y++)
                    for (x = 0; x < WidthX; x++)
                        for (int k = 0; k < DepthX; k++)
                            flipX[WidthX - 1 - x, y, k] = data1[x, y, k];
                flipX = LensUpdateImage3(flipX, FPointCenter[2], FRadius[2], FPointLine[2]);
                WidthX = flipX.Width;
                HeightX = flipX.Height;
                dataX = new iImage(WidthX, HeightX, DepthX);
                for (y = 0; y < HeightX; y++)
                    for (x = 0; x < WidthX; x++)
                        for (int k = 0; k < DepthX; k++)
                            dataX[WidthX - 1 - x, y, k] = flipX[x, y, k];
                // Reflects slot 2's points across the split into data2's local columns with x' =
                // data.Width - x - xHalf: width 600, xHalf 300 and x 250 give 50.
                centerX = new Point(data.Width - FPointCenter[2].X - xHalf, FPointCenter[2].Y);
                lineX[0] = new Point(data.Width - FPointLine[2][0].X - xHalf, FPointLine[2][0].Y);
                lineX[1] = new Point(data.Width - FPointLine[2][1].X - xHalf, FPointLine[2][1].Y);
                lineX[2] = new Point(data.Width - FPointLine[2][2].X - xHalf, FPointLine[2][2].Y);
                // LensUpdateImage4 reads FLine[3], so copying slot 2's flag here makes the right
                // half use slot 2's boundary type.
                FLine[3] = FLine[2];
                outputX = LensUpdateImage4(data2, centerX, FRadius[2], lineX);
            }
            else
            {
                // Slot 3's points are shifted into data2's local columns: x 350 with xHalf 300
                // becomes 50.
                centerX = new Point(FPointCenter[3].X - xHalf, FPointCenter[3].Y);
                lineX[0] = new Point(FPointLine[3][0].X - xHalf, FPointLine[3][0].Y);
                lineX[1] = new Point(FPointLine[3][1].X - xHalf, FPointLine[3][1].Y);
                lineX[2] = new Point(FPointLine[3][2].X - xHalf, FPointLine[3][2].Y);
                outputX = LensUpdateImage4(data2, centerX, FRadius[3], lineX);

                DepthX = data1.Depth;
                WidthX = data1.Width;
                HeightX = data1.Height;
                flipX = new iImage(WidthX, HeightX, DepthX);
                for (y = 0; y < HeightX; y++)
                    for (x = 0; x < WidthX; x++)
                        for (int k = 0; k < DepthX; k++)
                            flipX[WidthX - 1 - x, y, k] = data1[x, y, k];
                // Reflection for the mirrored left half uses x' = data.Width - x: width 600 and x
                // 350 give 250.
                centerX = new Point(data.Width - FPointCenter[3].X, FPointCenter[3].Y);
                lineX[0] = new Point(data.Width - FPointLine[3][0].X, FPointLine[3][0].Y);
                lineX[1] = new Point(data.Width - FPointLine[3][1].X, FPointLine[3][1].Y);
                lineX[2] = new Point(data.Width - FPointLine[3][2].X, FPointLine[3][2].Y);
                // Slot 2 takes slot 3's mode flag before LensUpdateImage3 processes the left half.
                FLine[2] = FLine[3];
                flipX = LensUpdateImage3(flipX, centerX, FRadius[3], lineX);
                WidthX = flipX.Width;
                HeightX = flipX.Height;
                dataX = new iImage(WidthX, HeightX, DepthX);
                for (y = 0; y < HeightX; y++)
                    for (x = 0; x < WidthX; x++)
                        for (int k = 0; k < DepthX; k++)
                            dataX[WidthX - 1 - x, y, k] = flipX[x, y, k];
            }

            // The halves are joined side by side; the height comes from dataX, and outputX keeps
            // data2's height because LensUpdateImage4 does not change row count.
            iImage result = new iImage(dataX.Width + outputX.Width, dataX.Height, data.Depth);
            for (y = 0; y < result.Height; y++)
                for (x = 0; x < result.Width; x++)
                    for (int k = 0; k < result.Depth; k++)
                    {
                        if (x < dataX.Width)
                            result[x, y, k] = dataX[x, y, k];
                        else
                        {
                            int dx = x - dataX.Width;
                            if (dx < 0) dx = 0;
                            result[x, y, k] = outputX[dx, y, k];
                        }
                    }
            return result;
        }
        //---------------------------------------------
        // 拡大縮小
        //---------------------------------------------
        private void iPictExecForm_Resize(object sender, EventArgs e)
        {
            // Only WARP and PS forms keep FMapAdr; each resize rebuilds it at the picture box's
            // new size and discards its old contents.
            if (FType == PictFormType.WARP || FType == PictFormType.PS)
            {
                int w = ipbOutputImage.Width;
                int h = ipbOutputImage.Height;
                // The layout is FMapAdr[k][x][y]: two planes of w by h entries, indexed by x
                // first, each starting at -1.
                FMapAdr = new double[2][][];
                for (int k = 0; k < 2; k++)
                {
                    FMapAdr[k] = new double[w][];
                    for (int x = 0; x < w; x++)
                    {
                        FMapAdr[k][x] = new double[h];
                        for (int y = 0; y < h; y++)
                        {
                            FMapAdr[k][x][y] = -1;
                        }
                    }
                }
            }
        }
        //---------------------------------------------
        // マウス イベント
        //---------------------------------------------
        private void WarpMouseDown(MouseEventArgs e)
        {
            // Hit tests compare the click, in picture-box pixels, against the coordinates held in
            // FPaintPoint and FBezierPoint.
            int xx = e.X;
            int yy = e.Y;

            // Without a source image or grid, nothing is picked and the box is only refreshed.
            if (FSrcImage != null && FOutPoint != null)
            {
                // FPaintPoint[0] holds x and FPaintPoint[1] holds y, both indexed [i][j]. The
                // corners [0][0], [ii-1][0], [0][jj-1] and [ii-1][jj-1] are numbered 0 to 3 in
                // that order.
                int ii = FPaintPoint[0].Length;
                // Each test is strict on both sides, so a handle at (100,100) catches x and y from
                // 97 to 103, a 7-by-7 box; the first matching corner wins.
                int jj = FPaintPoint[0][0].Length;
                // 4隅
                if (FPaintPoint[0][0][0] - 4 < xx && FPaintPoint[0][0][0] + 4 > xx &&
                    FPaintPoint[1][0][0] - 4 < yy && FPaintPoint[1][0][0] + 4 > yy)
                    FAncherPoint = 0;
                else
                if (FPaintPoint[0][ii - 1][0] - 4 < xx && FPaintPoint[0][ii - 1][0] + 4 > xx &&
                    FPaintPoint[1][ii - 1][0] - 4 < yy && FPaintPoint[1][ii - 1][0] + 4 > yy)
                    FAncherPoint = 1;
                else
                if (FPaintPoint[0][0][jj - 1] - 4 < xx && FPaintPoint[0][0][jj - 1] + 4 > xx &&
                    FPaintPoint[1][0][jj - 1] - 4 < yy && FPaintPoint[1][0][jj - 1] + 4 > yy)
                    FAncherPoint = 2;
                else
                if (FPaintPoint[0][ii - 1][jj - 1] - 4 < xx && FPaintPoint[0][ii - 1][jj - 1] + 4 > xx &&
                    FPaintPoint[1][ii - 1][jj - 1] - 4 < yy && FPaintPoint[1][ii - 1][jj - 1] + 4 > yy)
                    FAncherPoint = 3;
                // FAncherPoint is not cleared here, so a click that hits no corner passes this
                // test only if the field was already -1.
                if (FAncherPoint != -1)
                {
                    FMouse = true;
                    return;
                }
                // Bézier handles and areas are tested only in WARP mode; PS mode can pick corners
                // only.
                if (FType == PictFormType.WARP)
                {
                    // 変形
                    // ベジェ制御点
                    for (int jjj = 0; jjj < 4; jjj++)
                    {
                        // Four handle pairs give 8 handles, checked in order; FBezierNo and
                        // FBezierNo2 record the first one hit.
                        for (int iii = 0; iii < 2; iii++)
                        {
                            if (FBezierPoint[0][jjj][iii] - 4 < xx && FBezierPoint[0][jjj][iii] + 4 > xx &&
                                FBezierPoint[1][jjj][iii] - 4 < yy && FBezierPoint[1][jjj][iii] + 4 > yy)
                            {
                                FBezierNo = jjj;
                                FBezierNo2 = iii;
                                FMouse = true;
                                return;
                            }
                        }
                    }
                    // エリア内
                    FAreaPoint = CheckAreaInPoint(xx, yy);
                    // Areas 0, 2, 6 and 8 each save one grid corner, two Bézier handles, and Fl1
                    // and Fl2. The other areas start a drag without updating these values.
                    if (FAreaPoint == 0)
                    {
                        FCornerPoint[0] = FBaseOutPoint[0][0][0];
                        FCornerPoint[1] = FBaseOutPoint[1][0][0];
                        FBezierFPoint1[0] = FBezierPoint[0][0][0];
                        FBezierFPoint1[1] = FBezierPoint[1][0][0];
                        FBezierFPoint2[0] = FBezierPoint[0][2][0];
                        FBezierFPoint2[1] = FBezierPoint[1][2][0];
                        // Fl1 and Fl2 are squared distances with no square root: a grid point at
                        // (110,120) and a click at (100,100) give 100 + 400 = 500.
                        Fl1 = (FBaseOutPoint[0][F3GridPointX[0]][F3GridPointY[0]] - xx) * (FBaseOutPoint[0][F3GridPointX[0]][F3GridPointY[0]] - xx) + (FBaseOutPoint[1][F3GridPointX[0]][F3GridPointY[0]] - yy) * (FBaseOutPoint[1][F3GridPointX[0]][F3GridPointY[0]] - yy);
                        Fl2 = (FBaseOutPoint[0][F3GridPointX[1]][F3GridPointY[1]] - xx) * (FBaseOutPoint[0][F3GridPointX[1]][F3GridPointY[1]] - xx) + (FBaseOutPoint[1][F3GridPointX[1]][F3GridPointY[1]] - yy) * (FBaseOutPoint[1][F3GridPointX[1]][F3GridPointY[1]] - yy);
                    }
                    // Area 2 pairs corner [ii-1][0] with handles [0][1] and [3][0].
                    if (FAreaPoint == 2)
                    {
                        FCornerPoint[0] = FBaseOutPoint[0][ii - 1][0];
                        FCornerPoint[1] = FBaseOutPoint[1][ii - 1][0];
                        FBezierFPoint1[0] = FBezierPoint[0][0][1];
                        FBezierFPoint1[1] = FBezierPoint[1][0][1];
                        FBezierFPoint2[0] = FBezierPoint[0][3][0];
                        FBezierFPoint2[1] = FBezierPoint[1][3][0];
                        Fl1 = (FBaseOutPoint[0][F3GridPointX[3]][F3GridPointY[0]] - xx) * (FBaseOutPoint[0][F3GridPointX[3]][F3GridPointY[0]] - xx) + (FBaseOutPoint[1][F3GridPointX[3]][F3GridPointY[0]] - yy) * (FBaseOutPoint[1][F3GridPointX[3]][F3GridPointY[0]] - yy);
                        Fl2 = (FBaseOutPoint[0][F3GridPointX[2]][F3GridPointY[1]] - xx) * (FBaseOutPoint[0][F3GridPointX[2]][F3GridPointY[1]] - xx) + (FBaseOutPoint[1][F3GridPointX[2]][F3GridPointY[1]] - yy) * (FBaseOutPoint[1][F3GridPointX[2]][F3GridPointY[1]] - yy);
                    }
                    // Area 6 pairs corner [0][jj-1] with handles [1][0] and [2][1].
                    if (FAreaPoint == 6)
                    {
                        FCornerPoint[0] = FBaseOutPoint[0][0][jj - 1];
                        FCornerPoint[1] = FBaseOutPoint[1][0][jj - 1];
                        FBezierFPoint1[0] = FBezierPoint[0][1][0];
                        FBezierFPoint1[1] = FBezierPoint[1][1][0];
                        FBezierFPoint2[0] = FBezierPoint[0][2][1];
                        FBezierFPoint2[1] = FBezierPoint[1][2][1];
                        Fl1 = (FBaseOutPoint[0][F3GridPointX[0]][F3GridPointY[3]] - xx) * (FBaseOutPoint[0][F3GridPointX[0]][F3GridPointY[3]] - xx) + (FBaseOutPoint[1][F3GridPointX[0]][F3GridPointY[3]] - yy) * (FBaseOutPoint[1][F3GridPointX[0]][F3GridPointY[3]] - yy);
                        Fl2 = (FBaseOutPoint[0][F3GridPointX[1]][F3GridPointY[2]] - xx) * (FBaseOutPoint[0][F3GridPointX[1]][F3GridPointY[2]] - xx) + (FBaseOutPoint[1][F3GridPointX[1]][F3GridPointY[2]] - yy) * (FBaseOutPoint[1][F3GridPointX[1]][F3GridPointY[2]] - yy);
                    }
                    // Area 8 pairs corner [ii-1][jj-1] with handles [1][1] and [3][1].
                    if (FAreaPoint == 8)
                    {
                        FCornerPoint[0] = FBaseOutPoint[0][ii - 1][jj - 1];
                        FCornerPoint[1] = FBaseOutPoint[1][ii - 1][jj - 1];
                        FBezierFPoint1[0] = FBezierPoint[0][1][1];
                        FBezierFPoint1[1] = FBezierPoint[1][1][1];
                        FBezierFPoint2[0] = FBezierPoint[0][3][1];
                        FBezierFPoint2[1] = FBezierPoint[1][3][1];
                        Fl1 = (FBaseOutPoint[0][F3GridPointX[3]][F3GridPointY[3]] - xx) * (FBaseOutPoint[0][F3GridPointX[3]][F3GridPointY[3]] - xx) + (FBaseOutPoint[1][F3GridPointX[3]][F3GridPointY[3]] - yy) * (FBaseOutPoint[1][F3GridPointX[3]][F3GridPointY[3]] - yy);
                        Fl2 = (FBaseOutPoint[0][F3GridPointX[2]][F3GridPointY[2]] - xx) * (FBaseOutPoint[0][F3GridPointX[2]][F3GridPointY[2]] - xx) + (FBaseOutPoint[1][F3GridPointX[2]][F3GridPointY[2]] - yy) * (FBaseOutPoint[1][F3GridPointX[2]][F3GridPointY[2]] - yy);
                    }
                    // Any non-negative area starts a drag anchored at the click point; a negative
                    // value falls through to the refresh.
                    if (FAreaPoint >= 0)
                    {
                        FMouse = true;
                        FPointDown.X = e.X;
                        FPointDown.Y = e.Y;
                        return;
                    }
                }
            }
            // Reached only when no corner, handle or area was picked.
            ipbOutputImage.Refresh();
            return;
        }
        //---------------------------------------------
        // 変形
        //---------------------------------------------
        private void CenterLineCalc()
        {
            // Rebuilds row F3GridPointY[1] as iW evenly spaced points on the straight line through
            // that row's points at columns F3GridPointX[0] and F3GridPointX[3].
            int iW = FBaseOutPoint[0].Length;
            // The horizontal span is truncated to whole pixels: 200.7 becomes 200.
            int countw = (int)(FBaseOutPoint[0][F3GridPointX[3]][F3GridPointY[1]] - FBaseOutPoint[0][F3GridPointX[0]][F3GridPointY[1]]);
            // Spacing spreads the span over iW - 1 gaps: a span of 200 with iW of 5 gives 50.
            double gridw = (double)countw / ((double)iW - 1);
            double gridh;
            // gridh is used only when the span is zero; it then spreads the vertical span over the
            // same number of gaps.
            if (countw == 0)
                gridh = (FBaseOutPoint[1][F3GridPointX[3]][F3GridPointY[1]] - FBaseOutPoint[1][F3GridPointX[0]][F3GridPointY[1]]) / (iW - 1);
            else
                gridh = 0;
            for (int num = 0; num < iW; num++)
            {
                // Linear interpolation: y = y0 + (y3 - y0) * (num * gridw) / (x3 - x0). With x0
                // 100, x3 300, y0 50, y3 90, gridw 50 and num 2, this gives 50 + 40 * 100 / 200 =
                // 70.
                double wx = (FBaseOutPoint[1][F3GridPointX[3]][F3GridPointY[1]] - FBaseOutPoint[1][F3GridPointX[0]][F3GridPointY[1]]) * (FBaseOutPoint[0][F3GridPointX[0]][F3GridPointY[1]] + num * gridw - FBaseOutPoint[0][F3GridPointX[0]][F3GridPointY[1]]) / (FBaseOutPoint[0][F3GridPointX[3]][F3GridPointY[1]] - FBaseOutPoint[0][F3GridPointX[0]][F3GridPointY[1]]) + FBaseOutPoint[1][F3GridPointX[0]][F3GridPointY[1]];
                // When both end points share one x, the division is 0/0 and yields NaN. y then
                // steps from FBaseOutPoint[1][0][0] by gridh per column.
                if (double.IsNaN(wx))
                    wx = FBaseOutPoint[1][0][0] + num * gridh;
                // x positions count from column 0 of this row, not from column F3GridPointX[0].
                FBaseOutPoint[0][num][F3GridPointY[1]] = FBaseOutPoint[0][0][F3GridPointY[1]] + num * gridw;
                FBaseOutPoint[1][num][F3GridPointY[1]] = wx;
                // All 17 FOutPoint layers get the same point, so each stays equal to FBaseOutPoint
                // along this row.
                for (int nn = 0; nn < 17; nn++)
                {
                    FOutPoint[nn][0][num][F3GridPointY[1]] = FBaseOutPoint[0][num][F3GridPointY[1]];
                    FOutPoint[nn][1][num][F3GridPointY[1]] = FBaseOutPoint[1][num][F3GridPointY[1]];
                }
            }
        }
    }
}
