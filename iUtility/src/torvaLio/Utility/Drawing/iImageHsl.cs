/*
 * Stores an image as three planes: an angle, a magnitude and luma. The constructors compute BT.601
 * luma and two colour differences q and w centred on 128. They keep 255*atan2(w, q) in plane 0,
 * the length of (q, w) in plane 1 and luma in plane 2. ToRgb rebuilds q and w from the angle and
 * length, then applies the matching inverse of the colour-difference equations.
 */
using System;
namespace torvaLio
{
	namespace Utility
	{
		namespace Drawing
		{
			///<summary>
			///HSL形式の画像を表す差
			///</summary>
			public class iImageHsl : iImageB
			{
				///<summary>
				///新たにHSL画像のインスタンスを初期化
				///</summary>
				///<param name="img">基にする画像</param>
				public iImageHsl(iImageB img) : base(img) { }

				///<summary>
				///RGB画像を基に新たにHSL画像のインスタンスを初期化
				///</summary>
				///<param name="img">基にする画像</param>
				unsafe public iImageHsl(iImageRgb img)
					: base(img.Width, img.Height, ImageType.Hsl)
				{
					int n = FWidth * FHeight;

					//iImageRgb::GetDataはcloneを返すので、GetDataして良い
					float [][] data = img.GetData();
					int [] alphs = img.GetAlpha();
					fixed (float *rp = &data[0][0]) {
					fixed (float *gp = &data[1][0]) {
					fixed (float *bp = &data[2][0]) {
					fixed (int *ap = &alphs[0]) {
					fixed (float *hp = &FData[0][0]) {
					fixed (float *hyp = &FData[1][0]) {
					fixed (float *lp = &FData[2][0]) {
					fixed (int *halp = &FAlpha[0])
					{
						float *ryp = rp, gyp = gp, byp = bp;
						int *ayp = ap;
						float *hhp = hp, hyyp = hyp, lyp = lp;
						int *haplp = halp;
						float q, w;
						// Example, grey (128,128,128): L = 128, and q = w = 128 because each
						// difference row's weights sum to zero before the +128. Plane 0 therefore
						// gets 255*atan2(128,128) ≈ 200.3 and plane 1 about 181.0, so even neutral
						// pixels carry a nonzero angle and magnitude.
						for (int i = 0; i < n; i ++) {
							*lyp = .299f * *ryp + .587f * *gyp + .114f * *byp;
							q = .5f * *ryp - .41869f * *gyp - .08131f * *byp + 128;
							w = -.16874f * *ryp - .33126f * *gyp + .5f * *byp + 128;
							*hhp = 255 * (float) Math.Atan2(w, q);
							*hyyp = (float) Math.Sqrt(q * q + w * w);
							*haplp = *ayp;
							ryp ++; gyp ++; byp ++; ayp ++;
							hhp ++; hyyp ++; lyp ++; haplp ++;
						}
					}}}}}}}}
				}

				///<summary>
				///BitampからHSL画像のインスタンスを初期化
				///</summary>
				///<param name="bmp">Bitmapのインスタンス</param>
				unsafe public iImageHsl(System.Drawing.Bitmap bmp)
					: base(bmp, ImageType.Hsl)
				{
					int n = FWidth * FHeight;
					fixed (float *hp = &FData[0][0]) {
					fixed (float *hyp = &FData[1][0]) {
					fixed (float *lp = &FData[2][0])
					{
						float *hhp = hp, hyyp = hyp, lyp = lp;
						float l, q, w;
						for (int i = 0; i < n; i ++) {
							// The loop works in place over planes that start as red, green and
							// blue. q and w are computed before plane 0 or 1 is overwritten, and
							// luma is held in l and stored last because its slot still holds blue
							// until then.
							l = .299f * *hhp + .587f * *hyyp + .114f * *lyp;
							q = .5f * *hhp - .41869f * *hyyp - .08131f * *lyp + 128;
							w = -.16874f * *hhp - .33126f * *hyyp + .5f * *lyp + 128;
							*hhp = 255 * (float) Math.Atan2(w, q);
							*hyyp = (float) Math.Sqrt(q * q + w * w);
							*lyp = l;
							hhp ++; hyyp ++; lyp ++;
						}
					}}}
				}

				/// <summary>
				/// このインスタンスの現在の値と同じ値を持つImageHslの新しいインスタンスを初期化
				/// </summary>
				/// <returns>ImageHsl</returns>
				public override iImageB Clone()
				{
					return new iImageHsl(this);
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
					fixed (float *hp = &FData[0][0]) {
					fixed (float *hyp = &FData[1][0]) {
					fixed (float *lp = &FData[2][0]) {
					fixed (int *halp = &FAlpha[0]) {
					fixed (float *rp = &data[0][0]) {
					fixed (float *gp = &data[1][0]) {
					fixed (float *bp = &data[2][0]) {
					fixed (int *halyp = &alpha[0])
					{
						float *hhp = hp, hyyp = hyp, lyp = lp;
						int *haplp = halp;
						float *ryp = rp, gyp = gp, byp = bp;
						int *halpyp = halyp;
						float q, w;
						for (int i = 0; i < n; i ++) {
							// Dividing by 255 undoes the angle scaling, so q and w come back as
							// the forward values. For the grey example, 181.0*cos(0.785) ≈ 128,
							// and red = 128 + 1.402*(128 - 128) = 128.
							q = *hyyp * (float) Math.Cos(*hhp / 255d);
							w = *hyyp * (float) Math.Sin(*hhp / 255d);
							*ryp = *lyp + 1.402f * (q - 128);
							*gyp = *lyp - .71414f * (q - 128) - .34414f * (w - 128);
							*byp = *lyp + 1.772f * (w - 128);
							*halpyp = *haplp;
							hhp ++; hyyp ++; lyp ++; haplp ++;
							ryp ++; gyp ++; byp ++; halpyp ++;
						}
					}}}}}}}}
					return irgb;
				}
			}
		}
	}
}
