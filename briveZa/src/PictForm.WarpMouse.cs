/*
 * Lets the user drag, resize and paint a picture form's warp grid. Dragging one of the four outer
 * corners, chosen by FAncherPoint, moves that corner to the cursor. It then re-spaces the grid row
 * and column that meet at that corner, re-interpolates every interior point and copies the result
 * into all 17 layers of FOutPoint. In WARP mode the curves and areas are recomputed afterwards.
 * Dragging a Bezier control point or an area point updates only that item. WarpMouseUp ends a drag
 * by setting the selection fields to -1 and clearing FMouse, and WarpPaint draws the buffered
 * image, red grid lines from FPaintPoint and, through PaintBezier, the handles and corner markers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using mibeVio;
using iUtility;
using torvaLio;

namespace briveZa
{
	public partial class PictForm : iStickParentWindow
	{
		/// <summary>
		/// Applies one mouse-move step to whatever is being dragged. FAncherPoint, FBezierNo and
		/// FAreaPoint are tested in that order, and only the first one that is 0 or more is
		/// handled, so a corner drag wins over the others. FBaseOutPoint[0] holds X and
		/// FBaseOutPoint[1] holds Y, each indexed [column][row] over MapsX by MapsY points. The
		/// grid must be at least 2 by 2, since MapsX - 1 and MapsY - 1 are used as divisors.
		/// </summary>
		void WarpMouseMove(MouseEventArgs e)
		{
			int X;
			int Y;

			X = e.X;
			Y = e.Y;

			try
			{
				// Nothing changes unless a grid exists and FMouse is set; WarpMouseUp clears
				// FMouse at the end of each drag.
				if (FOutPoint != null && FMouse)
				{
					int MapsX = FBaseOutPoint[0].Length;
					int MapsY = FBaseOutPoint[0][0].Length;

					int GridWidth, GridHight;
					double dGridWidth, dGridHight;
					double dSubDiffX = 0;
					double dSubDiffY = 0;
					if (FAncherPoint >= 0)
					{
						// Cases name corners in the same order PaintBezier marks them: 0 is column
						// 0 row 0, 1 is the last column row 0, 2 is column 0 last row, 3 is the
						// last column last row. Each case rebuilds only the row and the column
						// through its corner and then the interior; the opposite row and column
						// keep their points.
						switch (FAncherPoint)
						{
							case 0:
								FBaseOutPoint[0][0][0] = X;
								FBaseOutPoint[1][0][0] = Y;

								// Width and height are truncated to int before being split into
								// equal steps, so the far end of the rebuilt row lands at the
								// start plus the truncated width. For example, a start X of 100.0
								// and an end X of 300.7 give GridWidth 200, and the end is
								// rewritten as about 300.0.
								GridWidth = (int)(FBaseOutPoint[0][MapsX - 1][0] - FBaseOutPoint[0][0][0]);
								GridHight = (int)(FBaseOutPoint[1][0][MapsY - 1] - FBaseOutPoint[1][0][0]);

								dGridWidth = (double)GridWidth / (double)(MapsX - 1);
								dGridHight = (double)GridHight / (double)(MapsY - 1);

								// When the row's width is 0, the interpolation below divides 0 by
								// 0 and gives NaN; dSubDiffY then supplies an even Y step between
								// the row's two ends instead.
								if (GridWidth == 0)
									dSubDiffY = (FBaseOutPoint[1][MapsX - 1][0] - FBaseOutPoint[1][0][0]) / (MapsX - 1);

								// Same fallback for a column of height 0: dSubDiffX spreads the
								// column's X change evenly over its points.
								if (GridHight == 0)
									dSubDiffX = (FBaseOutPoint[0][0][MapsY - 1] - FBaseOutPoint[0][0][0]) / (MapsY - 1);


								for (int i = 0; i < MapsX; i++)
								{
									// The Y of point i is read off the straight line from the
									// row's first point to its last, at the evenly spaced X. With
									// MapsX 5, start (100,20) and end (300,60), dGridWidth is 50,
									// and at i 2 the X is 200 and d1 is 40 * 100 / 200 + 20 = 40.
									double d1 = (FBaseOutPoint[1][MapsX - 1][0] - FBaseOutPoint[1][0][0]) * (FBaseOutPoint[0][0][0] + (i * dGridWidth) - FBaseOutPoint[0][0][0]) / (FBaseOutPoint[0][MapsX - 1][0] - FBaseOutPoint[0][0][0]) + FBaseOutPoint[1][0][0];
									if (Double.IsNaN(d1))
										d1 = FBaseOutPoint[1][0][0] + i * dSubDiffY;

									// On the final pass this also rewrites the row's last point,
									// after d1 has already used that point's old X.
									FBaseOutPoint[0][i][0] = FBaseOutPoint[0][0][0] + (i * dGridWidth);
									FBaseOutPoint[1][i][0] = d1;

									// All 17 FOutPoint layers receive the same point, replacing
									// whatever each layer held at this position.
									for (int j = 0; j < 17; j++)
									{
										FOutPoint[j][0][i][0] = FBaseOutPoint[0][i][0];
										FOutPoint[j][1][i][0] = FBaseOutPoint[1][i][0];
									}
								}

								for (int i = 0; i < MapsY; i++)
								{
									// The X of each point in column 0 comes from the line between
									// the column's first and last points, taken at evenly spaced Y
									// values; a zero-height column falls back to dSubDiffX.
									double d2 = (FBaseOutPoint[0][0][MapsY - 1] - FBaseOutPoint[0][0][0]) * (FBaseOutPoint[1][0][0] + (i * dGridHight) - FBaseOutPoint[1][0][0]) / (FBaseOutPoint[1][0][MapsY - 1] - FBaseOutPoint[1][0][0]) + FBaseOutPoint[0][0][0];
									if (Double.IsNaN(d2))
										d2 = FBaseOutPoint[0][0][0] + i * dSubDiffX;

									FBaseOutPoint[0][0][i] = d2;
									FBaseOutPoint[1][0][i] = FBaseOutPoint[1][0][0] + (i * dGridHight);

									for (int j = 0; j < 17; j++)
									{
										FOutPoint[j][0][0][i] = FBaseOutPoint[0][0][i];
										FOutPoint[j][1][0][i] = FBaseOutPoint[1][0][i];
									}
								}

								// Interior points are spaced evenly along X between column 0 and
								// the last column of their row, and along Y between row 0 and the
								// last row of their column. They therefore follow both the edges
								// just rebuilt and the edges left alone. Starting at 1 and
								// stopping before the last index skips the edges; with MapsX 5
								// only columns 1 to 3 are touched.
								for (int I = 1; I < MapsX - 1; I++)
								{
									GridHight = (int)(FBaseOutPoint[1][I][MapsY - 1] - FBaseOutPoint[1][I][0]);
									dGridHight = (double)GridHight / (double)(MapsY - 1);
									for (int J = 1; J < MapsY - 1; J++)
									{
										GridWidth = (int)(FBaseOutPoint[0][MapsX - 1][J] - FBaseOutPoint[0][0][J]);
										dGridWidth = (double)GridWidth / (double)(MapsX - 1);

										FBaseOutPoint[0][I][J] = FBaseOutPoint[0][0][J] + (I * dGridWidth);
										FBaseOutPoint[1][I][J] = FBaseOutPoint[1][I][0] + (J * dGridHight);

										for (int k = 0; k < 17; k++)
										{
											FOutPoint[k][0][I][J] = FBaseOutPoint[0][I][J];
											FOutPoint[k][1][I][J] = FBaseOutPoint[1][I][J];
										}
									}
								}

								// In WARP mode the 8 curves and 9 areas depend on grid points, so
								// they are recomputed after the grid moves.
								if (FType == iUtility.iEnum.PictFormType.WARP)
								{
									for (int i = 0; i < 8; i++)
										CurveClac(i);

									for (int i = 0; i < 9; i++)
										AreaClac(i, -1, -1);
								}

								break;
							// Corner at the last column of row 0: row 0 and the last column are
							// rebuilt by the same steps as case 0, and column 0 and the last row
							// stay as they are.
							case 1:

								FBaseOutPoint[0][MapsX - 1][0] = X;
								FBaseOutPoint[1][MapsX - 1][0] = Y;

								GridWidth = (int)(FBaseOutPoint[0][MapsX - 1][0] - FBaseOutPoint[0][0][0]);
								GridHight = (int)(FBaseOutPoint[1][MapsX - 1][MapsY - 1] - FBaseOutPoint[1][MapsX - 1][0]);

								dGridWidth = (double)GridWidth / (double)(MapsX - 1);
								dGridHight = (double)GridHight / (double)(MapsY - 1);

								if (GridWidth == 0)
									dSubDiffY = (FBaseOutPoint[1][MapsX - 1][0] - FBaseOutPoint[1][0][0]) / (MapsX - 1);

								if (GridHight == 0)
									dSubDiffX = (FBaseOutPoint[0][MapsX - 1][MapsY - 1] - FBaseOutPoint[0][MapsX - 1][0]) / (MapsY - 1);


								for (int i = 0; i < MapsX; i++)
								{
									double d1 = (FBaseOutPoint[1][MapsX - 1][0] - FBaseOutPoint[1][0][0]) * (FBaseOutPoint[0][0][0] + (i * dGridWidth) - FBaseOutPoint[0][0][0]) / (FBaseOutPoint[0][MapsX - 1][0] - FBaseOutPoint[0][0][0]) + FBaseOutPoint[1][0][0];

									if (Double.IsNaN(d1))
										d1 = FBaseOutPoint[1][0][0] + i * dSubDiffY;

									FBaseOutPoint[0][i][0] = FBaseOutPoint[0][0][0] + (i * dGridWidth);
									FBaseOutPoint[1][i][0] = d1;

									for (int j = 0; j < 17; j++)
									{
										FOutPoint[j][0][i][0] = FBaseOutPoint[0][i][0];
										FOutPoint[j][1][i][0] = FBaseOutPoint[1][i][0];
									}

								}

								for (int i = 0; i < MapsY; i++)
								{
									// The last column is interpolated along the line from its
									// row-0 point, which is the moved corner, to its last-row
									// point.
									double d2 = (FBaseOutPoint[0][MapsX - 1][MapsY - 1] - FBaseOutPoint[0][MapsX - 1][0]) * (FBaseOutPoint[1][MapsX - 1][0] + (i * dGridHight) - FBaseOutPoint[1][MapsX - 1][0]) / (FBaseOutPoint[1][MapsX - 1][MapsY - 1] - FBaseOutPoint[1][MapsX - 1][0]) + FBaseOutPoint[0][MapsX - 1][0];

									if (Double.IsNaN(d2))
										d2 = FBaseOutPoint[0][MapsX - 1][0] + i * dSubDiffX;

									FBaseOutPoint[0][MapsX - 1][i] = d2;
									FBaseOutPoint[1][MapsX - 1][i] = FBaseOutPoint[1][MapsX - 1][0] + (i * dGridHight);

									for (int j = 0; j < 17; j++)
									{
										FOutPoint[j][0][MapsX - 1][i] = FBaseOutPoint[0][MapsX - 1][i];
										FOutPoint[j][1][MapsX - 1][i] = FBaseOutPoint[1][MapsX - 1][i];
									}
								}

								for (int I = 1; I < MapsX - 1; I++)
								{
									GridHight = (int)(FBaseOutPoint[1][I][MapsY - 1] - FBaseOutPoint[1][I][0]);
									dGridHight = (double)GridHight / (double)(MapsY - 1);
									for (int J = 1; J < MapsY - 1; J++)
									{
										GridWidth = (int)(FBaseOutPoint[0][MapsX - 1][J] - FBaseOutPoint[0][0][J]);
										dGridWidth = (double)GridWidth / (double)(MapsX - 1);

										FBaseOutPoint[0][I][J] = FBaseOutPoint[0][0][J] + (I * dGridWidth);
										FBaseOutPoint[1][I][J] = FBaseOutPoint[1][I][0] + (J * dGridHight);

										for (int k = 0; k < 17; k++)
										{
											FOutPoint[k][0][I][J] = FBaseOutPoint[0][I][J];
											FOutPoint[k][1][I][J] = FBaseOutPoint[1][I][J];
										}
									}
								}

								if (FType == iUtility.iEnum.PictFormType.WARP)
								{
									for (int i = 0; i < 8; i++)
										CurveClac(i);

									for (int i = 0; i < 9; i++)
										AreaClac(i, -1, -1);
								}

								break;
							// Corner at column 0 of the last row: the last row and column 0 are
							// rebuilt, and row 0 and the last column stay as they are.
							case 2:

								FBaseOutPoint[0][0][MapsY - 1] = X;
								FBaseOutPoint[1][0][MapsY - 1] = Y;

								GridWidth = (int)(FBaseOutPoint[0][MapsX - 1][MapsY - 1] - FBaseOutPoint[0][0][MapsY - 1]);
								GridHight = (int)(FBaseOutPoint[1][0][MapsY - 1] - FBaseOutPoint[1][0][0]);

								dGridWidth = (double)GridWidth / (double)(MapsX - 1);
								dGridHight = (double)GridHight / (double)(MapsY - 1);

								if (GridWidth == 0)
									dSubDiffY = (FBaseOutPoint[1][MapsX - 1][MapsY - 1] - FBaseOutPoint[1][0][MapsY - 1]) / (MapsX - 1);
								if (GridHight == 0)
									dSubDiffX = (FBaseOutPoint[0][0][MapsY - 1] - FBaseOutPoint[0][0][0]) / (MapsY - 1);


								for (int i = 0; i < MapsX; i++)
								{
									// The last row's Y values follow the line from its first
									// point, which is the moved corner, to its last point.
									double d1 = (FBaseOutPoint[1][MapsX - 1][MapsY - 1] - FBaseOutPoint[1][0][MapsY - 1]) * (FBaseOutPoint[0][0][MapsY - 1] + (i * dGridWidth) - FBaseOutPoint[0][0][MapsY - 1]) / (FBaseOutPoint[0][MapsX - 1][MapsY - 1] - FBaseOutPoint[0][0][MapsY - 1]) + FBaseOutPoint[1][0][MapsY - 1];

									if (Double.IsNaN(d1))
										d1 = FBaseOutPoint[1][0][MapsY - 1] + i * dSubDiffY;


									FBaseOutPoint[0][i][MapsY - 1] = FBaseOutPoint[0][0][MapsY - 1] + (i * dGridWidth);
									FBaseOutPoint[1][i][MapsY - 1] = d1;

									for (int j = 0; j < 17; j++)
									{
										FOutPoint[j][0][i][MapsY - 1] = FBaseOutPoint[0][i][MapsY - 1];
										FOutPoint[j][1][i][MapsY - 1] = FBaseOutPoint[1][i][MapsY - 1];
									}

								}

								for (int i = 0; i < MapsY; i++)
								{
									double d2 = (FBaseOutPoint[0][0][MapsY - 1] - FBaseOutPoint[0][0][0]) * (FBaseOutPoint[1][0][0] + (i * dGridHight) - FBaseOutPoint[1][0][0]) / (FBaseOutPoint[1][0][MapsY - 1] - FBaseOutPoint[1][0][0]) + FBaseOutPoint[0][0][0];

									if (Double.IsNaN(d2))
										d2 = FBaseOutPoint[0][0][0] + i * dSubDiffX;

									FBaseOutPoint[0][0][i] = d2;
									FBaseOutPoint[1][0][i] = FBaseOutPoint[1][0][0] + (i * dGridHight);

									for (int j = 0; j < 17; j++)
									{
										FOutPoint[j][0][0][i] = FBaseOutPoint[0][0][i];
										FOutPoint[j][1][0][i] = FBaseOutPoint[1][0][i];
									}
								}

								for (int I = 1; I < MapsX - 1; I++)
								{
									GridHight = (int)(FBaseOutPoint[1][I][MapsY - 1] - FBaseOutPoint[1][I][0]);
									dGridHight = (double)GridHight / (double)(MapsY - 1);
									for (int J = 1; J < MapsY - 1; J++)
									{
										GridWidth = (int)(FBaseOutPoint[0][MapsX - 1][J] - FBaseOutPoint[0][0][J]);
										dGridWidth = (double)GridWidth / (double)(MapsX - 1);

										FBaseOutPoint[0][I][J] = FBaseOutPoint[0][0][J] + (I * dGridWidth);
										FBaseOutPoint[1][I][J] = FBaseOutPoint[1][I][0] + (J * dGridHight);

										for (int k = 0; k < 17; k++)
										{
											FOutPoint[k][0][I][J] = FBaseOutPoint[0][I][J];
											FOutPoint[k][1][I][J] = FBaseOutPoint[1][I][J];
										}
									}
								}

								if (FType == iUtility.iEnum.PictFormType.WARP)
								{
									for (int i = 0; i < 8; i++)
										CurveClac(i);

									for (int i = 0; i < 9; i++)
										AreaClac(i, -1, -1);
								}

								break;
							// Corner at the last column of the last row: the last row and the last
							// column are rebuilt, and row 0 and column 0 stay as they are.
							case 3:


								FBaseOutPoint[0][MapsX - 1][MapsY - 1] = X;
								FBaseOutPoint[1][MapsX - 1][MapsY - 1] = Y;

								GridWidth = (int)(FBaseOutPoint[0][MapsX - 1][MapsY - 1] - FBaseOutPoint[0][0][MapsY - 1]);
								GridHight = (int)(FBaseOutPoint[1][MapsX - 1][MapsY - 1] - FBaseOutPoint[1][MapsX - 1][0]);

								dGridWidth = (double)GridWidth / (double)(MapsX - 1);
								dGridHight = (double)GridHight / (double)(MapsY - 1);

								if (GridWidth == 0)
									dSubDiffY = (FBaseOutPoint[1][MapsX - 1][MapsY - 1] - FBaseOutPoint[1][0][MapsY - 1]) / (MapsX - 1);

								if (GridHight == 0)
									dSubDiffX = (FBaseOutPoint[0][MapsX - 1][MapsY - 1] - FBaseOutPoint[0][MapsX - 1][0]) / (MapsY - 1);


								for (int i = 0; i < MapsX; i++)
								{
									double d1 = (FBaseOutPoint[1][MapsX - 1][MapsY - 1] - FBaseOutPoint[1][0][MapsY - 1]) * (FBaseOutPoint[0][0][MapsY - 1] + (i * dGridWidth) - FBaseOutPoint[0][0][MapsY - 1]) / (FBaseOutPoint[0][MapsX - 1][MapsY - 1] - FBaseOutPoint[0][0][MapsY - 1]) + FBaseOutPoint[1][0][MapsY - 1];

									if (Double.IsNaN(d1))
										d1 = FBaseOutPoint[1][0][MapsY - 1] + i * dSubDiffY;

									FBaseOutPoint[0][i][MapsY - 1] = FBaseOutPoint[0][0][MapsY - 1] + (i * dGridWidth);
									FBaseOutPoint[1][i][MapsY - 1] = d1;

									for (int j = 0; j < 17; j++)
									{
										FOutPoint[j][0][i][MapsY - 1] = FBaseOutPoint[0][i][MapsY - 1];
										FOutPoint[j][1][i][MapsY - 1] = FBaseOutPoint[1][i][MapsY - 1];
									}

								}

								for (int i = 0; i < MapsY; i++)
								{
									double d2 = (FBaseOutPoint[0][MapsX - 1][MapsY - 1] - FBaseOutPoint[0][MapsX - 1][0]) * (FBaseOutPoint[1][MapsX - 1][0] + (i * dGridHight) - FBaseOutPoint[1][MapsX - 1][0]) / (FBaseOutPoint[1][MapsX - 1][MapsY - 1] - FBaseOutPoint[1][MapsX - 1][0]) + FBaseOutPoint[0][MapsX - 1][0];

									if (Double.IsNaN(d2))
										d2 = FBaseOutPoint[0][MapsX - 1][0] + i * dSubDiffX;

									FBaseOutPoint[0][MapsX - 1][i] = d2;
									FBaseOutPoint[1][MapsX - 1][i] = FBaseOutPoint[1][MapsX - 1][0] + (i * dGridHight);

									for (int j = 0; j < 17; j++)
									{
										FOutPoint[j][0][MapsX - 1][i] = FBaseOutPoint[0][MapsX - 1][i];
										FOutPoint[j][1][MapsX - 1][i] = FBaseOutPoint[1][MapsX - 1][i];
									}
								}

								for (int I = 1; I < MapsX - 1; I++)
								{
									GridHight = (int)(FBaseOutPoint[1][I][MapsY - 1] - FBaseOutPoint[1][I][0]);
									dGridHight = (double)GridHight / (double)(MapsY - 1);
									for (int J = 1; J < MapsY - 1; J++)
									{
										GridWidth = (int)(FBaseOutPoint[0][MapsX - 1][J] - FBaseOutPoint[0][0][J]);
										dGridWidth = (double)GridWidth / (double)(MapsX - 1);

										FBaseOutPoint[0][I][J] = FBaseOutPoint[0][0][J] + (I * dGridWidth);
										FBaseOutPoint[1][I][J] = FBaseOutPoint[1][I][0] + (J * dGridHight);

										for (int k = 0; k < 17; k++)
										{
											FOutPoint[k][0][I][J] = FBaseOutPoint[0][I][J];
											FOutPoint[k][1][I][J] = FBaseOutPoint[1][I][J];
										}
									}
								}


								if (FType == iUtility.iEnum.PictFormType.WARP)
								{
									for (int i = 0; i < 8; i++)
										CurveClac(i);

									for (int i = 0; i < 9; i++)
										AreaClac(i, -1, -1);
								}

								break;
						}

					}
					else if (FBezierNo >= 0)
					{
						// FBezierNo picks the curve and FBezierNo2 picks which of its control
						// points follows the cursor; only that one curve is recomputed.
						FBezierPoint[0][FBezierNo][FBezierNo2] = X;
						FBezierPoint[1][FBezierNo][FBezierNo2] = Y;

						CurveClac(FBezierNo);
					}
					else if (FAreaPoint >= 0)
					{
						// Moving an area point can shift grid points, so in WARP mode all 8 curves
						// are recomputed afterwards.
						AreaPointMove(FAreaPoint, e.X, e.Y);
						if (FType == iUtility.iEnum.PictFormType.WARP)
							for (int i = 0; i < 8; i++)
								CurveClac(i);
					}

					// UpdateTexture runs after whichever branch ran, and also when no item is
					// selected but a drag is active.
					UpdateTexture();				}
			}
			catch (Exception ex)
			{
			}


		}

		/// <summary>
		/// Ends a drag. For an area drag, the cursor's total offset from the press point FPointDown
		/// is added to that area's drag totals. The area slots start at index 8, so area 0 goes to
		/// slot 8.
		/// </summary>
		void WarpMouseUp(MouseEventArgs e)
		{
			if (FAreaPoint != -1)
			{
				// For example, a press at (50,40) and a release at (65,30) add +15 to the X total
				// and -10 to the Y total.
				FDragDiffX[8 + FAreaPoint] += e.X - FPointDown.X;
				FDragDiffY[8 + FAreaPoint] += e.Y - FPointDown.Y;
			}

			// WarpMouseMove reads -1 in all three selectors as nothing selected; FPointDown
			// becomes (-1,-1).
			FBezierNo = -1;
			FBezierNo2 = -1;
			FAncherPoint = -1;
			FAreaPoint = -1;

			FPointDown.X = -1;
			FPointDown.Y = -1;


			// While FMouse is false, mouse moves change nothing.
			FMouse = false;
		}

		/// <summary>
		/// Rebuilds the two border lines after a resize, or does nothing if FPointBorder is null.
		/// FPointBorder[0] runs top to bottom at half the image width, and FPointBorder[1] runs
		/// left to right at half the height. Integer division rounds down, so a width of 641 puts
		/// the vertical line at X 320.
		/// </summary>
		void WarpChangeResize()
		{
			if (FPointBorder != null)
			{
                FPointBorder[0][0] = new Point(ipbOutputImage.Width / 2, 0);
                FPointBorder[0][1] = new Point(ipbOutputImage.Width / 2, ipbOutputImage.Height);
                FPointBorder[1][0] = new Point(0, ipbOutputImage.Height / 2);
                FPointBorder[1][1] = new Point(ipbOutputImage.Width, ipbOutputImage.Height / 2);
			}
		}

		/// <summary>
		/// Draws the buffer, then, when a source image and a grid both exist, the red grid lines
		/// and the PaintBezier handles. Each line segment and the PaintBezier call have their own
		/// try block, so a failing draw skips only that piece.
		/// </summary>
		void WarpPaint(System.Windows.Forms.PaintEventArgs e)
		{
			try
			{

				// The buffer goes first so that the lines drawn after it appear on top.
				if (FWarpBuffer != null)
					e.Graphics.DrawImage(FWarpBuffer, 0, 0);
				

				if (FSrcImage != null)
				{
					if (FOutPoint != null)
					{
						// Sizes come from FPaintPoint, the grid that is actually drawn; FOutPoint
						// only decides whether drawing happens.
						int MapsX = FPaintPoint[0].Length;
						int MapsY = FPaintPoint[0][0].Length;
						float X1 = 0, Y1 = 0, X2 = 0, Y2 = 0;


						using (Pen p = new Pen(Color.Red))
						{
							// WARP draws only the 4 columns and 4 rows listed in F3GridPointX and
							// F3GridPointY, not the whole grid. E9G draws no grid lines at all.
							if (FType == iUtility.iEnum.PictFormType.WARP)
							{
								// Each of the 4 listed columns is drawn as MapsY - 1 segments
								// joining row j to row j + 1.
								for (int i = 0; i < 4; i++)
								{
									for (int j = 0; j < MapsY - 1; j++)
									{
										try
										{
											X1 = (float)FPaintPoint[0][F3GridPointX[i]][j];
											Y1 = (float)FPaintPoint[1][F3GridPointX[i]][j];
											X2 = (float)FPaintPoint[0][F3GridPointX[i]][j + 1];
											Y2 = (float)FPaintPoint[1][F3GridPointX[i]][j + 1];

											e.Graphics.DrawLine(p, X1, Y1, X2, Y2);
										}
										catch (Exception ex)
										{
										}
									}
								}
								// Each of the 4 listed rows is drawn as MapsX - 1 segments joining
								// column i to column i + 1.
								for (int j = 0; j < 4; j++)
								{
									for (int i = 0; i < MapsX - 1; i++)
									{
										try
										{
											X1 = (float)FPaintPoint[0][i][F3GridPointY[j]];
											Y1 = (float)FPaintPoint[1][i][F3GridPointY[j]];
											X2 = (float)FPaintPoint[0][i + 1][F3GridPointY[j]];
											Y2 = (float)FPaintPoint[1][i + 1][F3GridPointY[j]];


											e.Graphics.DrawLine(p, X1, Y1, X2, Y2);
										}
										catch (Exception ex)
										{
										}
									}
								}
							}
							else if (FType != iUtility.iEnum.PictFormType.E9G)
							{
								{
									// Other types draw the full grid: first every column as
									// vertical runs, then every row as horizontal runs.
									for (int i = 0; i < MapsX; i++)
									{
										for (int j = 0; j < MapsY - 1; j++)
										{
											try
											{
												X1 = (float)FPaintPoint[0][i][j];
												Y1 = (float)FPaintPoint[1][i][j];
												X2 = (float)FPaintPoint[0][i][j + 1];
												Y2 = (float)FPaintPoint[1][i][j + 1];

												e.Graphics.DrawLine(p, X1, Y1, X2, Y2);
											}
											catch (Exception ex)
											{
											}
										}
									}
									for (int j = 0; j < MapsY; j++)
									{
										for (int i = 0; i < MapsX - 1; i++)
										{
											try
											{
												X1 = (float)FPaintPoint[0][i][j];
												Y1 = (float)FPaintPoint[1][i][j];
												X2 = (float)FPaintPoint[0][i + 1][j];
												Y2 = (float)FPaintPoint[1][i + 1][j];


												e.Graphics.DrawLine(p, X1, Y1, X2, Y2);
											}
											catch (Exception ex)
											{
											}
										}
									}
								}
							}

						}
										
						   
						try
						{
							this.PaintBezier(e.Graphics);
						}
						catch (Exception ex)
						{
						}

					}
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Draws the editing handles over the grid. In WARP mode the four outer corners of the
		/// listed sub-grid, at positions 0 and 3 of F3GridPointX and F3GridPointY, are joined by
		/// blue lines to the control points of curves 0 to 3. Each of those eight points gets a
		/// blue dot. Every type then gets its four outer grid corners marked.
		/// </summary>
		private void PaintBezier(Graphics g)
		{
			int MapsX = FPaintPoint[0].Length;
			int MapsY = FPaintPoint[0][0].Length;

			if (FType == iUtility.iEnum.PictFormType.WARP)
			{
				// Curve 0 joins the corners on row F3GridPointY[0], curve 1 those on row
				// F3GridPointY[3], curve 2 those in column F3GridPointX[0] and curve 3 those in
				// column F3GridPointX[3]. Control point 0 of each curve hangs off its first corner
				// and control point 1 off its second.
				g.DrawLine(Pens.Blue, (float)FPaintPoint[0][F3GridPointX[0]][F3GridPointY[0]],
					(float)FPaintPoint[1][F3GridPointX[0]][F3GridPointY[0]],
					(float)FBezierPoint[0][0][0], (float)FBezierPoint[1][0][0]);
				g.DrawLine(Pens.Blue, (float)FPaintPoint[0][F3GridPointX[3]][F3GridPointY[0]],
					(float)FPaintPoint[1][F3GridPointX[3]][F3GridPointY[0]],
					(float)FBezierPoint[0][0][1], (float)FBezierPoint[1][0][1]);

				g.DrawLine(Pens.Blue, (float)FPaintPoint[0][F3GridPointX[0]][F3GridPointY[3]],
					(float)FPaintPoint[1][F3GridPointX[0]][F3GridPointY[3]],
					(float)FBezierPoint[0][1][0], (float)FBezierPoint[1][1][0]);
				g.DrawLine(Pens.Blue, (float)FPaintPoint[0][F3GridPointX[3]][F3GridPointY[3]],
					(float)FPaintPoint[1][F3GridPointX[3]][F3GridPointY[3]],
					(float)FBezierPoint[0][1][1], (float)FBezierPoint[1][1][1]);


				g.DrawLine(Pens.Blue, (float)FPaintPoint[0][F3GridPointX[0]][F3GridPointY[0]],
					(float)FPaintPoint[1][F3GridPointX[0]][F3GridPointY[0]],
					(float)FBezierPoint[0][2][0], (float)FBezierPoint[1][2][0]);
				g.DrawLine(Pens.Blue, (float)FPaintPoint[0][F3GridPointX[0]][F3GridPointY[3]],
					(float)FPaintPoint[1][F3GridPointX[0]][F3GridPointY[3]],
					(float)FBezierPoint[0][2][1], (float)FBezierPoint[1][2][1]);

				g.DrawLine(Pens.Blue, (float)FPaintPoint[0][F3GridPointX[3]][F3GridPointY[0]],
					(float)FPaintPoint[1][F3GridPointX[3]][F3GridPointY[0]],
					(float)FBezierPoint[0][3][0], (float)FBezierPoint[1][3][0]);
				g.DrawLine(Pens.Blue, (float)FPaintPoint[0][F3GridPointX[3]][F3GridPointY[3]],
					(float)FPaintPoint[1][F3GridPointX[3]][F3GridPointY[3]],
					(float)FBezierPoint[0][3][1], (float)FBezierPoint[1][3][1]);

				for (int i = 0; i < 4; i++)
				{
					// Dots are 8 by 8 pixels and are offset by 4 so that they are centred on the
					// control point.
					for (int j = 0; j < 2; j++)
						g.FillEllipse(System.Drawing.Brushes.Blue,
							(float)(FBezierPoint[0][i][j] - 4), (float)(FBezierPoint[1][i][j] - 4), 8f, 8f);
				}
			}

			using (Pen p = new Pen(Color.Tomato))
			{
				int[] iX = new int[4];
				int[] iY = new int[4];

				// This corner order matches the FAncherPoint cases in WarpMouseMove, so marker i
				// sits on the corner that case i drags.
				iX[0] = 0; iY[0] = 0;
				iX[1] = MapsX - 1; iY[1] = 0;
				iX[2] = 0; iY[2] = MapsY - 1;
				iX[3] = MapsX - 1; iY[3] = MapsY - 1;

				for (int i = 0; i < 4; i++)
				{
					// The four lines trace an 8 by 8 square centred on the corner, from (x-4,y-4)
					// through (x+4,y-4), (x+4,y+4) and (x-4,y+4) back to the start.
					g.DrawLine(p, (float)(FPaintPoint[0][iX[i]][iY[i]] - 4), (float)(FPaintPoint[1][iX[i]][iY[i]] - 4), (float)(FPaintPoint[0][iX[i]][iY[i]] + 4), (float)(FPaintPoint[1][iX[i]][iY[i]] - 4));
					g.DrawLine(p, (float)(FPaintPoint[0][iX[i]][iY[i]] + 4), (float)(FPaintPoint[1][iX[i]][iY[i]] - 4), (float)(FPaintPoint[0][iX[i]][iY[i]] + 4), (float)(FPaintPoint[1][iX[i]][iY[i]] + 4));
					g.DrawLine(p, (float)(FPaintPoint[0][iX[i]][iY[i]] + 4), (float)(FPaintPoint[1][iX[i]][iY[i]] + 4), (float)(FPaintPoint[0][iX[i]][iY[i]] - 4), (float)(FPaintPoint[1][iX[i]][iY[i]] + 4));
					g.DrawLine(p, (float)(FPaintPoint[0][iX[i]][iY[i]] - 4), (float)(FPaintPoint[1][iX[i]][iY[i]] + 4), (float)(FPaintPoint[0][iX[i]][iY[i]] - 4), (float)(FPaintPoint[1][iX[i]][iY[i]] - 4));
				}




			}
		}

	}
}
