/*
 * A user control that stacks bitmap layers over a filled canvas, draws each layer scaled and with
 * its own opacity, and lets the user drag the topmost layer under the cursor. Layers live in three
 * parallel lists kept at the same length and indexed together: bitmap, position in image pixels,
 * and alpha percent. ClacDrawRectangle turns the canvas size, control size, scale and zoom mode
 * into the screen rectangle m_rectDraw. Screen2ImagePos and Image2ScreenPos convert through that
 * rectangle and the scale, and painting, hit-testing and dragging all depend on them. Nothing
 * shows until SetCanvas is called, and the rectangle is recomputed on every resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace mibeVio
{
    public partial class iLayerBox : UserControl
    {
        /// <summary>
        /// Top-left of each layer in canvas pixels; entry i belongs to m_bmpList[i] and
        /// m_alphaList[i].
        /// </summary>
        List<Point> m_pointList = new List<Point>();
        List<Bitmap> m_bmpList = new List<Bitmap>();
        /// <summary>
        /// Opacity of each layer as a percentage; Paint divides it by 100 for the color matrix, so
        /// 100 is fully opaque.
        /// </summary>
        List<int> m_alphaList = new List<int>();
        Bitmap m_canvas;
        /// <summary>
        /// Index of the layer being dragged, or -1 when no drag is in progress; MouseDown sets it
        /// and MouseUp clears it.
        /// </summary>
        int m_moveNo = -1;
        /// <summary>
        /// Offset in image pixels from the dragged layer's top-left to the point where it was
        /// grabbed, so the layer does not jump to put its corner under the cursor.
        /// </summary>
        Point m_diffPoint = new Point(0,0);
        private double m_ImageScale = 1.0d;
        /// <summary>
        /// Screen rectangle the canvas occupies; its X and Y are the origin both coordinate
        /// conversions work from.
        /// </summary>
        private Rectangle m_rectDraw = new Rectangle(0, 0, 0, 0);
        PixelOffsetMode m_PixelOffsetMode;
        InterpolationMode m_InterpolationMode;
        SmoothingMode m_SmoothingMode;
        private EmZoomMode m_ZoomMode = EmZoomMode.Normal;


        public iLayerBox()
        {
            InitializeComponent();

            //　ちらつき軽減のためのコード
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);
        }


        /// <summary>
        /// キャンバスを定義します。
        /// </summary>
        /// <param name="width">画像の横幅を入力してください。</param>
        /// <param name="height">画像の高さを入力してください。</param>
        public void SetCanvas( int width, int height )
        {
            m_canvas = new Bitmap( width, height );
            using ( Graphics g = Graphics.FromImage( m_canvas ))
            {
                g.FillRectangle( Brushes.AliceBlue, 0, 0, m_canvas.Width, m_canvas.Height );
            }

            // Any layers that already exist only show once a canvas is set, because Paint waits
            // for m_canvas.
            this.ClacDrawRectangle();
            this.Refresh();
        }

        /// <summary>
        /// A new layer goes on top, so it is drawn last and hit-tested first. It starts at the
        /// image origin with full opacity. There is no refresh here, so it appears at the next
        /// repaint.
        /// </summary>
        public void AddBitmap( Bitmap bmp )
        {
            m_bmpList.Add( bmp );
            m_pointList.Add( new Point( 0, 0 ) );
            m_alphaList.Add( 100 );
        }

        public int GetAlpha( int index )
        {
            return m_alphaList[index];
        }
        /// <summary>
        /// The value is stored as given; Paint divides it by 100, so 50 draws the layer at half
        /// opacity.
        /// </summary>
        public void SetAlpha( int index, int value )
        {
            m_alphaList[index] = value;
            this.Refresh();
        }

        /// <summary>
        /// 入力値が画像の左上位置を[0,0]とした画像の位置を返します。
        /// </summary>
        public Point Screen2ImagePos( int x, int y )
        {
            // Example: with m_rectDraw at (100, 50) and scale 2, screen (140, 70) becomes image
            // (20, 10). The cast truncates toward zero, so screen points up to one scaled pixel
            // left of or above the canvas still map to 0.
            x = x - m_rectDraw.X;
            y = y - m_rectDraw.Y;
            return new Point(
                (int)( ( x/ m_ImageScale) ), 
                (int)( ( y/ m_ImageScale) ) );
        }
        public Point Screen2ImagePos( Point pt )
        {
            return this.Screen2ImagePos( pt.X, pt.Y );
        }
        public Point Image2ScreenPos( int x, int y )
        {
            // Inverse of Screen2ImagePos: scale first, then add the canvas offset, so image (20,
            // 10) at scale 2 with offset (100, 50) gives (140, 70). Truncation means a round trip
            // can lose fractions when the scale is not whole.
            Point pt = new Point(
                (int)( x * m_ImageScale), 
                (int)( y * m_ImageScale) );
            pt.X += m_rectDraw.X;
            pt.Y += m_rectDraw.Y;
            return pt;
        }
        public Point Image2ScreenPos( Point pt )
        {
            return this.Image2ScreenPos( pt.X, pt.Y );
        }


        /// <summary>
        /// Returns -1 except while a drag is in progress, because MouseUp resets the index.
        /// </summary>
        public int GetSelectedImageNo()
        {
            return m_moveNo;
        }


        /// <summary>
        /// 画像の縮尺を設定します。
        /// </summary>
        public double ImageScale
        {
            get
            {
                return m_ImageScale;
            }
            // Only the field is set; m_rectDraw is recomputed on SetCanvas or Resize, and in
            // Window and Fit modes ClacDrawRectangle may overwrite this value.
            set
            {
                m_ImageScale = value;
            }
        }
        public Rectangle GetDrawRectangle()
        {
            return m_rectDraw;
        }


        #region プロパティ
        [CategoryAttribute("動作"), DescriptionAttribute("描画を行うピクセル補正モード")]
        public PixelOffsetMode PixelOffsetMode
        {
            get
            {
                return m_PixelOffsetMode;
            }
            set
            {
                // Invalid is replaced by Default before Paint copies this value onto the Graphics.
                if ( value == PixelOffsetMode.Invalid)
                    m_PixelOffsetMode = PixelOffsetMode.Default;
                else
                    m_PixelOffsetMode = value;

                //画面再描画
                this.Refresh();
            }
        }

        [CategoryAttribute("動作"), DescriptionAttribute("描画を行う補完モード")]
        public InterpolationMode InterpolationMode
        {
            get
            {
                return m_InterpolationMode;
            }
            set
            {
                if ( value == InterpolationMode.Invalid)
                    m_InterpolationMode = InterpolationMode.Default;
                else
                    m_InterpolationMode = value;

                //画面再描画
                this.Refresh();
            }
        }

        [CategoryAttribute("動作"), DescriptionAttribute("描画を行うアンチエイリアスモード")]
        public SmoothingMode SmoothingMode
        {
            get
            {
                return m_SmoothingMode;
            }
            set
            {
                if ( value == SmoothingMode.Invalid)
                    m_SmoothingMode = SmoothingMode.Default;
                else
                    m_SmoothingMode = value;

                //画面再描画
                this.Refresh();
            }
        }

        [DescriptionAttribute("表示するモードを設定または取得します。"), CategoryAttribute("動作")]
        public EmZoomMode ZoomMode
        {
            get
            {
                return m_ZoomMode;
            }
            set
            {
                // Only a repaint follows; the draw rectangle keeps its old scale and position
                // until the next SetCanvas or resize.
                this.m_ZoomMode = value;
                this.Refresh();
            }
        }
        #endregion

        /// <summary>
        /// Normal mode centers the canvas at the current scale. Window mode rescales only when the
        /// canvas is wider or taller than the control and otherwise keeps the current scale. Fit
        /// mode always rescales. Example in Fit: for a 400x300 control and an 800x400 canvas, the
        /// ratios are 0.75 and 0.5, so 0.5 is used and the canvas draws as 400x200 at (0, 50).
        /// </summary>
        private void ClacDrawRectangle()
        {
            if ( m_canvas == null ) return;

            if ( this.ZoomMode == EmZoomMode.Normal )
            {
                // Centering gives negative X or Y when the scaled canvas is larger than the
                // control, so it overhangs both edges; a 400-wide canvas at scale 1 in a 300-wide
                // control gets X = -50.
                double x = ( this.Width / 2.0d - m_canvas.Width * m_ImageScale  / 2.0d );
                double y = ( this.Height / 2.0d - m_canvas.Height * m_ImageScale / 2.0d  );
                m_rectDraw.X = (int)Math.Round( x );
                m_rectDraw.Y = (int)Math.Round( y );
                m_rectDraw.Width  = (int)(  m_canvas.Width  * m_ImageScale );
                m_rectDraw.Height = (int)(  m_canvas.Height * m_ImageScale );
            }
            else
            {
                // The smaller of the two ratios keeps the whole canvas inside the control in both
                // dimensions.
                if ( ( this.ZoomMode == EmZoomMode.Fit ) ||
                    ( m_canvas.Width > this.Width ) ||
                    ( m_canvas.Height > this.Height ) )
                {
                    // height を基準にした場合の倍率
                    double dHeight = ( (double)this.Height / (double)m_canvas.Height );
                    // width を基準にした場合の倍率
                    double dWidth  = ( (double)this.Width / (double)m_canvas.Width );
    
                    // 小さい方の倍率を求める
                    if ( dHeight <= dWidth )
                    {
                        m_ImageScale = dHeight;
                    }
                    else
                    {
                        m_ImageScale = dWidth;
                    }
                }
                
                double x = ( this.Width / 2.0d - m_canvas.Width * m_ImageScale  / 2.0d );
                double y = ( this.Height / 2.0d - m_canvas.Height * m_ImageScale / 2.0d  );
                m_rectDraw.X = (int)Math.Round( x );
                m_rectDraw.Y = (int)Math.Round( y );
                m_rectDraw.Width  = (int)(  m_canvas.Width  * m_ImageScale );
                m_rectDraw.Height = (int)(  m_canvas.Height * m_ImageScale );
            }


        }


        /// <summary>
        /// Layers are drawn in list order, so later ones cover earlier ones. Each layer's screen
        /// rectangle is its image position converted to screen coordinates, with its size
        /// multiplied by the scale, and it is not clipped to the canvas.
        /// </summary>
        private void iLayerBox_Paint( object sender, PaintEventArgs e )
        {
            // Nothing is drawn until a canvas is set and at least one layer exists.
            if ( m_bmpList.Count > 0 && m_canvas != null )
            {
                e.Graphics.PixelOffsetMode = this.PixelOffsetMode;
                e.Graphics.InterpolationMode = this.InterpolationMode;
                e.Graphics.SmoothingMode = this.SmoothingMode;


                e.Graphics.DrawImage( m_canvas, m_rectDraw );
                for ( int i=0; i< m_bmpList.Count; i++ )
                {
                    Rectangle rect = new Rectangle( this.Image2ScreenPos( m_pointList[i] ),
                        new Size( (int)( m_bmpList[i].Width * m_ImageScale ),
                        (int)( m_bmpList[i].Height * m_ImageScale ) ) );

                        ColorMatrix cm = new ColorMatrix();        //ColorMatrixオブジェクトの作成
                        cm.Matrix00 = 1.0f;
                        cm.Matrix11 = 1.0f;
                        cm.Matrix22 = 1.0f;
                        // Only the alpha row is scaled, so a value of 60 multiplies each pixel's
                        // alpha by 0.6 and leaves the colors unchanged.
                        cm.Matrix33 = m_alphaList[i] / 100.0f;     //透明度を指定
                        cm.Matrix44 = 1.0f;

                        //ImageAttributes作成してColorMatrix設定
                        ImageAttributes ia = new ImageAttributes();
                        ia.SetColorMatrix(cm);        //ColorMatrix設定

                    // The source rectangle covers the whole bitmap, so the layer is stretched into
                    // rect with the color matrix applied.
                    e.Graphics.DrawImage( m_bmpList[i], rect, 0, 0,
                        m_bmpList[i].Width,
                        m_bmpList[i].Height,
                        GraphicsUnit.Pixel, ia );
                }
            }
        }

       
        /// <summary>
        /// Layers are searched from last to first so the topmost one wins where layers overlap.
        /// Edges are inclusive. If no layer is hit, m_moveNo stays -1 and nothing is repainted.
        /// </summary>
        private void iLayerBox_MouseDown( object sender, MouseEventArgs e )
        {
            Point diff = this.Screen2ImagePos( e.X, e.Y );

            m_moveNo = -1;
            for ( int i=m_bmpList.Count - 1; i>=0; i-- )
            {
                Rectangle rect = new Rectangle( this.Image2ScreenPos( m_pointList[i] ),
                    new Size( (int)( m_bmpList[i].Width * m_ImageScale ),
                    (int)( m_bmpList[i].Height * m_ImageScale ) ) );

                if ( e.X >= rect.X && e.Y >= rect.Y )
                {
                    if ( e.X <= rect.X + rect.Width && e.Y <= rect.Y + rect.Height )
                    {
                        // Example: cursor at image (30, 40) on a layer at (10, 10) gives an offset
                        // of (20, 30); MouseMove then places the layer at the cursor minus (20,
                        // 30).
                        m_diffPoint = new Point( diff.X - m_pointList[i].X,
                            diff.Y - m_pointList[i].Y );
                        m_moveNo = i;
                        this.Refresh();
                        return;
                    }
                }
            }
        }

        private void iLayerBox_MouseUp( object sender, MouseEventArgs e )
        {
            m_moveNo = -1;
        }

        /// <summary>
        /// The new position is the cursor in image coordinates minus the grab offset, so the
        /// grabbed point stays under the cursor. Positions may go negative or past the canvas.
        /// </summary>
        private void iLayerBox_MouseMove( object sender, MouseEventArgs e )
        {
            if ( m_moveNo >= 0 )
            {
                Point pt = this.Screen2ImagePos( e.X, e.Y );
                m_pointList[ m_moveNo ] = new Point(
                    pt.X - m_diffPoint.X,
                    pt.Y - m_diffPoint.Y );
                this.Refresh();
            }
        }

        /// <summary>
        /// The centering and the Window or Fit scale depend on the control size, so the rectangle
        /// is recomputed before repainting.
        /// </summary>
        private void iLayerBox_Resize( object sender, EventArgs e )
        {
            ClacDrawRectangle();
            this.Refresh();
        }

        public enum EmZoomMode
        {
            Normal,
            Window,
            Fit,
        }
    }
}
