/*
 * Builds warped images in two ways: SWarpUpdateMapAddr turns a triangle mesh into a per-pixel map
 * of source coordinates, smooths it, and samples FTexture through it into FWarpBuffer;
 * SquareToCircle and CircleToSquare remap FSrcImage into a newly allocated FDestImage of the
 * requested size. Both remap methods follow the same steps for every destination pixel. They
 * compute a source offset from the source center using a formula chosen by no, blend it toward the
 * unchanged offset by sigma, optionally clamp it to the border, and sample bilinearly.
 * CircleToSquare applies sin and tan of sin where SquareToCircle applies asin and asin of atan.
 * Both finish by refreshing ipbOutputImage.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using mibeVio;
using iUtility;
namespace briveZa
{
	public partial class PictForm : iStickParentWindow
	{
		/// <summary>
		/// Holder of public fields: a center point, a radius, three points, four line flags, a
		/// current-line index and a mirror flag; both arrays get their fixed lengths when an
		/// instance is created.
		/// </summary>
		public class LensMacro
		{
			public bool myMirror;	// Mirror Enabled
			public int myCurrentLine;
			public double myRadius;
			public Point myPointCenter;
			public Point[] myPointLine = new Point[3];
			public bool[] myLine = new bool[4];

			public LensMacro()
			{
			}
		}


		private static readonly double myWetsDefalte = 0.02;

		private partial class Form2WindowState 
		{
			public int FWindowMode;
		}

		unsafe void SWarpUpdateMapAddr()
		{
			// マッピング用の配列の更新
			int wimgx = FSrcImage.Width;
			int wimgy = FSrcImage.Height;
			int wvimgx,wvimgy;

			wvimgx = ipbOutputImage.Width;
			wvimgy = ipbOutputImage.Height;

			// The source and output sizes are read before this check, so FSrcImage and
			// ipbOutputImage must already exist even when the map has not been allocated yet.
			if (this.FMapAdr == null) return; 		// まだ配列そのものができてない
			//配列の初期化
			int i, j, k;
			// FMapAdr[0] holds the source x and FMapAdr[1] the source y for each output pixel,
			// indexed [x][y]; -1 marks a pixel with no source, and the later passes treat any
			// negative entry as empty.
			for (i = 0; i < 2; i++)
				for (j = 0; j < wvimgx; j++)
					for (k = 0; k < wvimgy; k++)
						this.FMapAdr[i][j][k] = -1; // アドレスなし

			double wt1u, wt1v, wt2u, wt2v, wt3u, wt3v;
			double wx1, wy1, wx2, wy2, wx3, wy3;
			int myMeshNElem = myMesh.m_nelm;
			// Each element's row in m_mtj starts at index 1 and keeps its three vertex numbers in
			// slots 1 to 3, counted from 1, hence the i + 1 and the - 1 when indexing myVertices.
			for (i = 0; i < myMeshNElem; i++)
			{
				wt1u = myVertices[myMesh.m_mtj[i + 1][1] - 1].myTU;
				wt1v = myVertices[myMesh.m_mtj[i + 1][1] - 1].myTV;
				wt2u = myVertices[myMesh.m_mtj[i + 1][2] - 1].myTU;
				wt2v = myVertices[myMesh.m_mtj[i + 1][2] - 1].myTV;
				wt3u = myVertices[myMesh.m_mtj[i + 1][3] - 1].myTU;
				wt3v = myVertices[myMesh.m_mtj[i + 1][3] - 1].myTV;

				// Vertex positions are shifted by FPointDraw into output-image coordinates while
				// the texture coordinates stay as stored; both go to CalcTriangle together with
				// the map and the output size.
				wx1 = myVertices[myMesh.m_mtj[i + 1][1] - 1].myX + FPointDraw.X;
				wy1 = myVertices[myMesh.m_mtj[i + 1][1] - 1].myY + FPointDraw.Y;
				wx2 = myVertices[myMesh.m_mtj[i + 1][2] - 1].myX + FPointDraw.X;
				wy2 = myVertices[myMesh.m_mtj[i + 1][2] - 1].myY + FPointDraw.Y;
				wx3 = myVertices[myMesh.m_mtj[i + 1][3] - 1].myX + FPointDraw.X;
				wy3 = myVertices[myMesh.m_mtj[i + 1][3] - 1].myY + FPointDraw.Y;

				CalcTriangle(FMapAdr, wvimgx, wvimgy, wt1u, wt1v, wt2u, wt2v, wt3u, wt3v, wx1, wy1, wx2, wy2, wx3, wy3);
			}



			//***補完処理
			// 横方向
			for (j = 1; j < wvimgy; j++)
			{
				// Horizontal pass from row 1: a three-pixel window slides along the row, carried
				// in locals so every average uses values from before this pass wrote to the row.
				// Example: entries 10, 13, 16 at x = 0, 1, 2 give 13 at x = 1, and the next step
				// still sees the original 13. Index 2 is read, so the output must be at least
				// three pixels wide.
				double wbu1 = FMapAdr[0][0][j];
				double wbu2 = FMapAdr[0][1][j];
				double wbu3 = FMapAdr[0][2][j];
				double wbv1 = FMapAdr[1][0][j];
				double wbv2 = FMapAdr[1][1][j];
				double wbv3 = FMapAdr[1][2][j];

				for (i = 1; i < wvimgx; i++)
				{
					int ik = i + 1;
					// At the last column the right neighbour is clamped to the pixel itself, so
					// its average is (left + 2 × self) / 3.
					if (ik >= wvimgx) ik = wvimgx - 1;

					wbu3 = FMapAdr[0][ik][j];
					// A pixel is averaged only when it and both neighbours are mapped; next to a
					// -1 entry the value is kept, so the edge of the mapped area is not pulled
					// toward -1.
					if (wbu1 >= 0 && wbu2 >= 0 && wbu3 >= 0)
						FMapAdr[0][i][j] = (float)(wbu1 + wbu2 + wbu3) / 3;
					// Any x at or beyond the source width, averaged or not, becomes -1 so the
					// sampling loop skips it; y is checked against the source height the same way
					// below.
					if (FMapAdr[0][i][j] >= wimgx)
						FMapAdr[0][i][j] = -1;
					wbu1 = wbu2;
					wbu2 = wbu3;

					wbv3 = FMapAdr[1][ik][j];
					if (wbv1 >= 0 && wbv2 >= 0 && wbv3 >= 0)
						FMapAdr[1][i][j] = (float)(wbv1 + wbv2 + wbv3) / 3;
					if (FMapAdr[1][i][j] >= wimgy)
						FMapAdr[1][i][j] = -1;
					wbv1 = wbv2;
					wbv2 = wbv3;
				}
			}
			// 縦方向
			int jk;
			// Vertical pass over the horizontally smoothed map, with the same window rule. Row 0
			// and column 0 are never smoothed, and the last row keeps only the horizontal result.
			// Rows 0 to 2 are read, so the output must be at least three pixels tall.
			for (i = 1; i < wvimgx; i++)
			{
				double wbu1 = FMapAdr[0][i][0];
				double wbu2 = FMapAdr[0][i][1];
				double wbu3 = FMapAdr[0][i][2];
				double wbv1 = FMapAdr[1][i][0];
				double wbv2 = FMapAdr[1][i][1];
				double wbv3 = FMapAdr[1][i][2];

				for (j = 1; j < wvimgy - 1; j++)
				{
					jk = j + 1;
					if (jk >= wvimgy) jk = wvimgy - 1;

					wbu3 = FMapAdr[0][i][jk];
					if (wbu1 >= 0 && wbu2 >= 0 && wbu3 >= 0)
						FMapAdr[0][i][j] = (float)(wbu1 + wbu2 + wbu3) / 3;

					if (FMapAdr[0][i][j] >= wimgx)
						FMapAdr[0][i][j] = -1;

					wbu1 = wbu2;
					wbu2 = wbu3;

					wbv3 = FMapAdr[1][i][jk];
					if (wbv1 >= 0 && wbv2 >= 0 && wbv3 >= 0)
						FMapAdr[1][i][j] = (float)(wbv1 + wbv2 + wbv3) / 3;
					if (FMapAdr[1][i][j] >= wimgy)
						FMapAdr[1][i][j] = -1;

					wbv1 = wbv2;
					wbv2 = wbv3;
				}
			}

			// Four doubles per output pixel, rows of wvimgx pixels one after another, so pixel (i,
			// j) starts at (j * wvimgx + i) * 4; the slots are filled from FTexture[2],
			// FTexture[1] and FTexture[0], then 255.
			double[] wDoubleImage = new double[(wvimgy*wvimgx)*4];
			fixed (double* wp1 = wDoubleImage)
			{
				double* wp = wp1;


				for (j = 0; j < wvimgy; j++)
				{
					for (i = 0; i < wvimgx; i++)
					{
						// Casting truncates a non-negative map value to the lower texel index, and
						// the dropped fraction becomes the weight ww1 or ww2; a -1 entry stays -1
						// and fails the range test below.
						int wix = (int)FMapAdr[0][i][j];
						int wiy = (int)FMapAdr[1][i][j];

						// Every branch advances wp by exactly four, keeping later pixels aligned;
						// unmapped or out-of-texture pixels leave all four slots at 0, including
						// the fourth, which mapped pixels set to 255.
						if (i >= 0 && i < wvimgx && j >= 0 && j < wvimgy
							&& wix >= 0 && wix < FTexture[0].Length && wiy >= 0 && wiy < FTexture[0][0].Length)
						{
							// Interpolation runs only when the right and lower texels exist; in
							// the last texture column or row the nearest texel is used as is.
							// Example: map (3.25, 7.5) mixes texels x 3 and 4 by 0.25, then rows 7
							// and 8 by 0.5.
							if (wix + 1 <= FTexture[0].Length - 1 && wiy + 1 <= FTexture[0][0].Length - 1) {

								double ww1 = FMapAdr[0][i][j] - wix;
								double ww2 = FMapAdr[1][i][j] - wiy;
								//'skip one
								double wII3 = (FTexture[0][wix + 1][wiy] - FTexture[0][wix][wiy]) * ww1 + FTexture[0][wix][wiy];
								double wII2 = (FTexture[1][wix + 1][wiy] - FTexture[1][wix][wiy]) * ww1 + FTexture[1][wix][wiy];
								double wII1 = (FTexture[2][wix + 1][wiy] - FTexture[2][wix][wiy]) * ww1 + FTexture[2][wix][wiy];
								//'full index
								double wI3 = (FTexture[0][wix + 1][wiy + 1] - FTexture[0][wix][wiy + 1]) * ww1 + FTexture[0][wix][wiy + 1];
								double wI2 = (FTexture[1][wix + 1][wiy + 1] - FTexture[1][wix][wiy + 1]) * ww1 + FTexture[1][wix][wiy + 1];
								double wI1 = (FTexture[2][wix + 1][wiy + 1] - FTexture[2][wix][wiy + 1]) * ww1 + FTexture[2][wix][wiy + 1];

								*(wp++) = (wI1 - wII1) * ww2 + wII1;
								*(wp++) = (wI2 - wII2) * ww2 + wII2;
								*(wp++) = (wI3 - wII3) * ww2 + wII3;

							} else
							{
								*(wp++) = FTexture[2][wix][wiy];
								*(wp++) = FTexture[1][wix][wiy];
								*(wp++) = FTexture[0][wix][wiy];
							}
							*(wp++) = 255;
						} else
							wp += 4;

					}
				}
			}
			// Passes the buffer with its width, height and channel count of 4 to iImage.Double2Bmp
			// and stores the result in FWarpBuffer.
			FWarpBuffer = iImage.Double2Bmp(wDoubleImage, wvimgx, wvimgy, 4);
		} // private unsafe void SWarpUpdateMapAddr()


		private void SquareToCirclePaint(PaintEventArgs e)
		{
		}
		private void CircleToSquarePaint(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Inverse mapping: each destination pixel, measured from the destination center, gets a
		/// source offset from the source center. The units digit of no picks the curve (0 a
		/// square-root ratio, 1 and 3 asin, 2 and 4 asin of atan). The tens digit picks coupling:
		/// in the 10s x ignores yi, in the 20s y ignores xi. sigma 0 leaves offsets unchanged and 1
		/// applies the full warp.
		/// </summary>
		public void SquareToCircle(double sigma, int dwid, int dhig, int no, bool edge)
		{
			int wwid = FSrcImage.Width;
			int whig = FSrcImage.Height;
			int wdepth = FSrcImage.Depth;
			int xlim, ylim;
			// xlim and ylim are both the longer source side, so modes 1, 2, 11, 12, 21 and 22
			// measure against a square of that size.
			xlim = ylim = Math.Max(wwid, whig);
			int xo = wwid / 2;
			int yo = whig / 2;
			int xho = dwid / 2;
			int yho = dhig / 2;
			double	r0 = Math.Max(yo, xo);
			double size = r0 * 2 / Math.PI;
			//inverse rate
			double rx, ry;
			// Example: a 400 × 300 source into a 200 × 200 destination gives rx = ry = 2 for the
			// listed modes and rx = 2, ry = 1.5 otherwise; these ratios turn destination offsets
			// into source pixels.
			switch (no)
			{
				case 1:
				case 11:
				case 21:
				case 2:
				case 12:
				case 22:
					{
						ry = (ylim) / (double)dhig;
						rx = (xlim) / (double)dwid;
					}
					break;
				default:
					{
						rx = wwid / (double)dwid;
						ry = whig / (double)dhig;
					}
					break;
			}
			// With that example scalex = 400/400 = 1 and scaley = 300/400 = 0.75, shrinking the
			// square-based results back to the source's own aspect.
			double scalex = wwid / (double)xlim;
			double scaley = whig / (double)ylim;

			//図形的パラメータ
			int iXp, iYp;
			double fXp, fYp;
			double wX = 0, wY = 0;
			double wXin = 0, wYin = 0;
			double wRr;
			double theta = 0;
			double fai = 0;
			double wXsign, wYsign;
			// The aspect factors keep the ratio below 1 and set the other to 1: half-sizes xo =
			// 200, yo = 150 give ck = 0.75 and invck = 1, and a tall source gives ck = 1 and invck
			// above 1.
			double ck = (double)yo / xo;
			double invck = (double)xo / yo;
			if (yo < xo)
			{
				invck = 1;
			} else
			{
				ck = 1;
			}
			FDestImage = new iImage(dwid, dhig, FSrcImage.Depth);
			// Per-mode stretch of size = 2 · r0 / π; modes 0, 10 and 20 never use size.
			switch (no)
			{
				case 1:
				case 11:
				case 21:
					size *= 1.075;
					break;
				case 3:
				case 13:
				case 23:
					size *= 1.05;
					break;
				case 2:
				case 12:
				case 22:
				case 4:
				case 14:
				case 24:
					size *= 1.75;
					break;
			}
			// xi and yi run from minus half to plus half inclusive, one step more than an even
			// destination size: with dhig = 200, yi = 100 gives row 200, which the destination
			// range test drops.
			for (int yi = -yho; yi <= yho; yi++)
			{
				for (int xi = -xho; xi <= xho; xi++)
				{
					int i1, j1, i, j, k;
					double I1, I2, I3, wII1, wII2, wII3;
					switch (no)
					{
						// Example with xo = yo = 100 and rx = ry = 1: destination (60, 80) on the
						// radius-100 circle reads source (100, 100), the square's corner, since wX
						// = 60 · 100 / 60 and wY = 80 · 100 / 80. Abs keeps the roots real outside
						// the circle.
						case 0:
							wY = Math.Sqrt(Math.Abs(yo * yo - yi * yi * ry * ry));
							wX = ((double)xi * yo / wY * rx);
							wY = Math.Sqrt(Math.Abs(xo * xo - xi * xi * rx * rx));
							wY = ((double)yi * xo / wY * ry);
							break;
						// Example with r0 = 100: size = 200 / π × 1.075 ≈ 68.4, and at yi = 0 an
						// input x of 100 gives asin(1) = π/2, so wX ≈ 107.5 before scalex. An asin
						// argument above 1 or a negative root yields NaN, handled after the
						// switch.
						case 1:
							wXin = xi * rx;
							wYin = yi * ry;

							wRr = r0 * r0 - wYin * wYin;
							wX = size * Math.Asin(wXin / Math.Sqrt(wRr));

							wX *= scalex;

							wRr = r0 * r0 - wXin * wXin;
							wY = size * Math.Asin(wYin / Math.Sqrt(wRr));

							wY *= scaley;
							break;
						case 2:
							wXin = xi * rx;
							wYin = yi * ry;

							wRr = r0 * r0 - wYin * wYin;
							wX = size * Math.Asin(Math.Atan(wXin / Math.Sqrt(wRr)));

							wX *= scalex;

							wRr = r0 * r0 - wXin * wXin;
							wY = size * Math.Asin(Math.Atan(wYin / Math.Sqrt(wRr)));
							wY *= scaley;
							break;
						case 3:
							// Mode 3 divides by a radius that shrinks from xo · √2 at sigma 0 to
							// xo at sigma 1, so sigma also moves where the asin argument passes 1.
							wX = xo * Math.Sqrt(2) * (1 - sigma) + xo * sigma;
							wY = yo * Math.Sqrt(2) * (1 - sigma) + yo * sigma;

							theta = Math.Asin(xi * rx / wX);
							fai = Math.Asin(yi * ry / wY);
							// get radius
							goto case 134;
						case 4:
							theta = Math.Asin(Math.Atan(xi * rx / xo));
							fai = Math.Asin(Math.Atan(yi * ry / yo));
							// get radius
							goto case 134;
						// Shared tail for modes 3 and 4, reached by goto once theta and fai are
						// set.
						case 134:
							if (xi < 0)
								wXsign = -1;
							else
								wXsign = 1;
							if (yi < 0)
								wYsign = -1;
							else
								wYsign = 1;
							// The square root drops the sign, so the sign of xi or yi is put back;
							// with fai = 0 this reduces to wX = ±size · |theta| · invck.
							wX = wXsign * size * Math.Sqrt(theta * theta * (1 + fai * fai) / (1 - theta * theta * fai * fai)) * invck;
							wY = wYsign * size * Math.Sqrt(fai * fai * (1 + theta * theta) / (1 - theta * theta * fai * fai)) * ck;
							break;

						// Modes 10, 13 and 14 take x straight from xi · rx and warp only y, with a
						// scale that depends on xi.
						case 10:
							wX = xi * rx;
							wY = Math.Sqrt(Math.Abs(xo * xo - xi * xi * rx * rx));
							wY = (double)yi * xo / wY * ry;
							break;
						// Unlike mode 1, the x term divides by the full r0 and so ignores yi;
						// modes 21 and 22 do the same for y.
						case 11:

							wXin = xi * rx;
							wYin = yi * ry;

							wRr = r0 * r0;
							wX = size * Math.Asin(wXin / Math.Sqrt(wRr));

							wX *= scalex;

							wRr = r0 * r0 - wXin * wXin;
							wY = size * Math.Asin(wYin / Math.Sqrt(wRr));

							wY *= scaley;
							break;
						case 12:

							wXin = xi * rx;
							wYin = yi * ry;

							wRr = r0 * r0;
							wX = size * Math.Asin(Math.Atan(wXin / Math.Sqrt(wRr)));

							wX *= scalex;

							wRr = r0 * r0 - wXin * wXin;
							wY = size * Math.Asin(Math.Atan(wYin / Math.Sqrt(wRr)));
							wY *= scaley;
							break;
						case 13:
							wX = xi * rx;
							wY = Math.Sqrt(size * size + xi * xi * rx * rx / (invck * invck));
							wY = ck * wY * Math.Asin(yi * ry / yo);
							break;
						case 14:
							wX = xi * rx;
							wY = Math.Sqrt(size * size + xi * xi * rx * rx / (invck * invck));
							wY = ck * wY * Math.Asin(Math.Atan(yi * ry / yo));
							break;
						// Modes 20, 23 and 24 mirror 10, 13 and 14: y stays yi · ry and only x is
						// warped.
						case 20:
							wY = Math.Sqrt(Math.Abs(yo * yo - yi * yi * ry * ry));
							wX = ((double)xi * yo / wY * rx);
							wY = yi * ry;
							break;
						case 21:

							wXin = xi * rx;
							wYin = yi * ry;

							wRr = r0 * r0 - wYin * wYin;
							wX = size * Math.Asin(wXin / Math.Sqrt(wRr));

							wX *= scalex;

							wRr = r0 * r0;
							wY = size * Math.Asin(wYin / Math.Sqrt(wRr));

							wY *= scaley;
							break;
						case 22:

							wXin = xi * rx;
							wYin = yi * ry;

							wRr = r0 * r0 - wYin * wYin;
							wX = size * Math.Asin(Math.Atan(wXin / Math.Sqrt(wRr)));

							wX *= scalex;

							wRr = r0 * r0;
							wY = size * Math.Asin(Math.Atan(wYin / Math.Sqrt(wRr)));
							wY *= scaley;
							break;
						case 23:
							wX = Math.Sqrt(size * size + yi * yi * ry * ry / (ck * ck));
							wX = invck * wX * Math.Asin(xi * rx / xo);
							wY = yi * ry;
							break;
						case 24:
							wX = Math.Sqrt(size * size + yi * yi * ry * ry / (ck * ck));
							wX = invck * wX * Math.Asin(Math.Atan(xi * rx / xo));
							wY = yi * ry;
							break;
					}
					// 変換前の座標を求める
					if (double.IsNaN(wX))
						wX = xi;
					// Here and in the check just above, a NaN from asin beyond ±1 or a negative
					// root falls back to the destination offset itself.
					if (double.IsNaN(wY))
						wY = yi;

					// Linear blend toward the unchanged offset: sigma = 0.25, yi = 40 and a warped
					// wY = 80 give 40 · 0.75 + 80 · 0.25 = 50.
					wY = yi * (1 - sigma) + wY * sigma;
					wX = xi * (1 - sigma) + wX * sigma;

					if (wY > 0)
					{ iYp = (int) wY; } else
					{ iYp = (int)wY - 1; }
					// This yields floor(wY) and its fraction: -2.3 gives iYp = -3, fYp = 0.7. For
					// 0 or a negative whole number the else branch goes one too low (0 gives -1
					// with fYp = 1), and the check below restores 0 with fYp = 0.
					fYp = wY - iYp;
					if (fYp >= 1)
					{
						fYp--;
						iYp++;
					}
					if (wX > 0)
					{ iXp = (int) wX; } else
					{ iXp = (int)wX - 1; }
					fXp = wX - iXp;
					if (fXp >= 1)
					{
						fXp--;
						iXp++;
					}

					// Center offsets become source row i1 and column j1; the image indexer takes
					// the column first.
					i1 = iYp + yo;
					j1 = iXp + xo;

					if (edge)
					{
						// With edge set, off-source positions are clamped to the nearest border
						// pixel, repeating the edge; without it they fail the next test and the
						// destination pixel is not written.
						if (i1 >= whig)
						{ i1 = whig - 1; } else if (i1 < 0)
						{ i1 = 0; }

						if (j1 >= wwid)
						{ j1 = wwid - 1; } else if (j1 < 0)
						{ j1 = 0; }
					}

					if (i1 >= 0 && i1 < whig && j1 >= 0 && j1 < wwid)
					{
						// Destination row and column from the centered loop offsets.
						i = yi + yho;
						j = xi + xho;
						if (i >= 0 && i < dhig && j >= 0 && j < dwid)
						{
							// The last source row or column has no right or lower neighbour, so
							// every channel up to Depth is copied without interpolation.
							if (i1 == whig - 1 || j1 == wwid - 1)	// 補間なしなので
							{
								for (k = 0; k < wdepth; k++)
								{
									FDestImage[j, i, k] = FSrcImage[j1, i1, k];
								}
							} else
							{
								//'skip one
								I3 = (FSrcImage[j1 + 1, i1, 0] - FSrcImage[j1, i1, 0]) * fXp + FSrcImage[j1, i1, 0];
								// Channels 0 to 2 are interpolated along x on rows i1 and i1 + 1,
								// then along y by fYp; channel 3 is copied from (j1, i1), so this
								// path needs at least four channels.
								I2 = (FSrcImage[j1 + 1, i1, 1] - FSrcImage[j1, i1, 1]) * fXp + FSrcImage[j1, i1, 1];
								I1 = (FSrcImage[j1 + 1, i1, 2] - FSrcImage[j1, i1, 2]) * fXp + FSrcImage[j1, i1, 2];
								//'full index
								wII3 = (FSrcImage[j1 + 1, i1 + 1, 0] - FSrcImage[j1, i1 + 1, 0]) * fXp + FSrcImage[j1, i1 + 1, 0];
								wII2 = (FSrcImage[j1 + 1, i1 + 1, 1] - FSrcImage[j1, i1 + 1, 1]) * fXp + FSrcImage[j1, i1 + 1, 1];
								wII1 = (FSrcImage[j1 + 1, i1 + 1, 2] - FSrcImage[j1, i1 + 1, 2]) * fXp + FSrcImage[j1, i1 + 1, 2];
								//'mix
								FDestImage[j, i, 0] = (float)((wII3 - I3) * fYp + I3);
								FDestImage[j, i, 1] = (float)((wII2 - I2) * fYp + I2);
								FDestImage[j, i, 2] = (float)((wII1 - I1) * fYp + I1);
								FDestImage[j, i, 3] = FSrcImage[j1, i1, 3];
							}
						}
					}
				}
			}

			// Repaints the output control once FDestImage has been rebuilt.
			ipbOutputImage.Refresh();

		}

		/// <summary>
		/// Same loop, blend, clamping and sampling as SquareToCircle, with identical rx, ry, size
		/// and aspect setup; only the per-mode formulas differ.
		/// </summary>
		public void CircleToSquare(double sigma, int dwid, int dhig, int no, bool edge)
		{
			int wwid = FSrcImage.Width;
			int whig = FSrcImage.Height;
			int wdepth = FSrcImage.Depth;
			int xlim, ylim;
			xlim = ylim = Math.Max(wwid, whig);
			int xo = wwid / 2;
			int yo = whig / 2;
			int xho = dwid / 2;
			int yho = dhig / 2;
			double r0 = Math.Max(yo, xo);
			double size = r0 * 2 / Math.PI;
			//inverse rate
			double rx, ry;
			switch (no)
			{
				case 1:
				case 11:
				case 21:
				case 2:
				case 12:
				case 22:
					{
						ry = (ylim) / (double)dhig;
						rx = (xlim) / (double)dwid;
					}
					break;
				default:
					rx = wwid / (double)dwid;
					ry = whig / (double)dhig;
					break;
			}

			double scalex = wwid / (double)xlim;
			double scaley = whig / (double)ylim;
			//図形的パラメータ
			int iXp, iYp;
			double fXp, fYp;
			double wX = 0, wY = 0;
			double wXin = 0, wYin = 0;
			double wInside1, wInside2;
			double ck = (double)yo / xo;
			double invck = (double)xo / yo;
			if (yo < xo)
			{
				invck = 1;
			} else
			{
				ck = 1;
			}
			// *****************************************************
			FDestImage = new iImage(dwid, dhig, FSrcImage.Depth);
			switch (no)
			{
				case 1:
				case 11:
				case 21:
					size *= 1.075;
					break;
				case 3:
				case 13:
				case 23:
					size *= 1.05;
					break;
				case 2:
				case 12:
				case 22:
				case 4:
				case 14:
				case 24:
					size *= 1.75;
					break;
			}
			for (int yi = -yho; yi <= yho; yi++)
			{
				for (int xi = -xho; xi <= xho; xi++)
				{
					int i1, j1, i, j, k;
					double I1, I2, I3, wII1, wII2, wII3;
					switch (no)
					{
						// Ten rounds of fixed-point iteration that solve SquareToCircle's mode 0
						// backwards. Example with xo = yo = 100, rx = ry = 1 and (50, 50): round
						// one gives wX ≈ 43.3, wY ≈ 45.1, and both settle near 44.7, which mode 0
						// maps back to 50. The loop borrows i, which is reassigned as the
						// destination row before use.
						case 0:
							wX = xi;
							wY = yi;
							for (i = 0; i < 10; i++)
							{
								double wwY = Math.Sqrt(Math.Abs(yo * yo - wY * wY));
								wX = xi * wwY / yo * rx;
								wwY = Math.Sqrt(Math.Abs(xo * xo - wX * wX));
								wY = yi * wwY / xo * ry;
							}
							break;
						// Example with r0 = 100 and size ≈ 68.4: at yi = 0 an input x of 107.5
						// gives sin(π/2) = 1 and both inside terms equal 1, so wX = 100 before
						// scalex, undoing the mode 1 example of SquareToCircle.
						case 1:
							wYin = yi * ry;
							wXin = xi * rx;
							wX = r0 * Math.Sin(wXin / size);

							wInside1 = 1 - Math.Sin(wYin / size) * Math.Sin(wYin / size);
							// When both sines reach ±1 the ratio below is 0/0, which yields NaN
							// and falls back after the switch.
							wInside2 = 1 - Math.Sin(wXin / size) * Math.Sin(wXin / size) * Math.Sin(wYin / size) * Math.Sin(wYin / size);

							wX = wX * Math.Sqrt(wInside1 / wInside2);
							wX *= scalex;

							wY = r0 * Math.Sin(wYin / size);
							wInside1 = 1 - Math.Sin(wXin / size) * Math.Sin(wXin / size);
							wY = wY * Math.Sqrt(wInside1 / wInside2);
							wY *= scaley;
							break;
						case 2:
							wXin = xi * rx;
							wYin = yi * ry;
							wX = r0 * Math.Tan(Math.Sin(wXin / size));

							// tan of sin reaches about 1.56, so these inside terms can turn
							// negative and the root NaN, caught after the switch.
							wInside1 = 1 - Math.Tan(Math.Sin(wYin / size)) * Math.Tan(Math.Sin(wYin / size));
							wInside2 = 1 - Math.Tan(Math.Sin(wXin / size)) * Math.Tan(Math.Sin(wXin / size)) * Math.Tan(Math.Sin(wYin / size)) * Math.Tan(Math.Sin(wYin / size));

							wX = wX * Math.Sqrt(wInside1 / wInside2);
							wX *= scalex;

							wY = r0 * Math.Tan(Math.Sin(wYin / size));
							wInside1 = 1 - Math.Tan(Math.Sin(wXin / size)) * Math.Tan(Math.Sin(wXin / size));
							wY = wY * Math.Sqrt(wInside1 / wInside2);
							wY *= scaley;
							break;
						// Each axis is divided by a radius that grows with the other axis, √(size²
						// + other²), adjusted by the aspect factors.
						case 3:
							wX = Math.Sqrt(size * size + yi * yi * ry * ry / (ck * ck));
							wX = xo * Math.Sin(xi * rx / (wX * invck));
							wY = Math.Sqrt(size * size + xi * xi * rx * rx / (invck * invck));
							wY = yo * Math.Sin(yi * ry / (wY * ck));
							break;
						case 4:
							wX = Math.Sqrt(size * size + yi * yi * ry * ry / (ck * ck));
							wX = xo * Math.Tan(Math.Sin(xi * rx / (wX * invck)));
							wY = Math.Sqrt(size * size + xi * xi * rx * rx / (invck * invck));
							wY = yo * Math.Tan(Math.Sin(yi * ry / (wY * ck)));
							break;
						case 10:
							wX = xi * rx;
							wY = Math.Sqrt(Math.Abs(xo * xo - wX * wX));
							wY = yi * wY / xo * ry;
							break;
						// As in SquareToCircle, the 10s keep x independent of yi and the 20s keep
						// y independent of xi.
						case 11:
							wXin = xi * rx;
							wYin = yi * ry;
							wX = r0 * Math.Sin(wXin / size);
							wX *= scalex;

							wY = r0 * Math.Sin(wYin / size);
							wInside1 = 1 - Math.Sin(wXin / size) * Math.Sin(wXin / size);
							wY = wY * Math.Sqrt(wInside1);
							wY *= scaley;
							break;
						case 12:
							wXin = xi * rx;
							wYin = yi * ry;
							wX = r0 * Math.Tan(Math.Sin(wXin / size));
							wX *= scalex;
							wY = r0 * Math.Tan(Math.Sin(wYin / size));
							wInside1 = 1 - Math.Tan(Math.Sin(wXin / size)) * Math.Tan(Math.Sin(wXin / size));
							wY = wY * Math.Sqrt(wInside1);
							wY *= scaley;
							break;
						case 13:
							wX = xi * rx;
							wY = Math.Sqrt(size * size + xi * xi * rx * rx / (invck * invck));
							wY = yo * Math.Sin(yi * ry / (wY * ck));
							break;
						case 14:
							wX = xi * rx;
							wY = Math.Sqrt(size * size + xi * xi * rx * rx / (invck * invck));
							wY = yo * Math.Tan(Math.Sin(yi * ry / (wY * ck)));
							break;
						case 20:
							wY = yi * ry;
							wY = Math.Sqrt(Math.Abs(yo * yo - wY * wY));
							wX = xi * wY / yo * rx;
							wY = yi * ry;
							break;
						case 21:
							wY = yi * ry;
							wX = xi * rx;
							wX = r0 * Math.Sin(wX / size);
							wInside1 = 1 - Math.Sin(wY / size) * Math.Sin(wY / size);
							wX = wX * Math.Sqrt(wInside1);
							wX *= scalex;

							wY = r0 * Math.Sin(wY / size);
							wY *= scaley;
							break;
						case 22:
							wX = xi * rx;
							wY = yi * ry;
							wX = r0 * Math.Tan(Math.Sin(wX / size));
							wInside1 = 1 - Math.Tan(Math.Sin(wY / size)) * Math.Tan(Math.Sin(wY / size));
							wX = wX * Math.Sqrt(wInside1);
							wX *= scalex;
							wY = r0 * Math.Tan(Math.Sin(wY / size));
							wY *= scaley;
							break;
						case 23:
							wX = Math.Sqrt(size * size + yi * yi * ry * ry / (ck * ck));
							wX = xo * Math.Sin(xi * rx / (wX * invck));
							wY = yi * ry;
							break;
						case 24:
							wX = Math.Sqrt(size * size + yi * yi * ry * ry / (ck * ck));
							wX = xo * Math.Tan(Math.Sin(xi * rx / (wX * invck)));
							wY = yi * ry;
							break;
					}
					//変換前の座標を求める
					if (double.IsNaN(wX))
						wX = xi;
					// Same NaN fallback as in SquareToCircle, for both axes.
					if (double.IsNaN(wY))
						wY = yi;

					// sigma 0 returns the plain offsets and 1 the full inverse warp.
					wY = yi * (1 - sigma) + wY * sigma;
					wX = xi * (1 - sigma) + wX * sigma;

					//入力する点の座標(厳密)
					if (wY > 0)
					{ iYp = (int) wY; } else
					{ iYp = (int)wY - 1; }
					// Same floor-and-fraction split as SquareToCircle, including the correction
					// for whole numbers of 0 or below.
					fYp = wY - iYp;
					if (fYp >= 1)
					{
						fYp--;
						iYp++;
					}
					if (wX > 0)
					{ iXp = (int) wX; } else
					{ iXp = (int)wX - 1; }
					fXp = wX - iXp;
					if (fXp >= 1)
					{
						fXp--;
						iXp++;
					}
					// wi,wi1
					i1 = iYp + yo;
					j1 = iXp + xo;

					if (edge)
					{
						// Edge clamping as in SquareToCircle; without it off-source pixels stay
						// unwritten.
						if (i1 >= whig)
						{ i1 = whig - 1; } else if (i1 < 0)
						{ i1 = 0; }

						if (j1 >= wwid)
						{ j1 = wwid - 1; } else if (j1 < 0)
						{ j1 = 0; }
					}

					if (i1 >= 0 && i1 < whig && j1 >= 0 && j1 < wwid)
					{
						i = yi + yho;
						j = xi + xho;
						if (i >= 0 && i < dhig && j >= 0 && j < dwid)
						{
							// No neighbour on the last row or column, so all Depth channels are
							// copied as is.
							if (i1 == whig - 1 || j1 == wwid - 1)	// 補間なしなので
							{
								for (k = 0; k < wdepth; k++)
								{
									FDestImage[j, i, k] = FSrcImage[j1, i1, k];
								}
							} else
							{
								//'skip one
								I3 = (FSrcImage[j1 + 1, i1, 0] - FSrcImage[j1, i1, 0]) * fXp + FSrcImage[j1, i1, 0];
								// Bilinear mix of channels 0 to 2 with channel 3 taken from (j1,
								// i1), which requires four channels.
								I2 = (FSrcImage[j1 + 1, i1, 1] - FSrcImage[j1, i1, 1]) * fXp + FSrcImage[j1, i1, 1];
								I1 = (FSrcImage[j1 + 1, i1, 2] - FSrcImage[j1, i1, 2]) * fXp + FSrcImage[j1, i1, 2];
								//'full index
								wII3 = (FSrcImage[j1 + 1, i1 + 1, 0] - FSrcImage[j1, i1 + 1, 0]) * fXp + FSrcImage[j1, i1 + 1, 0];
								wII2 = (FSrcImage[j1 + 1, i1 + 1, 1] - FSrcImage[j1, i1 + 1, 1]) * fXp + FSrcImage[j1, i1 + 1, 1];
								wII1 = (FSrcImage[j1 + 1, i1 + 1, 2] - FSrcImage[j1, i1 + 1, 2]) * fXp + FSrcImage[j1, i1 + 1, 2];
								//'mix
								FDestImage[j, i, 0] = (float)((wII3 - I3) * fYp + I3);
								FDestImage[j, i, 1] = (float)((wII2 - I2) * fYp + I2);
								FDestImage[j, i, 2] = (float)((wII1 - I1) * fYp + I1);
								FDestImage[j, i, 3] = FSrcImage[j1, i1, 3];
							}
						}
					}
				}
			}
			// Repaints the output control once FDestImage has been rebuilt.
			ipbOutputImage.Refresh();
		}
	}
}
