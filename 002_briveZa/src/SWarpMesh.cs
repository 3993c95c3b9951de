using System;
using System.Collections.Generic;

namespace briveZa
{
    /// <summary>
    /// SWarp 用の三角形メッシュ。多角形の境界と内部に節点を置き、デローニー分割で三角形要素を作る。
    /// 節点表 m_px/m_py と要素表 m_mtj は 1 から数える(添字 0 は使わない)。
    /// </summary>
    public class SWarpMesh
    {
        public int m_node;          // 節点数
        public int m_nelm;          // 要素数
        public double[] m_px;       // 節点の X [1..m_node]
        public double[] m_py;       // 節点の Y [1..m_node]
        public int[][] m_mtj;       // 要素の節点番号 [1..m_nelm][1..3] (1 から数えた番号, 面積が正になる向き)

        private int m_target;       // 目標の節点数
        private int m_ns;           // 境界の辺の数 (辺 i は点 i と点 i+1 を結ぶ, 最後の点は最初の点へ戻る)
        private int m_nps;          // 境界の点の数
        private double[] m_h;       // 境界の点の X [0..nps-1]
        private double[] m_k;       // 境界の点の Y [0..nps-1]

        /// <summary>
        /// node: 目標の節点数, ns: 境界の辺の数, nps: 境界の点の数, n: 領域の数(この多角形 1 つ),
        /// h/k: 境界の点の座標(0 から nps-1)
        /// </summary>
        public void Init(int node, int ns, int nps, int n, double[] h, double[] k)
        {
            m_target = node;
            m_ns = ns;
            m_nps = nps;
            m_h = h;
            m_k = k;
            m_node = 0;
            m_nelm = 0;
        }

        /// <summary>
        /// 境界を節点間隔で分け、内部に三角格子の節点を置き、デローニー分割して多角形の外の要素を除く
        /// </summary>
        public void Model()
        {
            // 境界の点(続けて同じ点は 1 つにする)
            List<double> bx = new List<double>();
            List<double> by = new List<double>();
            for (int i = 0; i < m_nps; i++)
            {
                if (bx.Count > 0 && bx[bx.Count - 1] == m_h[i] && by[by.Count - 1] == m_k[i]) continue;
                bx.Add(m_h[i]);
                by.Add(m_k[i]);
            }
            while (bx.Count > 1 && bx[0] == bx[bx.Count - 1] && by[0] == by[by.Count - 1])
            {
                bx.RemoveAt(bx.Count - 1);
                by.RemoveAt(by.Count - 1);
            }
            int np = bx.Count;
            int nside = Math.Min(m_ns, np);

            double area = 0, perimeter = 0;
            for (int i = 0; i < np; i++)
            {
                int j = (i + 1) % np;
                area += bx[i] * by[j] - bx[j] * by[i];
                perimeter += Math.Sqrt((bx[j] - bx[i]) * (bx[j] - bx[i]) + (by[j] - by[i]) * (by[j] - by[i]));
            }
            area = Math.Abs(area) / 2;

            List<double> x = new List<double>();
            List<double> y = new List<double>();
            List<int[]> seg = new List<int[]>();
            if (np < 3 || area <= 0)
            {
                x.AddRange(bx);
                y.AddRange(by);
                Store(x, y, new List<int[]>());
                return;
            }

            // 節点間隔 d: 内部の三角格子 (1 節点あたり d*d*√3/2) と境界 (d ごと) で目標の節点数になる間隔
            int target = Math.Max(m_target, np);
            double a = area * 2 / Math.Sqrt(3);
            double t = (-perimeter + Math.Sqrt(perimeter * perimeter + 4 * a * target)) / (2 * a);
            double d = 1 / t;

            // 境界の節点(多角形の頂点と、辺を d ごとに分けた点)
            int[] vertexNode = new int[np];
            List<int> sideEnd = new List<int>();
            for (int i = 0; i < np; i++)
            {
                int j = (i + 1) % np;
                vertexNode[i] = x.Count;
                x.Add(bx[i]);
                y.Add(by[i]);
                if (i >= nside) continue;
                double len = Math.Sqrt((bx[j] - bx[i]) * (bx[j] - bx[i]) + (by[j] - by[i]) * (by[j] - by[i]));
                int m = Math.Max(1, (int)Math.Round(len / d));
                int prev = x.Count - 1;
                for (int s = 1; s < m; s++)
                {
                    x.Add(bx[i] + (bx[j] - bx[i]) * s / m);
                    y.Add(by[i] + (by[j] - by[i]) * s / m);
                    seg.Add(new int[] { prev, x.Count - 1 });
                    prev = x.Count - 1;
                }
                seg.Add(new int[] { prev, -1 });
                sideEnd.Add(j);
            }
            int nb = x.Count;
            // 辺の終わりは次の頂点
            for (int s = 0, c = 0; s < seg.Count; s++)
            {
                if (seg[s][1] < 0) seg[s][1] = vertexNode[sideEnd[c++]];
            }

            // 内部の節点(三角格子, 境界から d/2 以上離れたもの)
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            for (int i = 0; i < np; i++)
            {
                minX = Math.Min(minX, bx[i]); maxX = Math.Max(maxX, bx[i]);
                minY = Math.Min(minY, by[i]); maxY = Math.Max(maxY, by[i]);
            }
            double rowH = d * Math.Sqrt(3) / 2;
            for (int r = 1; minY + r * rowH < maxY; r++)
            {
                double py = minY + r * rowH;
                for (double px = minX + ((r % 2) == 0 ? d : d / 2); px < maxX; px += d)
                {
                    if (!Inside(bx, by, px, py)) continue;
                    bool near = false;
                    for (int i = 0; i < np && !near; i++)
                    {
                        int j = (i + 1) % np;
                        near = SegmentDistance(bx[i], by[i], bx[j], by[j], px, py) < d / 2;
                    }
                    if (!near)
                    {
                        x.Add(px);
                        y.Add(py);
                    }
                }
            }

            // 境界の辺の直径円に入る節点をなくす: 内部の節点は除き、境界の節点なら辺を中点で分ける
            // (そうすればどの境界の辺もデローニー分割の辺になる。1 画素より短い辺はもう分けない)
            for (bool changed = true; changed; )
            {
                changed = false;
                for (int s = 0; s < seg.Count; s++)
                {
                    int p0 = seg[s][0], p1 = seg[s][1];
                    double mx = (x[p0] + x[p1]) / 2, my = (y[p0] + y[p1]) / 2;
                    double rr = ((x[p1] - x[p0]) * (x[p1] - x[p0]) + (y[p1] - y[p0]) * (y[p1] - y[p0])) / 4;
                    for (int i = 0; i < x.Count; i++)
                    {
                        if (i == p0 || i == p1) continue;
                        if ((x[i] - mx) * (x[i] - mx) + (y[i] - my) * (y[i] - my) >= rr * (1 - 1e-9)) continue;
                        if (i >= nb)
                        {
                            x.RemoveAt(i);
                            y.RemoveAt(i);
                            i--;
                        }
                        else if (rr > 0.25)
                        {
                            // 新しい境界節点は境界節点の最後 (nb) に入れる(境界節点の番号は変わらない)
                            x.Insert(nb, mx);
                            y.Insert(nb, my);
                            seg[s] = new int[] { p0, nb };
                            seg.Insert(s + 1, new int[] { nb, p1 });
                            nb++;
                            changed = true;
                            break;
                        }
                    }
                }
            }

            Store(x, y, Triangulate(x, y, bx, by));
        }

        /// <summary>
        /// Bowyer-Watson 法のデローニー分割。外接三角形の頂点を含む要素と、重心が多角形の外にある要素を除く
        /// </summary>
        private static List<int[]> Triangulate(List<double> x, List<double> y, List<double> bx, List<double> by)
        {
            int n = x.Count;
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            for (int i = 0; i < n; i++)
            {
                minX = Math.Min(minX, x[i]); maxX = Math.Max(maxX, x[i]);
                minY = Math.Min(minY, y[i]); maxY = Math.Max(maxY, y[i]);
            }
            double size = Math.Max(maxX - minX, maxY - minY) + 1;
            double cx = (minX + maxX) / 2, cy = (minY + maxY) / 2;
            double[] vx = new double[n + 3];
            double[] vy = new double[n + 3];
            for (int i = 0; i < n; i++)
            {
                vx[i] = x[i];
                vy[i] = y[i];
            }
            vx[n] = cx - 20 * size; vy[n] = cy - 10 * size;
            vx[n + 1] = cx + 20 * size; vy[n + 1] = cy - 10 * size;
            vx[n + 2] = cx; vy[n + 2] = cy + 20 * size;

            List<int[]> tri = new List<int[]>();
            List<double[]> circle = new List<double[]>();
            tri.Add(new int[] { n, n + 1, n + 2 });
            circle.Add(Circumcircle(vx, vy, n, n + 1, n + 2));

            for (int p = 0; p < n; p++)
            {
                // 外接円に点 p を含む要素を除き、その穴の縁の辺と点 p で要素を作る
                List<int[]> edges = new List<int[]>();
                for (int t = tri.Count - 1; t >= 0; t--)
                {
                    double[] c = circle[t];
                    double dx = vx[p] - c[0], dy = vy[p] - c[1];
                    if (dx * dx + dy * dy >= c[2] * (1 - 1e-12)) continue;
                    int[] tr = tri[t];
                    for (int e = 0; e < 3; e++)
                    {
                        int a = tr[e], b = tr[(e + 1) % 3];
                        int found = edges.FindIndex(ed => (ed[0] == b && ed[1] == a) || (ed[0] == a && ed[1] == b));
                        if (found >= 0) edges.RemoveAt(found);
                        else edges.Add(new int[] { a, b });
                    }
                    tri.RemoveAt(t);
                    circle.RemoveAt(t);
                }
                foreach (int[] ed in edges)
                {
                    tri.Add(new int[] { ed[0], ed[1], p });
                    circle.Add(Circumcircle(vx, vy, ed[0], ed[1], p));
                }
            }

            List<int[]> elements = new List<int[]>();
            foreach (int[] tr in tri)
            {
                if (tr[0] >= n || tr[1] >= n || tr[2] >= n) continue;
                double gx = (vx[tr[0]] + vx[tr[1]] + vx[tr[2]]) / 3;
                double gy = (vy[tr[0]] + vy[tr[1]] + vy[tr[2]]) / 3;
                if (!Inside(bx, by, gx, gy)) continue;
                double cross = (vx[tr[1]] - vx[tr[0]]) * (vy[tr[2]] - vy[tr[0]]) - (vy[tr[1]] - vy[tr[0]]) * (vx[tr[2]] - vx[tr[0]]);
                if (Math.Abs(cross) < 1e-9) continue;
                elements.Add(cross > 0 ? new int[] { tr[0], tr[1], tr[2] } : new int[] { tr[0], tr[2], tr[1] });
            }
            return elements;
        }

        /// <summary>
        /// 外接円の中心と半径の 2 乗
        /// </summary>
        private static double[] Circumcircle(double[] vx, double[] vy, int a, int b, int c)
        {
            double ax = vx[a], ay = vy[a];
            double bx = vx[b] - ax, by = vy[b] - ay;
            double cx = vx[c] - ax, cy = vy[c] - ay;
            double d = 2 * (bx * cy - by * cx);
            if (d == 0)
            {
                return new double[] { ax, ay, double.MaxValue };
            }
            double ux = (cy * (bx * bx + by * by) - by * (cx * cx + cy * cy)) / d;
            double uy = (bx * (cx * cx + cy * cy) - cx * (bx * bx + by * by)) / d;
            return new double[] { ax + ux, ay + uy, ux * ux + uy * uy };
        }

        /// <summary>
        /// 点 (px, py) が多角形の内側か(交差数の偶奇)
        /// </summary>
        private static bool Inside(List<double> bx, List<double> by, double px, double py)
        {
            bool inside = false;
            for (int i = 0, j = bx.Count - 1; i < bx.Count; j = i++)
            {
                if ((by[i] > py) != (by[j] > py) &&
                    px < (bx[j] - bx[i]) * (py - by[i]) / (by[j] - by[i]) + bx[i])
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        private static double SegmentDistance(double x0, double y0, double x1, double y1, double px, double py)
        {
            double dx = x1 - x0, dy = y1 - y0;
            double len = dx * dx + dy * dy;
            double t = len > 0 ? ((px - x0) * dx + (py - y0) * dy) / len : 0;
            t = Math.Max(0, Math.Min(1, t));
            double qx = x0 + t * dx - px, qy = y0 + t * dy - py;
            return Math.Sqrt(qx * qx + qy * qy);
        }

        /// <summary>
        /// 0 から数えた節点と要素を 1 から数える表にする
        /// </summary>
        private void Store(List<double> x, List<double> y, List<int[]> elements)
        {
            m_node = x.Count;
            m_px = new double[m_node + 1];
            m_py = new double[m_node + 1];
            for (int i = 0; i < m_node; i++)
            {
                m_px[i + 1] = x[i];
                m_py[i + 1] = y[i];
            }
            m_nelm = elements.Count;
            m_mtj = new int[m_nelm + 1][];
            m_mtj[0] = new int[4];
            for (int e = 0; e < m_nelm; e++)
            {
                m_mtj[e + 1] = new int[] { 0, elements[e][0] + 1, elements[e][1] + 1, elements[e][2] + 1 };
            }
        }
    }
}
