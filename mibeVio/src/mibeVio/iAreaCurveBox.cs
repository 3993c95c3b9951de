/*
 * Shows an image and lets the user edit correction curves drawn over it, rebuilding a processed
 * preview after each edit. The mode in m_colorExecType picks one of ten method families. A Draw
 * method samples the control points in ptHotSpot and ptHotSpot2 into per-pixel curves in
 * ptImageLine and ptImageLine2. An Image method rewrites pixels of m_colorImage into
 * m_colorOutputImage and returns the preview kept in m_srcBitmap. Paint overlays the curve, and
 * MouseDown and MouseMove pick, insert, drag and absorb points. SetImage must supply the input
 * first; Initialize seeds each channel's points, and Refresh recomputes layout and curve before
 * painting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using iUtility;

namespace mibeVio
{
    /// <summary>
    /// 領域指定での色調補正カーブを表示します。
    /// </summary>
    public class iAreaCurveBox : UserControl
    {
        #region [enum]
        /// <summary>
        /// Normal keeps whatever m_ImageScale holds. Window shrinks the scale to fit only when the
        /// bitmap is larger than the control. Fit always recomputes the scale so the whole bitmap
        /// fits. ClacDrawRectangle applies the choice, and in Window or Fit mode it can overwrite a
        /// scale set from outside through ImageScale.
        /// </summary>
        public enum EmZoomMode { Normal, Window, Fit }
        #endregion
        #region [定数]
        /// <summary>
        /// Diameter in pixels of each drawn control point, and the hit distance used to pick one on
        /// mouse-down. That distance is taken with x in image pixels and y in curve units, so the
        /// pick area on screen changes with the scale and the image height.
        /// </summary>
        const int SPOT_SIZE = 12;
        /// <summary>
        /// Centres each circle on its point and is the least x gap kept between neighbouring points
        /// while dragging, so two points never share a column. With a neighbour at x 100, a dragged
        /// point stops at 94 or 106.
        /// </summary>
        const int SPOT_SIZE_HALF = SPOT_SIZE / 2;
        #endregion

        #region [プロパティ]
        /// <summary>
        /// Levelへ画像を１つだけ表示します。
        /// </summary>
        public bool OneImage
        {
            // Setting repaints at once. When true and a single channel is selected, the Image
            // getter and Paint show that channel of m_colorOutputImage instead of the full
            // preview.
            get { return m_bOneImage; }
            set { m_bOneImage = value; Refresh(); }
        }
        /// <summary>
        /// グレースケールボタンが押されたかを設定します。
        /// </summary>
        public bool GrayScaleBtn
        {
            // Acts like OneImage: either flag switches the Image getter and Paint to the
            // one-channel bitmap whenever m_SelectIndex is above 0.
            get { return bGrayScaleBtn; }
            set { bGrayScaleBtn = value; Refresh(); }
        }
        /// <summary>
        /// グリッドボタンが押されたかを設定します。
        /// </summary>
        public bool GridBtn
        {
            // Gates the grid of three horizontal and three vertical lines that Paint draws over
            // the image. bGridBtn's initializer turns it on from the start.
            get { return bGridBtn; }
            set { bGridBtn = value; Refresh(); }
        }
        /// <summary>
        /// Histgramボタンが押されたかを設定します。
        /// </summary>
        public bool Histgram
        {
            // Unlike the flags above, setting this does not repaint, so the histogram appears on
            // the next paint. Paint draws it only when the output image has at least three planes.
            get { return bHistgram; }
            set { bHistgram = value; }
        }
        /// <summary>
        /// Spectrumボタンが押されたかを設定します。
        /// </summary>
        public bool Spectrum
        {
            // Also waits for the next paint. Paint reaches the spectrum only when the histogram
            // branch is not taken.
            get { return bSpectrum; }
            set { bSpectrum = value; }
        }
        /// <summary>
        /// 表示する倍率を取得または設定します。
        /// </summary>
        public double ImageScale
        {
            // Screen pixels per image pixel. Setting it neither repaints nor moves the draw
            // rectangle until Refresh runs, and in Window or Fit zoom ClacDrawRectangle may
            // replace it. The sampled curves hold screen-scale values, so they must be resampled
            // after a change; Refresh does this through Redraw.
            get { return m_ImageScale; }
            set { m_ImageScale = value; }
        }
        /// <summary>
        /// 描画色を取得または設定します。
        /// </summary>
        public Color SelectColor
        {
            get { return m_SelectColor; }
            set { m_SelectColor = value; }
        }
        /// <summary>
        /// 線の色を取得または設定します。
        /// </summary>
        public Color LineColor
        {
            get { return m_LineColor; }
            set { m_LineColor = value; }
        }
        /// <summary>
        /// 描画領域を取得します。
        /// </summary>
        public Rectangle GetDrawRectangle()
        {
            // Returns the rectangle from the last ClacDrawRectangle call. Rectangle is a struct,
            // so callers get a copy and cannot move the drawing through it.
            return m_rectDraw;
        }
        /// <summary>
        /// 色調補正の種類を取得または設定します。
        /// </summary>
        [CategoryAttribute("表示"),
         DescriptionAttribute("ColorExecType")]
        public iEnum.ColorExecType ColorExecType
        {
            get { return m_colorExecType; }
            // Setting goes through SetExecColorType, which reseeds the control points of every
            // channel for the new mode and so discards the current edits.
            set { SetExecColorType(value); }
        }
        /// <summary>
        /// 表示するイメージデータを取得または設定します。
        /// </summary>
        [CategoryAttribute("表示"),
         DescriptionAttribute("イメージデータ")]
        public Bitmap Image
        {
            get
            {
                // In one-image or gray-scale mode with a single channel chosen, callers get a
                // bitmap of that plane of m_colorOutputImage; m_SelectIndex 2 gives plane 1. Many
                // coordinate conversions read Image.Width and Image.Height, so they follow
                // whichever bitmap this getter returns.
                if (m_bOneImage || GrayScaleBtn)
                {
                    if (m_SelectIndex == 0)
                        return m_srcBitmap;
                    else
                        return m_colorOutputImage.GetOneColorBitmap(m_SelectIndex - 1);
                }
                // Otherwise returns the current preview in m_srcBitmap, which each processing step
                // replaces.
                return m_srcBitmap;
            }
            // Routes to LoadImage(Bitmap), which stores a clone, reseeds the points for the
            // current mode and repaints. A null value returns there without changing anything.
            set { LoadImage(value); }
        }
        /// <summary>
        /// 描画を行うときのピクセル化補正モードを取得または設定します。
        /// </summary>
        [CategoryAttribute("動作"),
        DescriptionAttribute("描画を行うピクセル補正モード")]
        public PixelOffsetMode PixelOffsetMode
        {
            get { return m_PixelOffsetMode; }
            set
            { 
                // Invalid is stored as Default, so Paint, which copies this value into the
                // Graphics object, always receives a real mode.
                if(value == PixelOffsetMode.Invalid)
                    this.m_PixelOffsetMode = PixelOffsetMode.Default;
                else
                    this.m_PixelOffsetMode = value;
                Refresh();
            }
        }
        /// <summary>
        /// 描画を行うときの補完モードを取得または設定します。
        /// </summary>
        [CategoryAttribute("動作"),
        DescriptionAttribute("描画を行う補完モード")]
        public InterpolationMode InterpolationMode
        {
            get { return m_InterpolationMode; }
            set { 
                // Uses the same mapping as PixelOffsetMode: Invalid becomes Default, and the
                // repaint applies the new interpolation at once.
                if(value == InterpolationMode.Invalid)
                    this.m_InterpolationMode = InterpolationMode.Default;
                else
                    this.m_InterpolationMode = value;
                Refresh();
            }
        }
        /// <summary>
        /// 描画を行うときのアンチエイリアスモードを取得または設定します。
        /// </summary>
        [CategoryAttribute("動作"),
        DescriptionAttribute("描画を行うアンチエイリアスモード")]
        public SmoothingMode SmoothingMode
        {
            get { return m_SmoothingMode; }
            // Invalid becomes Default here too. As with the other two render settings, a change
            // repaints immediately.
            set { if(value == SmoothingMode.Invalid)
                this.m_SmoothingMode = SmoothingMode.Default;
            else
                this.m_SmoothingMode = value;
                Refresh();
            }
        }
        /// <summary>
        /// イメージの表示方法を取得または設定します。
        /// </summary>
        [CategoryAttribute("動作"),
        DescriptionAttribute("表示するモードを設定または取得します。")]
        public EmZoomMode ZoomMode
        {
            get { return m_ZoomMode; }
            // Repaints, and Refresh recomputes the draw rectangle first, so switching to Fit
            // rescales at once.
            set { m_ZoomMode = value; Refresh(); }
        }
        #endregion

        #region [変数]

        #region [内部変数]
        /// <summary>
        /// For each channel (indexed by m_SelectIndex), the position in ptHotSpot of the point last
        /// picked or inserted; -1 means none. The mouse-move code treats 0 and the last index as
        /// end points and any other value as an inner point.
        /// </summary>
        private int[] mouseDownPointNo;
        /// <summary>
        /// Plays the same role for ptHotSpot2, the second curve used by the AreaLevel and
        /// AreaBinaryLevel modes.
        /// </summary>
        private int[] mouseDownPointNo2;
        /// <summary>
        /// Which curve the current drag edits in the two-curve modes: 0 for ptHotSpot, 1 for
        /// ptHotSpot2. Mouse-down sets it, and mouse-move and CurrentPointDelete read it.
        /// </summary>
        private int m_levleNo;
        /// <summary>
        /// True from a mouse-down that picked or inserted a point until mouse-up. While it is
        /// false, the MouseMove handler returns at once.
        /// </summary>
        private bool mouse;
        /// <summary>
        /// The channel being edited and shown: 0 for all channels, 1 and up for a single plane
        /// whose data index is m_SelectIndex - 1. It also indexes every per-channel array below.
        /// </summary>
        private int m_SelectIndex;
        /// <summary>
        /// Per-channel control points, kept sorted by x. x is an image column; y is in the mode's
        /// curve units (0..512, 0..256 or 0..255), as the clamps in each mouse-move method set.
        /// </summary>
        private List<PointF>[] ptHotSpot;
        /// <summary>
        /// Second set of control points for the two-curve modes. It sits on the lower band of the
        /// same vertical axis as ptHotSpot.
        /// </summary>
        private List<PointF>[] ptHotSpot2;
        private iImage m_colorImage;//入力画像
        /// <summary>
        /// Replaced by every processing method. Paint, GetImage and the one-channel Image getter
        /// read it.
        /// </summary>
        private iImage m_colorOutputImage;//処理後画像データ
        /// <summary>
        /// Set by SetImage. With ImageType.Rgb and depth 4, all-channel processing covers four
        /// planes instead of three; the value also picks the curve colours.
        /// </summary>
        private iEnum.ImageType m_imageType;
        /// <summary>
        /// The curve sampled from ptHotSpot, one point per screen pixel along x. x is in screen
        /// pixels relative to the draw rectangle, and y is in curve units times m_ImageScale. The
        /// Draw methods rebuild it; the Paint and processing methods read it.
        /// </summary>
        private List<PointF>[] ptImageLine;//描画用データ
        /// <summary>
        /// Same sampling, built from ptHotSpot2.
        /// </summary>
        private List<PointF>[] ptImageLine2;//描画用データ
        private bool m_bOneImage;
        private bool bGrayScaleBtn;
        private bool bGridBtn = true;
        private bool bHistgram;
        private bool bSpectrum;
        private iEnum.ColorExecType m_colorExecType;
        /// <summary>
        /// Starts at 1.0, so Normal zoom shows the bitmap pixel for pixel.
        /// </summary>
        private double m_ImageScale = 1.0;
        /// <summary>
        /// The bitmap on screen: the loaded image at first, then each processed preview. NewPreview
        /// disposes the previous one when a new one is made.
        /// </summary>
        private Bitmap m_srcBitmap;//画像データ
        private Color m_SelectColor = Color.FromArgb(128, 100, 100, 255);//画像選択色
        protected Color m_LineColor = Color.FromArgb(255, 0, 0);//選択線色
        private PixelOffsetMode m_PixelOffsetMode;
        private InterpolationMode m_InterpolationMode;
        private SmoothingMode m_SmoothingMode;
        private EmZoomMode m_ZoomMode;
        /// <summary>
        /// Where the bitmap sits in control coordinates, centred by ClacDrawRectangle. Every
        /// screen/image conversion and every overlay is offset by its X and Y.
        /// </summary>
        private Rectangle m_rectDraw = new Rectangle(0, 0, 0, 0);
        private IContainer components;
        #endregion

        #endregion

        #region [unsafe]

        #region [領域トーンカーブ]

        #region [Bitmap取得]
        /// <summary>
        /// 画像を作成し取得する。
        /// </summary>
        private unsafe Bitmap AreaToneImage(int index)
        {
            // Shifts pixel values column by column. Each column between the first and last curve
            // sample has (sample y / m_ImageScale - 256) subtracted. A curve at 256 leaves values
            // alone, a sample of 300 curve units takes 44 off, and 200 adds 56. Columns outside
            // that span are not written here.
            int width = m_colorImage.Width;
            int height = m_colorImage.Height;
            int depth = m_colorImage.Depth;

            int i, j;
            int dataNo;
            int colorNo = 0;
            int loopData = 0;

            //作成RGB画像データ
            m_colorOutputImage = new iImage(m_colorImage);

            // index picks the first plane and how many consecutive planes to process. All channels
            // start at plane 0 and take 3 planes, or 4 for RGB with depth 4; R, G, B and A take
            // one plane each. Planes are stored back to back, width * height floats apiece, which
            // gives the base offsets below.
            switch (index)
            {
                case Grid.ALL0:
                    colorNo = 0;
                    loopData = (m_imageType == iEnum.ImageType.Rgb && m_colorImage.Depth == 4) ? 4 : 3;
                    break;
                case Grid.R1:
                    colorNo = 0;
                    loopData = 1;
                    break;
                case Grid.G2:
                    colorNo = 1;
                    loopData = 1;
                    break;
                case Grid.B3:
                    colorNo = 2;
                    loopData = 1;
                    break;
                case Grid.A4:
                    colorNo = 3;
                    loopData = 1;
                    break;
            }

            //作成画像ポインター
            fixed (float* pSrc = &m_colorImage.myData[width * height * colorNo])
            fixed (float* pDst = &m_colorOutputImage.myData[width * height * colorNo])
            {
                float* pCurrSrc = pSrc;
                float* pCurrDst = pDst;

                int downData, upData;
                int min, max;

                // The span's end columns, found by turning the first and last sample x back from
                // screen to image pixels.
                min = (int)(ptImageLine[m_SelectIndex][0].X / m_ImageScale);
                max = (int)(ptImageLine[m_SelectIndex][ptImageLine[m_SelectIndex].Count - 1].X / m_ImageScale);
                // Each row is walked as: skip min, adjust downData, skip upData. These three add
                // up to width, so both pointers finish at the start of the next row. With width
                // 640, min 100 and max 500, the walk is 100 + 400 + 140.
                downData = max - min;
                upData = width - max;
                // Planes are contiguous, so after the last row of one plane the pointers carry
                // straight on into the next plane.
                for (dataNo = 0; dataNo < loopData; dataNo++)
                {
                    for (i = 0; i < height; i++)
                    {
                        pCurrSrc += min;
                        pCurrDst += min;
                        for (j = 0; j < downData; j++)
                        {
                            // Maps the column offset to a sample index through the scale; at 0.5,
                            // column offset 10 reads sample 5. Any index beyond the last sample is
                            // clamped to it.
                            int nn = (int)(j * m_ImageScale);
                            if (nn >= ptImageLine[m_SelectIndex].Count)
                                nn = ptImageLine[m_SelectIndex].Count - 1;
                            *pCurrDst = (float)(*pCurrSrc - (ptImageLine[m_SelectIndex][nn].Y / m_ImageScale - 512.0 / 2.0));
                            pCurrSrc++;
                            pCurrDst++;
                        }
                        pCurrSrc += upData;
                        pCurrDst += upData;
                    }
                }
            }
            // Converts the output to a bitmap and disposes the old preview. The caller stores the
            // result into m_srcBitmap.
            return NewPreview();
        }
        #endregion

        /// <summary>
        /// グラフを描きます。
        /// </summary>
        /// <param name="selectIndex">選択しているカーブNo</param>
        private void DrawAreaTone(int selectIndex)
        {
            // Rebuilds ptImageLine for one channel from its control points. With no points nothing
            // changes. With one point the method returns before clearing, so the old samples stay.
            if (ptHotSpot[selectIndex].Count <= 0)
                return;
            List<PointF> ptListCurve = new List<PointF>(ptHotSpot[selectIndex]);
            // Span between the end points in image pixels. The spline path samples maxW *
            // m_ImageScale screen columns.
            int maxW = (int)(ptHotSpot[selectIndex][ptHotSpot[selectIndex].Count - 1].X - ptHotSpot[selectIndex][0].X);
            if (ptListCurve.Count <= 1)
                return;

            // bFlag stays true only when iMath.IsParallel returns true for every inner point
            // against the first and last points. With exactly two points the loop does not run, so
            // the straight-line path is taken.
            bool bFlag = true;
            PointF firstPt = new PointF(ptListCurve[0].X, ptListCurve[0].Y);
            PointF lastPt = new PointF(ptListCurve[ptListCurve.Count - 1].X, ptListCurve[ptListCurve.Count - 1].Y);
            for (int i = 1; i < ptListCurve.Count - 1; i++)
            {
                if (!iMath.IsParallel(firstPt, lastPt, new PointF(ptListCurve[i].X, ptListCurve[i].Y)))
                {
                    bFlag = false;
                    break;
                }
            }
            ptImageLine[selectIndex].Clear();
            // Straight path: one sample for every whole screen x from x0 through x1, with y
            // interpolated linearly. The initial points (0,256) and (640,256) at scale 0.5 give
            // 321 samples from x 0 to 320, all at y 128.
            if (bFlag)
            {
                double x0 = firstPt.X * m_ImageScale;
                double y0 = firstPt.Y * m_ImageScale;
                double x1 = lastPt.X * m_ImageScale;
                double y1 = lastPt.Y * m_ImageScale;

                for (int www = (int)x0; www <= x1; www++)
                {
                    double yy = (y1 - y0) * (www - x0) / (x1 - x0) + y0;
                    ptImageLine[selectIndex].Add(new PointF(www, (float)yy));
                }
                return;
            }

            //関数型Spline曲線を計算する
            double[] x = new double[ptListCurve.Count];
            double[] y = new double[ptListCurve.Count];
            {
                // Spline input: x is measured from the first point and both axes are in screen
                // scale, so sample pp below lies pp screen pixels right of the first point.
                for (int i = 0; i < ptListCurve.Count; i++)
                {
                    x[i] = (ptListCurve[i].X - firstPt.X) * m_ImageScale;
                    y[i] = ptListCurve[i].Y * m_ImageScale;
                }

                // Each sample averages Spline3's value with Laglange.Clac over all points (ii is
                // the last index), both truncated to int. The mean is then clamped to 0..sss,
                // where sss is 513 curve units in screen scale.
                Spline3 newSpline = new Spline3(ptListCurve.Count, x, y);
                int ii = ptListCurve.Count - 1;
                int maxWW = (int)(maxW * m_ImageScale);
                int sss = (int)(513 * m_ImageScale);
                for (int pp = 0; pp < maxWW; pp++)
                {
                    int www = (pp);
                    int tt1 = (int)newSpline.value(pp);
                    if (double.IsInfinity(tt1))
                    {
                        tt1 = sss * 2; ;
                    }
                    if (double.IsNaN(tt1))
                    {
                        tt1 = -(sss * 2);
                    }
                    int tt2 = (int)Laglange.Clac(ii, x, y, pp);
                    if (double.IsInfinity(tt2))
                    {
                        tt2 = sss;
                    }
                    if (double.IsNaN((double)tt1))
                    {
                        tt2 = 0;
                    }
                    // Integer mean of the two estimates: 10 and 15 give 12.
                    tt1 = (tt1 + tt2) / 2;
                    if (tt1 > sss) tt1 = sss;
                    if (tt1 < 0) tt1 = 0;
                    // Stored with x shifted back by the first point, so the samples line up with
                    // the straight path's screen x.
                    ptImageLine[selectIndex].Add(new PointF((int)(www + firstPt.X * m_ImageScale), (float)tt1));
                }
                // The last sample is replaced by the last control point in screen scale, so the
                // curve ends exactly on that point.
                ptImageLine[selectIndex][ptImageLine[selectIndex].Count - 1] = new PointF((int)(lastPt.X * m_ImageScale), (int)(lastPt.Y * m_ImageScale));
            }
        }
        /// <summary>
        /// PictureBoxへグラフを描きます。
        /// </summary>
        /// <param name="g">Graphics</param>
        private void AreaTonePaint(Graphics g)
        {
            // Draws the sampled curve and the control points of the selected channel. Nothing is
            // drawn when that channel has no points.
            if (ptHotSpot[m_SelectIndex].Count > 0)
            {
                // Converts curve units to image pixels vertically, with a 513-unit axis spanning
                // the image height. With a 1026-pixel image maxY is 2, so a sample of 256 * scale
                // lands 512 * scale screen pixels below the top, about halfway down.
                float maxY = Image.Height / 513f;
                int pWidth = this.Width;
                int pHeight = this.Height;
                // 線の描画
                {
                    // The pen colour depends on the image type and the channel; m_SelectIndex - 1
                    // is -1 for all channels.
                    using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                    {
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        for (int i = 1; i < ptImageLine[m_SelectIndex].Count; i++)
                        {
                            float x1 = m_rectDraw.X + ptImageLine[m_SelectIndex][i - 1].X;
                            float y1 = m_rectDraw.Y + ptImageLine[m_SelectIndex][i - 1].Y * maxY;
                            float x2 = m_rectDraw.X + ptImageLine[m_SelectIndex][i].X;
                            float y2 = m_rectDraw.Y + ptImageLine[m_SelectIndex][i].Y * maxY;
                            // A segment is drawn only when at least one of its ends lies strictly
                            // inside the control. Segments with both ends outside are skipped.
                            if ((x1 > 0 && y1 > 0 && x1 < pWidth && y1 < pHeight) || (x2 > 0 && y2 > 0 && x2 < pWidth && y2 < pHeight))
                            {
                                PointF pt1 = new PointF(x1, y1);
                                PointF pt2 = new PointF(x2, y2);
                                g.DrawLine(pen, pt1, pt2);
                            }
                        }
                    }
                }

                //キースポットの描画
                int sx, sy;
                // Points are placed in image scale on x and through maxY on y. The selected point
                // is blue even when it is an end; other ends are green and inner points red.
                for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
                {
                    sx = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][i].X * m_ImageScale) - SPOT_SIZE_HALF;
                    sy = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][i].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                    if (i == mouseDownPointNo[m_SelectIndex])
                        g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    else if (i == 0 || i == ptHotSpot[m_SelectIndex].Count - 1)
                        g.FillEllipse(Brushes.Green, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    else
                        g.FillEllipse(Brushes.Red, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                }
            }
        }

        /// <summary>
        /// マウスが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaToneMouseDown(MouseEventArgs e)
        {
            // Click position in image pixels. y is then rescaled into curve units, so a click 400
            // pixels down a 1026-pixel image becomes 200.
            Point pt = Screen2ImagePos(new Point(e.X, e.Y));
            // 描画エリアから、画像データのテーブル数に Normalize した たし算表示値を算出
            float realValueY = 513f / Image.Height;
            pt = new Point(pt.X, (int)(pt.Y * realValueY));

            // クリックしたのが既存の対応点ならば、ドラッグ(移動)したいと解釈する
            for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
            {
                PointF hotPt = ptHotSpot[m_SelectIndex][i];
                double sa;
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot[m_SelectIndex][i].Y - pt.Y, 2));
                // A point within SPOT_SIZE becomes the drag target. The method returns without
                // recomputing anything; the dispatcher's Refresh then resamples the curve.
                if (sa < SPOT_SIZE)
                {
                    mouseDownPointNo[m_SelectIndex] = i;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            // Otherwise a new point is inserted. Scanning from the right, it goes after the first
            // point whose x is less than the click, which keeps the list sorted. With points at x
            // 0, 300 and 640, a click at 450 lands at index 2. Clicks at or right of the last
            // point, or at or left of the first, insert nothing.
            if (!mouse)
            {
                for (int i = ptHotSpot[m_SelectIndex].Count - 1; i >= 0; i--)
                {
                    if (pt.X >= ptHotSpot[m_SelectIndex][ptHotSpot[m_SelectIndex].Count - 1].X)
                        break;
                    if (pt.X > ptHotSpot[m_SelectIndex][i].X)
                    {
                        ptHotSpot[m_SelectIndex].Insert(i + 1, pt);
                        mouseDownPointNo[m_SelectIndex] = i + 1;
                        mouse = true;
                        break;
                    }
                }
            }
            // The curve and the preview are recomputed whether or not a point was inserted.
            DrawAreaTone(m_SelectIndex);
            m_srcBitmap = AreaToneImage(m_SelectIndex);
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaToneMouseMove(MouseEventArgs e)
        {
            // Drags ptHotSpot[m_SelectIndex][mouseDownPointNo] to the pointer. The rules depend on
            // whether it is the first, the last or an inner point. Each move resamples the curve
            // and reprocesses every affected pixel.
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 513f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            double realY = ptPoint.Y * realValueY;

            // First point: it may not come within SPOT_SIZE_HALF of the next point. If dragged
            // past that limit, the next point is deleted instead, unless the next point is the
            // last, in which case x is only clamped. Points at 0, 100 and 640 with a drag to 200
            // lose the point at 100.
            if (mouseDownPointNo[m_SelectIndex] == 0)
            {
                //最初のキーポイント処理
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                {
                    if (ptHotSpot[m_SelectIndex].Count - 1 <= mouseDownPointNo[m_SelectIndex] + 1)
                        realX = maxX;
                    else
                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex] + 1);
                }

                // Only a lower bound on x applies here; y is held to 0..512.
                if (realX < 0)
                    realX = 0d;
                if (realY < 0) realY = 0d;
                if (realY > 512) realY = 512;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaTone(m_SelectIndex);
                m_srcBitmap = AreaToneImage(m_SelectIndex);
            }
            else if (mouseDownPointNo[m_SelectIndex] == ptHotSpot[m_SelectIndex].Count - 1)
            {
                //最後のキーポイント処理
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                // The last point mirrors the first. Passing within SPOT_SIZE_HALF of the previous
                // point deletes that point and steps the index back so it still names the dragged
                // point. If the previous point is the first, x is clamped instead.
                if (realX < minX)
                {
                    if (0 >= mouseDownPointNo[m_SelectIndex] - 1)
                        realX = minX;
                    else
                    {
                        mouseDownPointNo[m_SelectIndex]--;
                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                    }
                }
                // x may reach the image width, one past the last column.
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 0) realY = 0d;
                if (realY > 512) realY = 512;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaTone(m_SelectIndex);
                m_srcBitmap = AreaToneImage(m_SelectIndex);
            }
            else
            {
                //中間キーポイント処理
                //画像まで
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                // Inner point: x is held between its neighbours' x, SPOT_SIZE_HALF away from each,
                // then to 0..Image.Width, and y to 0..512. No point is ever deleted in this
                // branch.
                if (realX < minX)
                    realX = minX;
                //次のキーポイントまで
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                    realX = maxX;
                if (realX < 0)
                    realX = 0d;
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 0) realY = 0d;
                if (realY > 512) realY = 512;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaTone(m_SelectIndex);
                m_srcBitmap = AreaToneImage(m_SelectIndex);
            }
        }
        #endregion
        #region [領域ガンマ]

        #region [Bitmap取得]
        /// <summary>
        /// 画像を作成し取得する。
        /// </summary>
        private unsafe Bitmap AreaGammaImage(int index)
        {
            // Applies a gamma curve per column. Between the curve's ends, each column gets
            // exponent 1 / hei2, where hei is 128 minus the sample in curve units. A sample of 128
            // gives hei 0 and hei2 1, leaving pixels unchanged.
            int width = m_colorImage.Width;
            int height = m_colorImage.Height;
            int depth = m_colorImage.Depth;

            int i, j;
            int dataNo;
            int colorNo = 0;
            int min, max;

            //作成RGB画像データ
            m_colorOutputImage = new iImage(m_colorImage);

            double x = 2f / width;

            int loopData = 0;

            switch (index)
            {
                case Grid.ALL0:
                    colorNo = 0;
                    loopData = (m_imageType == iEnum.ImageType.Rgb && m_colorImage.Depth == 4) ? 4 : 3;
                    break;
                case Grid.R1:
                    colorNo = 0;
                    loopData = 1;
                    break;
                case Grid.G2:
                    colorNo = 1;
                    loopData = 1;
                    break;
                case Grid.B3:
                    colorNo = 2;
                    loopData = 1;
                    break;
                case Grid.A4:
                    colorNo = 3;
                    loopData = 1;
                    break;
            }
            // The curve's span in image columns. Columns min through max - 1 are processed; the
            // rest are not written here.
            min = (int)(ptImageLine[m_SelectIndex][0].X / m_ImageScale);
            max = (int)(ptImageLine[m_SelectIndex][ptImageLine[m_SelectIndex].Count - 1].X / m_ImageScale);

            //作成画像ポインター
            fixed (float* pSrc = &m_colorImage.myData[width * height * colorNo])
            fixed (float* pDst = &m_colorOutputImage.myData[width * height * colorNo])
            {
                float* pCurrSrc = pSrc;
                float* pCurrDst = pDst;

                // Slope used when hei is negative: hei -128 gives hei2 = 1 + 0.00703125 * -128 =
                // 0.1, an exponent of 10, so 64 becomes about 0. For hei >= 0 the quadratic branch
                // applies instead: hei 128 gives hei2 about 11.89, which turns 64 into about 227.
                float yy = 0.00703125f;
                for (dataNo = 0; dataNo < loopData; dataNo++)
                {
                    // Plane offset. The fixed pointers start at plane colorNo, so plane dataNo
                    // lies width * height floats further on.
                    int offset = width * height * dataNo;
                    // Column-outer loop: one exponent is worked out per column, then applied to
                    // every row of that column through index width * i + j.
                    for (j = min; j < max; j++)
                    {
                        // The sample index is the column offset times the scale. The list is read
                        // with index, which every caller passes as m_SelectIndex, the same curve
                        // min and max came from.
                        float hei = 128f - (float)(ptImageLine[index][(int)((j - min) * m_ImageScale)].Y / m_ImageScale);
                        float hei2;
                        if (hei >= 0)
                        {
                            hei2 = 1f + (float)(0.00067 * Math.Pow(hei, 2) - 0.00067 * hei);
                        }
                        else
                        {
                            hei2 = 1f + yy * hei;
                        }
                        for (i = 0; i < height; i++)
                        {
                            double d1 = pCurrSrc[offset + (width * i + j)];

                            pCurrDst[offset + (width * i + j)] = (float)(255.0 * Math.Pow((d1 / 255.0), 1f / hei2));
                        }
                    }
                }
            }
            return NewPreview();
        }
        #endregion

        /// <summary>
        /// グラフを描きます。
        /// </summary>
        /// <param name="selectIndex">選択しているカーブNo</param>
        private void DrawAreaGamma(int selectIndex)
        {
            // Rebuilds ptImageLine for the gamma curve. The early returns, the straight path and
            // the spline path work as in DrawAreaTone.
            if (ptHotSpot[selectIndex].Count <= 0)
                return;
            List<PointF> ptListCurve = new List<PointF>(ptHotSpot[selectIndex]);
            int maxW = (int)(ptHotSpot[selectIndex][ptHotSpot[selectIndex].Count - 1].X - ptHotSpot[selectIndex][0].X);
            if (ptListCurve.Count <= 1)
                return;

            bool bFlag = true;
            PointF firstPt = new PointF(ptListCurve[0].X, ptListCurve[0].Y);
            PointF lastPt = new PointF(ptListCurve[ptListCurve.Count - 1].X, ptListCurve[ptListCurve.Count - 1].Y);
            for (int i = 1; i < ptListCurve.Count - 1; i++)
            {
                if (!iMath.IsParallel(firstPt, lastPt, new PointF(ptListCurve[i].X, ptListCurve[i].Y)))
                {
                    bFlag = false;
                    break;
                }
            }
            ptImageLine[selectIndex].Clear();
            if (bFlag)
            {
                double x0 = firstPt.X * m_ImageScale;
                double y0 = firstPt.Y * m_ImageScale;
                double x1 = lastPt.X * m_ImageScale;
                double y1 = lastPt.Y * m_ImageScale;

                for (int www = (int)x0; www <= x1; www++)
                {
                    double yy = (y1 - y0) * (www - x0) / (x1 - x0) + y0;
                    ptImageLine[selectIndex].Add(new PointF(www, (float)yy));
                }
                return;
            }

            //関数型Spline曲線を計算する
            double[] x = new double[ptListCurve.Count];
            double[] y = new double[ptListCurve.Count];
            {
                for (int i = 0; i < ptListCurve.Count; i++)
                {
                    x[i] = (ptListCurve[i].X - firstPt.X) * m_ImageScale;
                    y[i] = ptListCurve[i].Y * m_ImageScale;
                }

                Spline3 newSpline = new Spline3(ptListCurve.Count, x, y);
                int ii = ptListCurve.Count - 1;
                int maxWW = (int)(maxW * m_ImageScale);
                // Upper clamp for spline samples: 257 curve units, the top of this mode's axis, in
                // screen scale.
                int sss = (int)(257 * m_ImageScale);

                for (int pp = 0; pp < maxWW; pp++)
                {
                    int www = (pp);
                    int tt1 = (int)newSpline.value(pp);
                    if (double.IsInfinity(tt1))
                    {
                        tt1 = sss * 2; ;
                    }
                    if (double.IsNaN(tt1))
                    {
                        tt1 = -(sss * 2);
                    }
                    int tt2 = (int)Laglange.Clac(ii, x, y, pp);
                    if (double.IsInfinity(tt2))
                    {
                        tt2 = sss;
                    }
                    if (double.IsNaN((double)tt1))
                    {
                        tt2 = 0;
                    }
                    tt1 = (tt1 + tt2) / 2;
                    if (tt1 > sss) tt1 = sss;
                    if (tt1 < 0) tt1 = 0;
                    ptImageLine[selectIndex].Add(new PointF((int)(www + firstPt.X * m_ImageScale), (float)tt1));
                }
                // The end sample is pinned to the last control point, as in the tone curve.
                ptImageLine[selectIndex][ptImageLine[selectIndex].Count - 1] = new PointF((int)(lastPt.X * m_ImageScale), (int)(lastPt.Y * m_ImageScale));
            }
        }
        /// <summary>
        /// PictureBoxへグラフを描きます。
        /// </summary>
        /// <param name="g">Graphics</param>
        private void AreaGammaPaint(Graphics g)
        {
            if (ptHotSpot[m_SelectIndex].Count > 0)
            {
                // Here 257 curve units span the image height, matching the gamma axis. A sample of
                // 128 * scale with a 514-pixel image is drawn 256 * scale pixels down, about the
                // middle.
                float maxY = Image.Height / 257f;
                int pWidth = this.Width;
                int pHeight = this.Height;
                // 線の描画
                {
                    using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                    {
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        for (int i = 1; i < ptImageLine[m_SelectIndex].Count; i++)
                        {
                            float x1 = m_rectDraw.X + ptImageLine[m_SelectIndex][i - 1].X;
                            float y1 = m_rectDraw.Y + ptImageLine[m_SelectIndex][i - 1].Y * maxY;
                            float x2 = m_rectDraw.X + ptImageLine[m_SelectIndex][i].X;
                            float y2 = m_rectDraw.Y + ptImageLine[m_SelectIndex][i].Y * maxY;
                            if ((x1 > 0 && y1 > 0 && x1 < pWidth && y1 < pHeight) || (x2 > 0 && y2 > 0 && x2 < pWidth && y2 < pHeight))
                            {
                                PointF pt1 = new PointF(x1, y1);
                                PointF pt2 = new PointF(x2, y2);
                                g.DrawLine(pen, pt1, pt2);
                            }
                        }
                    }
                }

                //キースポットの描画
                int sx, sy;
                for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
                {
                    sx = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][i].X * m_ImageScale) - SPOT_SIZE_HALF;
                    sy = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][i].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                    if (i == mouseDownPointNo[m_SelectIndex])
                        g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    else if (i == 0 || i == ptHotSpot[m_SelectIndex].Count - 1)
                        g.FillEllipse(Brushes.Green, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    else
                        g.FillEllipse(Brushes.Red, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                }
            }
        }

        /// <summary>
        /// マウスが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaGammaMouseDown(MouseEventArgs e)
        {
            Point pt = Screen2ImagePos(new Point(e.X, e.Y));
            // 描画エリアから、画像データのテーブル数に Normalize した たし算表示値を算出
            float realValueY = 257f / Image.Height;
            pt = new Point(pt.X, (int)(pt.Y * realValueY));

            // クリックしたのが既存の対応点ならば、ドラッグ(移動)したいと解釈する
            for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
            {
                PointF hotPt = ptHotSpot[m_SelectIndex][i];
                double sa;
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot[m_SelectIndex][i].Y - pt.Y, 2));
                if (sa < SPOT_SIZE)
                {
                    mouseDownPointNo[m_SelectIndex] = i;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            if (!mouse)
            {
                for (int i = ptHotSpot[m_SelectIndex].Count - 1; i >= 0; i--)
                {
                    if (pt.X >= ptHotSpot[m_SelectIndex][ptHotSpot[m_SelectIndex].Count - 1].X)
                        break;
                    if (pt.X > ptHotSpot[m_SelectIndex][i].X)
                    {
                        ptHotSpot[m_SelectIndex].Insert(i + 1, pt);
                        mouseDownPointNo[m_SelectIndex] = i + 1;
                        mouse = true;
                        break;
                    }
                }
            }
            DrawAreaGamma(m_SelectIndex);
            m_srcBitmap = AreaGammaImage(m_SelectIndex);
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaGammaMouseMove(MouseEventArgs e)
        {
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 257f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            // Uses the same first, last and inner rules as the tone version, on the gamma axis.
            double realY = ptPoint.Y * realValueY;

            if (mouseDownPointNo[m_SelectIndex] == 0)
            {
                //最初のキーポイント処理
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                {
                    if (ptHotSpot[m_SelectIndex].Count - 1 <= mouseDownPointNo[m_SelectIndex] + 1)
                        realX = maxX;
                    else
                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex] + 1);
                }

                if (realX < 0)
                    realX = 0d;
                if (realY < 0) realY = 0d;
                // End points may reach 256 on y; inner points, further down, stop at 255.
                if (realY > 256) realY = 256;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaGamma(m_SelectIndex);
                m_srcBitmap = AreaGammaImage(m_SelectIndex);
            }
            else if (mouseDownPointNo[m_SelectIndex] == ptHotSpot[m_SelectIndex].Count - 1)
            {
                //最後のキーポイント処理
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                {
                    if (0 >= mouseDownPointNo[m_SelectIndex] - 1)
                        realX = minX;
                    else
                    {
                        mouseDownPointNo[m_SelectIndex]--;
                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                    }
                }
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 0) realY = 0d;
                if (realY > 256) realY = 256;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaGamma(m_SelectIndex);
                m_srcBitmap = AreaGammaImage(m_SelectIndex);
            }
            else
            {
                //中間キーポイント処理
                //画像まで
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                    realX = minX;
                //次のキーポイントまで
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                    realX = maxX;
                if (realX < 0)
                    realX = 0d;
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 0) realY = 0d;
                // Inner points stop at 255, one below the end-point limit.
                if (realY > 255) realY = 255;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaGamma(m_SelectIndex);
                m_srcBitmap = AreaGammaImage(m_SelectIndex);
            }
        }
        #endregion
        #region [領域レベル]
        #region [Bitmap取得]
        /// <summary>
        /// 画像を作成し取得する。
        /// </summary>
        private unsafe Bitmap AreaLevelImage(int index)
        {
            // Scales pixels column by column with two curves: tone1 from ptImageLine (the upper
            // band) and tone0 from ptImageLine2 (the lower band). Each value v becomes sqrt(v *
            // (255 - tone0) * v / (255 - tone1)) + 0.5. For non-negative v this is v times
            // sqrt((255 - tone0) / (255 - tone1)), plus 0.5.
            int width = m_colorImage.Width;
            int height = m_colorImage.Height;
            int depth = m_colorImage.Depth;

            int i, j;
            int dataNo;
            int dataType = 0;
            int colorType = 0;
            int min, max;
            int min2, max2;

            // dataType is the first plane and colorType the plane count: 3 or 4 for all channels,
            // 1 for a single channel.
            switch (index)
            {
                case Grid.ALL0:
                    dataType = 0;
                    colorType = (m_imageType == iEnum.ImageType.Rgb && m_colorImage.Depth == 4) ? 4 : 3;
                    break;
                case Grid.R1:
                    dataType = 0;
                    colorType = 1;
                    break;
                case Grid.G2:
                    dataType = 1;
                    colorType = 1;
                    break;
                case Grid.B3:
                    dataType = 2;
                    colorType = 1;
                    break;
                case Grid.A4:
                    dataType = 3;
                    colorType = 1;
                    break;
            }
            //作成RGB画像データ
            m_colorOutputImage = new iImage(m_colorImage);
            for (dataNo = dataType; dataNo < dataType + colorType; dataNo++)
            {
                // Spans of both curves in image columns; max is one past the column of the
                // second-to-last sample. They are recomputed for each plane with the same result.
                min = (int)(ptImageLine[m_SelectIndex][0].X / m_ImageScale);
                max = (int)(ptImageLine[m_SelectIndex][ptImageLine[m_SelectIndex].Count - 2].X / m_ImageScale) + 1;
                min2 = (int)(ptImageLine2[m_SelectIndex][0].X / m_ImageScale);
                max2 = (int)(ptImageLine2[m_SelectIndex][ptImageLine2[m_SelectIndex].Count - 2].X / m_ImageScale) + 1;
                //作成画像ポインター
                fixed (float* pSrc = &m_colorImage.myData[0])
                fixed (float* pDst = &m_colorOutputImage.myData[0])
                {
                    float* pCurrSrc = pSrc;
                    float* pCurrDst = pDst;
                    for (i = 0; i < width; i++)
                    {
                        // Outside a curve's span its tone stays 0. When both tones are 0 the
                        // factor is 1, and the pixel only gains 0.5.
                        float tone0 = 0f;
                        float tone1 = 0f;
                        if (i >= min2 && i < max2)
                            tone0 = (float)(255.0 - (ptImageLine2[index][(int)((i - min2) * m_ImageScale)].Y / m_ImageScale - 256.0 - 1.0));
                        // tone0 above is 255 - (lower sample - 257): a sample of 512 gives 0 and a
                        // sample of 257 gives 255. tone1 is the upper curve's sample as it stands:
                        // 0 leaves the factor alone, and 128 gives sqrt(255 / 127), about 1.42,
                        // which brightens.
                        if (i >= min && i < max)
                            tone1 = (float)(ptImageLine[index][(int)((i - min) * m_ImageScale)].Y / m_ImageScale);
                        // Rows of the current column. The fixed pointers start at plane 0, so the
                        // index includes the plane offset width * height * dataNo.
                        for (j = 0; j < height; j++)
                        {
                            // Worked example: with tone0 0 and tone1 128, v = 100 becomes 100 *
                            // 1.417 + 0.5, about 142.2. Initialize puts the upper curve at 0 and
                            // the lower curve at 512, so the first result is v + 0.5.
                            pCurrDst[width * height * dataNo + width * j + i] = (float)Math.Sqrt(pCurrSrc[width * height * dataNo + width * j + i] * (255f - tone0) * (pCurrSrc[width * height * dataNo + width * j + i] / (255f - tone1))) + 0.5f;
                        }
                    }
                }
            }
            return NewPreview();
        }
        #endregion

        /// <summary>
        /// グラフを描きます。
        /// </summary>
        /// <param name="selectIndex">選択しているカーブNo</param>
        /// <param name="no">カーブの種類</param>
        private void DrawAreaLevel(int selectIndex, int no)
        {
            // Samples one of the two curves: no 0 reads ptHotSpot into ptImageLine, and any other
            // value reads ptHotSpot2 into ptImageLine2. The empty check looks at ptHotSpot
            // whichever curve is chosen.
            if (ptHotSpot[selectIndex].Count <= 0)
                return;
            List<PointF> ptListCurve;
            if (no == 0)
                ptListCurve = new List<PointF>(ptHotSpot[selectIndex]);
            else
                ptListCurve = new List<PointF>(ptHotSpot2[selectIndex]);

            int maxW;
            if (no == 0)
                maxW = (int)(ptHotSpot[selectIndex][ptHotSpot[selectIndex].Count - 1].X - ptHotSpot[selectIndex][0].X);
            else
                maxW = (int)(ptHotSpot2[selectIndex][ptHotSpot2[selectIndex].Count - 1].X - ptHotSpot2[selectIndex][0].X);
            // With fewer than two points on the chosen curve, the method returns before clearing,
            // keeping the old samples.
            if (ptListCurve.Count <= 1)
                return;

            bool bFlag = true;
            PointF firstPt = new PointF(ptListCurve[0].X, ptListCurve[0].Y);
            PointF lastPt = new PointF(ptListCurve[ptListCurve.Count - 1].X, ptListCurve[ptListCurve.Count - 1].Y);
            for (int i = 1; i < ptListCurve.Count - 1; i++)
            {
                if (!iMath.IsParallel(firstPt, lastPt, new PointF(ptListCurve[i].X, ptListCurve[i].Y)))
                {
                    bFlag = false;
                    break;
                }
            }
            // Only the chosen curve's samples are cleared; the other curve keeps its samples.
            if (no == 0)
                ptImageLine[selectIndex].Clear();
            else
                ptImageLine2[selectIndex].Clear();
            if (bFlag)
            {
                double x0 = firstPt.X * m_ImageScale;
                double y0 = firstPt.Y * m_ImageScale;
                double x1 = lastPt.X * m_ImageScale;
                double y1 = lastPt.Y * m_ImageScale;
                if (no == 0)
                {
                    for (int www = (int)x0; www <= x1; www++)
                    {
                        double yy = (y1 - y0) * (www - x0) / (x1 - x0) + y0;
                        ptImageLine[selectIndex].Add(new PointF(www, (float)yy));
                    }
                }
                else
                {
                    for (int www = (int)x0; www <= x1; www++)
                    {
                        double yy = (y1 - y0) * (www - x0) / (x1 - x0) + y0;
                        ptImageLine2[selectIndex].Add(new PointF(www, (float)yy));
                    }
                }
                return;
            }

            //関数型Spline曲線を計算する
            double[] x = new double[ptListCurve.Count];
            double[] y = new double[ptListCurve.Count];
            {
                for (int i = 0; i < ptListCurve.Count; i++)
                {
                    x[i] = (ptListCurve[i].X - firstPt.X) * m_ImageScale;
                    y[i] = ptListCurve[i].Y * m_ImageScale;
                }

                Spline3 newSpline = new Spline3(ptListCurve.Count, x, y);
                int ii = ptListCurve.Count - 1;
                if (no == 0)
                {
                    int maxWW = (int)(maxW * m_ImageScale);
                    // Upper curve: spline samples are held to 0..255 curve units in screen scale.
                    int sss = (int)(255 * m_ImageScale);

                    for (int pp = 0; pp < maxWW; pp++)
                    {
                        int www = (pp);
                        int tt1 = (int)newSpline.value(pp);
                        if (double.IsInfinity(tt1))
                        {
                            tt1 = sss * 2; ;
                        }
                        if (double.IsNaN(tt1))
                        {
                            tt1 = -(sss * 2);
                        }
                        int tt2 = (int)Laglange.Clac(ii, x, y, pp);
                        if (double.IsInfinity(tt2))
                        {
                            tt2 = sss;
                        }
                        if (double.IsNaN((double)tt1))
                        {
                            tt2 = 0;
                        }
                        tt1 = (tt1 + tt2) / 2;
                        if (tt1 > sss) tt1 = sss;
                        if (tt1 < 0) tt1 = 0;
                        ptImageLine[selectIndex].Add(new PointF((int)(www + firstPt.X * m_ImageScale), (float)tt1));
                    }
                    ptImageLine[selectIndex][ptImageLine[selectIndex].Count - 1] = new PointF((int)(lastPt.X * m_ImageScale), (int)(lastPt.Y * m_ImageScale));
                }
                else
                {
                    int maxWW = (int)(maxW * m_ImageScale);
                    // Lower curve: samples are held to 257..513 curve units in screen scale, below
                    // the upper band.
                    int sss = (int)(513 * m_ImageScale);

                    for (int pp = 0; pp < maxWW; pp++)
                    {
                        int www = (pp);
                        int tt1 = (int)newSpline.value(pp);
                        if (double.IsInfinity(tt1))
                        {
                            tt1 = sss * 2; ;
                        }
                        if (double.IsNaN(tt1))
                        {
                            tt1 = -(sss * 2);
                        }
                        int tt2 = (int)Laglange.Clac(ii, x, y, pp);
                        if (double.IsInfinity(tt2))
                        {
                            tt2 = sss;
                        }
                        if (double.IsNaN((double)tt1))
                        {
                            tt2 = (int)(256 * m_ImageScale);
                        }
                        tt1 = (tt1 + tt2) / 2;
                        if (tt1 > sss) tt1 = sss;
                        // Lower bound of the lower band, so the smoothed curve never rises into
                        // the upper curve's range.
                        if (tt1 < (int)(257 * m_ImageScale)) tt1 = (int)(257 * m_ImageScale);
                        ptImageLine2[selectIndex].Add(new PointF((int)(www + firstPt.X * m_ImageScale), (float)tt1));
                    }
                    ptImageLine2[selectIndex][ptImageLine2[selectIndex].Count - 1] = new PointF((int)(lastPt.X * m_ImageScale), (int)(lastPt.Y * m_ImageScale));
                }
            }
        }
        /// <summary>
        /// PictureBoxへグラフを描きます。
        /// </summary>
        /// <param name="g">Graphics</param>
        private void AreaLevelPaint(Graphics g)
        {
            if (ptHotSpot[m_SelectIndex].Count > 0)
            {
                // Both curves share the 513-unit axis. Unlike the single-curve painters, every
                // segment is drawn, with no inside-the-control test.
                float maxY = Image.Height / 513f;
                int pWidth = this.Width;
                int pHeight = this.Height;
                // 線の描画
               {
                    using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                    {
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        for (int i = 1; i < ptImageLine[m_SelectIndex].Count; i++)
                        {
                            PointF pt1 = new PointF(m_rectDraw.X + ptImageLine[m_SelectIndex][i - 1].X, m_rectDraw.Y + ptImageLine[m_SelectIndex][i - 1].Y * maxY);
                            PointF pt2 = new PointF(m_rectDraw.X + ptImageLine[m_SelectIndex][i].X, m_rectDraw.Y + ptImageLine[m_SelectIndex][i].Y * maxY);
                            g.DrawLine(pen, pt1, pt2);
                        }
                    }

                    //キースポットの描画
                    int sx, sy;
                    // Points of the upper curve, coloured by mouseDownPointNo.
                    for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
                    {
                        sx = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][i].X * m_ImageScale) - SPOT_SIZE_HALF;
                        sy = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][i].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                        if (i == mouseDownPointNo[m_SelectIndex])
                            g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                        else if (i == 0 || i == ptHotSpot[m_SelectIndex].Count - 1)
                            g.FillEllipse(Brushes.Green, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                        else
                            g.FillEllipse(Brushes.Red, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    }
                    {
                        // The lower curve is drawn with the same pen colour. Its points are
                        // coloured by mouseDownPointNo2, so each curve can show its own selected
                        // point.
                        using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                        {
                            pen.StartCap = LineCap.Round;
                            pen.EndCap = LineCap.Round;
                            pen.LineJoin = LineJoin.Round;
                            for (int i = 1; i < ptImageLine2[m_SelectIndex].Count; i++)
                            {
                                PointF pt1 = new PointF(m_rectDraw.X + ptImageLine2[m_SelectIndex][i - 1].X, m_rectDraw.Y + ptImageLine2[m_SelectIndex][i - 1].Y * maxY);
                                PointF pt2 = new PointF(m_rectDraw.X + ptImageLine2[m_SelectIndex][i].X, m_rectDraw.Y + ptImageLine2[m_SelectIndex][i].Y * maxY);
                                g.DrawLine(pen, pt1, pt2);
                            }
                        }

                        //キースポットの描画
                        int sx2, sy2;
                        for (int i = 0; i < ptHotSpot2[m_SelectIndex].Count; i++)
                        {
                            sx2 = (int)(m_rectDraw.X + ptHotSpot2[m_SelectIndex][i].X * m_ImageScale) - SPOT_SIZE_HALF;
                            sy2 = (int)(m_rectDraw.Y + ptHotSpot2[m_SelectIndex][i].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                            if (i == mouseDownPointNo2[m_SelectIndex])
                                g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx2, sy2, SPOT_SIZE, SPOT_SIZE));
                            else if (i == 0 || i == ptHotSpot2[m_SelectIndex].Count - 1)
                                g.FillEllipse(Brushes.Green, new Rectangle(sx2, sy2, SPOT_SIZE, SPOT_SIZE));
                            else
                                g.FillEllipse(Brushes.Red, new Rectangle(sx2, sy2, SPOT_SIZE, SPOT_SIZE));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// マウスが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaLevelMouseDown(MouseEventArgs e)
        {
            Point pt = Screen2ImagePos(new Point(e.X, e.Y));
            // 描画エリアから、画像データのテーブル数に Normalize した たし算表示値を算出
            float realValueY = 513f / Image.Height;
            pt = new Point(pt.X, (int)(pt.Y * realValueY));

            // クリックしたのが既存の対応点ならば、ドラッグ(移動)したいと解釈する
            for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
            {
                PointF hotPt = ptHotSpot[m_SelectIndex][i];
                double sa;
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot[m_SelectIndex][i].Y - pt.Y, 2));
                if (sa < SPOT_SIZE)//輝度値のレベル補正
                {
                    mouseDownPointNo[m_SelectIndex] = i;
                    m_levleNo = 0;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            // Lower-curve points are tested only when no upper-curve point was hit. A hit sets
            // m_levleNo to 1, so mouse-move edits ptHotSpot2.
            for (int i = 0; i < ptHotSpot2[m_SelectIndex].Count; i++)
            {
                PointF hotPt = ptHotSpot2[m_SelectIndex][i];
                double sa;
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot2[m_SelectIndex][i].Y - pt.Y, 2));
                if (sa < SPOT_SIZE)//不透明度のレベル補正
                {
                    mouseDownPointNo2[m_SelectIndex] = i;
                    m_levleNo = 1;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            if (!mouse)
            {
                // A new point goes to the upper curve when y is at most 255 and to the lower curve
                // when y is at least 257; a click at exactly 256 inserts nothing. Placement
                // follows the tone curve's rule: after the nearest point to the left, never at or
                // beyond the ends.
                if (pt.Y <= 255)//輝度値のレベル補正
                {
                    for (int i = ptHotSpot[m_SelectIndex].Count - 1; i >= 0; i--)
                    {
                        if (pt.X >= ptHotSpot[m_SelectIndex][ptHotSpot[m_SelectIndex].Count - 1].X)
                            break;
                        if (pt.X > ptHotSpot[m_SelectIndex][i].X)
                        {
                            ptHotSpot[m_SelectIndex].Insert(i + 1, pt);
                            mouseDownPointNo[m_SelectIndex] = i + 1;
                            m_levleNo = 0;
                            mouse = true;
                            // Only the curve that received the point is resampled here; the
                            // dispatcher's Refresh later resamples both curves.
                            DrawAreaLevel(m_SelectIndex, 0);
                            break;
                        }
                    }
                }
                else if (pt.Y >= 257)//不透明度のレベル補正
                {
                    for (int i = ptHotSpot2[m_SelectIndex].Count - 1; i >= 0; i--)
                    {
                        if (pt.X >= ptHotSpot2[m_SelectIndex][ptHotSpot2[m_SelectIndex].Count - 1].X)
                            break;
                        if (pt.X > ptHotSpot2[m_SelectIndex][i].X)
                        {
                            ptHotSpot2[m_SelectIndex].Insert(i + 1, pt);
                            mouseDownPointNo2[m_SelectIndex] = i + 1;
                            mouse = true;
                            m_levleNo = 1;
                            DrawAreaLevel(m_SelectIndex, 1);
                            break;
                        }
                    }
                }
            }
            // The image is recomputed even when the click hit nothing.
            m_srcBitmap = AreaLevelImage(m_SelectIndex);
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaLevelMouseMove0(MouseEventArgs e)
        {
            // Drags an upper-curve point using the tone curve's first, last and inner rules, with
            // y held to 0..255. It then resamples that curve and reprocesses the image.
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 513f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            double realY = ptPoint.Y * realValueY;

            if (mouseDownPointNo[m_SelectIndex] == 0)
            {
                //最初のキーポイント処理
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                {
                    if (ptHotSpot[m_SelectIndex].Count - 1 <= mouseDownPointNo[m_SelectIndex] + 1)
                        realX = maxX;
                    else
                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex] + 1);
                }

                if (realX < 0)
                    realX = 0d;
                if (realY < 0) realY = 0d;
                if (realY > 255) realY = 255;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaLevel(m_SelectIndex, 0);
                m_srcBitmap = AreaLevelImage(m_SelectIndex);
            }
            else if (mouseDownPointNo[m_SelectIndex] == ptHotSpot[m_SelectIndex].Count - 1)
            {
                //最後のキーポイント処理
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                {
                    if (0 >= mouseDownPointNo[m_SelectIndex] - 1)
                        realX = minX;
                    else
                    {
                        mouseDownPointNo[m_SelectIndex]--;
                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                    }
                }
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 0) realY = 0d;
                if (realY > 255) realY = 255;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaLevel(m_SelectIndex, 0);
                m_srcBitmap = AreaLevelImage(m_SelectIndex);
            }
            else
            {
                //中間キーポイント処理
                //画像まで
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                    realX = minX;
                //次のキーポイントまで
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                    realX = maxX;
                if (realX < 0)
                    realX = 0d;
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 0) realY = 0d;
                if (realY > 255) realY = 255;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaLevel(m_SelectIndex, 0);
                m_srcBitmap = AreaLevelImage(m_SelectIndex);
            }
        }
        /// <summary>
        /// Lower-curve counterpart of AreaLevelMouseMove0, working on ptHotSpot2 and
        /// mouseDownPointNo2. y is held to 257..512, so the point stays in the lower band.
        /// </summary>
        private void AreaLevelMouseMove1(MouseEventArgs e)
        {
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 513f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            double realY = ptPoint.Y * realValueY;

            if (mouseDownPointNo2[m_SelectIndex] == 0)
            {
                //最初のキーポイント処理
                double maxX = ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                {
                    if (ptHotSpot2[m_SelectIndex].Count - 1 <= mouseDownPointNo2[m_SelectIndex] + 1)
                        realX = maxX;
                    else
                        ptHotSpot2[m_SelectIndex].RemoveAt(mouseDownPointNo2[m_SelectIndex] + 1);
                }

                if (realX < 0)
                    realX = 0d;
                // The lower clamp keeps the dragged point below the upper curve's band.
                if (realY < 257) realY = 257;
                if (realY > 512) realY = 512;
                ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaLevel(m_SelectIndex, 1);
                m_srcBitmap = AreaLevelImage(m_SelectIndex);
            }
            else if (mouseDownPointNo2[m_SelectIndex] == ptHotSpot2[m_SelectIndex].Count - 1)
            {
                //最後のキーポイント処理
                double minX = ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                {
                    if (0 >= mouseDownPointNo2[m_SelectIndex] - 1)
                        realX = minX;
                    else
                    {
                        mouseDownPointNo2[m_SelectIndex]--;
                        ptHotSpot2[m_SelectIndex].RemoveAt(mouseDownPointNo2[m_SelectIndex]);
                    }
                }
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 257) realY = 257;
                if (realY > 512) realY = 512;
                ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaLevel(m_SelectIndex, 1);
                m_srcBitmap = AreaLevelImage(m_SelectIndex);
            }
            else
            {
                //中間キーポイント処理
                //画像まで
                double minX = ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                    realX = minX;
                //次のキーポイントまで
                double maxX = ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                    realX = maxX;
                if (realX < 0)
                    realX = 0d;
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 257) realY = 257;
                if (realY > 512) realY = 512;
                ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaLevel(m_SelectIndex, 1);
                m_srcBitmap = AreaLevelImage(m_SelectIndex);
            }
        }

        #endregion

        #region [トーンカーブ]
        #region [Bitmap取得]
        /// <summary>
        /// 画像を作成し取得する。
        /// </summary>
        private unsafe Bitmap AllToneImage(int index)
        {
            // Maps every pixel through the whole-image tone curve as a lookup table. The value,
            // clamped to 0..255 and multiplied by m_ImageScale, picks a sample, and the output is
            // 255 minus that sample's y in curve units.
            int width = m_colorImage.Width;
            int height = m_colorImage.Height;
            int depth = m_colorImage.Depth;

            int i, j;
            int dataNo;
            int colorNo = 0;
            int loopData = 0;
            float sss;

            //作成RGB画像データ
            m_colorOutputImage = new iImage(m_colorImage);

            switch (index)
            {
                case Grid.ALL0:
                    colorNo = 0;
                    loopData = (m_imageType == iEnum.ImageType.Rgb && m_colorImage.Depth == 4) ? 4 : 3;
                    break;
                case Grid.R1:
                    colorNo = 0;
                    loopData = 1;
                    break;
                case Grid.G2:
                    colorNo = 1;
                    loopData = 1;
                    break;
                case Grid.B3:
                    colorNo = 2;
                    loopData = 1;
                    break;
                case Grid.A4:
                    colorNo = 3;
                    loopData = 1;
                    break;
            }

            //作成画像ポインター
            fixed (float* pSrc = &m_colorImage.myData[width * height * colorNo])
            fixed (float* pDst = &m_colorOutputImage.myData[width * height * colorNo])
            {
                float* pCurrSrc = pSrc;
                float* pCurrDst = pDst;

                for (dataNo = 0; dataNo < loopData; dataNo++)
                {
                    for (i = 0; i < height; i++)
                    {
                        for (j = 0; j < width; j++)
                        {
                            // Worked example with the initial diagonal from (0,255) to (255,0) at
                            // scale 2: value 100 reads sample 200, whose y is 310, so the output
                            // is 255 - 155 = 100, the identity.
                            sss = *pCurrSrc;
                            sss = sss > 255 ? 255 : sss < 0 ? 0 : sss;
                            sss = (float)(sss * m_ImageScale);
                            // The index is clamped to the sample list, so a short curve still
                            // reads its last sample.
                            sss = sss > ptImageLine[m_SelectIndex].Count - 1 ? ptImageLine[m_SelectIndex].Count - 1 : sss < 0 ? 0 : sss;

                            *pCurrDst = (float)(255 - ptImageLine[m_SelectIndex][(int)sss].Y / m_ImageScale);
                            pCurrSrc++;
                            pCurrDst++;
                        }
                    }
                }
            }
            return NewPreview();
        }
        #endregion

        /// <summary>
        /// グラフを描きます。
        /// </summary>
        /// <param name="selectIndex">選択しているカーブNo</param>
        private void DrawAllTone(int selectIndex)
        {
            // Samples the whole-image tone curve. Its x axis is 0..256 curve units rather than
            // image columns; the painter stretches it by Image.Width / 256.
            if (ptHotSpot[selectIndex].Count <= 0)
                return;
            List<PointF> ptListCurve = new List<PointF>(ptHotSpot[selectIndex]);
            int maxW = (int)(ptHotSpot[selectIndex][ptHotSpot[selectIndex].Count - 1].X - ptHotSpot[selectIndex][0].X);
            if (ptListCurve.Count <= 1)
                return;

            bool bFlag = true;
            PointF firstPt = new PointF(ptListCurve[0].X, ptListCurve[0].Y);
            PointF lastPt = new PointF(ptListCurve[ptListCurve.Count - 1].X, ptListCurve[ptListCurve.Count - 1].Y);
            for (int i = 1; i < ptListCurve.Count - 1; i++)
            {
                if (!iMath.IsParallel(firstPt, lastPt, new PointF(ptListCurve[i].X, ptListCurve[i].Y)))
                {
                    bFlag = false;
                    break;
                }
            }
            ptImageLine[selectIndex].Clear();
            if (bFlag)
            {
                double x0 = firstPt.X * m_ImageScale;
                double y0 = firstPt.Y * m_ImageScale;
                double x1 = lastPt.X * m_ImageScale;
                double y1 = lastPt.Y * m_ImageScale;

                for (int www = (int)x0; www <= x1; www++)
                {
                    double yy = (y1 - y0) * (www - x0) / (x1 - x0) + y0;
                    ptImageLine[selectIndex].Add(new PointF(www, (float)yy));
                }
                return;
            }

            //関数型Spline曲線を計算する
            double[] x = new double[ptListCurve.Count];
            double[] y = new double[ptListCurve.Count];
            {
                for (int i = 0; i < ptListCurve.Count; i++)
                {
                    x[i] = (ptListCurve[i].X - firstPt.X) * m_ImageScale;
                    y[i] = ptListCurve[i].Y * m_ImageScale;
                }

                Spline3 newSpline = new Spline3(ptListCurve.Count, x, y);
                int ii = ptListCurve.Count - 1;
                // The spline path always takes 256 * scale samples starting at x 0, whatever the
                // end points are, and clamps y to 0..256 in screen scale.
                int maxWW = (int)(256 * m_ImageScale);
                int sss = (int)(256 * m_ImageScale);
                for (int pp = 0; pp < maxWW; pp++)
                {
                    int www = (pp);
                    int tt1 = (int)newSpline.value(pp);
                    if (double.IsInfinity(tt1))
                    {
                        tt1 = sss * 2; ;
                    }
                    if (double.IsNaN(tt1))
                    {
                        tt1 = -(sss * 2);
                    }
                    int tt2 = (int)Laglange.Clac(ii, x, y, pp);
                    if (double.IsInfinity(tt2))
                    {
                        tt2 = sss;
                    }
                    if (double.IsNaN((double)tt1))
                    {
                        tt2 = 0;
                    }
                    tt1 = (tt1 + tt2) / 2;
                    if (tt1 > sss) tt1 = sss;
                    if (tt1 < 0) tt1 = 0;
                    // Here x is the sample number plus the first point's x without scaling, unlike
                    // the area curves.
                    ptImageLine[selectIndex].Add(new PointF(www + firstPt.X, (float)tt1));
                }
                ptImageLine[selectIndex][ptImageLine[selectIndex].Count - 1] = new PointF((int)(lastPt.X * m_ImageScale), (int)(lastPt.Y * m_ImageScale));
            }
        }
        /// <summary>
        /// PictureBoxへグラフを描きます。
        /// </summary>
        /// <param name="g">Graphics</param>
        private void AllTonePaint(Graphics g)
        {
            if (ptHotSpot[m_SelectIndex].Count > 0)
            {
                // Both axes are 256 curve units wide and are stretched to the image by maxX and
                // maxY.
                float maxX = Image.Width / 256f;
                float maxY = Image.Height / 256f;
                int pWidth = this.Width;
                int pHeight = this.Height;
                // 線の描画
                {
                    using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                    {
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        for (int i = 1; i < ptImageLine[m_SelectIndex].Count; i++)
                        {
                            float x1 = m_rectDraw.X + ptImageLine[m_SelectIndex][i - 1].X * maxX;
                            float y1 = m_rectDraw.Y + ptImageLine[m_SelectIndex][i - 1].Y * maxY;
                            float x2 = m_rectDraw.X + ptImageLine[m_SelectIndex][i].X * maxX;
                            float y2 = m_rectDraw.Y + ptImageLine[m_SelectIndex][i].Y * maxY;
                            if ((x1 > 0 && y1 > 0 && x1 < pWidth && y1 < pHeight) || (x2 > 0 && y2 > 0 && x2 < pWidth && y2 < pHeight))
                            {
                                PointF pt1 = new PointF(x1, y1);
                                PointF pt2 = new PointF(x2, y2);
                                g.DrawLine(pen, pt1, pt2);
                            }
                        }
                    }
                }

                //キースポットの描画
                int sx, sy;
                for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
                {
                    sx = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][i].X * maxX * m_ImageScale) - SPOT_SIZE_HALF;
                    sy = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][i].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                    // Ends are tested first here, so they stay green even when selected. Inner
                    // points turn blue when selected.
                    if (i == 0 || i == ptHotSpot[m_SelectIndex].Count - 1)
                        g.FillEllipse(Brushes.Green, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    else if (i == mouseDownPointNo[m_SelectIndex])
                        g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    else
                        g.FillEllipse(Brushes.Red, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                }
            }
        }

        /// <summary>
        /// マウスが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AllToneMouseDown(MouseEventArgs e)
        {
            Point pt = Screen2ImagePos(new Point(e.X, e.Y));
            // 描画エリアから、画像データのテーブル数に Normalize した たし算表示値を算出
            float realValueX = 256f / Image.Width;
            float realValueY = 256f / Image.Height;
            // Both coordinates are scaled into the 256-unit curve space. With a 512 by 512 image,
            // a click at (100, 300) becomes (50, 150).
            pt = new Point((int)(pt.X * realValueX), (int)(pt.Y * realValueY));

            // クリックしたのが既存の対応点ならば、ドラッグ(移動)したいと解釈する
            for (int i = 1; i < ptHotSpot[m_SelectIndex].Count - 1; i++)
            {
                PointF hotPt = ptHotSpot[m_SelectIndex][i];
                double sa;
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot[m_SelectIndex][i].Y - pt.Y, 2));
                // Only inner points (1 to Count - 2) can be picked, so the two ends never move.
                if (sa < SPOT_SIZE)
                {
                    mouseDownPointNo[m_SelectIndex] = i;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            // Insertion works as in the area curves, measured in curve units.
            if (!mouse)
            {
                for (int i = ptHotSpot[m_SelectIndex].Count - 1; i >= 0; i--)
                {
                    if (pt.X >= ptHotSpot[m_SelectIndex][ptHotSpot[m_SelectIndex].Count - 1].X)
                        break;
                    if (pt.X > ptHotSpot[m_SelectIndex][i].X)
                    {
                        ptHotSpot[m_SelectIndex].Insert(i + 1, pt);
                        mouseDownPointNo[m_SelectIndex] = i + 1;
                        mouse = true;
                        break;
                    }
                }
            }
            DrawAllTone(m_SelectIndex);
            m_srcBitmap = AllToneImage(m_SelectIndex);
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AllToneMouseMove(MouseEventArgs e)
        {
            // Converts the pointer to curve units on both axes before the inner-point rules apply.
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueX = 256f / Image.Width;
            float realValueY = 256f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X * realValueX;
            double realY = ptPoint.Y * realValueY;

            //キーポイントの初期点と最終点の場合
            if (mouseDownPointNo[m_SelectIndex] == 0)
            {
                // End points never move, so dragging them does nothing.
                return;
            }
            else if (mouseDownPointNo[m_SelectIndex] == ptHotSpot[m_SelectIndex].Count - 1)
            {
                return;
            }
            else
            {
                //中間キーポイント処理
                //画像まで
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                    realX = minX;
                //次のキーポイントまで
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                    realX = maxX;
                // x is kept within 1..255 and y within 0..255.
                if (realX <= 0)
                    realX = 1.0;
                if (realX >= 255)
                    realX = 255.0;
                if (realY < 0) realY = 0d;
                if (realY > 255) realY = 255;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAllTone(m_SelectIndex);
                m_srcBitmap = AllToneImage(m_SelectIndex);
            }
        }
        #endregion
        #region [ガンマ]
        #region [Bitmap取得]
        /// <summary>
        /// 画像を作成し取得する。
        /// </summary>
        private unsafe Bitmap AllGammaImage(int index)
        {
            // Uses one exponent for the whole image, taken from the middle control point: hei =
            // 128 - its y (truncated), then the same hei2 formula as the area gamma. That exponent
            // is applied to every pixel of the chosen planes. Initialize puts the point at y 128,
            // which gives hei2 1 and an unchanged image.
            int width = m_colorImage.Width;
            int height = m_colorImage.Height;
            int depth = m_colorImage.Depth;

            int i, j;
            int dataNo;
            int colorNo = 0;
            int loopData = 0;

            //作成RGB画像データ
            m_colorOutputImage = new iImage(m_colorImage);

            switch (index)
            {
                case Grid.ALL0:
                    colorNo = 0;
                    loopData = (m_imageType == iEnum.ImageType.Rgb && m_colorImage.Depth == 4) ? 4 : 3;
                    break;
                case Grid.R1:
                    colorNo = 0;
                    loopData = 1;
                    break;
                case Grid.G2:
                    colorNo = 1;
                    loopData = 1;
                    break;
                case Grid.B3:
                    colorNo = 2;
                    loopData = 1;
                    break;
                case Grid.A4:
                    colorNo = 3;
                    loopData = 1;
                    break;
            }
            float k = 0.00703125f;
            // Needs at least two points. AllGamma is seeded with three, and its points are never
            // added or removed.
            float hei = 128 - (int)ptHotSpot[index][1].Y;
            float hei2;
            if (hei >= 0)
            {
                hei2 = 1f + (float)(0.00067 * Math.Pow(hei, 2) - 0.00067 * hei);
            }
            else
            {
                hei2 = 1f + k * hei;
            }

            //作成画像ポインター
            fixed (float* pSrc = &m_colorImage.myData[width * height * colorNo])
            fixed (float* pDst = &m_colorOutputImage.myData[width * height * colorNo])
            {
                float* pCurrSrc = pSrc;
                float* pCurrDst = pDst;

                for (dataNo = 0; dataNo < loopData; dataNo++)
                {
                    for (i = 0; i < height; i++)
                    {
                        for (j = 0; j < width; j++)
                        {
                            *pCurrDst = (float)(255.0 * Math.Pow((*pCurrSrc / 255f), 1f / hei2));
                            pCurrSrc++;
                            pCurrDst++;
                        }
                    }
                }
            }
            return NewPreview();
        }
        #endregion

        /// <summary>
        /// PictureBoxへグラフを描きます。
        /// </summary>
        /// <param name="g">Graphics</param>
        private void AllGammaPaint(Graphics g)
        {
            if (ptHotSpot[m_SelectIndex].Count > 0)
            {
                // Draws the line from the first to the third point and the middle point in blue.
                // The fixed indexes match the three seeded points.
                float maxY = Image.Height / 256f;
                int pWidth = this.Width;
                int pHeight = this.Height;
                // 線の描画
                {
                    using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                    {
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        float x0 = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][0].X * m_ImageScale);
                        float y0 = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][0].Y * maxY * m_ImageScale);
                        float x1 = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][2].X * m_ImageScale);
                        float y1 = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][2].Y * maxY * m_ImageScale);
                        g.DrawLine(pen, x0, y0, x1, y1);
                    }
                }

                //キースポットの描画
                int sx = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][1].X * m_ImageScale) - SPOT_SIZE_HALF;
                int sy = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][1].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
            }
        }
        /// <summary>
        /// マウスが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AllGammaMouseDown(MouseEventArgs e)
        {
            Point pt = Screen2ImagePos(new Point(e.X, e.Y));
            //描画エリアから、画像データのテーブル数に Normalize した たし算表示値を算出
            float realValueY = 256f / Image.Height;
            pt = new Point(pt.X, (int)(pt.Y * realValueY));
            // クリックしたのが既存の対応点ならば、ドラッグ(移動)したいと解釈する
            {
                double sa;
                // Only the middle point can be picked.
                PointF hotPt = ptHotSpot[m_SelectIndex][1];
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot[m_SelectIndex][1].Y - pt.Y, 2));
                if (sa < SPOT_SIZE)
                {
                    mouseDownPointNo[m_SelectIndex] = 1;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            // A miss reprocesses the image with the current points.
            m_srcBitmap = AllGammaImage(m_SelectIndex);

        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AllGammaMouseMove(MouseEventArgs e)
        {
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 256f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            double realY = ptPoint.Y * realValueY;

            //キーポイントの初期点と最終点の場合
            if (mouseDownPointNo[m_SelectIndex] == 0)
                return;
            else if (mouseDownPointNo[m_SelectIndex] == ptHotSpot[m_SelectIndex].Count - 1)
                return;
            else
            {
                // The middle point rides the diagonal. x is clamped to 0..Image.Width - 1 and y is
                // derived as 256 - x * 257 / Width, so only the pointer's x matters. With width
                // 512: x 0 gives y 256 (exponent 10, darker), x 256 gives 127.5 (hei 1, hei2 1, no
                // change), and x 511 gives y 0 after clamping (brighter).
                if (realX < 0)
                    realX = 0;
                if (realX > Image.Width - 1)
                    realX = Image.Width - 1;
                double k = 257.0 / (Image.Width);
                realY = 256 - realX * k;
                if (realY < 0)
                    realY = 0;
                if (realY > 256)
                    realY = 256;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);
                // There is no sampled curve in this mode, so only the image is rebuilt.
                m_srcBitmap = AllGammaImage(m_SelectIndex);
            }
        }
        #endregion
        #region [レベル]
        #region [Bitmap取得]
        /// <summary>
        /// 画像を作成し取得する。
        /// </summary>
        private unsafe Bitmap AllLevelImage(int index)
        {
            // Applies AreaLevelImage's factor to every pixel. tone0 comes from point 1 as 255 - (y
            // - 257), and tone1 is point 2's y. The four seeded points give tone0 0 and tone1 0, a
            // factor of 1.
            int width = m_colorImage.Width;
            int height = m_colorImage.Height;
            int depth = m_colorImage.Depth;

            int i, j;
            int dataNo;
            int colorNo = 0;

            //作成RGB画像データ
            m_colorOutputImage = new iImage(m_colorImage);

            int loopData = 0;

            switch (index)
            {
                case Grid.ALL0:
                    colorNo = 0;
                    loopData = (m_imageType == iEnum.ImageType.Rgb && m_colorImage.Depth == 4) ? 4 : 3;

                    break;
                case Grid.R1:
                    colorNo = 0;
                    loopData = 1;
                    break;
                case Grid.G2:
                    colorNo = 1;
                    loopData = 1;
                    break;
                case Grid.B3:
                    colorNo = 2;
                    loopData = 1;
                    break;
                case Grid.A4:
                    colorNo = 3;
                    loopData = 1;
                    break;
            }
            float tone0 = 0;
            float tone1 = 0;
            {
                tone0 = 255 - (ptHotSpot[index][1].Y - 257);
                tone1 = ptHotSpot[index][2].Y;
            }
            // Here the fixed pointers are set for each plane, at plane colorNo + dataNo.
            for (dataNo = 0; dataNo < loopData; dataNo++)
            {
                //作成画像ポインター
                fixed (float* pSrc = &m_colorImage.myData[width * height * (colorNo + dataNo)])
                fixed (float* pDst = &m_colorOutputImage.myData[width * height * (colorNo + dataNo)])
                {
                    float* pCurrSrc = pSrc;
                    float* pCurrDst = pDst;
                    for (i = 0; i < height; i++)
                    {
                        for (j = 0; j < width; j++)
                        {
                            *pCurrDst = (float)Math.Sqrt(*pCurrSrc * (255 - tone0) * (*pCurrSrc / (255 - tone1))) + 0.5f;
                            pCurrSrc++;
                            pCurrDst++;
                        }
                    }
                }
            }
            return NewPreview();
        }
        #endregion
        /// <summary>
        /// PictureBoxへグラフを描きます。
        /// </summary>
        /// <param name="g">Graphics</param>
        private void AllLevelPaint(Graphics g)
        {
            if (ptHotSpot[m_SelectIndex].Count > 0)
            {
                // Draws a line from point 0 to point 3 on the 513-unit axis; only the two inner
                // points are drawn as circles.
                float maxY = Image.Height / 513f;
                int pWidth = this.Width;
                int pHeight = this.Height;
                // 線の描画
                {
                    using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                    {
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        float x0 = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][0].X * m_ImageScale);
                        float y0 = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][0].Y * maxY * m_ImageScale);
                        float x1 = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][3].X * m_ImageScale);
                        float y1 = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][3].Y * maxY * m_ImageScale);
                        g.DrawLine(pen, x0, y0, x1, y1);
                    }
                }
                //キースポットの描画
                for (int i = 1; i < ptHotSpot[m_SelectIndex].Count - 1; i++)
                {
                    int sx = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][i].X * m_ImageScale) - SPOT_SIZE_HALF;
                    int sy = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][i].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                    if (i == mouseDownPointNo[m_SelectIndex])
                        g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    else
                        g.FillEllipse(Brushes.Green, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                }
            }
        }
        /// <summary>
        /// マウスが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AllLevelMouseDown(MouseEventArgs e)
        {
            Point pt = Screen2ImagePos(new Point(e.X, e.Y));
            // 描画エリアから、画像データのテーブル数に Normalize した たし算表示値を算出
            float realValueY = 513f / Image.Height;
            pt = new Point(pt.X, (int)(pt.Y * realValueY));

            // クリックしたのが既存の対応点ならば、ドラッグ(移動)したいと解釈する
            for (int i = 1; i < ptHotSpot[m_SelectIndex].Count - 1; i++)
            {
                PointF hotPt = ptHotSpot[m_SelectIndex][i];
                double sa;
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot[m_SelectIndex][i].Y - pt.Y, 2));
                // Inner points only; the end points stay where Initialize put them.
                if (sa < SPOT_SIZE)
                {
                    mouseDownPointNo[m_SelectIndex] = i;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            m_srcBitmap = AllLevelImage(m_SelectIndex);
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AllLevelMouseMove(MouseEventArgs e)
        {
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 513f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            double realY = ptPoint.Y * realValueY;

            //キーポイントの初期点と最終点の場合
            if (mouseDownPointNo[m_SelectIndex] == 0)
            {
                return;
            }
            else if (mouseDownPointNo[m_SelectIndex] == ptHotSpot[m_SelectIndex].Count - 1)
            {
                return;
            }
            else
            {
                // Point 1 lives in the left half and point 2 in the right half, each riding the
                // line y = 512 - x * 513 / Width. Point 1's y is held to 257..512, the tone0 band;
                // point 2's y is held to 0..255, the tone1 band.
                if (mouseDownPointNo[m_SelectIndex] == 1)
                {
                    if (realX < 0)
                        realX = 0;
                    if (realX > Image.Width / 2)
                        realX = Image.Width / 2;
                    // With width 640, point 1 dragged to x 100 gets y about 431.8. tone0 is then
                    // about 80.2, and the factor's numerator, 255 - tone0, is about 174.8.
                    double k = 513.0 / (Image.Width);
                    realY = 512 - realX * k;
                    if (realY < 257)
                        realY = 257;
                    if (realY > 512)
                        realY = 512;
                }
                else
                {
                    if (realX < Image.Width / 2)
                        realX = Image.Width / 2;
                    if (realX > Image.Width)
                        realX = Image.Width;
                    // Point 2 at x 500 of 640 gets y about 111.2, so tone1 is 111.2 and 255 -
                    // tone1 is 143.8.
                    double k = 513.0 / (Image.Width);
                    realY = 512 - realX * k;
                    if (realY < 0)
                        realY = 0;
                    if (realY > 255)
                        realY = 255;
                }
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);
                m_srcBitmap = AllLevelImage(m_SelectIndex);
            }
        }
        #endregion
        #region [2値レベル]
        #region [Bitmap取得]
        /// <summary>
        /// 画像を作成し取得する。
        /// </summary>
        private unsafe Bitmap AllBinaryLevelImage(int index)
        {
            int width = m_colorImage.Width;
            int height = m_colorImage.Height;
            int depth = m_colorImage.Depth;

            //作成RGB画像データ
            m_colorOutputImage = new iImage(m_colorImage);

            // Thresholds between two tones read from the inner points: tone0 = 255 - point 1's y
            // and tone1 = 255 - point 2's y, both truncated. The seeded points give tone0 0 and
            // tone1 127.
            int tone0 = 255 - (int)ptHotSpot[index][1].Y;
            int tone1 = 255 - (int)ptHotSpot[index][2].Y;
            //作成画像ポインター
            if (index == 0)
            {
                // All channels use iImageUtils.CreateThresholdRange; a single channel uses
                // CreateThresholdRengeOneColor on plane index - 1.
                m_colorOutputImage = iImageUtils.CreateThresholdRange(m_colorImage, tone0, tone1 );
            }
            else
            {
                m_colorOutputImage = iImageUtils.CreateThresholdRengeOneColor(m_colorImage, tone0, tone1, index - 1);
            }
            return NewPreview();
        }
        #endregion
        /// <summary>
        /// PictureBoxへグラフを描きます。
        /// </summary>
        /// <param name="g">Graphics</param>
        private void AllBinaryLevelPaint(Graphics g)
        {
            if (ptHotSpot[m_SelectIndex].Count > 0)
            {
                // Uses a 256-unit axis: a line from point 0 to point 3, and circles for the two
                // inner points.
                float maxY = Image.Height / 256f; ;
                int pWidth = this.Width;
                int pHeight = this.Height;
                // 線の描画
                {
                    using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                    {
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        float x0 = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][0].X * m_ImageScale);
                        float y0 = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][0].Y * maxY * m_ImageScale);
                        float x1 = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][3].X * m_ImageScale);
                        float y1 = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][3].Y * maxY * m_ImageScale);
                        g.DrawLine(pen, x0, y0, x1, y1);
                    }
                }
                //キースポットの描画
                for (int i = 1; i < ptHotSpot[m_SelectIndex].Count - 1; i++)
                {
                    int sx = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][i].X * m_ImageScale) - SPOT_SIZE_HALF;
                    int sy = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][i].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                    if (i == mouseDownPointNo[m_SelectIndex])
                        g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    else
                        g.FillEllipse(Brushes.Green, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                }
            }
        }
        /// <summary>
        /// マウスが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AllBinaryLevelMouseDown(MouseEventArgs e)
        {
            Point pt = Screen2ImagePos(new Point(e.X, e.Y));
            // 描画エリアから、画像データのテーブル数に Normalize した たし算表示値を算出
            float realValueY = 256f / Image.Height;
            // Click y on the 256-unit axis. Only inner points can be picked, and a miss just
            // reprocesses.
            pt = new Point(pt.X, (int)(pt.Y * realValueY));

            // クリックしたのが既存の対応点ならば、ドラッグ(移動)したいと解釈する
            for (int i = 1; i < ptHotSpot[m_SelectIndex].Count - 1; i++)
            {
                PointF hotPt = ptHotSpot[m_SelectIndex][i];
                double sa;
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot[m_SelectIndex][i].Y - pt.Y, 2));
                if (sa < SPOT_SIZE)
                {
                    mouseDownPointNo[m_SelectIndex] = i;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            m_srcBitmap = AllBinaryLevelImage(m_SelectIndex);
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AllBinaryLevelMouseMove(MouseEventArgs e)
        {
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 256f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            double realY = ptPoint.Y * realValueY;

            //キーポイントの初期点と最終点の場合
            if (mouseDownPointNo[m_SelectIndex] == 0)
            {
                return;
            }
            else if (mouseDownPointNo[m_SelectIndex] == ptHotSpot[m_SelectIndex].Count - 1)
            {
                return;
            }
            else
            {
                // Both inner points ride y = 255 - x * 255 / Width. Point 1's x stays at most
                // point 2's x - 1, so tone0 stays at or below tone1. With width 510, point 1 at x
                // 100 gives y 205 and tone0 50, and point 2 at x 400 gives y 55 and tone1 200.
                if (mouseDownPointNo[m_SelectIndex] == 1)
                {
                    int max = (int)ptHotSpot[m_SelectIndex][2].X;
                    if (realX < 0)
                        realX = 0;
                    if (realX >= max)
                        realX = max - 1;
                    double k = 255.0 / (Image.Width);
                    realY = 255 - realX * k;
                    if (realY < 0)
                        realY = 0;
                    if (realY > 255)
                        realY = 255;
                }
                else
                {
                    int min = (int)ptHotSpot[m_SelectIndex][1].X;
                    // If x falls left of point 1, point 2 is placed at point 1's x + 1; x is also
                    // kept below the image width.
                    if (realX < min)
                        realX = min + 1;
                    if (realX >= Image.Width)
                        realX = Image.Width - 1;
                    double k = 255.0 / (Image.Width);
                    realY = 255 - realX * k;
                    if (realY < 0)
                        realY = 0;
                    if (realY > 255)
                        realY = 255;
                }
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);
                m_srcBitmap = AllBinaryLevelImage(m_SelectIndex);
            }
        }
        #endregion
        #region [領域2値レベル]
        #region [Bitmap取得]
        /// <summary>
        /// 画像を作成し取得する。
        /// </summary>
        private unsafe Bitmap AreaBinaryLevelImage(int index)
        {
            // Binarises each column between two curves. The upper curve gives the upper limit
            // tone0 = 255 - sample, and the lower curve gives the lower limit tone1 the same way.
            // Values inside [tone1, tone0] become 0 and others 255; for all channels the value is
            // the mean of the first three planes.
            int width = m_colorImage.Width;
            int height = m_colorImage.Height;
            int depth = m_colorImage.Depth;

            // The input is transposed so each column's pixels lie in one run, and the pointers
            // walk the columns in order. tempIImage receives the result in that layout and is
            // transposed back at the end.
            iImage tempIImage = new iImage(height, width);
            iImage tempIImage2 = iImageUtils.Transform(m_colorImage);//転置
            int i, j;
            int min, max;
            int min2, max2;

            // Spans in image columns; max and max2 are one past the column of the second-to-last
            // sample.
            min = (int)(ptImageLine[m_SelectIndex][0].X / m_ImageScale);
            max = (int)(ptImageLine[m_SelectIndex][ptImageLine[m_SelectIndex].Count - 2].X / m_ImageScale) + 1;
            min2 = (int)(ptImageLine2[m_SelectIndex][0].X / m_ImageScale);
            max2 = (int)(ptImageLine2[m_SelectIndex][ptImageLine2[m_SelectIndex].Count - 2].X / m_ImageScale) + 1;

            if (index == 0)
            {
                #region [全体画像]
                if (!(m_imageType == iEnum.ImageType.Rgb && m_colorImage.Depth == 4))
                {
                    //作成画像ポインター
                    fixed (float* pSrc = &tempIImage2.myData[0])
                    fixed (float* pSrc2 = &tempIImage2.myData[width * height])
                    fixed (float* pSrc3 = &tempIImage2.myData[width * height * 2])
                    fixed (float* pDst = &tempIImage.myData[0])
                    {
                        float* pCurrSrc = pSrc;
                        float* pCurrSrc2 = pSrc2;
                        float* pCurrSrc3 = pSrc3;
                        float* pCurrDst = pDst;
                        int average;
                        for (i = 0; i < width; i++)
                        {
                            // Outside the upper curve's span the upper limit is 128 for all
                            // channels (255 for a single channel, further down); outside the lower
                            // curve's span the lower limit is 0.
                            float tone0 = 128;
                            float tone1 = 0;
                            if (i >= min && i < max)
                                tone0 = (float)(255 - (ptImageLine[index][(int)((i - min) * m_ImageScale)].Y / m_ImageScale));
                            if (i >= min2 && i < max2)
                                tone1 = (float)(255 - (ptImageLine2[index][(int)((i - min2) * m_ImageScale)].Y / m_ImageScale));
                            for (j = 0; j < height; j++)
                            {
                                // Integer mean of the first three planes. For example, 100, 120
                                // and 140 give 120, which falls inside the seeded limits 0..127
                                // and so becomes 0.
                                average = (int)((pCurrSrc[0] + pCurrSrc2[0] + pCurrSrc3[0]) / 3f);
                                if (average >= tone1 && average <= tone0)
                                {
                                    pCurrDst[0] = 0;
                                }
                                else
                                {
                                    pCurrDst[0] = 255;
                                }
                                pCurrSrc++;
                                pCurrSrc2++;
                                pCurrSrc3++;
                                pCurrDst++;
                            }
                        }
                    }
                }
                else
                {
                    //作成画像ポインター
                    fixed (float* pSrc = &tempIImage2.myData[0])
                    fixed (float* pSrc2 = &tempIImage2.myData[width * height])
                    fixed (float* pSrc3 = &tempIImage2.myData[width * height * 2])
                    fixed (float* pDst = &tempIImage.myData[0])
                    {
                        // Reads and writes exactly as the branch above; the four-plane case also
                        // averages only the first three planes.
                        float* pCurrSrc = pSrc;
                        float* pCurrSrc2 = pSrc2;
                        float* pCurrSrc3 = pSrc3;
                        float* pCurrDst = pDst;
                        int average;
                        for (i = 0; i < width; i++)
                        {
                            float tone0 = 128;
                            float tone1 = 0;
                            if (i >= min && i < max)
                                tone0 = (float)(255 - (ptImageLine[index][(int)((i - min) * m_ImageScale)].Y / m_ImageScale));
                            if (i >= min2 && i < max2)
                                tone1 = (float)(255 - (ptImageLine2[index][(int)((i - min2) * m_ImageScale)].Y / m_ImageScale));
                            for (j = 0; j < height; j++)
                            {
                                average = (int)((pCurrSrc[0] + pCurrSrc2[0] + pCurrSrc3[0]) / 3f);
                                if (average >= tone1 && average <= tone0)
                                {
                                    pCurrDst[0] = 0;
                                }
                                else
                                {
                                    pCurrDst[0] = 255;
                                }
                                pCurrSrc++;
                                pCurrSrc2++;
                                pCurrSrc3++;
                                pCurrDst++;
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                #region [各色画像]
                //作成画像ポインター
                fixed (float* pSrc = &tempIImage2.myData[width * height * (index - 1)])
                fixed (float* pDst = &tempIImage.myData[0])
                {
                    // Single channel: reads plane index - 1 of the transposed input and compares
                    // each value directly, with 255 as the default upper limit.
                    float* pCurrSrc = pSrc;
                    float* pCurrDst = pDst;
                    for (i = 0; i < width; i++)
                    {
                        float tone0 = 255;
                        float tone1 = 0;
                        if (i >= min && i < max)
                            tone0 = (float)(255 - (ptImageLine[index][(int)((i - min) * m_ImageScale)].Y / m_ImageScale));
                        if (i >= min2 && i < max2)
                            tone1 = (float)(255 - (ptImageLine2[index][(int)((i - min2) * m_ImageScale)].Y / m_ImageScale));
                        for (j = 0; j < height; j++)
                        {
                            if (pCurrSrc[0] >= tone1 && pCurrSrc[0] <= tone0)
                            {
                                pCurrDst[0] = 0;
                            }
                            else
                            {
                                pCurrDst[0] = 255;
                            }
                            pCurrSrc++;
                            pCurrDst++;
                        }
                    }
                }
                #endregion
            }

            // Transposed back into m_colorOutputImage, so NewPreview sees the normal layout.
            m_colorOutputImage = iImageUtils.Transform(tempIImage);//転置
            return NewPreview();
        }
        #endregion
        /// <summary>
        /// グラフを描きます。
        /// </summary>
        /// <param name="selectIndex">選択しているカーブNo</param>
        /// <param name="no">カーブの種類</param>
        private void DrawAreaBinaryLevel(int selectIndex, int no)
        {
            // Uses the same two-curve sampling as DrawAreaLevel, with the binary bands: the upper
            // curve in 0..128 and the lower curve in 129..255, in screen scale.
            if (ptHotSpot[selectIndex].Count <= 0)
                return;
            List<PointF> ptListCurve;
            if (no == 0)
                ptListCurve = new List<PointF>(ptHotSpot[selectIndex]);
            else
                ptListCurve = new List<PointF>(ptHotSpot2[selectIndex]);

            int maxW;
            if (no == 0)
                maxW = (int)(ptHotSpot[selectIndex][ptHotSpot[selectIndex].Count - 1].X - ptHotSpot[selectIndex][0].X);
            else
                maxW = (int)(ptHotSpot2[selectIndex][ptHotSpot2[selectIndex].Count - 1].X - ptHotSpot2[selectIndex][0].X);
            if (ptListCurve.Count <= 1)
                return;

            bool bFlag = true;
            PointF firstPt = new PointF(ptListCurve[0].X, ptListCurve[0].Y);
            PointF lastPt = new PointF(ptListCurve[ptListCurve.Count - 1].X, ptListCurve[ptListCurve.Count - 1].Y);
            for (int i = 1; i < ptListCurve.Count - 1; i++)
            {
                if (!iMath.IsParallel(firstPt, lastPt, new PointF(ptListCurve[i].X, ptListCurve[i].Y)))
                {
                    bFlag = false;
                    break;
                }
            }
            if (no == 0)
                ptImageLine[selectIndex].Clear();
            else
                ptImageLine2[selectIndex].Clear();
            if (bFlag)
            {
                double x0 = firstPt.X * m_ImageScale;
                double y0 = firstPt.Y * m_ImageScale;
                double x1 = lastPt.X * m_ImageScale;
                double y1 = lastPt.Y * m_ImageScale;
                if (no == 0)
                {
                    for (int www = (int)x0; www <= x1; www++)
                    {
                        double yy = (y1 - y0) * (www - x0) / (x1 - x0) + y0;
                        ptImageLine[selectIndex].Add(new PointF(www, (float)yy));
                    }
                }
                else
                {
                    for (int www = (int)x0; www <= x1; www++)
                    {
                        double yy = (y1 - y0) * (www - x0) / (x1 - x0) + y0;
                        ptImageLine2[selectIndex].Add(new PointF(www, (float)yy));
                    }
                }
                return;
            }

            //関数型Spline曲線を計算する
            double[] x = new double[ptListCurve.Count];
            double[] y = new double[ptListCurve.Count];
            {
                for (int i = 0; i < ptListCurve.Count; i++)
                {
                    x[i] = (ptListCurve[i].X - firstPt.X) * m_ImageScale;
                    y[i] = ptListCurve[i].Y * m_ImageScale;
                }

                Spline3 newSpline = new Spline3(ptListCurve.Count, x, y);
                int ii = ptListCurve.Count - 1;
                if (no == 0)
                {
                    int maxWW = (int)(maxW * m_ImageScale);
                    // Top of the upper band: 128 curve units.
                    int sss = (int)(128 * m_ImageScale);

                    for (int pp = 0; pp < maxWW; pp++)
                    {
                        int www = (pp);
                        int tt1 = (int)newSpline.value(pp);
                        if (double.IsInfinity(tt1))
                        {
                            tt1 = sss * 2; ;
                        }
                        if (double.IsNaN(tt1))
                        {
                            tt1 = -(sss * 2);
                        }
                        int tt2 = (int)Laglange.Clac(ii, x, y, pp);
                        if (double.IsInfinity(tt2))
                        {
                            tt2 = sss;
                        }
                        if (double.IsNaN((double)tt1))
                        {
                            tt2 = 0;
                        }
                        tt1 = (tt1 + tt2) / 2;
                        if (tt1 > sss) tt1 = sss;
                        if (tt1 < 0) tt1 = 0;
                        ptImageLine[selectIndex].Add(new PointF((int)(www + firstPt.X * m_ImageScale), (float)tt1));
                    }
                    ptImageLine[selectIndex][ptImageLine[selectIndex].Count - 1] = new PointF((int)(lastPt.X * m_ImageScale), (int)(lastPt.Y * m_ImageScale));
                }
                else
                {
                    int maxWW = (int)(maxW * m_ImageScale);
                    // Lower band: 129..255. Unlike the upper curve, its last sample is not
                    // replaced by the last control point.
                    int sss = (int)(255 * m_ImageScale);

                    for (int pp = 0; pp < maxWW; pp++)
                    {
                        int www = (pp);
                        int tt1 = (int)newSpline.value(pp);
                        if (double.IsInfinity(tt1))
                        {
                            tt1 = sss * 2; ;
                        }
                        if (double.IsNaN(tt1))
                        {
                            tt1 = -(sss * 2);
                        }
                        int tt2 = (int)Laglange.Clac(ii, x, y, pp);
                        if (double.IsInfinity(tt2))
                        {
                            tt2 = sss;
                        }
                        if (double.IsNaN((double)tt1))
                        {
                            tt2 = (int)(129 * m_ImageScale);
                        }
                        tt1 = (tt1 + tt2) / 2;
                        if (tt1 > sss) tt1 = sss;
                        if (tt1 < (int)(129 * m_ImageScale)) tt1 = (int)(129 * m_ImageScale);
                        ptImageLine2[selectIndex].Add(new PointF((int)(www + firstPt.X * m_ImageScale), (float)tt1));
                    }
                }
            }
        }
        /// <summary>
        /// PictureBoxへグラフを描きます。
        /// </summary>
        /// <param name="g">Graphics</param>
        private void AreaBinaryLevelPaint(Graphics g)
        {
            if (ptHotSpot[m_SelectIndex].Count > 0)
            {
                // Uses a 255-unit axis for both curves; otherwise it draws as AreaLevelPaint does.
                float maxY = Image.Height / 255f;
                int pWidth = this.Width;
                int pHeight = this.Height;
                // 線の描画
                {
                    using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                    {
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        for (int i = 1; i < ptImageLine[m_SelectIndex].Count; i++)
                        {
                            PointF pt1 = new PointF(m_rectDraw.X + ptImageLine[m_SelectIndex][i - 1].X, m_rectDraw.Y + ptImageLine[m_SelectIndex][i - 1].Y * maxY);
                            PointF pt2 = new PointF(m_rectDraw.X + ptImageLine[m_SelectIndex][i].X, m_rectDraw.Y + ptImageLine[m_SelectIndex][i].Y * maxY);
                            g.DrawLine(pen, pt1, pt2);
                        }
                    }

                    //キースポットの描画
                    int sx, sy;
                    for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
                    {
                        sx = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][i].X * m_ImageScale) - SPOT_SIZE_HALF;
                        sy = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][i].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                        if (i == mouseDownPointNo[m_SelectIndex])
                            g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                        else if (i == 0 || i == ptHotSpot[m_SelectIndex].Count - 1)
                            g.FillEllipse(Brushes.Green, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                        else
                            g.FillEllipse(Brushes.Red, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    }
                    {
                        using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                        {
                            pen.StartCap = LineCap.Round;
                            pen.EndCap = LineCap.Round;
                            pen.LineJoin = LineJoin.Round;
                            for (int i = 1; i < ptImageLine2[m_SelectIndex].Count; i++)
                            {
                                PointF pt1 = new PointF(m_rectDraw.X + ptImageLine2[m_SelectIndex][i - 1].X, m_rectDraw.Y + ptImageLine2[m_SelectIndex][i - 1].Y * maxY);
                                PointF pt2 = new PointF(m_rectDraw.X + ptImageLine2[m_SelectIndex][i].X, m_rectDraw.Y + ptImageLine2[m_SelectIndex][i].Y * maxY);
                                g.DrawLine(pen, pt1, pt2);
                            }
                        }

                        //キースポットの描画
                        int sx2, sy2;
                        for (int i = 0; i < ptHotSpot2[m_SelectIndex].Count; i++)
                        {
                            sx2 = (int)(m_rectDraw.X + ptHotSpot2[m_SelectIndex][i].X * m_ImageScale) - SPOT_SIZE_HALF;
                            sy2 = (int)(m_rectDraw.Y + ptHotSpot2[m_SelectIndex][i].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                            if (i == mouseDownPointNo2[m_SelectIndex])
                                g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx2, sy2, SPOT_SIZE, SPOT_SIZE));
                            else if (i == 0 || i == ptHotSpot2[m_SelectIndex].Count - 1)
                                g.FillEllipse(Brushes.Green, new Rectangle(sx2, sy2, SPOT_SIZE, SPOT_SIZE));
                            else
                                g.FillEllipse(Brushes.Red, new Rectangle(sx2, sy2, SPOT_SIZE, SPOT_SIZE));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// マウスが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaBinaryLevelMouseDown(MouseEventArgs e)
        {
            Point pt = Screen2ImagePos(new Point(e.X, e.Y));
            // 描画エリアから、画像データのテーブル数に Normalize した たし算表示値を算出
            float realValueY = 257f / Image.Height;
            pt = new Point(pt.X, (int)(pt.Y * realValueY));

            // クリックしたのが既存の対応点ならば、ドラッグ(移動)したいと解釈する
            for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
            {
                PointF hotPt = ptHotSpot[m_SelectIndex][i];
                double sa;
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot[m_SelectIndex][i].Y - pt.Y, 2));
                if (sa < SPOT_SIZE)//輝度値のレベル補正
                {
                    mouseDownPointNo[m_SelectIndex] = i;
                    m_levleNo = 0;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            for (int i = 0; i < ptHotSpot2[m_SelectIndex].Count; i++)
            {
                PointF hotPt = ptHotSpot2[m_SelectIndex][i];
                double sa;
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot2[m_SelectIndex][i].Y - pt.Y, 2));
                if (sa < SPOT_SIZE)//不透明度のレベル補正
                {
                    mouseDownPointNo2[m_SelectIndex] = i;
                    m_levleNo = 1;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            if (!mouse)
            {
                // New points: y at most 127 goes to the upper curve, 128 and above to the lower
                // curve.
                if (pt.Y <= 127)//輝度値のレベル補正
                {
                    for (int i = ptHotSpot[m_SelectIndex].Count - 1; i >= 0; i--)
                    {
                        if (pt.X >= ptHotSpot[m_SelectIndex][ptHotSpot[m_SelectIndex].Count - 1].X)
                            break;
                        if (pt.X > ptHotSpot[m_SelectIndex][i].X)
                        {
                            ptHotSpot[m_SelectIndex].Insert(i + 1, pt);
                            mouseDownPointNo[m_SelectIndex] = i + 1;
                            m_levleNo = 0;
                            mouse = true;
                            DrawAreaBinaryLevel(m_SelectIndex, 0);
                            break;
                        }
                    }
                }
                else if (pt.Y >= 128)//不透明度のレベル補正
                {
                    for (int i = ptHotSpot2[m_SelectIndex].Count - 1; i >= 0; i--)
                    {
                        if (pt.X >= ptHotSpot2[m_SelectIndex][ptHotSpot2[m_SelectIndex].Count - 1].X)
                            break;
                        if (pt.X > ptHotSpot2[m_SelectIndex][i].X)
                        {
                            ptHotSpot2[m_SelectIndex].Insert(i + 1, pt);
                            mouseDownPointNo2[m_SelectIndex] = i + 1;
                            mouse = true;
                            m_levleNo = 1;
                            DrawAreaBinaryLevel(m_SelectIndex, 1);
                            break;
                        }
                    }
                }
            }
            // Processing runs on every click, hit or miss.
            m_srcBitmap = AreaBinaryLevelImage(m_SelectIndex);
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaBinaryLevelMouseMove0(MouseEventArgs e)
        {
            // Upper-curve drag with the tone curve's rules; y is held to 0..128.
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 255f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            double realY = ptPoint.Y * realValueY;

            if (mouseDownPointNo[m_SelectIndex] == 0)
            {
                //最初のキーポイント処理
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                {
                    if (ptHotSpot[m_SelectIndex].Count - 1 <= mouseDownPointNo[m_SelectIndex] + 1)
                        realX = maxX;
                    else
                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex] + 1);
                }

                if (realX < 0)
                    realX = 0d;
                if (realY < 0) realY = 0d;
                if (realY > 128) realY = 128;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaBinaryLevel(m_SelectIndex, 0);
                m_srcBitmap = AreaBinaryLevelImage(m_SelectIndex);
            }
            else if (mouseDownPointNo[m_SelectIndex] == ptHotSpot[m_SelectIndex].Count - 1)
            {
                //最後のキーポイント処理
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                {
                    if (0 >= mouseDownPointNo[m_SelectIndex] - 1)
                        realX = minX;
                    else
                    {
                        mouseDownPointNo[m_SelectIndex]--;
                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                    }
                }
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 0) realY = 0d;
                if (realY > 128) realY = 128;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaBinaryLevel(m_SelectIndex, 0);
                m_srcBitmap = AreaBinaryLevelImage(m_SelectIndex);
            }
            else
            {
                //中間キーポイント処理
                //画像まで
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                    realX = minX;
                //次のキーポイントまで
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                    realX = maxX;
                if (realX < 0)
                    realX = 0d;
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 0) realY = 0d;
                if (realY > 128) realY = 128;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaBinaryLevel(m_SelectIndex, 0);
                m_srcBitmap = AreaBinaryLevelImage(m_SelectIndex);
            }
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaBinaryLevelMouseMove1(MouseEventArgs e)
        {
            // Lower-curve drag on ptHotSpot2; y is held to 129..255, so the point stays under the
            // upper band.
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 255f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            double realY = ptPoint.Y * realValueY;

            if (mouseDownPointNo2[m_SelectIndex] == 0)
            {
                //最初のキーポイント処理
                double maxX = ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                {
                    if (ptHotSpot2[m_SelectIndex].Count - 1 <= mouseDownPointNo2[m_SelectIndex] + 1)
                        realX = maxX;
                    else
                        ptHotSpot2[m_SelectIndex].RemoveAt(mouseDownPointNo2[m_SelectIndex] + 1);
                }

                if (realX < 0)
                    realX = 0d;
                if (realY < 129) realY = 129;
                if (realY > 255) realY = 255;
                ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaBinaryLevel(m_SelectIndex, 1);
                m_srcBitmap = AreaBinaryLevelImage(m_SelectIndex);
            }
            else if (mouseDownPointNo2[m_SelectIndex] == ptHotSpot2[m_SelectIndex].Count - 1)
            {
                //最後のキーポイント処理
                double minX = ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                {
                    if (0 >= mouseDownPointNo2[m_SelectIndex] - 1)
                        realX = minX;
                    else
                    {
                        mouseDownPointNo2[m_SelectIndex]--;
                        ptHotSpot2[m_SelectIndex].RemoveAt(mouseDownPointNo2[m_SelectIndex]);
                    }
                }
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 129) realY = 129;
                if (realY > 255) realY = 255;
                ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaBinaryLevel(m_SelectIndex, 1);
                m_srcBitmap = AreaBinaryLevelImage(m_SelectIndex);
            }
            else
            {
                //中間キーポイント処理
                //画像まで
                double minX = ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                    realX = minX;
                //次のキーポイントまで
                double maxX = ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                    realX = maxX;
                if (realX < 0)
                    realX = 0d;
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 129) realY = 129;
                if (realY > 255) realY = 255;
                ptHotSpot2[m_SelectIndex][mouseDownPointNo2[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaBinaryLevel(m_SelectIndex, 1);
                m_srcBitmap = AreaBinaryLevelImage(m_SelectIndex);
            }
        }
        #endregion

        #region [領域2値ガンマ]
        #region [Bitmap取得]
        /// <summary>
        /// 画像を作成し取得する。
        /// </summary>
        private unsafe Bitmap AreaBinaryGammaImage(int index)
        {
            // Binarises each column with a single threshold: inside the curve's span tone = 255 -
            // sample, elsewhere 128. A pixel whose mean over the first three planes is at most
            // tone becomes 0, otherwise 255. Only the first plane of the output is written, by
            // index, column by column.
            int width = m_colorImage.Width;
            int height = m_colorImage.Height;
            int depth = m_colorImage.Depth;

            int i, j;
            int min, max;

            //作成RGB画像データ
            m_colorOutputImage = new iImage(m_colorImage.Width, m_colorOutputImage.Height);

            double x = 2f / width;

            // The curve's span in image columns; here max comes from the last sample.
            min = (int)(ptImageLine[m_SelectIndex][0].X / m_ImageScale);
            max = (int)(ptImageLine[m_SelectIndex][ptImageLine[m_SelectIndex].Count - 1].X / m_ImageScale);
            //作成画像ポインター
            fixed (float* pSrc = &m_colorImage.myData[0])
            fixed (float* pDst = &m_colorOutputImage.myData[0])
            {
                float* pCurrSrc = pSrc;
                float* pCurrDst = pDst;

                int tone;
                int average;
                for (i = 0; i < width; i++)
                {
                    // The seeded points (0,128) and (W,128) give tone 127 everywhere, so a mean of
                    // 127 becomes 0 and a mean of 128 becomes 255.
                    if (i >= min && i < max)
                        tone = (int)(255 - (ptImageLine[index][(int)((i - min) * m_ImageScale)].Y / m_ImageScale));
                    else
                        tone = 128;
                    // Both branches average the three colour planes; alpha is left out.
                    if (!(m_colorImage.ImageType == iEnum.ImageType.Rgb && m_colorImage.Depth == 4))
                    {
                        for (j = 0; j < height; j++)
                        {
                            average = (int)((pSrc[width * j + i] + pSrc[width * height + width * j + i] + pSrc[width * height * 2 + width * j + i]) / 3.0f);
                            if (average <= tone)
                            {
                                pDst[width * j + i] = 0;
                            }
                            else
                            {
                                pDst[width * j + i] = 255;
                            }
                        }
                    }
                    else
                    {
                        for (j = 0; j < height; j++)
                        {
                            int average_a = (int)((pSrc[width * j + i] + pSrc[width * height + width * j + i] + pSrc[width * height * 2 + width * j + i]) / 3.0f);
                            if (average_a <= tone)
                            {
                                pDst[width * j + i] = 0;
                            }
                            else
                            {
                                pDst[width * j + i] = 255;
                            }
                        }
                    }
                }
            }
            return NewPreview();
        }
        #endregion
        /// <summary>
        /// グラフを描きます。
        /// </summary>
        /// <param name="selectIndex">選択しているカーブNo</param>
        private void DrawAreaBinaryGamma(int selectIndex)
        {
            // Samples the single binary-gamma curve as DrawAreaTone does, clamped to 0..257 curve
            // units in screen scale.
            if (ptHotSpot[selectIndex].Count <= 0)
                return;
            List<PointF> ptListCurve = new List<PointF>(ptHotSpot[selectIndex]);
            int maxW = (int)(ptHotSpot[selectIndex][ptHotSpot[selectIndex].Count - 1].X - ptHotSpot[selectIndex][0].X);
            if (ptListCurve.Count <= 1)
                return;

            bool bFlag = true;
            PointF firstPt = new PointF(ptListCurve[0].X, ptListCurve[0].Y);
            PointF lastPt = new PointF(ptListCurve[ptListCurve.Count - 1].X, ptListCurve[ptListCurve.Count - 1].Y);
            for (int i = 1; i < ptListCurve.Count - 1; i++)
            {
                if (!iMath.IsParallel(firstPt, lastPt, new PointF(ptListCurve[i].X, ptListCurve[i].Y)))
                {
                    bFlag = false;
                    break;
                }
            }
            ptImageLine[selectIndex].Clear();
            if (bFlag)
            {
                double x0 = firstPt.X * m_ImageScale;
                double y0 = firstPt.Y * m_ImageScale;
                double x1 = lastPt.X * m_ImageScale;
                double y1 = lastPt.Y * m_ImageScale;

                for (int www = (int)x0; www <= x1; www++)
                {
                    double yy = (y1 - y0) * (www - x0) / (x1 - x0) + y0;
                    ptImageLine[selectIndex].Add(new PointF(www, (float)yy));
                }
                return;
            }

            //関数型Spline曲線を計算する
            double[] x = new double[ptListCurve.Count];
            double[] y = new double[ptListCurve.Count];
            {
                for (int i = 0; i < ptListCurve.Count; i++)
                {
                    x[i] = (ptListCurve[i].X - firstPt.X) * m_ImageScale;
                    y[i] = ptListCurve[i].Y * m_ImageScale;
                }

                Spline3 newSpline = new Spline3(ptListCurve.Count, x, y);
                int ii = ptListCurve.Count - 1;
                int maxWW = (int)(maxW * m_ImageScale);
                int sss = (int)(257 * m_ImageScale);
                for (int pp = 0; pp < maxWW; pp++)
                {
                    int www = (pp);
                    int tt1 = (int)newSpline.value(pp);
                    if (double.IsInfinity(tt1))
                    {
                        tt1 = sss * 2; ;
                    }
                    if (double.IsNaN(tt1))
                    {
                        tt1 = -(sss * 2);
                    }
                    int tt2 = (int)Laglange.Clac(ii, x, y, pp);
                    if (double.IsInfinity(tt2))
                    {
                        tt2 = sss;
                    }
                    if (double.IsNaN((double)tt1))
                    {
                        tt2 = 0;
                    }
                    tt1 = (tt1 + tt2) / 2;
                    if (tt1 > sss) tt1 = sss;
                    if (tt1 < 0) tt1 = 0;
                    ptImageLine[selectIndex].Add(new PointF((int)(www + firstPt.X * m_ImageScale), (float)tt1));
                }
                ptImageLine[selectIndex][ptImageLine[selectIndex].Count - 1] = new PointF((int)(lastPt.X * m_ImageScale), (int)(lastPt.Y * m_ImageScale));
            }
        }
        /// <summary>
        /// PictureBoxへグラフを描きます。
        /// </summary>
        /// <param name="g">Graphics</param>
        private void AreaBinaryGammaPaint(Graphics g)
        {
            if (ptHotSpot[m_SelectIndex].Count > 0)
            {
                // Uses a 257-unit axis, matching the mouse conversion.
                float maxY = Image.Height / 257f;
                int pWidth = this.Width;
                int pHeight = this.Height;
                // 線の描画
                {
                    using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                    {
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        for (int i = 1; i < ptImageLine[m_SelectIndex].Count; i++)
                        {
                            float x1 = m_rectDraw.X + ptImageLine[m_SelectIndex][i - 1].X;
                            float y1 = m_rectDraw.Y + ptImageLine[m_SelectIndex][i - 1].Y * maxY;
                            float x2 = m_rectDraw.X + ptImageLine[m_SelectIndex][i].X;
                            float y2 = m_rectDraw.Y + ptImageLine[m_SelectIndex][i].Y * maxY;
                            if ((x1 > 0 && y1 > 0 && x1 < pWidth && y1 < pHeight) || (x2 > 0 && y2 > 0 && x2 < pWidth && y2 < pHeight))
                            {
                                PointF pt1 = new PointF(x1, y1);
                                PointF pt2 = new PointF(x2, y2);
                                g.DrawLine(pen, pt1, pt2);
                            }
                        }
                    }
                }

                //キースポットの描画
                int sx, sy;
                for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
                {
                    sx = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][i].X * m_ImageScale) - SPOT_SIZE_HALF;
                    sy = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][i].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                    if (i == mouseDownPointNo[m_SelectIndex])
                        g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    else if (i == 0 || i == ptHotSpot[m_SelectIndex].Count - 1)
                        g.FillEllipse(Brushes.Green, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                    else
                        g.FillEllipse(Brushes.Red, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
                }
            }
        }
        /// <summary>
        /// マウスが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaBinaryGammaMouseDown(MouseEventArgs e)
        {
            Point pt = Screen2ImagePos(new Point(e.X, e.Y));
            // 描画エリアから、画像データのテーブル数に Normalize した たし算表示値を算出
            float realValueY = 257f / Image.Height;
            pt = new Point(pt.X, (int)(pt.Y * realValueY));

            // クリックしたのが既存の対応点ならば、ドラッグ(移動)したいと解釈する
            for (int i = 0; i < ptHotSpot[m_SelectIndex].Count; i++)
            {
                PointF hotPt = ptHotSpot[m_SelectIndex][i];
                double sa;
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot[m_SelectIndex][i].Y - pt.Y, 2));
                if (sa < SPOT_SIZE)
                {
                    mouseDownPointNo[m_SelectIndex] = i;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            // Insertion follows the tone curve's rule.
            if (!mouse)
            {
                for (int i = ptHotSpot[m_SelectIndex].Count - 1; i >= 0; i--)
                {
                    if (pt.X >= ptHotSpot[m_SelectIndex][ptHotSpot[m_SelectIndex].Count - 1].X)
                        break;
                    if (pt.X > ptHotSpot[m_SelectIndex][i].X)
                    {
                        ptHotSpot[m_SelectIndex].Insert(i + 1, pt);
                        mouseDownPointNo[m_SelectIndex] = i + 1;
                        mouse = true;
                        break;
                    }
                }
            }
            DrawAreaBinaryGamma(m_SelectIndex);
            m_srcBitmap = AreaBinaryGammaImage(m_SelectIndex);
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaBinaryGammaMouseMove(MouseEventArgs e)
        {
            // Drag rules of the tone curve; end points reach y 256 and inner points 255.
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 257f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            double realY = ptPoint.Y * realValueY;

            if (mouseDownPointNo[m_SelectIndex] == 0)
            {
                //最初のキーポイント処理
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                {
                    if (ptHotSpot[m_SelectIndex].Count - 1 <= mouseDownPointNo[m_SelectIndex] + 1)
                        realX = maxX;
                    else
                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex] + 1);
                }

                if (realX < 0)
                    realX = 0d;
                if (realY < 0) realY = 0d;
                if (realY > 256) realY = 256;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaBinaryGamma(m_SelectIndex);
                m_srcBitmap = AreaBinaryGammaImage(m_SelectIndex);
            }
            else if (mouseDownPointNo[m_SelectIndex] == ptHotSpot[m_SelectIndex].Count - 1)
            {
                //最後のキーポイント処理
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                {
                    if (0 >= mouseDownPointNo[m_SelectIndex] - 1)
                        realX = minX;
                    else
                    {
                        mouseDownPointNo[m_SelectIndex]--;
                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                    }
                }
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 0) realY = 0d;
                if (realY > 256) realY = 256;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaBinaryGamma(m_SelectIndex);
                m_srcBitmap = AreaBinaryGammaImage(m_SelectIndex);
            }
            else
            {
                //中間キーポイント処理
                //画像まで
                double minX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] - 1].X + SPOT_SIZE_HALF;
                if (realX < minX)
                    realX = minX;
                //次のキーポイントまで
                double maxX = ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex] + 1].X - SPOT_SIZE_HALF;
                if (realX > maxX)
                    realX = maxX;
                if (realX < 0)
                    realX = 0d;
                if (realX > this.Image.Width)
                    realX = this.Image.Width;
                if (realY < 0) realY = 0d;
                if (realY > 255) realY = 255;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);

                DrawAreaBinaryGamma(m_SelectIndex);
                m_srcBitmap = AreaBinaryGammaImage(m_SelectIndex);
            }
        }
        #endregion
        #region [2値ガンマ]
        #region [Bitmap取得]
        /// <summary>
        /// 画像を作成し取得する。
        /// </summary>
        private unsafe Bitmap AllBinaryGammaImage(int index)
        {
            int width = m_colorImage.Width;
            int height = m_colorImage.Height;
            int depth = m_colorImage.Depth;

            //作成RGB画像データ
            m_colorOutputImage = new iImage(m_colorImage);

            // Single threshold from the middle point: tone = 255 - its y, truncated; the seed at y
            // 128 gives 127. All channels use CreateThreshold, and a single channel uses
            // CreateThresholdOneColor on plane index - 1.
            int tone = 255 - (int)ptHotSpot[index][1].Y;
            //作成画像ポインター
            if (index == 0)
            {
                m_colorOutputImage = iImageUtils.CreateThreshold(m_colorImage, tone);
            }
            else
            {
                m_colorOutputImage = iImageUtils.CreateThresholdOneColor(m_colorImage, tone, index - 1);
            }
            return NewPreview();
        }
        #endregion
        /// <summary>
        /// PictureBoxへグラフを描きます。
        /// </summary>
        /// <param name="g">Graphics</param>
        private void AllBinaryGammaPaint(Graphics g)
        {
            // Draws a line from the first to the third point, with the middle point in blue, on a
            // 256-unit axis.
            if (ptHotSpot[m_SelectIndex].Count > 0)
            {
                float maxY = Image.Height / 256f; ;
                int pWidth = this.Width;
                int pHeight = this.Height;
                // 線の描画
                {
                    using (Pen pen = new Pen(iImageTypeColor.LineColor(m_imageType, m_SelectIndex - 1), 3f))
                    {
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        float x0 = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][0].X * m_ImageScale);
                        float y0 = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][0].Y * maxY * m_ImageScale);
                        float x1 = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][2].X * m_ImageScale);
                        float y1 = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][2].Y * maxY * m_ImageScale);
                        g.DrawLine(pen, x0, y0, x1, y1);
                    }
                }

                //キースポットの描画
                int sx = (int)(m_rectDraw.X + ptHotSpot[m_SelectIndex][1].X * m_ImageScale) - SPOT_SIZE_HALF;
                int sy = (int)(m_rectDraw.Y + ptHotSpot[m_SelectIndex][1].Y * maxY * m_ImageScale) - SPOT_SIZE_HALF;
                g.FillEllipse(Brushes.DeepSkyBlue, new Rectangle(sx, sy, SPOT_SIZE, SPOT_SIZE));
            }
        }
        /// <summary>
        /// マウスが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AllBinaryGammaMouseDown(MouseEventArgs e)
        {
            Point pt = Screen2ImagePos(new Point(e.X, e.Y));
            // 描画エリアから、画像データのテーブル数に Normalize した たし算表示値を算出
            float realValueY = 256f / Image.Height;
            pt = new Point(pt.X, (int)(pt.Y * realValueY));

            // クリックしたのが既存の対応点ならば、ドラッグ(移動)したいと解釈する
            {
                double sa;
                // Only the middle point responds to a click; a miss reprocesses.
                PointF hotPt = ptHotSpot[m_SelectIndex][1];
                sa = Math.Sqrt(Math.Pow(hotPt.X - pt.X, 2) + Math.Pow(ptHotSpot[m_SelectIndex][1].Y - pt.Y, 2));
                if (sa < SPOT_SIZE)
                {
                    mouseDownPointNo[m_SelectIndex] = 1;
                    mouse = true;
                    Refresh();
                    return;
                }
            }
            m_srcBitmap = AllBinaryGammaImage(m_SelectIndex);
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AllBinaryGammaMouseMove(MouseEventArgs e)
        {
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 255f / Image.Height;
            //実際の位置を計算する。
            double realX = ptPoint.X;
            double realY = ptPoint.Y * realValueY;

            //キーポイントの初期点と最終点の場合
            if (mouseDownPointNo[m_SelectIndex] == 0)
            {
                return;
            }
            else if (mouseDownPointNo[m_SelectIndex] == ptHotSpot[m_SelectIndex].Count - 1)
            {
                return;
            }
            else
            {
                // The middle point rides y = 255 - x * 255 / Width. With width 510, x 255 gives y
                // 127.5, so tone = 255 - 127 = 128.
                if (realX < 0)
                    realX = 0;
                if (realX > Image.Width - 1)
                    realX = Image.Width - 1;
                double k = 255.0 / (Image.Width);
                realY = 255 - realX * k;
                if (realY < 0)
                    realY = 0;
                if (realY > 255)
                    realY = 255;
                ptHotSpot[m_SelectIndex][mouseDownPointNo[m_SelectIndex]] = new PointF((float)realX, (float)realY);
                m_srcBitmap = AllBinaryGammaImage(m_SelectIndex);
            }
        }
        #endregion
        #endregion

        #region [コンストラクタ]
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public iAreaCurveBox()
        {
            // Wires the event handlers before anything else runs.
            InitializeComponent();

            //Flickerチラつき防止
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);

            // One slot per channel (Grid.COUNT). Lists start empty and selections at -1, so
            // Initialize must seed the points before mouse input reaches methods that index fixed
            // points.
            mouseDownPointNo = new int[Grid.COUNT];
            mouseDownPointNo2 = new int[Grid.COUNT];
            ptImageLine = new List<PointF>[Grid.COUNT];
            ptImageLine2 = new List<PointF>[Grid.COUNT];
            ptHotSpot = new List<PointF>[Grid.COUNT];
            ptHotSpot2 = new List<PointF>[Grid.COUNT];
            for (int i = 0; i < Grid.COUNT; i++)
            {
                ptImageLine[i] = new List<PointF>();
                ptImageLine2[i] = new List<PointF>();
                ptHotSpot[i] = new List<PointF>();
                ptHotSpot2[i] = new List<PointF>();
                mouseDownPointNo[i] = -1;
                mouseDownPointNo2[i] = -1;
            }
        }
        #endregion

        #region [イメージデータの読込]
        /// <summary>
        /// 画像ファイルを読み込んでPictureBoxに表示します。
        /// </summary>
        /// <param name="filePathName">ファイル名</param>
        /// <returns>Bitmap</returns>
        public Bitmap LoadImage(string filePathName)
        {
            // A null or empty path loads nothing and returns null.
            if (filePathName == null || filePathName == "")
                return null;

            // Reseeds the points for the current mode and repaints. The returned bitmap is the
            // control's own preview.
            m_srcBitmap = new Bitmap(filePathName);
            Initialize();
            Refresh();
            return m_srcBitmap;
        }
        /// <summary>
        /// Bitmapイメージを読み込んでPictureBoxに表示します。
        /// </summary>
        /// <param name="bmp">Bitmap</param>
        /// <returns>Bitmap</returns>
        public Bitmap LoadImage(Bitmap bmp)
        {
            if (bmp == null)
                return null;

            // Stores a clone rather than the caller's bitmap, then reseeds and repaints like the
            // path overload.
            m_srcBitmap = (Bitmap)bmp.Clone();
            Initialize();
            Refresh();
            return m_srcBitmap;
        }
        /// <summary>
        /// The preview that each *Image method returns goes into m_srcBitmap, so the one it
        /// replaces is released here.
        /// </summary>
        private Bitmap NewPreview()
        {
            // Processing methods call this last, after m_colorOutputImage is complete. The old
            // m_srcBitmap is disposed before the caller stores the result, so nothing may draw
            // m_srcBitmap between the two steps.
            Bitmap bmp = m_colorOutputImage.GetBitmap();
            if (m_srcBitmap != null)
                m_srcBitmap.Dispose();
            return bmp;
        }
        #endregion

        /// <summary>
        /// コンポーネントの初期化を行います。
        /// </summary>
        public void Initialize()
        {
            // Without a bitmap there is nothing to size the points by, so it returns.
            if (Image == null)
                return;

            // Binary modes first replace the shown bitmap with a threshold of itself at 128, so
            // the first view is already two-level.
            if (m_colorExecType == iEnum.ColorExecType.AreaBinaryGamma ||
                m_colorExecType == iEnum.ColorExecType.AreaBinaryLevel ||
                m_colorExecType == iEnum.ColorExecType.AllBinaryGamma ||
                m_colorExecType == iEnum.ColorExecType.AllBinaryLevel)
            {
                iImage m_TempImage = new iImage(m_srcBitmap);

                m_srcBitmap = iImageUtils.CreateThreshold(m_TempImage, 128).GetBitmap();
            }

            switch (m_colorExecType)
            {
                // Diagonal from (0,255) to (255,0) in 256-unit curve space, the identity for
                // AllToneImage; its samples are built at once.
                case iEnum.ColorExecType.AllTone:
                    for (int i = 0; i < Grid.COUNT; i++)
                    {
                        ptImageLine[i].Clear();
                        ptHotSpot[i].Clear();
                        ptHotSpot[i].Add(new Point(0, 255));
                        ptHotSpot[i].Add(new Point(255, 0));
                        mouseDownPointNo[i] = -1;
                        DrawAllTone(i);
                    }
                    break;
                // Three points, with the middle at (Width / 2, 128): hei 0, no change. No samples
                // are built; the gamma painter draws straight from the points.
                case iEnum.ColorExecType.AllGamma:
                    for (int i = 0; i < Grid.COUNT; i++)
                    {
                        ptImageLine[i].Clear();
                        ptHotSpot[i].Clear();
                        ptHotSpot[i].Add(new Point(0, 256));
                        ptHotSpot[i].Add(new Point(Image.Width / 2, 128));
                        ptHotSpot[i].Add(new Point(Image.Width, 0));
                        mouseDownPointNo[i] = -1;
                    }
                    break;
                // Four points, doubled at each end. Index 1 at (0,512) and index 2 at (Width,0)
                // are the draggable ones, and they give a factor of 1.
                case iEnum.ColorExecType.AllLevel:
                    for (int i = 0; i < Grid.COUNT; i++)
                    {
                        ptImageLine[i].Clear();
                        ptHotSpot[i].Clear();
                        ptHotSpot[i].Add(new Point(0, 512));
                        ptHotSpot[i].Add(new Point(0, 512));
                        ptHotSpot[i].Add(new Point(Image.Width, 0));
                        ptHotSpot[i].Add(new Point(Image.Width, 0));
                        mouseDownPointNo[i] = -1;
                    }
                    break;
                // A middle point at y 128 gives a threshold tone of 127.
                case iEnum.ColorExecType.AllBinaryGamma:
                    for (int i = 0; i < Grid.COUNT; i++)
                    {
                        ptImageLine[i].Clear();
                        ptHotSpot[i].Clear();
                        ptHotSpot[i].Add(new Point(0, 255));
                        ptHotSpot[i].Add(new Point(Image.Width / 2, 128));
                        ptHotSpot[i].Add(new Point(Image.Width, 0));
                        mouseDownPointNo[i] = -1;
                    }
                    break;
                // Inner points at (0,255) and (Width / 2,128) give tone0 0 and tone1 127.
                case iEnum.ColorExecType.AllBinaryLevel:
                    for (int i = 0; i < Grid.COUNT; i++)
                    {
                        ptImageLine[i].Clear();
                        ptHotSpot[i].Clear();
                        ptHotSpot[i].Add(new Point(0, 255));
                        ptHotSpot[i].Add(new Point(0, 255));
                        ptHotSpot[i].Add(new Point(Image.Width / 2, 128));
                        ptHotSpot[i].Add(new Point(Image.Width, 0));
                        mouseDownPointNo[i] = -1;
                    }
                    break;
                // Flat at 256, where AreaToneImage subtracts nothing.
                case iEnum.ColorExecType.AreaTone:
                    for (int i = 0; i < Grid.COUNT; i++)
                    {
                        ptImageLine[i].Clear();
                        ptHotSpot[i].Clear();
                        ptHotSpot[i].Add(new Point(0, 256));
                        ptHotSpot[i].Add(new Point(Image.Width, 256));
                        mouseDownPointNo[i] = -1;

                        DrawAreaTone(i);
                    }
                    break;
                // Flat at 128, where hei is 0 and the exponent is 1.
                case iEnum.ColorExecType.AreaGamma:
                    for (int i = 0; i < Grid.COUNT; i++)
                    {
                        ptImageLine[i].Clear();
                        ptHotSpot[i].Clear();
                        ptHotSpot[i].Add(new Point(0, 128));
                        ptHotSpot[i].Add(new Point(Image.Width, 128));
                        mouseDownPointNo[i] = -1;

                        DrawAreaGamma(i);
                    }
                    break;
                // Upper curve flat at 0 and lower curve at 512: tone1 0 and tone0 0, a factor of
                // 1.
                case iEnum.ColorExecType.AreaLevel:
                    for (int i = 0; i < Grid.COUNT; i++)
                    {
                        ptImageLine[i].Clear();
                        ptImageLine2[i].Clear();
                        ptHotSpot[i].Clear();
                        ptHotSpot2[i].Clear();
                        ptHotSpot[i].Add(new Point(0, 0));
                        ptHotSpot[i].Add(new Point(Image.Width, 0));
                        ptHotSpot2[i].Add(new Point(0, 512));
                        ptHotSpot2[i].Add(new Point(Image.Width, 512));
                        mouseDownPointNo[i] = -1;
                        mouseDownPointNo2[i] = -1;
                        DrawAreaLevel(i, 0);
                        DrawAreaLevel(i, 1);
                    }
                    break;
                // Flat at 128, giving threshold 127 on every column.
                case iEnum.ColorExecType.AreaBinaryGamma:
                    for (int i = 0; i < Grid.COUNT; i++)
                    {
                        ptImageLine[i].Clear();
                        ptHotSpot[i].Clear();
                        ptHotSpot[i].Add(new Point(0, 128));
                        ptHotSpot[i].Add(new Point(Image.Width, 128));
                        mouseDownPointNo[i] = -1;

                        DrawAreaBinaryGamma(i);
                    }
                    break;
                // Upper curve at 128 and lower curve at 255: pixels from 0 to 127 turn 0, the rest
                // 255.
                case iEnum.ColorExecType.AreaBinaryLevel:
                    for (int i = 0; i < Grid.COUNT; i++)
                    {
                        ptImageLine[i].Clear();
                        ptImageLine2[i].Clear();
                        ptHotSpot[i].Clear();
                        ptHotSpot2[i].Clear();
                        ptHotSpot[i].Add(new Point(0, 128));
                        ptHotSpot[i].Add(new Point(Image.Width, 128));
                        ptHotSpot2[i].Add(new Point(0, 255));
                        ptHotSpot2[i].Add(new Point(Image.Width, 255));
                        mouseDownPointNo[i] = -1;
                        mouseDownPointNo2[i] = -1;
                        DrawAreaBinaryLevel(i, 0);
                        DrawAreaBinaryLevel(i, 1);
                    }
                    break;
            }
        }
        /// <summary>
        /// 強制的に再描画を行います。
        /// </summary>
        public override void Refresh()
        {
            // The rectangle comes first, because Window and Fit zoom may change m_ImageScale
            // there, and Redraw's curve samples hold screen-scale values. base.Refresh then
            // repaints at once.
            ClacDrawRectangle();
            Redraw();
            base.Refresh();
        }
        /// <summary>
        /// スクリーンの座標をイメージ座標にして返します。
        /// </summary>
        /// <param name="x">位置Ｘ</param>
        /// <param name="y">位置Ｙ</param>
        /// <returns>イメージ位置</returns>
        public Point Screen2ImagePos(int x, int y)
        {
            // Offsets by the draw origin, then divides by the scale and truncates toward zero.
            // With origin x 20 and scale 0.5, screen x 120 gives image x 200. Points left of or
            // above the image give negative values, which callers clamp.
            x -= m_rectDraw.X;
            y -= m_rectDraw.Y;
            return new Point((int)(x / m_ImageScale), (int)(y / m_ImageScale));
        }
        /// <summary>
        /// スクリーンの座標をイメージ座標にして返します。
        /// </summary>
        /// <param name="pt">スクリーン位置</param>
        /// <returns>イメージ位置</returns>
        public Point Screen2ImagePos(Point pt)
        {
            return Screen2ImagePos(pt.X, pt.Y);
        }
        /// <summary>
        /// イメージ座標をスクリーンの座標にして返します。
        /// </summary>
        /// <param name="x">位置Ｘ</param>
        /// <param name="y">位置Ｙ</param>
        /// <returns>スクリーン位置</returns>
        public Point Image2ScreenPos(int x, int y)
        {
            // Inverse of Screen2ImagePos: scale first, truncate, then add the origin. Image x 200
            // at scale 0.5 with origin 20 gives 120.
            Point pt = new Point((int)(x * m_ImageScale), (int)(y * m_ImageScale));
            pt.X += m_rectDraw.X;
            pt.Y += m_rectDraw.Y;
            return pt;
        }
        /// <summary>
        /// イメージ座標をスクリーンの座標にして返します。
        /// </summary>
        /// <param name="pt">画像位置</param>
        /// <returns>スクリーン位置</returns>
        public Point Image2ScreenPos(Point pt)
        {
            return Image2ScreenPos(pt.X, pt.Y);
        }

        private void ClacDrawRectangle()
        {
            // With no bitmap there is no layout, and the rectangle keeps its last value.
            if (m_srcBitmap == null)
                return;
            // Normal: centred at the current scale and rounded to whole pixels.
            if ((int)ZoomMode == (int)EmZoomMode.Normal)
            {
                double x = (double)(Width / 2.0 - m_srcBitmap.Width * m_ImageScale / 2.0);
                double y = (double)(Height / 2.0 - m_srcBitmap.Height * m_ImageScale / 2.0);
                m_rectDraw.X = (int)Math.Round(x);
                m_rectDraw.Y = (int)Math.Round(y);
                m_rectDraw.Width = (int)(m_srcBitmap.Width * m_ImageScale);
                m_rectDraw.Height = (int)(m_srcBitmap.Height * m_ImageScale);
            }
            else
            {
                // Fit always, and Window only when the bitmap is larger than the control, take the
                // smaller of the two axis ratios. An 800 by 400 bitmap in a 400 by 300 control
                // gets min(0.75, 0.5) = 0.5 and is drawn 400 by 200 at (0, 50). Window with a
                // smaller bitmap keeps the earlier scale.
                if (ZoomMode == EmZoomMode.Fit || m_srcBitmap.Width > Width || m_srcBitmap.Height > Height)
                {
                    double yy = (double)Height / (double)m_srcBitmap.Height;
                    double xx = (double)Width / (double)m_srcBitmap.Width;
                    if (yy <= xx)
                        m_ImageScale = yy;
                    else
                        m_ImageScale = xx;
                }
                double x = (double)(Width / 2.0 - m_srcBitmap.Width * m_ImageScale / 2.0);
                double y = (double)(Height / 2.0 - m_srcBitmap.Height * m_ImageScale / 2.0);
                m_rectDraw.X = (int)Math.Round(x);
                m_rectDraw.Y = (int)Math.Round(y);
                m_rectDraw.Width = (int)(m_srcBitmap.Width * m_ImageScale);
                m_rectDraw.Height = (int)(m_srcBitmap.Height * m_ImageScale);
            }
        }

        #region [表示タイプの設定]
        /// <summary>
        /// 色調補正のタイプを設定します。
        /// </summary>
        /// <param name="type">色調補正のタイプ</param>
        public void SetExecColorType(iEnum.ColorExecType type)
        {
            // Changes the mode and reseeds all channels. It does not repaint, so callers refresh
            // when needed.
            m_colorExecType = type;
            Initialize();
        }
        #endregion

        #region [Bitmap取得]
        /// <summary>
        /// 選択しているカーブを再計算します。
        /// </summary>
        public void Redraw()
        {
            // Resamples only the selected channel's curves, and only for modes that have sampled
            // curves; the fixed-point modes draw straight from their points.
            switch (m_colorExecType)
            {
                case iEnum.ColorExecType.AllTone:
                    DrawAllTone(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaTone:
                    DrawAreaTone(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaGamma:
                    DrawAreaGamma(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaLevel:
                    DrawAreaLevel(m_SelectIndex, 0);
                    DrawAreaLevel(m_SelectIndex, 1);
                    break;
                case iEnum.ColorExecType.AreaBinaryGamma:
                    DrawAreaBinaryGamma(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaBinaryLevel:
                    DrawAreaBinaryLevel(m_SelectIndex, 0);
                    DrawAreaBinaryLevel(m_SelectIndex, 1);
                    break;
            }
        }
        #endregion

        #region [表示イメージの設定]
        public void SetImage(iImage img, iEnum.ImageType itype)
        {
            // Must run before any processing method, since all of them read m_colorImage and
            // m_imageType.
            m_imageType = itype;
            m_colorImage = new iImage(img);
            // Binary modes start from a thresholded output (at 128, or the range 0..128 for the
            // area modes); other modes start from the input itself.
            if (m_colorExecType == iEnum.ColorExecType.AllBinaryGamma || m_colorExecType == iEnum.ColorExecType.AllBinaryLevel)
                m_colorOutputImage = iImageUtils.CreateThreshold(m_colorImage, 128);
            else if (m_colorExecType == iEnum.ColorExecType.AreaBinaryGamma || m_colorExecType == iEnum.ColorExecType.AreaBinaryLevel)
                m_colorOutputImage = iImageUtils.CreateThresholdRange(m_colorImage, 0, 128);
            else
                m_colorOutputImage = new iImage(img);
            // Assigning Image loads a clone, reseeds the points and repaints.
            Image = m_colorOutputImage.GetBitmap();
        }
        #endregion

        #region [SelectIndex]
        public void SelectIndex(int no)
        {
            // Switches channel, resamples that channel's curves where the mode has them, and
            // rebuilds the preview from m_colorImage, so each channel's processing starts again
            // from the input.
            m_SelectIndex = no;
            switch (m_colorExecType)
            {
                case iEnum.ColorExecType.AllTone:
                    DrawAllTone(m_SelectIndex);
                    m_srcBitmap = AllToneImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AllGamma:
                    m_srcBitmap = AllGammaImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AllLevel:
                    m_srcBitmap = AllLevelImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AllBinaryGamma:
                    m_srcBitmap = AllBinaryGammaImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AllBinaryLevel:
                    m_srcBitmap = AllBinaryLevelImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaTone:
                    DrawAreaTone(m_SelectIndex);
                    m_srcBitmap = AreaToneImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaGamma:
                    DrawAreaGamma(m_SelectIndex);
                    m_srcBitmap = AreaGammaImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaLevel:
                    DrawAreaLevel(m_SelectIndex, 0);
                    DrawAreaLevel(m_SelectIndex, 1);
                    m_srcBitmap = AreaLevelImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaBinaryGamma:
                    DrawAreaBinaryGamma(m_SelectIndex);
                    m_srcBitmap = AreaBinaryGammaImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaBinaryLevel:
                    DrawAreaBinaryLevel(m_SelectIndex, 0);
                    DrawAreaBinaryLevel(m_SelectIndex, 1);
                    m_srcBitmap = AreaBinaryLevelImage(m_SelectIndex);
                    break;
            }
            Refresh();
        }
        #endregion

        #region [イメージデータ取得]
        /// <summary>
        /// 作成したイメージを取得する。
        /// </summary>
        /// <returns>作成したイメージ</returns>
        public iImage GetImage()
        {
            // Returns null until some output exists; otherwise a new iImage built from a fresh
            // bitmap of the output.
            if (m_colorOutputImage == null)
                return null; 
            return new iImage(m_colorOutputImage.GetBitmap());
        }
        #endregion

        #region [Event]
        /// <summary>
        /// イメージを表示するイベント
        /// </summary>
        private unsafe void iAreaCurveBox_Paint(object sender, PaintEventArgs e)
        {
            // Nothing to show before an image is loaded.
            if (m_srcBitmap == null)
                return;

            Graphics g = e.Graphics;
            g.Clear(this.BackColor);
            // Applies the render settings, which the property setters keep away from Invalid.
            g.PixelOffsetMode = PixelOffsetMode;
            g.InterpolationMode = InterpolationMode;
            g.SmoothingMode = SmoothingMode;
            // In one-image or gray-scale mode with a single channel, that plane is drawn instead
            // of the preview.
            if (m_bOneImage || GrayScaleBtn)
            {
                if (m_SelectIndex == 0)
                    g.DrawImage(m_srcBitmap, m_rectDraw);
                else
                    g.DrawImage(m_colorOutputImage.GetOneColorBitmap(m_SelectIndex - 1), m_rectDraw);
            }
            else
                g.DrawImage(m_srcBitmap, m_rectDraw);

            // The grid splits the drawn bitmap into quarters with three horizontal and three
            // vertical lines.
            if (bGridBtn)
            {
                using (Pen pen = new Pen(Color.Gray, 1f))
                {
                    float wx = (float)(m_srcBitmap.Width * m_ImageScale / 4.0);
                    float hy = (float)(m_srcBitmap.Height * m_ImageScale / 4.0);
                    // Level/Curveなら、グリッド表示
                    for (int i = 1; i < 4; i++)
                    {
                        float x1 = m_rectDraw.X;
                        float y1 = (float)(m_rectDraw.Y + hy * i);
                        float x2 = (float)(m_rectDraw.X + m_srcBitmap.Width * m_ImageScale);
                        float y2 = (float)(m_rectDraw.Y + hy * i);
                        g.DrawLine(pen, x1, y1, x2, y2);
                        x1 = (float)(m_rectDraw.X + wx * i);
                        y1 = m_rectDraw.Y;
                        x2 = (float)(m_rectDraw.X + wx * i);
                        y2 = (float)(m_rectDraw.Y + m_srcBitmap.Height * m_ImageScale);
                        g.DrawLine(pen, x1, y1, x2, y2);
                    }
                }
            }

            if (m_colorOutputImage != null)
            {
                //ヒストグラムの描画
                if (m_colorOutputImage.Depth >= 3 && Histgram)
                {
                    // Histogram of the output: all channels take 3 or 4 planes from plane 0, and a
                    // single channel takes its own plane. Counts are scaled so the largest across
                    // the shown planes rises to the output's height above the bitmap's bottom
                    // edge. 255 segments join bins 0 to 255.
                    iHistgramData m_hist = new iHistgramData(new iImage(m_colorOutputImage));
                    int maxPer = 0;
                    int[][] hist;
                    int datano;

                    int index = 0;
                    if (m_SelectIndex == 0)
                    {
                        if (m_colorOutputImage.ImageType == iEnum.ImageType.Rgb && m_colorOutputImage.Depth == 4)
                            datano = 4;
                        else
                            datano = 3;
                    }
                    else
                    {
                        index = m_SelectIndex - 1;
                        datano = 1;
                    }

                    //ヒストグラムデータを取得する。
                    hist = new int[datano][];
                    for (int d = 0; d < hist.Length; d++)
                    {
                        hist[d] = m_hist.GetDifferentialData(index + d);
                        maxPer = Math.Max(maxPer, m_hist.GetMax(index + d));
                    }
                    // Bin width and count scale in image pixels; a 512-wide image gives 2 pixels
                    // per bin.
                    float x1 = (float)m_colorOutputImage.Width / 256;
                    float y1 = (float)m_colorOutputImage.Height / (float)maxPer;

                    for (int d = 0; d < datano; d++)
                    {
                        float sx, sy, xx, yy;
                        using (Pen pen = new Pen(iImageTypeColor.LineColor(m_colorOutputImage.ImageType, index + d), 1f))
                        {
                            for (int i = 0; i < 255; i++)
                            {
                                sx = (float)(m_rectDraw.X + i * x1 * m_ImageScale);
                                sy = (float)(m_rectDraw.Y + (m_srcBitmap.Height - hist[d][i] * y1) * m_ImageScale);
                                xx = (float)(m_rectDraw.X + (i + 1) * x1 * m_ImageScale);
                                yy = (float)(m_rectDraw.Y + (m_srcBitmap.Height - hist[d][i + 1] * y1) * m_ImageScale);
                                g.DrawLine(pen, sx, sy, xx, yy);
                            }
                        }
                    }
                }
                else if (Spectrum)
                {
                    // Reached when the histogram is off or the output has fewer than three planes.
                    // Each column's values, clamped to 0..255, are averaged over its top half and
                    // its bottom half. The top-half mean is plotted above the centre line and the
                    // bottom-half mean below it, averaged over the shown planes and filled as one
                    // polygon.
                    int width = m_colorOutputImage.Width;
                    int height = m_colorOutputImage.Height;
                    int depth = m_colorOutputImage.Depth;
                    double xMax = m_colorOutputImage.Width * m_ImageScale;
                    double yMax = m_colorOutputImage.Height * m_ImageScale;
                    double yHelf = (double)(yMax / 2.0);
                    // Half the drawn height per 512 units. A 400-pixel drawn height gives 200 /
                    // 512, so a mean of 255 reaches about 100 pixels from the centre.
                    double yScale = yHelf / 512.0;

                    // Transposed so each column is contiguous; p3 then walks column after column
                    // and plane after plane, starting at plane dataMin.
                    iImage tempImage = iImageUtils.Transform(m_colorOutputImage);//転置
                    int dataMin, dataMax;
                    if (m_SelectIndex == 0)
                    {
                        dataMin = 0;
                        if (m_colorOutputImage.ImageType == iEnum.ImageType.Rgb && m_colorOutputImage.Depth == 4)
                            dataMax = 4;
                        else
                            dataMax = 3;
                    }
                    else
                    {
                        dataMin = m_SelectIndex - 1;
                        dataMax = 1;
                    }

                    float[][] waveform = new float[2][];
                    float[][][] waveformOrigin = new float[2][][];
                    for (int k = 0; k < 2; k++)
                    {

                        waveform[k] = new float[width];
                        waveformOrigin[k] = new float[dataMax][];
                        for (int j = 0; j < dataMax; j++)
                        {
                            waveformOrigin[k][j] = new float[width];
                        }
                    }
                    int hHelf = (height / 2);
                    fixed (float* pCurrSrc = &tempImage.myData[tempImage.Width * tempImage.Height * dataMin])
                    {
                        float* p3 = pCurrSrc;
                        //奇数Yラインの垂直波形
                        for (int j = 0; j < dataMax; j++)
                        {
                            fixed (float* pCurrSrc2 = &waveformOrigin[0][j][0])
                            fixed (float* pCurrSrc3 = &waveformOrigin[1][j][0])
                            {
                                float* p1 = pCurrSrc2;
                                float* p2 = pCurrSrc3;

                                for (int i = 0; i < width; i++)
                                {
                                    float d = 0.0f;
                                    int t = 0;
                                    int tt = 0;

                                    for (int h = 0; h < hHelf; h++)
                                    {
                                        d += *p3 < 0f ? 0f : *p3 > 255f ? 255f : *p3;
                                        t++;
                                        tt += 1;
                                        p3++;
                                    }
                                    *p1 = (d / tt) * -1;

                                    // The top-half mean was stored negated so it plots above the
                                    // centre; the bottom half of the same column follows in the
                                    // source.
                                    d = 0.0f;
                                    tt = 0;
                                    for (int h = hHelf; h < height; h++)
                                    {
                                        d += *p3 < 0f ? 0f : *p3 > 255f ? 255f : *p3;
                                        t++;
                                        tt += 1;
                                        p3++;
                                    }
                                    *p2 = (d / tt);
                                    p1++;
                                    p2++;
                                }
                            }
                        }
                    }
                    //奇数Yラインと偶数Yラインの垂直波形の平均値
                    if (dataMax > 1)
                    {
                        // With several planes, the two half-means are averaged across planes; with
                        // one plane they are copied as they are.
                        for (int i = 0; i < width; i++)
                        {
                            float v1 = 0, v2 = 0;
                            for (int j = 0; j < dataMax; j++)
                            {
                                v1 += waveformOrigin[0][j][i];
                                v2 += waveformOrigin[1][j][i];
                            }
                            waveform[0][i] = v1 / dataMax;
                            waveform[1][i] = v2 / dataMax;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < width; i++)
                        {
                            waveform[0][i] = waveformOrigin[0][0][i];
                            waveform[1][i] = waveformOrigin[1][0][i];
                        }
                    }

                    double xx1 = xMax / width;
                    float yy = 0;
                    int s1, ss;
                    // Holds 2 * width points: width along the top outline (the last moved to the
                    // right edge), one at the right edge on the bottom outline, and width - 1 back
                    // along the bottom to column 0, which closes the shape.
                    PointF[] ptList = new PointF[width * 2];
                    //偶数Yラインの垂直波形から折れ線グラフを作成する。
                    for (s1 = 0, ss = 0; s1 < width; s1++)
                    {
                        float xx = (float)(m_rectDraw.X + s1 * xx1);
                        yy = (float)(m_rectDraw.Y + (waveform[0][s1] * yScale + yHelf));
                        ptList[ss] = new PointF(xx, yy);
                        ss++;
                    }
                    ptList[ss - 1] = new PointF((float)(m_rectDraw.X + (xMax)), yy);
                    ptList[ss++] = new PointF((float)(m_rectDraw.X + (xMax)), (float)(m_rectDraw.Y + (waveform[1][width - 1] * yScale + yHelf)));
                    //奇数Yラインの垂直波形から折れ線グラフを作成する。
                    for (s1 = width - 2; s1 >= 0; s1--)
                    {
                        float xx = (float)(m_rectDraw.X + s1 * xx1);
                        yy = (float)(m_rectDraw.Y + (waveform[1][s1] * yScale + yHelf));
                        ptList[ss] = new PointF(xx, yy);
                        ss++;
                    }

                    //垂直波形の折れ線グラフをブラシで塗りつぶす。
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(128, 128, 128, 255)))
                    {
                        g.FillPolygon(brush, ptList);
                    }
                }
            }

            // The mode's overlay is drawn on top of the image, the grid, and the histogram or
            // spectrum.
            switch (m_colorExecType)
            {
                case iEnum.ColorExecType.AllTone:
                    AllTonePaint(g);
                    break;
                case iEnum.ColorExecType.AllGamma:
                    AllGammaPaint(g);
                    break;
                case iEnum.ColorExecType.AllLevel:
                    AllLevelPaint(g);
                    break;
                case iEnum.ColorExecType.AllBinaryGamma:
                    AllBinaryGammaPaint(g);
                    break;
                case iEnum.ColorExecType.AllBinaryLevel:
                    AllBinaryLevelPaint(g);
                    break;
                case iEnum.ColorExecType.AreaTone:
                    AreaTonePaint(g);
                    break;
                case iEnum.ColorExecType.AreaGamma:
                    AreaGammaPaint(g);
                    break;
                case iEnum.ColorExecType.AreaLevel:
                    AreaLevelPaint(g);
                    break;
                case iEnum.ColorExecType.AreaBinaryGamma:
                    AreaBinaryGammaPaint(g);
                    break;
                case iEnum.ColorExecType.AreaBinaryLevel:
                    AreaBinaryLevelPaint(g);
                    break;
            }
            // Designer only: draws a dashed border to show the control's bounds.
            if (this.DesignMode)
            {
                g.PixelOffsetMode = PixelOffsetMode.Default;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                using (Pen pen = new Pen(Color.Gray, 1f))
                {
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
        }

        /// <summary>
        /// マウスが押されたときのイベント
        /// </summary>
        private void iAreaCurveBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Routes the click to the current mode, then repaints, which also resamples the curve.
            switch (m_colorExecType)
            {
                case iEnum.ColorExecType.AllTone:
                    AllToneMouseDown(e);
                    break;
                case iEnum.ColorExecType.AllGamma:
                    AllGammaMouseDown(e);
                    break;
                case iEnum.ColorExecType.AllLevel:
                    AllLevelMouseDown(e);
                    break;
                case iEnum.ColorExecType.AllBinaryGamma:
                    AllBinaryGammaMouseDown(e);
                    break;
                case iEnum.ColorExecType.AllBinaryLevel:
                    AllBinaryLevelMouseDown(e);
                    break;
                case iEnum.ColorExecType.AreaTone:
                    AreaToneMouseDown(e);
                    break;
                case iEnum.ColorExecType.AreaGamma:
                    AreaGammaMouseDown(e);
                    break;
                case iEnum.ColorExecType.AreaLevel:
                    AreaLevelMouseDown(e);
                    break;
                case iEnum.ColorExecType.AreaBinaryGamma:
                    AreaBinaryGammaMouseDown(e);
                    break;
                case iEnum.ColorExecType.AreaBinaryLevel:
                    AreaBinaryLevelMouseDown(e);
                    break;
            }

            Refresh();
        }

        /// <summary>
        /// マウスが動いたときのイベント
        /// </summary>
        private void iAreaCurveBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Movement counts only during a drag that began with a pick or an insertion.
            if (!mouse)
                return;

            switch (m_colorExecType)
            {
                case iEnum.ColorExecType.AllTone:
                    AllToneMouseMove(e);
                    break;
                case iEnum.ColorExecType.AllGamma:
                    AllGammaMouseMove(e);
                    break;
                case iEnum.ColorExecType.AllLevel:
                    AllLevelMouseMove(e);
                    break;
                case iEnum.ColorExecType.AllBinaryGamma:
                    AllBinaryGammaMouseMove(e);
                    break;
                case iEnum.ColorExecType.AllBinaryLevel:
                    AllBinaryLevelMouseMove(e);
                    break;
                case iEnum.ColorExecType.AreaTone:
                    AreaToneMouseMove(e);
                    break;
                case iEnum.ColorExecType.AreaGamma:
                    AreaGammaMouseMove(e);
                    break;
                case iEnum.ColorExecType.AreaLevel:
                    AreaLevelMouseMove(e);
                    break;
                case iEnum.ColorExecType.AreaBinaryGamma:
                    AreaBinaryGammaMouseMove(e);
                    break;
                case iEnum.ColorExecType.AreaBinaryLevel:
                    AreaBinaryLevelMouseMove(e);
                    break;
            }

            Refresh();
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaLevelMouseMove(MouseEventArgs e)
        {
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 256f / Image.Height;
            // m_levleNo, set at mouse-down, chooses which curve the drag edits.
            if (m_levleNo == 0)
                AreaLevelMouseMove0(e);
            else
                AreaLevelMouseMove1(e);
        }
        /// <summary>
        /// マウスが動いたときの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        private void AreaBinaryLevelMouseMove(MouseEventArgs e)
        {
            Point ptPoint = Screen2ImagePos(new Point(e.X, e.Y));
            float realValueY = 256f / Image.Height;
            // Makes the same choice for the binary two-curve mode.
            if (m_levleNo == 0)
                AreaBinaryLevelMouseMove0(e);
            else
                AreaBinaryLevelMouseMove1(e);
        }
        /// <summary>
        /// マウスが離されたときのイベント
        /// </summary>
        private void iAreaCurveBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag. The selection in mouseDownPointNo stays, so CurrentPointDelete can
            // remove that point later.
            mouse = false;
            switch (m_colorExecType)
            {
                case iEnum.ColorExecType.AllTone:
                    break;
                case iEnum.ColorExecType.AllGamma:
                    break;
                case iEnum.ColorExecType.AllLevel:
                    break;
                case iEnum.ColorExecType.AllBinaryGamma:
                    break;
                case iEnum.ColorExecType.AllBinaryLevel:
                    break;
                case iEnum.ColorExecType.AreaTone:
                    break;
                case iEnum.ColorExecType.AreaGamma:
                    break;
                case iEnum.ColorExecType.AreaLevel:
                    break;
                case iEnum.ColorExecType.AreaBinaryGamma:
                    break;
                case iEnum.ColorExecType.AreaBinaryLevel:
                    break;
            }

            Refresh();
        }
        /// <summary>
        /// 選択された制御点の削除
        /// </summary>
        public void CurrentPointDelete()
        {
            // Removes the selected inner point of the current channel and rebuilds the curve and
            // the preview. Modes not listed keep fixed point sets, so for them only the repaint
            // happens.
            switch (m_colorExecType)
            {
                case iEnum.ColorExecType.AllTone:
                    // Refuses when nothing is selected (-1) and for end points.
                    if (mouseDownPointNo[m_SelectIndex] <= 0 ||
                        mouseDownPointNo[m_SelectIndex] >= ptHotSpot[m_SelectIndex].Count - 1)
                        return;

                    ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                    // After removal the index names the following point; if that is now the last
                    // point and more than two remain, the index steps back. From four points with
                    // 2 selected, three remain and the selection becomes 1. From three points with
                    // 1 selected, the selection stays 1, now the last point.
                    if (ptHotSpot[m_SelectIndex].Count > 2 && ptHotSpot[m_SelectIndex].Count - 1 == mouseDownPointNo[m_SelectIndex])
                        mouseDownPointNo[m_SelectIndex] -= 1;
                    DrawAllTone(m_SelectIndex);
                    m_srcBitmap = AllToneImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaTone:
                    if (mouseDownPointNo[m_SelectIndex] <= 0 ||
                        mouseDownPointNo[m_SelectIndex] >= ptHotSpot[m_SelectIndex].Count - 1)
                        return;

                    ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                    if (ptHotSpot[m_SelectIndex].Count > 2 && ptHotSpot[m_SelectIndex].Count - 1 == mouseDownPointNo[m_SelectIndex])
                        mouseDownPointNo[m_SelectIndex] -= 1;
                    DrawAreaTone(m_SelectIndex);
                    m_srcBitmap = AreaToneImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaGamma:
                    if (mouseDownPointNo[m_SelectIndex] <= 0 ||
                        mouseDownPointNo[m_SelectIndex] >= ptHotSpot[m_SelectIndex].Count - 1)
                        return;

                    ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                    if (ptHotSpot[m_SelectIndex].Count > 2 && ptHotSpot[m_SelectIndex].Count - 1 == mouseDownPointNo[m_SelectIndex])
                        mouseDownPointNo[m_SelectIndex] -= 1;
                    DrawAreaGamma(m_SelectIndex);
                    m_srcBitmap = AreaGammaImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaLevel:
                    // Two-curve mode: m_levleNo picks the curve and its own selection index.
                    if (m_levleNo == 0)
                    {
                        if (mouseDownPointNo[m_SelectIndex] <= 0 ||
                            mouseDownPointNo[m_SelectIndex] >= ptHotSpot[m_SelectIndex].Count - 1)
                            return;

                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                        if (ptHotSpot[m_SelectIndex].Count > 2 && ptHotSpot[m_SelectIndex].Count - 1 == mouseDownPointNo[m_SelectIndex])
                            mouseDownPointNo[m_SelectIndex] -= 1;
                        DrawAreaLevel(m_SelectIndex, 0);
                        m_srcBitmap = AreaLevelImage(m_SelectIndex);
                    }
                    else
                    {
                        if (mouseDownPointNo2[m_SelectIndex] <= 0 ||
                            mouseDownPointNo2[m_SelectIndex] >= ptHotSpot2[m_SelectIndex].Count - 1)
                            return;

                        ptHotSpot2[m_SelectIndex].RemoveAt(mouseDownPointNo2[m_SelectIndex]);
                        if (ptHotSpot2[m_SelectIndex].Count > 2 && ptHotSpot2[m_SelectIndex].Count - 1 == mouseDownPointNo2[m_SelectIndex])
                            mouseDownPointNo2[m_SelectIndex] -= 1;
                        DrawAreaLevel(m_SelectIndex, 1);
                        m_srcBitmap = AreaLevelImage(m_SelectIndex);
                    }
                    break;
                case iEnum.ColorExecType.AreaBinaryGamma:
                    if (mouseDownPointNo[m_SelectIndex] <= 0 ||
                        mouseDownPointNo[m_SelectIndex] >= ptHotSpot[m_SelectIndex].Count - 1)
                        return;

                    ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                    if (ptHotSpot[m_SelectIndex].Count > 2 && ptHotSpot[m_SelectIndex].Count - 1 == mouseDownPointNo[m_SelectIndex])
                        mouseDownPointNo[m_SelectIndex] -= 1;
                    DrawAreaBinaryGamma(m_SelectIndex);
                    m_srcBitmap = AreaBinaryGammaImage(m_SelectIndex);
                    break;
                case iEnum.ColorExecType.AreaBinaryLevel:
                    if (m_levleNo == 0)
                    {
                        if (mouseDownPointNo[m_SelectIndex] <= 0 ||
                            mouseDownPointNo[m_SelectIndex] >= ptHotSpot[m_SelectIndex].Count - 1)
                            return;

                        ptHotSpot[m_SelectIndex].RemoveAt(mouseDownPointNo[m_SelectIndex]);
                        if (ptHotSpot[m_SelectIndex].Count > 2 && ptHotSpot[m_SelectIndex].Count - 1 == mouseDownPointNo[m_SelectIndex])
                            mouseDownPointNo[m_SelectIndex] -= 1;
                        DrawAreaBinaryLevel(m_SelectIndex, 0);
                        m_srcBitmap = AreaBinaryLevelImage(m_SelectIndex);
                    }
                    else
                    {
                        if (mouseDownPointNo2[m_SelectIndex] <= 0 ||
                            mouseDownPointNo2[m_SelectIndex] >= ptHotSpot2[m_SelectIndex].Count - 1)
                            return;

                        ptHotSpot2[m_SelectIndex].RemoveAt(mouseDownPointNo2[m_SelectIndex]);
                        if (ptHotSpot2[m_SelectIndex].Count > 2 && ptHotSpot2[m_SelectIndex].Count - 1 == mouseDownPointNo2[m_SelectIndex])
                            mouseDownPointNo2[m_SelectIndex] -= 1;
                        DrawAreaBinaryLevel(m_SelectIndex, 1);
                        m_srcBitmap = AreaBinaryLevelImage(m_SelectIndex);
                    }
                    break;
            }
            Refresh();
        }
        /// <summary>
        /// リサイズされたときのイベント
        /// </summary>
        private void iAreaCurveBox_Resize(object sender, EventArgs e)
        {
            // Recalculates the layout; Refresh repeats this before painting.
            ClacDrawRectangle();
            Refresh();
        }
        #endregion

        #region [コンポーネント]
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The last preview goes with the control.
            if (disposing && m_srcBitmap != null)
                m_srcBitmap.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the paint, mouse and resize handlers that drive the whole control, and names the
        /// control "iPictureBox".
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "iPictureBox";
            this.Paint += new PaintEventHandler(this.iAreaCurveBox_Paint);
            this.MouseDown += new MouseEventHandler(this.iAreaCurveBox_MouseDown);
            this.MouseMove += new MouseEventHandler(this.iAreaCurveBox_MouseMove);
            this.MouseUp += new MouseEventHandler(this.iAreaCurveBox_MouseUp);
            this.Resize += new EventHandler(this.iAreaCurveBox_Resize);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
