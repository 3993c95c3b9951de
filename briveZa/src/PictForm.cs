/*
 * Implements part of an image-warping dialog: it builds per-pixel source-coordinate tables for
 * rectangular-to-polar and polar-to-rectangular conversion, and it resamples FSrcImage into a new
 * FDestImage through selectable square-to-square distortion curves with bilinear interpolation. It
 * also lets the user drag interior points of a control grid drawn over the output picture. Grid
 * editing starts with InitVertex, which seeds matching input and output vertex grids. The Tex
 * mouse handlers then move one FVertexOut point and, on release, rebuild the FMapAdr address table
 * and remap the image. CalcAddress splits every grid cell into four triangles whose source and
 * destination shapes are handed to CalcTriangle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Pipes;
using System.Security.Permissions;
using System.Windows.Forms;

using iFilter;
using iUtility;
using mibeVio;


namespace briveZa
{
	/// <summary>
	/// 画像編集のダイアログクラス
	/// </summary>
	public partial class PictForm : iStickParentWindow
	{
		const int	OUTPOINT_SIZE = 8;
		const int	AREA_NUM		= 9;		// 全区域数
		const int	DEPTH_SIZE	= 2;		// 画像の解像度
		const int	BEZIER_SIZE = 4;
		const int	BEZIER_SIZE2 = (BEZIER_SIZE / 2);

		const int	LINE_HANDLE_SIZE	= 16;

		bool FImageSelect;
		bool FCornerDown;

		/// <summary>
		/// Grid vertices are indexed [axis][column][row], where axis 0 holds x and axis 1 holds y
		/// pixel coordinates. FVertexIn keeps the even layout from InitVertex, while FVertexOut is
		/// moved by dragging. CalcAddress pairs the two grids cell by cell.
		/// </summary>
		int[][][] FVertexIn;		// 入力格子点座標（ポインタ操作）
		int[][][] FVertexOut;		// 出力格子点座標（ポインタ操作）

		/// <summary>
		/// Two planes of width by height entries, allocated and set to -1 by InitMapAdr before
		/// CalcAddress and SmoothAddress run.
		/// </summary>
		double[][][] FMapAdr;		// マッピングアドレス

		bool FDrag;					// ドラッグフラグ
		/// <summary>
		/// Holds the grid indices (column, row) of the vertex being dragged, not pixel coordinates.
		/// </summary>
		Point FPointDrag;			// ドラッグアドレス
		bool		FTexGridXLeave;		// 罫線を計算して出力する
		bool		FTexGridYLeave;		// 罫線を計算して出力する

		// Init Data for Polar
		private	double[][]		myInitDataPositionY;
		/// <summary>
		/// Both tables are dhig rows by dwid columns. For each destination pixel, the Y table holds
		/// a fractional source vertical coordinate and the X table a horizontal one.
		/// RectToPolarInit and PolarToRectInit each reallocate them.
		/// </summary>
		private	double[][]		myInitDataPositionX;

		Point[][] FPointLine;													//	罫線表示用変数
		Point[][] FPointDrawLine;
		Point[][] FPointBorder;
		Point FPointDiff;
		Point FPointDown;
		bool FMouse;

		Bitmap FWarpBuffer;

		double[][][] FBezierPoint;
		double[][][] FTexture;
		double[][][] FInPoint;
		double[][][] FBaseOutPoint;
		double[][][][] FOutPoint;
		double[][][] FPaintPoint;
		double Fl1;
		double Fl2;

		iImage myFisheyeMultiDataImage = null;
		iImage myFisheyeMultiDataImageTemp = null;


		PictFormToolBoxBase FToolForm;
		iPictExecFormBinary FBinaryForm;

		iEnum.PictFormType	FType = iEnum.PictFormType.OTHER;
		iFilterBase	FOutlineFilter = null;

		iImage FSrcImage;
		iImage FWorkImage;
		iImage FMaskImage;
		iImage FDestImage;
		iImage FGrayImage;
		iImage FBinaryImage;

		Point FCircleCenter;
		int	FCircleRadius;
		iImage FOutlineImage;



		private iPictExecTypes FExecTypes;

		private bool FNewTab;
		bool			FScaleLeave;		// ズームを計算して出力すルｓ
		private IContainer components;

		private ToolStrip toolStrip2;
		private ToolStripButton tsbOK;
		private ToolStripButton tsbCancel;
		private ToolStripButton tsbCopy;
		private ToolStripSeparator tsSep1;
		private StatusStrip ssMain;
		private ToolStripLabel toolStripLabel4;
		private ToolStripComboBox tscbScale;
		private ToolStripProgressBar pbExec;
		private ToolStripStatusLabel lblParcent;
		public TabControl tbcMain;
		private TabPage tbpInput;
		private TabPage tbpOutput;
		private iPictureBox ipbOutputImage;
		private TabPage tbpBinary;
		public iPictureBox ipbBinaryImage;
		public iPictureBox ipbBinaryOriginal;
		private iPictureBox ipbInputImage;
		private ToolStripButton tsbTool;
		private ToolStripSeparator tsSep2;
		private MenuStrip menuMainStrip;
		private ToolStripMenuItem tsmenuEdit;
		private ToolStripMenuItem tsmenuCopy;
		private ToolStripLabel tslblGirdX;
		private ToolStripTextBox tstbGridX;
		private ToolStripLabel tslblGridY;
		private ToolStripTextBox tstbGridY;
		private ToolStripSeparator tsSep3;

		private TransformedTextured[] myVertices;
		private TransformedTextured[] myVerticesTemp;
		private SWarpMesh myMesh;
		private List<Point> mySWarpPointList;
		private Point[] mySWarpLinePoints;

		/// <summary>
		/// Builds the tables against the form's current source image.
		/// </summary>
		public void RectToPolarInit(double angle, int dhig, int dwid)
		{
			RectToPolarInit(angle, dhig, dwid, ref FSrcImage);
		}

		/// <summary>
		/// Fills the lookup tables so that a destination pixel's distance from the centre becomes
		/// the source row and its angle around the centre becomes the source column. Only the size
		/// of angle matters, because a negative shift is made positive.
		/// </summary>
		public void RectToPolarInit(double angle, int dhig, int dwid, ref iImage srcImage)
		{
			int	shig = srcImage.Height;
			int	swid = srcImage.Width;
			int	depth = srcImage.Depth;

			int		hc = dhig / 2;
			int		wc = dwid / 2;
			int		hs = shig / 2;
			int		ws = swid / 2;

			double	wmax = Math.Max(hs, ws) * 2.0 / Math.PI;

			double	yrate = (double)shig / (double)dhig;
			double	xrate = (double)swid / (double)dwid;
			double	base_rate = (double)Math.Min(shig, swid);
			// Both branches give shig / swid, so the x scale below becomes shig / dwid and both
			// axes are measured in source-height units. Example: shig 300 and swid 400 give
			// base_rate 300 and baseRate 0.75.
			double	baseRate = ((double)shig >= (double)swid) ? ((double)shig / base_rate) : (base_rate / (double)swid);
			// The rotation expressed in source columns; for example, swid 400 and angle 90 give
			// shift 100.
			int		shift = (int)((double)swid * (angle / 360.0));
			if(shift < 0)
				shift *= -1;

			double	tx = 0, ty = 0;
			double	x = 0, y = 0;
			double	sita = 0, r = 0;

			double	sigma = hs / (double)ws;
			double	invsigma = ws / (double)hs;

			myInitDataPositionY = new double[dhig][];
			myInitDataPositionX = new double[dhig][];
			for(int j = 0;j< dhig;j++)
			{
				myInitDataPositionY[j] = new double[dwid];
				myInitDataPositionX[j] = new double[dwid];
			}

			for(int j = 0;j<dhig;j++)		// 格子点の計算
			{
				for(int i = 0;i<dwid;i++)
				{
					// Offsets from the centre are scaled to source units. r doubles the distance,
					// so with dhig equal to shig a pixel near the top edge (about hs away) gets r
					// near shig.
					y = j - (hc - 1);
					x = i - (wc - 1);
					y *= yrate * 1.0;
					x *= baseRate * xrate;
					r = Math.Sqrt((y * y) + (x * x)) * 2.0;

					// Atan alone cannot handle x = 0 or tell opposite quadrants apart. The
					// vertical axis is therefore set directly and x < 0 is moved by pi, giving an
					// angle in (-pi/2, 3pi/2).
					if(x == 0)
					{
						if(y >= 0)
							sita = Math.PI / 2.0;
						else
							sita = 3.0 * Math.PI / 2.0;
					}
					else
						sita = Math.Atan(y / x);

					if(x < 0)
						sita += Math.PI;

					// Adding slightly less than a quarter turn moves the angle into (0, 2pi).
					// Multiplying by swid / 2pi then spreads one full turn across the source
					// width.
					sita += Math.PI / 2.0 * 0.99999;

					wmax = swid / (2.0 * Math.PI);

					sita *= wmax;

					// After subtracting swid - shift, a single wrap is enough to land in [0,
					// swid). Example: swid 400 and shift 100, for a pixel straight right of
					// centre, give sita about 100, then -200, then 200.
					sita -= swid - shift;
					if(sita < 0)
						sita += swid;

					// Written at the mirrored column dwid - 1 - i, which flips the result
					// horizontally.
					myInitDataPositionY[j][dwid - 1 - i] = r;
					myInitDataPositionX[j][dwid - 1 - i] = sita;
				}
			}
		}

		private void RectToPolarPaint(PaintEventArgs e)
		{
		}

		private void PolarToRectPaint(PaintEventArgs e)
		{
		}

		public void PolarToRectInit(double angle, int dhig, int dwid)
		{
			PolarToRectInit(angle, dhig, dwid, ref FSrcImage);
		}

		/// <summary>
		/// Fills the lookup tables for the reverse mapping: each destination row becomes a radius
		/// around the source centre and each column becomes an angle, so rows trace ellipses in the
		/// source image.
		/// </summary>
		public void PolarToRectInit(double angle, int dhig, int dwid, ref iImage srcImage)
		{
			int	dimg;
			int	swid = srcImage.Width;
			int	shig = srcImage.Height;
			int	depth = srcImage.Depth;

			// Despite the names, hc is half the source width and wc is half the source height;
			// together they form the centre added below.
			int		hc = swid / 2;
			int		wc = shig / 2;
			double	y_rate = (double)shig / (double)dhig;
			double	x_rate = (double)swid / (double)dwid;
			double	rate = (double)Math.Min(shig, swid);

			// Converts angle to a fraction of a turn, which is added below to a fixed 0.75-turn
			// phase.
			angle /= 360;

			double	x = 0.0, y = 0.0;
			double	r = 0.0, theta = 0.0;
			double	sigma = hc / (double)wc;
			double	invsigma = wc / (double)hc;

			const double	offset = 0.75;

			myInitDataPositionY = new double[dhig][];
			myInitDataPositionX = new double[dhig][];
			for(int j = 0;j< dhig;j++)
			{
				myInitDataPositionY[j] = new double[dwid];
				myInitDataPositionX[j] = new double[dwid];
			}

			for(int j = 0;j<dhig;j++)
			{
				for(int i = 0;i<dwid;i++)
				{
					// theta runs from -dhig to -1 and r from -dwid to -1. Dividing r by swid turns
					// a column into a fraction of a turn, so when dwid equals swid the columns
					// span one full circle.
					theta = j - (double)dhig;
					r = i - (double)dwid;
					double	sintheta = Math.Sin(2.0 * Math.PI * (r / swid + (offset + angle)));
					double	costheta = Math.Cos(2.0 * Math.PI * (r / swid + (offset + angle)));

					// The horizontal term is additionally multiplied by sigma, the ratio hc / wc,
					// and its sign is flipped relative to the vertical term.
					y = theta * sintheta * y_rate * 0.5;
					x = -theta * costheta * x_rate * 0.5 * sigma;

					// Rows are stored flipped, so destination row dimg uses a magnitude of (dimg +
					// 1) * y_rate * 0.5. The top row sits next to the centre, and in the bottom
					// row the term reaches dhig * y_rate * 0.5 = shig / 2.
					dimg = dhig - 1 - j;
					myInitDataPositionY[dimg][i] = y + wc;
					myInitDataPositionX[dimg][i] = x + hc;
				}
			}
		}

		#region SquareToSquareOutPaint/SquareToSquareInPaint method

		private void SquareToSquareOutPaint(PaintEventArgs e)
		{
		}

		private void SquareToSquareInPaint(PaintEventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Resamples FSrcImage into a new dwid by dhig FDestImage through a curve picked by no. The
		/// tens digit chooses the axes: 0 means both, 1 means vertical only with x kept linear, and
		/// 2 means horizontal only with y linear. The units digit chooses the formula. sigma blends
		/// the curve with the plain index, and edge clamps out-of-range samples to the border
		/// instead of skipping them.
		/// </summary>
		public void SquareToSquareOut(double sigma, int dwid, int dhig,
				int no, bool edge)
		{
			int	wid = (FSrcImage).Width;
			int hig = (FSrcImage).Height;
			int depth = (FSrcImage).Depth;

			// hc and wc are half the source width and height, and hs and ws are half the
			// destination width and height.
			int	hc = wid / 2;
			int	wc = hig / 2;
			int	hs = dwid / 2;
			int	ws = dhig / 2;

			double dstWidth = Math.Max(wc, hc) * 2.0 / Math.PI;
			double	yrate = (double)hig / (double)dhig;
			double	xrate = (double)wid / (double)dwid;
			int		i, j;
			double	d, e;
			double	sigmax, sigmay, dx, dy;
			double	offset = 0.0, offset2 = 0.0;

			// Only the shorter axis gets a factor below 1: a 400 by 200 source gives hc 200, wc
			// 100, sigmax 0.5 and sigmay 1.
			sigmax = (double)wc / (double)hc;
			sigmay = (double)hc / (double)wc;
			if(wc < hc)
				sigmay = 1;
			else
				sigmax = 1;

			FDestImage = new iImage(dwid, dhig, (FSrcImage).Depth);

			// The units-1 and units-2 curves widen their reference radius dstWidth by fixed
			// factors.
			switch(no)
			{
				case 1	:
				case 11	:
				case 21	:
					dstWidth *= 2.75;
					break;
				case 2	:
				case 12	:
				case 22	:
					dstWidth *= 2.35;
					break;
			}

			// The loops run from -hs to hs inclusive. With an even dwid such as 100, the last step
			// gives sx 100, which the bounds check below rejects.
			for(j = -ws;j <= ws;j++)
			{
				for(i = -hs;i <= hs;i++)
				{
					switch(no)
					{
						case 0		:
							offset = (hs * Math.Asin(Math.Tan((double)i / hs) * sigmay * 0.62) * xrate * 0.75);
							offset2 = (ws * Math.Asin(Math.Tan((double)j / ws) * sigmay * 0.62) * yrate * 0.75);
							break;
						case 1		:
							// e is the remaining leg of a right triangle with hypotenuse dstWidth
							// * sigmay, so i * xrate / e grows faster than linearly towards the
							// edges. e is later reused as the horizontal interpolation weight.
							e = Math.Sqrt(dstWidth * dstWidth * sigmay * sigmay - i * i * xrate * xrate);
							offset = (hc * Math.Asin(Math.Tan(i * xrate / e)));
							e = Math.Sqrt(dstWidth * dstWidth * sigmax * sigmax - j * j * yrate * yrate);
							offset2 = (wc * Math.Asin(Math.Tan(j * yrate / e)));
							break;
						case 2		:
							e = Math.Sqrt(dstWidth * dstWidth * sigmay * sigmay - i * i * xrate * xrate);
							offset = (hc * Math.Tan(Math.Sin(i * xrate / e)));
							e = Math.Sqrt(dstWidth * dstWidth * sigmax * sigmax - j * j * yrate * yrate);
							offset2 = (wc * Math.Tan(Math.Sin(j * yrate / e)));
							break;

						case 10		:
							offset = (i * xrate);
							offset2 = (ws * Math.Asin(Math.Tan((double)j / ws) * sigmay * 0.62) * yrate * 0.75);
							break;
						case 11		:
							offset = (i * xrate);
							e = Math.Sqrt(dstWidth * dstWidth * sigmax * sigmax - j * j * yrate * yrate);
							offset2 = (wc * Math.Asin(Math.Tan(j * yrate / e)));
							break;
						case 12		:
							offset = (i * xrate);
							e = Math.Sqrt(dstWidth * dstWidth * sigmax * sigmax - j * j * yrate * yrate);
							offset2 = (wc * Math.Tan(Math.Sin(j * yrate / e)));
							break;

						case 20		:
							offset = (hs * Math.Asin(Math.Tan((double)i / hs) * sigmay * 0.62) * xrate * 0.75);
							offset2 = (j * yrate);
							break;
						case 21		:
							e = Math.Sqrt(dstWidth * dstWidth * sigmay * sigmay - i * i * xrate * xrate);
							offset = (hc * Math.Asin(Math.Tan(i * xrate / e)));
							offset2 = (j * yrate);
							break;
						case 22		:
							e = Math.Sqrt(dstWidth * dstWidth * sigmay * sigmay - i * i * xrate * xrate);
							offset = (hc * Math.Tan(Math.Sin(i * xrate / e)));
							offset2 = (j * yrate);
							break;
					}

					// A sigma of 0 leaves the index unchanged and a sigma of 1 uses the curve
					// alone; for example, i 10, curve 14 and sigma 0.5 give 12.
					offset = i * (1.0 - sigma) + offset * sigma;
					offset2 = j * (1.0 - sigma) + offset2 * sigma;

					// Floor with a correction step: 2.6 gives y 2 and d 0.6, and -2.3 gives y -3
					// and d 0.7. Exactly -2.0 first gives y -3 and d 1.0, which the check turns
					// back into y -2 and d 0.
					int	y, x;
					if(offset2 > 0)
						y = (int)offset2;
					else
						y = (int)offset2 - 1;
					d = offset2 - y;
					if(d >= 1.0)
					{
						d -= 1.0;
						y++;
					}
					if(offset > 0)
						x = (int)offset;
					else
						x = (int)offset - 1;
					e = offset - x;
					if(e >= 1.0)
					{
						e -= 1.0;
						x++;
					}

					// The offsets are relative to the source centre, so adding wc and hc turns
					// them into pixel indices.
					int		gy = y + wc;
					int		gx = x + hc;
					if(edge)										//	周辺部を一定の値
					{
						// Clamping repeats the border pixel. Without edge, out-of-range samples
						// leave the destination pixel as the iImage constructor left it.
						if(gy >= hig)
							gy = hig - 1;
						else if(gy < 0)
							gy = 0;
						if(gx >= wid)
							gx = wid - 1;
						else if(gx < 0)
							gx = 0;
					}

					if((gy >= 0) && (gy < hig) && (gx >= 0) && (gx < wid))
					{
						int		sy = j + ws;						//	静止画上での座標
						int		sx = i + hs;

						if((sy >= 0) && (sy < dhig) && (sx >= 0) && (sx < dwid))
						{
							// The last source row or column has no gx + 1 or gy + 1 neighbour, so
							// the nearest pixel is copied for every channel.
							if((gy == (hig - 1)) || (gx == (wid - 1)))
							{
								for(int dim = 0;dim < depth;dim++)
									FDestImage[sx, sy, dim] = FSrcImage[gx, gy, dim];
							}
							else
							{
								double	b, g, r, b1, g1, r1, b2, g2, r2;

								// Bilinear blend: channels 0-2 are mixed along x by e on rows gy
								// and gy + 1, then along y by d. Channel 3 is copied from the
								// top-left sample, so this path expects at least four channels.
								b1 = (FSrcImage[gx + 1, gy, 0] - FSrcImage[gx, gy, 0]) * e + FSrcImage[gx, gy, 0];
								g1 = (FSrcImage[gx + 1, gy, 1] - FSrcImage[gx, gy, 1]) * e + FSrcImage[gx, gy, 1];
								r1 = (FSrcImage[gx + 1, gy, 2] - FSrcImage[gx, gy, 2]) * e + FSrcImage[gx, gy, 2];

								b2 = (FSrcImage[gx + 1, gy + 1, 0] - FSrcImage[gx, gy + 1, 0]) * e + FSrcImage[gx, gy + 1, 0];
								g2 = (FSrcImage[gx + 1, gy + 1, 1] - FSrcImage[gx, gy + 1, 1]) * e + FSrcImage[gx, gy + 1, 1];
								r2 = (FSrcImage[gx + 1, gy + 1, 2] - FSrcImage[gx, gy + 1, 2]) * e + FSrcImage[gx, gy + 1, 2];

								FDestImage[sx, sy, 0] = (float)((b2 - b1) * d + b1);
								FDestImage[sx, sy, 1] = (float)((g2 - g1) * d + g1);
								FDestImage[sx, sy, 2] = (float)((r2 - r1) * d + r1);
								FDestImage[sx,sy,3] = FSrcImage[gx, gy, 3];
							}
						}
					}
				}
			}

			ipbOutputImage.Refresh();
		}

		/// <summary>
		/// Counterpart of SquareToSquareOut with the same rules for no, sigma and edge, but it uses
		/// atan-of-sin and asin-of-atan curves scaled by wmax, with its own widening factors.
		/// </summary>
		public void SquareToSquareIn(double sigma, int dwid, int dhig, int no, bool edge)
		{
			int	swid = FSrcImage.Width;
			int shig = FSrcImage.Height;
			int depth = FSrcImage.Depth;

			int		hc = swid / 2;
			int		wc = shig / 2;
			int		hs = dwid / 2;
			int		ws = dhig / 2;

			double	wmax = Math.Max(wc, hc) * 2 / Math.PI;

			double	yrate = (double)shig / (double)dhig;
			double	xrate = (double)swid / (double)dwid;
			int		i, j;
			double	x, y, dist;
			double	sigmax, sigmay, offset = 0f, offset2 = 0f;

			sigmax = (double)wc / (double)hc;
			sigmay = (double)hc / (double)wc;
			if(wc < hc)
				sigmay = 1;
			else
				sigmax = 1;

			FDestImage = new iImage(dwid, dhig, FSrcImage.Depth);

			switch(no)
			{
				case 1	:
				case 11	:
				case 21	:
					wmax *= 2.73;
					break;
				case 2	:
				case 12	:
				case 22	:
					wmax *= 2.30;
					break;
			}

			for(j = -ws;j <= ws;j++)
			{
				for(i = -hs;i <= hs;i++)
				{
					switch(no)
					{
						case 0		:
							offset = (hs * Math.Atan((Math.Sin(i / (hs * 0.75))) / (sigmay * 0.63)) * xrate);
							offset2 = (ws * Math.Atan((Math.Sin((double)j / (ws * 0.75))) / (sigmay * 0.63)) * yrate);
							break;
						case 1		:
							// dist / sqrt(1 + dist * dist) stays within (-1, 1), so the offset
							// stays below wmax * sigmay in magnitude.
							dist = Math.Atan(Math.Sin(i * xrate / hc));
							offset = dist * wmax * sigmay / Math.Sqrt(1.0 + (dist * dist));
							dist = Math.Atan(Math.Sin(j * yrate / wc));
							offset2 = dist * wmax * sigmax / Math.Sqrt(1.0 + (dist * dist));
							break;
						case 2		:
							// i * xrate / hc stays near [-1, 1], so Atan stays below about 0.79
							// and Asin remains defined.
							dist = Math.Asin(Math.Atan(i * xrate / hc));
							offset = dist * wmax * sigmay / Math.Sqrt(1.0 + (dist * dist));
							dist = Math.Asin(Math.Atan(j * yrate / wc));
							offset2 = dist * wmax * sigmax / Math.Sqrt(1.0 + (dist * dist));
							break;

						case 10		:
							offset = (i * xrate);
							offset2 = (ws * Math.Atan((Math.Sin(j / (ws * 0.75))) / (sigmay * 0.63)) * yrate);
							break;
						case 11		:
							offset = (i * xrate);
							dist = Math.Atan(Math.Sin(j * yrate / wc));
							offset2 = dist * wmax * sigmax / Math.Sqrt(1.0 + (dist * dist));
							break;
						case 12		:
							offset = (i * xrate);
							dist = Math.Asin(Math.Atan(j * yrate / wc));
							offset2 = dist * wmax * sigmax / Math.Sqrt(1.0 + (dist * dist));
							break;

						case 20		:
							offset = (hs * Math.Atan((Math.Sin(i / (hs * 0.75))) / (sigmay * 0.63)) * xrate);
							offset2 = (j * yrate);
							break;
						case 21		:
							dist = Math.Atan(Math.Sin(i * xrate / hc));
							offset = dist * wmax * sigmay / Math.Sqrt(1.0 + (dist * dist));
							offset2 = (j * yrate);
							break;
						case 22		:
							dist = Math.Asin(Math.Atan(i * xrate / hc));
							offset = dist * wmax * sigmay / Math.Sqrt(1.0 + (dist * dist));
							offset2 = (j * yrate);
							break;
					}

					// Same blend as in SquareToSquareOut: a sigma of 0 keeps the destination index
					// and a sigma of 1 takes the curve.
					offset2 = j * (1.0 - sigma) + offset2 * sigma;
					offset = i * (1.0 - sigma) + offset * sigma;

					int		y1, x1;

					// Floor split into an integer part and a fraction in [0, 1), using the same
					// correction as SquareToSquareOut. Here x and y are interpolation weights, not
					// coordinates.
					if(offset2 > 0)
						y1 = (int)offset2;
					else
						y1 = (int)offset2 - 1;
					y = offset2 - y1;
					if(y >= 1.0)
					{
						y--;
						y1++;
					}
					if(offset > 0)
						x1 = (int)offset;
					else
						x1 = (int)offset - 1;
					x = (offset - x1);
					if(x >= 1.0)
					{
						x--;
						x1++;
					}

					int		ny = y1 + wc;
					int		nx = x1 + hc;

					// Clamps to the border when edge is set; otherwise out-of-range samples are
					// skipped.
					if(edge)
					{
						if(ny >= shig)
							ny = shig - 1;
						if(ny < 0)
							ny = 0;
						if(nx >= swid)
							nx = swid - 1;
						if(nx < 0)
							nx = 0;
					}

					if((ny >= 0) && (ny < shig) && (nx >= 0) && (nx < swid))
					{
						int		sy = j + ws;						//	静止画上での座標
						int		sx = i + hs;

						if((sy >= 0) && (sy < dhig) && (sx >= 0) && (sx < dwid))
						{
							// On the last row or column the pixel is copied, because nx + 1 or ny
							// + 1 would fall outside the image.
							if((ny == (shig - 1)) || (nx == (swid - 1)))
							{
								for(int z = 0;z < depth;z++)
									FDestImage[sx, sy, z] = FSrcImage[nx, ny, z];
							}
							else
							{
								double	b, g, r, b1, g1, r1, b2, g2, r2;

								b1 = (FSrcImage[nx + 1, ny, 0] - FSrcImage[nx, ny, 0]) * x + FSrcImage[nx, ny, 0];
								g1 = (FSrcImage[nx + 1, ny, 1] - FSrcImage[nx, ny, 1]) * x + FSrcImage[nx, ny, 1];
								r1 = (FSrcImage[nx + 1, ny, 2] - FSrcImage[nx, ny, 2]) * x + FSrcImage[nx, ny, 2];

								b2 = (FSrcImage[nx + 1, ny + 1, 0] - FSrcImage[nx, ny + 1, 0]) * x + FSrcImage[nx, ny + 1, 0];
								g2 = (FSrcImage[nx + 1, ny + 1, 1] - FSrcImage[nx, ny + 1, 1]) * x + FSrcImage[nx, ny + 1, 1];
								r2 = (FSrcImage[nx + 1, ny + 1, 2] - FSrcImage[nx, ny + 1, 2]) * x + FSrcImage[nx, ny + 1, 2];

								FDestImage[sx, sy, 0] = (float)((b2 - b1) * y + b1);
								FDestImage[sx, sy, 1] = (float)((g2 - g1) * y + g1);
								FDestImage[sx, sy, 2] = (float)((r2 - r1) * y + r1);
								FDestImage[sx, sy, 3] = FSrcImage[nx, ny, 3];
							}
						}
					}
				}
			}

			ipbOutputImage.Refresh();
		}

		/// <summary>
		/// Creates matching input and output grids of divx + 1 by divy + 1 points spread evenly
		/// over width by height. divx and divy must be at least 1, or the spacing divides by zero.
		/// Example: width 100 and divx 4 give x positions 0, 25, 50, 75 and 99.
		/// </summary>
		private void InitVertex(int width, int height, int divx, int divy)
		{
			FGridDivX = divx + 1;
			FGridDivY = divy + 1;

			FVertexIn = new int[2][][];
			FVertexOut = new int[2][][];

			for(int no = 0;no <2;no++)
			{
				FVertexIn[no] = new int[FGridDivX][];
				FVertexOut[no] = new int[FGridDivX][];

				for(int j = 0;j < FGridDivX;j++)
				{
					FVertexIn[no][j] = new int[FGridDivY];
					FVertexOut[no][j] = new int[FGridDivY];
				}
			}

			double	xdiv, ydiv;

			xdiv = (double)width / (double)(FGridDivX - 1);
			ydiv = (double)height / (double)(FGridDivY - 1);

			// Spacing times the last index equals width or height, which is one past the last
			// pixel. The inner loop therefore rewrites the last column and row to width - 1 and
			// height - 1 after the even spacing, keeping the grid inside the image.
			for(int i = 0;i < FGridDivY;i++)
			{
				for(int j = 0;j < FGridDivX;j++)
				{
					// The arrays are [axis][column][row], so j is the column and i the row here.
					FVertexIn[0][j][i] = (int)(xdiv * j);
					FVertexOut[0][j][i] = (int)(xdiv * j);

					FVertexIn[1][j][i] = (int)(ydiv * i);
					FVertexOut[1][j][i] = (int)(ydiv * i);

					// 辺の最終座標
					FVertexIn[0][(FGridDivX - 1)][i] = (width - 1);
					FVertexOut[0][(FGridDivX - 1)][i] = (width - 1);

					// 縦の最終座標
					FVertexIn[1][j][(FGridDivY - 1)] = (height - 1);
					FVertexOut[1][j][(FGridDivY - 1)] = (height - 1);
				}
			}
		}

		/// <summary>
		/// Starts a drag when the press falls strictly within 4 pixels of an interior vertex of the
		/// output grid, offset by the drawing origin FPointDraw. Border vertices are never tested,
		/// so the grid outline cannot move. The first hit in row order wins.
		/// </summary>
		private void TexMouseDown(MouseEventArgs e)
		{
			for(int i = 1;i < (FGridDivY - 1);i++)
			{
				for(int j = 1;j < (FGridDivX - 1);j++)
				{
					if(FPointDraw.X + FVertexOut[0][j][i] - 4 < e.X &&
					   FPointDraw.X + FVertexOut[0][j][i] + 4 > e.X &&
					   FPointDraw.Y + FVertexOut[1][j][i] - 4 < e.Y &&
					   FPointDraw.Y + FVertexOut[1][j][i] + 4 > e.Y)
					{
						FDrag=true;
						FPointDrag = new Point(j, i);

						return;
					}
				}
			}
		}

		/// <summary>
		/// While dragging, this moves the grabbed vertex to the pointer, updating each axis only
		/// while it is inside the source bounds, so leaving on one side freezes just that
		/// coordinate. Otherwise it hit-tests like TexMouseDown and records the hovered vertex in
		/// FTexPoint, or (-1, -1) when there is none, for TexPaint to highlight.
		/// </summary>
		private void TexMouseMove(MouseEventArgs e)
		{
			if(FDrag==true)																			//	格子点をドラッグ中
			{
				if(e.X - FPointDraw.X >= 0 && e.X - FPointDraw.X < FSrcImage.Width)
					FVertexOut[0][FPointDrag.X][FPointDrag.Y] = e.X - FPointDraw.X;
				if(e.Y - FPointDraw.Y >= 0 && e.Y - FPointDraw.Y < FSrcImage.Height)
					FVertexOut[1][FPointDrag.X][FPointDrag.Y] = e.Y - FPointDraw.Y;
			}
			else
			{
				for(int i = 1;i < (FGridDivY - 1);i++)
				{
					for(int j = 1;j < (FGridDivX - 1);j++)
					{
						if(FPointDraw.X + FVertexOut[0][j][i] - 4 < e.X &&
						   FPointDraw.X + FVertexOut[0][j][i] + 4 > e.X &&
						   FPointDraw.Y + FVertexOut[1][j][i] - 4 < e.Y &&
   						   FPointDraw.Y + FVertexOut[1][j][i] + 4 > e.Y)
						{
							FTexPoint = new Point(j, i);
							// Returning here skips the reset below, so the hit is kept.
							ipbOutputImage.Refresh();

							return;
						}
					}
				}
				FTexPoint = new Point(-1, -1);
			}

			ipbOutputImage.Refresh();
		}

		/// <summary>
		/// Applies the final pointer position, ends the drag and only then rebuilds the address
		/// table and remaps FSrcImage into FDestImage. Moves during the drag only redraw.
		/// </summary>
		private void TexMouseUp(MouseEventArgs e)
		{
			if(FDrag == true)
			{
				if(e.X - FPointDraw.X >= 0 && e.X - FPointDraw.X < FSrcImage.Width)
					FVertexOut[0][FPointDrag.X][FPointDrag.Y] = e.X - FPointDraw.X;
				if(e.Y - FPointDraw.Y >= 0 && e.Y - FPointDraw.Y < FSrcImage.Height)
					FVertexOut[1][FPointDrag.X][FPointDrag.Y] = e.Y - FPointDraw.Y;
				FDrag = false;

				// The address table is rebuilt from the updated FVertexOut before MapImage runs.
				GenerateMapAdr(FSrcImage.Width, FSrcImage.Height);
				MapImage(FSrcImage, FDestImage);

				ipbOutputImage.Refresh();
			}
		}

		/// <summary>
		/// Draws FDestImage at FPointDraw and outlines every grid cell in red through its four
		/// corners in turn, shifted by one pixel. The hovered vertex gets an 8-pixel yellow dot
		/// centred on it. FDestImage must exist before the first paint.
		/// </summary>
		private void TexPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(FDestImage.GetBitmap(),FPointDraw);
			for(int j = 0;j < (FGridDivY - 1);j++)
			{
				for(int i = 0;i < (FGridDivX - 1);i++)
				{
					e.Graphics.DrawLine(Pens.Red,
							FPointDraw.X + FVertexOut[0][i][j] + 1, FPointDraw.Y + FVertexOut[1][i][j] + 1,
							FPointDraw.X + FVertexOut[0][i][j + 1] + 1, FPointDraw.Y + FVertexOut[1][i][j + 1] + 1);
					e.Graphics.DrawLine(Pens.Red,
							FPointDraw.X + FVertexOut[0][i][j + 1] + 1, FPointDraw.Y + FVertexOut[1][i][j + 1] + 1,
							FPointDraw.X + FVertexOut[0][i + 1][j + 1] + 1, FPointDraw.Y + FVertexOut[1][i + 1][j + 1] + 1);
					e.Graphics.DrawLine(Pens.Red,
							FPointDraw.X + FVertexOut[0][i + 1][j + 1] + 1, FPointDraw.Y + FVertexOut[1][i + 1][j + 1] + 1,
							FPointDraw.X + FVertexOut[0][i + 1][j] + 1, FPointDraw.Y + FVertexOut[1][i + 1][j] + 1);
					e.Graphics.DrawLine(Pens.Red,
							FPointDraw.X + FVertexOut[0][i + 1][j] + 1, FPointDraw.Y + FVertexOut[1][i + 1][j] + 1,
							FPointDraw.X + FVertexOut[0][i][j] + 1, FPointDraw.Y + FVertexOut[1][i][j] + 1);
				}
			}

			// 格子点
			if(FTexPoint.X != -1)
				e.Graphics.FillEllipse(Brushes.Yellow,
						FPointDraw.X + FVertexOut[0][FTexPoint.X][FTexPoint.Y] - 4,
						FPointDraw.Y + FVertexOut[1][FTexPoint.X][FTexPoint.Y] - 4,
						8, 8);
		}

		#region マッピング関数

		/// <summary>
		/// The three steps run in this order: reset every address to -1, fill from the grid
		/// triangles, then SmoothAddress.
		/// </summary>
		private void GenerateMapAdr(int width, int height)
		{
			InitMapAdr(width, height);
			CalcAddress(width, height);
			SmoothAddress(width, height);
		}

		/// <summary>
		/// -1 lies outside any pixel coordinate, so an entry keeps a value distinguishable from a
		/// real address until it is written.
		/// </summary>
		private void InitMapAdr(int width, int height)
		{
			FMapAdr = new double[2][][];

			for(int j = 0;j < 2;j++)
			{
				FMapAdr[j] = new double[width][];

				for(int i = 0;i < width;i++)
				{
					FMapAdr[j][i] = new double[height];

					for(int k = 0;k < height;k++)
						FMapAdr[j][i][k] = -1;
				}
			}
		}

		/// <summary>
		/// For each grid cell, reads the four corners clockwise from the top-left, (i, j), (i+1,
		/// j), (i+1, j+1) and (i, j+1), from both grids. CalcVertex reduces each set of four
		/// corners to one extra point. Four source/destination triangle pairs, each made of one
		/// cell edge and that extra point, are then passed to CalcTriangle. Here i is the column
		/// and j the row.
		/// </summary>
		private void CalcAddress(int width, int height)
		{
			for(int j = 0;j < (FGridDivY - 1);j++)
			{
				for(int i = 0;i < (FGridDivX - 1);i++)
				{
					double	destx1, destx2, destx3, destx4, desty1, desty2;
					double	desty3, desty4, destx, desty;
					double	srcx1, srcx2, srcx3, srcx4, srcy1, srcy2, srcy3, srcy4, srcx, srcy;

					srcx1 = FVertexIn[0][i][j];
					srcy1 = FVertexIn[1][i][j];
					srcx2 = FVertexIn[0][i + 1][j];
					srcy2 = FVertexIn[1][i + 1][j];
					srcx3 = FVertexIn[0][i + 1][j + 1];
					srcy3 = FVertexIn[1][i + 1][j + 1];
					srcx4 = FVertexIn[0][i][j + 1];
					srcy4 = FVertexIn[1][i][j + 1];

					destx1 = FVertexOut[0][i][j];
					desty1 = FVertexOut[1][i][j];
					destx2 = FVertexOut[0][i + 1][j];
					desty2 = FVertexOut[1][i + 1][j];
					destx3 = FVertexOut[0][i + 1][j + 1];
					desty3 = FVertexOut[1][i + 1][j + 1];
					destx4 = FVertexOut[0][i][j + 1];
					desty4 = FVertexOut[1][i][j + 1];

					CalcVertex(srcx1, srcy1, srcx2, srcy2, srcx3, srcy3, srcx4, srcy4, out srcx, out srcy);
					CalcVertex(destx1, desty1, destx2, desty2, destx3, desty3, destx4, desty4, out destx, out desty);

					// The triangles go round the cell over edges 1-2, 2-3, 3-4 and 4-1, so
					// neighbouring triangles share an edge through the extra point.
					CalcTriangle(width, height, srcx1, srcy1, srcx2, srcy2, srcx, srcy,
							destx1, desty1, destx2, desty2, destx, desty);
					CalcTriangle(width, height, srcx2, srcy2, srcx3, srcy3, srcx, srcy,
							destx2, desty2, destx3, desty3, destx, desty);
					CalcTriangle(width, height, srcx3, srcy3, srcx4, srcy4, srcx, srcy,
							destx3, desty3, destx4, desty4, destx, desty);
					CalcTriangle(width, height, srcx4, srcy4, srcx1, srcy1, srcx, srcy,
							destx4, desty4, destx1, desty1, destx, desty);
				}
			}
		}
		#endregion
	}
}
