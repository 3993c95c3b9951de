/*
 * Lets the user outline a polygonal selection on an image shown in an iPictureBox, keeps its
 * vertices in image coordinates, draws it on screen and turns it into a black-and-white mask.
 * Mouse and key handlers drive a phase machine inherited from iSelectedBase. A left click in None
 * starts an outline and each later click adds a vertex. Clicking near the first vertex closes the
 * outline through AddEnd and moves to Selecting. In Selecting, dragging a vertex moves it,
 * dragging elsewhere first inserts a vertex on the nearest edge, and a right click or Delete
 * removes the active vertex. m_DrawLines is the one vertex list every method shares, and
 * CreatePolygon fills it by tracing an outline that starts at the first zero pixel of an iImage.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using iUtility;
using mibeVio;
using System.Drawing.Drawing2D;

namespace iSelected
{
    [Serializable]
    public class iSelectedPolygon : iSelectedBase
    {
        /// <summary>
        /// Polygon vertices in image coordinates, in outline order. An edge joins each vertex to
        /// the next, and the last vertex joins back to index 0.
        /// </summary>
        List<System.Drawing.Point> m_DrawLines = new List<System.Drawing.Point>();
        /// <summary>
        /// False while the outline is still open and being clicked out, true once it is closed by
        /// AddEnd or SetPolygonData. Draw and GetPoints branch on it.
        /// </summary>
        public bool IsDrawing = false;
        /// <summary>
        /// End of the rubber-band line drawn from the last vertex while the outline is open, in
        /// image coordinates.
        /// </summary>
        Point m_currentPoint = new Point(0, 0);
        /// <summary>
        /// Index of the active vertex, the one highlighted, dragged by MovePoint or removed by
        /// PointDelete. It is -1 when there is none.
        /// </summary>
        int m_nMoveNo=-1;
        /// <summary>
        /// 0 while clicking out new vertices, 1 while dragging an existing vertex, and 2 while
        /// dragging a vertex just inserted by AddPoint. MouseUp sets it back to 0.
        /// </summary>
        int m_nMode = 0;
        /// <summary>
        /// Edge that Draw paints in yellow: index i is the edge from vertex i to vertex i+1, and
        /// the last index wraps to vertex 0. The value -1 paints none.
        /// </summary>
        int FLineSelectIndex = -1;
        /// <summary>
        /// Screen-coordinate copy of m_DrawLines. DrawSelectField rebuilds it on each draw of a
        /// closed polygon, and Draw reads it afterwards.
        /// </summary>
        Point[] m_DrawPoints;

        /// <summary>
        /// Returns the live vertex list itself, not a copy, so changes the caller makes alter the
        /// polygon. Returns null while the outline is still open.
        /// </summary>
        public List<Point> GetPoints(){
            if (IsDrawing) {
                return m_DrawLines;
            }
            return null;
        }

        /// <summary>
        /// Takes an edge index in the same form as FLineSelectIndex and refreshes the picture box
        /// so the highlight shows at once.
        /// </summary>
        public void SetLineSelectIndex(int index) {
            FLineSelectIndex = index;
            m_pictureBox.Refresh();
        }
        public iSelectedPolygon(iPictureBox pb)
            :
            base(pb)
        {
        }

        public override iEnum.SelectType SelectType {
            get {
                return iEnum.SelectType.Polygon;
            }
        }


        /// <summary>
        /// Resets the vertex state after the base reset. IsDrawing and the reverse flag keep their
        /// current values.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            m_nMoveNo = -1;
            m_nMode = 0;
            FLineSelectIndex = -1;
            m_DrawLines.Clear();
            m_currentPoint = new Point(0, 0);
        }
        /// <summary>
        /// 多角形のポイントを設定して選択中にする
        /// </summary>
        /// <param name="points">画像座標のポイント</param>
        public void SetPolygonData(List<Point> points)
        {
            // Clears first so no old vertices or active index remain. The phase is then forced to
            // Selecting and the outline is treated as closed, without the three-vertex check that
            // AddEnd makes.
            Clear();
            m_Phase = SelectedPhase.Selecting;
            IsDrawing = true;
            for (int i = 0; i < points.Count; i++)
            {
                m_DrawLines.Add(new System.Drawing.Point(points[i].X, points[i].Y));
            }
            // The last copied vertex becomes the active one and gets the filled marker.
            m_nMoveNo = m_DrawLines.Count - 1;
            m_pictureBox.Refresh();
        }
        /// <summary>
        /// スタート時のポイント追加
        /// </summary>
        /// <param name="point">マウス座標</param>
        public void AddDrawPoint(Point point)
        {
            // Mouse positions are converted so that vertices stay tied to image pixels rather than
            // to screen positions.
            Point pos=m_pictureBox.Screen2ImagePos(point.X, point.Y);
            m_DrawLines.Add(new System.Drawing.Point(pos.X, pos.Y));
            m_nMoveNo = m_DrawLines.Count-1;
        }
        /// <summary>
        /// 指定ポイントまでの直線を描画
        /// </summary>
        /// <param name="point">指定のポイント</param>
        public void SetCurrentPoint(Point point)
        {
            Point pos = m_pictureBox.Screen2ImagePos(point.X, point.Y);
            m_currentPoint = new Point(pos.X, pos.Y);
        }
        /// <summary>
        /// 描画スタート
        /// </summary>
        public void AddStart()
        {
            // Starting an outline discards any vertices and marks it open, which switches Draw to
            // the polyline-and-rubber-band view.
            m_DrawLines.Clear();
            IsDrawing = false;
        }
        /// <summary>
        /// 描画終了
        /// </summary>
        /// <returns>描画が成立する場合ture。成立しない場合false</returns>
        public bool AddEnd()
        {
            // A closed polygon needs at least three vertices. With fewer, the outline is thrown
            // away and the caller picks the phase; MouseUp goes back to None.
            if (m_DrawLines.Count < 3)
            {
                m_DrawLines.Clear();
                return false;
            }
            IsDrawing = true;
            return true;
        }
        /// <summary>
        /// Draw描画命令処理
        /// </summary>
        public override void Draw(System.Drawing.Graphics g) {
            // Nothing is drawn in any other phase, such as None or Click.
            if (m_Phase == SelectedPhase.Editting ||
                    m_Phase == SelectedPhase.Selecting ||
                    m_Phase == SelectedPhase.Gripping) {


                if (IsDrawing) {
                    // This call must come before the lines below. Besides filling the selection,
                    // it rebuilds m_DrawPoints, which every later step here reads.
                    DrawSelectField(g);
                    using (Pen pen = new Pen(m_pictureBox.LineColor)) {
                        g.DrawPolygon(pen, m_DrawPoints);
                        if (FLineSelectIndex != -1) {
                            //選択aアス露の項目描く
                            if (m_DrawPoints.Length >= 2) {
                                using (Pen penSelect = new Pen(Color.Yellow)) {
                                    // Example with four vertices: index 3 draws from vertex 3 back
                                    // to vertex 0, and index 1 draws from vertex 1 to vertex 2.
                                    if (FLineSelectIndex == m_DrawPoints.Length - 1) {
                                        g.DrawLine(penSelect, m_DrawPoints[FLineSelectIndex], m_DrawPoints[0]);
                                    }
                                    else {
                                        g.DrawLine(penSelect, m_DrawPoints[FLineSelectIndex], m_DrawPoints[FLineSelectIndex + 1]);
                                    }
                                }
                            }
                        }
                        // With a reversed selection the image bounds are outlined too, because the
                        // filled area then reaches out to them.
                        if (m_bReverse) {
                            int w = m_pictureBox.Image.Width;
                            int h = m_pictureBox.Image.Height;
                            System.Drawing.Point pos1 = m_pictureBox.Image2ScreenPos(0, 0);
                            System.Drawing.Point pos2 = m_pictureBox.Image2ScreenPos(w, h);
                            g.DrawRectangle(pen, pos1.X, pos1.Y, (pos2.X - pos1.X), (pos2.Y - pos1.Y));
                        }
                    }
                    // The active vertex gets a filled 8-pixel yellow dot, and the loop below draws
                    // an outline circle around every vertex.
                    if (m_nMoveNo >= 0) {
                        g.FillEllipse(Brushes.Yellow, m_DrawPoints[m_nMoveNo].X - 4, m_DrawPoints[m_nMoveNo].Y - 4, 8, 8);
                    }
                    using (Pen penPoint = new Pen(m_pictureBox.LineColor)) {
                        for (int i = 0; i < m_DrawPoints.Length; i++) {
                            g.DrawEllipse(penPoint, m_DrawPoints[i].X - 4, m_DrawPoints[i].Y - 4, 8, 8);
                        }
                    }

                }
                else {
                    // Open outline: draws the edges clicked so far, the rubber band to
                    // m_currentPoint, and a larger 12-pixel yellow marker on vertex 0 that marks
                    // where a click closes the outline.
                    using (Pen pen = new Pen(m_pictureBox.LineColor)) {
                        for (int i = 1; i < m_DrawLines.Count; i++) {
                            Point pos1 = m_pictureBox.Image2ScreenPos(m_DrawLines[i - 1]);
                            Point pos2 = m_pictureBox.Image2ScreenPos(m_DrawLines[i]);
                            g.DrawLine(pen, pos1, pos2);
                        }
                        if (m_DrawLines.Count > 0) {
                            Point pos1 = m_pictureBox.Image2ScreenPos(m_DrawLines[m_DrawLines.Count - 1]);
                            Point pos2 = m_pictureBox.Image2ScreenPos(m_currentPoint);
                            g.DrawLine(pen, pos1, pos2);
                            Point posS = m_pictureBox.Image2ScreenPos(m_DrawLines[0]);
                            g.FillEllipse(Brushes.Yellow, posS.X - (6), posS.Y - (6), 12, 12);
                            g.DrawEllipse(pen, posS.X - 6, posS.Y - 6, 12, 12);
                        }
                        // The loop starts at 1, so vertex 0 keeps only its larger marker.
                        for (int i = 1; i < m_DrawLines.Count; i++) {
                            Point pos = m_pictureBox.Image2ScreenPos(m_DrawLines[i]);
                            g.DrawEllipse(pen, pos.X - 4, pos.Y - 4, 8, 8);
                        }
                    }
                }
            }
        }
        protected override void DrawSelectField(Graphics g) {
                // With fewer than two vertices nothing is filled and m_DrawPoints is not rebuilt.
                if (m_DrawLines.Count < 2) {
                    return;
                }

            int w = m_pictureBox.Image.Width;
            int h = m_pictureBox.Image.Height;

            m_DrawPoints = new Point[m_DrawLines.Count];
            for (int i = 0; i < m_DrawLines.Count; i++) {
                m_DrawPoints[i] = m_pictureBox.Image2ScreenPos(m_DrawLines[i]);
            }

             // Screen rectangle covered by the whole image; both fills are clipped to it.
             Point pos1 = m_pictureBox.Image2ScreenPos(0, 0);
            Point pos2 = m_pictureBox.Image2ScreenPos(w, h);

            using (SolidBrush brush = new SolidBrush(m_pictureBox.SelectColor)) {
                // Reversed: intersecting the polygon with the image and then XOR-ing with the
                // image leaves the image area outside the polygon, and that area is filled instead
                // of the inside.
                if (m_bReverse) {
                    GraphicsPath gp = new GraphicsPath();
                    gp.AddPolygon(m_DrawPoints);

                    Rectangle outerRegion = new System.Drawing.Rectangle(pos1.X, pos1.Y, pos2.X - pos1.X, pos2.Y - pos1.Y);
                    Region region = new Region(gp);

                    //多角形と外側長方形の内部の交差する部分の領域を作る
                    region.Intersect(outerRegion);
                    //外側長方形の内部に残った多角形の領域を外側長方形から切り取る。
                    region.Xor(outerRegion);
                    g.FillRegion(brush, region);
                } else {
                    // Normal: only the part of the polygon that lies inside the image is filled.
                    GraphicsPath gp = new GraphicsPath();
                    gp.AddPolygon(m_DrawPoints);

                    Rectangle outerRegion = new System.Drawing.Rectangle(pos1.X, pos1.Y, pos2.X - pos1.X, pos2.Y - pos1.Y);
                    Region region = new Region(gp);
                    //多角形と外側長方形の内部の交差する部分の領域を作る
                    region.Intersect(outerRegion);
                    g.FillRegion(brush, region);
                }
            }
        }
        /// <summary>
        /// Only a finished selection in the Selecting phase yields a mask; any other phase returns
        /// null. The bitmap has the image's size and uses the vertices directly, since they are
        /// already image coordinates. In both branches the selected area ends up black and the rest
        /// white: normally that area is the polygon interior, and when reversed it is everything
        /// outside the polygon.
        /// </summary>
        public override iImage GetMaskImage()
        {
            if (m_Phase != SelectedPhase.Selecting)
            {
                return null;
            }
            int w = m_pictureBox.Image.Width;
            int h = m_pictureBox.Image.Height;
            Point[] points = new Point[m_DrawLines.Count];
            for (int i = 0; i < m_DrawLines.Count; i++)
            {
                points[i] = new System.Drawing.Point(m_DrawLines[i].X, m_DrawLines[i].Y);
            }
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                if (m_bReverse)
                {
                    using (SolidBrush brush = new SolidBrush(Color.Black))
                    {
                        g.FillRectangle(brush, new System.Drawing.Rectangle(0, 0, w, h));
                    }
                    using (SolidBrush brush = new SolidBrush(Color.White))
                    {
                        GraphicsPath gp = new GraphicsPath();
                        gp.AddPolygon(points);

                        Rectangle outerRegion = new System.Drawing.Rectangle(0, 0, w, h);
                        Region region = new Region(gp);
                        //多角形と外側長方形の内部の交差する部分の領域を作る
                        region.Intersect(outerRegion);
                        g.FillRegion(brush, region);
                    }
                }
                else
                {

                    using (SolidBrush brush = new SolidBrush(Color.White))
                    {
                        g.FillRectangle(brush, new System.Drawing.Rectangle(0, 0, w, h));
                    }
                    using (SolidBrush brush = new SolidBrush(Color.Black))
                    {
                        GraphicsPath gp = new GraphicsPath();
                        gp.AddPolygon(points);

                        Rectangle outerRegion = new System.Drawing.Rectangle(0, 0, w, h);
                        Region region = new Region(gp);
                        //多角形と外側長方形の内部の交差する部分の領域を作る
                        region.Intersect(outerRegion);
                        g.FillRegion(brush, region);
                    }
                }

            }
            return new iImage(bmp);
        }

        /// <summary>
        /// 描画ポイントが指定ポイントの四角形の範囲に入っているかチエックする。
        /// </summary>
        /// <param name="point">指定ポイント</param>
        /// <returns>四角形の範囲に入っているポイントのIndex。入っていない→-1</returns>
        public int CheckRectanglePoint(Point point)
        {
            // The hit test runs in image coordinates, so the radii of 6 and 4 are measured in
            // image pixels, not screen pixels.
            PointF pos = m_pictureBox.Screen2ImagePos(point.X, point.Y);
            switch (m_Phase)
            {
                // While editing, vertex 0 is checked first with the larger radius (squared
                // distance under 36), so closing the outline wins over nearby vertices. For
                // example, vertex 0 at (10,10) and a click at (14,13) give 16+9=25, so 0 is
                // returned.
                case SelectedPhase.Editting:
                    if (m_DrawLines.Count > 0)
                    {
                        Point p = m_DrawLines[0];
                        if ((Math.Pow(p.X - pos.X, 2) + Math.Pow(m_DrawLines[0].Y - pos.Y, 2)) < 6 * 6)
                        {
                            return 0;
                        }
                    }
                    // Otherwise the first vertex in index order within radius 4 (squared distance
                    // under 16) is returned.
                    for (int i = 0; i < m_DrawLines.Count; i++)
                    {
                        Point p = m_DrawLines[i];
                        if ((Math.Pow(p.X - pos.X, 2) + Math.Pow(m_DrawLines[i].Y - pos.Y, 2)) < 4 * 4)
                        {
                            return i;
                        }
                    }
                    break;
                // Selecting uses only the radius-4 test, and every other phase returns -1.
                case SelectedPhase.Selecting:
                    //選択中の時は最初のポイント
                    for (int i = 0; i < m_DrawLines.Count; i++)
                    {
                        Point p = m_DrawLines[i];
                        if ((Math.Pow(p.X - pos.X, 2) + Math.Pow(m_DrawLines[i].Y - pos.Y, 2)) < 4 * 4)
                        {
                            return i;
                        }
                    }
                    break;
                default:
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Overwrites vertex no with the image position of the mouse, so no must be a valid index.
        /// </summary>
        public void MovePoint(Point point, int no){
            System.Drawing.Point pos = m_pictureBox.Screen2ImagePos(point.X, point.Y);
            m_DrawLines[no]=pos;
        }

        private double LineSegPointDistance(Point lineA, Point lineB, Point point) {
            return LineSegPointDistance(lineA.X, lineA.Y, lineB.X, lineB.Y, point.X, point.Y);
        }
        //------------------------------------------------------------------------
        //2D の点p(px, py)とA(ax,ay), B(bx, by）を通る線分の最短距離を求める  
        //   線分 vs 点
        //------------------------------------------------------------------------

        // 線分lineA-lineBと点pointの最短距離
        private double LineSegPointDistance(int ax, int ay, int bx, int by, int px, int py){
            // Squared length of AB. Zero means A and B are the same point, and the distance is
            // simply the distance to A.
            int L_ab_2 = (bx - ax) * (bx - ax) + (by - ay) * (by - ay);

            if (L_ab_2 == 0){
                return Math.Sqrt((px - ax) * (px - ax) + (py - ay) * (py - ay));
            }

            // r is where P projects onto line AB, as a fraction of AB. Below 0 the nearest point
            // is A, above 1 it is B, and otherwise it is the foot S = A + r(B−A). Example: A(0,0),
            // B(10,0) and P(5,3) give r = 50/100 = 0.5, S = (5,0) and a distance of 3. P(-4,3)
            // gives r = -0.4 and a distance to A of 5.
            double r = (double)((bx - ax) *(px - ax) + (by - ay) * (py - ay)) / (double)L_ab_2;
            if (r < 0){
                return Math.Sqrt((px - ax) * (px - ax) + (py - ay) * (py - ay));
            }
            if (r > 1){
                return Math.Sqrt((px - bx) * (px - bx) + (py - by) * (py - by));
            }

            double sx = (1 - r) * ax + r * bx;
            double sy = (1 - r) * ay + r * by;

            return Math.Sqrt((px - sx) * (px - sx) + (py - sy) * (py - sy));
        }

        /// <summary>
        /// 指定ポイントを一番近い辺にポイントとして追加する。
        /// </summary>
        /// <param name="point">指定ポイント</param>
        public void AddPoint(Point point)
        {
            // Finds the edge nearest the click and puts the new vertex between its two ends, so
            // the outline gains a corner without reordering the other vertices.
            Point pos = m_pictureBox.Screen2ImagePos(point.X, point.Y);
            double min = double.MaxValue;
            int minIndex=-1;
            //つながる２点からさ神火を計算して、一番近いポイントにいれる
            int pointCount=m_DrawLines.Count;
            // Checks the edges from i to i+1. The strict less-than keeps the earlier edge when two
            // are equally near.
            for (int index = 0; index < pointCount-1; index++) {
                double len = LineSegPointDistance(m_DrawLines[index], m_DrawLines[index + 1], pos);
                if (len < min) {
                    min = len;
                    minIndex = index;
                }
            }
            // The closing edge, from the last vertex back to vertex 0, is handled separately: a
            // vertex appended at the end lies between those two, so Add is enough. Example: square
            // (0,0),(10,0),(10,10),(0,10) with a click at (5,1) gives 1 for edge 0 and 5 for the
            // closing edge, so the vertex is inserted at index 1. With a single vertex the loop is
            // skipped and the point is appended.
            double len2 = LineSegPointDistance(m_DrawLines[pointCount-1], m_DrawLines[0], pos);
            if (len2 < min) {
                m_DrawLines.Add(pos);
                m_nMoveNo = m_DrawLines.Count - 1;
            }
            else {
                // The new vertex becomes active, so the mode-2 drag that follows moves it.
                m_nMoveNo = minIndex+1;
                m_DrawLines.Insert(m_nMoveNo, pos);
            }
        }
        /// <summary>
        /// Returns the angle in radians, from 0 to π, at c between the rays from c to a and from c
        /// to b, using the normalized dot product. For example, a(1,0), b(0,1) and c(0,0) give a
        /// cosine of 0 and an angle of π/2.
        /// </summary>
        private double GetRad(PointF src_a, PointF src_b, PointF src_c)
        {
            PointF a = new PointF(src_a.X - src_c.X, src_a.Y - src_c.Y);
            PointF b = new PointF(src_b.X - src_c.X, src_b.Y - src_c.Y);

            double lenA = Math.Sqrt(Math.Pow(a.X, 2) + Math.Pow(a.Y, 2));
            double lenB = Math.Sqrt(Math.Pow(b.X, 2) + Math.Pow(b.Y, 2));

            double c = (a.X * b.X + a.Y * b.Y);
            double cosTheta = c / (lenA * lenB);
            //cosθが欲しかったのですがそれは先ほどのθをラジアンに変換して欲しい値が出てきます。
            double thetaRad = Math.Acos(cosTheta);
            return thetaRad;
        }
        /// <summary>
        /// A left click in None starts a new outline and clears the fixed and reversed flags. The
        /// first vertex is placed on MouseUp.
        /// </summary>
        public override bool MouseDown(MouseEventArgs e)
        {
            switch (m_Phase)
            {
                case SelectedPhase.None:
                    if (e.Button == MouseButtons.Left)
                    {
                        IsFixed=false;
                        m_bReverse=false;
                        m_Phase = SelectedPhase.Click;
                    }
                    break;
                case SelectedPhase.Editting:     //テUリジョンオブジェクトの変更
                    if (e.Button == MouseButtons.Left)
                    {
                        // While the outline is being clicked out, records which vertex was hit, if
                        // any. MouseUp closes the outline when it is vertex 0.
                        m_nMoveNo = CheckRectanglePoint(new System.Drawing.Point(e.X, e.Y));
                    }
                    break;
                case SelectedPhase.Selecting:    //テUリジョンオブジェクトの選択中
                    if (e.Button == MouseButtons.Left)
                    {
                        // A hit on a vertex starts a drag of it (mode 1). A miss inserts a vertex
                        // on the nearest edge and drags that one (mode 2). Either way the phase is
                        // Editting until MouseUp.
                        m_nMoveNo = CheckRectanglePoint(new System.Drawing.Point(e.X, e.Y));
                        if (m_nMoveNo != -1)
                        {
                            m_nMode = 1;
                        }
                        else
                        {
                            AddPoint(new System.Drawing.Point(e.X, e.Y));
                            m_nMode = 2;
                        }
                        m_Phase = SelectedPhase.Editting;
                    } else if (e.Button == MouseButtons.Right && CheckRectanglePoint(new System.Drawing.Point(e.X, e.Y)) != -1) {
                        m_nMoveNo = CheckRectanglePoint(new System.Drawing.Point(e.X, e.Y));
                        PointDelete();
                    }
                    break;
                case SelectedPhase.Click:        //テUリジョンオブジェクトを、いろいろな形で指定できる状態からはどうなるか
                    break;
                case SelectedPhase.Drawing:      //テUリジョンオブジェクトの作成完了・移動途中
                    break;
            }
            return true;
        }
        public override bool MouseUp(MouseEventArgs e)
        {
            switch (m_Phase)
            {
                case SelectedPhase.Click:
                    if (e.Button == MouseButtons.Left)
                    {
                        // The first release places vertex 0 and starts the rubber band at the same
                        // spot.
                        AddStart();
                        AddDrawPoint(new System.Drawing.Point(e.X, e.Y));
                        SetCurrentPoint(new System.Drawing.Point(e.X, e.Y));

                        m_Phase = SelectedPhase.Editting;
                    }
                    break;
                case SelectedPhase.Editting:
                    if (e.Button == MouseButtons.Left)
                    {
                        if (m_nMode == 0)
                        {
                            // A press near vertex 0 closes the outline. With fewer than three
                            // vertices the outline is discarded and the phase goes back to None.
                            if (m_nMoveNo == 0)
                            {
                                if (AddEnd())
                                {
                                    m_Phase = SelectedPhase.Selecting;
                                }
                                else
                                {
                                    m_Phase = SelectedPhase.None;
                                }
                            }
                            else
                            {
                                // Any other release adds a vertex, even one over an existing
                                // vertex other than the first.
                                AddDrawPoint(new System.Drawing.Point(e.X, e.Y));
                            }
                        }
                        else if(m_nMode == 1){
                            // End of a drag: the phase goes back to Selecting, ready for the next
                            // edit.
                            m_Phase = SelectedPhase.Selecting;
                            m_nMode = 0;
                        } else if(m_nMode == 2) {
                            m_Phase = SelectedPhase.Selecting;
                            m_nMode = 0;
                        }
                    }
                    break;
                case SelectedPhase.None:
                    break;
                case SelectedPhase.Drawing:
                    break;
            }
            return true;
        }
        public override bool MouseMove(MouseEventArgs e)
        {
            switch (m_Phase)
            {
                case SelectedPhase.Editting:
                    if (m_nMode == 0)
                    {
                        // Open outline: only the end of the rubber band follows the mouse.
                        SetCurrentPoint(new System.Drawing.Point(e.X, e.Y));
                    }
                    else if (m_nMode == 1) {
                        // Both drag modes move the active vertex with the mouse.
                        MovePoint(new System.Drawing.Point(e.X, e.Y), m_nMoveNo);
                    } else if (m_nMode == 2) {
                        MovePoint(new System.Drawing.Point(e.X, e.Y), m_nMoveNo);
                    }
                    break;
                case SelectedPhase.Selecting:
                    // Hovering makes the vertex under the mouse active. Moving off it keeps the
                    // last one active, so Delete still targets it.
                    int no=CheckRectanglePoint(new System.Drawing.Point(e.X, e.Y));
                    if (no != -1)
                    {
                        m_nMoveNo = no;
                    }
                    m_pictureBox.Refresh(); 
                    break;
                case SelectedPhase.None:
                    break;
                case SelectedPhase.Click:
                    break;
            }
            return true;
        }
        
        public override bool KeyDown(KeyEventArgs e){
            // Delete removes the active vertex. Enter marks the selection fixed only when it has
            // at least three vertices.
            if (e.KeyCode == Keys.Delete) {
                PointDelete();
            } else if ((e.KeyCode == Keys.Enter) && (m_DrawLines.Count >= 3)) {
                IsFixed = true;
            }
            return true;
        }

        public bool PointDelete() {
            // Example: three vertices with index 2 active. Removal leaves two, the index clamps to
            // 1, and because fewer than three remain the polygon is discarded, the phase goes to
            // None and false is returned. With m_nMoveNo at -1 nothing changes and true is
            // returned.
            if (m_nMoveNo >= 0) {
                if (m_DrawLines.Count > m_nMoveNo) {
                    m_DrawLines.RemoveAt(m_nMoveNo);
                }
                if (m_DrawLines.Count <= m_nMoveNo) {
                    m_nMoveNo = m_DrawLines.Count - 1;
                }
                if (m_DrawLines.Count < 3) {
                    m_DrawLines.Clear();
                    IsDrawing = false;
                    m_Phase = SelectedPhase.None;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when (x,y) is a pixel inside a w×h image, that is, 0≤x&lt;w and 0≤y&lt;h.
        /// </summary>
        private bool ImageRectangleCheck(int x, int y, int w, int h) {
            if (x < 0 || x >= w || y < 0 || y >= h) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// divid must be positive, since every step of the trace uses it as a modulus. A vertex is
        /// kept on every divid-th step; for example, divid 3 keeps steps 3, 6, 9 and so on.
        /// </summary>
        public void CreatePolygon(iImage data, int divid) {
            int x = 0;
            int y = 0;
            int w = data.Width;
            int h = data.Height;

            Clear();

            // Scans row by row, left to right, for the first pixel equal to 0. If the loops end
            // with x equal to w, no such pixel exists and nothing is traced.
            for (y = 0; y < h; y++) {
                for (x = 0; x < w; x++) {
                    if (data[x, y] == 0) {
                        break;
                    }
                }
                if (x != w) {
                    break;
                }
            }

            if (x < w) {
                int currentX = x;
                int currentY = y;
                int retryX = 0;

                int drawX = currentX;
                int drawY = currentY;

                m_DrawLines.Add(new System.Drawing.Point(drawX, drawY));

                // 方向ごとの移動量と次の探索開始方向
                int[] moveX = { -1, -1, -1, 0, 1, 1, 1, 0 };
                int[] moveY = { -1, 0, 1, 1, 1, 0, -1, -1 };
                // nextOrientation gives the direction where the next search starts after a step in
                // each direction. Directions 0 to 7 are up-left, left, down-left, down,
                // down-right, right, up-right and up, with y growing downward.
                int[] nextOrientation = { 6, 0, 0, 2, 2, 4, 4, 6 };

                // The search starts down-left. firstDo keeps the loop running while the trace is
                // still on the start pixel.
                int orientation = 2;
                int firstDo = 1;
                // AddStart empties m_DrawLines and marks the outline open before the trace adds
                // its sampled vertices.
                AddStart();
                // Stops when the trace comes back to the start pixel after firstDo has been
                // cleared.
                while((currentX != x || currentY != y || firstDo == 1)) {
                    bool found = false;
                    // Tries the directions from orientation up to 7 only, taking the first
                    // neighbour inside the image whose value is not 255. Any value other than 255
                    // counts as shape here, while the start pixel had to be exactly 0.
                    for (int dir = orientation; dir < 8; dir++) {
                        int nextX = currentX + moveX[dir];
                        int nextY = currentY + moveY[dir];
                        if (ImageRectangleCheck(nextX, nextY, w, h) && data[nextX, nextY] != 255) {
                            currentX = nextX;
                            currentY = nextY;
                            if ((++retryX % divid) == 0) {
                                m_DrawLines.Add(new System.Drawing.Point(currentX, currentY));
                            }
                            // A step down-left, down, down-right or right clears firstDo, so
                            // reaching the start again ends the loop.
                            if (dir >= 2 && dir <= 5) {
                                firstDo = 0;
                            }
                            orientation = nextOrientation[dir];
                            found = true;
                            break;
                        }
                        // On the first pass, if none of directions 2 to 5 leads to a step, the
                        // trace ends at once with only the start pixel visited.
                        if (dir == 5 && firstDo == 1) {
                            firstDo = 0;
                            found = true;
                            break;
                        }
                    }
                    // After a full miss, the next search starts from direction 0 and so covers all
                    // eight neighbours.
                    if (!found) {
                        orientation = 0;
                    }
                }
                // AddEnd keeps the traced outline only if it has three or more vertices, and the
                // phase is set to Selecting either way.
                AddEnd();
                m_Phase = SelectedPhase.Selecting;
            }
        }
    }
}
