/*
 * Converts RGB images to a three-plane L, a, b form and back. Forward, each channel is linearised
 * on a 0–255 scale and mixed into X, Y and Z, which are scaled by 1.25 and lifted by 32. Those
 * values are divided by Xn, Yn and Zn and passed through Fxyz. The resulting L is stretched by 2.5
 * and shifted by -64, and a and b are offset by 128. ToRgb undoes the offsets and scalings step by
 * step, then applies an XYZ-to-RGB matrix and an output curve.
 */
using System;
namespace torvaLio
{
	namespace Utility
	{
		namespace Drawing
		{
			///<summary>
			///L*ab形式の画像を表す差
			///</summary>
			public class iImageLab : iImageB
			{
				///<summary>
				///新たにLab画像のインスタンスを初期化
				///</summary>
				///<param name="img">基にする画像</param>
				public iImageLab(iImageB img) : base(img) { }

				///<summary>
				///RGB画像を基に新たにHLab画像のインスタンスを初期化
				///</summary>
				///<param name="img">基にする画像</param>
				unsafe public iImageLab(iImageRgb img)
					: base(img.Width, img.Height, ImageType.Lab)
				{
					int n = FWidth * FHeight;

					//iImageRgb::GetDataはcloneを返すので、GetDataして良い
					float [][] data = img.GetData();
					int [] alphs = img.GetAlpha();
					fixed (float *rp = &data[0][0]) {
					fixed (float *gp = &data[1][0]) {
					fixed (float *bp = &data[2][0]) {
					fixed (int *ap = &alphs[0]) {
					fixed (float *lp = &FData[0][0]) {
					fixed (float *ap2 = &FData[1][0]) {
					fixed (float *bp2 = &FData[2][0]) {
					fixed (int *halp = &FAlpha[0]) {
					// Xn, Yn and Zn divide X, Y and Z before Fxyz. Yn is 255, the sum of the Y row
					// weights.
					float Xn = 242.36629f, Yn = 255f, Zn = 277.63226f;
						float *rip = rp, gyp = gp, byp = bp;
						int *ayp = ap;
						float *lyp = lp, aa2p = ap2, bb2p = bp2;
						int *haplp = halp;
						float var_R, var_G, var_B,
							var_X, var_Y, var_Z;
						for (int i = 0; i < n; i ++) {
							// Above 10.31475 a channel has 14.025 added, is divided by 269.025 and
							// squared, so 255 maps to 1. At or below that point it is divided by
							// 3294.6, so 10 maps to about 0.003.
							if (*rip > 10.31475) var_R = (float) ((*rip + 14.025)/269.025 * (*rip + 14.025)/269.025);
							else               var_R =  *rip / 3294.6f;
							if (*gyp > 10.31475) var_G = (float) ((*gyp + 14.025)/269.025 * (*gyp + 14.025)/269.025);
							else               var_G =  *gyp / 3294.6f;
							if (*byp > 10.31475) var_B = (float) ((*byp + 14.025)/269.025 * (*byp + 14.025)/269.025);
							else               var_B =  *byp / 3294.6f;
							// The +32 lift means black still gives 32 on each axis. For black,
							// Y/Yn = 32/255 ≈ 0.1255, its cube root is about 0.5007, and L ≈
							// (116*0.5007 - 16)*2.5 - 64 ≈ 41.2.
							var_X = (var_R * 105.162f + var_G * 91.188f + var_B * 46.0275f) * 1.25f + 32;
							var_Y = (var_R * 54.213f + var_G * 182.376f + var_B * 18.411f) * 1.25f + 32;
							var_Z = (var_R * 4.9215f + var_G * 30.396f + var_B * 242.3775f) * 1.25f + 32;
							*lyp = (float) ((116 * Fxyz(var_Y / Yn) - 16) * 2.5 - 64);
							*aa2p = (float) (500 * (Fxyz(var_X / Xn) - Fxyz(var_Y / Yn)) + 128);
							*bb2p = (float) (200 * (Fxyz(var_Y / Yn) - Fxyz(var_Z / Zn)) + 128);
							*haplp = *ayp;
							rip ++; gyp ++; byp ++; ayp ++;
							lyp ++; aa2p ++; bb2p ++; haplp ++;
						}
					}}}}}}}}
				}

				///<summary>
				///L*ab変換用の補助関数
				///</summary>
				private static double Fxyz(double t)
				{
					double y;
					// The cube root applies above 0.008856, and a straight line applies below it.
					// For example, 0.125 gives 0.5, while 0.001 gives 7.787*0.001 + 16/116 ≈
					// 0.1457.
					if (t > 0.008856) y = Math.Pow(t, 1.0 / 3.0);
					else              y = (7.787 * t + 16.0 / 116.0);
					return y;
				}

				///<summary>
				///BitampからLab画像のインスタンスを初期化
				///</summary>
				///<param name="bmp">Bitmapのインスタンス</param>
				unsafe public iImageLab(System.Drawing.Bitmap bmp)
					: base(bmp, ImageType.Lab)
				{
					int n = FWidth * FHeight;
					fixed (float *lp = &FData[0][0]) {
					fixed (float *ap2 = &FData[1][0]) {
					fixed (float *bp = &FData[2][0])
					{
						float Xn = 242.36629f, Yn = 255f, Zn = 277.63226f;
						float *lyp = lp;
						float *aa2p = ap2;
						float *bb2p = bp;
						float var_R, var_G, var_B, X, Y, Z;
						// This is the same formula applied in place: planes 0–2 are read as R, G
						// and B, and each pixel's three inputs are read before its L, a and b are
						// written.
						for (int i = 0; i < n; i ++) {
							if (*lyp > 10.31475) var_R = (float) ((*lyp + 14.025)/269.025 * (*lyp + 14.025)/269.025);
							else               var_R =  *lyp / 3294.6f;
							if (*aa2p > 10.31475) var_G = (float) ((*aa2p + 14.025)/269.025 * (*aa2p + 14.025)/269.025);
							else               var_G =  *aa2p / 3294.6f;
							if (*bb2p > 10.31475) var_B = (float) ((*bb2p + 14.025)/269.025 * (*bb2p + 14.025)/269.025);
							else               var_B =  *bb2p / 3294.6f;
							X = (var_R * 105.162f + var_G * 91.188f + var_B * 46.0275f) * 1.25f + 32;
							Y = (var_R * 54.213f + var_G * 182.376f + var_B * 18.411f) * 1.25f + 32;
							Z = (var_R * 4.9215f + var_G * 30.396f + var_B * 242.3775f) * 1.25f + 32;
							*lyp = (float) ((116 * Fxyz(Y / Yn) - 16) * 2.5 - 64);
							*aa2p = (float) (500 * (Fxyz(X / Xn) - Fxyz(Y / Yn)) + 128);
							*bb2p = (float) (200 * (Fxyz(Y / Yn) - Fxyz(Z / Zn)) + 128);
							lyp ++; aa2p ++; bb2p ++;
						}
					}}}
				}

				/// <summary>
				/// このインスタンスの現在の値と同じ値を持つImageLabの新しいインスタンスを初期化
				/// </summary>
				/// <returns>ImageLab</returns>
				public override iImageB Clone()
				{
					return new iImageLab(this);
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
					fixed (float *lp = &FData[0][0]) {
					fixed (float *ap2 = &FData[1][0]) {
					fixed (float *bp = &FData[2][0]) {
					fixed (int *halp = &FAlpha[0]) {
					fixed (float *rp = &data[0][0]) {
					fixed (float *gp = &data[1][0]) {
					fixed (float *bp3 = &data[2][0]) {
					fixed (int *halyp = &alpha[0])
					{
						float Xn = 242.36629f, Yn = 255f, Zn = 277.63226f;
						double con = 0.06607;
						float  koT = 6.0f / 29.0f;
						float *lyp = lp;
						float *aa2p = ap2;
						float *bb2p = bp;
						int *haplp = halp;
						float *ryp = rp, gyp = gp, byp = bp3;
						int *halpyp = halyp;
						float var_h, var_X, var_Y, var_Z, var_R, var_G, r, g, b;
						for (int i = 0; i < n; i ++) {
							// (L + 64)*0.4 restores 116*fy - 16, and removing the 128 offsets
							// restores a and b. var_Z then holds fy, var_R holds fy + a/500 and
							// var_G holds fy - b/200, so the names do not match their contents.
							var_h = (*lyp + 64) * 0.4f;
							var_X = *aa2p - 128;
							var_Y = *bb2p - 128;
							var_Z = (var_h + 16) / 116.0f;
							var_R = var_Z + var_X / 500.0f;
							var_G = var_Z - var_Y / 200.0f;

							// Above koT = 6/29 each value is cubed and multiplied by its reference
							// white. After this, var_R, var_Z and var_G hold X, Y and Z.
							if (var_R > koT) var_R = Xn * (float) Math.Pow(var_R, 3);
							else             var_R = (var_R - (16.0f / 116.0f)) * 3 * (koT * koT);
							if (var_Z > koT) var_Z = Yn * (float) Math.Pow(var_Z, 3);
							else             var_Z = (var_Z - (16.0f / 116.0f)) * 3 * (koT * koT);
							if (var_G > koT) var_G = Zn * (float) Math.Pow(var_G, 3);
							else             var_G = (var_G - (16.0f / 116.0f)) * 3 * (koT * koT);
							// This removes the +32 lift added on the forward path.
							var_R -= 32;
							var_Z -= 32;
							var_G -= 32;

							// A fixed 3x3 matrix maps X, Y and Z to linear RGB. The 0.8 factor
							// reverses the 1.25 scaling of the forward mix.
							r = (3.240479f * var_R - 1.53715f * var_Z - 0.498535f * var_G) * 0.8f;
							g = (-0.969256f * var_R + 1.875991f * var_Z + 0.041556f * var_G) * 0.8f;
							b = (0.055648f * var_R - 0.204043f * var_Z + 1.057311f * var_G) * 0.8f;

							// Each channel takes one of two branches. At or below 0.798354 it is
							// multiplied by 12.92; above it, a square-root curve scaled by 255 is
							// used. Both branches add 0.5.
							if (r <= 0.798354f)
								*ryp = (float) (r * 12.92f) + 0.5f;
							else
								*ryp = (float) (Math.Sqrt(r) * con - 0.055) * 255 + 0.5f;
							if (g <= 0.798354)
								*gyp = (float) (g * 12.92) + 0.5f;
							else
								*gyp = (float) (Math.Sqrt(g) * con - 0.055) * 255 + 0.5f;
							if (b <= 0.798354)
								*byp = (float) (b * 12.92) + 0.5f;
							else
								*byp = (float) (Math.Sqrt(b) * con - 0.055) * 255 + 0.5f;
							*halpyp = *haplp;
							lyp ++; aa2p ++; bb2p ++; haplp ++;
							ryp ++; gyp ++; byp ++; halpyp ++;
						}
					}}}}}}}}
					return irgb;
				}
			}
		}
	}
}
