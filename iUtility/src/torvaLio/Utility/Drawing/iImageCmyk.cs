/*
 * Converts RGB pixels into a four-plane CMYK image and back. Both constructors apply one per-pixel
 * rule: complement R, G and B against 255, take the smallest complement less 63.75 as black, clamp
 * it to 0–204, then divide each remaining complement by a factor that shrinks as black grows. K is
 * stored times 1.25. ToRgb reverses this algebra, so a pixel converted in and out returns its RGB
 * values up to float rounding.
 */
namespace torvaLio
{
	namespace Utility
	{
		namespace Drawing
		{
			///<summary>
			///CMYK形式の画像を表す差
			///</summary>
			public class iImageCmyk : iImageB
			{
				///<summary>
				///新たにCMYK画像のインスタンスを初期化
				///</summary>
				///<param name="img">基にする画像</param>
				public iImageCmyk(iImageB img) : base(img) { }

				///<summary>
				///RGB画像を基に新たにCMYK画像のインスタンスを初期化
				///</summary>
				///<param name="img">基にする画像</param>
				unsafe public iImageCmyk(iImageRgb img)
					: base(img.Width, img.Height, ImageType.Cmyk)
				{
					int n = FWidth * FHeight;
					// sv caps black at 204 so the stored K (black times 1.25) tops out at 255; th
					// is a quarter of 255 taken off black; hd is 255, used both in the scale
					// factor and as the near-white cutoff.
					float sv = 204;
					float th = 255 * 0.25f;
					float hd = 255;

					//iImageRgb::GetDataはcloneを返すので、GetDataして良い
					float [][] data = img.GetData();
					int [] alphs = img.GetAlpha();
					fixed (float *sp = &data[0][0]) {
					fixed (float *gp = &data[1][0]) {
					fixed (float *bp = &data[2][0]) {
					fixed (int *ap = &alphs[0]) {
					fixed (float *cp = &FData[0][0]) {
					fixed (float *mp = &FData[1][0]) {
					fixed (float *yp = &FData[2][0]) {
					fixed (float *kp = &FData[3][0]) {
					fixed (int *dap = &FAlpha[0]) {
						float *rp = sp;
						float *gyp = gp;
						float *byp = bp;
						int *ayp = ap;
						float *cyp = cp;
						float *myp = mp;
						float *yyp = yp;
						float *kyp = kp;
						int *dayp = dap;
						float ir, ig, ib, k, oya;
						// Example, pure red (255,0,0): the complements are 0, 255 and 255, and
						// black 0 - 63.75 clamps to 0. The factor is 255*0.8/255 = 0.8, so C=0,
						// M=Y=318.75 and K=0. C, M and Y can exceed 255.
						for (int i = 0; i < n; i ++) {
							ir = 255 - *rp;
							ig = 255 - *gyp;
							ib = 255 - *byp;
							if (ir < ig) {
								if (ir < ib) k = ir;
								else         k = ib;
							} else {
								if (ig < ib) k = ig;
								else         k = ib;
							}
							k -= th;
							if (k < 0)  k = 0;
							if (k > sv) k = sv;
							// Near-white pixels get no black: RGB (180,180,180) has complements of
							// 75 each, summing to 225 < 255, so k becomes 0 although 75 - 63.75 =
							// 11.25.
							if (ir + ig + ib < hd) k = 0;
							// Since k is at most 204, the factor is at least 51*0.8/255 = 0.16, so
							// the divisions below never divide by zero.
							oya = (255 - k) * 0.8f / hd;
							*cyp = (ir - k) / oya;
							*myp = (ig - k) / oya;
							*yyp = (ib - k) / oya;
							*kyp = k * 1.25f;
							*dayp = *ayp;
							rp ++; gyp ++; byp ++; ayp ++;
							cyp ++; myp ++; yyp ++; kyp ++; dayp ++;
						}
					}}}}}}}}}
				}

				///<summary>
				///BitampからCMYK画像のインスタンスを初期化
				///</summary>
				///<param name="bmp">Bitmapのインスタンス</param>
				unsafe public iImageCmyk(System.Drawing.Bitmap bmp)
					: base(bmp, ImageType.Cmyk)
				{
					int n = FWidth * FHeight;
					float sv = 204;
					float th = 255 * 0.25f;
					float hd = 255;

					// The loop reads planes 0–2 as red, green and blue and overwrites them in
					// place with C, M and Y. All three are read before any is written.
					fixed (float *cp = &FData[0][0]) {
					fixed (float *mp = &FData[1][0]) {
					fixed (float *yp = &FData[2][0]) {
					fixed (float *kp = &FData[3][0]) {
						float *cyp = cp, myp = mp, yyp = yp, kyp = kp;
						float ir, ig, ib, k, ko;
						for (int i = 0; i < n; i ++) {
							ir = 255 - *cyp;
							ig = 255 - *myp;
							ib = 255 - *yyp;
							if (ir < ig) {
								if (ir < ib) k = ir;
								else         k = ib;
							} else {
								if (ig < ib) k = ig;
								else         k = ib;
							}
							k -= th;
							if (k < 0)  k = 0;
							if (k > sv) k = sv;
							if (ir + ig + ib < hd) k = 0;
							ko = (255 - k) * 0.8f / hd;
							*cyp = (ir - k) / ko;
							*myp = (ig - k) / ko;
							*yyp = (ib - k) / ko;
							*kyp = k * 1.25f;
							cyp ++; myp ++; yyp ++; kyp ++;
						}
					}}}}
				}

				/// <summary>
				/// このインスタンスの現在の値と同じ値を持つImageCmykの新しいインスタンスを初期化
				/// </summary>
				/// <returns>ImageCmyk</returns>
				public override iImageB Clone()
				{
					return new iImageCmyk(this);
				}

				///<summary>
				///iImageRgb画像のインスタンスに変換
				///</summary>
				unsafe public override iImageRgb ToRgb()
				{
					int n = FWidth * FHeight;
					iImageRgb irgb = new iImageRgb(FWidth, FHeight);
					float [][] data = irgb.GetData();
					int [] alpha = irgb.GetAlpha();
					fixed (float *cp = &FData[0][0]) {
					fixed (float *mp = &FData[1][0]) {
					fixed (float *yp = &FData[2][0]) {
					fixed (float *kp = &FData[3][0]) {
					fixed (int *dasp = &FAlpha[0]) {
					fixed (float *rp = &data[0][0]) {
					fixed (float *gp = &data[1][0]) {
					fixed (float *bp = &data[2][0]) {
					fixed (int *sdp = &alpha[0]) {
						float *cyp = cp;
						float *myp = mp;
						float *yyp = yp;
						float *kyp = kp;
						int *das = dasp;
						float *ryp = rp;
						float *gyp = gp;
						float *byp = bp;
						int *sdsp = sdp;
						float r, g, b, ko, nj;
						for (int i = 0; i < n; i ++) {
							// ko recovers the clamped black (K*0.8), and nj equals the forward
							// factor (255-k)*0.8/255, so C*nj + ko gives back the complement.
							// Black pixel example: K=239.0625 and C=318.75 give ko=191.25 and
							// nj=0.2, so 318.75*0.2 + 191.25 = 255 and R = 0.
							ko = *kyp * 0.8f;
							nj = (1 - ko / 255) * 0.8f;
							r = *cyp;	g = *myp;	b = *yyp;
							r *= nj;	g *= nj;	b *= nj;
							r += ko;	g += ko;	b += ko;
							*ryp = 255 - r;
							*gyp = 255 - g;
							*byp = 255 - b;
							*sdsp = *das;
							cyp ++; myp ++; yyp ++; kyp ++; das ++;
							ryp ++; gyp ++; byp ++; sdsp ++;
						}
					}}}}}}}}}
					// The results sit in the arrays taken from GetData, so they are stored back
					// into irgb along with the alpha before it is returned.
					irgb.SetData(data, iImageRgb.ImageType.Rgb);
					irgb.SetAlpha(alpha);
					return irgb;
				}
			}
		}
	}
}
