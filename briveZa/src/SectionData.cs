/*
 * Holds one rectangular selection over an image and cuts it out through a mask. SetStartPoint
 * begins a selection. The caller must then move m_ptEnd below and to the right of m_ptStart and
 * assign m_nMask. SetImage keeps a margin-padded copy in m_bmpOriginal and returns the exact
 * selection, with masked pixels made transparent. MarginCut later trims a padded-size bitmap back
 * to the selection using the margin points SetImage stored, so SetImage must run first for the
 * same selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using static iUtility.iEnum;

namespace briveZa
{
    public class SectionData
    {

#region Member
        public const String BinFileName = "temp.bin";
        public const String BmpFileName = "temp.bmp";

        public int [] m_AlphaColor = new int [4] { 0, 0, 0, 0 };
        private const int Margin = 10;

        public bool m_AntiAliasing;
        public Bitmap m_bmpOriginal;
        public Point m_ptMarginStart;
        public Point m_ptMarginEnd;
        public Point m_ptStart;
        public Point m_ptEnd;
        public SelectType m_ClipType;
        public List<PointF> m_PointList;
        public bool m_BinaryMode;
        /// <summary>
        /// Selection mask indexed [x, y] from the selection's top-left corner; a value of -1 marks
        /// a pixel to clear. The pixel loops run over the mask's lengths, not the bitmap's, so
        /// these must not exceed the selection's width and height. Clear does not reset it.
        /// </summary>
        public int [,] m_nMask;
#endregion

        public SectionData()
        {
            this.Clear();
        }

        /// <summary>
        /// Resets the selection points and options but leaves m_nMask and m_AlphaColor as they are.
        /// </summary>
        public void Clear()
        {
            this.m_bmpOriginal = null;
            this.m_ptMarginStart = new Point(0,0);
            this.m_ptMarginEnd = new Point(0,0);
            this.m_ptStart = new Point(0,0);
            this.m_ptEnd = new Point(0,0);
            this.m_ClipType = SelectType.Squere;
            this.m_PointList = new List<PointF>();
            this.m_BinaryMode = false;
            this.m_AntiAliasing = false;
        }

        public void SetStartPoint( int x, int y )
        {
            this.m_ptStart.X = x;
            this.m_ptStart.Y = y;
            // End equals start, so the selection is empty until m_ptEnd is moved. An empty
            // selection gives zero width to the Bitmap constructors in SetImage, which then throw.
            this.m_ptEnd = this.m_ptStart;
        }

        /// <summary>
        /// 선택된 영역에서 오려낸다.
        /// </summary>
        /// <param name="bmp">원본 비트맵</param>
        public void SetImage( Bitmap bmp, out Image pic, int margin )
        {
            //마진 여유에 대한 계산
            this.m_ptMarginStart = new Point( 0, 0 );
            // The padded start is clamped at 0; for example, start (5, 30) with margin 10 gives
            // (0, 20).
            if( this.m_ptStart.X - margin > 0 )
            {
                this.m_ptMarginStart.X = this.m_ptStart.X - margin;
            }
            else
            {
                this.m_ptMarginStart.X = 0;
            }

            if( this.m_ptStart.Y - margin > 0 )
            {
                this.m_ptMarginStart.Y = this.m_ptStart.Y - margin;
            }
            else
            {
                this.m_ptMarginStart.Y = 0;
            }

            this.m_ptMarginEnd = new Point( 0, 0 );
            // The padded end is an exclusive bound clamped to the image size; for example, end X
            // 95 with margin 10 on a 100-wide image gives 100.
            if( this.m_ptEnd.X + margin < bmp.Width )
            {
                this.m_ptMarginEnd.X = this.m_ptEnd.X + margin;
            }
            else
            {
                this.m_ptMarginEnd.X = bmp.Width;
            }

            if( this.m_ptEnd.Y + margin < bmp.Height )
            {
                this.m_ptMarginEnd.Y = this.m_ptEnd.Y + margin;
            }
            else
            {
                this.m_ptMarginEnd.Y = bmp.Height;
            }

            //로컬 변수에 저장
            Rectangle rect;
            int width = this.m_ptMarginEnd.X - this.m_ptMarginStart.X;
            int height = this.m_ptMarginEnd.Y - this.m_ptMarginStart.Y;
            // The padded copy is kept for MarginCut. It is drawn at pixel scale, so pixels are
            // copied one to one without resampling.
            this.m_bmpOriginal = new Bitmap( width, height );
            rect = new Rectangle( this.m_ptMarginStart.X, this.m_ptMarginStart.Y, width, height );
            using( Graphics g = Graphics.FromImage( this.m_bmpOriginal ) )
            {
                g.DrawImage( bmp, 0, 0, rect, GraphicsUnit.Pixel );
            }

            width = this.m_ptEnd.X - this.m_ptStart.X;
            height = this.m_ptEnd.Y - this.m_ptStart.Y;
            rect = new Rectangle( this.m_ptStart.X, this.m_ptStart.Y, width, height );
            // This exact-selection crop is the image handed back through pic.
            Bitmap bmp2 = new Bitmap( width, height );
            using( Graphics g = Graphics.FromImage( bmp2 ) )
            {
                g.DrawImage( bmp, 0, 0, rect, GraphicsUnit.Pixel );
            }

            rect = new Rectangle( 0, 0, bmp2.Width, bmp2.Height );
            // Format32bppArgb stores 4 bytes per pixel, and rows are Stride bytes apart, so a
            // pixel's byte offset is x × 4 + Stride × y.
            System.Drawing.Imaging.BitmapData bitmapData = bmp2.LockBits( rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
            unsafe
            {
                byte* pBits = (byte*)bitmapData.Scan0.ToPointer();
                int nBmpWidth = m_nMask.GetLength( 0 );
                for( int m = 0, nBmpHeight = m_nMask.GetLength( 1 ); m < nBmpHeight; m++ )
                {
                    for( int n = 0; n < nBmpWidth; n++ )
                    {
                        int nPixel = n * 4 + bitmapData.Stride * m;
                        if( m_nMask[n, m] == -1 )
                        {
                            for( int k = 0; k < 4; k++ )
                            {
                                // Zeroing all four bytes, alpha included, leaves the pixel fully
                                // transparent.
                                pBits[nPixel + k] = 0;
                            }
                        }
                    }
                }
            }
            bmp2.UnlockBits( bitmapData );
            pic = bmp2;
        }

        public Bitmap MarginCut( Bitmap bmp )
        {
            Rectangle rect = new Rectangle();
            // These are offsets of the selection inside the padded image. For example, start (30,
            // 40) with padded start (20, 30) cuts at (10, 10) with the selection's own width and
            // height.
            rect.X = this.m_ptStart.X - this.m_ptMarginStart.X;
            rect.Width = this.m_ptEnd.X - this.m_ptStart.X;

            rect.Y = this.m_ptStart.Y - this.m_ptMarginStart.Y;
            rect.Height = this.m_ptEnd.Y - this.m_ptStart.Y;

            Bitmap bmp2 = new Bitmap( rect.Width, rect.Height );
            using( Graphics g = Graphics.FromImage( bmp2 ) )
            {
                g.DrawImage( bmp, 0, 0, rect, GraphicsUnit.Pixel );
            }

            rect = new Rectangle( 0, 0, bmp2.Width, bmp2.Height );
            System.Drawing.Imaging.BitmapData bitmapData = bmp2.LockBits( rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
            unsafe
            {
                byte* pBits = (byte*)bitmapData.Scan0.ToPointer();
                int nBmpWidth = m_nMask.GetLength( 0 );
                for( int m = 0, nBmpHeight = m_nMask.GetLength( 1 ); m < nBmpHeight; m++ )
                {
                    for( int n = 0; n < nBmpWidth; n++ )
                    {
                        int nPixel = n * 4 + bitmapData.Stride * m;
                        // Applies the same mask as SetImage, clearing every pixel marked -1 in the
                        // trimmed result.
                        if( m_nMask[n, m] == -1 )
                        {
                            for( int k = 0; k < 4; k++ )
                            {
                                pBits[nPixel + k] = 0;
                            }
                        }
                    }
                }
            }
            bmp2.UnlockBits( bitmapData );
            return bmp2;
        }
    }
}
