/*
 * Freehand lasso selection: while the button is held, each mouse position is stored in image
 * coordinates, and on release the path becomes a closed polygon if it has at least three points.
 * MouseDown, MouseMove and MouseUp move the phase from None or Selecting to Click and back to
 * Selecting, and IsDrawing tells Draw whether to show the open path or the finished polygon. The
 * filled area is the polygon clipped to the image, or with m_bReverse the rest of the image.
 * GetMaskImage paints the same area black in image space and the rest white.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using iSel = iUtility.iEnum;
using iUtil = iUtility;


namespace iSelected
{
    [Serializable()]
    public class iSelectedLariat : iSelectedBase
    {
        /// <summary>
        /// 드로잉 체크 .. false : 그리는 중 , true : 그리기 끝
        /// </summary>
        public bool IsDrawing;

        /// <summary>
        /// 드로잉 라인에 대한 점들의 묶음
        /// </summary>
        private List<Point> m_DrawLines = new List<Point>();

        /// <summary>
        /// Screen 체크된 회면에 대한 다각형 묶음
        /// </summary>
        private Point[] m_DrawPoints;

        /// <summary>
        /// 선택 타입
        /// </summary>
        public override iSel.SelectType SelectType
        {
            get { return iSel.SelectType.Lariat; }
        }

        #region iSelectedLariat 생성자 - 파기자
        /// <summary>
        /// 선택 정보를 지운다.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            // Empties the path, which makes GetMaskImage return null.
            m_DrawLines.Clear();
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="pb"></param>
        public iSelectedLariat(mibeVio.iPictureBox pb) : base(pb) {}
        #endregion

        #region 그리기 컨트롤 부분
        /// <summary>
        /// 드로잉 점을 추가한다.(현재 마우스 위치를 포인트로 추가)
        /// </summary>
        /// <param name="point"></param>
        public void AddDrawPoint(Point point)
        {
            // 마우스 스크린 좌표 --> 이미지 좌표계
            Point p =  m_pictureBox.Screen2ImagePos(point.X, point.Y);
            // Points are stored in image coordinates and mapped back to screen on every Draw, so
            // the path follows any change in Image2ScreenPos.
            m_DrawLines.Add(new Point(p.X, p.Y));
        }

        /// <summary>
        /// 지금 까지 그린 라인을 모두 클리어하고, 다시 그리기 한다.
        /// </summary>
        public void AddStart()
        {
            // Drops the old path and sets IsDrawing false, so Draw shows an open line until AddEnd
            // succeeds.
            m_DrawLines.Clear();
            IsDrawing = false;
        }

        /// <summary>
        /// 그리기를 중단한다.
        /// </summary>
        public void AddEnd()
        {
            // Three points are the fewest that enclose an area; a click with no movement leaves
            // one point, so the path is discarded and IsDrawing stays false.
            if (m_DrawLines.Count < 3)
            {
                m_DrawLines.Clear();
                return;
            }
            IsDrawing = true;
        }


        #endregion

        #region 기본적인 화면 체크 부분

        /// <summary>
        /// Image 에 선택 드로잉을 한다.
        /// </summary>
        /// <param name="g">Graphics 객체</param>
        public override void Draw(Graphics g)
        {
            // Drawn in Click, while the path is being made, and in Editting, Selecting and
            // Gripping.
            if (m_Phase == iSelectedBase.SelectedPhase.Click  ||
                m_Phase == iSelectedBase.SelectedPhase.Editting ||
                m_Phase == iSelectedBase.SelectedPhase.Selecting ||
                m_Phase == iSelectedBase.SelectedPhase.Gripping)
            {
                using (Pen pen = new Pen(m_pictureBox.LineColor, 1))
                {
                    // DrawSelectField must run before DrawPolygon, because it rebuilds
                    // m_DrawPoints in screen coordinates from the current mapping.
                    if (IsDrawing)
                    { 
                        // 선택 영역을 그린다.
                        DrawSelectField(g);

                        // 다각형을 표시한다.
                        g.DrawPolygon(pen, m_DrawPoints);

                        // 반전이면, 이미지 화면에 대한 테두리를 그린다.
                        if(m_bReverse)
                        {
                            // With m_bReverse the image border is outlined too, framing the filled
                            // area that lies outside the polygon.
                            int width = m_pictureBox.Image.Width;
                            int height = m_pictureBox.Image.Height;

                            Point p = m_pictureBox.Image2ScreenPos(0, 0);
                            Point p2 = m_pictureBox.Image2ScreenPos(width, height);

                            g.DrawRectangle(pen, p.X, p.Y, p2.X - p.X, p2.Y - p.Y);
                        }
                    }
                    else
                    {
                        // While drawing, consecutive points are joined by open segments; fewer
                        // than two points draw nothing, and the last point is not joined back to
                        // the first.
                        for (int i = 1; i < m_DrawLines.Count; i++)
                        {
                            Point p1 = m_pictureBox.Image2ScreenPos(m_DrawLines[i - 1]);
                            Point p2 = m_pictureBox.Image2ScreenPos(m_DrawLines[i]);

                            g.DrawLine(pen, p1, p2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 선택 영역을 칠한다.
        /// </summary>
        /// <param name="g">Graphics 객체</param>
        protected override void DrawSelectField(Graphics g)
        {
            // Reads m_pictureBox.Image, so an image must be loaded.
            int width = m_pictureBox.Image.Width;
            int height = m_pictureBox.Image.Height;

            // m_DrawPoints is refilled on every call, each stored point mapped to screen.
            m_DrawPoints = new Point[m_DrawLines.Count];
            for (int i = 0; i < m_DrawLines.Count; i++)
                m_DrawPoints[i] = m_pictureBox.Image2ScreenPos(m_DrawLines[i]);
            


            // The image's screen rectangle clips the fill so nothing is painted outside the image.
            Point p = m_pictureBox.Image2ScreenPos(0, 0);
            Point p2 = m_pictureBox.Image2ScreenPos(width, height);

            if (m_bReverse)
            {
                using (SolidBrush myBrush = new SolidBrush(m_pictureBox.SelectColor))
                {

                    GraphicsPath gp = new GraphicsPath();
                    gp.AddPolygon(m_DrawPoints);

                    Rectangle rect = new Rectangle(p.X, p.Y, p2.X - p.X, p2.Y - p.Y);

                    Region reg = new Region(gp);
                    // Intersect keeps the part of the polygon inside the image, and Xor with the
                    // whole image rectangle then leaves the image minus that part: a polygon over
                    // the left half fills the right half.
                    reg.Intersect(rect);
                    reg.Xor(rect);

                    g.FillRegion(myBrush, reg);
                }
            }
            else
            {
                using (SolidBrush myBrush = new SolidBrush(m_pictureBox.SelectColor))
                {
                    GraphicsPath gp = new GraphicsPath();
                    gp.AddPolygon(m_DrawPoints);

                    Rectangle rect = new Rectangle(p.X, p.Y, p2.X - p.X, p2.Y - p.Y);

                    Region reg = new Region(gp);
                    // Without reverse only the polygon's part inside the image is filled.
                    reg.Intersect(rect);

                    g.FillRegion(myBrush, reg);
                }
            }
        }

        /// <summary>
        /// 선택 영역 마스크를 얻는다.
        /// </summary>
        /// <returns></returns>
        override public iUtil.iImage GetMaskImage()
        {
            // No path, no mask.
            if (m_DrawLines.Count <= 0)
                return null;

            int width = m_pictureBox.Image.Width;
            int height = m_pictureBox.Image.Height;

            // 이미지상 좌표로 된 임시 멤버 선언
            Point[] pp = new Point[m_DrawLines.Count];
            // The polygon is used in image coordinates as stored, so the mask lines up with the
            // image pixel for pixel whatever the screen mapping.
            for (int i = 0; i < m_DrawLines.Count; i++)
                pp[i] = new Point(m_DrawLines[i].X, m_DrawLines[i].Y);

            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics textGraphics = Graphics.FromImage(bitmap))
            {
                // Either way the selected area ends up black: reversed, the background is black
                // and the polygon white; otherwise the background is white and the polygon black.
                if (m_bReverse)
                {
                    using (SolidBrush myWhiteBrush = new SolidBrush(Color.Black))
                    {
                        textGraphics.FillRectangle(myWhiteBrush, new Rectangle(0, 0, width, height));
                    }

                    using (SolidBrush myBlackBrush = new SolidBrush(Color.White))
                    {
                        GraphicsPath gp = new GraphicsPath();
                        gp.AddPolygon(pp);

                        Rectangle rect = new Rectangle(0, 0, width, height);

                        Region reg = new Region(gp);
                        reg.Intersect(rect);

                        textGraphics.FillRegion(myBlackBrush, reg);
                    }
                }
                else
                {
                    using (SolidBrush myWhiteBrush = new SolidBrush(Color.White))
                    {
                        textGraphics.FillRectangle(myWhiteBrush, new Rectangle(0, 0, width, height));
                    }

                    using (SolidBrush myBlackBrush = new SolidBrush(Color.Black))
                    {
                        GraphicsPath gp = new GraphicsPath();
                        gp.AddPolygon(pp);

                        Rectangle rect = new Rectangle(0, 0, width, height);

                        Region reg = new Region(gp);
                        reg.Intersect(rect);

                        textGraphics.FillRegion(myBlackBrush, reg);
                    }
                }
            }

            // The bitmap goes to the caller inside the iImage and is not disposed here.
            return new iUtil.iImage(bitmap);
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
        
            // A press in None or Selecting discards any earlier lasso, clears m_bReverse, starts a
            // new path at the cursor and enters Click; these cases and Drawing return false, all
            // other phases true.
            switch (m_Phase)
            {
                case iSelectedBase.SelectedPhase.None:                /// 반전 - 자유선 - 신규
                    {
                        m_bReverse = false;

                        AddStart();
                        AddDrawPoint(new Point(e.X, e.Y));
                        m_Phase = iSelectedBase.SelectedPhase.Click;
                    }
                    return false;

                case iSelectedBase.SelectedPhase.Selecting:             /// 반전
                    {
                        m_bReverse = false;

                        AddStart();
                        AddDrawPoint(new Point(e.X, e.Y));
                        m_Phase = iSelectedBase.SelectedPhase.Click;
                    }
                    return false;

                case iSelectedBase.SelectedPhase.Drawing:
                    return false;

                case iSelectedBase.SelectedPhase.Editting:
                    break;

                case iSelectedBase.SelectedPhase.Gripping:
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
        
            switch (m_Phase)
            {
                case iSelectedBase.SelectedPhase.Click:             /// 반전
                    {               
                        // AddEnd closes the path, and the phase moves to Selecting even when
                        // AddEnd discarded a short path; Draw then has no points to show.
                        AddEnd();
                        m_Phase = iSelectedBase.SelectedPhase.Selecting;
                    }
                    return false;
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
            switch (m_Phase)
            {
                // Each move event while in Click appends one point, so the path is as dense as the
                // mouse events are frequent.
                case iSelectedBase.SelectedPhase.Click:             /// 반전
                    {
                        AddDrawPoint(new Point(e.X, e.Y));
                    }
                    return false;
            }
            return true;
        }

        #endregion
    }
}
