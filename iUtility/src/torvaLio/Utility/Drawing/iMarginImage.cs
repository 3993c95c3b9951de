/*
 * Builds a copy of a rectangle of an RGB image framed by a border of a given width on every side.
 * Where the source reaches past the rectangle, border pixels come from the real image. Elsewhere
 * they are mirrored from the source edge. The constructor clamps the rectangle, stores it with the
 * margin and calls ExpandMirror at once, whose result MirrorImage exposes.
 */
using System.Drawing;


namespace torvaLio.Utility.Drawing
{
   /// <summary>
   /// イメージの外周に一定の大きさ値のピクセルを追加してiimageデータを作成します。
   /// </summary>
   public class iMarginImage
   {

      #region Field

      /// <summary>
      /// 元となる画像データです。
      /// </summary>
      private iImageRgb FSrcImage;
      /// <summary>
      /// ミラーの画像です。
      /// </summary>
      private iImageRgb FMirrorImage;
      /// <summary>
      /// オリジナル画像のうち、リニアコンボリューションフィルタにかける矩形の範囲です。
      /// </summary>
      private Rectangle FSrcRect;
      /// <summary>
      /// フィルタによって消失する矩形周囲のピクセル数です。
      /// </summary>
      private int FMargin;

      #endregion


      /// <summary>
      /// Built once by the constructor; its size is the rectangle's width and height each plus
      /// twice the margin.
      /// </summary>
      public iImageRgb MirrorImage
      {
         get { return this.FMirrorImage; }
      }

      #region Constructor

      /// <summary>
      /// 選択矩形の周囲にマージン幅の鏡像を付けた画像を作成します。
      /// </summary>
      /// <param name="src"></param>
      /// <param name="x">選択矩形の左上</param>
      /// <param name="y">選択矩形の左上</param>
      /// <param name="width">選択矩形の幅</param>
      /// <param name="height">選択矩形の高さ</param>
      /// <param name="margin">マージン幅</param>
      /// <remarks>
      /// どの色空間にも対応させるために色空間の種類や指定は行わない、常に0-255のRGBとして扱う。
      /// </remarks>
      public iMarginImage(iImageRgb src, int x, int y, int width, int height, int margin)
      {
         this.FSrcImage = src;
         if (x < 0)
         {
            x = 0;
         }
         if (y < 0)
         {
            y = 0;
         }
         // A negative width or height becomes 1, while zero stays zero; the margin is stored
         // unchanged.
         if (width < 0)
         {
            width = 1;
         }
         if (height < 0)
         {
            height = 1;
         }
         //selectRectを画像の範囲内に収める
         if (x + width > this.FSrcImage.Width)
         {
            // Runs after x is raised to at least 0, so the right edge stays inside the source: a
            // 100-wide image with x = 90 and width 20 gets width 10.
            width = this.FSrcImage.Width - x;
         }
         if (y + height > this.FSrcImage.Height)
         {
            height = this.FSrcImage.Height - y;
         }

         this.FSrcRect = new Rectangle(x, y, width, height);
         this.FMargin = margin;
         // Must follow the FSrcRect and FMargin assignments, because ExpandMirror reads both.
         this.FMirrorImage = this.ExpandMirror();
      }


      #endregion

      /// <summary>
      /// 画像の周囲の鏡面像を作成します。
      /// 4隅は45度方向の対角線の点対象で生成します。
      /// </summary>
      private iImageRgb ExpandMirror()
      {
         int w = this.FMargin * 2 + this.FSrcRect.Width;
         int h = this.FMargin * 2 + this.FSrcRect.Height;
         int channel = this.FSrcImage.Depth;
         iImageRgb dst = new iImageRgb( w, h );

         #region 定義部

         int sp_x, sp_y;   //生成画素のselectRect始め位置
         int sx, sy;       //元画像のsrc始め位置
         int hOffset;      //横幅の左端元画像とselectRectの差
         int vOffset;      //高さの上元画像とselectRectの差

         int rightMargin;  //生成画素の右の画像
         int destWidth;    //生成画素の横幅

         int bottomMargin; //生成画像の下の画像
         int destHeight;   //生成画素の縦幅

         #endregion

         #region マージン幅の設定

         //横左

         if (this.FSrcRect.X - this.FMargin < 0)
         {
            // Too few columns left of the rectangle: all X of them are copied from column 0 and
            // the copy starts hOffset columns into the output; X = 2, margin 5 gives sp_x = 2, sx
            // = 0, hOffset = 3, and leftMargin, which always equals hOffset, is 3.
            sp_x = this.FSrcRect.X;
            sx = 0;
            hOffset = this.FMargin - this.FSrcRect.X;
         }
         else
         {
            sp_x = this.FMargin;
            sx = this.FSrcRect.X - this.FMargin;
            hOffset = 0;
         }


         int leftMargin = this.FMargin - sp_x;



         //横右
         //選択範囲右の画像の横幅を算出する
         if (this.FSrcRect.X + this.FSrcRect.Width + this.FMargin >= this.FSrcImage.Width)
         {
            // Only the columns up to the image edge exist: a 20-wide image with X = 10, width 8
            // and margin 5 has 2, so mirrorWidth becomes 3.
            rightMargin = this.FSrcImage.Width - (this.FSrcRect.X + this.FSrcRect.Width);
         }
         else
         {
            rightMargin = this.FMargin;
         }

         int mirrorWidth = this.FMargin - rightMargin;

         // Real columns copied; in that example sp_x is 5 and destWidth 15, and leftMargin +
         // destWidth + mirrorWidth always equals w (0 + 15 + 3 = 18).
         destWidth = sp_x + this.FSrcRect.Width + rightMargin;



         //縦上
         //SelectRect上の画像の縦幅はオリジナルの画像をこえている。
         if (this.FSrcRect.Y - this.FMargin < 0)
         {
            // Rows follow the same rules as columns, with sp_y, sy, vOffset, topMargin,
            // bottomMargin and mirrorHeight.
            sp_y = this.FSrcRect.Y;
            sy = 0;
            vOffset = this.FMargin - this.FSrcRect.Y;
         }
         else
         {
            sp_y = this.FMargin;
            sy = this.FSrcRect.Y - this.FMargin;
            vOffset = 0;
         }

         int topMargin = this.FMargin - sp_y;



         //縦下
         //選択範囲下の画像の縦幅を算出する。
         if (this.FSrcRect.Y + this.FSrcRect.Height + this.FMargin >= this.FSrcImage.Height)
         {
            bottomMargin = this.FSrcImage.Height - (this.FSrcRect.Y + this.FSrcRect.Height);
         }
         else
         {
            bottomMargin = this.FMargin;
         }

         int mirrorHeight = this.FMargin - bottomMargin;
         destHeight = sp_y + this.FSrcRect.Height + bottomMargin;
         #endregion

         // Source (sx, sy) lands at output (hOffset, vOffset), which puts the rectangle exactly
         // margin pixels in from each output edge in both branches.
         for (int y = sy, da_y = vOffset; y < sy + destHeight; ++y, ++da_y)
         {
            for (int x = sx, da_x = hOffset; x < sx + destWidth; ++x, ++da_x)
            {
               for (int ch = 0; ch < channel; ++ch)
               {
                  dst[da_x, da_y, ch] = this.FSrcImage[x, y, ch];
               }
            }
         }

         #region 鏡像を作る

         //左側 leftMargin:鏡像画像を生成する幅
         if (leftMargin > 0)
         {
            // Source columns advance right while output columns step left from hOffset - 1, so the
            // edge column repeats: with hOffset 3, output columns 2, 1, 0 get source columns 0, 1,
            // 2 beside column 0's copy at 3.
            for (int y = sy, da_y = vOffset; y < sy + destHeight; ++y, ++da_y)
            {
               for (int x = sx, da_x = hOffset - 1; x < sx + leftMargin; ++x, --da_x)
               {
                  for (int ch = 0; ch < channel; ++ch)
                  {
                     dst[da_x, da_y, ch] = this.FSrcImage[x, y, ch];
                  }
               }
            }
         }

         //上側
         if (topMargin > 0)
         {
            // The strips span only the copied rows or columns; the corner loops fill the rest, so
            // each output pixel is written once.
            for (int y = sy, da_y = vOffset - 1; y < sy + topMargin; ++y, --da_y)
            {
               for (int x = sx, da_x = hOffset; x < sx + destWidth; ++x, ++da_x)
               {
                  for (int ch = 0; ch < channel; ++ch)
                  {
                     dst[da_x, da_y, ch] = this.FSrcImage[x, y, ch];
                  }
               }
            }
         }

         //左上
         if (leftMargin > 0 && topMargin > 0)
         {
            // Corners reverse both axes, reflecting the source corner through the point where the
            // two strips meet.
            for (int y = sy, da_y = vOffset - 1; y < sy + topMargin; ++y, --da_y)
            {
               for (int x = sx, da_x = hOffset - 1; x < sx + leftMargin; ++x, --da_x)
               {
                  for (int ch = 0; ch < channel; ++ch)
                  {
                     dst[da_x, da_y, ch] = this.FSrcImage[x, y, ch];
                  }
               }
            }
         }

         //右側
         if (mirrorWidth > 0)
         {
            for (int y = sy, da_y = vOffset; y < sy + destHeight; ++y, ++da_y)
            {
               // Reads back from the last copied column and writes forward after the copy: in the
               // right example source columns 19, 18, 17 go to output 15, 16, 17.
               for (int x = sx + destWidth - 1, da_x = hOffset + destWidth; x > sx + destWidth - 1 - mirrorWidth; --x, ++da_x)
               {
                  for (int ch = 0; ch < channel; ++ch)
                  {
                     dst[da_x, da_y, ch] = this.FSrcImage[x, y, ch];
                  }
               }
            }
         }

         //右上
         if (mirrorWidth > 0 && topMargin > 0)
         {
            for (int y = sy, da_y = vOffset - 1; y < sy + topMargin; ++y, --da_y)
            {
               for (int x = sx + destWidth - 1, da_x = hOffset + destWidth; x > sx + destWidth - 1 - mirrorWidth; --x, ++da_x)
               {
                  for (int ch = 0; ch < channel; ++ch)
                  {
                     dst[da_x, da_y, ch] = this.FSrcImage[x, y, ch];
                  }
               }
            }
         }


         //下側
         if (mirrorHeight > 0)
         {
            // The bottom strip mirrors the last copied rows downward from output row vOffset +
            // destHeight the same way.
            for (int y = sy + destHeight - 1, da_y = vOffset + destHeight; y > sy + destHeight - 1 - mirrorHeight; --y, ++da_y)
            {
               for (int x = sx, da_x = hOffset; x < sx + destWidth; ++x, ++da_x)
               {
                  for (int ch = 0; ch < channel; ++ch)
                  {
                     dst[da_x, da_y, ch] = this.FSrcImage[x, y, ch];
                  }
               }
            }
         }

         //右下
         if (mirrorWidth > 0 && mirrorHeight > 0)
         {
            for (int y = sy + destHeight - 1, da_y = vOffset + destHeight; y > sy + destHeight - 1 - mirrorHeight; --y, ++da_y)
            {
               for (int x = sx + destWidth - 1, da_x = hOffset + destWidth; x > sx + destWidth - 1 - mirrorWidth; --x, ++da_x)
               {
                  for (int ch = 0; ch < channel; ++ch)
                  {
                     dst[da_x, da_y, ch] = this.FSrcImage[x, y, ch];
                  }
               }
            }
         }

         //左下
         if (leftMargin > 0 && mirrorHeight > 0)
         {
            for (int y = sy + destHeight - 1, da_y = vOffset + destHeight; y > sy + destHeight - 1 - mirrorHeight; --y, ++da_y)
            {
               for (int x = sx, da_x = hOffset - 1; x < sx + leftMargin; ++x, --da_x)
               {
                  for (int ch = 0; ch < channel; ++ch)
                  {
                     dst[da_x, da_y, ch] = this.FSrcImage[x, y, ch];
                  }
               }
            }
         }
         #endregion

         return dst;
      }
   }
}
