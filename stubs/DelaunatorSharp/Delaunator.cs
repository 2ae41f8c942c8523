// Stand-in for DelaunatorSharp.Delaunator (DelaunatorSharp is not served): Delaunay triangulation by an X-ordered sweep of the convex hull, made Delaunay by edge flips.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DelaunatorSharp
{
    public class Delaunator
    {
        private readonly double[] _x;
        private readonly double[] _y;

        // Triangle t has corners _tv[3t..3t+2] counter-clockwise; edge i runs from corner i to
        // corner i+1 and _tn[3t+i] is the triangle on its other side (-1 on the hull).
        private readonly List<int> _tv = new List<int>();
        private readonly List<int> _tn = new List<int>();

        // The hull, counter-clockwise: _next[v] follows v, and _hullTri[v] holds the edge v -> _next[v].
        private int[] _next;
        private int[] _prev;
        private int[] _hullTri;

        private readonly Stack<long> _pending = new Stack<long>();

        /// <summary>
        /// Triangulates the points. Triangles holds three point indices per triangle, each
        /// triangle counter-clockwise; repeated points are used once, and points that all lie
        /// on one line give no triangle.
        /// </summary>
        public Delaunator(IPoint[] points)
        {
            if (points == null)
            {
                throw new ArgumentNullException(nameof(points));
            }
            int n = points.Length;
            _x = new double[n];
            _y = new double[n];
            for (int i = 0; i < n; i++)
            {
                _x[i] = points[i].X;
                _y[i] = points[i].Y;
            }
            Triangulate(n);
            Triangles = _tv.ToArray();
        }

        public int[] Triangles { get; }

        private void Triangulate(int n)
        {
            if (n < 3)
            {
                return;
            }
            var order = Enumerable.Range(0, n).OrderBy(i => _x[i]).ThenBy(i => _y[i]).ToList();
            var unique = new List<int>();
            foreach (int i in order)
            {
                if (unique.Count == 0 || _x[unique[unique.Count - 1]] != _x[i] || _y[unique[unique.Count - 1]] != _y[i])
                {
                    unique.Add(i);
                }
            }

            // The first point off the line of the leading points starts the triangulation.
            int k = 2;
            while (k < unique.Count && Cross(unique[0], unique[1], unique[k]) == 0)
            {
                k++;
            }
            if (k >= unique.Count)
            {
                return;
            }

            _next = new int[n];
            _prev = new int[n];
            _hullTri = new int[n];
            int apex = unique[k];
            bool left = Cross(unique[0], unique[1], apex) > 0;
            int last = -1;
            for (int i = 0; i + 1 < k; i++)
            {
                int a = unique[i], b = unique[i + 1];
                int t = left ? AddTriangle(a, b, apex) : AddTriangle(b, a, apex);
                if (last >= 0)
                {
                    // Neighbouring fan triangles share the edge from point i to the apex.
                    if (left)
                    {
                        Link(last, 1, t, 2);
                    }
                    else
                    {
                        Link(last, 2, t, 1);
                    }
                }
                SetHull(left ? a : b, left ? b : a, t);
                last = t;
            }
            int first = 0, end = k - 1;
            if (left)
            {
                SetHull(unique[end], apex, last);
                SetHull(apex, unique[first], 0);
            }
            else
            {
                SetHull(apex, unique[end], last);
                SetHull(unique[first], apex, 0);
            }
            for (int t = 0; t < _tv.Count / 3; t++)
            {
                for (int e = 0; e < 3; e++)
                {
                    Push(t, e);
                }
            }
            Legalize();

            int previous = apex;
            for (int u = k + 1; u < unique.Count; u++)
            {
                Insert(unique[u], previous);
                previous = unique[u];
            }
        }

        /// <summary>Joins a point right of (or above) all earlier ones to the hull edges it sees.</summary>
        private void Insert(int p, int lastInserted)
        {
            // The last point taken is on the hull, and the edges p sees run on both sides of it.
            int start = lastInserted;
            while (Cross(_prev[start], start, p) < 0)
            {
                start = _prev[start];
            }
            while (Cross(start, _next[start], p) >= 0)
            {
                start = _next[start];
            }
            int a = start;
            int firstTri = -1, lastTri = -1;
            while (Cross(a, _next[a], p) < 0)
            {
                int b = _next[a];
                int old = _hullTri[a];
                int t = AddTriangle(b, a, p);
                Link(t, 0, old, EdgeIndex(old, a, b));
                if (lastTri >= 0)
                {
                    Link(lastTri, 2, t, 1);
                }
                else
                {
                    firstTri = t;
                }
                Push(t, 0);
                lastTri = t;
                a = b;
            }
            int end = a;
            _next[start] = p;
            _prev[p] = start;
            _next[p] = end;
            _prev[end] = p;
            _hullTri[start] = firstTri;
            _hullTri[p] = lastTri;
            Legalize();
        }

        /// <summary>Flips every pending edge whose far corner lies inside the circle of its triangle.</summary>
        private void Legalize()
        {
            while (_pending.Count > 0)
            {
                long item = _pending.Pop();
                int t = (int)(item >> 2), i = (int)(item & 3);
                int u = _tn[3 * t + i];
                if (u < 0)
                {
                    continue;
                }
                int a = _tv[3 * t + i], b = _tv[3 * t + (i + 1) % 3], c = _tv[3 * t + (i + 2) % 3];
                int j = EdgeIndex(u, b, a);
                int d = _tv[3 * u + (j + 2) % 3];
                if (!InCircle(a, b, c, d))
                {
                    continue;
                }
                int tBC = _tn[3 * t + (i + 1) % 3], tCA = _tn[3 * t + (i + 2) % 3];
                int uAD = _tn[3 * u + (j + 1) % 3], uDB = _tn[3 * u + (j + 2) % 3];
                Set(t, c, a, d, tCA, uAD, u);
                Set(u, d, b, c, uDB, tBC, t);
                Repoint(tCA, t, c, a, t);
                Repoint(uAD, u, a, d, t);
                Repoint(uDB, u, d, b, u);
                Repoint(tBC, t, b, c, u);
                if (uAD < 0)
                {
                    _hullTri[a] = t;
                }
                if (tBC < 0)
                {
                    _hullTri[b] = u;
                }
                Push(t, 0);
                Push(t, 1);
                Push(u, 0);
                Push(u, 1);
            }
        }

        private int AddTriangle(int a, int b, int c)
        {
            _tv.Add(a);
            _tv.Add(b);
            _tv.Add(c);
            _tn.Add(-1);
            _tn.Add(-1);
            _tn.Add(-1);
            return _tv.Count / 3 - 1;
        }

        private void Set(int t, int a, int b, int c, int n0, int n1, int n2)
        {
            _tv[3 * t] = a;
            _tv[3 * t + 1] = b;
            _tv[3 * t + 2] = c;
            _tn[3 * t] = n0;
            _tn[3 * t + 1] = n1;
            _tn[3 * t + 2] = n2;
        }

        private void Link(int t, int i, int u, int j)
        {
            _tn[3 * t + i] = u;
            _tn[3 * u + j] = t;
        }

        /// <summary>Makes triangle w, across edge a -> b, point at now instead of was.</summary>
        private void Repoint(int w, int was, int a, int b, int now)
        {
            if (w < 0)
            {
                return;
            }
            int j = EdgeIndex(w, b, a);
            if (_tn[3 * w + j] == was || _tn[3 * w + j] == now)
            {
                _tn[3 * w + j] = now;
            }
        }

        private void SetHull(int from, int to, int t)
        {
            _next[from] = to;
            _prev[to] = from;
            _hullTri[from] = t;
        }

        private int EdgeIndex(int t, int a, int b)
        {
            for (int i = 0; i < 3; i++)
            {
                if (_tv[3 * t + i] == a && _tv[3 * t + (i + 1) % 3] == b)
                {
                    return i;
                }
            }
            throw new InvalidOperationException("Triangle " + t + " has no edge " + a + "-" + b + ".");
        }

        private void Push(int t, int i)
        {
            _pending.Push(((long)t << 2) | (uint)i);
        }

        private double Cross(int a, int b, int c)
        {
            return (_x[b] - _x[a]) * (_y[c] - _y[a]) - (_y[b] - _y[a]) * (_x[c] - _x[a]);
        }

        /// <summary>True when d lies clearly inside the circle through the counter-clockwise a, b, c.</summary>
        private bool InCircle(int a, int b, int c, int d)
        {
            double ax = _x[a] - _x[d], ay = _y[a] - _y[d];
            double bx = _x[b] - _x[d], by = _y[b] - _y[d];
            double cx = _x[c] - _x[d], cy = _y[c] - _y[d];
            double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by, c2 = cx * cx + cy * cy;
            double t1 = a2 * (bx * cy - by * cx), t2 = b2 * (ax * cy - ay * cx), t3 = c2 * (ax * by - ay * bx);
            double det = t1 - t2 + t3;
            // Points on the circle, to rounding, are left as they are, so flips always end.
            double scale = Math.Abs(t1) + Math.Abs(t2) + Math.Abs(t3);
            return det > scale * 1e-12;
        }
    }
}
