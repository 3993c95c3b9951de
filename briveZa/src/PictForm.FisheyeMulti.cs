/*
 * Adds to PictForm a grid-dragging routine, a triangle coordinate filler and a two-stage radial
 * image remap, plus window and image accessors. FisheyeMultiInit must run first: it unwraps the
 * source image into a polar image held in myFisheyeMultiDataImage, with one row per radius and one
 * column per angle. Each FisheyeMulti call then resamples those rows radially through
 * FisheyeMultiRate into myFisheyeMultiDataImageTemp. It then finds each output pixel's radius and
 * angle and samples that temporary image bilinearly. AreaPointMove moves one corner of the
 * FBaseOutPoint grid and two FBezierPoint entries. It calls LineReconstruction to respace two
 * border lines, rebuilds the interior nodes and copies every changed node into the first 17 layers
 * of FOutPoint.
 */
namespace briveZa {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using iUtility;
    using static iUtility.iEnum;

    public partial class PictForm : iUtility.iStickParentWindow {

        /// <summary>
        /// Builds the affine map that sends (u1,v1),(u2,v2),(u3,v3) to (x1,y1),(x2,y2),(x3,y3), as
        /// x = A*u + B*v + D and y = E*u + G*v + H. It then writes that map into mapAdr for every
        /// integer (u,v) pixel inside the (u,v) triangle. Pixels outside the triangle keep their
        /// old values, so adjacent triangles can fill one shared map.
        /// </summary>
        private void CalcTriangle(double[][][] mapAdr, int width, int height, double x1, double y1, 
            double x2, double y2, double x3, double y3, double u1, double v1,
            double u2, double v2, double u3, double v3) {

            double A, B, D, E, G, H;
            // K is the determinant of the rows (u,1), (v,1) for the three points, and every
            // coefficient is divided by it, so the three (u,v) points must not lie on one line.
            double K = u1 * v2 + u2 * v3 + u3 * v1 - u2 * v1 - u3 * v2 - u1 * v3;
            // Example: (u,v) points (0,0),(1,0),(0,1) with x values 10,12,10 give K = 1, A = 2, B
            // = 0 and D = 10, so x = 2u + 10, which yields 10 at u=0 and 12 at u=1.
            A = (x1 * v2 + x2 * v3 + x3 * v1 - x2 * v1 - x3 * v2 - x1 * v3) / K;
            B = (u1 * x2 + u2 * x3 + u3 * x1 - u2 * x1 - u3 * x2 - u1 * x3) / K;
            D = (u1 * v2 * x3 + u2 * v3 * x1 + u3 * v1 * x2 - u2 * v1 * x3 - u3 * v2 * x1 - u1 * v3 * x2) / K;
            E = (y1 * v2 + y2 * v3 + y3 * v1 - y2 * v1 - y3 * v2 - y1 * v3) / K;
            G = (u1 * y2 + u2 * y3 + u3 * y1 - u2 * y1 - u3 * y2 - u1 * y3) / K;
            H = (u1 * v2 * y3 + u2 * v3 * y1 + u3 * v1 * y2 - u2 * v1 * y3 - u3 * v2 * y1 - u1 * v3 * y2) / K;

            int i, j;
            // The triangle's bounding box is truncated to ints and clamped to 0..width-1 and
            // 0..height-1, so the loops never index outside mapAdr.
            int offsetX = (int)Math.Min(Math.Min(u1, u2), u3);
            offsetX = offsetX < 0 ? 0 : offsetX;
            int MaxX = (int)Math.Max(Math.Max(u1, u2), u3);
            MaxX = MaxX >= width ? width - 1 : MaxX;
           
            int offsetY = (int)Math.Min(Math.Min(v1, v2), v3);
            offsetY = offsetY < 0 ? 0 : offsetY;
            int MaxY = (int)Math.Max(Math.Max(v1, v2), v3);
            MaxY = MaxY >= height ? height - 1 : MaxY;

            for (i = offsetY; i <= MaxY; i++) {
                for (j = offsetX; j <= MaxX; j++) {

                    // Each of A1..A3 is the cross product of two corner-to-pixel vectors, so its
                    // sign shows which side of one triangle edge the pixel (j,i) lies on.
                    double A1 = (double)((u1 - j) * (v2 - i) - (u2 - j) * (v1 - i));
                    double A2 = (double)((u2 - j) * (v3 - i) - (u3 - j) * (v2 - i));
                    double A3 = (double)((u3 - j) * (v1 - i) - (u1 - j) * (v3 - i));

                    // A pixel counts as inside when all three signs agree, in either direction.
                    // This accepts both clockwise and counter-clockwise triangles, and a zero
                    // counts as inside, so pixels on an edge are filled too.
                    if ((A1 >= 0 && A2 >= 0 && A3 >= 0) || (A1 <= 0 && A2 <= 0 && A3 <= 0)) {
                        // mapAdr is indexed [plane][x][y]: plane 0 holds the mapped x and plane 1
                        // the mapped y for pixel column j, row i.
                        mapAdr[0][j][i] = A * (float)j + B * (float)i + D;
                        mapAdr[1][j][i] = E * (float)j + G * (float)i + H;
                    }

                }
            }

        }

        /// <summary>
        /// Moves the grid corner chosen by Area by the pointer offset (ex,ey) from FPointDown,
        /// enlarged by a distance-based factor. It moves two FBezierPoint entries by the same
        /// amount, then respaces the border lines and interior nodes of FBaseOutPoint.
        /// </summary>
        private void AreaPointMove(int Area, int ex, int ey) {

            // The grid size comes from FPaintPoint, and FBaseOutPoint, FOutPoint and the loops
            // below are indexed on the assumption that they share it.
            int width = FPaintPoint[0].Length;
            int height = FPaintPoint[0][0].Length;
            int x, y;
            double upw, uph;
            double hdis, vdis;

            int dx1 = 0;
            int dy1 = 0;
            int sx1 = 0;
            int sy1 = 0;
            int dx2 = 0;
            int dy2 = 0;

            // When Fl1 exceeds Fl2 the moved point is an inner grid node picked from
            // F3GridPointX/F3GridPointY. Otherwise it is the outer corner of the grid itself.
            if (Fl1 > Fl2) { 
                // Only Areas 0, 2, 6 and 8 move anything. Each picks one FBaseOutPoint node
                // (dx1,dy1) and two FBezierPoint entries (sx1,sy1) and (dx2,dy2); every other Area
                // returns with nothing changed.
                switch (Area) {
                    case 0: 
                        dx1 = F3GridPointX[1]; 
                        dy1 = F3GridPointY[1];
                        sx1 = 0; 
                        sy1 = 0;
                        dx2 = 2; 
                        dy2 = 0;
                        break;
                    case 1: 
                        return;
                    case 2: 
                        dx1 = F3GridPointX[2];
                        dy1 = F3GridPointY[1];
                        sx1 = 0; 
                        sy1 = 1;
                        dx2 = 3; 
                        dy2 = 0;
                        break;
                    case 3: 
                    case 4: 
                    case 5: 
                        return;
                    case 6:
                        dx1 = F3GridPointX[1];
                        dy1 = F3GridPointY[2];
                        sx1 = 1;
                        sy1 = 0;
                        dx2 = 2;
                        dy2 = 1;
                        break;
                    case 7: 
                        return;
                    case 8: 
                        dx1 = F3GridPointX[2];
                        dy1 = F3GridPointY[2];
                        sx1 = 1;
                        sy1 = 1;
                        dx2 = 3;
                        dy2 = 1;
                        break;
                    default:
                        return;
                }
            } else { 
                switch (Area) {
                    case 0: 
                        dx1 = 0; 
                        dy1 = 0;
                        sx1 = 0; 
                        sy1 = 0;
                        dx2 = 2; 
                        dy2 = 0;
                        break;
                    case 1: 
                        return;
                    case 2: 
                        dx1 = width - 1;
                        dy1 = 0;
                        sx1 = 0;
                        sy1 = 1;
                        dx2 = 3;
                        dy2 = 0;
                        break;
                    case 3: 
                    case 4: 
                    case 5: 
                        return;
                    case 6: 
                        dx1 = 0;
                        dy1 = height - 1;
                        sx1 = 1;
                        sy1 = 0;
                        dx2 = 2;
                        dy2 = 1;
                        break;
                    case 7: 
                        return;
                    case 8: 
                        dx1 = width - 1;
                        dy1 = height - 1;
                        sx1 = 1;
                        sy1 = 1;
                        dx2 = 3;
                        dy2 = 1;
                        break;
                    default:
                        return;
                }
            }

            // These three fixed values shape colCng below: the base 0.1 sets its smallest value
            // and 0.5 × 0.1 scales the length in the exponent.
            float MouseRate = 1.0f; 
            float ColorAlpha = 0.1f;
            float AnimationSpeed = 0.500f;
            float colCng;

            // colCng = 0.1^exp(-0.05 × L) + 1, where L is iLine.EuclideanLength of the pointer
            // relative to FPointDraw and the node's current position. For L = 0 it is 1.1; for L =
            // 20, exp(-1) ≈ 0.368 gives 0.1^0.368 ≈ 0.429, so 1.429; for large L it nears 2.
            colCng = (float)(Math.Pow(MouseRate * ColorAlpha, 
                Math.Exp(-AnimationSpeed * ((float)iLine.EuclideanLength(((double)ex - FPointDraw.X), 
                (double)ey - FPointDraw.Y, FBaseOutPoint[0][dx1][dy1], FBaseOutPoint[1][dx1][dy1]) * 0.1f)))) + 1.0f;
            double colXx, colYy;
            // The offset is taken from FPointDown and added to stored starting values
            // (FCornerPoint, FBezierFPoint1, FBezierFPoint2), not to current positions. Repeated
            // calls during one drag therefore do not pile up.
            colXx = (double)ex - FPointDown.X;
            colYy = (double)ey - FPointDown.Y;

            FBaseOutPoint[0][dx1][dy1] = FCornerPoint[0] + colXx * colCng;
            FBaseOutPoint[1][dx1][dy1] = FCornerPoint[1] + colYy * colCng;
            FBezierPoint[0][sx1][sy1] = FBezierFPoint1[0] + colXx * colCng;
            FBezierPoint[1][sx1][sy1] = FBezierFPoint1[1] + colYy * colCng;
            FBezierPoint[0][dx2][dy2] = FBezierFPoint2[0] + colXx * colCng;
            FBezierPoint[1][dx2][dy2] = FBezierFPoint2[1] + colYy * colCng;

            // The branch follows the FAreaPoint field, not the Area argument. Corner 0 respaces
            // the top row and left column, 2 the top row and right column, 6 the bottom row and
            // left column, and 8 the bottom row and right column.
            if (FAreaPoint == 0) {
                hdis = FBaseOutPoint[0][width - 1][0] - FBaseOutPoint[0][0][0];
                vdis = FBaseOutPoint[1][0][height - 1] - FBaseOutPoint[1][0][0];
                // upw and uph are the average node spacing along the chosen edges. For example, a
                // top row running from x = 0 to x = 300 on a grid 4 nodes wide gives upw = 100.
                upw = hdis / (float)(width - 1);
                uph = vdis / (float)(height - 1);

                LineReconstruction(0, upw, uph);
                LineReconstruction(2, upw, uph);

            } else if (FAreaPoint == 2) {
                hdis = FBaseOutPoint[0][width - 1][0] - FBaseOutPoint[0][0][0];
                vdis = FBaseOutPoint[1][width - 1][height - 1] - FBaseOutPoint[1][width - 1][0];
                upw = hdis / (float)(width - 1);
                uph = vdis / (float)(height - 1);

                LineReconstruction(0, upw, uph);
                LineReconstruction(3, upw, uph);

            } else if (FAreaPoint == 6) {
                hdis = FBaseOutPoint[0][width - 1][height - 1] - FBaseOutPoint[0][0][height - 1];
                vdis = FBaseOutPoint[1][0][height - 1] - FBaseOutPoint[1][0][0];
                upw = hdis / (float)(width - 1);
                uph = vdis / (float)(height - 1);

                LineReconstruction(1, upw, uph);
                LineReconstruction(2, upw, uph);

            } else if (FAreaPoint == 8) {
                hdis = FBaseOutPoint[0][width - 1][height - 1] - FBaseOutPoint[0][0][height - 1];
                vdis = FBaseOutPoint[1][width - 1][height - 1] - FBaseOutPoint[1][width - 1][0];
                upw = hdis / (float)(width - 1);
                uph = vdis / (float)(height - 1);

                LineReconstruction(1, upw, uph);
                LineReconstruction(3, upw, uph);

            } else {
                // Any other FAreaPoint value stops here, after the node and handles have moved but
                // before any line or interior node is rebuilt.
                return;
            }

            // Only interior nodes (1..width-2, 1..height-2) are rebuilt here; the border rows and
            // columns keep what LineReconstruction or earlier calls left. Grids 2 or fewer nodes
            // wide or tall skip this loop.
            for (x = 1; x < width - 1; x++) {
                // The column's top-to-bottom span is cut to an int before division. A span of
                // 300.7 with height 4 becomes 300, giving uph = 100.
                vdis = (int)(FBaseOutPoint[1][x][height - 1] - FBaseOutPoint[1][x][0]);
                uph = (float)vdis / (float)(height - 1);

                for (y = 1; y < height - 1; y++) {
                    hdis = (int)(FBaseOutPoint[0][width - 1][y] - FBaseOutPoint[0][0][y]);
                    upw = (float)hdis / (float)(width - 1);

                    // Each interior node takes its x from the left end of its row plus x spacings
                    // of that row, and its y from the top of its column plus y spacings of that
                    // column.
                    FBaseOutPoint[0][x][y] = FBaseOutPoint[0][0][y] + x * upw;
                    FBaseOutPoint[1][x][y] = FBaseOutPoint[1][x][0] + y * uph;

                    // Every FOutPoint layer from 0 to 16 receives the same node, so all 17 copies
                    // stay equal after a drag.
                    for (int z = 0; z < 17; z++) {
                        FOutPoint[z][0][x][y] = FBaseOutPoint[0][x][y];
                        FOutPoint[z][1][x][y] = FBaseOutPoint[1][x][y];
                    }
                }
            }
        }

        /// <summary>
        /// Respaces one border line of FBaseOutPoint into equal steps: lineno 0 is the top row, 1
        /// the bottom row, 2 the left column and 3 the right column. Each node is placed on the
        /// straight line through that border's two end nodes. Any other lineno changes nothing.
        /// </summary>
        private void LineReconstruction(int lineno, double pwidth, double pheight) {

            int width = FBaseOutPoint[0].Length;
            int height = FBaseOutPoint[0][0].Length;
            int x;
            double Hxdis;

            int y;
            double Vxdis;

            double Hxdis1;

            double Vxdis1;

            switch (lineno) {
                case 0: 
                    for (x = 0; x < width; x++) {
                        // For the top row, y is interpolated linearly against x between the row's
                        // two ends, so those ends must have different x values. Example: ends
                        // (0,0) and (300,30) with width 4 and pwidth 100 give nodes at x 0, 100,
                        // 200, 300 and y 0, 10, 20, 30.
                        Hxdis = (FBaseOutPoint[1][width - 1][0] - FBaseOutPoint[1][0][0]) * (FBaseOutPoint[0][0][0] + x * pwidth - FBaseOutPoint[0][0][0])
                                        / (FBaseOutPoint[0][width - 1][0] - FBaseOutPoint[0][0][0]) + FBaseOutPoint[1][0][0];

                        // At x = 0 this rewrites the start with its own value. The end node lands
                        // back on the row's end only when pwidth came from this same row's span,
                        // as it does for FAreaPoint 0 and 2.
                        FBaseOutPoint[0][x][0] = FBaseOutPoint[0][0][0] + x * pwidth;
                        FBaseOutPoint[1][x][0] = Hxdis;

                        // The respaced node is mirrored into all 17 FOutPoint layers, as in the
                        // interior rebuild of AreaPointMove.
                        for (y = 0; y < 17; y++) {
                            FOutPoint[y][0][x][0] = FBaseOutPoint[0][x][0];
                            FOutPoint[y][1][x][0] = FBaseOutPoint[1][x][0];
                        }
                    }
                    break;

                case 1: 
                    for (x = 0; x < width; x++) {
                        // The bottom row is handled like the top row, reading its ends at row
                        // height-1.
                        Vxdis = (FBaseOutPoint[1][width - 1][height - 1] - FBaseOutPoint[1][0][height - 1]) * (FBaseOutPoint[0][0][height - 1] + x * pwidth - FBaseOutPoint[0][0][height - 1])
                                / (FBaseOutPoint[0][width - 1][height - 1] - FBaseOutPoint[0][0][height - 1]) + FBaseOutPoint[1][0][height - 1];

                        FBaseOutPoint[0][x][height - 1] = FBaseOutPoint[0][0][height - 1] + x * pwidth;
                        FBaseOutPoint[1][x][height - 1] = Vxdis;

                        for (y = 0; y < 17; y++) {
                            FOutPoint[y][0][x][height - 1] = FBaseOutPoint[0][x][height - 1];
                            FOutPoint[y][1][x][height - 1] = FBaseOutPoint[1][x][height - 1];
                        }
                    }
                    break;

                case 2: 
                    for (x = 0; x < height; x++) {
                        // For the left column the roles swap: y advances by pheight and x is
                        // interpolated against y, so the column's ends must differ in y.
                        Hxdis1 = (FBaseOutPoint[0][0][height - 1] - FBaseOutPoint[0][0][0]) * (FBaseOutPoint[1][0][0] + x * pheight - FBaseOutPoint[1][0][0])
                                    / (FBaseOutPoint[1][0][height - 1] - FBaseOutPoint[1][0][0]) + FBaseOutPoint[0][0][0];

                        FBaseOutPoint[0][0][x] = Hxdis1;
                        FBaseOutPoint[1][0][x] = FBaseOutPoint[1][0][0] + x * pheight;

                        for (y = 0; y < 17; y++) {
                            FOutPoint[y][0][0][x] = FBaseOutPoint[0][0][x];
                            FOutPoint[y][1][0][x] = FBaseOutPoint[1][0][x];
                        }
                    }
                    break;

                case 3: 
                    for (x = 0; x < height; x++) {
                        // The right column is handled like the left one, reading its ends at
                        // column width-1.
                        Vxdis1 = (FBaseOutPoint[0][width - 1][height - 1] - FBaseOutPoint[0][width - 1][0]) * (FBaseOutPoint[1][width - 1][0] + x * pheight - FBaseOutPoint[1][width - 1][0])
                                    / (FBaseOutPoint[1][width - 1][height - 1] - FBaseOutPoint[1][width - 1][0]) + FBaseOutPoint[0][width - 1][0];

                        FBaseOutPoint[0][width - 1][x] = Vxdis1;
                        FBaseOutPoint[1][width - 1][x] = FBaseOutPoint[1][width - 1][0] + x * pheight;

                        for (y = 0; y < 17; y++) {
                            FOutPoint[y][0][width - 1][x] = FBaseOutPoint[0][width - 1][x];
                            FOutPoint[y][1][width - 1][x] = FBaseOutPoint[1][width - 1][x];
                        }
                    }
                    break;

                default: break;
            }

        }

        /// <summary>
        /// Prepares the polar image that both FisheyeMulti overloads read. Until it has run,
        /// myFisheyeMultiDataImage may be null and those overloads return without drawing.
        /// </summary>
        public void FisheyeMultiInit() {

            // Both 1×1 images are placeholders. FisheyeMultiDescartes replaces the first through
            // its ref parameter, and FisheyeMultiRate replaces the second on every FisheyeMulti
            // call.
            myFisheyeMultiDataImage = new iImage(1, 1);
            myFisheyeMultiDataImageTemp = new iImage(1, 1);

            FisheyeMultiDescartes(ref FSrcImage, ref myFisheyeMultiDataImage);
        }

        /// <summary>
        /// Unwraps srcImage around its centre into destImage. Row y samples the circle of radius
        /// y+1, and columns sweep the angle from -π to π. Both images are planar: each channel is a
        /// block of row-major floats, with channel c at offset c × plane size.
        /// </summary>
        private unsafe void FisheyeMultiDescartes(ref iImage srcImage, ref iImage destImage) {
            int height, width, depth;
            height = srcImage.Height;
            width = srcImage.Width;
            depth = srcImage.Depth;

            int mh, sh, mw, sw;
            double Dsum, Gsum;

            mh = height / 2; mw = width / 2;
            // r is half the image diagonal and hw the circle length at that radius. For a 200×100
            // image, mh = 50 and mw = 100, so r = 111, hw = 697 and ew = 348, giving a 697×111
            // polar image.
            int r = (int)Math.Sqrt(mh * mh + mw * mw);
            int hw = (int)(r * 2.0 * Math.PI);
            int ew = hw / 2;

            destImage = new iImage(hw, r, depth);

            int destSize = r * hw;
            int srcSize = height * width;

            float* pd = null;
            float* pd1 = null;
            float* pd2 = null;
            float* pd3 = null;
            float* ps = null;

            // The fixed statement takes the address of element destSize × 3, so destImage's buffer
            // must hold at least four planes.
            fixed (float* d = &destImage.myData[0], d1 = &destImage.myData[destSize],
                   d2 = &destImage.myData[destSize * 2], d3 = &destImage.myData[destSize * 3],
                   s = &srcImage.myData[0]) {
                pd = d;
                pd1 = d1;
                pd2 = d2;
                pd3 = d3;
                ps = s;

                // Each row reads a single radius. It is set when a row starts, where x equals -ew,
                // to r - (r-1-y) = y + 1, so row 0 samples radius 1 and the last row radius r.
                Dsum = r - (r - 1);
                for (int i = 0; i < destSize; ++i) {
                    int y = i / hw;
                    int x = i % hw - ew;
                    if (x == -ew) {
                        Dsum = r - (r - 1 - y);
                    }

                    // The column maps linearly to the angle. With ew = 348, column 0 (x = -348)
                    // gives -π, the middle column 0 and the last column (x = 348) gives π.
                    Gsum = 2 * Math.PI * (x / (ew * 2.0));

                    double mx = Dsum * Math.Cos(Gsum);
                    double my = Dsum * Math.Sin(Gsum);

                    // Casting to int truncates toward zero, so 1 is subtracted for negative values
                    // to get the floor. For exact negative integers like -2.0 this gives -3 with a
                    // fraction of 1.0, which the check below turns back into -2 with fraction 0.
                    if (mx >= 0) {
                        sw = (int)mx;
                    } else {
                        sw = (int)mx - 1;
                    }

                    double gw = mx - sw;
                    if (gw >= 1.0) {
                        gw -= 1;
                        sw += 1;
                    }

                    if (my >= 0) {
                        sh = (int)my;
                    } else {
                        sh = (int)my - 1;
                    }

                    double gh = my - sh;
                    if (gh >= 1.0) {
                        gh -= 1;
                        sh += 1;
                    }

                    // Offsets are measured from the centre (mh, mw). The cosine part moves along
                    // source rows (sw is the row) and the sine part along source columns (sh is
                    // the column).
                    sw += mh;
                    sh += mw;

                    // Samples outside the source only advance the output pointers, so those pixels
                    // keep whatever the new destImage held.
                    if (sw < 0 || sh < 0 || sw >= height || sh >= width) {
                        pd++; pd1++; pd2++; pd3++;
                    } else if (sw == height - 1 || sh == width - 1) {
                        int prm = width * sw + sh;

                        *pd++ = ps[prm];
                        *pd1++ = ps[srcSize + prm];
                        *pd2++ = ps[srcSize * 2 + prm];
                        *pd3++ = ps[srcSize * 3 + prm];

                    } else {
                        // prm1..prm4 are the 2×2 block from (sw,sh) to (sw+1,sh+1). Channels 0-2
                        // are blended along the column by gh and then across rows by gw; channel 3
                        // is copied from the top-left sample.
                        int prm1 = width * sw + sh;
                        int prm2 = prm1 + 1;
                        int prm3 = width * (sw + 1) + sh;
                        int prm4 = prm3 + 1;

                        double R1 = (ps[prm2] - ps[prm1]) * gh + ps[prm1];
                        double A1 = (ps[srcSize + prm2] - ps[srcSize + prm1]) * gh
                                    + ps[srcSize + prm1];
                        double S1 = (ps[srcSize * 2 + prm2] - ps[srcSize * 2 + prm1]) * gh
                                    + ps[srcSize * 2 + prm1];
                        double G1 = (ps[prm4] - ps[prm3]) * gh + ps[prm3];
                        double B1 = (ps[srcSize + prm4] - ps[srcSize + prm3]) * gh
                                    + ps[srcSize + prm3];
                        double I1 = (ps[srcSize * 2 + prm4] - ps[srcSize * 2 + prm3]) * gh
                                    + ps[srcSize * 2 + prm3];

                        *pd++ = (float)((G1 - R1) * gw + R1);
                        *pd1++ = (float)((B1 - A1) * gw + A1);
                        *pd2++ = (float)((I1 - S1) * gw + S1);
                        *pd3++ = ps[srcSize * 3 + prm1];
                    }
                }
            }
        }

        /// <summary>
        /// Resamples descartesImage row by row, so output row x reads source row fy and columns
        /// stay unchanged. fy blends x itself (weight 1-sigma) with a compressive curve set by
        /// alpha/srcHig (weight sigma). destImage is newly allocated at the same size.
        /// </summary>
        private unsafe void FisheyeMultiRate(double sigma, double alpha, int srcHig, int srcWid, ref iImage descartesImage, ref iImage destImage) {
            int x, y, y1, x1;
            int height, width, depth;
            double Rate, fdis, fy;

            height = descartesImage.Height;
            width = descartesImage.Width;
            depth = descartesImage.Depth;

            // Rate here is the curve's factor at the last row, and fdis = (height-1)/Rate.
            // height/fdis is then used to stretch the curve back across the rows.
            Rate = (alpha / srcHig) * (height - 1) + 1.0;

            fdis = (height - 1) / Rate;

            destImage = new iImage(width, height, depth);

            float* pd = null;
            float* pd1 = null;
            float* pd2 = null;
            float* pd3 = null;
            float* ps = null;

            fixed (float* d = &destImage.myData[0], d1 = &destImage.myData[width * height],
                   d2 = &destImage.myData[width * height * 2], d3 = &destImage.myData[width * height * 3],
                   s = &descartesImage.myData[0]) {
                pd = d;
                pd1 = d1;
                pd2 = d2;
                pd3 = d3;
                ps = s;
                fy = 0;

                for (int i = 0; i < height * width; ++i) {
                    x = i / width;
                    y = i % width;

                    // fy depends only on the row, so it is computed once, when each row begins at
                    // column 0.
                    if (y == 0) {
                        Rate = (alpha / srcHig) * (x) + 1.0;
                        Rate = (x / Rate) * (height / fdis);
                        // Worked example: height 11, srcHig 10, alpha 1 give a final-row Rate of
                        // 2, fdis = 5 and height/fdis = 2.2. Row 5 gets 5/1.5 × 2.2 ≈ 7.33, and
                        // with sigma 0.5 fy = 2.5 + 3.67 ≈ 6.17, so it blends source rows 6 and 7
                        // by 0.17.
                        fy = x * (1.0 - sigma) + Rate * sigma;
                    }

                    // This is the same floor-with-correction as in FisheyeMultiDescartes,
                    // splitting fy into row x1 and fraction tmp.
                    if (fy >= 0) {
                        x1 = (int)fy;
                    } else {
                        x1 = (int)fy - 1;
                    }

                    y1 = y;

                    double tmp = fy - x1;
                    if (tmp >= 1) {
                        tmp -= 1;
                        x1 += 1;
                    }

                    if (x1 >= 0 && x1 < height) {
                        // On the last row or column the source pixel is copied unblended.
                        if (x1 == height - 1 || y1 == width - 1) {
                            int prm = width * x1 + y1;
                            *pd++ = ps[prm];
                            *pd1++ = ps[width * height + prm];
                            *pd2++ = ps[width * height * 2 + prm];
                            *pd3++ = ps[width * height * 3 + prm];
                        }else {
                            // Channels 0-2 are blended only between rows x1 and x1+1 of the same
                            // column; channel 3 is copied from row x1.
                            int prm = width * x1 + y1;
                            int prm2 = width * (x1 + 1) + y1;

                            *pd++ = (float)((ps[prm2] - ps[prm]) * tmp + ps[prm]);
                            *pd1++ = (float)((ps[width * height + prm2] - ps[width * height + prm]) * tmp
                                        + ps[width * height + prm]);
                            *pd2++ = (float)((ps[width * height * 2 + prm2] - ps[width * height * 2 + prm]) * tmp
                                        + ps[width * height * 2 + prm]);
                            *pd3++ = ps[width * height * 3 + prm];
                        }
                    }   
                }
            }
        }

        private void FisheyeMultiPaint(PaintEventArgs e) {
          
        }

        /// <summary>
        /// Runs the warp from FSrcImage into FDestImage.
        /// </summary>
        public void FisheyeMulti(double sigma, double alpha, bool edge) {
            FisheyeMulti(sigma, alpha, edge, ref FSrcImage, ref FDestImage);
        }

        /// <summary>
        /// Fills destImage pixel by pixel from myFisheyeMultiDataImageTemp. Each pixel's distance
        /// from the centre chooses a polar row, its angle chooses a polar column, and the four
        /// neighbouring polar pixels are blended. destImage's existing buffer is written in place
        /// and must match srcImage in size.
        /// </summary>
        public unsafe void FisheyeMulti(double sigma, double alpha, bool edge, ref iImage srcImage, ref iImage destImage) {
            int height, width;
            int height1, width1;
            height = srcImage.Height;
            width = srcImage.Width;

            int mh, mw, gh, gw; 
            mh = height / 2; mw = width / 2;

            // Without FisheyeMultiInit having built the polar image, nothing is drawn.
            if(myFisheyeMultiDataImage == null) {
                return;
            }

            height1 = myFisheyeMultiDataImage.Height;
            width1 = myFisheyeMultiDataImage.Width;

            // The row resampling is redone on every call, so changing sigma or alpha takes effect
            // without calling FisheyeMultiInit again.
            FisheyeMultiRate(sigma, alpha, height, width, ref myFisheyeMultiDataImage, ref myFisheyeMultiDataImageTemp);

            // Ang is -π, so Xx1 is -1 and Yy1 is sin(-π), which in double arithmetic is a tiny
            // nonzero value rather than exactly 0.
            double Ang = -180.0 * Math.PI / 180.0;
            double Xx1 = Math.Cos(Ang);
            double Yy1 = Math.Sin(Ang);

            // Four planes of width × height floats are addressed in destImage, so its buffer must
            // hold all four.
            fixed (float* d = &destImage.myData[0], d1 = &destImage.myData[width * height],
                   d2 = &destImage.myData[width * height * 2], d3 = &destImage.myData[width * height * 3],
                   s = &myFisheyeMultiDataImageTemp.myData[0]) {
                float* pd = d;
                float* pd1 = d1;
                float* pd2 = d2;
                float* pd3 = d3;
                float* ps = s;

                for (int i = 0; i < height * width; ++i) {
                    // gh is the row and gw the column offset from the centre (mh, mw).
                    gh = i / width - mh;
                    gw = i % width - mw;

                    // This rotates the offset by Ang, giving Xx ≈ -gh and Yy ≈ -gw. Dis is the
                    // distance from the centre and becomes the polar row.
                    double Xx = gw * Yy1 + gh * Xx1;
                    double Yy = gw * Xx1 - gh * Yy1;
                    double Dis = Math.Sqrt(Xx * Xx + Yy * Yy);
                    double Gsum = 0;

                    // The angle comes from -atan(Xx/Yy), with π added when Yy is negative to cover
                    // the full circle. When Yy is exactly 0, the division is avoided and fixed
                    // angles are used.
                    if (Yy == 0) {
                        if (Xx >= 0) {
                            Gsum = 1.5707963267948966;
                        } else {
                            Gsum = 4.71238898038469;
                        }
                    } else {
                        Gsum = -(Math.Atan(Xx / Yy));
                    }

                    if (Yy < 0) {
                        Gsum += 3.141592653589793;
                    }

                    // A fixed offset is added and the angle scaled to a polar column. Example: gh
                    // = 0, gw = -10 gives Yy = 10, Xx ≈ 0 and an angle near the offset, so a
                    // column about a quarter of width1.
                    Gsum += 1.5707806188316287;
                    Gsum = width1 * (Gsum / (2 * Math.PI));

                    int fx, fy;
                    // Dis and Gsum are floored the same way as in the other methods, giving row fx
                    // with fraction tmp and column fy with fraction tmp2.
                    if (Dis >= 0) {
                        fx = (int)Dis;
                    } else {
                        fx = (int)Dis - 1;
                    }

                    double tmp = Dis - fx;
                    if (tmp >= 1) {
                        tmp -= 1;
                        fx += 1;
                    }

                    if (Gsum >= 0) {
                        fy = (int)Gsum;
                    } else {
                        fy = (int)Gsum - 1;
                    }

                    double tmp2 = Gsum - fy;
                    if (tmp2 >= 1) {
                        tmp2 -= 1;
                        fy += 1;
                    }

                    // Pixels mapping outside the polar image are skipped, leaving destImage's
                    // previous values there.
                    if (fx < 0 || fy < 0 || fx >= height1 || fy >= width1) {
                        pd++; pd1++; pd2++; pd3++;
                    } else if (fx == height1 - 1 || fy == width1 - 1) {
                        int prm = width1 * fx + fy;
                        *pd++ = ps[prm];
                        *pd1++ = ps[height1 * width1 + prm];
                        *pd2++ = ps[height1 * width1 * 2 + prm];
                        *pd3++ = ps[height1 * width1 * 3 + prm];
                    } else {
                        // Channels 0-2 are blended along the polar column by tmp2 on rows fx and
                        // fx+1, then between those rows by tmp. Channel 3 is copied from (fx, fy).
                        int prm = width1 * fx + fy;
                        int prm2 = prm + 1;
                        int prm3 = width1 * (fx + 1) + fy;
                        int prm4 = prm3 + 1;

                        double x1 = (ps[prm2] - ps[prm]) * tmp2 + ps[prm];
                        double y1 = (ps[height1 * width1 + prm2] - ps[height1 * width1 + prm]) * tmp2
                                    + ps[height1 * width1 + prm];
                        double z1 = (ps[height1 * width1 * 2 + prm2] - ps[height1 * width1 * 2 + prm]) * tmp2
                                    + ps[height1 * width1 * 2 + prm];

                        double x2 = (ps[prm4] - ps[prm3]) * tmp2 + ps[prm3];
                        double y2 = (ps[height1 * width1 + prm4] - ps[height1 * width1 + prm3]) * tmp2
                                    + ps[height1 * width1 + prm3];
                        double z2 = (ps[height1 * width1 * 2 + prm4] - ps[height1 * width1 * 2 + prm3]) * tmp2
                                    + ps[height1 * width1 * 2 + prm3];

                        *pd++ = (float)((x2 - x1) * tmp + x1);
                        *pd1++ = (float)((y2 - y1) * tmp + y1);
                        *pd2++ = (float)((z2 - z1) * tmp + z1);
                        *pd3++ = ps[height1 * width1 * 3 + prm];
                    }
                }
            }

        }

        /// <summary>
        /// Runs the scaled warp from FSrcImage into FDestImage.
        /// </summary>
        public void FisheyeMulti(double sigma, double alpha, double scale, bool edge) {
            FisheyeMulti(sigma, alpha, scale, edge, ref FSrcImage, ref FDestImage);
        }

        /// <summary>
        /// Does the same polar lookup as the overload above but divides the distance by 1 + scale
        /// before choosing the row. It writes through the image indexer, whose arguments are
        /// column, row and channel.
        /// </summary>
        public void FisheyeMulti(double sigma, double alpha, double scale, bool edge, ref iImage srcImage, ref iImage destImage) {          
            int x, y, gh, gw, height, height1, width, width1, depth;
            height = srcImage.Height;
            width = srcImage.Width;
            depth = srcImage.Depth;

            int mh, mw;
            mh = height / 2; mw = width / 2;

            if(myFisheyeMultiDataImage == null) {
                return;
            }

            height1 = myFisheyeMultiDataImage.Height;
            width1 = myFisheyeMultiDataImage.Width;

            FisheyeMultiRate(sigma, alpha, height, width, ref myFisheyeMultiDataImage, ref myFisheyeMultiDataImageTemp);

            double Ang = -180 * Math.PI / 180.0;
            double Xx1 = Math.Cos(Ang);
            double Yy1 = Math.Sin(Ang);

            // h runs from -mh to mh-1 and w from -mw to mw-1. For an odd width or height, the last
            // column or row is not written.
            for (int h = -mh; h < mh; ++h) {
                for (int w = -mw; w < mw; ++w) {
                    double Xx = w * Yy1 + h * Xx1;
                    double Yy = w * Xx1 - h * Yy1;
                    double Dis = Math.Sqrt(Xx * Xx + Yy * Yy);
                    double Gsum = 0;

                    if (Yy == 0) {
                        if (Xx >= 0) {
                            Gsum = 1.5707963267948966;
                        } else {
                            Gsum = 4.71238898038469;
                        }
                    } else {
                        Gsum = -(Math.Atan(Xx / Yy));
                    }

                    if (Yy < 0) {
                        Gsum += 3.141592653589793;
                    }

                    Gsum += 1.5707806188316287;
                    Gsum = width1 * (Gsum / (2 * Math.PI));

                    // Dividing by 1 + scale reads a smaller radius for the same pixel. With scale
                    // 1 a pixel 40 from the centre reads polar row 20, enlarging the image around
                    // the centre by 2.
                    Dis /= (1 + scale); 

                    if (Dis >= 0) {
                        x = (int)Dis;
                    } else {
                        x = (int)Dis - 1;
                    }

                    double tmp = Dis - x;
                    if (tmp >= 1) {
                        tmp -= 1;
                        x += 1;
                    }

                    if (Gsum >= 0) {
                        y = (int)Gsum;
                    } else {
                        y = (int)Gsum - 1;
                    }

                    double tmp2 = Gsum - y;
                    if (tmp2 >= 1) {
                        tmp2 -= 1;
                        y += 1;
                    }

                    // gh and gw turn the centred loop indices back into output row and column.
                    gh = h + mh;
                    gw = w + mw;

                    if (x >= 0 && y >= 0 && x < height1 && y < width1 && gh >= 0 && gw >= 0 && gh < height && gw < width) {
                        // On the last polar row or column, every one of the depth channels is
                        // copied unblended.
                        if (x == height1 - 1 || y == width1 - 1) {
                            for (int z = 0; z < depth; z++) {
                                destImage[gw, gh, z] = myFisheyeMultiDataImageTemp[y, x, z];
                            }
                        } else {
                            // The indexer's first argument is the polar column y and its second
                            // the polar row x, so x1..z1 blend along row x and x2..z2 along row
                            // x+1, each by tmp2.
                            double x1 = (myFisheyeMultiDataImageTemp[y + 1, x, 0] - myFisheyeMultiDataImageTemp[y, x, 0]) * tmp2
                                + myFisheyeMultiDataImageTemp[y, x, 0];
                            double y1 = (myFisheyeMultiDataImageTemp[y + 1, x, 1] - myFisheyeMultiDataImageTemp[y, x, 1]) * tmp2
                                + myFisheyeMultiDataImageTemp[y, x, 1];
                            double z1 = (myFisheyeMultiDataImageTemp[y + 1, x, 2] - myFisheyeMultiDataImageTemp[y, x, 2]) * tmp2
                                + myFisheyeMultiDataImageTemp[y, x, 2];

                            double x2 = (myFisheyeMultiDataImageTemp[y + 1, x + 1, 0] - myFisheyeMultiDataImageTemp[y, x + 1, 0]) * tmp2
                                + myFisheyeMultiDataImageTemp[y, x + 1, 0];
                            double y2 = (myFisheyeMultiDataImageTemp[y + 1, x + 1, 1] - myFisheyeMultiDataImageTemp[y, x + 1, 1]) * tmp2
                                + myFisheyeMultiDataImageTemp[y, x + 1, 1];
                            double z2 = (myFisheyeMultiDataImageTemp[y + 1, x + 1, 2] - myFisheyeMultiDataImageTemp[y, x + 1, 2]) * tmp2
                                + myFisheyeMultiDataImageTemp[y, x + 1, 2];

                            destImage[gw, gh, 0] = (float)((x2 - x1) * tmp + x1);
                            destImage[gw, gh, 1] = (float)((y2 - y1) * tmp + y1);
                            destImage[gw, gh, 2] = (float)((z2 - z1) * tmp + z1);
                            // Only channels 0-3 are written in the blended case, with channel 3
                            // copied from (y, x).
                            destImage[gw, gh, 3] = myFisheyeMultiDataImageTemp[y, x, 3];
                        }
                    }
                }
            }
        }

        public PictFormType FormType {
            get {
                return FType;
            }
        }

        public int ImageWidth {
            get {
                return FSrcImage.Width;
            }
        }

        public int ImageHeight {
            get {
                return FSrcImage.Height;
            }
        }

        public iPictExecTypes ExecTypes {
            get {
                return FExecTypes;
            }
        }

        /// <summary>
        /// Each read builds a new Bitmap from the image shown in ipbOutputImage and wraps it in a
        /// new iImage, so callers get a fresh object per call.
        /// </summary>
        public iImage OutputImage {
            get {
                return new iImage(new Bitmap(ipbOutputImage.Image));
            }
        }

        public void ImageRefresh() {
            ipbOutputImage.Refresh();
        }

        /// <summary>
        /// Keeps the window's normal bounds in FRestoreFormWindowPosition and
        /// FRestoreFormWindowSize and puts them back when the window is restored from minimized or
        /// maximized.
        /// </summary>
        protected override void WndProc(ref Message m) {
            const Int32 SC_MAXIMIZE = 0xF030;
            const Int32 SC_MINIMIZE = 0xF020;
            const Int32 SC_RESTORE = 0xF120;
            const Int32 WM_SYSCOMMAND = 0x0112;

            if (m.Msg == WM_SYSCOMMAND) {
                // The low four bits of wParam are cleared before comparison, so the command
                // matches the SC_ constants whatever those bits hold.
                Int32 cmd = m.WParam.ToInt32() & 0xFFF0;
                switch (cmd) {
                    case SC_MINIMIZE:
                        // Bounds are saved on minimize only when not maximized. Minimizing a
                        // maximized window therefore keeps the bounds saved before it was
                        // maximized.
                        if (this.WindowState != FormWindowState.Maximized) {
                            FRestoreFormWindowPosition = this.Location;
                            FRestoreFormWindowSize = this.Size;
                        }
                        break;
                    case SC_MAXIMIZE:
                        // The bounds are saved before the base handler maximizes the window, so
                        // they are the normal ones.
                        FRestoreFormWindowPosition = this.Location;
                        FRestoreFormWindowSize = this.Size;
                        break;
                    case SC_RESTORE:
                        // The base handler restores the window first and the saved bounds are
                        // applied after it. The early return stops the message reaching the base
                        // handler a second time.
                        base.WndProc(ref m);
                        this.Location = FRestoreFormWindowPosition;
                        this.Size = FRestoreFormWindowSize;
                        return;
                    default:
                        break;
                }
            }

            // All other messages, and the minimize and maximize commands after their bounds are
            // saved, go to the base handler unchanged.
            base.WndProc(ref m);
        }

    }
}
