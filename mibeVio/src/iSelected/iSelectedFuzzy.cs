/*
 * Selects image areas by color flooding: a seed pixel spreads to 4-connected neighbours whose red,
 * green and blue each lie within m_nThreshold of the seed's color, and each such pixel gets a
 * region label in m_nFuzzyData, a width×height map where -1 means unselected. AddStart must run
 * before any flood, since it allocates that map and fixes the size used for bounds checks. The
 * mouse handlers add regions with the left button and remove the one under the cursor with Control
 * or the right button. m_ClickPointList keeps each region's seed so SetThreshold can redo the
 * floods; Draw and GetMaskImage render every pixel that is not -1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;


using iSel = iUtility.iEnum;
using iUtil = iUtility;
using iMem = iUtility.iMemory;

namespace iSelected
{
    [Serializable()]
    public class iSelectedFuzzy : iSelectedBase
    {
        /// <summary>
        /// Label map indexed y * m_width + x: -1 is unselected, a positive value is the region made
        /// by one flood, and 0 marks pixels selected by SetReverse, which no flood and no
        /// SubFuzzyMask call can change.
        /// </summary>
        private int[] m_nFuzzyData;
        /// <summary>
        /// Label the next flood will use; AddStart, SetReverse and SetThreshold reset it to 1, and
        /// each successful flood returns it and then increments it, so labels are not reused until
        /// such a reset.
        /// </summary>
        private int m_nFuzzyCurrent = -1;
        /// <summary>
        /// m_width and m_height are the image size taken at AddStart (or in SetThreshold); every
        /// bounds check and map index uses them rather than the image's current size.
        /// </summary>
        private int m_width;
        private int m_height;
        /// <summary>
        /// Largest allowed per-channel difference from the seed color: 0 accepts only the exact
        /// color, 255 accepts every pixel.
        /// </summary>
        private int m_nThreshold = 128;
        /// <summary>
        /// Optional image sampled for colors in place of a copy of the displayed image; it is read
        /// at map coordinates 0..m_width-1, 0..m_height-1.
        /// </summary>
        private iUtil.iImage FBinaryImage;
        /// <summary>
        /// Maps each region label to the image point that made it, so SetThreshold can flood the
        /// regions again and SubFuzzyMask can drop a region.
        /// </summary>
        Dictionary<int, Point> m_ClickPointList = new Dictionary<int, Point>();

        /// <summary>
        /// True from a press that starts a flood or a right-button removal until the next MouseUp;
        /// while set, MouseMove keeps flooding or removing under the cursor.
        /// </summary>
        private bool m_bDrag = false;

        #region 기본적인 함수들
        /// <summary>
        /// 이진화된 이미지를 지정한다.
        /// </summary>
        /// <param name="image"></param>
        public void SetBinaryImage(iUtil.iImage image) 
        { 
            // Passing null makes later floods copy and sample the displayed image again.
            FBinaryImage = image; 
        }

        /// <summary>
        /// 선택 객체의 타입을 돌려준다.
        /// </summary>
        public override iSel.SelectType SelectType
        {
            get { return iSel.SelectType.Fuzzy; }
        }

        /// <summary>
        /// 선택 정보를 지운다.
        /// </summary>
        public override void Clear()
        {
            base.Clear();

            // With the map gone and the counter at -1, AddStart is needed before the next flood or
            // removal.
            m_nFuzzyData = null;
            m_nFuzzyCurrent = -1;
            m_ClickPointList.Clear();
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="pb"></param>
        public iSelectedFuzzy(mibeVio.iPictureBox pb) : base(pb) { }


        /// <summary>
        /// 퍼지 임계값을 지정한다.
        /// </summary>
        /// <param name="thresh"></param>
        public void SetThreshold(int thresh)
        {
            // An unchanged value keeps the current regions exactly as they are.
            if (m_nThreshold == thresh)
                return;

            m_nThreshold = thresh;

            // 선택 영역이 없다.
            if (m_pictureBox.Image == null)
                return;

            // With no recorded seeds there is nothing to redo; the new value only affects later
            // floods.
            if (m_ClickPointList.Count > 0)
            {
                // An existing map is replaced by one sized to the current image, and m_width and
                // m_height follow, so the replayed floods run against the image as it is now.
                if (m_nFuzzyData != null)
                {
                    m_width = m_pictureBox.Image.Width;
                    m_height = m_pictureBox.Image.Height;

                    m_nFuzzyData = iMem.CreateMemory<int>(m_width * m_height);

                }
                // Every label is wiped and counting restarts at 1, so the seeds are replayed onto
                // an empty map.
                iMem.FillMemory(ref m_nFuzzyData, -1);
                m_nFuzzyCurrent = 1;

                // Seeds are copied out first because the dictionary is cleared and refilled with
                // new labels inside the loop below.
                List<Point> ptList = new List<Point>();
                foreach (KeyValuePair<int, Point> key in m_ClickPointList)
                {
                    ptList.Add(key.Value);
                }

                m_ClickPointList.Clear();

                int nfuzzy = -1;
                foreach (Point pt in ptList)
                {
                    // A seed that now falls inside a region grown from an earlier seed returns -1
                    // and is dropped; surviving seeds get fresh labels, e.g. seeds labelled 1 and
                    // 3 come back labelled 1 and 2.
                    nfuzzy = CreateFuzzyMaskImage(pt);
                    if (nfuzzy != -1)
                    {
                        m_ClickPointList.Add(nfuzzy, pt);
                    }
                }
            }
        }

        /// <summary>
        /// Tests against the stored map size, not the image's current size.
        /// </summary>
        private bool ImageRectangleCheck(int x, int y)
        {
            return x >= 0 && x < this.m_width && y >= 0 && y < this.m_height;
        }

        /// <summary>
        /// Accepts the pixel only if each of red, green and blue differs from col by at most bin,
        /// stopping at the first channel that fails; alpha is ignored. With bin 128 and col
        /// (100,50,200), (220,50,200) passes (difference 120) but (240,50,200) fails (140).
        /// </summary>
        private bool ColorCheck(iUtil.iImage image, int x, int y, int bin, Color col)
        {

            Color pixelColor = image.GetColor(x, y);

            
            int r = Math.Abs(pixelColor.R - col.R);
            if (r > bin) return false;

            int g = Math.Abs(pixelColor.G - col.G);
            if (g > bin) return false;

            int b = Math.Abs(pixelColor.B - col.B);
            if (b > bin) return false;


            return true;
        }
        #endregion

        #region 신규 - 감산 - 합성 다루기 함수
        /// <summary>
        /// 감산처리 함수
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public Boolean SubFuzzyMask(Point point)
        {
            // 버튼 또는 마우스 영역을 체크하기 - 제거할 대상 확인
            Point imaP = m_pictureBox.Screen2ImagePos(point.X, point.Y);
            int px = imaP.X;
            int py = imaP.Y;
            if (!ImageRectangleCheck(px, py))
                return false;


            // Reads the label under the point; -1 (unselected) and 0 (pixels selected by
            // SetReverse) both make the call return false, so only flood regions can be removed.
            int gubun = this.m_nFuzzyData[py * m_width + px];


            // 선택 영역 체크
            if (gubun <= 0) return false;


            // 백업 딕션 루프
            m_ClickPointList.Remove(gubun);


            // 선택된 부분 제거
            int nSize = m_width * m_height;
            // The seed was dropped from m_ClickPointList just above so SetThreshold will not
            // regrow this region; this linear pass then returns every cell carrying the label to
            // -1.
            unsafe
            {
                fixed (int* bp = &this.m_nFuzzyData[0])
                {
                    int* b = bp;
                    for (int i = 0; i < nSize; i++, b++)
                    {
                        if (*b == gubun)
                            *b = -1;
                    }
                }
            }

            // True only when a region was actually removed.
            return true;
        }

        /// <summary>
        /// 신규, 합계, 감계
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public int CreateFuzzyMask(Point point)
        {

            // Converts the screen point to image coordinates; the returned label, or -1 when
            // nothing was flooded, is what the mouse handlers use as the m_ClickPointList key.
            Point imaP = m_pictureBox.Screen2ImagePos(point.X, point.Y);
            return CreateFuzzyMaskImage(imaP);
        }

        private int CreateFuzzyMaskImage(Point imaP)
        {
            int x = imaP.X;
            int y = imaP.Y;
            // Returns -1 without flooding when the seed is outside the map or already holds any
            // value other than -1, including 0 cells from SetReverse.
            if (!ImageRectangleCheck(x, y))
                return -1;

            // 이미 영역에 들어와 있는 픽셀입니다.
            if (this.m_nFuzzyData[y * m_width + x] != -1)
                return -1;


            iUtil.iImage image;
            Bitmap copy = null;
            // Without a binary image the flood samples a copy of the displayed image, disposed at
            // the end; the early returns above come before any copy is made.
            if (FBinaryImage == null)
                image = new iUtil.iImage(copy = new Bitmap(m_pictureBox.Image));    // 그리기용
            else
                image = FBinaryImage;

            // Every neighbour is compared with this one seed color, not with the pixel it was
            // reached from, so a region cannot creep along a gradient beyond the threshold.
            Color color = image.GetColor(x, y);


            Queue q = new Queue();
            // Positions are packed as (x << 16) | y, so y must fit in 16 bits and x in 15 to keep
            // the value non-negative; e.g. (3,5) packs to 196613 and unpacks as 196613 >> 16 = 3
            // and 196613 & 0xffff = 5.
            q.Enqueue((x << 16) | y);
            // Cells are labelled when queued, not when dequeued, so each pixel enters the queue at
            // most once.
            this.m_nFuzzyData[y * m_width + x] = m_nFuzzyCurrent;

            int u;

            while (q.Count != 0)
            {
                // Breadth-first loop: each dequeued pixel tries its up, right, down and left
                // neighbours; a neighbour is labelled and queued only if it is inside the map,
                // still -1 and within m_nThreshold of the seed color.
                u = (int)q.Dequeue();

                x = (u >> 16);
                y = (u & 0xffff);

                // 사각형의 체크 ( 상 , 우 , 하 , 좌 )
                if (ImageRectangleCheck(x, y - 1) && this.m_nFuzzyData[(y - 1) * m_width + x] == -1)
                {
                    if (ColorCheck(image, x, y - 1, m_nThreshold, color))
                    {
                        this.m_nFuzzyData[(y - 1) * m_width + x] = m_nFuzzyCurrent;
                        q.Enqueue((x << 16) | (y - 1));
                    }
                }
                // Diagonal pixels are never tested directly; a region reaches across a corner only
                // through an edge-adjacent pixel that also passes.
                if (ImageRectangleCheck(x + 1, y) && this.m_nFuzzyData[y * m_width + (x + 1)] == -1)
                {
                    if (ColorCheck(image, x + 1, y, m_nThreshold, color))
                    {
                        this.m_nFuzzyData[y * m_width + (x + 1)] = m_nFuzzyCurrent;
                        q.Enqueue(((x + 1) << 16) | y);
                    }
                }
                if (ImageRectangleCheck(x, y + 1) && this.m_nFuzzyData[(y + 1) * m_width + x] == -1)
                {
                    if (ColorCheck(image, x, y + 1, m_nThreshold, color))
                    {
                        this.m_nFuzzyData[(y + 1) * m_width + x] = m_nFuzzyCurrent;
                        q.Enqueue((x << 16) | (y + 1));
                    }
                }
                if (ImageRectangleCheck(x - 1, y) && this.m_nFuzzyData[y * m_width + (x - 1)] == -1)
                {
                    if (ColorCheck(image, x - 1, y, m_nThreshold, color))
                    {
                        this.m_nFuzzyData[y * m_width + (x - 1)] = m_nFuzzyCurrent;
                        q.Enqueue(((x - 1) << 16) | y);
                    }
                }
            }

            if (copy != null)
                copy.Dispose();
            // Returns the label just used and then advances the counter, so the first flood after
            // AddStart returns 1 and the next returns 2.
            return m_nFuzzyCurrent++;
        }
        #endregion

        #region 기본적인 부분

        /// <summary>
        /// 초기화
        /// </summary>
        /// <returns>초기화 성공 여부</returns>
        public Boolean AddStart()
        {
            // Without an image the call fails and the previous map, size and seeds are left
            // untouched.
            if (m_pictureBox.Image == null)
                return false;

            m_width = m_pictureBox.Image.Width;
            m_height = m_pictureBox.Image.Height;

            // A fresh map with every cell -1 and an empty seed list: any earlier selection is
            // discarded.
            m_nFuzzyData = iMem.CreateMemory<int>(m_width * m_height);
            iMem.FillMemory(ref m_nFuzzyData, -1);
            m_ClickPointList.Clear();
            m_nFuzzyCurrent = 1;

            return true;
        }

        /// <summary>
        /// 퍼지 맵의 편집 종료를 선언한다.
        /// </summary>
        public void AddEnd() { 
        
        }

        /// <summary>
        /// 반전처리 함수
        /// </summary>
        public override void SetReverse()
        {
            // Nothing to invert until AddStart has built a map.
            if (m_nFuzzyData == null)
                return;

            // The swap below erases all labels, so their seeds are dropped and numbering restarts.
            m_nFuzzyCurrent = 1;
            m_ClickPointList.Clear();

            int nSize = m_width * m_height;
            unsafe
            {
                fixed (int* bp = &this.m_nFuzzyData[0])
                {
                    int* b = bp;
                    for (int i = 0; i < nSize; i++, b++)
                    {
                        // Unselected cells become 0 (selected, but owned by no flood) and every
                        // labelled cell becomes -1. Reversing twice therefore brings the first
                        // selection back as one 0 region, with its original labels gone.
                        if (*b == -1)
                            *b = 0;
                        else
                            *b = -1;
                    }
                }
            }

            // While m_bReverse is set, the next left press in Editting starts a new selection
            // instead of editing this one.
            m_bReverse = !m_bReverse;
        }
        #endregion

        #region 라벨링 구현
        /// <summary>
        /// 라벨 영역을 인접한 0 값의 픽셀로 확장한다.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="label"></param>
        /// <returns></returns>
        private bool SetLabel(int x, int y, int label)
        {
            // Repeats full passes until one changes nothing. Each pass scans columns from x and
            // rows from y to the map edge and, around every cell holding label, turns 0 cells at
            // the offsets (dx,dy) = (0,+1), (-1,0), (-1,-1), (0,-1), (+1,-1) and (+1,+1) into
            // label.
            int count;
            do
            {
                count = 0;

                for (int nx = x; nx < m_width; nx++)
                {
                    for (int ny = y; ny < m_height; ny++)
                    {
                        if (m_nFuzzyData[ny * m_width + nx] == label)
                        {
                            int ox;
                            int rx;
                            int ly;
                            int by;

                            ox = (nx - 1);
                            rx = (nx + 1);
                            ly = (ny - 1);
                            by = (ny + 1);
                            // Clamping keeps every index inside the map: at an edge the offset
                            // falls back onto the cell itself or its neighbour in the same row or
                            // column, so no index wraps into the next row.
                            if (ox < 0)
                                ox = 0;
                            if (rx > m_width - 1)
                                rx = m_width - 1;

                            if (ly < 0)
                                ly = 0;
                            if (by > m_height - 1)
                                by = m_height - 1;


                            // TOP
                            if (m_nFuzzyData[by * m_width + nx] == 0)
                            {
                                m_nFuzzyData[by * m_width + nx] = label;
                                count++;
                            }
                            // LEFT
                            if (m_nFuzzyData[ny * m_width + ox] == 0)
                            {
                                m_nFuzzyData[ny * m_width + ox] = label;
                                count++;
                            }
                            // LEFT-TOP
                            if (m_nFuzzyData[ly * m_width + ox] == 0)
                            {
                                m_nFuzzyData[ly * m_width + ox] = label;
                                count++;
                            }

                            // BOTTOM
                            if (m_nFuzzyData[ly * m_width + nx] == 0)
                            {
                                m_nFuzzyData[ly * m_width + nx] = label;
                                count++;
                            }
                            // RIGHT
                            if (m_nFuzzyData[ly * m_width + rx] == 0)
                            {
                                m_nFuzzyData[ly * m_width + rx] = label;
                                count++;
                            }
                            // RIGHT-BOTTOM
                            if (m_nFuzzyData[by * m_width + rx] == 0)
                            {
                                m_nFuzzyData[by * m_width + rx] = label;
                                count++;
                            }
                        }
                    }
                }
            } while (count != 0);

            return count != 0;
        }
        #endregion

        #region 기본적인 화면 체크 부분

        /// <summary>
        /// 선택 그리기를 한다.
        /// </summary>
        /// <param name="g"></param>
        public override void Draw(Graphics g)
        {
            // The overlay shows only in Editting, Selecting and Gripping; DrawSelectField reads
            // m_nFuzzyData, so the map must exist in those phases.
            if (m_Phase == iSelectedBase.SelectedPhase.Editting || 
                m_Phase == iSelectedBase.SelectedPhase.Selecting ||
                m_Phase == iSelectedBase.SelectedPhase.Gripping)
            {
                DrawSelectField(g);
            }
        }

        /// <summary>
        /// 선택 영역 그리기
        /// </summary>
        /// <param name="g"></param>
        protected override void DrawSelectField(Graphics g)
        {
            // The overlay is built at map size, one bitmap pixel per map cell, and stretched onto
            // the screen afterwards.
            Bitmap bmp = new Bitmap(m_width, m_height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            int pixelSize = Bitmap.GetPixelFormatSize(bmp.PixelFormat) / 8;
            Rectangle rect = new Rectangle(0, 0, m_width, m_height);
            System.Drawing.Imaging.BitmapData bmpData =
                bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, bmp.PixelFormat);

            // 선택 색상
            byte b = m_pictureBox.SelectColor.R;
            // Format32bppArgb stores each pixel as blue, green, red, alpha in memory; since r
            // holds SelectColor.B and b holds SelectColor.R, writing r, g2, b, a puts each channel
            // in its proper byte.
            byte g2 = m_pictureBox.SelectColor.G;
            byte r = m_pictureBox.SelectColor.B;
            byte a = m_pictureBox.SelectColor.A;

            // 32개의 비트 맞추기
            int gap = ((m_width * pixelSize) % 4 == 0) ? 0 : 4 - ((m_width * pixelSize) % 4);

            // 시작 이미지 바이트 
            unsafe
            {
                byte* pbmp = (byte*)bmpData.Scan0.ToPointer();

                // The map pointer advances once per cell in the same order as y * m_width + x,
                // keeping it in step with the bitmap pointer.
                fixed (int* rptr = &m_nFuzzyData[0])
                {
                    int* rp = rptr;
                    for (int y = 0; y < m_height; y++)
                    {
                        for (int x = 0; x < m_width; x++, rp++)
                        {
                            // Any cell not -1, including 0 cells from SetReverse, is painted in
                            // SelectColor with its alpha; unselected cells become white with alpha
                            // 0, fully transparent.
                            if (*rp != -1)
                            {
                                *pbmp++ = r;
                                *pbmp++ = g2;
                                *pbmp++ = b;
                                *pbmp++ = a;
                            }
                            else
                            {
                                *pbmp++ = 0xff;
                                *pbmp++ = 0xff;

                                *pbmp++ = 0xff;
                                *pbmp++ = 0x00;
                            }
                        }
                        // Skips row padding; at 4 bytes per pixel a row is always a multiple of 4
                        // bytes, so gap is 0 here.
                        pbmp += gap;
                    }
                }
            }

            bmp.UnlockBits(bmpData);
            bmpData = null;

            // The image corners (0,0) and (m_width, m_height) mapped to screen give the target
            // rectangle, so the overlay follows whatever mapping Image2ScreenPos applies.
            Point p = m_pictureBox.Image2ScreenPos(0, 0);
            Point p2 = m_pictureBox.Image2ScreenPos(m_width, m_height);

            g.DrawImage(bmp, p.X, p.Y, p2.X - p.X, p2.Y - p.Y);
            // The overlay bitmap is rebuilt and disposed on every Draw call.
            bmp.Dispose();
        }

        /// <summary>
        /// 선택 영역 마스크를 얻는다.
        /// </summary>
        /// <returns></returns>
        override public iUtil.iImage GetMaskImage()
        {
            // Null until AddStart has built a map.
            if (m_nFuzzyData == null)
                return null;

            Bitmap bmp = new Bitmap(m_width, m_height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            int pixelSize = Bitmap.GetPixelFormatSize(bmp.PixelFormat) / 8;
            Rectangle rect = new Rectangle(0, 0, m_width, m_height);
            System.Drawing.Imaging.BitmapData bmpData =
                bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, bmp.PixelFormat);

            // 32개의 비트 맞추기
            int gap = ((m_width * pixelSize) % 4 == 0) ? 0 : 4 - ((m_width * pixelSize) % 4);

            // 시작 이미지 바이트 
            unsafe
            {
                byte* pbmp = (byte*)bmpData.Scan0.ToPointer();

                fixed (int* rptr = &m_nFuzzyData[0])
                {
                    int* rp = rptr;
                    for (int y = 0; y < m_height; y++)
                    {
                        for (int x = 0; x < m_width; x++, rp++)
                        {
                            // Selected cells (not -1) become opaque black and the rest transparent
                            // white; unlike the overlay, the mask does not use SelectColor.
                            if (*rp != -1)
                            {
                                *pbmp++ = 0x00;
                                *pbmp++ = 0x00;

                                *pbmp++ = 0x00;
                                *pbmp++ = 0xff;
                            }
                            else
                            {
                                *pbmp++ = 0xff;
                                *pbmp++ = 0xff;

                                *pbmp++ = 0xff;
                                *pbmp++ = 0x00;
                            }
                        }
                        pbmp += gap;
                    }
                }
            }

            bmp.UnlockBits(bmpData);
            bmpData = null;


            // The new bitmap goes to the caller inside the iImage and is not disposed here.
            return new iUtil.iImage(bmp);
        }
        #endregion

        #region 마우스 이벤트 체크 부분
        /// <summary>
        ///  iPictureBox 에서 사용되는 MouseDown 이벤트
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool MouseDown(MouseEventArgs e)
        {
            // Without an image nothing is handled and false is returned; otherwise true is
            // returned whatever the phase or button.
            if (m_pictureBox.Image == null)
                return false;

            switch (m_Phase)
            {
                // A first left press builds a fresh map, floods from the cursor, records the seed
                // in image coordinates and enters Editting; other buttons are ignored.
                case iSelectedBase.SelectedPhase.None:              /// 신규
                    {
                        if (e.Button == System.Windows.Forms.MouseButtons.Left)
                        {
                            
                            // 초기화 해주고
                            m_bDrag = true;
                            this.AddStart();
                            int nMask = CreateFuzzyMask(new Point(e.X, e.Y));
                            if (nMask != -1)
                            {
                                // The key is always a fresh label, because the counter is reset
                                // only where this dictionary is also cleared, so Add meets no
                                // existing key.
                                m_ClickPointList.Add(nMask, m_pictureBox.Screen2ImagePos(e.X, e.Y));
                            }
                            m_Phase = iSelectedBase.SelectedPhase.Editting;
                        }
                    }
                    break;

                case iSelectedBase.SelectedPhase.Editting:          /// 반전 == 신규 , 감산, 합산 
                    {
                        // After SetReverse any left press discards the inverted map, starts a new
                        // selection and clears the reverse flag.
                        if (this.m_bReverse)
                        {
                            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                            {
                                m_bDrag = true;
                                this.AddStart();
                                int nMask = CreateFuzzyMask(new Point(e.X, e.Y));
                                if (nMask != -1)
                                {
                                    m_ClickPointList.Add(nMask, m_pictureBox.Screen2ImagePos(e.X, e.Y));
                                }
                                m_Phase = iSelectedBase.SelectedPhase.Editting;
                                m_bReverse = false;
                            }
                        }
                        else
                        {
                            // Shift is tested before Control, so Shift wins when both are held.
                            // Shift+left adds a region to the current map without AddStart and
                            // without starting a drag.
                            if (e.Button == System.Windows.Forms.MouseButtons.Left && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                            {
                                int nMask = CreateFuzzyMask(new Point(e.X, e.Y));
                                if (nMask != -1)
                                {
                                    m_ClickPointList.Add(nMask, m_pictureBox.Screen2ImagePos(e.X, e.Y));
                                }
                            }
                            else if (e.Button == System.Windows.Forms.MouseButtons.Left && (Control.ModifierKeys & Keys.Control) == Keys.Control)
                            {
                                // Control+left removes the region under the cursor once, with no
                                // drag.
                                SubFuzzyMask(new Point(e.X, e.Y));
                            }
                            else if (e.Button == System.Windows.Forms.MouseButtons.Left)
                            {
                                // A plain left press replaces the whole selection and starts a
                                // drag.
                                m_bDrag = true;
                                this.AddStart();
                                int nMask = CreateFuzzyMask(new Point(e.X, e.Y));
                                if (nMask != -1)
                                {
                                    m_ClickPointList.Add(nMask, m_pictureBox.Screen2ImagePos(e.X, e.Y));
                                }
                            }
                            else if (e.Button == System.Windows.Forms.MouseButtons.Right) // 감산
                            {
                                // The right button removes the region under the cursor and keeps
                                // removing while dragged.
                                m_bDrag = true;
                                SubFuzzyMask(new Point(e.X, e.Y));
                            }
                        }
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// iPictureBox 에서 사용되는 MouseUp 이벤트
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool MouseUp(MouseEventArgs e)
        {
            if (m_pictureBox.Image == null)
                return false;

            // Only the drag ends here; the phase stays as it is, so a selection remains in
            // Editting.
            switch (m_Phase)
            {
                case iSelectedBase.SelectedPhase.None:
                    m_bDrag = false;
                    break;
                case iSelectedBase.SelectedPhase.Editting:
                    m_bDrag = false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// iPictureBox 에서 사용되는 MouseMove 이벤트
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool MouseMove(MouseEventArgs e)
        {
            if (m_pictureBox.Image == null)
                return false;

            switch (m_Phase)
            {
                case iSelectedBase.SelectedPhase.Editting:          /// 그리는 도중			
                    // Only a drag begun by a plain left or right press continues here.
                    if (m_bDrag)
                    {
                        // This test passes unless Shift and Control are both held.
                        if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift || (Control.ModifierKeys & Keys.Control) != Keys.Control)
                        {
                            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                            {
                                // Moving over pixels already in a region returns -1 and adds
                                // nothing, so only newly reached pixels start new regions.
                                int nMask = CreateFuzzyMask(new Point(e.X, e.Y));
                                if (nMask != -1)
                                {
                                    m_ClickPointList.Add(nMask, m_pictureBox.Screen2ImagePos(e.X, e.Y));
                                }
                            }
                            else if (e.Button == System.Windows.Forms.MouseButtons.Right) // 감산
                            {
                                // A right drag keeps clearing whichever region passes under the
                                // cursor.
                                SubFuzzyMask(new Point(e.X, e.Y));
                            }
                        }
                    }
                    break;

                case iSelectedBase.SelectedPhase.None:
                    break;
                case iSelectedBase.SelectedPhase.Click:
                    break;

            }

            return true;
        }

        #endregion

    }

}
