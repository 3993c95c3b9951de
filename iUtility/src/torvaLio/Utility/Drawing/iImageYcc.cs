/*
 * Converts images between planar RGB and a luma-plus-two-difference form, carrying alpha along.
 * Channel 0 holds 0.299R + 0.587G + 0.114B, channel 1 a red-weighted difference and channel 2 a
 * blue-weighted one, both offset by 128. The constructors apply this mix from an iImageRgb or in
 * place over the Bitmap base constructor's values. ToRgb applies the reverse weights into a new
 * iImageRgb.
 */
using System.Drawing;
using System.Drawing.Imaging;


namespace torvaLio.Utility.Drawing
{
   /// <summary>
   /// Ycc色空間の画像のデータ構造です。
   /// </summary>
   public class iImageYcc : iImageB
   {
      #region Constructor


      public iImageYcc(iImageB img)
         : base( img )
      {
      }

      /// <summary>
      /// iImageRgb 画像を変換してiImageYcc画像データを作成します。
      /// </summary>
      /// <param name="img">変換するRgb画像</param>
      public unsafe iImageYcc(iImageRgb img)
         : base( img.Width, img.Height, ImageType.Ycc )
      {
         // Every plane and alpha array is walked from 0 to n-1, so the source must match this
         // image's width and height.
         int n = this.FWidth * this.FHeight;

         float[][] src = img.GetData();
         int[] salp = img.GetAlpha();

         fixed (float* rsrc = &src[0][0], gsrc = &src[1][0], bsrc = &src[2][0],
                  ydest = &this.FData[0][0], cbdest = &this.FData[1][0], crdest = &this.FData[2][0])
            fixed (int* asrc = &salp[0], adest = &this.FAlpha[0])
            {

               float* r = rsrc, g = gsrc, b = bsrc, y = ydest, cb = cbdest, cr = crdest;
               int* sa = asrc, da = adest;

               // Each difference row's weights sum to zero, so grey (100, 100, 100) gives 100,
               // 128, 128; pure red (255, 0, 0) gives about 76.25, 255.5, 84.97.
               for (int i = 0; i < n; i++)
               {
                  *y = (float)(0.299 * *r + 0.587 * *g + 0.114 * *b);
                  *cb = (float)(0.5 * *r - 0.41869 * *g - 0.08131 * *b + 128);
                  *cr = (float)(-0.16874 * *r - 0.33126 * *g + 0.5 * *b + 128);
                  *da = *sa;

                  r++; g++; b++; y++; cb++; cr++; sa++; da++;
               }
            }
      
      
      }

      /// <summary>
      /// 画像のiImageBデータを取得します。
      /// </summary>
      /// <param name="bmp">Drawingのイメージ</param>
      public unsafe iImageYcc(Bitmap bmp)
         : base( bmp, ImageType.Ycc )
      {
         
         int n = this.FWidth * this.FHeight;
         fixed (float* r = &this.FData[0][0], g = &this.FData[1][0], b = &this.FData[2][0])
         {
            float* rp = r, gp = g, bp = b;
            // Outputs go to locals first because each one needs all three inputs, which are
            // overwritten in place; FAlpha stays as the base constructor set it.
            float y, cb, cr;
            
            for (int i = 0; i < n; i++)
            {
               y = (float)(0.299 * *rp + 0.587 * *gp + 0.114 * *bp);
               cb = (float)(0.5 * *rp - 0.41869 * *gp - 0.08131 * *bp + 128);
               cr = (float)(-0.16874 * *rp - 0.33126 * *gp + 0.5 * *bp + 128);
               
               *rp = y;
               *gp = cb;
               *bp = cr;

               rp++; gp++; bp++;
            }
         }
      }

      #endregion


      public override iImageB Clone()
      {
         return new iImageYcc( this );
      }
      /// <summary>
      /// YCC画像をRGB画像に変換したデータを返します。
      /// </summary>
      /// <returns>RGB画像</returns>
      public override unsafe iImageRgb ToRgb()
      {
         int n = this.FWidth * this.FHeight; 
         iImageRgb dest = new iImageRgb( this.FWidth, this.FHeight );

         float[][] wk = dest.GetData();
         int[] dalp = dest.GetAlpha();

         fixed (float* src = &this.FData[0][0], src1 = &this.FData[1][0], src2 = &this.FData[2][0], 
            rdest = &wk[0][0], gdest = &wk[1][0], bdest = &wk[2][0] )
         fixed( int* asrc = &this.FAlpha[0], adest = &dalp[0] )
         {
            float* r = src, g = src1, b = src2, rp = rdest, gp = gdest, bp = bdest;
            int* sa = asrc, da = adest;
            // r, g and b point at channels 0, 1 and 2, not colours. For the red example R = 76.245
            // + 1.402 × 127.5 = 255, G ≈ 0 and B = 76.245 − 1.772 × 43.03 ≈ −0.005, since no
            // result is clamped.
            for (int i = 0; i < n; i++)
            {
               *rp = (float)(*r + 1.402 * (*g - 128));
               *gp = (float)(*r - 0.71414 * (*g - 128) - 0.34414 * (*b - 128));
               *bp = (float)(*r + 1.772 * (*b - 128));
               *da = *sa;
               
               r++;
               g++;
               b++;
               rp++;
               gp++;
               bp++;
               sa++;
               da++;
            }
         }

         return dest;
      }

   }
}
