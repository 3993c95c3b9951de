/*
 * Shows one picture split into colour channels, in a 6-column by 4-row grid of label-plus-picture
 * tiles inside a panel that fills the form. ColorType picks one of four modes and sets the title.
 * AddImage then resizes the picture, builds every channel bitmap through iUtility.iImage and
 * iImageUtils, and calls ControlResize, which places and titles the tiles for that mode. Call
 * ColorType before AddImage, because both branch on m_colorType. Double-clicking a tile animates
 * an overlay picture box on a timer until it fills the panel, and double-clicking the overlay
 * animates it back. Closing the window only hides it unless m_closed is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace briveZa
{
    public class iPictAllColorForm : Form {
        /// <summary>
        /// True while the overlay is zooming in or fills the panel, false while the grid is shown
        /// or the overlay is shrinking back; it picks the timer branch and tells Resize whether to
        /// lay out the grid.
        /// </summary>
        private bool   m_Dock;
        /// <summary>
        /// Layout and image mode: 0 and 1 show RGB/YCC/HSL/XYZ/LAB/CMYK channels in two row orders,
        /// 2 and any other value show hue and saturation views with two orders of the Yellow and
        /// Magenta rows.
        /// </summary>
        private int    m_colorType;
        /// <summary>
        /// While false, FormClosing cancels every close and hides the form instead; the owner must
        /// set it to true before the form can really close.
        /// </summary>
        public bool    m_closed = false;
        /// <summary>
        /// Flag reported by IsShow; only the Show(bool) and Hide(bool) overloads write it, so it
        /// does not follow Visible.
        /// </summary>
        public bool    m_bShow = false;
        /// <summary>
        /// Animation start X; each tick places the overlay at this plus m_locLenX times the easing
        /// factor.
        /// </summary>
        private float  m_locX;
        private float  m_locY;
        /// <summary>
        /// Distance the overlay moves by the end of the animation; a negative value moves it toward
        /// the panel origin.
        /// </summary>
        private float  m_locLenX;
        private float  m_locLenY;
        /// <summary>
        /// Animation start size; each tick adds m_sizeLenW/H times the easing factor.
        /// </summary>
        private float  m_sizeW;
        private float  m_sizeH;
        /// <summary>
        /// Size change by the end of the animation; it is negative when shrinking back to a tile.
        /// </summary>
        private float  m_sizeLenW;
        private float  m_sizeLenH;
        /// <summary>
        /// Tile whose image was zoomed; the zoom-out branch reads its location and size as the
        /// target rectangle.
        /// </summary>
        private Control m_control;
        /// <summary>
        /// Panel size when the zoom began; on zoom-out a different size means the grid is stale and
        /// must be laid out again.
        /// </summary>
        private Size m_plSize;
        /// <summary>
        /// Animation angle in degrees, reset to 0 on each double-click and raised by 15 per tick.
        /// </summary>
        private int m_deg;

        /// <summary>
        /// Container that owns the timer, so Dispose releases the timer with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PictureBox pbRGB_RGB;
        private Label lblRGB_RGB;
        private Label lblRGB_R;
        private PictureBox pbRGB_R;
        private Label lblRGB_G;
        private PictureBox pbRGB_G;
        private Label lblRGB_B;
        private PictureBox pbRGB_B;
        private Label lblYCC_Cb;
        private PictureBox pbYCC_Cb;
        private Label lblYCC_Cr;
        private PictureBox pbYCC_Cr;
        private Label lblYCC_Y;
        private PictureBox pbYCC_Y;
        private Label lblYCC_YCC;
        private PictureBox pbYCC_YCC;
        private Label lblHSL_L;
        private PictureBox pbHSL_L;
        private Label lblHSL_S;
        private PictureBox pbHSL_S;
        private Label lblHSL_H;
        private PictureBox pbHSL_H;
        private Label lblHSL_HSL;
        private PictureBox pbHSL_HSL;
        private Label lblXYZ_Z;
        private PictureBox pbXYZ_Z;
        private Label lblXYZ_Y;
        private PictureBox pbXYZ_Y;
        private Label lblXYZ_X;
        private PictureBox pbXYZ_X;
        private Label lblXYZ_XYZ;
        private PictureBox pbXYZ_XYZ;
        private Label lblLAB_B;
        private PictureBox pbLAB_B;
        private Label lblLAB_A;
        private PictureBox pbLAB_A;
        private Label lblLAB_L;
        private PictureBox pbLAB_L;
        private Label lblLAB_LAB;
        private PictureBox pbLAB_LAB;
        private Label lblCMYK_K;
        private PictureBox pbCMYK_K;
        private Label lblCMYK_Y;
        private PictureBox pbCMYK_Y;
        private Label lblCMYK_M;
        private PictureBox pbCMYK_M;
        private Label lblCMYK_C;
        private PictureBox pbCMYK_C;
        /// <summary>
        /// Panel that fills the form and holds all tiles and the overlay; its client size drives
        /// ControlResize and the zoom target.
        /// </summary>
        private Panel plAllImage;
        /// <summary>
        /// Drives the zoom animation; it is enabled only by ControlDoubleClick and disabled by
        /// timer1_Tick once the angle passes 90.
        /// </summary>
        private Timer timer1;
        /// <summary>
        /// Overlay picture box that shows the zoomed image; it is hidden while the grid is shown.
        /// </summary>
        private PictureBox pbScale;

        public iPictAllColorForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the mode and sets the window title. It does not lay out the grid again, so the
        /// new mode shows only after AddImage or a resize calls ControlResize. Every value other
        /// than 0, 1 and 2 falls into the last title and, elsewhere, the last branch.
        /// </summary>
        public void ColorType( int colorType ) {
            m_colorType = colorType;
            if ( m_colorType == 0 ) {
                this.Text = "iPictColorCheck[RGB]";
            } else if ( m_colorType == 1 ) {
                this.Text = "iPictColorCheck[YCC]";
            } else if ( m_colorType == 2 ) {
                this.Text = "iPictColorCheck[HSL_A]";
            } else {
                this.Text = "iPictColorCheck[HSL_B]";
            }
        }

        /// <summary>
        /// Fits the image inside w by h while keeping its aspect ratio, using the smaller of the
        /// two scale factors. For example, 400x200 into 100x100 gives factors 0.25 and 0.5, so 0.25
        /// and 100x50; the casts truncate any fractions.
        /// </summary>
        private Bitmap createThumbnail( Image img, int w, int h ) {
            float wScale = (float)w / (float)img.Width;
            float hScale = (float)h / (float)img.Height;

            float scale = Math.Min( wScale, hScale );
            int newW = (int)( img.Width * scale );
            int newH = (int)( img.Height * scale );

            return new Bitmap( img, newW, newH );
        }

        /// <summary>
        /// Starts in grid mode with the overlay hidden so it does not cover a tile.
        /// </summary>
        private void iPictAllColorForm_Load(object sender, EventArgs e) {
            m_Dock = false;
            pbScale.Visible = false;
        }

        /// <summary>
        /// While zoomed, the docked overlay follows the panel by itself, and the zoom-out branch of
        /// ControlDoubleClick lays out the grid again if the panel size has changed meanwhile.
        /// </summary>
        private void iPictAllColorForm_Resize(object sender, EventArgs e) {
            if ( !m_Dock ) {
                ControlResize();
            }
        }

        /// <summary>
        /// Returns the flag last passed to Show(bool) or Hide(bool), not whether the form is
        /// actually visible.
        /// </summary>
        public bool IsShow() {
            return m_bShow;
        }

        /// <summary>
        /// Records the caller's flag as given, then shows the form.
        /// </summary>
        public void Show( bool flg ) {
            m_bShow = flg;
            Show();
        }

        /// <summary>
        /// Records the caller's flag as given, so Hide(true) would store true, then hides the form.
        /// </summary>
        public void Hide( bool flg ) {
            m_bShow = flg;
            Hide();
        }

        /// <summary>
        /// Sizes cells from the panel: six columns with five 6-pixel gaps and two 14-pixel margins,
        /// and four rows of 12-pixel title plus picture. For a 662x385 panel, picW = (662-58)/6 =
        /// 100 and picH = (385-28)/4 - 12 = 89 - 12 = 77.
        /// </summary>
        public void ControlResize() {
            int titleH = 12;  // Itle height
            int margin = 14;
            int spcW   = 6;
            int locX = margin;
            int locY = margin;

            // Integer division drops the remainder, so the last column can end a few pixels short
            // of the right margin.
            int picW = ( plAllImage.Width  - ( spcW * 5 + margin * 2 ) ) / 6;
            int picH = ( plAllImage.Height - margin * 2 ) / 4 - titleH;
            // Each column starts again at the top margin. Every SetControlSize call returns the
            // bottom edge of the control it placed, and the next control starts there, so rows sit
            // with no vertical gap: with picH 77, labels land at 14, 103, 192 and 281. Mode 0 puts
            // each space's composite on top; the CMYK column has no composite, so C, M, Y and K
            // fill its four rows.
            if ( m_colorType == 0 ) {
                locY = SetControlSize( lblRGB_RGB, locX, locY, picW, titleH, "RGB" );
                locY = SetControlSize( pbRGB_RGB,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_R, locX, locY, picW, titleH, "R" );
                locY = SetControlSize( pbRGB_R,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_G, locX, locY, picW, titleH, "G" );
                locY = SetControlSize( pbRGB_G,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_B, locX, locY, picW, titleH, "B" );
                locY = SetControlSize( pbRGB_B,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblYCC_YCC, locX, locY, picW, titleH, "YCC" );
                locY = SetControlSize( pbYCC_YCC,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Y, locX, locY, picW, titleH, "Y" );
                locY = SetControlSize( pbYCC_Y,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Cr, locX, locY, picW, titleH, "Cr" );
                locY = SetControlSize( pbYCC_Cr,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Cb, locX, locY, picW, titleH, "Cb" );
                locY = SetControlSize( pbYCC_Cb,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblHSL_HSL, locX, locY, picW, titleH, "HSL" );
                locY = SetControlSize( pbHSL_HSL,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_H, locX, locY, picW, titleH, "H" );
                locY = SetControlSize( pbHSL_H,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_S, locX, locY, picW, titleH, "S" );
                locY = SetControlSize( pbHSL_S,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_L, locX, locY, picW, titleH, "L" );
                locY = SetControlSize( pbHSL_L,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblXYZ_XYZ, locX, locY, picW, titleH, "XYZ" );
                locY = SetControlSize( pbXYZ_XYZ,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_X, locX, locY, picW, titleH, "X" );
                locY = SetControlSize( pbXYZ_X,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_Y, locX, locY, picW, titleH, "Y" );
                locY = SetControlSize( pbXYZ_Y,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_Z, locX, locY, picW, titleH, "Z" );
                locY = SetControlSize( pbXYZ_Z,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblLAB_LAB, locX, locY, picW, titleH, "LAB" );
                locY = SetControlSize( pbLAB_LAB,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_L, locX, locY, picW, titleH, "L" );
                locY = SetControlSize( pbLAB_L,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_A, locX, locY, picW, titleH, "A" );
                locY = SetControlSize( pbLAB_A,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_B, locX, locY, picW, titleH, "B" );
                locY = SetControlSize( pbLAB_B,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblCMYK_C, locX, locY, picW, titleH, "C" );
                locY = SetControlSize( pbCMYK_C,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_M, locX, locY, picW, titleH, "M" );
                locY = SetControlSize( pbCMYK_M,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_Y, locX, locY, picW, titleH, "Y" );
                locY = SetControlSize( pbCMYK_Y,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_K, locX, locY, picW, titleH, "K" );
                locY = SetControlSize( pbCMYK_K,  locX, locY, picW, picH );
            } else if ( m_colorType == 1 ) {
                locY = SetControlSize( lblRGB_RGB, locX, locY, picW, titleH, "RGB" );
                locY = SetControlSize( pbRGB_RGB,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_G, locX, locY, picW, titleH, "G" );
                locY = SetControlSize( pbRGB_G,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_R, locX, locY, picW, titleH, "R" );
                locY = SetControlSize( pbRGB_R,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_B, locX, locY, picW, titleH, "B" );
                locY = SetControlSize( pbRGB_B,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblYCC_YCC, locX, locY, picW, titleH, "YCC" );
                locY = SetControlSize( pbYCC_YCC,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Y, locX, locY, picW, titleH, "Y" );
                locY = SetControlSize( pbYCC_Y,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Cr, locX, locY, picW, titleH, "Cr" );
                locY = SetControlSize( pbYCC_Cr,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Cb, locX, locY, picW, titleH, "Cb" );
                locY = SetControlSize( pbYCC_Cb,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblHSL_HSL, locX, locY, picW, titleH, "HSL" );
                locY = SetControlSize( pbHSL_HSL,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_L, locX, locY, picW, titleH, "L" );
                locY = SetControlSize( pbHSL_L,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_S, locX, locY, picW, titleH, "S" );
                locY = SetControlSize( pbHSL_S,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_H, locX, locY, picW, titleH, "H" );
                locY = SetControlSize( pbHSL_H,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblXYZ_XYZ, locX, locY, picW, titleH, "XYZ" );
                locY = SetControlSize( pbXYZ_XYZ,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_Y, locX, locY, picW, titleH, "Y" );
                locY = SetControlSize( pbXYZ_Y,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_X, locX, locY, picW, titleH, "X" );
                locY = SetControlSize( pbXYZ_X,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_Z, locX, locY, picW, titleH, "Z" );
                locY = SetControlSize( pbXYZ_Z,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblLAB_LAB, locX, locY, picW, titleH, "LAB" );
                locY = SetControlSize( pbLAB_LAB,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_L, locX, locY, picW, titleH, "L" );
                locY = SetControlSize( pbLAB_L,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_A, locX, locY, picW, titleH, "A" );
                locY = SetControlSize( pbLAB_A,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_B, locX, locY, picW, titleH, "B" );
                locY = SetControlSize( pbLAB_B,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblCMYK_K, locX, locY, picW, titleH, "K" );
                locY = SetControlSize( pbCMYK_K,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_M, locX, locY, picW, titleH, "M" );
                locY = SetControlSize( pbCMYK_M,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_C, locX, locY, picW, titleH, "C" );
                locY = SetControlSize( pbCMYK_C,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_Y, locX, locY, picW, titleH, "Y" );
                locY = SetControlSize( pbCMYK_Y,  locX, locY, picW, picH );
            } else if ( m_colorType == 2 ) {
                locY = SetControlSize( lblRGB_RGB, locX, locY, picW, titleH, "RGB" );
                locY = SetControlSize( pbRGB_RGB,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_R, locX, locY, picW, titleH, "Hue" );
                locY = SetControlSize( pbRGB_R,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_G, locX, locY, picW, titleH, "Saturation" );
                locY = SetControlSize( pbRGB_G,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_B, locX, locY, picW, titleH, "Luminance" );
                locY = SetControlSize( pbRGB_B,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblYCC_YCC, locX, locY, picW, titleH, "HueColor" );
                locY = SetControlSize( pbYCC_YCC,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Y, locX, locY, picW, titleH, "Green" );
                locY = SetControlSize( pbYCC_Y,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Cr, locX, locY, picW, titleH, "Cyan" );
                locY = SetControlSize( pbYCC_Cr,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Cb, locX, locY, picW, titleH, "Blue" );
                locY = SetControlSize( pbYCC_Cb,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblHSL_HSL, locX, locY, picW, titleH, "HueGray" );
                locY = SetControlSize( pbHSL_HSL,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_H, locX, locY, picW, titleH, "Yellow" );
                locY = SetControlSize( pbHSL_H,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_S, locX, locY, picW, titleH, "Red" );
                locY = SetControlSize( pbHSL_S,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_L, locX, locY, picW, titleH, "Magenta" );
                locY = SetControlSize( pbHSL_L,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblXYZ_XYZ, locX, locY, picW, titleH, "SaturColor" );
                locY = SetControlSize( pbXYZ_XYZ,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_X, locX, locY, picW, titleH, "Green" );
                locY = SetControlSize( pbXYZ_X,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_Y, locX, locY, picW, titleH, "Cyan" );
                locY = SetControlSize( pbXYZ_Y,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_Z, locX, locY, picW, titleH, "Blue" );
                locY = SetControlSize( pbXYZ_Z,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblLAB_LAB, locX, locY, picW, titleH, "SaturGray" );
                locY = SetControlSize( pbLAB_LAB,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_L, locX, locY, picW, titleH, "Yellow" );
                locY = SetControlSize( pbLAB_L,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_A, locX, locY, picW, titleH, "Red" );
                locY = SetControlSize( pbLAB_A,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_B, locX, locY, picW, titleH, "Magenta" );
                locY = SetControlSize( pbLAB_B,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblCMYK_K, locX, locY, picW, titleH, "KeyPlate" );
                locY = SetControlSize( pbCMYK_K,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_Y, locX, locY, picW, titleH, "Yellow" );
                locY = SetControlSize( pbCMYK_Y,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_C, locX, locY, picW, titleH, "Cyan" );
                locY = SetControlSize( pbCMYK_C,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_M, locX, locY, picW, titleH, "Magenta" );
                locY = SetControlSize( pbCMYK_M,  locX, locY, picW, picH );
            } else {
                locY = SetControlSize( lblRGB_RGB, locX, locY, picW, titleH, "RGB" );
                locY = SetControlSize( pbRGB_RGB,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_R, locX, locY, picW, titleH, "Hue" );
                locY = SetControlSize( pbRGB_R,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_G, locX, locY, picW, titleH, "Saturation" );
                locY = SetControlSize( pbRGB_G,  locX, locY, picW, picH );

                locY = SetControlSize( lblRGB_B, locX, locY, picW, titleH, "Luminance" );
                locY = SetControlSize( pbRGB_B,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblYCC_YCC, locX, locY, picW, titleH, "HueColor" );
                locY = SetControlSize( pbYCC_YCC,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Y, locX, locY, picW, titleH, "Green" );
                locY = SetControlSize( pbYCC_Y,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Cr, locX, locY, picW, titleH, "Cyan" );
                locY = SetControlSize( pbYCC_Cr,  locX, locY, picW, picH );

                locY = SetControlSize( lblYCC_Cb, locX, locY, picW, titleH, "Blue" );
                locY = SetControlSize( pbYCC_Cb,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblHSL_HSL, locX, locY, picW, titleH, "HueGray" );
                locY = SetControlSize( pbHSL_HSL,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_H, locX, locY, picW, titleH, "Magenta" );
                locY = SetControlSize( pbHSL_H,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_S, locX, locY, picW, titleH, "Red" );
                locY = SetControlSize( pbHSL_S,  locX, locY, picW, picH );

                locY = SetControlSize( lblHSL_L, locX, locY, picW, titleH, "Yellow" );
                locY = SetControlSize( pbHSL_L,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblXYZ_XYZ, locX, locY, picW, titleH, "SaturColor" );
                locY = SetControlSize( pbXYZ_XYZ,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_X, locX, locY, picW, titleH, "Green" );
                locY = SetControlSize( pbXYZ_X,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_Y, locX, locY, picW, titleH, "Cyan" );
                locY = SetControlSize( pbXYZ_Y,  locX, locY, picW, picH );

                locY = SetControlSize( lblXYZ_Z, locX, locY, picW, titleH, "Blue" );
                locY = SetControlSize( pbXYZ_Z,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblLAB_LAB, locX, locY, picW, titleH, "SaturGray" );
                locY = SetControlSize( pbLAB_LAB,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_L, locX, locY, picW, titleH, "Magenta" );
                locY = SetControlSize( pbLAB_L,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_A, locX, locY, picW, titleH, "Red" );
                locY = SetControlSize( pbLAB_A,  locX, locY, picW, picH );

                locY = SetControlSize( lblLAB_B, locX, locY, picW, titleH, "Yellow" );
                locY = SetControlSize( pbLAB_B,  locX, locY, picW, picH );

                locY = margin;
                locX += picW + spcW;
                locY = SetControlSize( lblCMYK_K, locX, locY, picW, titleH, "KeyPlate" );
                locY = SetControlSize( pbCMYK_K,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_M, locX, locY, picW, titleH, "Magenta" );
                locY = SetControlSize( pbCMYK_M,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_C, locX, locY, picW, titleH, "Cyan" );
                locY = SetControlSize( pbCMYK_C,  locX, locY, picW, picH );

                locY = SetControlSize( lblCMYK_Y, locX, locY, picW, titleH, "Yellow" );
                locY = SetControlSize( pbCMYK_Y,  locX, locY, picW, picH );
            }
        }

        /// <summary>
        /// Places a control at the given point and size and returns its bottom edge, so calls can
        /// be chained down a column.
        /// </summary>
        private int SetControlSize( Control control, int locX, int locY, int SizeW, int SizeH ) {
            control.Location = new Point( locX, locY );
            control.Size = new Size( SizeW, SizeH );
            return locY + SizeH;
        }

        /// <summary>
        /// Same as the overload above, but also replaces the control's text, which is how each mode
        /// relabels the shared tiles.
        /// </summary>
        private int SetControlSize( Control control, int locX, int locY, int SizeW, int SizeH, string title ) {
            control.Location = new Point( locX, locY );
            control.Size = new Size( SizeW, SizeH );
            control.Text = title;
            return locY + SizeH;
        }

        /// <summary>
        /// Scales the source to a cell sized from the primary screen, not from the panel, so tiles
        /// stay sharp when the form is enlarged or a tile is zoomed; the Zoom size mode shrinks
        /// them to fit. For a 1920x1080 screen, maxPicW = (1920-58)/6 = 310 and maxPicH =
        /// (1080-28)/4 - 12 = 251, so a 1000x500 image takes scale 0.31 and becomes 310x155.
        /// </summary>
        public void AddImage( Image simg ) {
            int titleH = 12;  // Itle height
            int margin = 14;
            int spcW   = 6;

            Screen scr = Screen.PrimaryScreen;
            Rectangle r = scr.Bounds;

            int dw = r.Width;
            int dh = r.Height;

            int maxPicW = ( dw - ( spcW * 5 + margin * 2 ) ) / 6;
            int maxPicH = ( dh - margin * 2 ) / 4 - titleH;
            double wScale = (double)maxPicW / (double)simg.Width;
            double hScale = (double)maxPicH / (double)simg.Height;

            // The scale is not capped at 1, so a small source is enlarged; a 100x50 image on that
            // screen becomes 310x155 as well.
            double scale = Math.Min( wScale, hScale );
            int newW     = (int)( scale * simg.Width );
            int newH     = (int)( scale * simg.Height );

            // Every tile below is derived from this one resized copy, so all panes share its pixel
            // size.
            iUtility.iImage inImg = new iUtility.iImage( new Bitmap( simg, newW, newH ) );

            // Modes 0 and 1 get identical images; only ControlResize's row order differs. Index 0
            // to 2 picks the three channels of each converted image, and CMYK supplies four
            // channels, 0 to 3, but no composite.
            if ( m_colorType == 0 || m_colorType == 1 ) {
                pbRGB_RGB.Image = inImg.GetBitmap();
                pbRGB_R.Image = inImg.GetOneColorBitmap( 0 );
                pbRGB_G.Image = inImg.GetOneColorBitmap( 1 );
                pbRGB_B.Image = inImg.GetOneColorBitmap( 2 );

                iUtility.iImage imgYcc = iUtility.iImageUtils.Rgb2Ycc(inImg);
                pbYCC_YCC.Image = imgYcc.GetBitmap();
                pbYCC_Y.Image = imgYcc.GetOneColorBitmap( 0 );
                pbYCC_Cr.Image = imgYcc.GetOneColorBitmap( 1 );
                pbYCC_Cb.Image = imgYcc.GetOneColorBitmap( 2 );

                iUtility.iImage imgHsl = iUtility.iImageUtils.Rgb2Hsl( inImg );
                pbHSL_HSL.Image = imgHsl.GetBitmap();
                pbHSL_H.Image = imgHsl.GetOneColorBitmap( 0 );
                pbHSL_S.Image = imgHsl.GetOneColorBitmap( 1 );
                pbHSL_L.Image = imgHsl.GetOneColorBitmap( 2 );

                iUtility.iImage imgXyz = iUtility.iImageUtils.Rgb2Xyz( inImg );
                pbXYZ_XYZ.Image = imgXyz.GetBitmap();
                pbXYZ_X.Image = imgXyz.GetOneColorBitmap( 0 );
                pbXYZ_Y.Image = imgXyz.GetOneColorBitmap( 1 );
                pbXYZ_Z.Image = imgXyz.GetOneColorBitmap( 2 );

                iUtility.iImage imgLab = iUtility.iImageUtils.Rgb2Lab( inImg );
                pbLAB_LAB.Image = imgLab.GetBitmap();
                pbLAB_L.Image = imgLab.GetOneColorBitmap( 0 );
                pbLAB_A.Image = imgLab.GetOneColorBitmap( 1 );
                pbLAB_B.Image = imgLab.GetOneColorBitmap( 2 );

                iUtility.iImage imgCmyk = iUtility.iImageUtils.Rgb2Cmyk( inImg );
                pbCMYK_C.Image = imgCmyk.GetOneColorBitmap( 0 );
                pbCMYK_M.Image = imgCmyk.GetOneColorBitmap( 1 );
                pbCMYK_Y.Image = imgCmyk.GetOneColorBitmap( 2 );
                pbCMYK_K.Image = imgCmyk.GetOneColorBitmap( 3 );
            } else if ( m_colorType == 2 ) {
                pbRGB_RGB.Image = inImg.GetBitmap();
                iUtility.iImage imgHsl= iUtility.iImageUtils.Rgb2Hsl( inImg );
                pbRGB_R.Image = imgHsl.GetOneColorBitmap( 0 );
                pbRGB_G.Image = imgHsl.GetOneColorBitmap( 1 );
                pbRGB_B.Image = imgHsl.GetOneColorBitmap( 2 );

                pbYCC_YCC.Image = iUtility.iImageUtils.GetHueColorBitmap( inImg );
                pbYCC_Y.Image = iUtility.iImageUtils.GetHueGreenBitmap( imgHsl );
                pbYCC_Cr.Image = iUtility.iImageUtils.GetHueCyanBitmap( imgHsl );
                pbYCC_Cb.Image = iUtility.iImageUtils.GetHueBlueBitmap( imgHsl );

                // Both boxes hold the same Image object as the hue tile, so that bitmap appears
                // twice in the grid.
                pbHSL_HSL.Image = pbRGB_R.Image;
                pbHSL_H.Image = iUtility.iImageUtils.GetHueYellowBitmap( imgHsl );
                pbHSL_S.Image = iUtility.iImageUtils.GetHueRedBitmap( imgHsl );
                pbHSL_L.Image = iUtility.iImageUtils.GetHueMagentaBitmap( imgHsl );

                pbXYZ_XYZ.Image = iUtility.iImageUtils.GetSatColorBitmap( inImg );
                pbXYZ_X.Image = iUtility.iImageUtils.GetSatGreenBitmap( inImg );
                pbXYZ_Y.Image = iUtility.iImageUtils.GetSatCyanBitmap( inImg );
                pbXYZ_Z.Image = iUtility.iImageUtils.GetSatBlueBitmap( inImg );

                // The same bitmap is shared with the saturation tile, as above for hue.
                pbLAB_LAB.Image = pbRGB_G.Image;
                pbLAB_L.Image = iUtility.iImageUtils.GetSatYellowBitmap( inImg );
                pbLAB_A.Image = iUtility.iImageUtils.GetSatRedBitmap( inImg );
                pbLAB_B.Image = iUtility.iImageUtils.GetSatMagentaBitmap( inImg );

                iUtility.iImage imgCmyk= iUtility.iImageUtils.Rgb2Cmyk( inImg );
                // The CMYK plates use the overloads that take a tint colour and a flag; K uses the
                // one without a colour.
                pbCMYK_C.Image = imgCmyk.GetOneColorBitmap( 0, Color.Cyan, false );
                pbCMYK_M.Image = imgCmyk.GetOneColorBitmap( 1, Color.Magenta, false );
                pbCMYK_Y.Image = imgCmyk.GetOneColorBitmap( 2, Color.Yellow, false );
                pbCMYK_K.Image = imgCmyk.GetOneColorBitmap( 3, false );
            } else {
                pbRGB_RGB.Image = inImg.GetBitmap();
                iUtility.iImage imgHsl= iUtility.iImageUtils.Rgb2Hsl( inImg );
                pbRGB_R.Image = imgHsl.GetOneColorBitmap( 0 );
                pbRGB_G.Image = imgHsl.GetOneColorBitmap( 1 );
                pbRGB_B.Image = imgHsl.GetOneColorBitmap( 2 );

                pbYCC_YCC.Image = iUtility.iImageUtils.GetHueColorBitmap( inImg );
                pbYCC_Y.Image = iUtility.iImageUtils.GetHueGreenBitmap( imgHsl );
                pbYCC_Cr.Image = iUtility.iImageUtils.GetHueCyanBitmap( imgHsl );
                pbYCC_Cb.Image = iUtility.iImageUtils.GetHueBlueBitmap( imgHsl );

                pbHSL_HSL.Image = pbRGB_R.Image;
                pbHSL_H.Image = iUtility.iImageUtils.GetHueMagentaBitmap( imgHsl );
                pbHSL_S.Image = iUtility.iImageUtils.GetHueRedBitmap( imgHsl );
                pbHSL_L.Image = iUtility.iImageUtils.GetHueYellowBitmap( imgHsl );

                pbXYZ_XYZ.Image = iUtility.iImageUtils.GetSatColorBitmap( inImg );
                pbXYZ_X.Image = iUtility.iImageUtils.GetSatGreenBitmap( inImg );
                pbXYZ_Y.Image = iUtility.iImageUtils.GetSatCyanBitmap( inImg );
                pbXYZ_Z.Image = iUtility.iImageUtils.GetSatBlueBitmap( inImg );

                pbLAB_LAB.Image = pbRGB_G.Image;
                pbLAB_L.Image = iUtility.iImageUtils.GetSatMagentaBitmap( inImg );
                pbLAB_A.Image = iUtility.iImageUtils.GetSatRedBitmap( inImg );
                pbLAB_B.Image = iUtility.iImageUtils.GetSatYellowBitmap( inImg );

                iUtility.iImage imgCmyk= iUtility.iImageUtils.Rgb2Cmyk( inImg );
                pbCMYK_C.Image = imgCmyk.GetOneColorBitmap( 0, Color.Cyan, false );
                pbCMYK_M.Image = imgCmyk.GetOneColorBitmap( 1, Color.Magenta, false );
                pbCMYK_Y.Image = imgCmyk.GetOneColorBitmap( 2, Color.Yellow, false );
                pbCMYK_K.Image = imgCmyk.GetOneColorBitmap( 3, false );
            }
            // Laying out after the images are set keeps positions and titles in step with
            // m_colorType, even if ColorType was called after the last layout.
            ControlResize();
        }

        /// <summary>
        /// Unless m_closed is set, the close is cancelled and the form is only hidden. Zoom state
        /// is reset and every tile shown first, so the form reopens on the grid. Hide(false) also
        /// clears the IsShow flag.
        /// </summary>
        private void iPictAllColorForm_FormClosing(object sender, FormClosingEventArgs e) {
            if ( !m_closed ) {
                m_Dock = false;
                pbScale.Visible = false;
                ControlVisible( true );
                e.Cancel = true;
                this.Hide( false );
            }
        }

        /// <summary>
        /// Shared DoubleClick handler for every tile and for the overlay. With no zoom active, the
        /// sender is a tile: the overlay is put exactly over it and grows to the panel. Otherwise
        /// the sender is the overlay, which shrinks back onto the remembered tile. For a tile at
        /// (120,26), 100x77, in a 662x385 panel, the move is (-120,-26) and the growth (562,308),
        /// so the final rectangle is 0,0,662,385.
        /// </summary>
        private void ControlDoubleClick(object sender, EventArgs e) {
            Control ctl = (Control)sender;
            if ( !m_Dock ) {
                ControlVisible( false );
                // The cast assumes every control wired to this handler is a PictureBox.
                pbScale.Image = ((PictureBox)ctl).Image;
                pbScale.Location = ctl.Location;
                pbScale.Size = ctl.Size;
                pbScale.Visible = true;

                m_control = ctl;
                m_locX = ctl.Location.X;
                m_locY = ctl.Location.Y;
                // Negated location, so start plus the full move lands the overlay at the panel's
                // top-left corner.
                m_locLenX = -ctl.Location.X;
                m_locLenY = -ctl.Location.Y;
                m_sizeW = ctl.Size.Width;
                m_sizeH = ctl.Size.Height;
                m_sizeLenW = plAllImage.Width  - ctl.Size.Width;
                m_sizeLenH = plAllImage.Height - ctl.Size.Height;
                m_plSize = plAllImage.Size;
                m_Dock = true;
                m_deg = 0;
                // The first tick uses angle 0, so the animation starts exactly on the tile's
                // rectangle.
                timer1.Interval = 10;
                timer1.Enabled = true;
            } else {
                // Docking is turned off first, since a docked control's size is set by its parent
                // and would ignore the new width and height.
                pbScale.Dock = DockStyle.None;
                pbScale.Width = plAllImage.Width;
                pbScale.Height = plAllImage.Height;
                // Resize skipped ControlResize while zoomed, so tile positions are stale if the
                // panel changed size; laying out again makes the shrink target match the current
                // grid.
                if ( m_plSize.Width != plAllImage.Width || m_plSize.Height != plAllImage.Height ) {
                    ControlResize();
                }
                // The grid is shown before the shrink starts so it appears behind the shrinking
                // overlay.
                ControlVisible( true );
                // Shrinking runs from the panel rectangle at the origin to the tile: the move
                // equals the tile's location and the size change is tile minus panel, usually
                // negative.
                m_locLenX = m_control.Location.X;
                m_locLenY = m_control.Location.Y;
                m_locX = 0;
                m_locY = 0;
                m_sizeLenW = m_control.Size.Width  - plAllImage.Width;
                m_sizeLenH = m_control.Size.Height - plAllImage.Height;
                m_sizeW = plAllImage.Width;
                m_sizeH = plAllImage.Height;
                m_Dock = false;
                m_deg = 0;
                timer1.Interval = 10;
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Shows or hides all 24 titles and 24 tiles. In mode 2 only, the third and fifth columns'
        /// top label and box are left as they are.
        /// </summary>
        private void ControlVisible( bool flg ) {
            lblRGB_RGB.Visible = flg;
            lblRGB_R.Visible   = flg;
            lblRGB_G.Visible   = flg;
            lblRGB_B.Visible   = flg;

            lblYCC_YCC.Visible = flg;
            lblYCC_Y.Visible   = flg;
            lblYCC_Cr.Visible  = flg;
            lblYCC_Cb.Visible  = flg;

            if ( m_colorType != 2 ) lblHSL_HSL.Visible = flg;
            lblHSL_H.Visible   = flg;
            lblHSL_S.Visible   = flg;
            lblHSL_L.Visible   = flg;

            lblXYZ_XYZ.Visible = flg;
            lblXYZ_X.Visible   = flg;
            lblXYZ_Y.Visible   = flg;
            lblXYZ_Z.Visible   = flg;

            if ( m_colorType != 2 ) lblLAB_LAB.Visible = flg;
            lblLAB_L.Visible   = flg;
            lblLAB_A.Visible   = flg;
            lblLAB_B.Visible   = flg;

            lblCMYK_C.Visible  = flg;
            lblCMYK_M.Visible  = flg;
            lblCMYK_Y.Visible  = flg;
            lblCMYK_K.Visible  = flg;

            pbRGB_RGB.Visible = flg;
            pbRGB_R.Visible   = flg;
            pbRGB_G.Visible   = flg;
            pbRGB_B.Visible   = flg;

            pbYCC_YCC.Visible = flg;
            pbYCC_Y.Visible = flg;
            pbYCC_Cr.Visible = flg;
            pbYCC_Cb.Visible = flg;

            if ( m_colorType != 2 ) pbHSL_HSL.Visible = flg;
            pbHSL_H.Visible = flg;
            pbHSL_S.Visible = flg;
            pbHSL_L.Visible = flg;

            pbXYZ_XYZ.Visible = flg;
            pbXYZ_X.Visible = flg;
            pbXYZ_Y.Visible = flg;
            pbXYZ_Z.Visible = flg;

            if ( m_colorType != 2 ) pbLAB_LAB.Visible = flg;
            pbLAB_L.Visible = flg;
            pbLAB_A.Visible = flg;
            pbLAB_B.Visible = flg;

            pbCMYK_C.Visible = flg;
            pbCMYK_M.Visible = flg;
            pbCMYK_Y.Visible = flg;
            pbCMYK_K.Visible = flg;
        }

        /// <summary>
        /// Eases the overlay between the start and end rectangles by sin(angle), with the angle at
        /// 0, 15, ..., 90, which gives seven ticks. At 30 degrees the factor is 0.5, so a zoom from
        /// x=120 to 0 is at x=60; at 90 it is 1 and the end rectangle is exact. Fractions are
        /// truncated to whole pixels.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            double angle  = m_deg * Math.PI / 180;
            double factor = Math.Sin( angle );

            double dx = m_locLenX  * factor;
            double dy = m_locLenY  * factor;
            double dw = m_sizeLenW * factor;
            double dh = m_sizeLenH * factor;

            if ( m_Dock ) {
                pbScale.Size     = new Size( (int)( m_sizeW + dw ), (int)( m_sizeH + dh ) );
                pbScale.Location = new Point( (int)( m_locX + dx ), (int)( m_locY + dy ) );

                m_deg += 15;
                // Stops once the angle passes 90, after the tick that drew factor 1. Docking to
                // Fill keeps the zoomed overlay sized to the panel when the form is resized.
                if ( 90 < m_deg ) {
                    timer1.Enabled = false;
                    pbScale.Dock = DockStyle.Fill;
                }
            } else {
                pbScale.Size     = new Size( (int)( m_sizeW + dw ), (int)( m_sizeH + dh ) );
                pbScale.Location = new Point( (int)( m_locX + dx ), (int)( m_locY + dy ) );

                m_deg += 15;
                // When the shrink finishes, the overlay is hidden, leaving the grid tile it landed
                // on.
                if ( 90 < m_deg ) {
                    timer1.Enabled = false;
                    pbScale.Visible = false;
                }
            }
        }

        /// <summary>
        /// Releases the component container, which owns the timer, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the 24 label and picture-box pairs at a default 100x70 grid for a 662x385 client
        /// area. It connects every picture box, the overlay included, to ControlDoubleClick, and
        /// connects the timer, FormClosing, Load and Resize handlers. The overlay is added to the
        /// panel first, which puts it at the front of the z-order above the tiles. The form has a
        /// 600x400 minimum size.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pbRGB_RGB = new System.Windows.Forms.PictureBox();
            this.lblRGB_RGB = new System.Windows.Forms.Label();
            this.lblRGB_R = new System.Windows.Forms.Label();
            this.pbRGB_R = new System.Windows.Forms.PictureBox();
            this.lblRGB_G = new System.Windows.Forms.Label();
            this.pbRGB_G = new System.Windows.Forms.PictureBox();
            this.lblRGB_B = new System.Windows.Forms.Label();
            this.pbRGB_B = new System.Windows.Forms.PictureBox();
            this.lblYCC_Cb = new System.Windows.Forms.Label();
            this.pbYCC_Cb = new System.Windows.Forms.PictureBox();
            this.lblYCC_Cr = new System.Windows.Forms.Label();
            this.pbYCC_Cr = new System.Windows.Forms.PictureBox();
            this.lblYCC_Y = new System.Windows.Forms.Label();
            this.pbYCC_Y = new System.Windows.Forms.PictureBox();
            this.lblYCC_YCC = new System.Windows.Forms.Label();
            this.pbYCC_YCC = new System.Windows.Forms.PictureBox();
            this.lblHSL_L = new System.Windows.Forms.Label();
            this.pbHSL_L = new System.Windows.Forms.PictureBox();
            this.lblHSL_S = new System.Windows.Forms.Label();
            this.pbHSL_S = new System.Windows.Forms.PictureBox();
            this.lblHSL_H = new System.Windows.Forms.Label();
            this.pbHSL_H = new System.Windows.Forms.PictureBox();
            this.lblHSL_HSL = new System.Windows.Forms.Label();
            this.pbHSL_HSL = new System.Windows.Forms.PictureBox();
            this.lblXYZ_Z = new System.Windows.Forms.Label();
            this.pbXYZ_Z = new System.Windows.Forms.PictureBox();
            this.lblXYZ_Y = new System.Windows.Forms.Label();
            this.pbXYZ_Y = new System.Windows.Forms.PictureBox();
            this.lblXYZ_X = new System.Windows.Forms.Label();
            this.pbXYZ_X = new System.Windows.Forms.PictureBox();
            this.lblXYZ_XYZ = new System.Windows.Forms.Label();
            this.pbXYZ_XYZ = new System.Windows.Forms.PictureBox();
            this.lblLAB_B = new System.Windows.Forms.Label();
            this.pbLAB_B = new System.Windows.Forms.PictureBox();
            this.lblLAB_A = new System.Windows.Forms.Label();
            this.pbLAB_A = new System.Windows.Forms.PictureBox();
            this.lblLAB_L = new System.Windows.Forms.Label();
            this.pbLAB_L = new System.Windows.Forms.PictureBox();
            this.lblLAB_LAB = new System.Windows.Forms.Label();
            this.pbLAB_LAB = new System.Windows.Forms.PictureBox();
            this.lblCMYK_K = new System.Windows.Forms.Label();
            this.pbCMYK_K = new System.Windows.Forms.PictureBox();
            this.lblCMYK_Y = new System.Windows.Forms.Label();
            this.pbCMYK_Y = new System.Windows.Forms.PictureBox();
            this.lblCMYK_M = new System.Windows.Forms.Label();
            this.pbCMYK_M = new System.Windows.Forms.PictureBox();
            this.lblCMYK_C = new System.Windows.Forms.Label();
            this.pbCMYK_C = new System.Windows.Forms.PictureBox();
            this.plAllImage = new System.Windows.Forms.Panel();
            this.pbScale = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbRGB_RGB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRGB_R)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRGB_G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRGB_B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYCC_Cb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYCC_Cr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYCC_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYCC_YCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHSL_L)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHSL_S)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHSL_H)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHSL_HSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXYZ_Z)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXYZ_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXYZ_X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXYZ_XYZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLAB_B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLAB_A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLAB_L)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLAB_LAB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCMYK_K)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCMYK_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCMYK_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCMYK_C)).BeginInit();
            this.plAllImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScale)).BeginInit();
            this.SuspendLayout();
            // 
            // pbRGB_RGB
            // 
            this.pbRGB_RGB.Location = new System.Drawing.Point(12, 24);
            this.pbRGB_RGB.Name = "pbRGB_RGB";
            this.pbRGB_RGB.Size = new System.Drawing.Size(100, 70);
            this.pbRGB_RGB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRGB_RGB.TabIndex = 1;
            this.pbRGB_RGB.TabStop = false;
            this.pbRGB_RGB.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblRGB_RGB
            // 
            this.lblRGB_RGB.Location = new System.Drawing.Point(12, 9);
            this.lblRGB_RGB.Name = "lblRGB_RGB";
            this.lblRGB_RGB.Size = new System.Drawing.Size(100, 12);
            this.lblRGB_RGB.TabIndex = 5;
            this.lblRGB_RGB.Text = "RGB";
            this.lblRGB_RGB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRGB_R
            // 
            this.lblRGB_R.Location = new System.Drawing.Point(12, 101);
            this.lblRGB_R.Name = "lblRGB_R";
            this.lblRGB_R.Size = new System.Drawing.Size(100, 12);
            this.lblRGB_R.TabIndex = 7;
            this.lblRGB_R.Text = "R";
            this.lblRGB_R.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbRGB_R
            // 
            this.pbRGB_R.Location = new System.Drawing.Point(12, 116);
            this.pbRGB_R.Name = "pbRGB_R";
            this.pbRGB_R.Size = new System.Drawing.Size(100, 70);
            this.pbRGB_R.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRGB_R.TabIndex = 6;
            this.pbRGB_R.TabStop = false;
            this.pbRGB_R.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblRGB_G
            // 
            this.lblRGB_G.Location = new System.Drawing.Point(12, 193);
            this.lblRGB_G.Name = "lblRGB_G";
            this.lblRGB_G.Size = new System.Drawing.Size(100, 12);
            this.lblRGB_G.TabIndex = 9;
            this.lblRGB_G.Text = "G";
            this.lblRGB_G.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbRGB_G
            // 
            this.pbRGB_G.Location = new System.Drawing.Point(12, 208);
            this.pbRGB_G.Name = "pbRGB_G";
            this.pbRGB_G.Size = new System.Drawing.Size(100, 70);
            this.pbRGB_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRGB_G.TabIndex = 8;
            this.pbRGB_G.TabStop = false;
            this.pbRGB_G.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblRGB_B
            // 
            this.lblRGB_B.Location = new System.Drawing.Point(12, 285);
            this.lblRGB_B.Name = "lblRGB_B";
            this.lblRGB_B.Size = new System.Drawing.Size(100, 12);
            this.lblRGB_B.TabIndex = 11;
            this.lblRGB_B.Text = "B";
            this.lblRGB_B.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbRGB_B
            // 
            this.pbRGB_B.Location = new System.Drawing.Point(12, 300);
            this.pbRGB_B.Name = "pbRGB_B";
            this.pbRGB_B.Size = new System.Drawing.Size(100, 70);
            this.pbRGB_B.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRGB_B.TabIndex = 10;
            this.pbRGB_B.TabStop = false;
            this.pbRGB_B.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblYCC_Cb
            // 
            this.lblYCC_Cb.Location = new System.Drawing.Point(118, 285);
            this.lblYCC_Cb.Name = "lblYCC_Cb";
            this.lblYCC_Cb.Size = new System.Drawing.Size(100, 12);
            this.lblYCC_Cb.TabIndex = 19;
            this.lblYCC_Cb.Text = "Cb";
            this.lblYCC_Cb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbYCC_Cb
            // 
            this.pbYCC_Cb.Location = new System.Drawing.Point(118, 300);
            this.pbYCC_Cb.Name = "pbYCC_Cb";
            this.pbYCC_Cb.Size = new System.Drawing.Size(100, 70);
            this.pbYCC_Cb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbYCC_Cb.TabIndex = 18;
            this.pbYCC_Cb.TabStop = false;
            this.pbYCC_Cb.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblYCC_Cr
            // 
            this.lblYCC_Cr.Location = new System.Drawing.Point(118, 193);
            this.lblYCC_Cr.Name = "lblYCC_Cr";
            this.lblYCC_Cr.Size = new System.Drawing.Size(100, 12);
            this.lblYCC_Cr.TabIndex = 17;
            this.lblYCC_Cr.Text = "Cr";
            this.lblYCC_Cr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbYCC_Cr
            // 
            this.pbYCC_Cr.Location = new System.Drawing.Point(118, 208);
            this.pbYCC_Cr.Name = "pbYCC_Cr";
            this.pbYCC_Cr.Size = new System.Drawing.Size(100, 70);
            this.pbYCC_Cr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbYCC_Cr.TabIndex = 16;
            this.pbYCC_Cr.TabStop = false;
            this.pbYCC_Cr.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblYCC_Y
            // 
            this.lblYCC_Y.Location = new System.Drawing.Point(118, 101);
            this.lblYCC_Y.Name = "lblYCC_Y";
            this.lblYCC_Y.Size = new System.Drawing.Size(100, 12);
            this.lblYCC_Y.TabIndex = 15;
            this.lblYCC_Y.Text = "Y";
            this.lblYCC_Y.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbYCC_Y
            // 
            this.pbYCC_Y.Location = new System.Drawing.Point(118, 116);
            this.pbYCC_Y.Name = "pbYCC_Y";
            this.pbYCC_Y.Size = new System.Drawing.Size(100, 70);
            this.pbYCC_Y.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbYCC_Y.TabIndex = 14;
            this.pbYCC_Y.TabStop = false;
            this.pbYCC_Y.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblYCC_YCC
            // 
            this.lblYCC_YCC.Location = new System.Drawing.Point(118, 9);
            this.lblYCC_YCC.Name = "lblYCC_YCC";
            this.lblYCC_YCC.Size = new System.Drawing.Size(100, 12);
            this.lblYCC_YCC.TabIndex = 13;
            this.lblYCC_YCC.Text = "YCC";
            this.lblYCC_YCC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbYCC_YCC
            // 
            this.pbYCC_YCC.Location = new System.Drawing.Point(118, 24);
            this.pbYCC_YCC.Name = "pbYCC_YCC";
            this.pbYCC_YCC.Size = new System.Drawing.Size(100, 70);
            this.pbYCC_YCC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbYCC_YCC.TabIndex = 12;
            this.pbYCC_YCC.TabStop = false;
            this.pbYCC_YCC.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblHSL_L
            // 
            this.lblHSL_L.Location = new System.Drawing.Point(224, 285);
            this.lblHSL_L.Name = "lblHSL_L";
            this.lblHSL_L.Size = new System.Drawing.Size(100, 12);
            this.lblHSL_L.TabIndex = 27;
            this.lblHSL_L.Text = "L";
            this.lblHSL_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbHSL_L
            // 
            this.pbHSL_L.Location = new System.Drawing.Point(224, 300);
            this.pbHSL_L.Name = "pbHSL_L";
            this.pbHSL_L.Size = new System.Drawing.Size(100, 70);
            this.pbHSL_L.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbHSL_L.TabIndex = 26;
            this.pbHSL_L.TabStop = false;
            this.pbHSL_L.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblHSL_S
            // 
            this.lblHSL_S.Location = new System.Drawing.Point(224, 193);
            this.lblHSL_S.Name = "lblHSL_S";
            this.lblHSL_S.Size = new System.Drawing.Size(100, 12);
            this.lblHSL_S.TabIndex = 25;
            this.lblHSL_S.Text = "S";
            this.lblHSL_S.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbHSL_S
            // 
            this.pbHSL_S.Location = new System.Drawing.Point(224, 208);
            this.pbHSL_S.Name = "pbHSL_S";
            this.pbHSL_S.Size = new System.Drawing.Size(100, 70);
            this.pbHSL_S.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbHSL_S.TabIndex = 24;
            this.pbHSL_S.TabStop = false;
            this.pbHSL_S.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblHSL_H
            // 
            this.lblHSL_H.Location = new System.Drawing.Point(224, 101);
            this.lblHSL_H.Name = "lblHSL_H";
            this.lblHSL_H.Size = new System.Drawing.Size(100, 12);
            this.lblHSL_H.TabIndex = 23;
            this.lblHSL_H.Text = "H";
            this.lblHSL_H.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbHSL_H
            // 
            this.pbHSL_H.Location = new System.Drawing.Point(224, 116);
            this.pbHSL_H.Name = "pbHSL_H";
            this.pbHSL_H.Size = new System.Drawing.Size(100, 70);
            this.pbHSL_H.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbHSL_H.TabIndex = 22;
            this.pbHSL_H.TabStop = false;
            this.pbHSL_H.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblHSL_HSL
            // 
            this.lblHSL_HSL.Location = new System.Drawing.Point(224, 9);
            this.lblHSL_HSL.Name = "lblHSL_HSL";
            this.lblHSL_HSL.Size = new System.Drawing.Size(100, 12);
            this.lblHSL_HSL.TabIndex = 21;
            this.lblHSL_HSL.Text = "HSL";
            this.lblHSL_HSL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbHSL_HSL
            // 
            this.pbHSL_HSL.Location = new System.Drawing.Point(224, 24);
            this.pbHSL_HSL.Name = "pbHSL_HSL";
            this.pbHSL_HSL.Size = new System.Drawing.Size(100, 70);
            this.pbHSL_HSL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbHSL_HSL.TabIndex = 20;
            this.pbHSL_HSL.TabStop = false;
            this.pbHSL_HSL.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblXYZ_Z
            // 
            this.lblXYZ_Z.Location = new System.Drawing.Point(330, 285);
            this.lblXYZ_Z.Name = "lblXYZ_Z";
            this.lblXYZ_Z.Size = new System.Drawing.Size(100, 12);
            this.lblXYZ_Z.TabIndex = 35;
            this.lblXYZ_Z.Text = "Z";
            this.lblXYZ_Z.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbXYZ_Z
            // 
            this.pbXYZ_Z.Location = new System.Drawing.Point(330, 300);
            this.pbXYZ_Z.Name = "pbXYZ_Z";
            this.pbXYZ_Z.Size = new System.Drawing.Size(100, 70);
            this.pbXYZ_Z.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbXYZ_Z.TabIndex = 34;
            this.pbXYZ_Z.TabStop = false;
            this.pbXYZ_Z.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblXYZ_Y
            // 
            this.lblXYZ_Y.Location = new System.Drawing.Point(330, 193);
            this.lblXYZ_Y.Name = "lblXYZ_Y";
            this.lblXYZ_Y.Size = new System.Drawing.Size(100, 12);
            this.lblXYZ_Y.TabIndex = 33;
            this.lblXYZ_Y.Text = "Y";
            this.lblXYZ_Y.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbXYZ_Y
            // 
            this.pbXYZ_Y.Location = new System.Drawing.Point(330, 208);
            this.pbXYZ_Y.Name = "pbXYZ_Y";
            this.pbXYZ_Y.Size = new System.Drawing.Size(100, 70);
            this.pbXYZ_Y.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbXYZ_Y.TabIndex = 32;
            this.pbXYZ_Y.TabStop = false;
            this.pbXYZ_Y.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblXYZ_X
            // 
            this.lblXYZ_X.Location = new System.Drawing.Point(330, 101);
            this.lblXYZ_X.Name = "lblXYZ_X";
            this.lblXYZ_X.Size = new System.Drawing.Size(100, 12);
            this.lblXYZ_X.TabIndex = 31;
            this.lblXYZ_X.Text = "X";
            this.lblXYZ_X.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbXYZ_X
            // 
            this.pbXYZ_X.Location = new System.Drawing.Point(330, 116);
            this.pbXYZ_X.Name = "pbXYZ_X";
            this.pbXYZ_X.Size = new System.Drawing.Size(100, 70);
            this.pbXYZ_X.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbXYZ_X.TabIndex = 30;
            this.pbXYZ_X.TabStop = false;
            this.pbXYZ_X.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblXYZ_XYZ
            // 
            this.lblXYZ_XYZ.Location = new System.Drawing.Point(330, 9);
            this.lblXYZ_XYZ.Name = "lblXYZ_XYZ";
            this.lblXYZ_XYZ.Size = new System.Drawing.Size(100, 12);
            this.lblXYZ_XYZ.TabIndex = 29;
            this.lblXYZ_XYZ.Text = "XYZ";
            this.lblXYZ_XYZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbXYZ_XYZ
            // 
            this.pbXYZ_XYZ.Location = new System.Drawing.Point(330, 24);
            this.pbXYZ_XYZ.Name = "pbXYZ_XYZ";
            this.pbXYZ_XYZ.Size = new System.Drawing.Size(100, 70);
            this.pbXYZ_XYZ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbXYZ_XYZ.TabIndex = 28;
            this.pbXYZ_XYZ.TabStop = false;
            this.pbXYZ_XYZ.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblLAB_B
            // 
            this.lblLAB_B.Location = new System.Drawing.Point(436, 285);
            this.lblLAB_B.Name = "lblLAB_B";
            this.lblLAB_B.Size = new System.Drawing.Size(100, 12);
            this.lblLAB_B.TabIndex = 43;
            this.lblLAB_B.Text = "B";
            this.lblLAB_B.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbLAB_B
            // 
            this.pbLAB_B.Location = new System.Drawing.Point(436, 300);
            this.pbLAB_B.Name = "pbLAB_B";
            this.pbLAB_B.Size = new System.Drawing.Size(100, 70);
            this.pbLAB_B.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLAB_B.TabIndex = 42;
            this.pbLAB_B.TabStop = false;
            this.pbLAB_B.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblLAB_A
            // 
            this.lblLAB_A.Location = new System.Drawing.Point(436, 193);
            this.lblLAB_A.Name = "lblLAB_A";
            this.lblLAB_A.Size = new System.Drawing.Size(100, 12);
            this.lblLAB_A.TabIndex = 41;
            this.lblLAB_A.Text = "A";
            this.lblLAB_A.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbLAB_A
            // 
            this.pbLAB_A.Location = new System.Drawing.Point(436, 208);
            this.pbLAB_A.Name = "pbLAB_A";
            this.pbLAB_A.Size = new System.Drawing.Size(100, 70);
            this.pbLAB_A.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLAB_A.TabIndex = 40;
            this.pbLAB_A.TabStop = false;
            this.pbLAB_A.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblLAB_L
            // 
            this.lblLAB_L.Location = new System.Drawing.Point(436, 101);
            this.lblLAB_L.Name = "lblLAB_L";
            this.lblLAB_L.Size = new System.Drawing.Size(100, 12);
            this.lblLAB_L.TabIndex = 39;
            this.lblLAB_L.Text = "L";
            this.lblLAB_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbLAB_L
            // 
            this.pbLAB_L.Location = new System.Drawing.Point(436, 116);
            this.pbLAB_L.Name = "pbLAB_L";
            this.pbLAB_L.Size = new System.Drawing.Size(100, 70);
            this.pbLAB_L.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLAB_L.TabIndex = 38;
            this.pbLAB_L.TabStop = false;
            this.pbLAB_L.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblLAB_LAB
            // 
            this.lblLAB_LAB.Location = new System.Drawing.Point(436, 9);
            this.lblLAB_LAB.Name = "lblLAB_LAB";
            this.lblLAB_LAB.Size = new System.Drawing.Size(100, 12);
            this.lblLAB_LAB.TabIndex = 37;
            this.lblLAB_LAB.Text = "LAB";
            this.lblLAB_LAB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbLAB_LAB
            // 
            this.pbLAB_LAB.Location = new System.Drawing.Point(436, 24);
            this.pbLAB_LAB.Name = "pbLAB_LAB";
            this.pbLAB_LAB.Size = new System.Drawing.Size(100, 70);
            this.pbLAB_LAB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLAB_LAB.TabIndex = 36;
            this.pbLAB_LAB.TabStop = false;
            this.pbLAB_LAB.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblCMYK_K
            // 
            this.lblCMYK_K.Location = new System.Drawing.Point(542, 285);
            this.lblCMYK_K.Name = "lblCMYK_K";
            this.lblCMYK_K.Size = new System.Drawing.Size(100, 12);
            this.lblCMYK_K.TabIndex = 51;
            this.lblCMYK_K.Text = "K";
            this.lblCMYK_K.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCMYK_K
            // 
            this.pbCMYK_K.Location = new System.Drawing.Point(542, 300);
            this.pbCMYK_K.Name = "pbCMYK_K";
            this.pbCMYK_K.Size = new System.Drawing.Size(100, 70);
            this.pbCMYK_K.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCMYK_K.TabIndex = 50;
            this.pbCMYK_K.TabStop = false;
            this.pbCMYK_K.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblCMYK_Y
            // 
            this.lblCMYK_Y.Location = new System.Drawing.Point(542, 193);
            this.lblCMYK_Y.Name = "lblCMYK_Y";
            this.lblCMYK_Y.Size = new System.Drawing.Size(100, 12);
            this.lblCMYK_Y.TabIndex = 49;
            this.lblCMYK_Y.Text = "Y";
            this.lblCMYK_Y.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCMYK_Y
            // 
            this.pbCMYK_Y.Location = new System.Drawing.Point(542, 208);
            this.pbCMYK_Y.Name = "pbCMYK_Y";
            this.pbCMYK_Y.Size = new System.Drawing.Size(100, 70);
            this.pbCMYK_Y.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCMYK_Y.TabIndex = 48;
            this.pbCMYK_Y.TabStop = false;
            this.pbCMYK_Y.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblCMYK_M
            // 
            this.lblCMYK_M.Location = new System.Drawing.Point(542, 101);
            this.lblCMYK_M.Name = "lblCMYK_M";
            this.lblCMYK_M.Size = new System.Drawing.Size(100, 12);
            this.lblCMYK_M.TabIndex = 47;
            this.lblCMYK_M.Text = "M";
            this.lblCMYK_M.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCMYK_M
            // 
            this.pbCMYK_M.Location = new System.Drawing.Point(542, 116);
            this.pbCMYK_M.Name = "pbCMYK_M";
            this.pbCMYK_M.Size = new System.Drawing.Size(100, 70);
            this.pbCMYK_M.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCMYK_M.TabIndex = 46;
            this.pbCMYK_M.TabStop = false;
            this.pbCMYK_M.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // lblCMYK_C
            // 
            this.lblCMYK_C.Location = new System.Drawing.Point(542, 9);
            this.lblCMYK_C.Name = "lblCMYK_C";
            this.lblCMYK_C.Size = new System.Drawing.Size(100, 12);
            this.lblCMYK_C.TabIndex = 45;
            this.lblCMYK_C.Text = "C";
            this.lblCMYK_C.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCMYK_C
            // 
            this.pbCMYK_C.Location = new System.Drawing.Point(542, 24);
            this.pbCMYK_C.Name = "pbCMYK_C";
            this.pbCMYK_C.Size = new System.Drawing.Size(100, 70);
            this.pbCMYK_C.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCMYK_C.TabIndex = 44;
            this.pbCMYK_C.TabStop = false;
            this.pbCMYK_C.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // plAllImage
            // 
            this.plAllImage.Controls.Add(this.pbScale);
            this.plAllImage.Controls.Add(this.lblRGB_RGB);
            this.plAllImage.Controls.Add(this.pbRGB_RGB);
            this.plAllImage.Controls.Add(this.lblCMYK_K);
            this.plAllImage.Controls.Add(this.pbRGB_R);
            this.plAllImage.Controls.Add(this.pbCMYK_K);
            this.plAllImage.Controls.Add(this.lblRGB_R);
            this.plAllImage.Controls.Add(this.lblCMYK_Y);
            this.plAllImage.Controls.Add(this.pbRGB_G);
            this.plAllImage.Controls.Add(this.pbCMYK_Y);
            this.plAllImage.Controls.Add(this.lblRGB_G);
            this.plAllImage.Controls.Add(this.lblCMYK_M);
            this.plAllImage.Controls.Add(this.pbRGB_B);
            this.plAllImage.Controls.Add(this.pbCMYK_M);
            this.plAllImage.Controls.Add(this.lblRGB_B);
            this.plAllImage.Controls.Add(this.lblCMYK_C);
            this.plAllImage.Controls.Add(this.pbYCC_YCC);
            this.plAllImage.Controls.Add(this.pbCMYK_C);
            this.plAllImage.Controls.Add(this.lblYCC_YCC);
            this.plAllImage.Controls.Add(this.lblLAB_B);
            this.plAllImage.Controls.Add(this.pbYCC_Y);
            this.plAllImage.Controls.Add(this.pbLAB_B);
            this.plAllImage.Controls.Add(this.lblYCC_Y);
            this.plAllImage.Controls.Add(this.lblLAB_A);
            this.plAllImage.Controls.Add(this.pbYCC_Cr);
            this.plAllImage.Controls.Add(this.pbLAB_A);
            this.plAllImage.Controls.Add(this.lblYCC_Cr);
            this.plAllImage.Controls.Add(this.lblLAB_L);
            this.plAllImage.Controls.Add(this.pbYCC_Cb);
            this.plAllImage.Controls.Add(this.pbLAB_L);
            this.plAllImage.Controls.Add(this.lblYCC_Cb);
            this.plAllImage.Controls.Add(this.lblLAB_LAB);
            this.plAllImage.Controls.Add(this.pbHSL_HSL);
            this.plAllImage.Controls.Add(this.pbLAB_LAB);
            this.plAllImage.Controls.Add(this.lblHSL_HSL);
            this.plAllImage.Controls.Add(this.lblXYZ_Z);
            this.plAllImage.Controls.Add(this.pbHSL_H);
            this.plAllImage.Controls.Add(this.pbXYZ_Z);
            this.plAllImage.Controls.Add(this.lblHSL_H);
            this.plAllImage.Controls.Add(this.lblXYZ_Y);
            this.plAllImage.Controls.Add(this.pbHSL_S);
            this.plAllImage.Controls.Add(this.pbXYZ_Y);
            this.plAllImage.Controls.Add(this.lblHSL_S);
            this.plAllImage.Controls.Add(this.lblXYZ_X);
            this.plAllImage.Controls.Add(this.pbHSL_L);
            this.plAllImage.Controls.Add(this.pbXYZ_X);
            this.plAllImage.Controls.Add(this.lblHSL_L);
            this.plAllImage.Controls.Add(this.lblXYZ_XYZ);
            this.plAllImage.Controls.Add(this.pbXYZ_XYZ);
            this.plAllImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plAllImage.Location = new System.Drawing.Point(0, 0);
            this.plAllImage.Name = "plAllImage";
            this.plAllImage.Size = new System.Drawing.Size(662, 385);
            this.plAllImage.TabIndex = 53;
            // 
            // pbScale
            // 
            this.pbScale.Location = new System.Drawing.Point(562, 312);
            this.pbScale.Name = "pbScale";
            this.pbScale.Size = new System.Drawing.Size(100, 70);
            this.pbScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbScale.TabIndex = 52;
            this.pbScale.TabStop = false;
            this.pbScale.DoubleClick += new System.EventHandler(this.ControlDoubleClick);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // iPictAllColorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 385);
            this.Controls.Add(this.plAllImage);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "iPictAllColorForm";
            this.Text = "iPictAllColorForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictAllColorForm_FormClosing);
            this.Load += new System.EventHandler(this.iPictAllColorForm_Load);
            this.Resize += new System.EventHandler(this.iPictAllColorForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbRGB_RGB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRGB_R)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRGB_G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRGB_B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYCC_Cb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYCC_Cr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYCC_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYCC_YCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHSL_L)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHSL_S)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHSL_H)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHSL_HSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXYZ_Z)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXYZ_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXYZ_X)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXYZ_XYZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLAB_B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLAB_A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLAB_L)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLAB_LAB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCMYK_K)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCMYK_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCMYK_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCMYK_C)).EndInit();
            this.plAllImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbScale)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
