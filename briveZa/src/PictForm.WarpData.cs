/*
 * Warps the loaded image by bending a grid of control points over it. WarpDataCreate copies the
 * image into per-channel double arrays and builds the grid: FInPoint in source pixels,
 * FBaseOutPoint shifted by FPointDraw, 17 FOutPoint displacement layers, the Bezier control points
 * and a 3x3 split of the grid. CurveClac bends one edge of its own layer along a cubic curve and
 * fades that shift inward, and CheckAreaInPoint finds which of nine regions of the current
 * FPaintPoint mesh holds a point. UpdateTexture blends the layers into FPaintPoint, hands each
 * mesh triangle to CalcTriangle with FMapAdr, smooths that map, samples the texture bilinearly and
 * stores the result in FWarpBuffer. WarpDataCreate has to run first, because the other methods
 * read the arrays it allocates.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using mibeVio;
using iUtility;

namespace briveZa
{
	public partial class PictForm : iStickParentWindow
	{
		/// <summary>
		/// Rebuilds every warp array from FSrcImage and resets all displacement, so any earlier
		/// bending is lost; it returns without changing anything when no image is loaded.
		/// </summary>
		void WarpDataCreate() {
			if ( null == FSrcImage )	return;

			// The output bitmap is created only once, at the picture box size, with the source
			// drawn centred using integer division: a 300-pixel-wide image in a 400-pixel box
			// starts at x = 200 - 150 = 50.
			if ( null == FWarpBuffer ) {
				FWarpBuffer = new Bitmap( ipbOutputImage.Width, ipbOutputImage.Height, PixelFormat.Format32bppArgb );

				using ( Graphics tGraphics = Graphics.FromImage( FWarpBuffer ) ) {
					tGraphics.DrawImage( FSrcImage.GetBitmap(), ipbOutputImage.Width / 2 - FSrcImage.Width / 2, ipbOutputImage.Height / 2 - FSrcImage.Height / 2 );
				}
			}

			int tWidth = FSrcImage.Width;
			int tHeight = FSrcImage.Height;

			// Texture is indexed [channel][x][y], so UpdateTexture can sample any source pixel
			// without touching the image object again.
			FTexture = new double[3][][];
			for ( int i = 0 ; i < 3 ; ++ i ) {
				FTexture[i] = new double[tWidth][];
				for ( int j = 0 ; j < tWidth ; ++ j ) {
					FTexture[i][j] = new double[tHeight];
				}
			}

			double tFWidth  = (double)tWidth  / LINESIZE_W;
			double tFHeight = (double)tHeight / LINESIZE_H;

			int tSurplusWidth  = tWidth  % LINESIZE_W;
			int tSurplusHeight = tHeight % LINESIZE_H;

			// Grid points per axis are floor(size / line size) + 1, plus one more when there is a
			// remainder: a width of 100 with a LINESIZE_W of 30 gives floor(3.33) + 1 = 4, and the
			// remainder of 10 makes it 5.
			int tBlockWidth  = (int)Math.Floor( tFWidth  ) + 1;
			int tBlockHeight = (int)Math.Floor( tFHeight ) + 1;
			if ( 0 < tSurplusWidth )		++ tBlockWidth;
			if ( 0 < tSurplusHeight )	++ tBlockHeight;

			// Point arrays are indexed [coordinate 0 = x, 1 = y][column][row]; FOutPoint adds a
			// leading layer index 0..16.
			FInPoint      = new double[2][][];
			FBaseOutPoint = new double[2][][];
			FPaintPoint   = new double[2][][];

			FOutPoint     = new double[17][][][];
			for ( int i = 0 ; i < 17 ; ++ i ) {
				FOutPoint[i] = new double[2][][];
				for ( int j = 0 ; j < 2 ; ++ j ) {
					// These three are allocated again on every pass of the layer loop; only the
					// arrays from the last pass are kept, and all are filled below.
					FInPoint[j]      = new double[tBlockWidth][];
					FBaseOutPoint[j] = new double[tBlockWidth][];
					FPaintPoint[j]   = new double[tBlockWidth][];

					FOutPoint[i][j]  = new double[tBlockWidth][];
					for ( int k = 0 ; k < tBlockWidth ; ++ k ) {
						FInPoint[j][k]      = new double[tBlockHeight];
						FBaseOutPoint[j][k] = new double[tBlockHeight];
						FPaintPoint[j][k]   = new double[tBlockHeight];

						FOutPoint[i][j][k]  = new double[tBlockHeight];
					}
				}
			}

			for ( int x = 0 ; x < tWidth ; ++ x ) {
				for ( int y = 0 ; y < tHeight ; ++ y ) {
					FTexture[0][x][y] = FSrcImage[x,y,0];
					FTexture[1][x][y] = FSrcImage[x,y,1];
					FTexture[2][x][y] = FSrcImage[x,y,2];
				}
			}

			// Spacing spreads the grid evenly from 0 to size - 1: with a width of 100 and 5
			// columns, w = 99 / 4 = 24.75, giving columns at 0, 24.75, 49.5, 74.25 and 99. Each
			// cell writes its four corners, so shared corners get the same value more than once.
			double w = (double)(tWidth-1) / (double)(tBlockWidth-1) ;
			double h = (double)(tHeight-1) / (double)(tBlockHeight-1) ;
			for ( int x = 0 ; x < tBlockWidth - 1 ; ++ x ) {
				for ( int y = 0 ; y < tBlockHeight - 1 ; ++ y ) {
					FInPoint[0][x][y]       = x * w;
					FInPoint[1][x][y]       = y * h;
					FInPoint[0][x+1][y]     = (x + 1) * w;
					FInPoint[1][x+1][y]     = y * h;
					FInPoint[0][x][y+1]     = x * w;
					FInPoint[1][x][y+1]     = (y + 1) * h;
					FInPoint[0][x+1][y+1]   = (x + 1) * w;
					FInPoint[1][x+1][y+1]   = (y + 1) * h;
				}
			}

			w = (tBlockWidth - 1) / 3.0;
			h = (tBlockHeight - 1) / 3.0;

			// Splits the grid into three bands per axis that mirror each other: with 5 columns, w
			// = 4 / 3 truncates to 1, so the bounds are 0, 1, 3 and 4. CheckAreaInPoint builds its
			// nine regions from these bounds.
			F3GridPointX[0] = 0;
			F3GridPointX[1] = (int)w;
			F3GridPointX[2] = tBlockWidth - 1 - F3GridPointX[1];
			F3GridPointX[3] = tBlockWidth - 1;

			F3GridPointY[0] = 0;
			F3GridPointY[1] = (int)h;
			F3GridPointY[2] = tBlockHeight - 1 - F3GridPointY[1];
			F3GridPointY[3] = tBlockHeight - 1;

			FDragDiffX = new int[17];
			FDragDiffY = new int[17];

			// Same spacing as FInPoint but shifted by FPointDraw, placing the base mesh where the
			// image sits in the output.
			w = (double)(tWidth-1) / (double)(tBlockWidth-1) ;
			h = (double)(tHeight-1) / (double)(tBlockHeight-1) ;
			for ( int x = 0 ; x < tBlockWidth - 1 ; ++ x ) {
				for ( int y = 0 ; y < tBlockHeight - 1 ; ++ y ) {
					FBaseOutPoint[0][x][y]       = (double)FPointDraw.X + x * w;
					FBaseOutPoint[1][x][y]       = (double)FPointDraw.Y + y * h;
					FBaseOutPoint[0][x+1][y]     = (double)FPointDraw.X + (x + 1) * w;
					FBaseOutPoint[1][x+1][y]     = (double)FPointDraw.Y + y * h;
					FBaseOutPoint[0][x][y+1]     = (double)FPointDraw.X + x * w;
					FBaseOutPoint[1][x][y+1]     = (double)FPointDraw.Y + (y + 1) * h;
					FBaseOutPoint[0][x+1][y+1]   = (double)FPointDraw.X + (x + 1) * w;
					FBaseOutPoint[1][x+1][y+1]   = (double)FPointDraw.Y + (y + 1) * h;
				}
			}

			// The painted mesh and every layer start equal to the base mesh, so each layer's
			// displacement is zero until CurveClac changes it.
			for ( int t = 0 ; t < 2 ; ++ t ) {
				for ( int x = 0 ; x < tBlockWidth ; ++ x ) {
					for ( int y = 0 ; y < tBlockHeight ; ++ y ) {
						FPaintPoint[t][x][y] = FBaseOutPoint[t][x][y];
						for ( int m = 0 ; m < 17 ; ++ m ) {
							FOutPoint[m][t][x][y] = FBaseOutPoint[t][x][y];
						}
					}
				}
			}

			// Control points are indexed [coordinate][curve 0..3][first or second]: curve 0 is the
			// top row, 1 the bottom row, 2 the left column and 3 the right column.
			FBezierPoint = new double[2][][];
			for ( int i = 0 ; i < 2 ; ++ i ) {
				FBezierPoint[i] = new double[4][];
				for ( int j = 0 ; j < 4 ; ++ j ) {
					FBezierPoint[i][j] = new double[2];
				}
			}

			w = (tBlockWidth - 1) / 3.0f;
			h = (tBlockHeight - 1) / 3.0f;

			// Each control point starts on the base mesh one third of the way in from each end of
			// its edge: with 5 columns the top curve uses columns 1 and 3, so an unmoved curve
			// follows the straight edge.
			int tBWOff = (int)(w * 1);
			int tBHOff = (int)(h * 1);
			FBezierPoint[0][0][0] = FBaseOutPoint[0][tBWOff][0];
			FBezierPoint[1][0][0] = FBaseOutPoint[1][tBWOff][0];
			FBezierPoint[0][0][1] = FBaseOutPoint[0][tBlockWidth - 1 - tBWOff][0];
			FBezierPoint[1][0][1] = FBaseOutPoint[1][tBlockWidth - 1 - tBWOff][0];
			FBezierPoint[0][1][0] = FBaseOutPoint[0][tBWOff][tBlockHeight-1];
			FBezierPoint[1][1][0] = FBaseOutPoint[1][tBWOff][tBlockHeight-1];
			FBezierPoint[0][1][1] = FBaseOutPoint[0][tBlockWidth - 1 - tBWOff][tBlockHeight-1];
			FBezierPoint[1][1][1] = FBaseOutPoint[1][tBlockWidth - 1 - tBWOff][tBlockHeight-1];

			FBezierPoint[0][2][0] = FBaseOutPoint[0][0][tBHOff];
			FBezierPoint[1][2][0] = FBaseOutPoint[1][0][tBHOff];
			FBezierPoint[0][2][1] = FBaseOutPoint[0][0][tBlockHeight-1-tBHOff];
			FBezierPoint[1][2][1] = FBaseOutPoint[1][0][tBlockHeight-1-tBHOff];

			FBezierPoint[0][3][0] = FBaseOutPoint[0][tBlockWidth - 1][tBHOff];
			FBezierPoint[1][3][0] = FBaseOutPoint[1][tBlockWidth - 1][tBHOff];
			FBezierPoint[0][3][1] = FBaseOutPoint[0][tBlockWidth - 1][tBlockHeight-1-tBHOff];
			FBezierPoint[1][3][1] = FBaseOutPoint[1][tBlockWidth - 1][tBlockHeight-1-tBHOff];
		}

		/// <summary>
		/// Returns the region index 0..8 of the current painted mesh that contains (px, py), or -1
		/// when the point is in none of them.
		/// </summary>
		int CheckAreaInPoint(double px,double py)
		{
			int[][] x0arr = new int[3][];
			int[][] x1arr = new int[3][];
			int[][] y0arr = new int[3][];
			int[][] y1arr = new int[3][];
			for(int i=0;i<3;i++)
			{
				x0arr[i] = new int[3];
				x1arr[i] = new int[3];
				y0arr[i] = new int[3];
				y1arr[i] = new int[3];
			}

			// Region [i][j] spans grid columns F3GridPointX[i]..[i+1] and rows
			// F3GridPointY[j]..[j+1], so neighbouring regions share their boundary lines.
			for(int j=0;j<3;j++)
			{
				for(int i=0;i<3;i++)
				{
					x0arr[i][j] = F3GridPointX[i+0];
					y0arr[i][j] = F3GridPointY[j+0];
					x1arr[i][j] = F3GridPointX[i+1];
					y1arr[i][j] = F3GridPointY[j+1];
				}
			}

			int count=0;
			for(int colno=0;colno<3;colno++)
			{
				int rowno=0;
				while(rowno<3)
				{
					// Outline size: both horizontal edges with their corners, both vertical edges
					// without corners, plus one closing point. A region 2 columns by 3 rows gives
					// 2*2 + 1*2 + 1 = 7.
					int pointcount = (x1arr[rowno][colno] - x0arr[rowno][colno] + 1) * 2 +
						(y1arr[rowno][colno] - y0arr[rowno][colno] - 1) * 2 + 1;
					double[] pointx = new double[pointcount];
					double[] pointy = new double[pointcount];

					int i;
					int pindex=0;
					// The outline follows the painted points, not the base grid, so hit testing
					// matches the mesh as currently drawn: top edge left to right, then right edge
					// down, bottom edge right to left and left edge up.
					for(i=x0arr[rowno][colno] ; i<=x1arr[rowno][colno] ; i++)
					{
						pointx[pindex] = FPaintPoint[0][i][y0arr[rowno][colno]];
						pointy[pindex] = FPaintPoint[1][i][y0arr[rowno][colno]];
						pindex++;
					}
					for(i=y0arr[rowno][colno]+1 ; i<=y1arr[rowno][colno]-1 ; i++)
					{
						pointx[pindex] = FPaintPoint[0][x1arr[rowno][colno]][i];
						pointy[pindex] = FPaintPoint[1][x1arr[rowno][colno]][i];
						pindex++;
					}
					for(i=x1arr[rowno][colno] ; i>=x0arr[rowno][colno] ; i--)
					{
						pointx[pindex] = FPaintPoint[0][i][y1arr[rowno][colno]];
						pointy[pindex] = FPaintPoint[1][i][y1arr[rowno][colno]];
						pindex++;
					}
					for(i=y1arr[rowno][colno]-1 ; i>=y0arr[rowno][colno]+1 ; i--)
					{
						pointx[pindex] = FPaintPoint[0][x0arr[rowno][colno]][i];
						pointy[pindex] = FPaintPoint[1][x0arr[rowno][colno]][i];
						pindex++;
					}

					// Repeating the first point closes the polygon so IsPointInPolygon also tests
					// the last edge.
					pointx[pindex] = FPaintPoint[0][x0arr[rowno][colno]][y0arr[rowno][colno]];
					pointy[pindex] = FPaintPoint[1][x0arr[rowno][colno]][y0arr[rowno][colno]];

					// The index grows with the horizontal band first and then the vertical band
					// (colno * 3 + rowno), so the centre region is 4 and the top-right region is
					// 2. The first region that matches wins, which settles points on shared
					// borders.
					if ( IsPointInPolygon( px, py, pointx, pointy, pointcount ) )	return count;

					rowno++;
					count++;
				}
			}

			return -1;
		}

		/// <summary>
		/// Nonzero winding test over the first pointsize points, which must already be closed by
		/// repeating the first point. Each edge that crosses the horizontal line through the target
		/// at or to the right of it adds +1 or -1 by direction.
		/// </summary>
		bool IsPointInPolygon(double targetx,double targety,double[] pointx,double[] pointy,int pointsize)
		{
			int wnd = 0;

			double ax = pointx[0];
			double ay = pointy[0];

			// Flags mark whether the target is at or left of the vertex and at or above it;
			// comparing them between two vertices tells whether an edge straddles the target's row
			// or lies wholly to one side.
			bool dir0 = targetx <= ax;
			bool dir1 = targety <= ay;
			for ( int loop = 1 ; loop < pointsize ; ++ loop )
			{
				double bx = pointx[loop];
				double by = pointy[loop];

				bool dir2 = targetx <= bx;
				bool dir3 = targety <= by;

				if(dir1 != dir3)
				{
					// When both ends are on the same side in x, no intercept is needed: the
					// crossing counts only if both ends are at or right of the target.
					if(dir0 == dir2)
					{
						if(dir0){
							wnd += dir1 ? -1 : 1;
						}
					}
					else if(targetx <= ax + ( bx - ax ) * ( targety - ay ) / ( by - ay ) ){
						wnd += dir1 ? -1 : 1;
					}
				}
				ax = bx;
				ay = by;
				dir0 = dir2;
				dir1 = dir3;
			}
			// A nonzero sum means the outline winds around the point; clockwise and
			// counter-clockwise outlines both count as inside.
			return !(0 == wnd);
		}

		/// <summary>
		/// Bends one mesh edge of layer BezierNo (0 top, 1 bottom, 2 left, 3 right) into a cubic
		/// Bezier curve between that layer's corner points, then pulls nearby interior points
		/// toward the edge's shift. Only this layer changes; UpdateTexture blends the layers.
		/// </summary>
		void CurveClac(int BezierNo)
		{
			int tWBlockCount = FOutPoint[BezierNo][0].Length;
			int tHBlockCount = FOutPoint[BezierNo][0][0].Length;

			// The cut values are the one-third band bounds, matching those set in WarpDataCreate:
			// with 7 rows, thcut = 2 and thcut2 = 4.
			int twcut = (int)((tWBlockCount-1) / 3.0f);
			int twcut2 = (tWBlockCount - 1 - twcut);
			int thcut = (int)((tHBlockCount-1) / 3.0f);
			int thcut2 = (tHBlockCount - 1 - thcut);

			int step = 3;
			switch(BezierNo)
			{
				case 0:
					for(int i=0;i<tWBlockCount;i++)
					{
						// t runs from 0 at the first column to 1 at the last, so the curve starts
						// and ends exactly on the layer's corners and the corners stay fixed.
						double t = (double)i / (tWBlockCount - 1);
						double tx = ( 1 - t ) * ( 1 - t ) * ( 1 - t ) * FOutPoint[BezierNo][0][0][0] +
							3 * ( 1 - t ) * ( 1 - t ) * t * FBezierPoint[0][BezierNo][0] +
							3 * ( 1 - t ) * t * t * FBezierPoint[0][BezierNo][1] +
							t * t * t * FOutPoint[BezierNo][0][tWBlockCount-1][0];

						double ty = ( 1 - t ) * ( 1 - t ) * ( 1 - t ) * FOutPoint[BezierNo][1][0][0] +
							3 * ( 1 - t ) * ( 1 - t ) * t * FBezierPoint[1][BezierNo][0] +
							3 * ( 1 - t ) * t * t * FBezierPoint[1][BezierNo][1] +
							t * t * t * FOutPoint[BezierNo][1][tWBlockCount-1][0];

						FOutPoint[BezierNo][0][i][0] = tx;
						FOutPoint[BezierNo][1][i][0] = ty;
					}


					// Interior rows move by the top edge's shift scaled by toffset squared, where
					// toffset = (thcut2 - j) / thcut2 (the LINESIZE_H factors cancel). With thcut2
					// = 4, rows 1 to 4 get 9/16, 1/4, 1/16 and 0 of the shift.
					for(int j=1 ; j<=thcut2 ; j++)
					{
						double toffset = (double)LINESIZE_H * (double)(thcut2 - j) / ( LINESIZE_H * (double)thcut2 );
						double olen = (-1)*toffset*toffset + 1;

						// Only inner columns are shifted, so the side columns keep their current
						// positions.
						for(int i=1 ; i<tWBlockCount-1 ; i++)
						{
							double tdiffX = FOutPoint[BezierNo][0][i][0] - FBaseOutPoint[0][i][0];
							double tdiffY = FOutPoint[BezierNo][1][i][0] - FBaseOutPoint[1][i][0];

							FOutPoint[BezierNo][0][i][j] = FBaseOutPoint[0][i][j] + tdiffX*(1-olen);
							FOutPoint[BezierNo][1][i][j] = FBaseOutPoint[1][i][j] + tdiffY*(1-olen);
						}
					}
					break;
				case 1:
					for(int i=0;i<tWBlockCount;i++)
					{
						double t = (double)i / (tWBlockCount - 1);
						double tx = ( 1 - t ) * ( 1 - t ) * ( 1 - t ) * FOutPoint[BezierNo][0][0][tHBlockCount-1] +
							3 * ( 1 - t ) * ( 1 - t ) * t * FBezierPoint[0][BezierNo][0] +
							3 * ( 1 - t ) * t * t * FBezierPoint[0][BezierNo][1] +
							t * t * t * FOutPoint[BezierNo][0][tWBlockCount-1][tHBlockCount-1];

						double ty = ( 1 - t ) * ( 1 - t ) * ( 1 - t ) * FOutPoint[BezierNo][1][0][tHBlockCount-1] +
							3 * ( 1 - t ) * ( 1 - t ) * t * FBezierPoint[1][BezierNo][0] +
							3 * ( 1 - t ) * t * t * FBezierPoint[1][BezierNo][1] +
							t * t * t * FOutPoint[BezierNo][1][tWBlockCount-1][tHBlockCount-1];

						FOutPoint[BezierNo][0][i][tHBlockCount-1] = tx;
						FOutPoint[BezierNo][1][i][tHBlockCount-1] = ty;
					}
					// Mirrors case 0 from the bottom: toffset = (j - thcut) / thcut2 is 1 at the
					// bottom row. With 7 rows, rows 5, 4 and 3 get 9/16, 1/4 and 1/16 of the
					// shift.
					for(int j=tHBlockCount-1-1;j>=tHBlockCount-thcut2;j--)
					{
						double toffset = LINESIZE_H * ((double)j - thcut) / (LINESIZE_H * thcut2);
						double olen = (-1)*toffset*toffset + 1;

						for(int i=1;i<tWBlockCount-1;i++)
						{
							double tdiffX = FOutPoint[BezierNo][0][i][tHBlockCount-1] - FBaseOutPoint[0][i][tHBlockCount-1];
							double tdiffY = FOutPoint[BezierNo][1][i][tHBlockCount-1] - FBaseOutPoint[1][i][tHBlockCount-1];

							FOutPoint[BezierNo][0][i][j] = FBaseOutPoint[0][i][j] + tdiffX * (1-olen);
							FOutPoint[BezierNo][1][i][j] = FBaseOutPoint[1][i][j] + tdiffY * (1-olen);
						}
					}
					break;
				case 2:
					for(int i=0;i<tHBlockCount;i++)
					{
						double t = (double)i / (tHBlockCount - 1);
						double tx = ( 1 - t ) * ( 1 - t ) * ( 1 - t ) * FOutPoint[BezierNo][0][0][0] +
							3 * ( 1 - t ) * ( 1 - t ) * t * FBezierPoint[0][BezierNo][0] +
							3 * ( 1 - t ) * t * t * FBezierPoint[0][BezierNo][1] +
							t * t * t * FOutPoint[BezierNo][0][0][tHBlockCount-1];

						double ty = ( 1 - t ) * ( 1 - t ) * ( 1 - t ) * FOutPoint[BezierNo][1][0][0] +
							3 * ( 1 - t ) * ( 1 - t ) * t * FBezierPoint[1][BezierNo][0] +
							3 * ( 1 - t ) * t * t * FBezierPoint[1][BezierNo][1] +
							t * t * t * FOutPoint[BezierNo][1][0][tHBlockCount-1];

						FOutPoint[BezierNo][0][0][i] = tx;
						FOutPoint[BezierNo][1][0][i] = ty;
					}

					// Left-edge falloff, like case 0 but across columns: column i gets ((twcut2 -
					// i) / twcut2) squared of the edge's shift, for columns 1 to twcut2 - 1 and
					// inner rows only.
					for(int i=1;i<twcut2;i++)
					{
						double toffset = (double)LINESIZE_W * (double)(twcut2 - i) / ( LINESIZE_W * (double)twcut2 );
						double olen = (-1)*toffset*toffset + 1;

						for(int j=1;j<tHBlockCount-1;j++)
						{
							double tdiffX = FOutPoint[BezierNo][0][0][j] - FBaseOutPoint[0][0][j];
							double tdiffY = FOutPoint[BezierNo][1][0][j] - FBaseOutPoint[1][0][j];

							FOutPoint[BezierNo][0][i][j] = FBaseOutPoint[0][i][j] + tdiffX*(1-olen);
							FOutPoint[BezierNo][1][i][j] = FBaseOutPoint[1][i][j] + tdiffY*(1-olen);
						}
					}

					break;
				case 3:
					for(int i=0;i<tHBlockCount;i++)
					{
						double t = (double)i / (tHBlockCount - 1);
						double tx = ( 1 - t ) * ( 1 - t ) * ( 1 - t ) * FOutPoint[BezierNo][0][tWBlockCount-1][0] +
							3 * ( 1 - t ) * ( 1 - t ) * t * FBezierPoint[0][BezierNo][0] +
							3 * ( 1 - t ) * t * t * FBezierPoint[0][BezierNo][1] +
							t * t * t * FOutPoint[BezierNo][0][tWBlockCount-1][tHBlockCount-1];

						double ty = ( 1 - t ) * ( 1 - t ) * ( 1 - t ) * FOutPoint[BezierNo][1][tWBlockCount-1][0] +
							3 * ( 1 - t ) * ( 1 - t ) * t * FBezierPoint[1][BezierNo][0] +
							3 * ( 1 - t ) * t * t * FBezierPoint[1][BezierNo][1] +
							t * t * t * FOutPoint[BezierNo][1][tWBlockCount-1][tHBlockCount-1];

						FOutPoint[BezierNo][0][tWBlockCount-1][i] = tx;
						FOutPoint[BezierNo][1][tWBlockCount-1][i] = ty;
					}

					// Right-edge falloff mirroring case 2: toffset = (i - twcut) / twcut2, so the
					// weight shrinks from near 1 beside the right column toward 0 at the inner
					// band bound.
					for(int i=tWBlockCount-1-1;i>=tWBlockCount-twcut2;i--)
					{
						double toffset = LINESIZE_W * ((double)i - twcut) / (LINESIZE_W * twcut2);
						double olen = (-1)*toffset*toffset + 1;

						for(int j=1;j<tHBlockCount-1;j++)
						{
							double tdiffX = FOutPoint[BezierNo][0][tWBlockCount-1][j] - FBaseOutPoint[0][tWBlockCount-1][j];
							double tdiffY = FOutPoint[BezierNo][1][tWBlockCount-1][j] - FBaseOutPoint[1][tWBlockCount-1][j];

							FOutPoint[BezierNo][0][i][j] = FBaseOutPoint[0][i][j] + tdiffX * (1-olen);
							FOutPoint[BezierNo][1][i][j] = FBaseOutPoint[1][i][j] + tdiffY * (1-olen);
						}
					}
					break;
			}
		}

		void AreaClac(int Area,int pointx,int pointy)
		{
			// Grid size is read from FPaintPoint, so WarpDataCreate must have run first.
			int tWBlockCount = FPaintPoint[0].Length;
			int tHBlockCount = FPaintPoint[0][0].Length;

			int d = Math.Min( tWBlockCount, tHBlockCount );

			double[][] FDistance = new double[tWBlockCount][];
			double[][][] FPoint = new double[2][][];
			for( int t = 0 ; t < 2 ; ++ t ) {
				FPoint[t] = new double[tWBlockCount][];
				for ( int x = 0 ; x < tWBlockCount ; ++ x ) {
					FPoint[t][x] = new double[tHBlockCount];
				}
			}

			for ( int x = 0 ; x < tWBlockCount ; ++ x ) {
				FDistance[x] = new double[tHBlockCount];
				for ( int y = 0 ; y < tHBlockCount ; ++ y ) {
					FDistance[x][y] = -1;
				}
			}

			int x_diff = 0;
			int y_diff = 0;

			int temp_x1 = int.MaxValue;
			int temp_y1 = int.MaxValue;

			for ( int y = 0 ; y < tHBlockCount ; ++ y ) {
				for ( int x = 0 ; x < tWBlockCount ; ++ x ) {
					x_diff = (int)Math.Abs( FBaseOutPoint[0][x][y] - FPointDown.X );
					if ( x_diff < temp_x1 )
						temp_x1 = x_diff;

					y_diff = (int)Math.Abs( FBaseOutPoint[1][x][y] - FPointDown.Y );
					if ( y_diff < temp_y1 )
						temp_y1 = y_diff;
				}
			}
		}

		/// <summary>
		/// Renders the warped image into FWarpBuffer from the current layers, then repaints the
		/// picture box.
		/// </summary>
		unsafe void UpdateTexture()
		{
			int sx = FSrcImage.Width;
			int sy = FSrcImage.Height;
			int fLen_W = FInPoint[0].Length;
			int fLen_H = FInPoint[0][0].Length;
			int dw = ipbOutputImage.Width;
			int dh = ipbOutputImage.Height;

			try{
				for ( int v = 0 ; v < 2 ; ++ v ) {
					for ( int x = 0 ; x < dw ; ++ x ) {
						for ( int y = 0 ; y < dh ; ++ y ) {
							// FMapAdr holds, for each output pixel, the source x (index 0) and y
							// (index 1) it samples from; -1 marks a pixel with no source.
							FMapAdr[v][x][y] = -1.0f;
						}
					}
				}

				double[] diff = new double[17];
				double[] rate = new double[17];

				// Each coordinate of the painted mesh is the base plus a blend of the 17 layer
				// shifts, each weighted by its share of the total magnitude (|d| / sum). For
				// shifts 4 and -2: sum = 6, tmp = 4*4/6 + (-2)*2/6 = 2, so larger shifts dominate.
				for ( int r = 0 ; r < 2 ; ++ r ) {
					for ( int m = 0 ; m < fLen_W ; ++ m ) {
						for ( int n = 0 ; n < fLen_H ; ++ n ) {
							double sum = 0f;
							for ( int i = 0 ; i < 17 ; ++ i ) {
								diff[i] = FOutPoint[i][r][m][n] - FBaseOutPoint[r][m][n];
								sum += Math.Abs( diff[i] );
							}

							if ( 0 != sum ) {
								for ( int i = 0 ; i < 17 ; ++ i ) {
									rate[i] = diff[i] / sum;
									// Negating the rate for negative shifts makes every weight
									// non-negative, so diff * rate keeps the sign of the shift.
									if ( 0 > diff[i] )	rate[i] = -rate[i];
								}
							} else {
								// When the sum is zero every shift is zero, so tmp is zero
								// whatever rate is set here.
								float n4th = 9.125f;
								for ( int i = 0 ; i < 17 ; ++ i ) {
									rate[i] = n4th;
								}
							}

							double tmp = 0;
							for ( int i = 0 ; i < 17 ; ++ i ) {
								tmp += (diff[i] * rate[i]);
							}
							FPaintPoint[r][m][n] = FBaseOutPoint[r][m][n] + tmp;
						}
					}
				}

				// Each grid cell is split along its top-left to bottom-right diagonal into two
				// triangles, and each one's source corners (FInPoint) and destination corners
				// (FPaintPoint) go to CalcTriangle together with FMapAdr.
				for ( int x = 0 ; x < fLen_W - 1 ; ++ x ) {
					for ( int y = 0 ; y < fLen_H - 1 ; ++ y ) {
						double fInTop_x = FInPoint[0][x][y];
						double fInTop_y = FInPoint[1][x][y];
						double fInRight_x = FInPoint[0][x+1][y];
						double fInRight_y = FInPoint[1][x+1][y];
						double fInBottomRight_x = FInPoint[0][x+1][y+1];
						double fInBottomRight_y = FInPoint[1][x+1][y+1];
						double fInLeft_x = FInPoint[0][x][y+1];
						double fInLeft_y = FInPoint[1][x][y+1];

						double fOutTop_x = FPaintPoint[0][x][y];
						double fOutTop_y = FPaintPoint[1][x][y];
						double fOutRight_x = FPaintPoint[0][x+1][y];
						double fOutRight_y = FPaintPoint[1][x+1][y];
						double fOutBottomRight_x = FPaintPoint[0][x+1][y+1];
						double fOutBottomRight_y = FPaintPoint[1][x+1][y+1];
						double fOutLeft_x = FPaintPoint[0][x][y+1];
						double fOutLeft_y = FPaintPoint[1][x][y+1];

						this.CalcTriangle( FMapAdr, dw, dh,
							fInTop_x, fInTop_y, fInRight_x, fInRight_y, fInBottomRight_x, fInBottomRight_y,
							fOutTop_x, fOutTop_y, fOutRight_x, fOutRight_y, fOutBottomRight_x, fOutBottomRight_y
						);

						this.CalcTriangle( FMapAdr, dw, dh,
							fInTop_x, fInTop_y, fInBottomRight_x, fInBottomRight_y, fInLeft_x, fInLeft_y,
							fOutTop_x, fOutTop_y, fOutBottomRight_x, fOutBottomRight_y, fOutLeft_x, fOutLeft_y
						);
					}
				}


				// Horizontal 3-tap box smoothing of the map, starting at row 1 and column 1.
				// Rolling p0, p1 and p2 keep the raw values of x-1, x and x+1 read before any
				// write, so earlier results do not feed into later ones. Pixels are averaged only
				// when all three neighbours are mapped.
				double p,p0,p1,p2;
				for ( int y = 1 ; y < dh ; ++ y ) {
					p0 = FMapAdr[0][0][y];
					p1 = FMapAdr[0][1][y];
					p2 = FMapAdr[0][2][y];

					p  = FMapAdr[1][0][y];
					double pp = FMapAdr[1][1][y];
					double ppp = FMapAdr[1][2][y];
					for ( int x = 1 ; x < dw ; ++ x ) {
						int xPlusTwo = x + 1;
						// At the last column the right neighbour is clamped to the pixel itself,
						// so the index stays inside the map.
						if ( xPlusTwo >= dw )	xPlusTwo = dw - 1;

						p2 = FMapAdr[0][xPlusTwo][y];
						if( 0 <= p0 && 0 <= p1 && 0 <= p2 ) FMapAdr[0][x][y] = (float)( p0 + p1 + p2 ) / 3.0f;
						// Values at or past the source width are marked unmapped again, so
						// sampling never reads outside the texture.
						if( sx <= FMapAdr[0][x][y] )	FMapAdr[0][x][y] = -1f;

						p0 = p1;
						p1 = p2;

						ppp = FMapAdr[1][xPlusTwo][y];

						if ( 0 <= p && 0 <= pp && 0 <= ppp )	FMapAdr[1][x][y] = (float)( p + pp + ppp ) / 3.0f;
						if ( sy <= FMapAdr[1][x][y] )	FMapAdr[1][x][y] = -1f;

						p = pp;
						pp = ppp;
					}
				}

				// Vertical pass with the same rules, applied to the output of the horizontal pass;
				// it leaves row 0 and the last row as they are.
				for ( int x = 1 ; x < dw ; ++ x ) {
					p0 = FMapAdr[0][x][0];
					p1 = FMapAdr[0][x][1];
					p2 = FMapAdr[0][x][2];

					p  = FMapAdr[1][x][0];
					double pp = FMapAdr[1][x][1];
					double ppp = FMapAdr[1][x][2];

					for ( int y = 1 ; y < dh - 1 ; ++ y ) {
						int nPlusTwo = y + 1;
						if ( nPlusTwo >= dh )	nPlusTwo = dh - 1;

						p2 = FMapAdr[0][x][nPlusTwo];

						if( 0 <= p0 && 0 <= p1 && 0 <= p2 ) FMapAdr[0][x][y] = (float)( p0 + p1 + p2 ) / 3.0f;
						if( sx <= FMapAdr[0][x][y] )	FMapAdr[0][x][y] = -1f;

						p0 = p1;
						p1 = p2;

						ppp = FMapAdr[1][x][nPlusTwo];

						if( 0 <= p && 0 <= pp && 0 <= ppp ) FMapAdr[1][x][y] = (float)( p + pp + ppp ) / 3.0f;
						if( sy <= FMapAdr[1][x][y] )	FMapAdr[1][x][y] = -1f;

						p = pp;
						pp = ppp;
					}
				}

				// Four doubles per output pixel, rows in order. A new double array is all zeros,
				// so unmapped pixels skipped with ptr += 4 stay zero, including alpha.
				double dLen = (4 * dw * dh);
				double[] buf = new double[(int)dLen];
				fixed ( double* tBuffer = buf ) {
					double* ptr = tBuffer;
					for ( int y = 0 ; y < dh ; ++ y ) {
						for ( int x = 0 ; x < dw ; ++ x ) {
							// Casting truncates, so the sentinel -1 stays negative and fails the
							// range check below.
							int mapX = (int)(FMapAdr[0][x][y]) ;
							int mapY = (int)(FMapAdr[1][x][y]) ;

							// Pixels are written in channel order 2, 1, 0 and then alpha 255.
							if ( 0 <= x && x < dw && 0 <= y && y < dh && 0 <= mapX && mapX < FTexture[0].Length && 0 <= mapY && mapY < FTexture[0][0].Length ) {
								// Bilinear sampling when a right and lower neighbour exist: for a
								// source point (10.25, 4.5), rows 4 and 5 are each interpolated
								// 0.25 of the way from column 10 to 11, then blended halfway. On
								// the last source column or row the nearest pixel is used instead.
								if ( mapX + 1 <= FTexture[0].Length - 1 && mapY + 1 <= FTexture[0][0].Length - 1 ) {
									double xdiff = FMapAdr[0][x][y] - mapX;
									double ydiff = FMapAdr[1][x][y] - mapY;

									double rt = (FTexture[0][mapX+1][mapY]   - FTexture[0][mapX][mapY]  ) * xdiff + FTexture[0][mapX][mapY];
									double gt = (FTexture[1][mapX+1][mapY]   - FTexture[1][mapX][mapY]  ) * xdiff + FTexture[1][mapX][mapY];
									double bt = (FTexture[2][mapX+1][mapY]   - FTexture[2][mapX][mapY]  ) * xdiff + FTexture[2][mapX][mapY];

									double rb = (FTexture[0][mapX+1][mapY+1] - FTexture[0][mapX][mapY+1]) * xdiff + FTexture[0][mapX][mapY+1];
									double gb = (FTexture[1][mapX+1][mapY+1] - FTexture[1][mapX][mapY+1]) * xdiff + FTexture[1][mapX][mapY+1];
									double bb = (FTexture[2][mapX+1][mapY+1] - FTexture[2][mapX][mapY+1]) * xdiff + FTexture[2][mapX][mapY+1];

									*ptr++ = (bb - bt) * ydiff + bt;
									*ptr++ = (gb - gt) * ydiff + gt;
									*ptr++ = (rb - rt) * ydiff + rt;
								}
								else {
									*ptr++ = FTexture[2][mapX][mapY];
									*ptr++ = FTexture[1][mapX][mapY];
									*ptr++ = FTexture[0][mapX][mapY];
								}
								*ptr++ = 255;
							}
							else ptr += 4;
						}
					}
				}

				// Any exception thrown earlier skips this assignment, leaving FWarpBuffer as it
				// was, and the picture box below is still refreshed.
				this.FWarpBuffer = iImage.Double2Bmp( buf, dw, dh, 4 );
			} catch ( System.Exception ) {
			} // try

			ipbOutputImage.Refresh();
		}
	}
}
