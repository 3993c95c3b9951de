/*
 * Interactive edge-drawing dialog. The constructor takes an image and, for the FFT-based QLT
 * types, mirror-pads it to power-of-two sides. It then precomputes integral images, a gradient
 * magnitude FAmp and an eight-way direction map FDirection. A companion iPictBorderToolForm,
 * created in Load and kept docked to the right, feeds value changes into DataSet and DataChange.
 * Data1 and Data2 rewrite FNoiseImage by smoothing or sharpening, Data3 to Data5 trace edges into
 * FEdgeImage, and any other DataNo only re-blends using the sigma and alpha values read from Data6
 * and Data7. Each change ends in CreateOutputImage, whose bitmap is shown on the output tab and
 * copied out by OutputImage.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using mibeVio;

using iFilter;
using iUtility;
using static iUtility.iEnum;

namespace briveZa
{
	/// <summary>
	/// iPictBorderユーザーインターフェース
	/// </summary>
	public partial class iPictBorderForm : Form
	{
		#region プロパティ
		/// <summary>フーリエ変換ボーダーか</summary>
		public bool IsFFT
		{
			// Fixed in the constructor: true only for the four QLT types, which take the FFT path.
			get { return FFFT; }
		}

		#endregion

		#region プロパティ
		/// <summary>出力Image</summary>
		public iImage OutputImage
		{
			// Builds a new Bitmap from the displayed output bitmap, so later changes to the
			// picture box do not alter the returned image.
			get { return new iImage( new Bitmap( ipbOutputImage.Image ) );	}
		}
		#endregion

	#region オーバーライド WndProc

		/// <summary>
		/// WndProc
		/// </summary>
		protected override void WndProc( ref Message m )
		{
			// Win32 window-message and system-command codes; the handler below saves and restores
			// bounds and docking around maximize, minimize and restore.
			const int WM_SYSCOMMAND = 0x0112;		// システムメニュー/タイトルバーアイコンのクリック
			const int SC_CLOSE			= 0xF060;	// 閉じる
			const int SC_MINIMIZE   = 0xF020;	// 最小化
			const int SC_RESTORE		= 0xF120;	// 戻る
			const int SC_MAXIMIZE   = 0xF030;	// サイズ最大化

			if	( m.Msg == WM_SYSCOMMAND ) {
				// The system uses the low four bits of wParam internally, so they are masked off
				// before comparing with the SC_ codes.
				int lp = m.WParam.ToInt32() & 0xFFF0;	

				switch( lp ) {
				// Maximizing undocks the tool form and remembers the docking state and the normal
				// bounds, so SC_RESTORE can put them back.
				case SC_MAXIMIZE:
					FOldDocking = FDocking;
					FDocking = false;
					FRestoreExecWindowPosition = this.Location;
					FRestoreExecWindowSize     = this.Size;
					break;

				case SC_MINIMIZE:
					// When minimizing from the maximized state, the bounds and docking saved by
					// SC_MAXIMIZE are kept, because the current ones are already the maximized
					// values.
					if	( this.WindowState != FormWindowState.Maximized ) {
						FOldDocking = FDocking;
						FDocking    = false;
						FRestoreExecWindowPosition = this.Location;
						FRestoreExecWindowSize     = this.Size;
					}
					break;

				// Docking is restored first, then the default restore runs, then the saved bounds
				// are applied on top of whatever the default restore set.
				case SC_RESTORE:
					FDocking = FOldDocking;
					base.WndProc( ref m );
					this.Location = FRestoreExecWindowPosition;
					this.Size     = FRestoreExecWindowSize;
					// Returns here so the message is not passed to base.WndProc a second time.
					return;
				}
			}
			base.WndProc( ref m );
		}

	#endregion

		#region オーバーライド ProcessKeyPreview
		/// <summary>
		/// ProcessKeyPreview
		/// </summary>
		protected override bool ProcessKeyPreview( ref Message m )
		{
			return  base.ProcessKeyPreview( ref m );
		}
		#endregion

		#region フィールド
		/// <summary>重み</summary>
		private const float WEIGHT = 0f;
		/// <summary>現在のパラメータ</summary>
		public int[]		FValues = new int[7] { 0,0,100,100,100,100,100 };
		/// <summary>前のパラメータ</summary>
		private DataNo	FOldSetNo = DataNo.Data3;
		/// <summary>ドッキングするか</summary>
		public bool			FDocking;
		/// <summary>閉じるか</summary>
		public bool			FClose;
		/// <summary>前のドッキングの状態</summary>
		private bool			FOldDocking;
		/// <summary>ドッキングする距離</summary>
		public int			FDockDef;

		/// <summary>メインフォーム位置</summary>
		private Point		FExecWindowPosition = new Point( 0, 0 );
		/// <summary>メインフォームサイズ</summary>
		private Size		FExecWindowSize     = new Size ( 0, 0 );
		/// <summary>ツールフォーム位置</summary>
		private Point		FExecToolWindowPosition = new Point( 0, 0 );
		/// <summary>ツールフォームサイズ</summary>
		private Size		FExecToolWindowSize     = new Size ( 0, 0 );

		/// <summary>
		/// Normal-state location and size, saved before maximize or minimize and reapplied on
		/// SC_RESTORE.
		/// </summary>
		private Point		FRestoreExecWindowPosition = new Point(0, 0);
		private Size		FRestoreExecWindowSize     = new Size(0, 0);

		/// <summary>ツールフォーム</summary>
		private iPictBorderToolForm	FToolForm;
		/// <summary>ソースイメージ</summary>
		private iImage							FSrcImage;
		/// <summary>ミラーイメージ</summary>
		private iMirrorImage				FMirrorImage;
		/// <summary>ソースFFT</summary>
		private iFFT					FSrcFFT;
		/// <summary>ノイズ付加ソースFFT</summary>
		private iFFT					FNoizeSrcFFT;
		/// <summary>エッジImage</summary>
		private iImage								FEdgeImage;
		/// <summary>ノイズImage</summary>
		private iImage								FNoiseImage;
		/// <summary>フーリエ変換ボーダーか</summary>
		private bool									FFFT;
		/// <summary>エッジ方向</summary>
		private iImage									FDirection;
		/// <summary>微分マトリックス</summary>
		private iImage									FAmp;
		/// <summary>積分イメージ</summary>
		private iImage									FIntegralData;
		/// <summary>ボックスイメージ</summary>
		private iImage									FBoxImageData;
		/// <summary>エッジ方向マトリックス</summary>
		private float[][]							FDirectionTable;
		/// <summary>エッジフィルタタイプ</summary>
		private PictBorderType				FType;
		/// <summary>前回のDataNo</summary>
		private DataNo								FOldNo;
		/// <summary>拡縮率フォーカス</summary>
		private bool									m_ScaleLeave;
		#endregion

		#region コンストラクタ
		/// <summary>コンストラクタ</summary>
		public iPictBorderForm( iImage image, iPictExecTypes type )
		{
			InitializeComponent();
																			 
			// The border type picks both the gradient method (ConvolveRegion for SPD types,
			// ConvolveRegionFFT for QLT types) and the output coloring used later in
			// CreateOutputImage and DetectEdgePixelBar.
			FType           = type.borderType;
			FDirectionTable = this.CreateDirectionTbl();
			if		( FType == PictBorderType.QLT_OC ||
								FType == PictBorderType.QLT_MC			  ||
								FType == PictBorderType.QLT_GR	||
								FType == PictBorderType.QLT_BI ) {
				FFFT = true;
			} else {
				FFFT = false;
			}
			
			// The FFT path needs power-of-two sides. Other sizes are mirror-padded, centered by
			// offsets sx and sy, and FMirrorImage is kept so CreateOutputImage can undo the
			// padding. Example: if PowerOfTwo gives 512 for a width of 300, sx is (512 - 300) / 2
			// = 106.
			if ( IsFFT == true ) {
				if	( ( !iFFT.IsPowerOfTwo( image.Width ) ) ||
							( !iFFT.IsPowerOfTwo( image.Height ) ) ) {
					int w = iFFT.PowerOfTwo( image.Width );
					int h = iFFT.PowerOfTwo( image.Height );
					int sx = (w - image.Width)  / 2;
					int sy = (h - image.Height) / 2;
					this.FMirrorImage = new iMirrorImage( image, Direction.All, sx, sy );
					this.FMirrorImage.FFTExpand();
					image = this.FMirrorImage.GetMirror();
				}
			}

			// From here on, FSrcImage and every derived buffer use the padded size whenever
			// padding happened.
			FSrcImage    = image;
			int    iw  = image.Width;
			int    ih  = image.Height;

			// The integral images let Data1 take 21x21 box sums in constant time per pixel.
			// Dividing a box sum of FIntegralData by the same box of the all-ones FBoxImageData
			// gives a mean over the pixels the box covers.
			FIntegralData = iUtility.iImageUtils.CreateIntegral( image );
			iImage boxim  = new iImage( iw, ih );
			boxim.Fill( 1 );
			FBoxImageData = iUtility.iImageUtils.CreateIntegral( boxim );
			iImage dx;
			iImage dy;
			// The four SPD branches are identical, as are the four QLT branches. Each produces
			// FAmp together with the dx and dy images that are fed to ConvDirection.
			if	( FType == PictBorderType.SPD_OC ) {
				this.FAmp = ConvolveRegion( image,  out dx, out dy );
			} else if	( FType == PictBorderType.SPD_BI ) {
				this.FAmp = ConvolveRegion( image, out dx, out dy );
			} else if	( FType == PictBorderType.SPD_GR ) {
				this.FAmp = ConvolveRegion( image, out dx, out dy );
			} else if	( FType == PictBorderType.SPD_MC ) {
				this.FAmp = ConvolveRegion( image, out dx, out dy );
			} else if ( FType == PictBorderType.QLT_OC ) {
				// The forward spectrum of the unmodified source is kept in FSrcFFT for the Data1
				// and Data2 frequency filters; FSrcFFT stays null for SPD types.
				this.FSrcFFT = new iFFT( image );
				this.FSrcFFT.FFT2D( ( int )FFTDirection.FORWARD );
				this.FAmp = this.ConvolveRegionFFT( image,  out dx, out dy );
			} else if	( FType == PictBorderType.QLT_BI ) {
				this.FSrcFFT = new iFFT( image );
				this.FSrcFFT.FFT2D( ( int )FFTDirection.FORWARD );
				this.FAmp = this.ConvolveRegionFFT( image,  out dx, out dy );
			} else if	( FType == PictBorderType.QLT_GR ) {
				this.FSrcFFT = new iFFT( image );
				this.FSrcFFT.FFT2D( ( int )FFTDirection.FORWARD );
				this.FAmp = this.ConvolveRegionFFT( image, out dx, out dy );
			} else {	//Quality_MaxColor
				this.FSrcFFT = new iFFT( image );
				this.FSrcFFT.FFT2D( (int)FFTDirection.FORWARD );
				this.FAmp = this.ConvolveRegionFFT( image, out dx, out dy );
			}
			// FDirection holds one of the codes 1 to 128 per pixel and color channel, which
			// DetectEdgePixelBar reads to pick the neighbors it compares.
			this.FDirection = this.ConvDirection( dx, dy, this.FDirectionTable );
			// FNoiseImage starts as a copy of the source, so edges traced before any Data1 or
			// Data2 change take the original pixel colors.
			this.FNoiseImage = new iImage( image );
		}
		#endregion

		#region HPFの微分角度を計算する配列の作成
		/// <summary>
		/// HPFの微分角度を計算する配列の作成
		/// </summary>
		public float[][] CreateDirectionTbl()
		{
			// Builds a 256x256 lookup from two gradient bytes to a direction code. Each byte is
			// centered by subtracting 128, so 128 means zero gradient.
			float[][]tbl;
			float r, g, y;
			int i,j;
			tbl=new float[256][];
			for (i=0;i<256;++i) {
				tbl[i]=new float[256];
			}
			for(i=0; i<256; i++){
				for(j=0; j<256; j++){
					// The first index j becomes the horizontal component g and the second index i
					// the vertical component y, matching tbl[j][i] below and DirectionTbl[dx][dy]
					// in ConvDirection.
					g=j-128;
					y=i-128;
					// Atan2 yields an angle from -180 to 180 degrees; adding 2π moves it into
					// 0..360 so the sectors below can be tested in order.
					r=(float)Math.Atan2(y,g);
					if (r<0)
						r+=2 * (float)Math.PI;
					r = (float)( ( 180 * r ) / Math.PI );
						
					// Eight 45-degree sectors centered on 0, 45, ..., 315 degrees map to the bit
					// codes 1, 2, 4, ..., 128. Example: j = 128, i = 13 gives g = 0 and y = -115,
					// an angle of 270 degrees, code 64.
					if(r<22.5){
						tbl[j][i]=1;
					}else if(r>=22.5 && r<67.5){
						tbl[j][i]=2;
					}else if(r>=67.5 && r<112.5){
						tbl[j][i]=4;
					}else if(r>=112.5 && r<157.5){
						tbl[j][i]=8;
					}else if(r>=157.5 && r<202.5){
						tbl[j][i]=16;
					}else if(r>=202.5 && r<247.5){
						tbl[j][i]=32;
					}else if(r>=247.5 && r<292.5){
						tbl[j][i]=64;
					}else if(r>=292.5 && r<337.5){
						tbl[j][i]=128;
					}else if(r>=337.5 && r<382.5){
						// Angles from 337.5 up to 360 wrap into the same sector as 0 degrees, code
						// 1. The case j = i = 128 also gives angle 0 and code 1.
						tbl[j][i]=1;
					}
				}
			}
			return tbl;
		}

		#endregion
		
		#region エッジ方向を求める
		/// <summary>
		/// エッジ方向を求める
		/// </summary>
		/// <param name="dx">x方向微分値</param>
		/// <param name="dy">y方向微分値</param>
		/// <param name="DirectionTbl">微分角度テーブル</param>
		/// <returns>エッジ方向iImage</returns>
		public iImage ConvDirection( iImage dx, iImage dy, float[][] DirectionTbl )
		{
			// Width comes from dx and height from dy, so both images must share one size.
			int   width  = dx.Width;
			int   height = dy.Height;
			int   out_ds;
			// An alpha channel, if present, gets no direction plane.
			if		( dx.Depth == 4 ) 
				out_ds = dx.Depth-1;
			else	out_ds = dx.Depth;

			iImage image = new iImage( width, height, out_ds );

			for ( int ds = 0; ds < out_ds; ds++ ) {
				for ( int y = 0; y < height; y++ ) {
					for ( int x = 0; x < width; x++ ) {
						// Gradient values are clamped to 0..255 so they can index the table;
						// anything below 0 maps to row or column 0.
						int dt = (int)Math.Min( Math.Max( 0, dx[x, y, ds] ), 255 );
						int de = (int)Math.Min( Math.Max( 0, dy[x, y, ds] ), 255 );
						image[x, y, ds] = DirectionTbl[dt][de];
					}
				}
			}
			return	image;
		}
		#endregion

		///<summary>ガウシアン型重みフィルタカーネル生成
		///G(x)=1／（√(2π)σ）exp{-x^2/(2σ^2)}
		///</summary>
		///<param name="Width">幅</param>
		///<param name="Height">高さ</param>
		///<param name="scale">拡大率</param>
		///<param name="gx">x軸微分用行列</param>
		///<param name="gy">y軸微分用行列</param>
		private void CreateGauss( float scale, int width, int height, out iImage gx, out iImage gy ) 
		{
			// Builds x and y derivative-of-Gaussian kernels at the full FFT size so they can be
			// multiplied with an image spectrum. Here scale plays the role of σ², since v is
			// 1/(2π·scale)·exp(-r/(2·scale)).
			gx = new iImage( width, height );
			gy = new iImage( width, height );
			float r, v;

			// The four quadrant loops store the sample for offset (x - cx, y - cy) at index
			// (offset mod width, offset mod height) for even sizes, such as power-of-two ones.
			// This puts the kernel center at (0, 0), so the FFT product does not shift the image.
			// Example: with width 8 and cx 4, x = 1 is offset -3 and lands at column 5.
			int cx = width  / 2;
			int cy = height / 2;

			for( int y = 0; y < cy; y++ ) {
				for( int x = 0; x < cx; x++ ) {
					r = ( x - cx ) * ( x - cx ) + ( y - cy ) * ( y - cy );
					// With scale 0.5, as ConvolveRegionFFT uses, v reduces to exp(-r)/π, which is
					// about 1e-4 of its peak at a distance of 3 pixels.
					v = (float)( 1 / ( 2 * Math.PI * scale ) * Math.Exp( -r / ( 2.0 * scale ) ) );
					// The minus sign makes gx positive left of the center and negative right of
					// it; gy does the same above and below.
					gx[x + cx, y + cy] = -(float)( x - cx ) / scale * v;
					gy[x + cx, y + cy] = -(float)( y - cy ) / scale * v;
				}
			}

			for( int y = 0; y < cy; y++ ) {
				for( int x = cx; x < width; x++ ) {
					r = ( x - cx ) * ( x - cx ) + ( y - cy ) * (y - cy);
					v = (float)( 1 / ( 2 * Math.PI * scale ) * Math.Exp( -r / ( 2.0 * scale ) ) );
					gx[x - cx, y + cy] = -(float)( x - cx ) / scale * v;
					gy[x - cx, y + cy] = -(float)( y - cy ) / scale * v;
				}
			}
			
			for( int y = cy; y < height; y++ ) {
				for( int x = 0; x < cx; x++ ) {
					r = ( x - cx ) * ( x - cx ) + ( y - cy ) * ( y - cy );
					v = (float)( 1 / ( 2.0 * Math.PI * scale ) * Math.Exp( -r / ( 2.0 * scale ) ) );
					gx[x + cx, y - cy] = -(float)( x - cx ) / scale * v;
					gy[x + cx, y - cy] = -(float)( y - cy ) / scale * v;
				}
			}

			for( int y = cy; y < height; y++ ) {
				for( int x = cx; x < width; x++ ) {
					r = ( x - cx ) * ( x - cx ) + ( y - cy ) * ( y - cy );
					v = (float)( 1 / ( 2 * Math.PI * scale ) * Math.Exp( -r / ( 2.0 * scale ) ) );
					gx[x - cx, y - cy] = -(float)( x - cx ) / scale * v;
					gy[x - cx, y - cy] = -(float)( y - cy ) / scale * v;
				}
			}
		}

		#region ガウシアンFilterを使用して畳み込み積の計算
		/// <summary>
		/// ガウシアンFilterを使用して畳み込み積の計算
		/// </summary>
		/// <param name="src">入力画像8bitまたは24bit</param>
		/// <param name="dx">x方向微分値格</param>
		/// <param name="dy">y方向微分値格</param>
		/// <returns>output image</returns>
		private iImage ConvolveRegionFFT( iImage src, out iImage dx, out iImage dy )
		{
			int width     = src.Width;
			int height    = src.Height;
			int dpt       = src.Depth;
			// Only the first three channels are filtered; a fourth plane is copied from src at the
			// end.
			int real_dpt  =	dpt >= 3 ? 3 : dpt;

			// The spectrum of the input goes into the FNoizeSrcFFT field, is replaced on each
			// call, and is shared by both the x and y passes below.
			this.FNoizeSrcFFT = new iFFT( src );
			this.FNoizeSrcFFT.FFT2D( ( int )FFTDirection.FORWARD );

			iImage		gkernel_x; //dx gaussian
			iImage		gkernel_y; //dy gaussian
			iFFT			gkernel_else;
			iImage		src_fft_rel;
			iImage		src_fft_img;
			int stepX = this.FNoizeSrcFFT.Width;
			int ds, yy, xx, px; // index2pixel

			// A σ² of 0.5 gives a narrow derivative kernel. Only gkernel_x is transformed here;
			// the y kernel is transformed separately further down.
			this.CreateGauss( 0.5f, this.FNoizeSrcFFT.Width, this.FNoizeSrcFFT.Height,out gkernel_x, out gkernel_y );
			gkernel_else = new iFFT( gkernel_x );
			gkernel_else.FFT2D( ( int )FFTDirection.FORWARD );
			src_fft_rel  = new iImage( this.FNoizeSrcFFT.Width, this.FNoizeSrcFFT.Height, this.FNoizeSrcFFT.Depth );
			src_fft_img  = new iImage( this.FNoizeSrcFFT.Width, this.FNoizeSrcFFT.Height, this.FNoizeSrcFFT.Depth );

	//for x
			for( ds = 0; ds < real_dpt; ds++ ) { //DEPTH
				for( yy = 0; yy < src_fft_rel.Height; yy++ ) {
					for( xx = 0; xx < src_fft_rel.Width; xx++ ) {
						px = yy * stepX + xx;
						// Complex product of image spectrum and kernel spectrum, (a + bi)(c + di)
						// = (ac - bd) + (bc + ad)i, which is a convolution in the image domain.
						// Channel 0 of the kernel serves every color channel.
						src_fft_rel[xx, yy, ds] 
							= this.FNoizeSrcFFT.Real[ds][px] * gkernel_else.Real[0][px]
							- this.FNoizeSrcFFT.Imaginary[ds][px] * gkernel_else.Imaginary[0][px];
						src_fft_img[xx, yy, ds] 
							= this.FNoizeSrcFFT.Imaginary[ds][px] * gkernel_else.Real[0][px] 
							+ this.FNoizeSrcFFT.Real[ds][px] * gkernel_else.Imaginary[0][px];
					}
				}
			}
			iFFT dst_fft_x = new iFFT( src_fft_rel, src_fft_img );
			//逆フーリエ変換
			dst_fft_x.FFT2D( ( int )FFTDirection.INVERSE );
			// The inverse transform is unscaled, so each value is divided by width * height here;
			// for a 512x512 image that factor is 262144.
			for( ds = 0; ds < real_dpt; ds++ ) { //DEPTH
				for( yy = 0; yy < dst_fft_x.Height; yy++ ) {
					for( xx = 0; xx < dst_fft_x.Width; xx++ ) {
						px = dst_fft_x.Width * yy + xx;
						dst_fft_x.Real[ds][px]      = dst_fft_x.Real[ds][px] / ( dst_fft_x.Width * dst_fft_x.Height );
						dst_fft_x.Imaginary[ds][px] = dst_fft_x.Imaginary[ds][px] / ( dst_fft_x.Width * dst_fft_x.Height );
					}
				}
			}

	//for y
			iFFT dst_fft_y = new iFFT( gkernel_y );
			// Same product with the y kernel's spectrum. src_fft_rel and src_fft_img are
			// overwritten, so the x result must already live in dst_fft_x.
			dst_fft_y.FFT2D( ( int )FFTDirection.FORWARD );
			//重ね合わせ
			for( ds = 0; ds < real_dpt; ds++ ) { //DEPTH
				for( yy = 0; yy < src_fft_rel.Height; yy++ ) {
					for( xx = 0; xx < src_fft_rel.Width; xx++ ) {
	          px = yy * stepX + xx;
						src_fft_rel[xx, yy, ds] 
							= this.FNoizeSrcFFT.Real[ds][px] * dst_fft_y.Real[0][px]
							- this.FNoizeSrcFFT.Imaginary[ds][px] * dst_fft_y.Imaginary[0][px];
						src_fft_img[xx, yy, ds] 
							= this.FNoizeSrcFFT.Imaginary[ds][px] * dst_fft_y.Real[0][px]
							+ this.FNoizeSrcFFT.Real[ds][px] * dst_fft_y.Imaginary[0][px];
					}
				}
			}
			iFFT dst_fft_y2 = new iFFT( src_fft_rel, src_fft_img );
			// 逆フーリエ変換
			dst_fft_y2.FFT2D( ( int )FFTDirection.INVERSE );
			for( ds = 0; ds < real_dpt; ds++ ) { //DEPTH
				for( yy = 0; yy < dst_fft_y2.Height; yy++ ) {
					for( xx = 0; xx < dst_fft_y2.Width; xx++ ) {
						px = dst_fft_y2.Width * yy + xx;
						dst_fft_y2.Real[ds][px] = dst_fft_y2.Real[ds][px] / ( dst_fft_y2.Width * dst_fft_y2.Height );
						dst_fft_y2.Imaginary[ds][px] = dst_fft_y2.Imaginary[ds][px] / ( dst_fft_y2.Width * dst_fft_y2.Height );
					}
				}
			}

	//書き込み
				iImage dst = new iImage( width, height, src.Depth );
				// dx and dy are the signed filter responses, with no offset of 128 as in
				// ConvolveRegion.
				dx = dst_fft_x.GetImage();
				dy = dst_fft_y2.GetImage();
			
				for( int ss = 0; ss < real_dpt; ss++ ) { //DEPTH
					for( yy = 0; yy < height; yy++ ) {
						for( xx = 0; xx < width; xx++ ) {
							// Each edge strength is the larger of the two absolute responses,
							// capped at 255.
							dst[xx, yy, ss] = Math.Min( Math.Max( Math.Abs( dx[xx, yy, ss] ), Math.Abs( dy[xx, yy, ss] ) ), 255 );
						}
					}
				}
				// When the transform holds fewer channels than src, the alpha plane of src
				// (channel 3) is copied into dst unchanged.
				if( this.FNoizeSrcFFT.Depth != src.Depth ) {
					for( yy = 0; yy < src.Height; yy++ ) {
						for( xx = 0; xx < src.Width; xx++ ) {
							dst[xx, yy, 3] = src[xx,yy, 3];
						}
					}
				}
				return dst;
		}
		#endregion

		#region 畳み込み積の計算
		/// <summary>
		/// 畳み込み積の計算
		/// </summary>
		/// <param name="src">入力画像8bitまたは24bit</param>
		/// <param name="dx">x方向微分値</param>
		/// <param name="dy">y方向微分値</param>
		/// <returns>output image</returns>
		private static iImage ConvolveRegion( iImage src, out iImage dx, out iImage dy )
		{
			// Alpha, when present, is left out of the filtering and set to 255 in all three
			// outputs.
			int depth = src.Depth;
			int tgt_depth;
			if		( depth == 4 )
				tgt_depth = depth-1;
			else
				tgt_depth = depth;

			iImage amp = new iImage( src.Width, src.Height, src.Depth );
			dx = new iImage( src.Width, src.Height, src.Depth );
			dy = new iImage( src.Width, src.Height, src.Depth );

			// A 5x5 stencil needs two pixels on each side, so this loop never writes the two-pixel
			// frame of amp, dx and dy.
			for ( int y = 2; y < amp.Height - 2; y++ ) {
				for ( int x = 2; x < amp.Width - 2; x++ ) {
					double[] damps = new double[4];
					// 積和演算子
					for ( int d = 0; d < tgt_depth; d++ ) {
						// dbx weights the two rows above minus the two rows below, so it responds
						// to horizontal edges. The weights grow toward the center column and the
						// nearer row.
						float dbx = (
							15 * ( src[x - 2, y - 2, d] + src[x + 2, y - 2, d] - src[x - 2, y + 2, d] - src[x + 2, y + 2, d] )
							+ 69 * ( src[x - 1, y - 2, d] + src[x + 1, y - 2, d] - src[x - 1, y + 2, d] - src[x + 1, y + 2, d] )
							+ 114 * ( src[x, y - 2, d] - src[x, y + 2, d] )
							+ 35 * ( src[x - 2, y - 1, d] + src[x + 2, y - 1, d] - src[x - 2, y + 1, d] - src[x + 2, y + 1, d] )
							+ 155 * ( src[x - 1, y - 1, d] + src[x + 1, y - 1, d] - src[x - 1, y + 1, d] - src[x + 1, y + 1, d] )
							+ 255 * ( src[x, y - 1, d] - src[x, y + 1, d] ) );

						// dby is the same stencil transposed: the two columns to the left minus
						// the two to the right.
						float dby = (
							15 * ( src[x - 2, y - 2, d] + src[x - 2, y + 2, d] - src[x + 2, y - 2, d] - src[x + 2, y + 2, d] )
							+ 69 * ( src[x - 2, y - 1, d] + src[x - 2, y + 1, d] - src[x + 2, y - 1, d] - src[x + 2, y + 1, d] )
							+ 114 * ( src[x - 2, y, d] - src[x + 2, y, d] )
							+ 35 * ( src[x - 1, y - 2, d] + src[x - 1, y + 2, d] - src[x + 1, y - 2, d] - src[x + 1, y + 2, d] )
							+ 155 * ( src[x - 1, y - 1, d] + src[x - 1, y + 1, d] - src[x + 1, y - 1, d] - src[x + 1, y + 1, d] )
							+ 255 * ( src[x - 1, y, d] - src[x + 1, y, d] ) );

						// The positive half of the stencil sums to 917. Example: rows above at 0
						// and rows below at 255 give dbx = -917 * 255 / 2048 ≈ -114.2, and dby =
						// 0.
						dbx /= 2048;	//15 + 69 + 114 + 35 + 155 + 255 = 643;
						dby /= 2048;
						// The outputs are crossed: dx stores 128 + dby and dy stores 128 + dbx,
						// each clamped to 0..255. In the step example dx = 128 and dy ≈ 13.8,
						// which ConvDirection turns into code 64, a comparison with the pixels
						// above and below.
						dx[x, y, d] = Math.Min( Math.Max( 128 + dby, 0 ), 255 );
						dy[x, y, d] = Math.Min( Math.Max( 128 + dbx, 0 ), 255 );
						// The per-channel strength is the larger absolute response; in the step
						// example amp becomes ceil(114.2) = 115.
						damps[d] = Math.Min( Math.Max( Math.Max( Math.Abs( dbx ), Math.Abs( dby ) ), 0 ), 255 );
					}
					// With four channels, the first three take amplitudes and channel 3 is set to
					// 255.
					if		( depth == 4 ) {
						for	( int d = 0; d < depth-1; d++ ) 
							amp[x, y, d] = damps[d] > 255 ? 255 : ( ( uint )Math.Ceiling( damps[d] ) );
						dx[x, y, depth - 1] = dy[x, y, depth - 1] = amp[x, y, depth - 1] = 255;
					} else {
						for	( int d = 0; d < depth; d++ ) 
							amp[x, y, d] = damps[d] > 255 ? 255 : ( ( uint )Math.Ceiling( damps[d] ) );
					}
				}
			}
			return amp;
		}
		#endregion

		#region PictBoder構築ツールバー
		/// <summary>
		/// ロード時
		/// </summary>
		private void iPictBorderForm_Load( object sender, EventArgs e )
		{
			// Docking starts on, so Move and Resize keep the tool form against the right edge.
			this.FDocking = true;
			// The tool form receives this form and the border type; CreateForm runs before it is
			// positioned and shown.
			this.FToolForm = new iPictBorderToolForm( this, FType );
			this.FToolForm.Size = new Size( FToolForm.Size.Width,this.Size.Height );
			this.FToolForm.ShowInTaskbar = false;
			this.FToolForm.CreateForm();
			switch (FType)
			{
			case PictBorderType.QLT_OC:
				this.Text = "PictBorder [Quality - OriginalColor]";
				break;
			case PictBorderType.QLT_MC:
				this.Text = "PictBorder [Quality - MaxColor]";
				break;
			case PictBorderType.QLT_GR:
				this.Text = "PictBorder [Quality - GrayscaleColor]";
				break;
			case PictBorderType.QLT_BI:
				this.Text = "PictBorder [Quality - BinaryColor]";
				break;
			case PictBorderType.SPD_OC:
				this.Text = "PictBorder [Speedy - OriginalColor]";
				break;
			case PictBorderType.SPD_MC:
				this.Text = "PictBorder [Speedy - MaxColor]";
				break;
			case PictBorderType.SPD_GR:
				this.Text = "PictBorder [Speedy - GrayscaleColor]";
				break;
			case PictBorderType.SPD_BI:
				this.Text = "PictBorder [Speedy - BinaryColor]";
				break;
			default:
				this.Text = "PictBorder";
				break;
			}

			Rectangle	screencs = Screen.PrimaryScreen.Bounds;
			// Centers the main form and the tool form together on the primary screen by offsetting
			// the left edge by half their combined width. Example: a screen 1920 wide with widths
			// 800 and 300 gives X = 960 - 550 = 410.
			this.Location = new Point( screencs.Width / 2 - ( this.Width + this.FToolForm.Width ) / 2, screencs.Height / 2 - this.Height / 2 );
			// The tool form starts flush against the right edge and top-aligned; later moves add
			// FDockDef to Y.
			this.FToolForm.Location = new Point( this.Location.X + this.Size.Width, this.Location.Y );
			this.FToolForm.Show( this );
			// Mono's ShowDialog disables every other form after Load, this one too (the tab change below
			// shows it again at once), so it is enabled again once the modal loop runs.
			this.BeginInvoke( (MethodInvoker)delegate { this.FToolForm.Enabled = false; this.FToolForm.Enabled = true; } );
			// The value is read for whichever item the tool form reports as checked, but it is
			// applied as Data3, so the first output is a traced edge image using that value.
			DataNo dataNo = this.FToolForm.CheckCchekBox();
			int    iValue = this.FToolForm.GetDataValue( dataNo );
			this.DataChange( DataNo.Data3, iValue );

			// When mirroring was applied, the input tab shows the padded source, since FSrcImage
			// was replaced.
			this.ipbInputImage.Image = this.FSrcImage.GetBitmap();

			// Index 9 is the 100% entry. Setting it raises SelectedIndexChanged, which sets the
			// output scale to 1.
			tscbScale.SelectedIndex  = 9;
			// Switching to the output tab raises tbcMain_SelectedIndexChanged, which makes the
			// tool form visible.
			tbcMain.SelectedIndex    = 1; //出力画像を開く
		}
		
		/// <summary>
		/// サイズ変更
		/// </summary>
		private void iPictBorderForm_Resize( object sender, EventArgs e )
		{
			// FDockDef shifts the docked tool form down. When undocked, after a maximize or
			// minimize, the tool form is left where it is.
			if ( ( this.FToolForm != null ) && this.FDocking ) { 
				this.FToolForm.Location = new Point( this.Location.X + this.Size.Width , this.Location.Y + FDockDef );
			}
		}

		public void FormMoving( Point pt )
		{
			// Forwards the point to the tool form. FToolForm is only set in Load, so this must not
			// run before it.
			this.FToolForm.FormMoving( pt );
		}
		/// <summary>
		/// 画面移動
		/// </summary>
		private void iPictBorderForm_Move( object sender, EventArgs e )
		{
			if ( ( this.FToolForm != null ) && this.FDocking ) {
				this.FToolForm.Location = new Point( this.Location.X + this.Size.Width , this.Location.Y + FDockDef );
			}
		}
		
		/// <summary>
		/// 終了処理
		/// </summary>
		private void iPictBorderForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			// Closing is never vetoed here. FClose is set before the tool form is closed.
			e.Cancel = false;
			this.FClose = true;
			this.FToolForm.Close();
		}
		
		/// <summary>
		/// プロシージャー終了 
		/// </summary>
		public void EndFixed( bool okcancel )
		{
			// On OK the result is OK only when an output bitmap exists. With okcancel false,
			// DialogResult is left as it is before Close.
			if ( okcancel ) {
				if ( ipbOutputImage.Image != null ) {
					this.DialogResult = DialogResult.OK;
				} else {
					this.DialogResult = DialogResult.Cancel;
				}
			}
			this.Close();
		}

		/// <summary>
		/// クリップボードCopy
		/// </summary>
		public void ClipboardCopy()
		{
			iPictureBox ipb = this.ipbOutputImage;
		
			if ( ipb.Image != null ) {
				Image img = ipb.Image;
				if ( img == null ) return;

				// The image goes on the clipboard in two formats: a PNG stream, which keeps
				// transparency, and a bitmap flattened onto black.
				MemoryStream	m = new MemoryStream();
				img.Save( m, System.Drawing.Imaging.ImageFormat.Png );

				DataObject		data = new DataObject();
				Bitmap			bmp  = new Bitmap( img );
				// Drawing over a black-filled 32-bit ARGB canvas turns transparent pixels black in
				// the Bitmap format.
				Bitmap			alpha_cs = new Bitmap( bmp.Width, bmp.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
				using ( Graphics g = Graphics.FromImage( alpha_cs ) ) {
					g.FillRectangle( Brushes.Black, new Rectangle( 0, 0, alpha_cs.Width, alpha_cs.Height ) ); // 背景色を黒にする
					g.DrawImage( bmp, 0, 0 );
				}
				data.SetData( DataFormats.Bitmap, alpha_cs );
				data.SetData( "PNG", m );
				iClipboard.SetDataObject( data );
			}
		}
		
		// データのセット
		public void DataSet( DataNo no, int value ) 
		{
			// After Data1 or Data2 has rewritten FNoiseImage, the first switch to Data3, Data4 or
			// Data5 recomputes FAmp and FDirection from FNoiseImage, so the edges follow the
			// modified image. FOldSetNo starts as Data3, so nothing is recomputed before such a
			// change.
			if ( ( this.FOldSetNo == DataNo.Data1 ) || ( this.FOldSetNo == DataNo.Data2 ) ) {
				if ( ( no == DataNo.Data3 ) || ( no == DataNo.Data4 ) || ( no == DataNo.Data5 ) ) {
					iImage dx;
					iImage dy;
					if	( FType == PictBorderType.SPD_OC ) {
						this.FAmp = ConvolveRegion( FNoiseImage, out dx, out dy );
					} else if	( FType == PictBorderType.SPD_BI ) {
						this.FAmp = ConvolveRegion( FNoiseImage, out dx, out dy );
					} else if	( FType == PictBorderType.SPD_GR ) {
						this.FAmp = ConvolveRegion( FNoiseImage, out dx, out dy );
					} else if	( FType == PictBorderType.SPD_MC ) {
						this.FAmp = ConvolveRegion( FNoiseImage, out dx, out dy );
					} else if ( FType == PictBorderType.QLT_OC ) {
						this.FAmp = this.ConvolveRegionFFT( FNoiseImage,  out dx, out dy );
					} else if	( FType == PictBorderType.QLT_BI ) {
						this.FAmp = this.ConvolveRegionFFT( FNoiseImage,  out dx, out dy );
					} else if	( FType == PictBorderType.QLT_GR ) {
						this.FAmp = this.ConvolveRegionFFT( FNoiseImage, out dx, out dy );
					} else {	//Quality_MaxColor
						this.FAmp = this.ConvolveRegionFFT( FNoiseImage, out dx, out dy );
					}
					// Same per-type dispatch as the constructor, but on FNoiseImage; the QLT path
					// also replaces FNoizeSrcFFT.
					this.FDirection = this.ConvDirection( dx, dy, this.FDirectionTable );
				}
			}
			// Recorded before DataChange runs, so the next call can tell whether the noise image
			// was changed.
			this.FOldSetNo = no;
			this.DataChange( no, value );
		}

		// データの変更
		public void DataChange( DataNo no, int value ) 
		{
			// Any exception in the rebuild is caught below and reported in a message box; the
			// output keeps its last bitmap, because the bitmap is only assigned at the end of each
			// branch.
			try {
				// Data6 and Data7 are read on every change. sigma is the inversion mix and alp the
				// blend weight passed to CreateOutputImage; a tool value of 100 gives 1.
				float sigma = this.FToolForm.GetDataValue( DataNo.Data6 );
				sigma /= 100;

				float alp   = this.FToolForm.GetDataValue( DataNo.Data7 );
				alp   /= 100;

				// Data1 rebuilds FNoiseImage from the source. SPD types use a box-mean blur or
				// unsharp mask, and QLT types a frequency low-pass or its sharpening counterpart.
				// A negative value blurs and a positive value sharpens.
				if ( no == DataNo.Data1 ) {
					int width  = FSrcImage.Width;
					int height = FSrcImage.Height;
					// At most three color channels are filtered; alpha is left as FNoiseImage
					// already holds it.
					int dpt    = 3;
					if (FSrcImage.Depth < 3)
						dpt = FSrcImage.Depth;

					float cs	 = (float)value;
					if ( cs < 0 ) cs *= -1;

					if	 ( FType == PictBorderType.SPD_OC ) {
						// The strength is |value| / 50. Example: value 25 gives cs = 0.5, and
						// value 0 gives 0, which reproduces the source.
						cs /= 50;
						// BoxSize 10 gives a 21x21 window (BoxFiler) whose top-left corner is at
						// (x - 10, y - 10), so it is centered on the pixel.
						const int BoxSize = 10;
						const int BoxFiler = BoxSize * 2 + 1;

						for ( int y = 0; y < height; y++ ) {
							for ( int x = 0; x < width; x++ ) {
								int boxsum = (int)iImageUtils.BoxIntegral( FBoxImageData, 0, x - BoxSize, y - BoxSize, BoxFiler, BoxFiler );
								for ( int d = 0; d < dpt; d++ ) {
									// fsum / boxsum is the window mean. FNoiseImage holds this
									// blurred image only until the blend below.
									float	fsum = iImageUtils.BoxIntegral( FIntegralData, d, x - BoxSize, y - BoxSize, BoxFiler, BoxFiler );
									FNoiseImage[x, y, d] = ( fsum / ( boxsum ) );
								}
							}
						}

						// Positive values sharpen: src + (src - mean) doubles the detail, then cs
						// blends it with src. Example: src 100, mean 80 and cs 0.5 give 100 * 0.5
						// + 120 * 0.5 = 110.
						if ( value > 0 ) {
							for ( int y = 0; y < height; y++ ) {
								for ( int x = 0; x < width; x++ ) {
									for ( int d = 0; d < dpt; d++ ) {
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] + ( FSrcImage[x, y, d] - FNoiseImage[x, y, d] ) * 1f;
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] * ( 1 - cs ) + FNoiseImage[x, y, d] * cs;
									}
								}
							}
						} else {
							// Negative values blur: src - (src - mean) is the mean itself, which
							// is then blended with src by cs, so value -50 gives the plain 21x21
							// mean. Results are not clamped in these SPD branches.
							for ( int y = 0; y < height; y++ ) {
								for ( int x = 0; x < width; x++ ) {
									for ( int d = 0; d < dpt; d++ ) {
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] - ( FSrcImage[x, y, d] - FNoiseImage[x, y, d] ) * 1f;
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] * ( 1 - cs ) + FNoiseImage[x, y, d] * cs;
									}
								}
							}
						}
					} else if	( FType == PictBorderType.SPD_BI ) {
						// Same box-mean filter as SPD_OC; the types differ only later, in how
						// CreateOutputImage and DetectEdgePixelBar color the result.
						cs /= 50;
						const int BoxSize = 10;
						const int BoxFiler = BoxSize * 2 + 1;

						for ( int y = 0; y < height; y++ ) {
							for ( int x = 0; x < width; x++ ) {
								int boxsum = (int)iImageUtils.BoxIntegral( FBoxImageData, 0, x - BoxSize, y - BoxSize, BoxFiler, BoxFiler );
								for ( int d = 0; d < dpt; d++ ) {
									float	fsum = iImageUtils.BoxIntegral( FIntegralData, d, x - BoxSize, y - BoxSize, BoxFiler, BoxFiler );
									FNoiseImage[x, y, d] = ( fsum / ( boxsum ) );
								}
							}
						}

						if ( value > 0 ) {
							for ( int y = 0; y < height; y++ ) {
								for ( int x = 0; x < width; x++ ) {
									for ( int d = 0; d < dpt; d++ ) {
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] + ( FSrcImage[x, y, d] - FNoiseImage[x, y, d] ) * 1f;
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] * ( 1 - cs ) + FNoiseImage[x, y, d] * cs;
									}
								}
							}
						} else {
							for ( int y = 0; y < height; y++ ) {
								for ( int x = 0; x < width; x++ ) {
									for ( int d = 0; d < dpt; d++ ) {
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] - ( FSrcImage[x, y, d] - FNoiseImage[x, y, d] ) * 1f;
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] * ( 1 - cs ) + FNoiseImage[x, y, d] * cs;
									}
								}
							}
						}
					} else if	( FType == PictBorderType.SPD_GR ) {
						// Identical to the SPD_OC branch.
						cs /= 50;
						const int BoxSize = 10;
						const int BoxFiler = BoxSize * 2 + 1;
						for ( int y = 0; y < height; y++ ) {
							for ( int x = 0; x < width; x++ ) {
								int boxsum = (int)iImageUtils.BoxIntegral( FBoxImageData, 0, x - BoxSize, y - BoxSize, BoxFiler, BoxFiler );
								for ( int d = 0; d < dpt; d++ ) {
									float	fsum = iImageUtils.BoxIntegral( FIntegralData, d, x - BoxSize, y - BoxSize, BoxFiler, BoxFiler );
									FNoiseImage[x, y, d] = ( fsum / ( boxsum ) );
								}
							}
						}

						if ( value > 0 ) {
							for ( int y = 0; y < height; y++ ) {
								for ( int x = 0; x < width; x++ ) {
									for ( int d = 0; d < dpt; d++ ) {
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] + ( FSrcImage[x, y, d] - FNoiseImage[x, y, d] ) * 1f;
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] * ( 1 - cs ) + FNoiseImage[x, y, d] * cs;
									}
								}
							}
						} else {
							for ( int y = 0; y < height; y++ ) {
								for ( int x = 0; x < width; x++ ) {
									for ( int d = 0; d < dpt; d++ ) {
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] - ( FSrcImage[x, y, d] - FNoiseImage[x, y, d] ) * 1f;
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] * ( 1 - cs ) + FNoiseImage[x, y, d] * cs;
									}
								}
							}
						}
					} else if	( FType == PictBorderType.SPD_MC ) {
						// Identical to the SPD_OC branch.
						cs /= 50;
						const int BoxSize = 10;
						const int BoxFiler = BoxSize * 2 + 1;
						for ( int y = 0; y < height; y++ ) {
							for ( int x = 0; x < width; x++ ) {
								int boxsum = (int)iImageUtils.BoxIntegral( FBoxImageData, 0, x - BoxSize, y - BoxSize, BoxFiler, BoxFiler );
								for ( int d = 0; d < dpt; d++ ) {
									float	fsum = iImageUtils.BoxIntegral( FIntegralData, d, x - BoxSize, y - BoxSize, BoxFiler, BoxFiler );
									FNoiseImage[x, y, d] = ( fsum / ( boxsum ) );
								}
							}
						}

						if ( value > 0 ) {
							for ( int y = 0; y < height; y++ ) {
								for ( int x = 0; x < width; x++ ) {
									for ( int d = 0; d < dpt; d++ ) {
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] + ( FSrcImage[x, y, d] - FNoiseImage[x, y, d] ) * 1f;
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] * ( 1 - cs ) + FNoiseImage[x, y, d] * cs;
									}
								}
							}
						} else {
							for ( int y = 0; y < height; y++ ) {
								for ( int x = 0; x < width; x++ ) {
									for ( int d = 0; d < dpt; d++ ) {
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] - ( FSrcImage[x, y, d] - FNoiseImage[x, y, d] ) * 1f;
										FNoiseImage[x, y, d]  = FSrcImage[x, y, d] * ( 1 - cs ) + FNoiseImage[x, y, d] * cs;
									}
								}
							}
						}
					} else if ( FType == PictBorderType.QLT_OC ) {
						// The QLT types filter FSrcFFT by copying only its four corner blocks,
						// which are the low frequencies of an unshifted spectrum, into a new iFFT.
						iFFT	noize_fft = new iFFT( width, height, dpt );

						// Value 0 restores a full copy of the source, alpha included.
						if ( value == 0 ) {
							FNoiseImage = new iImage( FSrcImage );
						} else {
							// Here cs is |value| without division. Each kept block is (size - size
							// * 0.018 * cs) / 2 wide, so a larger |value| keeps fewer frequencies.
							// Example: width 512 and value 10 give (int)92.16 = 92, then (512 -
							// 92) / 2 = 210 columns from each side.
							int cpx1 = (int)( (float)width * 0.9f * 0.02f * cs );
							int cpy1 = (int)( (float)height * 0.9f * 0.02f * cs );
							cpx1    = ( width  - cpx1 ) / 2;
							cpy1    = ( height - cpy1 ) / 2;
							// The four loops copy the top-left, top-right, bottom-left and
							// bottom-right blocks in that order, for each filtered channel.
							for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
								for( int ya = 0; ya < cpy1; ya++ ) {
									for( int xa = 0; xa < cpx1; xa++ ) {
										int pxa = ya * width + xa;
										noize_fft.Real[ss][pxa] = FSrcFFT.Real[ss][pxa];
										noize_fft.Imaginary[ss][pxa] = FSrcFFT.Imaginary[ss][pxa];
									}
								}
								for( int ya = 0; ya < cpy1; ya++ ) {
									for( int xb = width - cpx1; xb < width; xb++ ) {
										int pxb = ya * width + xb;
										noize_fft.Real[ss][pxb] = FSrcFFT.Real[ss][pxb];
										noize_fft.Imaginary[ss][pxb] = FSrcFFT.Imaginary[ss][pxb];
									}
								}
								for( int yb = height - cpy1; yb < height; yb++ ) {
									for( int xa = 0; xa < cpx1; xa++ ) {
										int pxa = yb * width + xa;
										noize_fft.Real[ss][pxa] = FSrcFFT.Real[ss][pxa];
										noize_fft.Imaginary[ss][pxa] = FSrcFFT.Imaginary[ss][pxa];
									}
								}
								for( int yb = height - cpy1; yb < height; yb++ ) {
									for( int xb = width - cpx1; xb < width; xb++ ) {
										int pxb = yb * width + xb;
										noize_fft.Real[ss][pxb] = FSrcFFT.Real[ss][pxb];
										noize_fft.Imaginary[ss][pxb] = FSrcFFT.Imaginary[ss][pxb];
									}
								}
							}
							// The inverse is unscaled, hence the division by width * height below.
							noize_fft.FFT2D( ( int )FFTDirection.INVERSE );
							// Negative values keep the low-pass image itself, a blur; positive
							// values use 2 * src - low-pass, an unsharp mask. Both are clamped to
							// 0..255.
							if( value < 0 ) {
								for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
									for( int yy = 0; yy < height; yy++ ) {
										for( int xx = 0; xx < width; xx++ ) {
											float	ff = noize_fft.Real[ss][yy * width + xx] / (width*height);
											FNoiseImage[xx, yy, ss] = ( float )Math.Min( Math.Max( ff, 0f ), 255f );
										}
									}
								}
							} else {
								for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
									for( int yy = 0; yy < height; yy++ ) {
										for( int xx = 0; xx < width; xx++ ) {
											float	ff = noize_fft.Real[ss][yy * width + xx] / (width*height);
											// Example: src 100 with low-pass 80 gives 120; src 250
											// with low-pass 200 gives 300, which is clamped to
											// 255.
											ff = FSrcImage[xx, yy, ss] * 2f - ff;
											FNoiseImage[xx, yy, ss] = ( float )Math.Min( Math.Max( ff, 0f ), 255f );
										}
									}
								}
							}
						}
					} else if ( FType == PictBorderType.QLT_BI ) {
						// Same corner-block filter as QLT_OC.
						iFFT	noize_fft = new iFFT( width, height, dpt );

						if ( value == 0 ) {
							FNoiseImage = new iImage( FSrcImage );
						} else {
							int cpx1 = (int)( (float)width * 0.9f * 0.02f * cs );
							int cpy1 = (int)( (float)height * 0.9f * 0.02f * cs );
							cpx1    = ( width  - cpx1 ) / 2;
							cpy1    = ( height - cpy1 ) / 2;
							for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
								for( int ya = 0; ya < cpy1; ya++ ) {
									for( int xa = 0; xa < cpx1; xa++ ) {
										int pxa = ya * width + xa;
										noize_fft.Real[ss][pxa] = FSrcFFT.Real[ss][pxa];
										noize_fft.Imaginary[ss][pxa] = FSrcFFT.Imaginary[ss][pxa];
									}
								}
								for( int ya = 0; ya < cpy1; ya++ ) {
									for( int xb = width - cpx1; xb < width; xb++ ) {
										int pxb = ya * width + xb;
										noize_fft.Real[ss][pxb] = FSrcFFT.Real[ss][pxb];
										noize_fft.Imaginary[ss][pxb] = FSrcFFT.Imaginary[ss][pxb];
									}
								}
								for( int yb = height - cpy1; yb < height; yb++ ) {
									for( int xa = 0; xa < cpx1; xa++ ) {
										int pxa = yb * width + xa;
										noize_fft.Real[ss][pxa] = FSrcFFT.Real[ss][pxa];
										noize_fft.Imaginary[ss][pxa] = FSrcFFT.Imaginary[ss][pxa];
									}
								}
								for( int yb = height - cpy1; yb < height; yb++ ) {
									for( int xb = width - cpx1; xb < width; xb++ ) {
										int pxb = yb * width + xb;
										noize_fft.Real[ss][pxb] = FSrcFFT.Real[ss][pxb];
										noize_fft.Imaginary[ss][pxb] = FSrcFFT.Imaginary[ss][pxb];
									}
								}
							}
							noize_fft.FFT2D( ( int )FFTDirection.INVERSE );
							if( value < 0 ) {
								for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
									for( int yy = 0; yy < height; yy++ ) {
										for( int xx = 0; xx < width; xx++ ) {
											float	ff = noize_fft.Real[ss][yy * width + xx] / (width*height);
											FNoiseImage[xx, yy, ss] = ( float )Math.Min( Math.Max( ff, 0f ), 255f );
										}
									}
								}
							} else {
								for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
									for( int yy = 0; yy < height; yy++ ) {
										for( int xx = 0; xx < width; xx++ ) {
											float	ff = noize_fft.Real[ss][yy * width + xx] / (width*height);
											ff = FSrcImage[xx, yy, ss] * 2f - ff;
											FNoiseImage[xx, yy, ss] = ( float )Math.Min( Math.Max( ff, 0f ), 255f );
										}
									}
								}
							}
						}
					} else if ( FType == PictBorderType.QLT_GR ) {
						// Same corner-block filter as QLT_OC.
						iFFT	noize_fft = new iFFT( width, height, dpt );

						if ( value == 0 ) {
							FNoiseImage = new iImage( FSrcImage );
						} else {
							int cpx1 = (int)( (float)width * 0.9f * 0.02f * cs );
							int cpy1 = (int)( (float)height * 0.9f * 0.02f * cs );
							cpx1     = ( width  - cpx1 ) / 2;
							cpy1     = ( height - cpy1 ) / 2;
							for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
								for( int ya = 0; ya < cpy1; ya++ ) {
									for( int xa = 0; xa < cpx1; xa++ ) {
										int pxa = ya * width + xa;
										noize_fft.Real[ss][pxa] = FSrcFFT.Real[ss][pxa];
										noize_fft.Imaginary[ss][pxa] = FSrcFFT.Imaginary[ss][pxa];
									}
								}
								for( int ya = 0; ya < cpy1; ya++ ) {
									for( int xb = width - cpx1; xb < width; xb++ ) {
										int pxb = ya * width + xb;
										noize_fft.Real[ss][pxb] = FSrcFFT.Real[ss][pxb];
										noize_fft.Imaginary[ss][pxb] = FSrcFFT.Imaginary[ss][pxb];
									}
								}
								for( int yb = height - cpy1; yb < height; yb++ ) {
									for( int xa = 0; xa < cpx1; xa++ ) {
										int pxa = yb * width + xa;
										noize_fft.Real[ss][pxa] = FSrcFFT.Real[ss][pxa];
										noize_fft.Imaginary[ss][pxa] = FSrcFFT.Imaginary[ss][pxa];
									}
								}
								for( int yb = height - cpy1; yb < height; yb++ ) {
									for( int xb = width - cpx1; xb < width; xb++ ) {
										int pxb = yb * width + xb;
										noize_fft.Real[ss][pxb] = FSrcFFT.Real[ss][pxb];
										noize_fft.Imaginary[ss][pxb] = FSrcFFT.Imaginary[ss][pxb];
									}
								}
							}
							noize_fft.FFT2D( ( int )FFTDirection.INVERSE );
							if( value < 0 ) {
								for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
									for( int yy = 0; yy < height; yy++ ) {
										for( int xx = 0; xx < width; xx++ ) {
											float	ff = noize_fft.Real[ss][yy * width + xx] / (width*height);
											FNoiseImage[xx, yy, ss] = ( float )Math.Min( Math.Max( ff, 0f ), 255f );
										}
									}
								}
							} else {
								for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
									for( int yy = 0; yy < height; yy++ ) {
										for( int xx = 0; xx < width; xx++ ) {
											float	ff = noize_fft.Real[ss][yy * width + xx] / (width*height);
											ff = FSrcImage[xx, yy, ss] * 2f - ff;
											FNoiseImage[xx, yy, ss] = ( float )Math.Min( Math.Max( ff, 0f ), 255f );
										}
									}
								}
							}
						}
					} else {
						// Reached by QLT_MC, and by any type not matched above; it uses the same
						// corner-block filter.
						iFFT	noize_fft = new iFFT( width, height, dpt );

						if ( value == 0 ) {
							FNoiseImage = new iImage( FSrcImage );
						} else {
							int cpx1 = (int)( (float)width * 0.9f * 0.02f * cs );
							int cpy1 = (int)( (float)height * 0.9f * 0.02f * cs );
							cpx1    = ( width  - cpx1 ) / 2;
							cpy1    = ( height - cpy1 ) / 2;
							for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
								for( int ya = 0; ya < cpy1; ya++ ) {
									for( int xa = 0; xa < cpx1; xa++ ) {
										int pxa = ya * width + xa;
										noize_fft.Real[ss][pxa] = FSrcFFT.Real[ss][pxa];
										noize_fft.Imaginary[ss][pxa] = FSrcFFT.Imaginary[ss][pxa];
									}
								}
								for( int ya = 0; ya < cpy1; ya++ ) {
									for( int xb = width - cpx1; xb < width; xb++ ) {
										int pxb = ya * width + xb;
										noize_fft.Real[ss][pxb] = FSrcFFT.Real[ss][pxb];
										noize_fft.Imaginary[ss][pxb] = FSrcFFT.Imaginary[ss][pxb];
									}
								}
								for( int yb = height - cpy1; yb < height; yb++ ) {
									for( int xa = 0; xa < cpx1; xa++ ) {
										int pxa = yb * width + xa;
										noize_fft.Real[ss][pxa] = FSrcFFT.Real[ss][pxa];
										noize_fft.Imaginary[ss][pxa] = FSrcFFT.Imaginary[ss][pxa];
									}
								}
								for( int yb = height - cpy1; yb < height; yb++ ) {
									for( int xb = width - cpx1; xb < width; xb++ ) {
										int pxb = yb * width + xb;
										noize_fft.Real[ss][pxb] = FSrcFFT.Real[ss][pxb];
										noize_fft.Imaginary[ss][pxb] = FSrcFFT.Imaginary[ss][pxb];
									}
								}
							}
							noize_fft.FFT2D( ( int )FFTDirection.INVERSE );
							if( value < 0 ) {
								for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
									for( int yy = 0; yy < height; yy++ ) {
										for( int xx = 0; xx < width; xx++ ) {
											float	ff = noize_fft.Real[ss][yy * width + xx] / (width*height);
											FNoiseImage[xx, yy, ss] = ( float )Math.Min( Math.Max( ff, 0f ), 255f );
										}
									}
								}
							} else {
								for( int ss = 0; ss < dpt; ss++ ) { //DEPTH
									for( int yy = 0; yy < height; yy++ ) {
										for( int xx = 0; xx < width; xx++ ) {
											float	ff = noize_fft.Real[ss][yy * width + xx] / (width*height);
											ff = FSrcImage[xx, yy, ss] * 2f - ff;
											FNoiseImage[xx, yy, ss] = ( float )Math.Min( Math.Max( ff, 0f ), 255f );
										}
									}
								}
							}
						}
					}
					// The Data1 result is shown as the source blended with FNoiseImage, not with
					// an edge image.
					this.ipbOutputImage.Image = this.CreateOutputImage( FSrcImage, FNoiseImage, sigma, alp ).GetBitmap();
					// FOldNo tells the final re-blend branch which pair of images to combine.
					FOldNo = no;
				} else if ( no == DataNo.Data2 ) {
					// Data2 applies a Gaussian weight to a clone of FSrcFFT, so the stored source
					// spectrum stays untouched. FSrcFFT exists only for QLT types.
					int width     = FSrcImage.Width;
					int height    = FSrcImage.Height;
					int dpt       = FSrcImage.Depth;
					int real_dpt  =	dpt >= 3 ? 3 : dpt;
					float cs = (float)value;
					if ( cs < 0 ) cs *= -1;
					// a is the Gaussian width in normalized frequency and shrinks as |value|
					// grows. With value 0 it would be infinite, but that case returns before a is
					// used.
					float a = 0.2f / cs;
					int	cpx = FSrcFFT.Width / 2;
					int	cpy = FSrcFFT.Height / 2;
					iFFT	hpf_fft  = FSrcFFT.Clone();

					if ( value == 0 ) {
						FNoiseImage = new iImage( FSrcImage );
					} else {
						if ( value < 0 ) {
							for ( int ss = 0; ss < real_dpt; ss++ ) {
								for ( int yy = 0; yy < cpy; yy++ ) {
									// u and v measure the distance from the nearest DC corner of
									// the unshifted spectrum, scaled so that 1 is the Nyquist
									// frequency at the center. The four loops cover the four
									// quadrants.
									float u = 2.0f * yy / height;
									for ( int xx = 0; xx < cpx; xx++ ) {
										float v = 2.0f * xx / width;
										// Negative values multiply by f, a low-pass. Example:
										// value -10 gives a = 0.02, so at u = 0.2, v = 0 the
										// weight is exp(-0.04 / 0.04) ≈ 0.37.
										float f = (float)Math.Exp( -( v * v + u * u ) / ( 2.0f * a ) );
										hpf_fft.Real[ss][yy * width + xx] *= f;
										hpf_fft.Imaginary[ss][yy * width + xx] *= f;
									}
									for ( int xx = cpx; xx < width; xx++ ) {
										float v = 2.0f * ( width - xx ) / width;
										float f = (float)Math.Exp( -( v * v + u * u ) / ( 2.0f * a ) );
										hpf_fft.Real[ss][yy * width + xx] *= f;
										hpf_fft.Imaginary[ss][yy * width + xx] *= f;
									}
								}
								for ( int yy = cpy; yy < height; yy++ ) {
									float u = 2.0f * ( height - yy ) / height;
									for ( int xx = 0; xx < cpx; xx++ ) {
										float v = 2.0f * xx / width;
										float f = (float)Math.Exp( -( v * v + u * u ) / ( 2.0f * a ) );
										hpf_fft.Real[ss][yy * width + xx] *= f;
										hpf_fft.Imaginary[ss][yy * width + xx] *= f;
									}
									for ( int xx = cpx; xx < width; xx++ ) {
										float v = 2.0f * ( width - xx ) / width;
										float f = (float)Math.Exp( -( v * v + u * u ) / ( 2.0f * a ) );
										hpf_fft.Real[ss][yy * width + xx] *= f;
										hpf_fft.Imaginary[ss][yy * width + xx] *= f;
									}
								}
							}
						}
						else {
							for ( int ss = 0; ss < real_dpt; ss++ ) {
								for ( int yy = 0; yy < cpy; yy++ ) {
									float u = 2.0f * yy / height;
									for ( int xx = 0; xx < cpx; xx++ ) {
										float v = 2.0f * xx / width;
										float f = (float)Math.Exp( -( v * v + u * u ) / ( 2.0f * a ) );
										// Positive values add (1 - f) times the coefficient, for a
										// weight of 2 - f: unchanged at DC and up to double at
										// high frequencies, which sharpens.
										hpf_fft.Real[ss][yy * width + xx] += hpf_fft.Real[ss][yy * width + xx] * (1 - f);
										hpf_fft.Imaginary[ss][yy * width + xx] += hpf_fft.Imaginary[ss][yy * width + xx] * (1 - f);
									}
									for ( int xx = cpx; xx < width; xx++ ) {
										float v = 2.0f * ( width - xx ) / width;
										float f = (float)Math.Exp( -( v * v + u * u ) / ( 2.0f * a ) );
										hpf_fft.Real[ss][yy * width + xx] += hpf_fft.Real[ss][yy * width + xx] * (1 - f);
										hpf_fft.Imaginary[ss][yy * width + xx] += hpf_fft.Imaginary[ss][yy * width + xx] * (1 - f);
									}
								}
								for ( int yy = cpy; yy < height; yy++ ) {
									float u = 2.0f * ( height - yy ) / height;
									for ( int xx = 0; xx < cpx; xx++ ) {
										float v = 2.0f * xx / width;
										float f = (float)Math.Exp( -( v * v + u * u ) / ( 2.0f * a ) );
										hpf_fft.Real[ss][yy * width + xx] += hpf_fft.Real[ss][yy * width + xx] * (1 - f);
										hpf_fft.Imaginary[ss][yy * width + xx] += hpf_fft.Imaginary[ss][yy * width + xx] * (1 - f);
									}
									for ( int xx = cpx; xx < width; xx++ ) {
										float v = 2.0f * ( width - xx ) / width;
										float f = (float)Math.Exp( -( v * v + u * u ) / ( 2.0f * a ) );
										hpf_fft.Real[ss][yy * width + xx] += hpf_fft.Real[ss][yy * width + xx] * (1 - f);
										hpf_fft.Imaginary[ss][yy * width + xx] += hpf_fft.Imaginary[ss][yy * width + xx] * (1 - f);
									}
								}
							}
						}

						//IFFT
						hpf_fft.FFT2D( ( int )FFTDirection.INVERSE );

						for ( int ss = 0; ss < real_dpt; ss++ ) {
							for ( int yy = 0; yy < height; yy++ ) {
								for ( int xx = 0; xx < width; xx++ ) {
									// Dividing by -(width * height) here and negating again below
									// cancels to the usual scaling by width * height. Only the
									// first three channels are rebuilt.
									hpf_fft.Real[ss][yy * width + xx] = (hpf_fft.Real[ss][yy * width + xx] / -(width * height));
								}
							}
						}

						for ( int ss = 0; ss < real_dpt; ss++ ) {
							for ( int yy = 0; yy < height; yy++ ) {
								for ( int xx = 0; xx < width; xx++ ) {
									// The value is clamped to 0..255 before it is stored in
									// FNoiseImage.
									float	ff = -hpf_fft.Real[ss][yy * width + xx];
									FNoiseImage[xx, yy, ss] = ( float )Math.Min( Math.Max( ff, 0f ), 255f );
								}
							}
						}
					}
					this.ipbOutputImage.Image = this.CreateOutputImage( FSrcImage, FNoiseImage, sigma, alp ).GetBitmap();
					FOldNo = no;
				} else if ( ( no == DataNo.Data3 ) || ( no == DataNo.Data4 ) || ( no == DataNo.Data5 ) ) {
					// The edge threshold is value * 0.25 on the 0..255 amplitude scale; for
					// example, 100 gives 25. The edge image is then blended over FNoiseImage.
					this.FEdgeImage   = this.DetectEdgePixelBar( no, (float)((float)value*0.25f) );
					this.ipbOutputImage.Image = this.CreateOutputImage( this.FNoiseImage, this.FEdgeImage, sigma, alp ).GetBitmap();
					FOldNo = no;
				} else {
					// Any other DataNo, such as the sigma and alpha items read above, only
					// re-blends. After Data1 it combines the source with FNoiseImage, otherwise
					// FNoiseImage with the last FEdgeImage.
					if ( FOldNo == DataNo.Data1 ) {
						this.ipbOutputImage.Image = this.CreateOutputImage( this.FSrcImage, this.FNoiseImage, sigma, alp ).GetBitmap();
					} else {
						this.ipbOutputImage.Image = this.CreateOutputImage( this.FNoiseImage, this.FEdgeImage, sigma, alp ).GetBitmap();
					}
				}
			} catch {
				Console.WriteLine( "iPictBorderForm::DataChange 例外エラー" );
				MessageBox.Show( "イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error" );
			}
		}

		/// <summary>
		/// GrayScaleに変換
		/// </summary>
		private iImage ToGrayscale( iImage src )
		{
			int width     = src.Width;
			int height    = src.Height;
			int src_depth = src.Depth;
			// dst starts as a copy, so alpha carries over unchanged, and one-channel input passes
			// through as it is.
			iImage dst = new iImage( src );
			// The three color channels are replaced by their plain average; for example, (30, 60,
			// 90) becomes 60.
			if ( src_depth >= 3 ) {
				for ( int yy = 0; yy < height; yy++ ) {
					for ( int xx = 0; xx < width; xx++ ) {
						dst[xx, yy, 0] =
						dst[xx, yy, 1] =
						dst[xx, yy, 2] = ( src[xx, yy, 0] + src[xx, yy, 1] + src[xx, yy, 2] ) / 3;
					}
				}
			} else {
				for ( int yy = 0; yy < height; yy++ ) {
					for ( int xx = 0; xx < width; xx++ ) {
						dst[xx, yy] = src[xx, yy];
					}
				}
			}
			return dst;
		}

		/// <summary>
		/// 2値に変換
		/// </summary>
		private iImage ToBinary( iImage src )
		{
			int width     = src.Width;
			int height    = src.Height;
			int src_depth = src.Depth;
			iImage dst  = new iImage( src );
			// dst2 is a one-channel gray image clamped to 0..255, so its integer value can index
			// the 256-bin histogram.
			iImage dst2 = new iImage( dst.Width, dst.Height );
			int[,] hist = new int[1, 256];
			if ( src_depth >= 3 ) {
				for ( int yy = 0; yy < height; yy++ ) {
					for ( int xx = 0; xx < width; xx++ ) {
						dst2[xx, yy] = ( src[xx, yy, 0] + src[xx, yy, 1] + src[xx, yy, 2] ) / 3;
						dst2[xx, yy] = dst2[xx, yy] <= 255 ? dst2[xx, yy] : 255;
						dst2[xx, yy] = dst2[xx, yy] >= 0 ? dst2[xx, yy] : 0;
						hist[0, (int)dst2[xx, yy]]++;
					}
				}
			} else {
				for ( int yy = 0; yy < height; yy++ ) {
					for ( int xx = 0; xx < width; xx++ ) {
						dst2[xx, yy] = src[xx, yy];
						dst2[xx, yy] = dst2[xx, yy] <= 255 ? dst2[xx, yy] : 255;
						dst2[xx, yy] = dst2[xx, yy] >= 0 ? dst2[xx, yy] : 0;
						hist[0, (int)dst2[xx, yy]]++;
					}
				}
			}

			// thr becomes the first gray level whose cumulative count exceeds half the pixels, the
			// median.
			int tsum = 0;
			int thr = 0;
			int last = (int)( width * height * 0.5 );
			for ( int ii = 0; ii < 256; ii++ ) {
				tsum += hist[0, ii];
				if ( tsum > last ) {
					thr = ii;
					break;
				}
			}
			// Alpha, if any, stays as copied from src.
			if ( src_depth >= 3 ) {
				for ( int yy = 0; yy < height; yy++ ) {
					for ( int xx = 0; xx < width; xx++ ) {
						// Pixels at or below 75% of the median become black and the rest white.
						// Example: a median of 120 puts the cut at 90. If every pixel has the same
						// nonzero level, all become white.
						if ( dst2[xx, yy] <= thr * 0.75f ) {
							dst[xx, yy, 0] =
							dst[xx, yy, 1] =
							dst[xx, yy, 2] = 0;
						} else {
							dst[xx, yy, 0] =
							dst[xx, yy, 1] =
							dst[xx, yy, 2] = 255;
						}
					}
				}
			} else {
				for ( int yy = 0; yy < height; yy++ ) {
					for ( int xx = 0; xx < width; xx++ ) {
						if ( dst2[xx, yy] <= thr * 0.75f ) {
							dst[xx, yy] = 0;
						} else {
							dst[xx, yy] = 255;
						}
					}
				}
			}
			return dst;
		}

		/// <summary>
		/// 出力イメージの作成
		/// </summary>
		/// <param name="src1">元画像</param>
		/// <param name="src2">重ねる画像</param>
		/// <param name="reverse">反転率</param>
		/// <param name="alpha">合成率</param>
		/// <returns>出力画像</returns>
		private unsafe iImage CreateOutputImage( iImage src1, iImage src2, float reverse, float alpha )
		{
			// Both inputs are walked below as planar float arrays, with offsets taken from the
			// size of dst, so they must match that size; the minimums only size dst.
			int width  = Math.Min( src1.Width , src2.Width  );
			int height = Math.Min( src1.Height, src2.Height );
			int kai    = Math.Min( src1.Depth,  src2.Depth  );
			iImage dst = null;
			iImage src_2 = null;

			// src2 is copied, binarized or grayed according to the type; src1 is used as it is.
			switch ( this.FType ) {
				case PictBorderType.SPD_OC:
				case PictBorderType.SPD_MC:
				case PictBorderType.QLT_OC:
				case PictBorderType.QLT_MC:
					src_2 = new iImage( src2 );
					break;
				case PictBorderType.SPD_BI:
				case PictBorderType.QLT_BI:
					src_2 = this.ToBinary( src2 );
					break;
				case PictBorderType.SPD_GR:
				case PictBorderType.QLT_GR:
					src_2 = this.ToGrayscale( src2 );
					break;
			}

			try {
				dst = new iImage( width, height, kai );
				// With four channels, the alpha plane starts at 3 * width * height in the planar
				// layout and is copied straight from src1; then only three planes are blended.
				if ( kai >= 4 ) {
					int uiIndex = 3 * width * height;
					fixed ( float* wdde = &dst.myData[uiIndex] )
					fixed ( float* wds  = &src1.myData[uiIndex] ) {
						float* dd  = wdde;
						float* ds  = wds;
						for ( int ii = width * height; ii > 0; --ii ) {
							*dd = *ds;
							++dd; ++ds;
						}
					} // fixed
					kai = 3;
				}
				// The first three planes of dst, src1 and src_2 are walked in step, one float per
				// channel and pixel.
				fixed ( float* wdde = &dst.myData[0] )
				fixed ( float* wds  = &src1.myData[0] )
				fixed ( float* wse2 = &src_2.myData[0] ) {
					float* dd   = wdde;
					float* ds   = wds;
					float* se2  = wse2;
					for ( int ii = width * height * kai; ii > 0; --ii ) {
						// reverse mixes src2 with its inverse: 1 keeps it, 0 inverts it, and 0.5
						// gives a flat 127.5. alpha then blends that over src1. Example: src1 200,
						// src2 0, reverse 0 and alpha 0.5 give 200 * 0.5 + 255 * 0.5 = 227.5.
						float ff1 = (*se2) * reverse + ( 255f - (*se2) ) * ( 1.0f - reverse );
						*dd = ( *ds ) * ( 1.0f - alpha ) + ff1 * alpha;
						++dd; ++ds; ++se2;
					}
				} // fixed
			} catch (Exception e) {
				Console.WriteLine( "iFilterBase::Overlay(iImage, iImage, float)[{0}]", e.Message );
				throw e;
			}

			// When the constructor mirror-padded the input, Unexpand of that same FMirrorImage is
			// applied to the result before it is shown.
			if ( this.FMirrorImage != null ) {
				return this.FMirrorImage.Unexpand( dst );
			}
			return dst;
		}

		/// <summary>
		/// エッジ抽出
		/// </summary>
		/// <param name="no">処理種別</param>
		/// <param name="scale">閾値</param>
		/// <returns>エッジ画像iImage</returns>
		public iImage DetectEdgePixelBar( DataNo no, float scale )
		{
			// Traces edges from FAmp and FDirection with one of three rules chosen by no. Edge
			// pixels take FNoiseImage colors for OC types and black for the others; all other
			// pixels are white.
			int width  = this.FAmp.Width;
			int height = this.FAmp.Height;
			int depth;
			if		( this.FAmp.Depth == 4 ) 
				 depth = this.FAmp.Depth-1;
			else depth = this.FAmp.Depth;

			iImage image = new iImage( width, height, this.FAmp.Depth );
			// White is no edge, as the untraced one-pixel frame must stay
			image.Fill( 255 );
			if	( this.FAmp.Depth == 4 ) {
				for ( int yy = 0; yy < height; yy++ ) {
					for ( int xx = 0; xx < width; xx++ ) {
						image[xx, yy, 3] = 255;
					}
				}
			}

			// aa keeps the color channel count, used later to copy the traced channel.
			int aa = depth;

	//白黒２値の場合は0だけ輪郭つけて残りはコピー
			if ( ( this.FType == PictBorderType.SPD_BI ) || 
					 ( this.FType == PictBorderType.QLT_BI ) ) {
				// Binary types trace only channel 0; the other channels are filled from it after
				// the loop.
				depth = 1;
			} 
	//カラーの場合は３色全部とく


			for ( int ds = 0; ds < depth; ds++ ) {
				// The one-pixel border is never traced and stays white.
				for ( int yy = 1; yy < height - 1; yy++ ) {
					int ixnc = 1 + yy * width;
					for ( int xx = 1; xx < width - 1; xx++, ixnc++ ) {
						float am = this.FAmp[xx, yy, ds];
						// Pixels below the threshold are never edges.
						if ( am < scale ) {
							image[xx, yy, ds] = 255;
						} else {
							float dn = 0, dp = 0; // Initial value
							// The direction code picks the two neighbors along the gradient, dn on
							// one side and dp on the other. Code 1 compares left and right, codes
							// 4 and 64 compare above and below, and the rest compare diagonals.
							int dirx = (int)this.FDirection[xx, yy, ds];
							switch ( dirx ) {
							case 1: dn = this.FAmp[xx - 1, yy, ds]; dp = this.FAmp[xx + 1, yy, ds]; break;
							case 2: dn = this.FAmp[xx - 1, yy - 1, ds]; dp = this.FAmp[xx + 1, yy + 1, ds]; break;
							case 4: dn = this.FAmp[xx, yy - 1, ds]; dp = this.FAmp[xx, yy + 1, ds]; break;
							case 8: dn = this.FAmp[xx + 1, yy - 1, ds]; dp = this.FAmp[xx - 1, yy + 1, ds]; break;
							case 16: dn = this.FAmp[xx + 1, yy, ds]; dp = this.FAmp[xx - 1, yy, ds]; break;
							case 32: dn = this.FAmp[xx + 1, yy + 1, ds]; dp = this.FAmp[xx - 1, yy - 1, ds]; break;
							case 64: dn = this.FAmp[xx, yy + 1, ds]; dp = this.FAmp[xx, yy - 1, ds]; break;
							case 128: dn = this.FAmp[xx - 1, yy + 1, ds]; dp = this.FAmp[xx + 1, yy - 1, ds]; break;
							}

							if ( ( this.FType == PictBorderType.SPD_OC ) ||
									 ( this.FType == PictBorderType.QLT_OC ) ) {
								switch ( no ) {
									case DataNo.Data3:
										// Data3 is non-maximum suppression: the pixel must be at
										// least its dn neighbor and strictly above dp, which gives
										// one-pixel-wide lines. On a plateau of equal amplitudes,
										// only a pixel whose dp neighbor is lower survives.
										if ( am >= dn && am > dp ) {
											image[xx, yy, ds] = FNoiseImage[xx, yy, ds];
										} else {
											image[xx, yy, ds] = 255;
										}
										break;
									case DataNo.Data4:
										// Data4 needs only one of the two comparisons, so it keeps
										// more pixels and draws thicker lines.
										if ( am >= dn || am > dp ) {
											image[xx, yy, ds] = FNoiseImage[xx, yy, ds];
										} else {
											image[xx, yy, ds] = 255;
										}
										break;
									case DataNo.Data5:
										// Amplitudes are never negative and am is at least the
										// threshold here. With a threshold above zero, Data5
										// therefore marks every pixel over the threshold.
										if ( ( am + dn + dp ) > 0 ) {
											image[xx, yy, ds] = FNoiseImage[xx, yy, ds];
										} else {
											image[xx, yy, ds] = 255;
										}
										break;
								}
							} else {
								switch ( no ) {
									case DataNo.Data3:
										if ( am >= dn && am > dp ) {
											image[xx, yy, ds] = 0;
										} else {
											image[xx, yy, ds] = 255;
										}
										break;
									case DataNo.Data4:
										if ( am >= dn || am > dp ) {
											image[xx, yy, ds] = 0;
										} else {
											image[xx, yy, ds] = 255;
										}
										break;
									case DataNo.Data5:
										if ( ( am + dn + dp ) > 0 ) {
											image[xx, yy, ds] = 0;
										} else {
											image[xx, yy, ds] = 255;
										}
										break;
								}
							}
						}
					}
				}
			}
			// For binary types, the traced channel 0 is copied into channels 1 up to aa - 1,
			// leaving alpha alone.
			if ( ( FType == PictBorderType.SPD_BI ) ||
					 ( FType == PictBorderType.QLT_BI ) ) {
				for ( int dy = 0; dy < height; dy++ ) {
					for ( int dx = 0; dx < width; dx++ ) {
						for ( int dds = 1; dds < aa; dds++ ) {
							image[dx, dy, dds] = image[dx, dy];
						}
					}
				}
			}
			return image;
		}
		#endregion

		/// <summary>
		/// A parsed percentage or Fit is applied, then focus is cleared. The flag makes the Leave
		/// that follows skip re-applying the value, and Leave clears the flag.
		/// </summary>
		private void tscbScale_SelectedIndexChanged( object sender, EventArgs e )
		{
			double   dd;
			if ( StringCheckScale( out dd ) ) {
				ipbOutputImage.ImageScale = dd;
				ipbOutputImage.ZoomMode   = iPictureBox.EmZoomMode.Normal;
				m_ScaleLeave = true;
				this.ActiveControl = null;
			} else if ( tscbScale.Text.CompareTo( "Fit" ) == 0 ) {
				ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
				m_ScaleLeave = true;
				this.ActiveControl = null;
			}
		}

		private void tscbScale_Leave( object sender, EventArgs e )
		{
			// Typed text is applied when focus leaves, unless the flag set by SelectedIndexChanged
			// says it was just applied.
			if ( !m_ScaleLeave ) {
				double   dd;
				if ( StringCheckScale( out dd ) ) {
					ipbOutputImage.ImageScale = dd;
					ipbOutputImage.ZoomMode   = iPictureBox.EmZoomMode.Normal;
				} else if ( tscbScale.Text.CompareTo( "Fit" ) == 0 ) {
					ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
				}
			} else
				m_ScaleLeave = false;
		}

		private void tscbScale_KeyDown( object sender, KeyEventArgs e )
		{
			// iPictUtil.NumberCheck runs first on every key; Enter applies the typed value without
			// leaving the box.
			iPictUtil.NumberCheck( e );
			
			if ( e.KeyCode == Keys.Return ) {
				double   dd;
				if ( StringCheckScale( out dd ) ) {
					ipbOutputImage.ImageScale = dd;
					ipbOutputImage.ZoomMode   = iPictureBox.EmZoomMode.Normal;
				} else if ( tscbScale.Text.CompareTo( "Fit" ) == 0 ) {
					ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
				}
			}
		}

		private bool StringCheckScale( out double scale )
		{
			// Parses the combo text as a percentage: the % sign is dropped and at least one digit
			// is required, so Fit returns false and callers test for it separately.
			String work = this.tscbScale.Text;
			work = work.Replace( "%", "" );
			Match      m1    = Regex.Match( work, "[0-9]" );
			if ( !m1.Success ) {
				scale = 0;
				return false;
			}

			double	dd;
			// The parsed number is made positive, clamped to 1..2400, written back with a % sign
			// and returned as a factor. Example: 250 gives 2.5, 5000 gives 24, and 0.5 gives 0.01.
			if ( Double.TryParse( work, System.Globalization.NumberStyles.Any, null, out dd ) ) {
				scale = dd;
				scale = Math.Abs( scale ); 
				if ( scale > 2400 ) scale = 2400;
				else if ( scale < 1 ) scale = 1;
				this.tscbScale.Text = scale.ToString() + '%';
				scale = scale / 100;
				return true;
			}
			// Text that has a digit but does not parse, such as 1x2, clears the box.
			scale = 0;
			tscbScale.Text = "";
			return false;
		}

		private void tbcMain_SelectedIndexChanged( object sender, EventArgs e )
		{
			// The tool form is shown only while the output tab is selected.
			if ( this.tbcMain.SelectedIndex == 0 ) { //入力画像ならツール非表示
				this.FToolForm.Visible = false;
			} else {
				this.FToolForm.Visible = true;
			}
		}

		private void tsbOK_Click( object sender, EventArgs e )
		{
			// OK lets EndFixed set OK or Cancel depending on whether an output image exists.
			this.EndFixed( true );
		}

		private void tsbCancel_Click( object sender, EventArgs e )
		{
			// Cancel closes without setting DialogResult.
			this.EndFixed( false );
		}

		private void tsbCopy_Click( object sender, EventArgs e )
		{
			this.ClipboardCopy();
		}

		private void tsmenuCopy_Click(object sender, EventArgs e)
		{
			ClipboardCopy();
		}

	} // public partial class iPictBorderForm : Form
} // namespace briveZa
