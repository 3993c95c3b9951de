/*
 * Builds a triangle mesh over one polygon: Init stores the boundary and the target node count, and
 * Model must run next to fill the 1-based node and element tables. Model cleans the boundary,
 * picks a node spacing from area and perimeter, subdivides the sides, ear-clips the outline into
 * triangles and flips non-boundary edges until the triangulation is Delaunay. It then drops
 * triangular-lattice points in one at a time, splitting the triangle that holds each one and
 * restoring the Delaunay property locally through Legalize. The working lists x, y and tri and the
 * directed-edge map are shared by every helper and are copied out only by Store.
 */
using System;
using System.Collections.Generic;

namespace briveZa
{
    /// <summary>
    /// SWarp 用の三角形メッシュ。多角形の境界を節点間隔で分けて耳切りで三角形に分け、内部に三角格子の節点を
    /// 足しながら、境界の辺を保ったままデローニー分割にする(辺の入れ替え)。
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

        private List<double> x;                 // 節点 (0 から数える)
        private List<double> y;
        private List<int[]> tri;                // 要素 (0 から数えた節点番号, 面積が正になる向き)
        /// <summary>
        /// Each triangle registers its three edges in counterclockwise order, so a shared
        /// undirected edge appears under two keys, one for each side.
        /// </summary>
        private Dictionary<long, int> edge;     // 向きのある辺 (a, b) -> それを持つ要素
        private HashSet<long> fixedEdge;        // 境界の辺 (入れ替えない)
        private double eps;                     // 外接円の判定の許し (同じ円の上の 4 点で入れ替えを繰り返さない)

        /// <summary>
        /// node: 目標の節点数, ns: 境界の辺の数, nps: 境界の点の数, n: 領域の数(この多角形 1 つ),
        /// h/k: 境界の点の座標(0 から nps-1)
        /// </summary>
        public void Init(int node, int ns, int nps, int n, double[] h, double[] k)
        {
            // Only stores the inputs and clears the counts; no mesh exists until Model runs, and h
            // and k are kept as references, not copies.
            m_target = node;
            m_ns = ns;
            m_nps = nps;
            m_h = h;
            m_k = k;
            m_node = 0;
            m_nelm = 0;
        }

        public void Model()
        {
            // 境界の点(続けて同じ点は 1 つにする)
            List<double> bx = new List<double>();
            List<double> by = new List<double>();
            for (int i = 0; i < m_nps; i++)
            {
                // Drops a point equal to the one before it, so zero-length sides never reach the
                // area sum or the subdivision.
                if (bx.Count > 0 && bx[bx.Count - 1] == m_h[i] && by[by.Count - 1] == m_k[i]) continue;
                bx.Add(m_h[i]);
                by.Add(m_k[i]);
            }
            // A closing point that repeats the first is removed too, so side np-1 always runs from
            // the last point back to the first.
            while (bx.Count > 1 && bx[0] == bx[bx.Count - 1] && by[0] == by[by.Count - 1])
            {
                bx.RemoveAt(bx.Count - 1);
                by.RemoveAt(by.Count - 1);
            }
            int np = bx.Count;
            // Only the first nside sides are subdivided; the others add just their starting
            // corner.
            int nside = Math.Min(m_ns, np);

            x = new List<double>();
            y = new List<double>();
            tri = new List<int[]>();
            edge = new Dictionary<long, int>();
            fixedEdge = new HashSet<long>();

            double area = 0, perimeter = 0;
            for (int i = 0; i < np; i++)
            {
                int j = (i + 1) % np;
                area += bx[i] * by[j] - bx[j] * by[i];
                perimeter += Math.Sqrt((bx[j] - bx[i]) * (bx[j] - bx[i]) + (by[j] - by[i]) * (by[j] - by[i]));
            }
            area = Math.Abs(area) / 2;
            // Fewer than three points or zero area stores the points as nodes with no elements, so
            // m_nelm ends as 0.
            if (np < 3 || area <= 0)
            {
                x.AddRange(bx);
                y.AddRange(by);
                Store();
                return;
            }

            // 節点間隔 d: 内部の三角格子 (1 節点あたり d*d*√3/2) と境界 (d ごと) で目標の節点数になる間隔
            int target = Math.Max(m_target, np);
            // d is the positive root of target = a/d² + perimeter/d; for a unit square with
            // perimeter 4 and target 100, a = 1.1547, the root term is sqrt(16 + 461.9) = 21.86,
            // and d = 2.309 / 17.86 = 0.129, giving about 69 lattice plus 31 boundary nodes.
            double a = area * 2 / Math.Sqrt(3);
            double d = 2 * a / (-perimeter + Math.Sqrt(perimeter * perimeter + 4 * a * target));
            // InCircle returns values in length to the fourth power, so the tolerance scales with
            // d⁴ and does not depend on the polygon's size.
            eps = d * d * d * d * 1e-9;

            // 境界の節点(多角形の頂点と、辺を d ごとに分けた点)を周の順に
            for (int i = 0; i < np; i++)
            {
                int j = (i + 1) % np;
                x.Add(bx[i]);
                y.Add(by[i]);
                if (i >= nside) continue;
                double len = Math.Sqrt((bx[j] - bx[i]) * (bx[j] - bx[i]) + (by[j] - by[i]) * (by[j] - by[i]));
                // Each side gets at least one segment; with d = 0.129 a side of length 1 gives m =
                // round(7.73) = 8, adding 7 inner points.
                int m = Math.Max(1, (int)Math.Round(len / d));
                for (int s = 1; s < m; s++)
                {
                    x.Add(bx[i] + (bx[j] - bx[i]) * s / m);
                    y.Add(by[i] + (by[j] - by[i]) * s / m);
                }
            }
            int nb = x.Count;
            // Boundary nodes are consecutive in perimeter order, so every pair i, i+1 plus the
            // pair nb-1, 0 is an outline edge that flips and edge splits must keep.
            for (int i = 0; i < nb; i++)
            {
                fixedEdge.Add(Key(Math.Min(i, (i + 1) % nb), Math.Max(i, (i + 1) % nb)));
            }

            EarClip(nb);

            // 境界の辺のほかは、外接円に向かいの節点が入らなくなるまで辺を入れ替える
            for (bool flipped = true; flipped; )
            {
                // Whole passes repeat until a pass makes no flip.
                flipped = false;
                for (int t = 0; t < tri.Count; t++)
                {
                    for (int e = 0; e < 3; e++)
                    {
                        if (Legalize(tri[t][e], tri[t][(e + 1) % 3]))
                        {
                            flipped = true;
                            // The flip rewrote tri[t], so its other edges are stale and the pass
                            // moves on to the next triangle.
                            break;
                        }
                    }
                }
            }

            // 内部の節点(三角格子, 境界から d/2 以上離れたもの)を 1 つずつ入れる
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            for (int i = 0; i < np; i++)
            {
                minX = Math.Min(minX, bx[i]); maxX = Math.Max(maxX, bx[i]);
                minY = Math.Min(minY, by[i]); maxY = Math.Max(maxY, by[i]);
            }
            // Rows are d√3/2 apart and alternate rows start half a spacing in, which gives
            // equilateral triangles of side d.
            double rowH = d * Math.Sqrt(3) / 2;
            for (int r = 1; minY + r * rowH < maxY; r++)
            {
                double py = minY + r * rowH;
                for (double px = minX + ((r % 2) == 0 ? d : d / 2); px < maxX; px += d)
                {
                    bool near = false;
                    for (int i = 0; i < np && !near; i++)
                    {
                        int j = (i + 1) % np;
                        // Points within d/2 of any original side are skipped, so lattice nodes do
                        // not crowd the boundary nodes spaced about d apart.
                        near = SegmentDistance(bx[i], by[i], bx[j], by[j], px, py) < d / 2;
                    }
                    if (!near) Insert(px, py);
                }
            }

            Store();
        }

        /// <summary>
        /// 境界の節点 0..nb-1 の多角形を耳切りで三角形に分ける
        /// </summary>
        private void EarClip(int nb)
        {
            // Each round removes one ear vertex from the index list poly, so nb boundary nodes
            // give at most nb-2 triangles.
            List<int> poly = new List<int>();
            for (int i = 0; i < nb; i++) poly.Add(i);
            double s = 0;
            for (int i = 0; i < nb; i++)
            {
                int j = (i + 1) % nb;
                s += x[i] * y[j] - x[j] * y[i];
            }
            if (s < 0) poly.Reverse();      // 面積が正になる向きにそろえる

            while (poly.Count > 3)
            {
                int n = poly.Count;
                int ear = -1;
                for (int i = 0; i < n && ear < 0; i++)
                {
                    int p = poly[(i + n - 1) % n], c = poly[i], q = poly[(i + 1) % n];
                    // A reflex or straight corner at c cannot be an ear.
                    if (Cross(p, c, q) <= 0) continue;
                    bool empty = true;
                    for (int k = 0; k < n && empty; k++)
                    {
                        int v = poly[k];
                        if (v == p || v == c || v == q) continue;
                        // Any other vertex inside the candidate triangle or on its edges
                        // disqualifies it, because each test uses >= 0.
                        empty = !(Cross(p, c, v) >= 0 && Cross(c, q, v) >= 0 && Cross(q, p, v) >= 0);
                    }
                    if (empty) ear = i;
                }
                if (ear < 0)
                {
                    // 自分と交わる多角形などで耳が無いときは、凸な頂点を切る
                    for (int i = 0; i < n && ear < 0; i++)
                    {
                        if (Cross(poly[(i + n - 1) % n], poly[i], poly[(i + 1) % n]) > 0) ear = i;
                    }
                    // With no convex vertex left, the rest of the polygon stays without triangles.
                    if (ear < 0) return;
                }
                AddTri(poly[(ear + n - 1) % n], poly[ear], poly[(ear + 1) % n]);
                poly.RemoveAt(ear);
            }
            // The last three vertices are added only when they enclose positive area.
            if (Cross(poly[0], poly[1], poly[2]) > 0) AddTri(poly[0], poly[1], poly[2]);
        }

        /// <summary>
        /// 点を含む要素を 3 つ(辺の上なら両側の要素を 2 つずつ)に分け、新しい節点の向かいの辺を正す
        /// </summary>
        private void Insert(double px, double py)
        {
            // The point is appended first so that Cross can use index p; it is removed at the end
            // if no triangle takes it.
            x.Add(px);
            y.Add(py);
            int p = x.Count - 1;
            for (int t = 0; t < tri.Count; t++)
            {
                int a = tri[t][0], b = tri[t][1], c = tri[t][2];
                double ca = Cross(a, b, p), cb = Cross(b, c, p), cc = Cross(c, a, p);
                // A negative value against any edge means the point lies outside this
                // counterclockwise triangle; the search scans every triangle in order.
                if (ca < 0 || cb < 0 || cc < 0) continue;
                if (ca == 0 || cb == 0 || cc == 0)
                {
                    // 辺 (u, v) の上: その辺の両側の要素を分ける
                    int u = ca == 0 ? a : cb == 0 ? b : c;
                    // u, v is the edge where the cross product is zero and w is the opposite
                    // corner, kept in counterclockwise order.
                    int v = ca == 0 ? b : cb == 0 ? c : a;
                    int w = ca == 0 ? c : cb == 0 ? a : b;
                    int t2;
                    // A point on a boundary edge, or on an edge with no neighbour, is not
                    // inserted: break falls through to the removal below.
                    if (fixedEdge.Contains(Key(Math.Min(u, v), Math.Max(u, v))) || !edge.TryGetValue(Key(v, u), out t2)) break;
                    int z = Third(t2, v, u);
                    // Each half keeps counterclockwise order, and the four outer edges of the two
                    // old triangles are legalized afterwards.
                    SetTri(t, u, p, w);
                    AddTri(p, v, w);
                    SetTri(t2, v, p, z);
                    AddTri(p, u, z);
                    Legalize(v, w);
                    Legalize(w, u);
                    Legalize(u, z);
                    Legalize(z, v);
                    return;
                }
                // Strictly inside: slot t is reused for one part and the other two are appended,
                // then the three old edges, which now face p, are legalized.
                SetTri(t, a, b, p);
                AddTri(b, c, p);
                AddTri(c, a, p);
                Legalize(a, b);
                Legalize(b, c);
                Legalize(c, a);
                return;
            }
            // どの要素にも入らない点は使わない
            x.RemoveAt(p);
            y.RemoveAt(p);
        }

        /// <summary>
        /// 辺 (a, b) を持つ要素 (a, b, p) の外接円に、向かいの要素 (b, a, q) の q が入るなら辺を (p, q) に
        /// 入れ替え、新しくできた外側の辺も正す。入れ替えたとき true
        /// </summary>
        private bool Legalize(int a, int b)
        {
            int t1, t2;
            // Boundary edges are never flipped, so the polygon outline survives every pass.
            if (fixedEdge.Contains(Key(Math.Min(a, b), Math.Max(a, b)))) return false;
            // Both directed halves must exist; an edge with a triangle on only one side cannot be
            // flipped.
            if (!edge.TryGetValue(Key(a, b), out t1) || !edge.TryGetValue(Key(b, a), out t2)) return false;
            int p = Third(t1, a, b);
            int q = Third(t2, b, a);
            // A flip happens only when q lies inside the circumcircle by more than eps, so four
            // points on one circle do not flip back and forth.
            if (InCircle(a, b, p, q) <= eps) return false;
            // The quadrilateral a, q, b, p must be convex, or the two new triangles would not both
            // be counterclockwise.
            if (Cross(a, q, p) <= 0 || Cross(q, b, p) <= 0) return false;
            SetTri(t1, a, q, p);
            SetTri(t2, q, b, p);
            // Edges a-q and q-b now face p and may no longer be legal, so the check recurses
            // through them.
            Legalize(a, q);
            Legalize(q, b);
            return true;
        }

        private void AddTri(int a, int b, int c)
        {
            // A null placeholder lets SetTri skip removing old keys for a new slot.
            tri.Add(null);
            SetTri(tri.Count - 1, a, b, c);
        }

        private void SetTri(int t, int a, int b, int c)
        {
            // Old keys are removed only where they still map to t; during a flip t1 may already
            // own a directed edge that t2 also had, such as (a, q), and that entry must stay.
            if (tri[t] != null)
            {
                for (int e = 0; e < 3; e++)
                {
                    long k = Key(tri[t][e], tri[t][(e + 1) % 3]);
                    int o;
                    if (edge.TryGetValue(k, out o) && o == t) edge.Remove(k);
                }
            }
            tri[t] = new int[] { a, b, c };
            edge[Key(a, b)] = t;
            edge[Key(b, c)] = t;
            edge[Key(c, a)] = t;
        }

        private int Third(int t, int a, int b)
        {
            int[] v = tri[t];
            for (int e = 0; e < 3; e++)
            {
                if (v[e] != a && v[e] != b) return v[e];
            }
            // Returns -1 when the triangle has no vertex other than a and b.
            return -1;
        }

        private static long Key(int a, int b)
        {
            // a fills the high 32 bits and b the low bits; the uint cast stops b from
            // sign-extending into a's half, and order matters, so (a, b) and (b, a) are different
            // keys.
            return ((long)a << 32) | (uint)b;
        }

        private double Cross(int a, int b, int c)
        {
            // Twice the signed area of a, b, c; positive when c lies to the left of a→b, that is,
            // counterclockwise.
            return (x[b] - x[a]) * (y[c] - y[a]) - (y[b] - y[a]) * (x[c] - x[a]);
        }

        /// <summary>
        /// 面積が正の (a, b, c) の外接円の中に d があれば正
        /// </summary>
        private double InCircle(int a, int b, int c, int d)
        {
            // The determinant is taken with d moved to the origin, and its result has units of
            // length⁴.
            double ax = x[a] - x[d], ay = y[a] - y[d];
            double bx = x[b] - x[d], by = y[b] - y[d];
            double cx = x[c] - x[d], cy = y[c] - y[d];
            return (ax * ax + ay * ay) * (bx * cy - by * cx)
                 - (bx * bx + by * by) * (ax * cy - ay * cx)
                 + (cx * cx + cy * cy) * (ax * by - ay * bx);
        }

        private static double SegmentDistance(double x0, double y0, double x1, double y1, double px, double py)
        {
            double dx = x1 - x0, dy = y1 - y0;
            double len = dx * dx + dy * dy;
            // The projection parameter is clamped to the segment, and a zero-length segment
            // measures from its start point.
            double t = len > 0 ? ((px - x0) * dx + (py - y0) * dy) / len : 0;
            t = Math.Max(0, Math.Min(1, t));
            double qx = x0 + t * dx - px, qy = y0 + t * dy - py;
            return Math.Sqrt(qx * qx + qy * qy);
        }

        /// <summary>
        /// 0 から数えた節点と要素を 1 から数える表にする
        /// </summary>
        private void Store()
        {
            // Index 0 of each table is filler so callers can count from 1, and column 0 of every
            // m_mtj row stays 0.
            m_node = x.Count;
            m_px = new double[m_node + 1];
            m_py = new double[m_node + 1];
            for (int i = 0; i < m_node; i++)
            {
                m_px[i + 1] = x[i];
                m_py[i + 1] = y[i];
            }
            m_nelm = tri.Count;
            m_mtj = new int[m_nelm + 1][];
            m_mtj[0] = new int[4];
            for (int e = 0; e < m_nelm; e++)
            {
                m_mtj[e + 1] = new int[] { 0, tri[e][0] + 1, tri[e][1] + 1, tri[e][2] + 1 };
            }
        }
    }
}
