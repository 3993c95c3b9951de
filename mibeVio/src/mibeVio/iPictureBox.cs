/*
 * Provides a Windows Forms control that shows a bitmap centred and scaled inside its client area,
 * lets the user mark a region with one of seven selection tools, and cuts the marked region or a
 * padded working area out of the bitmap. The display bitmap m_srcBitmap, its screen rectangle
 * m_rectDraw and m_ImageScale are the shared state: Refresh recomputes the rectangle before each
 * repaint, and the coordinate converters and the selection tools rely on it. Mouse and key input
 * goes to the tool in m_selecteds chosen by the current SelectType, or to the polygon tool after
 * SetDividePoint has turned a mask into a polygon. SetExecImage supplies planar pixel data and
 * per-channel bitmaps that drive channel views, the histogram or spectrum window, and the
 * translucent overlay built by SetColorPoint or SetSpectrumPoint. Cut-outs read the bitmap through
 * LockBits and treat mask value 0 as a selected pixel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace mibeVio
{
	public class iPictureBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Only one of these two windows is fed and shown at a time, chosen by m_colorType when
		/// SetExecImage, SelectIndex or the Histgram setter runs.
		/// </summary>
		iHistgramWindow m_HistgramWindow;
		iSpectrumWindow m_SpectrumWindow;

		public Point			m_ptSelectedMin = new Point( int.MaxValue, int.MaxValue );
		public Point			m_ptSelectedMax = new Point( int.MinValue, int.MinValue );

		/// <summary>
		/// Planar pixel data from SetExecImage: plane k of a width x height image starts at myData
		/// offset width*height*k, which MouseDown, SetColorPoint and SetSpectrumPoint index
		/// directly.
		/// </summary>
		private iUtility.iImage	m_dataImage;
		/// <summary>
		/// One bitmap per channel plane, filled by SetExecImage; paint reads entry m_selectIndex-1.
		/// </summary>
		private Bitmap[]		m_srcBitmaps;
        /// <summary>
        /// 0 selects the composite view; any other value n selects plane n-1 in m_srcBitmaps and in
        /// m_dataImage.
        /// </summary>
        private int             m_selectIndex;
		private iUtility.iEnum.PictColorType m_colorType = iUtility.iEnum.PictColorType.Histgram;

        /// <summary>
        /// Index 5 must hold the iSelectedFuzzy created in the constructor, or the cast throws.
        /// </summary>
        public void		SetBinaryImage( iUtility.iImage image )				{	( (iSelected.iSelectedFuzzy)m_selecteds[5] ).SetBinaryImage( image );							}

		/// <summary>
		/// Indexed by (int)SelectType; every access below relies on slot i holding the tool for
		/// enum value i.
		/// </summary>
		private iSelected.iSelectedBase[] m_selecteds = new iSelected.iSelectedBase[7];
		private bool		bHistgram;
		private bool		m_bOneImage;
		private bool		bGrayScaleBtn;
		
		private iUtility.iEnum.SelectType m_currentSelectType;

		/// <summary>
		/// True after SetDividePoint has converted a mask into a polygon; mouse events then go to
		/// slot 3 whatever m_currentSelectType says, until the SelectType setter resets it.
		/// </summary>
		private bool				IsPolygon;
		/// <summary>
		/// Screen pixels per image pixel; Window and Fit zoom modes overwrite it in
		/// ClacDrawRectangle.
		/// </summary>
		private double				m_ImageScale = 1;
		private Color				m_SelectColor = Color.FromArgb( 128, 100, 100, 255 );
		protected Color				m_LineColor = Color.FromArgb( 255, 0, 0 );

		private Bitmap				m_srcBitmap;
		/// <summary>
		/// Translucent overlay drawn over the image; set by SetColorPoint or SetSpectrumPoint and
		/// dropped by any mouse event or SelectIndex.
		/// </summary>
		private Bitmap				m_colorMap;

		private PixelOffsetMode		m_PixelOffsetMode;
		private InterpolationMode	m_InterpolationMode;
		private SmoothingMode		m_SmoothingMode;

		private EmZoomMode			m_ZoomMode;
		
		/// <summary>
		/// Where the scaled image sits in client coordinates; the converters and paint read it, so
		/// it is only valid after ClacDrawRectangle has run.
		/// </summary>
		private Rectangle			m_rectDraw = new Rectangle( 0, 0, 0, 0 );

		/// <summary>
		/// Mask kept from the last conversion so later SetDividePoint calls can rebuild the polygon
		/// with another divide value.
		/// </summary>
		private iUtility.iImage		m_PolygonMask;

		/// <summary>
		/// Lets MouseMove repaint only while a button is held.
		/// </summary>
		private bool				m_mouseDown;


		/// <summary>
		/// InitializeComponent must run first because it wires the paint, mouse and resize handlers
		/// this control works through.
		/// </summary>
		public iPictureBox() : base()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			if( Image != null )	{	m_srcBitmap = new Bitmap( Image );	}

			// Double buffering with all painting in WM_PAINT avoids flicker from the separate
			// image, frame and selection draws; ResizeRedraw repaints after each size change.
			this.SetStyle( ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );

			// Each slot gets the tool whose SelectType value equals its index, so
			// (int)m_currentSelectType picks the right tool; the hard-coded 3 and 5 elsewhere must
			// equal (int)Polygon and (int)Fuzzy.
			for( int pipi = 0; pipi < m_selecteds.GetLength( 0 ); pipi++ )
			{
				switch( (iUtility.iEnum.SelectType)pipi )
				{
					case iUtility.iEnum.SelectType.Arrow:	m_selecteds[pipi] = new iSelected.iSelectedArrow	( this );	break;
					case iUtility.iEnum.SelectType.Squere:	m_selecteds[pipi] = new iSelected.iSelectedSquere	( this );	break;
					case iUtility.iEnum.SelectType.Circle:	m_selecteds[pipi] = new iSelected.iSelectedCircle	( this );	break;
					case iUtility.iEnum.SelectType.Polygon:	m_selecteds[pipi] = new iSelected.iSelectedPolygon	( this );	break;
					case iUtility.iEnum.SelectType.Lariat:	m_selecteds[pipi] = new iSelected.iSelectedLariat	( this );	break;
					case iUtility.iEnum.SelectType.Fuzzy:	m_selecteds[pipi] = new iSelected.iSelectedFuzzy	( this );	break;
					case iUtility.iEnum.SelectType.Magnet:	m_selecteds[pipi] = new iSelected.iSelectedMagnet	( this );	break;
				}
			} 

			m_HistgramWindow = new iHistgramWindow( this );
			m_SpectrumWindow = new iSpectrumWindow( this );

			m_currentSelectType = iUtility.iEnum.SelectType.Arrow;
		}


		/// <summary>
		/// Both forwards assume slot 3 holds the iSelectedPolygon.
		/// </summary>
		public void		SetLineSelectIndex( int index )					{	( (iSelected.iSelectedPolygon)m_selecteds[3] ).SetLineSelectIndex( index );					}
		public void		SetPolygonData( List<Point> points )			{	( (iSelected.iSelectedPolygon)m_selecteds[3] ).SetPolygonData( points );						}

		public void		SelectIndex( int index )
		{
			m_selectIndex = index; 
			// A new channel invalidates the old overlay, which was built for the previous index.
			m_colorMap = null;

			if( m_colorType == iUtility.iEnum.PictColorType.Histgram )
				m_HistgramWindow.SetSelectIndex( m_selectIndex );
			else 
				m_SpectrumWindow.SetSelectIndex( m_selectIndex );
			Refresh();
		}

		public void		SetExecType( iUtility.iEnum.PictColorType type )
		{
			m_colorType = type;
		}

		/// <summary>
		/// Call SetExecType before this, since the data goes only to the window chosen by the
		/// current m_colorType.
		/// </summary>
		public void		SetExecImage( iUtility.iImage image )
		{
			m_dataImage = image;

			// An RGB image with depth 4 gets a fourth, alpha, bitmap; every other image gets
			// three.
			int nImageType = ( image.ImageType == iUtility.iEnum.ImageType.Rgb && image.Depth == 4 )? 4 : 3;

			m_srcBitmaps = new Bitmap[nImageType];
			for( int i = 0; i < nImageType; i++ )
				m_srcBitmaps[i] = image.GetOneColorBitmap( i );

			// The setter goes through LoadImage, which copies the bitmap into m_srcBitmap and
			// repaints.
			Image = image.GetBitmap();

			if( m_colorType == iUtility.iEnum.PictColorType.Histgram )
				m_HistgramWindow.SetHistgramImage( m_dataImage );
			else 
				m_SpectrumWindow.SetSpectrumImage( m_dataImage );
		}
		

		/// <summary>
		/// Shows or hides only the window matching the current m_colorType, so changing the type
		/// while a window is open leaves that window as it is.
		/// </summary>
		public bool	Histgram	
		{
			set			
			{	
				bHistgram = value;
				if( bHistgram )
				{
					if( m_colorType == iUtility.iEnum.PictColorType.Histgram )	m_HistgramWindow.Show( this );
					else															m_SpectrumWindow.Show( this );
				}
				else				
				{
					if( m_colorType == iUtility.iEnum.PictColorType.Histgram )	m_HistgramWindow.Hide();
					else															m_SpectrumWindow.Hide();
				}
			}
			get	{	return bHistgram;	}			
		}
		public bool	OneImage	
		{
			set
			{
				m_bOneImage = value;
				Refresh();
			}
			get { return m_bOneImage; }
		}
		public bool	GrayScaleBtn
		{
			set
			{
				bGrayScaleBtn = value;
				Refresh();
			}
			get { return bGrayScaleBtn; }
		}


        /// <summary>
        /// Switching tools clears the active tool's selection first and leaves polygon mode, so
        /// input goes back to the tool of the new type.
        /// </summary>
        public iUtility.iEnum.SelectType	SelectType
		{
			set
			{
				SelectClear();
				IsPolygon = false;
				m_currentSelectType = value;
				Refresh();
			}
			get { return m_currentSelectType; }
		}

        /// <summary>
        /// The setter neither repaints nor recomputes m_rectDraw; the new scale takes effect at the
        /// next Refresh or Resize, and Window or Fit mode may replace it there.
        /// </summary>
        public double ImageScale
        {
            set
            {
                m_ImageScale = value;
            }
            get { return m_ImageScale; }
        }

        public Color SelectColor
        {
            set
            {
                m_SelectColor = value;
            }
            get { return m_SelectColor; }
        }

        public Color LineColor
        {
            set
            {
                m_LineColor = value;
            }
            get { return m_LineColor; }
        }

		public Rectangle	GetDrawRectangle()	{	return m_rectDraw;	}

#region プロパティ

        /// <summary>
        /// イメージデータ
        /// </summary>
        [Category("表示"), Description("イメージデータ")]
        public Image Image
        {
            get { return m_srcBitmap; }
            set { LoadImage(value); }
        }

        /// <summary>
        /// 描画を行うピクセル補正モード
        /// </summary>
        [Category("動作"), Description("描画を行うピクセル補正モード")]
        public PixelOffsetMode PixelOffsetMode
        {
            get { return m_PixelOffsetMode; }
            // Invalid is mapped to Default so the value later assigned to e.Graphics in paint is
            // always a real mode; the same rule holds for the two properties below.
            set
            {
                if (value == PixelOffsetMode.Invalid)
                {
                    m_PixelOffsetMode = PixelOffsetMode.Default;
                }
                else
                {
                    m_PixelOffsetMode = value;
                }
                Refresh();
            }
        }

        /// <summary>
        /// 描画を行う補完モード
        /// </summary>
        [Category("動作"), Description("描画を行う補完モード")]
        public InterpolationMode InterpolationMode
        {
            get { return m_InterpolationMode; }
            set
            {
                if (value == InterpolationMode.Invalid)
                {
                    m_InterpolationMode = InterpolationMode.Default;
                }
                else
                {
                    m_InterpolationMode = value;
                }
                Refresh();
            }
        }

        /// <summary>
        /// 描画を行うアンチエイリアスモード
        /// </summary>
        [Category("動作"), Description("描画を行うアンチエイリアスモード")]
        public SmoothingMode SmoothingMode
        {
            get { return m_SmoothingMode; }
            set
            {
                if (value == SmoothingMode.Invalid)
                {
                    m_SmoothingMode = SmoothingMode.Default;
                }
                else
                {
                    m_SmoothingMode = value;
                }
                Refresh();
            }
        }

        /// <summary>
        /// 表示モード
        /// </summary>
        [Category("動作"), Description("表示するモードを設定または取得します。")]
        public EmZoomMode ZoomMode
        {
            get { return m_ZoomMode; }
            set
            {
                m_ZoomMode = value;
                Refresh();
            }
        }

        #endregion

        /// <summary>
        /// 表示モード
        /// </summary>
        public enum EmZoomMode
        {
            Normal,
            Window,
            Fit
        }

		public void		SetFuzzyThresh( int thresh )
		{
			( (iSelected.iSelectedFuzzy)m_selecteds[5] ).SetThreshold( thresh );
			Refresh();
		}

		/// <summary>
		/// For Fuzzy, Lariat and Magnet the current mask is handed to the polygon tool and the
		/// active type switches to Polygon; the reverse flag is read before Clear and carried over
		/// so the polygon keeps the same inside and outside.
		/// </summary>
		public void		SetDividePoint( int divide )
		{
			if( m_currentSelectType == iUtility.iEnum.SelectType.Fuzzy ||
				m_currentSelectType == iUtility.iEnum.SelectType.Lariat ||
				m_currentSelectType == iUtility.iEnum.SelectType.Magnet )
			{
				m_PolygonMask = m_selecteds[(int)m_currentSelectType].GetMaskImage();
				if( m_PolygonMask == null ) return;

				bool bReverse = m_selecteds[(int)m_currentSelectType].IsReverse();
				m_selecteds[(int)m_currentSelectType].Clear();

				// Assigned through the field rather than the SelectType setter, which would clear
				// the tool and reset IsPolygon.
				m_currentSelectType = iUtility.iEnum.SelectType.Polygon;
				if( bReverse )	( (iSelected.iSelectedPolygon)m_selecteds[(int)m_currentSelectType] ).SetReverse();
				( (iSelected.iSelectedPolygon)m_selecteds[(int)m_currentSelectType] ).CreatePolygon( m_PolygonMask, divide );
				IsPolygon = true;

				Refresh();
			}
			else if( IsPolygon )
			{
				if( m_PolygonMask == null ) return;

				( (iSelected.iSelectedPolygon)m_selecteds[(int)m_currentSelectType] ).CreatePolygon( m_PolygonMask, divide );
				Refresh();
			}
		}

		public void		SelectClear()
		{
			// The Arrow tool holds no selection, so nothing is cleared for it.
			if( m_currentSelectType != iUtility.iEnum.SelectType.Arrow )	m_selecteds[(int)m_currentSelectType].Clear();
		}

		public bool		IsFixed()				{	return m_selecteds[(int)m_currentSelectType].IsFixed;	}

		/// <summary>
		/// A null or empty path returns null and keeps the current bitmap.
		/// </summary>
		public Bitmap	LoadImage( string filePathName )
		{
			if( filePathName == null || filePathName == "" ) return null;

			m_srcBitmap = new Bitmap( filePathName );

			Refresh();

			return m_srcBitmap;
		}

		public Bitmap	LoadImage( Image img )
		{
			if( img == null )	return null;

			// The copy keeps m_srcBitmap separate from the caller's image, which may later be
			// disposed or changed.
			m_srcBitmap = new Bitmap( img );

			Refresh();

			return m_srcBitmap;
		}
		
		/// <summary>
		/// Recomputing the draw rectangle here keeps m_rectDraw and m_ImageScale up to date for
		/// every caller that repaints through Refresh.
		/// </summary>
		public override void Refresh()
		{
			ClacDrawRectangle();
			base.Refresh();
		}

		/// <summary>
		/// Removes the image offset, then divides by the scale; the cast truncates toward zero.
		/// With X=50 and scale 2, x=151 gives 101/2=50.5, so 50; x=49 gives -0.5, which also
		/// becomes 0.
		/// </summary>
		public Point	Screen2ImagePos( int x, int y )
		{
			x -= m_rectDraw.X;
			y -= m_rectDraw.Y;

			return new Point( (int)( x / m_ImageScale ), (int)( y / m_ImageScale ) );
		}

		public Point	Screen2ImagePos( Point pt )
		{
			return Screen2ImagePos( pt.X, pt.Y );
		}

		/// <summary>
		/// Inverse of Screen2ImagePos: scale first, truncate, then add the offset; scale 2 and X=50
		/// map image x=50 to 150.
		/// </summary>
		public Point	Image2ScreenPos( int x, int y )
		{
			Point dispPt = new Point( (int)( x * m_ImageScale ), (int)( y * m_ImageScale ) );

			dispPt.X += m_rectDraw.X;
			dispPt.Y += m_rectDraw.Y;

			return dispPt ;
		}

		public Point	Image2ScreenPos( Point pt )
		{
			return Image2ScreenPos( pt.X, pt.Y );
		}


		private void ClacDrawRectangle()
		{
			// With no bitmap the rectangle keeps its last value.
			if( m_srcBitmap == null )	return;

			if( m_ZoomMode == EmZoomMode.Normal )
			{
				// Centres the scaled image: a 400-wide control and a 100-wide image at scale 2
				// give X = 200 - 100 = 100 and Width 200.
				double fx = this.Width / 2.0 - m_srcBitmap.Width * m_ImageScale / 2.0;
				double fy = this.Height / 2.0 - m_srcBitmap.Height * m_ImageScale / 2.0;
				m_rectDraw.X = (int)( Math.Round( fx ) );
				m_rectDraw.Y = (int)( Math.Round( fy ) );			
				m_rectDraw.Width = (int)( m_srcBitmap.Width * m_ImageScale );
				m_rectDraw.Height = (int)( m_srcBitmap.Height * m_ImageScale );
			}
			else
			{
				// Picks the smaller of the two ratios so both sides fit: a 400x300 control and an
				// 800x400 bitmap give fh=0.75 and fw=0.5, so the scale is 0.5, the image is
				// 400x200 and sits at (0,50).
				if( m_ZoomMode == EmZoomMode.Fit || m_srcBitmap.Width > this.Width || m_srcBitmap.Height > this.Height )
				{
					double fh = ((double)this.Height)/((double)m_srcBitmap.Height);
					double fw = ((double)this.Width)/((double)m_srcBitmap.Width);

					if( fh <= fw )	m_ImageScale = fh;	// 縦合わせ
					else			m_ImageScale = fw;	// 横合わせ
				}

				double fx = this.Width / 2.0 - m_srcBitmap.Width * m_ImageScale / 2.0;
				double fy = this.Height / 2.0 - m_srcBitmap.Height * m_ImageScale / 2.0;
				m_rectDraw.X = (int)( Math.Round( fx ) );
				m_rectDraw.Y = (int)( Math.Round( fy ) );			
				m_rectDraw.Width = (int)( m_srcBitmap.Width * m_ImageScale );
				m_rectDraw.Height = (int)( m_srcBitmap.Height * m_ImageScale );
			}
		}

		public iUtility.iImage	GetImage()
		{		
			// Returns a copy, so the caller's iImage does not share pixels with the displayed
			// bitmap.
			if( Image == null )	return null;
			return new iUtility.iImage( new Bitmap( Image ) );
		}

		public List<Point>		GetPoints()
		{		
			// Only the polygon tool has a point list; every other type returns null.
			if( m_currentSelectType == iUtility.iEnum.SelectType.Polygon )
				return ( (iSelected.iSelectedPolygon)m_selecteds[(int)m_currentSelectType] ).GetPoints();
			return null;
		}
		public iUtility.iImage	GetMaskImage()				{	return m_selecteds[(int)m_currentSelectType].GetMaskImage();	}
		public void				SetReverse()				{	m_selecteds[(int)m_currentSelectType].SetReverse();	Refresh();	}

		/// <summary>
		/// The SelectType setter clears the previously active tool; the Squere tool then gets the
		/// screen positions of the image corners and is put into the Selecting phase.
		/// </summary>
		public void				SetSelectedAll()
		{
			iUtility.iEnum.SelectType org = SelectType;

			SelectType = iUtility.iEnum.SelectType.Squere;
			Point psta = Image2ScreenPos( 0, 0 );
			Point pend = Image2ScreenPos( Image.Width, Image.Height );
			m_selecteds[(int)m_currentSelectType].SetStartPoint( psta );
			m_selecteds[(int)m_currentSelectType].SetEndPoint( pend );
			m_selecteds[(int)m_currentSelectType].Phase = iSelected.iSelectedBase.SelectedPhase.Selecting;
			// Restored through the field, so the Squere tool is not cleared by a second setter
			// call.
			m_currentSelectType = org;
			Refresh();
		}

		public iUtility.iImage	GetSelectImage()
		{
            // 選択領域から作成するマスクイメージ
            // 選択領域の無い領域に黒、それ以外が白
            iUtility.iImage mask = m_selecteds[(int)m_currentSelectType].GetMaskImage();
			// Returns null when the tool has no mask or the mask has no selected pixel.
			if( mask == null )	return null;

			Rectangle rt = GetMaskingRectangle( mask );
			// An empty mask gives 0x0.
			if( rt.Width == 0 && rt.Height == 0 )	return null;

			int nw = rt.Width;
			int nh = rt.Height;

			// GetPixelFormatSize gives bits, so this is bytes per pixel: 1, 3 or 4 for 8-, 24- or
			// 32-bit formats.
			int nPixelSize = Image.GetPixelFormatSize( m_srcBitmap.PixelFormat )/8;

			// A four-channel result the size of the bounding rectangle; pixels outside the mask
			// inside that rectangle get alpha 0.
			iUtility.iImage image = new iUtility.iImage( nw, nh, 4 );

			Rectangle rect = new Rectangle( 0, 0, m_srcBitmap.Width, m_srcBitmap.Height );
			BitmapData bitmapData = m_srcBitmap.LockBits( rect, ImageLockMode.ReadOnly, m_srcBitmap.PixelFormat );
			{
				// Padding at the end of each locked row. Per row the pointer moves rt.X pixels, nw
				// pixels, the rest of the row, then this padding, which adds up to one Stride:
				// width 10, rt.X 2, width 5, 3 bytes and stride 32 give 6+15+9+2=32.
				int nw4 = bitmapData.Stride - m_srcBitmap.Width * nPixelSize;

				unsafe
				{
					byte * data = (byte *)bitmapData.Scan0;
					// Skips the rows above the bounding rectangle.
					data += rt.Y * bitmapData.Stride;

                    int r = 0;
                    int y0 = rt.Y;
					for( int hei = 0; hei < nh; hei++, r++ )
					{
						// 一行目
						data += ( rt.X * nPixelSize );
						int x = 0;
                        int x0 = rt.X;

						for( int wid = 0; wid < nw; wid++, x++, x0++ )
                        {
                            // 選択領域内なら alpha値に「255」
						    if( mask[x0, y0] == 0 )
						    	image[x, r, 3] = 255;
                            else
                                image[x, r, 3] = 0;

							// GDI+ stores pixels as B, G, R(, A), so the first byte goes to plane
							// 2 and the third to plane 0; an 8-bit pixel's single byte is copied
							// into all three planes.
							if( nPixelSize == 1 )
                            {
								image[x, r, 2] = image[x, r, 1] = image[x, r, 0] = *data++;
							}
							else if( nPixelSize == 3 )
							{
								image[x, r, 2] = *data++;
								image[x, r, 1] = *data++;
								image[x, r, 0] = *data++;
							}
							else
							{
								// The else branch reads four bytes per pixel; a source alpha of 0
								// makes the pixel transparent even inside the mask.
								image[x, r, 2] = *data++;
								image[x, r, 1] = *data++;
								image[x, r, 0] = *data++;
								if( *data == 0 ) image[x, r, 3] = 0;
								data++;
							}
						}

						// 行の後方分を進める
						data += ( ( m_srcBitmap.Width - ( rt.X + rt.Width ) ) *  nPixelSize);
						data += nw4;

                        y0++;

                    }
				}
			}
			// Unlock before returning; the bitmap stays locked otherwise.
			m_srcBitmap.UnlockBits( bitmapData );
			bitmapData = null;

			return image;
		}

        // 領域の縦横の最大値を返す
        // 例えば、四角なら矩形が帰るし、変形なら変形の形で四角く矩形状になります
        private Rectangle       GetMaskingRectangle(iUtility.iImage mask)
        {
            // Scans every mask pixel, so the cost is width x height for any selection size.
            int maskWidth = mask.Width;
            int maskHeight = mask.Height;

            int rectMinX = int.MaxValue;
            int rectMinY = int.MaxValue;
            int rectMaxX = int.MinValue;
            int rectMaxY = int.MinValue;

            bool bWork = false;

            // 領域の縦横の最大値を得る
            for (int hei = 0; hei < maskHeight; hei++)
            {
                for (int wid = 0; wid < maskWidth ; wid++)
                {
                    if ((mask[wid, hei] == 0))
                    {
                        if (rectMinX > wid) rectMinX = wid;
                        if (rectMinY > hei) rectMinY = hei;
                        if (rectMaxX < wid) rectMaxX = wid;
                        if (rectMaxY < hei) rectMaxY = hei;

                        bWork = true;
                    }
                }
            }

            // No zero-valued pixel: callers test for this 0x0 result.
            if (!bWork) return new Rectangle(0, 0, 0, 0);
            // The rectangle spans from the first to the last selected pixel. For example, selected
            // columns 10..19 give X=10 and Width=10.
            return new Rectangle(rectMinX, rectMinY, rectMaxX - rectMinX + 1, rectMaxY - rectMinY + 1);
        }

        // 作業画像を取り出す
		public Rectangle	GetWorkImage( int margin, out iUtility.iImage image, out iUtility.iImage newMask )
        {
            // 作業画像の四辺に余白を作る
            // return 切り取った矩形情報
            // out image 切り取ったイメージ
            // out newMask 生成したマスク画像

            Rectangle rt, rtw;
            // The mask is indexed with bitmap coordinates below, so it must be at least the size
            // of m_srcBitmap.
            iUtility.iImage mask = m_selecteds[(int)m_currentSelectType].GetMaskImage();
			if( mask == null )
			{
				// No mask, or an empty one, means the whole bitmap with an all-zero mask, so every
				// pixel counts as selected.
				rt = new Rectangle( 0, 0, m_srcBitmap.Width, m_srcBitmap.Height );
				mask = new iUtility.iImage( m_srcBitmap.Width, m_srcBitmap.Height );
				mask.Fill( 0 );
			}
			else
			{
				rt = GetMaskingRectangle( mask );
				if( rt.Width <= 0 || rt.Height <= 0 )
				{
					rt = new Rectangle( 0, 0, m_srcBitmap.Width, m_srcBitmap.Height );
					mask = new iUtility.iImage( m_srcBitmap.Width, m_srcBitmap.Height );
					mask.Fill( 0 );
				}
				else
				{
					// The bounding box grows by margin on each side and is clamped to the bitmap;
					// X=5, Width=20, margin 10 on a 100-wide bitmap gives X=0 and Width 40.
					rt.X = rt.X - margin;
					if( rt.X < 0 )	rt.X = 0;

					rt.Y = rt.Y - margin;
					if( rt.Y < 0 )	rt.Y = 0;

					rt.Width += margin * 2;
					if( rt.X + rt.Width > m_srcBitmap.Width )	rt.Width = m_srcBitmap.Width - rt.X;

					rt.Height += margin * 2;
					if( rt.Y + rt.Height > m_srcBitmap.Height )	rt.Height = m_srcBitmap.Height - rt.Y;
				}
			}

            // 作業画像を作成する
			rtw = rt;
			int nw = rtw.Width;
			int nh = rtw.Height;

			// Same bytes-per-pixel and pointer walk as GetSelectImage, here over the padded
			// rectangle.
			int nPixelSize = Image.GetPixelFormatSize(m_srcBitmap.PixelFormat) / 8;

            // 作業イメージ
            // これが戻り値の image になります
			image = new iUtility.iImage( nw, nh, 4 );

            // マスク用イメージ
            // これが戻り値の newMask になります
            newMask = new iUtility.iImage( nw, nh );
			
            Rectangle rect = new Rectangle( 0, 0, m_srcBitmap.Width, m_srcBitmap.Height );
			BitmapData bitmapData = m_srcBitmap.LockBits( rect, ImageLockMode.ReadOnly, m_srcBitmap.PixelFormat );
			{
				int nw4 = bitmapData.Stride - m_srcBitmap.Width * nPixelSize;

				unsafe
				{
					byte * data = (byte *)bitmapData.Scan0;
					data += rtw.Y * bitmapData.Stride;

					for( int hei = 0, r = 0, y = rtw.Y; hei < nh; hei++, r++, y++)
					{
						// 一行目
						data += ( rtw.X * nPixelSize );
						for( int wid = 0, x = rtw.X; wid < nw; wid++, x++ )
						{
                            // イメージ→作業イメージにコピーする
							if( nPixelSize == 1 )
							{
								// Formats without alpha get 255 so the alpha test below never
								// drops their pixels.
								image[wid, r, 2] = image[wid, r, 1] = image[wid, r, 0] = *data++;
								image[wid, r, 3] = 255;
							}
							else if( nPixelSize == 3 )
							{
								image[wid, r, 2] = *data++;
								image[wid, r, 1] = *data++;
								image[wid, r, 0] = *data++;
								image[wid, r, 3] = 255;
							}
							else
							{
								// Channel order follows the GDI+ B, G, R, A byte layout; the
								// source alpha is kept as it is.
								image[wid, r, 2] = *data++;
								image[wid, r, 1] = *data++;
								image[wid, r, 0] = *data++;
								image[wid, r, 3] = *data++;
							}
							
                            // 作業用マスク作る
                            // alpha値が 0 だったら除外する
							if( image[wid, r, 3] == 0 )
								newMask[wid, r] = 255;
							else
								newMask[wid, r] = mask[x, y];
						}

						// 行の後方分を進める
						data += ( ( m_srcBitmap.Width - ( rtw.X + rtw.Width ) ) *  nPixelSize);
						data += nw4;
					}
				}
			}
			m_srcBitmap.UnlockBits( bitmapData );
			bitmapData = null;

			// Bitmap coordinates of the cut-out, so the caller can place results from the work
			// image back onto the source.
			return rt;
		}


        //--------------------------------------------------
        // 表示系
        //--------------------------------------------------
        private void iPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if( m_srcBitmap != null )
			{ 
				e.Graphics.PixelOffsetMode = PixelOffsetMode;
				e.Graphics.InterpolationMode = InterpolationMode;
				e.Graphics.SmoothingMode = SmoothingMode;

				// Index 0 shows the composite; a channel image is shown only when OneImage or
				// GrayScaleBtn is set, otherwise the full bitmap stays on screen.
				if( m_selectIndex == 0 )	e.Graphics.DrawImage( m_srcBitmap, m_rectDraw );
				else						
				{
					if( m_bOneImage || GrayScaleBtn )	e.Graphics.DrawImage( m_srcBitmaps[m_selectIndex-1], m_rectDraw );
					else								e.Graphics.DrawImage( m_srcBitmap, m_rectDraw );
					
				}

				// The overlay is the same size as the bitmap, so drawing it into m_rectDraw lines
				// it up pixel for pixel.
				if( m_colorMap != null )	e.Graphics.DrawImage( m_colorMap, m_rectDraw );

                // Three grey pens, each drawn one pixel further out with lower alpha, build a soft
                // three-pixel frame around m_rectDraw.
                Pen kakou1 = new Pen(Color.FromArgb(255, 128, 128, 128));
                Pen kakou2 = new Pen(Color.FromArgb(170, 150, 150, 150));
                Pen kakou3 = new Pen(Color.FromArgb(120, 170, 170, 170));

                e.Graphics.DrawLine(kakou2, m_rectDraw.X - 1, m_rectDraw.Y, m_rectDraw.X + m_rectDraw.Width + 2, m_rectDraw.Y);
                e.Graphics.DrawLine(kakou2, m_rectDraw.X - 1, m_rectDraw.Y + m_rectDraw.Height + 1, m_rectDraw.X + m_rectDraw.Width + 2, m_rectDraw.Y + m_rectDraw.Height + 1);

                e.Graphics.DrawLine(kakou1, m_rectDraw.X, m_rectDraw.Y, m_rectDraw.X + m_rectDraw.Width, m_rectDraw.Y);
                e.Graphics.DrawLine(kakou2, m_rectDraw.X, m_rectDraw.Y - 1, m_rectDraw.X + m_rectDraw.Width, m_rectDraw.Y - 1);
                e.Graphics.DrawLine(kakou3, m_rectDraw.X, m_rectDraw.Y - 2, m_rectDraw.X + m_rectDraw.Width, m_rectDraw.Y - 2);

                e.Graphics.DrawLine(kakou1, m_rectDraw.X, m_rectDraw.Y + m_rectDraw.Height + 1, m_rectDraw.X + m_rectDraw.Width, m_rectDraw.Y + m_rectDraw.Height + 1);
                e.Graphics.DrawLine(kakou2, m_rectDraw.X, m_rectDraw.Y + m_rectDraw.Height + 2, m_rectDraw.X + m_rectDraw.Width, m_rectDraw.Y + m_rectDraw.Height + 2);
                e.Graphics.DrawLine(kakou3, m_rectDraw.X, m_rectDraw.Y + m_rectDraw.Height + 3, m_rectDraw.X + m_rectDraw.Width, m_rectDraw.Y + m_rectDraw.Height + 3);

                e.Graphics.DrawLine(kakou1, m_rectDraw.X, m_rectDraw.Y, m_rectDraw.X, m_rectDraw.Y + m_rectDraw.Height);
                e.Graphics.DrawLine(kakou2, m_rectDraw.X - 1, m_rectDraw.Y, m_rectDraw.X - 1, m_rectDraw.Y + m_rectDraw.Height);
                e.Graphics.DrawLine(kakou3, m_rectDraw.X - 2, m_rectDraw.Y, m_rectDraw.X - 2, m_rectDraw.Y + m_rectDraw.Height);

                e.Graphics.DrawLine(kakou1, m_rectDraw.X + m_rectDraw.Width + 1, m_rectDraw.Y, m_rectDraw.X + m_rectDraw.Width + 1, m_rectDraw.Y + m_rectDraw.Height);
                e.Graphics.DrawLine(kakou2, m_rectDraw.X + m_rectDraw.Width + 2, m_rectDraw.Y, m_rectDraw.X + m_rectDraw.Width + 2, m_rectDraw.Y + m_rectDraw.Height);
                e.Graphics.DrawLine(kakou3, m_rectDraw.X + m_rectDraw.Width + 3, m_rectDraw.Y, m_rectDraw.X + m_rectDraw.Width + 3, m_rectDraw.Y + m_rectDraw.Height);

                kakou1.Dispose();
                kakou2.Dispose();
                kakou3.Dispose();

				// The active tool draws last so its outline sits above the image, overlay and
				// frame.
				m_selecteds[(int)m_currentSelectType].Draw( e.Graphics );
			}

			// In the designer a dashed outline marks the control's bounds even with no image.
			if( this.DesignMode )
			{
				e.Graphics.PixelOffsetMode = PixelOffsetMode.Default;
				e.Graphics.InterpolationMode = InterpolationMode.Default;
				e.Graphics.SmoothingMode = SmoothingMode.Default;

				using ( Pen Pen = new Pen(Color.Gray, 1))
				{
					Pen.DashStyle = DashStyle.Dash;
					e.Graphics.DrawRectangle(Pen, 0, 0, Width -1, Height -1);
				}
			}
		}

		private void iPictureBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// In polygon mode slot 3 receives the events whatever m_currentSelectType holds;
			// MouseMove and MouseUp follow the same rule.
			if( !IsPolygon )
			{
				m_selecteds[(int)m_currentSelectType].MouseDown( e );
			}
			else
			{
				m_selecteds[3].MouseDown( e );
			}

			m_mouseDown = true;
			m_colorMap = null;

			if( m_dataImage != null )
			{
				if( m_colorType == iUtility.iEnum.PictColorType.Histgram )
				{
					int width = m_dataImage.Width;
					int height = m_dataImage.Height;

					Point p = Screen2ImagePos( new Point( e.X, e.Y ) );
					// A click outside the image returns before Refresh; truncation in
					// Screen2ImagePos maps points less than one pixel left of or above the image
					// to 0.
					if( p.X < 0 || p.X > width-1 || p.Y < 0 || p.Y > height-1 ) return;

					// Reads the planar data: width 4, height 3 and point (1,2) give indexes 9, 21
					// and 33 for red, green and blue.
					int red = (int)m_dataImage.myData[width*p.Y+p.X];
					int gre = (int)m_dataImage.myData[width*height+width*p.Y+p.X];
					int blu = (int)m_dataImage.myData[width*height*2+width*p.Y+p.X];
					int alp;

					// The fourth plane exists only for RGB depth 4; -1 tells the histogram window
					// there is no alpha.
					if( m_dataImage.ImageType == iUtility.iEnum.ImageType.Rgb && m_dataImage.Depth == 4 )	alp = (int)m_dataImage.myData[width*height*3+width*p.Y+p.X];
					else													alp = -1;

					m_HistgramWindow.SetColorPoint( red, gre, blu, alp );
				}
				else if( m_colorType == iUtility.iEnum.PictColorType.Spectrum )
				{
					int width = m_dataImage.Width;
					int height = m_dataImage.Height;

					Point p = Screen2ImagePos( new Point( e.X, e.Y ) );
					if( p.X < 0 || p.X > width-1 || p.Y < 0 || p.Y > height-1 ) return;

					// The spectrum window receives only the clicked image column.
					m_SpectrumWindow.SetClickPoint( p.X );
				}
			}

			Refresh();
		}

		private void iPictureBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( !IsPolygon )
			{
				m_selecteds[(int)m_currentSelectType].MouseMove( e );
			}
			else
			{
				m_selecteds[3].MouseMove( e );
			}

			// The overlay is dropped on every move, but the screen only updates while a button is
			// held or at the next repaint.
			m_colorMap = null;

			if( !m_mouseDown ) return;
			Refresh();
		}

		private void iPictureBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( !IsPolygon )
			{
				m_selecteds[(int)m_currentSelectType].MouseUp( e );
			}
			else
			{
				m_selecteds[3].MouseUp( e );
			}

			m_mouseDown = false;
			Refresh();
		}

		/// <summary>
		/// Key-down and key-up messages are turned into KeyEventArgs for the active tool; every
		/// previewed message triggers a repaint.
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message m)
		{
			// The base call still runs so normal key handling goes on.
			if( m.Msg == iUtility.iWM.KEYDOWN )
			{
				KeyEventArgs e = new KeyEventArgs( (Keys)m.WParam.ToInt32() );
				m_selecteds[(int)m_currentSelectType].KeyDown(e);
			}
			else if( m.Msg == iUtility.iWM.KEYUP )
			{
				KeyEventArgs e = new KeyEventArgs( (Keys)m.WParam.ToInt32() );
				m_selecteds[(int)m_currentSelectType].KeyUp(e);
			}
			Refresh();

			return base.ProcessKeyPreview(ref m);
		}
		
		private void iPictureBox_Resize(object sender, System.EventArgs e)
		{
			// Only recomputes the rectangle; ResizeRedraw handles the repaint.
			ClacDrawRectangle();
		}
				

        //--------------------------------------------------
        // ヒストグラム
        //--------------------------------------------------
        public void SetColorPoint(int start, int end)
        {
            int width = m_srcBitmap.Width;
            int height = m_srcBitmap.Height;

            // Builds a 32bpp overlay the size of the bitmap; m_dataImage must be set by
            // SetExecImage with the same dimensions, since its planes are indexed with this width
            // and height.
            m_colorMap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bitmapData = m_colorMap.LockBits(rect, ImageLockMode.WriteOnly, m_colorMap.PixelFormat);

            // pixelSize is in bits (32), so width*pixelSize is always a multiple of 4 and width4
            // is 0; a 32bpp row has no padding, so four bytes per pixel keep each row aligned.
            int pixelSize = Image.GetPixelFormatSize(m_colorMap.PixelFormat);
            int width4 = (width * pixelSize) % 4 != 0 ? 4 - (width * pixelSize) % 4 : 0;

            try
            {
                unsafe
                {
                    byte* data = (byte*)bitmapData.Scan0;

                    byte blu;
                    byte gre;
                    byte red;

                    int rightLength;
                    int index;

                    Color drawColor = iUtility.iImageTypeColor.LineColor(m_dataImage.ImageType, m_selectIndex - 1);

                    if (m_selectIndex == 0)
                    {
                        index = 0;
                        // Index 0 means the composite view, where the three colour planes are averaged.
                        // Otherwise only plane m_selectIndex-1 is tested.
                        rightLength = 3;
                    }
                    else
                    {
                        index = m_selectIndex - 1;
                        rightLength = 1;
                    }

                    // 指定された高さ分ループ
                    for (int i = 0; i < height; i++)
                    {
                        // 指定された幅分ループ
                        for (int j = 0; j < width; j++)
                        {
                            int sum = 0;
                            // Integer average over the tested planes: 100, 110 and 121 give 331/3
                            // = 110, which with start 100 and end 120 gets tinted.
                            for (int hei = index; hei < index + rightLength; hei++)
                            {
                                sum += (int)m_dataImage.myData[width*height*hei+width*i+j];
                            }
                            sum /= rightLength;

                            // Both bounds are inclusive; matching pixels get the channel colour at
                            // alpha 128 and the rest stay fully transparent.
                            if (sum >= start && sum <= end)
                            {
                                blu = drawColor.B;
                                gre = drawColor.G;
                                red = drawColor.R;
                                *data++ = blu;
                                *data++ = gre;
                                *data++ = red;
                                *data++ = 128;
                            }
                            else
                            {
                                blu = 0;
                                gre = 0;
                                red = 0;
                                *data++ = blu;
                                *data++ = gre;
                                *data++ = red;
                                *data++ = 0;
                            }
                        }

                        // 余白分を進める
                        data += width4;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine("iImage::SetColorPoint(int, int, int, int)[{0}]", ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("iImage::SetColorPoint(int, int, int, int)[{0}]", ex.Message);
                throw ex;
            }
            finally
            {
                // The finally block unlocks the overlay even when the loop throws.
                m_colorMap.UnlockBits(bitmapData);
                bitmapData = null;
            }

            Refresh();
        }


        //--------------------------------------------------
        // スペクトラム
        //--------------------------------------------------
        public void SetSpectrumPoint(int startIndex, int endIndex)
        {
            // Same overlay layout as SetColorPoint, but selection goes by column: every row is
            // tinted where the column lies between startIndex and endIndex inclusive.
            int width = m_srcBitmap.Width;
            int height = m_srcBitmap.Height;

            m_colorMap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bitmapData = m_colorMap.LockBits(rect, ImageLockMode.WriteOnly, m_colorMap.PixelFormat);

            int pixelSize = Image.GetPixelFormatSize(m_colorMap.PixelFormat);
            int width4 = (width * pixelSize) % 4 != 0 ? 4 - (width * pixelSize) % 4 : 0;

            try
            {
                unsafe
                {
                    byte* data = (byte*)bitmapData.Scan0;

                    byte blu;
                    byte gre;
                    byte red;
                       
                    Color drawColor = iUtility.iImageTypeColor.LineColor(m_dataImage.ImageType, m_selectIndex - 1);

                    // 指定された高さ分ループ
                    for (int hei = 0, pipi = 0; hei < height; hei++)
                    {
                        // 指定された幅分ループ
                        for (int wid = 0; wid < width; wid++, pipi++)
                        {
                            if (wid >= startIndex && wid <= endIndex)
                            {
                                blu = drawColor.B;
                                gre = drawColor.G;
                                red = drawColor.R;
                                *data++ = blu;
                                *data++ = gre;
                                *data++ = red;
                                *data++ = 128;
                            }
                            else
                            {
                                blu = 0;
                                gre = 0;
                                red = 0;
                                *data++ = blu;
                                *data++ = gre;
                                *data++ = red;
                                *data++ = 0;
                            }
                        }

                        // 余白分を進める
                        data += width4;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine("iImage::SetSpectrumPoint(int, int)[{0}]", ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("iImage::SetSpectrumPoint(int, int)[{0}]", ex.Message);
                throw ex;
            }
            finally
            {
                m_colorMap.UnlockBits(bitmapData);
                bitmapData = null;
            }

            Refresh();
        }


		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only the designer container is disposed here; the bitmaps and the two windows are not
		/// touched.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// iPictureBox
			// 
			this.Name = "iPictureBox";
			this.Paint += new PaintEventHandler(this.iPictureBox_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iPictureBox_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.iPictureBox_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.iPictureBox_MouseUp);
			this.Resize += new System.EventHandler(this.iPictureBox_Resize);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
