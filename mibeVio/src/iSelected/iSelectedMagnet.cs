/*
 * Extends lasso selection so that, while the button is held, each traced point moves onto the
 * strongest edge near the cursor. MouseDown copies the displayed picture once, so every later
 * point is measured against the image as it was when tracing began. MouseMove then adds one
 * snapped point for each move. Other phases go to the lasso base class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using iSel = iUtility.iEnum;
using iUtil = iUtility;

namespace iSelected
{
    /// <summary>
    /// マグネット選択: 投げ縄と同じく描いた線で囲むが、各点をカーソル近くの最も強いエッジに吸着させる
    /// </summary>
    [Serializable()]
    public class iSelectedMagnet : iSelectedLariat
    {
        /// <summary>
        /// エッジを探す範囲(画像の画素、カーソルから上下左右)
        /// </summary>
        private const int SNAP_RADIUS = 5;

        /// <summary>
        /// なぞり始めたときの画像
        /// </summary>
        private iUtil.iImage m_image;

        public override iSel.SelectType SelectType
        {
            get { return iSel.SelectType.Magnet; }
        }

        public iSelectedMagnet(mibeVio.iPictureBox pb) : base(pb) { }

        public override bool MouseDown(MouseEventArgs e)
        {
            if (m_Phase == SelectedPhase.None || m_Phase == SelectedPhase.Selecting)
            {
                // If there is no image, Snap later returns the cursor point unchanged.
                m_image = m_pictureBox.Image == null ? null : new iUtil.iImage(new Bitmap(m_pictureBox.Image));
                m_bReverse = false;
                AddStart();
                AddDrawPoint(Snap(e.X, e.Y));
                m_Phase = SelectedPhase.Click;
                return false;
            }
            return base.MouseDown(e);
        }

        public override bool MouseMove(MouseEventArgs e)
        {
            if (m_Phase == SelectedPhase.Click)
            {
                AddDrawPoint(Snap(e.X, e.Y));
                return false;
            }
            return base.MouseMove(e);
        }

        /// <summary>
        /// スクリーン座標の点を、その近くで勾配(全チャンネルの中心差分の絶対値の和)が最大の画素へ移す
        /// </summary>
        private Point Snap(int sx, int sy)
        {
            if (m_image == null) return new Point(sx, sy);
            Point p = m_pictureBox.Screen2ImagePos(sx, sy);
            int w = m_image.Width, h = m_image.Height;
            Point best = p;
            float bestEdge = 0;
            // The search window is clamped to one pixel inside each border so that the central
            // differences at o±1 and o±w stay inside the plane. For example, p.Y = 2 scans rows 1
            // through 7.
            for (int y = Math.Max(1, p.Y - SNAP_RADIUS); y <= Math.Min(h - 2, p.Y + SNAP_RADIUS); y++)
            {
                for (int x = Math.Max(1, p.X - SNAP_RADIUS); x <= Math.Min(w - 2, p.X + SNAP_RADIUS); x++)
                {
                    float edge = 0;
                    for (int c = 0; c < m_image.Depth; c++)
                    {
                        // Planes are stored one after another. Channel c starts at w*h*c, and the
                        // pixel at column x, row y lies w*y + x into that plane.
                        int o = w * h * c + w * y + x;
                        edge += Math.Abs(m_image.myData[o + 1] - m_image.myData[o - 1]) + Math.Abs(m_image.myData[o + w] - m_image.myData[o - w]);
                    }
                    // A strict comparison keeps the first maximum in scan order. If every gradient
                    // is zero, the unsnapped point p is mapped back and returned.
                    if (edge > bestEdge)
                    {
                        bestEdge = edge;
                        best = new Point(x, y);
                    }
                }
            }
            return m_pictureBox.Image2ScreenPos(best);
        }
    }
}
