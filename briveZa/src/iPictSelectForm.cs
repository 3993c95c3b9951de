/*
 * Shows a borderless, screen-sized picture box on which the user marks a region as a rectangle, an
 * ellipse, a clicked polygon or a freehand lasso. Every mouse and paint event on pictureBox1 goes
 * through a switch on selectType to that shape's handler group. The groups share ptStart/ptEnd
 * (the two drag corners) or ptList (the outline vertices), and bMouse (whether a press is active).
 * A finished selection is handed to the owner form through ClipCopy: with no arguments for the
 * rectangle and ellipse, or with a bounding box and the vertex list for the polygon and lasso.
 * Owner must therefore be set to an iPictMainForm before any selection completes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static iUtility.iEnum;
using Color = System.Drawing.Color;

namespace briveZa
{
    public partial class iPictSelectForm : Form
    {
        #region 變數宣告
        /// <summary>
        /// Picks which handler group all four dispatchers call; a value outside the four cases
        /// makes mouse and paint events do nothing.
        /// </summary>
        private SelectType selectType = SelectType.Squere;
        public SelectType SelectType
        {
            get { return selectType; }
            set { selectType = value; }
        }

        /// <summary>
        /// Anchor and moving corner of a rectangle or ellipse drag; after mouse up they are
        /// reordered so ptStart is the top-left and ptEnd the bottom-right, and StartPoint/EndPoint
        /// then return those.
        /// </summary>
        Point ptStart = new Point(0, 0);
        Point ptEnd = new Point(0, 0);
        /// <summary>
        /// Outline vertices: one per released click in polygon mode, one per press and mouse-move
        /// sample in lasso mode; the list itself is passed to ClipCopy.
        /// </summary>
        List<Point> ptList = new List<Point>();

        /// <summary>
        /// Sized to the primary screen in the constructor and exposed read-only through PicBitmap.
        /// </summary>
        private Bitmap bmpOriginal;
        public Bitmap PicBitmap
        {
            get { return bmpOriginal; }
        }

        public Point StartPoint
        {
            get { return ptStart; }
            set { ptStart = value; }
        }

        public Point EndPoint
        {
            get { return ptEnd; }
            set { ptEnd = value; }
        }

        //工作狀態
        private bool bMouse = false;

        //是否正在選取裁切點
        private bool m_bPointClip = false;

        //拖曳中的裁切點索引
        private int m_nNumClip = -1;

        //紀錄滑鼠位置
        private Point m_mousePoint = new Point(0, 0);
        #endregion

        /// <summary>
        /// Sizes the form and the picture box to the primary screen's bounds at origin (0,0).
        /// </summary>
        public iPictSelectForm()
        {
            InitializeComponent();

            this.Cursor = Cursors.Cross;
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            bmpOriginal = new Bitmap(rect.Width, rect.Height);
            this.Location = new Point(0, 0);
            this.Width = rect.Width;
            this.Height = rect.Height;
            this.pictureBox1.Width = rect.Width;
            this.pictureBox1.Height = rect.Height;
        }

        #region MouseDown
        /// <summary>
        /// bMouse is raised before the shape handler runs, so the move and paint handlers that test
        /// it see the press as active.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            bMouse = true;
            switch (selectType)
            {
                case SelectType.Squere:
                    SquereMouseDown(e);
                    break;
                case SelectType.Circle:
                    CircleMouseDown(e);
                    break;
                case SelectType.Polygon:
                    PolygonMouseDown(e);
                    break;
                case SelectType.Lariat:
                    LariatMouseDown(e);
                    break;
            }
        }
        #endregion

        #region MouseUp
        /// <summary>
        /// bMouse is cleared only after the shape handler, because SquereMouseUp and CircleMouseUp
        /// check it to decide whether to finish a selection.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            switch (selectType)
            {
                case SelectType.Squere:
                    SquereMouseUp(e);
                    break;
                case SelectType.Circle:
                    CircleMouseUp(e);
                    break;
                case SelectType.Polygon:
                    PolygonMouseUp(e);
                    break;
                case SelectType.Lariat:
                    LariatMouseUp(e);
                    break;
            }
            bMouse = false;
        }
        #endregion

        #region MouseMove
        /// <summary>
        /// This dispatcher does not test bMouse; each handler decides, and polygon mode tracks the
        /// cursor even with no button down.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            switch (selectType)
            {
                case SelectType.Squere:
                    SquereMouseMove(e);
                    break;
                case SelectType.Circle:
                    CircleMouseMove(e);
                    break;
                case SelectType.Polygon:
                    PolygonMouseMove(e);
                    break;
                case SelectType.Lariat:
                    LariatMouseMove(e);
                    break;
            }
        }
        #endregion

        #region Paint
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            switch (selectType)
            {
                case SelectType.Squere:
                    SquerePaint(e.Graphics);
                    break;
                case SelectType.Circle:
                    CirclePaint(e.Graphics);
                    break;
                case SelectType.Polygon:
                    PolygonPaint(e.Graphics);
                    break;
                case SelectType.Lariat:
                    LariatPaint(e.Graphics);
                    break;
            }
        }
        #endregion

        #region KeyUp
        /// <summary>
        /// In polygon mode with vertices placed, the first Escape discards them and keeps the form
        /// open; a second Escape, or Escape in any other mode, hides the form.
        /// </summary>
        private void ClipForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (selectType == SelectType.Polygon && ptList.Count > 0)
                {
                    ptList.Clear();
                    this.Refresh();
                    return;
                }
                this.Hide();
            }
        }
        #endregion

        #region Load
        /// <summary>
        /// Resets all selection state; WinForms raises Load only before the form is first shown, so
        /// a later Show after Hide does not run this again.
        /// </summary>
        private void iPictSelectForm_Load(object sender, EventArgs e)
        {
            ptStart = new Point(0, 0);
            ptEnd = new Point(0, 0);
            bMouse = false;
            ptList.Clear();
            m_bPointClip = false;
            m_nNumClip = -1;
            m_mousePoint = new Point(0, 0);
        }
        #endregion

        
        /// <summary>
        /// Returns the component-wise minimum corner at index 0 and maximum at index 1; start
        /// (300,50) and end (100,200) give [(100,50), (300,200)].
        /// </summary>
        public Point[] CheckPoint(Point start, Point end)
        {
            Point[] point = new Point[2];
            point[0] = new Point(0, 0);
            point[1] = new Point(0, 0);

            if (start.X > end.X)
            {
                point[0].X = end.X;
                point[1].X = start.X;
            }
            else
            {
                point[0].X = start.X;
                point[1].X = end.X;
            }

            if (start.Y > end.Y)
            {
                point[0].Y = end.Y;
                point[1].Y = start.Y;
            }
            else
            {
                point[0].Y = start.Y;
                point[1].Y = end.Y;
            }

            return point;
        }

        #region 矩形事件
        /// <summary>
        /// Starts a zero-size selection at the press point; copying it into ptEnd means a repaint
        /// before the first move draws nothing left over from an earlier drag.
        /// </summary>
        private void SquereMouseDown(MouseEventArgs e)
        {
            ptStart.X = e.X;
            ptStart.Y = e.Y;
            ptEnd = ptStart;
        }

        /// <summary>
        /// Stores the normalized corners so StartPoint is the top-left, then asks the owner to
        /// copy; the cast fails if Owner is not an iPictMainForm.
        /// </summary>
        private void SquereMouseUp(MouseEventArgs e)
        {
            if (bMouse)
            {
                Point[] point = CheckPoint(ptStart, ptEnd);
                ptStart.X = point[0].X;
                ptStart.Y = point[0].Y;
                ptEnd.X = point[1].X;
                ptEnd.Y = point[1].Y;

                iPictMainForm frm = (iPictMainForm)this.Owner;
                frm.ClipCopy();
            }
        }

        /// <summary>
        /// ptEnd follows the cursor, but each axis is clamped on its own to at most 640 pixels from
        /// the anchor, so the selection is never larger than 640 by 640.
        /// </summary>
        private void SquereMouseMove(MouseEventArgs e)
        {
            if (bMouse)
            {
                // The 640-pixel cap is measured from the anchor, on the cursor's side: with
                // ptStart.X at 100, a cursor at 900 puts ptEnd.X at 740.
                if (Math.Abs(ptStart.X - e.X) > 640)
                {
                    // On the other side the same cap applies: anchor X 700 and cursor X 10 give
                    // ptEnd.X 60.
                    if (ptStart.X < e.X)
                        ptEnd.X = ptStart.X + 640;
                    else
                        ptEnd.X = ptStart.X - 640;
                }
                else
                    ptEnd.X = e.X;

                if (Math.Abs(ptStart.Y - e.Y) > 640)
                {
                    if (ptStart.Y < e.Y)
                        ptEnd.Y = ptStart.Y + 640;
                    else
                        ptEnd.Y = ptStart.Y - 640;
                }
                else
                    ptEnd.Y = e.Y;

                // Refresh repaints at once, so the rectangle tracks each move.
                this.Refresh();
            }
        }

        /// <summary>
        /// Draws only while a press is active: a fill in the owner's m_SelectedColor, then a
        /// one-pixel red outline. The corners go through CheckPoint, so width and height stay
        /// non-negative when dragging up or left.
        /// </summary>
        private void SquerePaint(Graphics g)
        {
            if (bMouse)
            {
                iPictMainForm frm = (iPictMainForm)this.Owner;
                using (SolidBrush sb = new SolidBrush(frm.m_SelectedColor))
                {
                    using (Pen pen = new Pen(Color.Red, 1))
                    {
                        Point[] point = CheckPoint(ptStart, ptEnd);
                        Rectangle rect = new Rectangle(
                            point[0].X,
                            point[0].Y,
                            point[1].X - point[0].X,
                            point[1].Y - point[0].Y);
                        g.FillRectangle(sb, rect);
                        g.DrawRectangle(pen, rect);
                    }
                }
            }
        }
        #endregion

        #region 圓形事件
        /// <summary>
        /// The ellipse uses the same press, 640-pixel clamp and release flow as the rectangle; only
        /// the painting differs.
        /// </summary>
        private void CircleMouseDown(MouseEventArgs e)
        {
            ptStart.X = e.X;
            ptStart.Y = e.Y;
            ptEnd = ptStart;
        }

        /// <summary>
        /// Same normalization and owner call as SquereMouseUp.
        /// </summary>
        private void CircleMouseUp(MouseEventArgs e)
        {
            if (bMouse)
            {
                Point[] point = CheckPoint(ptStart, ptEnd);
                ptStart.X = point[0].X;
                ptStart.Y = point[0].Y;
                ptEnd.X = point[1].X;
                ptEnd.Y = point[1].Y;

                iPictMainForm frm = (iPictMainForm)this.Owner;
                frm.ClipCopy();
            }
        }

        private void CircleMouseMove(MouseEventArgs e)
        {
            if (bMouse)
            {
                if (Math.Abs(ptStart.X - e.X) > 640)
                {
                    if (ptStart.X < e.X)
                        ptEnd.X = ptStart.X + 640;
                    else
                        ptEnd.X = ptStart.X - 640;
                }
                else
                    ptEnd.X = e.X;

                if (Math.Abs(ptStart.Y - e.Y) > 640)
                {
                    if (ptStart.Y < e.Y)
                        ptEnd.Y = ptStart.Y + 640;
                    else
                        ptEnd.Y = ptStart.Y - 640;
                }
                else
                    ptEnd.Y = e.Y;

                this.Refresh();
            }
        }

        /// <summary>
        /// Fills the ellipse inscribed in the dragged box, then outlines both the box and the
        /// ellipse in red.
        /// </summary>
        private void CirclePaint(Graphics g)
        {
            if (bMouse)
            {
                iPictMainForm frm = (iPictMainForm)this.Owner;
                using (SolidBrush sb = new SolidBrush(frm.m_SelectedColor))
                {
                    using (Pen pen = new Pen(Color.Red, 1))
                    {
                        Point[] point = CheckPoint(ptStart, ptEnd);
                        Rectangle rect = new Rectangle(
                            point[0].X,
                            point[0].Y,
                            point[1].X - point[0].X,
                            point[1].Y - point[0].Y);
                        g.FillEllipse(sb, rect);
                        g.DrawRectangle(pen, rect);
                        g.DrawEllipse(pen, rect);
                    }
                }
            }
        }
        #endregion

        #region 多邊形事件
        /// <summary>
        /// Acts only for the left button once at least one vertex exists; an empty list is started
        /// by PolygonMouseUp instead. A press inside the square around the first vertex closes the
        /// shape; with the first vertex at (100,100), X and Y from 95 to 105 hit. The matching
        /// MouseUp still runs afterwards and, with no drag active, appends the press point to
        /// ptList.
        /// </summary>
        private void PolygonMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ptList.Count > 0)
            {
                if (ptList[0].X - 6 < e.X && ptList[0].X + 6 > e.X &&
                    ptList[0].Y - 6 < e.Y && ptList[0].Y + 6 > e.Y)
                {
                    // At least three vertices are needed to enclose an area; closing earlier hides
                    // the form without copying.
                    if (ptList.Count >= 3)
                    {
                        // Bounding box of the vertices: ptMin starts at the screen size and ptMax
                        // at zero, and each vertex pulls them outward.
                        Point ptMin, ptMax;
                        Rectangle rect = Screen.PrimaryScreen.Bounds;
                        ptMin = new Point(rect.Width, Screen.PrimaryScreen.Bounds.Height);
                        ptMax = new Point(0, 0);

                        for (int i = 0; i < ptList.Count; i++)
                        {
                            if (ptMax.X < ptList[i].X)
                                ptMax.X = ptList[i].X;
                            if (ptMax.Y < ptList[i].Y)
                                ptMax.Y = ptList[i].Y;

                            if (ptMin.X > ptList[i].X)
                                ptMin.X = ptList[i].X;
                            if (ptMin.Y > ptList[i].Y)
                                ptMin.Y = ptList[i].Y;
                        }
                        // The +1 makes ptMax exclusive: vertices spanning X 10 to 50 give ptMin.X
                        // 10 and ptMax.X 51, a width of 41 that includes both edge columns.
                        ptMax.X += 1;
                        ptMax.Y += 1;
                        iPictMainForm frm = (iPictMainForm)this.Owner;
                        frm.ClipCopy(ptMin, ptMax, ptList);
                    }
                    else
                        this.Hide();
                }
                else
                {
                    // Starts at index 1 because a hit near vertex 0 has already been taken as
                    // closing the shape; a hit within 4 pixels of another vertex starts dragging
                    // it.
                    for (int i = 1; i < ptList.Count; i++)
                    {
                        if (ptList[i].X - 4 < e.X && ptList[i].X + 4 > e.X &&
                            ptList[i].Y - 4 < e.Y && ptList[i].Y + 4 > e.Y)
                        {
                            m_bPointClip = true;
                            m_nNumClip = i;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A release either drops the dragged vertex at the cursor and ends the drag, or, with no
        /// drag active, appends a new vertex. Vertices are therefore placed on release, not on
        /// press.
        /// </summary>
        private void PolygonMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (m_bPointClip)
                {
                    ptList[m_nNumClip] = new Point(e.X, e.Y);
                    m_bPointClip = false;
                    m_nNumClip = -1;
                }
                else
                {
                    ptList.Add(new Point(e.X, e.Y));
                    m_mousePoint.X = e.X;
                    m_mousePoint.Y = e.Y;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Records the cursor for the rubber-band line and repaints on every move, pressed or not;
        /// during a vertex drag the vertex follows live.
        /// </summary>
        private void PolygonMouseMove(MouseEventArgs e)
        {
            m_mousePoint.X = e.X;
            m_mousePoint.Y = e.Y;

            if (m_bPointClip)
            {
                ptList[m_nNumClip] = new Point(e.X, e.Y);
            }
            this.Refresh();
        }

        /// <summary>
        /// Draws the edges between consecutive vertices, then a line from the last vertex to the
        /// cursor; no closing edge is drawn.
        /// </summary>
        private void PolygonPaint(Graphics g)
        {
            for (int i = 1; i < ptList.Count; i++)
            {
                g.DrawLine(Pens.Red, ptList[i - 1], ptList[i]);
            }
            if (ptList.Count > 0)
            {
                g.DrawLine(Pens.Red, ptList[ptList.Count - 1], m_mousePoint);
            }

            // Vertex 0, the closing target, is a 12-pixel yellow disc with a red ring, and other
            // vertices are 8-pixel red rings; the vertex being dragged is also filled yellow.
            for (int i = 0; i < ptList.Count; i++)
            {
                if (m_bPointClip && i == m_nNumClip)
                {
                    if (i == 0)
                        g.FillEllipse(Brushes.Yellow, ptList[i].X - 6, ptList[i].Y - 6, 12, 12);
                    else
                        g.FillEllipse(Brushes.Yellow, ptList[i].X - 4, ptList[i].Y - 4, 8, 8);
                }

                if (i == 0)
                {
                    g.FillEllipse(Brushes.Yellow, ptList[i].X - 6, ptList[i].Y - 6, 12, 12);
                    g.DrawEllipse(Pens.Red, ptList[i].X - 6, ptList[i].Y - 6, 12, 12);
                }
                else
                    g.DrawEllipse(Pens.Red, ptList[i].X - 4, ptList[i].Y - 4, 8, 8);
            }
        }
        #endregion

        #region 套索事件
        /// <summary>
        /// A left press records the first lasso point; LariatMouseMove appends the rest while the
        /// button is held.
        /// </summary>
        private void LariatMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ptList.Add(new Point(e.X, e.Y));
                this.Refresh();
            }
        }

        /// <summary>
        /// Releasing closes the lasso at once; with three or more points it is sent with a bounding
        /// box built exactly as in PolygonMouseDown, otherwise the form is hidden.
        /// </summary>
        private void LariatMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ptList.Count >= 3)
                {
                    Point ptMin, ptMax;
                    Rectangle rect = Screen.PrimaryScreen.Bounds;
                    ptMin = new Point(rect.Width, Screen.PrimaryScreen.Bounds.Height);
                    ptMax = new Point(0, 0);

                    for (int i = 0; i < ptList.Count; i++)
                    {
                        if (ptMax.X < ptList[i].X)
                            ptMax.X = ptList[i].X;
                        if (ptMax.Y < ptList[i].Y)
                            ptMax.Y = ptList[i].Y;

                        if (ptMin.X > ptList[i].X)
                            ptMin.X = ptList[i].X;
                        if (ptMin.Y > ptList[i].Y)
                            ptMin.Y = ptList[i].Y;
                    }
                    ptMax.X += 1;
                    ptMax.Y += 1;
                    iPictMainForm frm = (iPictMainForm)this.Owner;
                    frm.ClipCopy(ptMin, ptMax, ptList);
                }
                else
                    this.Hide();
            }
        }

        /// <summary>
        /// Needs both bMouse and a held left button, so moves before a press or after release add
        /// no points.
        /// </summary>
        private void LariatMouseMove(MouseEventArgs e)
        {
            if (bMouse && e.Button == MouseButtons.Left)
            {
                ptList.Add(new Point(e.X, e.Y));
                this.Refresh();
            }
        }

        /// <summary>
        /// Draws the sampled path as an open red polyline joining consecutive points.
        /// </summary>
        private void LariatPaint(Graphics g)
        {
            for (int i = 1; i < ptList.Count; i++)
            {
                g.DrawLine(Pens.Red, ptList[i - 1], ptList[i]);
            }
        }
        #endregion
    }
}
