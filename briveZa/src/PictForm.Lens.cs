/*
 * Draws and applies a lens warp on FDestImage, using four editable three-point lines that start on
 * the top, bottom, left and right edges of the image. LensPaint runs from the paint handler. For
 * each line it fits a circle through the three points or falls back to straight segments, then
 * draws the arc or segments, square handles and two axis lines. It stores each line's centre,
 * radius and FLine straight flag. LensCompute reads those stored values for the selected line and
 * resamples FDestImage through the LensUpdateImage family or the mirror routines, optionally
 * recording the step in FLensMacroList, then resets the lines and selection. LensLine keeps a
 * dragged line consistent, and LensRecompute reflects the selected line across its edge before
 * applying it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using torvaLio;
using mibeVio;
using iUtility;

namespace briveZa {
	public partial class PictForm : iStickParentWindow {
		// OnPaint 이벤트 핸들러에서 발생하는 함수.
		#region LensPaint
		/// <summary>
		/// Form에 라인을 그림.
		/// </summary>
		private void LensPaint(PaintEventArgs e) {
			// Line indexes follow CreateDefalutLine: 0 starts on the top edge, 1 the bottom, 2 the
			// left and 3 the right. Each line is drawn as an arc when its points fit a circle and
			// as straight segments otherwise, and FLine[i] records which one so LensUpdateImage*
			// can read it later.
			int i;
			Pen p = null;
			// 4개의 라인.
			for (i = 0; i < 4; ++i) {
				// 라인이 제일 최근에 선택된 라인인지 체크하여 펜 결정.
				if (i == FCurrentLine) {
					p = new Pen(Color.Blue, 2);
				}
				else {
					p = new Pen(Color.Red, 2);
				}
				// 수직이등분선 생성.
				double a1, b1, a2, b2;
				// Only the two bisector slopes are compared, and equal slopes mean the points are
				// collinear. For the default top line (0,0),(W/2,0),(W,0) both segments are
				// horizontal, so CalcPerpLineSeg returns 1 for each. For the default left line
				// both segments are vertical, the segment slope is infinite and both results are
				// -0. Either way the line is drawn straight.
				CalcPerpLineSeg(FPointLine[i][0].X, FPointLine[i][0].Y, FPointLine[i][1].X, FPointLine[i][1].Y, out a1, out b1);
				CalcPerpLineSeg(FPointLine[i][1].X, FPointLine[i][1].Y, FPointLine[i][2].X, FPointLine[i][2].Y, out a2, out b2);
				
				// 직선인지 검사.
				if (EQ0(a1 - a2)) {
					// Refreshes FPointDrawLine from FPointLine plus FPointDraw before drawing from
					// it.
					CreateDrawLine(i);
						
					e.Graphics.DrawLine(p, FPointDrawLine[i][0], FPointDrawLine[i][2]);
					FLine[i] = true;
				}
				else {
					// This is the circumcentre of the three points. xD is
					// x0(y1-y2)+x1(y2-y0)+x2(y0-y1), and the slope test above keeps it away from
					// zero. For (0,0),(2,2),(4,0): xD = -8, X = -32/-16 = 2 and Y = 0/-16 = 0, so
					// the centre is (2,0). Results are truncated into the int Point fields.
					double xx0, xy0, xx2, xy2, xx1, xy1, xD;
					xx0 = FPointLine[i][0].X;
					xy0 = FPointLine[i][0].Y;
					xx1 = FPointLine[i][1].X;
					xy1 = FPointLine[i][1].Y;
					xx2 = FPointLine[i][2].X;
					xy2 = FPointLine[i][2].Y;
					xD = xy1 * xx0 - xy0 * xx1 + xy2 * xx1 - xy1 * xx2 + xy0 * xx2 - xy2 * xx0;
					FPointCenter[i].X = (int)(((xx0 * xx0 + xy0 * xy0) * (xy1 - xy2) + (xx1 * xx1 + xy1 * xy1) * (xy2 - xy0) + (xx2 * xx2 + xy2 * xy2) * (xy0 - xy1)) / (2 * xD));
					FPointCenter[i].Y = (int)(-((xx0 * xx0 + xy0 * xy0) * (xx1 - xx2) + (xx1 * xx1 + xy1 * xy1) * (xx2 - xx0) + (xx2 * xx2 + xy2 * xy2) * (xx0 - xx1)) / (2 * xD));

					// 계산이 잘못되면 직선으로 그림.
					if (double.IsInfinity(FPointCenter[i].X) || double.IsInfinity(FPointCenter[i].Y) || double.IsNaN(FPointCenter[i].X) || double.IsNaN(FPointCenter[i].Y)) {
						CreateDrawLine(i);
						e.Graphics.DrawLine(p, FPointLine[i][0], FPointLine[i][1]);
						e.Graphics.DrawLine(p, FPointLine[i][1], FPointLine[i][2]);
						FLine[i] = true;
					}
					else {
						// The radius is the distance from the centre to the middle point. With
						// centre (2,0) and middle (2,2) it is 2, and it is later truncated to int
						// for the bounding square.
						FRadius[i] = Math.Sqrt(((double)FPointLine[i][1].X - FPointCenter[i].X) * ((double)FPointLine[i][1].X - FPointCenter[i].X) + ((double)FPointLine[i][1].Y - FPointCenter[i].Y) * ((double)FPointLine[i][1].Y - FPointCenter[i].Y));
						if (double.IsInfinity(FRadius[i]) || double.IsNaN(FRadius[i])){
							CreateDrawLine(i);
							e.Graphics.DrawLine(p, FPointDrawLine[i][0], FPointDrawLine[i][1]);
							e.Graphics.DrawLine(p, FPointDrawLine[i][1], FPointDrawLine[i][2]);
							FLine[i] = true;
						}
						else {
							int rr = (int)FRadius[i];
							Point pp = CreateDrawCenter(i);
							// The bounding square is centred on the draw-offset centre and is 2*rr
							// on a side.
							Rectangle recEllipse = new Rectangle(pp.X - rr, pp.Y - rr, rr * 2, rr * 2);

							// isDown picks which end point the arc starts from. DrawArc sweeps
							// clockwise on screen, and Atan2 on screen coordinates (Y down) gives
							// matching angles, so the order decides which way round the circle the
							// arc runs. For (0,0),(2,2),(4,0) with centre (2,0), the centre Y 0 is
							// not below the middle Y 2, so isDown is true. The start is then point
							// 2 at 0° and the end is point 0 at 180°, and that sweep passes 90°,
							// the middle point.
							bool isDown = false;
							switch (i)
							{
								// 중력 영향을 받는 북쪽 선의 타원을 그림.
								case 0:
									if (FPointCenter[i].Y > FPointLine[i][1].Y)
										isDown = false;
									else
										isDown = true;
									break;
								// 중력 영향을 받는 남쪽 선의 타원을 그림.
								case 1:
									// Cases 1 to 3 apply the same test to the bottom, left and
									// right lines, with the comparison flipped or moved to X.
									if (FPointCenter[i].Y < FPointLine[i][1].Y)
										isDown = false;
									else
										isDown = true;
									break;
								// 중력 영향을 받는 서쪽 선의 타원을 그림.
								case 2:
									if (FPointCenter[i].X > FPointLine[i][1].X)
										isDown = false;
									else
										isDown = true;
									break;
								// 중력 영향을 받는 동쪽 선의 타원을 그림.
								case 3:
									if (FPointCenter[i].X < FPointLine[i][1].X)
										isDown = false;
									else
										isDown = true;
									break;
							}

							// sweepAngleValue holds the end angle, not the sweep; the sweep is
							// worked out at the DrawArc calls.
							double startAngleValue = 0;
							double sweepAngleValue = 0;
							if (!isDown) {
								// 타원 일부 각도.
								startAngleValue = Math.Atan2((double)(FPointLine[i][0].Y - FPointCenter[i].Y), (double)(FPointLine[i][0].X - FPointCenter[i].X));
								sweepAngleValue = Math.Atan2((double)(FPointLine[i][2].Y - FPointCenter[i].Y), (double)(FPointLine[i][2].X - FPointCenter[i].X));
							}
							else {
								// 타원 일부 각도.
								startAngleValue = Math.Atan2((double)(FPointLine[i][2].Y - FPointCenter[i].Y), (double)(FPointLine[i][2].X - FPointCenter[i].X));
								sweepAngleValue = Math.Atan2((double)(FPointLine[i][0].Y - FPointCenter[i].Y), (double)(FPointLine[i][0].X - FPointCenter[i].X));
							}
							// 라디안을 도 단위로 변환.
							startAngleValue = startAngleValue * 180 / Math.PI;
							sweepAngleValue = sweepAngleValue * 180 / Math.PI;

							// 각도 차이가 1도 미만이면 직선으로 그림.
							if (Math.Abs(startAngleValue - sweepAngleValue) < 1)
							{
								// Setting FLine[i] here makes the image warp use the straight
								// intersection path as well.
								CreateDrawLine(i);
								e.Graphics.DrawLine(p, FPointDrawLine[i][0], FPointDrawLine[i][1]);
								e.Graphics.DrawLine(p, FPointDrawLine[i][1], FPointDrawLine[i][2]);
								FLine[i] = true;
							}
							else
							{
								// startAngleValue를 0~360로 변환.
								if (startAngleValue < 0)
								{
									startAngleValue += 360;
								}
								// sweepAngleValue를 0~360로 변환.
								if (sweepAngleValue < 0)
								{
									sweepAngleValue += 360;
								}

								// Only this branch clears FLine[i], so LensUpdateImage* uses the
								// circle only for a line that was drawn as an arc.
								FLine[i] = false;
								// With the start before the end, the sweep is their difference;
								// for example, 30° to 120° sweeps 90°.
								if (startAngleValue < sweepAngleValue)
								{
									e.Graphics.DrawArc(p, recEllipse, (float)startAngleValue, (float)(sweepAngleValue - startAngleValue));
								}
								else
								{
									// When the start is past the end, for example start 300° and
									// end 60°, the arc is drawn as 300→360 and then 0→60, crossing
									// 0°.
									e.Graphics.DrawArc(p, recEllipse, (float)startAngleValue, (float)(360 - startAngleValue));
									e.Graphics.DrawArc(p, recEllipse, 0, (float)sweepAngleValue);
								}
							}
						}
					}
				}
			}
			// POINT의 상대 위치 렌더링 할때 사용.
			int[,] dx = { {	0, -4, -8 },
						  {	-8, -4, 0 },
						  {	-8, -8, -8 },
						  {	0, 0, 0 }	};
			// dx and dy are indexed [line, point] and shift each 8×8 handle to the outer side of
			// the edge its line starts on: above the top, below the bottom, left of the left and
			// right of the right. End handles sit inward along the edge and the middle handle is
			// centred with -4.
			int[,] dy = { {	-8, -8, -8 },
						  { 0, 0, 0 },
						  {	-8, -4, 0 },
						  {	0, -4, -8 }	};
			
			// 선택한 POINT 강조.
			if (FCurrentLine != -1 && FCurrent1 != -1)
			{
				// FCurrent1 serves as the line index and FCurrent2 as the point index. The
				// selected handle is filled first, and the outline loop below draws over it.
				CreateDrawLine(FCurrent1);
				
				e.Graphics.FillRectangle(Brushes.Blue, FPointDrawLine[FCurrent1][FCurrent2].X + dx[FCurrent1, FCurrent2], FPointDrawLine[FCurrent1][FCurrent2].Y + dy[FCurrent1, FCurrent2], 8, 8);
			}

			// 4개의 라인(각 3개 포인트)을 렌더링.
			for (int ii = 0; ii < 4; ii++)
			{
				// Handles take their line's colour: blue outlines for FCurrentLine and red for the
				// rest.
				CreateDrawLine(ii);

				if (ii == FCurrentLine)
				{
					for (int jj = 0; jj < 3; jj++)
					{
						e.Graphics.DrawRectangle(Pens.Blue, FPointDrawLine[ii][jj].X + dx[ii, jj], FPointDrawLine[ii][jj].Y + dy[ii, jj], 8, 8);
					}
				}
				else
				{
					for (int jj = 0; jj < 3; jj++)
					{
						e.Graphics.DrawRectangle(Pens.Red, FPointDrawLine[ii][jj].X + dx[ii, jj], FPointDrawLine[ii][jj].Y + dy[ii, jj], 8, 8);
					}
				}
			}

			// 중력축 그림.
			e.Graphics.DrawLine(Pens.Red, FPointBorder[0][0], FPointBorder[0][1]);
			// FPointBorder comes from the picture box size and, unlike the lines, is not shifted
			// by FPointDraw, so the two axes cross at the box centre.
			e.Graphics.DrawLine(Pens.Red, FPointBorder[1][0], FPointBorder[1][1]);
		}
		/// <summary>
		/// eps 범위 안의 값을 0과 같다고 함.
		/// </summary>
		/// <param name="x">검사 값.</param>
		/// <returns>참 거짓.</returns>
		private bool EQ0(double x) {
			// Both bounds are inclusive, so exactly ±eps counts as zero.
			return -eps <= x && x <= eps;
		}
		/// <summary>
		/// 두 값이 eps 오차 범위 안에서 같은지 검사.
		/// </summary>
		/// <param name="a">검사 값1.</param>
		/// <param name="b">검사 값2.</param>
		/// <returns>참 거짓.</returns>
		private bool EQ(double a, double b) {
			return EQ0(a - b);
		}
		/// <summary>
		/// 두 2차원 실수 좌표의 수직이등분선 방정식을 줌.
		/// </summary>
		/// <param name="sx">수직이등분선의 방정식을 구할 좌표의 X 값.</param>
		/// <param name="sy">수직이등분선의 방정식을 구할 좌표의 Y 값.</param>
		/// <param name="ex">수직이등분선의 방정식을 구할 좌표의 X 값.</param>
		/// <param name="ey">수직이등분선의 방정식을 구할 좌표의 Y 값.</param>
		/// <param name="a">수직이등분선의 방정식의 기울기를 받을 변수.</param>
		/// <param name="b">수직이등분선의 방정식의 함수값이 0 일때 y좌표를 받을 변수.</param>
		private void CalcPerpLineSeg(double sx, double sy, double ex, double ey, out double a, out double b) {
			// A vertical segment (sx == ex) divides by zero and gives ±Infinity, or NaN when both
			// points coincide. For infinity, -1/aa then gives 0.
			double aa = (sy - ey) / (sx - ex);
			// A horizontal segment's bisector is vertical. For it, a is set to 1 and b to 0, so
			// two horizontal segments give equal a values in LensPaint.
			if (EQ0(aa)) {
				a = 1;
			}
			else {
				a = -1 / aa;
			}
			// The bisector passes through the segment midpoint, and b is its y-intercept. For
			// (0,0)-(2,2): aa = 1, a = -1, the midpoint is (1,1) and b = 1 - (-1)(1) = 2.
			double mx = (ex - sx) / 2 + sx;
			double my = (ey - sy) / 2 + sy;
			if (EQ0(aa)) {
				b = 0;
				return;
			}
			b = my - a * mx;
		}
		#endregion LensPaint

		#region LensCompute

		/// <summary>
		/// 렌즈타원 중점을 Draw전용으로 오프셋.
		/// </summary>
		/// <param name="index">계산 라인.</param>
		public Point CreateDrawCenter(int index) {
			Point p = new Point();
			// Adds FPointDraw, the same offset CreateDrawLine applies, turning an image-space
			// centre into control coordinates.
			p.X = FPointCenter[index].X + FPointDraw.X;
			p.Y = FPointCenter[index].Y + FPointDraw.Y;
			return p;
		}

		/// <summary>
		/// 렌즈 입력선을 Draw전용으로 오프셋.
		/// </summary>
		/// <param name="index">계산 라인.</param>
		public void CreateDrawLine(int index) {
			// FPointDrawLine[index] is stale until this runs, because drags change FPointLine and
			// the view changes FPointDraw; LensPaint calls this before every read.
			for (int i = 0; i < 3; ++i) {
				FPointDrawLine[index][i].X = FPointLine[index][i].X + FPointDraw.X;
				FPointDrawLine[index][i].Y = FPointLine[index][i].Y + FPointDraw.Y;
			}
		}

		/// <summary>
		/// 입력선 정보 초기화.
		/// </summary>
		public void CreateDefalutLine() {
			// New arrays are allocated on each call. FPointCenter, FRadius and FLine are not
			// touched here.
			FPointLine = new Point[4][];
			FPointDrawLine = new Point[4][];
			for (int i = 0; i < 4; i++) {
				FPointLine[i] = new Point[3];
				FPointDrawLine[i] = new Point[3];
			}
			FPointBorder = new Point[2][];
			FPointBorder[0] = new Point[2];
			FPointBorder[1] = new Point[2];

			// These are axes through the picture box centre, vertical first and then horizontal.
			FPointBorder[0][0] = new Point(ipbOutputImage.Width / 2, 0);
			FPointBorder[0][1] = new Point(ipbOutputImage.Width / 2, ipbOutputImage.Height);
			FPointBorder[1][0] = new Point(0, ipbOutputImage.Height / 2);
			FPointBorder[1][1] = new Point(ipbOutputImage.Width, ipbOutputImage.Height / 2);

			// The points run clockwise around the image: top left→right, bottom right→left, left
			// bottom→top and right top→bottom. Each middle point sits at the integer half of its
			// edge.
			FPointLine[0][0] = new Point(0, 0);
			FPointLine[0][1] = new Point(FDestImage.Width / 2, 0);
			FPointLine[0][2] = new Point(FDestImage.Width, 0);
			FPointLine[1][0] = new Point(FDestImage.Width, FDestImage.Height);
			FPointLine[1][1] = new Point(FDestImage.Width / 2, FDestImage.Height);
			FPointLine[1][2] = new Point(0, FDestImage.Height);
			FPointLine[2][0] = new Point(0, FDestImage.Height);
			FPointLine[2][1] = new Point(0, FDestImage.Height / 2);
			FPointLine[2][2] = new Point(0, 0);
			FPointLine[3][0] = new Point(FDestImage.Width, 0);
			FPointLine[3][1] = new Point(FDestImage.Width, FDestImage.Height / 2);
			FPointLine[3][2] = new Point(FDestImage.Width, FDestImage.Height);
		}
		/// <summary>
		/// 선택한 라인으로 이미지를 변형하고 매크로에 기록함.
		/// </summary>
		/// <param name="mirror">미러 적용 여부.</param>
		public void LensCompute(bool mirror) {
			// Calls through this overload always record a macro entry.
			LensCompute(mirror, true);
		}
		/// <summary>
		/// 선택한 라인으로 이미지를 변형하여 PictureBox에 Draw 해줌.
		/// </summary>
		/// <param name="mirror">미러 적용 여부.</param>
		/// <param name="macro">매크로 기록 여부.</param>
		public void LensCompute(bool mirror, bool macro) {
			// With no selected line there is nothing to apply and no macro is recorded.
			if (FCurrentLine == -1)
				return;

			// The macro keeps the points of the current line, together with the radius
			// and centre of the current line and a copy of every FLine flag.
			if (macro) {
				LensMacro lm = new LensMacro();
				// The stored mirror flag is read from the tool box rather than taken from the
				// mirror argument.
				lm.myMirror = ((PictFormLensToolBox)FToolForm).GetMirror();
				lm.myCurrentLine = FCurrentLine;
				lm.myRadius = FRadius[FCurrentLine];
				lm.myPointCenter = FPointCenter[FCurrentLine];
				// Point is a struct, so Clone gives the macro its own copy of the three points,
				// which later drags cannot change.
				lm.myPointLine = (Point[])FPointLine[FCurrentLine].Clone();
				lm.myLine = (bool[])FLine.Clone();
				FLensMacroList.Add(lm);
			}

			// This path reads FPointCenter, FRadius and FLine as LensPaint last stored them for
			// the selected line.
			if (!mirror) {
				iImage dest2 = null;
				switch (FCurrentLine) {
					// 북 방향.
					case 0:
						// For the top line, the image is flipped vertically (row y goes to
						// height-1-y), warped by LensUpdateImage, which measures stretch up from
						// the bottom, and then flipped back using the warped image's own height.
						int depth = FDestImage.Depth;
						int width40 = FDestImage.Width;
						int height40 = FDestImage.Height;
						iImage dest2012 = new iImage(width40, height40, depth);
						for (int y_a = 0; y_a < height40; ++y_a) {
							for (int x_a = 0; x_a < width40; x_a++) {
								for (int d_a = 0; d_a < depth; ++d_a) {
									dest2012[x_a, height40 - 1 - y_a, d_a] = FDestImage[x_a, y_a, d_a];
								}
							}
						}
						dest2012 = this.LensUpdateImage(dest2012, FPointCenter[0], FRadius[0], FPointLine[0]);
						width40 = dest2012.Width;
						height40 = dest2012.Height;
						dest2 = new iImage(width40, height40, depth);
						for (int y_a = 0; y_a < height40; ++y_a) {
							for (int x_a = 0; x_a < width40; x_a++) {
								for (int d_a = 0; d_a < depth; ++d_a) {
									dest2[x_a, height40 - 1 - y_a, d_a] = dest2012[x_a, y_a, d_a];
								}
							}
						}
						break;

					// 남 방향.
					case 1:
						// The bottom line needs no flip, because LensUpdateImage2 measures each
						// column down from the top.
						dest2 = this.LensUpdateImage2(FDestImage, FPointCenter[1], FRadius[1], FPointLine[1]);
						break;

					// 서 방향.
					case 2:
						// For the left line, the image is flipped horizontally (x goes to
						// width-1-x) before LensUpdateImage3 and flipped back afterwards using the
						// warped width.
						int depth3 = FDestImage.Depth;
						int width43 = FDestImage.Width;
						int height43 = FDestImage.Height;
						iImage dest2032 = new iImage(width43, height43, depth3);
						for (int y_a = 0; y_a < height43; ++y_a) {
							for (int x_a = 0; x_a < width43; x_a++) {
								for (int d_a = 0; d_a < depth3; ++d_a) {
									dest2032[width43 - 1 - x_a, y_a, d_a] = FDestImage[x_a, y_a, d_a];
								}
							}
						}
						dest2032 = this.LensUpdateImage3(dest2032, FPointCenter[2], FRadius[2], FPointLine[2]);
						width43 = dest2032.Width;
						height43 = dest2032.Height;
						dest2 = new iImage(width43, height43, depth3);
						for (int y_a = 0; y_a < height43; ++y_a) {
							for (int x_a = 0; x_a < width43; x_a++) {
								for (int d_a = 0; d_a < depth3; ++d_a) {
									dest2[width43 - 1 - x_a, y_a, d_a] = dest2032[x_a, y_a, d_a];
								}
							}
						}
						break;

					// 동 방향.
					case 3:
						dest2 = this.LensUpdateImage4(FDestImage, FPointCenter[3], FRadius[3], FPointLine[3]);
						break;
				}
				// A null result, when no case matched, leaves FDestImage as it was.
				if (dest2 != null) {
					this.FDestImage = dest2.Clone();
				}
			}
			else {
				iImage dest1 = null;
				// The top and bottom lines use the height mirror; the left and right lines use the
				// width mirror.
				if (FCurrentLine == 0 || FCurrentLine == 1) {
					dest1 = LensUpdateImageHeightMirror(FDestImage, FCurrentLine);
				}
				else {
					dest1 = LensUpdateImageWidthMirror(FDestImage, FCurrentLine);
				}
				if (dest1 != null) {
					FDestImage = dest1.Clone();
				}
			}

			// After any apply, the lines and all three selection indexes are reset. Refresh
			// repaints at once, so LensPaint recomputes geometry for the default lines.
			CreateDefalutLine();
			FCurrentLine = -1;
			FCurrent1 = -1;
			FCurrent2 = -1;
			this.ipbOutputImage.Refresh();
		}
		#endregion LensCompute

		#region MouseEvent
		/// <summary>
		/// 표현된 타원을 다시 변형함.
		/// </summary>
		public void LensRecompute() {
			if (FCurrentLine == -1)
				return;

			// Reflects the selected line's centre and points across its own edge: y → -y for the
			// top, y → 2H - y for the bottom, x → -x for the left and x → 2W - x for the right.
			// With H = 100, a bottom point at y = 120 moves to 80. Reflection keeps distances, so
			// FRadius and FLine are left unchanged.
			switch (this.FCurrentLine) {
				case 0:
					this.FPointCenter[0].Y *= -1;
					this.FPointLine[0][0].Y *= -1;
					this.FPointLine[0][1].Y *= -1;
					this.FPointLine[0][2].Y *= -1;
					break;
				case 1:
					this.FPointCenter[1].Y = this.FDestImage.Height - (this.FPointCenter[1].Y - this.FDestImage.Height);
					this.FPointLine[1][0].Y = this.FDestImage.Height - (this.FPointLine[1][0].Y - this.FDestImage.Height);
					this.FPointLine[1][1].Y = this.FDestImage.Height - (this.FPointLine[1][1].Y - this.FDestImage.Height);
					this.FPointLine[1][2].Y = this.FDestImage.Height - (this.FPointLine[1][2].Y - this.FDestImage.Height);
					break;
				case 2:
					this.FPointCenter[2].X *= -1;
					this.FPointLine[2][0].X *= -1;
					this.FPointLine[2][1].X *= -1;
					this.FPointLine[2][2].X *= -1;
					break;
				case 3:
					this.FPointCenter[3].X = this.FDestImage.Width - (this.FPointCenter[3].X - this.FDestImage.Width);
					this.FPointLine[3][0].X = this.FDestImage.Width - (this.FPointLine[3][0].X - this.FDestImage.Width);
					this.FPointLine[3][1].X = this.FDestImage.Width - (this.FPointLine[3][1].X - this.FDestImage.Width);
					this.FPointLine[3][2].X = this.FDestImage.Width - (this.FPointLine[3][2].X - this.FDestImage.Width);
					break;
			}
			// Applies using the tool box mirror setting and records a macro entry through the
			// one-argument overload.
			this.LensCompute(((PictFormLensToolBox)FToolForm).GetMirror());
		}
		/// <summary>
		/// 포인트를 드래그하여 라인을 움직임.
		/// </summary>
		public void LensLine() {
			// 두개다 선택해야 이벤트 발생.
			if (this.FCurrent2 == -1)
				return;

			// Dragging the middle point gives both ends its Y (top and bottom lines) or its X
			// (left and right lines). All three points then share that coordinate, so the line
			// becomes straight at the new position.
			if (this.FCurrent2 == 1) {
				if (this.FCurrent1 == 0 || this.FCurrent1 == 1) {
					int y = this.FPointLine[this.FCurrent1][this.FCurrent2].Y;
					this.FPointLine[this.FCurrent1][0].Y = y;
					this.FPointLine[this.FCurrent1][2].Y = y;
				}
				else if (this.FCurrent1 == 2 || this.FCurrent1 == 3) {
					int x = this.FPointLine[this.FCurrent1][this.FCurrent2].X;
					this.FPointLine[this.FCurrent1][0].X = x;
					this.FPointLine[this.FCurrent1][2].X = x;
				}
			}
			else {
				// Dragging an end point puts the middle halfway between the ends on that axis.
				// Integer division truncates toward zero, so ends at Y 10 and 3 give dy 3 and a
				// middle at 7.
				if (this.FCurrent1 == 0 || this.FCurrent1 == 1) {
					int dy = (this.FPointLine[this.FCurrent1][0].Y - this.FPointLine[this.FCurrent1][2].Y) / 2;
					this.FPointLine[this.FCurrent1][1].Y = this.FPointLine[this.FCurrent1][0].Y - dy;
				}
				else if (this.FCurrent1 == 2 || this.FCurrent1 == 3) {
					int dx = (this.FPointLine[this.FCurrent1][0].X - this.FPointLine[this.FCurrent1][2].X) / 2;
					this.FPointLine[this.FCurrent1][1].X = this.FPointLine[this.FCurrent1][0].X - dx;
				}
			}
			// Repaints at once so the moved points are drawn and their circle is recomputed.
			this.ipbOutputImage.Refresh();
		}
		#endregion MouseEvent

		#region functionButton
		/// <summary>
		/// 렌더링하는 라인 클리어.
		/// </summary>
		public void LensClear() {
			// FCurrent1 and FCurrent2 are left as they are. Invalidate(true) queues a repaint of
			// the picture box and its children instead of painting now.
			FCurrentLine = -1;
			this.CreateDefalutLine();
			this.ipbOutputImage.Invalidate(true);
		}

		/// <summary>
		/// 모두 초기화 (이미지도)
		/// </summary>
		public void LensAllClear() {
			// FDestImage is replaced by a clone of FSrcImage, so warps applied earlier are gone
			// from the image, and the drawing offset returns to (100,100).
			FCurrentLine = -1;
			FCurrent1 = -1;
			FCurrent2 = -1;
			FDestImage = FSrcImage.Clone();
			FPointDraw = new Point(100, 100);
			this.CreateDefalutLine();
			this.Invalidate(true);
		}

		#endregion functionButton

		// 타원 계산값 분산.
		#region LensUpdateImage
		private iImage LensUpdateImage(iImage data, Point center, double radius, Point[] line) {
			// Each column's whole source height is squeezed into stretchLengths[i] rows, the
			// distance from the curve down to the bottom edge. The output is as tall as the
			// longest of these.
			int width = data.Width;
			int height = data.Height;

			// Starting maxValue at int.MinValue lets the first column set it.
			int[] stretchLengths = new int[width];
			int maxValue = int.MinValue;
			if (!FLine[0]) {
				// For an arc, each column is intersected with the circle LensPaint fitted. With
				// two hits, the one nearer the middle point's Y is kept; with no hit, the column
				// keeps the full height.
				iCircle ci = new iCircle((float)radius, center.X, center.Y);
				for (int i = 0; i < width; i++) {
					iLine ln = new iLine(-1, 0, i);
					PointF[] pp = ci.intersectionByLine(ln);
					if (pp == null) {
						stretchLengths[i] = height;
					}
					else {
						if (pp.GetLength(0) > 0) {
							// { 두개라면
							if (pp.GetLength(0) == 2) {
								float result = Math.Abs(FPointLine[0][1].Y - pp[0].Y) < Math.Abs(FPointLine[0][1].Y - pp[1].Y) ? pp[0].Y : pp[1].Y;
								// For example, height 100 and a hit at Y 30 give a stretch of 70.
								stretchLengths[i] = (int)(height - result);
							}
							// } 하나라면
							else {
								stretchLengths[i] = (int)(height - pp[0].Y);
							}
						}
						else {
							stretchLengths[i] = height;
						}
					}
					// 가장 가로폭.
					if (maxValue < stretchLengths[i])
						maxValue = stretchLengths[i];
				}
			}
			else {
				// For a straight line, the line through the two end points is intersected with the
				// vertical segment at x = i.
				for (int i = 0; i < width; i++) {
					Point left = new Point(i, 0);
					Point right = new Point(i, height);
					Point tang = intersectionTo(line[0], line[2], left, right);
					stretchLengths[i] = (height - tang.Y);
					// 가장 가로폭.
					if (maxValue < stretchLengths[i])
						maxValue = stretchLengths[i];
				}
			}

			double locationY;
			double locationX;
			// Both buffers get four channels regardless of data's depth. Channels 0–2 are
			// resampled and alpha is filled with 255 at the end.
			iImage dest2 = new iImage(width, maxValue, 4);
			iImage dest1 = new iImage(width, maxValue, 4);
			// Each channel gets two passes: columns into dest2 first, then the rows of dest2 into
			// dest1.
			for (int w = 0; w < 3; w++) {
				for (int i = 0; i < width; i++) {
					locationY = 0.0;

					double[] tempData = new double[height];
					for (int j = 0; j < height; j++) {
						tempData[j] = data[i, j, w];
					}
					for (int j = 0; j < maxValue; j++) {
						double convValue = CubicConvolution(tempData, locationY);
						// The interpolated value is clamped to 0–255 and truncated to a whole
						// number before it is stored.
						dest2[i, j, w] = (float)(byte)Math.Max(0, Math.Min(byte.MaxValue, (int)convValue));
						// Each column is stretched so that its stretchLengths[i] output rows cover the whole
						// source height; a height of 100 with stretchLengths 50 steps by 2. A zero stretchLengths[i]
						// makes the step infinite.
						locationY += (double)height / (double)stretchLengths[i];
					}
				}

				// The row pass steps by exactly 1, so the width is unchanged.
				for (int i = 0; i < maxValue; i++) {
					locationX = 0.0;

					double[] tempData = new double[width];
					for (int j = 0; j < width; j++) {
						tempData[j] = dest2[j, i, w];
					}
					for (int j = 0; j < width; j++) {
						double convValue = CubicConvolution(tempData, locationX);
						dest1[j, i, w] = (float)(byte)Math.Max(0, Math.Min(byte.MaxValue, (int)convValue));
						locationX += 1;
					}
				}
			}
			// Alpha 값.
			for (int i = 0; i < maxValue; i++) {
				for (int j = 0; j < width; j++) {
					// Every output pixel gets full alpha.
					dest1[j, i, 3] = byte.MaxValue;
				}
			}
			return dest1;
		}
		private iImage LensUpdateImage2(iImage data, Point center, double radius, Point[] line) {
			// This is the same two-pass resampling as LensUpdateImage, but for the bottom line.
			// Each column's stretch is the hit Y itself, the distance from the top edge down to
			// the curve, and the straight case uses tang.Y directly.
			int width = data.Width;
			int height = data.Height;

			int[] stretchLengths = new int[width];
			int maxValue = int.MinValue;
			if (!FLine[1]) {
				iCircle ci = new iCircle((float)radius, center.X, center.Y);
				for (int i = 0; i < width; i++) {
					iLine ln = new iLine(-1, 0, i);
					PointF[] pp = ci.intersectionByLine(ln);
					if (pp == null) {
						stretchLengths[i] = height;
					}
					else {
						if (pp.GetLength(0) > 0) {
							// { 두개라면
							if (pp.GetLength(0) == 2) {
								// The nearer hit is judged against line[1], the middle point of
								// the line passed in.
								float result = Math.Abs(line[1].Y - pp[0].Y) < Math.Abs(line[1].Y - pp[1].Y) ? pp[0].Y : pp[1].Y;
								stretchLengths[i] = (int)result;
							}
							// } 하나라면
							else {
								stretchLengths[i] = (int)pp[0].Y;
							}
						}
						else {
							stretchLengths[i] = height;
						}
					}
					// 가장 가로폭.
					if (maxValue < stretchLengths[i])
						maxValue = stretchLengths[i];
				}
			}
			else {
				for (int i = 0; i < width; i++) {
					Point left = new Point(i, 0);
					Point right = new Point(i, height);
					Point tang = intersectionTo(line[0], line[2], left, right);
					stretchLengths[i] = tang.Y;
					// 가장 가로폭.
					if (maxValue < stretchLengths[i])
						maxValue = stretchLengths[i];
				}
			}

			double locationY;
			double locationX;
			iImage dest2 = new iImage(width, maxValue, 4);
			iImage dest1 = new iImage(width, maxValue, 4);
			for (int w = 0; w < 3; w++) {
				for (int i = 0; i < width; i++) {
					locationY = 0.0;

					double[] tempData = new double[height];
					for (int j = 0; j < height; j++) {
						tempData[j] = data[i, j, w];
					}
					for (int j = 0; j < maxValue; j++) {
						double convValue = CubicConvolution(tempData, locationY);
						dest2[i, j, w] = (float)(byte)Math.Max(0, Math.Min(byte.MaxValue, (int)convValue));
						locationY += (double)height / (double)stretchLengths[i];
					}
				}

				for (int i = 0; i < maxValue; i++) {
					locationX = 0.0;

					double[] tempData = new double[width];
					for (int j = 0; j < width; j++) {
						tempData[j] = dest2[j, i, w];
					}
					for (int j = 0; j < width; j++) {
						double convValue = CubicConvolution(tempData, locationX);
						dest1[j, i, w] = (float)(byte)Math.Max(0, Math.Min(byte.MaxValue, (int)convValue));
						locationX += 1;
					}
				}
			}
			for (int i = 0; i < maxValue; i++) {
				for (int j = 0; j < width; j++) {
					dest1[j, i, 3] = byte.MaxValue;
				}
			}
			return dest1;
		}
		private iImage LensUpdateImage3(iImage data, Point center, double radius, Point[] line) {
			// This is the transposed form for the left line, run after LensCompute's horizontal
			// flip. Each row's source width is squeezed into width minus the hit X, the distance
			// from the curve to the right edge. The output is maxValue wide and keeps the source
			// height.
			int width = data.Width;
			int height = data.Height;

			// Stretch values stay float and only maxValue is rounded. The arc branch rounds to
			// nearest (70.6 gives 71), while the straight branch truncates.
			float[] stretchLengths = new float[height];
			int maxValue = int.MinValue;
			if (!FLine[2]) {
				iCircle ci = new iCircle((float)radius, center.X, center.Y);
				for (int i = 0; i < height; i++) {
					// Each row is intersected with the circle. With two hits, the one whose X is
					// nearer the middle point's X is kept.
					iLine ln = new iLine(0, -1, i);
					PointF[] pp = ci.intersectionByLine(ln);
					if (pp == null) {
						stretchLengths[i] = width;
					} else {
						if (pp.GetLength(0) > 0) {
							// { 두개라면
							if (pp.GetLength(0) == 2) {
								float result = Math.Abs(line[1].X - pp[0].X) < Math.Abs(line[1].X - pp[1].X) ? pp[0].X : pp[1].X;
								stretchLengths[i] = width - result;
							}
							// } 하나라면
							else {
								stretchLengths[i] = width - pp[0].X;
							}
						} else {
							stretchLengths[i] = width;
						}
					}
					// 가장 세로폭.
					if (maxValue < stretchLengths[i])
						maxValue = (int)(stretchLengths[i] + 0.5);
				}
			}
			else {
				for (int i = 0; i < height; i++) {
					Point left = new Point(0, i);
					Point right = new Point(width, i);
					Point tang = intersectionTo(line[0], line[2], left, right);
					stretchLengths[i] = width - tang.X;
					// 가장 세로폭.
					if (maxValue < stretchLengths[i])
						maxValue = (int)stretchLengths[i];
				}
			}

			double locationY;
			double locationX;
			// The output is maxValue wide and as tall as the source, the reverse shape of
			// LensUpdateImage.
			iImage dest2 = new iImage(maxValue, height, 4);
			iImage dest1 = new iImage(maxValue, height, 4);
			for (int w = 0; w < 3; w++) {
				for (int i = 0; i < height; i++) {
					locationX = 0.0;

					double[] tempData = new double[width];
					for (int j = 0; j < width; j++) {
						tempData[j] = data[j, i, w];
					}
					for (int j = 0; j < maxValue; j++) {
						double convValue = CubicConvolution(tempData, locationX);
						dest2[j, i, w] = (float)(byte)Math.Max(0, Math.Min(byte.MaxValue, (int)convValue));
						// Each row's source width is squeezed into stretchLengths[i] output pixels, the
						// transpose of the column stretch in LensUpdateImage.
						locationX += (double)width / (double)stretchLengths[i];
					}
				}

				// The column pass steps by 1, so the height is unchanged.
				for (int i = 0; i < maxValue; i++) {
					locationY = 0.0;

					double[] tempData = new double[height];
					for (int j = 0; j < height; j++) {
						tempData[j] = dest2[i, j, w];
					}
					for (int j = 0; j < height; j++) {
						double convValue = CubicConvolution(tempData, locationY);
						dest1[i, j, w] = (float)(byte)Math.Max(0, Math.Min(byte.MaxValue, (int)convValue));
						locationY += 1;
					}
				}
			}
			// The alpha fill runs over height rows and maxValue columns to match this layout.
			for (int i = 0; i < height; i++) {
				for (int j = 0; j < maxValue; j++) {
					dest1[j, i, 3] = byte.MaxValue;
				}
			}
			return dest1;
		}
		#endregion LensUpdateImage

	}
}
