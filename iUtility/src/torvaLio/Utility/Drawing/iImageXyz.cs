/*
 * Converts images between planar RGB values and a three-channel XYZ form, carrying each pixel's
 * alpha along. The constructors take RGB either from an iImageRgb or from the values the Bitmap
 * base constructor leaves in FData. They pass each channel through a two-branch curve, mix the
 * three results with fixed weights, scale by 1.25 and add 32. ToRgb reverses these steps into a
 * new iImageRgb.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace torvaLio.Utility.Drawing
{
   /// <summary>
   /// Xyz色空間の画像のデータ構造です。
   /// </summary>
   public class iImageXyz : iImageB
   {
      #region Constructor

      public iImageXyz( iImageB img )
         : base( img )
      {
      }
      /// <summary>
      /// iImageRgb 画像を変換してiImageXyz画像データを作成します。
      /// </summary>
      /// <param name="img">変換するRgb画像</param>
      public unsafe iImageXyz( iImageRgb img )
         : base( img.Width, img.Height, ImageType.Xyz )
      {
         // Each plane and both alpha arrays are walked from index 0 to n-1, so the source must
         // have this image's width and height.
         int n = this.FWidth * this.FHeight;

         float[][] src = img.GetData();
         int[] salp = img.GetAlpha();

         fixed ( float* rsrc = &src[ 0 ][ 0 ], gsrc = &src[ 1 ][ 0 ], bsrc = &src[ 2 ][ 0 ],
            xdest = &this.FData[ 0 ][ 0 ], ydest = &this.FData[ 1 ][ 0 ], zdest = &this.FData[ 2 ][ 0 ] )
         fixed ( int* asrc = &salp[ 0 ], adest = &this.FAlpha[ 0 ] )
         {

            float* r = rsrc, g = gsrc, b = bsrc, x = xdest, y = ydest, z = zdest;
            int* sa = asrc, da = adest;

            for ( int i = 0; i < n; i++ )
            {
               // The curve and the weighted mix are computed in double and cast to float once; the
               // final scale by 1.25 and the added 32 map black to (32, 32, 32) and (255, 255,
               // 255) to about (334.97, 350.75, 379.12).
               double rd, gd, bd;

               // Above 10.31475 the value is offset by 14.025, divided by 269.025 and squared;
               // otherwise it is divided by 3294.6, so 255 gives 1 and 0 gives 0.
               if ( *r > 10.31475 )
               {
                  rd = ( *r + 14.025 ) / 269.025 * ( ( *r + 14.025 ) / 269.025 );
               }
               else
               {
                  rd = *r / 3294.6;
               }
               if ( *g > 10.31475 )
               {
                  gd = ( *g + 14.025 ) / 269.025 * ( ( *g + 14.025 ) / 269.025 );
               }
               else
               {
                  gd = *g / 3294.6;
               }
               if ( *b > 10.31475 )
               {
                  bd = ( *b + 14.025 ) / 269.025 * ( ( *b + 14.025 ) / 269.025 );
               }
               else
               {
                  bd = *b / 3294.6;
               }

               *x = (float)( rd * 105.162 + gd * 91.188 + bd * 46.0275 ) * 1.25f + 32;
               *y = (float)( rd * 54.213 + gd * 182.376 + bd * 18.411 ) * 1.25f + 32;
               *z = (float)( rd * 4.9215 + gd * 30.396 + bd * 242.3775 ) * 1.25f + 32;

               *da = *sa;

               r++; g++; b++; x++; y++; z++; sa++; da++;
            }
         }
      }
      /// <summary>
      /// Converts in place: each pixel's three values left in FData by the base constructor are
      /// replaced by the converted ones, and FAlpha is not touched here.
      /// </summary>
      public unsafe iImageXyz(Bitmap bmp)
         : base( bmp, ImageType.Xyz )
      {
         
         int n = this.FWidth * this.FHeight;
         fixed ( float* x = &this.FData[ 0 ][ 0 ], y = &this.FData[ 1 ][ 0 ], z = &this.FData[ 2 ][ 0 ] )
         {
            
            float* xp = x, yp = y, zp = z;


            for ( int i = 0; i < n; i++ )
            {
               // All three inputs are read into rd, gd and bd before any slot is overwritten,
               // since every output mixes all three inputs.
               double rd, gd, bd;

               if ( *xp > 10.31475 )
               {
                  rd = ( *xp + 14.025 ) / 269.025 * ( ( *xp + 14.025 ) / 269.025 );
               }
               else
               {
                  rd = *xp / 3294.6;
               }
               if ( *yp > 10.31475 )
               {
                  gd = ( *yp + 14.025 ) / 269.025 * ( ( *yp + 14.025 ) / 269.025 );
               }
               else
               {
                  gd = *yp / 3294.6;
               }
               if ( *zp > 10.31475 )
               {
                  bd = ( *zp + 14.025 ) / 269.025 * ( ( *zp + 14.025 ) / 269.025 );
               }
               else
               {
                  bd = *zp / 3294.6;
               }

               *xp = (float)( rd * 105.162 + gd * 91.188 + bd * 46.0275 ) * 1.25f + 32;
               *yp = (float)( rd * 54.213 + gd * 182.376 + bd * 18.411 ) * 1.25f + 32;
               *zp = (float)( rd * 4.9215 + gd * 30.396 + bd * 242.3775 ) * 1.25f + 32;

               xp++; yp++; zp++;
            }

         }
      }

      #endregion

      public override iImageB Clone()
      {
         return new iImageXyz( this );
      }
      public override unsafe iImageRgb ToRgb()
      {
      
         int n = this.FWidth * this.FHeight;
         iImageRgb dest = new iImageRgb( this.FWidth, this.FHeight );

         float[][] wk = dest.GetData();
         int[] dalp = dest.GetAlpha();

         fixed ( float* x = &this.FData[ 0 ][ 0 ], y = &this.FData[ 1 ][ 0 ], z = &this.FData[ 2 ][ 0 ],
            rdest = &wk[ 0 ][ 0 ], gdest = &wk[ 1 ][ 0 ], bdest = &wk[ 2 ][ 0 ] )
         fixed ( int* asrc = &this.FAlpha[ 0 ], adest = &dalp[ 0 ] )
         {
            float* xp = x, yp = y, zp = z, rp = rdest, gp = gdest, bp = bdest;
            int* sap = asrc, dap = adest;

            float xd, yd, zd;
            double rd, gd, bd;
            double t = 0.06607;
            for ( int i = 0; i < n; i++ )
            {
               xd = *xp - 32;
               yd = *yp - 32;
               zd = *zp - 32;


               // The 0.8 scale is the reciprocal of the constructors' 1.25; the white example's xd
               // ≈ 302.97, yd ≈ 318.75, zd ≈ 347.12 give rd, gd and bd of about 255.
               rd = ( 3.240479 * xd - 1.53715 * yd - 0.498535 * zd ) * 0.8;
               gd = ( -0.969256 * xd + 1.875991 * yd + 0.041556 * zd ) * 0.8;
               bd = ( 0.055648 * xd - 0.204043 * yd + 1.057311 * zd ) * 0.8;

               // At or below 0.798354 the value is multiplied by 12.92; above, its square root is
               // multiplied by t, reduced by 0.055 and scaled by 255, then 0.5 is added, so rd =
               // 255 gives about 255.5 and rd = 0 gives 0.5; nothing is clamped.
               if ( rd <= 0.798354 )
               {
                  *rp = (float)( rd * 12.92 ) + 0.5f;
               }
               else
               {
                  *rp = (float)( Math.Sqrt( rd ) * t - 0.055 )* 255 + 0.5f;
               }
               if ( gd <= 0.798354 )
               {
                  *gp = (float)( gd * 12.92 ) + 0.5f;
               }
               else
               {
                  *gp = (float)( Math.Sqrt( gd ) * t - 0.055 ) * 255 + 0.5f;
               }
               if ( bd <= 0.798354 )
               {
                  *bp = (float)( bd * 12.92 ) + 0.5f;
               }
               else
               {
                  *bp = (float)( Math.Sqrt( bd ) * t - 0.055 ) * 255 + 0.5f;
               }

               *dap = *sap;

               xp++; yp++; zp++; rp++; gp++; bp++; sap++; dap++;
            }

         }
         return dest;
      }

   }
}
