/*
 * Builds and applies the picture form's image warps: mesh texture mapping, whole-image fisheye
 * correction and the interactive lens-line editor. For the mesh, CalcTriangle fills FMapAdr so
 * that each destination pixel holds a source coordinate; SmoothAddress averages that table and
 * MapImage then samples the source bicubically through it. The grid-size text boxes parse their
 * counts and call TexReset, which rebuilds the vertices from FSrcImage. The fisheye init methods
 * fill myInitDataPositionX/Y with a source position for every destination pixel, the auto one from
 * a single strength and the manual one from per-quadrant weights set by SetFisheyeWets. The lens
 * mouse handlers select one of four edge lines and drag its three points, and the macro methods
 * save or replay lens settings as XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using iUtility;

namespace briveZa {
	public partial class PictForm : iStickParentWindow {

		/// <summary>
		/// 計算関数
		/// </summary>
		private void CalcVertex(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, out double x, out double y)
		{
			double x0, y0, xp, yp;
			
			// Intersects the line through P1 and P3 with the line through P2 and P4, using a
			// shared cross-product denominator; yp is always -xp. Example: P1(0,0), P3(2,2),
			// P2(0,2), P4(2,0) give xp=8, x0=8, yp=-8, y0=-8, so the result is (1,1).
			xp = (x4 - x2) * (y3 - y1) - (x3 - x1) * (y4 - y2);
			yp = (y4 - y2) * (x3 - x1) - (y3 - y1) * (x4 - x2);
			x0 = (y3 - y1) * (x4 - x2) * x1 - (y4 - y2) * (x3 - x1) * x2 + (y2 - y1) * (x3 - x1) * (x4 - x2);
			y0 = (x3 - x1) * (y4 - y2) * y1 - (x4 - x2) * (y3 - y1) * y2 + (x2 - x1) * (y3 - y1) * (y4 - y2);

			x = x0 / xp;
			y = y0 / yp;

			// Parallel or coincident lines make the denominator zero, which yields infinity or
			// NaN; both are replaced with 0.
			if (Double.IsInfinity(x)) {
				x = 0.0;
			} else if (Double.IsNaN(x)) {
				x = 0.0;
			}
			if (Double.IsInfinity(y)) {
				y = 0.0;
			} else if (Double.IsNaN(y)) {
				y = 0.0;
			}
		}

		/// <summary>
		/// 計算関数
		/// </summary>
		private void CalcTriangle(int width, int height, double x1, double y1, double x2, double y2, double x3, double y3, double u1, double v1, double u2, double v2, double u3, double v3)
		{
			double aa, bb, cc, dd, ee, ff, ip;
			int i, j;
			int jmax, jmin, imax, imin;
			
			// Solves the affine map x = aa*u + bb*v + cc, y = dd*u + ee*v + ff by Cramer's rule
			// from the three vertex pairs. ip is twice the signed area of the (u,v) triangle, so a
			// degenerate triangle makes every coefficient infinite or NaN.
			ip = u1 * v2 + u2 * v3 + u3 * v1 - u2 * v1 - u3 * v2 - u1 * v3;
			aa = (x1 * v2 + x2 * v3 + x3 * v1 - x2 * v1 - x3 * v2 - x1 * v3) / ip;
			bb = (u1 * x2 + u2 * x3 + u3 * x1 - u2 * x1 - u3 * x2 - u1 * x3) / ip;
			cc = (u1 * v2 * x3 + u2 * v3 * x1 + u3 * v1 * x2 - u2 * v1 * x3 - u3 * v2 * x1 - u1 * v3 * x2) / ip;
			dd = (y1 * v2 + y2 * v3 + y3 * v1 - y2 * v1 - y3 * v2 - y1 * v3) / ip;
			ee = (u1 * y2 + u2 * y3 + u3 * y1 - u2 * y1 - u3 * y2 - u1 * y3) / ip;
			ff = (u1 * v2 * y3 + u2 * v3 * y1 + u3 * v1 * y2 - u2 * v1 * y3 - u3 * v2 * y1 - u1 * v3 * y2) / ip;

			// 三角形の外接矩形を順算座標値(u, v)で求める
			imin = minimum(u1, u2, u3);
			imin = (imin < 0) ? -imin : imin;	// 負の座標値は最小値testで有効になるので
			imax = maximum(u1, u2, u3);
			// Subtracts width until imax is inside the row; for example, 650 with width 640
			// becomes 10.
			for (; imax >= width; imax -= width);	// 負の座標値に対する操作

			jmin = minimum(v1, v2, v3);
			jmin = jmin < 0 ? -jmin : jmin;		// 負の座標値は最小値testで有効になるので
			jmax = maximum(v1, v2, v3);
			for (; jmax >= height; jmax -= height);	// 負の座標値に対する操作

			// 矩形内部の三位点座標の凹凸を調べ有効内部のみ逆算座標値を求める
			for (j = jmin; j <= jmax; j++) {
				for (i = imin; i <= imax; i++) {
					float tt1, tt2, tt3;
					// Each term is the cross product of one triangle edge with the pixel. If all
					// three have the same sign, the pixel is inside or on an edge, whichever way
					// the vertices wind.
					tt1 = (float)((u1 - i) * (v2 - j) - (u2 - i) * (v1 - j));
					tt2 = (float)((u2 - i) * (v3 - j) - (u3 - i) * (v2 - j));
					tt3 = (float)((u3 - i) * (v1 - j) - (u1 - i) * (v3 - j));
					if ((tt1 >= 0 && tt2 >= 0 && tt3 >= 0) || (tt1 <= 0 && tt2 <= 0 && tt3 <= 0)) {
						// FMapAdr is indexed [component][u][v]: component 0 receives the source x
						// and component 1 the source y for this destination pixel.
						FMapAdr[0][i][j] = (float)(aa * i + bb * j + cc);
						FMapAdr[1][i][j] = (float)(dd * i + ee * j + ff);
					}
				}
			}
		}

		/// <summary>
		/// Bicubic法で使用するスムージング
		/// </summary>
		private void SmoothAddress(int width, int height)
		{
			// Runs a three-tap moving average, first along each row and then along each column, on
			// both coordinate tables. An entry changes only when its three neighbours are all
			// non-negative, so negative entries are never averaged into neighbours. The reads at
			// index 2 require width and height of at least 3.
			int j;
			int i;
			double u1, u2, u3;
			double v1, v2, v3;
			
			// スムージング（両端上１行づつ）
			i = 1;
			while (i < height) {
				u1 = FMapAdr[0][0][i];
				u2 = FMapAdr[0][1][i];
				u3 = FMapAdr[0][2][i];
				v1 = FMapAdr[1][0][i];
				v2 = FMapAdr[1][1][i];
				v3 = FMapAdr[1][2][i];
				j = 1;
				while (j < width) {
					int jj;
					jj = j + 1;
					if (jj >= width) {
						jj = width - 1;
					}
					// The window variables hold the values read before each write, so a smoothed
					// entry does not feed into the next average. At the last column jj is clamped,
					// so the right neighbour is the entry itself.
					u3 = FMapAdr[0][jj][i];
					if (u1 >= 0 && u2 >= 0 && u3 >= 0) {
						FMapAdr[0][j][i] = (u1 + u2 + u3) / 3;
					}
					u1 = u2;
					u2 = u3;
					v3 = FMapAdr[1][jj][i];
					if (v1 >= 0 && v2 >= 0 && v3 >= 0) {
						FMapAdr[1][j][i] = (v1 + v2 + v3) / 3;
					}
					v1 = v2;
					v2 = v3;
					j++;
				}
				i++;
			}

			// スムージング（両端左１行づつ）
			j = 1;
			// Second pass over columns. It reads the row-smoothed values from the first pass and
			// stops one row before the bottom.
			while (j < width) {	/* x */
				u1 = FMapAdr[0][j][0];
				u2 = FMapAdr[0][j][1];
				u3 = FMapAdr[0][j][2];
				v1 = FMapAdr[1][j][0];
				v2 = FMapAdr[1][j][1];
				v3 = FMapAdr[1][j][2];
				i = 1;
				while (i < height - 1) {
					int ii;
					ii = i + 1;
					if (ii >= height) {
						ii = height - 1;
					}
					u3 = FMapAdr[0][j][ii];
					if (u1 >= 0 && u2 >= 0 && u3 >= 0) {
						FMapAdr[0][j][i] = (u1 + u2 + u3) / 3;
					}
					u1 = u2;
					u2 = u3;
					v3 = FMapAdr[1][j][ii];
					if (v1 >= 0 && v2 >= 0 && v3 >= 0) {
						FMapAdr[1][j][i] = (v1 + v2 + v3) / 3;
					}
					v1 = v2;
					v2 = v3;
					i++;
				}
				j++;
			}
		}
		
		/// <summary>
		/// Uses the destination size to index FMapAdr, so the table must cover dest.Width by
		/// dest.Height. Only the first three channels are sampled, whatever dest.Depth reports.
		/// </summary>
		private void MapImage(iImage src, iImage dest)
		{
			int width = dest.Width;
			int height = dest.Height;
			int bits = dest.Depth;
			if (bits > 3) {
				bits = 3;
			}
			for (int i = 0; i < width; i++) {
				for (int j = 0; j < height; j++) {
					double x = FMapAdr[0][i][j];
					double y = FMapAdr[1][i][j];
					for (int k = 0; k < bits; k++) {
						dest[i, j, k] = BicubicConvolution(src, x, y, k);
					}
				}
			}
		}

		/// <summary>
		/// Linear search, so the cost grows with the length of the permitted set; an empty set
		/// rejects every character.
		/// </summary>
		private static bool HasPermitChars(char chTarget, char[] chPermits)
		{
			foreach (char ch in chPermits)
			{
				if (chTarget == ch)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Keeps permitted characters in their original order; an empty input returns an empty
		/// string.
		/// </summary>
		private static string GetPermitedString(string stTarget, char[] chPermits)
		{
			string ret = String.Empty;
			foreach (char ch in stTarget)
			{
				if (HasPermitChars(ch, chPermits))
				{
					ret += ch;
				}
			}
			return ret;
		}

		private void TexGridKeyPress(object sender, KeyPressEventArgs e)
		{
			// Control characters such as backspace always pass, so editing keys keep working; any
			// other key not in FTexPermitChars is swallowed by setting Handled.
			if (Char.IsControl(e.KeyChar))
			{
				// 制御文字の場合は、入力を許可する
				return;
			}
			if (!HasPermitChars(e.KeyChar, FTexPermitChars))
			{
				e.Handled = true;
			}
		}

		private void tstbGridX_KeyDown(object sender, KeyEventArgs e)
		{
			// On Return the text is normalised and the grid rebuilt immediately.
			iPictUtil.NumberCheck(e);

			if (e.KeyCode == Keys.Return) {
				int i = 0;
				try {
					double d;
					// A parse failure falls back to 1. A parsed value is truncated toward zero by
					// the cast, so "3.7" becomes 3 and "-2.5" becomes -2.
					if (Double.TryParse(tstbGridX.Text, NumberStyles.Any, null, out d) == true) {
						i = (int)d;
					} else {
						i = 1;
					}
				} catch {
				} finally {

					// The text is rewritten in finally so that TexReset's int.Parse always sees a
					// plain integer.
					tstbGridX.Text = i.ToString();
					//init
					TexReset();
					// Clearing ActiveControl moves focus away and raises Leave. The flag makes
					// that Leave skip its own parse and reset once, so TexReset is not run twice
					// for one Return.
					FTexGridXLeave = true;
					ActiveControl = null;
				}
			}
		}
		
		private void tstbGridX_Leave(object sender, EventArgs e)
		{
			// Runs the same normalise-and-reset as Return when focus leaves normally; after a
			// Return it only clears the flag.
			if (FTexGridXLeave == false) {
				int i = 0;
				try {
					double d;
					if (Double.TryParse(tstbGridX.Text, NumberStyles.Any, null, out d) == true) {
						i = (int)d;
					} else {
						i = 1;
					}
				} catch {
				} finally {
					tstbGridX.Text = i.ToString();
					//init
					TexReset();
				}
			} else {
				FTexGridXLeave = false;
			}
		}

		private void tstbGridY_KeyDown(object sender, KeyEventArgs e)
		{
			// Same flow as the X box, using tstbGridY and FTexGridYLeave.
			iPictUtil.NumberCheck(e);

			if (e.KeyCode == Keys.Return) {
				int i = 0;
				try {
					double d;
					if (Double.TryParse(tstbGridY.Text, NumberStyles.Any, null, out d) == true) {
						i = (int)d;
					} else {
						i = 1;
					}
				} catch {
				} finally {
					tstbGridY.Text = i.ToString();
					//init
					TexReset();
					FTexGridYLeave = true;
					ActiveControl = null;
				}
			}
		}

		private void tstbGridY_Leave(object sender, EventArgs e)
		{
			// Same as the X Leave handler, using FTexGridYLeave to skip the Leave raised after
			// Return.
			if (FTexGridYLeave == false) {
				int i = 0;
				try {
					double d;
					if (Double.TryParse(tstbGridY.Text, NumberStyles.Any, null, out d) == true) {
						i = (int)d;
					} else {
						i = 1;
					}
				} catch {
				} finally {
					tstbGridY.Text = i.ToString();
					//init
					TexReset();
				}
			} else {
				FTexGridYLeave = false;
			}
		}

		/// <summary>
		/// Grid test用
		/// </summary>
		private void TexReset()
		{
			int x = int.Parse(tstbGridX.Text);
			int y = int.Parse(tstbGridY.Text);
			// Rebuilds only when a box differs from the current division count minus one. For
			// example, with FGridDivX 5 and FGridDivY 5, the texts "4" and "4" skip the reset and
			// keep FDestImage unchanged.
			if (((x != FGridDivX - 1) || (y != FGridDivY - 1))) {
				//画像のクローンを取得
				FDestImage = FSrcImage.Clone();
				//初期化
				InitVertex(FSrcImage.Width, FSrcImage.Height, x, y);
				//gridサイズで再分割が必要
				ipbOutputImage.Refresh();
			}
		}

		/// <summary>
		/// マクロ保存
		/// </summary>
		public void MacroSave(string name)
		{
			// An empty list writes nothing, so any existing macro file stays in place.
			if (FLensMacroList.Count > 0) {
				XmlSerializer xs = new XmlSerializer(typeof(List<LensMacro>));

				// The path is the process's current working directory, and FileMode.Create
				// replaces any existing file.
				FileStream fs = new FileStream(Directory.GetCurrentDirectory() + "\\macro.xml", FileMode.Create);
				xs.Serialize(fs, FLensMacroList);
				fs.Close();
			}
		}

		/// <summary>
		/// マクロ読み込み
		/// </summary>
		public void MacroRead(string name)
		{
			XmlSerializer xs = new XmlSerializer(typeof(List<LensMacro>));

			// FileMode.Open throws if macro.xml does not exist in the current directory. The
			// loaded list replaces FLensMacroList.
			FileStream fs = new FileStream(Directory.GetCurrentDirectory() + "\\macro.xml", FileMode.Open);
			FLensMacroList = (List<LensMacro>)xs.Deserialize(fs);
			fs.Close();

			// Replays every saved entry from first to last, restoring that line's radius, centre
			// and points plus the line flags before each LensCompute call. The arrays are cloned,
			// so later edits do not change the stored macro.
			for (int i = FLensMacroList.Count - 1, j = 0; j <= i; j++) {
				FCurrentLine = FLensMacroList[j].myCurrentLine;
				FRadius[FCurrentLine] = FLensMacroList[j].myRadius;
				FPointCenter[FCurrentLine] = FLensMacroList[j].myPointCenter;
				FPointLine[FCurrentLine] = FLensMacroList[j].myPointLine.Clone() as Point[];
				FLine = FLensMacroList[j].myLine.Clone() as bool[];
				LensCompute(FLensMacroList[j].myMirror, false);
			}
			ipbOutputImage.Refresh();
		}

		/// <summary>
		/// 対象画像のゆがみ自動補正
		/// </summary>
		public void SetFisheyeWets(int yx, int tbrl, double value)
		{
			// The first index 0 weights the vertical formula and 1 the horizontal one in
			// FisheyeSingleManualInit. The second index is the quadrant 0 to 3 used there; the
			// value is stored pre-multiplied by myWetsDefalte.
			myWets[yx][tbrl] = value * myWetsDefalte;
		}

		/// <summary>
		/// 対象画像の全体のゆがみ自動補正計算
		/// </summary>
		public void FisheyeSingleAutoInit(double correct, int type)
		{
			// A strength of zero means no correction: the destination becomes a copy of the source
			// and the position tables are left as they were.
			if (0 == correct) {
				//fish eye なしの場合同オブジェクトをそのままコピー
				FDestImage = new iImage(FSrcImage);
				return;
			}

			//ソース画像で処理
			FisheyeSingleAutoInit(correct, type, ref FSrcImage);
		}
		
		/// <summary>
		/// 対象画像の全体のゆがみ自動補正計算
		/// </summary>
		public void FisheyeSingleAutoInit(double correct, int type, ref iImage srcImage)
		{
			// Zero returns without rebuilding myInitDataPositionX/Y, so earlier tables remain.
			if (0 == correct) {
				return;
			}

			int width = srcImage.Width;
			int height = srcImage.Height;

			int destWidth = width;
			int destHeight = height;
			int halfDestHeight = destHeight / 2;		//描画先　中心
			int halfDestWidth = destWidth / 2;			//描画先　中心
			// ly scales the curve outputs from half the longer side; for example, 640x480 gives
			// halfDestSize 320 and ly ≈ 213.9.
			int originalDestSize = Math.Max(height, width);		//描画先　半径の元
			int halfDestSize = originalDestSize / 2;			//描画先　半径
			double ly = halfDestSize * 2.0 / Math.PI * 1.05;
			double hv = (double)height / (double)width;
			double wv = (double)width / (double)height;

			// Only the shorter axis keeps its aspect ratio; for 640x480, hv is 0.75 and wv is 1.
			if (height < width) {
				wv = 1;
			} else {
				hv = 1;
			}

			myInitDataPositionY = new double[destHeight][];
			myInitDataPositionX = new double[destHeight][];

			// s and factor both depend on correct, and factor is a quadratic that switches at 50.
			// At correct 50 both branches give factor 2.0 and s 0.02, so cc is 1.0; at 100 factor
			// is 1.3.
			double s = -0.00016 * correct + 0.028;
			double th = 50;
			double factor;
			if (correct <= th) {
				factor = -5.4144106622240735E-05 * correct * correct + 0.005414410662224073 * correct + 1.8646397334443983;
			} else {
				factor = -0.00028 * correct * correct + 0.027999999999999997 * correct + 1.3;
			}
			double cc2 = correct * s;

			double cc = cc2;
			double dd = cc2;
			double ee = cc2;

			for (int j = 0; j < destHeight; j++) {
				myInitDataPositionY[j] = new double[destWidth];
				myInitDataPositionX[j] = new double[destWidth];
			}

			
			double ipp, iqq;
			double ip, iq;

			double iq2 = 1;
			double sqrt2;
			double rate = 1;
			double rate2 = 1;
			double rateRev = 1;

			// Type selects the curve: 0 sine, 1 arctangent, 2 tangent, 3 arcsine. Asin returns NaN
			// when its argument leaves [-1, 1]. dd and ee, the cross-axis weights, are scaled
			// differently per curve. iq2 is the horizontal value at the right edge and
			// centre-height offset, scaled by correct*factor percent.
			switch (type) {
				case 0:
				dd *= 1.2;
				ee *= 1.2;
				sqrt2 = halfDestSize * halfDestSize + halfDestHeight * halfDestHeight * ee * ee * hv * hv;
				iq2 = ly * Math.Sin(halfDestWidth * cc / Math.Sqrt(sqrt2 * wv * cc)) * correct * factor * 0.01;
				break;
				case 1:
				dd *= 1.2;
				ee *= 1.2;
				sqrt2 = halfDestSize * halfDestSize + halfDestHeight * halfDestHeight * ee * ee * hv * hv;
				iq2 = ly * Math.Atan(halfDestWidth * cc / Math.Sqrt(sqrt2 * wv * cc)) * correct * factor * 0.01;
				rateRev = ly / iq2;
				break;
				case 2:
				dd *= 0.7;
				ee *= 0.7;
				sqrt2 = halfDestSize * halfDestSize + halfDestHeight * halfDestHeight * ee * ee * hv * hv;
				iq2 = ly * Math.Tan(halfDestWidth * cc / Math.Sqrt(sqrt2 * wv * cc)) * correct * factor * 0.01;
				break;
				case 3:
				dd *= 0.6;
				ee *= 0.6;
				sqrt2 = halfDestSize * halfDestSize + halfDestHeight * halfDestHeight * ee * ee * hv * hv;
				iq2 = ly * Math.Asin(halfDestWidth * cc / Math.Sqrt(sqrt2 * wv * cc)) * correct * factor * 0.01;
				break;
			}

			// rateRev = ly/iq2 normalises the edge value, which makes the assignment in case 1
			// redundant. Any other type leaves iq2, rate and rate2 at 1, so every pixel maps to
			// the same point.
			rateRev = ly / iq2;


			//各デスティネーションオリジン値に対して対象座標値を求めデータを作成
			for (int j = 0; j < destHeight; j++) {
				for (int i = 0; i < destWidth; i++) {

					// Offsets are measured from the destination centre. Each axis is bent by the
					// curve, using a divisor that grows with the offset on the other axis weighted
					// by dd or ee.
					ipp = j - halfDestHeight;
					iqq = i - halfDestWidth;
					switch (type) {
						case 0:
						sqrt2 = halfDestSize * halfDestSize + iqq * iqq * dd * dd * wv * wv;
						rate = ly * Math.Sin(ipp * cc / Math.Sqrt(sqrt2 * hv * cc));

						sqrt2 = halfDestSize * halfDestSize + ipp * ipp * ee * ee * hv * hv;
						rate2 = ly * Math.Sin(iqq * cc / Math.Sqrt(sqrt2 * wv * cc));
						break;
						case 1:
						sqrt2 = halfDestSize * halfDestSize + iqq * iqq * dd * dd * wv * wv;
						rate = ly * Math.Atan(ipp * cc / Math.Sqrt(sqrt2 * hv * cc));

						sqrt2 = halfDestSize * halfDestSize + ipp * ipp * ee * ee * hv * hv;
						rate2 = ly * Math.Atan(iqq * cc / Math.Sqrt(sqrt2 * wv * cc));
						break;
						case 2:
						sqrt2 = halfDestSize * halfDestSize + iqq * iqq * dd * dd * wv * wv;
						rate = ly * Math.Tan(ipp * cc / Math.Sqrt(sqrt2 * hv * cc));

						sqrt2 = halfDestSize * halfDestSize + ipp * ipp * ee * ee * hv * hv;
						rate2 = ly * Math.Tan(iqq * cc / Math.Sqrt(sqrt2 * wv * cc));
						break;
						case 3:
						sqrt2 = halfDestSize * halfDestSize + iqq * iqq * dd * dd * wv * wv;
						rate = ly * Math.Asin(ipp * cc / Math.Sqrt(sqrt2 * hv * cc));

						sqrt2 = halfDestSize * halfDestSize + ipp * ipp * ee * ee * hv * hv;
						rate2 = ly * Math.Asin(iqq * cc / Math.Sqrt(sqrt2 * wv * cc));
						break;
					}
					// The curve outputs are scaled back by cc*rateRev and re-centred; the tables
					// are indexed [row][column].
					ip = rate * (cc * rateRev);
					iq = rate2 * (cc * rateRev);

					myInitDataPositionY[j][i] = ip + halfDestHeight;
					myInitDataPositionX[j][i] = iq + halfDestWidth;
				}
			}
		}
		
		/// <summary>
		/// 対象画像の全体のゆがみ手動補正試算
		/// </summary>
		public void FisheyeSingleManualInit(double view, int type)
		{
			FisheyeSingleManualInit(view, type, ref FSrcImage);
		}
		
		/// <summary>
		/// 対象画像の全体のゆがみ手動補正試算
		/// 画像を分割せず全体処理版
		/// </summary>
		public void FisheyeSingleManualInit(double view, int type, ref iImage srcImage)
		{
			// Maps the view setting linearly: 0 gives 2.275, 25 gives 2.025 and 50 gives 1.775;
			// higher views shrink the result.
			view = -0.01 * view + 2.275;	// 指数　0.125　2.025　2.275　2.525　2.775 - 40から60 / 0.001
			int width = srcImage.Width;
			int height = srcImage.Height;

			int destWidth = width;
			int destHeight = height;
			int halfDestHeight = destHeight / 2;		//描画先　中心
			int halfDestWidth = destWidth / 2;			//描画先　中心
			int originalDestSize = Math.Max(height, width);		//描画先　半径の元
			int halfDestSize = originalDestSize / 2;			//描画先　半径
			double ly = halfDestSize * 2.0 / Math.PI * 1.05;
			double hv = (double)height / (double)width;
			double wv = (double)width / (double)height;

			if (height < width) {
				wv = 1;
			} else {
				hv = 1;
			}

			myInitDataPositionY = new double[destHeight][];
			myInitDataPositionX = new double[destHeight][];
			for (int j = 0; j < destHeight; j++) {
				myInitDataPositionY[j] = new double[destWidth];
				myInitDataPositionX[j] = new double[destWidth];
			}

			int jj, ii;

			//初期位置を入れる
			int[] tmpi = new int[4];
			int[] tmpj = new int[4];
			// tmpi and tmpj are the row and column starts of the four quadrants: 0 top-left, 1
			// top-right, 2 bottom-left, 3 bottom-right.
			tmpi[0] = 0;
			tmpj[0] = 0;
			tmpi[1] = 0;
			tmpj[1] = halfDestWidth;
			tmpi[2] = halfDestHeight;
			tmpj[2] = 0;
			tmpi[3] = halfDestHeight;
			tmpj[3] = halfDestWidth;

			//compareをスケールの重さで調整
			double ipp = 0, iqq = 0;
			// Types 1, 2 and 3 rescale view for their curve; type 0 keeps it. Any other type
			// leaves ip and iq at their last values.
			switch (type) {
				case 1:
				view *= 1.055;
				break;
				case 2:
				view *= 0.75;
				break;
				case 3:
				view *= 0.82;
				break;
			}
			double sqrt2;
			//psとqsを保存
			double ip = 0;
			double iq = 0;

			for (ii = 0; ii < 4; ii++) {
				int yy = tmpi[ii];
				// An even ii stops at the centre column and an odd ii at the right edge; ii below
				// 2 stops at the centre row.
				for (jj = tmpj[ii]; jj < (ii % 2 == 0 ? halfDestWidth : destWidth); jj++) {
					for (int i = yy; i < (ii < 2 ? halfDestHeight : destHeight); i++) {
						ipp = i - halfDestHeight;
						iqq = jj - halfDestWidth;
						switch (type) {
							case 0:
							// Same curves as the auto version, but without cc. The cross-axis
							// weights come from myWets for this quadrant, so each quadrant can
							// bend differently.
							sqrt2 = halfDestSize * halfDestSize + iqq * iqq * myWets[0][ii] * myWets[0][ii] * wv * wv;
							ip = ly * Math.Sin(ipp / Math.Sqrt(sqrt2 * hv));

							sqrt2 = halfDestSize * halfDestSize + ipp * ipp * myWets[1][ii] * myWets[1][ii] * hv * hv;
							iq = ly * Math.Sin(iqq / Math.Sqrt(sqrt2 * wv));
							break;
							case 1:
							sqrt2 = halfDestSize * halfDestSize + iqq * iqq * myWets[0][ii] * myWets[0][ii] * wv * wv;
							ip = ly * Math.Atan(ipp / Math.Sqrt(sqrt2 * hv));

							sqrt2 = halfDestSize * halfDestSize + ipp * ipp * myWets[1][ii] * myWets[1][ii] * hv * hv;
							iq = ly * Math.Atan(iqq / Math.Sqrt(sqrt2 * wv));
							break;
							case 2:
							sqrt2 = halfDestSize * halfDestSize + iqq * iqq * myWets[0][ii] * myWets[0][ii] * wv * wv;
							ip = ly * Math.Tan(ipp / Math.Sqrt(sqrt2 * hv));

							sqrt2 = halfDestSize * halfDestSize + ipp * ipp * myWets[1][ii] * myWets[1][ii] * hv * hv;
							iq = ly * Math.Tan(iqq / Math.Sqrt(sqrt2 * wv));
							break;
							case 3:
							sqrt2 = halfDestSize * halfDestSize + iqq * iqq * myWets[0][ii] * myWets[0][ii] * wv * wv;
							ip = ly * Math.Asin(ipp / Math.Sqrt(sqrt2 * hv));

							sqrt2 = halfDestSize * halfDestSize + ipp * ipp * myWets[1][ii] * myWets[1][ii] * hv * hv;
							iq = ly * Math.Asin(iqq / Math.Sqrt(sqrt2 * wv));
							break;
						}
						// view scales the displacement from the centre before it is shifted back
						// to image coordinates.
						ip *= view;
						iq *= view;

						myInitDataPositionY[i][jj] = ip + halfDestHeight;
						myInitDataPositionX[i][jj] = iq + halfDestWidth;
					}
				}
			}
		}

		private void FisheyeSingleAutoPaint(PaintEventArgs e)
		{

		}

		private void FisheyeSingleManualPaint(PaintEventArgs e)
		{

		}

		// lens design -------------------------------------------------------

		/// <summary>
		/// mouse
		/// </summary>
		private void LensMouseDown(MouseEventArgs e)
		{
			// draw lineのオフセット
			int[,] offsetX = { { 0, -8, -16 }, { -16, -8, 0 }, { -16, -16, -16 }, { 0, 0, 0 } };
			// Each handle's hit box is LINE_HANDLE_SIZE square, placed at the point plus these
			// per-line, per-point offsets; rows 0 to 3 are the top, bottom, left and right lines.
			int[,] offsetY = { { -16, -16, -16 }, { 0, 0, 0 }, { -16, -8, 0 }, { 0, -8, -16 } };

			// draw line上の点どれかがクリックされたかチェック
			if (FCurrentLine == -1) {
				// With no line selected, every handle on all four lines is tested. The first hit
				// selects its line, stores the grab offset and press position, and starts a drag.
				for (int i = 0; i < 4; i++) {
					for (int j = 0; j < 3; j++) {
						if (e.X > FPointDrawLine[i][j].X + offsetX[i, j] && e.X < FPointDrawLine[i][j].X + offsetX[i, j] + LINE_HANDLE_SIZE && e.Y > FPointDrawLine[i][j].Y + offsetY[i, j] && e.Y < FPointDrawLine[i][j].Y + offsetY[i, j] + LINE_HANDLE_SIZE) {
							FPointDiff = new Point(FPointDrawLine[i][j].X - e.X, FPointDrawLine[i][j].Y - e.Y);
							FPointDown = new Point(e.X, e.Y);
							FCurrentLine = i;
							FCurrent1 = FCurrentLine;
							FCurrent2 = j;

							FMouse = true;
							this.Invalidate(true);
							return;
						}
					}
				}
			} else {
				// With a line already selected, only that line's three handles can start a drag; a
				// click elsewhere keeps the selection.
				for (int i = 0; i < 3; i++) {
					if (e.X > FPointDrawLine[FCurrentLine][i].X + offsetX[FCurrentLine, i] && e.X < FPointDrawLine[FCurrentLine][i].X + offsetX[FCurrentLine, i] + LINE_HANDLE_SIZE && e.Y > FPointDrawLine[FCurrentLine][i].Y + offsetY[FCurrentLine, i] && e.Y < FPointDrawLine[FCurrentLine][i].Y + offsetY[FCurrentLine, i] + LINE_HANDLE_SIZE) {
						FPointDiff = new Point(FPointDrawLine[FCurrentLine][i].X - e.X, FPointDrawLine[FCurrentLine][i].Y - e.Y);
						FPointDown = new Point(e.X, e.Y);

						FCurrent1 = FCurrentLine;
						FCurrent2 = i;

						FMouse = true;
						this.Invalidate(true);
						return;
					}
				}
			}
			// マウスが押した場所にdraw lineがあるかチェック
			if (FCurrentLine == -1) {	//draw line非選択時のみ有効
				// A click inside an 8-pixel band on the outer side of a line selects it without
				// starting a drag. The band is above the top line, below the bottom line, left of
				// the left line and right of the right line, between the line's end points.
				for (int i = 0; i < 4; i++) {
					bool ok = false;
					switch (i) {
						case 0:
						if (e.Y <= FPointDrawLine[i][1].Y && e.Y >= FPointDrawLine[i][1].Y - 8 && e.X >= FPointDrawLine[i][0].X && e.X <= FPointDrawLine[i][2].X) {
							FCurrentLine = i;
							ok = true;
						}
						break;
						case 1:
						if (e.Y >= FPointDrawLine[i][1].Y && e.Y <= FPointDrawLine[i][1].Y + 8  && e.X >= FPointDrawLine[i][2].X && e.X <= FPointDrawLine[i][0].X) {
							FCurrentLine = i;
							ok = true;
						}
						break;
						case 2:
						if (e.Y >= FPointDrawLine[i][2].Y && e.Y <= FPointDrawLine[i][0].Y && e.X >= FPointDrawLine[i][1].X - 8 && e.X < FPointDrawLine[i][1].X) {
							FCurrentLine = i;
							ok = true;
						}
						break;
						case 3:
						if (e.Y >= FPointDrawLine[i][0].Y && e.Y <= FPointDrawLine[i][2].Y && e.X >= FPointDrawLine[i][1].X && e.X <= FPointDrawLine[i][1].X + 8) {
							FCurrentLine = i;
							ok = true;
						}
						break;
					}
					if (ok == true) {
						ipbOutputImage.Refresh();
						break;
					}
				}
			}
		}

		private void LensMouseMove(MouseEventArgs e)
		{
			// Drags only after LensMouseDown hit a handle. The 0.5 zoom places the image centre at
			// FPointDraw plus half the image size.
			if (FMouse == true) {
				double zoom = 0.5;
				// x,y方向の移動範囲
				if (FCurrent1 == 0) {				// 上辺
					// Each line can only move within its own side: the top line between 0 and the
					// centre, the bottom line between the centre and the box edge, and likewise
					// for the left and right lines.
					if (e.Y > 0 && e.Y < FPointDraw.Y + FSrcImage.Height * zoom) {
						// Only Shift on its own moves all three points together; Shift with
						// another modifier moves just the grabbed point.
						if (ModifierKeys == Keys.Shift) {
							for (int i = 0; i < 3; i++) {
								FPointLine[FCurrent1][i].Y += e.Y - FPointDown.Y;
							}
						} else {
							FPointLine[FCurrent1][FCurrent2].Y += e.Y - FPointDown.Y;
						}
						// FPointDown advances only when a move is accepted, so the next delta is
						// measured from the last accepted position.
						FPointDown.Y = e.Y;
					}
				} else if (FCurrent1 == 1) {		// 下辺
					if (e.Y > FPointDraw.Y + FSrcImage.Height * zoom && e.Y < ipbOutputImage.Height) {
						if (ModifierKeys == Keys.Shift) {
							for (int i = 0; i < 3; i++) {
								FPointLine[FCurrent1][i].Y += e.Y - FPointDown.Y;
							}
						} else {
							FPointLine[FCurrent1][FCurrent2].Y += e.Y - FPointDown.Y;
						}
						FPointDown.Y = e.Y;
					}
				} else if (FCurrent1 == 2) {		// 左辺
					if (e.X > 0 && e.X < FPointDraw.X + FSrcImage.Width * zoom) {
						if (ModifierKeys == Keys.Shift) {
							for (int i = 0; i < 3; i++) {
								FPointLine[FCurrent1][i].X += e.X - FPointDown.X;
							}
						} else {
							FPointLine[FCurrent1][FCurrent2].X += e.X - FPointDown.X;
						}
						FPointDown.X = e.X;
					}
				} else if (FCurrent1 == 3) {		// 右辺
					if (e.X > FPointDraw.X + FSrcImage.Width * zoom && e.X < ipbOutputImage.Width) {
						if (ModifierKeys == Keys.Shift) {
							for (int i = 0; i < 3; i++) {
								FPointLine[FCurrent1][i].X += e.X - FPointDown.X;
							}
						} else {
							FPointLine[FCurrent1][FCurrent2].X += e.X - FPointDown.X;
						}
						FPointDown.X = e.X;
					}
				}

				ipbOutputImage.Refresh();
			}
		}

		private void LensMouseUp(MouseEventArgs e)
		{
			// Ends the drag but keeps FCurrentLine, so the selected line's handles stay active for
			// the next press.
			FMouse = false;
			ipbOutputImage.Refresh();
		}
	}
}
